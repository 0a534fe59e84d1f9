/*
 * Saves to the slot chosen in the SaveRequest. It runs as a coroutine so the saving message can
 * appear before the save work starts.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class RequestSaveButton : MonoBehaviour {
	
	public GameObject requester;
	public GameObject savingMessage;
	
	
	public MainGameScript MGS;
	
	public GUI_Button_Feedback highlighting;
	
	public virtual void Start (){
		MGS = (MainGameScript) GameObject.Find ("Main").GetComponent(typeof(MainGameScript));
		if ((GUI_Button_Feedback) gameObject.GetComponent(typeof(GUI_Button_Feedback))) highlighting = (GUI_Button_Feedback) gameObject.GetComponent(typeof(GUI_Button_Feedback));
	}
	
	// Update is called once per frame
	public virtual void Update (){
	}

	public virtual IEnumerator OnMouseUp() {
		
		if (highlighting)
		{
			highlighting.Click();
		
			if (highlighting.clickSound)
				MGS.interpreter.PlaySound(highlighting.clickSound);
		}
		
		// The requester is only moved off screen here; its Save deactivates it afterwards.
		savingMessage.SetActive (true);
		((SaveRequest) requester.GetComponent( typeof(SaveRequest))).Hide();
		
		// The tiny wait suspends the coroutine, so at least one frame draws the message and the
		// moved requester before Save runs on a later frame.
		yield return new WaitForSeconds(0.00000000001f);
		
		Data.clickRecognized = true;	
	
		Data.menu = false;
		MGS.TooltipTopAlwaysVisible = true ;
		MGS.showTooltip();
		((SaveRequest) requester.GetComponent( typeof(SaveRequest))).Save();
		Time.timeScale = 1;
		savingMessage.SetActive (false);
	}
	
	public virtual void Main() {
	}
}
