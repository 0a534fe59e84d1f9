using UnityEngine;
using System.Collections.Generic;

/// <summary>The text colour of each speaker.</summary>
[System.Serializable]
public class SpeakerColors : MonoBehaviour
{
	/// <summary>A speaker's scene object name and the colour of its texts.</summary>
	[System.Serializable]
	public class Speaker
	{
		public string name;
		public Color color = Color.white;
	}

	public Speaker[] speakers = new Speaker[0];
	public Color defaultColor = Color.white;
	// The speakers of the loaded scene under their new names: Loading renames them to their row.
	public Dictionary<string, Color> tempTable = new Dictionary<string, Color>();

	public virtual void ResetTempTable()
	{
		tempTable.Clear();
	}

	/// <summary>Loading renames a scene object to its row: a speaker keeps its colour under the new name.</summary>
	public virtual void ChangeName(string oldName, int row)
	{
		foreach (Speaker speaker in speakers)
		{
			if (speaker.name == oldName) tempTable[row.ToString()] = speaker.color;
		}
	}

	/// <summary>The colour of a speaker given by its row (after the renaming) or its name.</summary>
	public virtual Color GetColor(string name)
	{
		Color color;
		if (tempTable.TryGetValue(name, out color)) return color;
		foreach (Speaker speaker in speakers)
		{
			if (speaker.name == name) return speaker.color;
		}
		return defaultColor;
	}
}
