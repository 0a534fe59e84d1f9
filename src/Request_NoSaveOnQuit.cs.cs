/*
 * Leaves the current game for the main menu without saving. On click it plays the optional
 * feedback and unblocks menu input. It then flags a pending return to the menu, clears the timer
 * name and timer lists, turns timers off and closes the dialog and its plane. Finally it hides the
 * in-game load/save panel, restores the time scale and asks the main script to go to the main
 * menu.
 */
using UnityEngine;

[System.Serializable]
public class RequestNoSaveOnQuit : MonoBehaviour {
	
	public GameObject requester;
	public GameObject plane;
	
	public MainGameScript MGS;
	
	public GUI_Button_Feedback highlighting;
	
	
	public virtual void Start (){
		MGS = (MainGameScript) GameObject.Find ("Main").GetComponent(typeof(MainGameScript));
		if ((GUI_Button_Feedback) gameObject.GetComponent(typeof(GUI_Button_Feedback))) highlighting = (GUI_Button_Feedback) gameObject.GetComponent(typeof(GUI_Button_Feedback));
	}
	
	// Update is called once per frame
	public virtual void Update (){
	}
	
	public virtual void OnMouseUp() {
		
		if (highlighting)
		{
			highlighting.Click();
		
			if (highlighting.clickSound)
				MGS.interpreter.PlaySound(highlighting.clickSound);
		}
		
		Data.clickRecognized = true;
		
		Data.blockMenuInput = false ;
		Data.wantsToMenu = true ;
		Data.timerName.Clear();
		Data.timer.Clear();
		Data.timersActive = false ;
		plane.SetActive (false);
		requester.SetActive (false);
		
		
		((MenuLoadSavePanel) GameObject.Find ("PanelInGameLoadSave").GetComponent(typeof(MenuLoadSavePanel))).Hide();
		
		// Reset before GoToMainMenu is called, so the menu runs at normal speed.
		Time.timeScale = 1;
		
		((MainGameScript) MGS.GetComponent(typeof(MainGameScript))).GoToMainMenu();
		

	}
	
	public virtual void Main() {
	}
}
