using UnityEngine;

[System.Serializable]
public class GUI_Button_Feedback : MonoBehaviour
{
	public AudioClip clickSound;

	public virtual void Init() { }
	public virtual void Over() { }
	public virtual void Exit() { }
	public virtual void Click() { }
}
