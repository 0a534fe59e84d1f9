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
		PlayerLoop.RegisterScene("Loading", () => { });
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

	static GameObject Named(string name)
	{
		GameObject go = GameObject.Find(name);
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

	public void Key(KeyCode key)
	{
		Input.SetKey(key, true);
		Frames(1);
		Input.SetKey(key, false);
		Frames(1);
	}

	public void Touch(Vector3 screen)
	{
		Input.SetTouches(new UnityEngine.Touch { position = screen, phase = TouchPhase.Began });
		Frames(1);
		Input.SetTouches(new UnityEngine.Touch { position = screen, phase = TouchPhase.Ended });
		Frames(1);
		Input.SetTouches();
		Frames(1);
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
			case "hover": Point(ScreenPointOf(Named(arg))); Frames(2); return true;
			case "touch": Touch(ScreenPointOf(Named(arg))); return true;
			case "key": Key((KeyCode)Enum.Parse(typeof(KeyCode), arg, true)); return true;
			case "wait": Wait(float.Parse(arg, CultureInfo.InvariantCulture)); return true;
			case "frames": Frames(int.Parse(arg, CultureInfo.InvariantCulture)); return true;
			default: return false;
		}
	}

	static Vector3 ParsePoint(string arg)
	{
		string[] xy = arg.Split(new[] { ' ', ',' }, StringSplitOptions.RemoveEmptyEntries);
		return new Vector3(float.Parse(xy[0], CultureInfo.InvariantCulture), float.Parse(xy[1], CultureInfo.InvariantCulture), 0);
	}
}
