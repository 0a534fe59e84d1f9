using UnityEngine;

[System.Serializable]
public class Plane_Button_Feedback : MonoBehaviour
{
	public AudioClip clickSound;

	public virtual void Click() { }
}
