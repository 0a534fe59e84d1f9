/*
 * Loads the screenplay table, finds the rows the game depends on, then loads Unity scenes and
 * applies the table to the objects in them. Start reads the bundled text into Data.aObj and
 * Data.aDirectory, finds the MainMenu, global and currentScene rows, and loads the Game scene
 * while waitFor2Sec runs alongside. Later, SetLoadTimer queues a scene request that Update turns
 * into the loadStart coroutine after a short delay. loadStart loads the Unity scene, renames
 * matching objects to their row indices, sets their visibility and cameras, places the player and
 * re-enables input.
 */
using UnityEngine;
using System.Collections;
using Boo.Lang.Runtime;
using System.IO;
using System;
using System.Text;
using UnityScript.Lang;

[System.Serializable]
public class Loading : MonoBehaviour{
	public float speed;
	public bool loadComplete;
	public GameObject go;
	public int startOrder;
	public TextAsset myTextFile;
	public GameObject preDoor;
	public GameObject preLoupe;
	public MainGameScript MGS;
	public Inventory inventory;
	/// <summary>
	/// Der Szenen Index der Globalen Szene.
	/// </summary>
	public int globalSceneIndex;
	/// <summary>
	/// Row in Data.aObj of the currentScene variable; it stays -1 until Start finds it, and Start
	/// throws if it is still -1.
	/// </summary>
	public int currentSceneIndex;
	public int objLength;
	public double check;

	/// <summary>
	/// Seconds left before a queued load starts; a negative value means nothing is queued.
	/// </summary>
	public float timerToLoad;
	public string loadInfo;
	public float loadingWaitTime;
	public Loading(){
		speed = 40f;
		globalSceneIndex = -1;
		currentSceneIndex = -1;
		timerToLoad = -1;
		loadInfo = string.Empty;
		loadingWaitTime = 0.1f;
	}

	public virtual IEnumerator Start(){
		Debug.Log("Loading Start");
		DontDestroyOnLoad(this);
		CData.Initialize();
		Debug.Log("CData");
		// LoadData fills Data.aObj first, because the scans below read it.
		LoadData();
		Debug.Log("LoadData");
		Data.Load();
		Debug.Log("Data.Load()");
		bool sceneFound = false;
		bool globalFound = false;
		bool menuFound = false;
		// aObj has 16 columns, so its total element count divided by 16 gives the row count: 3200
		// elements make 200 rows.
		int objLength1 = Data.aObj.Length / 16;
		// Column 1 holds each row's name. The scan records the MainMenu row in Data.menuScene and
		// the global row in globalSceneIndex.
		for (int i = 0; i < objLength1; i++){
			if (Data.aObj[i, 1] == "MainMenu"){
				Data.menuScene = i;
				menuFound = true;
			}
			if (Data.aObj[i, 1] == "Game"){
				if (globalFound && menuFound){
					break;
				}
				sceneFound = true;
			}
			if (Data.aObj[i, 1] == "global"){
				globalSceneIndex = i;
				if (sceneFound && menuFound){
					break;
				}
				globalFound = true;
			}
		}
		if (globalSceneIndex == -1){
			throw new Exception("Keine Szene namens 'Global' vorhanden!");
		}
		// currentScene and timers are searched for only from the global row onward, so they must
		// come after it in the table.
		for (int i = globalSceneIndex; i < objLength1; i++){
			int num = 0;
			if (Data.aObj[i, 1] == "currentScene"){
				currentSceneIndex = i;
				num++;
			}
			if (Data.aObj[i, 1] == "timers"){
				Data.timersArray = i;
				num++;
			}
			if (num == 2){
				break;
			}
		}
		if (currentSceneIndex == -1){
			throw new Exception("Keine Variable \"currentScene\" in global vorhanden!");
		}
		Debug.Log("Loading Game complete");
		var asyncOp = Application.LoadLevelAsync("Game");
		yield return asyncOp;
		// Whichever of this load or waitFor2Sec finishes second calls startGame.
		if (loadComplete){
			startGame();
		}
		loadComplete = true;
	}

	/// <summary>
	/// This only stores the request. Update starts loadStart once loadingWaitTime has run out, so a
	/// call with "12,3" loads scene row 12 after about 0.1 seconds.
	/// </summary>
	public virtual void SetLoadTimer(string _loadInfo){
		loadInfo = _loadInfo;
		timerToLoad = loadingWaitTime;
	}

