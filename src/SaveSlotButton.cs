using UnityEngine;

/// <summary>
/// A button of a save slot (SaveSlotFunctions' loadButton, saveButton and deleteButton, or the save
/// button of an empty slot): load loads the slot's save (MainGameScript.LoadFromSlot); save and
/// delete ask the panel's SaveRequest first (SaveRequest.Request, type 1 save, 2 delete).
/// </summary>
[System.Serializable]
public class SaveSlotButton : MonoBehaviour
{
	public enum Function { Load, Save, Delete }

	public Function function;
	public int slot;
	public MenuLoadSavePanel panel;
	public SaveRequest request;

	public virtual void OnMouseUp()
	{
		if (Data.blockMenuInput || !GetComponent<GUITexture>().HitTest(Input.mousePosition)) return;
		Data.clickRecognized = true;
		if (function == Function.Load)
		{
			// as the autosave's continue button: the game goes on in the loaded scene
			panel.Hide();
			Data.menu = false;
			Data.MGS.playMode = true;
			Data.MGS.LoadFromSlot(slot);
		}
		else
		{
			request.gameObject.SetActive(true);
			request.Request(slot, (int)function);
		}
	}
}
