// Stands in for the CryptoPlayerPrefs package (encrypted PlayerPrefs): the same calls, stored as they are through
// UnityEngine.PlayerPrefs, without a key or encryption. A bool is stored as the int 1 or 0.
using UnityEngine;

public static class CryptoPlayerPrefs
{
	public static void SetInt(string key, int value) { PlayerPrefs.SetInt(key, value); }
	public static void SetFloat(string key, float value) { PlayerPrefs.SetFloat(key, value); }
	public static void SetString(string key, string value) { PlayerPrefs.SetString(key, value); }
	public static void SetBool(string key, bool value) { PlayerPrefs.SetInt(key, value ? 1 : 0); }

	public static int GetInt(string key) { return PlayerPrefs.GetInt(key, 0); }
	public static int GetInt(string key, int defaultValue) { return PlayerPrefs.GetInt(key, defaultValue); }
	public static float GetFloat(string key) { return PlayerPrefs.GetFloat(key, 0f); }
	public static float GetFloat(string key, float defaultValue) { return PlayerPrefs.GetFloat(key, defaultValue); }
	public static string GetString(string key) { return PlayerPrefs.GetString(key, ""); }
	public static string GetString(string key, string defaultValue) { return PlayerPrefs.GetString(key, defaultValue); }
	public static bool GetBool(string key) { return GetBool(key, false); }
	public static bool GetBool(string key, bool defaultValue) { return PlayerPrefs.GetInt(key, defaultValue ? 1 : 0) != 0; }

	public static void Save() { PlayerPrefs.Save(); }
}
