using System;
using System.IO;
using UnityEngine;
using UnityScript.Lang;

/// <summary>
/// The game's global state: the screenplay table, the scene being played, the settings, the save
/// games and the flags that the scripts share.
/// </summary>
[System.Serializable]
public static class Data
{
	// the screenplay table (Loading.LoadData) and its snapshot, directory and texts
	public static string[,] aObj;
	public static string[,] aObjBackUp;
	public static string[] aDirectory;
	public static string[] aText = new string[0];

	// the running game
	public static MainGameScript MGS;
	public static HighlightManager highlightManager;
	public static ShadowManager shadowManager;
	public static WalkSoundManager walkSoundManager;
	public static bool sync = true;
	public static bool menu;
	public static bool cinema;
	public static bool cinemaAvailable;
	public static bool wantsToMenu;
	public static bool firstMenuLoad = true;
	public static bool setPlayerPosition;
	public static bool interpreterWork = true;
	public static bool blockMenuInput;
	public static bool clickRecognized;
	public static bool clickOutOfSafeFrame;
	public static bool walk;
	public static bool viewActive;
	public static int menuScene;
	public static int currentSceneIndex;
	public static int timersArray;
	public static int stackIndex;
	public static int actionSave = -1;
	public static int camMove;
	public static int camCount;
	public static int curCam;
	public static Camera[] aCams = new Camera[16];
	public static GameObject closeUpButton;
	public static bool closeUpButtonActive;
	public static int curIndexOnMouse = -1;
	public static int curIconOnMouse = -1;
	public static int activeSwitchButton = -1;
	public static bool[] GameProgressArray = new bool[0];
	public static UnityScript.Lang.Array aSceneObj = new UnityScript.Lang.Array();
	public static UnityScript.Lang.Array aSceneIndex = new UnityScript.Lang.Array();
	public static UnityScript.Lang.Array aSceneObjWayPoints = new UnityScript.Lang.Array();
	public static UnityScript.Lang.Array timer = new UnityScript.Lang.Array();
	public static UnityScript.Lang.Array timerName = new UnityScript.Lang.Array();
	public static bool timersActive;

	// the screen
	public static float scaleFactor = 1f;
	public static float widthPercentUsedInSafeFrame = 1f;
	public static AspectRatioMode usedAspectRatioMode;
	public static TouchLayouts touchLayout;
	public static bool isIPhone;

	// video subtitles
	public static bool videoSubtitlesShowing;
	public static string subtitlesNames = string.Empty;
	public static string subtitlesTexts = string.Empty;

	// the settings
	public static int musicStrength = 3;
	public static int soundStrength = 3;
	public static bool activateSleep = true;
	public static bool antialiasing;
	public static bool shadow = true;
	public static bool subtitles = true;
	public static bool gameHelp;
	public static bool askRating = true;

	// the save games
	public static UnityScript.Lang.Array aSaveGames = new UnityScript.Lang.Array();
	public static string autoSave = string.Empty;

	// the files of the save games under Application.persistentDataPath
	static string SlotFile(int slot) { return Path.Combine(Application.persistentDataPath, "save" + slot + ".txt"); }
	static string ScreenFile(int slot) { return Path.Combine(Application.persistentDataPath, "screen" + slot + ".png"); }
	static string AutoSaveFile() { return Path.Combine(Application.persistentDataPath, "autosave.txt"); }

	/// <summary>
	/// Reads what earlier runs stored: the save slots, the autosave and the settings, then the
	/// texts of the stored language (the first scene load already shows texts).
	/// </summary>
	public static void Load()
	{
		aSaveGames = new UnityScript.Lang.Array();
		if (Directory.Exists(Application.persistentDataPath))
		{
			foreach (string file in Directory.GetFiles(Application.persistentDataPath, "save*.txt"))
			{
				int slot;
				if (int.TryParse(Path.GetFileNameWithoutExtension(file).Substring(4), out slot)) aSaveGames[slot] = File.ReadAllText(file);
			}
		}
		autoSave = File.Exists(AutoSaveFile()) ? File.ReadAllText(AutoSaveFile()) : string.Empty;
		LoadGameProperties(false);
		UpdateLocaData();
	}

