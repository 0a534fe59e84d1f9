using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

/// <summary>
/// Plays the engine's part for the game's scripts: it sets up the screen and the save folder,
/// registers the scenes, starts the first one, ticks frames and turns typed lines into input.
/// </summary>
public class GameHost
{
	public readonly string SaveFolder;

	public GameHost(string saveFolder)
	{
		SaveFolder = Path.GetFullPath(saveFolder);
	}

	/// <summary>A fresh engine with the game's scenes, started at the first scene.</summary>
	public void Start()
	{
		PlayerLoop.Reset();
		UnityEngine.Random.InitState(1);
		Screen.width = 1024;
		Screen.height = 768;
		Application.persistentDataPath = SaveFolder;
		Directory.CreateDirectory(SaveFolder);
		Resources.Folder = Path.Combine(AppContext.BaseDirectory, "Resources");
		Resources.Provider = Scenes.Provide;
		Scenes.Register();
		PlayerLoop.LoadScene("Loading");
		Frames(1);
	}

	public void Frames(int count)
	{
		for (int i = 0; i < count && !PlayerLoop.QuitRequested; i++) PlayerLoop.Tick();
	}

	public void Wait(float seconds) { Frames(Math.Max(1, (int)Math.Ceiling(seconds / PlayerLoop.FrameTime))); }

	/// <summary>Where an object is on the screen: the middle of a GUI element, else its position seen by the camera that shows its layer.</summary>
	public static Vector3 ScreenPointOf(GameObject go)
	{
		GUIElement gui = go.GetComponent<GUIElement>();
		if (gui != null) { Rect r = gui.GetScreenRect(); return new Vector3(r.x + r.width / 2, r.y + r.height / 2, 0); }
		Camera cam = Camera.allCameras.Where(c => (c.cullingMask & (1 << go.layer)) != 0).OrderByDescending(c => c.depth).FirstOrDefault();
		if (cam == null) throw new InvalidOperationException("No camera shows " + go.name);
		Vector3 p = cam.WorldToScreenPoint(go.transform.position);
		return new Vector3(p.x, p.y, 0);
	}

	/// <summary>
	/// An active object by its name, or by the screenplay name of a row: Loading renames table
	/// objects to their row, and inventory and dialog icons are named "!" and the row.
	/// </summary>
	public static GameObject Named(string name)
	{
		GameObject go = GameObject.Find(name);
		for (int row = 0; go == null && Data.aObj != null && row < Data.aObj.GetLength(0); row++)
			if (Data.aObj[row, 1] == name) go = GameObject.Find(row.ToString()) ?? GameObject.Find("!" + row);
		if (go == null) throw new ArgumentException("There is no active object named " + name);
		return go;
	}

	public void Point(Vector3 screen) { Input.mousePosition = screen; }

	public void Click(Vector3 screen, int button)
	{
		Point(screen);
		Frames(1);
		Input.SetMouseButton(button, true);
		Frames(1);
		Input.SetMouseButton(button, false);
		Frames(1);
	}

	/// <summary>Presses the left button at one point, holds it a second, moves to the other in ten frames and lets go there.</summary>
	public void Drag(Vector3 from, Vector3 to)
	{
		Point(from);
		Frames(1);
		Input.SetMouseButton(0, true);
		// held a second before it moves, long enough to pick an inventory item up
		Wait(1);
		for (int i = 1; i <= 10; i++)
		{
			Point(Vector3.Lerp(from, to, i / 10f));
			Frames(1);
		}
		Input.SetMouseButton(0, false);
		Frames(1);
	}

	public void Key(KeyCode key)
	{
		Input.SetKey(key, true);
		Frames(1);
		Input.SetKey(key, false);
		Frames(1);
	}

	/// <summary>A tap; the pointer follows the finger, as the engine's mouse emulation on a touch screen does.</summary>
	public void Touch(Vector3 screen)
	{
		Point(screen);
		Input.SetTouches(new UnityEngine.Touch { position = screen, phase = TouchPhase.Began });
		Frames(1);
		Input.SetTouches(new UnityEngine.Touch { position = screen, phase = TouchPhase.Ended });
		Frames(1);
		Input.SetTouches();
		Frames(1);
	}

