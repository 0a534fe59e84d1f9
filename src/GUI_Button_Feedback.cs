using UnityEngine;

/// <summary>
/// The hover and click look of a GUITexture button, by the texture's colour: normalColor at rest,
/// overColor while pressed over it, clickColor for clickTime seconds after a click. The button
/// scripts play clickSound themselves.
/// </summary>
[System.Serializable]
public class GUI_Button_Feedback : MonoBehaviour
{
	public AudioClip clickSound;
	public Color normalColor = new Color(0.5f, 0.5f, 0.5f, 0.5f);
	public Color overColor = new Color(0.7f, 0.7f, 0.7f, 0.5f);
	public Color clickColor = new Color(0.3f, 0.3f, 0.3f, 0.5f);
	public float clickTime = 0.2f;
	// seconds the click colour still shows; menus may stop game time, so it runs on real time
	public float clickTimer = -1;

	public virtual void Update()
	{
		if (clickTimer > 0)
		{
			clickTimer -= Time.unscaledDeltaTime;
			if (clickTimer <= 0) GetComponent<GUITexture>().color = normalColor;
		}
	}

	// The button at rest, before it is shown or hidden.
	public virtual void Init()
	{
		clickTimer = -1;
		GetComponent<GUITexture>().color = normalColor;
	}

	public virtual void Over()
	{
		if (clickTimer <= 0) GetComponent<GUITexture>().color = overColor;
	}

	public virtual void Exit()
	{
		if (clickTimer <= 0) GetComponent<GUITexture>().color = normalColor;
	}

	public virtual void Click()
	{
		clickTimer = clickTime;
		GetComponent<GUITexture>().color = clickColor;
	}
}
