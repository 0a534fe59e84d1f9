using UnityEngine;

[System.Serializable]
public class GUI_Inventar_Functions : MonoBehaviour
{
	public float holdTime;
}
