/*
 * Shows a grid of the current player's inventory items and hides it again. Awake finds the hover
 * trackers on the close panel and the inventory-area panel, then hides everything. Start fits the
 * layout to the safe-frame width. Set rebuilds the grid by destroying earlier children whose names
 * start with "!" and adding a slot and an icon for each item the player owns. Show and Hide switch
 * the panels, the thumbnail interface and the close-up button, and the state flag they set decides
 * whether Set leaves the panels visible.
 */
using Boo.Lang.Runtime;
using System;
using UnityEngine;

[Serializable]
public class LargeInventory : MonoBehaviour
{
    public Inventory inventoryData;
    public GameObject panel;
    public GameObject closePanel;
    public GameObject invAreaPanel;
    public GameObject preInvObj;
    public GameObject preIconInv;
    public GameObject preSlotInv;
    public Vector3 startPosition;
    public float xOffset;
    public float yOffset;
    public int xMax;
    public int yMax;
    public bool state;
    public GameObject go;
    public float safeFrameOffset;
    public LargeInventoryPanel panelScript;
    public LargeInventoryPanel panelInScript;
    public GameObject invButton;
    public float invCloseHoldTime;

    public LargeInventory()
    {
        state = true;
        invCloseHoldTime = 0.7f;
    }

    public virtual void Awake()
    {
        // Both trackers must be found before Hide runs below, because Hide writes
        // panelScript.over.
        panelScript = (LargeInventoryPanel) closePanel.GetComponent(typeof(LargeInventoryPanel));
        panelInScript = (LargeInventoryPanel) invAreaPanel.GetComponent(typeof(LargeInventoryPanel));
        Hide();
    }

    public virtual void Start()
    {
        // Half of the unused width, which centres the grid; for example, 0.8 used gives 0.1 on
        // each side.
        safeFrameOffset = (1 - GUI_ScaleAndPositionMain.widthPercentUsedInSafeFrame)/2;
        // Only x is scaled, y keeps its value and z becomes zero.
        startPosition = new Vector3(startPosition.x*GUI_ScaleAndPositionMain.widthPercentUsedInSafeFrame, startPosition.y, (float) 0);
        xOffset *= GUI_ScaleAndPositionMain.widthPercentUsedInSafeFrame;
    }

    public virtual void Update()
    {
        bool flag = true;
        // Without tablet touch control, hovering the close panel is enough. With it, hovering only
        // counts while button 0 is held and curIndexOnMouse is not -1, or on the frame the button
        // is released with curIndexOnMouse at -1.
        if (((!Data.MGS.TabletTouchControl) ||
             Input.GetMouseButton(0) && Data.curIndexOnMouse != -1) ||
            Input.GetMouseButtonUp(0) && Data.curIndexOnMouse == -1)
        {
            if (panelScript.over == flag)
            {
                if (!Data.MGS.blockInput)
                {
                    Data.MGS.hideInventory();
                }
            }
        }
        // This check ignores the touch rules above and hides feedback on every frame the inventory
        // area is hovered.
        if (panelInScript.over == flag)
        {
            Data.MGS.HideFeedback();
        }
    }

    public virtual void Show()
    {
        state = true;
        // Reset so that an old hover value cannot make Update close the inventory at once.
        panelScript.over = false;
        panel.SetActive(true);
        closePanel.SetActive(true);
        CData.interfaceManager.Hide(InterfaceManager.HideStage.thumbnails, true);
        inventoryData.ClearOrderIcons();
        Data.MGS.interpreter.CancelCharacterAction();
        Data.highlightManager.HideHighlights();
        if (Data.closeUpButton != null)
        {
            // Remembers whether the close-up button was visible, so Hide turns it back on only in
            // that case.
            Data.closeUpButtonActive = Data.closeUpButton.gameObject.activeSelf;
            Data.closeUpButton.gameObject.SetActive(false);
        }
    }

    public virtual void Hide()
    {
        Hide(false, true);
    }

    public virtual void Hide(bool hideButton, bool showInterface)
    {
        print("Hide Larger Inventory");
        state = false;
        panel.SetActive(false);
        closePanel.SetActive(false);
        panelScript.over = false;
        if (showInterface) CData.interfaceManager.Show();
        if (Data.closeUpButton != null && Data.closeUpButtonActive)
            Data.closeUpButton.gameObject.SetActive(true);
    }

    public virtual void ShowButton()
    {
        invButton.SetActive(true);
    }

    public virtual void HideButton()
    {
        invButton.SetActive(false);
    }