	/// <summary>
	/// Reads the stored settings (the defaults where nothing is stored yet). withProgress also
	/// fills GameProgressArray, which MainGameScript.Start allocates before the main menu asks.
	/// </summary>
	public static void LoadGameProperties(bool withProgress)
	{
		musicStrength = PlayerPrefs.GetInt("musicStrength", 3);
		soundStrength = PlayerPrefs.GetInt("soundStrength", 3);
		activateSleep = PlayerPrefs.GetInt("activateSleep", 1) == 1;
		antialiasing = PlayerPrefs.GetInt("antialiasing", 0) == 1;
		shadow = PlayerPrefs.GetInt("shadow", 1) == 1;
		subtitles = PlayerPrefs.GetInt("subtitles", 1) == 1;
		gameHelp = PlayerPrefs.GetInt("gameHelp", 0) == 1;
		askRating = PlayerPrefs.GetInt("askRating", 1) == 1;
		// the graphic language follows the text language, as the language button sets them
		LocaManagerEdit.Language text = Language(PlayerPrefs.GetString("textLanguage", "ge"));
		LocalizationManager.locaManager.SetContentLanguage("text", text);
		LocalizationManager.locaManager.SetContentLanguage("graphic", text);
		LocalizationManager.locaManager.SetContentLanguage("speech", Language(PlayerPrefs.GetString("speechLanguage", "ge")));
		if (withProgress)
		{
			// one '0' or '1' per progress entry
			string progress = PlayerPrefs.GetString("GameProgress", string.Empty);
			for (int i = 0; i < GameProgressArray.Length && i < progress.Length; i++) GameProgressArray[i] = progress[i] == '1';
		}
	}

	static LocaManagerEdit.Language Language(string contentPath)
	{
		return (LocaManagerEdit.Language)Math.Max(0, System.Array.IndexOf(LocalizationManager.contentPaths, contentPath));
	}

	public static void SaveGameProperties()
	{
		PlayerPrefs.SetInt("musicStrength", musicStrength);
		PlayerPrefs.SetInt("soundStrength", soundStrength);
		PlayerPrefs.SetInt("activateSleep", activateSleep ? 1 : 0);
		PlayerPrefs.SetInt("antialiasing", antialiasing ? 1 : 0);
		PlayerPrefs.SetInt("shadow", shadow ? 1 : 0);
		PlayerPrefs.SetInt("subtitles", subtitles ? 1 : 0);
		PlayerPrefs.SetInt("gameHelp", gameHelp ? 1 : 0);
		PlayerPrefs.SetInt("askRating", askRating ? 1 : 0);
		PlayerPrefs.SetString("textLanguage", LocalizationManager.locaManager.GetContentPath("text"));
		PlayerPrefs.SetString("speechLanguage", LocalizationManager.locaManager.GetContentPath("speech"));
		string progress = string.Empty;
		for (int i = 0; i < GameProgressArray.Length; i++) progress += GameProgressArray[i] ? "1" : "0";
		PlayerPrefs.SetString("GameProgress", progress);
		PlayerPrefs.Save();
	}

