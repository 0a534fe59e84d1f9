using UnityEngine;
using UnityEngine.AI;

/// <summary>
/// The parts of the story that need more than the first rooms: the wide "Gallery" with its scene
/// effects, the second playable character and the cloud buttons of the main menu.
/// </summary>
public static partial class Scenes
{
	/// <summary>Screen pixels the gallery reaches beyond the view on either side (SceneInfos.sceneScreenWidth * 10 / 4).</summary>
	const int GalleryWidth = 410;

	static void RegisterStory()
	{
		Resources.Register("PlayerCharacters/Partner", PlayerPrefab("Partner"));
		PlayerLoop.RegisterScene("Gallery", BuildGallery);
	}

	/// <summary>
	/// A room three screens wide: Cam3D looks down in perspective and scrolls by skewing its view
	/// (ScrollCamera), the pictures are children of the background that ScrollCamera moves along.
	/// </summary>
	static void BuildGallery()
	{
		var cam3D = Cam("cam0", null, new Vector3(0, 692.8f, 400), 0, 1 | 1 << WalkLayer | 1 << ThreeDLayer, false);
		cam3D.transform.eulerAngles = new Vector3(90, 0, 0);
		cam3D.fieldOfView = 60;
		// one pixel of ScrollCamera's skew is one screen pixel with this near plane
		cam3D.nearClipPlane = 0.0275f;
		cam3D.farClipPlane = 5000;
		var scroll = Add<ScrollCamera>(cam3D.gameObject);
		var infos = Add<SceneInfos>(Go("SceneInfos"));
		infos.Cam3D = cam3D;
		infos.scrollableScreen = true;
		infos.sceneScreenWidth = GalleryWidth;
		Go("3D");
		infos.Cam2D = Cam("Cam2D", null, new Vector3(0, Y2D, -10), 1, 1 << OverlayLayer | 1 << FloorLayer);
		// the foreground camera draws the masks that stand in front of the player (layer 13)
		infos.CamVG = Cam("CamVG", null, new Vector3(0, Y2D, -10), 2, 1 << 13);

		float wide = 1024 + 2 * GalleryWidth * 10 / 4;
		var floor = Go("WalkMesh", null, WalkLayer);
		floor.transform.position = new Vector3(0, 0, 400);
		floor.transform.localScale = new Vector3(wide * 1.25f, 1, 800);
		floor.AddComponent<BoxCollider>().size = new Vector3(1, 0.01f, 1);
		floor.AddComponent<MeshRenderer>();
		infos.walkMesh = Add<WalkMeshScript>(floor);
		infos.WalkMeshPlane = floor;
		NavMesh.areas.Add(new Bounds(floor.transform.position, new Vector3(wide * 1.25f, 10, 800)));

		var background = Go("Background", null, FloorLayer);
		background.transform.position = new Vector3(0, Y2D, 0);
		scroll.background = background;
		GameObject Flat(string name, int layer, float x, float y, float w, float h)
		{
			var go = Picture(name, layer, new Vector3(x - 512, Y2D + y - 416, layer == OverlayLayer ? 90 : 100), w, h);
			go.transform.SetParent(background.transform, true);
			return go;
		}
		Flat("GalleryDoor", FloorLayer, 100, 420, 140, 300);
		Add<MoveObj2>(Flat("Curtain", OverlayLayer, 600, 560, 200, 150));
		var clock = Add<TexturePageAnimation>(Flat("Clock", FloorLayer, 850, 520, 80, 160));
		clock.frameCount = 4; clock.framesInX = 4; clock.framesInY = 1; clock.duration = 3;
		clock.startAnimation = false; clock.loop = false; clock.startInterpreterOnEnd = true;
		Flat("Portrait", FloorLayer, 300, 600, 120, 160);
		// the portrait's eyes move to and fro (AugenAni) until its row says "false"
		var eyes = Go("Eyes", background.transform, FloorLayer);
		eyes.transform.position = new Vector3(300 - 512, Y2D + 630 - 416, 95);
		var augen = Add<AugenAni>(eyes);
		for (int i = 0; i < augen.aAugen.Length; i++)
		{
			augen.aAugen[i] = Go("Eye" + i, eyes.transform, FloorLayer);
			augen.aAugen[i].transform.localPosition = new Vector3(i % 2 == 0 ? -15 : 15, 0, 0);
			augen.aAugen[i].AddComponent<MeshRenderer>();
		}
		// a pillar on the floor and the picture of its front, which hides the player behind it
		var pillar = Go("Pillar", null, ThreeDLayer);
		pillar.transform.position = Floor(1200, 420);
		var mask = Flat("PillarMask", 13, 1200, 450, 80, 300);
		mask.GetComponent<Collider>().enabled = false;
		Add<HandleHideMask>(mask).reference3DObject = pillar;

		foreach (var p in new[] { ("p1", 512f, 300f), ("p2", 100f, 330f), ("l2", 100f, 420f), ("p3", 600f, 330f), ("l3", 600f, 560f),
			("p4", 850f, 330f), ("l4", 850f, 520f), ("p5", 300f, 330f), ("l5", 300f, 600f), ("p6", 1350f, 420f), ("p7", 1050f, 420f) })
			Go(p.Item1).transform.position = Floor(p.Item2, p.Item3);
		foreach (string n in new[] { "2", "3", "4", "5" }) Find("p" + n).transform.LookAt(Find("l" + n).transform.position);
		infos.DefaultWayPoint = Find("p1");
		infos.walkMeshCenter = Find("p1");
	}

