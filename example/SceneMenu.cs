/*
 * Builds the "MainMenu" scene. One orthographic camera serves as both 2D cameras of a close-up
 * SceneInfos. A "Buttons" parent holds every menu button. The Buttons object and a single back
 * button are handed to each sub-menu button, to the back button itself and to LoadMainMenu, so
 * they all share the same two objects. Find throws if "PanelCinema" (or, inside BuildCloud,
 * "PanelMLoadSave") is missing, so those objects must already exist when this runs.
 */
using UnityEngine;

/// <summary>"MainMenu": the menu buttons, the chapter buttons that the progress unlocks and the button that starts the game.</summary>
public static partial class Scenes
{
	static void BuildMainMenu()
	{
		// Depth 1, and it sees only the overlay and floor layers. Cam leaves it orthographic with
		// size 320.
		var cam = Cam("cam0", null, new Vector3(0, 0, -10), 1, 1 << OverlayLayer | 1 << FloorLayer);
		var infos = Add<SceneInfos>(Go("SceneInfos"));
		infos.isCloseUp = true;
		infos.noInventar = true;
		infos.Cam2D = infos.CamVG = cam;
		var background = Go("MenuBackground", null, FloorLayer);
		background.transform.position = new Vector3(0, 0, 100);
		// At z 100 it sits behind the buttons, and the 1024x768 scale matches the GUI pixel space.
		background.transform.localScale = new Vector3(1024, 768, 1);
		background.AddComponent<MeshRenderer>().material.mainTexture = Tex("MenuBackground");

		var buttons = Go("Buttons");
		// It is created without a parent, so it is not a child of Buttons.
		var back = Pic("MenuBack", null, 0.1f, 0.08f, 120, 48, 50);
		// "NewGame" and the chapters are screenplay rows: their use action starts the game
		Add<PortalButton>(Pic("NewGame", buttons.transform, 0.5f, 0.8f, 240, 48, 2));
		var chapters = new GameObject[2];
		// Each step moves 0.07 down: i = 0 gives "Chapter2" at y 0.66, and i = 1 gives "Chapter3"
		// at y 0.59.
		for (int i = 0; i < chapters.Length; i++)
			Add<PortalButton>(chapters[i] = Pic("Chapter" + (i + 2), buttons.transform, 0.5f, 0.66f - i * 0.07f, 240, 48, 2));
		Feedback(Add<GUI_M_AutoSaveButton>(Pic("Continue", buttons.transform, 0.5f, 0.73f, 240, 48, 2)));
		var load = Add<GUI_M_LoadButton>(Pic("Load", buttons.transform, 0.5f, 0.45f, 240, 48, 2));
		load.buttons = buttons; load.backButton = back;
		var options = Add<GUI_M_OptionsButton>(Pic("Options", buttons.transform, 0.5f, 0.38f, 240, 48, 2));
		options.buttons = buttons; options.backButton = back;
		var credits = Add<GUI_M_CreditsButton>(Pic("Credits", buttons.transform, 0.5f, 0.31f, 240, 48, 2));
		credits.buttons = buttons; credits.backButton = back;
		var cinema = Add<GUI_M_CinemaButton>(Pic("Cinema", buttons.transform, 0.5f, 0.24f, 240, 48, 2));
		cinema.buttons = buttons; cinema.backButton = back;
		Add<GUI_ScaleAndPosition_Advanced>(cinema.gameObject);
		var quit = Add<GUI_M_QuitButton>(Pic("Quit", buttons.transform, 0.5f, 0.17f, 240, 48, 2));
		quit.buttons = buttons; quit.backButton = back;
		foreach (var b in new Component[] { load, options, cinema }) Feedback(b);

		// back to the main buttons; a speech language that is not downloaded shows a requester instead
		var mb = Add<GUI_M_BackButton>(back);
		Feedback(mb);
		mb.buttons = buttons; mb.backButton = back;
		// Order 60 puts the plane in front of the buttons (order 2), and the requester's ok button
		// (order 61) is in front of the plane.
		mb.blackPlane = Pic("LanguagePlane", null, 0.5f, 0.5f, 1024, 768, 60);
		mb.requester = Go("LanguageRequester");
		var ok = Add<RequestBackButton>(Pic("LanguageOk", mb.requester.transform, 0.5f, 0.5f, 200, 48, 61));
		ok.requester = mb.requester; ok.plane = mb.blackPlane;
		// The wiring above needs these objects to exist, so they are built first and then switched
		// off here.
		mb.blackPlane.SetActive(false); mb.requester.SetActive(false); back.SetActive(false);

		var menu = Add<LoadMainMenu>(Go("LoadMainMenu"));
		menu.ButtonsArray = chapters;
		menu.buttons = buttons;
		menu.backButton = back;
		menu.cinemaButton = cinema.gameObject;
		menu.cinemaPanel = Find("PanelCinema");
		BuildCloud(buttons);
	}

	/// <summary>
	/// Each call creates its own "menuClick" clip.
	/// </summary>
	static void Feedback(Component button) { Add<GUI_Button_Feedback>(button.gameObject).clickSound = new AudioClip("menuClick", 0.2f); }
}
