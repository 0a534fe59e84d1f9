/*
 * On click, closes a requester dialog and its backing plane, first playing the click effect and
 * sound if a GUI_Button_Feedback is attached. It then unblocks menu input, sets Data.sync and puts
 * Time.timeScale back to 1 so game time runs at normal speed again.
 */
using UnityEngine;

[System.Serializable]
public class RequestBackButton : MonoBehaviour {
	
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
		
		Data.sync = true;
		Time.timeScale = 1;
	}
	
	public virtual void Main() {
	}
}
