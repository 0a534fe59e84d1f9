/*
 * Quits the application on click and dismisses its dialog on Escape. On Escape it unblocks menu
 * input, closes the requester and plane, sets Data.sync and restores the time scale to 1.
 */
using UnityEngine;

[System.Serializable]
public class RequestQuitAppButton : MonoBehaviour {
	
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
		if (Input.GetKeyUp(KeyCode.Escape))
		{
			Data.clickRecognized = true;	
			Data.blockMenuInput = false ;
			requester.SetActive (false);
			plane.SetActive (false);
			
			Data.sync = true;
			Time.timeScale = 1;
		}
	}
	
	public virtual void OnMouseUp() {
		// An autosave is written only outside the menu scene and when no return to the menu is
		// pending. For example, quitting mid-game saves, but quitting from the main menu does not.
		if (Data.currentSceneIndex != Data.menuScene && !Data.wantsToMenu) Data.SaveAutoSave();
		Application.Quit();
	}
	
	public virtual void Main() {
	}
}
