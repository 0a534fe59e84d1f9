using UnityEngine;
using UnityScript.Lang;

/// <summary>
/// An inventory icon that Inventory.SetInv or LargeInventory.Set makes, named "!" + the item's row.
/// Hovering shows the item's tooltip and cursor; a left click runs it through MainGameScript's
/// inventory actions (a tap on a touch screen, a click with the mouse), a right click looks at it.
/// Held down for holdTime seconds it goes onto the cursor (MainGameScript.StartMouseDrag), to be
/// let go on a scene object, which MainGameScript then combines with it.
/// </summary>
[System.Serializable]
public class GUI_Inventar_Functions : MonoBehaviour
{
	public float holdTime = 0.7f;
	// seconds the icon has been held down
	public float heldTime;
	public bool dragging;

	public virtual void OnMouseOver()
	{
		Data.MGS.setNewGuiMouseOver(UnityBuiltins.parseInt(gameObject.name.Substring(1)));
		// the engine sends the mouse messages for the left button only
		if (Input.GetMouseButtonUp(1) && Data.sync)
		{
			Data.clickRecognized = true;
			Data.MGS.startInvMouseAction(UnityBuiltins.parseInt(gameObject.name.Substring(1)), true);
		}
	}

	public virtual void OnMouseExit()
	{
		Data.MGS.ResetGUIMouseOver();
	}

	public virtual void OnMouseDown()
	{
		heldTime = 0;
		dragging = false;
	}

	public virtual void OnMouseDrag()
	{
		heldTime += Time.deltaTime;
		if (!dragging && heldTime >= holdTime && Data.sync)
		{
			dragging = true;
			// the pointer may have left the icon: it names the item to pick up again
			Data.MGS.setNewGuiMouseOver(UnityBuiltins.parseInt(gameObject.name.Substring(1)));
			Data.MGS.StartMouseDrag();
		}
	}

	public virtual void OnMouseUp()
	{
		// Let go away from the icon, the release is the scene's click: MainGameScript combines the
		// held item with what is there or drops it.
		if (!Data.sync || !GetComponent<GUITexture>().HitTest(Input.mousePosition)) return;
		Data.clickRecognized = true;
		if (dragging) return;
		if (Data.MGS.TabletTouchControl) Data.MGS.startInvTouchAction(UnityBuiltins.parseInt(gameObject.name.Substring(1)));
		else Data.MGS.startInvMouseAction(UnityBuiltins.parseInt(gameObject.name.Substring(1)));
	}
}
