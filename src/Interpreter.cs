using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using UnityScript.Lang;

/// <summary>
/// Runs the screenplay: the orders in the look and use cells of Data.aObj. A cell is a list of
/// orders "Name(args)" separated by ';'. They run one after the other; an order that waits (a walk,
/// a text, a moving object, an animation, a video) sets Data.interpreterWork to false and the rest
/// run once it is true again.
/// </summary>
[System.Serializable]
public class Interpreter : MonoBehaviour
{
	public bool ready;
	public float timer1 = -1;
	public float timer2 = -1;
	public float timer3 = -1;
	public bool cutscene;
	public bool playerAnimation;
	public GameObject speakingCharacter;
	public AudioSource aSource;
	public AudioSource videoSound;
	public float videoTimer = -1;
	public bool waitForMouseUp;
	public bool doubleClickAnimationBlock;
	public bool orderActive;
	public bool inLoadScene;
	public bool orderThatBlocksInv;
	public bool startNewCutscene;

	public AudioSource musicSource;
	public AudioSource atmoSource;
	public AudioSource soundSource;
	// the orders still to run, the next one first
	public List<string> orders = new List<string>();
	Dictionary<string, System.Action<string>> orderTable;
	List<AudioSource> pausedSources = new List<AudioSource>();

	public virtual void Awake()
	{
		// The sounds play on sources of this object: speech, video sound, music, atmosphere, effects.
		if (!aSource) aSource = AddSource(false);
		if (!videoSound) videoSound = AddSource(false);
		if (!musicSource) musicSource = AddSource(true);
		if (!atmoSource) atmoSource = AddSource(true);
		if (!soundSource) soundSource = AddSource(false);
		orderTable = new Dictionary<string, System.Action<string>>
		{
			{ "LoadScene", LoadScene }, { "Set", Set }, { "GoTo", GoTo }, { "SetPanelText", SetPanelText },
			{ "AddObj", AddObj }, { "SubObj", SubObj }, { "SwitchObj", SwitchObj }, { "SwitchAll", SwitchAll },
			{ "SwitchOneKnown", SwitchOneKnown }, { "SwitchOneNotKnown", SwitchOneNotKnown },
			{ "DeleteInv", DeleteInv }, { "showDiaryEntry", showDiaryEntry }, { "showHelpEntry", showHelpEntry },
			{ "StartDialog", StartDialog }, { "EndDialog", EndDialog }, { "Add", Add }, { "Insert", Insert },
			{ "SetLock", SetLock }, { "Action", Action }, { "StartAni", StartAni }, { "StopAni", StopAni },
			{ "Timer", Timer }, { "PlayVideo", PlayVideo }, { "SetPlayer", SetPlayer }, { "SetSwitchButton", SetSwitchButton },
			{ "SetHighlights", SetHighlights }, { "RatingRequest", RatingRequest }, { "Progress", Progress },
			{ "AutoSave", AutoSave }, { "PlayMusic", PlayMusic }, { "StopMusic", para => StopMusic() },
			{ "PlayAtmo", PlayAtmo }, { "StopAtmo", StopAtmo }, { "PlaySound", PlaySound },
		};
	}

	AudioSource AddSource(bool loop)
	{
		AudioSource source = gameObject.AddComponent<AudioSource>();
		source.playOnAwake = false;
		source.loop = loop;
		return source;
	}

	public virtual void Start()
	{
		loadSoundOptions();
		ready = true;
	}

	public virtual void Update()
	{
		// timer2 is the time a text stays; at its end the text goes and the screenplay goes on
		if (timer2 >= 0)
		{
			timer2 -= Time.deltaTime;
			if (timer2 <= 0) TimerAction2();
		}
		if (orders.Count > 0 || cutscene) Continue();
	}

	#region RUNNING THE ORDERS

