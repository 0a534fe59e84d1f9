using UnityEngine;

/// <summary>
/// A check box of the options panel for one setting: Data.activateSleep for optionIndex 0,
/// Data.antialiasing for 1. Set shows a state (checkedTexture or uncheckedTexture on its renderer);
/// a click flips the setting and shows it. The panel stores the settings when it closes.
/// </summary>
[System.Serializable]
public class GUI_CheckBoxButton : MonoBehaviour
{
	public int optionIndex;
	public Texture checkedTexture;
	public Texture uncheckedTexture;
	public bool on;
	public Plane_Button_Feedback highlighting;

	public virtual void Start()
	{
		highlighting = GetComponent<Plane_Button_Feedback>();
	}

	public virtual void Set(bool on)
	{
		this.on = on;
		GetComponent<Renderer>().material.mainTexture = on ? checkedTexture : uncheckedTexture;
	}

	public virtual void OnMouseUp()
	{
		if (!Data.blockMenuInput)
		{
			if (highlighting)
			{
				highlighting.Click();
				if (highlighting.clickSound) Data.MGS.interpreter.PlaySound(highlighting.clickSound);
			}
			if (optionIndex == 0) Set(Data.activateSleep = !Data.activateSleep);
			else Set(Data.antialiasing = !Data.antialiasing);
		}
	}
}
