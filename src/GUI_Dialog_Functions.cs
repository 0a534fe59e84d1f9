using UnityEngine;

[System.Serializable]
public class GUI_Dialog_Functions : MonoBehaviour
{
	public DialogSystem DS;
}