	/// <summary>Runs the action in the cell (row, column) of Data.aObj: column 11 look, 13 use.</summary>
	public virtual void SetAction(int row, int column)
	{
		// no action runs from a LoadScene until Loading has set up the new scene
		if (!orderActive) return;
		if (startNewCutscene)
		{
			// a new scene starts afresh: what waited in the old one can never hand back
			startNewCutscene = false;
			orders.Clear();
			Data.interpreterWork = true;
		}
		// An action starts at once when nothing else runs, even during the player's interaction
		// clip, whose end only hands back to the interpreter.
		if (orders.Count == 0) Data.interpreterWork = true;
		orders.AddRange(SplitOrders(Data.aObj[row, column]));
		Continue();
	}

	/// <summary>Runs the next orders until one waits or none is left.</summary>
	public virtual void Continue()
	{
		while (orders.Count > 0 && !Waiting())
		{
			string order = orders[0];
			orders.RemoveAt(0);
			RunOrder(order);
			// a scene change ends the action; Loading ends the cutscene
			if (inLoadScene) return;
			// more orders behind a waiting one, or a wait during the player's interaction clip (whose
			// end leaves the hand-back to the interpreter): the player keeps no control in between
			if (Waiting() && (orders.Count > 0 || playerAnimation)) cutscene = true;
		}
		if (orders.Count == 0 && !Waiting())
		{
			doubleClickAnimationBlock = false;
			if (cutscene) setCutscene(false);
		}
	}

	// A waiting order holds the rest: it set Data.interpreterWork false, or its text still shows.
	bool Waiting()
	{
		return !Data.interpreterWork || timer2 > 0;
	}

	// "A(1);B(x,y)" gives "A(1)" and "B(x,y)"; a ';' inside the brackets belongs to the args.
	static List<string> SplitOrders(string cell)
	{
		List<string> list = new List<string>();
		if (cell == null) return list;
		int depth = 0;
		int start = 0;
		for (int i = 0; i <= cell.Length; i++)
		{
			if (i == cell.Length || (cell[i] == ';' && depth == 0))
			{
				string order = cell.Substring(start, i - start).Trim();
				if (order != string.Empty) list.Add(order);
				start = i + 1;
			}
			else if (cell[i] == '(') depth++;
			else if (cell[i] == ')') depth--;
		}
		return list;
	}

	/// <summary>"Name(args)": the args go to the order as one string, without surrounding quotes.</summary>
	public virtual void RunOrder(string order)
	{
		int open = order.IndexOf('(');
		int close = order.LastIndexOf(')');
		string name = (open < 0 ? order : order.Substring(0, open)).Trim();
		string para = open < 0 ? string.Empty : order.Substring(open + 1, (close > open ? close : order.Length) - open - 1).Trim();
		if (para.Length > 1 && para[0] == '"' && para[para.Length - 1] == '"') para = para.Substring(1, para.Length - 2);
		System.Action<string> run;
		if (orderTable.TryGetValue(name, out run)) run(para);
		else Debug.Log("unknown order: " + order);
	}

	static string[] Args(string para)
	{
		string[] args = para.Split(',');
		for (int i = 0; i < args.Length; i++) args[i] = args[i].Trim();
		return args;
	}

	// "player" is the current player; table objects are named by their row, others by their scene name.
	static GameObject FindObject(string name)
	{
		if (name == "player") return Data.MGS.Player;
		return GameObject.Find(name);
	}

	// A text id (a number) is a line of Data.aText; anything else is shown as it is.
	static string TextOf(string text)
	{
		int id;
		if (int.TryParse(text, out id) && id >= 0 && id < Data.aText.Length) return Data.aText[id];
		return text;
	}

	Inventory inventory { get { return (Inventory)GetComponent(typeof(Inventory)); } }

	/// <summary>The end of a text, by its time or the player's skip: the screenplay goes on.</summary>
	public virtual void TimerAction2()
	{
		timer2 = -1;
		Data.MGS.DescriptionEnd();
		Continue();
	}

