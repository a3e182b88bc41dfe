// The start: loads the game's scene, runs it until the main menu settles, then runs the commands read
// from standard input, one a line, printing what each prints and the game's log.
using System;
using System.IO;
using UnityEngine;

public static class Program
{
	public static void Main()
	{
		Engine.DataPath = Environment.GetEnvironmentVariable("GAME_DATA_DIR")
			?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".puzzlegame-data");
		GameScene.Load();
		Console.Write(Host.Run("wait 5"));
		string line;
		while (!Engine.QuitRequested && (line = Console.ReadLine()) != null && line.Trim() != "quit")
			Console.Write(Host.Run(line));
	}
}
