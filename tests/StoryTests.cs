using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The story parts through the host of example/: dialogs, the diary, timers, the lock, scene
// effects, characters, touch, the rating prompt and the cloud.
public class StoryTests
{
	static GameHost host;
	static string folder;

	/// <summary>
	/// A fresh game started from the menu's button (none: the menu stays): NewGame into the office,
	/// Chapter2 into the hall, Chapter3 into the gallery.
	/// </summary>
	static void Play(string button, string prefs = "", float seconds = 1)
	{
		folder = TestGame.NewFolder("storytests");
		host = TestGame.Boot(folder, "GameProgress\t0110\n" + prefs);
		if (button != null) Do("click " + button, seconds);
	}

	/// <summary>Lets the game run until the state shows the text, at most the seconds given.</summary>
	static bool WaitFor(string part, float seconds)
	{
		for (int i = 0; i < seconds * 10 && !State().Contains(part); i++) host.Wait(0.1f);
		return State().Contains(part);
	}

	static void Do(string line, float seconds = 0)
	{
		host.Command(line);
		if (seconds > 0) host.Wait(seconds);
	}

	static string State() { return GameHost.State(); }

	[Fact]
	public void ADialogOffersTheOptionsOfColumn3RunsTheChosenOneAndEndDialogRemovesThem()
	{
		Play("Chapter2");
		Do("click Butler", 3);
		Assert.Contains("buttons: DlgHouse, DlgKey, DlgBye", State());

		Do("click DlgKey", 0.5f);
		Assert.Contains("text: " + Data.aText[29], State());
		host.Wait(6);
		// the option asked once is no longer offered: EndDialog();StartDialog() offers the rest
		Assert.Equal("false", Data.aObj[35, 3]);
		Assert.Contains("DlgHouse, DlgBye", State());
		Assert.Throws<ArgumentException>(() => host.Command("click DlgKey"));

		Do("click DlgBye", 6);
		Assert.DoesNotContain("Dlg", State());
		Assert.False(Data.MGS.inDialogState);
		Assert.True(Data.MGS.playMode);
	}

	[Fact]
	public void DiaryEntriesAddedByOrdersShowUnderTheHeadlinePageByPageWithTheButtonsAndBySwiping()
	{
		// with the game help on, the empty diary opens and closes, and opens again
		Play("NewGame", "gameHelp\t1\n");
		Do("click BtnDiary");
		Do("click BtnDiary");
		Do("rclick Desk", 8);
		// the letter's look adds the second entry
		Data.MGS.interpreter.SetAction(32, 11);
		host.Wait(3);

		Do("click BtnDiary");
		string state = State();
		Assert.Contains("panels: PanelDiary | <color=black><b><size=30>" + Data.aText[37], state);
		Assert.Contains(" | " + Data.aText[36] + " | 1 / 2", state);
		Assert.Contains("DiaryForward", state);
		Assert.DoesNotContain("DiaryBack", state);

		Do("click DiaryForward");
		Assert.Contains(Data.aText[39], State());
		Assert.Contains("2 / 2", State());
		Do("drag DiaryBack DiaryBackground");
		Assert.Contains("1 / 2", State());
		Do("drag DiaryForward DiaryBackground");
		Assert.Contains("2 / 2", State());
		// the room took none of these clicks
		Assert.Contains("at p3", State());

		Do("click BtnDiary");
		Assert.EndsWith("panels: ", State());
		Assert.True(Data.MGS.playMode);
	}

	[Fact]
	public void AScreenplayTimerRunsItsRowsUseActionWhenItExpiresAndIsKeptInASave()
	{
		Play("Chapter2");
		// the butler's goodbye sets the timer of his call, 8 s
		Data.MGS.interpreter.SetAction(36, 13);
		Do("hover Cabinet", 3);
		Assert.Equal(new object[] { "37" }, Data.timerName.Cast<object>());
		Data.SaveFromSlot(0);

		host.Wait(7.5f);
		Assert.Contains("text: " + Data.aText[33], State());
		host.Wait(3);
		Assert.Equal(0, Data.timer.length);

		// the save brings the timer back with the time it had left
		Data.MGS.LoadFromSlot(0);
		host.Wait(1);
		Assert.Equal(new object[] { "37" }, Data.timerName.Cast<object>());
		Do("hover Cabinet", 5);
		Assert.DoesNotContain("text:", State());
		host.Wait(1.5f);
		Assert.Contains("text: " + Data.aText[33], State());
	}