	/// <summary>
	/// The kept parts of "Game" for the story: a second playable character with the bar's switch
	/// buttons, the scroll band, the store id of the rating prompt and the shadow materials.
	/// </summary>
	static void BuildStoryParts(MainGameScript mgs, Inventory inv)
	{
		mgs.PlayableCharacters = new[] { "Hero", "Partner" };
		// the partner has no row in the global block that would rename him: he is named by his row
		mgs.PCNames = new[] { "Hero", "53" };
		mgs.scrollRegionWidth = 0.2f;
		mgs.appID = "host-app";
		// a switch button shows the character to switch to; it is named by its screenplay row
		// ("SwitchToHero", "SwitchToPartner"), whose use action the PortalButton runs
		inv.btnPlayers = new GameObject[2];
		inv.btnPlayersSide = new GameObject[2];
		for (int i = 0; i < 2; i++)
		{
			Add<PortalButton>(inv.btnPlayers[i] = Pic((51 + i).ToString(), inv.transform, 0.74f, 0.0625f, 64, 64, 2));
			Add<PortalButton>(inv.btnPlayersSide[i] = Pic((51 + i).ToString(), gui, 0.96f, 0.3f, 64, 64, 2));
			inv.btnPlayers[i].SetActive(false);
			inv.btnPlayersSide[i].SetActive(false);
		}
		var shadows = Find("ShadowManager").GetComponent<ShadowManager>();
		shadows.shadowMaterial = new Material { name = "FloorShadow" };
		shadows.matteShadowShader = Shader.Find("MatteShadow");
		shadows.transparentShader = Shader.Find("Transparent");
	}

	/// <summary>
	/// The main menu's cloud buttons (GUI_M_iCloud): each asks first (its requester), then uploads
	/// the saves to the cloud or downloads them into the load/save panel, and tells how it went.
	/// </summary>
	static void BuildCloud(GameObject buttons)
	{
		var plane = Pic("CloudPlane", null, 0.5f, 0.5f, 1024, 768, 60);
		GameObject Requester(string name)
		{
			var r = Go(name);
			Pic(name + "Background", r.transform, 0.5f, 0.5f, 400, 200, 61);
			var ok = Add<RequestBackButton>(Pic(name + "Ok", r.transform, 0.5f, 0.42f, 120, 40, 62));
			ok.requester = r; ok.plane = plane;
			return r;
		}
		var offline = Requester("CloudOffline");
		var results = new[] { Requester("CloudSaved"), Requester("CloudSaveFailed"), Requester("CloudLoaded"), Requester("CloudLoadFailed") };
		for (int i = 0; i < 2; i++)
		{
			bool upload = i == 0;
			string name = upload ? "CloudUpload" : "CloudDownload";
			var cloud = Add<GUI_M_iCloud>(Pic(name, buttons.transform, 0.85f, 0.24f - i * 0.07f, 160, 48, 2));
			cloud.upload = upload;
			cloud.menu = Find("PanelMLoadSave").GetComponent<MenuLoadSavePanel>();
			cloud.plane = plane;
			cloud.errorRequester = offline;
			cloud.saveSuccessRequester = results[0]; cloud.saveFailRequester = results[1];
			cloud.loadSuccessRequester = results[2]; cloud.loadFailRequester = results[3];
			// the requester asks; its cancel button is the back button, its ok button starts the copy
			cloud.requester = Requester(name + "Requester");
			cloud.requester.transform.Find(name + "RequesterOk").name = name + "Cancel";
			var go = Pic(name + "Ok", cloud.requester.transform, 0.5f, 0.55f, 120, 40, 62);
			if (upload) Add<RequestiCloudUploadButton>(go).uploadButton = cloud;
			else Add<RequestiCloudDownloadButton>(go).downloadButton = cloud;
			cloud.requester.SetActive(false);
		}
		foreach (var r in results) r.SetActive(false);
		offline.SetActive(false);
		plane.SetActive(false);
	}
}
