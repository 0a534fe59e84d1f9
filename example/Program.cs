using System;
using System.IO;
using UnityEngine;

/// <summary>
/// The start: boots the game and plays the lines read from standard input as input, e.g.
/// <c>dotnet run --project example &lt; example/play.txt</c>. The save folder may be given as the
/// first argument (default: ./savedata). When the input ends without a quit, the player leaves the program (an autosave in game).
/// </summary>
public static class Program
{
	public static int Main(string[] args)
	{
		var host = new GameHost(args.Length > 0 ? args[0] : "savedata");
		host.Start();
		string line;
		while (!PlayerLoop.QuitRequested && (line = Console.In.ReadLine()) != null)
		{
			Console.WriteLine("> " + line);
			// a name that is not on the screen is reported, and the game goes on
			try { if (!host.Command(line)) Console.WriteLine("unknown command: " + line); }
			catch (ArgumentException e) { Console.WriteLine(e.Message); }
		}
		if (!PlayerLoop.QuitRequested) host.Leave();
		return 0;
	}
}
