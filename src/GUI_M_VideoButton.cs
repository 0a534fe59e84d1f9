/*
 * Button that starts a cinematic chosen by its own GameObject name. It uses the same
 * first-touch-to-mouse-callback mapping as the other menu buttons. Its release sets the Data menu
 * and cinema flags and hands the action to the MainGameScript interpreter.
 */
using System;
using UnityEngine;
using UnityScript.Lang;
using Boo.Lang;

 [Serializable]
public class GUI_M_VideoButton : MonoBehaviour
{
	public bool over ;
	public bool touchBeganHere ;
	public MainGameScript MGS ;
	public string videoName ;
	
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
		// Unlike the other buttons, there is no hit test here, so any call to OnMouseUp acts
		// whenever MGS.blockInput is false.
		if ( ! MGS.blockInput ) {
			Data.menu = true;
			Data.cinema = true;
			// The GameObject's name must parse as an integer. It is passed to SetAction together
			// with 13.
			MGS.interpreter.SetAction ( ( UnityBuiltins.parseInt ( gameObject.name )), 13 );
		}
	}
}
