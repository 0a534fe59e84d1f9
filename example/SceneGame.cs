using UnityEngine;

/// <summary>"Game": the objects that stay for the whole run (each root kept by NoDestroy through the room loads).</summary>
public static partial class Scenes
{
	/// <summary>Slots of the load/save panels.</summary>
	public const int SaveSlots = 3;

	/// <summary>The kept parent of the loose GUI pieces (also of those that start inactive, whose own Awake would not run).</summary>
	static Transform gui;

	static void BuildGame()
	{
		gui = Kept("GUI").transform;
		// "Main" first: the other scripts' Start reads Data.MGS, which MainGameScript.Start sets
		var main = Kept("Main");
		var mgs = Add<MainGameScript>(main);
		var library = Add<TextureLibrary>(main);
		Add<SpeakerColors>(main);
		var back = Add<AndroidBackButton>(main);
		mgs.audioSource = Add<AudioSource>(main);
		library.cursor = Tex("cursor"); library.cursor_back = Tex("cursor_back"); library.cursor_dialog = Tex("cursor_dialog");
		library.cursor_full = Tex("cursor_full"); library.cursor_interact = Tex("cursor_interact"); library.cursor_interact_back = Tex("cursor_interact_back");
		library.cursor_look = Tex("cursor_look"); library.cursor_objekte = Tex("cursor_objekte"); library.cursor_skip = Tex("cursor_skip");
		library.touch_point = Tex("touch_point");
		mgs.PlayableCharacters = new[] { "Hero" };
		mgs.PCNames = new[] { "Hero" };
		mgs.GameProgressArrayLength = 4;
		mgs.InvAlwaysVisible = true;
		mgs.TooltipOnTop = true;
		mgs.whiteTreshhold = 0.1f;
		mgs.layer3DObjects = 1 << ThreeDLayer;
		mgs.walkMeshLayer = 1 << WalkLayer;
		mgs.walkMeshSteps = 5;
		mgs.interactButtonClickSound = new AudioClip("click", 0.2f);
		mgs.walkButtonClickSound = new AudioClip("walk", 0.2f);
		mgs.setButtonsSound = new AudioClip("buttons", 0.2f);
		mgs.successKombiSound = new AudioClip("success", 0.2f);
		mgs.failKombiSound = new AudioClip("fail", 0.2f);

		// pointer, touch marker and touch buttons: on Ignore Raycast, so that they never take a click
		var pointer = Kept("Pointer").transform;
		mgs.GuiCursorMouse = Pic("GuiCursorMouse", pointer, -1, -1, 32, 32, 6, IgnoreRaycast);
		mgs.GuiCursorTouch = Pic("GuiCursorTouch", pointer, -1, -1, 48, 48, 6, IgnoreRaycast);
		mgs.touchFeedbackObject = Pic("TouchFeedback", pointer, -1, -10, 64, 64, 5, IgnoreRaycast);
		Add<GUI_Texture_Animation>(mgs.touchFeedbackObject).textures = Texs("feedback", 3);
		mgs.LeftTouchClickButton = Pic("LeftTouchClickButton", pointer, 0.5f, -10000, 64, 64, 7);
		mgs.RightTouchClickButton = Pic("RightTouchClickButton", pointer, 0.5f, -10000, 64, 64, 7);
		mgs.LeftTouchClickButton2 = Pic("LeftTouchClickButton2", pointer, 0.06f, 0.5f, 96, 96, 7);
		mgs.RightTouchClickButton2 = Pic("RightTouchClickButton2", pointer, 0.94f, 0.5f, 96, 96, 7);
		mgs.LeftTouchClickButton3 = Pic("LeftTouchClickButton3", pointer, 0.4f, 0.96f, 96, 48, 7);
		mgs.RightTouchClickButton3 = Pic("RightTouchClickButton3", pointer, 0.6f, 0.96f, 96, 48, 7);
		foreach (var b in new[] { mgs.LeftTouchClickButton2, mgs.RightTouchClickButton2, mgs.LeftTouchClickButton3, mgs.RightTouchClickButton3 })
		{
			Add<GUI_Button_Feedback>(b);
			b.SetActive(false);
		}

		// tooltip: a text with a left, middle and right background piece
		var tooltip = Kept("TooltipPanel");
		mgs.tooltipPanel = tooltip;
		Add<GUI_ScaleAndPosition_Advanced>(tooltip);
		// on top (TooltipOnTop): the text hangs from the top edge
		mgs.tooltipText = Text("TooltipText", tooltip.transform, 0.5f, 1f, 20, TextAnchor.UpperCenter, IgnoreRaycast);
		mgs.tooltipText.GetComponent<GUIText>().pixelOffset = new Vector2(0, -6);
		mgs.bgLeftGuiTex = Pic("TooltipLeft", tooltip.transform, 0.5f, -30, 16, 32, 4, IgnoreRaycast);
		mgs.bgMiddleGuiTex = Pic("TooltipMiddle", tooltip.transform, 0.5f, -30, 16, 32, 4, IgnoreRaycast);
		mgs.bgRightGuiTex = Pic("TooltipRight", tooltip.transform, 0.5f, -30, 16, 32, 4, IgnoreRaycast);

		// the spoken text (moved to y -1 when none shows) and the speaker's name
		mgs.mainTextPanel = Bar("TextPanel", gui, 0, -1, 1024, 110, 3);
		mgs.mainText = Text("MainText", gui, 0.5f, -1, 22);
		mgs.namePanel = Pic("NamePanel", gui, 0.5f, 0.17f, 300, 36, 3.2f);
		mgs.nameText = Text("NameText", gui, 0.5f, 0.17f, 22);
		mgs.namePanel.SetActive(false);
		mgs.nameText.SetActive(false);

		mgs.autoSavePanel = Pic("AutoSavePanel", gui, 0.5f, 0.9f, 200, 40, 9);
		var face = Kept("Interface").transform;
		mgs.interfacePanel = Pic("InterfacePanel", face, 0.5f, 0.98f, 1024, 30, 0.5f);
		mgs.interfaceSidePlanes = Go("InterfaceSidePlanes", face);
		mgs.pauseButton = Pic("PauseButton", face, 0.96f, 0.96f, 40, 40, 2);
		mgs.playButton = Pic("PlayButton", face, 0.96f, 0.96f, 40, 40, 2);
		mgs.scrollPanel = Go("ScrollPanel", face);
		mgs.blackCam = Go("BlackCam", face);
		mgs.sceneFadePlane = Kept("SceneFade");
		Add<SceneFadeScript>(mgs.sceneFadePlane);
		Clips(mgs.sceneFadePlane, "SceneFadeIn", "SceneFadeOut");
		var faceCam = Cam("Interface_Camera", gui, new Vector3(0, 0, -10), 3, 1 << UiLayer);
		faceCam.orthographicSize = 384;

		// the inventory bar and the screenplay's interpreter
		var panel = Kept("PanelInventory");
		var inv = Add<Inventory>(panel);
		Add<Interpreter>(panel);
		var bar = panel.transform;
		inv.invPanel = Bar("InvPanel", bar, 0, 0, 1024, 96, 1);
		inv.iconOnMouse = Pic("IconOnMouse", gui, -1, -1, 80, 80, 4, IgnoreRaycast);
		inv.iconEmpty = Tex("iconEmpty");
		inv.iconAddBG = Pic("IconAddBG", bar, 0.9f, 0.25f, 100, 100, 3);
		inv.iconAddIcon = Pic("IconAddIcon", bar, 0.9f, 0.25f, 80, 80, 3.1f);
		inv.diaryFeedbackIcon = Tex("diaryFeedback");
		inv.helpFeedbackIcon = Tex("helpFeedback");
		inv.preSlotInv = Asset("SlotPrefab");
		inv.preIconInv = Asset("IconPrefab");
		inv.preIconInv.AddComponent<GUI_Inventar_Functions>();
		inv.btnScrollLeft = Bar("ScrollLeft", bar, 0, 0, 32, 64, 2);
		inv.btnScrollLeftTwo = Bar("ScrollLeftTwo", bar, 0, 0, 32, 64, 2);
		inv.btnScrollRight = Bar("ScrollRight", bar, 0, 0, 32, 64, 2);
		inv.btnScrollRightTwo = Bar("ScrollRightTwo", bar, 0, 0, 32, 64, 2);
		inv.btnScrollLeft.GetComponent<GUITexture>().pixelInset = new Rect(110, 16, 32, 64);
		inv.btnScrollLeftTwo.GetComponent<GUITexture>().pixelInset = new Rect(74, 16, 32, 64);
		foreach (var b in new[] { inv.btnScrollLeft, inv.btnScrollLeftTwo, inv.btnScrollRight, inv.btnScrollRightTwo }) Add<GUI_ScrollButton_Functions>(b);
		// the outer ones ("Two") scroll a page
		inv.btnScrollLeft.GetComponent<GUI_ScrollButton_Functions>().scrollValue = inv.btnScrollLeftTwo.GetComponent<GUI_ScrollButton_Functions>().scrollValue = -1;
		inv.btnScrollLeftTwo.GetComponent<GUI_ScrollButton_Functions>().page = inv.btnScrollRightTwo.GetComponent<GUI_ScrollButton_Functions>().page = true;
		inv.btnDiary = Pic("BtnDiary", bar, 0.88f, 0.0625f, 64, 64, 2);
		inv.btnMenu = Pic("BtnMenu", bar, 0.95f, 0.0625f, 64, 64, 2);
		inv.btnLoupe = Pic("BtnLoupe", bar, 0.81f, 0.0625f, 64, 64, 2);
		Add<GUI_InterfaceButton>(inv.btnDiary).function = GUI_InterfaceButton.Function.Diary;
		Add<GUI_InterfaceButton>(inv.btnMenu).function = GUI_InterfaceButton.Function.LoadSave;
		Add<GUI_InterfaceButton>(inv.btnLoupe).function = GUI_InterfaceButton.Function.Highlights;
		inv.btnPlayers = new GameObject[0];
		inv.btnPlayersSide = new GameObject[0];
		inv.KombiWithPlayerObjI = new int[0];
		inv.scrollSound = new AudioClip("scroll", 0.2f);
		inv.scrollPageSound = new AudioClip("scrollPage", 0.2f);
		inv.addSound = new AudioClip("add", 0.2f);
		mgs.InventoryPopUpHeight = 48;

		// the inventory button opens the bar (style "button"; its twin in the bar closes it) or the
		// large inventory; both show only in those styles (InventoryStyle)
		var invButton = Pic("InvButton", gui, 0.03f, 0.0625f, 48, 48, 2);
		Add<ShowInvButton_Functions>(invButton);
		Add<ShowInvButton_Functions>(Pic("InvCloseButton", bar, 0.03f, 0.0625f, 48, 48, 2.5f)).close = true;
		// the large inventory: the items in a grid over the room; the pointer on the band above it closes it
		large = Add<LargeInventory>(Go("LargeInventory", gui));
		large.inventoryData = inv;
		large.invButton = invButton;
		large.panel = Go("LargeInventoryPanel", gui);
		large.invAreaPanel = Pic("LargeInventoryArea", large.panel.transform, 0.5f, 0.5f, 800, 460, 1);
		large.closePanel = Pic("LargeInventoryClose", gui, 0.5f, 0.94f, 1024, 92, 0.8f);
		Add<LargeInventoryPanel>(large.invAreaPanel);
		Add<LargeInventoryPanel>(large.closePanel);
		large.panel.SetActive(false);
		large.closePanel.SetActive(false);
		large.preSlotInv = inv.preSlotInv;
		large.preIconInv = inv.preIconInv;
		large.startPosition = new Vector3(0.2f, 0.66f, 0);
		large.xOffset = 0.12f;
		large.yOffset = 0.16f;
		large.xMax = 6;
		invButton.SetActive(false);
		bar.Find("InvCloseButton").gameObject.SetActive(false);
		// it wakes with the style "large"
		large.gameObject.SetActive(false);

		// the dialog bar: options are built from the same slot and icon prefabs
		var dlg = Bar("DlgPanel", gui, 0, -1, 1024, 96, 1.5f);
		var ds = Add<DialogSystem>(dlg);
		ds.preSlotInv = Asset("DlgSlotPrefab");
		ds.preIconInv = Asset("DlgIconPrefab");
		ds.preIconInv.AddComponent<GUI_Dialog_Functions>();
		mgs.dialogSystem = dlg;

		Add<MenuLoader>(Kept("MenuLoader")).videoScene = "MainMenu";

		BuildPanels(mgs);

		// the quit requester of the back key: quit and back
		var plane = Pic("QuitPlane", gui, 0.5f, 0.5f, 1024, 768, 20);
		var quit = Go("QuitRequester", gui);
		back.requester = quit; back.plane = plane;
		Pic("QuitBackground", quit.transform, 0.5f, 0.5f, 500, 300, 21);
		var quitApp = Add<RequestQuitAppButton>(Pic("RequestQuitAppButton", quit.transform, 0.5f, 0.6f, 200, 40, 22));
		quitApp.requester = quit; quitApp.plane = plane;
		var backBtn = Add<RequestBackButton>(Pic("RequestBackButton", quit.transform, 0.5f, 0.4f, 200, 40, 22));
		backBtn.requester = quit; backBtn.plane = plane;
		// the in-game load/save panel leaves for the menu: after a save into one of its slots (it is the save location), or without one
		var inGame = Find("PanelInGameLoadSave");
		var saveQuit = Add<RequestSaveOnQuit>(Pic("RequestSaveOnQuit", inGame.transform, 0.35f, 0.18f, 200, 40, 2));
		saveQuit.requester = quit; saveQuit.plane = plane; saveQuit.saveLocationRequester = inGame;
		var noSave = Add<RequestNoSaveOnQuit>(Pic("RequestNoSaveOnQuit", inGame.transform, 0.65f, 0.18f, 200, 40, 2));
		noSave.requester = quit; noSave.plane = plane;
		foreach (var b in new GameObject[] { quitApp.gameObject, backBtn.gameObject, saveQuit.gameObject, noSave.gameObject }) Add<GUI_Button_Feedback>(b);
		quit.SetActive(false);
		plane.SetActive(false);

		// video, hotspot loupes, footsteps, shadows
		var video = Kept("VideoManager");
		Add<VideoConnect>(video).manager = Add<VideoManager_v2>(video);
		var highlights = Add<HighlightManager>(Kept("HighlightManager"));
		highlights.loupes = new GameObject[8];
		for (int i = 0; i < highlights.loupes.Length; i++)
		{
			var loupe = Pic("Loupe" + i, highlights.transform, 1.5f, 0.5f, 48, 48, 3, IgnoreRaycast);
			Add<GUI_Texture_Animation>(loupe).textures = Texs("loupe", 3);
			Add<GUI_ScaleAndPosition_Advanced>(loupe);
			highlights.loupes[i] = loupe;
		}
		var steps = Add<WalkSoundManager>(Kept("WalkSoundManager"));
		int floors = System.Enum.GetValues(typeof(walkSoundTypes)).Length;
		steps._soundSets = new[] { new SoundSet { name = "Human", walkSounds = Sounds("step", floors), runSounds = Sounds("run", floors), stopSounds = Sounds("stop", floors) } };
		Add<ShadowManager>(Kept("ShadowManager"));
		BuildStoryParts(mgs, inv);
	}

