using System;
using System.IO;
using System.Text;
using UnityEngine;
using Xunit;

public class ComponentTests
{
	/// <summary>
	/// The first tick runs Start and settles which object is under the pointer; the second sees the
	/// button go down (OnMouseDown); the third sees it come up (OnMouseUp).
	/// </summary>
	static void Click()
	{
		PlayerLoop.Tick();
		Input.SetMouseButton(0, true);
		PlayerLoop.Tick();
		Input.SetMouseButton(0, false);
		PlayerLoop.Tick();
	}

	[Fact]
	public void WalkMeshFindsTheFloorPointUnderAScreenPointOrTowardItAndElseAnswersFalse()
	{
		PlayerLoop.Reset();
		var cam = new GameObject("Cam3D").AddComponent<Camera>();
		cam.transform.position = new Vector3(0, 10, 0);
		cam.transform.rotation = Quaternion.Euler(90, 0, 0);
		// Layer 8 matters below: the script's layer mask is first set to include it and later to
		// exclude it.
		var floor = new GameObject("WalkMesh") { layer = 8 };
		// A unit BoxCollider scaled by 4 spans x and z from -2 to 2, so the floor's left edge is
		// at x = -2.
		floor.transform.localScale = new Vector3(4, 0.1f, 4);
		floor.AddComponent<BoxCollider>();
		var walkMesh = floor.AddComponent<WalkMeshScript>();
		walkMesh.cam = cam; walkMesh.stepLength = 5; walkMesh.layers = 1 << 8;
		var hit = new RaycastHit();

		Assert.True(walkMesh.TryShot(cam.WorldToScreenPoint(new Vector3(1, 0, -1)), ref hit, false));
		Assert.Equal(1f, hit.point.x, 2);
		Assert.Equal(-1f, hit.point.z, 2);

		// the screen's left edge is off the floor: the nearest floor point that way is its left edge
		Vector3 beside = new Vector3(0, Screen.height / 2f, 0);
		// This screen point's ray misses the floor, so only the route toward it finds a point, one
		// on the left edge between -2 and -1.9.
		Assert.False(walkMesh.TryShot(beside, ref hit, false));
		Assert.True(walkMesh.FindWalkMeshVia2D(beside, ref hit));
		Assert.InRange(hit.point.x, -2f, -1.9f);

		// With mask 1 << 9 the floor's layer 8 is excluded, so no floor is found at all.
		walkMesh.layers = 1 << 9;
		Assert.False(walkMesh.FindWalkMeshVia2D(beside, ref hit));
	}

	[Fact]
	public void VolumeBarStandsAtTheStoredStrengthOfItsSetting()
	{
		PlayerLoop.Reset();
		var bar = new GameObject("SoundBarMask").AddComponent<GUI_Bar>();
		bar.optionIndex = 1; bar.zeroPosition = -1; bar.stepWidth = 0.2f;
		Data.musicStrength = 0; Data.soundStrength = 4;
		bar.computePosition();
		// optionIndex 1 reads soundStrength: -1 + 4 × 0.2 = -0.2. Reading musicStrength would give
		// -1.
		Assert.Equal(-0.2f, bar.transform.localPosition.x, 3);
	}

	[Fact]
	public void CheckBoxClickFlipsItsSettingAndShowsItUnlessTheMenuIsBlocked()
	{
		PlayerLoop.Reset();
		// The camera at z = -10 looks along +z at the box at the origin, which must lie under the
		// pointer for the click to reach it.
		new GameObject("InterfaceCam").AddComponent<Camera>().transform.position = new Vector3(0, 0, -10);
		var go = new GameObject("Antialiasing");
		go.AddComponent<BoxCollider>();
		go.AddComponent<MeshRenderer>();
		var box = go.AddComponent<GUI_CheckBoxButton>();
		box.optionIndex = 1; box.checkedTexture = new Texture2D(1, 1); box.uncheckedTexture = new Texture2D(1, 1);
		Data.blockMenuInput = false; Data.antialiasing = false; Data.activateSleep = true;
		box.Set(Data.antialiasing);
		Input.mousePosition = new Vector3(512, 384, 0);

		Click();
		Assert.True(Data.antialiasing);
		Assert.True(Data.activateSleep);
		Assert.Same(box.checkedTexture, go.GetComponent<Renderer>().material.mainTexture);

		// With menu input blocked the click must leave the setting as it was.
		Data.blockMenuInput = true;
		Click();
		Assert.True(Data.antialiasing);
		Data.blockMenuInput = false;
	}

