using UnityEngine;

[System.Serializable]
public class GUI_CheckBoxButton : MonoBehaviour
{
	public virtual void Set(bool on) { }
}
