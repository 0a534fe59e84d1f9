/*
 * Toggles the inventory on release. When Data.sync is set, it flags the click as recognised and
 * outside the safe frame, then through Data.MGS hides the inventory if close is true or shows it
 * otherwise. Releases while sync is off are ignored.
 */
using UnityEngine;

[System.Serializable]
public class ShowInvButton_Functions : MonoBehaviour {
	//show or hide the inventory
	public string sName;
	
	public GameObject go;
	public bool over;
	public bool touchBeganHere;
	
	public MainGameScript mainGameScript;
	
	public bool close;
		
	public GUI_Button_Feedback feedback;
	
	public virtual void Start (){
		feedback = (GUI_Button_Feedback) gameObject.GetComponent(typeof(GUI_Button_Feedback));
	}
	
	// Update is called once per frame
	public virtual void Update (){
	}

	public virtual void OnMouseOver() {
		
	}
	public virtual void OnMouseEnter() {
	}
	
	public virtual void OnMouseDown() {
		
	}
	
	public virtual void OnMouseExit() {
	}
	
	public virtual void OnMouseUp() {
		
		if(Data.sync){
			Data.clickRecognized = true;
			Data.clickOutOfSafeFrame = true;
			if (close) Data.MGS.hideInventory();
			else Data.MGS.showInventory();
		}
	}
	
	public virtual void Main() {
	}	
}
