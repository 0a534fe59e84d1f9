/*
 * Starts a portal action when the button is clicked or tapped. A touch on the first finger that
 * ends over its GUI texture runs the same handler as a mouse release. The handler leaves the menu,
 * enters play mode, hides the button and sends the interpreter action 13 with the object's name,
 * so that name must parse as an integer.
 */
using UnityEngine;

[System.Serializable]
public class PortalButton : MonoBehaviour {
	
	public MainGameScript MGS;
	
	// Use this for initialization
	public virtual void Start (){
		MGS = (MainGameScript) GameObject.Find ("Main").GetComponent(typeof(MainGameScript));
	}
	
	// Update is called once per frame
	public virtual void Update (){
		
		
		if(Input.touchCount > 0){
			Touch touchedScreen = Input.touches [0];
			if((touchedScreen.phase == TouchPhase.Ended) && (gameObject.GetComponent <GUITexture>().HitTest( touchedScreen.position))){
				MGS.playMode = true;
				OnMouseUp();
			}
		}
	} 
	
	public virtual void OnMouseUp() {
		Data.menu = false;
		MGS.playMode = true;
		gameObject.SetActive (false);
		MGS.TooltipTopAlwaysVisible = true;
		((Interpreter) GameObject.Find ("PanelInventory").GetComponent(typeof(Interpreter))).SetAction(int.Parse(gameObject.name), 13);
	}
	
	public virtual void Main() {
	}
}
