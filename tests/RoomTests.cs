using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// Playing a room through the host of example/: walking, looking, using, doors, tooltips, the
// inventory and combinations.
public class RoomTests
{
	GameHost host;

	// The game started from the menu's button into its room ("NewGame": the office; "Chapter2", which
	// the progress unlocks: the hall).
	void Enter(string button)
	{
		host = TestGame.Boot(TestGame.NewFolder("roomtests"), "GameProgress\t0100\n");
		Do("click " + button, "wait 1");
	}

	void Do(params string[] lines) { foreach (string line in lines) Assert.True(host.Command(line), line); }

	static Interpreter Interpreter => GameObject.Find("PanelInventory").GetComponent<Interpreter>();
	static Vector3 At(string name) => GameObject.Find(name).transform.position;

	[Fact]
	public void ClickingTheFloorWalksThePlayerThereWithTheFootstepsOfTheRoomsFloor()
	{
		Enter("NewGame");
		AudioSource steps = Data.MGS.Player.GetComponent<WalkSoundPlayer>().GetComponent<AudioSource>();

		Do("clickat 300 200", "frames 40");
		// the office's floor is wood (SceneInfos.walkSoundType)
		Assert.True(steps.isPlaying);
		Assert.Equal("step1", steps.clip.name);
		Do("wait 3");
		Assert.True(Vector3.Distance(new Vector3(-265, 0, 130), Data.MGS.Player.transform.position) < 0.01f);
		Assert.False(steps.isPlaying);
		Assert.Equal("stop1", steps.oneShots.Last().name);

		// off the walk mesh (above its far edge): the nearest point on it, seen from the click
		Do("clickat 5 740", "wait 6");
		Vector3 p = Data.MGS.Player.transform.position;
		Assert.True(p.z > 790 && p.z <= 800 && p.x < -600, p.ToString());
	}

	[Fact]
	public void ARightClickWalksToTheWaypointAndShowsTheLookTextWithTheSpeakerUntilItsTimeOrASkip()
	{
		Enter("NewGame");

		Do("rclick Desk", "wait 4.5");
		Assert.Equal(At("p3"), Data.MGS.Player.transform.position);
		Assert.Contains("text: Mein alter Schreibtisch. Etwas glänzt darauf.  (Held)", GameHost.State());
		// a left click does not end it
		Do("clickat 600 200");
		Assert.Contains("text: Mein alter", GameHost.State());
		Do("wait 2");
		Assert.DoesNotContain("text:", GameHost.State());
		Assert.True(Data.MGS.playMode);

		// once more from where he stands: a right click skips the text
		Do("rclick Desk", "wait 1.5");
		Assert.Contains("text: Mein alter", GameHost.State());
		host.Click(new Vector3(600, 200, 0), 1);
		Assert.DoesNotContain("text:", GameHost.State());
	}

	[Fact]
	public void ALeftClickWalksPlaysTheClipOfColumn7RunsTheUseActionAndGivesTheInputBackAfterItsText()
	{
		Enter("NewGame");
		Animation clips = Data.MGS.Player.GetComponent<Animation>();

		Do("click Key", "wait 4");
		Assert.Equal(At("p3"), Data.MGS.Player.transform.position);
		Assert.True(clips.IsPlaying("Take"));
		Assert.True(Data.MGS.blockInput);
		Do("wait 1");
		string state = GameHost.State();
		Assert.Contains("Key (hidden) (not clickable)", state);
		Assert.Contains("inventory: KeyItem", state);
		Assert.Contains("text: Ich nehme den Schlüssel.", state);
		// the text outlasts the clip; its end gives the input back
		Do("wait 1.5", "clickat 600 200", "wait 1");
		Assert.False(Data.MGS.blockInput);
		Assert.NotEqual(At("p3"), Data.MGS.Player.transform.position);

		// the door: into the hall at its first waypoint
		Do("click DoorToHall", "wait 8");
		Assert.Equal("Hall", Application.loadedLevelName);
		Assert.Contains("player: Hero at (0, 255) at p1", GameHost.State());
	}

