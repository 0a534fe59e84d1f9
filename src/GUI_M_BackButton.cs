/*
 * Returns from a submenu to the main menu buttons. On release it hides the cinema, options,
 * load/save and credits panels, reactivates buttons, deactivates itself and saves game properties.
 * If LocalizationManager.chosenNotReadyLanguage is set, it instead shows the requester and black
 * plane and stays open. Update turns touches into mouse-style calls, and a click only counts while
 * Data.clickRecognized and Data.blockMenuInput are both false.
 */
using UnityEngine;

[System.Serializable]
public class GUI_M_BackButton : MonoBehaviour {

	public bool over = false;
	public bool touchBeganHere = false;
	
	public MainGameScript MGS;
	
	public GameObject buttons;
	public GameObject backButton;
	
	public GameObject requester;
	public GameObject blackPlane;
	
	public GUI_Button_Feedback highlighting;
	
	// Use this for initialization
	public void  Start (){
		MGS = (MainGameScript) GameObject.Find("Main").GetComponent(typeof(MainGameScript));

		if(this.gameObject.GetComponent("GUI_Button_Feedback")) highlighting = (GUI_Button_Feedback) this.gameObject.GetComponent(typeof(GUI_Button_Feedback));
	}
	
	// Update is called once per frame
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
				// over is cleared before OnMouseUp runs, so a touch release passes the check there
				// through the touch position hit test, not through over.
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
	}
	
	public void  OnMouseEnter (){
	}
	
	public void  OnMouseDown (){
	}
	
	public void  OnMouseExit (){
	}
	
	
	public void  OnMouseUp (){
		// With no touch, the default Touch has a zero position, and the mouse position test covers
		// desktop clicks.
		Touch touch = default(Touch);
		if(Input.touchCount > 0) touch = Input.touches[0];
		
		if(over || gameObject.GetComponent<GUITexture>().HitTest(touch.position) || gameObject.GetComponent<GUITexture>().HitTest(Input.mousePosition)) {
			if(!Data.clickRecognized && !Data.blockMenuInput) { // !=W doppelter Klick auf SaveGameButtons
				if(highlighting) {
					highlighting.Click();
					if(highlighting.clickSound) MGS.interpreter.PlaySound(highlighting.clickSound);
				}
				
				// Set before acting, so a second release is ignored until other code clears the
				// flag.
				Data.clickRecognized = true;
				
				// GUI_LocaTestButton writes this flag when a speech language whose bundle is not
				// ready was picked.
				if(!LocalizationManager.chosenNotReadyLanguage) {
					GameObject.Find("PanelCinema").GetComponent<CinemaPanel>().Hide();
					GameObject.Find("PanelMOptions").GetComponent<MenuOptionsPanel>().Hide();
					GameObject.Find("PanelMLoadSave").GetComponent<MenuLoadSavePanel>().Hide();
					GameObject.Find("PanelCredits").GetComponent<CreditsPanel>().Hide();
					
					buttons.SetActive(true);
					this.gameObject.SetActive(false);
					
					// Game properties are saved only on a successful return, not when the
					// requester is shown.
					Data.SaveGameProperties();
				} else {
					print ("Eine nicht heruntergeladene Sprache wurde gewählt. Laden sie sie herunter oder wählen sie ein andere.");
					
					requester.SetActive(true);
					blackPlane.SetActive(true);
				}
			}
		}
	}
}
