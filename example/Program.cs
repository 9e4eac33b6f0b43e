using System;
using UnityEngine;

// Starts the app at the scene named on the command line, on the screen WIDTHxHEIGHT if one follows, then plays the lines typed on standard input.
public static class Program
{
	public static int Main(string[] args)
	{
		string scene = args.Length > 0 ? args[0] : "1_ss_main";
		Scenes.Register();
		if (!Host.scenes.ContainsKey(scene))
		{
			Console.Error.WriteLine("unknown scene " + scene + "; the scenes: " + string.Join(", ", Host.scenes.Keys));
			return 1;
		}
		var player = args.Length > 1 ? new Player(scene, args[1]) : new Player(scene);
		Console.Write(player.Line(""));
		string line;
		while (!Host.quit && (line = Console.ReadLine()) != null) Console.Write(player.Line(line));
		return 0;
	}
}
