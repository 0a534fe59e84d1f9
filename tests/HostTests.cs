using System;
using System.IO;
using UnityEngine;
using Xunit;

// The start, through the host of example/: the boot into the main menu, and the game started from it.
public class HostTests
{
	static GameHost Boot(string progress) { return TestGame.Boot(TestGame.NewFolder("hosttests"), "GameProgress\t" + progress + "\n"); }

	[Fact]
	public void TheBootReachesTheMainMenuWithTheChapterButtonsTheProgressUnlocks()
	{
		Boot("0100");

		Assert.Equal("MainMenu", Application.loadedLevelName);
		Assert.True(Data.menu);
		// Loading renamed the menu's table objects to their rows before LoadMainMenu set them up
		LoadMainMenu menu = GameObject.Find("LoadMainMenu").GetComponent<LoadMainMenu>();
		Assert.Equal(new[] { "2", "3" }, Array.ConvertAll(menu.ButtonsArray, b => b.name));
		Assert.True(menu.ButtonsArray[0].activeSelf);
		Assert.False(menu.ButtonsArray[1].activeSelf);
		Assert.True(menu.cinemaButton.activeSelf);
		Assert.Contains("buttons: NewGame, Chapter2, Load, Options, Credits, Cinema, Quit", GameHost.State());
	}

	[Fact]
	public void StartingFromTheMenuEntersTheFirstRoomWithItsObjectsByColumn3AndThePlayerAtItsWaypoint()
	{
		GameHost host = Boot("0000");
		Assert.Contains("buttons: NewGame, Load, Options, Credits, Quit", GameHost.State());

		host.Command("click NewGame");
		host.Wait(1);

		Assert.Equal("Office", Application.loadedLevelName);
		Assert.False(Data.menu);
		Assert.True(Data.MGS.playMode);
		Assert.Equal("5", Data.aObj[27, 3]);
		foreach (var (name, shown, clickable) in new[] { ("Desk", true, true), ("Key", true, true), ("Picture", false, false), ("Lamp", true, false) })
		{
			GameObject go = GameHost.Named(name);
			Assert.Equal(shown, go.GetComponent<Renderer>().enabled);
			Assert.Equal(clickable, go.GetComponent<Collider>().enabled);
		}
		Assert.Equal(GameObject.Find("p1").transform.position, Data.MGS.Player.transform.position);
		Assert.Contains("player: Hero at (0, 255) at p1", GameHost.State());

		// a character whose animation plays no clip by itself starts idle as well
		((GameObject)Resources.Load("PlayerCharacters/Hero")).GetComponent<Animation>().playAutomatically = false;
		Data.MGS.interpreter.RunOrder("LoadScene(11,1)");
		host.Wait(1);
		Assert.True(Data.MGS.Player.GetComponent<Animation>().IsPlaying("Idle00"));
	}
}
