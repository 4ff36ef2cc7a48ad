// The player: boots the game in a save folder (the first argument) and runs the commands read
// from standard input, one a line, until quit or the end of input.
using System;
using System.IO;
using UnityEngine;

public static class Program
{
	public static void Main(string[] args)
	{
		Game.Boot(args.Length > 0 ? args[0] : Path.Combine(Path.GetTempPath(), "game-save"));
		string line;
		while (!Player.HasQuit && (line = Console.ReadLine()) != null)
		{
			Game.Run(line);
		}
		if (!Player.HasQuit) Player.Quit();
	}
}
