using UnityEngine;

[System.Serializable]
public class GUI_Bar : MonoBehaviour
{
	public virtual void computePosition() { }
}
