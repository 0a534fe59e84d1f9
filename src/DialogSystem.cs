/*
 * Builds a horizontal row of clickable dialog icons from consecutive rows of the shared Data.aObj
 * table. Start sizes the slot and icon prefabs once from the screen height. SetDialogOptions then
 * scans the table from a start row and collects the rows whose column 3 is "true". It calls Show,
 * which creates one slot and one icon per collected row as children of this object. ResetDialog
 * tears the row down through DeleteButtons and rebuilds it from the remembered start row, while
 * Hide and Show move the whole row out of and into view through its y position.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class DialogSystem : MonoBehaviour
{
  public int dialogStart;

  public UnityScript.Lang.Array dialogOptions;

  public GameObject preIconInv;

  public GameObject preSlotInv;

  private GameObject go;

  public bool blockOptions;

  public float initXPosition;

  public float invWidth;

  public float invIconOffset = 100f;

  public float freeSpaceLeft;

  public virtual void Start()
  {
    // This is the fraction of the screen width to the left of a centred 4:3 area; at 1920x1080 the
    // area is 1440 wide, and (1920-1440)*0.5/1920 gives 0.125.
    initXPosition = (Screen.width - Screen.height * 1.33333337f) * 0.5f / Screen.width;
    Vector3 localPosition = gameObject.transform.localPosition;
    localPosition.x = initXPosition;
    gameObject.transform.localPosition = localPosition;
    invWidth = Screen.height * 1.33333337f;
    // Slots are 12% and icons 10% of screen height, both square, so at 1080 pixels high a slot is
    // 129.6 and an icon 108 pixels; Show copies these prefabs, so the sizes set here carry into
    // every slot and icon.
    float slotSize = Screen.height * 0.12f;
    Rect slotInset = preSlotInv.GetComponent<GUITexture>().pixelInset;
    slotInset.width = slotSize;
    preSlotInv.GetComponent<GUITexture>().pixelInset = slotInset;
    slotInset = preSlotInv.GetComponent<GUITexture>().pixelInset;
    slotInset.height = slotSize;
    preSlotInv.GetComponent<GUITexture>().pixelInset = slotInset;
    float iconSize = Screen.height * 0.1f;
    Rect iconInset = preIconInv.GetComponent<GUITexture>().pixelInset;
    iconInset.width = iconSize;
    preIconInv.GetComponent<GUITexture>().pixelInset = iconInset;
    iconInset = preIconInv.GetComponent<GUITexture>().pixelInset;
    iconInset.height = iconSize;
    preIconInv.GetComponent<GUITexture>().pixelInset = iconInset;
    freeSpaceLeft = Screen.width * 0.08f;
  }

  public virtual void Update()
  {
  }

  /// <summary>
  /// The loop walks rows upward from index. A type 6 row is collected when column 3 is "true" and
  /// the walk goes on; a type 7 row is collected the same way but ends the walk; any other type
  /// ends it at once. Setting index to -2 lets the loop's index++ yield -1, which fails the test.
  /// Example: starting at 10 with rows 10 (6, "true"), 11 (6, "false") and 12 (7, "true") collects
  /// 10 and 12.
  /// </summary>
  public virtual void SetDialogOptions(int index)
  {
    dialogOptions = new UnityScript.Lang.Array();
    dialogStart = index;
    for (; index > -1; index++)
      {
	if (UnityBuiltins.parseInt(Data.aObj[index, 0]) == 7)
	  {
	    if (Data.aObj[index, 3] == "true")
	      dialogOptions.Add(index);
	    index = -2;
	  }
	else if (UnityBuiltins.parseInt(Data.aObj[index, 0]) == 6)
	  {
	    if (Data.aObj[index, 3] == "true")
	      dialogOptions.Add(index);
	  }
	else
	  index = -2;
      }
    Show();
    CData.interfaceManager.Hide(InterfaceManager.HideStage.Dialog, true);
  }

  public virtual void ResetDialog()
  {
    DeleteButtons();
    // DeleteButtons has to run first, because Show adds new children without removing old ones.
    SetDialogOptions(dialogStart);
  }

  public virtual void Show()
  {
    Vector3 position = gameObject.transform.position;
    position.y = 0;
    gameObject.transform.position = position;
    float offset = 0;
    for (int j = 0; j < dialogOptions.length; j++)
      {
	go = Instantiate(preSlotInv, new Vector3(0, 0, 2.1f), Quaternion.identity);
	Rect slotInset = go.GetComponent<GUITexture>().pixelInset;
	// Each slot is shifted right by freeSpaceLeft plus a running offset, which grows by
	// invIconOffset times Data.scaleFactor per option.
	slotInset.x = freeSpaceLeft + offset;
	go.GetComponent<GUITexture>().pixelInset = slotInset;
	slotInset = go.GetComponent<GUITexture>().pixelInset;
	slotInset.y = 0;
	go.GetComponent<GUITexture>().pixelInset = slotInset;
	go.transform.parent = gameObject.transform;
	// DeleteButtons removes slots and icons by matching the leading "!" in their names.
	go.name = "!slot";
	Vector3 slotPosition = go.transform.localPosition;
	slotPosition.x = 0;
	go.transform.localPosition = slotPosition;
	GameObject icon = Instantiate(preIconInv, new Vector3(0, 0, 2.2f), Quaternion.identity);
	Rect iconInset = icon.GetComponent<GUITexture>().pixelInset;
	// This centres the icon vertically in the slot using widths, which equal the heights after
	// Start; at 1080 high that is (129.6-108)/2 = 10.8.
	iconInset.y = (preSlotInv.GetComponent<GUITexture>().pixelInset.width - preIconInv.GetComponent<GUITexture>().pixelInset.width) / 2;
	icon.GetComponent<GUITexture>().pixelInset = iconInset;
	iconInset = icon.GetComponent<GUITexture>().pixelInset;
	iconInset.x = freeSpaceLeft + offset + go.GetComponent<GUITexture>().pixelInset.width / 2 - icon.GetComponent<GUITexture>().pixelInset.width / 2;
	icon.GetComponent<GUITexture>().pixelInset = iconInset;
	icon.transform.parent = gameObject.transform;
	Vector3 iconPosition = icon.transform.localPosition;
	iconPosition.x = 0;
	icon.transform.localPosition = iconPosition;
	// Column 2 of the option's row names the icon texture under Resources/Dialog, and the icon's
	// name keeps the row index after the "!".
	icon.GetComponent<GUITexture>().texture = Resources.Load("Dialog/" + Data.aObj[(int) dialogOptions[j], 2]) as Texture2D;
	icon.name = "!" + dialogOptions[j];
	((GUI_Dialog_Functions) icon.GetComponent(typeof(GUI_Dialog_Functions))).DS = (DialogSystem) gameObject.GetComponent(typeof(DialogSystem));
	offset += invIconOffset * Data.scaleFactor;
      }
    CData.interfaceManager.Hide(InterfaceManager.HideStage.Dialog, true);
    blockOptions = false;
  }

  public virtual void Hide()
  {
    Vector3 position = gameObject.transform.position;
    // At y -1 the row is out of view; Show sets y back to 0.
    position.y = -1;
    gameObject.transform.position = position;
  }

  public virtual void DeleteButtons()
  {
    // Destroy takes effect after the current frame, so childCount and the child order stay fixed
    // while this loop runs.
    for (int i = 0; i < gameObject.transform.childCount; i++)
      if (gameObject.transform.GetChild(i).gameObject.name.Substring(0, 1) == "!")
	Destroy(gameObject.transform.GetChild(i).gameObject);
  }
}
