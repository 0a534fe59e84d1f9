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

	/// <summary>A fresh game started from the menu: NewGame into the office, or the chapter button into the hall.</summary>
	static void Play(string button)
	{
		string folder = Path.Combine(Path.GetTempPath(), "storytests-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(folder);
		File.WriteAllText(Path.Combine(folder, "playerprefs.txt"), "GameProgress\t0100\n");
		Data.firstMenuLoad = true;
		Data.wantsToMenu = Data.cinema = Data.setPlayerPosition = Data.blockMenuInput = Data.timersActive = false;
		Data.timer.Clear();
		Data.timerName.Clear();
		host = new GameHost(folder);
		host.Start();
		host.Wait(1);
		Do("click " + button, 1);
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
		Play("NewGame");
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
		Assert.Equal("Hall", Application.loadedLevelName);
	}
}
