using UnityEngine;
using UnityScript.Lang;

/// <summary>
/// A dialog option icon that DialogSystem.Show makes, named "!" + the option's row. Hovering shows
/// the option's tooltip; a click runs the option's use action through MainGameScript and the
/// Interpreter, once: DS.blockOptions keeps further clicks out until the options are shown again.
/// </summary>
[System.Serializable]
public class GUI_Dialog_Functions : MonoBehaviour
{
	public DialogSystem DS;

	public virtual void OnMouseOver()
	{
		Data.MGS.setNewGuiMouseOver(UnityBuiltins.parseInt(gameObject.name.Substring(1)));
	}

	public virtual void OnMouseExit()
	{
		Data.MGS.ResetGUIMouseOver();
	}

	public virtual void OnMouseUp()
	{
		// a release away from the icon is no click on it
		if (Data.sync && !DS.blockOptions && GetComponent<GUITexture>().HitTest(Input.mousePosition))
		{
			Data.clickRecognized = true;
			DS.blockOptions = true;
			Data.MGS.startDlgTouchAction(UnityBuiltins.parseInt(gameObject.name.Substring(1)));
		}
	}
}
