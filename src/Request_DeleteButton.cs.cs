/*
 * Forwards a click to the SaveRequest on the requester so that it deletes the slot it was opened
 * for, after playing the optional click feedback and sound and flagging the click as handled.
 */
using UnityEngine;

[System.Serializable]
public class RequestDeleteButton : MonoBehaviour {
	
	public GameObject requester;
	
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
		
		// Delete uses the slot stored by SaveRequest.Request, so Request must run first.
		Data.clickRecognized = true;
		((SaveRequest) requester.GetComponent( typeof(SaveRequest))).Delete();
	}
	
	public virtual void Main() {
	}
}