	public virtual void Update(){
		// The load starts on the frame the timer drops below zero; after that timerToLoad stays
		// negative, so it fires once per SetLoadTimer call.
		if (timerToLoad > 0){
			timerToLoad = timerToLoad - Time.deltaTime;
			if (timerToLoad < 0){
				StartCoroutine(loadStart(loadInfo));
			}
		}
		// Spins the loading indicator at 100 degrees per second about the up axis while it is
		// visible; loadStart and startGame hide it.
		if (GetComponent<Renderer>().enabled){
			transform.Rotate(Vector3.down * Time.deltaTime * -100f);
		}
	}

	/// <summary>
	/// Waits two seconds through MGS.WaitSomeTime, so MGS must refer to a MainGameScript before
	/// this coroutine starts.
	/// </summary>
	public virtual IEnumerator waitFor2Sec(){
		yield return StartCoroutine(MGS.WaitSomeTime(2));
		if (loadComplete){
			startGame();
		}
		loadComplete = true;
	}

	/// <summary>
	/// Removes the intro plane and hides the indicator, which ends the startup screen.
	/// </summary>
	public virtual void startGame(){
		GameObject gameObject = GameObject.Find("PlaneIntro");
		GameObject.Destroy(gameObject);
		GetComponent<Renderer>().enabled = false;
	}

