/*
 * Drives the Interpreter through SetAction on a table cell whose orders are separated by ';'. The
 * tests check each order's effect on column 3 of Data.aObj, on scene objects, timers, text panels
 * and scene loading. Room builds a "Room" scene with the Interpreter on "PanelInventory", the row
 * objects "20" and "21", and an inactive MainGameScript in Data.MGS. Its optional callback adds
 * objects for a single test inside the same scene build. The last test instead boots a Loading
 * scene from a tab-separated text asset and reaches the Interpreter in "Game".
 */
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using UnityEngine;
using Xunit;

public class InterpreterTests
{
	/// <summary>
	/// Both fields are assigned by the scene builder in Room, so they stay null until its LoadScene
	/// runs.
	/// </summary>
	Interpreter interpreter;
	MainGameScript mgs;

	// "PanelInventory" with the Interpreter, scene objects named by their row, and a bare
	// MainGameScript (not awake: it is inactive) with the interface objects the orders reach.
	void Room(System.Action more = null)
	{
		PlayerLoop.Reset();
		CData.Initialize();
		// The cells start null, so a null column 3 means no order touched that row.
		Data.aObj = new string[30, 16];
		Data.interpreterWork = true;
		Data.timer.Clear();
		Data.timerName.Clear();
		Data.timersActive = false;
		PlayerLoop.RegisterScene("Room", () =>
		{
			interpreter = new GameObject("PanelInventory").AddComponent<Interpreter>();
			foreach (string row in new[] { "20", "21" })
			{
				var go = new GameObject(row);
				go.AddComponent<BoxCollider>();
				go.AddComponent<MeshRenderer>();
			}
			var main = new GameObject("Main");
			main.SetActive(false);
			mgs = main.AddComponent<MainGameScript>();
			mgs.interfacePanel = new GameObject("InterfacePanel");
			mgs.interfaceSidePlanes = new GameObject("SidePlanes");
			Data.MGS = mgs;
			more?.Invoke();
		});
		PlayerLoop.LoadScene("Room");
		PlayerLoop.Tick();
		interpreter.orderActive = true;
	}

	[Fact]
	public void AnActionRunsItsOrdersOneAfterTheOther()
	{
		Room();
		// The orders come with surrounding spaces and a quoted argument. The last Set leaves
		// "hide" in row 20, which turns off the renderer but not the collider.
		Data.aObj[5, 13] = "Set(20,false); Timer(21, 2.5);Set(\"20,hide\")";

		interpreter.SetAction(5, 13);

		Assert.Equal("hide", Data.aObj[20, 3]);
		Assert.True(GameObject.Find("20").GetComponent<Collider>().enabled);
		Assert.False(GameObject.Find("20").GetComponent<Renderer>().enabled);
		Assert.Equal("21", Data.timerName[0]);
		// The expected timer text follows the current culture's decimal separator.
		Assert.Equal(2.5f.ToString(), Data.timer[0]);
		Assert.True(Data.timersActive);
		// The order queue is empty once SetAction returns, so all three orders ran within the
		// call.
		Assert.Empty(interpreter.orders);
	}

	[Fact]
	public void AnUnknownOrderIsReportedAndTheRestStillRuns()
	{
		Room();
		var log = new List<string>();
		Debug.Sink = log.Add;
		Data.aObj[5, 11] = "Set(20,show);Jump(3);Set(21,true)";

		interpreter.SetAction(5, 11);
		// The sink is restored before the asserts, so a failing assert leaves logging as it was.
		Debug.Sink = System.Console.WriteLine;

		Assert.Contains("unknown order: Jump(3)", log);
		Assert.Equal("show", Data.aObj[20, 3]);
		Assert.Equal("true", Data.aObj[21, 3]);
	}

	[Fact]
	public void AWaitingOrderHoldsTheRestUntilTheInterpreterWorksAgain()
	{
		Room(() =>
		{
			var go = new GameObject("Ani");
			go.AddComponent<MeshRenderer>();
			var ani = go.AddComponent<TexturePageAnimation>();
			// A non-looping animation of four frames starts the interpreter again when it ends.
			// Meanwhile it holds the following Set, which is still not run after five ticks.
			ani.frameCount = 4; ani.framesInX = 4; ani.framesInY = 1; ani.duration = 30;
			ani.startAnimation = false; ani.loop = false; ani.startInterpreterOnEnd = true;
		});
		// The panel is switched off first, so finding it active at the end shows that the end of
		// the cutscene switched it on.
		mgs.interfacePanel.SetActive(false);
		Data.aObj[5, 13] = "StartAni(Ani);Set(20,false)";

		interpreter.SetAction(5, 13);
		for (int i = 0; i < 5; i++) PlayerLoop.Tick();

		Assert.False(Data.interpreterWork);
		Assert.Null(Data.aObj[20, 3]);
		Assert.True(interpreter.cutscene);

		// ResetInterpreterWork stands in for the animation's end, and one tick then runs the held
		// order.
		interpreter.ResetInterpreterWork();
		PlayerLoop.Tick();

		Assert.Equal("false", Data.aObj[20, 3]);
		// the end of the cutscene gives the interface back
		Assert.False(interpreter.cutscene);
		Assert.True(mgs.interfacePanel.activeSelf);
	}