	/// <summary>
	/// The running game as one '|'-separated string, read back by MainGameScript.LoadFromSlot and
	/// LoadAutoSave: 0 scene row, 1 place (the scene row, whose column 6 names it), 2 picture,
	/// 3 date, 4 player, 5 switch button, 6 diary, 7 characters, 8 and 9 inventory, 10 the table's
	/// columns 3, 8, 9 and 10 row by row.
	/// </summary>
	static string GetSaveString(string picture)
	{
		if (MGS.Player && !MGS.sceneIsCloseUp) MGS.SavePlayerInfos();
		// characters: "scene,px,py,pz,rx,ry,rz" per character, joined by '#'
		string characters = string.Empty;
		for (int i = 0; i < MGS.PlayerPositions.Length; i++)
		{
			Vector3 p = MGS.PlayerPositions[i].localPosition;
			Vector3 r = MGS.PlayerPositions[i].localEulerAngles;
			characters += (i > 0 ? "#" : string.Empty) + MGS.PlayerScenes[i] + "," + p.x + "," + p.y + "," + p.z + "," + r.x + "," + r.y + "," + r.z;
		}
		// running timers travel in column 3 of the "timers" row as name$time pairs, "false" for none
		string timers = "false";
		if (timer.length > 0)
		{
			timers = string.Empty;
			for (int i = 0; i < timer.length; i++) timers += (i > 0 ? "$" : string.Empty) + timerName[i] + "$" + timer[i];
		}
		string[] rows = new string[aObj.Length / 16];
		for (int i = 0; i < rows.Length; i++)
			rows[i] = (i == timersArray ? timers : aObj[i, 3]) + ":" + aObj[i, 8] + ":" + aObj[i, 9] + ":" + aObj[i, 10];
		string diary = GameObject.Find("PanelDiary").GetComponent<MenuDiaryPanel>().GetSaves();
		string inventory = GameObject.Find("PanelInventory").GetComponent<Inventory>().Save();
		return currentSceneIndex + "|" + currentSceneIndex + "|" + picture + "|" + DateTime.Now.ToString("dd.MM.yyyy HH:mm") + "|"
			+ MGS.currentPlayerIndex + "|" + activeSwitchButton + "|" + diary + "|" + characters + "|" + inventory + "|" + string.Join("§", rows);
	}

	/// <summary>Saves the running game into a slot, with a blank picture for the slot (no screen capture here).</summary>
	public static void SaveFromSlot(int slot)
	{
		aSaveGames[slot] = GetSaveString("screen" + slot + ".png");
		Directory.CreateDirectory(Application.persistentDataPath);
		File.WriteAllText(SlotFile(slot), aSaveGames[slot] as string);
		File.WriteAllBytes(ScreenFile(slot), new byte[0]);
	}

	public static void SaveAutoSave()
	{
		autoSave = GetSaveString(string.Empty);
		Directory.CreateDirectory(Application.persistentDataPath);
		File.WriteAllText(AutoSaveFile(), autoSave);
	}

	public static void DeleteFromSlot(int slot)
	{
		if (slot < aSaveGames.length) aSaveGames[slot] = null;
		File.Delete(SlotFile(slot));
		File.Delete(ScreenFile(slot));
	}

	/// <summary>
	/// The combination row of the two objects, or -1. A combination row has type 8 (an item used on
	/// a scene object) or 9 (two inventory items) in column 0 and the rows of the two it joins in
	/// columns 12 and 14, in either order.
	/// </summary>
	public static int GetObjKombi(int targetIndex, int heldIndex, ObjTypes kind)
	{
		string type = kind == ObjTypes.SceneKombination ? "8" : "9";
		string target = targetIndex.ToString();
		string held = heldIndex.ToString();
		for (int i = 0; i < aObj.Length / 16; i++)
		{
			if (aObj[i, 0] == type && ((aObj[i, 12] == held && aObj[i, 14] == target) || (aObj[i, 12] == target && aObj[i, 14] == held))) return i;
		}
		return -1;
	}

	/// <summary>True lets the Interpreter go on with its waiting orders.</summary>
	public static void SetInterpreterWork(bool work) { interpreterWork = work; }

	/// <summary>Reads the texts of the current text language, one a line (line n = text id n).</summary>
	public static void UpdateLocaData()
	{
		string language = LocalizationManager.locaManager.GetContentPath("text");
		TextAsset texts = Resources.Load("Texts/" + language) as TextAsset;
		if (texts == null)
		{
			Debug.Log("No texts for language " + language);
			return;
		}
		aText = texts.text.Replace("\r", string.Empty).Split('\n');
		// the diary's headlines are texts of the table too
		GameObject diary = GameObject.Find("PanelDiary");
		if (diary) diary.GetComponent<MenuDiaryPanel>().ReloadHeadlines();
	}
}
