/*
 * Exercises the Data store against a small 16-column object table. The first test saves a game
 * into slot 2 and replaces the in-memory game. It then restores the game from the files, compares
 * it and deletes the slot. Another test writes settings, languages and progress, then reads them
 * back from a copy of the folder. The remaining tests cover how GetObjKombi matches combination
 * rows and how the text language button swaps Data.aText. Data's fields are static and shared
 * between tests, so each test sets every field it reads and points its files at a fresh temporary
 * folder.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class DataTests
{
	static string NewFolder()
	{
		// The "N" format gives the Guid as 32 hex digits, so every call yields a distinct folder
		// and no test sees another's save files.
		string folder = Path.Combine(Path.GetTempPath(), "datatests-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(folder);
		return folder;
	}

	// rows: 0 scene, 1 timers, 2 key, 3 diary entry, 4 door, 5 rope, 6 key on door, 7 key and rope, 8 the table's empty last row
	static string[,] Table()
	{
		// Each string splits into exactly 16 cells, and empty cells become empty strings. Row 6
		// pairs objects 2 and 4 in columns 12 and 14, and row 7 pairs 5 and 2.
		string[] rows = {
			"0\tRoom\tRoom\ttrue\t\t\t0\t1\t0\t0\t0\t\t\t\t\t0",
			"1\ttimers\t\tfalse\t\t\t\t\t0\t0\t0\t\t\t\t\t",
			"1\tKey\tkey\ttrue\t\t\t\t\t0\t0\t1\t\t\t\t\t",
			"2\tEntry\t\ttrue\t30\t\t\t\t0\t0\t0\t\t\t\t\t",
			"2\tDoor\t\ttrue\t1\t1\t\t\t0\t0\t0\t\t\tLoadScene(0)\t\t",
			"1\tRope\trope\ttrue\t\t\t\t\t0\t0\t1\t\t\t\t\t",
			"8\tKeyOnDoor\t\t\t\t\t\t\t0\t0\t0\t\t2\tSet(Door,false)\t4\t",
			"9\tKeyAndRope\t\t\t\t\t\t\t0\t0\t0\t\t5\tAddObj(2)\t2\t",
		};
		// The table has one row more than the strings, so row 8 stays all null.
		string[,] table = new string[rows.Length + 1, 16];
		for (int i = 0; i < rows.Length; i++)
		{
			string[] cells = rows[i].Split('\t');
			// Only the first 16 cells are copied, and a row with fewer cells would throw here.
			for (int j = 0; j < 16; j++) table[i, j] = cells[j];
		}
		return table;
	}

	[Fact]
	public void ASlotSavedAndReadByTheNextRunLoadsBackIntoTheSameGameAndCanBeDeleted()
	{
		PlayerLoop.Reset();
		Application.persistentDataPath = NewFolder();
		Data.aObj = Table();
		// Row 1 is the timers row; after the round trip its column 3 is expected to hold the
		// pushed timer as name$value, "4$2.5".
		Data.timersArray = 1;
		Data.currentSceneIndex = 0;
		// The switch button and the player index are set to non-default values and reset before
		// loading, so matching values afterwards must come from the slot.
		Data.activeSwitchButton = 1;
		Data.timerName.Clear();
		Data.timer.Clear();
		Data.timerName.Push("4");
		Data.timer.Push("2.5");
		MainGameScript mgs = null;
		Inventory inventory = null;
		MenuDiaryPanel diary = null;
		Loading loading = null;
		// The builder runs only when LoadScene loads "Game", which is what assigns these locals;
		// Data.MGS is set afterwards for the same reason.
		PlayerLoop.RegisterScene("Game", () =>
		{
			mgs = new GameObject("Main").AddComponent<MainGameScript>();
			mgs.autoSavePanel = new GameObject("AutoSavePanel");
			mgs.tooltipPanel = new GameObject("TooltipPanel");
			mgs.tooltipPanel.AddComponent<GUI_ScaleAndPosition_Advanced>();
			GameObject panel = new GameObject("PanelInventory");
			inventory = panel.AddComponent<Inventory>();
			mgs.interpreter = panel.AddComponent<Interpreter>();
			diary = new GameObject("PanelDiary").AddComponent<MenuDiaryPanel>();
			mgs.Diary = diary.gameObject;
			loading = new GameObject("Loading").AddComponent<Loading>();
		});
		PlayerLoop.LoadScene("Game");
		Data.MGS = mgs;
		mgs.PlayableCharacters = new[] { "A", "B" };
		mgs.PlayerPositions = new Transform[2];
		mgs.PlayerScenes = new int[2];
		// PlayerPositions starts as two null Transforms, so LoadCharacters runs before the
		// position of entry 1 is written.
		mgs.LoadCharacters();
		mgs.PlayerPositions[1].localPosition = new Vector3(1.5f, 0f, -2f);
		mgs.PlayerPositions[1].localEulerAngles = new Vector3(0f, 90f, 0f);
		mgs.currentPlayerIndex = 1;
		diary.CleanDiary();
		diary.Add(3, 0);
		inventory.aInv.Push(2);
		inventory.aInvOwner.Push(1);
		// Changing the door's column 3 and the rope's column 10 lets the table comparison detect
		// whether edits made after startup survive the slot.
		Data.aObj[4, 3] = "false";
		Data.aObj[5, 10] = "0";
		// The clone keeps the expected values, because the table is rebuilt from scratch before
		// loading.
		string[,] saved = (string[,])Data.aObj.Clone();
		Data.SaveFromSlot(2);

		// the next run: the game in memory is another, the slots are read from the folder
		Data.aSaveGames = new UnityScript.Lang.Array();
		Data.aObj = Table();
		Data.timerName.Clear();
		Data.timer.Clear();
		Data.activeSwitchButton = -1;
		mgs.currentPlayerIndex = 0;
		diary.CleanDiary();
		inventory.aInv.Clear();
		inventory.aInvOwner.Clear();
		// Load reads the slot files from persistentDataPath; LoadFromSlot(2) then applies slot 2
		// to the running game.
		Data.Load();
		mgs.LoadFromSlot(2);

		// Only rows 0 to 7 and columns 3, 8, 9 and 10 are compared.
		for (int row = 0; row < 8; row++)
			foreach (int col in new[] { 3, 8, 9, 10 })
				Assert.Equal(row == 1 && col == 3 ? "4$2.5" : saved[row, col], Data.aObj[row, col]);
		Assert.Equal(1, mgs.currentPlayerIndex);
		Assert.Equal(1, Data.activeSwitchButton);
		Assert.Equal("3?0", diary.GetSaves());
		Assert.Equal("2|1", inventory.Save());
		Assert.Equal(new Vector3(1.5f, 0f, -2f), mgs.PlayerPositions[1].localPosition);
		Assert.Equal(90f, mgs.PlayerPositions[1].localEulerAngles.y, 3);
		Assert.True(Data.timersActive);
		Assert.Equal("4", Data.timerName[0]);
		Assert.Equal("2.5", Data.timer[0]);
		// The expected "0" matches the scene index set before saving.
		Assert.Equal("0", loading.loadInfo);
		Assert.True(File.Exists(Path.Combine(Application.persistentDataPath, "screen2.png")));

		// Deleting empties entry 2 in memory, and a fresh Load then finds no slots at all.
		Data.DeleteFromSlot(2);
		Assert.Null(Data.aSaveGames[2]);
		Data.Load();
		Assert.Equal(0, Data.aSaveGames.length);
	}

	[Fact]
	public void SettingsLanguagesAndProgressSurviveTheNextRun()
	{
		PlayerLoop.Reset();
		string folder = NewFolder();
		Application.persistentDataPath = folder;
		LocalizationManager.locaManager = new LocalizationManager();
		LocalizationManager.locaManager.SetContentLanguage("text", LocaManagerEdit.Language.English);
		LocalizationManager.locaManager.SetContentLanguage("speech", LocaManagerEdit.Language.English);
		Data.musicStrength = 5;
		Data.soundStrength = 0;
		Data.activateSleep = false;
		Data.antialiasing = true;
		Data.subtitles = false;
		Data.gameHelp = true;
		Data.askRating = false;
		// Four progress flags with only index 2 set give a distinctive pattern to read back.
		Data.GameProgressArray = new bool[4];
		Data.GameProgressArray[2] = true;
		Data.SaveGameProperties();

		// the next run: fresh state, the stored files read from (a copy of) the same folder
		string next = NewFolder();
		foreach (string file in Directory.GetFiles(folder)) File.Copy(file, Path.Combine(next, Path.GetFileName(file)));
		Application.persistentDataPath = next;
		LocalizationManager.locaManager = new LocalizationManager();
		// Every setting is flipped from its saved value, so each asserted value shows whether it
		// was read from the file.
		Data.musicStrength = Data.soundStrength = 3;
		Data.activateSleep = Data.askRating = true;
		Data.antialiasing = Data.gameHelp = false;
		Data.subtitles = true;
		Data.GameProgressArray = new bool[0];
		Data.Load();
		// MainGameScript.Start, then the main menu
		Data.GameProgressArray = new bool[4];
		// The array is rebuilt with four elements before LoadGameProperties fills it from the
		// stored progress.
		Data.LoadGameProperties(true);

		Assert.Equal(new object[] { 5, 0, false, true, false, true, false }, new object[] { Data.musicStrength, Data.soundStrength, Data.activateSleep, Data.antialiasing, Data.subtitles, Data.gameHelp, Data.askRating });
		Assert.Equal("en", LocalizationManager.locaManager.GetContentPath("text"));
		// The graphic path is expected as "en" as well, though only text and speech were set.
		Assert.Equal("en", LocalizationManager.locaManager.GetContentPath("graphic"));
		Assert.Equal("en", LocalizationManager.locaManager.GetContentPath("speech"));
		Assert.Equal(new[] { false, false, true, false }, Data.GameProgressArray);
	}

	[Fact]
	public void GetObjKombiFindsTheCombinationRowOfTwoObjectsOrAnswersMinusOne()
	{
		Data.aObj = Table();
		// The object order does not matter, as the two calls with 5 and 2 show. Asking with the
		// other type answers -1, even for a pair that one of the rows holds.
		Assert.Equal(6, Data.GetObjKombi(4, 2, ObjTypes.SceneKombination));
		Assert.Equal(7, Data.GetObjKombi(5, 2, ObjTypes.InvKombination));
		Assert.Equal(7, Data.GetObjKombi(2, 5, ObjTypes.InvKombination));
		Assert.Equal(-1, Data.GetObjKombi(4, 2, ObjTypes.InvKombination));
		Assert.Equal(-1, Data.GetObjKombi(4, 5, ObjTypes.SceneKombination));
	}

	[Fact]
	public void TheTextLanguageButtonSwitchesTheTexts()
	{
		PlayerLoop.Reset();
		string folder = NewFolder();
		Directory.CreateDirectory(Path.Combine(folder, "Texts"));
		// The German file uses \r\n and the English one \n, and neither expected array contains
		// '\r'.
		File.WriteAllText(Path.Combine(folder, "Texts", "ge.txt"), "Tür\r\nSchlüssel");
		File.WriteAllText(Path.Combine(folder, "Texts", "en.txt"), "Door\nKey");
		// The previous folder is restored in finally, so other tests still read their own
		// resources.
		string resources = Resources.Folder;
		Resources.Folder = folder;
		try
		{
			LocalizationManager.locaManager = new LocalizationManager();
			// The flag is static and cleared here because the button's click is asserted to take
			// effect.
			Data.blockMenuInput = false;
			GUI_LocaTestButton button = null;
			PlayerLoop.RegisterScene("MainMenu", () =>
			{
				button = new GameObject("TextButton").AddComponent<GUI_LocaTestButton>();
				// The button gets two languages, each with a texture; one click moves Data.aText
				// from the German file to the English one.
				button.textLanguages = 2;
				button.languageTexture = new[] { new Texture2D(2, 2), new Texture2D(2, 2) };
				button.visualization = new GameObject("Flag");
				button.visualization.AddComponent<MeshRenderer>();
			});
			PlayerLoop.LoadScene("MainMenu");
			PlayerLoop.Tick();
			Data.UpdateLocaData();
			Assert.Equal(new[] { "Tür", "Schlüssel" }, Data.aText);

			button.OnMouseUp();

			Assert.Equal(new[] { "Door", "Key" }, Data.aText);
		}
		finally { Resources.Folder = resources; }
	}
}