	[Fact]
	public void ATextShowsInItsSpeakersColourUnderItsRowAndHoldsTheScreenplay()
	{
		SpeakerColors colors = null;
		Room(() =>
		{
			colors = mgs.gameObject.AddComponent<SpeakerColors>();
			colors.speakers = new[] { new SpeakerColors.Speaker { name = "Nina", color = Color.magenta } };
			mgs.mainTextPanel = new GameObject("TextPanel");
			mgs.mainText = new GameObject("Text");
			mgs.mainText.AddComponent<GUIText>();
			mgs.nameText = new GameObject("Name");
			mgs.nameText.AddComponent<GUIText>();
			mgs.namePanel = new GameObject("NamePanel");
			var inventory = new GameObject("Inv");
			inventory.SetActive(false);
			mgs.inventory = inventory.AddComponent<Inventory>();
		});
		Data.aText = new[] { "", "Hello there." };
		// Column 6 names row 20's speaker, whose colour in SpeakerColors is magenta.
		Data.aObj[20, 6] = "Nina";
		Data.subtitles = true;
		// Loading renames the speaker "Nina" to its row
		colors.ResetTempTable();
		colors.ChangeName("Nina", 20);
		Data.aObj[5, 11] = "SetPanelText(1,20);Set(21,true)";

		interpreter.SetAction(5, 11);

		Assert.Equal("Hello there.", mgs.mainText.GetComponent<GUIText>().text);
		Assert.Equal(Color.magenta, mgs.mainText.GetComponent<GUIText>().color);
		Assert.Equal("Nina", mgs.nameText.GetComponent<GUIText>().text);
		// The display time is expected to equal TextTime of the text. While the text is shown, the
		// following Set(21,true) does not run.
		Assert.Equal(mgs.TextTime("Hello there."), interpreter.timer2, 3);
		Assert.Null(Data.aObj[21, 3]);
	}

	[Fact]
	public void LoadSceneReachesLoadingAndEndsTheAction()
	{
		PlayerLoop.Reset();
		Data.currentSceneIndex = 0;
		// The rows follow a header line, so they are rows 0 to 7. The door, row 6, holds
		// "LoadScene(5,2);Set(7,true)" in column 13.
		string[] rows =
		{
			"0\tglobal", "2\tcurrentScene", "2\ttimers", "0\tMainMenu\tMainMenu", "0\tGame\tGame", "0\tRoom\tRoom\t\t\t\t\t\t\t\t\t\t\t\t\t0",
			"1\tDoor\t\t\t\t\t\t\t\t\t\t\t\tLoadScene(5,2);Set(7,true)", "1\tLamp\t\tfalse",
		};
		PlayerLoop.RegisterScene("Loading", () =>
		{
			var go = new GameObject("Loading");
			go.AddComponent<MeshRenderer>();
			go.AddComponent<Loading>().myTextFile = new TextAsset(Encoding.UTF8.GetBytes("0,1,2,3,4,5,6,7\n" + string.Join("\n", rows)));
		});
		Interpreter inter = null;
		PlayerLoop.RegisterScene("Game", () => inter = new GameObject("PanelInventory").AddComponent<Interpreter>());
		PlayerLoop.LoadScene("Loading");
		PlayerLoop.Tick();
		// The Interpreter is taken from "Game", whose builder is what assigns inter.
		PlayerLoop.Tick();
		inter.orderActive = true;

		inter.SetAction(6, 13);
		// Ticking stops once scene 5 is current, or after ten ticks.
		for (int i = 0; i < 10 && Data.currentSceneIndex != 5; i++) PlayerLoop.Tick();

		// loadStart has begun: the scene row is the current scene, stored in the currentScene row
		Assert.Equal(5, Data.currentSceneIndex);
		Assert.Equal("5,2", GameObject.Find("Loading").GetComponent<Loading>().loadInfo);
		Assert.Equal("5", Data.aObj[1, 3]);
		Assert.False(Data.sync);
		// The lamp stays "false", so the Set after LoadScene never ran.
		Assert.Equal("false", Data.aObj[7, 3]);
		Assert.True(inter.inLoadScene);
	}
}