	/// <summary>
	/// para is comma-separated and its first field is the scene's row index. Two or three fields
	/// add a waypoint for SetPlayerPosition, and a third field also gives a waypoint to walk to.
	/// Five fields give x, y and z for SetPlayerPosition2 in fields 1 to 3.
	/// </summary>
	public virtual IEnumerator loadStart(string para){
		LocalizationManager.ClearObjects();
		string[] array = para.Split(',');
		Data.currentSceneIndex = UnityBuiltins.parseInt(array[0]);
		// Unless the target row is named Game, the scene index is stored as text in column 3 of
		// the currentScene row that Start found.
		if (Data.aObj[Data.currentSceneIndex, 1] != "Game"){
			Data.aObj[currentSceneIndex, 3] = array[0];
		}
		// Data.sync stays false until the end of this coroutine, so it covers the whole load.
		Data.sync = false;
		if (Data.currentSceneIndex == Data.menuScene){
			Data.menu = true;
		}
		string unityScene = null;
		unityScene = Data.aObj[UnityBuiltins.parseInt(array[0]), 2];
		// Column 2 of a scene row names its Unity scene; an empty name stops the load with an
		// exception.
		if (unityScene == string.Empty){
			throw new Exception("Der Szene wure keine Unity_Szene zugewiesen! Trage den namen im Online-Tool ein.");
		}
		Data.closeUpButton = null;
		var asyncOp = Application.LoadLevelAsync(unityScene);
		yield return asyncOp;
		Resources.UnloadUnusedAssets();
		Interpreter inter = (GameObject.Find("PanelInventory").GetComponent(typeof(Interpreter)) as Interpreter);
		MGS = (GameObject.Find("Main").GetComponent(typeof(MainGameScript)) as MainGameScript);
		inter.videoSound.Stop();
		inter.videoTimer = -1;
		MGS.videoPlaying = false;
		// startOrder stays -1 unless a header row in the loop below matches the loaded Unity
		// scene.
		startOrder = -1;
		objLength = Data.aObj.Length / 16;
		inventory = (GameObject.Find("PanelInventory").GetComponent(typeof(Inventory)) as Inventory);
		Data.aSceneObj = new UnityScript.Lang.Array();
		Data.aSceneIndex = new UnityScript.Lang.Array();
		Data.aSceneObjWayPoints = new UnityScript.Lang.Array();
		SpeakerColors sColors = (GameObject.Find("Main").GetComponent(typeof(SpeakerColors)) as SpeakerColors);
		sColors.ResetTempTable();
		// Column 15 of the scene row gives where its objects start in Data.aDirectory, whose
		// entries are row indices into aObj.
		int num2 = UnityBuiltins.parseInt(Data.aObj[UnityBuiltins.parseInt(array[0]), 15]);
		for (int i = num2; i < objLength - 2; i++){
			int num3 = UnityBuiltins.parseInt(Data.aDirectory[i]);
			go = GameObject.Find(Data.aObj[num3, 1]);
			// A row whose column 0 parses to 0 starts another scene, so the first such row after
			// the target's own row ends the object list.
			if (num3 != UnityBuiltins.parseInt(array[0])){
				if (UnityBuiltins.parseInt(Data.aObj[num3, 0]) == 0){
					num3 = objLength + 1;
					break;
				}
			}
			if (go != null){
				Data.aSceneObj.Push(go);
				Data.aSceneIndex.Push(num3);
				// Missing colliders and renderers are added so that the visibility states below
				// can toggle both.
				if (!go.gameObject.GetComponent<Collider>()){ go.gameObject.AddComponent<BoxCollider>(); }
				if (!go.gameObject.GetComponent<Renderer>()){ go.gameObject.AddComponent<MeshRenderer>(); }
				// Column 3 sets visibility: true enables both, false disables both, show draws
				// without collision, and hide collides without drawing. Any other value leaves
				// them as they are.
				if (Data.aObj[num3, 3] == "true"){
					if (!go.gameObject.GetComponent<Collider>()){ go.gameObject.AddComponent<BoxCollider>(); }
					go.gameObject.GetComponent<Collider>().enabled = true;
					go.gameObject.GetComponent<Renderer>().enabled = true;
				}
				else if (Data.aObj[num3, 3] == "false"){
					go.gameObject.GetComponent<Collider>().enabled = false;
					go.gameObject.GetComponent<Renderer>().enabled = false;
				}
				else if (Data.aObj[num3, 3] == "show"){
					go.gameObject.GetComponent<Collider>().enabled = false;
					go.gameObject.GetComponent<Renderer>().enabled = true;
				}
				else if (Data.aObj[num3, 3] == "hide"){	
					go.gameObject.GetComponent<Collider>().enabled = true;
					go.gameObject.GetComponent<Renderer>().enabled = false;
				}				
				// Rows with column 10 set to 1 and a non-numeric column 2 are inventory items, and
				// column 2 is passed as their icon name.
				if (Data.aObj[num3, 10] != string.Empty && UnityBuiltins.parseInt(Data.aObj[num3, 10]) == 1 && !double.TryParse(Data.aObj[num3, 2], out check)){
					inventory.addInvIcon(num3, Data.aObj[num3, 2]);
				}
				sColors.ChangeName(go.gameObject.name, num3);
				// Renaming each object to its row index, such as 57, lets later lookups find it by
				// that text. SpeakerColors is told the old name first.
				go.gameObject.name = num3.ToString();
				if ((GUIText) go.GetComponent(typeof(GUIText))){; ((GUIText) go.GetComponent(typeof(GUIText))).text = Data.aText[num3];}
				
			}
			// The scene header whose column 2 matches the loaded Unity scene supplies the camera
			// count in column 7. Cameras named cam0, cam1 and so on are collected, and all but
			// cam0 are disabled.
			if (UnityBuiltins.parseInt(Data.aObj[num3, 0]) == 0 && Data.aObj[num3, 2] == Application.loadedLevelName){
				startOrder = num3;
				Data.camCount = UnityBuiltins.parseInt(Data.aObj[num3, 7] as string);
				MonoBehaviour.print("camCount = " + Data.camCount + "");
				for (int j = 0; j < Data.camCount; j++){
					Data.aCams[j] = GameObject.Find("cam" + j + "").GetComponent<Camera>();
					if (j > 0){
						Data.aCams[j].enabled = false;
					}
				}
			}
		}
		Data.curCam = 0;
		(GameObject.Find("PanelInventory").GetComponent(typeof(Interpreter)) as Interpreter).StopAtmo(string.Empty);
		MGS.GetSceneComponents(UnityBuiltins.parseInt(array[0]));
		SearchForGlobalObjects();
		// transform.position returns a copy, so each axis is changed on the copy and written back.
		// The indicator ends at the 2D camera's x and y, 200 units further along z.
		Vector3 position = this.gameObject.transform.position;
		position.x = MGS.Cam2D.transform.position.x;
		this.gameObject.transform.position = position;
		position = this.gameObject.transform.position;
		position.y = MGS.Cam2D.transform.position.y;
		this.gameObject.transform.position = position;
		position = this.gameObject.transform.position;
		position.z = MGS.Cam2D.transform.position.z + 200;
		this.gameObject.transform.position = position;
		// A pending Data.setPlayerPosition restores the stored pose of the current player instead
		// of using the waypoints in para.
		if (Data.setPlayerPosition){
			if (!MGS.sceneIsCloseUp){
				(MGS.Player as GameObject).transform.localEulerAngles = MGS.PlayerPositions[MGS.currentPlayerIndex].localEulerAngles;
				(MGS.Player as GameObject).transform.localPosition = MGS.PlayerPositions[MGS.currentPlayerIndex].localPosition;
				MGS.ScrollJumpToPlayer();
				(GameObject.Find("PanelInventory").GetComponent(typeof(Interpreter)) as Interpreter).Set(MGS.Player.name + ",false");
			}
			Data.setPlayerPosition = false;
		}
		else {
			if (array.Length == 2 || array.Length == 3){
				MGS.SetPlayerPosition(array[1], true);
			}
			else{
				if (!MGS.sceneIsCloseUp){
					(GameObject.Find("PanelInventory").GetComponent(typeof(Interpreter)) as Interpreter).Set(MGS.Player.name + ",false");
					MGS.ResetWalkMeshes();
					if (MGS.defaultWayPoint){
						MGS.SetPlayerPosition((MGS.defaultWayPoint.name as string).Substring(1));
					}
					else{
						throw new Exception("Kein Defaultpunkt gesetzt! Ziehe Waypoint in SceneInfos!");
					}
				}
			}
			MGS.ScrollJumpToPlayer();
			if (array.Length == 3){
				MonoBehaviour.print("Need to Walk");
				(GameObject.Find("PanelInventory").GetComponent(typeof(Interpreter)) as Interpreter).GoTo("player,p" + array[2] + ",false");
			}
			if (array.Length == 5){
				float pos1 = UnityBuiltins.parseFloat(array[1] as string);
				float pos2 = UnityBuiltins.parseFloat(array[2] as string);
				float pos3 = UnityBuiltins.parseFloat(array[3] as string);
				MGS.SetPlayerPosition2(pos1, pos2, pos3);
			}
		}
		inventory.SetSwitchButton();
		inventory.SetInv();
		(GameObject.Find("PanelInventory").GetComponent(typeof(Interpreter)) as Interpreter).orderActive = true;
		MGS.blockInput = false;
		MGS.hideTouchButtons();
		MGS.hideTooltip();
		// Outside the menu the game enters play mode and shows the interface; in the menu the
		// buttons and inventory stay hidden.
		if (!Data.menu){
			MGS.ResetPanelText();
			MGS.playMode = true;
		}
		if (!Data.menu){
			CData.interfaceManager.Show();
		}
		else{
			CData.interfaceManager.Hide(InterfaceManager.HideStage.ButtonsAndInventory);														
		}
		inter.inLoadScene = false;
		inter.setCutscene(false);
		inter.orderThatBlocksInv = false;
		inter.playerAnimation = false;
		inter.startNewCutscene = true;
		inter.SetAction(UnityBuiltins.parseInt(array[0]), 13);
		if (Data.menu){
			inventory.hideInventory();
			CData.interfaceManager.Hide(InterfaceManager.HideStage.ButtonsAndInventory, true);
		}
		// The first load with Data.firstMenuLoad set snapshots aObj into aObjBackUp, and
		// LoadMainMenu copies it back when the player returns to the menu.
		if (Data.firstMenuLoad){
			System.Array.Copy(Data.aObj, Data.aObjBackUp, Data.aObj.Length);
			Data.firstMenuLoad = false;
		}
		MGS.SceneFadeIn();
		this.GetComponent<Renderer>().enabled = false;
		Data.sync = true;
	}

