/*
 * Handles choosing to save before going to the menu. It closes this dialog and plane, unblocks
 * menu input, marks a pending return to the menu and opens the save location requester.
 */
using UnityEngine;

[System.Serializable]
public class RequestSaveOnQuit : MonoBehaviour {
	
	public GameObject saveLocationRequester;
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
		requester.SetActive (false);
		plane.SetActive (false);
		// SaveRequest.Save checks this flag and leaves for the main menu after the chosen slot is
		// written.
		Data.wantsToMenu = true ;
		saveLocationRequester.SetActive (true);
		
		
	}
	
	public virtual void Main() {
	}
}
