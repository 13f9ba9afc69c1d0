// The host's part of the engine's player: loads the game's first scene, then runs frames and reads one command a line
// from standard input, so a session can be typed or piped. Debug.Log lines, opened URLs, sounds and analytics events are
// printed as they happen.
using System;
using System.Text;
using UnityEngine;

public static class Program
{
	const string Help = "commands: tap <name or path> | back | wait <seconds> | aim <name> | fire | release | show | quit";

	public static void Main(string[] args)
	{
		Host.Output = Console.WriteLine;
		Scenes.Register();
		Host.LoadScene("MenusScene");
		Host.Frames(2);
		Console.WriteLine(Help);
		Console.Write(Screen());
		string line;
		while (!Application.quitRequested && (line = Console.ReadLine()) != null)
		{
			string reply = Command(line);
			if (reply == null) break;
			if (reply.Length > 0) Console.Write(reply);
		}
	}

	/// <summary>Carries out one command and runs the frames it takes; returns what to print, or null to quit.</summary>
	public static string Command(string line)
	{
		line = line.Trim();
		int space = line.IndexOf(' ');
		string verb = space < 0 ? line : line.Substring(0, space), arg = space < 0 ? "" : line.Substring(space + 1).Trim();
		GameObject target;
		switch (verb)
		{
			case "": return "";
			case "quit": return null;
			case "show": return Screen();
			case "tap":
				target = Host.Find(arg);
				if (target == null) return "no active object " + arg + "\n";
				Host.Tap(target);
				Host.Frame();
				return "";
			case "back":
				Host.PressKey(KeyCode.Escape);
				Host.Frame();
				return "";
			case "wait":
				float seconds;
				if (!float.TryParse(arg, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out seconds)) return "wait <seconds>\n";
				Host.Wait(seconds);
				return "";
			case "aim":
				target = Host.Find(arg);
				if (target == null) return "no active object " + arg + "\n";
				if (Camera.main == null) return "no camera\n";
				Collider c = target.GetComponentInChildren<Collider>();
				Camera.main.transform.LookAt(c != null ? c.bounds.center : target.transform.position);
				Host.Frame();
				return "";
			case "fire":
			case "release":
				target = Host.Find("FireButton");
				if (target == null) return "no fire button\n";
				target.SendMessage("OnPress", verb == "fire", SendMessageOptions.DontRequireReceiver);
				Host.Frame();
				return "";
			default: return Help + "\n";
		}
	}

	/// <summary>
	/// The visible screen: each active label's text, each active sprite's name and each active slider's value, indented
	/// by hierarchy, then each texture drawn by OnGUI in the last frame.
	/// </summary>
	public static string Screen()
	{
		var text = new StringBuilder();
		foreach (GameObject root in Host.Roots())
			if (root.activeInHierarchy) Print(root.transform, 0, text);
		foreach (string drawn in GUI.Drawn) text.Append('{').Append(drawn).Append("}  (OnGUI)\n");
		return text.ToString();
	}

	static void Print(Transform t, int depth, StringBuilder text)
	{
		if (!t.gameObject.activeInHierarchy) return;
		string indent = new string(' ', depth * 2);
		UILabel label = t.GetComponent<UILabel>();
		UISprite sprite = t.GetComponent<UISprite>();
		if (label != null && label.enabled && label.finalAlpha > 0) text.Append(indent).Append('"').Append(label.text).Append("\"  (").Append(t.name).Append(")\n");
		if (sprite != null && sprite.enabled && sprite.finalAlpha > 0) text.Append(indent).Append('[').Append(sprite.spriteName).Append("]  (").Append(t.name).Append(")\n");
		UISlider slider = t.GetComponent<UISlider>();
		if (slider != null && slider.enabled) text.Append(indent).Append('<').Append(slider.value.ToString("0.###", System.Globalization.CultureInfo.InvariantCulture)).Append(">  (").Append(t.name).Append(")\n");
		for (int i = 0; i < t.childCount; i++) Print(t.GetChild(i), depth + 1, text);
	}
}