	[Fact]
	public void TheLockLaysOutItsTilesMovesADraggedTileOnlyIntoTheFreeSlotAndTheWinningLayoutRunsTheWinRow()
	{
		Play("Chapter2");
		Do("click Chest", 8);
		Assert.Equal("LockCloseUp", Application.loadedLevelName);
		// SetLock laid out the tiles from the state row: tile 20 ("Tile3") on slot 3, the hidden tile 17 on slot 0
		Assert.Equal(new Vector3(6375, -4615, -200), GameHost.Named("Tile3").transform.localPosition);

		// toward slot 6, which holds a tile: nothing moves
		Do("drag Tile3 Tile6", 1);
		Assert.Equal("17#18#19#20#21#22#23#24", Data.aObj[38, 3]);

		// toward the free slot 0: the tile moves there, the layout is stored, and it wins
		Do("drag Tile3 Tile0", 1.5f);
		Assert.Equal("20#18#19#17#21#22#23#24", Data.aObj[38, 3]);
		Assert.Equal(new Vector3(5110, -1565, -200), GameHost.Named("Tile3").transform.localPosition);
		Assert.Contains("text: " + Data.aText[34] + "  (" + Data.aText[1] + ")", State());
		host.Wait(3);
		Assert.Equal("Gallery", Application.loadedLevelName);
	}

	[Fact]
	public void TheGalleryFadesInMovesAnimatesHighlightsScrollsHidesThePlayerBehindThePillarAndFollowsTheShadowSetting()
	{
		Play("Chapter3", "shadow\t0\n", 0.2f);
		MainGameScript mgs = Data.MGS;
		Assert.True(mgs.sceneFadePlane.GetComponent<Animation>().IsPlaying("SceneFadeIn"));
		// shadows off: no real-time shadows, the floor material transparent
		Assert.Equal(0f, QualitySettings.shadowDistance);
		Assert.Equal("Transparent", Data.shadowManager.shadowMaterial.shader.name);
		Data.shadow = true;
		Data.shadowManager.Check();
		Assert.Equal("MatteShadow", Data.shadowManager.shadowMaterial.shader.name);
		host.Wait(1);
		Assert.False(mgs.sceneFadePlane.GetComponent<Animation>().isPlaying);

		// the hotspot markers over the door, curtain, clock and portrait (also over the clock with
		// its hand, a child that is no helper), gone after their time
		new GameObject("Hand").transform.parent = GameHost.Named("Clock").transform;
		Do("click BtnLoupe");
		var loupes = Data.highlightManager.loupes.Select(l => l.transform.position).Where(p => p.x < 1 && p.y > 0).Select(p => Mathf.RoundToInt(p.x * 1024)).ToArray();
		Assert.Equal(new[] { 100, 600, 850, 300 }, loupes);
		host.Wait(3.5f);
		Assert.All(Data.highlightManager.loupes, l => Assert.Equal(1.5f, l.transform.position.x));

		// the curtain moves up, and its text waits until it is there
		Transform curtain = GameHost.Named("Curtain").transform;
		Do("click Curtain");
		Assert.True(WaitFor("text: " + Data.aText[44], 8));
		Assert.True(curtain.localPosition.y > 290);
		// the clock's animation plays to its end before its text
		TexturePageAnimation clock = GameHost.Named("Clock").GetComponent<TexturePageAnimation>();
		Assert.Equal(0, clock.activeFrame);
		host.Wait(3);
		Do("click Clock");
		Assert.True(WaitFor("text: " + Data.aText[46], 8));
		Assert.True(clock.activeFrame > 0 && clock.timer < 0);

		// the portrait's eyes move until the portrait's use turns them off
		host.Wait(2);
		Transform eye = GameObject.Find("Eye0").transform;
		float x = eye.localPosition.x;
		host.Wait(0.5f);
		Assert.NotEqual(x, eye.localPosition.x);
		Do("click Portrait");
		Assert.True(WaitFor("text: " + Data.aText[48], 8));
		host.Wait(3);
		Assert.Null(GameObject.Find("Eye0"));

		// near the right edge the room scrolls: the 3D view and the pictures by the same pixels
		Do("click p6", 8);
		Assert.True(mgs.scrolledPixel < -400);
		Assert.Equal(0.8f, mgs.Cam3D.WorldToViewportPoint(mgs.Player.transform.position).x, 2);
		Assert.Equal(600 + mgs.scrolledPixel, GameHost.ScreenPointOf(curtain.gameObject).x, 0);
		// behind the pillar its mask is in front of the player (layer 13), before it not (9)
		Assert.Equal(13, GameObject.Find("PillarMask").layer);
		Do("click p7", 4);
		Assert.Equal(9, GameObject.Find("PillarMask").layer);
	}

