/*
 * Fills one save-slot entry with its date text, a location label and a screenshot that loads
 * asynchronously. Init starts a WWW request for screen<index>.png in the persistent data path and
 * sets loadActive. Update polls that request each frame and puts the texture on the Picturee child
 * once it is done. Clicking the slot shows its delete button.
 */
using UnityEngine;
using System;

[System.Serializable]
public class SaveSlotFunctions : MonoBehaviour {
	
	public GameObject deleteButton;
	public GameObject saveButton;
	public GameObject loadButton;
	
	public int slot;
	
	public float timer;
	public bool deleteActive;

	public bool inGame;
	
	public int touchCount;
	public WWW www;
	public bool loadActive;
	
	public virtual void Start() {
		gameObject.GetComponent<Animation>()["SaveSlotShake"].layer = 1;
		gameObject.GetComponent<Animation>()["SaveSlotNormal"].layer = 1;
	} 
	
	public virtual void Init(int index, string datum , string ort, string picture) {
		// Besides filling the slot, this overload resets timer to -1 and crossfades to the normal
		// animation.
		Init(index, datum, ort, picture, false);
		timer = -1;
		deleteButton.SetActive (false);
		
		gameObject.GetComponent<Animation>().CrossFade("SaveSlotNormal");
	}
	
	// Update is called once per frame
	public virtual void Update (){
		if (loadActive && www.isDone) {
			loadActive = false;
			((GUITexture) (transform.FindChild ("Picturee")).GetComponent(typeof(GUITexture))).texture = www.texture;
		}
	}
	
	public virtual void Init(int index, string datum , string ort, string picture, bool inGame) {
		((GUIText) (transform.FindChild ("Text")).GetComponent(typeof(GUIText))).text = datum;
		// A numeric location is looked up: column 6 of that row of Data.aObj holds a text index,
		// and a non-blank entry replaces ort with Data.aText at that index. For example, ort "12"
		// with aObj[12,6] "40" shows aText[40]. A non-numeric ort is shown as given.
		int number = -1;
		if (int.TryParse(ort, out number) ) {
			string ortLocation = Data.aObj[ number , 6 ] ;
			if (ortLocation.Trim() != string.Empty) ort =  Data.aText[  int.Parse( ortLocation ) ] ;
		}
		((GUIText) (transform.FindChild ("Text2")).GetComponent(typeof(GUIText))).text = ort;
		
		string path = Application.persistentDataPath + "/";
		print(path + "screen" + index + ".png");
		www = new WWW(string.Concat(new String [] {"file://" , path , "screen" , index.ToString() , ".png"}));
		loadActive = true;
		
		deleteButton.SetActive (false);
	}
	
	public virtual void OnMouseUp() {
		Data.clickRecognized = false;
		// a click on the slot offers its delete button, which Init hides
		deleteButton.SetActive(true);
	}
	
	public virtual void Main() {
	}
}
