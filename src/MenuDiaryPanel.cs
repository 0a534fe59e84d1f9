/*
 * Shows a paged diary panel whose entries are row ids into Data.aObj, kept per diary in diarys
 * with EntryCounts, current-page Pointers and PageBeginns page starts. Add, Insert and SubLast
 * edit a diary and call CalculatePages, which splits entries into pages by a size weight from each
 * row. SetPage then lays out the page under Pointers, loading pictures, wrapping text and
 * refreshing the page label and arrow buttons. Show and Hide move the panel in front of or away
 * from the 2D camera. Mouse drags in Update and Scroll(bool) step through pages. GetSaves and Load
 * turn the diary state into a string and back.
 */
using System;
using UnityEngine;
using UnityScript.Lang;
using Boo.Lang.Runtime;

#pragma warning disable 109

[Serializable]
public class MenuDiaryPanel : MonoBehaviour
{
    public MainGameScript MGS;

    public int diaryCount = 1;

    public int maxEntrys = 30;

    /// <summary>
    /// Entry ids per diary: row is the diary, column the entry position, and only the first
    /// EntryCounts[diary] columns are live.
    /// </summary>
    public int[,] diarys;

    public int[] EntryCounts;

    public int[] Pointers;

    /// <summary>
    /// For each diary, the entry index where each page starts, with one extra slot after the last
    /// page holding EntryCounts, so page p spans PageBeginns[p] up to but not including
    /// PageBeginns[p + 1].
    /// </summary>
    public int[,] PageBeginns;

    public int pageLength;

    /// <summary>
    /// Shared by all diaries: it holds the page count of whichever diary CalculatePages ran on
    /// last.
    /// </summary>
    public int numberOfPages;

    public GameObject[] pictures;

    public int currentDiary;

    public int lastDiary = -1;

    public GameObject text;

    public GameObject[] texts;

    public GameObject[] headLines;

    public GameObject buttonBack;

    public GameObject buttonForward;

    public GameObject buttonBackWide;

    public GameObject buttonForwardWide;

    public int helpEntryStop;

    public int helpEntryNext;

    public int addedPages;

    public int activeHelp = -1;

    public GameObject headLine;

    public string headlineDiary = "Tagebuch";

    public string headlineHelp = "Rätselhilfe";

    public int[] walkthrough;

    public bool isActive;

    /// <summary>
    /// Mouse x from the previous frame of a drag; -1 means no sample yet.
    /// </summary>
    public float oldMousePosition = -1f;

    public bool newMovement = true;

    public float scrollMovementLength = 10f;

    public GUIText pageDisplay;

    public GameObject[] switchButtons;

    public AudioClip switchSound;

    public float volume = 1f;

    /// <summary>
    /// Row of Data.aObj marked "DiaryHeadlines", or -1 if Start found none.
    /// </summary>
    public int index = -1;
    public Diary[] diaryss;


    public virtual void Start()
    {
        this.MGS = (MainGameScript)GameObject.Find("Main").GetComponent(typeof(MainGameScript));
        // A missing AudioSource is added so the page-turn sound always has a source to play on.
        if (GetComponent<AudioSource>() == null)
            gameObject.AddComponent(typeof(AudioSource));
        GetComponent<AudioSource>().clip = this.switchSound;
        GetComponent<AudioSource>().loop = false;
        GetComponent<AudioSource>().playOnAwake = false;

        // All four arrays are sized from diaryCount and maxEntrys, so both must be set before
        // Start; no diary can hold more than maxEntrys entries.
        this.diarys = (int[,])System.Array.CreateInstance(typeof(int), new int[]{diaryCount, maxEntrys});
        this.Pointers = new int[this.diaryCount];
        this.EntryCounts = new int[this.diaryCount];
        this.PageBeginns = (int[,])System.Array.CreateInstance(typeof(int), new int[]{diaryCount, maxEntrys});
        // Scans each row's column 1 for the "DiaryHeadlines" marker and keeps the first match.
        for (int index = 0; index < (Data.aObj.Length) / 16; index = index + 1)
        {
            if (Data.aObj[index, 1] as string == "DiaryHeadlines")
            {
                this.index = index;
                print("DiaryHeadlines gefunden");
                break;
            }
        }
        
    }

