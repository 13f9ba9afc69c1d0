// The engine's scenes, held by the host: each builder creates a scene's root objects with the values a designer set in
// the inspector (start/Scenes/<scene>.json, an array of root objects in the views' format). Scenes are not level
// design; the level scenes get one small stand-in level.
using System;
using System.IO;
using UnityEngine;

public static class Scenes
{
	public static void Register()
	{
		Host.RegisterScene("MenusScene", () => Create("MenusScene"));
	}

	static void Create(string scene)
	{
		Host.Create(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Scenes", scene + ".json")));
	}
}
