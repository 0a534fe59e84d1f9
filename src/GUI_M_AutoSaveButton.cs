/*
 * Resumes play from the autosave when released. Start hides the button if Data.autoSave is null or
 * empty. Update turns the first touch into the same enter, over, up and exit calls that mouse
 * input produces. OnMouseUp, when over is set and Data.sync is true, leaves the menu, restores
 * input and normal time scale, and then calls MGS.LoadAutoSave.
 */
using UnityEngine;

[System.Serializable]
public class GUI_M_AutoSaveButton : MonoBehaviour {
	
	public bool over = false;
	public bool touchBeganHere = false;
	
	public MainGameScript MGS;
	
	public GUI_Button_Feedback highlighting;
	
	public Touch touch;
	
	
	// Use this for initialization
	public void  Start (){
		if(this.gameObject.GetComponent("GUI_Button_Feedback")) highlighting = (GUI_Button_Feedback) this.gameObject.GetComponent(typeof(GUI_Button_Feedback));
		
		MGS = (MainGameScript) GameObject.Find("Main").GetComponent(typeof(MainGameScript));
		
		// With no autosave stored the button is deactivated, so it stops receiving Update and
		// mouse events.
		if(Data.autoSave == null || Data.autoSave == string.Empty)
		   this.gameObject.SetActive(false);
		   
	}
	
	// Update is called once per frame
	public void  Update (){
		if(Input.touchCount > 0) {
			touch = Input.touches[0];
			// Keeps over refreshed each frame while the touch stays on the button.
			if(over) OnMouseOver();
	
			if(touch.phase == TouchPhase.Began && gameObject.GetComponent<GUITexture>().HitTest(touch.position)) {
				over = true;
				touchBeganHere = true;
				OnMouseEnter();
			}
			
			// OnMouseUp needs over still true, so it is cleared after the release is handled.
			if(over == true && touch.phase == TouchPhase.Ended) {
				touchBeganHere = false;
				
				
				OnMouseUp();
				over = false;
				OnMouseExit();
				
			}
			
			
			if(over == true) {
				if(touch.phase == TouchPhase.Moved && !gameObject.GetComponent<GUITexture>().HitTest(touch.position)) {
					over = false;
					touchBeganHere = false;
					OnMouseExit();
				}
			} else {
				if(touch.phase == TouchPhase.Moved && gameObject.GetComponent<GUITexture>().HitTest(touch.position)) {
					over = true;
					OnMouseOver();
				}
			}
		}
	}
	
	
	public void  OnMouseOver (){
		 over = true;
	}
	
	public void  OnMouseEnter (){
		
	}
	
	public void  OnMouseDown (){
	}
	
	public void  OnMouseExit (){
		over = false;
	}
	
	
	public void  OnMouseUp (){
		if(Input.touchCount > 0) {
			Touch touch = Input.touches[0];
		}
		
		// Both a hovered or touched state and Data.sync are required; otherwise the release does
		// nothing.
		if(over && Data.sync) {
			if(highlighting) {
				highlighting.Click();
				if(highlighting.clickSound) MGS.interpreter.PlaySound(highlighting.clickSound);
			}
			
			
			Data.menu = false;
			MGS.TooltipTopAlwaysVisible=true;
			MGS.BlockPlayerInput(false);
			
			MGS.playMode = true;
			
			Data.setPlayerPosition = true;
			
			Time.timeScale = 1;
			
			// Marks the click as handled before loading; GUI_M_BackButton checks this same flag to
			// ignore repeated clicks.
			Data.clickRecognized = true;
			
			MGS.LoadAutoSave();
		}
	}
}