	/// <summary>What the screenplay waited for is over (a walk, an interaction clip, a video).</summary>
	public virtual void ResetInterpreterWork()
	{
		// the next orders run in the next Update, after the caller has finished its hand-back
		Data.interpreterWork = true;
	}

	/// <summary>A cutscene keeps input blocked from one order to the next; its end gives it back.</summary>
	public virtual void setCutscene(bool on)
	{
		bool was = cutscene;
		cutscene = on;
		if (was && !on && timer1 <= 0 && timer2 <= 0 && timer3 <= 0 && !playerAnimation)
		{
			if (Data.MGS.blockInput) Data.MGS.BlockPlayerInput(false);
			else Data.MGS.ShowInterface();
		}
	}

	/// <summary>
	/// Every mouse or touch release. While the player has control no skip takes it, so no text
	/// waits for it any longer.
	/// </summary>
	public virtual void ReportInput()
	{
		if (Data.MGS.playMode && !Data.MGS.blockInput) waitForMouseUp = false;
	}

	/// <summary>The game's pause: the sounds stop where they are and go on afterwards.</summary>
	public virtual void Pause(bool pause)
	{
		if (pause)
		{
			foreach (AudioSource source in new AudioSource[] { aSource, videoSound, musicSource, atmoSource, soundSource })
			{
				if (source.isPlaying)
				{
					source.Pause();
					pausedSources.Add(source);
				}
			}
		}
		else
		{
			foreach (AudioSource source in pausedSources) source.UnPause();
			pausedSources.Clear();
		}
	}

	/// <summary>The autosave is written: its popup goes.</summary>
	public virtual void AfterAutoSave()
	{
		Data.MGS.autoSavePanel.SetActive(false);
	}

	/// <summary>Stops the player's walk or action (the large inventory opens).</summary>
	public virtual void CancelCharacterAction()
	{
		GameObject player = Data.MGS.Player;
		if (player) ((PlayerMovement)player.GetComponent(typeof(PlayerMovement))).CancelAction();
	}

	#endregion

	#region ORDERS

	/// <summary>"row[,waypoint[,walkTo]]" or "row,x,z,rotY,_": the scene change goes to Loading.</summary>
	public virtual void LoadScene(string para) { LoadScene(para, false); }
	public virtual void LoadScene(string para, bool fromSave)
	{
		// the rest of the action belongs to the old scene
		orders.Clear();
		inLoadScene = true;
		orderActive = false;
		((Loading)GameObject.Find("Loading").GetComponent(typeof(Loading))).SetLoadTimer(para);
	}

	/// <summary>
	/// "name,state": the state goes into column 3 of the object's row; true, false, show and hide
	/// also switch its collider and renderer as Loading does.
	/// </summary>
	public virtual void Set(string para)
	{
		string[] args = Args(para);
		string state = args[1];
		int row;
		if (int.TryParse(args[0], out row)) Data.aObj[row, 3] = state;
		GameObject go = FindObject(args[0]);
		// characters (layer 15) keep their visibility, as Loading keeps theirs
		if (!go || go.layer == 15 || (state != "true" && state != "false" && state != "show" && state != "hide")) return;
		if (!go.GetComponent<Collider>()) go.AddComponent<BoxCollider>();
		if (!go.GetComponent<Renderer>()) go.AddComponent<MeshRenderer>();
		go.GetComponent<Collider>().enabled = state == "true" || state == "hide";
		go.GetComponent<Renderer>().enabled = state == "true" || state == "show";
	}

