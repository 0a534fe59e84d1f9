/*
 * Drives the save or delete confirmation dialog for one slot. Request moves the dialog to its
 * parent's origin, blocks menu input, stores the slot and shows either the save or the delete
 * button. The buttons then call Save, Delete or Cancel, and each of these unblocks menu input and
 * deactivates the dialog and plane. Save writes the slot and goes to the main menu when a return
 * is pending; Delete removes the slot and refreshes the parent panel's save list.
 */
using UnityEngine;

[System.Serializable]
public class SaveRequest : MonoBehaviour {
	
	public int m_slot;
	
	public GameObject plane;
	public GameObject saveButton;
	public GameObject deleteButton;
	
	public GameObject saveRequest;
	
	public GameObject cancelButton;
	
	public GameObject panelInventory;
	public GameObject panelInterface;
	
	public MainGameScript MGS;
	
	public virtual void Start (){
	}
	
	// Update is called once per frame
	public virtual void Update (){
	}
	
	/// <summary>
	/// A type of 1 asks to save and also shows the backing plane; any other value asks to delete
	/// and leaves the plane as it was.
	/// </summary>
	public virtual void Request(  int slot ,   int type  ) {
		
		transform.localPosition= new Vector3 ( 0, 0, 0); 
	
	
		Data.blockMenuInput = true ;
		m_slot = slot;
		if (type == 1)
		{
			saveButton.SetActive (true);
			deleteButton.SetActive (false);
			
			
			
			plane.SetActive (true);
		}
		else
		{
			saveButton.SetActive (false);
			deleteButton.SetActive (true);
		}
	}		
	
	public virtual void Save() {
	
		Data.blockMenuInput = false ;
		
		Data.SaveFromSlot(m_slot);
		plane.SetActive (false);
		if(Data.wantsToMenu )
		{
			((MenuLoadSavePanel) GameObject.Find ("PanelInGameLoadSave").GetComponent(typeof(MenuLoadSavePanel))).Hide();
			Data.menu = true ;
			((MainGameScript) MGS.GetComponent(typeof(MainGameScript))).GoToMainMenu();
		}
		gameObject.SetActive (false);
		// the game goes on: its load/save panel closes (Show lists the new save next time)
		((MenuLoadSavePanel) transform.parent.GetComponent(typeof(MenuLoadSavePanel))).Hide();
		Data.menu = false ;
		MGS.playMode = true ;
	}
	
	public virtual void Delete() {
	
		Data.blockMenuInput = false ;		
		
		Data.DeleteFromSlot(m_slot);
		((MenuLoadSavePanel) gameObject.transform.parent.gameObject.GetComponent(typeof(MenuLoadSavePanel))).GetSaveGames();
		gameObject.SetActive (false);
		
		plane.SetActive (false);		
		
	}
	
	public virtual void Cancel() {
		
		Data.blockMenuInput = false ;
		gameObject.SetActive (false);
		plane.SetActive (false);		
	}
	
	/// <summary>
	/// Only moves the dialog far to the side; it stays active and keeps m_slot until Save, Delete
	/// or Cancel closes it.
	/// </summary>
	public virtual void Hide () {
		transform.position= new Vector3 ( 10000, 0, 0); 
	}
	
	public virtual void Main() {
	}
}
