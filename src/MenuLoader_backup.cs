/*
 * Once the main script, inventory and interpreter all report ready, loads the video scene through
 * the Interpreter, only once.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class MenuLoader_backup : MonoBehaviour
{
	public MainGameScript MGS;

	public Inventory inventory;

	public Interpreter interpreter;

	public string videoScene;

	public bool loaded;

	public virtual void Start()
	{
		// Replaces the videoScene name with its row index in Data.aObj (16 columns per row),
		// matched on column 1; with several matches the last one wins.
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
			// Set before loading so later frames do nothing.
			this.loaded = true;
			this.interpreter.LoadScene(this.videoScene);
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