	public virtual void LoadData(){
		Debug.Log("Load Data");
		MonoBehaviour.print("Load Data2");
		string text = null;
		string[] array = null;
		if (myTextFile == null){
			Debug.Log("No TextFile");
		}
		// The first line is the comma-separated directory. Each further line is one tab-separated
		// row stored one index lower, so a row may hold at most 16 fields. aObj gets one more row
		// than there are data lines.
		text = System.Text.Encoding.UTF8.GetString(myTextFile.bytes);
		array = text.Split('\n');
		Debug.Log("Aus Resources geladen");
		Data.aDirectory = array[0].Split(',');
		Debug.Log("1");
		Data.aObj = (System.Array.CreateInstance(typeof(string), array.Length, 16) as string[,]);
		Debug.Log("2");
		Data.aObjBackUp = (System.Array.CreateInstance(typeof(string), array.Length, 16) as string[,]);
		Debug.Log("3");
		for (int i = 1; i < array.Length; i++){
			string[] array2 = (array[i] as string).Split('\t');
			for (int j = 0; j < array2.Length; j++){
				Data.aObj[i - 1, j] = (array2[j] as string);
			}
		}
		Debug.Log("4");
	}

	public virtual void UpdateScreenplay(){
		// Reads an optional screenplayUpdate.txt from the persistent data path as UTF-16 text.
		// Only columns 11 and 13 are copied into the live aObj, while the whole parsed table
		// replaces the backup.
		string arg = Application.persistentDataPath + "/";
		if (File.Exists(arg + "screenplayUpdate.txt")){
			string[] array = null;
			MonoBehaviour.print("Load From Update");
			StreamReader streamReader = new StreamReader(arg + "screenplayUpdate.txt", System.Text.Encoding.Unicode);
			string text2 = null;
			ArrayList arrayList = new ArrayList();
			while (!streamReader.EndOfStream){
				text2 = streamReader.ReadLine();
				arrayList.Add(text2);
			}
			streamReader.Close();
			array = new string[arrayList.Count];
			for (int k = 0; k < arrayList.Count; k++){
				array[k] = (arrayList[k] as string);
			}
			string[] array2 = array[0].Split(',');
			string[] array3 = new string[array2.Length];
			for (int l = 0; l < array2.Length; l++){
				array3[l] = array2[l];
			}
			string[,] array4 = System.Array.CreateInstance(typeof(string), array.Length, 16) as string[,];
			for (int m = 1; m < array.Length; m++){
				string[] array5 = (array[m] as string).Split('\t');
				for (int n = 0; n < array5.Length; n++){
					array4[m - 1, n] = (array5[n] as string);
				}
				Data.aObj[m - 1, 11] = array4[m - 1, 11];
				Data.aObj[m - 1, 13] = array4[m - 1, 13];
			}
			// Array.Copy treats both tables as flat row-major runs, so the update must not have
			// more lines than aObj and aObjBackUp have rows.
			System.Array.Copy(array4, Data.aObjBackUp, array4.Length);
		}
	}

