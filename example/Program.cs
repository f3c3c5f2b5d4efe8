using System;
using UnityEngine;

/// <summary>
/// Plays the engine's part: builds each scene, runs frames and takes the player's commands from
/// standard input, one a line. The Splash scene starts unless the first command loads another.
/// </summary>
public static class Program
{
	public static void Main()
	{
		Scenes.Setup();
		bool started = false;
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			string command = line.Trim();
			if (!started && command.Length > 0 && !command.StartsWith("#"))
			{
				started = true;
				if (!command.StartsWith("load ")) EngineHost.LoadScene("Splash");
			}
			Shell.Run(command);
		}
		if (!started) EngineHost.LoadScene("Splash");
		EngineHost.Quit();
	}
}
