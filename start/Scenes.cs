// The engine's scenes, held by the host: each builder creates a scene's root objects with the values a designer set in
// the inspector (start/Scenes/<scene>.json, an array of root objects in the views' format). Scenes are not level
// design; the level scenes get one small stand-in level.
using System;
using System.IO;
using System.Text.Json;
using System.Text.Json.Nodes;
using UnityEngine;

public static class Scenes
{
	public static void Register()
	{
		Host.RegisterScene("MenusScene", () => Create("MenusScene"));
		// The level scenes LoadingLevelScript loads share the one stand-in level.
		foreach (string level in new[] { "Final Corridor", "Subway_env", "Zombie Outdoor" })
			Host.RegisterScene(level, () => Create("Level"));
	}

	static void Create(string scene)
	{
		Host.Create(PrefabInstances(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Scenes", scene + ".json"))));
	}

	// A root written {"prefab": "<view path>", "name": ..., "active": ...} is an instance of that view (src/Resources), as
	// a Unity scene holds prefab instances. The instances are made first, so that the other roots' "/Name" references
	// reach them; the other roots are returned.
	static string PrefabInstances(string json)
	{
		JsonArray roots = JsonNode.Parse(json, null, new JsonDocumentOptions { CommentHandling = JsonCommentHandling.Skip, AllowTrailingCommas = true }).AsArray();
		var rest = new JsonArray();
		foreach (JsonNode root in roots)
		{
			if (root["prefab"] == null)
			{
				rest.Add(root.DeepClone());
				continue;
			}
			var instance = (GameObject)UnityEngine.Object.Instantiate(Resources.Load((string)root["prefab"]));
			instance.name = (string)root["name"];
			if (root["active"] != null) instance.SetActive((bool)root["active"]);
		}
		return rest.ToJsonString();
	}
}