    public virtual void Set()
    {
        int index;
        // Destroy takes effect at the end of the frame, so childCount and the indices stay stable
        // during this loop. The "!" prefix marks the slots and icons made below.
        for (index = 0; index < panel.transform.childCount; index++)
        {
            if (panel.transform.GetChild(index).gameObject.name.Substring(0, 1) == "!")
                Destroy(panel.transform.GetChild(index).gameObject);
        }
        inventoryData.getCurrentInvLength();
        Vector3 panelPosition = this.gameObject.transform.position;
        panelPosition.y = 0;
        this.gameObject.transform.position = panelPosition;
        inventoryData.aInventory = new UnityScript.Lang.Array();
        var items = new UnityScript.Lang.Array();
        // Keeps, in inventory order, only the items whose owner entry equals the current player
        // index.
        for (index = 0; index < inventoryData.aInv.length; index++)
        {
            if (RuntimeServices.EqualityOperator(inventoryData.aInvOwner[index], Data.MGS.currentPlayerIndex))
                items.Add(inventoryData.aInv[index]);
        }
        int column = 0;
        int row = 0;
        for (int i = 0; i < items.Count; i++)
        {
            // Starts a new row when i reaches a multiple of xMax. With xMax 4, i 0 to 3 give row 0
            // and columns 0 to 3, i 4 gives row 1 and column 0, and i 5 gives column 1.
            if (i == (row + 1)*xMax)
            {
                row++;
                column = 0;
            }
            else
            {
                column = i - row*xMax;
            }
            // z is 1.1 for the slot and 1.2 for the icon, so the icon draws above its slot.
            var position = new Vector3(safeFrameOffset + startPosition.x + column*xOffset,
                                       startPosition.y - row*yOffset, 1.1f);
            go =
                (GameObject)
                Instantiate(preSlotInv, position, Quaternion.identity);
            // pixelInset is a Rect value, so it is read, changed and assigned back. Shifting it by
            // half its height and width centres the texture on the position.
            float slotY = go.GetComponent<GUITexture>().pixelInset.height/-2;
            var slotInset = go.GetComponent<GUITexture>().pixelInset;
            slotInset.y = slotY;
            go.GetComponent<GUITexture>().pixelInset = slotInset;
            float slotX = go.GetComponent<GUITexture>().pixelInset.width/-2;
            var slotInset2 = go.GetComponent<GUITexture>().pixelInset;
            slotInset2.x = slotX;
            go.GetComponent<GUITexture>().pixelInset = slotInset2;
            go.transform.parent = panel.transform;
            go.name = "!slot";
            position = new Vector3(safeFrameOffset + startPosition.x + column*xOffset,
                                   startPosition.y - row*yOffset, 1.2f);
            GameObject icon = (GameObject) Instantiate(preIconInv, position, Quaternion.identity);
            float iconY = icon.GetComponent<GUITexture>().pixelInset.height/-2;
            var iconInset = icon.GetComponent<GUITexture>().pixelInset;
            iconInset.y = iconY;
            icon.GetComponent<GUITexture>().pixelInset = iconInset;
            float iconX = icon.GetComponent<GUITexture>().pixelInset.width/-2;
            var iconInset2 = icon.GetComponent<GUITexture>().pixelInset;
            iconInset2.x = iconX;
            icon.GetComponent<GUITexture>().pixelInset = iconInset2;
            icon.transform.parent = panel.transform;
            // Textures are cached by item id and loaded from the path in column 2 of the item's
            // Data.aObj row. A failed load stores null.
            if (!inventoryData.aIconsTable.ContainsKey(items[i].ToString()))
                inventoryData.aIconsTable.Add(items[i].ToString(),
                                              Resources.Load(
                                                  "Inventory/" +
                                                  Data.aObj[RuntimeServices.UnboxInt32(items[i]), 2]) as
                                              Texture2D);
            icon.GetComponent<GUITexture>().texture =
                inventoryData.aIconsTable[items[i].ToString()] as Texture;
            icon.name = "!" + items[i];
            ((GUI_Inventar_Functions) icon.GetComponent(typeof(GUI_Inventar_Functions))).holdTime =
                invCloseHoldTime;
            // aInventory was replaced earlier in Set, so it holds only the icons from this
            // rebuild.
            inventoryData.aInventory.Push(icon);
        }
        // Set can run while the inventory is hidden, so state decides whether the rebuilt panels
        // are shown.
        if (state)
        {
            panel.SetActive(true);
            closePanel.SetActive(true);
            CData.interfaceManager.Hide(InterfaceManager.HideStage.thumbnails, true);
        }
        else
        {
            panel.SetActive(false);
            closePanel.SetActive(false);
        }
    }
}