	[Fact]
	public void SwitchingThePlayableCharacterKeepsEachOnesPlaceAndInventory()
	{
		Play("NewGame");
		Do("click Key");
		Assert.True(WaitFor("inventory: KeyItem", 8));
		host.Wait(2);
		// the partner joins: his switch button shows
		Data.MGS.interpreter.RunOrder("SetSwitchButton(1)");
		Vector3 heroAt = Data.MGS.Player.transform.position;

		Do("click SwitchToPartner", 1);
		Assert.Contains("player: Partner at (-265, 167.5)", State());
		Assert.Contains("inventory: " + Environment.NewLine, State());
		Do("clickat 700 300", 4);
		Vector3 partnerAt = Data.MGS.Player.transform.position;
		Assert.NotEqual(heroAt, partnerAt);

		Do("click SwitchToHero", 2);
		Assert.Equal("29", Data.MGS.Player.name);
		Assert.Equal(heroAt, Data.MGS.Player.transform.position);
		Assert.Contains("inventory: KeyItem", State());
		Assert.True(Data.MGS.Player.GetComponent<Renderer>().enabled);
		Do("click SwitchToPartner", 2);
		Assert.Equal(partnerAt, Data.MGS.Player.transform.position);
		Assert.Contains("buttons: BtnDiary, BtnMenu, BtnLoupe, SwitchToHero", State());
	}

	[Fact]
	public void ATapOnAnObjectOffersTheLookAndUseButtonsAndEachRunsItsAction()
	{
		Play("NewGame");
		// the engine's debug key switches to touch control
		Do("key Space");
		Do("touch Desk", 1);
		Assert.Contains("buttons: LeftTouchClickButton3, RightTouchClickButton3", State());
		Do("touch RightTouchClickButton3");
		Assert.True(WaitFor("text: " + Data.aText[7], 6));
		host.Wait(4);
		Do("touch Desk", 1);
		Do("touch LeftTouchClickButton3");
		Assert.True(WaitFor("text: " + Data.aText[8], 6));
	}

	[Fact]
	public void TheRatingPromptOnAndroidTakesTheAnswerAndYesOpensTheStorePageOnce()
	{
		Play(null);
		Application.platform = RuntimePlatform.Android;
		try
		{
			// the gallery's entry asks
			Do("click Chapter3", 1);
			Assert.Contains("alert: Bewerten sie uns! [", State());
			Assert.True(Data.MGS.blockInput);
			Do("answer 0");
			Assert.Null(NativeFunctionsManager.OpenAlert);
			Assert.Equal("host-app", NativeFunctionsManager.StorePage);
			Assert.False(Data.MGS.blockInput);
			Assert.Contains("askRating\t0", File.ReadAllText(Path.Combine(folder, "playerprefs.txt")));
			// asked for good: the next entry does not ask again
			Do("click GalleryDoor", 8);
			Data.MGS.interpreter.SetAction(45, 13);
			Assert.Null(NativeFunctionsManager.OpenAlert);
		}
		finally { Application.platform = RuntimePlatform.LinuxPlayer; }
	}

	[Fact]
	public void TheCloudButtonsUploadTheSavesAndDownloadThemBackIntoTheLoadPanel()
	{
		Play(null);
		File.WriteAllText(Path.Combine(folder, "save0.txt"), "5|5|screen0.png|01.01.2000 10:00");
		Data.Load();
		Do("click CloudUpload");
		Do("click CloudUploadOk");
		Assert.True(File.Exists(Path.Combine(NativeCloudStore.Folder, "save0.txt")));
		Do("click CloudSavedOk");
		Assert.False(Data.blockMenuInput);

		Data.DeleteFromSlot(0);
		Do("click CloudDownload");
		Do("click CloudDownloadOk");
		Do("click CloudLoadedOk");
		Do("click Load");
		Assert.Contains("panels: PanelMLoadSave | 01.01.2000 10:00 | " + Data.aText[3], State());
	}
}
