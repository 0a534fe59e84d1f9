using UnityEngine;
using UnityEngine.AI;

/// <summary>
/// The rooms the screenplay names, the player prefab and the placeholder assets. A room has a 3D
/// floor (centimetres, y = 0) where the player walks between waypoints, seen by Cam3D ("cam0"), and
/// its pictures as flat boxes far above it, seen by the orthographic Cam2D (one unit a pixel).
/// </summary>
public static partial class Scenes
{
	/// <summary>Height of the 2D pictures' plane, out of the 3D camera's sight.</summary>
	const float Y2D = 10000;

	static void RegisterRooms()
	{
		Resources.Register("PlayerCharacters/Hero", PlayerPrefab("Hero"));
		// pictures (name, layer, screen centre x, y, width, height) and waypoints (name, screen x, y): "p.." where the player stands, "l.." what he faces
		PlayerLoop.RegisterScene("Office", () => Room(
			new[] { ("Desk", FloorLayer, 300f, 300f, 260f, 120f), ("Key", OverlayLayer, 330f, 372f, 60f, 24f), ("Picture", FloorLayer, 520f, 600f, 160f, 120f),
				("Lamp", FloorLayer, 150f, 560f, 60f, 150f), ("DoorToHall", FloorLayer, 880f, 420f, 140f, 300f) },
			("p1", 512f, 300f), ("p2", 800f, 330f), ("l2", 880f, 420f), ("p3", 300f, 230f), ("l3", 300f, 300f), ("l4", 520f, 600f)).walkSoundType = walkSoundTypes.Wood);
		PlayerLoop.RegisterScene("Hall", () => Room(
			new[] { ("DoorToOffice", FloorLayer, 120f, 420f, 140f, 300f), ("Butler", FloorLayer, 600f, 380f, 100f, 260f),
				("Cabinet", FloorLayer, 800f, 350f, 140f, 220f), ("Chest", FloorLayer, 400f, 200f, 200f, 100f) },
			("p1", 512f, 300f), ("p2", 200f, 330f), ("l2", 120f, 420f), ("p3", 520f, 260f), ("l3", 600f, 380f),
			("p4", 760f, 240f), ("l4", 800f, 350f), ("p5", 400f, 140f), ("l5", 400f, 200f)));
		PlayerLoop.RegisterScene("LockCloseUp", BuildLock);
	}

	/// <summary>The floor point under a screen point: Cam3D looks straight down on it, 1.25 cm a pixel.</summary>
	static Vector3 Floor(float x, float y) { return new Vector3((x - 512) * 1.25f, 0, 400 + (y - 416) * 1.25f); }

	static SceneInfos Room((string name, int layer, float x, float y, float w, float h)[] things, params (string name, float x, float y)[] points)
	{
		var cam3D = Cam("cam0", null, new Vector3(0, 1000, 400), 0, 1 | 1 << WalkLayer | 1 << ThreeDLayer);
		cam3D.transform.eulerAngles = new Vector3(90, 0, 0);
		cam3D.orthographicSize = 400;
		cam3D.farClipPlane = 5000;
		var infos = Add<SceneInfos>(Go("SceneInfos"));
		infos.Cam3D = cam3D;
		// the player's parent: the room's, so that the room's player goes with the room
		Go("3D");
		infos.Cam2D = Cam("Cam2D", null, new Vector3(0, Y2D, -10), 1, 1 << OverlayLayer | 1 << FloorLayer);
		infos.CamVG = Cam("CamVG", null, new Vector3(0, Y2D, -10), 2, 0);

		// the floor: the walk mesh, and the area the player's agent may walk on
		var floor = Go("WalkMesh", null, WalkLayer);
		floor.transform.position = new Vector3(0, 0, 400);
		floor.transform.localScale = new Vector3(1280, 1, 800);
		floor.AddComponent<BoxCollider>().size = new Vector3(1, 0.01f, 1);
		floor.AddComponent<MeshRenderer>();
		infos.walkMesh = Add<WalkMeshScript>(floor);
		infos.WalkMeshPlane = floor;
		NavMesh.areas.Add(new Bounds(floor.transform.position, new Vector3(1280, 10, 800)));

		// the pictures: (x, y) their screen centre, overlays (layer 10) in front of the floor objects (layer 19)
		foreach (var t in things) Picture(t.name, t.layer, new Vector3(t.x - 512, Y2D + t.y - 416, t.layer == OverlayLayer ? 90 : 100), t.w, t.h);
		foreach (var p in points) Go(p.name).transform.position = Floor(p.x, p.y);
		foreach (var p in points)
		{
			// a "p" waypoint faces its "l" twin
			GameObject look = p.name[0] == 'p' ? GameObject.Find("l" + p.name.Substring(1)) : null;
			if (look != null) Find(p.name).transform.LookAt(look.transform.position);
		}
		infos.DefaultWayPoint = Find("p1");
		infos.walkMeshCenter = Find("p1");
		return infos;
	}

