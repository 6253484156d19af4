// The start: builds and loads the scene, runs its first frame, then one command a line from standard input.
using System;
using UnityEngine;

public static class Program
{
	public static void Main()
	{
		Start();
		string line;
		while ((line = Console.ReadLine()) != null)
			if (!Commands.Execute(line)) return;
		Engine.Quit();
	}

	// The scene as the engine loads it; the tests start the game through here too.
	public static void Start()
	{
		Engine.Reset();
		Scene.Build();
		Engine.Load();
		Engine.Frame();
	}
}
