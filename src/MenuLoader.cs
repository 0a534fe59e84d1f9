/*
 * Waits until the main script, inventory and interpreter all report ready, then loads once through
 * the Interpreter, either the scene picked in the editor or the video scene.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class MenuLoader : MonoBehaviour
{
	public MainGameScript MGS;

	public Inventory inventory;

	public Interpreter interpreter;

	public string videoScene;

	public bool loaded;

	private string cEditorPrefPreviousScene = "SceneAutoLoader.PreviousScene";

	private string cEditorPrefEditorMode = "SceneAutoLoader.EditorMode";

	public virtual void Start()
	{
		// Replaces the videoScene name with its row index in Data.aObj (16 columns per row),
		// matched on column 1; the last match wins and an unmatched name is kept as is.
		for (int num = 0; num < Data.aObj.Length / 16; num++)
		{
			if (Data.aObj[num, 1] == this.videoScene)
			{
				this.videoScene = num.ToString();
			}
		}
		this.MGS = (MainGameScript)UnityEngine.GameObject.Find("Main").GetComponent(typeof(MainGameScript));
		this.inventory = (Inventory)UnityEngine.GameObject.Find("PanelInventory").GetComponent(typeof(Inventory));
		this.interpreter = (Interpreter)UnityEngine.GameObject.Find("PanelInventory").GetComponent(typeof(Interpreter));
	}

	public virtual void Update()
	{
		if (this.MGS.ready && this.inventory.ready && this.interpreter.ready && !this.loaded)
		{
			// Set first so the load happens only once.
			this.loaded = true;
			MonoBehaviour.print("Loaded");
			if (CData.editorMode)
			{
				MonoBehaviour.print("EditorMode");
				string text = CData.SceneToLoad;
				MonoBehaviour.print(text);
				int num = text.LastIndexOf("/");
				// Strips the folder and the six-character ".unity" ending: "Scenes/Room.unity"
				// becomes "Room".
				text = text.Substring(num + 1, text.Length - num - 1 - 6);
				int num2 = 0;
				// Intro, Game and MainMenu leave num2 at 0, so the search is skipped and the video
				// scene loads.
				if (text != "Intro" && text != "Game" && text != "MainMenu")
				{
					num2 = Data.aObj.Length / 16;
				}
				for (int num3 = 0; num3 < num2; num3++)
				{
					// A row whose column 2 matches is loaded directly in play mode, skipping the
					// menu.
					if (Data.aObj[num3, 2] == text)
					{
						Data.menu = false;
						this.MGS.playMode = true;
						Data.UpdateLocaData();
						this.interpreter.LoadScene(num3.ToString());
						return;
					}
				}
				CData.interfaceManager.Hide(InterfaceManager.HideStage.All, true);
				this.interpreter.LoadScene(this.videoScene);
			}
			else
			{
				CData.interfaceManager.Hide(InterfaceManager.HideStage.All, true);
				this.interpreter.LoadScene(this.videoScene);
			}
		}
	}

	public virtual IEnumerator Level()
	{
		AsyncOperation asyncGame = Application.LoadLevelAsync("Game3");
		yield return asyncGame;
	}

	public virtual void Main()
	{
	}
}