	static LargeInventory large;

	/// <summary>
	/// The inventory as the inspector sets it up: "bar" always shown (the default), "popup" shown
	/// while the pointer is at the bottom, "button" opened by the inventory button and closed by its
	/// twin in the bar, "large" the large inventory, opened by the inventory button.
	/// </summary>
	public static void InventoryStyle(string style)
	{
		MainGameScript mgs = Data.MGS;
		Inventory inv = mgs.inventory;
		inv.ClearInv();
		mgs.InvAlwaysVisible = style == "bar";
		mgs.showInvButton = style == "button";
		large.gameObject.SetActive(style == "large");
		inv.largeInventory = style == "large" ? large : null;
		large.invButton.SetActive(style == "button" || style == "large");
		inv.transform.Find("InvCloseButton").gameObject.SetActive(style == "button");
		if (style == "bar") mgs.showInventory();
		else mgs.hideInventory();
		inv.SetInv();
	}

	static AudioClip[] Sounds(string name, int n) { var a = new AudioClip[n]; for (int i = 0; i < n; i++) a[i] = new AudioClip(name + i, 0.4f); return a; }

	/// <summary>A GUI picture kept as an asset, for the scripts that instantiate it.</summary>
	static GameObject Asset(string name)
	{
		var go = GameObject.CreateAsset(name);
		go.layer = UiLayer;
		go.transform.localScale = Flat;
		go.AddComponent<GUITexture>().texture = Tex(name);
		return go;
	}

