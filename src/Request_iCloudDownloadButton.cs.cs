/*
 * On click, plays the optional feedback and click sound, then starts a download through the
 * GUI_M_iCloud assigned to downloadButton, which must be set in the inspector.
 */
using UnityEngine;

[System.Serializable]
public class RequestiCloudDownloadButton : MonoBehaviour {
	
	public GameObject requester;
	public GameObject plane;
	
	public MainGameScript MGS;
	public GUI_Button_Feedback highlighting;
	public GUI_M_iCloud downloadButton;
	
	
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
		
		downloadButton.PerformDownload();
		
	}
	
	public virtual void Main() {
	}
}
