/*
 * Opens the credits panel from the main menu, hiding the main buttons and showing the back button.
 * It has no highlighting or click sound. Update maps the first touch to mouse-style calls, and
 * OnMouseOver just sets over, which is enough for OnMouseUp to accept a desktop release.
 */
using UnityEngine;

[System.Serializable]
public class GUI_M_CreditsButton : MonoBehaviour {

	public bool over = false;
	public bool touchBeganHere = false;
	
	public MainGameScript MGS;
	
	public GameObject buttons;
	public GameObject backButton;


	// Use this for initialization
	public void  Start (){
		MGS = (MainGameScript) GameObject.Find("Main").GetComponent(typeof(MainGameScript));
	}
	
	public void  Update (){
		if(Input.touchCount > 0) {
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
				// over is cleared before OnMouseUp, so a touch release is accepted through the hit
				// test on the touch position.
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
		over = true;
	}
	
	public void  OnMouseEnter (){
	}
	
	public void  OnMouseDown (){
	}
	
	public void  OnMouseExit (){
	}
	
	
	public void  OnMouseUp (){
		
		// Without touches the default Touch has a zero position, leaving over and the mouse hit
		// test to decide.
		Touch touch = default(Touch);
		if(Input.touchCount > 0) touch = Input.touches[0];
		
		
		if(over || gameObject.GetComponent<GUITexture>().HitTest(touch.position) || gameObject.GetComponent<GUITexture>().HitTest(Input.mousePosition)) {
			GameObject.Find("PanelCredits").GetComponent<CreditsPanel>().Show();
			
			buttons.SetActive(false);
			backButton.SetActive(true);
			// Clears the hover state after the panel is opened.
			over = false;
		}
	}
}
