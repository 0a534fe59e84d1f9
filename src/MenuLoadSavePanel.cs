/*
 * Lists save games in a fixed row of slots. Show puts the panel in front of the 2D camera, in-game
 * at the origin and otherwise at the camera's position, then fills the slots from Data.aSaveGames.
 * A non-blank save string is split on '|' and passed to the slot's SaveSlotFunctions, while a
 * missing or blank one shows the matching empty-slot object. Start also hides the save-slot and
 * back-to-menu dialog objects.
 */
using System;
using UnityEngine;
using UnityScript.Lang;


#pragma warning disable 109

[Serializable]
public class MenuLoadSavePanel : MonoBehaviour
{
    public float scrollIndex;

    public MainGameScript MGS;

    public GameObject saveSlotPrefab;

    public GameObject newSaveGameSlotPrefab;

    /// <summary>
    /// Filled and empty slot objects are paired by index, so emptySlots must be at least as long as
    /// slots.
    /// </summary>
    public GameObject[] slots;

    public GameObject[] emptySlots;

    public bool inGame;

    public GameObject backButton;

    public GameObject optionButton;

    public GameObject menuButton;

    public UnityScript.Lang.Array testArray;

    public int slotCount;

    public virtual void Start()
    {
        this.MGS = (MainGameScript)GameObject.Find("Main").GetComponent(typeof(MainGameScript));
        this.closeDialogPanels();
    }

    public virtual void Update()
    {
    }

    public virtual void Show()
    {
        // Aktiviere den Zurück-, Optionen- und Menü-Button beim Blättern durch die Ladespielstände im Startmenü. 
        if (this.backButton && this.optionButton && this.menuButton)
        {
            if (!this.backButton.activeSelf)
                this.backButton.SetActive(true);

            if (!this.optionButton.activeSelf)
                this.optionButton.SetActive(true);

            if (!this.menuButton.activeSelf)
                this.menuButton.SetActive(true);
        }

        if (this.inGame)
        {
            transform.position = new Vector3(0f, 0f, this.MGS.Cam2D.transform.position.z + 200f);
        }
        else
        {
            transform.position = new Vector3(this.MGS.Cam2D.transform.position.x, this.MGS.Cam2D.transform.position.y, this.MGS.Cam2D.transform.position.z + 200f);
        }
        this.GetSaveGames();
    }

    public virtual void Hide()
    {
        // Hides by moving the panel 20000 units to the side of the 2D camera.
        transform.position = new Vector3(this.MGS.Cam2D.transform.position.x + 20000f, transform.position.y, 300f);
    }

    public virtual void ClearSaveGames()
    {
        for (int index = 0; index < this.slots.Length; index = index + 1)
        {
            this.emptySlots[index].gameObject.SetActive(true);
            this.slots[index].gameObject.SetActive(false);
        }
    }

    public virtual void GetSaveGames()
    {
        UnityScript.Lang.Array array = null;
        // Saves beyond the number of slot objects are not shown.
        this.slotCount = Data.aSaveGames.length;
        for (int index = 0; index < this.slots.Length; index = index + 1)
        {
            if (index < this.slotCount && Data.aSaveGames[index] != null && (Data.aSaveGames[index] as string).Trim() != string.Empty)
            {
                // Field 3 of the split save string is passed as the date and field 1 as the name;
                // field 2 is passed as the fourth argument of Init.
                array = (UnityScript.Lang.Array)(Data.aSaveGames[index] as string).Split(new char[]{"|"[0]});
                slots[index].gameObject.SetActive(true);
                SaveSlotFunctions saveSlotFunctions = (SaveSlotFunctions)slots[index].GetComponent(typeof(SaveSlotFunctions));
                int slot = index;
                string slotDate = array[3].ToString();
                object index3 = array[1];
                if (!(index3 is string))
                {
                    index3 = Convert.ToString(index3);
                }
                string slotName = (string)index3;
                object index4 = array[2];
                if (!(index4 is string))
                {
                    index4 = Convert.ToString(index4);
                }
                saveSlotFunctions.Init(slot, slotDate, slotName, (string)index4, true);
                emptySlots[index].gameObject.SetActive(false);
            }
            else
            {
                slots[index].gameObject.SetActive(false);
                emptySlots[index].gameObject.SetActive(true);
            }
        }
    }

    public virtual void Scroll(float direction)
    {
    }

    public virtual void closeDialogPanels()
    {
        // Found by name, so only active objects with these names are hidden; a missing one is
        // skipped.
        GameObject modalPanelSaveSlots = GameObject.Find("Btn_ChooseSaveSlot");
        GameObject modalPanelBackToMenu = GameObject.Find("Btn_BackToMenu_Request");

        if (modalPanelSaveSlots != null)
            modalPanelSaveSlots.SetActive(false);

        if (modalPanelBackToMenu != null)
            modalPanelBackToMenu.SetActive(false);
    }

    public virtual void Main()
    {
    }
}
