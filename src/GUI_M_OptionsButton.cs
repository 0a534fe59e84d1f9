/*
 * Menu button that opens the options panel and works with both mouse and touch. Update turns the
 * first touch into the same OnMouseEnter, Over, Exit and Up calls Unity sends for mouse input, and
 * uses over to track whether the touch is on the GUITexture. Start caches the optional
 * GUI_Button_Feedback and the MainGameScript. OnMouseUp plays the feedback and click sound, shows
 * PanelMOptions, hides buttons and reveals backButton.
 */
using System;
using UnityEngine;
using UnityScript.Lang;
using Boo.Lang;

[Serializable]
public class GUI_M_OptionsButton : MonoBehaviour
{
	public int slotIndex = 0 ;
	public string sName ;
	public bool   over ;
	public bool   touchBeganHere ;
	public GameObject buttons ;
	public GameObject backButton ;
	public GUI_Button_Feedback highlighting ;
	public MainGameScript MGS ;
	 
	public virtual void Start ()
	{
		if ( GetComponent(typeof(GUI_Button_Feedback))) highlighting = GetComponent(typeof(GUI_Button_Feedback)) as GUI_Button_Feedback;
		MGS = ( GameObject.Find( "Main").GetComponent(typeof(MainGameScript)) as MainGameScript);
	}
	public virtual void  Update () {
		if ( Input.touchCount > 0 ) {
			var touch = Input.touches[0];
			if ( over )  OnMouseOver ();
			// A press is captured only if the touch begins inside the texture.
			if ( touch.phase == TouchPhase.Began && GetComponent< GUITexture >(). HitTest ( touch.position )) {
				over = true;
				touchBeganHere = true;
				OnMouseEnter ();
			}
			// over is cleared before OnMouseUp runs, so the release is accepted there by the hit
			// test on the touch position, not by over.
			if ( over && touch.phase == TouchPhase.Ended ) {
				touchBeganHere = false;
				over = false;
				OnMouseUp ();
				OnMouseExit ();
			}
			if ( over ) {
				// Dragging out of the texture cancels the press, so lifting the finger later does
				// nothing.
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
		if ( highlighting ) if ( Input.touchCount > 0 || Input.GetMouseButton ( 0 )) highlighting.Over ();
	}
	public virtual void  OnMouseEnter () {
	}
	public virtual void  OnMouseDown () {
	}
	public virtual void  OnMouseExit () {
		if ( highlighting ) highlighting.Exit ();
	}
	public virtual void  OnMouseUp () {
		Touch touch  = default(Touch);
		if ( Input.touchCount > 0 ) touch = Input.touches[0];
		// With no touch, touch keeps its default value, and the mouse position test covers desktop
		// clicks.
		if ( over || GetComponent< GUITexture >(). HitTest ( touch.position ) || GetComponent< GUITexture >(). HitTest ( Input.mousePosition ))
		if ( Data.sync ) {
			if ( highlighting ) {
				highlighting.Click ();
				if ( highlighting.clickSound ) MGS.interpreter.PlaySound ( highlighting.clickSound );
			}
			( GameObject.Find( "PanelMOptions").GetComponent(typeof(MenuOptionsPanel)) as MenuOptionsPanel).Show ();
			buttons.SetActive ( false );
			backButton.SetActive ( true );
			over = false;
		}
	}
}