    public virtual void ReloadHeadlines()
    {
        if (this.index != -1)
        {
            int a = 0;
            // Column 13 of the headline row holds one headline per diary joined by '#'. For
            // example "-#12#Notes" gives diary 0 no headline, diary 1 the text Data.aText[12] and
            // diary 2 the literal "Notes"; extra parts beyond diaryss are ignored.
            string[] split = (Data.aObj[index, 13] as string).Split(new char[] { "#"[0] });
            for (int i = 0; i < split.Length; i++)
            {
                if (i < this.diaryss.Length)
                {
                    if (split[i].Trim().Equals("-"))
                    {
                        this.diaryss[i].headline = string.Empty;
                    }
                    else if (int.TryParse(split[i], out a))
                    {
                        this.diaryss[i].headline = Data.aText[a];
                    }
                    else
                    {
                        this.diaryss[i].headline = split[i];
                    }
                }
            }
        }
    }

    public virtual void Update()
    {
        if (this.isActive)
        {
            // Swipe paging: a move of more than scrollMovementLength pixels from the last frame's
            // x turns one page, left calling Scroll(false) to go forward and right calling
            // Scroll(true) to go back.
            if (Input.GetMouseButton(0) && this.newMovement)
            {
                float x = Input.mousePosition.x;
                if (this.oldMousePosition != -1f)
                {
                    if (x < this.oldMousePosition - scrollMovementLength)
                    {
                        print(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Back: ", x), " - "), this.oldMousePosition - scrollMovementLength), " - "), this.oldMousePosition));
                        // Clearing newMovement limits each press to one page turn; it is set again
                        // on mouse release.
                        this.newMovement = false;
                        this.Scroll(false);
                    }
                    else if (x > this.oldMousePosition + scrollMovementLength)
                    {
                        print(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Forward: ", x), " - "), this.oldMousePosition - scrollMovementLength), " - "), this.oldMousePosition));
                        this.newMovement = false;
                        this.Scroll(true);
                    }
                }
                this.oldMousePosition = x;
            }
            if (Input.GetMouseButtonUp(0))
            {
                this.newMovement = true;
                this.oldMousePosition = -1f;
            }
        }
    }

    public virtual void Show()
    {
        // Places the panel 200 units in front of the 2D camera; Hide undoes this by moving it far
        // to the side.
        transform.position = new Vector3(-0.05f, 0f, this.MGS.Cam2D.transform.position.z + 200f);
        this.MGS.blockInput = false;
        if (this.lastDiary != -1)
        {
            // CalculatePages must run before SetPage so that PageBeginns and numberOfPages match
            // the diary being shown.
            this.CalculatePages(this.lastDiary);
            this.SetPage(this.lastDiary);
            this.currentDiary = this.lastDiary;
        }
        else
        {
            this.CalculatePages(0);
            this.SetPage(0);
            this.currentDiary = 0;
        }
        // All switch buttons are hidden first, then only those listed for the shown diary are
        // turned back on.
        for (int index = 0; index < this.switchButtons.Length; index = index + 1)
        {
            this.switchButtons[index].SetActive(false);
        }
        if (diaryss[this.currentDiary].buttonsToActivate.Length > 0)
        {
            for (int index = 0; index < diaryss[this.currentDiary].buttonsToActivate.Length; index = index + 1)
            {
                diaryss[this.currentDiary].buttonsToActivate[index].SetActive(true);
            }
        }
        this.isActive = true;
        // Resetting the drag sample stops a press held from before opening from turning a page.
        this.oldMousePosition = -1f;
    }

    public virtual void Show(int diary)
    {
        // Unlike Show(), this opens the given diary at its stored page pointer and does not use
        // lastDiary.
        this.CalculatePages(diary);
        transform.position = new Vector3(-0.05f, 0f, this.MGS.Cam2D.transform.position.z + 200f);
        this.MGS.blockInput = false;
        for (int index = 0; index < this.switchButtons.Length; index = index + 1)
        {
            this.switchButtons[index].SetActive(false);
        }
        if (diaryss[diary].buttonsToActivate.Length > 0)
        {
            for (int index = 0; index < diaryss[diary].buttonsToActivate.Length; index = index + 1)
            {
                diaryss[diary].buttonsToActivate[index].SetActive(true);
            }
        }
        this.currentDiary = diary;
        this.SetPage(diary);
        this.isActive = true;
        this.oldMousePosition = -1f;
    }

    public virtual void Hide()
    {
        // Diaries 1 and 2 are never stored as lastDiary, so a later Show() reopens the last diary
        // shown other than those two.
        if (this.currentDiary != 1 && this.currentDiary != 2)
            this.lastDiary = this.currentDiary;
        // Hides by moving the panel 12000 units to the side of the 2D camera rather than
        // deactivating it.
        transform.position = new Vector3(this.MGS.Cam2D.transform.position.x + 12000f, transform.position.y, 300f);
        MGS.BlockPlayerInput(false);
        // With game help on, the help pages added to diary 0 are taken off again and its pointer
        // is clamped to its last page.
        if (Data.gameHelp)
        {
            this.SubLast(this.addedPages, 0);
            this.CalculatePages(0);
            if (this.Pointers[0] >= this.numberOfPages)
            {
                this.Pointers[0] = this.numberOfPages - 1;
            }
            this.addedPages = 0;
        }
        this.isActive = false;
    }

    public virtual void Scroll(float direction)
    {
    }

    public virtual void SetWalkthrough(int[] entrys)
    {
        print(entrys[0]);
        this.walkthrough = entrys;
        print(RuntimeServices.op_Addition("New Walkthrough ", entrys.Length));
        this.CalculatePages(0);
    }

    public virtual void Add(int entry, int diary)
    {
        this.Add(entry, diary, false);
    }

    public virtual void Add(int entry, int diary, bool scroll)
    {
        // Appends after the live entries; EntryCounts[diary] is both the count and the next free
        // column.
        this.diarys[diary, this.EntryCounts[diary]] = entry;
        this.EntryCounts[diary]++;
        this.CalculatePages(diary);
        if (scroll)
        {
            // the last page, where the new entry is
            this.Pointers[diary] = this.numberOfPages - 1;
        }
    }

    /// <summary>
    /// Entries from index onward move one column right, copying from the end backwards so none is
    /// overwritten before it is moved.
    /// </summary>
    public virtual void Insert(int entry, int index, int diary, bool scroll)
    {
        print("Insert");
        for (int i = this.EntryCounts[diary]; i > index; i--)
        {
            print(RuntimeServices.op_Addition(i, " mal kopiert!"));
            this.diarys[diary, i] = this.diarys[diary, i - 1];
        }
        this.diarys[diary, index] = entry;
        this.EntryCounts[diary]++;
        this.CalculatePages(diary);
        if (scroll)
        {
            // the page that holds the new entry
            this.Pointers[diary] = 0;
            while (this.PageBeginns[diary, this.Pointers[diary] + 1] <= index) this.Pointers[diary]++;
        }
    }

    public virtual void NoHelp()
    {
        this.activeHelp = -1;
    }

    public virtual void SetHelp(int entry)
    {
        this.activeHelp = entry;
    }

    public virtual void InitHelpPages(int entryStop, int entryNext)
    {
        this.helpEntryStop = entryStop;
        this.helpEntryNext = entryNext;
    }

    /// <summary>
    /// Zeroes the last val entries of the diary and lowers its count by val; it expects val to be
    /// no more than EntryCounts[diary].
    /// </summary>
    public virtual void SubLast(int val, int diary)
    {
        for (int i = 0; i < val; i = i + 1)
        {
            this.diarys[diary, this.EntryCounts[diary] - 1 - i] = 0;
        }
        this.EntryCounts[diary] -= val;
    }

    /// <summary>
    /// Packs entries into pages of weight at most 100, taking each entry's weight from column 4 of
    /// its row or 60 if that is blank. For example weights 60, 30, 40 and blank go 60, 90, then 130
    /// &gt; 100 starts page 2 at entry 2 with 40, then 40 + 60 = 100 fits, giving PageBeginns 0, 2,
    /// 4 and numberOfPages 2. Also sets currentDiary as a side effect.
    /// </summary>
    public virtual void CalculatePages(int diary)
    {
        this.currentDiary = diary;
        int num = 0;
        int num2 = 1;
        this.PageBeginns[diary, 0] = 0;
        if (this.EntryCounts[diary] > 0)
        {
            for (int i = 0; i < this.EntryCounts[diary]; i++)
            {
                int num3 = Data.aObj[this.diarys[diary, i], 4].Trim() != string.Empty ? int.Parse((string)Data.aObj[this.diarys[diary, i], 4]) : 60;
                // the first entry of a page is always taken, however large
                if (num + num3 <= 100 || num == 0)
                {
                    num = num + num3;
                }
                else
                {
                    this.PageBeginns[diary, num2] = i;
                    num2++;
                    num = num3;
                }
            }
        }
        // An empty diary still has one page, with both bounds 0.
        this.numberOfPages = num2;
        this.PageBeginns[diary, num2] = this.EntryCounts[diary];
    }

    public virtual void SetPage(int diary)
    {
        // Every picture slot is first moved to y = 1000 out of view; only slots used by this page
        // are placed back below.
        for (int diary2 = 0; diary2 < this.pictures.Length; diary2++)
        {
            Vector3 hiddenPosition = this.pictures[diary2].transform.localPosition;
            hiddenPosition.y = 1000f;
            this.pictures[diary2].transform.localPosition = hiddenPosition;
        }
        // Only the first page shows the diary headline.
        if (this.Pointers[diary] == 0)
        {
            this.headLine.GetComponent<GUIText>().text = diaryss[diary].headline;
        }
        else
        {
            this.headLine.GetComponent<GUIText>().text = string.Empty;
        }
        this.text.GetComponent<GUIText>().text = string.Empty;
        this.texts[0].GetComponent<GUIText>().text = string.Empty;
        this.texts[1].GetComponent<GUIText>().text = string.Empty;
        this.texts[2].GetComponent<GUIText>().text = string.Empty;
        // This is the entry count of the page plus one, which spaces the entries evenly down the
        // page and lets Scroll and SetButtons detect a next page by PageBeginns[p] + pageLength <=
        // EntryCounts.
        this.pageLength = this.PageBeginns[diary, this.Pointers[diary] + 1] - this.PageBeginns[diary, this.Pointers[diary]] + 1;
        int num = 0;
        Rect screenRect = default(Rect);
        for (int j = this.PageBeginns[diary, this.Pointers[diary]]; j < this.PageBeginns[diary, this.Pointers[diary] + 1]; j++)
        {
            // Column 7 names a picture under DiaryPictures; a blank name loads the Dummy texture
            // at zero size instead.
            if (Data.aObj[this.diarys[diary, j], 7] != string.Empty)
            {
                Texture2D texture = UnityEngine.Resources.Load(RuntimeServices.op_Addition("DiaryPictures/", Data.aObj[this.diarys[diary, j], 7])) as Texture2D;
                this.pictures[num].GetComponent<GUITexture>().texture = texture;
                // The picture is drawn at 96% of its scaled size, centred vertically and shifted
                // left by half its width plus 220 scaled units, less 20.
                float num2 = (float)texture.height * Data.scaleFactor * 0.96f;
                Rect Num7 = pictures[num].GetComponent<GUITexture>().pixelInset;
                Num7.height = num2;
                pictures[num].GetComponent<GUITexture>().pixelInset = Num7;
                float num3 = (float)texture.width * Data.scaleFactor * 0.96f;
                Rect rmat3 = pictures[num].GetComponent<GUITexture>().pixelInset;
                rmat3.width = num3;
                pictures[num].GetComponent<GUITexture>().pixelInset = rmat3;
                float num4 = (float)(-(float)texture.width * Data.scaleFactor) / 2f - 220f * Data.scaleFactor + 20f;
                Rect Num8 = pictures[num].GetComponent<GUITexture>().pixelInset;
                Num8.x = num4;
                pictures[num].GetComponent<GUITexture>().pixelInset = Num8;
                float num5 = (float)(-(float)texture.height * Data.scaleFactor) / 2f;
                Rect Num9 = pictures[num].GetComponent<GUITexture>().pixelInset;
                Num9.y = num5;
                pictures[num].GetComponent<GUITexture>().pixelInset = Num9;
                // Column 5 sets the picture's depth as 2 plus a quarter of its value.
                float num6 = 2f + UnityBuiltins.parseFloat(Data.aObj[this.diarys[diary, j], 5]) / 4f;
                Vector3 Num10 = pictures[num].transform.localPosition;
                Num10.z = num6;
                pictures[num].transform.localPosition = Num10;
            }
            else
            {
                Texture2D texture = Resources.Load("DiaryPictures/Dummy") as Texture2D;
                this.pictures[num].GetComponent<GUITexture>().texture = texture;
                int Num2 = 0;
                Rect Rect2 = pictures[num].GetComponent<GUITexture>().pixelInset;
                Rect2.width = Num2;
                pictures[num].GetComponent<GUITexture>().pixelInset = Rect2;
                int num7 = Num2;
                Rect Rect3 = pictures[num].GetComponent<GUITexture>().pixelInset;
                Rect3.height = num7;
                pictures[num].GetComponent<GUITexture>().pixelInset = Rect3;
            }
            // Slot n sits at y = 1 - ((n + 1) / pageLength - 0.05). For a two-entry page
            // pageLength is 3, so the slots land at about 0.72 and 0.38.
            float num8 = 1f - ((num + 1) / (float)this.pageLength - 0.05f);
            Vector3 Num13 = pictures[num].transform.localPosition;
            Num13.y = num8;
            pictures[num].transform.localPosition = Num13;
            int num4Result;
            string text4 = string.Empty;
            // Column 13 is the body text: a number is looked up in Data.aText, anything else is
            // used as written.
            if (int.TryParse((string)Data.aObj[this.diarys[diary, j], 13], out num4Result))
            {
                text4 = Data.aText[num4Result];
            }
            else
            {
                text4 = (string)Data.aObj[this.diarys[diary, j], 13];
            }
            // '§' marks a forced line break; the text is then split into words for wrapping.
            string[] array = text4.Replace("§", "\n").Split(new char[]
            {
                " "[0]
            });
            string text5 = string.Empty;
            string text6 = string.Empty;
            string text7 = string.Empty;
            // Word wrap by measurement: each word is added to the line and the text is rendered to
            // measure it; once the width exceeds 40% of the screen height, the line before this
            // word is kept and a new line starts with this word.
            for (int k = 0; k < array.Length; k++)
            {
                text5 = RuntimeServices.op_Addition(text5, RuntimeServices.op_Addition((string)array[k], " "));
                texts[num].GetComponent<GUIText>().text = text5;
                screenRect = texts[num].GetComponent<GUIText>().GetScreenRect();
                if (screenRect.width > Screen.height * 0.4f)
                {
                    text7 = RuntimeServices.op_Addition(text7, RuntimeServices.op_Addition(text6, "\n"));
                    text5 = RuntimeServices.op_Addition((string)array[k], " ");
                }
                text6 = text5;
            }
            text7 = RuntimeServices.op_Addition(text7, text6);
            int num9;
            // Column 11 is the entry title, looked up or used as written in the same way as the
            // body.
            if (int.TryParse((string)Data.aObj[this.diarys[diary, j], 11], out num4Result))
            {
                text4 = Data.aText[num4Result];
            }
            else
            {
                text4 = (string)Data.aObj[this.diarys[diary, j], 11];
            }
            num9 = UnityBuiltins.parseInt(20f * Data.scaleFactor);
            // Rich text: the title in bold at 30 scaled units, then the wrapped body at 20, all in
            // black.
            this.texts[num].GetComponent<GUIText>().text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("<color=black><b><size=", UnityBuiltins.parseInt(30f * Data.scaleFactor)), ">"), text4), "</size></b><size="), num9), ">\n"), text7), "</size></color>");
            // Each text slot is given the same y as its picture so they line up.
            float num10 = this.pictures[num].transform.localPosition.y;
            Vector3 Num11 = texts[num].transform.localPosition;
            Num11.y = num10;
            texts[num].transform.localPosition = Num11;
            float num11 = 240f * Data.scaleFactor;
            Vector2 Num12 = texts[num].GetComponent<GUIText>().pixelOffset;
            Num12.x = num11;
            texts[num].GetComponent<GUIText>().pixelOffset = Num12;
            texts[num].GetComponent<GUIText>().lineSpacing = 1.15f;
            num++;
        }
        this.pageDisplay.text = (this.Pointers[diary] + 1) + " / " + this.numberOfPages;
        this.SetButtons();
    }

    /// <summary>
    /// Back needs a page before the current one; forward needs the next page to start before
    /// EntryCounts. Both use pageLength from the last SetPage call, so SetPage must have run for
    /// the current diary.
    /// </summary>
    public virtual void Scroll(bool Back)
    {
        if (Back && this.Pointers[this.currentDiary] > 0)
        {
            this.Pointers[this.currentDiary]--;
            this.SetPage(this.currentDiary);
            // The page-turn sound plays at half of the global sound strength.
            this.GetComponent<AudioSource>().volume = Data.soundStrength * 0.5f;
            this.GetComponent<AudioSource>().Play();
        }
        else if (!Back && this.PageBeginns[this.currentDiary, this.Pointers[this.currentDiary]] + this.pageLength <= this.EntryCounts[this.currentDiary])
        {
            this.Pointers[this.currentDiary]++;
            this.SetPage(this.currentDiary);
            this.GetComponent<AudioSource>().volume = Data.soundStrength * 0.5f;
            this.GetComponent<AudioSource>().Play();
        }
    }

    /// <summary>
    /// The aspect ratio mode chooses the wide or the normal arrow pair; the other pair is always
    /// hidden, and each arrow shows only when Scroll could move that way.
    /// </summary>
    public virtual void SetButtons()
    {
        if (Data.usedAspectRatioMode == AspectRatioMode.InterfaceOnSide)
        {
            this.buttonBack.SetActive(false);
            this.buttonForward.SetActive(false);
            if (this.Pointers[this.currentDiary] == 0)
            {
                this.buttonBackWide.SetActive(false);
            }
            else
            {
                this.buttonBackWide.SetActive(true);
            }
            if (this.PageBeginns[this.currentDiary, this.Pointers[this.currentDiary]] + this.pageLength > this.EntryCounts[this.currentDiary])
            {
                this.buttonForwardWide.SetActive(false);
            }
            else
            {
                this.buttonForwardWide.SetActive(true);
            }
        }
        else
        {
            this.buttonForwardWide.SetActive(false);
            this.buttonBackWide.SetActive(false);
            if (this.Pointers[this.currentDiary] == 0)
            {
                this.buttonBack.SetActive(false);
            }
            else
            {
                this.buttonBack.SetActive(true);
            }
            if (this.PageBeginns[this.currentDiary, this.Pointers[this.currentDiary]] + this.pageLength > this.EntryCounts[this.currentDiary])
            {
                this.buttonForward.SetActive(false);
            }
            else
            {
                this.buttonForward.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Format: ids joined by ',' within a diary, diaries joined by '#', then '?' and the page
    /// pointers joined by ','. For example "5,7#3?0,1". An empty diary writes nothing.
    /// </summary>
    public virtual string GetSaves()
    {
        string text = string.Empty;
        for (int index = 0; index < this.diaryCount; index++)
        {
            // The first id is written without a leading comma; an empty diary adds only its '#'.
            if (this.EntryCounts[index] > 0) text = RuntimeServices.op_Addition(text, this.diarys[index, 0]);
            for (int diary = 1; diary < this.EntryCounts[index]; diary++)
            {
                text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(text, ","), this.diarys[index, diary]);
            }
            text = RuntimeServices.op_Addition(text, "#");
        }
        // Drops the trailing '#' after the last diary, and later the trailing ',' after the last
        // pointer.
        text = text.Substring(0, text.Length - 1);
        text = RuntimeServices.op_Addition(text, "?");
        for (int index = 0; index < this.diaryCount; index++)
        {
            text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(text, this.Pointers[index]), ",");
        }
        text = text.Substring(0, text.Length - 1);
        print(RuntimeServices.op_Addition("Save: ", text));
        return text;
    }

    public virtual void Load(string values)
    {
        print(RuntimeServices.op_Addition("Load: ", values));
        // Resets all arrays first so no entries, counts or pointers from the current state survive
        // the load.
        this.CleanDiary();
        this.diarys = (int[,])System.Array.CreateInstance(typeof(int), new int[]{diaryCount, maxEntrys});
        string[] array = values.Split(new char[]
        {
            "?"[0]
        });
        string[] array2 = array[0].Split(new char[]
        {
            "#"[0]
        });
        // An empty diary segment loads as an empty diary.
        for (int attributeIndex = 0; attributeIndex < array2.Length; attributeIndex = attributeIndex + 1)
        {
            this.EntryCounts[attributeIndex] = 0;
            // Empty items are dropped, so an empty segment leaves that diary with zero entries.
            var items = array2[attributeIndex].Split(new char[]{","[0]}, StringSplitOptions.RemoveEmptyEntries);
            for (int obj = 0; obj < items.Length; obj = obj + 1)
            {
                this.EntryCounts[attributeIndex] = this.EntryCounts[attributeIndex] + 1;
                this.diarys[attributeIndex, obj] = UnityBuiltins.parseInt(items[obj]);
            }
        }
        // The part after '?' gives each diary's page pointer, matched by position.
        string[] array3 = array[1].Split(new char[]
        {
            ","[0]
        });
        for (int index = 0; index < array3.Length; index = index + 1)
        {
            this.Pointers[index] = int.Parse(array3[index]);
        }
        // Pages are rebuilt for every diary, so currentDiary and numberOfPages end up set for the
        // last diary.
        for (int i = 0; i < this.diaryCount; i++)
        {
            this.CalculatePages(i);
        }
    }

    public virtual void CleanDiary()
    {
        this.diarys = (int[,])System.Array.CreateInstance(typeof(int), new int[]{diaryCount, maxEntrys});
        this.Pointers = new int[this.diaryCount];
        this.EntryCounts = new int[this.diaryCount];
        this.PageBeginns = (int[,])System.Array.CreateInstance(typeof(int), new int[]{diaryCount, maxEntrys});
    }

    /// <summary>
    /// Empties one diary and resets it to its first page, leaving the other diaries as they are.
    /// </summary>
    public virtual void CleanDiary(int diaryIndex)
    {
        print("Diary: CleanDiary");
        this.Pointers[diaryIndex] = 0;
        this.EntryCounts[diaryIndex] = 0;
        CalculatePages(diaryIndex);

    }

    public virtual void CleanPointer(int diaryIndex)
    {
        this.Pointers[diaryIndex] = 0;
    }

    public virtual void JumpToFirstPage()
    {
        this.Pointers[this.currentDiary] = 0;
        this.SetPage(this.currentDiary);
    }

    public virtual void JumpToLastPage()
    {
        // Relies on numberOfPages having been calculated for currentDiary.
        this.Pointers[this.currentDiary] = this.numberOfPages - 1;
        this.SetPage(this.currentDiary);
    }

    public virtual void Jump()
    {
        // Passes lastDiary, or 0 if none is stored, to Jump(int) as the page number for the
        // current diary.
        if (this.lastDiary != -1)
        {
            this.Jump(this.lastDiary);
        }
        else
        {
            this.Jump(0);
        }
    }

    public virtual void Jump(int index)
    {
        this.Pointers[this.currentDiary] = index;
        this.SetPage(this.currentDiary);
    }

    public virtual void Main()
    {
    }
}
