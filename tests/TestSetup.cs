using System;
using System.IO;
using Xunit;

// The engine stand-in and the game's state are static: tests run one after the other.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>The game as a new run of the program starts it: the host of example/ on a save folder.</summary>
public static class TestGame
{
	public static string NewFolder(string name) { return Path.Combine(Path.GetTempPath(), name + "-" + Guid.NewGuid().ToString("N")); }

	/// <summary>Boots into the main menu with the game's static state at its start values; prefs are the stored settings.</summary>
	public static GameHost Boot(string folder, string prefs = "")
	{
		Directory.CreateDirectory(folder);
		if (prefs != "") File.WriteAllText(Path.Combine(folder, "playerprefs.txt"), prefs);
		Data.firstMenuLoad = Data.sync = Data.interpreterWork = true;
		Data.wantsToMenu = Data.cinema = Data.setPlayerPosition = Data.blockMenuInput = Data.timersActive = false;
		Data.timer.Clear();
		Data.timerName.Clear();
		var host = new GameHost(folder);
		host.Start();
		host.Wait(1);
		return host;
	}
}