	/// <summary>"character,waypoint,wait": walks to the waypoint ("p3"), faces its twin ("l3").</summary>
	public virtual void GoTo(string para)
	{
		string[] args = Args(para);
		GameObject character = FindObject(args[0]);
		GameObject wayPoint = GameObject.Find(args[1]);
		if (!character || !wayPoint)
		{
			Debug.Log("GoTo: no " + (character ? args[1] : args[0]));
			return;
		}
		// a double click runs the action without the player's walks
		if (doubleClickAnimationBlock && character == Data.MGS.Player) return;
		GameObject lookAt = GameObject.Find("l" + args[1].Substring(1));
		if (!lookAt) lookAt = wayPoint;
		PlayerMovement movement = (PlayerMovement)character.GetComponent(typeof(PlayerMovement));
		movement.GoAndTurn(wayPoint, lookAt);
		if (args.Length > 2 && args[2] == "true" && !movement.dontMove)
		{
			// PlayerMovement hands back at the arrival
			movement.startInterpreterWork = true;
			playerAnimation = true;
			Data.interpreterWork = false;
			Data.MGS.BlockPlayerInput(true);
		}
	}

	/// <summary>
	/// "text[,speaker]": a text id or a literal (a literal with a comma needs the speaker field,
	/// which may be empty). The speaker (object or row, "player") gives the name shown, the colour
	/// (SpeakerColors) and the speaking animation. The text stays TextTime seconds, or as long as
	/// its speech, or until the player skips it.
	/// </summary>
	public virtual void SetPanelText(string para)
	{
		MainGameScript MGS = Data.MGS;
		int cut = para.LastIndexOf(',');
		string text = (cut < 0 ? para : para.Substring(0, cut)).Trim();
		string speaker = cut < 0 ? string.Empty : para.Substring(cut + 1).Trim();
		string shown = TextOf(text);
		string name = string.Empty;
		SpeakerColors colors = (SpeakerColors)MGS.GetComponent(typeof(SpeakerColors));
		Color color = colors.defaultColor;
		if (speaker != string.Empty)
		{
			GameObject go = FindObject(speaker);
			string key = go ? go.name : speaker;
			if (!go && speaker == "player")
			{
				// in a close-up the player is not in the scene: his name, or the row of that name, names him
				key = Data.MGS.PCNames[Data.MGS.currentPlayerIndex];
				for (int i = 0; i < Data.aObj.GetLength(0); i++) if (Data.aObj[i, 1] == key) key = i.ToString();
			}
			int row;
			// a table object is shown by its tooltip name (column 6)
			name = int.TryParse(key, out row) ? TextOf(Data.aObj[row, 6]) : key;
			color = colors.GetColor(key);
			SetCharacterAnimations animations = go ? (SetCharacterAnimations)go.GetComponent(typeof(SetCharacterAnimations)) : null;
			if (animations)
			{
				// ResetPanelText fades it to its speakEndAnimation
				speakingCharacter = go;
				if (animations.speakingAnimation != string.Empty) go.GetComponent<Animation>().CrossFade(animations.speakingAnimation);
			}
		}
		MGS.SetPanelText(shown, name);
		MGS.mainText.GetComponent<GUIText>().color = color;
		MGS.HideInterface();
		MGS.DeactivateTimeout();
		timer2 = MGS.TextTime(shown);
		int id;
		AudioClip speech = int.TryParse(text, out id) ? Resources.Load("Speech/" + LocalizationManager.locaManager.GetContentPath("speech") + "/" + id) as AudioClip : null;
		if (speech)
		{
			aSource.clip = speech;
			aSource.Play();
			timer2 = Mathf.Max(timer2, speech.length);
		}
		// a press held since before the text: its release must not skip it
		waitForMouseUp = Input.GetMouseButton(0) || Input.GetMouseButton(1);
		Data.interpreterWork = false;
	}

	/// <summary>"row[,owner]"</summary>
	public virtual void AddObj(string para)
	{
		string[] args = Args(para);
		if (args.Length > 1) inventory.AddObj(UnityBuiltins.parseInt(args[0]), UnityBuiltins.parseInt(args[1]));
		else inventory.AddObj(UnityBuiltins.parseInt(args[0]));
		inventory.SetInv();
	}

	/// <summary>"row"</summary>
	public virtual void SubObj(string para)
	{
		inventory.SubObj(UnityBuiltins.parseInt(para));
		inventory.SetInv();
	}

