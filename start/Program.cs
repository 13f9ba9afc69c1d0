// The host's part of the engine's player: loads the game's first scene, then runs frames and reads one command a line.
using System;
using UnityEngine;

public static class Program
{
	public static void Main(string[] args)
	{
		Host.Output = Console.WriteLine;
		Scenes.Register();
		Host.LoadScene("MenusScene");
		Host.Frame();
	}
}