	/// <summary>The menu and in-game panels; a panel is shown by moving it onto the screen and hidden by moving it 20000 away.</summary>
	static void BuildPanels(MainGameScript mgs)
	{
		BuildLoadSave("PanelMLoadSave", "Menu", false);
		BuildLoadSave("PanelInGameLoadSave", "InGame", true);

		// the options: buttons drawn on planes, which the interface camera sees (Plane_Button_Feedback)
		var options = Kept("PanelMOptions");
		options.transform.position = new Vector3(20000, 0, 300);
		var op = Add<MenuOptionsPanel>(options);
		Plate("OptionsBackground", options.transform, 512, 384, 800, 600, 20).GetComponent<Collider>().enabled = false;
		op.musicBar = Plate("MusicBar", options.transform, 512, 540, 300, 30);
		op.soundBar = Plate("SoundBar", options.transform, 512, 460, 300, 30);
		Add<GUI_Bar>(op.musicBar).zeroPosition = -150 - 512;
		var sound = Add<GUI_Bar>(op.soundBar);
		sound.optionIndex = 1; sound.zeroPosition = -150 - 512;
		string[] barNames = { "MusicDown", "MusicUp", "SoundDown", "SoundUp" };
		for (int i = 0; i < 4; i++)
		{
			var bb = Add<GUI_M_BarButton>(Plate(barNames[i], options.transform, i % 2 == 0 ? 300 : 724, i < 2 ? 540 : 460, 40, 40));
			bb.optionIndex = i;
			bb.mask = i < 2 ? op.musicBar : op.soundBar;
			Add<Plane_Button_Feedback>(bb.gameObject);
		}
		foreach (GUI_Bar b in new[] { op.musicBar.GetComponent<GUI_Bar>(), sound }) b.stepWidth = 60;
		op.activateSleep = Plate("CheckSleep", options.transform, 400, 360, 40, 40);
		op.antialiasing = Plate("CheckAntialiasing", options.transform, 624, 360, 40, 40);
		Add<GUI_CheckBoxButton>(op.activateSleep);
		Add<GUI_CheckBoxButton>(op.antialiasing).optionIndex = 1;
		foreach (var c in new[] { op.activateSleep, op.antialiasing })
		{
			Add<Plane_Button_Feedback>(c);
			c.GetComponent<GUI_CheckBoxButton>().checkedTexture = Tex("checked");
			c.GetComponent<GUI_CheckBoxButton>().uncheckedTexture = Tex("unchecked");
		}
		op.speechButton = Language("SpeechButton", options.transform, 400, true);
		op.textButton = Language("TextButton", options.transform, 624, false);

		var diary = Kept("PanelDiary");
		diary.transform.position = new Vector3(12000, 0, 300);
		var dp = Add<MenuDiaryPanel>(diary);
		mgs.Diary = diary;
		Pic("DiaryBackground", diary.transform, 0.55f, 0.5f, 900, 640, 1);
		dp.pictures = new GameObject[3];
		dp.texts = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			dp.pictures[i] = Pic("DiaryPicture" + i, diary.transform, 0.3f, 1000, 0, 0, 2);
			dp.texts[i] = Text("DiaryText" + i, diary.transform, 0.3f, 0.5f, 20, TextAnchor.MiddleLeft);
		}
		dp.text = Text("DiaryBody", diary.transform, 0.55f, 0.5f);
		dp.headLine = Text("DiaryHeadline", diary.transform, 0.55f, 0.9f, 30);
		dp.pageDisplay = Text("DiaryPage", diary.transform, 0.55f, 0.15f).GetComponent<GUIText>();
		dp.buttonBack = Pic("DiaryBack", diary.transform, 0.2f, 0.15f, 48, 48, 2);
		dp.buttonForward = Pic("DiaryForward", diary.transform, 0.9f, 0.15f, 48, 48, 2);
		dp.buttonBackWide = Pic("DiaryBackWide", diary.transform, 0.1f, 0.15f, 48, 48, 2);
		dp.buttonForwardWide = Pic("DiaryForwardWide", diary.transform, 1f, 0.15f, 48, 48, 2);
		foreach (var b in new[] { dp.buttonBack, dp.buttonBackWide }) Add<GUI_InterfaceButton>(b).function = GUI_InterfaceButton.Function.DiaryBack;
		foreach (var b in new[] { dp.buttonForward, dp.buttonForwardWide }) Add<GUI_InterfaceButton>(b).function = GUI_InterfaceButton.Function.DiaryForward;
		dp.switchButtons = new GameObject[0];
		dp.diaryCount = 1;
		dp.diaryss = new[] { new Diary { buttonsToActivate = new GameObject[0], headline = "" } };
		dp.switchSound = new AudioClip("page", 0.3f);

