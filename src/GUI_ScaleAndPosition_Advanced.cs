using UnityEngine;

/// <summary>
/// Places and scales an interface element laid out for a 1024x768 screen inside the 4:3 safe frame
/// of the real screen: its viewport x is drawn into the middle safeFrameWidth of the screen, and its
/// pixel inset (GUITexture) or font size and pixel offset (GUIText) grow with the screen height.
/// </summary>
[System.Serializable]
public class GUI_ScaleAndPosition_Advanced : MonoBehaviour
{
	// Part of the screen width the safe frame takes (1 on a 4:3 screen, 0.75 on 16:9).
	public float safeFrameWidth = 1f;

	public virtual void Awake()
	{
		// The width MainGameScript found; it sets the tooltip panel's own, which may wake first.
		safeFrameWidth = GUI_ScaleAndPositionMain.widthPercentUsedInSafeFrame;
	}

	public virtual void AdjustGUI()
	{
		float scale = Screen.height / 768f;
		Vector3 position = transform.position;
		position.x = 0.5f + (position.x - 0.5f) * safeFrameWidth;
		transform.position = position;
		GUITexture texture = GetComponent<GUITexture>();
		if (texture) texture.pixelInset = new Rect(texture.pixelInset.x * scale, texture.pixelInset.y * scale, texture.pixelInset.width * scale, texture.pixelInset.height * scale);
		GUIText text = GetComponent<GUIText>();
		if (text)
		{
			text.fontSize = (int)(text.fontSize * scale);
			text.pixelOffset = text.pixelOffset * scale;
		}
	}
}
