/*
 * Shows the panel by matching the 2D camera's x and y and placing it 200 units beyond the camera
 * in z. Hides it by moving it 12000 units to the camera's right and to z 300, without deactivating
 * it. Show also resets the scroll index, and Start must have found the main script first.
 */
using UnityEngine;

[System.Serializable]
public class OptionsPanel : MonoBehaviour {
	
	public int scrollIndex;
		
	public MainGameScript MGS;
	
	
	// Use this for initialization
	public virtual void Start (){
		MGS = (MainGameScript) GameObject.Find ("Main").GetComponent(typeof(MainGameScript));
	}
	
	// Update is called once per frame
	public virtual void Update (){
	}
	
	public virtual void Show() {
		scrollIndex = 0;
		float cam2dposy = MGS.Cam2D.transform.position.y;		
		float y = (float) cam2dposy;
		transform.position = new Vector3(transform.position.x, y, transform.position.z);
		print(MGS.Cam2D.transform.position.z);
		float z = (float) @MGS.Cam2D.transform.position.z + 200;
		transform.position = new Vector3(transform.position.x, transform.position.y, z);
		float x = (float) MGS.Cam2D.transform.position.x;
		transform.position = new Vector3(x, transform.position.y, transform.position.z);
	}

	public virtual void Hide() {
		 		
		float x = (float) MGS.Cam2D.transform.position.x + 12000;
		transform.position = new Vector3(x, transform.position.y, transform.position.z);
		
		int z = (int) 300;
		transform.position = new Vector3(transform.position.x, transform.position.y, z);
	}
	
	public virtual void Main() {
	}
}
