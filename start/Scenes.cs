// The engine's scenes, held by the host: each builder creates a scene's root objects with the values a designer set in
// the inspector. Scenes are not level design; the level scenes get one small stand-in level.
using UnityEngine;

public static class Scenes
{
	public static void Register()
	{
		Host.RegisterScene("MenusScene", BuildMenus);
	}

	public static void BuildMenus()
	{
	}
}
