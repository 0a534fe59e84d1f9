/*
 * Cloud save button for the load/save menu. A release first checks network reachability. It then
 * blocks menu input and shows either the error requester or the confirmation requester, together
 * with the backing plane. PerformUpload and PerformDownload run the NativeCloudStore transfer,
 * hide the requester and show the matching success or failure requester. A successful download
 * also passes menu to MGS.LoadFromiCloud.
 */
using System;
using UnityEngine;
using UnityScript.Lang;
using Boo.Lang;

[Serializable]
public class GUI_M_iCloud : MonoBehaviour
{
	public bool over   ;
	public bool touchBeganHere ;
	public MainGameScript MGS  ;
	public bool upload ;
	public MenuLoadSavePanel menu ;
	public GameObject requester;
	public GameObject plane;
	public GameObject errorRequester;
	public GameObject loadSuccessRequester;
	public GameObject loadFailRequester;
	public GameObject saveSuccessRequester;
	public GameObject saveFailRequester;
	 
	public virtual void  Start () {
		MGS = ( GameObject.Find( "Main").GetComponent(typeof(MainGameScript)) as MainGameScript);
	}
	public virtual void Update () {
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
	/// <summary>
	/// The mouse callbacks also keep over in step, so hover state matches on desktop.
	/// </summary>
	public virtual void  OnMouseOver () {
		over = true;
	}
	public virtual void  OnMouseEnter () {
	}
	public virtual void  OnMouseDown () {
	}
	public virtual void  OnMouseExit () {
		over = false;
	}
	public virtual void  OnMouseUp () {
		// Setting Data.blockMenuInput makes this handler ignore further presses for as long as the
		// flag stays set.
		if ( ! Data.blockMenuInput ) {
			if ( Application.internetReachability == NetworkReachability.NotReachable ) {
				Data.blockMenuInput = true;
				errorRequester.SetActive ( true );
				plane.SetActive ( true );
			} else {
				if ( upload ) {
					Data.blockMenuInput = true;
					requester.SetActive ( true );
					plane.SetActive ( true );
					over = false;
				} else {
					Data.blockMenuInput = true;
					requester.SetActive ( true );
					plane.SetActive ( true );
					over = false;
				}
			}
		}
	}
	/// <summary>
	/// The result of Upload chooses which requester appears.
	/// </summary>
	public virtual void  PerformUpload () {
		requester.SetActive ( false );
		( NativeCloudStore.Upload () ? saveSuccessRequester : saveFailRequester ).SetActive ( true );
	}
	public virtual void  PerformDownload () {
		requester.SetActive ( false );
		// The game state is loaded from the cloud before the success requester is shown. A failed
		// download loads nothing.
		if ( NativeCloudStore.Download () ) { MGS.LoadFromiCloud ( menu ); loadSuccessRequester.SetActive ( true ); }
		else loadFailRequester.SetActive ( true );
	}
}
