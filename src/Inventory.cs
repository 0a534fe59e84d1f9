/*
 * Keeps an inventory as two parallel lists, aInv of object indices and aInvOwner of the player
 * holding each one, and draws the current player's share as a row of GUITexture slots. AddObj,
 * SubObj and the Switch methods edit those lists, and SetInv then rebuilds the row, or hands the
 * work to largeInventory.Set when a LargeInventory is assigned. Icon textures are cached in
 * aIconsTable under the object index as a string, loaded from Resources under "Inventory/" plus
 * Data.aObj[index, 2]. Update moves iconOnMouse with the pointer each frame and shows the queued
 * notices in aIconAdd one at a time. Save and Load turn both lists into one "objects|owners"
 * string and back.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityScript.Lang;

[System.Serializable] public class Inventory : MonoBehaviour
{
	public GameObject preInvObj;
	public GameObject preIconInv;
	public GameObject preSlotInv;
	public GameObject iconAddBG;
	public GameObject iconAddIcon;
	public GameObject iconOnMouse;
	public GameObject ShowInvButton;
	public GameObject HideInvButton;
	public Texture iconEmpty;
	public Texture diaryFeedbackIcon;
	public Texture helpFeedbackIcon;
	public string[] KombiWithPlayerObj;
	public int[] KombiWithPlayerObjI;
	/// <summary>
	/// Icon GameObjects created by the most recent SetInv pass, in display order.
	/// </summary>
	public Array aInventory;
	public Array aInventoryBackUp;
	/// <summary>
	/// Entry i belongs to the player stored at aInvOwner[i]; the add, remove and clear methods
	/// change both lists at the same position.
	/// </summary>
	public Array aInv = new Array();
	public Array aInvOwner = new Array();
	/// <summary>
	/// Parallel to aSnoopIndex: each frame aSnoop[i] is moved over the scene object
	/// Data.aSceneObj[aSnoopIndex[i]].
	/// </summary>
	public Array aSnoop = new Array();
	public Array aSnoopIndex = new Array();
	public Vector3 worldPoint;
	public Transform camTransform;
	public Camera cam3d;
	public bool visible;
	public GameObject invPanel;
	public GameObject btnLoupe;
	public GameObject btnMenu;
	public GameObject btnDiary;
	public GameObject[] btnPlayers;
	public GameObject[] btnPlayersSide;
	public bool[] btnPlayersVisible;
	public GameObject btnScrollLeft;
	public GameObject btnScrollLeftTwo;
	public GameObject btnScrollRight;
	public GameObject btnScrollRightTwo;
	public float xFactor = 0;
	public float yFactor = 0;
	public Array aIcons = new Array();
	/// <summary>
	/// Keyed by the object index as a string, e.g. "12"; SetOrderIcon also looks up notice keys
	/// here.
	/// </summary>
	public Dictionary<string, Texture2D> aIconsTable = new Dictionary<string, Texture2D>();
	/// <summary>
	/// Queue of "+#key" notice strings: Push appends, SetOrderIcon removes from the front with
	/// Shift.
	/// </summary>
	public Array aIconAdd = new Array();
	/// <summary>
	/// Above 0 a notice is showing and counts down; between -1 and 0 it has expired and
	/// TimerAction1 runs once; -1 means idle, which lets SetOrderIcon take the next notice.
	/// </summary>
	public float timer1 = -1;
	/// <summary>
	/// First shown position among the current player's items; SetInv clamps it to 0 through count
	/// minus scrollWidth.
	/// </summary>
	public int scrollIndex = 0;
	/// <summary>
	/// Update recomputes this every frame, so the initial 5 only holds until the first Update.
	/// </summary>
	public int scrollWidth = 5;
	public bool rightScrollButtonVisible;
	/// <summary>
	/// Left pixel inset of the first slot; setting it to -1 makes Update derive it once from the
	/// screen width.
	/// </summary>
	public int freeSpaceLeft = 150;
	public float freeSpaceLeftPercent = 0.07f;
	public float freeSpaceLeftPercentWide = 0.078f;
	public MainGameScript MGS;
	public bool ready;
	public int foundKombiObj;
	private GameObject go;
	public float initXPosition;
	public float invWidth;
	public float invWidthWide;
	public GameObject sidePanel;
	public GameObject sidePanelCenter;
	public float invIconOffset = 100;
	public float invIconOffsetWide = 130;
	public AudioClip scrollSound;
	public AudioClip scrollPageSound;
	public AudioClip addSound;
	/// <summary>
	/// When false, SetInv draws no slots and moves the row to y -1.
	/// </summary>
	public bool state = true;
	public LargeInventory largeInventory;
	/// <summary>
	/// Data.MGS is read before initInv because initInv writes MGS.InventoryActionHeight; ready is
	/// set last, so it is true only after the whole setup.
	/// </summary>
	public virtual void  Start()
	{
		MGS = Data.MGS;
		// InterfaceOnSide uses the wider step between slots.
		if (Data.usedAspectRatioMode == AspectRatioMode.InterfaceOnSide) invIconOffset = invIconOffsetWide;
		xFactor = Screen.width / 1920f;
		yFactor = Screen.height / 1080f;
		initInv();
		Data.menu = true;
		MGS.HideInterface();
		ready = true;
	}
	/// <summary>
	/// Linear search over KombiWithPlayerObjI; an empty array gives false.
	/// </summary>
	public virtual bool  isInKombiWithPlayerList(int obj)
	{
		int i = 0;
		for (; i < KombiWithPlayerObjI.Length; i++) if (KombiWithPlayerObjI[i] == obj) return true;
		return false;
	}
	/// <summary>
	/// Keeps the first texture cached for a key and never reloads it, unlike AddObj. A missing
	/// resource is cached as null.
	/// </summary>
	public virtual void  addInvIcon(int index, string source)
	{
		if (!aIconsTable.ContainsKey(index + ""))
		aIconsTable.Add(index + "", Resources.Load("Inventory/" + source) as Texture2D);
	}
	public virtual void  Update()
	{
		// Only runs while the value is -1, so it is computed once; e.g. 1920 px wide gives 134 in
		// Full4_3, otherwise 149.
		if (freeSpaceLeft == -1)
		if (Data.usedAspectRatioMode == AspectRatioMode.Full4_3) freeSpaceLeft = (int) (Screen.width * freeSpaceLeftPercent);
		else freeSpaceLeft = (int) (Screen.width * freeSpaceLeftPercentWide);
		// E.g. invWidth 1800, scaleFactor 1 and invIconOffset 130 on the side layout: (1800 - 200)
		// / 130 = 12.3, rounded to 12. The other layouts reserve 400 px instead of 200.
		if (Data.usedAspectRatioMode == AspectRatioMode.InterfaceOnSide) scrollWidth = (int) Mathf.Round((invWidth - 200 * Data.scaleFactor) / (invIconOffset * Data.scaleFactor));
		else scrollWidth = (int) Mathf.Round((invWidth - 400 * Data.scaleFactor) / (invIconOffset * Data.scaleFactor));
		if (cam3d != null)
		{
			int i = 0;
			// Null entries in aSnoop are skipped.
			for (; i < aSnoop.length; i++) if (aSnoop[i] as GameObject != null)
			{
				visible = false;
				// Viewport coordinates run 0 to 1, the same space the GUI objects are placed in; z
				// 3 sorts these below iconOnMouse at z 4.
				worldPoint = cam3d.WorldToViewportPoint((Data.aSceneObj[(int)aSnoopIndex[i]] as GameObject).transform.position);
				worldPoint.z = 3;
				(aSnoop[i] as GameObject).gameObject.transform.position = worldPoint;
			}
		}
		// Pixel position divided by screen size gives the viewport position for iconOnMouse.
		var v = Input.mousePosition.x / Screen.width;
		var position = iconOnMouse.transform.position;
		position.x = v;
		iconOnMouse.transform.position = position;
		var v1 = Input.mousePosition.y / Screen.height;
		position = iconOnMouse.transform.position;
		position.y = v1;
		iconOnMouse.transform.position = position;
		var v2 = 4;
		position = iconOnMouse.transform.position;
		position.z = v2;
		iconOnMouse.transform.position = position;
		// -1 means nothing is held. A held index with no cached texture keeps whatever texture was
		// shown before.
		if (Data.curIconOnMouse == -1)
		iconOnMouse.GetComponent<GUITexture>().texture = iconEmpty;
		else if (aIconsTable.ContainsKey(Data.curIconOnMouse + ""))
		iconOnMouse.GetComponent<GUITexture>().texture = aIconsTable[Data.curIconOnMouse + ""] as Texture2D;
		// SetOrderIcon is reached only when timer1 is -1 or less, so a new notice waits until the
		// current one has run out.
		if (!(timer1 <= 0))
		timer1 -= Time.deltaTime;
		else if (!(timer1 <= -1))
		{
			timer1 = -1;
			TimerAction1();
		}
		else SetOrderIcon();
	}
	public virtual void  TimerAction1()
	{
		// With more notices queued the panel stays visible, and the next SetOrderIcon only swaps
		// its texture.
		if (aIconAdd.length == 0)
		{
			iconAddBG.SetActive(false);
			iconAddIcon.SetActive(false);
		}
	}
	/// <summary>
	/// Takes one entry per idle frame from aIconAdd. Entries have the form "+#key", and the part
	/// after '#' is "diary", "help" or an aIconsTable key. A key with no loaded texture is dropped
	/// silently, with no sound and no timer; the notice goes when nothing else waits.
	/// </summary>
	public virtual void  SetOrderIcon()
	{
		if (aIconAdd.length > 0)
		{
			var s1 = aIconAdd.Shift() as string;
			Array a = s1.Split('#');
			var found = false;
			if (a[1] as string == "diary")
			{
				iconAddIcon.GetComponent<GUITexture>().texture = diaryFeedbackIcon;
				found = true;
			}
			else
			if (a[1] as string == "help")
			{
				iconAddIcon.GetComponent<GUITexture>().texture = helpFeedbackIcon;
				found = true;
			}
			else if (aIconsTable.ContainsKey(a[1] as string))
			{
				iconAddIcon.GetComponent<GUITexture>().texture = aIconsTable[a[1] as string] as Texture2D;
				found = true;
			}
			if (found)
			{
				MGS.interpreter.PlaySound(addSound, 0.5f);
				// While a large inventory is open, no notice is shown and ClearOrderIcons drops
				// the whole queue, so those notices are lost rather than delayed. The sound still
				// plays.
				if (!largeInventory || !MGS.inInventory)
				{
					iconAddBG.SetActive(true);
					iconAddIcon.SetActive(true);
					// Two seconds, counted down in Update.
					timer1 = 2;
				}
				else ClearOrderIcons();
			}
			else TimerAction1();
		}
	}
	public virtual void  ClearOrderIcons()
	{
		iconAddBG.SetActive(false);
		iconAddIcon.SetActive(false);
		aIconAdd.Clear();
	}
	public virtual void  showDiaryEntry()
	{
		// "diary" and "help" are keys that SetOrderIcon maps to the feedback textures rather than
		// to aIconsTable.
		aIconAdd.Push("+#" + "diary");
	}
	public virtual void  showHelpEntry()
	{
		aIconAdd.Push("+#" + "help");
	}
	/// <summary>
	/// The shorter overloads default the owner to MGS.currentPlayerIndex and show to true.
	/// </summary>
	public virtual void  AddObj(int index)
	{
		AddObj(index, MGS.currentPlayerIndex, true);
	}
	public virtual void  AddObj(int index, bool show)
	{
		AddObj(index, MGS.currentPlayerIndex, show);
	}
	public virtual void  AddObj(int index, int owner)
	{
		AddObj(index, owner, true);
	}
	/// <summary>
	/// Always reloads the texture, even if cached. It appends to both lists, marks Data.aObj[index,
	/// 3] as "true", queues a notice when show is set, and scrolls so the newest item is in view.
	/// It doesn't redraw; SetInv does.
	/// </summary>
	public virtual void  AddObj(int index, int owner, bool show)
	{
		print("Key : " + index);
		if (aIconsTable.ContainsKey(index + "")) aIconsTable[index + ""] = Resources.Load("Inventory/" + Data.aObj[index, 2]) as Texture2D;
		else aIconsTable.Add(index + "", Resources.Load("Inventory/" + Data.aObj[index, 2]) as Texture2D);
		aInv.Push(index);
		aInvOwner.Push(owner);
		Data.aObj[index, 3] = "true";
		if (show) aIconAdd.Push("+#" + index);
		int cLength = getCurrentInvLength();
		// E.g. 7 items for the current player and scrollWidth 5 give scrollIndex 2, which shows
		// positions 2 to 6 and so the new last item.
		if (cLength > scrollWidth)
		{
			print("Anzahl: " + cLength + " / ScrollIndex: " + scrollIndex);
			scrollIndex = cLength - scrollWidth;
		}
		else scrollIndex = 0;
	}
	/// <summary>
	/// Changes only the first entry holding obj and does nothing if obj is absent.
	/// </summary>
	public virtual void  SwitchObj(int  obj, int  newOwner)
	{
		int len = aInv.length;
		var v = -1;
		for (int i = 0; i < len; i++)
		{
			if (obj == (int)aInv[i])
			{
				v = i;
				break;
			}
		}
		if (v > -1) aInvOwner[v] = newOwner;
	}
	/// <summary>
	/// The notice key here is the text Data.aObj[index, 2], not the index, and no texture is
	/// cached. SetOrderIcon therefore finds a texture only if that text is already a key in
	/// aIconsTable.
	/// </summary>
	public virtual void  TestAddObj(int player, int index)
	{
		aInv.Push(index);
		aInvOwner.Push(player);
		Data.aObj[index, 3] = "true";
		aIconAdd.Push("+#" + Data.aObj[index, 2]);
		int cLength = getCurrentInvLength();
		if (cLength > scrollWidth)
		{
			print("Anzahl: " + cLength + " / ScrollIndex: " + scrollIndex);
			scrollIndex = cLength - scrollWidth;
		}
		else scrollIndex = 0;
	}
	/// <summary>
	/// The cached texture is removed even when the object is not in aInv. Only the first matching
	/// entry is removed, and the "false" flag is written only then.
	/// </summary>
	public virtual void  SubObj(int  index)
	{
		aIconsTable.Remove(index + "");
		int len = aInv.length;
		var v = -1;
		for (int i = 0; i < len; i++)
		{
			if (index == (int)aInv[i])
			{
				v = i;
				break;
			}
		}
		if (v > -1)
		{
			aInv.RemoveAt(v);
			aInvOwner.RemoveAt(v);
			Data.aObj[index, 3] = "false";
		}
	}
	/// <summary>
	/// Shows the left buttons directly but only sets rightScrollButtonVisible; SetInv positions and
	/// shows the right ones.
	/// </summary>
	public virtual void  checkForScrollButtons()
	{
		if (scrollIndex > 0)
		{
			btnScrollLeft.SetActive(true);
			(btnScrollLeft.GetComponent(typeof(GUI_ScrollButton_Functions)) as GUI_ScrollButton_Functions).Init();
			btnScrollLeftTwo.SetActive(true);
			(btnScrollLeftTwo.GetComponent(typeof(GUI_ScrollButton_Functions)) as GUI_ScrollButton_Functions).Init();
		}
		else
		{
			btnScrollLeftTwo.SetActive(false);
			btnScrollLeft.SetActive(false);
		}
		// E.g. 12 items, scrollIndex 5 and width 5 leave 7 from the index onward, more than 5, so
		// the right button is needed.
		if (getCurrentInvLength() - scrollIndex > scrollWidth) rightScrollButtonVisible = true;
		else rightScrollButtonVisible = false;
	}
	/// <summary>
	/// Clears only the drawn row and scroll buttons; aInv and aInvOwner are untouched.
	/// </summary>
	public virtual void  ClearInv()
	{
		for(int i=0; i<this.gameObject.transform.childCount; i++)
		{
			// Slots and icons are named with a leading "!". Destroy takes effect at the end of the
			// frame, so child indices stay stable during this loop.
			if(this.gameObject.transform.GetChild(i).gameObject.name.Substring(0, 1) == "!")
			Destroy(this.gameObject.transform.GetChild(i).gameObject);
		}
		(btnScrollLeft.GetComponent(typeof(GUI_ScrollButton_Functions)) as GUI_ScrollButton_Functions).Init();
		(btnScrollLeftTwo.GetComponent(typeof(GUI_ScrollButton_Functions)) as GUI_ScrollButton_Functions).Init();
		btnScrollLeftTwo.SetActive(false);
		btnScrollLeft.SetActive(false);
		(btnScrollRightTwo.GetComponent(typeof(GUI_ScrollButton_Functions)) as GUI_ScrollButton_Functions).Init();
		(btnScrollRight.GetComponent(typeof(GUI_ScrollButton_Functions)) as GUI_ScrollButton_Functions).Init();
		btnScrollRight.SetActive(false);
		btnScrollRightTwo.SetActive(false);
	}
	/// <summary>
	/// Also resets the icon cache, but leaves the Data.aObj flags as they are.
	/// </summary>
	public virtual void  ClearInvReal()
	{
		aInv = new Array();
		aInvOwner = new Array();
		aIconsTable = new Dictionary<string, Texture2D>();
	}
	public virtual void  ClearInvReal(int owner)
	{
		// i is not advanced after a removal, because the next entry has shifted into position i.
		var i = 0;
		while (i < aInvOwner.length)
		{
			if ((int)aInvOwner[i] == owner)
			{
				aInv.RemoveAt(i);
				aInvOwner.RemoveAt(i);
			}
			else
			i ++;
		}
	}
	public virtual void  SetInv()
	{
		// With a LargeInventory assigned, all drawing is handed to it.
		if (!largeInventory)
		{
			for(int i=0; i<this.gameObject.transform.childCount; i++)
			{
				if(this.gameObject.transform.GetChild(i).gameObject.name.Substring(0, 1) == "!")
				Destroy(this.gameObject.transform.GetChild(i).gameObject);
			}
			int cLength = getCurrentInvLength();
			// This runs before scrollIndex is clamped below; Scroll and ScrollPage call it again
			// after SetInv.
			checkForScrollButtons();
			if (state)
			{
				var v = 0;
				var position = this.gameObject.transform.position;
				position.y = v;
				this.gameObject.transform.position = position;
				aInventory = new Array();
				// E.g. 7 items, width 5 and scrollIndex 4: 4 exceeds 7 - 5, so it becomes 2. With
				// 3 items it becomes 0.
				if (scrollIndex < 0) scrollIndex = 0;
				if (cLength > scrollWidth && scrollIndex > cLength - scrollWidth) scrollIndex = cLength - scrollWidth;
				if (cLength <= scrollWidth) scrollIndex = 0;
				float addOffset = 0;
				int counter;
				// After the clamps this is the item count when all fit, otherwise scrollWidth. The
				// loop below therefore stays within aVisibleInv.
				if (cLength - scrollIndex < scrollWidth) counter = cLength ;
				else counter=scrollWidth;
				// The current player's items in inventory order; loop index i refers to this list,
				// not to aInv.
				Array aVisibleInv = new Array();
				for (int j=0; j<aInv.length; j++)
				{
					if ((int)aInvOwner[j] == MGS.currentPlayerIndex) aVisibleInv.Add(aInv[j]);
				}
				SetSwitchButton();
				print("Vorhanden: " + aIconsTable.Count);
				for (int i=scrollIndex; i<counter+scrollIndex; i++)
				{
					go = Instantiate(preSlotInv, new Vector3 (0, 0, 1.1f), Quaternion.identity) ;
					var v1 = freeSpaceLeft + addOffset;
					var pixelInset  = go.GetComponent<GUITexture>().pixelInset;
					pixelInset.x = v1;
					go.GetComponent<GUITexture>().pixelInset = pixelInset;
					var v2 = 0;
					pixelInset  = go.GetComponent<GUITexture>().pixelInset;
					pixelInset.y = v2;
					go.GetComponent<GUITexture>().pixelInset = pixelInset;
					go.transform.parent = this.gameObject.transform;
					var v3=0;
					var localPosition = go.transform.localPosition;
					localPosition.x = v3;
					go.transform.localPosition = localPosition;
					go.name = "!" + "slot";
					GameObject go2;
					go2  = Instantiate(preIconInv, new Vector3 (0, 0, 1.2f), Quaternion.identity) ;
					// Centres the icon vertically in the slot; at 1080 px high the slot is 129.6
					// and the icon 108, so the offset is 10.8.
					var v4 = (preSlotInv.GetComponent<GUITexture>().pixelInset.width - preIconInv.GetComponent<GUITexture>().pixelInset.width) / 2;
					pixelInset  = go2.GetComponent<GUITexture>().pixelInset;
					pixelInset.y = v4;
					go2.GetComponent<GUITexture>().pixelInset = pixelInset;
					// Slot left edge plus half the slot width minus half the icon width centres
					// the icon horizontally.
					var v5 = freeSpaceLeft + addOffset + go.GetComponent<GUITexture>().pixelInset.width / 2 - go2.GetComponent<GUITexture>().pixelInset.width / 2;
					pixelInset  = go2.GetComponent<GUITexture>().pixelInset;
					pixelInset.x = v5;
					go2.GetComponent<GUITexture>().pixelInset = pixelInset;
					go2.transform.parent = this.gameObject.transform;
					var v6 = 0;
					localPosition = go2.transform.localPosition;
					localPosition.x = v6;
					go2.transform.localPosition = localPosition;
					if (!aIconsTable.ContainsKey(aVisibleInv[i] + ""))
					aIconsTable.Add(aVisibleInv[i] + "", Resources.Load("Inventory/" + Data.aObj[(int) aVisibleInv[i], 2]) as Texture2D);
					go2.GetComponent<GUITexture>().texture = aIconsTable[aVisibleInv[i] + ""] as Texture;
					// The "!" prefix lets the next SetInv or ClearInv find and destroy this
					// object.
					go2.name = "!" + aVisibleInv[i];
					aInventory.Push(go2);
					// addOffset ends one step past the last slot, where the right scroll buttons
					// are placed.
					addOffset = addOffset + (invIconOffset * Data.scaleFactor);
				}
				if (rightScrollButtonVisible)
				{
					(btnScrollRight.GetComponent(typeof(GUI_ScrollButton_Functions)) as GUI_ScrollButton_Functions).Init();
					(btnScrollRightTwo.GetComponent(typeof(GUI_ScrollButton_Functions)) as GUI_ScrollButton_Functions).Init();
					// The second right button sits half a button width further right than the
					// first.
					var v7 = freeSpaceLeft + addOffset - 5;
					var pixelInset  = btnScrollRight.GetComponent<GUITexture>().pixelInset;
					pixelInset.x = v7;
					btnScrollRight.GetComponent<GUITexture>().pixelInset = pixelInset;
					var v8 = freeSpaceLeft + addOffset + btnScrollRight.GetComponent<GUITexture>().pixelInset.width / 2;
					pixelInset  = btnScrollRightTwo.GetComponent<GUITexture>().pixelInset;
					pixelInset.x = v8;
					btnScrollRightTwo.GetComponent<GUITexture>().pixelInset = pixelInset;
					btnScrollRightTwo.SetActive(true);
					btnScrollRight.SetActive(true);
				}
				else
				{
					(btnScrollRight.GetComponent(typeof(GUI_ScrollButton_Functions)) as GUI_ScrollButton_Functions).Init();
					(btnScrollRightTwo.GetComponent(typeof(GUI_ScrollButton_Functions)) as GUI_ScrollButton_Functions).Init();
					btnScrollRight.SetActive(false);
					btnScrollRightTwo.SetActive(false);
				}
				showInventory();
				// Final vertical placement: y 0 when the inventory should show, y -1 otherwise.
				if (MGS.invVisible || MGS.InvAlwaysVisible)
				{
					var v9 = 0;
					position = this.gameObject.transform.position;
					position.y = v9;
					this.gameObject.transform.position = position;
				}
				else
				{
					var v10 = -1;
					position = this.gameObject.transform.position;
					position.y = v10;
					this.gameObject.transform.position = position;
				}
			}
			else
			{
				var v11 = -1;
				var position = this.gameObject.transform.position;
				position.y = v11;
				this.gameObject.transform.position = position;
			}
		}
		else
		{
			largeInventory.Set();
		}
	}
	public virtual void  DeleteInv()
	{
		aInv = new Array();
		aInvOwner = new Array();
	}
	/// <summary>
	/// Counts only entries owned by MGS.currentPlayerIndex; SetInv's clamps and the scroll math use
	/// this count.
	/// </summary>
	public virtual int  getCurrentInvLength()
	{
		int ii = 0;
		foreach (var v in aInvOwner)
		{
			if ((int)v == MGS.currentPlayerIndex) ii ++;
		}
		return ii;
	}
	/// <summary>
	/// Scales iconOnMouse by Data.scaleFactor and sizes the slot, icon and DlgPanel from the screen
	/// height. Scaling the prefabs means later copies inherit the size.
	/// </summary>
	public virtual void  initInv()
	{
		var v1 = iconOnMouse.GetComponent<GUITexture>().pixelInset.x * Data.scaleFactor;
		var pixelInset = iconOnMouse.GetComponent<GUITexture>().pixelInset;
		pixelInset.x = v1;
		iconOnMouse.GetComponent<GUITexture>().pixelInset = pixelInset;
		var v2 = iconOnMouse.GetComponent<GUITexture>().pixelInset.y * Data.scaleFactor;
		pixelInset = iconOnMouse.GetComponent<GUITexture>().pixelInset;
		pixelInset.y = v2;
		iconOnMouse.GetComponent<GUITexture>().pixelInset = pixelInset;
		var v3 = iconOnMouse.GetComponent<GUITexture>().pixelInset.height * Data.scaleFactor;
		pixelInset = iconOnMouse.GetComponent<GUITexture>().pixelInset;
		pixelInset.height = v3;
		iconOnMouse.GetComponent<GUITexture>().pixelInset = pixelInset;
		var v4 = iconOnMouse.GetComponent<GUITexture>().pixelInset.width * Data.scaleFactor;
		pixelInset = iconOnMouse.GetComponent<GUITexture>().pixelInset;
		pixelInset.width = v4;
		iconOnMouse.GetComponent<GUITexture>().pixelInset = pixelInset;
		// Viewport width of the margin beside a centred 4:3 area; at 1920x1080 the 4:3 width is
		// 1440, giving 480 * 0.5 / 1920 = 0.125.
		initXPosition = (Screen.width - Screen.height * (4f / 3f)) * 0.5f / Screen.width;
		var v5 = 0;
		var position = invPanel.transform.position;
		position.x = v5;
		invPanel.transform.position = position;
		var v6=0;
		position = invPanel.transform.position;
		position.y = v6;
		invPanel.transform.position = position;
		var v7=1;
		position = invPanel.transform.position;
		position.z = v7;
		invPanel.transform.position = position;
		invWidth = Data.widthPercentUsedInSafeFrame  * Screen.width;
		var v8 = Screen.height * 0.12f;
		pixelInset = preSlotInv.GetComponent<GUITexture>().pixelInset;
		pixelInset.width = v8;
		preSlotInv.GetComponent<GUITexture>().pixelInset = pixelInset;
		pixelInset = preSlotInv.GetComponent<GUITexture>().pixelInset;
		var v9 = v8;
		pixelInset.height = v9;
		preSlotInv.GetComponent<GUITexture>().pixelInset = pixelInset;
		var v10 = Screen.height * 0.1f;
		pixelInset = preIconInv.GetComponent<GUITexture>().pixelInset;
		pixelInset.width = v10;
		preIconInv.GetComponent<GUITexture>().pixelInset = pixelInset;
		pixelInset = preIconInv.GetComponent<GUITexture>().pixelInset;
		var v11 = v10;
		pixelInset.height = v11;
		preIconInv.GetComponent<GUITexture>().pixelInset = pixelInset;
		var v12 = invWidth;
		// DlgPanel is looked up by name each time and must exist in the scene.
		pixelInset = GameObject.Find("DlgPanel").GetComponent<GUITexture>().pixelInset;
		pixelInset.width = v12;
		GameObject.Find("DlgPanel").GetComponent<GUITexture>().pixelInset = pixelInset;
		var v13 = Screen.height * 0.125f;
		pixelInset = GameObject.Find("DlgPanel").GetComponent<GUITexture>().pixelInset;
		pixelInset.height = v13;
		GameObject.Find("DlgPanel").GetComponent<GUITexture>().pixelInset = pixelInset;
		// 12.5% of the screen height, e.g. 135 at 1080.
		MGS.InventoryActionHeight = (int) (Screen.height * 0.125f);
		var v14 = initXPosition;
		position = this.gameObject.transform.position;
		position.x = v14;
		this.gameObject.transform.position = position;
	}
	public virtual void  showInventory()
	{
		print("ShowInventory");
		// The large variant also hides the small panel and the touch buttons.
		if (!largeInventory)
		{
			invPanel.SetActive(true);
			var v = 0;
			var position = this.gameObject.transform.position;
			position.y = v;
			this.gameObject.transform.position = position;
		}
		else
		{
			largeInventory.Show();
			invPanel.SetActive(false);
			Data.MGS.hideTouchButtons();
		}
	}
	public virtual void  hideInventory()
	{
		// y -1 moves the row out of view; the notice and any large inventory are hidden as well.
		var v=-1;
		var position = this.gameObject.transform.position;
		position.y = v;
		this.gameObject.transform.position = position;
		iconAddBG.SetActive(false);
		iconAddIcon.SetActive(false);
		print("HideInventory");
		invPanel.SetActive(false);
		if (largeInventory) largeInventory.Hide();
	}
	/// <summary>
	/// E.g. objects 3, 7, 9 owned by 0, 0, 1 give "3,7,9|0,0,1"; an empty inventory gives "|".
	/// </summary>
	public virtual string  Save()
	{
		string sValue = string.Empty;
		string sValue2 = string.Empty;
		for (int i=0; i<aInv.length; i ++)
		{
			sValue = sValue + aInv[i] + ",";
			sValue2 = sValue2 + aInvOwner[i] + ",";
		}
		if (sValue.Trim() == string.Empty) return "|";
		else return sValue.Substring(0, sValue.Length - 1) + "|" + sValue2.Substring(0, sValue2.Length - 1);
	}
	/// <summary>
	/// Replaces both lists and reloads every listed texture. Data.aObj flags are not changed.
	/// </summary>
	public virtual void  Load(string inv, string owner)
	{
		if (inv != string.Empty)
		{
			Array a = inv.Split(',');
			aInv = new Array();
			for (int i = 0; i < a.length; i ++)
			{
				aInv.Push(int.Parse(a[i] as string));
				if (aIconsTable.ContainsKey(a[i] as string)) aIconsTable[a[i] as string] = Resources.Load("Inventory/" + Data.aObj[int.Parse(a[i] as string), 2]) as Texture2D;
				else aIconsTable.Add(a[i] as string, Resources.Load("Inventory/" + Data.aObj[int.Parse(a[i] as string), 2]) as Texture2D);
			}
			a = owner.Split(',');
			aInvOwner = new Array();
			for (int i = 0; i < a.length; i ++) aInvOwner.Push(int.Parse(a[i] as string));
		}
		else
		{
			aInv = new Array();
			aInvOwner = new Array();
		}
	}
	/// <summary>
	/// Moves every item of player srcIndex to destIndex; the display changes only after SetInv.
	/// </summary>
	public virtual void  SwitchAll(int srcIndex, int destIndex)
	{
		for (int i=0; i<aInvOwner.length; i ++)
		{
			if ((int)aInvOwner[i] == srcIndex)
			{
				aInvOwner[i] = destIndex;
			}
		}
	}
	/// <summary>
	/// index is a position in aInvOwner, not an object index.
	/// </summary>
	public virtual void  SwitchOneKnown(int index, int  destIndex)
	{
		aInvOwner[index] = destIndex;
	}
	/// <summary>
	/// Unlike SwitchObj, every entry holding invIndex is changed.
	/// </summary>
	public virtual void  SwitchOneNotKnown(int invIndex, int  destIndex)
	{
		for (int i=0; i<aInvOwner.length; i ++)
		{
			if ((int)aInv[i] == invIndex)
			{
				aInvOwner[i] = destIndex;
			}
		}
	}
	/// <summary>
	/// Shows only the button at Data.activeSwitchButton, using the side variant under
	/// CenterSideButtons; -1 hides all of them.
	/// </summary>
	public virtual void  SetSwitchButton()
	{
		if (Data.activeSwitchButton > -1)
		{
			for (int i=0; i<btnPlayers.Length; i++)
			{
				if (i == Data.activeSwitchButton)
				{
					if (Data.touchLayout == TouchLayouts.CenterSideButtons)
					{
						btnPlayers[i].SetActive(false);
						btnPlayersSide[i].SetActive(true);
					}
					else
					{
						btnPlayers[i].SetActive(true);
						btnPlayersSide[i].SetActive(false);
					}
				}
				else
				{
					btnPlayers[i].SetActive(false);
					btnPlayersSide[i].SetActive(false);
				}
			}
		}
		else
		{
			for (int i=0; i<btnPlayers.Length; i++)
			{
				btnPlayers[i].SetActive(false);
				btnPlayersSide[i].SetActive(false);
			}
		}
	}
	public virtual void  Scroll(int scrollValue)
	{
		// No bounds check here; SetInv clamps the result.
		scrollIndex = scrollIndex + scrollValue;
		SetInv();
		PlayScrollSound();
		checkForScrollButtons();
	}
	public virtual void  ScrollPage(int scrollValue)
	{
		// E.g. 12 items and width 5: one page from 0 gives 5, another gives 10, which overshoots
		// and becomes 12 - 5 = 7.
		scrollIndex = scrollIndex + scrollValue * scrollWidth;
		if (scrollIndex < 0) scrollIndex = 0;
		else if (scrollIndex + scrollWidth > getCurrentInvLength()) scrollIndex = getCurrentInvLength() - scrollWidth;
		SetInv();
		PlayScrollPageSound();
		checkForScrollButtons();
	}
	public virtual void  PlayScrollSound()
	{
		MGS.interpreter.PlaySound(scrollSound, 0.5f);
	}
	public virtual void  PlayScrollPageSound()
	{
		MGS.interpreter.PlaySound(scrollPageSound, 0.5f);
	}
}
