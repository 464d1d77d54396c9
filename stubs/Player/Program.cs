// The host program standing in for the Unity player: it builds the first scene, runs frames and
// reads the player's commands from standard input, one a line (see Commands).
using System;
using UnityEngine;

public static class Program
{
	public static int Main(string[] args)
	{
		FirstScene.Build();
		var commands = new Commands(Console.Out);
		commands.RunFrames(1);
		string line;
		while (!PlayerLoop.QuitRequested && (line = Console.ReadLine()) != null)
			if (!commands.Execute(line)) break;
		// The game's own threads (its TCP client) end with the player, as in Unity.
		Environment.Exit(0);
		return 0;
	}
}
