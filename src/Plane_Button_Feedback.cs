using UnityEngine;

/// <summary>
/// The click look of a button drawn on a plane (a renderer in front of the interface camera): its
/// material shows clickColor for clickTime seconds after a click, then normalColor again. The
/// button scripts play clickSound themselves.
/// </summary>
[System.Serializable]
public class Plane_Button_Feedback : MonoBehaviour
{
	public AudioClip clickSound;
	public Color normalColor = Color.white;
	public Color clickColor = new Color(0.6f, 0.6f, 0.6f, 1f);
	public float clickTime = 0.2f;
	// seconds the click colour still shows; menus may stop game time, so it runs on real time
	public float clickTimer = -1;

	public virtual void Update()
	{
		if (clickTimer > 0)
		{
			clickTimer -= Time.unscaledDeltaTime;
			if (clickTimer <= 0) GetComponent<Renderer>().material.color = normalColor;
		}
	}

	public virtual void Click()
	{
		clickTimer = clickTime;
		GetComponent<Renderer>().material.color = clickColor;
	}
}
