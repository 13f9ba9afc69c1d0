// Test helper: each test is a fresh program run in its own save folder, built by the start's scene builders.
using System;
using System.IO;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

public static class Run
{
	/// <summary>A new program run; the save folder is a new one unless a folder of an earlier run is given.</summary>
	public static string Start(string folder = null)
	{
		folder = folder ?? Path.Combine(Path.GetTempPath(), "zombie-tests", Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(folder);
		Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", folder);
		Host.Output = null;
		Host.Reset();
		Scenes.Register();
		return folder;
	}
}