	[Fact]
	public void InventoryIconShowsItsTooltipIsPickedUpByAClickOrByAHoldOnATouchScreen()
	{
		PlayerLoop.Reset();
		Data.aObj = new string[4, 16];
		for (int c = 0; c < 16; c++) Data.aObj[3, c] = c == 0 || c == 8 || c == 9 || c == 10 ? "2" : "";
		Data.aObj[3, 6] = "Key";
		var main = new GameObject("Main");
		// Deactivated before its scripts are added, so Awaken and Tick skip them and nothing runs
		// on its own.
		main.SetActive(false);
		var mgs = Data.MGS = main.AddComponent<MainGameScript>();
		mgs.inventory = main.AddComponent<Inventory>();
		mgs.inventory.KombiWithPlayerObjI = new int[0];
		mgs.sceneIsCloseUp = true;
		var icon = new GameObject("!3");
		icon.transform.position = new Vector3(0.5f, 0.1f, 1.2f);
		// Zero scale leaves only the pixel inset: an 80-pixel square centred at half the screen
		// width and a tenth of its height, where (512, 77) is meant to fall.
		icon.transform.localScale = Vector3.zero;
		icon.AddComponent<GUITexture>().pixelInset = new Rect(-40, -40, 80, 80);
		icon.AddComponent<GUI_Inventar_Functions>().holdTime = 0.5f;
		Data.sync = true; Data.curIndexOnMouse = -1;
		Input.mousePosition = new Vector3(512, 77, 0);

		Click();
		Assert.Equal("Key", mgs.TooltipGUI);
		Assert.Equal(3, Data.curIndexOnMouse);
		Assert.True(Data.clickRecognized);

		mgs.stopObjKombination();
		mgs.TabletTouchControl = true;
		Input.SetMouseButton(0, true);
		// holdTime 0.5 at FrameTime 1/30 is 15 frames, so after 12 ticks the icon is not yet
		// picked up and after 18 it is.
		for (int i = 0; i < 12; i++) PlayerLoop.Tick();
		Assert.Equal(-1, Data.curIndexOnMouse);
		for (int i = 0; i < 6; i++) PlayerLoop.Tick();
		Assert.Equal(3, Data.curIndexOnMouse);
		// let go over the scene, the release is left to MainGameScript
		Input.mousePosition = new Vector3(512, 500, 0);
		PlayerLoop.Tick();
		Data.clickRecognized = false;
		Input.SetMouseButton(0, false);
		PlayerLoop.Tick();
		Assert.False(Data.clickRecognized);
		Assert.Equal(3, Data.curIndexOnMouse);
	}

	[Fact]
	public void NamedVideoPlaysForItsLengthHoldsWhilePausedAndGoesBackToNotReadyAtItsEnd()
	{
		PlayerLoop.Reset();
		// The asset's text "0.5" is 0.5 s, which is 15 frames at 1/30 s each. That is why the test
		// expects 15 to 17 ticks below.
		Resources.Register("Videos/Intro", new TextAsset(Encoding.UTF8.GetBytes("0.5")));
		var manager = new GameObject("VideoManager").AddComponent<VideoManager_v2>();
		var main = new GameObject("Main");
		main.SetActive(false);
		var mgs = main.AddComponent<MainGameScript>();

		mgs.PlayVideo("Intro");
		Assert.True(mgs.videoPlaying);
		Assert.Equal(VideoManager_v2.VideoState.Started, manager.videoState);
		manager.PauseResumeVideo();
		// Thirty ticks while paused must not move the state on.
		for (int i = 0; i < 30; i++) PlayerLoop.Tick();
		Assert.Equal(VideoManager_v2.VideoState.Paused, manager.videoState);
		manager.PauseResumeVideo();
		int frames = 0;
		while (manager.videoState == VideoManager_v2.VideoState.Started && frames < 100) { PlayerLoop.Tick(); frames++; }
		Assert.Equal(VideoManager_v2.VideoState.NotReady, manager.videoState);
		Assert.InRange(frames, 15, 17);

		// once the game has ended it, VideoConnect no longer sees an ended video
		manager.EndVideo();
		PlayerLoop.Tick();
		Assert.NotEqual(VideoManager_v2.VideoState.NotReady, manager.videoState);
	}

	[Fact]
	public void CloudUploadThenDownloadBringsTheStoredSavesBack()
	{
		PlayerLoop.Reset();
		string before = Application.persistentDataPath;
		// A fresh temporary directory per run keeps the test off the real save path; the finally
		// block deletes it and restores the old path.
		Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "cloudtest-" + Guid.NewGuid().ToString("N"));
		try
		{
			var main = new GameObject("Main");
			main.SetActive(false);
			var cloud = new GameObject("ICloudButton").AddComponent<GUI_M_iCloud>();
			cloud.MGS = main.AddComponent<MainGameScript>();
			cloud.menu = new GameObject("PanelMLoadSave").AddComponent<MenuLoadSavePanel>();
			cloud.menu.slots = cloud.menu.emptySlots = new GameObject[0];
			cloud.requester = new GameObject("Requester");
			foreach (string name in new[] { "saveSuccess", "saveFail", "loadSuccess", "loadFail" })
			{
				var go = new GameObject(name);
				go.SetActive(false);
				// Each requester starts inactive, so activeSelf later shows which one the call
				// switched on.
				typeof(GUI_M_iCloud).GetField(name + "Requester").SetValue(cloud, go);
			}

			// Nothing has been uploaded yet, so the download must fail.
			cloud.PerformDownload();
			Assert.True(cloud.loadFailRequester.activeSelf);

			PlayerPrefs.SetString("save0", "slot one");
			Directory.CreateDirectory(Application.persistentDataPath);
			File.WriteAllText(Path.Combine(Application.persistentDataPath, "screen0.png"), "picture");
			cloud.PerformUpload();
			Assert.True(cloud.saveSuccessRequester.activeSelf);
			Assert.False(cloud.requester.activeSelf);

			// Changed after the upload, so the download must bring back the uploaded values.
			PlayerPrefs.SetString("save0", "changed");
			PlayerPrefs.Save();
			File.Delete(Path.Combine(Application.persistentDataPath, "screen0.png"));
			cloud.PerformDownload();
			Assert.True(cloud.loadSuccessRequester.activeSelf);
			Assert.Equal("slot one", PlayerPrefs.GetString("save0"));
			Assert.Equal("picture", File.ReadAllText(Path.Combine(Application.persistentDataPath, "screen0.png")));
		}
		finally
		{
			Directory.Delete(Application.persistentDataPath, true);
			Application.persistentDataPath = before;
		}
	}
}
