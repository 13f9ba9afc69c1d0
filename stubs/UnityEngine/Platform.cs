// Stand-in for the Unity engine (UnityEngine): application, screen and input as the host sets them.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public enum RuntimePlatform { Android = 11, IPhonePlayer = 8, WindowsEditor = 7, OSXEditor = 0 }
	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public static class Application
	{
		/// <summary>Every URL the game opened, in order (recorded and printed, nothing is opened).</summary>
		public static List<string> OpenedURLs = new List<string>();
		public static bool quitRequested;
		public static int targetFrameRate = -1;
		public static bool isEditor { get { return false; } }
		public static bool isPlaying { get { return true; } }
		public static bool isMobilePlatform { get { return true; } }
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
		public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		public static string version { get { return "1.0"; } }
		public static bool runInBackground;
		/// <summary>The folder of the environment variable PERSISTENT_DATA_PATH, else "PersistentData" in the working folder.</summary>
		public static string persistentDataPath
		{
			get
			{
				string p = Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH");
				if (string.IsNullOrEmpty(p)) p = Path.Combine(Environment.CurrentDirectory, "PersistentData");
				Directory.CreateDirectory(p);
				return p;
			}
		}
		public static string dataPath { get { return AppContext.BaseDirectory; } }
		public static int loadedLevel { get { return Host.SceneIndex(Host.loadedLevelName); } }
		public static string loadedLevelName { get { return Host.loadedLevelName; } }
		public static void LoadLevel(string name) { Host.RequestLoad(name, false); }
		public static void LoadLevel(int index) { Host.RequestLoad(Host.SceneName(index), false); }
		public static AsyncOperation LoadLevelAsync(string name) { return Host.RequestLoad(name, true); }
		public static AsyncOperation LoadLevelAsync(int index) { return Host.RequestLoad(Host.SceneName(index), true); }
		public static void OpenURL(string url) { OpenedURLs.Add(url); Host.Print("OpenURL: " + url); }
		public static void Quit() { quitRequested = true; Host.Print("Application.Quit"); }
		internal static void Reset() { OpenedURLs.Clear(); quitRequested = false; }
	}

	public static class Screen
	{
		/// <summary>The screen size: a setting of the host (SCREEN_WIDTH, SCREEN_HEIGHT), 1280x720 by default.</summary>
		public static int width = Setting("SCREEN_WIDTH", 1280), height = Setting("SCREEN_HEIGHT", 720);
		public static float dpi = 320;
		public static bool fullScreen = true;
		public static int sleepTimeout;
		static int Setting(string name, int value)
		{
			int v;
			return int.TryParse(Environment.GetEnvironmentVariable(name), out v) ? v : value;
		}
	}

	public static class SleepTimeout { public const int NeverSleep = -1; public const int SystemSetting = -2; }

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public int fingerId;
		public Vector2 position, deltaPosition;
		public float deltaTime;
		public int tapCount;
		public TouchPhase phase;
	}

	public enum KeyCode
	{
		None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32,
		Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
		A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		UpArrow = 273, DownArrow, RightArrow, LeftArrow,
		Mouse0 = 323, Mouse1, Mouse2
	}

	// What the host set for the current frame.
	public static class Input
	{
		static HashSet<KeyCode> queuedDown = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), held = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
		static List<Touch> queuedTouches = new List<Touch>(), s_Touches = new List<Touch>();
		public static Vector3 mousePosition;
		public static Vector3 acceleration;
		public static bool multiTouchEnabled = true;

		internal static void Press(KeyCode key) { queuedDown.Add(key); }
		/// <summary>The host's touch at a screen point in the next frame (a tap: it begins and ends there).</summary>
		public static void QueueTouch(Vector2 position)
		{
			queuedTouches.Add(new Touch { position = position, phase = TouchPhase.Began, tapCount = 1 });
			mousePosition = position;
		}
		internal static void BeginFrame()
		{
			down = new HashSet<KeyCode>(queuedDown);
			up = new HashSet<KeyCode>(queuedDown);
			queuedDown.Clear();
			s_Touches = new List<Touch>(queuedTouches);
			queuedTouches.Clear();
			if (s_Touches.Count > 0) down.Add(KeyCode.Mouse0);
		}
		internal static void EndFrame() { down.Clear(); up.Clear(); s_Touches.Clear(); }
		internal static void Reset() { queuedDown.Clear(); queuedTouches.Clear(); EndFrame(); }

		public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return up.Contains(key); }
		public static bool GetKey(KeyCode key) { return down.Contains(key) || held.Contains(key); }
		static KeyCode Parse(string name) { KeyCode k; return Enum.TryParse(name, true, out k) ? k : KeyCode.None; }
		public static bool GetKeyDown(string name) { return GetKeyDown(Parse(name)); }
		public static bool GetKeyUp(string name) { return GetKeyUp(Parse(name)); }
		public static bool GetKey(string name) { return GetKey(Parse(name)); }
		public static bool GetMouseButtonDown(int button) { return button == 0 && s_Touches.Count > 0; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && s_Touches.Count > 0; }
		public static bool GetMouseButton(int button) { return button == 0 && s_Touches.Count > 0; }
		public static int touchCount { get { return s_Touches.Count; } }
		public static Touch GetTouch(int index) { return s_Touches[index]; }
		public static Touch[] touches { get { return s_Touches.ToArray(); } }
		public static float GetAxis(string axis) { return 0; }
		public static bool GetButton(string button) { return false; }
		public static bool GetButtonDown(string button) { return false; }
	}
}