	[Fact]
	public void HoveringObjectsAndInventoryIconsShowsTheirTooltipAndCursor()
	{
		Enter("Chapter2");
		Interpreter.RunOrder("AddObj(31)");

		foreach (var (name, tooltip, cursor) in new[] { ("Cabinet", "Schrank", "cursor_full"), ("Butler", "Butler", "cursor_full"),
			("DoorToOffice", "Tür zum Büro", "cursor_interact"), ("KeyItem", "Schlüssel", "cursor_full") })
		{
			Do("hover " + name);
			Assert.Contains("tooltip: " + tooltip + Environment.NewLine + "cursor: " + cursor, GameHost.State());
		}
		// the door's look is forbidden (column 8): a right click does nothing
		Do("rclick DoorToOffice", "wait 3");
		Assert.Equal(At("p1"), Data.MGS.Player.transform.position);
		Assert.DoesNotContain("text:", GameHost.State());
	}

	[Fact]
	public void OrdersAddAndRemoveItemsInTheBarWhichScrollsWhenFullAndOpensInEachStyle()
	{
		Enter("NewGame");
		Inventory inventory = Data.MGS.inventory;

		// seven items, one more than the bar shows: the newest are shown, then the first again
		for (int i = 0; i < 7; i++) Interpreter.RunOrder(i % 2 == 0 ? "AddObj(31)" : "AddObj(32)");
		Do("frames 1");
		Assert.Contains("inventory: LetterItem, KeyItem, LetterItem, KeyItem, LetterItem, KeyItem" + Environment.NewLine, GameHost.State());
		Do("click ScrollLeft");
		Assert.Contains("inventory: KeyItem, LetterItem, KeyItem, LetterItem, KeyItem, LetterItem" + Environment.NewLine, GameHost.State());
		Interpreter.RunOrder("SubObj(31)");
		Interpreter.RunOrder("DeleteInv()");
		Interpreter.RunOrder("AddObj(32)");
		Do("frames 1");
		Assert.Contains("inventory: LetterItem" + Environment.NewLine, GameHost.State());

		// the bar at the pointer's height; or opened and closed by the inventory button
		Do("inventory popup", "clickat 512 400");
		Assert.False(Data.MGS.invVisible);
		Do("clickat 512 20");
		Assert.Contains("BtnLoupe, LetterItem", GameHost.State());
		Do("inventory button", "click InvButton");
		Assert.True(Data.MGS.invVisible);
		Do("click InvCloseButton");
		Assert.False(Data.MGS.invVisible);
		Assert.Equal(-1, inventory.transform.position.y);

		// the large inventory: opened by the button, closed by the pointer on the band above it
		Do("inventory large", "click InvButton");
		Assert.True(inventory.largeInventory.state);
		Assert.Contains("buttons: InvButton, LetterItem", GameHost.State());
		Do("hover LargeInventoryClose");
		Assert.False(inventory.largeInventory.state);
		Assert.Contains("buttons: InvButton" + Environment.NewLine, GameHost.State());
	}

	[Fact]
	public void AHeldItemDroppedOnAMatchingObjectRunsTheCombinationAndElsewhereIsOnlyDropped()
	{
		Enter("Chapter2");
		Interpreter.RunOrder("AddObj(31)");
		Interpreter.RunOrder("AddObj(32)");

		// no combination row for the key on the butler or on the letter
		foreach (string target in new[] { "Butler", "LetterItem" })
		{
			Do("click KeyItem");
			Assert.Contains("holding: KeyItem", GameHost.State());
			Do("click " + target, "wait 1");
			Assert.DoesNotContain("holding:", GameHost.State());
			Assert.DoesNotContain("text:", GameHost.State());
		}

		// the key on the cabinet (row 33): the player walks there, and its action runs
		Do("click KeyItem", "hover Cabinet");
		Assert.Contains("cursor: cursor_interact_back", GameHost.State());
		Do("click Cabinet", "wait 5");
		Assert.Equal(At("p4"), Data.MGS.Player.transform.position);
		Assert.Contains("text: Der Schlüssel passt. Darin liegt ein Brief.", GameHost.State());
		Do("wait 3");
		Assert.Contains("inventory: LetterItem, LetterItem" + Environment.NewLine, GameHost.State());
	}
}