	/// <summary>
	/// Applies the table to objects of the global scene, whose rows follow globalSceneIndex up to
	/// the next row with column 0 equal to 0. It reads objLength, so loadStart must set that value
	/// first.
	/// </summary>
	public virtual void SearchForGlobalObjects(){
		SpeakerColors component = (GameObject.Find("Main").GetComponent(typeof(SpeakerColors)) as SpeakerColors);
		for (int i = globalSceneIndex + 1; i < objLength; i++){
			// The Stack row is recorded even when no scene object has that name.
			if (Data.aObj[i, 1] == "Stack"){
				Data.stackIndex = i;
			}
			go = GameObject.Find(Data.aObj[i, 1]);
			if (UnityBuiltins.parseInt(Data.aObj[i, 0]) == 0){
				i = objLength + 1;
				break;				
			}
			if (go){
				component.ChangeName(go.gameObject.name, i);
				go.gameObject.name = i.ToString();
				Data.aSceneObj.Push(go);
				Data.aSceneIndex.Push(i);
				// Objects on layer 15 keep their current collider and renderer state, whatever
				// column 3 says.
				if (go.layer != 15){
					if (Data.aObj[i, 3] == "true"){
						go.gameObject.GetComponent<Collider>().enabled = true;
						go.gameObject.GetComponent<Renderer>().enabled = true;
					}
					else if (Data.aObj[i, 3] == "false"){
						go.gameObject.GetComponent<Collider>().enabled = false;
						go.gameObject.GetComponent<Renderer>().enabled = false;
					}
					else if (Data.aObj[i, 3] == "show"){
						go.gameObject.GetComponent<Collider>().enabled = false;
						go.gameObject.GetComponent<Renderer>().enabled = true;
					}
					else if (Data.aObj[i, 3] == "hide"){
						go.gameObject.GetComponent<Collider>().enabled = true;
						go.gameObject.GetComponent<Renderer>().enabled = false;
					}
				}	
			}
		}
	}
}