	/// <summary>The player leaves the program without quitting it (the input ends): as the engine does when the application is paused, the active scripts get OnApplicationPause(true).</summary>
	public void Leave()
	{
		foreach (GameObject go in PlayerLoop.SceneObjects.Where(o => o.activeInHierarchy).ToList()) go.SendMessage("OnApplicationPause", true);
	}

	/// <summary>Runs one typed line; answers false for a line it does not know.</summary>
	public bool Command(string line)
	{
		string[] words = line.Trim().Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0 || words[0].StartsWith("#")) return true;
		string arg = words.Length > 1 ? words[1].Trim() : "";
		switch (words[0])
		{
			case "click": Click(ScreenPointOf(Named(arg)), 0); return true;
			case "rclick": Click(ScreenPointOf(Named(arg)), 1); return true;
			case "clickat": Click(ParsePoint(arg), 0); return true;
			case "drag": string[] ab = arg.Split(' '); Drag(ScreenPointOf(Named(ab[0])), ScreenPointOf(Named(ab[ab.Length - 1]))); return true;
			case "hover": Point(ScreenPointOf(Named(arg))); Frames(2); return true;
			case "touch": Touch(ScreenPointOf(Named(arg))); return true;
			case "key": Key((KeyCode)Enum.Parse(typeof(KeyCode), arg, true)); return true;
			case "wait": Wait(float.Parse(arg, CultureInfo.InvariantCulture)); return true;
			case "frames": Frames(int.Parse(arg, CultureInfo.InvariantCulture)); return true;
			case "state": Console.WriteLine(State()); return true;
			case "inventory": Scenes.InventoryStyle(arg); Frames(1); return true;
			case "answer":
				if (NativeFunctionsManager.OpenAlert == null) throw new ArgumentException("There is no open alert");
				NativeFunctionsManager.Answer(int.Parse(arg, CultureInfo.InvariantCulture)); Frames(1); return true;
			case "platform": Application.platform = (RuntimePlatform)Enum.Parse(typeof(RuntimePlatform), arg, true); return true;
			default: return false;
		}
	}

	/// <summary>What the player would see: the room, the buttons on the screen, the room's objects, the texts, the inventory and the open panels.</summary>
	public static string State()
	{
		var lines = new System.Collections.Generic.List<string> { "scene: " + Application.loadedLevelName + (Data.menu ? " (menu)" : "") };
		var shown = PlayerLoop.SceneObjects.Where(o => o.activeInHierarchy && o.layer != 2 && OnScreen(o)).ToList();
		lines.Add("buttons: " + string.Join(", ", shown.Where(o => o.GetComponent<GUI_Button_Feedback>() != null || o.GetComponents(typeof(MonoBehaviour)).Any(c => c.GetType().GetMethod("OnMouseUp") != null)).Select(o => RowName(o.name))));
		var objects = Data.aSceneObj.Cast<GameObject>().Where(o => o && o != Data.MGS.Player).ToList();
		if (objects.Count > 0) lines.Add("objects: " + string.Join(", ", objects.Select(o => RowName(o.name) + (o.GetComponent<Renderer>().enabled ? "" : " (hidden)") + (o.GetComponent<Collider>().enabled ? "" : " (not clickable)"))));
		MainGameScript mgs = Data.MGS;
		if (mgs != null && mgs.Player)
		{
			Vector3 p = mgs.Player.transform.position;
			var near = PlayerLoop.SceneObjects.Where(o => o.activeInHierarchy && o.name.StartsWith("p") && !o.GetComponents(typeof(Component)).Skip(1).Any()).OrderBy(o => Vector3.Distance(o.transform.position, p)).FirstOrDefault();
			lines.Add(string.Format(CultureInfo.InvariantCulture, "player: {0} at ({1:0.##}, {2:0.##}){3}", RowName(mgs.Player.name), p.x, p.z, near != null && Vector3.Distance(near.transform.position, p) < 0.5f ? " at " + near.name : ""));
		}
		AudioSource steps = mgs != null && mgs.Player ? mgs.Player.GetComponent<WalkSoundPlayer>()?.GetComponent<AudioSource>() : null;
		if (steps != null && steps.isPlaying) lines.Add("footsteps: " + steps.clip.name);
		if (mgs != null && OnScreen(mgs.mainText)) lines.Add("text: " + mgs.mainText.GetComponent<GUIText>().text + (OnScreen(mgs.nameText) ? "  (" + mgs.nameText.GetComponent<GUIText>().text + ")" : ""));
		if (mgs != null && OnScreen(mgs.tooltipText) && mgs.tooltipText.GetComponent<GUIText>().text != "") lines.Add("tooltip: " + mgs.tooltipText.GetComponent<GUIText>().text);
		if (mgs != null && mgs.GuiCursor != null && mgs.GuiCursor.activeInHierarchy) lines.Add("cursor: " + mgs.GuiCursor.GetComponent<GUITexture>().texture.name);
		if (Data.curIndexOnMouse != -1) lines.Add("holding: " + RowName(Data.curIndexOnMouse.ToString()));
		GameObject bar = GameObject.Find("PanelInventory");
		LargeInventory large = bar != null ? bar.GetComponent<Inventory>().largeInventory : null;
		if (bar != null) lines.Add("inventory: " + string.Join(", ", (large ? large.panel.transform : bar.transform).Cast<Transform>().Where(t => t.name.StartsWith("!") && t.name != "!slot").Select(t => RowName(t.name.Substring(1)))));
		NativeVideoPlayer video = GameObject.Find("VideoManager")?.GetComponent<NativeVideoPlayer>();
		if (video != null && video.video != null) lines.Add("video: " + video.video + (video.isPlaying ? "" : " (paused)"));
		if (NativeFunctionsManager.StorePage != null) lines.Add("store page: " + NativeFunctionsManager.StorePage);
		if (NativeFunctionsManager.OpenAlert != null) lines.Add("alert: " + NativeFunctionsManager.OpenAlert.title + " [" + string.Join(" | ", NativeFunctionsManager.OpenAlert.answers) + "]");
		// an open panel, with the texts it shows (the diary's page)
		var panels = PlayerLoop.SceneObjects.Where(o => o.activeInHierarchy && o.transform.parent == null && o.name.StartsWith("Panel") && o.name != "PanelInventory" && Math.Abs(o.transform.position.x) < 1);
		lines.Add("panels: " + string.Join(", ", panels.Select(o => o.name + string.Concat(Tree(o).Where(t => t.activeInHierarchy && t.GetComponent<GUIText>() != null && t.GetComponent<GUIText>().text.Trim() != "").Select(t => t.GetComponent<GUIText>()).Select(t => " | " + t.text.Replace("\n", " "))))));
		return string.Join(Environment.NewLine, lines);
	}

	static System.Collections.Generic.IEnumerable<GameObject> Tree(GameObject go)
	{
		return new[] { go }.Concat(go.transform.Cast<Transform>().SelectMany(t => Tree(t.gameObject)));
	}

	static string RowName(string name) { name = name.TrimStart('!'); return int.TryParse(name, out int row) && Data.aObj != null && row < Data.aObj.GetLength(0) ? Data.aObj[row, 1] : name; }

	/// <summary>A GUI element whose rectangle meets the screen, or an object with a collider in the view of a camera that shows its layer.</summary>
	static bool OnScreen(GameObject go)
	{
		if (go == null || !go.activeInHierarchy) return false;
		GUIElement gui = go.GetComponent<GUIElement>();
		if (gui != null)
		{
			Rect r = gui.GetScreenRect();
			return gui.enabled && r.xMax > 0 && r.x < Screen.width && r.yMax > 0 && r.y < Screen.height && r.width > 0 && r.height > 0;
		}
		Collider col = go.GetComponent<Collider>();
		return col != null && col.enabled && Camera.allCameras.Any(c => (c.cullingMask & (1 << go.layer)) != 0 && c.pixelRect.Contains(c.WorldToScreenPoint(go.transform.position)) && c.WorldToViewportPoint(go.transform.position).z > 0);
	}

	static Vector3 ParsePoint(string arg)
	{
		string[] xy = arg.Split(new[] { ' ', ',' }, StringSplitOptions.RemoveEmptyEntries);
		return new Vector3(float.Parse(xy[0], CultureInfo.InvariantCulture), float.Parse(xy[1], CultureInfo.InvariantCulture), 0);
	}
}