		var cinema = Kept("PanelCinema");
		cinema.transform.position = new Vector3(20000, 0, 300);
		Add<CinemaPanel>(cinema);
		Pic("CinemaBackground", cinema.transform, 0.5f, 0.5f, 800, 600, 1);
		// a video to watch again: a screenplay row of the menu (Loading renames the button to it), whose use action plays it
		Add<GUI_M_VideoButton>(Pic("VideoIntro", cinema.transform, 0.5f, 0.6f, 240, 135, 2)).videoName = "Intro";
		var credits = Kept("PanelCredits");
		credits.transform.position = new Vector3(20000, 0, 300);
		Add<CreditsPanel>(credits);
		Pic("CreditsBackground", credits.transform, 0.5f, 0.5f, 800, 600, 1);
		Text("CreditsText", credits.transform, 0.5f, 0.5f, 24).GetComponent<GUIText>().text = "A host for the game's scripts";
	}

	/// <summary>A language button: a click turns to the next language of the speech or of the texts; its flag shows which.</summary>
	static GameObject Language(string name, Transform parent, float x, bool speech)
	{
		var go = Plate(name, parent, x, 260, 80, 50);
		var lb = Add<GUI_LocaTestButton>(go);
		Add<Plane_Button_Feedback>(go);
		lb.speech = speech;
		lb.speechLanguages = lb.textLanguages = 2;
		lb.visualization = Plate(name + "Flag", parent, x, 260, 60, 36, -1);
		lb.visualization.GetComponent<Collider>().enabled = false;
		lb.languageTexture = Texs("flag", 7);
		lb.languageNotReadyTexture = Texs("flagNotReady", 7);
		return go;
	}

	/// <summary>A plane of a panel in front of the interface camera: (x, y) its screen point while the panel shows, w x h pixels, z its depth.</summary>
	static GameObject Plate(string name, Transform panel, float x, float y, float w, float h, float z = 0)
	{
		var go = Go(name, panel, UiLayer);
		go.transform.localPosition = new Vector3(x - 512, y - 384, z);
		go.transform.localScale = new Vector3(w, h, 1);
		go.AddComponent<BoxCollider>().size = new Vector3(1, 1, 0.01f);
		go.AddComponent<MeshRenderer>().material.mainTexture = Tex(name);
		return go;
	}

	/// <summary>A part of a flat GUI picture: at its position, offset (dx, dy) pixels by its inset.</summary>
	static GameObject Part(string name, Transform parent, float dx, float dy, float w, float h, float z = 1)
	{
		var go = Pic(name, parent, 0, 0, w, h, z);
		go.GetComponent<GUITexture>().pixelInset = new Rect(dx - w / 2, dy - h / 2, w, h);
		return go;
	}

	static GameObject SlotButton(string name, Transform slot, float dx, float dy, SaveSlotButton.Function function, int index, MenuLoadSavePanel panel, SaveRequest request)
	{
		var go = Part(slot.name + name, slot, dx, dy, function == SaveSlotButton.Function.Delete ? 40 : 80, 30);
		var b = Add<SaveSlotButton>(go);
		b.function = function; b.slot = index; b.panel = panel; b.request = request;
		return go;
	}

	/// <summary>A load/save panel: the slots (shown when a save is there) and their empty twins, and the save/delete requester.</summary>
	static void BuildLoadSave(string panelName, string name, bool inGame)
	{
		var root = Kept(panelName);
		root.transform.position = new Vector3(20000, 0, 300);
		var panel = Add<MenuLoadSavePanel>(root);
		panel.inGame = inGame;
		Pic(name + "Background", root.transform, 0.5f, 0.5f, 800, 600, 1);
		panel.slots = new GameObject[SaveSlots];
		panel.emptySlots = new GameObject[SaveSlots];
		var request = Go(name + "SaveRequest", root.transform, UiLayer);
		var sr = Add<SaveRequest>(request);
		for (int i = 0; i < SaveSlots; i++)
		{
			// a slot's parts share its position (its scale is flat) and are laid out by their insets and offsets
			float y = 0.75f - i * 0.2f;
			var slot = Pic(name + "Slot" + i, root.transform, 0.5f, y, 500, 100, 2);
			var ssf = Add<SaveSlotFunctions>(slot);
			Clips(slot, "SaveSlotShake", "SaveSlotNormal");
			Text("Text", slot.transform, 0, 0, 18).GetComponent<GUIText>().pixelOffset = new Vector2(0, 18);
			Text("Text2", slot.transform, 0, 0, 18).GetComponent<GUIText>().pixelOffset = new Vector2(0, -18);
			Part("Picturee", slot.transform, -190, 0, 96, 72);
			ssf.loadButton = SlotButton("Load", slot.transform, 170, 20, SaveSlotButton.Function.Load, i, panel, sr);
			ssf.saveButton = SlotButton("Save", slot.transform, 170, -20, SaveSlotButton.Function.Save, i, panel, sr);
			ssf.deleteButton = SlotButton("Delete", slot.transform, 225, 0, SaveSlotButton.Function.Delete, i, panel, sr);
			ssf.inGame = inGame;
			if (!inGame) ssf.saveButton.SetActive(false);
			panel.slots[i] = slot;
			panel.emptySlots[i] = Pic(name + "EmptySlot" + i, root.transform, 0.5f, y, 500, 100, 2);
			if (inGame) SlotButton("Save", panel.emptySlots[i].transform, 170, -20, SaveSlotButton.Function.Save, i, panel, sr);
		}

		// the requester that confirms a save into or a delete of a slot (a child: Delete refreshes its parent panel)
		Pic("RequestBackground", request.transform, 0.5f, 0.5f, 400, 200, 30);
		sr.MGS = Find("Main").GetComponent<MainGameScript>();
		sr.plane = Pic(name + "RequestPlane", gui, 0.5f, 0.5f, 1024, 768, 215);
		sr.saveRequest = request;
		sr.saveButton = Pic(name + "RequestSave", request.transform, 0.42f, 0.45f, 120, 40, 31);
		sr.deleteButton = Pic(name + "RequestDelete", request.transform, 0.42f, 0.45f, 120, 40, 31);
		sr.cancelButton = Pic(name + "RequestCancel", request.transform, 0.58f, 0.45f, 120, 40, 31);
		var saving = Pic(name + "SavingMessage", gui, 0.5f, 0.5f, 300, 60, 31);
		var save = Add<RequestSaveButton>(sr.saveButton);
		save.requester = request; save.savingMessage = saving;
		Add<RequestDeleteButton>(sr.deleteButton).requester = request;
		Add<RequestCancelButton>(sr.cancelButton).requester = request;
		foreach (var b in new[] { sr.saveButton, sr.deleteButton, sr.cancelButton }) Add<GUI_Button_Feedback>(b);
		saving.SetActive(false);
		sr.plane.SetActive(false);
		request.SetActive(false);
	}
}
