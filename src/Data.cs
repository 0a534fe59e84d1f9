using System;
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

	public static void Load() { }
	public static void LoadGameProperties(bool withProgress) { }
	public static void SaveGameProperties() { }
	public static void SaveFromSlot(int slot) { }
	public static void SaveAutoSave() { }
	public static void DeleteFromSlot(int slot) { }
	public static int GetObjKombi(int targetIndex, int heldIndex, ObjTypes kind) { return -1; }
	public static void SetInterpreterWork(bool work) { interpreterWork = work; }
	public static void UpdateLocaData() { }
}
