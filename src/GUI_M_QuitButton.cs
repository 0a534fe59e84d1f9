/*
 * Quit button that closes the application when it is released over its GUITexture. Update maps the
 * first touch onto the mouse callbacks and keeps over true while the touch stays on the texture.
 * Unity's own mouse events call OnMouseUp directly on desktop, and the touch path calls it too.
 */
using System;
using UnityEngine;
using UnityScript.Lang;
using Boo.Lang;

[Serializable]
public class GUI_M_QuitButton : MonoBehaviour
{
	public bool over ;
	public bool touchBeganHere ;
	public MainGameScript MGS ;
	public GameObject buttons ;
	public GameObject backButton ;
	
	public virtual void  Start () {
		MGS = ( GameObject.Find( "Main").GetComponent(typeof(MainGameScript)) as MainGameScript);
	}
	public virtual void  Update () {
		if ( Input.touchCount > 0 ) {
			var touch = Input.touches[0];
			if ( over )  OnMouseOver ();
			if ( touch.phase == TouchPhase.Began && GetComponent< GUITexture >(). HitTest ( touch.position )) {
				over = true;
				touchBeganHere = true;
				OnMouseEnter ();
			}
			// Only a touch that is still over the button when it ends counts as a release. over is
			// reset first, so OnMouseUp falls back to hit-testing.
			if ( over && touch.phase == TouchPhase.Ended ) {
				touchBeganHere = false;
				over = false;
				OnMouseUp ();
				OnMouseExit ();
			}
			if ( over ) {
				if ( touch.phase == TouchPhase.Moved && ! GetComponent< GUITexture >(). HitTest ( touch.position )) {
					over = false;
					touchBeganHere = false;
					OnMouseExit ();
				}
			} else {
				if ( touch.phase == TouchPhase.Moved && GetComponent< GUITexture >(). HitTest ( touch.position )) {
					over = true;
					OnMouseOver ();
				}
			}
		}
	}
	public virtual void  OnMouseOver () {
	}
	public virtual void  OnMouseEnter () {
	}
	public virtual void  OnMouseDown () {
	}
	public virtual void  OnMouseExit () {
	}
	public virtual void  OnMouseUp () {
		Touch touch  = default(Touch);
		if ( Input.touchCount > 0 ) touch = Input.touches[0];
		// If either the touch position or the mouse position hits the texture, Application.Quit is
		// called.
		if ( over || GetComponent< GUITexture >(). HitTest ( touch.position ) || GetComponent< GUITexture >(). HitTest ( Input.mousePosition )) Application.Quit ();
	}
}
