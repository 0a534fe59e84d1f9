/*
 * Gives click feedback only: on release it plays the attached GUI_Button_Feedback's click effect
 * and sound when present, and takes no further action.
 */
using UnityEngine;

[System.Serializable]
public class RequestDownloadButton : MonoBehaviour {
	
	public GameObject requester;
	public GameObject plane;
	
	public MainGameScript MGS;
	
	
	public GUI_Button_Feedback highlighting;

	public virtual void Start (){
		MGS = (MainGameScript) GameObject.Find ("Main").GetComponent(typeof(MainGameScript));
		// highlighting is assigned only when the component exists, which the null check in
		// OnMouseUp relies on.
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
		
	}
	
	public virtual void Main() {
	}
}
