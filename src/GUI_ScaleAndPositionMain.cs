using UnityEngine;

/// <summary>
/// The interface's safe-frame measure: the part of the screen width that a 4:3 frame at the screen's
/// height takes (1 on 4:3, 0.75 on 16:9). MainGameScript.Awake sets it; the interface elements place
/// themselves by it.
/// </summary>
[System.Serializable]
public class GUI_ScaleAndPositionMain : MonoBehaviour
{
	public static float widthPercentUsedInSafeFrame = 1f;
}
