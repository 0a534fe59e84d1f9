/*
 * On click, plays the optional feedback and click sound, then starts an upload through the
 * GUI_M_iCloud assigned to uploadButton, which must be set in the inspector.
 */
using UnityEngine;

[System.Serializable]
public class RequestiCloudUploadButton : MonoBehaviour {
	
	public GameObject requester;
	public GameObject plane;
	
	public MainGameScript MGS;
	public GUI_Button_Feedback highlighting;
	
	public GUI_M_iCloud uploadButton;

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
		
		uploadButton.PerformUpload();
		
	}
	
	public virtual void Main() {
	}
}
