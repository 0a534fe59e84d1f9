/*
 * Shows and hides an options panel by moving it in front of the interface camera or far to its
 * side, never by deactivating it. Show can reload the stored game properties and refresh the
 * volume bars, check boxes and localisation buttons from them before placing the panel. Hide moves
 * the panel away and, under the same flag, saves the properties back. Start must run before Show
 * or Hide, because both read the camera through the main script that Start looks up.
 */
using UnityEngine;


[System.Serializable]
public class MenuOptionsPanel : MonoBehaviour {
	
	public int scrollIndex;
	
		
	public MainGameScript MGS;
		
	public GameObject musicBar;
	public GameObject soundBar;
	public GameObject shadow;
	public GameObject subtitles;
	public GameObject activateSleep;
	public GameObject gameHelp;
	public GameObject antialiasing;
	
	public GameObject speechButton;
	public GameObject textButton;
	
	public bool inGame;
	public bool inGameGUI;

	
	/// <summary>
	/// When false, Show and Hide only move the panel and neither load nor save properties.
	/// </summary>
	public bool loadProperties = true;
	
	// Use this for initialization
	public virtual void Start (){
		MGS = (MainGameScript) GameObject.Find ("Main").GetComponent(typeof(MainGameScript));
	}
	
	// Update is called once per frame
	public virtual void Update (){
	}
	
	public virtual void Show() {
		// Properties are loaded before any widget is refreshed, so the bars and boxes read the
		// values just loaded into Data.
		if (loadProperties) {
			Data.LoadGameProperties(false);
			((GUI_Bar) musicBar.GetComponent(typeof(GUI_Bar))).computePosition();
			((GUI_Bar) soundBar.GetComponent(typeof(GUI_Bar))).computePosition();
			((GUI_CheckBoxButton) activateSleep.GetComponent(typeof(GUI_CheckBoxButton))).Set(Data.activateSleep);
			((GUI_CheckBoxButton) antialiasing.GetComponent(typeof(GUI_CheckBoxButton))).Set(Data.antialiasing);
			
			((GUI_LocaTestButton) speechButton.GetComponent(typeof(GUI_LocaTestButton))).UpdateVisualization();
			((GUI_LocaTestButton) textButton.GetComponent(typeof(GUI_LocaTestButton))).UpdateVisualization();
		
		}
		
		scrollIndex = 0;
		
		// The in-game layout puts the panel at world x and y zero; the other layout takes the
		// camera's x and y. Both set z to the camera's z plus 200, so a camera at z -100 puts the
		// panel at z 100.
		if(inGameGUI)
		{
			
			float y = (float) 0;
			transform.position = new Vector3(transform.position.x, y, transform.position.z);
			float z = (float) MGS.InterfaceCam.transform.position.z + 200;
			transform.position = new Vector3(transform.position.x, transform.position.y, z);
			float x = (float) 0;
			transform.position = new Vector3(x, transform.position.y, transform.position.z);
		}
		else
		{
			float interfaceposy = MGS.InterfaceCam.transform.position.y;		
			float y = (float) interfaceposy;
			transform.position = new Vector3(transform.position.x, y, transform.position.z);
			float z = (float) @MGS.InterfaceCam.transform.position.z + 200;
			transform.position = new Vector3(transform.position.x, transform.position.y, z);
			float x = (float) MGS.InterfaceCam.transform.position.x;
			transform.position = new Vector3(x, transform.position.y, transform.position.z);
		
		}
	}

	public virtual void Hide() {
		 		
		// Sends the panel 20000 units right of the camera and to z 300; the panel stays active.
		float x = (float) MGS.InterfaceCam.transform.position.x + 20000;
		transform.position = new Vector3(x, transform.position.y, transform.position.z);
		
		int z = (int) 300;
		transform.position = new Vector3(transform.position.x, transform.position.y, z);
		
		// Pairs with the load in Show, so Data's values are written when the panel closes.
		if (loadProperties) Data.SaveGameProperties();
	}
	
	public virtual void Main() {
	}
}