	/// <summary>A flat picture with its collider, clickable where its (blank, opaque) texture is.</summary>
	static GameObject Picture(string name, int layer, Vector3 position, float w, float h)
	{
		var go = Go(name, null, layer);
		go.transform.position = position;
		go.transform.localScale = new Vector3(w, h, 1);
		go.AddComponent<BoxCollider>().size = new Vector3(1, 1, 0.01f);
		go.AddComponent<MeshRenderer>().material.mainTexture = Tex(name);
		return go;
	}

	/// <summary>The chest's sliding lock, a close-up: eight tiles on a ring (Lock places them), seen from z -400.</summary>
	static void BuildLock()
	{
		var cam = Cam("cam0", null, new Vector3(5110, -3347, -400), 1, 1 << OverlayLayer | 1 << FloorLayer);
		cam.orthographicSize = 1900;
		var infos = Add<SceneInfos>(Go("SceneInfos"));
		infos.isCloseUp = true;
		infos.Cam2D = infos.CamVG = cam;
		Add<Lock>(Go("Lock")).cam = cam;
		Go("CubeWinkel").transform.position = new Vector3(5110, -3347, -200);
		for (int i = 0; i < 8; i++) Picture("Tile" + i, FloorLayer, new Vector3(5110, -3347, -200), 600, 600);
		Picture("LockBack", OverlayLayer, new Vector3(7700, -5000, -300), 500, 400);
	}

	/// <summary>The player character: walks with a NavMeshAgent, turns and acts with the clips the movement code plays.</summary>
	static GameObject PlayerPrefab(string name)
	{
		var go = GameObject.CreateAsset(name);
		go.layer = ThreeDLayer;
		var anim = go.AddComponent<Animation>();
		foreach (string clip in new[] { "Idle00", "Walk", "Run", "Turn_NW", "Turn_NO", "Turn_W", "Turn_O", "Turn_SW", "Turn_SO", "Turn_S1", "Turn_S2", "Interact_m_01", "Speak", "SpeakEnd" })
			anim.AddClip(new AnimationClip(clip, clip.StartsWith("Turn") ? 0.4f : 1f), clip);
		anim.clip = anim.GetClip("Idle00");
		go.AddComponent<NavMeshAgent>();
		var box = go.AddComponent<BoxCollider>();
		box.center = new Vector3(0, 90, 0);
		box.size = new Vector3(60, 180, 60);
		go.AddComponent<MeshRenderer>();
		var ani = go.AddComponent<SetCharacterAnimations>();
		ani.aniDirectory = name;
		ani.idleAnimation = "Idle00";
		ani.speakingAnimation = "Speak";
		ani.speakEndAnimation = "SpeakEnd";
		ani.additiveAnimationNames = ani.sameLayerAnimationNames = new string[0];
		ani.loopingAnimations = new[] { "Idle00", "Walk", "Run" };
		ani.speakingBones = new Transform[0];
		go.AddComponent<WalkSoundPlayer>();
		go.AddComponent<PlayerMovement>().runDistance = 500;
		return go;
	}

	/// <summary>Resources.Provider: blank placeholders for the art, sounds and animations the game loads by path.</summary>
	public static Object Provide(string path)
	{
		string name = path.Substring(path.LastIndexOf('/') + 1);
		if (path.StartsWith("Sounds/") || path.StartsWith("Speech/")) return new AudioClip(name, 1f);
		if (path.StartsWith("Inventory/") || path.StartsWith("Dialog/") || path.StartsWith("DiaryPictures/")) return Tex(name);
		if (path.StartsWith("CharacterAnimations/"))
		{
			// "<dir>@<clip>": an asset whose Animation holds the clip
			string clip = name.Substring(name.IndexOf('@') + 1);
			var go = GameObject.CreateAsset(name);
			go.AddComponent<Animation>().AddClip(new AnimationClip(clip, 1f), clip);
			return go;
		}
		return null;
	}
}
