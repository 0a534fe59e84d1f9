using System;
using System.IO;
using UnityEngine;
using Xunit;

// The menus through the host of example/: save, load and delete, autosave and continue, options,
// language, the back key and quitting, credits and cinema. A run that starts again on the same
// folder is a restart of the program.
public class MenuTests
{
	static string NewFolder() { return TestGame.NewFolder("menutests"); }

	static GameHost Boot(string folder, string prefs = "") { return TestGame.Boot(folder, prefs); }

	// the game started from the menu, then brought on by the screenplay's orders
	static void Play(GameHost host, params string[] orders)
	{
		host.Command("click NewGame");
		host.Wait(1);
		foreach (string order in orders) Data.MGS.interpreter.RunOrder(order);
		host.Wait(1);
	}

	[Fact]
	public void ASaveFromTheGameShowsInItsSlotAfterARestartLoadsBackTheSameGameAndIsDeleted()
	{
		string folder = NewFolder();
		GameHost host = Boot(folder);
		// the key taken, the desk in the diary, the butler's timer, then the hall
		Play(host, "AddObj(31)", "Set(7,false)", "Add(43,0)", "Timer(37,8)", "LoadScene(11,1)");
		host.Command("click BtnMenu");
		host.Command("click InGameEmptySlot0Save");
		host.Command("click InGameRequestCancel");
		Assert.False(File.Exists(Path.Combine(folder, "save0.txt")));
		host.Command("click InGameEmptySlot0Save");
		host.Command("click InGameRequestSave");
		host.Wait(0.5f);
		// the game goes on with the panel closed
		Assert.True(File.Exists(Path.Combine(folder, "save0.txt")));
		Assert.Contains("panels: " + Environment.NewLine, GameHost.State() + Environment.NewLine);
		Assert.True(Data.MGS.playMode);

		host = Boot(folder);
		host.Command("click Load");
		Assert.Contains("panels: PanelMLoadSave | " + DateTime.Now.ToString("dd.MM.yyyy"), GameHost.State());
		Assert.Contains(" | Halle", GameHost.State());
		Assert.Equal("screen0.png", GameHost.Named("MenuSlot0").transform.Find("Picturee").GetComponent<GUITexture>().texture.name);
		host.Command("click MenuSlot0Load");
		host.Wait(1);
		Assert.Equal("Hall", Application.loadedLevelName);
		Assert.Contains("inventory: KeyItem", GameHost.State());
		Assert.Equal("false", Data.aObj[7, 3]);
		Assert.StartsWith("43?", GameObject.Find("PanelDiary").GetComponent<MenuDiaryPanel>().GetSaves());
		// the saved timer runs on; its order run again does not start a second one
		Data.MGS.interpreter.RunOrder("Timer(37,8)");
		Assert.Equal(1, Data.timer.length);
		Assert.Equal("37", Data.timerName[0]);
		Assert.True(float.Parse((string)Data.timer[0]) < 7.5f);

		host.Command("click BtnMenu");
		host.Command("click InGameSlot0");
		host.Command("click InGameSlot0Delete");
		host.Command("click InGameRequestDelete");
		MenuLoadSavePanel panel = GameObject.Find("PanelInGameLoadSave").GetComponent<MenuLoadSavePanel>();
		Assert.True(panel.emptySlots[0].activeSelf && !panel.slots[0].activeSelf);
		Assert.False(File.Exists(Path.Combine(folder, "save0.txt")));
	}

	[Fact]
	public void TheAutosaveOfTheScreenplayAndOfLeavingTheProgramIsContinuedFromTheMenu()
	{
		string folder = NewFolder();
		GameHost host = Boot(folder);
		Assert.DoesNotContain("Continue", GameHost.State());
		// entering the hall autosaves (its action's AutoSave order), and the autosave's popup goes
		Data.MGS.autoSavePanel.SetActive(true);
		Play(host, "LoadScene(11,1)");
		Assert.StartsWith("11|", File.ReadAllText(Path.Combine(folder, "autosave.txt")));
		Assert.False(Data.MGS.autoSavePanel.activeSelf);
		Data.MGS.interpreter.RunOrder("AddObj(31)");
		host.Leave();
		Assert.Equal("31", File.ReadAllText(Path.Combine(folder, "autosave.txt")).Split('|')[8]);

		host = Boot(folder);
		host.Command("click Continue");
		host.Wait(1);
		Assert.Equal("Hall", Application.loadedLevelName);
		Assert.Contains("inventory: KeyItem", GameHost.State());
		// the empty diary stays empty
		Assert.Equal(0, GameObject.Find("PanelDiary").GetComponent<MenuDiaryPanel>().EntryCounts[0]);

		// a timer running when the screenplay goes to the menu is replaced by the autosave's
		Data.MGS.interpreter.RunOrder("Timer(37,8)");
		host.Leave();
		Data.MGS.interpreter.RunOrder("LoadScene(0)");
		host.Wait(1);
		// and a tap continues as a click does
		host.Command("touch Continue");
		host.Wait(1);
		Assert.Equal("Hall", Application.loadedLevelName);
		Assert.Equal(1, Data.timer.length);
	}

