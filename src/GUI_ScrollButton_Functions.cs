using UnityEngine;

/// <summary>
/// One of the inventory bar's four scroll buttons: a click scrolls the bar by scrollValue items
/// (-1 left, 1 right), or by scrollValue pages when page is set (Inventory.Scroll, ScrollPage).
/// Init puts the button back to rest before the inventory shows or hides it.
/// </summary>
[System.Serializable]
public class GUI_ScrollButton_Functions : MonoBehaviour
{
	public int scrollValue = 1;
	public bool page;
	public Inventory inventory;

	public virtual void Start()
	{
		inventory = (Inventory)GameObject.Find("PanelInventory").GetComponent(typeof(Inventory));
	}

	public virtual void Init()
	{
		if (GetComponent<GUI_Button_Feedback>()) GetComponent<GUI_Button_Feedback>().Init();
	}

	public virtual void OnMouseOver()
	{
		// highlighted only while pressed, as the other buttons
		if (GetComponent<GUI_Button_Feedback>() && Input.GetMouseButton(0)) GetComponent<GUI_Button_Feedback>().Over();
	}

	public virtual void OnMouseExit()
	{
		if (GetComponent<GUI_Button_Feedback>()) GetComponent<GUI_Button_Feedback>().Exit();
	}

	public virtual void OnMouseUp()
	{
		if (Data.sync && GetComponent<GUITexture>().HitTest(Input.mousePosition))
		{
			Data.clickRecognized = true;
			if (GetComponent<GUI_Button_Feedback>()) GetComponent<GUI_Button_Feedback>().Click();
			if (page) inventory.ScrollPage(scrollValue);
			else inventory.Scroll(scrollValue);
		}
	}
}
