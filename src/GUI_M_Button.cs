using UnityEngine;

/// <summary>
/// Empty behaviour with no state of its own.
/// </summary>
[System.Serializable]
public class GUI_M_Button : MonoBehaviour {
	// Use this for initialization
	public void  Start (){
		
	}
	
	// Update is called once per frame
	public void  Update (){
		
	}

}