	[Fact]
	public void OptionsAreStoredByBackAndShownAgainAfterARestart()
	{
		string folder = NewFolder();
		GameHost host = Boot(folder);
		host.Command("click Options");
		for (int i = 0; i < 3; i++) host.Command("click MusicUp");
		host.Command("click SoundDown");
		host.Command("click CheckSleep");
		host.Command("click CheckAntialiasing");
		Assert.Equal(1f, Data.MGS.interpreter.musicSource.volume);
		Assert.Equal(0.4f, Data.MGS.interpreter.soundSource.volume, 3);
		host.Command("click MenuBack");

		Boot(folder).Command("click Options");
		Assert.Equal(new[] { 5, 2 }, new[] { Data.musicStrength, Data.soundStrength });
		Assert.Equal(-662f + 5 * 60, GameHost.Named("MusicBar").transform.localPosition.x);
		Assert.False(GameHost.Named("CheckSleep").GetComponent<GUI_CheckBoxButton>().on);
		Assert.True(GameHost.Named("CheckAntialiasing").GetComponent<GUI_CheckBoxButton>().on);
	}

	[Fact]
	public void TheTextLanguageChangesTheTextsShownAndBothLanguagesAreStored()
	{
		string folder = NewFolder();
		GameHost host = Boot(folder);
		host.Command("click Options");
		host.Command("click TextButton");
		host.Command("click SpeechButton");
		host.Command("click MenuBack");
		Play(host, "SetPanelText(7,player)");
		Assert.Contains("text: My old desk. Something shines on it.  (Hero)", GameHost.State());

		Boot(folder);
		Assert.Equal("en", LocalizationManager.locaManager.GetContentPath("speech"));
		Assert.Equal("en", LocalizationManager.locaManager.GetContentPath("text"));
	}

	[Fact]
	public void TheBackKeyOpensTheQuitDialogAndTheGameLeavesForTheMenuWithOrWithoutASaveOrQuitsWithAnAutosave()
	{
		string folder = NewFolder();
		GameHost host = Boot(folder);
		host.Command("hover NewGame");
		host.Command("key Escape");
		Assert.Contains("buttons: RequestQuitAppButton, RequestBackButton, NewGame", GameHost.State());
		// the dialog blocks the menu
		host.Command("click Quit");
		Assert.False(PlayerLoop.QuitRequested);
		host.Command("click RequestBackButton");
		Assert.True(Data.sync && !Data.blockMenuInput && Time.timeScale == 1);

		// to the menu without saving: the game starts afresh
		Play(host, "Set(7,false)");
		host.Command("click BtnMenu");
		host.Command("click RequestNoSaveOnQuit");
		host.Wait(1);
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Assert.Equal("true", Data.aObj[7, 3]);
		Assert.False(File.Exists(Path.Combine(folder, "autosave.txt")));
		// to the menu after a save into a slot of the open panel
		Play(host);
		host.Command("click BtnMenu");
		host.Command("click RequestSaveOnQuit");
		host.Command("click InGameEmptySlot1Save");
		host.Command("click InGameRequestSave");
		host.Wait(1.5f);
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Assert.True(File.Exists(Path.Combine(folder, "save1.txt")));
		// quitting in the game autosaves
		Play(host);
		host.Command("hover Desk");
		host.Command("key Escape");
		host.Command("click RequestQuitAppButton");
		Assert.True(PlayerLoop.QuitRequested);
		Assert.StartsWith("5|", File.ReadAllText(Path.Combine(folder, "autosave.txt")));
	}

	[Fact]
	public void BackClosesTheCreditsAndACinemaVideoPausedAndContinuedByClicksEndsInTheCinema()
	{
		GameHost host = Boot(NewFolder(), "GameProgress\t0100\n");
		host.Command("click Credits");
		Assert.Contains("panels: PanelCredits", GameHost.State());
		host.Command("click MenuBack");
		Assert.Contains("panels: " + Environment.NewLine, GameHost.State() + Environment.NewLine);
		host.Command("click Cinema");
		host.Command("click VideoIntro");
		host.Wait(1);
		host.Command("rclick VideoIntro");
		Assert.Contains("video: Intro (paused)", GameHost.State());
		host.Command("rclick VideoIntro");
		Assert.Contains("video: Intro" + Environment.NewLine, GameHost.State());
		host.Wait(2.5f);
		// the menu again, with the cinema open
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Assert.DoesNotContain("video:", GameHost.State());
		Assert.Contains("panels: PanelCinema", GameHost.State());
		Assert.False(Data.cinema);
	}
}
