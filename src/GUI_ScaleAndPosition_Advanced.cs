using UnityEngine;

[System.Serializable]
public class GUI_ScaleAndPosition_Advanced : MonoBehaviour
{
	public float safeFrameWidth = 1f;

	public virtual void AdjustGUI() { }
}
