/*
 * Each frame while Data.sync is set, puts this object on layer 9 when reference3DObject is at
 * least as far from MGS.Cam3D as MGS.Player is, otherwise on layer 13.
 */
using UnityEngine;

[System.Serializable]
public class HandleHideMask : MonoBehaviour
{
	
	public GameObject reference3DObject;
	private MainGameScript MGS ;
	public bool inFront;
	
	public HandleHideMask ()
	{
	}

	public void Start ()
	{
		MGS = (MainGameScript)(GameObject.Find("Main").GetComponent(typeof(MainGameScript))) ;

	}

	public void Update ()
	{
		if (Data.sync)
		{
		float distSelf = Vector3.Distance(reference3DObject.transform.position,(MGS.Cam3D as Component).transform.position);
		float distPlayer = Vector3.Distance(MGS.Player.transform.position,(MGS.Cam3D as Component).transform.position);
		if (distSelf>=distPlayer) (this as Component).gameObject.layer = 9;
		else (this as Component).gameObject.layer = 13;
		}
	}
}