	/// <summary>"row,newOwner"</summary>
	public virtual void SwitchObj(string para)
	{
		string[] args = Args(para);
		inventory.SwitchObj(UnityBuiltins.parseInt(args[0]), UnityBuiltins.parseInt(args[1]));
		inventory.SetInv();
	}

	/// <summary>"fromPlayer,toPlayer"</summary>
	public virtual void SwitchAll(string para)
	{
		string[] args = Args(para);
		inventory.SwitchAll(UnityBuiltins.parseInt(args[0]), UnityBuiltins.parseInt(args[1]));
		inventory.SetInv();
	}

	/// <summary>"position,toPlayer"</summary>
	public virtual void SwitchOneKnown(string para)
	{
		string[] args = Args(para);
		inventory.SwitchOneKnown(UnityBuiltins.parseInt(args[0]), UnityBuiltins.parseInt(args[1]));
		inventory.SetInv();
	}

	/// <summary>"row,toPlayer"</summary>
	public virtual void SwitchOneNotKnown(string para)
	{
		string[] args = Args(para);
		inventory.SwitchOneNotKnown(UnityBuiltins.parseInt(args[0]), UnityBuiltins.parseInt(args[1]));
		inventory.SetInv();
	}

	public virtual void DeleteInv(string para)
	{
		inventory.DeleteInv();
		inventory.SetInv();
	}

	public virtual void showDiaryEntry(string para) { inventory.showDiaryEntry(); }
	public virtual void showHelpEntry(string para) { inventory.showHelpEntry(); }

	/// <summary>"row": the first option row of the dialog.</summary>
	public virtual void StartDialog(string para) { Data.MGS.StartDialog(UnityBuiltins.parseInt(para)); }
	public virtual void EndDialog(string para) { Data.MGS.EndDialog(); }

	/// <summary>"entry,diary"</summary>
	public virtual void Add(string para)
	{
		string[] args = Args(para);
		((MenuDiaryPanel)Data.MGS.Diary.GetComponent(typeof(MenuDiaryPanel))).Add(UnityBuiltins.parseInt(args[0]), UnityBuiltins.parseInt(args[1]));
	}

	/// <summary>"entry,index,diary"</summary>
	public virtual void Insert(string para)
	{
		string[] args = Args(para);
		((MenuDiaryPanel)Data.MGS.Diary.GetComponent(typeof(MenuDiaryPanel))).Insert(UnityBuiltins.parseInt(args[0]), UnityBuiltins.parseInt(args[1]), UnityBuiltins.parseInt(args[2]), false);
	}

	/// <summary>"object,stateRow,winRow,win1,win2,win3,slot1,dataRow1,slot2,dataRow2"</summary>
	public virtual void SetLock(string para)
	{
		int cut = para.IndexOf(',');
		((Lock)FindObject(para.Substring(0, cut).Trim()).GetComponent(typeof(Lock))).SetLock(para.Substring(cut + 1));
	}

	/// <summary>"object,x,y,z,speed[,false]": MoveObj2 moves it; "false" waits for the end.</summary>
	public virtual void Action(string para)
	{
		((MoveObj2)FindObject(Args(para)[0]).GetComponent(typeof(MoveObj2))).Action(para);
	}

	/// <summary>"object[,dir]": waits for the end when the animation does not loop and startInterpreterOnEnd is set.</summary>
	public virtual void StartAni(string para)
	{
		string[] args = Args(para);
		TexturePageAnimation animation = (TexturePageAnimation)FindObject(args[0]).GetComponent(typeof(TexturePageAnimation));
		animation.StartAni(args.Length > 1 ? UnityBuiltins.parseInt(args[1]) : 1);
		if (!animation.loop && animation.startInterpreterOnEnd) Data.interpreterWork = false;
	}

	/// <summary>"object"</summary>
	public virtual void StopAni(string para)
	{
		((TexturePageAnimation)FindObject(para).GetComponent(typeof(TexturePageAnimation))).StopAni();
	}

