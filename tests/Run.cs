// Test helper: each test is a fresh program run in its own save folder, built by the start's scene builders.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

public static class Run
{
	// The game's static fields as a new process has them, so that each run starts as a new program does.
	static Dictionary<FieldInfo, object> statics;

	/// <summary>A new program run; the save folder is a new one unless a folder of an earlier run is given.</summary>
	public static string Start(string folder = null)
	{
		folder = folder ?? Path.Combine(Path.GetTempPath(), "zombie-tests", Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(folder);
		Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", folder);
		Host.Output = null;
		Host.Reset();
		RestoreStatics();
		Scenes.Register();
		return folder;
	}

	/// <summary>A new run that loads the menus scene and lets it start.</summary>
	public static string Menus(string folder = null)
	{
		folder = Start(folder);
		Host.LoadScene("MenusScene");
		Host.Frames(2);
		return folder;
	}

	static void RestoreStatics()
	{
		if (statics == null)
		{
			statics = new Dictionary<FieldInfo, object>();
			foreach (Type t in typeof(UserPrefs).Assembly.GetTypes())
			{
				if (t.ContainsGenericParameters) continue;
				RuntimeHelpers.RunClassConstructor(t.TypeHandle);
				foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (!f.IsLiteral && !f.IsInitOnly) statics[f] = Copy(f.GetValue(null));
			}
		}
		foreach (var kv in statics) kv.Key.SetValue(null, Copy(kv.Value));
	}

	static object Copy(object v)
	{
		if (v is Array) return ((Array)v).Clone();
		if (v is IList && v.GetType().IsGenericType) return Activator.CreateInstance(v.GetType(), v);
		return v;
	}

	/// <summary>Taps the active object of that name or path.</summary>
	public static void Tap(string nameOrPath)
	{
		GameObject go = Host.Find(nameOrPath);
		Xunit.Assert.True(go != null, "no active object " + nameOrPath);
		Host.Tap(go);
		Host.Frame();
	}

	public static T Find<T>(string nameOrPath) where T : Component
	{
		GameObject go = Host.Find(nameOrPath);
		Xunit.Assert.True(go != null, "no active object " + nameOrPath);
		return go.GetComponent<T>();
	}
}
