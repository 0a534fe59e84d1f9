using UnityEngine;

/// <summary>
/// A button of the inventory bar (Inventory.btnDiary, btnMenu, btnLoupe): a click opens the diary
/// ("PanelDiary") or the in-game load/save panel ("PanelInGameLoadSave"), or closes the one that is
/// open, or shows the hotspot highlights; the diary's page buttons turn its pages.
/// </summary>
[System.Serializable]
public class GUI_InterfaceButton : MonoBehaviour
{
	public enum Function { Diary, LoadSave, Highlights, DiaryBack, DiaryForward }

	public Function function;

	public virtual void OnMouseUp()
	{
		if (!Data.sync || Data.MGS.blockInput || !GetComponent<GUITexture>().HitTest(Input.mousePosition)) return;
		Data.clickRecognized = true;
		if (function == Function.Diary)
		{
			MenuDiaryPanel diary = (MenuDiaryPanel)GameObject.Find("PanelDiary").GetComponent(typeof(MenuDiaryPanel));
			if (diary.isActive) diary.Hide();
			else diary.Show();
			// the room takes no clicks while the diary is open
			Data.MGS.playMode = !diary.isActive;
		}
		else if (function == Function.LoadSave)
		{
			// the in-game panel shows at x 0; while it is open the game is in menu mode, which
			// SaveRequest.Save ends
			MenuLoadSavePanel panel = (MenuLoadSavePanel)GameObject.Find("PanelInGameLoadSave").GetComponent(typeof(MenuLoadSavePanel));
			Data.menu = panel.transform.position.x != 0;
			Data.MGS.playMode = !Data.menu;
			if (Data.menu) panel.Show();
			else panel.Hide();
		}
		else if (function == Function.Highlights) Data.highlightManager.SetHighlights();
		else ((MenuDiaryPanel)GameObject.Find("PanelDiary").GetComponent(typeof(MenuDiaryPanel))).Scroll(function == Function.DiaryBack);
	}
}
