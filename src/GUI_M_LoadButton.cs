/*
 * Opens the load/save panel from the main menu, hiding the main buttons and showing the back
 * button, but only while Data.sync is true. Update maps the first touch to mouse-style calls. If
 * the highlighting component is present, it gets Over and Exit feedback, and Click and a sound
 * only when the panel actually opens.
 */
using UnityEngine;

[System.Serializable]
public class GUI_M_LoadButton : MonoBehaviour {

	public bool over = false;
	public bool touchBeganHere = false;
	
	public MainGameScript MGS;
	
	public GameObject buttons;
	public GameObject backButton;
	
	public Touch touch;
	
	public GUI_Button_Feedback highlighting;
	
	
	// Use this for initialization
	public void  Start (){
		if(this.gameObject.GetComponent("GUI_Button_Feedback")) highlighting = (GUI_Button_Feedback) this.gameObject.GetComponent(typeof(GUI_Button_Feedback));
		
		MGS = (MainGameScript) GameObject.Find("Main").GetComponent(typeof(MainGameScript));
	}
	
	// Update is called once per frame
	public void  Update (){
		if(Input.touchCount > 0) {
			// This local hides the touch field, so the field is only updated inside OnMouseUp.
			Touch touch = Input.touches[0];

			
			// Touch Eingabe
			if(over) OnMouseOver();
			
			if(touch.phase == TouchPhase.Began && gameObject.GetComponent<GUITexture>().HitTest(touch.position)) {
				over = true;
				touchBeganHere = true;
				OnMouseEnter();
			}
			
			
			if(over == true && touch.phase == TouchPhase.Ended) {
				touchBeganHere = false;
				// over is cleared before OnMouseUp, so a touch release is accepted through the
				// position hit tests.
				over = false;
				
				OnMouseUp();
				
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
		// Highlights only while a touch is down or the left mouse button is held.
		if(highlighting && (Input.touchCount>0 || Input.GetMouseButton(0))) highlighting.Over();
		
	}
	
	public void  OnMouseEnter (){
	}
	
	public void  OnMouseDown (){
	}
	
	public void  OnMouseExit (){
		if(highlighting) highlighting.Exit();
	}
	
	
	public void  OnMouseUp (){
		if(Input.touchCount > 0) touch = Input.touches[0];
		if(over || gameObject.GetComponent<GUITexture>().HitTest(touch.position) || gameObject.GetComponent<GUITexture>().HitTest(Input.mousePosition)) {
			// When Data.sync is false the release is swallowed with no feedback or sound.
			if(Data.sync) {
				if(highlighting) {
					highlighting.Click();
					if(highlighting.clickSound) MGS.interpreter.PlaySound(highlighting.clickSound);
				}

				
				GameObject.Find("PanelMLoadSave").GetComponent<MenuLoadSavePanel>().Show();
				
				buttons.SetActive(false);
				backButton.SetActive(true);
			}
		}
	}
}
