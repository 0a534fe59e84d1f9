using UnityEngine;
using System.Collections.Generic;

/// <summary>The text colour of each speaker.</summary>
[System.Serializable]
public class SpeakerColors : MonoBehaviour
{
	public virtual void ResetTempTable() { }
	public virtual void ChangeName(string oldName, int row) { }
}
