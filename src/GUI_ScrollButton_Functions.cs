using UnityEngine;

[System.Serializable]
public class GUI_ScrollButton_Functions : MonoBehaviour
{
	public virtual void Init() { }
}
