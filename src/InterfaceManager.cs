using UnityEngine;

/// <summary>
/// Shows and hides the in-game interface stage by stage. CData.Initialize() makes it before the
/// "Game" scene exists, so the objects are looked up at each call: the interface panel and its side
/// planes (MainGameScript) and the buttons, player thumbnails and bar panel of the Inventory.
/// </summary>
public class InterfaceManager
{
	public enum HideStage { All, ButtonsAndInventory, Dialog, thumbnails, Stage01, Stage02, Full }

	public virtual void Show()
	{
		MainGameScript mgs = Data.MGS;
		if (!mgs) return;
		SetActive(mgs.interfacePanel, true);
		SetActive(mgs.interfaceSidePlanes, true);
		Inventory inventory = mgs.inventory;
		if (!inventory) return;
		SetActive(inventory.btnDiary, true);
		SetActive(inventory.btnMenu, true);
		SetActive(inventory.btnLoupe, true);
		// the thumbnails: only the switch button of the active player comes back
		inventory.SetSwitchButton();
		// the bar's panel only if the bar is open (the large inventory has none)
		if (mgs.invVisible && !inventory.largeInventory) SetActive(inventory.invPanel, true);
	}

	public virtual void Hide(HideStage stage) { Hide(stage, false); }

	/// <summary>
	/// thumbnails hides the player thumbnails; Stage01 also the buttons (diary, menu, loupe);
	/// Dialog, ButtonsAndInventory and Stage02 also the inventory bar's panel; Full and All
	/// everything. withPanel also hides the interface panel and its side planes: MenuLoader,
	/// DialogSystem, LargeInventory and the menu's scene load pass true, BlockPlayerInput passes
	/// false and keeps the panel while input is blocked.
	/// </summary>
	public virtual void Hide(HideStage stage, bool withPanel)
	{
		MainGameScript mgs = Data.MGS;
		if (!mgs) return;
		bool buttons = stage != HideStage.thumbnails;
		bool bar = buttons && stage != HideStage.Stage01;
		if (stage == HideStage.Full || stage == HideStage.All) withPanel = true;
		if (withPanel)
		{
			SetActive(mgs.interfacePanel, false);
			SetActive(mgs.interfaceSidePlanes, false);
		}
		Inventory inventory = mgs.inventory;
		if (!inventory) return;
		if (inventory.btnPlayers != null) foreach (GameObject go in inventory.btnPlayers) SetActive(go, false);
		if (inventory.btnPlayersSide != null) foreach (GameObject go in inventory.btnPlayersSide) SetActive(go, false);
		if (buttons)
		{
			SetActive(inventory.btnDiary, false);
			SetActive(inventory.btnMenu, false);
			SetActive(inventory.btnLoupe, false);
		}
		if (bar) SetActive(inventory.invPanel, false);
	}

	// Interface objects the scene does not have are left out.
	static void SetActive(GameObject go, bool active)
	{
		if (go) go.SetActive(active);
	}
}
