using UnityEngine;

[System.Serializable]
public class GUI_ScaleAndPositionMain : MonoBehaviour
{
	public static float widthPercentUsedInSafeFrame = 1f;
}
