/*
 * On click, plays the optional button feedback and sound, marks the click as handled in Data, and
 * passes the cancel to the SaveRequest on the requester object.
 */
using UnityEngine;

[System.Serializable]
public class RequestCancelButton : MonoBehaviour {
	
	public GameObject requester;
	public GameObject backButton;
	public GameObject optionButton;
	public GameObject menuButton;
	public GameObject saveLocationMessage;
	
	
	public MainGameScript MGS;
	
	public GUI_Button_Feedback highlighting;
	
	public virtual void Start (){
		MGS = (MainGameScript) GameObject.Find ("Main").GetComponent(typeof(MainGameScript));
		// The feedback component is optional; without it highlighting stays null, and OnMouseUp
		// skips the click effect and sound.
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
		
		// The requester must carry a SaveRequest; its Cancel unblocks menu input and closes the
		// dialog and its plane.
		Data.clickRecognized = true;
		((SaveRequest) requester.GetComponent( typeof(SaveRequest))).Cancel();
	}
	
	public virtual void Main() {
	}
}
