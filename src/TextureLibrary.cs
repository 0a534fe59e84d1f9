/*
 * Holds the cursor and touch textures assigned in the Inspector and, on start, lists the nine
 * cursor textures in an array so they can be picked by index.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class TextureLibrary : MonoBehaviour
{
	public Texture cursor;

	public Texture cursor_back;

	public Texture cursor_dialog;

	public Texture cursor_full;

	public Texture cursor_interact;

	public Texture cursor_interact_back;

	public Texture cursor_look;

	public Texture cursor_objekte;

	public Texture cursor_skip;

	public UnityScript.Lang.Array cursors = new UnityScript.Lang.Array();

	public Texture touch_point;

	public Texture touch_interact;

	public Texture touch_look;

	public Texture touch_dialog;

	public virtual void Start()
	{
		// This order fixes which index gives which cursor; the touch textures are not in the
		// array.
		this.cursors[0] = this.cursor;
		this.cursors[1] = this.cursor_back;
		this.cursors[2] = this.cursor_dialog;
		this.cursors[3] = this.cursor_full;
		this.cursors[4] = this.cursor_interact;
		this.cursors[5] = this.cursor_interact_back;
		this.cursors[6] = this.cursor_look;
		this.cursors[7] = this.cursor_objekte;
		this.cursors[8] = this.cursor_skip;
	}

	public virtual void Update()
	{
	}

	public virtual void Main()
	{
	}
}
