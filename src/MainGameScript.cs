/*
 * Per-frame controller of the adventure scene: Update reads mouse or touch input through
 * checkForMouseState and finds the object under the pointer with a 3D raycast or a layered 2D
 * raycast that samples texture alpha or mask colour. It then sets cursor, tooltip and touch
 * feedback, and routes clicks into walking, look or use actions, or item combinations run by
 * Interpreter and PlayerMovement. Decisions read rows of the shared Data.aObj table by object
 * index, and Data.curIndexOnMouse holds the carried item, with -1 meaning none. GetSceneComponents
 * must run for each scene before Player, cameras, scrolling and the walk mesh are used.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using UnityBuiltins = UnityScript.Lang.UnityBuiltins;

[System.Serializable]
public class MainGameScript : MonoBehaviour 
{
    /// <summary>
    /// Passed to NativeFunctionsManager.OpenShopShowApp when the player picks the first answer of
    /// the rating dialog.
    /// </summary>
    public string appID;
    public string androidAppID;
    public string appName;
    public string appNameEnglish;

	/// <summary>
	/// Used by Get2DObject on objects tagged MASK. One of its two tests passes only when red, green
	/// and blue of the sampled pixel are all above this value: with 0.9, a pixel (0.95, 0.95, 0.95)
	/// passes and (0.95, 0.5, 0.95) does not.
	/// </summary>
	public float whiteTreshhold;				// Wie viel Weiss ist fuer den Alpha-Kanal gerade noch erlaubt
	
	public Camera Cam3D;					// Main Camera
	/// <summary>
	/// Replaced by SceneInfos.Cam2D in GetSceneComponents, which also sets its viewport rect.
	/// </summary>
	public Camera Cam2D;					// 2D-Camera
	public Camera CamVG;					// VG Camera

    /// <summary>
    /// Set per scene from an object named Interface_Camera, falling back to Cam2D;
    /// GetSceneComponents sets it to null before looking it up again.
    /// </summary>
    public Camera InterfaceCam;             // Interface Camera

	public GameObject scrollPanel;		// Panel mit Sprites einer ganzen Szene fuer das Blurr-Scrollen

	/// <summary>
	/// Prefab names loaded from Resources under PlayerCharacters/. Its length sizes PlayerPositions
	/// and PlayerScenes in Start and limits currentPlayerIndex.
	/// </summary>
	public string[] PlayableCharacters;	// Die spielbaren Charaktere
	/// <summary>
	/// Each entry is its own GameObject tagged PlayerTransform with a NoDestroy component, created
	/// by LoadCharacters; SavePlayerInfos writes the active player's local pose into it.
	/// </summary>
	public Transform[] PlayerPositions;	// jede Position des jeweiligen Charakters wird gespeichert
	/// <summary>
	/// Scene index per character, written by SavePlayerInfos from Data.currentSceneIndex and read
	/// back from save strings.
	/// </summary>
	public int[] PlayerScenes;			// jede Szene des jeweiligen Charakters wird gespeichert
	/// <summary>
	/// Name given to the instantiated Player. Needs at least as many entries as PlayableCharacters,
	/// since both are indexed by currentPlayerIndex.
	/// </summary>
	public string[] PCNames;			// Namen der spielbaren Charaktere
	
	/// <summary>
	/// Instantiated in GetSceneComponents only for scenes that are not close-ups. Many paths call
	/// GetComponent&lt;PlayerMovement&gt;() on it directly, so it must exist whenever they run.
	/// </summary>
	public GameObject Player;				// Der Character der in der Szene gerade gespielt wird
	public GameObject WalkMeshPlane;		// Ebene fuer das Walkmesh einer ganzen Szene

	/// <summary>
	/// Points at GuiCursorTouch or GuiCursorMouse, chosen in Start from TabletTouchControl.
	/// </summary>
	public GameObject GuiCursor;			// GUI-Cursor
	public GameObject GuiCursorTouch;		// Touch-Cursor
	public GameObject GuiCursorMouse;		// Maus-Cursor

    public GameObject interfaceSidePlanes;  // Seitende Planes fuer das Interface

    /// <summary>
    /// The three button pairs belong to the three touch layouts: the unnumbered pair is moved
    /// around the touched point for CenterSmallButtons, pair 2 is switched on and off for
    /// CenterSideButtons and pair 3 for OnTooltip.
    /// </summary>
    public GameObject LeftTouchClickButton;  // Dynamischer Klick-Button
    public GameObject RightTouchClickButton; // Dynamischer Klick-Button
	
	public GameObject LeftTouchClickButton2;  // Dynamischer Klick-Button
    public GameObject RightTouchClickButton2; // Dynamischer Klick-Button
	
	public GameObject LeftTouchClickButton3;  // Dynamischer Klick-Button
    public GameObject RightTouchClickButton3; // Dynamischer Klick-Button
	
	public GameObject tooltipText;		// GUI-Text fuer die Tooltips
	public GameObject tooltipPanel;		// Panel, was fuer die ToolTips sorgt
	/// <summary>
	/// setTouchButtons treats y + height above this value minus 0.01 as hitting the top edge; with
	/// 0.95 and height 0.1 that is any touch above viewport y 0.84.
	/// </summary>
	public float tooltipPositionY = 0.95f;	// Position des Tooltip-Panels
	
	public GameObject autoSavePanel;	// PopUp zum AutoSave

	public GameObject mainTextPanel;	// Panel fuer den Haupt-Text
	public GameObject mainText;			// GUI-Text fuer den Haupt-Text

	public GameObject nameText;			// GUI-Text fuer den Haupt-Text (Sprechername)
	public GameObject namePanel;		// Panel fuer den Haupt-Text (Sprechername)

    public GameObject sceneFadePlane;	//Plane fuer den Bildschirm-Fade inn/out

	public GameObject interfacePanel;	// Gui-Panel fuer "Icons"

    public GameObject inventoryPanel;	// Panel in dem alle Objekte liegen

	public GameObject leftBlackPlane;
	public GameObject rightBlackPlane;

    public GameObject touchFeedbackObject;		//Objekt fuer das Touch-Feedback

	public bool Full3D;						// Fuer reine 3d-Adventures ohne gerenderte Hintergruende

	/// <summary>
	/// Viewport distances from the touched point to the small buttons; side and height add 0.05 to
	/// them for the edge tests.
	/// </summary>
	public float touchButtonsHeightOffset = 0.05f;
	public float touchButtonsSideOffset = 0.05f;

    public bool TabletTouchControl; 	// Flag um die Tastensteuerung zu aktivieren
    public bool InvAlwaysVisible;   	// Flag um das Inventar dauerhaft einzublenden
    public bool showInvButton;			// Fuer die Buttonsteuerung des Inventars
    public bool TooltipOnTop;       	// Tooltip auf dem Screen fixiert
    public bool TooltipTopAlwaysVisible;	// Der Tooltip kann in einem transparenten Feld permanent eingeblendet werden

    /// <summary>
    /// Pixel heights from the bottom of the screen, compared with Input.mousePosition.y in
    /// checkForInventoryState: below the pop-up height the bar is shown, and above the action
    /// height it is hidden or the pointer counts as outside it.
    /// </summary>
    public int InventoryPopUpHeight;	// die Hoehe ab dem die Leiste auftaucht
    public int InventoryActionHeight;	// die Hoehe ab dem nichts mehr passiert
	/// <summary>
	/// While true, Update skips scene raycasts and does not clear the tooltip at the start of the
	/// frame, so inventory callbacks own the pointer.
	/// </summary>
	public bool inInventory;	// flag ob im Inventar geklickt wird
    
	public bool invVisible;		// flag ob das Inventar angezeigt wird inn/out

    /// <summary>
    /// False while text, video or menus run (SetPanelText, PlayVideo). Update processes scene
    /// clicks only when this is true and input is not blocked; ResetPanelText and StopVideo set it
    /// back to true.
    /// </summary>
    public bool playMode;
    /// <summary>
    /// Set through BlockPlayerInput; while true, Update hides the cursor instead of drawing it.
    /// </summary>
    public bool blockInput;			// flag um den Benutzerdirekteingriff zu blockieren
    /// <summary>
    /// -1 when no object is held for the touch buttons. Set when a tap opens buttons or starts the
    /// double-tap timer, and cleared by hideTouchButtons.
    /// </summary>
    public int saveTouchedObjIndex;		// Index des Objektes was gerade getoucht wird

	public GameObject saveTouchedObject;	// Speichert das zuletzt angeklickte Object fuer den Tablet-Controls
	public GameObject interactableObject;	// Das Objekt was gerade angeklickt wird
	/// <summary>
	/// Written by raycasts and GUI callbacks, -1 for none, and reset to -1 at the end of every
	/// Update.
	/// </summary>
	public int interactableObjIndex;			// Der Index vom Objekt was angeklickt wird

	public GameObject blackCam;			// Fuer den Bildschirm-Fade

	/// <summary>
	/// drawTouchFeedback animates states 1 to 3 at the pointer. State 4 marks feedback held in
	/// place while touch buttons are open, and setCursor leaves 4 untouched.
	/// </summary>
	public int touchFeedbackState;		// 0 = normal, 1 = lookat

    private bool mouseDrag;				// Mouse-Drag pruefen
    public bool click;			// Klick ausfuehren
    /// <summary>
    /// True while touch buttons wait for the next release; checkForMouseState then hit-tests the
    /// buttons instead of taking the release as a plain click.
    /// </summary>
    public bool getTouchClick;
    /// <summary>
    /// Cleared only by hideTouchButtons.
    /// </summary>
    public bool touchButtonsSet;	// Feedback beim Tablet-Touch

	public Vector3 touchCenter;			// Objekt-Coords im Center
	public Vector3 touchOffset;			// Objektvektor zum Touchpunkt
	public Vector3 touchScreenCoords;	// touch position in viewport coordinates

	/// <summary>
	/// Both come from touchCam.rect: medY = 0.5 + rect.y and difY = 1 - rect.height, and each
	/// button y is pulled toward medY by the fraction difY. With the rect (0, 0.125, 1, 0.833333)
	/// from GetSceneComponents, medY is 0.625 and difY about 0.167, so y 0.9 becomes about 0.854.
	/// </summary>
	public float medY;		// Ausgleichsvariablen fuer Viewport offset
	public float difY;

	public Camera touchCam; 			// Camera auf die sich die Position bezieht

	/// <summary>
	/// Candidate button positions around touchScreenCoords: pos1 and pos8 above right and left,
	/// pos4 and pos5 below right and left, pos2 and pos3 to the right, pos6 and pos7 to the left;
	/// pos0 at (-200, -200) parks a button off screen.
	/// </summary>
	public Vector2 pos0;
    public Vector2 pos1;
    public Vector2 pos2;
    public Vector2 pos3;
    public Vector2 pos4;
    public Vector2 pos5;
    public Vector2 pos6;
    public Vector2 pos7;
    public Vector2 pos8;
	
	public float side;			// Der Seitliche Weg des Buttons
	public float height;		// Der Hoehen-Weg des Buttons

	/// <summary>
	/// Viewport x edges of the used safe frame: with widthPercentUsedInSafeFrame 0.75 they are
	/// 0.125 and 0.875, and touched objects whose centre lies outside them close the buttons.
	/// </summary>
	public Vector3 blackLeft;
	public Vector3 blackRight;

	public Vector3 feedbackStayPosition;	//Zwischenspeicher bei Scroll-Area


    /// <summary>
    /// Set from a right mouse release, the right touch button or startInvMouseAction(index, right);
    /// cleared at the start of every checkForMouseState.
    /// </summary>
    public bool rightClick;

	private Vector2 oldMousePosition;		//Alte MausPosition
	private Ray ray;						//Der Ray ausgehend vom Mouse-Cursor
    private RaycastHit hit;					//Objekt des aktuell getesteten Wegpunktes
    private UnityScript.Lang.Array ignoredObjects;		//Liste der aktuell als ungueltig erklaerten Objekte

	/// <summary>
	/// Scratch values filled by GetMaskColor from the current hit and read by Get2DObject straight
	/// afterwards.
	/// </summary>
	private Texture2D textureMap;
	private Vector2 pixelUV;
	private Color maskHitColor;

	private float maskHitAlpha;

    /// <summary>
    /// Loop guard for Get2DObject; ResetIgnored sets it false and every exit path sets it true.
    /// </summary>
    private bool whileEND;

	public GameObject bgLeftGuiTex;			//GuiTexture Background Frame left
	public GameObject bgMiddleGuiTex;		//GuiTexture Background Frame Middle
	public GameObject bgRightGuiTex;		//GuiTexture Background Frame right

    /// <summary>
    /// Found on this GameObject in Start; supplies the cursor textures indexed by cursorStateGUI or
    /// cursorStateScene.
    /// </summary>
    private TextureLibrary textureLibrary;

	private string INVObjMouseOver;			//String welcher im INV Object steht (zum laden naechste Szene)

	public bool GUIMouseOver;

	public bool interact;

	/// <summary>
	/// Row of Data.aObj returned by Data.GetObjKombi, or -1 when the pair has no combination; that
	/// row is then passed to interpreter.SetAction.
	/// </summary>
	public int indexOfKombination;

	/// <summary>
	/// Counts down in Update. Once it is at 0 or below while still above -1, it is set to -1 and
	/// StopVideo runs, so -1 means idle.
	/// </summary>
	public float movieTimer = -1;

	private AudioClip audioClip;

	public AudioSource audioSource;

	public int objtgtIndex = -1;							// index des Zielobjektes der Kombination

	public Rect rect;										// Rect fuer das Zeichnen der Texturen Tooltips

	public float posTT;										// Koordinate des Tooltip-Objektes


	/// <summary>
	/// Copy of Input.touches[0], taken each frame while any touch exists; only the first finger is
	/// read.
	/// </summary>
	public Touch touch;					// tabletTouch Flag

	public bool tabletTouched;			// tabletTouched Flag

	public bool cursorVisible;			// Mauszeiger einschalten

    public int sceneIndex;              //Aktuelle Szene index

	/// <summary>
	/// The scroll methods keep this within ±sceneScreenWidth*10/4, which is ±2560 in integer
	/// arithmetic for a width of 1024. SceneInfos.startScrolledPixel can preset it.
	/// </summary>
	public int scrolledPixel = 0;		// Zaehler um Wieviel Pixel die Szene bereits gescrollt wurde

	public int sceneScreenWidth;		// Breite welche gescrollt werden kann
	public int scrollWidthLeft = 0;		// Scroll Rand nach Links
	public int scrollWidthRight = 0;	// Scroll Rand nach Rechts

	public bool forceSeperateSides = false;

	public bool sceneIsScrollable;

	/// <summary>
	/// Viewport margin on each side: when the player's viewport x enters the left or right margin,
	/// ScrollIfNessasary scrolls.
	/// </summary>
	public float scrollRegionWidth;

	public bool sceneIsCloseUp;		//	Gibt an ob sich das Bild bewegen soll, wenn der Charakter zu einem Bewegungspunkt geht. Off fuer Nahaufnahmen (2D)

	public bool sceneIsMenu;		//	Gibt an ob die aktuelle Szene das Menueu ist, und das Inventar nicht verfuegbar ist

    public bool noInterface;        //  Gibt an ob das interface Inventar und andere panels verfuegbar ist

	//Video

	public GameObject videoPauseMenu;

	public bool videoIsPaused;

	public GameObject colorMap;
	public Color colorMapColor;

	public float colorMapFactor = 1;

	public Color colorMapColorFinal;

	public bool inDialogState = false;			// gibt an ob ein Dialog grade gefuehrt wird

	//Fur Video Anzeige in InGameMenu

	public bool videoPlaying = true;

    /// <summary>
    /// Set by Update on a right click or tablet click while the inventory or a dialog is active.
    /// The next checkForMouseState then drops the carried item through stopObjKombination, unless
    /// the click was outside the safe frame.
    /// </summary>
    public bool toEndObjKombination = false;

	public Inventory inventory;
	public Interpreter interpreter;

	public GameObject dialogSystem;

	/// <summary>
	/// Either a number used as an index into Data.aText or literal text; showTooltip decides with
	/// Int32.TryParse.
	/// </summary>
	public String TooltipGUI;								//Tooltip im GUI (Inventar)
	public String TooltipScene;								//Tooltip in der Szene
	public String TooltipIndexActive = String.Empty;		//aktuell angezeigter Tooltip
	public String TooltipActive = String.Empty;				//aktuell angezeigter Tooltip

	/// <summary>
	/// Indexes textureLibrary.cursors, with -1 meaning not set this frame; Update resets both to -1
	/// after drawing.
	/// </summary>
	public int cursorStateGUI;								//Cursor Status im Inventar
	public int cursorStateScene;							//Cursor Status in der Scene

	/// <summary>
	/// Set by startInvMouseAction on a right click into the inventory, so the same click does not
	/// also skip a cutscene step; reset every frame.
	/// </summary>
	public bool GUIClicked = false;

    public GameObject defaultWayPoint;                 //Standart wegpunkt falls beim laden nichts definiert wurde


	/// <summary>
	/// Positive while waiting for a second tap, -1 when idle. Update counts it down and, on tablet,
	/// opens the touch buttons for saveTouchedObjIndex when it runs out.
	/// </summary>
	public float doubleKlickTimer;							//Zeit  in der der Touchcursor verschwindet
	public bool firstClick = false;							//Hilft beim doubelKlick
	/// <summary>
	/// With 0.3, a second tap on the same object within 0.3 s runs its quick action; otherwise the
	/// buttons appear.
	/// </summary>
	public float doubleKlickPhase = 0.3f;					//Standart Doppelklickzeit

	public int currentPlayerIndex = 0;						//aktuell gespielter Charakter

	public bool touchBegan = false;			// Human-Touch

	public bool touchMoved = false;			// Human-Touch

	public int touchBeganObject = -1;		// Das erste getroffene Objekt beim Slide-to-Interact-Verfahren

	/// <summary>
	/// Receives the Double.TryParse output in Get2DObject; only the success flag is used.
	/// </summary>
	public double isNumberCheck;			//Check ob der Objektname auch wirklich eine Zahl ist

	/// <summary>
	/// Set at the end of Start.
	/// </summary>
	public bool ready = false;				//Spiel geladen

	public object allowClick = null;

	public GameObject Diary;				//MenuDiary Objekt

	/// <summary>
	/// Set on a press that starts on a layout-2 or layout-3 button, so finger movement during that
	/// press does not close the buttons.
	/// </summary>
	public bool ignoreTouchMovement = false;

	/// <summary>
	/// Screen.height*4/3 divided by Screen.width, e.g. 0.75 on 1920x1080; multiplies scroll amounts
	/// before they move scrollPanel.
	/// </summary>
	public float scrollScale;
	/// <summary>
	/// Size of Data.GameProgressArray, which is allocated in Start.
	/// </summary>
	public int GameProgressArrayLength = 0;

	/// <summary>
	/// Overwritten in Awake from the aspect ratio and copied to Data.touchLayout every frame.
	/// </summary>
	public TouchLayouts touchLayout = TouchLayouts.CenterSmallButtons;

    /// <summary>
    /// // autoSaveState = 0 -> kein auto save, = 1 -> speicher autosave, = 2 -> autosave end
    /// </summary>
    public int autoSaveState = 0;           

    /// <summary>
    /// Counts down while autoSaveState is 1; on the frame it drops below 0, the state advances to
    /// 2.
    /// </summary>
    public float autoSaveTimer = -1;

	public walkSoundTypes walkSoundType;

	public float walkSoundVolume;

	public bool paused = false;

	public GameObject pauseButton;
	public GameObject playButton;

	public AudioClip interactButtonClickSound;			// Button-Ton fuer den Tablet-Interaktionsbutton
	public AudioClip walkButtonClickSound;				// Button-Ton fuer den Touch to Walk
	public AudioClip setButtonsSound;					// Button-Ton fuer den Tablet-Tooltip
	public AudioClip successKombiSound;					// Button-Ton fuer den Erfolg einer Objektkombination
	public AudioClip failKombiSound;					// Button-Ton fuer den Nichterfolg einer Objektkombination


    public Bounds walkPlaneBounds;						// WalkMesh Bounds to get scene scale values

    public WalkMeshScript walkMesh;

    public GameObject walkMeshCenter;                   // WayPoint welcher als Zentrum fuer das Walkmesh genommen wird

    /// <summary>
    /// Chosen in GetSceneComponents: true when the scene's SceneInfos has a WalkMeshScript.
    /// </summary>
    public bool newWalkMeshSolution;                    // Gibt an ob das neue WalkMeshScript genutzt wird

    /// <summary>
    /// Copied to walkMesh.stepLength in GetSceneComponents.
    /// </summary>
    public float walkMeshSteps             = 5;			// Anzahl an Schritten die pro Tastendruck gegangen wird

    public LayerMask walkMeshLayer;                     // Denn MultiWalkMeshLayer der aktuellen Szenen fuer das Walkmesh

    /// <summary>
    /// Per-scene value from SceneInfos when above 0, otherwise the quality setting read in Awake;
    /// applied only when Data.shadow is set.
    /// </summary>
    public float shadowDistance            = 0;

    public float defaultShadowDistance     = 0;

    /// <summary>
    /// Mask for the 3D raycast in checkForInteractableObject; a hit still counts only when the
    /// collider is on layer 15.
    /// </summary>
    public LayerMask layer3DObjects;

    /// <summary>
    /// Index found by the last 2D raycast, or -1. Update's click handling tests the background
    /// layer 19 only when the overlay layer 10 found nothing.
    /// </summary>
    public int cur2DObj  = -1;

	#region INIT

    /// <summary>
    /// Runs before Start. Derives the scale factor and the share of the screen width that a 4:3
    /// frame would use, then picks the touch layout and aspect mode from that share.
    /// </summary>
    public virtual void Awake()
    {
        defaultShadowDistance = QualitySettings.shadowDistance;

        shadowDistance = defaultShadowDistance;

		autoSavePanel.SetActive(false);

        // Layout sizes are authored for a 768-pixel-high screen: 1536 pixels high gives 2, and
        // 1080 gives 1.40625.
        Data.scaleFactor = Screen.height/768f;

		// Width of a 4:3 frame relative to the screen: 1024x768 gives 1.0, and 1920x1080 gives
		// 1440/1920 = 0.75.
		Data.widthPercentUsedInSafeFrame = GUI_ScaleAndPositionMain.widthPercentUsedInSafeFrame = Screen.height*1.3333334f/Screen.width;

		// Below 0.8, that is wider than 5:3, the side-buttons layout is used and the touch
		// feedback inset is doubled; otherwise the full 4:3 mode with buttons on the tooltip is
		// used.
		if(Data.widthPercentUsedInSafeFrame < 0.8f)
		{
            touchLayout = TouchLayouts.CenterSideButtons;

            Data.usedAspectRatioMode = AspectRatioMode.InterfaceOnSide;
			CData.usedAspectRatioMode = CData.AspectRatioMode.InterfaceOnSide;
			
			// Doubles x, y, width and height of the feedback's pixel inset; the Rect is rebuilt
			// and assigned whole, since pixelInset returns a copy.
			touchFeedbackObject.GetComponent<GUITexture>().pixelInset = new Rect(touchFeedbackObject.GetComponent<GUITexture>().pixelInset.x*2, touchFeedbackObject.GetComponent<GUITexture>().pixelInset.y*2, touchFeedbackObject.GetComponent<GUITexture>().pixelInset.width*2, touchFeedbackObject.GetComponent<GUITexture>().pixelInset.height*2);
		}
		else
		{
            touchLayout = TouchLayouts.OnTooltip;

            Data.usedAspectRatioMode = AspectRatioMode.Full4_3;
			CData.usedAspectRatioMode = CData.AspectRatioMode.Full4_3;
		}

		((GUI_ScaleAndPosition_Advanced)tooltipPanel.GetComponent(typeof(GUI_ScaleAndPosition_Advanced))).safeFrameWidth = Data.widthPercentUsedInSafeFrame;
		((GUI_ScaleAndPosition_Advanced)tooltipPanel.GetComponent(typeof(GUI_ScaleAndPosition_Advanced))).AdjustGUI();
	}

	/// <summary>
	/// Registers this instance in Data.MGS, scales the touch button insets, prepares per-character
	/// state, picks the cursor object and clears per-frame state. Data.sync and ready become true
	/// only at the end, and Update handles input only while Data.sync is true.
	/// </summary>
	public virtual void Start()
	{
        Data.MGS = this;

        Data.touchLayout = touchLayout;

		// A screen within 10 pixels of exact 4:3, e.g. 1024x768, clears Data.isIPhone; otherwise
		// the flag keeps its previous value.
		if(Mathf.Abs((Screen.height*1.3333334f)-Screen.width) < 10) Data.isIPhone = false;

		// Mobile players always use touch control with the pointer cursor hidden.
		if(Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android)
		{
			TabletTouchControl = true;
			cursorVisible = false;
		}
		
		// Every progress flag starts false.
		Data.GameProgressArray = new bool[GameProgressArrayLength];

		scrollScale = (Screen.height*1.3333334f)/Screen.width;

        textureLibrary = (TextureLibrary)gameObject.GetComponent(typeof(TextureLibrary)); 

		// Both components are looked up on the scene object named PanelInventory, which must exist
		// when Start runs.
		inventory = (Inventory)GameObject.Find("PanelInventory").GetComponent(typeof(Inventory));
		interpreter = (Interpreter)GameObject.Find("PanelInventory").GetComponent(typeof(Interpreter));
		
		// Font size scales with Data.scaleFactor and the cast truncates, so 20 at 1.40625 becomes
		// 28.
		tooltipText.GetComponent<GUIText>().fontSize = (int)(tooltipText.GetComponent<GUIText>().fontSize * Data.scaleFactor);

		
		//left
		float x = LeftTouchClickButton.GetComponent<GUITexture>().pixelInset.x*Data.scaleFactor;
		// Scales x, y, height and width of the left and right small buttons by Data.scaleFactor,
		// one field at a time. Each Rect is copied, changed and written back because pixelInset
		// returns a copy.
		Rect r = LeftTouchClickButton.GetComponent<GUITexture>().pixelInset; 
		r.x = x; 
		LeftTouchClickButton.GetComponent<GUITexture>().pixelInset = r;
		
		
		//height
		float y = LeftTouchClickButton.GetComponent<GUITexture>().pixelInset.y*Data.scaleFactor;
		Rect q = LeftTouchClickButton.GetComponent<GUITexture>().pixelInset; 
		q.y = y; 
		LeftTouchClickButton.GetComponent<GUITexture>().pixelInset = q;
		
		
		//newheight
		float newheight = LeftTouchClickButton.GetComponent<GUITexture>().pixelInset.height*Data.scaleFactor;
		Rect s = LeftTouchClickButton.GetComponent<GUITexture>().pixelInset; 
		s.height = newheight; 
		LeftTouchClickButton.GetComponent<GUITexture>().pixelInset = s;		
		
		//newwidth
		float newwidth = LeftTouchClickButton.GetComponent<GUITexture>().pixelInset.width*Data.scaleFactor;
		Rect t = LeftTouchClickButton.GetComponent<GUITexture>().pixelInset; 
		t.width = newwidth; 
		LeftTouchClickButton.GetComponent<GUITexture>().pixelInset = t;          
		
		
		
		//left
		float x2 = RightTouchClickButton.GetComponent<GUITexture>().pixelInset.x*Data.scaleFactor;
		Rect r2 = RightTouchClickButton.GetComponent<GUITexture>().pixelInset; 
		r2.x = x2; 
		RightTouchClickButton.GetComponent<GUITexture>().pixelInset = r2;
		
		
		//height
		float y2 = RightTouchClickButton.GetComponent<GUITexture>().pixelInset.y*Data.scaleFactor;
		Rect q2 = RightTouchClickButton.GetComponent<GUITexture>().pixelInset; 
		q2.y = y2; 
		RightTouchClickButton.GetComponent<GUITexture>().pixelInset = q2;
		
		
		//newheight
		float newheight2 = RightTouchClickButton.GetComponent<GUITexture>().pixelInset.height*Data.scaleFactor;
		Rect s2 = RightTouchClickButton.GetComponent<GUITexture>().pixelInset; 
		s2.height = newheight2; 
		RightTouchClickButton.GetComponent<GUITexture>().pixelInset = s2;		
		
		//newwidth
		float newwidth2 = RightTouchClickButton.GetComponent<GUITexture>().pixelInset.width*Data.scaleFactor;
		Rect t2 = RightTouchClickButton.GetComponent<GUITexture>().pixelInset; 
		t2.width = newwidth2; 
		RightTouchClickButton.GetComponent<GUITexture>().pixelInset = t2;


		// Arrays are rebuilt to match PlayableCharacters. The loop fills them with this transform
		// only until LoadCharacters replaces each entry with its own holder object.
		PlayerPositions = new Transform[PlayableCharacters.Length];
		PlayerScenes = new int[PlayableCharacters.Length];
		
		for(int i = 0; i < PlayableCharacters.Length; i++) 
		{
			PlayerPositions[i] = gameObject.transform;
			PlayerScenes[i] = 0;
		}
		LoadCharacters();
		
		// The cursor object is fixed here from TabletTouchControl as it stands after the platform
		// check.
		if (TabletTouchControl) GuiCursor = GuiCursorTouch;
		else GuiCursor = GuiCursorMouse;
		
		GuiCursor.GetComponent<GUITexture>().texture = textureLibrary.cursor;
		
		oldMousePosition = Input.mousePosition;
		
		blockInput = false;
		
		tooltipPanel.SetActive(true);
		// With a permanent inventory it is shown from the start, which also sets inInventory and
		// invVisible.
		if(InvAlwaysVisible)      
		{
			showInventory();
		}
		
		((DialogSystem)dialogSystem.GetComponent(typeof(DialogSystem))).Hide();
		
		GuiCursor.SetActive(false);
		
		
		// Nothing is under the pointer or carried at start, and no cursor state is requested.
		interactableObject = null;
		interactableObjIndex = -1;
		
		cursorStateGUI = -1;
		cursorStateScene = -1;
	
		GUIClicked = false;
		
		Data.curIndexOnMouse = -1;

		
		videoPlaying = false;
		Data.sync = true;
		ready = true;
		
	}
	#endregion
	
	
	#region ==========GAME LOOP==========
	
	//=============================================
	//  Pause
	//=============================================
	public virtual void Pause()
	{
		// Pausing is refused while the autosave pop-up is visible. Time.timeScale 0 stops every
		// deltaTime-based countdown, and Update skips its input work while paused.
		if(!autoSavePanel.activeSelf)
		{
			pauseButton.SetActive (false);
			playButton.SetActive (true);
			paused = true;
			Time.timeScale = 0;
			interpreter.Pause(true);
		}
	}
	//=============================================
	//  DePause
	//=============================================
	public virtual void DePause()
	{
		// Mirrors Pause: restores timeScale 1 and swaps the buttons back, again not while the
		// autosave pop-up shows.
		if(!autoSavePanel.activeSelf)
		{
			pauseButton.SetActive (true);
			playButton.SetActive (false);
			paused = false;
			Time.timeScale = 1;
			interpreter.Pause(false);
		}
	}
	//=============================================
	//  HidePauseButtons
	//=============================================
	public virtual void HidePauseButtons()
	{
		pauseButton.SetActive (false);
		playButton.SetActive (false);
	}
	
	//=============================================
	//  Update
	//=============================================
	public virtual void Update()
	{

		// Releasing Space turns touch control on for the rest of the session, since this class
		// never sets it back to false.
		if(Input.GetKeyUp(KeyCode.Space)) TabletTouchControl = true;

		// Copied every frame so Data readers and checkForMouseState see the current layout.
		Data.touchLayout = touchLayout;


		// All input and timer work waits for Data.sync and stops while paused; the per-frame
		// resets at the end of Update still run.
		if(Data.sync && !paused)
		{
			// Autosave states are 0 idle, 1 save, 2 notify the interpreter. Case 1 writes the save
			// and goes on to 2 once autoSaveTimer has run out (at once, while it is below 0).
			switch(autoSaveState)
			{
			case 2 :
				interpreter.AfterAutoSave();
				autoSaveState = 0;
				break;

			case 1 :
				autoSaveTimer -= Time.deltaTime;
				if(autoSaveTimer < 0) autoSaveState = 2;
				// The save is skipped in the menu scene or when leaving for it, but the state
				// still advances.
				if(Data.currentSceneIndex != Data.menuScene && !Data.wantsToMenu) Data.SaveAutoSave();
				break;
			}

			if(Data.timersActive) checkTimers();
		
			// A fresh press clears both click markers, so checkForMouseState accepts the release
			// that follows.
			if(Input.GetMouseButtonDown(0) || Input.GetMouseButtonDown(1))
			{
				Data.clickRecognized = false;
                Data.clickOutOfSafeFrame = false;
			}
			
			// Outside the inventory the tooltip is cleared first each frame and rebuilt by
			// showTooltip later in the same frame, if a source set TooltipGUI or TooltipScene.
			if(!inInventory) hideTooltip(); 
			
			// While touch buttons wait for a release, the inventory state is not re-evaluated.
			if(!getTouchClick) checkForInventoryState();
			
			// Sets click, rightClick and interact for this frame; everything below reads them.
			checkForMouseState();
			
			if(movieTimer > 0) movieTimer -= Time.deltaTime;
			else if (movieTimer > -1)
			{
				movieTimer = -1;
				StopVideo();
			}
			
			// A single tap on a double-tap object waits here. With doubleKlickPhase 0.3, if no
			// second tap comes within 0.3 s the timer ends at -1 and, on tablet, the touch buttons
			// open for the saved object.
			if(doubleKlickTimer > 0) 
			{
				doubleKlickTimer -= Time.deltaTime;
				if(doubleKlickTimer <= 0) 
				{
					doubleKlickTimer = -1;
					if(TabletTouchControl) 
					{
						setTouchButtons(saveTouchedObjIndex);
						drawTouchFeedback();
					}
				}
			}
			// Runs every frame so the camera follows the player while walking.
			ScrollIfNessasary();
			
			// Scene interaction happens only in play mode with input not blocked; otherwise the
			// cutscene branch below handles skips.
			if(playMode && !blockInput) 
			{
				if(TabletTouchControl && touchButtonsSet) 
				{
					// The buttons follow the touched object as it moves on screen, e.g. while the
					// scene scrolls.
					redrawTouchButtons();
					drawCursor();	
				}
				
				if(!inInventory && !inDialogState)
				{
					// Hover check without a click: overlay layer 10 is tried first, then layer 19.
					// If neither finds an object the feedback is reset; if the cursor is hidden or
					// interact is set, nothing here runs.
					if(!interact && GuiCursor.activeSelf) if(checkForInteractableObject(10) || checkForInteractableObject(19)) {
						if(checkForTooltip(interactableObjIndex)) 
						{
							// The tooltip source is column 6 of the object's row.
							TooltipScene = Data.aObj[interactableObjIndex, 6];
							
							// Cursor request 9 is resolved for plain hovering and request 10 when
							// an item is carried; see setCursor.
							if(Data.curIndexOnMouse == -1) setCursor(9, false);
							else setCursor(10, false);
							
							// For objects whose column 10 is 1, touching down runs the action and
							// at once makes the object the carried item, so it can be dragged from
							// the first touch.
							if(touchBegan && UnityBuiltins.parseInt(Data.aObj[interactableObjIndex, 10]) == 1)
							{
								touchBeganObject = interactableObjIndex;
								interpreter.SetAction(interactableObjIndex,13);
								startObjKombination();
							}
						}
					}
					else touchFeedbackState = 0;
					
					// While touch buttons wait, the saved object's tooltip stays visible and the
					// feedback is held in place (state 4).
					if(getTouchClick) 
					{
						TooltipScene = Data.aObj[saveTouchedObjIndex, 6];

						touchFeedbackState = 4;
						GuiCursor.SetActive(true);
					}
					
					// A click runs the raycast again, since the hover check above only runs when
					// the cursor is active and no interact flag is set.
					if(click) 
					{
						checkForInteractableObject(10);		// Overlay
						if(cur2DObj == -1) checkForInteractableObject(19);	// Hintergrund

						if(Data.curIndexOnMouse == -1)
						{
							touchFeedbackState = 0;
							
							// Left click on empty space walks there unless the scene is a
							// close-up, and drops any pending double tap or saved object.
							if(interactableObjIndex == -1 && !rightClick)
							{
								GuiCursor.SetActive(false);
								
								if(!sceneIsCloseUp)
								{
								    WalkOnMesh();
								}
								
								interact = false;
								
								saveTouchedObjIndex = -1;
								doubleKlickTimer = -1;
							}
							else if(interactableObjIndex == saveTouchedObjIndex)
							{
								// Doppelklick
								if(doubleKlickTimer > 0 && interactableObjIndex != -1)
								{
									// A second tap on the same object inside the double-tap window
									// runs its column 13 action directly, with the interpreter's
									// double-click animation block set. When column 10 is 3 it
									// goes through startPlayerAction instead, and an empty column
									// 13 does nothing.
									if(Data.aObj[interactableObjIndex, 13] != String.Empty)
									if(UnityBuiltins.parseInt(Data.aObj[interactableObjIndex, 10]) != 3)  {
										interpreter.doubleClickAnimationBlock = true;
										interpreter.SetAction(interactableObjIndex,13);
										interpreter.PlaySound(walkButtonClickSound);
									} else startPlayerAction();
									
									doubleKlickTimer = -1;
								}
								
								// Either way, the second tap closes the pending state.
								getTouchClick = false;
								
								saveTouchedObjIndex = -1;
								GuiCursor.SetActive(false);
								
							}
							else if(checkForTooltip(interactableObjIndex))
							{
								// First tap on a new object with touch control: the object is
								// saved, and column 0 decides among three outcomes.
								if(TabletTouchControl && !touchButtonsSet && playMode)
								{

									saveTouchedObject = interactableObject;
									
									saveTouchedObjIndex = interactableObjIndex;
									
									GuiCursor.SetActive(true);		
									
									// Column 0 of 4 starts the double-tap window instead of
									// showing buttons at once.
									if(UnityBuiltins.parseInt(Data.aObj[interactableObjIndex, 0]) == 4)	
									{
										doubleKlickTimer = doubleKlickPhase;
										interpreter.PlaySound(walkButtonClickSound);
									}
									else if(UnityBuiltins.parseInt(Data.aObj[interactableObjIndex, 0]) == 1 && !Data.clickRecognized)
									{
										// Column 0 of 1 with an unrecognised click runs the column
										// 13 action straight away, without buttons.
										saveTouchedObject = null;
										saveTouchedObjIndex = -1;
										GuiCursor.SetActive(false);
										interpreter.PlaySound(setButtonsSound);
										interpreter.SetAction(interactableObjIndex,13);
									}
									else
									{
										// Any other object gets the touch buttons now.
										setTouchButtons(interactableObjIndex);
										drawTouchFeedback();
									}
								}
								else if(UnityBuiltins.parseInt(Data.aObj[interactableObjIndex, 0]) == 4) if(!firstClick) 
								{
									doubleKlickTimer = doubleKlickPhase;
									firstClick = true;
								}
								else firstClick = false;
							}
						}
						else if(interactableObjIndex != -1) interact = true;
						else stopObjKombination();
					}
					
					// Resolves the interact flag, which comes from a mouse click, a touch button
					// or the carried-item branch above.
					if(interact && interactableObjIndex != -1) 
					{ 
						saveTouchedObjIndex = -1;
						
						if(Data.curIndexOnMouse == -1) 
						{
							// Inside the double-click window and not on the first click, the quick
							// action runs as above; otherwise startPlayerAction takes the normal
							// look or use path.
							if(doubleKlickTimer > 0 && !firstClick)
							{
								if(Data.aObj[interactableObjIndex, 13] != String.Empty)
								if(UnityBuiltins.parseInt(Data.aObj[interactableObjIndex, 10]) != 3) {
									interpreter.doubleClickAnimationBlock = true;
									interpreter.SetAction(interactableObjIndex,13);
									interpreter.PlaySound(walkButtonClickSound);
								} else startPlayerAction();
							}	
							else startPlayerAction();	
						}
						else if(rightClick) stopObjKombination();
						else 
						{
							// With an item carried, a left action tries to combine it with this
							// object, while a right click drops the item.
							checkAndRunKombination(interactableObjIndex);
						}
					}
				} 
				else if(click)
				{
					// In the inventory or a dialog, a right click or tablet tap marks the carried
					// item to be dropped next frame.
					if(rightClick || TabletTouchControl) 
					{
						toEndObjKombination = true;
					}
				}
			}
			else if(!inDialogState)
			{
				// Outside play mode, any open touch buttons are closed.
				if(touchButtonsSet) hideTouchButtons();
				
				// In cutscenes (no menu, or cinema mode) cursor request 8 is set and the skip
				// logic below applies.
				if(!Data.menu || Data.cinema)
				{
					setCursor(8, true);
					
					// During cutscenes a right click or tap skips the current step in this order:
					// pause the video (or continue a paused one), release a wait-for-click, or end timer2 early.
					if(rightClick || click && TabletTouchControl)
					{
						if(!GUIClicked) 
						{
							print("SKIP - CLICK");
							rightClick = false;
							click = false;
							if (videoPlaying) PauseVideo();
							else if (videoIsPaused) continueVideo();
				            else if(interpreter.waitForMouseUp)
				            {
				                interpreter.waitForMouseUp = false;
				            }
							else if(interpreter.timer2 > 0)
							{
								print("SKIP");
								interpreter.timer2 = -1;
								interpreter.TimerAction2();
							}
						}
					}
				}
			}
			oldMousePosition = Input.mousePosition;
			
			// What gets drawn depends on whether input is blocked; in dialogs only the tooltip is
			// drawn.
			if(!blockInput) 
			{				
				drawCursor();
				showTooltip();
				if(TabletTouchControl)drawTouchFeedback();
				else GuiCursor.SetActive(true);
			}
			else if(inDialogState)
			{
				showTooltip();
			}
			else
			{
				GuiCursor.SetActive(false);
				drawTouchFeedback();
			}
		}
		
		// Per-frame values are cleared whether or not the frame did any work, so the next frame
		// starts with no object under the pointer.
		interactableObject = null;
		interactableObjIndex = -1;
		cursorStateGUI = -1;
		cursorStateScene = -1;
		GUIClicked = false;

		touchBegan = false;
		
	}
	
	//=============================================
	// InventoryState checken
	//=============================================
	public virtual void checkForInventoryState()
	{
        // A large inventory decides by its own state. Otherwise the mode flags compare the pointer
        // height with two thresholds: with pop-up height 100 and action height 150, the bar shows
        // at y 80, hides at 200, and stays as it is in between.
        if(inventory.largeInventory != null)
        {
            if(inventory.largeInventory.state) inInventory = true;
            else inInventory = false;
        }
        else
        {
		    if(InvAlwaysVisible)
		    {
		    	// Permanent inventory: only whether the pointer is low enough to act on it
		    	// changes.
		    	if(Input.mousePosition.y < InventoryActionHeight) inInventory = true;
		    	else inInventory = false;
		    }
		    else if(!showInvButton)
		    {
		    	if(Input.mousePosition.y < InventoryPopUpHeight) showInventory();
		    	else if(Input.mousePosition.y > InventoryActionHeight) hideInventory();
		    }
		    else
		    {
		    	// Button-opened inventory: moving above the action height leaves it, and closes it
		    	// only while an item is carried.
		    	if(Input.mousePosition.y > InventoryActionHeight) 
		    	{
		    		inInventory = false;
		    		if(Data.curIndexOnMouse != -1) hideInventory();
		    	}
		    	else if(invVisible) inInventory = true;
		    }
		}
	}
	
	//=============================================
	// Mouse Switcher
	//=============================================
	public virtual void checkForMouseState() 
	{ 
		// Flags are rebuilt from scratch on each call, and they stay false for the whole frame
		// once Data.clickRecognized is set by another component.
		click = false;
		rightClick = false;
		interact = false;
		
		if(!Data.clickRecognized)
		{
			// A drop requested by Update in the last frame is carried out here, unless the click
			// was outside the safe frame.
			if(toEndObjKombination && !Convert.ToBoolean(Data.clickOutOfSafeFrame)) 
			{
				stopObjKombination();
				toEndObjKombination = false;
			}
			
			// Only the first touch is read; touchBegan is also cleared at the end of every Update.
			if(Input.touchCount > 0)
			{
				touch = Input.touches[0];
				tabletTouched = true;
				
				if (touch.phase == TouchPhase.Began) touchBegan = true; // Human-Touch
				if(touch.phase == TouchPhase.Moved) touchMoved = true; // Human-Touch
				if (touch.phase == TouchPhase.Ended) touchBegan = false;

			}
			else
			{
				tabletTouched = false;
			}
			
			//Nur am normalen PC
			if(Input.GetMouseButtonDown(0) || Input.GetMouseButtonDown(1))
			{
				GuiCursor.SetActive(true);
				
				// A press that begins on one of the current layout's fixed buttons marks the
				// following touch movement as belonging to that button; for CenterSmallButtons the
				// flag is left unchanged.
				if(Data.touchLayout == TouchLayouts.CenterSideButtons) if(RightTouchClickButton2.GetComponent<GUITexture>().HitTest(Input.mousePosition)) ignoreTouchMovement = true; 
				else if(LeftTouchClickButton2.GetComponent<GUITexture>().HitTest(Input.mousePosition)) ignoreTouchMovement = true;
				else ignoreTouchMovement = false;
				
				else if(Data.touchLayout == TouchLayouts.OnTooltip) if(RightTouchClickButton3.GetComponent<GUITexture>().HitTest(Input.mousePosition)) ignoreTouchMovement = true;
				else if(LeftTouchClickButton3.GetComponent<GUITexture>().HitTest(Input.mousePosition)) ignoreTouchMovement = true;
				else ignoreTouchMovement = false;
            }
			
			// Release of either mouse button, or the end of the first touch, is the click moment.
			if(Input.GetMouseButtonUp(0) || Input.GetMouseButtonUp(1) || (tabletTouched && touch.phase == TouchPhase.Ended))
			{
				GuiCursor.SetActive(false);
				
				// Every release is reported to the interpreter, whatever it lands on.
				interpreter.ReportInput();
				
				// With touch buttons waiting, the release is matched against the current layout's
				// buttons. The right one sets interact plus rightClick, the left one sets
				// interact, and anything else gives a plain click on empty space; the buttons
				// close in every case.
				if(getTouchClick)
				{
					getTouchClick = false;
					
					
					if(Data.touchLayout == TouchLayouts.CenterSmallButtons)
					{
						if(RightTouchClickButton.GetComponent<GUITexture>().HitTest(Input.mousePosition))
						{
							interpreter.PlaySound(interactButtonClickSound);
							interact = true;
							rightClick = true;
							interactableObject = saveTouchedObject;
							interactableObjIndex = saveTouchedObjIndex;
						}
						else if(LeftTouchClickButton.GetComponent<GUITexture>().HitTest(Input.mousePosition))
						{
							interpreter.PlaySound(interactButtonClickSound);
							interact = true;	
							interactableObject = saveTouchedObject;
							interactableObjIndex = saveTouchedObjIndex;
						}
						else
						{
							interactableObject = null;
							interactableObjIndex = -1;
							click = true;
						}
						hideTouchButtons();
					}
					
					else if(Data.touchLayout == TouchLayouts.CenterSideButtons)
					{
						if(RightTouchClickButton2.GetComponent<GUITexture>().HitTest(Input.mousePosition))
						{
							interpreter.PlaySound(interactButtonClickSound);
							interact = true;
							rightClick = true;
							interactableObject = saveTouchedObject;
							interactableObjIndex = saveTouchedObjIndex;
						}
						else if(LeftTouchClickButton2.GetComponent<GUITexture>().HitTest(Input.mousePosition))
						{
							interpreter.PlaySound(interactButtonClickSound);
							interact = true;	
							interactableObject = saveTouchedObject;
							interactableObjIndex = saveTouchedObjIndex;
						}
						else
						{
							interactableObject = null;
							interactableObjIndex = -1;
							click = true;
						}
						hideTouchButtons();
					}
					else if(Data.touchLayout == TouchLayouts.OnTooltip)
					{
						if(RightTouchClickButton3.GetComponent<GUITexture>().HitTest(Input.mousePosition))
						{
							interpreter.PlaySound(interactButtonClickSound);
							interact = true;
							rightClick = true;
							interactableObject = saveTouchedObject;
							interactableObjIndex = saveTouchedObjIndex;
						}
						else if(LeftTouchClickButton3.GetComponent<GUITexture>().HitTest(Input.mousePosition))
						{
							interpreter.PlaySound(interactButtonClickSound);
							interact = true;	
							interactableObject = saveTouchedObject;
							interactableObjIndex = saveTouchedObjIndex;
						}
						else
						{
							interactableObject = null;
							interactableObjIndex = -1;
							click = true;
						}
						hideTouchButtons();
					}
				}
				else if(TabletTouchControl && !Convert.ToBoolean(Data.clickOutOfSafeFrame)) click = true;
				else if(!Convert.ToBoolean(Data.clickOutOfSafeFrame)) 
				{
					// Mouse clicks inside the safe frame set both click and interact, while touch
					// sets only click, and Update then decides from click alone whether to open
					// buttons.
					click = true;
					interact = true;
				}
				
				// A right release is added on top, so a right click has click, interact and
				// rightClick all true.
				if(Input.GetMouseButtonUp(1)) rightClick = true;
			}
			
			
			// Dragging a finger closes waiting buttons and forgets the saved object, unless the
			// press started on one of the layout buttons.
			if(tabletTouched && touch.phase == TouchPhase.Moved)
			{
				if(getTouchClick && !ignoreTouchMovement)
				{
					getTouchClick = false;
					hideTouchButtons();
					
					saveTouchedObjIndex = -1;
				}
			}
		}
	}
	
	//=============================================
	// Drag starten
	//=============================================
	public virtual void StartMouseDrag()
	{
		// Makes the object under the pointer the carried item when nothing is carried yet and
		// input is free, and ends any waiting touch-button release handling.
		if(Data.curIndexOnMouse == -1 && !blockInput) startObjKombination();
		
		getTouchClick = false;
		
	}
	
	#endregion
	
	
	#region UI MANIPULATION
	//=============================================
	// PanelText
	//=============================================
	public virtual void SetPanelText(string para)  
	{
        // Moves the panel to z 3 and the text to (0.5, 0.065) at z 3.1 in front of it. The text
        // stays empty when subtitles are off, and scene input stops until ResetPanelText restores
        // playMode.
        var mainTextOffsetX = 0;
        var mainTextOffsetY = 0;

        mainTextPanel.transform.position = new Vector3(mainTextOffsetX, mainTextOffsetY, 3);
        mainText.transform.position = new Vector3(0.5f, 0.065f, 3.1f);

		if(Data.subtitles) mainText.GetComponent<GUIText>().text = para;
		else mainText.GetComponent<GUIText>().text = String.Empty;
		
		playMode = false;
	}
	
	//=============================================
	// PanelText
	//=============================================
	public virtual void SetPanelText(string para, string name)  
	{
        var mainTextOffsetX = 0;
        var mainTextOffsetY = 0;

        mainTextPanel.transform.position = new Vector3(mainTextOffsetX, mainTextOffsetY, 3);
        mainText.transform.position = new Vector3(0.5f, 0.065f, 3.1f);

		if(Data.subtitles) mainText.GetComponent<GUIText>().text = para;
		else mainText.GetComponent<GUIText>().text = String.Empty;

		// The speaker name appears only for a non-empty name with non-blank text, and not while a
		// large inventory is open.
		if(name != String.Empty && para.Trim() != String.Empty && ((inventory.largeInventory == null) || !inInventory))
		{
			nameText.SetActive(true);
			nameText.GetComponent<GUIText>().text = name;
			namePanel.SetActive(true);
		}
		else
		{
			nameText.SetActive(false);
			namePanel.SetActive(false);
		}

		
		playMode = false;
		
	}
	
	//=============================================
	// PanelText leer machen
	//=============================================
	public virtual void ResetPanelText()
	{
		// Ends a text line: allows screen sleep again, returns to play mode outside menus, lets
		// the speaking character play its speech-end animation, stops voice audio and the text
		// timer, and moves panel and texts off screen.
		ActivateTimeout();
		if(!sceneIsMenu)
		{
			print("PlayMode ist true");
		    playMode = true;
		}
		
		// CrossFade over 0.1 s to the clip named in SetCharacterAnimations.speakEndAnimation; the
		// reference is then cleared so this happens once.
		if(interpreter.speakingCharacter != null)
		{
			interpreter.speakingCharacter.gameObject.GetComponent<Animation>().CrossFade(interpreter.speakingCharacter.GetComponent<SetCharacterAnimations>().speakEndAnimation, 0.1f);
			interpreter.speakingCharacter = null;
		}
			
		interpreter.aSource.Stop();
		
		interpreter.timer2 = -1;
		
        // y -1 lies below the visible viewport range 0..1 of these GUI objects.
        Vector3 panelPosition = mainTextPanel.transform.position;
        panelPosition.y = -1;
        mainTextPanel.transform.position = panelPosition;

        Vector3 textPosition = mainText.transform.position;
        textPosition.y = -1;
        mainText.transform.position = textPosition;

        nameText.GetComponent<GUIText>().text = String.Empty;
		nameText.SetActive(false);
		namePanel.SetActive(false);
		
		interactableObjIndex = -1;
		saveTouchedObjIndex = -1;
		
		// The interface returns only when nothing else is running: no interpreter timer, cutscene
		// or player animation, and not in the inventory.
		if(!inInventory) if(interpreter.timer1 <= 0) if(interpreter.timer3 <= 0) if(interpreter.timer2 <= 0) if(!interpreter.cutscene) if(!interpreter.playerAnimation) ShowInterface();
		
	}
	
	//=============================================
	// Textbeenden
	//=============================================
	public virtual void DescriptionEnd() 
	{
		// Sets Data.interpreterWork before the panel is reset.
		print("MGS");
		Data.interpreterWork = true;
		print("DescriptionEnd = true");
		ResetPanelText();
		
	}
	
	//=============================================
	// CalcTextTime
	//=============================================
	public virtual float TextTime(string para)
	{
		// 0.05 s per character: 40 characters give 2 seconds, and an empty string gives 0.
		return para.Length * 0.05f;
	}
	#endregion
	
	#region AKTIONEN
	
	//=============================================
	// CHECK AND RUN KOMBINATION
	//=============================================
	public virtual void checkAndRunKombination(int ObjToGoToIndex)
	{	
		// Tries the carried item (Data.curIndexOnMouse) on the scene object ObjToGoToIndex.
		// Data.GetObjKombi returns the combination row or -1, and that row must also pass
		// checkForKombination. The carried item is dropped at the end in every case.
		objtgtIndex = ObjToGoToIndex;
		
		indexOfKombination = Data.GetObjKombi(ObjToGoToIndex, Data.curIndexOnMouse, ObjTypes.SceneKombination);
		
		if(indexOfKombination != -1 && checkForKombination(indexOfKombination, ObjToGoToIndex))
		{
			interpreter.PlaySound(successKombiSound);				//Was ein Erfolgsjingel
			
			// Close-up scenes have no walking, so the combination runs at once.
			if(sceneIsCloseUp)
			{
				interpreter.SetAction(indexOfKombination,13);		//Wenn es ein CloseUp-Bild ist: sofort Aktion ausfuehren
			}
			else
			{
				// Waypoints are scene objects named 'l' or 'p' plus columns 5 and 4 of the target
				// row; without an 'l' waypoint the target itself is used.
				GameObject goToWayPoint = GameObject.Find("l" + Data.aObj[ObjToGoToIndex, 5]);
				Data.actionSave = indexOfKombination;
				
				if(goToWayPoint == null) goToWayPoint = interactableObject;
				
				
				GameObject actionWayPoint = GameObject.Find("p" + Data.aObj[ObjToGoToIndex, 4]);
				
				// The player walks first only when the action waypoint exists and column 9 is
				// neither 2 nor 3; PlayerMovement receives the combination index in combiIndex.
				// Column 0 of 4 selects the variant without animation.
				if(actionWayPoint != null && (UnityBuiltins.parseInt(Data.aObj[interactableObjIndex, 9]) != 3 && UnityBuiltins.parseInt(Data.aObj[interactableObjIndex, 9]) != 2)) 
				{
					if(UnityBuiltins.parseInt(Data.aObj[ObjToGoToIndex, 0]) == 4)
					{
						Player.GetComponent<PlayerMovement>().combiIndex = indexOfKombination;
						Player.GetComponent<PlayerMovement>().ActionObjWithoutAni(actionWayPoint,goToWayPoint); 
					}	
					else
					{
						Player.GetComponent<PlayerMovement>().combiIndex = indexOfKombination;
						Player.GetComponent<PlayerMovement>().ActionObj(actionWayPoint,goToWayPoint, ObjToGoToIndex); 
					}
				}
				else 
				{
					// Otherwise the combination runs where the player stands.
					interpreter.SetAction(indexOfKombination, 13);	
				}
				
				Data.actionSave = indexOfKombination;
				
				touchFeedbackState = 0;
			}
		}
		else if(ObjToGoToIndex == Data.curIndexOnMouse && TabletTouchControl && UnityBuiltins.parseInt(Data.aObj[ObjToGoToIndex, 0]) != 3)
		{
			// Tapping the carried item on itself with touch control, when column 0 is not 3, opens
			// the touch buttons for it; the stopObjKombination below still drops the item.
			interactableObjIndex = ObjToGoToIndex;
			
			saveTouchedObject = interactableObject;
			
			saveTouchedObjIndex = interactableObjIndex;
			
			GuiCursor.SetActive(true);		
			
			setTouchButtons(ObjToGoToIndex);
		}
		
		stopObjKombination();
	}
	
	//=============================================
	// CHECK AND RUN KOMBINATION
	//=============================================
	public virtual void checkAndRunKombination(int index, bool inv) //Wenn die Objekte aus dem Inventar stammen, gibt es nur eine Moeglichkeit, welche Kombination?
	{	
		// Inventory-to-inventory version: looks up the inventory combination and, if one exists,
		// cancels any walk, plays the success sound and runs it. There is no checkForKombination
		// test and no walking, and the carried item is dropped either way.
		indexOfKombination = Data.GetObjKombi(index, Data.curIndexOnMouse, ObjTypes.InvKombination);
			
		if(indexOfKombination != -1)
		{
			if(Player) Player.GetComponent<PlayerMovement>().CancelAction();
			interpreter.PlaySound(successKombiSound);
			interpreter.SetAction(indexOfKombination,13);
		}
		
		stopObjKombination();
	}
	#endregion
	
	#region MOUSE CONTROLS
	
	//=============================================
	// TOUCH AND WALK - Aktion im Inventar
	//=============================================
	public virtual void startInvTouchAction(int index)
	{
		// Ignored while touch buttons are open. With an item carried it combines; column 0 of 1
		// runs the column 13 action, and anything else runs the column 11 action, the one
		// checkForLookAt tests.
		if(!touchButtonsSet) 
		{
			interactableObjIndex = index;

			if (Data.curIndexOnMouse != -1) checkAndRunKombination(index,true);
			else if(UnityBuiltins.parseInt(Data.aObj[interactableObjIndex, 0]) == 1) {
				if(Player) Player.GetComponent<PlayerMovement>().CancelAction();
				interpreter.SetAction(interactableObjIndex,13);
			}
			
			else  {
				if(Player) Player.GetComponent<PlayerMovement>().CancelAction();
				interpreter.SetAction(interactableObjIndex,11);
			}
				
		}
	}
	
	//=============================================
	// Dialog Aktion starten
	//=============================================
	public virtual void startDlgTouchAction(int index)
	{
		// Dialog options run their column 13 action directly.
		interpreter.SetAction(index,13);
	}
			
	//=============================================
	// Mouse Aktion im Inventar
	//=============================================
	public virtual void startInvMouseAction(int index, bool right)
	{		
		// Marks the call as a right click and continues; the flag lasts until checkForMouseState
		// clears it next frame.
		rightClick = true;
		startInvMouseAction(index);
	}
	//=============================================
	// Aktion im Inventar
	//=============================================
	public virtual void startInvMouseAction(int index)
	{		
		// Inventory mouse click: column 0 of 6 or 7 runs column 13, a right click runs column 11,
		// and column 0 of 1 runs column 13. Anything else becomes the carried item, or combines
		// when an item is already carried. Nothing runs while input is blocked, though
		// interactableObjIndex is still set.
		interactableObjIndex = index;
		
		if(!blockInput) 
		if(Data.curIndexOnMouse == -1)
		{
			if(UnityBuiltins.parseInt(Data.aObj[interactableObjIndex, 0]) == 6 || UnityBuiltins.parseInt(Data.aObj[interactableObjIndex, 0]) == 7)
			{
				if(Player) Player.GetComponent<PlayerMovement>().CancelAction();
				interpreter.SetAction(interactableObjIndex,13);
			}
			else if(rightClick) 
			{
				GUIClicked = true;
				
				if(Player) Player.GetComponent<PlayerMovement>().CancelAction();
				interpreter.SetAction(interactableObjIndex,11);
			}
			else if(UnityBuiltins.parseInt(Data.aObj[interactableObjIndex, 0]) == 1) 
			{
				if(Player) Player.GetComponent<PlayerMovement>().CancelAction();
				interpreter.SetAction(interactableObjIndex,13);
			}
			else
			{
				startObjKombination();
			}
		}
		else checkAndRunKombination(index,true);
	}
	
	//=============================================
	// ObjektKombination: Starten
	//=============================================
	public virtual void startObjKombination()
	{	
		
		// Objects listed by inventory.isInKombiWithPlayerList get the player's collider enabled,
		// outside close-ups.
		if(inventory.isInKombiWithPlayerList(interactableObjIndex) && !sceneIsCloseUp) Player.GetComponent<Collider>().enabled = true;
		
		// The carried index and its icon both become this object.
		Data.curIndexOnMouse = interactableObjIndex;
		Data.curIconOnMouse = interactableObjIndex;
	}

	//=============================================
	// ObjektKombination: Stoppen
	//===========================================
	public virtual void stopObjKombination()
	{
		// Drops the carried item and resets the feedback; with nothing carried it just writes -1
		// again.
		Data.curIconOnMouse = -1;
		Data.curIndexOnMouse = -1;

		touchFeedbackState = 0;
	}

	public virtual void HideFeedback()
	{
		
		touchFeedbackState = 0;
	}
	
	#endregion
	
	#region GUI MOUSEOVER
	
	//==================
	//	GUI KLASSEN -> CallBacks
	//=================
	public virtual void setNewGuiMouseOver(int index)
	{
	
		// Inventory hover callback: sets the GUI tooltip and object index for this frame and
		// requests cursor 11, or 10 when an item is carried. Update clears the index every frame,
		// so the callback has to repeat while hovering.
		GUIMouseOver = true;
				
		TooltipGUI = Data.aObj[index, 6];
		
		interactableObjIndex = index;
						
		
		if(Data.curIndexOnMouse == -1) setCursor(11, true);
		else setCursor(10, true);		
	}	
	//==================
	//	GUI KLASSEN -> CallBacks
	//=================
	public virtual void ResetGUIMouseOver()
	{
		// Clears all tooltip sources and the touch selection when the pointer leaves the GUI.
		interactableObjIndex = -1;
		saveTouchedObjIndex = -1;
		
		
		TooltipGUI = String.Empty;
		TooltipScene = String.Empty;
		TooltipActive = String.Empty;

		GUIMouseOver = false;
		touchFeedbackState = 0;
	}
	#endregion
	
	#region CHARACTER FEEDBACK STATE
	
	//=============================================
	// StartPlayerAction
	//=============================================
	public virtual void startPlayerAction()
	{
		//Fall Nummer 1: auf Closeup erkannt
		if(sceneIsCloseUp)
		{
			// Close-ups act immediately. A right click runs look if allowed; column 10 of 1 runs
			// column 13 and makes the object the carried item; otherwise a left click runs column
			// 13 if checkForInteraction allows it.
			if(rightClick && checkForLookAt(interactableObjIndex)) interpreter.SetAction(interactableObjIndex, 11);
			else if(checkForOnMouseCombination(interactableObjIndex)) 
			{
				interpreter.SetAction(interactableObjIndex,13);
				startObjKombination();
			}
			else if (!rightClick && checkForInteraction(interactableObjIndex)) interpreter.SetAction(interactableObjIndex,13);
		}
		
		//Fall Nummer 2: Auf Hintergrundbild erkannt
		else if(rightClick && checkForLookAt(interactableObjIndex))
		{
			// camMove 2 skips walking and runs the look action in place.
			if(Data.camMove == 2) interpreter.SetAction(interactableObjIndex, 11);
			else
			{
				Data.actionSave = interactableObjIndex;
				
				// The look target is the 'l' waypoint if present, otherwise the object. The player
				// walks to the 'p' waypoint first only when it exists and column 9 is neither 3
				// nor 0; otherwise the player just turns.
				GameObject lookWayPoint = GameObject.Find("l" + Data.aObj[interactableObjIndex, 5]);
				GameObject aWPoint = GameObject.Find("p" + Data.aObj[interactableObjIndex, 4]);
				
				if(lookWayPoint == null) 
				{	
					if(aWPoint != null && UnityBuiltins.parseInt(Data.aObj[interactableObjIndex, 9]) != 3 && UnityBuiltins.parseInt(Data.aObj[interactableObjIndex, 9]) != 0) Player.GetComponent<PlayerMovement>().LookObj(aWPoint, interactableObject); 
					else Player.GetComponent<PlayerMovement>().LookTurn(interactableObject);
				}
				else 
				{
					if(aWPoint != null && UnityBuiltins.parseInt(Data.aObj[interactableObjIndex, 9]) != 3 && UnityBuiltins.parseInt(Data.aObj[interactableObjIndex, 9]) != 0) Player.GetComponent<PlayerMovement>().LookObj(aWPoint, lookWayPoint); 
					else Player.GetComponent<PlayerMovement>().LookTurn(lookWayPoint);
				}
			}
		}
			//	Wenn links angeklickt wird:
		else if(checkForOnMouseCombination(interactableObjIndex)) 
		{
			// Column 10 of 1 runs the action and makes the object the carried item.
			interpreter.SetAction(interactableObjIndex,13);
			startObjKombination();
		}
		else if(!rightClick && checkForInteraction(interactableObjIndex))
		{
			// Column 0 of 1 runs at once, though not while input is blocked, and camMove 2 also
			// runs in place. Otherwise the player walks to the 'p' waypoint when it exists and
			// column 9 is not 2 or 3, or acts without walking.
			if(UnityBuiltins.parseInt(Data.aObj[interactableObjIndex, 0]) == 1)
			{
				if(!blockInput) interpreter.SetAction(interactableObjIndex,13);
			}
			else if(Data.camMove == 2) interpreter.SetAction(interactableObjIndex,13);
			else
			{
				GameObject goToWayPoint = GameObject.Find("l" + Data.aObj[interactableObjIndex, 5]);
				GameObject actionWayPoint = GameObject.Find("p" + Data.aObj[interactableObjIndex, 4]);
				
				Data.actionSave = interactableObjIndex;
				
				if(goToWayPoint == null) goToWayPoint = interactableObject;
				
				if(actionWayPoint != null && UnityBuiltins.parseInt(Data.aObj[interactableObjIndex, 9]) != 3 && UnityBuiltins.parseInt(Data.aObj[interactableObjIndex, 9]) != 2) 
				{
					if(UnityBuiltins.parseInt(Data.aObj[interactableObjIndex, 0]) == 4) Player.GetComponent<PlayerMovement>().ActionObjWithoutAni(actionWayPoint,goToWayPoint); 
					else Player.GetComponent<PlayerMovement>().ActionObj(actionWayPoint, goToWayPoint, interactableObjIndex);
				}
				else Player.GetComponent<PlayerMovement>().ActionObjWithoutWalk(goToWayPoint);
				
				Data.actionSave = interactableObjIndex;
			}
		}
	}
	#endregion
	
	

	
	#region INVENTAR 
	
	//=============================================
	//	Inventar: Einblenden
	//===========================================
	public virtual void showInventory()
	{
		// Keeps inInventory and invVisible in step with the Inventory component.
		inInventory = true;
		invVisible = true;
		inventory.showInventory();
	}
	
	//=============================================
	//	Inventar: Verbergen
	//===========================================
	public virtual void hideInventory()
	{
		inInventory = false;
		invVisible = false;
		inventory.hideInventory();
	}
	#endregion
	
	#region TOUCH CONTROLS
	//=============================================
	//	SwitchInventory
	//===========================================
	public virtual void SwitchInventory()
	{
		// Needs a large inventory; toggles it by its own state.
		if(inventory.largeInventory.state) hideInventory();
		else showInventory();
	}
	
	//=============================================
	// Tablet-Buttons einblenden
	//=============================================
	public virtual void setTouchButtons(int index)
	{
		// Opens the look and use buttons for saveTouchedObject, which the caller must set first.
		// For CenterSmallButtons the two buttons are placed around the touched point; the other
		// layouts switch on the fixed buttons whose action exists. The touch feedback is then
		// parked at the pointer in state 4.
		interpreter.PlaySound(setButtonsSound);

			if(Data.touchLayout == TouchLayouts.CenterSmallButtons)
			{
				// Objects on layer 15 are measured with the 3D camera, others with the interface
				// camera.
				if (saveTouchedObject.layer == 15) touchCam = Cam3D;
				else
				{
					touchCam = Cam2D;
					touchCam = InterfaceCam;
				}
				
				
				
				touchButtonsSet = true;
				getTouchClick = true;
				
				// The anchor is the renderer's bounds centre, or that of a child named Helper when
				// there is one. touchOffset keeps where the last raycast hit relative to it, so
				// redrawTouchButtons can follow the object.
				touchCenter = (saveTouchedObject as GameObject).GetComponent<Renderer>().bounds.center;
		
				if( (saveTouchedObject as GameObject).transform.Find("Helper") )
				{
					touchCenter = (saveTouchedObject as GameObject).transform.Find("Helper").GetComponent<Renderer>().bounds.center;
				}
				
				touchOffset = new Vector3(hit.point.x - touchCenter.x, hit.point.y - touchCenter.y, hit.point.z - touchCenter.z); // Offset zum Centerpunkt
		
				
				medY = 0.5f + touchCam.rect.y;
				difY = 1 - touchCam.rect.height;
				touchScreenCoords = touchCam.WorldToViewportPoint(new Vector3(touchCenter.x + touchOffset.x, touchCenter.y + touchOffset.y, touchOffset.z));				// aktuelle Touch-Position
				
				side = touchButtonsSideOffset + 0.05f;
				height = touchButtonsHeightOffset + 0.05f;
				
				blackLeft = new Vector3((1-Data.widthPercentUsedInSafeFrame)/2,0,0);
				blackRight = new Vector3(1-(1-Data.widthPercentUsedInSafeFrame)/2,0,0);
		
				// A centre outside 0..1 or outside the safe-frame edges closes the buttons
				// instead.
				if(touchCam.WorldToViewportPoint(touchCenter).x < 0 || touchCam.WorldToViewportPoint(touchCenter).x > 1 || touchCam.WorldToViewportPoint(touchCenter).x < blackLeft.x || touchCam.WorldToViewportPoint(touchCenter).x > blackRight.x )
				{
					print("Out of bounds");
					hideTouchButtons();
				}
				else
				{
					pos0 = new Vector2(-200, -200);
					
					pos1 = new Vector2(touchScreenCoords.x + touchButtonsSideOffset, touchScreenCoords.y + touchButtonsHeightOffset);
					pos2 = new Vector2(touchScreenCoords.x + touchButtonsHeightOffset, touchScreenCoords.y + touchButtonsSideOffset);
					
					pos3 = new Vector2(touchScreenCoords.x + touchButtonsHeightOffset, touchScreenCoords.y - touchButtonsSideOffset);
					pos4 = new Vector2(touchScreenCoords.x + touchButtonsSideOffset, touchScreenCoords.y - touchButtonsHeightOffset);
					
					pos5 = new Vector2(touchScreenCoords.x - touchButtonsSideOffset, touchScreenCoords.y - touchButtonsHeightOffset);
					pos6 = new Vector2(touchScreenCoords.x - touchButtonsHeightOffset, touchScreenCoords.y - touchButtonsSideOffset);
					
					pos7 = new Vector2(touchScreenCoords.x - touchButtonsHeightOffset, touchScreenCoords.y + touchButtonsSideOffset);
					pos8 = new Vector2(touchScreenCoords.x - touchButtonsSideOffset, touchScreenCoords.y + touchButtonsHeightOffset);
	
					// Default placement is above the point, left button up-left and right button
					// up-right. The edge checks below override it in the order top, left, right,
					// so a later match wins.
					LeftTouchClickButton.transform.position = pos8;								//Linker unterer Button sitzt standartmaessig links
					RightTouchClickButton.transform.position = pos1;							//Rechter Button sitzt standartmaessig oben
					
					
					if(touchScreenCoords.y + height > tooltipPositionY - 0.01f) 			// falls oben gegen Anschlag
					{
						LeftTouchClickButton.transform.position = pos5;								//Linker U Button wird nach oben links verschoben
						RightTouchClickButton.transform.position = pos4;							//Rechter Button wird nach rechts verschoben
					}
	
					// Left edge: touch x 0.12 with side 0.1 and blackLeft 0.125 gives 0.12 - 0.1 -
					// 0.05 < 0.125, so both buttons move to the right of the point.
					if(touchScreenCoords.x - side < 0 || touchScreenCoords.x - side - 0.05f < blackLeft.x)												// falls links gegen Anschlag
					{
						LeftTouchClickButton.transform.position = pos2;								//Linker unterer Button sitzt oben
						RightTouchClickButton.transform.position = pos3;							//Rechter Button sitzt unten
						
						if(touchScreenCoords.y + height > tooltipPositionY - 0.01f) 			// falls oben gegen Anschlag
						{
							LeftTouchClickButton.transform.position = pos4;								//Linker unterer Button sitzt oben
							RightTouchClickButton.transform.position = pos3;							//Rechter Button sitzt unten
						}
	
						if(touchScreenCoords.y - height < 0) 												// falls unten gegen Anschlag
						{
							LeftTouchClickButton.transform.position = pos1;								//Linker Button 
							RightTouchClickButton.transform.position = pos2;							//Rechter Button 
	
						}	
	
					}
	
					// The right edge mirrors this with pos7 and pos6 on the left of the point,
					// then pos6 and pos5 near the top and pos7 and pos8 near the bottom.
					if(touchScreenCoords.x + side > 1 || touchScreenCoords.x + side + 0.05f > blackRight.x)											// falls rechts gegen Anschlag
					{
						LeftTouchClickButton.transform.position = pos7;								//Linker unterer Button sitzt oben links
						RightTouchClickButton.transform.position = pos6;							//Rechter Button sitzt unten links
						
						if(touchScreenCoords.y + height > tooltipPositionY - 0.01f) 			// falls oben gegen Anschlag
						{
							LeftTouchClickButton.transform.position = pos6;								//Linker unterer Button sitzt oben links
							RightTouchClickButton.transform.position = pos5;							//Rechter Button sitzt unten links
						}
	
						if(touchScreenCoords.y - height < 0) 												// falls unten gegen Anschlag
						{
							LeftTouchClickButton.transform.position = pos7;								//Linker Button 
							RightTouchClickButton.transform.position = pos8;							//Rechter Button 
	
						}	
	
	
					}
					
					
					// A button without a usable action is parked at pos0: the right one needs
					// column 11 and checkForLookAt, the left one needs column 13,
					// checkForInteraction and column 10 not equal to 1.
					if(Data.aObj[saveTouchedObjIndex, 11] == String.Empty || !checkForLookAt(saveTouchedObjIndex) ) RightTouchClickButton.transform.position = pos0;		
					if(Data.aObj[saveTouchedObjIndex, 13] == String.Empty || !checkForInteraction(saveTouchedObjIndex) || UnityBuiltins.parseInt(Data.aObj[saveTouchedObjIndex, 10]) == 1) LeftTouchClickButton.transform.position = pos0;		
	
					// Pulls each y toward medY by difY after placement; pos0 moves as well, to
					// about -166, and stays off screen.
					float newY = LeftTouchClickButton.transform.position.y + (medY - LeftTouchClickButton.transform.position.y) * difY;
					Vector3 newPos = LeftTouchClickButton.transform.position;
					newPos.y = newY;
					LeftTouchClickButton.transform.position = newPos;
					
					float newY2 = RightTouchClickButton.transform.position.y + (medY - RightTouchClickButton.transform.position.y) * difY;
					Vector3 newPos2 = RightTouchClickButton.transform.position;
					newPos2.y = newY2;
					RightTouchClickButton.transform.position = newPos2;
				}
			}
			else
			{
				// The fixed-button layouts only switch buttons on or off by the same action tests.
				if (saveTouchedObject.layer == 15) touchCam = Cam3D;
				else
				{
					touchCam = Cam2D;
					touchCam = InterfaceCam;
				}
				
				touchButtonsSet = true;
				getTouchClick = true;
				
				// Here touchCenter is a screen position, not a world point.
				touchCenter = Input.mousePosition;
				
				if(Data.touchLayout == TouchLayouts.CenterSideButtons)
				{
					
					print("Now");
					
					if(Data.aObj[saveTouchedObjIndex, 11] == String.Empty || !checkForLookAt(saveTouchedObjIndex)) 
					{
						// Each fixed button's GUI_Button_Feedback is re-initialised before the
						// button is shown or hidden.
						if(RightTouchClickButton2.GetComponent<GUI_Button_Feedback>()) RightTouchClickButton2.GetComponent<GUI_Button_Feedback>().Init();
						RightTouchClickButton2.SetActive(false);
					}else
					{	
						if(RightTouchClickButton2.GetComponent<GUI_Button_Feedback>()) RightTouchClickButton2.GetComponent<GUI_Button_Feedback>().Init();
						RightTouchClickButton2.SetActive(true);
					}
					
					if(Data.aObj[saveTouchedObjIndex, 13] == String.Empty || !checkForInteraction(saveTouchedObjIndex) || UnityBuiltins.parseInt(Data.aObj[saveTouchedObjIndex, 10]) == 1) 
					{
						if(LeftTouchClickButton2.GetComponent<GUI_Button_Feedback>()) LeftTouchClickButton2.GetComponent<GUI_Button_Feedback>().Init();
						LeftTouchClickButton2.SetActive(false);
					}else
					{
						if(LeftTouchClickButton2.GetComponent<GUI_Button_Feedback>()) LeftTouchClickButton2.GetComponent<GUI_Button_Feedback>().Init();
						LeftTouchClickButton2.SetActive(true);
					}
				}
				
				else if(Data.touchLayout == TouchLayouts.OnTooltip)
				{
					if(Data.aObj[saveTouchedObjIndex, 11] == String.Empty || !checkForLookAt(saveTouchedObjIndex)) 
					{
						if(RightTouchClickButton3.GetComponent<GUI_Button_Feedback>()) RightTouchClickButton3.GetComponent<GUI_Button_Feedback>().Init();
						RightTouchClickButton3.SetActive(false);
					}else 
					{
						if(RightTouchClickButton3.GetComponent<GUI_Button_Feedback>()) RightTouchClickButton3.GetComponent<GUI_Button_Feedback>().Init();
						RightTouchClickButton3.SetActive(true);
					}
					
					if(Data.aObj[saveTouchedObjIndex, 13] == String.Empty || !checkForInteraction(saveTouchedObjIndex) || UnityBuiltins.parseInt(Data.aObj[saveTouchedObjIndex, 10]) == 1) 
					{
						if(LeftTouchClickButton3.GetComponent<GUI_Button_Feedback>()) LeftTouchClickButton3.GetComponent<GUI_Button_Feedback>().Init();
						LeftTouchClickButton3.SetActive(false);
					}else 
					{
						if(LeftTouchClickButton3.GetComponent<GUI_Button_Feedback>()) LeftTouchClickButton3.GetComponent<GUI_Button_Feedback>().Init();
						LeftTouchClickButton3.SetActive(true);
					}
				}
			}

		// The feedback is placed at the pointer in viewport units, and its world position is kept
		// so scrolling can move it along.
		Vector3 feedbackPosition = touchFeedbackObject.transform.position;
		feedbackPosition.x = Input.mousePosition.x/Screen.width;
		feedbackPosition.y = Input.mousePosition.y/Screen.height;
		touchFeedbackObject.transform.position = feedbackPosition;
		
		feedbackStayPosition = Cam2D.GetComponent<Camera>().ViewportToWorldPoint(touchFeedbackObject.transform.position);
		
		touchFeedbackState = 4;
	}
	
	//=============================================
	// Tablet-Buttons neu Positionieren
	//=============================================
	public virtual void redrawTouchButtons()
	{
		// Per-frame repeat of the CenterSmallButtons placement in setTouchButtons, using the
		// stored touchOffset instead of a new hit; other layouts keep their fixed buttons. medY
		// and difY keep the values from setTouchButtons or drawCursor.
		if(Data.touchLayout == TouchLayouts.CenterSmallButtons)
		{
			if (saveTouchedObject.layer == 15) touchCam = Cam3D;
			else
			{
				touchCam = Cam2D;
				touchCam = InterfaceCam;
			}
			touchCenter = (saveTouchedObject as GameObject).GetComponent<Renderer>().bounds.center;
	
			if( (saveTouchedObject as GameObject).transform.Find("Helper") )
			{
				touchCenter = (saveTouchedObject as GameObject).transform.Find("Helper").GetComponent<Renderer>().bounds.center;
			}
			touchScreenCoords = touchCam.WorldToViewportPoint(new Vector3(touchCenter.x + touchOffset.x, touchCenter.y + touchOffset.y, touchOffset.z));				// aktuelle Touch-Position
			
			side = touchButtonsSideOffset + 0.05f;
			height = touchButtonsHeightOffset + 0.05f;
			
			blackLeft = new Vector3((1-Data.widthPercentUsedInSafeFrame)/2,0,0);
			blackRight = new Vector3(1-(1-Data.widthPercentUsedInSafeFrame)/2,0,0);
			
			// If the object scrolls out of the frame, the buttons close.
			if(touchCam.WorldToViewportPoint(touchCenter).x < 0 || touchCam.WorldToViewportPoint(touchCenter).x > 1 || touchCam.WorldToViewportPoint(touchCenter).x < blackLeft.x || touchCam.WorldToViewportPoint(touchCenter).x > blackRight.x)
			{
				hideTouchButtons();
			}
			else
			{
				pos0 = new Vector2(-200, -200);
				
				pos1 = new Vector2(touchScreenCoords.x + touchButtonsSideOffset, touchScreenCoords.y + touchButtonsHeightOffset);
				pos2 = new Vector2(touchScreenCoords.x + touchButtonsHeightOffset, touchScreenCoords.y + touchButtonsSideOffset);
				
				pos3 = new Vector2(touchScreenCoords.x + touchButtonsHeightOffset, touchScreenCoords.y - touchButtonsSideOffset);
				pos4 = new Vector2(touchScreenCoords.x + touchButtonsSideOffset, touchScreenCoords.y - touchButtonsHeightOffset);
				
				pos5 = new Vector2(touchScreenCoords.x - touchButtonsSideOffset, touchScreenCoords.y - touchButtonsHeightOffset);
				pos6 = new Vector2(touchScreenCoords.x - touchButtonsHeightOffset, touchScreenCoords.y - touchButtonsSideOffset);
				
				pos7 = new Vector2(touchScreenCoords.x - touchButtonsHeightOffset, touchScreenCoords.y + touchButtonsSideOffset);
				pos8 = new Vector2(touchScreenCoords.x - touchButtonsSideOffset, touchScreenCoords.y + touchButtonsHeightOffset);
				
				LeftTouchClickButton.transform.position = pos8;								//Linker unterer Button sitzt standartmaessig links
				RightTouchClickButton.transform.position = pos1;							//Rechter Button sitzt standartmaessig oben
				
				
				if(touchScreenCoords.y + height > tooltipPositionY - 0.01f) 		// falls oben gegen Anschlag
				{
					LeftTouchClickButton.transform.position = pos5;								//Linker U Button wird nach oben links verschoben
					RightTouchClickButton.transform.position = pos4;							//Rechter Button wird nach rechts verschoben
				}

				if(touchScreenCoords.x - side < 0 || touchScreenCoords.x - side - 0.05f < blackLeft.x)											// falls links gegen Anschlag
				{
					LeftTouchClickButton.transform.position = pos2;								//Linker unterer Button sitzt oben
					RightTouchClickButton.transform.position = pos3;							//Rechter Button sitzt unten
					
					if(touchScreenCoords.y + height > tooltipPositionY - 0.01f) 		// falls oben gegen Anschlag
					{
						LeftTouchClickButton.transform.position = pos4;								//Linker unterer Button sitzt oben
						RightTouchClickButton.transform.position = pos3;							//Rechter Button sitzt unten
					}
					
					if(touchScreenCoords.y - height < 0) 												// falls unten gegen Anschlag
					{
						LeftTouchClickButton.transform.position = pos1;								//Linker Button 
						RightTouchClickButton.transform.position = pos2;							//Rechter Button 
					}	

				}

				if(touchScreenCoords.x + side > 1 || touchScreenCoords.x + side + 0.05f > blackRight.x)										// falls rechts gegen Anschlag
				{
					LeftTouchClickButton.transform.position = pos7;								//Linker unterer Button sitzt oben links
					RightTouchClickButton.transform.position = pos6;							//Rechter Button sitzt unten links
					
					if(touchScreenCoords.y + height > tooltipPositionY - 0.01f) 		// falls oben gegen Anschlag
					{
						LeftTouchClickButton.transform.position = pos6;								//Linker unterer Button sitzt oben links
						RightTouchClickButton.transform.position = pos5;							//Rechter Button sitzt unten links
					}
					
					if(touchScreenCoords.y - height < 0) 												// falls unten gegen Anschlag
					{
						LeftTouchClickButton.transform.position = pos7;								//Linker Button 
						RightTouchClickButton.transform.position = pos8;							//Rechter Button 

					}	
					

				}
				
				if(Data.aObj[saveTouchedObjIndex, 11] == String.Empty || !checkForLookAt(saveTouchedObjIndex) ) RightTouchClickButton.transform.position = pos0;		
				if(Data.aObj[saveTouchedObjIndex, 13] == String.Empty || !checkForInteraction(saveTouchedObjIndex) || UnityBuiltins.parseInt(Data.aObj[saveTouchedObjIndex, 10]) == 1) LeftTouchClickButton.transform.position = pos0;		
				
				float newY = LeftTouchClickButton.transform.position.y + (medY - LeftTouchClickButton.transform.position.y) * difY;
				Vector3 newPos = LeftTouchClickButton.transform.position;
				newPos.y = newY;
				LeftTouchClickButton.transform.position = newPos;
				
				float newY2 = RightTouchClickButton.transform.position.y + (medY - RightTouchClickButton.transform.position.y) * difY;
				Vector3 newPos2 = RightTouchClickButton.transform.position;
				newPos2.y = newY2;
				RightTouchClickButton.transform.position = newPos2;
			}
		}
	}
	
	//=============================================
	//	Hide Touch-Buttons
	//===========================================
	public virtual void hideTouchButtons()
	{
		// The small buttons are moved to y -10000 instead of being deactivated, while the fixed
		// layout buttons are deactivated; all selection state is cleared.
		Vector3 rightPos = RightTouchClickButton.transform.position;
		rightPos.y = -10000;
		RightTouchClickButton.transform.position = rightPos;
		Vector3 leftPos = LeftTouchClickButton.transform.position;
		leftPos.y = -10000;
		LeftTouchClickButton.transform.position = leftPos;
		RightTouchClickButton2.SetActive(false);
		LeftTouchClickButton2.SetActive(false);
		RightTouchClickButton3.SetActive(false);
		LeftTouchClickButton3.SetActive(false);
		touchButtonsSet = false;
		saveTouchedObject = null;
		getTouchClick = false;
		saveTouchedObjIndex = -1;
		
		touchFeedbackState = 0;
	}
	#endregion
	
	#region IS?
	//=====================
	//	Setze InteractableObject on Position of Mouse transparency adaptive
	//====================
	// Returns true if the scene element is found to be clickable, false otherwise
	public virtual bool checkForInteractableObject(int layer)
	{			
		// 3D first: a hit on layer 15 within 5000 units wins and returns at once, leaving cur2DObj
		// unchanged. Otherwise the 2D camera ray is tested on the given layer, and cur2DObj
		// records the result or -1.
		if(Cam3D != null)
		{
			ray = Cam3D.ScreenPointToRay(Input.mousePosition);

			if(Physics.Raycast(ray, out hit, 5000, layer3DObjects) && hit.collider.gameObject.layer == 15) 
			{           
				interactableObject = hit.collider.gameObject;
				// Object names must equal their row index in Data.aObj.
				interactableObjIndex = UnityBuiltins.parseInt(hit.collider.gameObject.name);
				
				return true;
			}
		}
		//	2D Raycast
		ray = Cam2D.ScreenPointToRay(Input.mousePosition);	
		
		if(Get2DObject(ray, layer))
		{
			cur2DObj = interactableObjIndex;
			
			return true;
		}
			
		else cur2DObj = -1;

		return false;
	}
	
	
	
	//=====================
	//	layer: 10: Overlayobjekte, 19: Floorobjekte
	//====================
	// found is true: found a scene element, found is false: found nothing
	public virtual bool Get2DObject(Ray myRay, int layer)
	{		
		// Peels objects off the 2D stack: each hit on the wanted layer is moved to layer 2 (Ignore
		// Raycast) and remembered, so the next raycast reaches whatever lies behind it. An object
		// is accepted when column 8 is not 3 and its pixel passes the alpha or mask test;
		// ResetIgnored returns every peeled object to the layer before the method returns.
		ignoredObjects = new UnityScript.Lang.Array();
		
		ResetIgnored(layer);

		while(!whileEND)
		{
			// The raycast has no layer mask, so the first collider on any other layer, or no hit
			// at all, ends the search with false.
			if(Physics.Raycast(ray, out hit, 1000) && hit.collider.gameObject.layer == layer)
			{	
				hit.collider.gameObject.layer = 2;
				ignoredObjects.Add(hit.collider.gameObject);

				// A hit object whose name is not a number throws, because names index Data.aObj.
				if(!Double.TryParse(hit.collider.gameObject.name, out isNumberCheck)) throw new Exception("Object " + hit.collider.gameObject.name + "hat keine Repräsentation im Spielscript: Name falsch? Layer falsch?");

                // Rows with column 8 equal to 3 are skipped, but stay peeled until the loop ends.
                if (UnityBuiltins.parseInt(Data.aObj[UnityBuiltins.parseInt(hit.collider.gameObject.name),8]) == 3) continue;

	            GetMaskColor();
				
				// Non-mask objects count when the pixel is not fully transparent, or when they are
				// tagged NO_ALPHA or NO_FEEDBACK_NO_ALPHA, which accept any pixel.
				if(hit.collider.gameObject.tag != "MASK") if((maskHitAlpha > 0) || (hit.collider.gameObject.tag == "NO_ALPHA") || (hit.collider.gameObject.tag =="NO_FEEDBACK_NO_ALPHA"))
				{
					whileEND = true;
					ResetIgnored(layer);
					interactableObject = hit.collider.gameObject;
					interactableObjIndex = UnityBuiltins.parseInt(hit.collider.gameObject.name);
                    return true;
				}
				// Mask objects count when the pixel is above whiteTreshhold in all three channels,
				// or, by the next test, when it differs from Color.magenta.
				if(hit.collider.gameObject.tag == "MASK" && !(maskHitColor.r <= whiteTreshhold) && !(maskHitColor.g <= whiteTreshhold) && !(maskHitColor.b <= whiteTreshhold))
				{
					whileEND = true;
					ResetIgnored(layer);
					interactableObject = hit.collider.gameObject;
					interactableObjIndex = UnityBuiltins.parseInt(hit.collider.gameObject.name);
					return true;
				}
				if(hit.collider.gameObject.tag == "MASK" && maskHitColor != Color.magenta)
				{
					whileEND = true;
					ResetIgnored(layer);
					interactableObject = hit.collider.gameObject;
					interactableObjIndex = UnityBuiltins.parseInt(hit.collider.gameObject.name);
					return true;
				}
			}
			else
			{
				ResetIgnored(layer);
				whileEND = true;
				return false;
			}
		}	
		throw new Exception("Fehler in 2D-Raycasting!");
			
	}
	#endregion


	#region =========RESETS==========
	//====================================================
	//	Alle Objekte auf das uebergebene Layer zuruecksetzten
	//====================================================
	public virtual void ResetIgnored(int layer)
	{		
		// Also rearms the Get2DObject loop. Every peeled object goes back to the given layer, so
		// all objects on the stack are expected to start on that layer.
		whileEND = false;
		
		for(int i = 0; i < ignoredObjects.length; i++) (ignoredObjects[i] as GameObject).gameObject.layer = layer;
	}
	
	//=====================================================
	//	Pixelwert auslesen an der aktuellen MausPos. vom 2D-Hit
	//=====================================================
	public virtual void GetMaskColor()
	{
		// Samples the hit object's main texture at the hit UV: UV (0.5, 0.25) on a 256x128 texture
		// gives pixel (128, 32), and fractions round up. The texture must be a readable Texture2D,
		// and textureCoord is only filled for MeshCollider hits.
		textureMap = hit.transform.GetComponent<Renderer>().material.mainTexture as Texture2D;
		pixelUV = hit.textureCoord;

		pixelUV.x *= textureMap.width;
		pixelUV.y *= textureMap.height;
		
		maskHitColor = textureMap.GetPixel(Mathf.CeilToInt(pixelUV.x), Mathf.CeilToInt(pixelUV.y));	

		maskHitAlpha = textureMap.GetPixel (Mathf.CeilToInt(pixelUV.x), Mathf.CeilToInt(pixelUV.y)).a;
	}
	#endregion
	
	#region GRAPHICS
	//=====================================================
	//	ToolTip einblenden
	//=====================================================
	public virtual void showTooltip()	
	{		
		// GUI text wins over scene text; a numeric source is looked up in Data.aText, and anything
		// else is shown as it is. With no source the last TooltipActive is shown, which
		// hideTooltip empties outside the inventory.
		if(TooltipGUI != String.Empty)
		{
			if(TooltipIndexActive != String.Empty || TooltipIndexActive != TooltipGUI)
			{
				TooltipIndexActive = TooltipGUI;
				
				int tempC;
				
				if(Int32.TryParse(TooltipGUI, out tempC)) tooltipText.GetComponent<GUIText>().text = TooltipActive = Data.aText[tempC];
					
				else tooltipText.GetComponent<GUIText>().text = TooltipActive = TooltipGUI;
			}
		}
		else if(TooltipScene != String.Empty)
		{
			if(TooltipIndexActive != String.Empty || TooltipIndexActive != TooltipScene)
			{
				TooltipIndexActive = TooltipScene;
				int tempD;
				if(Int32.TryParse(TooltipScene, out tempD)) tooltipText.GetComponent<GUIText>().text = TooltipActive = Data.aText[tempD];
					
				else tooltipText.GetComponent<GUIText>().text = TooltipActive = TooltipScene;
			}
		}
		else tooltipText.GetComponent<GUIText>().text = TooltipActive;
		
		
		// Top mode pins the text at the top centre (0.5, 1); otherwise the text and the three
		// background pieces follow the pointer.
		if(TooltipOnTop)
		{
			float normalisedMousePos_x = 0.5f;
			float normalisedMousePos_y = 1;
			
			Vector3 topPosition = tooltipText.transform.position;
			topPosition.x = normalisedMousePos_x;
			topPosition.y = normalisedMousePos_y;
			tooltipText.transform.position = topPosition;
			
			if(TooltipTopAlwaysVisible) tooltipPanel.SetActive(true);
		}
		else
		{
			Vector3 normalisedMousePos = Vector3.zero;
		
			normalisedMousePos.x = (Input.mousePosition.x/Screen.width);
			normalisedMousePos.y = (Input.mousePosition.y/Screen.height);
			
			// The middle piece is sized to the text's screen rect, and the end pieces are attached
			// to its sides.
			rect = tooltipText.GetComponent<GUIText>().GetScreenRect(); //Die Distanz der Tooltiptextures um den Text
			
			Rect middleInset = bgMiddleGuiTex.GetComponent<GUITexture>().pixelInset;
			middleInset.width = rect.width;
			middleInset.x = -rect.width / 2;
			middleInset.y = -rect.height;
			bgMiddleGuiTex.GetComponent<GUITexture>().pixelInset = middleInset;
			
			
			
			Rect leftInset = bgLeftGuiTex.GetComponent<GUITexture>().pixelInset;
			leftInset.x = -bgMiddleGuiTex.GetComponent<GUITexture>().pixelInset.width / 2 - leftInset.width;
			leftInset.y = -rect.height;
			bgLeftGuiTex.GetComponent<GUITexture>().pixelInset = leftInset;
			
			Rect rightInset = bgRightGuiTex.GetComponent<GUITexture>().pixelInset;
			rightInset.x = bgMiddleGuiTex.GetComponent<GUITexture>().pixelInset.width / 2;
			rightInset.y = -rect.height;
			bgRightGuiTex.GetComponent<GUITexture>().pixelInset = rightInset;
			
			middleInset = bgMiddleGuiTex.GetComponent<GUITexture>().pixelInset;
			middleInset.width = rect.width;
			bgMiddleGuiTex.GetComponent<GUITexture>().pixelInset = middleInset;
			
			
			// Keeps the box on screen: pointer x 50 with 200-pixel text and a 20-pixel end piece
			// needs 120 pixels, so x is clamped to 120 / Screen.width. The right edge is handled
			// the same way.
			if(Input.mousePosition.x - ((rect.width / 2) + bgLeftGuiTex.GetComponent<GUITexture>().pixelInset.width ) < 0)
			{
				posTT = ((rect.width / 2) + bgLeftGuiTex.GetComponent<GUITexture>().pixelInset.width )/Screen.width;
				
				tooltipText.transform.position = new Vector3(posTT, tooltipText.transform.position.y, tooltipText.transform.position.z);
				bgMiddleGuiTex.transform.position = new Vector3(posTT, bgMiddleGuiTex.transform.position.y, bgMiddleGuiTex.transform.position.z);
				bgLeftGuiTex.transform.position = new Vector3(posTT, bgLeftGuiTex.transform.position.y, bgLeftGuiTex.transform.position.z);
				bgRightGuiTex.transform.position = new Vector3(posTT, bgRightGuiTex.transform.position.y, bgRightGuiTex.transform.position.z);
			}
			else if(Input.mousePosition.x + ((rect.width / 2) + bgLeftGuiTex.GetComponent<GUITexture>().pixelInset.width ) > Screen.width)
			{
				posTT = (Screen.width-((rect.width / 2) + bgLeftGuiTex.GetComponent<GUITexture>().pixelInset.width ))/Screen.width;
				
				tooltipText.transform.position = new Vector3(posTT, tooltipText.transform.position.y, tooltipText.transform.position.z);
				bgMiddleGuiTex.transform.position = new Vector3(posTT, bgMiddleGuiTex.transform.position.y, bgMiddleGuiTex.transform.position.z);
				bgLeftGuiTex.transform.position = new Vector3(posTT, bgLeftGuiTex.transform.position.y, bgLeftGuiTex.transform.position.z);
				bgRightGuiTex.transform.position = new Vector3(posTT, bgRightGuiTex.transform.position.y, bgRightGuiTex.transform.position.z);
			}
			else
			{
				tooltipText.transform.position = new Vector3(normalisedMousePos.x, tooltipText.transform.position.y, tooltipText.transform.position.z);
				bgMiddleGuiTex.transform.position = new Vector3(normalisedMousePos.x, bgMiddleGuiTex.transform.position.y, bgMiddleGuiTex.transform.position.z);
				bgLeftGuiTex.transform.position = new Vector3(normalisedMousePos.x, bgLeftGuiTex.transform.position.y, bgLeftGuiTex.transform.position.z);
				bgRightGuiTex.transform.position = new Vector3(normalisedMousePos.x, bgRightGuiTex.transform.position.y, bgRightGuiTex.transform.position.z);
			}
			
			
			// When the pointer plus one and a half end-piece heights reaches the top, y is fixed
			// half a piece height below the top edge.
			if(Input.mousePosition.y + (bgLeftGuiTex.GetComponent<GUITexture>().pixelInset.height+bgLeftGuiTex.GetComponent<GUITexture>().pixelInset.height/2) >= Screen.height)
			{
				posTT = (Screen.height - bgLeftGuiTex.GetComponent<GUITexture>().pixelInset.height/2)/Screen.height;
				
				tooltipText.transform.position = new Vector3(tooltipText.transform.position.x, posTT, tooltipText.transform.position.z);
				bgMiddleGuiTex.transform.position = new Vector3(bgMiddleGuiTex.transform.position.x, posTT, bgMiddleGuiTex.transform.position.z);
				bgLeftGuiTex.transform.position = new Vector3(bgLeftGuiTex.transform.position.x, posTT, bgLeftGuiTex.transform.position.z);
				bgRightGuiTex.transform.position = new Vector3(bgRightGuiTex.transform.position.x, posTT, bgRightGuiTex.transform.position.z);
			}
			else
			{
				tooltipText.transform.position = new Vector3(tooltipText.transform.position.x, normalisedMousePos.y, tooltipText.transform.position.z);
				bgMiddleGuiTex.transform.position = new Vector3(bgMiddleGuiTex.transform.position.x, normalisedMousePos.y, bgMiddleGuiTex.transform.position.z);
				bgLeftGuiTex.transform.position = new Vector3(bgLeftGuiTex.transform.position.x, normalisedMousePos.y, bgLeftGuiTex.transform.position.z);
				bgRightGuiTex.transform.position = new Vector3(bgRightGuiTex.transform.position.x, normalisedMousePos.y, bgRightGuiTex.transform.position.z);
			}
			
			// The insets then get y 20, which lifts the background 20 pixels above its anchor.
			middleInset = bgMiddleGuiTex.GetComponent<GUITexture>().pixelInset;
			middleInset.y = 20;
			bgMiddleGuiTex.GetComponent<GUITexture>().pixelInset = middleInset;
			leftInset = bgLeftGuiTex.GetComponent<GUITexture>().pixelInset;
			leftInset.y = 20;
			bgLeftGuiTex.GetComponent<GUITexture>().pixelInset = leftInset;
			rightInset = bgRightGuiTex.GetComponent<GUITexture>().pixelInset;
			rightInset.y = 20;
			bgRightGuiTex.GetComponent<GUITexture>().pixelInset = rightInset;
		}
		
		
		// The sources are consumed here, so callers must set them again each frame for the tooltip
		// to stay.
		TooltipGUI = String.Empty;
		TooltipScene = String.Empty;
	}
	
	//=====================================================
	//	ToolTip ausblenden
	//======================================================
	public virtual void hideTooltip()
	{
		// Moves the background to y -30, off screen, and clears the text; the panel stays up only
		// in always-visible mode.
		bgMiddleGuiTex.transform.position = new Vector3(bgMiddleGuiTex.transform.position.x, -30, bgMiddleGuiTex.transform.position.z);
		bgLeftGuiTex.transform.position = new Vector3(bgLeftGuiTex.transform.position.x, -30, bgLeftGuiTex.transform.position.z);
		bgRightGuiTex.transform.position = new Vector3(bgRightGuiTex.transform.position.x, -30, bgRightGuiTex.transform.position.z);
		
		tooltipText.GetComponent<GUIText>().text = String.Empty;
		TooltipIndexActive = String.Empty;
		TooltipActive = String.Empty;
		
		if(!TooltipTopAlwaysVisible) tooltipPanel.SetActive(false);
	}
	
	//=====================================================
	//	2D Cursor Zeichnen
	//=====================================================
	public virtual void drawCursor()
	{
		// With touch buttons open, a visible cursor sits on the touched point with the same
		// medY/difY correction as the buttons; a hidden cursor goes to (-10, -10).
		if(TabletTouchControl && touchButtonsSet) 
		{
			if(cursorVisible)
			{
				GuiCursor.transform.position = new Vector3(touchScreenCoords.x, touchScreenCoords.y, 6);
				medY = 0.5f + touchCam.rect.y;
				difY = 1 - touchCam.rect.height;
				float newY = GuiCursor.transform.position.y + (medY - GuiCursor.transform.position.y) * difY;
				Vector3 newPos = GuiCursor.transform.position;
				newPos.y = newY;
				GuiCursor.transform.position = newPos;
			}
			else
			{
				GuiCursor.transform.position = new Vector3(-10, -10, 6);
			}
		}
		else if(cursorVisible)
		{
			GuiCursor.transform.position = new Vector3(Input.mousePosition.x/Screen.width, Input.mousePosition.y/Screen.height, 6);
		}
		else
		{
			GuiCursor.transform.position = new Vector3(-10, -10, 6);
		}
		
		// Mouse mode uses cursors[0] by default, replaced by the GUI state if set, otherwise by
		// the scene state. Touch mode always shows the touch point texture.
		if(!TabletTouchControl) 
		{
			GuiCursor.GetComponent<GUITexture>().texture = (Texture)textureLibrary.cursors[0];

			if(cursorStateGUI > -1)
			{
				GuiCursor.GetComponent<GUITexture>().texture = (Texture)textureLibrary.cursors[cursorStateGUI];
			}
			else if(cursorStateScene > -1)
			{
				GuiCursor.GetComponent<GUITexture>().texture = (Texture)textureLibrary.cursors[cursorStateScene];
			}

		}
		else GuiCursor.GetComponent<GUITexture>().texture = textureLibrary.touch_point;
	}
	
	//=====================================================
	//	Touch-Feedback Zeichnen
	//=====================================================
	public virtual void drawTouchFeedback()
	{
		
		// Animated states 1 to 3 follow the pointer each frame and store their world position.
		// State 4 keeps playing where setTouchButtons put it, and any other state stops and hides
		// the feedback at y -10.
		if(touchFeedbackState > 0 && touchFeedbackState != 4)
		{
			touchFeedbackObject.GetComponent<GUI_Texture_Animation>().setTouchFeedback(touchFeedbackState);
			
			Vector3 feedbackPosition = touchFeedbackObject.transform.position;
			feedbackPosition.x = Input.mousePosition.x/Screen.width;
			feedbackPosition.y = Input.mousePosition.y/Screen.height;
			touchFeedbackObject.transform.position = feedbackPosition;
			
			feedbackStayPosition = Cam2D.GetComponent<Camera>().ViewportToWorldPoint(touchFeedbackObject.transform.position);
		}
		else if(touchFeedbackState == 4) touchFeedbackObject.GetComponent<GUI_Texture_Animation>().playing = true;
		else
		{
			touchFeedbackObject.GetComponent<GUI_Texture_Animation>().playing = false;
			
			Vector3 hiddenPosition = touchFeedbackObject.transform.position;
			hiddenPosition.y = -10;
			touchFeedbackObject.transform.position = hiddenPosition;
		}
	}
	
	//=========================
	// Setze Cursor Status auf gegebenem Status
	//==========================
	public virtual void setCursor(int cursorState, bool sceneOverlay)
    {
        // Turns a cursor request (8 to 11) into a cursor index and a feedback state. Request 9
        // (scene hover) gives 3 when both use and look exist, 4 for use only, 6 for look only, 3
        // for column 10 of 1, else 0. It also sets feedback 1 unless the object is tagged
        // NO_FEEDBACK or NO_FEEDBACK_NO_ALPHA.
        if (touchFeedbackState != 4) touchFeedbackState = 0;
		
		if(cursorState == 9)
		{
			if(checkForInteraction(interactableObjIndex) && checkForLookAt(interactableObjIndex)) cursorState = 3;
			else if(checkForInteraction(interactableObjIndex)) cursorState = 4;
			else if(checkForLookAt(interactableObjIndex)) cursorState = 6;
			else if(UnityBuiltins.parseInt(Data.aObj[interactableObjIndex, 10]) == 1) cursorState = 3;
			else cursorState = 0;
			
			if(interactableObject.tag != "NO_FEEDBACK"&& interactableObject.tag != "NO_FEEDBACK_NO_ALPHA") touchFeedbackState = 1;
		}
		
		else if(cursorState == 11)
		{
			// Request 11 (inventory hover) gives 3 when look exists, else 4.
			if(!checkForLookAt(interactableObjIndex)) cursorState = 4;
			else cursorState = 3;
		}
		else if(cursorState == 10) 
		{
			// Request 10 (item carried): a valid combination gives 5 with feedback 2, hovering the
			// carried item itself gives 1 with feedback 1, and any other object gives 1 with
			// feedback 3.
			if(inInventory) indexOfKombination = Data.GetObjKombi(interactableObjIndex, Data.curIndexOnMouse, ObjTypes.InvKombination);
			else indexOfKombination = Data.GetObjKombi(interactableObjIndex, Data.curIndexOnMouse, ObjTypes.SceneKombination);
			
			if(indexOfKombination != -1 && checkForKombination(indexOfKombination, interactableObjIndex))
			{
				cursorState = 5;
				touchFeedbackState = 2;
			} 
			else if(interactableObjIndex == Data.curIndexOnMouse)
			{
				touchFeedbackState = 1;
				cursorState = 1;
			}
			else 
			{
				cursorState = 1;
				touchFeedbackState = 3;
			}
		}
		
		else if(cursorState == 8) cursorState = 8;
		else cursorState = 0;		
        
		// GUI requests fill cursorStateGUI, which drawCursor prefers over cursorStateScene;
		// request 8 stays 8, and any other request becomes 0.
		if(sceneOverlay) cursorStateGUI = cursorState;
		else cursorStateScene = cursorState;
	}
	#endregion

	#region WALKONMESH
	public virtual void WalkOnMesh()
	{
        // Clicks outside the safe frame never walk.
        if (!Convert.ToBoolean(Data.clickOutOfSafeFrame))
        {
            RaycastHit meshHit;

            if (newWalkMeshSolution)
            {
                var temp = new RaycastHit();
                meshHit = temp;

                // New walk mesh: a direct hit is flattened to y 0; otherwise the 2D fallback
                // supplies a point. If both fail the click throws, so every clickable ground point
                // must map onto the mesh.
                if (walkMesh.TryShot(Input.mousePosition, ref meshHit, false))
                {
                    Vector3 mousePosition3d = new Vector3(meshHit.point.x, 0, meshHit.point.z);
                    interpreter.PlaySound(walkButtonClickSound);
                    Player.GetComponent<PlayerMovement>().ActionBG(mousePosition3d);

                } else if (walkMesh.FindWalkMeshVia2D(Input.mousePosition, ref meshHit))
                {
                    interpreter.PlaySound(walkButtonClickSound);
                    Player.GetComponent<PlayerMovement>().ActionBG(meshHit.point);
                }
                else throw new Exception("Klick bei  " + Input.mousePosition + " führte nicht zum WalkMesh!");
            }
            else // Altes WalkMesh
            {
                // Old walk mesh: the Cam3D ray must hit an object with the same name as
                // WalkMeshPlane. camMove 2 blocks walking, and a miss hides the cursor.
                ray = Cam3D.ScreenPointToRay(Input.mousePosition);

                if (Physics.Raycast(ray, out meshHit, 100000) && meshHit.collider.gameObject.name == WalkMeshPlane.name)
                {
                    if (Player != null)
                    {
                        if (Data.camMove == 2) return;
                        else
                        {
                            interpreter.PlaySound(walkButtonClickSound);
                            Player.GetComponent<PlayerMovement>().ActionBG(meshHit.point);
                        }
                    }
                }
                else GuiCursor.SetActive(false);
            }
        }
	}
	
	
	#endregion

	#region SCROLL SCENE
	//Scrollt die Szene und verschiebt den GUILayer
	public virtual void ScrollIfNessasary()
	{
		// Scrolls in small steps while the player stands in a side margin. With scrollRegionWidth
		// 0.2, the player at viewport x 0.1 and a 768-pixel-high screen, about 0.1 * 1024 = 102
		// pixels are added while scrolledPixel is below scrollWidthLeft. The step is trimmed to
		// keep scrolledPixel within ±sceneScreenWidth*10/4, and then moves the 3D camera, held
		// feedback and scrollPanel.
		if(sceneIsScrollable)
		{
			Vector3 inGamePosition = Cam3D.WorldToViewportPoint(Player.transform.position);

			int scrollto;
			scrollto = 0;

			if(inGamePosition.x < scrollRegionWidth && scrollWidthLeft > scrolledPixel)
			{
				scrollto = UnityBuiltins.parseInt((scrollRegionWidth-inGamePosition.x)*(Screen.height*1.3333334f));
				
				scrolledPixel += scrollto;

				if(Mathf.Abs(scrolledPixel) > sceneScreenWidth*10/4) 
				{
					scrollto -= Mathf.Abs(scrolledPixel) - sceneScreenWidth*10/4;
					scrolledPixel = sceneScreenWidth*10/4;
				}
				
				Cam3D.GetComponent<ScrollCamera>().Scroll(scrollto);
				
				if(touchFeedbackState == 4) 
				{
					feedbackStayPosition += new Vector3(scrollto, 0, 0);
					touchFeedbackObject.transform.position = Cam2D.GetComponent<Camera>().WorldToViewportPoint(feedbackStayPosition);
				}
				
				// With the default limits of ±2560 the divisor is 5120, so 102 pixels at
				// scrollScale 1 move the panel by about 0.02.
				scrollPanel.transform.Translate(UnityBuiltins.parseFloat(scrollto*scrollScale)/(scrollWidthLeft-scrollWidthRight), 0 , 0);
			}
			
			// The right side mirrors this with a negative step, using Screen.width as the pixel
			// scale and scrollWidthRight as the limit.
			if(inGamePosition.x > 1-scrollRegionWidth && scrollWidthRight < scrolledPixel)
			{
				scrollto = UnityBuiltins.parseInt((inGamePosition.x-(1-scrollRegionWidth))*(Screen.width));
				
				scrolledPixel -= scrollto;
				
				if(Mathf.Abs(scrolledPixel) > sceneScreenWidth*10/4) 
				{
					scrollto -= Mathf.Abs(scrolledPixel) - sceneScreenWidth*10/4;
					scrolledPixel = -sceneScreenWidth*10/4;
				}
				
				Cam3D.GetComponent<ScrollCamera>().Scroll(-scrollto);
				
				if(touchFeedbackState == 4) 
				{
					feedbackStayPosition += new Vector3(-scrollto, 0, 0);
					touchFeedbackObject.transform.position = Cam2D.GetComponent<Camera>().WorldToViewportPoint(feedbackStayPosition);				
				}
				
				scrollPanel.transform.Translate(UnityBuiltins.parseFloat(-scrollto*scrollScale)/(scrollWidthLeft-scrollWidthRight), 0 , 0);
			}
			
		}
	}
	
	//Scrollt die Szene und verschiebt den GUILayer
	public virtual void ScrollJumpToPlayer()
	{
		// One-shot version: scrolls by the player's distance from the viewport centre times
		// sceneScreenWidth*10/4, e.g. about 512 pixels to the right for the player at x 0.7 with
		// width 1024, then clamps. A final step pulls scrolledPixel back to scrollWidthLeft if it
		// went past it.
		if(sceneIsScrollable)
		{
			Vector3 inGamePosition = Cam3D.WorldToViewportPoint(Player.transform.position);

			print("scrolled: "+scrolledPixel + "  - position: "+inGamePosition.x);

			int scrollto;
			scrollto = 0;

			if(inGamePosition.x > 0.5f)
			{
				print("Scroll Nach rechts");
				scrollto = (int)((inGamePosition.x-0.5f)*sceneScreenWidth*10/4);
				
				scrolledPixel -= scrollto;

				if(Mathf.Abs(scrolledPixel) > sceneScreenWidth*10/4) 
				{
					scrollto -= Mathf.Abs(scrolledPixel) - sceneScreenWidth*10/4;
					scrolledPixel = -sceneScreenWidth*10/4;
					print("Anschlag beim Scrollen");
				}

				Cam3D.GetComponent<ScrollCamera>().Scroll(-scrollto);



				scrollPanel.transform.Translate(UnityBuiltins.parseFloat(-scrollto*scrollScale)/(scrollWidthLeft-scrollWidthRight), 0 , 0);
			}
			else if (inGamePosition.x < 0.5f)
			{
				scrollto = (int)((0.5f - inGamePosition.x)*sceneScreenWidth*10/4);

				// The leftward jump is applied only when it would take scrolledPixel past
				// scrollWidthLeft; the block below then pulls it back to that limit.
				if(scrolledPixel + scrollto > scrollWidthLeft)
				{
				scrolledPixel += scrollto;

				if(Mathf.Abs(scrolledPixel) > sceneScreenWidth*10/4) 
				{
					scrollto += Mathf.Abs(scrolledPixel) - sceneScreenWidth*10/4;
					scrolledPixel = sceneScreenWidth*10/4;
				}

				Cam3D.GetComponent<ScrollCamera>().Scroll(scrollto);
				
				scrollPanel.transform.Translate(UnityBuiltins.parseFloat(scrollto*scrollScale)/(scrollWidthLeft-scrollWidthRight), 0 , 0);
				}
				
			}
			
			if(scrolledPixel > scrollWidthLeft) {
				scrollto = (scrolledPixel-scrollWidthLeft)*-1;

				scrolledPixel += scrollto;

				if(Mathf.Abs(scrolledPixel) > sceneScreenWidth*10/4) 
				{
					scrollto += Mathf.Abs(scrolledPixel) - sceneScreenWidth*10/4;
					scrolledPixel = sceneScreenWidth*10/4;
				}

				Cam3D.GetComponent<ScrollCamera>().Scroll(scrollto);

				scrollPanel.transform.Translate(UnityBuiltins.parseFloat(scrollto*scrollScale)/(scrollWidthLeft-scrollWidthRight), 0 , 0);
			}

			inGamePosition = Cam3D.WorldToViewportPoint(Player.transform.position);
			
			print("scrolled: "+scrolledPixel + "  - position: "+inGamePosition.x);
			
		}
	}
	
	//Scrollt die Szene und verschiebt den GUILayer
	public virtual void ScrollToPlayer()
	{
		if(sceneIsScrollable)
		{
			// Resets the camera, then sets scrolledPixel from the player's offset and scrolls by
			// it in one call: the player at x 0.25 with width 1024 gives 0.25 * 512 = 128, times
			// 10 = 1280, clamped to ±2560.
			scrolledPixel = 0;
			Cam3D.GetComponent<ScrollCamera>().Reset();
			
			Vector3 inGamePosition = Cam3D.WorldToViewportPoint(Player.transform.position);

	 		scrolledPixel = UnityBuiltins.parseInt((0.5f-inGamePosition.x)*sceneScreenWidth/2)*10;

			if(scrolledPixel > sceneScreenWidth*10/4) scrolledPixel = (sceneScreenWidth*10/4);
			else if(scrolledPixel < -sceneScreenWidth*10/4) scrolledPixel = (-sceneScreenWidth*10/4);
			Cam3D.GetComponent<ScrollCamera>().Scroll(scrolledPixel);
		}
	}
	#endregion
	
	#region MAIN FADE
	//Fade out
	public virtual void SceneFadeOut()
	{
		sceneFadePlane.GetComponent<SceneFadeScript>().show();
        GuiCursor.SetActive(false);
	}
	//Fade In
	public virtual void SceneFadeIn()  
	{
		sceneFadePlane.GetComponent<SceneFadeScript>().hide();
	}
	#endregion
	
	#region VIDEO FUNKTIONS	
	//PlayVideo
	public virtual void PlayVideo(string path)
	{
		// Starts playback through the scene object VideoManager and stops scene input until
		// StopVideo returns to play mode.
		videoIsPaused = false;
		GameObject.Find("VideoManager").GetComponent<VideoManager_v2>().PlayVideo(path);
		videoPlaying = true;
		
		playMode = false;
	}
	
	//Pause
	public virtual void PauseVideo()
	{
		// PauseResumeVideo toggles, so PauseVideo and continueVideo must alternate; the separate
		// video sound is paused and resumed alongside.
		videoPlaying = false;
		videoIsPaused = true;
		
		GameObject.Find("VideoManager").GetComponent<VideoManager_v2>().PauseResumeVideo();
		
		interpreter.videoSound.Pause();
	}
	//Continue
	public virtual void continueVideo()
	{
		videoIsPaused = false;
		videoPlaying = true;
		
		interpreter.videoSound.Play();
		
		GameObject.Find("VideoManager").GetComponent<VideoManager_v2>().PauseResumeVideo();
	}
	
	//PauseEnd
	public virtual void StopVideo() 
	{ 
		// In the menu a finished video leads back to the main menu scene; in the game it returns
		// to play mode. Both paths clear videoTimer and any video subtitles.
		if(Data.menu)
		{ 
			if(videoPlaying) 
			{
				GameObject.Find("VideoManager").GetComponent<VideoManager_v2>().EndVideo();
				videoPlaying = false;
			}
	
			interpreter.videoSound.Stop();
			
			GoToMainMenu();
			interpreter.videoTimer = -1;
			
		}
		else
		{
			if(videoPlaying) 
			{
				GameObject.Find("VideoManager").GetComponent<VideoManager_v2>().EndVideo();
				videoPlaying = false;
			}
			
			interpreter.videoSound.Stop();
			
			interpreter.videoTimer = -1;
		
			playMode = true;
		}
		if(Data.videoSubtitlesShowing) 
		{
			Data.subtitlesNames = String.Empty;
			Data.subtitlesTexts = String.Empty;
			Data.videoSubtitlesShowing = false;
		}
	} 
	
	#endregion

	#region DIALOG CONTROL

	public virtual void StartDialog(int index)
	{
		// An index of -1 enters dialog state without setting options; otherwise the options for
		// that index are shown and the inventory is emptied. The pause buttons are hidden in both
		// cases.
		if(index != -1)
		{
			dialogSystem.GetComponent<DialogSystem>().SetDialogOptions(index);
			inventory.ClearInv();
		}
		inDialogState = true;
		pauseButton.SetActive (false);
		playButton.SetActive (false);
	}
	
	public virtual void EndDialog()
	{
		// Removes the option buttons, clears the pointer object and leaves dialog state, which
		// lets Update process scene clicks again.
		dialogSystem.GetComponent<DialogSystem>().Hide();
		dialogSystem.GetComponent<DialogSystem>().DeleteButtons();
		
		interactableObject = null;
		interactableObjIndex = -1;
		
		inDialogState = false;		
	}
	
	public virtual void ResetDialog()
	{
		// Re-enters dialog state and rebuilds it through DialogSystem.ResetDialog.
		inDialogState = true;
		
		pauseButton.SetActive (false);
		playButton.SetActive (false);
	
		inventory.hideInventory();
		
		dialogSystem.GetComponent<DialogSystem>().ResetDialog();
		
	}
	

	#endregion
	
	#region MISCFUNCTIONS
	
	//=========================
	// Prueft ob Kombination standard 
	//==========================
	public virtual bool checkForKombination(int combinationIndex, int ObjIndex)
	{
		// A combination row qualifies when it has a column 13 action and an empty column 3.
		return Data.aObj[combinationIndex, 13] != String.Empty && Data.aObj[combinationIndex, 3] == String.Empty;
	}
	
	//=========================
	// Prueft ob interact ist
	//==========================
	public virtual bool checkForInteraction(int index)
	{
		// Use is possible when column 13 has an action or column 10 is 1, and column 8 is none of
		// 1, 3 or 4; e.g. column 13 set with column 8 = 2 gives true.
		return (Data.aObj[index, 13] != String.Empty || UnityBuiltins.parseInt(Data.aObj[index, 10]) == 1)
			&& !(UnityBuiltins.parseInt(Data.aObj[index, 8]) == 1 || UnityBuiltins.parseInt(Data.aObj[index, 8]) == 3)
			&& UnityBuiltins.parseInt(Data.aObj[index, 8]) != 4;
	}
	
	//=========================
	// Prueft ob look ist
	//==========================
	public virtual bool checkForLookAt(int index)
	{
		// Look needs a column 11 action and column 8 not equal to 4; column 8 of 2 or 3 also
		// blocks it, unless column 0 is 3.
		return Data.aObj[index, 11] != String.Empty
			&& (!(UnityBuiltins.parseInt(Data.aObj[index, 8]) == 2 || UnityBuiltins.parseInt(Data.aObj[index, 8]) == 3) || UnityBuiltins.parseInt(Data.aObj[index, 0]) == 3)
			&& UnityBuiltins.parseInt(Data.aObj[index, 8]) != 4;
	}
	
	//=========================
	// Prueft ob Tooltip ist
	//==========================
	public virtual bool checkForTooltip(int index)
	{
		// Only column 8 value 3 suppresses the tooltip; the same value also makes Get2DObject skip
		// the object.
		return UnityBuiltins.parseInt(Data.aObj[index, 8]) != 3;
	}
	
	//=========================
	// Prueft ob MouseKombination ist
	//==========================
	public virtual bool checkForOnMouseCombination(int index)
	{
		// Column 10 of 1 marks objects that become the carried item when used.
		return UnityBuiltins.parseInt(Data.aObj[index, 10]) == 1;
	}
	
	public virtual void GetSceneComponents(int sceneInd)
	{
		// Reads the scene's SceneInfos object, which must exist, and sets up cameras, shadows,
		// scrolling, walk mesh and the player for scene sceneInd.
		InterfaceCam = null;
		
		SceneInfos sInf = GameObject.Find("SceneInfos").GetComponent<SceneInfos>();
		
        // A SceneInfos shadow distance of 0 or less falls back to the value saved in Awake, and
        // startScrolledPixel -1 means the scene starts unscrolled.
        if(sInf.shadowDistance > 0)  shadowDistance = sInf.shadowDistance;
        else shadowDistance = defaultShadowDistance;

        if(sInf.startScrolledPixel != -1)  scrolledPixel = sInf.startScrolledPixel;
        else scrolledPixel = 0;

        if(Data.shadow) QualitySettings.shadowDistance = shadowDistance;
        if(Data.shadowManager) Data.shadowManager.Check();
        
        if(sInf.walkMeshCenter == null) walkMeshCenter          = null;
        else walkMeshCenter                                     = sInf.walkMeshCenter;

		walkSoundType = sInf.walkSoundType;
		
		sceneIsCloseUp = sInf.isCloseUp;
		
		sceneIsMenu = sInf.noInventar;

        noInterface = sInf.noInterface;
		
		walkSoundVolume = sInf.walkSoundVolume;
		
		Cam2D = sInf.Cam2D;		
		
		// Viewport (0, 0.125, 1, 0.833333) leaves a 12.5% band at the bottom and about 4.2% at the
		// top; medY and difY are derived from this rect.
		Cam2D.GetComponent<Camera>().rect = new Rect(0,0.125f,1,0.833333f);	//GUI_3D nur am 3d-Raum ausgerichtet
		
		CamVG = sInf.CamVG;
		
		GameObject tempGO = GameObject.Find("Interface_Camera");
		if(tempGO != null) InterfaceCam = tempGO.GetComponent<Camera>(); 
		else InterfaceCam = Cam2D;

		blackCam.transform.position = Cam2D.transform.position;
		
		leftBlackPlane = GameObject.Find("PlaneLeft");
		rightBlackPlane = GameObject.Find("PlaneRight");
		
		sceneIndex = sceneInd;	
			
		if(sInf.Cam3D != null) 
		{
			Cam3D = sInf.Cam3D;
			Cam3D.GetComponent<Camera>().rect = new Rect(0,0.125f,1,0.833333f);	//GUI_3D nur am 3d-Raum ausgerichtet
		}
		
		if(!sceneIsCloseUp)
		{
			// Close-up scenes get no player. Otherwise the prefab PlayerCharacters/<name> is
			// loaded from Resources at the origin and placed under the object named 3D.
			Player = (GameObject)Instantiate(Resources.Load("PlayerCharacters/"+PlayableCharacters[currentPlayerIndex]), new Vector3(0, 0, 0), new Quaternion(0, 0, 0, 0));		 
	        
			Player.name = PCNames[currentPlayerIndex];
			Player.transform.parent = GameObject.Find("3D").transform;
			
			Player.GetComponent<SetCharacterAnimations>().Idle();

			// A scene with a WalkMeshScript uses the new walk mesh path: the mesh gets Cam3D, the
			// step length and walkMeshLayer, and the NavMeshAgent baseOffset is set to 0.
			if(sInf.walkMesh != null)
			{
				newWalkMeshSolution = true;

				walkMesh = sInf.walkMesh;
				walkMesh.cam = Cam3D;

				walkMesh.stepLength = walkMeshSteps;
				
				Player.GetComponent<UnityEngine.AI.NavMeshAgent>().baseOffset = 0;

                walkMesh.layers = walkMeshLayer;
				
			}
			else
			{ 
				newWalkMeshSolution = false;

				print("Szene hat kein WalkMeshScript zugewiesen");
			}

			sceneScreenWidth = sInf.sceneScreenWidth;
			
			sceneIsScrollable = sInf.scrollableScreen;
			
			WalkMeshPlane = sInf.WalkMeshPlane;
		
			audioSource.transform.position = Cam3D.transform.position;

			// By default the scroll limits are symmetric at ±sceneScreenWidth*10/4, e.g. ±2560 for
			// 1024; SceneInfos can force its own limits.
			if(!sInf.forceSeperateSides)
			{
				scrollWidthLeft = sceneScreenWidth*10/4;
				scrollWidthRight = -sceneScreenWidth*10/4;
			}
			else
			{
				scrollWidthLeft = sInf.scrollWidthLeft;
				scrollWidthRight = sInf.scrollWidthRight;
			}
			
			if(sInf.DefaultWayPoint) defaultWayPoint = sInf.DefaultWayPoint;
		}		
		else 
		{
			audioSource.transform.position = Cam2D.transform.position;
			sceneIsScrollable = false;
		}
		
		// Scenes with an inventory start with the load/save panel and the inventory hidden.
		if(!sInf.noInventar) 
		{
			GameObject.Find("PanelInGameLoadSave").GetComponent<MenuLoadSavePanel>().Hide();
			
			inventory.hideInventory();
		}
	}
	
	public virtual void SetPlayer(string index)
	{
		// Swaps the character: the new prefab takes the old one's position and rotation, the old
		// one is destroyed, and Loading searches the global objects again before Player is
		// replaced. Destroy takes effect at the end of the frame, so the old object still exists
		// during that search.
		currentPlayerIndex = UnityBuiltins.parseInt(index);
		
		GameObject NewPlayer = (GameObject)Instantiate(Resources.Load("PlayerCharacters/"+PlayableCharacters[UnityBuiltins.parseInt(index)]), Player.transform.position, Player.transform.rotation);
		
		NewPlayer.name = PCNames[currentPlayerIndex];
		
		NewPlayer.transform.parent = GameObject.Find("3D").transform;
		NewPlayer.transform.position = Player.transform.position;
		
		Destroy(Player);
		
		((Loading)GameObject.Find("Loading").GetComponent("Loading")).SearchForGlobalObjects();
		
		Player = 	NewPlayer;
		
	} 
	

	
	public virtual void SetPlayerPosition(string wayPointIndex)
	{
		SetPlayerPosition(wayPointIndex,false);
	}
	
	public virtual void SetPlayerPosition(string wayPointIndex, bool rotate)
	{
		// Places the player on waypoint 'p' + index, stops any current action and optionally takes
		// the waypoint's rotation. A missing waypoint moves the player to defaultWayPoint and then
		// throws.
		GameObject wayPoint = GameObject.Find("p" + wayPointIndex);
		
		if(wayPoint != null)
		{
			Player.transform.position = wayPoint.transform.position;
			Player.gameObject.GetComponent<PlayerMovement>().StopAction();
			
			if(rotate)
			{
				Player.transform.rotation = wayPoint.transform.rotation;
			}
		}
		else
		{
			Player.transform.position = defaultWayPoint.transform.position;
			Player.gameObject.GetComponent<PlayerMovement>().StopAction();
			
			throw new Exception("Wegpunkt ' p" + wayPointIndex + " ' nicht vorhanden!");
		}
	}

	public virtual void SetPlayerPosition2(float posX, float posZ, float rotY)
	{
		// Sets x and z on the ground plane y 0 together with the y rotation; nothing happens
		// without a player.
		Vector3 newPos = Vector3.zero;
		
		newPos.x = posX;
		newPos.y = 0;
		newPos.z = posZ;

		if(Player != null) 
		{
			Player.transform.position = newPos;
			
			float tempFloat = rotY;
			
			Vector3 eulerAngleVariable = Player.transform.eulerAngles;
			eulerAngleVariable.y = tempFloat;
			Player.transform.eulerAngles = eulerAngleVariable;
			
			Player.gameObject.GetComponent<PlayerMovement>().StopAction();
		}
	}

	public virtual string GetPlayerPosition2()
	{
	
		// Format ',x,z,rotY,!!', e.g. ',1.5,2,90,!!', or empty without a player; the numbers
		// follow the current culture's float formatting.
		if(Player != null) return "," + Player.transform.position.x + "," + Player.transform.position.z + "," + Player.transform.eulerAngles.y + ",!!" ;
		else return String.Empty;
	}

	public virtual void TestPlayer(string index)
	{	
		// Changes only the index and refreshes the inventory, without swapping the character
		// model.
		currentPlayerIndex = UnityBuiltins.parseInt(index);
		inventory.SetInv();
	}
	
	/// <summary>
	/// Copies the active player's local position and rotation into its holder transform and records
	/// the current scene index for that character.
	/// </summary>
	public virtual void SavePlayerInfos()
	{
		
		(PlayerPositions[currentPlayerIndex] as Transform).localPosition = new Vector3(Player.transform.localPosition.x, Player.transform.localPosition.y, Player.transform.localPosition.z);
		(PlayerPositions[currentPlayerIndex] as Transform).localEulerAngles = new Vector3(Player.transform.localEulerAngles.x, Player.transform.localEulerAngles.y, Player.transform.localEulerAngles.z);

		
		PlayerScenes[currentPlayerIndex] = Data.currentSceneIndex;	
	}
	
	public virtual void LoadCharacters(string data)
	{
		// Rebuilds the holders from a save string of records separated by '#', each
		// 'scene,px,py,pz,rx,ry,rz': '3,1.5,0,2,0,90,0' puts character 0 in scene 3 at (1.5, 0,
		// 2), turned 90 degrees. All old PlayerTransform objects are destroyed first, and the
		// record count must not exceed PlayableCharacters.Length.
		GameObject go;
		
		foreach(GameObject s in GameObject.FindGameObjectsWithTag("PlayerTransform")) Destroy(s);
		
		string[] spearatedData = data.Split('#');
		
		for(int i = 0; i < spearatedData.Length; i++)
		{
			string[] separated2 = spearatedData[i].Split(',');
			
			PlayerScenes[i] = UnityBuiltins.parseInt(separated2[0]);
			
			go = new GameObject();
			go.tag = "PlayerTransform";
			go.AddComponent(typeof(NoDestroy));
			
			PlayerPositions[i] = go.transform;
			
			float pX = UnityBuiltins.parseFloat(separated2[1]);
			float pY = UnityBuiltins.parseFloat(separated2[2]);
			float pZ = UnityBuiltins.parseFloat(separated2[3]);
			float rX = UnityBuiltins.parseFloat(separated2[4]);
			float rY = UnityBuiltins.parseFloat(separated2[5]);
			float rZ = UnityBuiltins.parseFloat(separated2[6]);
			
			PlayerPositions[i].localPosition = new Vector3(pX,pY,pZ);
			
			PlayerPositions[i].localEulerAngles = new Vector3(rX,rY,rZ);
		}
	}
	
	public virtual void LoadCharacters()
	{
		// Fresh-game version: one holder per character at the origin with scene 0, each with a
		// NoDestroy component.
		GameObject go;
		
		foreach(GameObject s in GameObject.FindGameObjectsWithTag("PlayerTransform")) Destroy(s);
		
		for(int i = 0; i < PlayableCharacters.Length; i++)
		{
			PlayerScenes[i] = 0;
			
			go = new GameObject();
			go.tag = "PlayerTransform";
			go.AddComponent(typeof(NoDestroy));
			
			PlayerPositions[i] = go.transform;
			
			PlayerPositions[i].localPosition = new Vector3(0,0,0);
			PlayerPositions[i].localEulerAngles = new Vector3(0,0,0);
		}
	}

	public virtual void LoadOptions()
	{
		interpreter.loadSoundOptions();
	}
	//Alle Spielertypen werden verwendet ohne sie selektieren zu muessen
	public virtual void ResetWalkMeshes() 
	{
		// Mask 1 allows only navmesh area 0.
		Player.GetComponent<UnityEngine.AI.NavMeshAgent>().walkableMask = 1;
	}

	public virtual void GoToMainMenu()
	{
		// Timers are cleared and switched off before the menu scene loads.
		Data.timerName.Clear();
        Data.timer.Clear();

		Data.timersActive = false;

        interpreter.LoadScene(Data.menuScene.ToString());
	}

	public virtual void ActivateTimeout()
	{
		// Restores the system sleep timeout only when Data.activateSleep is set; DeactivateTimeout
		// keeps the screen on.
		if(Data.activateSleep) Screen.sleepTimeout = SleepTimeout.SystemSetting;
	}

	public virtual void DeactivateTimeout()
	{
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
	}

	public virtual void InterfaceShow(bool val)
	{
		print("InterfaceShow");
	}

    /// <summary>
    /// Uses scaled time, so it does not advance while Time.timeScale is 0.
    /// </summary>
    public virtual IEnumerator WaitSomeTime(int timeToWait) {
        yield return new WaitForSeconds(timeToWait);
    }
	
	/// <summary>
	/// Uses real time, so it keeps counting while Pause has set Time.timeScale to 0.
	/// </summary>
	public virtual IEnumerator WaitSomeSystemTime(float timeToWait) {
        float start = Time.realtimeSinceStartup;
        while (Time.realtimeSinceStartup < start + timeToWait) yield return null;
    }

	public virtual void LoadFromSlot(int index)
	{
			// Restores a save slot. The string in Data.aSaveGames is split by '|' into level
			// (field 0), player index (4), switch button (5), diary (6), character holders (7),
			// inventory (8 and 9) and object states (10); fields 1 to 3 are not read here. Timers
			// are rebuilt, music stops, and the level loads last.
			Data.timerName.Clear();
	        Data.timer.Clear();
			
			Data.timersActive = false;

			string[] savegame = (Data.aSaveGames[index] as String).Split('|');

			string savedLevel = savegame[0];

			// neuObj refers to the same array as Data.aObj, so the writes below change the live
			// object table.
			string[,] neuObj = Data.aObj;

			currentPlayerIndex   	= UnityBuiltins.parseInt(savegame[4]);
			
			Data.activeSwitchButton = UnityBuiltins.parseInt(savegame[5]);
			
			this.Diary.GetComponent<MenuDiaryPanel>().Load(savegame[6]);
			
			LoadCharacters(savegame[7]);
			
			Debug.Log(savegame[7]);
			
			Data.setPlayerPosition 	= true;
			
			GameObject.Find("PanelInventory").GetComponent<Inventory>().Load(savegame[8], savegame[9]);

			// Object states are entries separated by '§', each 'c3:c8:c9:c10' written into those
			// columns of row w; e.g. 'x:0:1:0' sets column 3 to 'x' and column 9 to '1'.
			string[] invState = savegame[10].Split('§');

			// neuObj.Length counts every cell of the two-dimensional array, not its rows.
			for (int w=0; w < invState.Length; w++) if (w < neuObj.Length)
			    {
			        string[] split = (invState[w] as String).Split(':');
			        neuObj[w, 3] = split[0] as String;
			        neuObj[w, 8] = split[1] as String;
			        neuObj[w, 9] = split[2] as String;
			        neuObj[w, 10] = split[3] as String;
			    }

			string indexStr = savedLevel.ToString();
		
			// Row Data.timersArray, column 3, holds 'false' or pairs 'name$seconds$name$seconds':
			// '12$30$15$5' gives timer 12 at 30 s and timer 15 at 5 s, and an odd leftover entry
			// is ignored.
			if(neuObj[Data.timersArray, 3] != "false")
			{
				
				string[] tempArrary = neuObj[Data.timersArray, 3].Split('$');
				
				Data.timersActive = true;
				
				for(int i = 0; i < tempArrary.Length/2; i++) 
				{
					Data.timerName.Push(tempArrary[2*i]);
					Data.timer.Push(tempArrary[2*i+1]);
				}
            }
	    
			

            interpreter.StopMusic();
            interpreter.LoadScene(indexStr, true);
		
	}

	public virtual void checkTimers()
	{
		// Timers are strings in Data.timer, with their names in Data.timerName at the same
		// positions; with none left, the timers switch off.
		if(Data.timer.length == 0) Data.timersActive = false;
		
		// Timers only run when nothing else is busy: not in the inventory, and no interpreter
		// timer, cutscene or player animation.
		if(!inInventory) if(interpreter.timer1 <= 0) if(interpreter.timer3 <= 0) if(interpreter.timer2 <= 0) if(!interpreter.cutscene) if(!interpreter.playerAnimation)
		for(int i = 0; i < Data.timer.length; i++)
		{
			// Negative values stay frozen and never fire. A timer that reaches 0 is removed from
			// both lists before its action runs, e.g. '0.01' fires in a frame lasting 0.02 s.
			if(UnityBuiltins.parseFloat(Data.timer[i] as String) >= 0)
			{
				float tempTime = UnityBuiltins.parseFloat(Data.timer[i] as String);
				
				tempTime -= Time.deltaTime;
				
				Data.timer[i] = tempTime.ToString();
				
				
				
				if(UnityBuiltins.parseFloat(Data.timer[i] as String) <= 0) 
				{
					String tempName = Data.timerName[i] as String;
					
					//Delete Timer
					Data.timer.RemoveAt(i);
					Data.timerName.RemoveAt(i);
					runTimerFunction(tempName);
				}
			}
		}
	}

	public virtual void runTimerFunction(string index)
	{
		// The timer name is an object row index, and that row's column 13 action runs.
		interpreter.SetAction(UnityBuiltins.parseInt(index), 13);
	}

	public virtual void LoadAutoSave()
	{
			// Same parsing as LoadFromSlot, reading Data.autoSave instead of a slot.
			Data.timerName.Clear();
	        Data.timer.Clear();
			
			Data.timersActive = false;

			string[] savegame = Data.autoSave.Split('|');
			
			string savedLevel = savegame[0];

			string[,] neuObj = Data.aObj;

			currentPlayerIndex   	= UnityBuiltins.parseInt(savegame[4]);
			Data.activeSwitchButton = UnityBuiltins.parseInt(savegame[5]);
			
			this.Diary.GetComponent<MenuDiaryPanel>().Load(savegame[6]);
			
			LoadCharacters(savegame[7]);
			
			Debug.Log(savegame[7]);
			
			Data.setPlayerPosition 	= true;
			
			GameObject.Find("PanelInventory").GetComponent<Inventory>().Load(savegame[8], savegame[9]);

			string[] invState = savegame[10].Split('§');

			for (int w=0; w < invState.Length; w++) if (w < neuObj.Length)
			    {
			        string[] split = (invState[w] as String).Split(':');
			        neuObj[w, 3] = split[0] as String;
			        neuObj[w, 8] = split[1] as String;
			        neuObj[w, 9] = split[2] as String;
			        neuObj[w, 10] = split[3] as String;
			    }

			string indexStr = savedLevel.ToString();
		
			if(neuObj[Data.timersArray, 3] != "false")
			{
				
				string[] tempArrary = neuObj[Data.timersArray, 3].Split('$');
				
				Data.timersActive = true;
				
				for(int i = 0; i < tempArrary.Length/2; i++) 
				{
					Data.timerName.Push(tempArrary[2*i]);
					Data.timer.Push(tempArrary[2*i+1]);
				}
            }
	        interpreter.StopMusic();
            interpreter.LoadScene(indexStr, true);

            Debug.Log("AutoSave geladen");
	}

	public virtual void OnApplicationPause()
	{
        // When Unity calls this, an autosave is written only during normal play (no menu, input
        // not blocked, no video, not leaving for the menu), and a running video is paused.
        if(!Data.menu && !blockInput && !videoPlaying && !Data.wantsToMenu) 
        {
            print("AutoSave");
 		    Data.SaveAutoSave();
        }

        if (videoPlaying)
        {
            PauseVideo();
        }
	}

	public virtual void HideInterface()
	{
        // Stage01 hide plus highlights; the Stage02 and Full variants below follow the same
        // pattern.
        CData.interfaceManager.Hide(InterfaceManager.HideStage.Stage01);

		if(Data.highlightManager) Data.highlightManager.HideHighlights();
		
		print("HideInterface");
		
	}
	
	public virtual void HideInterfaceStage02()
	{
        CData.interfaceManager.Hide(InterfaceManager.HideStage.Stage02);
		if(Data.highlightManager) Data.highlightManager.HideHighlights();
		
		print("HideInterfaceStage02");
		
	}

	public virtual void HideInterfaceFull()
	{
        CData.interfaceManager.Hide(InterfaceManager.HideStage.Full);
		Data.highlightManager.HideHighlights();
		
		print("HideInterfaceFull");
		
	}

	public virtual void ShowInterface()
	{
        // Scenes flagged noInterface get HideInterface instead.
        if(!noInterface)
        {
            CData.interfaceManager.Show();

			interfacePanel.SetActive(true);
			interfaceSidePlanes.gameObject.SetActive(true);
        }
        else HideInterface();
		
		print("ShowInterface");
	}
	
	public virtual void BlockPlayerInput(bool block)
	{
		// Blocking resets the feedback, calls Hide on a large inventory whose state is false (or
		// hides the small inventory), hides the interface at Stage01 and shows the pause button
		// outside the inventory.
		if(block)
		{
			print("BlockInput Aktive");
            touchFeedbackState = 0;
            
            blockInput = true;

            if(inventory.largeInventory != null)
            {
                if(!inventory.largeInventory.state) inventory.largeInventory.Hide(true, false);
            }
            else inventory.hideInventory();

            CData.interfaceManager.Hide(InterfaceManager.HideStage.Stage01, false);

            if(!inInventory) pauseButton.SetActive(true);
            playButton.SetActive(false);
		}
		else
		{
			// Unblocking shows the interface, clears every tooltip source, refreshes the inventory
			// and hides both pause buttons.
			ShowInterface();
			hideTooltip();
			
			TooltipActive = String.Empty;
        	TooltipGUI = String.Empty;
        	TooltipScene = String.Empty;
			
			print("BlockInput InAktive");
			
			blockInput = false;
			
			
			inventory.SetInv();
			
			pauseButton.SetActive (false);
			playButton.SetActive (false);
		}
	}
	
	//AppRater
	public virtual void RatingRequest()
	{
		// Android only: blocks input and shows a native alert with three buttons, using the German
		// texts when the content path is 'ge'; RatingAnswer receives the pressed button's index as
		// a string.
		if(Application.platform == RuntimePlatform.Android)
		{
			BlockPlayerInput(true); 
			
			string[] answers = new string[0];
			
			string title = String.Empty;
			string description = String.Empty;
			
			string Language = LocalizationManager.locaManager.GetContentPath("text");
			
			if(Language == "ge") 
			{
				title = "Bewerten sie uns!";
				description = "Bitte bewerten sie Geheimakte Sam Peters im App Store";
				answers = new string[] {"Bewerten", "Später", "Nein, Danke." };
			} else{
				answers = new string[] {"Rate", "Remind me later.", "No, thanks." };
				title = "Rate us!";
				description = "Please rate Secret Files Sam Peters in the App Store";
			}
			
			NativeFunctionsManager.ShowAlert(title, description, RatingAnswer, answers);
			
			Debug.Log("Hier könnte ihr Rating stehen: " + title + " " + description + " " + answers[0]);
		}
		else Debug.Log("Hier könnte ihr Rating stehen");
	}
	
	public virtual void RatingAnswer(string data)
	{
		string buttonPressed = data;
		
		// '0' rates: stop asking, save the properties and open the store page for appID. '1' only
		// unblocks input, and '2' stops asking and saves. Any other string leaves input blocked.
		switch(buttonPressed)
		{
			case "0":
			Data.askRating = false;
			BlockPlayerInput(false);
			Data.SaveGameProperties();
			
			NativeFunctionsManager.OpenShopShowApp(appID);
			
			break;
			
			case "1":
			BlockPlayerInput(false);
			break;
			
			case "2":
			Data.askRating = false;
			BlockPlayerInput(false);
			Data.SaveGameProperties();
			break;
		}
	}
	
	public virtual void LoadFromiCloud(MenuLoadSavePanel menu)
	{
		// Reloads the data and refreshes the menu's save list.
		Data.Load();
		menu.GetSaveGames();
	}
	#endregion
}
