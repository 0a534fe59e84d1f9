/*
 * Sets up the main menu scene when it starts: it finds the shared Main, Loading, inventory and
 * diary objects by name and shows one chapter button per unlocked entry in Data.GameProgressArray.
 * It then resets the game state left over from play. When Data.wantsToMenu is set, it restores
 * Data.aObj from the snapshot that Loading.loadStart takes, so going back to the menu drops the
 * scene variables changed while playing.
 */
using UnityEngine;
using Boo.Lang.Runtime;

[System.Serializable]
public class LoadMainMenu : MonoBehaviour{
	public GameObject[] ButtonsArray;
	public GameObject buttons;
	public GameObject backButton;
	public GameObject cinemaPanel;
	public GameObject cinemaButton;
	public GameObject videoSlot;
	public GameObject toolTipPanel;
	public MainGameScript MGS;
	public Loading loadingScript;
	public Inventory inventory;
	public MenuDiaryPanel diaryPanel;
	public virtual void Start(){
		bool b = true;
		(cinemaButton.GetComponent(typeof(GUI_ScaleAndPosition_Advanced)) as GUI_ScaleAndPosition_Advanced).AdjustGUI();
		cinemaButton.SetActive(false);
		MGS = (GameObject.Find("Main").GetComponent(typeof(MainGameScript)) as MainGameScript);
		toolTipPanel = GameObject.Find("TooltipPanel");
		loadingScript = (GameObject.Find("Loading").GetComponent("Loading") as Loading);
		inventory = (GameObject.Find("PanelInventory").GetComponent(typeof(Inventory)) as Inventory);
		diaryPanel = (GameObject.Find("PanelDiary").GetComponent("MenuDiaryPanel") as MenuDiaryPanel);
		Data.LoadGameProperties(true);
		Data.UpdateLocaData();
		// Button i maps to progress slot i + 1, and unlocking the first button also unlocks the
		// cinema: GameProgressArray[1] true shows ButtonsArray[0] and cinemaButton.
		for (int i = 0; i < ButtonsArray.Length; i++){
			if (Data.GameProgressArray[i + 1]){
				ButtonsArray[i].SetActive(true);
				if (i == 0){
					cinemaButton.SetActive(true);
					Data.cinemaAvailable = true;
				}
			}
			else{
				ButtonsArray[i].SetActive(false);
			}
		}
		// Data.cinema is a one-shot request, cleared before the cinema panel opens so the next
		// menu load shows the normal buttons.
		if (Data.cinema){
			Data.cinema = false;
			(cinemaPanel.GetComponent(typeof(CinemaPanel)) as CinemaPanel).Show();
			buttons.SetActive(false);
			backButton.SetActive(true);
		}
		if (Data.wantsToMenu){
			Data.wantsToMenu = false;
			System.Array.Copy(Data.aObjBackUp, Data.aObj, Data.aObjBackUp.Length);
		}
		inventory.ClearInvReal();
		diaryPanel.CleanDiary();
		Data.activeSwitchButton = -1;
		if (MGS.currentPlayerIndex != 0){
			MGS.currentPlayerIndex = 0;
		}
		if (MGS.interfacePanel.activeSelf){
			MGS.InterfaceShow(false);
		}
		if (!Data.menu){
			Data.menu = true;
		}
		if (inventory.state != b){
			inventory.state = true;
		}
	}

	public virtual void Update(){
	}
}
