using UnityEngine;

/// <summary>
/// The mask of a volume bar in the options panel: it shows the stored strength (0..5), of the music
/// for optionIndex 0 and of the sounds for 1, by standing stepWidth further along its local x for
/// each step from zeroPosition, where it stands for 0.
/// </summary>
[System.Serializable]
public class GUI_Bar : MonoBehaviour
{
	public int optionIndex;
	public float zeroPosition;
	public float stepWidth = 0.2f;

	public virtual void computePosition()
	{
		int strength = optionIndex == 0 ? Data.musicStrength : Data.soundStrength;
		Vector3 position = transform.localPosition;
		position.x = zeroPosition + strength * stepWidth;
		transform.localPosition = position;
	}
}