	/// <summary>"row,seconds": after the seconds the row's use action runs (MainGameScript.checkTimers).</summary>
	public virtual void Timer(string para)
	{
		string[] args = Args(para);
		// a row's timer that runs already (one a save brought back, before its room's action ran) keeps its time
		foreach (object name in Data.timerName) if ((string)name == args[0]) return;
		Data.timerName.Push(args[0]);
		Data.timer.Push(float.Parse(args[1], CultureInfo.InvariantCulture).ToString());
		Data.timersActive = true;
	}

	/// <summary>
	/// "name": the video plays and the screenplay waits until VideoConnect ends it.
	/// </summary>
	public virtual void PlayVideo(string para)
	{
		// the video plays through VideoManager_v2; VideoConnect hands back at its end
		Data.MGS.PlayVideo(para);
		Data.interpreterWork = false;
	}

	/// <summary>
	/// "index": the playable character. One played before goes back to his scene and his place;
	/// one not played yet takes the place of the current one.
	/// </summary>
	public virtual void SetPlayer(string para)
	{
		MainGameScript MGS = Data.MGS;
		int index = UnityBuiltins.parseInt(para);
		if (MGS.Player && !MGS.sceneIsCloseUp) MGS.SavePlayerInfos();
		if (MGS.PlayerScenes[index] == 0)
		{
			MGS.SetPlayer(para);
			inventory.SetInv();
			return;
		}
		MGS.currentPlayerIndex = index;
		Data.setPlayerPosition = true;
		LoadScene(MGS.PlayerScenes[index].ToString());
	}

	/// <summary>"index": the character switch button the bar shows (Data.activeSwitchButton), -1 for none.</summary>
	public virtual void SetSwitchButton(string para)
	{
		Data.activeSwitchButton = UnityBuiltins.parseInt(para);
		inventory.SetSwitchButton();
	}

	public virtual void SetHighlights(string para) { Data.highlightManager.SetHighlights(); }

	/// <summary>Asks for a rating unless the player has answered for good (Data.askRating, stored with the settings).</summary>
	public virtual void RatingRequest(string para) { if (Data.askRating) Data.MGS.RatingRequest(); }

	/// <summary>"index": a step of the game's progress, stored with the game's properties.</summary>
	public virtual void Progress(string para)
	{
		Data.GameProgressArray[UnityBuiltins.parseInt(para)] = true;
		Data.SaveGameProperties();
	}

	public virtual void AutoSave(string para) { Data.MGS.autoSaveState = 1; }

	#endregion

	#region SOUND

	/// <summary>"clip" from Resources "Sounds/".</summary>
	public virtual void PlayMusic(string para) { PlayLoop(musicSource, para); }
	public virtual void PlayAtmo(string para) { PlayLoop(atmoSource, para); }
	public virtual void StopMusic() { musicSource.Stop(); }
	public virtual void StopAtmo(string para) { atmoSource.Stop(); }

	void PlayLoop(AudioSource source, string clip)
	{
		source.clip = Resources.Load("Sounds/" + clip) as AudioClip;
		source.Play();
	}

	public virtual void PlaySound(string para) { PlaySound(Resources.Load("Sounds/" + para) as AudioClip); }
	public virtual void PlaySound(AudioClip clip) { PlaySound(clip, 1f); }
	/// <summary>An effect at the given share of the sound volume (Data.soundStrength, 0..5).</summary>
	public virtual void PlaySound(AudioClip clip, float volume)
	{
		soundSource.volume = Data.soundStrength / 5f;
		soundSource.PlayOneShot(clip, volume);
	}

	/// <summary>Music and sound volume from the options (0..5).</summary>
	public virtual void loadSoundOptions()
	{
		musicSource.volume = Data.musicStrength / 5f;
		foreach (AudioSource source in new AudioSource[] { aSource, videoSound, atmoSource, soundSource }) source.volume = Data.soundStrength / 5f;
	}

	#endregion
}
