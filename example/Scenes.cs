using System;
using UnityEngine;

/// <summary>
/// The game's scenes as code: each builder makes the objects the scripts look up by name and wires
/// the inspector fields they read. GUI positions are viewport units (0..1), sizes pixels of 1024x768.
/// </summary>
public static partial class Scenes
{
	public const int UiLayer = 5, OverlayLayer = 10, FloorLayer = 19, ThreeDLayer = 15, WalkLayer = 8, IgnoreRaycast = 2;

	public static void Register()
	{
		PlayerLoop.RegisterScene("Loading", BuildLoading);
		PlayerLoop.RegisterScene("Game", BuildGame);
		PlayerLoop.RegisterScene("MainMenu", BuildMainMenu);
		RegisterRooms();
		RegisterStory();
	}

	// ---- helpers ----

	static GameObject Go(string name, Transform parent = null, int layer = 0)
	{
		var go = new GameObject(name) { layer = layer };
		if (parent != null) go.transform.SetParent(parent, false);
		return go;
	}

	static T Add<T>(GameObject go) where T : Component { return go.AddComponent<T>(); }

	/// <summary>A root object that survives the room loads (NoDestroy).</summary>
	static GameObject Kept(string name)
	{
		var go = Go(name);
		go.AddComponent<NoDestroy>();
		return go;
	}

	/// <summary>The scale of a GUI picture: its size is its pixel inset (not zero, so that scripts can parent objects to it).</summary>
	static readonly Vector3 Flat = new Vector3(1e-4f, 1e-4f, 1);

	public static Texture2D Tex(string name) { return new Texture2D(64, 64) { name = name }; }
	static Texture2D[] Texs(string name, int n) { var t = new Texture2D[n]; for (int i = 0; i < n; i++) t[i] = Tex(name + i); return t; }

	/// <summary>A picture centred at (x, y) in viewport units, w x h pixels, z its order (higher is in front).</summary>
	static GameObject Pic(string name, Transform parent, float x, float y, float w, float h, float z = 1, int layer = UiLayer)
	{
		var go = Go(name, parent, layer);
		go.transform.localPosition = new Vector3(x, y, z);
		go.transform.localScale = Flat;
		var t = go.AddComponent<GUITexture>();
		t.pixelInset = new Rect(-w / 2, -h / 2, w, h);
		t.texture = Tex(name);
		return go;
	}

	/// <summary>A picture whose pixel inset starts at its position (bottom left), for the bars that scripts lay out by inset.</summary>
	static GameObject Bar(string name, Transform parent, float x, float y, float w, float h, float z)
	{
		var go = Pic(name, parent, x, y, w, h, z);
		go.GetComponent<GUITexture>().pixelInset = new Rect(0, 0, w, h);
		return go;
	}

	static GameObject Text(string name, Transform parent, float x, float y, int size = 20, TextAnchor anchor = TextAnchor.MiddleCenter, int layer = UiLayer)
	{
		var go = Go(name, parent, layer);
		go.transform.localPosition = new Vector3(x, y, 5);
		var t = go.AddComponent<GUIText>();
		t.fontSize = size;
		t.anchor = anchor;
		return go;
	}

	static Animation Clips(GameObject go, params string[] names)
	{
		var a = go.GetComponent<Animation>() ?? go.AddComponent<Animation>();
		a.playAutomatically = false;
		foreach (string n in names) a.AddClip(new AnimationClip(n, 0.5f), n);
		return a;
	}

	static Camera Cam(string name, Transform parent, Vector3 pos, float depth, int mask, bool ortho = true)
	{
		var go = Go(name, parent);
		go.transform.position = pos;
		var c = go.AddComponent<Camera>();
		c.orthographic = ortho;
		c.orthographicSize = 320;
		c.depth = depth;
		c.cullingMask = mask;
		return c;
	}

	static GameObject Find(string name)
	{
		GameObject go = GameObject.Find(name);
		if (go == null) throw new InvalidOperationException("The scene needs " + name);
		return go;
	}

	// ---- "Loading": the first scene; its Loading reads the screenplay and loads "Game" ----

	static void BuildLoading()
	{
		var go = Go("Loading");
		go.AddComponent<MeshRenderer>();
		go.AddComponent<Loading>().myTextFile = (TextAsset)Resources.Load("Screenplay");
	}
}
