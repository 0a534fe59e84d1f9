using UnityEngine;

[System.Serializable]
public class NinaAction : MonoBehaviour {
	
	// Wird für Pfadfindung im Level benötigt
	 public UnityEngine.AI.NavMeshAgent navAgent;
	
	// Zielpunkt
	 public Vector3 target;
		
	//für verkettete Aktionen mit 2 Zielpunkten
	 public Vector3 target2;
	
	// Mode
	 public int mode;
	public int phase;
		
	//, die spätere Verwendung finden
	public Vector3 dirVector;
	public Vector3 dirVector2;
	public float dist3;
	public GameObject go;
	public float distance;
	public float timer1;
	public float timer2;
	
	public float walkSpeed = 150;
	public float runSpeed = 400;
	
	public float endOfWalkDistance = 0.00001f;
	
	public int wayBlockedCounter = -1;
	public int wayBlockedCounter2 = -1;
	public int wayBlockedTreshold = 2;
	public int wayBlockedTreshold2 = 5;
	
	public Vector3 lastPosition;
	//gleichzeitig gecheckte Position
	public Vector3 startPosition;
	//Erste Position (zum einschätzen)
	public float stopTreshold = 2;
	public float startTreshold = 20;
	
	public int interactObjectIndex;
	
	public bool startInterpreterWork;
	
	//verhindert bewegung, nach durch Aktion aufgehoben wurde
	public bool dontMove;
	
	public Interpreter interpreter;
	public MainGameScript MGS;
		
	//neue VAriabeln ab dem September
	public bool run;
	public float runDistance;
	
	public float runFadeTime = 1;
	
	public float rotateWhileRunAngle = 20f;
	public Vector3 oldDirection;
	
	public float turnAniTreshold = 20;
	
	//!!!!!!!!!!!! NEUE VARIABLEN AB 2016
	public WalkSoundPlayer walkSoundPlayer;//Komponente
	public GameObject cube;
	
	public SetCharacterAnimations script;
	
	public GameObject blobShadow;

	//Public Methods-------------
	
	//Action canceln
	public virtual void CancelAction () {
		
		print ("Cancel Action!");
		//Mode auf 0 setzen
		mode = 0;
		phase = 0;
		
		//NavMeshAgent ausschalten
		navAgent.enabled = false;
		
		Data.actionSave = -1;
		
		if (gameObject.GetComponent (typeof(SetCharacterAnimations))) {
			
			((SetCharacterAnimations)gameObject.GetComponent (typeof(SetCharacterAnimations))).Idle (true, true);
			
		}
		
		//SoundPlayer stoppen
		((WalkSoundPlayer)gameObject.GetComponent (typeof(WalkSoundPlayer))).Stop ();
		
	}
	
	//--Awake-------------
	public virtual void Awake () {
		
		//awake, wr setzen wichtige Variablen
		mode = 0;
		
		// The interpreter and main script are found by object name. Awake throws if either object
		// is missing from the scene.
		interpreter = (Interpreter)GameObject.Find ("PanelInventory").GetComponent (typeof(Interpreter));
		MGS = (MainGameScript)GameObject.Find ("Main").GetComponent (typeof(MainGameScript));
		
		target = new Vector3 ();
		
		//NavMeshAgent holen
		if (navAgent == null && gameObject.GetComponent (typeof(UnityEngine.AI.NavMeshAgent)))
			navAgent = (UnityEngine.AI.NavMeshAgent)gameObject.GetComponent (typeof(UnityEngine.AI.NavMeshAgent));
		
		//Am anfang ausschalten
		navAgent.enabled = false;
		
		//Setze Animationen in den WrapMode = Loop
		navAgent.GetComponent<Animation>()["Walk"].wrapMode = WrapMode.Loop;
		navAgent.GetComponent<Animation>()["Run"].wrapMode = WrapMode.Loop;
		navAgent.GetComponent<Animation>()["Idle00"].wrapMode = WrapMode.Loop;
		
		if (gameObject.GetComponent (typeof(WalkSoundPlayer)))
			walkSoundPlayer=(WalkSoundPlayer)gameObject.GetComponent ((typeof(WalkSoundPlayer)));
		else {
			// A footstep player added here starts inactive, so characters without their own player
			// stay silent.
			walkSoundPlayer=(WalkSoundPlayer)gameObject.AddComponent ((typeof(WalkSoundPlayer)));
			walkSoundPlayer.isActive=false;
			
		}
		
		//Skript holen
		script=((SetCharacterAnimations)gameObject.GetComponent (typeof(SetCharacterAnimations)));
		
	}
	
	//--Update (wird in JEDEM Frame aufgerufen)
	public virtual void Update () {
        //Zeit
        
        float fTime = 5 * Time.deltaTime;
			
        if (fTime > 1)
            fTime = 1;
        
        
		
		// Mode is the kind of action and phase is the step within it. The turn phases advance once
		// the facing is within 1 degree of dirVector. Turning is a Slerp of a fraction of the
		// remaining angle each frame, so it only approaches that limit gradually. A phase of 0
		// leaves the state machine idle.
		if (mode == 1) {//Action Ani OHNE Zielobjekt
			if (phase == 1) {//drehe dich in richtige Richtung
				if (Vector3.Angle (dirVector, transform.forward) < 1) {//wenn Winkel klein genug ist...
					//schalt NavMeshAgent ein...
					navAgent.enabled = true;
					
					//spiel animation...
					if (!run) {
						
						//neu: walkSoundPlayer
						walkSoundPlayer.SetToAction (WalkSoundAction.Walk);
						
						navAgent.GetComponent<Animation> ().CrossFade ("Walk", 0.3f);
						((SetCharacterAnimations)navAgent.GetComponent (typeof(SetCharacterAnimations))).SetPlayingAnimation ("Walk");
						
					} else {
						
						//neu: walkSoundPlayer
						walkSoundPlayer.SetToAction (WalkSoundAction.Run);
						
						
						navAgent.GetComponent<Animation> ().CrossFade ("Run", runFadeTime);
						((SetCharacterAnimations)navAgent.GetComponent (typeof(SetCharacterAnimations))).SetPlayingAnimation ("Run");
					}
					
					//...und ändere phase
					phase = 2;
					
					//zum checken des pfapproblems
					startPosition = new Vector3 (navAgent.transform.position.x, 0, navAgent.transform.position.z);
					
					wayBlockedCounter = -1;
					//zum checken des pfapproblems mit untheoretischen Zielpunkt
					wayBlockedCounter2 = -1;
				} else {//wenn zu groß, drehe dich in die richtige Richtung
					if (dirVector != Vector3.zero)
						navAgent.transform.rotation = Quaternion.Slerp (navAgent.transform.rotation, Quaternion.LookRotation (dirVector), fTime);
				}
			} else if (phase == 2) {//bewege Objekt zum Ziel
				//aktuellen Zielpunkt ändern
                
				navAgent.SetDestination (target);
				
				//distanz zum Zielpunkt checken
				distance = Vector3.Distance (target, navAgent.transform.position);
				
				//checken ob man nicht weitergeht, wenn beides, dann zähle counter hoch (für Pfadfindung)
				if (Vector3.Distance (new Vector3 (navAgent.transform.position.x, 0, navAgent.transform.position.z), lastPosition) < stopTreshold)
					if (Vector3.Distance (new Vector3 (navAgent.transform.position.x, 0, navAgent.transform.position.z), startPosition) > startTreshold)
						wayBlockedCounter++;
				
				//schaun ob diesmal mehr wie ein Schwellenwert gegangen wurde
				if (Vector3.Distance (new Vector3 (navAgent.transform.position.x, 0, navAgent.transform.position.z), lastPosition) < stopTreshold)
					wayBlockedCounter2++;
				
				//wenn Objekt den Endpunkt erreicht hat...
				if (distance < endOfWalkDistance || wayBlockedCounter == wayBlockedTreshold || wayBlockedCounter2 == wayBlockedTreshold2) {
					//wrap wieder zurück
					wayBlockedCounter = -1;
					wayBlockedCounter2 = -1;
					
					//...schalte NavMeshAgent auf false
					navAgent.enabled = false;
					
					//... setzte Animation
					navAgent.GetComponent<Animation> ().CrossFade ("Idle00", 0.3f);
					
					//...und phase, dass man keine Ani mehr spielt
					phase = 0;
					
					
					//!!!!!! NEUE VAriablen 2016
					
					walkSoundPlayer.Stop ();
					
					
					//Interpreter, dass er seine Arbeit weiterführt
                    
					if (startInterpreterWork) {
                        
                        
                        interpreter.ResetInterpreterWork ();
						
						startInterpreterWork = false;
						
						//playerinput an, falls keine Interpreter Protzesse mehr aktiv sind
						if (interpreter.timer1 <= 0 && interpreter.timer2 <= 0 && interpreter.timer3 <= 0 && !interpreter.cutscene)
							MGS.BlockPlayerInput (false);
						
						interpreter.playerAnimation = false;
					}
					
					
				}
				
				
				//Setze LastPosition
				lastPosition = new Vector3 (navAgent.transform.position.x, 0, navAgent.transform.position.z);
				
			}
		} else if (mode == 2) {//ObjAction
			// Unlike the other object modes, mode 2 re-enables the agent every frame of phase 2.
			// It also recomputes dirVector from the 3D positions each frame of phase 1.
			if (phase == 1) {
				//drehe Objekt Richtung Ziel
				dirVector = target - navAgent.transform.position;
				
				//distanz berechnen, falls wir da schon sind, wird die anddere Phase ausgeführt
				distance = Vector3.Distance (target, navAgent.transform.position);
				
				// If the character already stands within endOfWalkDistance of the target, walking
				// is skipped and it only turns towards target2.
				if (distance < endOfWalkDistance) {
					//Phase auf turn
					phase = 3;
					
					//auf und raus
				} else if (Vector3.Angle (dirVector, transform.forward) < 1) {//wenn Winkel klein genug ist...
					
					//spiel animation...
					if (!run) {
						
						//neu: walkSoundPlayer
						walkSoundPlayer.SetToAction (WalkSoundAction.Walk);
						
						
						navAgent.GetComponent<Animation> ().CrossFade ("Walk", 0.3f);
						((SetCharacterAnimations)(navAgent.GetComponent (typeof(SetCharacterAnimations)))).SetPlayingAnimation ("Walk");
						
					} else {
						
						//neu: walkSoundPlayer
						walkSoundPlayer.SetToAction (WalkSoundAction.Run);
						
						
						navAgent.GetComponent<Animation> ().CrossFade ("Run", runFadeTime);
						((SetCharacterAnimations)(navAgent.GetComponent (typeof(SetCharacterAnimations)))).SetPlayingAnimation ("Run");
					}
					
					//...und ändere phase
					phase = 2;
				} else {//wenn zu groß, drehe dich in die richtige Richtung
					if (dirVector != Vector3.zero)
						navAgent.transform.rotation = Quaternion.Slerp (navAgent.transform.rotation, Quaternion.LookRotation (dirVector), fTime);
				}
			} else if (phase == 2) {//bewege dich zum Objekt/Ziel
				
				//Agent wieder anschalten
				navAgent.enabled = true;
				
				//aktuellen Zielpunkt ändern
				navAgent.SetDestination (target);
				
				//distanz zum Zielpunkt checken
				distance = Vector2.Distance (new Vector2 (target.x, target.z), new Vector2 (navAgent.transform.position.x, navAgent.transform.position.z));
				
				//wenn Objekt den Endpunkt erreicht hat...
				if (distance < endOfWalkDistance) {
					//...schalte NavMeshAgent aus
					navAgent.enabled = false;
					
					SetTurnAni (false);
					
					//und ändere phase
					phase = 3;
				}
			} else if (phase == 3) {//drehe dich zum Objekt
				// target2 is the clicked object. The character walks to target, which is the
				// interaction spot, and then faces target2.
				dirVector = target2 - navAgent.transform.position;
				if (Vector3.Angle (dirVector, transform.forward) < 1) {//wenn Winkel klein genug ist...
					//nächste Phase
					phase = 4;
				} else {
					if (dirVector != Vector3.zero)
						navAgent.transform.rotation = Quaternion.Slerp (navAgent.transform.rotation, Quaternion.LookRotation (dirVector), fTime);
				}
			} else if (phase == 4) {
				
				
				
				
				var sTemp = "";
				
				// Column 7 of the object's row holds "AnimationName,Percent". All spaces are
				// removed first, so " Grab , 60" becomes "Grab" and "60". An empty name falls back
				// to Interact_m_01, and "NoAni" skips the animation entirely.
				var pString1 = Data.aObj [interactObjectIndex, 7].Split (" "[0]);
				
				sTemp = string.Join (string.Empty, pString1);
				
				pString1 = sTemp.Split (","[0]);
				
				var pString2 = (pString1 [0] as string).Split (" "[0]);
				pString1 [0] = string.Join (string.Empty, pString2);
				
				//wenn Ani-Variable nicht angegeben ist, sieht man nur Interact_m_01
				if (pString1 [0] == string.Empty)
					sTemp = "Interact_m_01";
				else
					sTemp = pString1 [0];
				
				//falls mit animationen gearbeite werden soll
				
				
				if (sTemp != "NoAni") {
					//-------ERSTE ANI
					//Player Input abstellen
					MGS.BlockPlayerInput (true);
					
					Data.interpreterWork = false;
					
					interpreter.playerAnimation = true;
					
					var aPlayClip = navAgent.GetComponent<Animation> ().GetClip (sTemp);
					
					//schauen ob es in der Aniation exisitiert...
					if (aPlayClip == null) {
						//Animation in den Animationstypen holen
						print ("CharacterAnimations/" + script.aniDirectory + "/" + sTemp);
						// A clip not yet on the character is loaded from Resources as
						// "<aniDirectory>@<clip>" inside that directory and added to the
						// character's Animation under the same name. Later uses then find it
						// directly.
						var aniDir = (GameObject)Resources.Load ("CharacterAnimations/" + script.aniDirectory + "/" + script.aniDirectory + "@" + sTemp);
						
						//Clip holen
						aPlayClip=aniDir.GetComponent<Animation>().GetClip(sTemp);
						//rein in den klon
						navAgent.GetComponent<Animation> ().AddClip (aPlayClip, sTemp);
					}
					
					//Animation starten
					navAgent.GetComponent<Animation> ().CrossFade (sTemp);
					((SetCharacterAnimations)navAgent.GetComponent (typeof(SetCharacterAnimations))).SetPlayingAnimation (sTemp);
					
					//Länge der Animation holen
					var aniport = navAgent.GetComponent<Animation> () [sTemp];
					var aniLength = aniport.clip;
					
					
					//es kommt ein komma mit ZAHL, es wird zusätzlich die Datei ausgewertet um an der richtigen Stelle das Grafikobjekt einzublenden
					//EIN Timer läuft, wenn die Animation 2/3 abgelaufen ist, wird hier das erste dtl. eingeblendet,
					//der andere Teil kann dann von interpreter durchgeführt werden
					
					//wenn Pstring 1 einen anderen Eitrag als leer enthält
					if (pString1.Length > 1 && pString1 [1] != string.Empty) {
						// The number after the comma is a percentage of the clip length. With a 3
						// s clip and "60", timer1 is 1.8 s until SetAction(13) fires, and timer2
						// is 1.2 s until control returns to the interpreter. The two always add up
						// to the full clip length.
						timer1 = aniLength.length * (UnityScript.Lang.UnityBuiltins.parseFloat (pString1 [1] as string) / 100);
						
						timer2 = aniLength.length * ((100 - UnityScript.Lang.UnityBuiltins.parseFloat (pString1 [1] as string)) / 100);
					} else {
                        
                        // With no percentage given, the clip is split evenly, for example 1.5 s
                        // and 1.5 s for a 3 s clip.
                        timer1 = aniLength.length / 2;
						timer2 = aniLength.length / 2;
					}
					
					
					phase = 5;
				} else {
					
					//zweite Ani ist leer, Aktion wird mit Idle fortgesetzt
					navAgent.GetComponent<Animation> ().CrossFade ("Idle00");
					
					phase = 0;
					// With "NoAni", the object's chained action is started right away through
					// SetAction(13) and no timers run.
					SetAction (13);
					
				}
				
			} else if (phase == 5) {//wenn dieser abgelaufen ist, wird denn phase++
				timer1 -= Time.deltaTime;
				if (timer1 <= 0) {
					SetAction (13);
					phase++;
				}
				
			} else if (phase == 6) {
				
				timer2 -= Time.deltaTime;
				if (timer2 <= 0) {
					
					navAgent.GetComponent<Animation> ().CrossFade ("Idle00");
					
					
					//Interpreter, dass er seine Arbeit weiterführt
					interpreter.ResetInterpreterWork ();
					
					//playerinput an, falls keine Interpreter Protzesse mehr aktiv sind
					if (interpreter.timer1 <= 0 && interpreter.timer2 <= 0 && interpreter.timer3 <= 0 && !interpreter.cutscene)
						MGS.BlockPlayerInput (false);
					
					interpreter.playerAnimation = false;
					
					phase = 0;
				}
			}
		} else if (mode == 3) {
			if (phase == 1) {
				//distanz berechnen, falls wir da schon sind, wird die anddere Phase ausgeführt
				distance = Vector3.Distance (target, navAgent.transform.position);
				
				if (distance < endOfWalkDistance) {
					//Phase auf turn
					phase = 3;
				} else if (Vector3.Angle (dirVector, transform.forward) < 1) {//wenn Winkel klein genug ist...
					//schalt NavMeshAgent ein...
					navAgent.enabled = true;
					
					//spiel animation...
					if (!run) {
						
						//neu: walkSoundPlayer
						walkSoundPlayer.SetToAction (WalkSoundAction.Walk);
						
						
						navAgent.GetComponent<Animation> ().CrossFade ("Walk", 0.3f);
						((SetCharacterAnimations)navAgent.GetComponent (typeof(SetCharacterAnimations))).SetPlayingAnimation ("Walk");
						
					} else {
						
						//neu: walkSoundPlayer
						walkSoundPlayer.SetToAction (WalkSoundAction.Run);
						
						
						navAgent.GetComponent<Animation> ().CrossFade ("Run", runFadeTime);
						((SetCharacterAnimations)navAgent.GetComponent (typeof(SetCharacterAnimations))).SetPlayingAnimation ("Run");
					}
					
					//...und ändere phase
					phase = 2;
				} else {//wenn zu groß, drehe dich in die richtige Richtung
					if (dirVector != Vector3.zero)
						navAgent.transform.rotation = Quaternion.Slerp (navAgent.transform.rotation, Quaternion.LookRotation (dirVector), fTime);
				}
			} else if (phase == 2) {
				//aktuellen Zielpunkt ändern
				navAgent.SetDestination (target);
				
				//distanz zum Zielpunkt checken
				distance = Vector2.Distance (new Vector2 (target.x, target.z), new Vector2 (navAgent.transform.position.x, navAgent.transform.position.z));
				
				//wenn Objekt den Endpunkt erreicht hat...
				if (distance < endOfWalkDistance) {
					//...schalte NavMeshAgent aus
					navAgent.enabled = false;
					
					SetTurnAni (false);
					
					//und ändere phase
					phase = 3;
				}
			} else if (phase == 3) {//drehe dich zum Objekt
				dirVector = target2 - navAgent.transform.position;
				if (Vector3.Angle (dirVector, transform.forward) < 1) {//wenn Winkel klein genug ist...
					//nächste Phase
					phase = 4;
				} else {
					if (dirVector != Vector3.zero)
						navAgent.transform.rotation = Quaternion.Slerp (navAgent.transform.rotation, Quaternion.LookRotation (dirVector), fTime);
				}
			} else if (phase == 4) {
				//setz Ani auf Idle
				navAgent.GetComponent<Animation> ().CrossFade ("Idle00");
				
				//Interpreter, dass er seine Arbeit weiterführt
				//wenn interpreter action gewünscht wurde, start diese
				if (startInterpreterWork) {
					startInterpreterWork = false;
					
					interpreter.ResetInterpreterWork ();
					
					//playerinput an, falls keine Interpreter Protzesse mehr aktiv sind
					if (interpreter.timer1 <= 0 && interpreter.timer2 <= 0 && interpreter.timer3 <= 0 && !interpreter.cutscene)
						MGS.BlockPlayerInput (false);
					
					interpreter.playerAnimation = false;
					
					
				} else {
					// Without a pending interpreter step, the look action is chained on as action
					// 11.
					SetAction (11);
				}
				
				phase = 0;
			}
		} else if (mode == 4) {
			// Phase 1 of modes 4, 7 and 8 enables the agent and calls Stop every frame. The
			// character only turns on the spot while it stays enabled. Mode 4 also ends a walk
			// this way (phase 2, set by LookTurn while walking).
			if (phase == 1 || phase == 2) {
				navAgent.enabled = true;
				navAgent.Stop ();
				
				//wenn man in der Richtung guckt, wird weitergeamcht
				if (Vector3.Angle (dirVector, transform.forward) < 1) {
					//setz Ani auf Idle
					navAgent.GetComponent<Animation> ().CrossFade ("Idle00");
					walkSoundPlayer.Stop ();
					
					navAgent.enabled = true;
					//negliger overschritt
					phase = 0;
					
					SetAction (11);
					
				} else {
					if (dirVector != Vector3.zero)
						navAgent.transform.rotation = Quaternion.Slerp (navAgent.transform.rotation, Quaternion.LookRotation (dirVector), fTime);
				}
			}
		} else if (mode == 5) {
			if (phase == 1) {
				//distanz zu Zielpunkt berechnen, falls wir da schon sind, wird die anddere Phase ausgeführt
				distance = Vector2.Distance (new Vector2 (target.x, target.z), new Vector2 (navAgent.transform.position.x, navAgent.transform.position.z));
				
				if (distance < endOfWalkDistance) {
					//Phase auf turn
					phase = 3;
				} else if (Vector3.Angle (dirVector, transform.forward) < 1) {//wenn Winkel klein genug ist...
					//schalt NavMeshAgent ein...
					navAgent.enabled = true;
					
					//spiel animation...
					if (!run) {
						
						//neu: walkSoundPlayer
						walkSoundPlayer.SetToAction (WalkSoundAction.Walk);
						
						
						navAgent.GetComponent<Animation> ().CrossFade ("Walk", 0.3f);
						((SetCharacterAnimations)navAgent.GetComponent (typeof(SetCharacterAnimations))).SetPlayingAnimation ("Walk");
						
					} else {
						
						//neu: walkSoundPlayer
						walkSoundPlayer.SetToAction (WalkSoundAction.Run);
						
						
						navAgent.GetComponent<Animation> ().CrossFade ("Run", runFadeTime);
						((SetCharacterAnimations)navAgent.GetComponent (typeof(SetCharacterAnimations))).SetPlayingAnimation ("Run");
					}
					
					//...und ändere phase
					phase = 2;
				} else {//wenn zu groß, drehe dich in die richtige Richtung
					if (dirVector != Vector3.zero)
						navAgent.transform.rotation = Quaternion.Slerp (navAgent.transform.rotation, Quaternion.LookRotation (dirVector), fTime);
				}
			} else if (phase == 2) {
				//aktuellen Zielpunkt ändern
				navAgent.SetDestination (target);
				
				//distanz zum Zielpunkt checken
				distance = Vector2.Distance (new Vector2 (target.x, target.z), new Vector2 (navAgent.transform.position.x, navAgent.transform.position.z));
				
				//wenn Objekt den Endpunkt erreicht hat...
				if (distance < endOfWalkDistance) {
					//...schalte NavMeshAgent aus
					navAgent.enabled = false;
					
					SetTurnAni (false);
					
					//und ändere phase
					phase = 3;
				}
			} else if (phase == 3) {//drehe dich zum Objekt
				
				dirVector = target2 - navAgent.transform.position;
				if (Vector3.Angle (dirVector, transform.forward) < 1) {//wenn Winkel klein genug ist...
					//setz Ani auf Idle
					navAgent.GetComponent<Animation> ().CrossFade ("Idle00");
					
					SetAction (13);
					
					//nächste Phase
					phase = 4;
					
				} else {
					if (dirVector != Vector3.zero)
						navAgent.transform.rotation = Quaternion.Slerp (navAgent.transform.rotation, Quaternion.LookRotation (dirVector), fTime);
				}
			}
		} else if (mode == 6) {
			if (phase == 1) {
				distance = Vector2.Distance (new Vector2 (target.x, target.z), new Vector2 (navAgent.transform.position.x, navAgent.transform.position.z));
				
				if (distance < endOfWalkDistance) {
					//Phase auf turn
					phase = 3;
				} else if (Vector3.Angle (dirVector, transform.forward) < 1) {//wenn Winkel klein genug ist...
					//schalt NavMeshAgent ein...
					navAgent.enabled = true;
					
					//spiel animation...
					if (!run) {
						
						//neu: walkSoundPlayer
						walkSoundPlayer.SetToAction (WalkSoundAction.Walk);
						
						
						navAgent.GetComponent<Animation> ().CrossFade ("Walk", 0.3f);
						((SetCharacterAnimations)navAgent.GetComponent (typeof(SetCharacterAnimations))).SetPlayingAnimation ("Walk");
						
					} else {
						
						//neu: walkSoundPlayer
						walkSoundPlayer.SetToAction (WalkSoundAction.Run);
						
						
						navAgent.GetComponent<Animation> ().CrossFade ("Run", runFadeTime);
						((SetCharacterAnimations)navAgent.GetComponent (typeof(SetCharacterAnimations))).SetPlayingAnimation ("Run");
					}
					
					//...und ändere phase
					phase = 2;
				} else {//wenn zu groß, drehe dich in die richtige Richtung
					if (dirVector != Vector3.zero)
						navAgent.transform.rotation = Quaternion.Slerp (navAgent.transform.rotation, Quaternion.LookRotation (dirVector), fTime);
				}
			} else if (phase == 2) {
				//aktuellen Zielpunkt ändern
				navAgent.SetDestination (target);
				
				//distanz zum Zielpunkt checken
				distance = Vector2.Distance (new Vector2 (target.x, target.z), new Vector2 (navAgent.transform.position.x, navAgent.transform.position.z));
				
				//wenn Objekt den Endpunkt erreicht hat...
				if (distance < endOfWalkDistance) {
					//...schalte NavMeshAgent aus
					navAgent.enabled = false;
					
					SetTurnAni (false);
					
					//und ändere phase
					phase = 3;
				}
			} else if (phase == 3) {//drehe dich zum Objekt
				
				dirVector = target2 - navAgent.transform.position;
				if (Vector3.Angle (dirVector, transform.forward) < 1) {//wenn Winkel klein genug ist...
					//nächste Phase
					phase = 4;
				} else {
					if (dirVector != Vector3.zero)
						navAgent.transform.rotation = Quaternion.Slerp (navAgent.transform.rotation, Quaternion.LookRotation (dirVector), fTime);
				}
			} else if (phase == 4) {
				//setz Ani auf Idle
				navAgent.GetComponent<Animation> ().CrossFade ("Idle00");
				
				
				//Inteprreter Inputs wieder freigeben, falls nötig
				if (startInterpreterWork) {
					startInterpreterWork = false;
					
					interpreter.ResetInterpreterWork ();
					
					//playerinput an, falls keine Interpreter Protzesse mehr aktiv sind
					if (interpreter.timer1 <= 0 && interpreter.timer2 <= 0 && interpreter.timer3 <= 0 && !interpreter.cutscene)
						MGS.BlockPlayerInput (false);
					
					interpreter.playerAnimation = false;
					
					
				}
				
				
				phase = 0;
			}
		} else if (mode == 7) {
			if (phase == 1) {
				navAgent.enabled = true;
				navAgent.Stop ();
				
				//wenn man in der Richtung guckt, wird weitergeamcht
				if (Vector3.Angle (dirVector, transform.forward) < 1) {
					//schalte NavMeshAgen wieder an
					navAgent.enabled = true;
					
					//setz Ani auf Idle
					navAgent.GetComponent<Animation> ().CrossFade ("Idle00");
					
					//negliger overschritt
					phase = 0;
					
					SetAction (13);
					
				} else {
					if (dirVector != Vector3.zero)
						navAgent.transform.rotation = Quaternion.Slerp (navAgent.transform.rotation, Quaternion.LookRotation (dirVector), fTime);
				}
			}
		} else if (mode == 8) {//Action mit camera drehung
			if (phase == 1) {
				navAgent.enabled = true;
				navAgent.Stop ();
				
				//wenn man in der Richtung guckt, wird weitergeamcht
				if (Vector3.Angle (dirVector, transform.forward) < 1) {
					//schalte NavMeshAgent wieder an
					navAgent.enabled = true;
					
					//setz Ani auf Idle
					navAgent.GetComponent<Animation> ().CrossFade ("Idle00", 0.2f);
					
					//negliger overschritt
					phase = 0;
					// Only mode 8 resets mode to 0 when done. The other modes leave mode set and
					// only zero the phase, which leaves Update idle until a new action starts.
					mode = 0;
					
					
					//Interpreter, dass er seine Arbeit weiterführt
					//wenn interpreter action gewünscht wurde, start diese
					if (startInterpreterWork) {
						startInterpreterWork = false;
						
						interpreter.ResetInterpreterWork ();
						
						//playerinput an, falls keine Interpreter Protzesse mehr aktiv sind
						if (interpreter.timer1 <= 0 && interpreter.timer2 <= 0 && interpreter.timer3 <= 0 && !interpreter.cutscene)
							MGS.BlockPlayerInput (false);
						
						interpreter.playerAnimation = false;
						
						
					}
					
				} else {
					if (dirVector != Vector3.zero)
						navAgent.transform.rotation = Quaternion.Slerp (navAgent.transform.rotation, Quaternion.LookRotation (dirVector), fTime);
				}
			}
		}
		
	}
	
	
	
	/// <summary>
	/// Walks to a point with running allowed.
	/// </summary>
	public virtual void ActionBG (Vector3 pTarget) {
		 ActionBG (pTarget, true);
	}
	
	//Methode für die Aktion: Bewege Objekt ohne auf ein Interaktionsziel zu schauen
	// hier mit der option, dass der nicht in run modus wechseln kann
	public virtual void ActionBG (Vector3 pTarget, bool runAllowed) {
		//wenn nicht gesperrt
		if (!dontMove) {
			if (phase == 2)//wenn man schon unterwegs ist, ist immer OldDirection=dirVector
				oldDirection = dirVector;
			
			//einschalten
			
			navAgent.enabled = true;
			//pTarget übergeben
			target = pTarget;
			
			// The target and the character are lowered to -baseOffset before the path search.
			// CalculatePath then runs at the height the agent stands on the mesh. Both are put
			// back to y = 0 afterwards.
			target.y = navAgent.baseOffset * -1;
			
			//neu, da character irgendwie sehr oft umfällt
			var toTrans = navAgent.baseOffset * -1;
			
			var pObjNew = navAgent.transform.position;
			
			pObjNew.y = toTrans;
			
			navAgent.transform.position = pObjNew;
			
			
			//pfadfinduung neu
			target = CalcPath (target);
			
			target.y = 0;
			
			//damit keine steigung entsteht 
			var toTrans2 = 0;
			
			var pObjNew2 = navAgent.transform.position;
			
			pObjNew2.y = toTrans2;
			
			navAgent.transform.position = pObjNew2;
			
			//neu: dirVector zum starten einer Drehung
			dirVector = target - navAgent.transform.position;
			
			//Lauf-Animation
			if (dirVector.magnitude > runDistance && runAllowed != false) {
				run = true;
				navAgent.speed = runSpeed;
				
			} else {
				run = false;
				navAgent.speed = walkSpeed;
				
			}
			
			//setze die Zieldistanz
			navAgent.SetDestination (target);
			
			//wenn man schon in der Gehposition ist, wird auch schon die animation gewechsel sonst erstma drehung
			if (phase == 2 && Vector3.Angle (dirVector, oldDirection) < rotateWhileRunAngle) {
				//setze mode + phase
				
				//änderung, dass er nicht ständig von Laufen zu Walken wechselt
				
				
				//setze mode + phase NEUE VARIABLEN AB 2016
				mode = 1;
				
				//spiel animation...
				if (!run) {
					
					//neu: walkSoundPlayer
					walkSoundPlayer.SetToAction (WalkSoundAction.Walk);
					
					//Animation starten
					navAgent.GetComponent<Animation> ().CrossFade ("Walk", 0.3f);
					((SetCharacterAnimations)navAgent.GetComponent (typeof(SetCharacterAnimations))).SetPlayingAnimation ("Walk");
					
				} else {
					
					//neu: walkSoundPlayer
					walkSoundPlayer.SetToAction (WalkSoundAction.Run);
					
					
					navAgent.GetComponent<Animation> ().CrossFade ("Run", runFadeTime);
					((SetCharacterAnimations)navAgent.GetComponent (typeof(SetCharacterAnimations))).SetPlayingAnimation ("Run");
				}
				
			} else {
				
				// The agent is disabled while turning in place so it does not start moving before
				// the turn is done. Phase 1 turns it back on once the facing is within 1 degree.
				navAgent.enabled = false;
				
				
				//setze mode + phase um 1 auch NEUE VARIABLEN AB 2016
				mode = 1;
				phase = 1;
				
				//Turn-Ani starten, dass man startet mit der Turn-Animation
			
				SetTurnAni ();				
			}
			
		}
	}
	
	//mode2 Methode: Bewegung + Drehung zum Interaktionszielziel
	public virtual void ActionObj (GameObject pObj, GameObject pClickObj, int index) {
		// oldDirection is saved even when dontMove blocks the action, and interactObjectIndex is
		// always overwritten. When blocked, the object's chained action 13 is still sent to the
		// interpreter.
		if (phase == 2)//wenn man schon unterwegs ist, ist immer OldDirection=dirVector
			oldDirection = dirVector;
		
		//speichere Actionindex aus arrat Obj
		interactObjectIndex = index;
		
		//wenn nicht gesperrt...
		if (!dontMove) {
			//übergebenes Objekt wird als Ziel gesetzt + neu: selbes Ziel aber für 2. Aniattribute
			target = pObj.gameObject.transform.position;
			target.y = 0;
			
			target2 = pClickObj.gameObject.transform.position;
			target2.y = 0;
			
			//navAgent anschalten
			navAgent.enabled = true;
			
			//damit keine steigung entsteht 
			var toTrans = 0;
			
			var pObjNew = navAgent.transform.position;
			
			pObjNew.y = toTrans;
			
			navAgent.transform.position = pObjNew;
			
			//dirVector zum starten einer Drehung
			dirVector = target - navAgent.transform.position;
			dirVector.y = 0;
			
			//Lauf-Animation
			if (dirVector.magnitude > runDistance) {
				run = true;
				navAgent.speed = runSpeed;
				
			} else {
				run = false;
				navAgent.speed = walkSpeed;
				
			}
			
			//wenn man schon in der Gehposition ist, wird auch schon die animation gewechsel sonst erstma drehung
			if (phase == 2 && Vector3.Angle (dirVector, oldDirection) < rotateWhileRunAngle) {
				//setze mode + phase
				
				//änderung, dass er nicht ständig von Laufen zu Walken wechselt
				
				
				//setze mode + phase NEUE VARIABLEN AB 2016
				mode = 2;
				
				//Animation
				
				if (!run) {
					
					//neu: walkSoundPlayer
					walkSoundPlayer.SetToAction (WalkSoundAction.Walk);
					
					//Animation starten
					navAgent.GetComponent<Animation> ().CrossFade ("Walk", 0.3f);
					((SetCharacterAnimations)navAgent.GetComponent (typeof(SetCharacterAnimations))).SetPlayingAnimation ("Walk");
					
				} else {
					
					//neu: walkSoundPlayer
					walkSoundPlayer.SetToAction (WalkSoundAction.Run);
					
					
					navAgent.GetComponent<Animation> ().CrossFade ("Run", runFadeTime);
					((SetCharacterAnimations)navAgent.GetComponent (typeof(SetCharacterAnimations))).SetPlayingAnimation ("Run");
				}
				
			} else {
				
				navAgent.enabled = false;
				
				
				//setze mode + phase um 1
				
				mode = 2;
				phase = 1;
				
				distance = Vector2.Distance (new Vector2 (target.x, target.z), new Vector2 (navAgent.transform.position.x, navAgent.transform.position.z));
				
				// When the character already stands on the target, no turn animation starts. Phase
				// 1 then goes straight to facing target2.
				if (distance > endOfWalkDistance)
					SetTurnAni ();
			}
			
		} else {
			
			SetAction (13);
		}
	}
	
	//mode5 Methode: Methode von ActionObj, nur ohne animation
	public virtual void ActionObjWithoutAni (GameObject pObj, GameObject pClickObj) {
		
		if (phase == 2)//wenn man schon unterwegs ist, ist immer OldDirection=dirVector
			oldDirection = dirVector;
		
		
		//wenn nicht gesperrt...
		if (!dontMove) {
			
			
			//übergebenes Objekt wird als Ziel gesetzt + neu: selbes Ziel aber für 2. Aniattribute
			target = pObj.gameObject.transform.position;
			target.y = 0;
			
			target2 = pClickObj.gameObject.transform.position;
			target2.y = 0;
			
			navAgent.enabled = true;
			
			
			//damit keine steigung entsteht 
			var toTrans = 0;
			
			var pObjNew = navAgent.transform.position;
			
			pObjNew.y = toTrans;
			
			navAgent.transform.position = pObjNew;
			
			//dirVector zum starten einer Drehung
			dirVector = target - navAgent.transform.position;
			dirVector.y = 0;
			
			//Lauf-Animation
			if (dirVector.magnitude > runDistance) {
				run = true;
				navAgent.speed = runSpeed;
				
			} else {
				run = false;
				navAgent.speed = walkSpeed;
				
			}
			
			//wenn man schon in der Gehposition ist, wird auch schon die animation gewechsel sonst erstma drehung
			if (phase == 2 && Vector3.Angle (dirVector, oldDirection) < rotateWhileRunAngle) {
				//setze mode + phase
				
				//änderung, dass er nicht ständig von Laufen zu Walken wechselt
				
				
				//setze mode + phase NEUE VARIABLEN AB 2016
				mode = 5;
				
				
				//Animation
				
				if (!run) {
					
					//neu: walkSoundPlayer
					walkSoundPlayer.SetToAction (WalkSoundAction.Walk);
					
					//Animation starten
					navAgent.GetComponent<Animation> ().CrossFade ("Walk", 0.3f);
					((SetCharacterAnimations)navAgent.GetComponent (typeof(SetCharacterAnimations))).SetPlayingAnimation ("Walk");
					
				} else {
					
					//neu: walkSoundPlayer
					walkSoundPlayer.SetToAction (WalkSoundAction.Run);
					
					
					navAgent.GetComponent<Animation> ().CrossFade ("Run", runFadeTime);
					((SetCharacterAnimations)navAgent.GetComponent (typeof(SetCharacterAnimations))).SetPlayingAnimation ("Run");
				}
				
			} else {
				
				
				navAgent.enabled = false;
				
				
				//setze mode + phase um 1
				mode = 5;
				phase = 1;
				
				distance = Vector2.Distance (new Vector2 (target.x, target.z), new Vector2 (navAgent.transform.position.x, navAgent.transform.position.z));
			
				if (distance > endOfWalkDistance)
					SetTurnAni ();
				
			}
		} else {
			SetAction (13);
		}
	}
	
	
	/// <summary>
	/// Only turns towards the object (mode 7) and then chains action 13. The run flag and speed are
	/// set but not used, because mode 7 never moves the agent.
	/// </summary>
	public virtual void ActionObjWithoutWalk (GameObject pObj) {
		
		if (phase == 2)//wenn man schon unterwegs ist, ist immer OldDirection=dirVector
			oldDirection = dirVector;
		
		//wenn nicht gesperrt...
		if (!dontMove) {
			//übergebenes Objekt wird als Ziel gesetzt
			target = pObj.gameObject.transform.position;
			target.y = 0;
			
			
			//damit keine steigung entsteht 
			var toTrans = 0;
			
			var pObjNew = navAgent.transform.position;
			
			pObjNew.y = toTrans;
			
			navAgent.transform.position = pObjNew;
			
			
			//dirVector zum starten einer Drehung
			dirVector = target - navAgent.transform.position;
			dirVector.y = 0;
			
			//Lauf-Animation
			if (dirVector.magnitude > runDistance) {
				run = true;
				navAgent.speed = runSpeed;
				
			} else {
				run = false;
				navAgent.speed = walkSpeed;
				
			}
			
			
			//setze mode + phase um 1
			
			mode = 7;
			
			phase = 1;
			
			
			distance = Vector2.Distance (new Vector2 (target.x, target.z), new Vector2 (navAgent.transform.position.x, navAgent.transform.position.z));
			
			if (distance > endOfWalkDistance) {
				SetTurnAni ();
			}
		} else {
			SetAction (13);
		}
	}
	
	
	//Methode: Blickt ein Objekt mit Kamerabewegung an
	public virtual void LookObj (GameObject pObj, GameObject pClickObj) {
		 LookObj (pObj, pClickObj, true);
	}
		
	//Methode: Blickt ein Objekt mit Kamerabewegung an
	public virtual void LookObj (GameObject pObj, GameObject pClickObj, bool walkNeed) {
		
		print ("LookObj");
		
		if (phase == 2)//wenn man schon unterwegs ist, ist immer OldDirection=dirVector
			oldDirection = dirVector;
		
		//wenn kein Geh-Push notwendig ist
		if (!walkNeed) {
			
			print ("WalkNeeded");
			
			//pClickObjekt zum angucken holen
			target = pClickObj.gameObject.transform.position;
			target.y = 0;
			
			//dirVector zum starten einer Drehung
			dirVector = target - navAgent.transform.position;
			dirVector.y = 0;
			
			
			//gescheiter wäre es wsl, sich zu merken was der Interpreter macht, dem wir müssen nachher den Interpreter wieder einschalten
			startInterpreterWork = true;
			
			//setzte neuen mode + phase
			mode = 8;
			phase = 1;
			
			//und starte Action
			SetTurnAni ();
		} else {
			
			print ("Sollte nicht kommen");
			
			//wenn nicht gesperrt...
			if (!dontMove) {
				//übergebenes Objekt
				target = pObj.gameObject.transform.position;
				target.y = 0;
				
				target2 = pClickObj.gameObject.transform.position;
				target2.y = 0;
				
				//navAgent anschalten
				navAgent.enabled = true;
				
				
				//damit keine steigung entsteht 
				var toTrans = 0;
				
				var pObjNew = navAgent.transform.position;
				
				pObjNew.y = toTrans;
				
				navAgent.transform.position = pObjNew;
				
				
				//dirVector zum starten einer Drehung
				dirVector = target - navAgent.transform.position;
				dirVector.y = 0;
				
				//Lauf-Animation
				if (dirVector.magnitude > runDistance) {
					run = true;
					navAgent.speed = runSpeed;
					
				} else {
					run = false;
					navAgent.speed = walkSpeed;
				
				}
				
				navAgent.enabled = false;
				
				
				//setze mode um 3 und TURN
				mode = 3;
				phase = 1;
				
				//distanz berechnen, falls wir da schon sind, wird die anddere Phase ausgeführt
				distance = Vector2.Distance (new Vector2 (target.x, target.z), new Vector2 (navAgent.transform.position.x, navAgent.transform.position.z));
				
				if (distance > endOfWalkDistance)
					SetTurnAni ();
				
			} else
				SetAction (11);
		}
	}
	
	//stellt weg zum Objekt her und guckt sich dann ein Objekt an
	public virtual void GoAndTurn (GameObject pObj, GameObject pClickObj) {
		
		 GoAndTurn (pObj, pClickObj, true);
	}
		
	//stellt weg zum Objekt her und guckt sich dann ein Objekt an
	public virtual void GoAndTurn (GameObject pObj, GameObject pClickObj, bool runAllowed) {
		//wenn nicht gesperrt...
		if (!dontMove) {
			
			//übergebenes Objekt wird als Ziel gesetzt + neu: selbes Ziel aber für 2. Aktion
			target = pObj.gameObject.transform.position;
			target.y = 0;
			
			target2 = pClickObj.gameObject.transform.position;
			target2.y = 0;
			
			
			//navAgent anschalten
			navAgent.enabled = true;
			
			
			//damit keine steigung entsteht 
			var toTrans = 0;
			
			var pObjNew = navAgent.transform.position;
			
			pObjNew.y = toTrans;
			
			navAgent.transform.position = pObjNew;
			
			//Lauf-Animation
			dirVector = target - navAgent.transform.position;
			dirVector.y = 0;
			
			if (dirVector.magnitude > runDistance && runAllowed != false) {
				run = true;
				navAgent.speed = runSpeed;
				
			} else {
				run = false;
				navAgent.speed = walkSpeed;
				
			}
			
			if (phase == 2 && Vector3.Angle (dirVector, oldDirection) < rotateWhileRunAngle) {
				//setze mode + phase
				
				//änderung, dass er nicht ständig von Laufen zu Walken wechselt
				
				
				//setze mode + phase NEUE VARIABLEN AB 2016
				mode = 6;
				
				//animation
				if (!run) {
					
					//neu: walkSoundPlayer
					walkSoundPlayer.SetToAction (WalkSoundAction.Walk);
					
					//Animation starten
					navAgent.GetComponent<Animation> ().CrossFade ("Walk", 0.3f);
					((SetCharacterAnimations)navAgent.GetComponent (typeof(SetCharacterAnimations))).SetPlayingAnimation ("Walk");   
					
				} else {
					
					//neu: walkSoundPlayer
					walkSoundPlayer.SetToAction (WalkSoundAction.Run);
					
					
					navAgent.GetComponent<Animation> ().CrossFade ("Run", runFadeTime);
					((SetCharacterAnimations)navAgent.GetComponent (typeof(SetCharacterAnimations))).SetPlayingAnimation ("Run");
				}
				
			} else {
				
				navAgent.enabled = false;
				
				
				//setze mode + phase um 1
				mode = 6;
				phase = 1;
				
				
				//distanz berechnen, falls wir da schon sind, wird die anddere Phase ausgeführt
				distance = Vector2.Distance (new Vector2 (target.x, target.z), new Vector2 (navAgent.transform.position.x, navAgent.transform.position.z));
				
				if (distance > endOfWalkDistance)
					SetTurnAni ();
				
				
			}
			
		}
	}
	
	//Methode: Drehung einer figur zu einem Objekt
	public virtual void LookTurn (GameObject pObj) {
		//wenn nicht gesperrt...
		if (!dontMove) {
			
			//übergebenes Objekt wird als Ziel gesetzt
			target2 = pObj.gameObject.transform.position;
			target2.y = 0;
			
			
			//damit keine steigung entsteht 
			var toTrans = 0;
			
			var pObjNew = navAgent.transform.position;
			
			pObjNew.y = toTrans;
			
			navAgent.transform.position = pObjNew;
			
			//dirVector zum starten einer Drehung
			dirVector = target2 - navAgent.transform.position;
			dirVector.y = 0;
			
			//Lauf-Animation
			if (dirVector.magnitude > runDistance) {
				run = true;
				navAgent.speed = runSpeed;
				
			} else {
				run = false;
				navAgent.speed = walkSpeed;
				
			}
			
			// While walking, this keeps phase 2 but sets mode 4: the walk animation goes on while
			// the character stops and turns, and mode 4 ends it.
			if (phase == 2 && Vector3.Angle (dirVector, oldDirection) < rotateWhileRunAngle) {
				//setze mode + phase
				
				//änderung, dass er nicht ständig von Laufen zu Walken wechselt
				
				
				//animation
				
				if (!run) {
					
					//neu: walkSoundPlayer
					walkSoundPlayer.SetToAction (WalkSoundAction.Walk);
					
					//Animation starten
					navAgent.GetComponent<Animation> ().CrossFade ("Walk", 0.3f);
					((SetCharacterAnimations)navAgent.GetComponent (typeof(SetCharacterAnimations))).SetPlayingAnimation ("Walk");
					
				} else {
					
					//neu: walkSoundPlayer
					walkSoundPlayer.SetToAction (WalkSoundAction.Run);
					
					
					navAgent.GetComponent<Animation> ().CrossFade ("Run", runFadeTime);
					((SetCharacterAnimations)navAgent.GetComponent (typeof(SetCharacterAnimations))).SetPlayingAnimation ("Run");
				}
				
				
				
				//setze mode + phase NEUE VARIABLEN AB 2016
				mode = 4;				
				
				
				
			} else {
				
				
				//setze mode + phase um 1
				mode = 4;
				phase = 1;
				
				SetTurnAni (false);
				
			}
		} else
			SetAction (11);
	}
	
	
	//für verkettung von Aktionen - macht nix extra, außer action an interpreter zu setzen
	//wird verwendet zum starten von interpreter methoden...
	public virtual void SetAction (int para) {
		((Interpreter)GameObject.Find ("PanelInventory").GetComponent (typeof(Interpreter))).SetAction (Data.actionSave, para);
		
	}
	
	//for the turnAnimation
	public virtual void SetTurnAni () {
		 SetTurnAni (true);
	}
		
	/// <summary>
	/// Picks a turn clip from the flat angle between the facing and the target (walkTarget true) or
	/// target2. The sign of the dot product gives left or right. Angles up to turnAniTreshold only
	/// play Idle00. Below 45 degrees plays NW or NO, below 90 W or O, below 135 SW or SO, and
	/// anything wider S1 or S2. For the S clips the sign test is reversed.
	/// </summary>
	public virtual void SetTurnAni (bool walkTarget) {
		
		//dirVektor berechnen
		if (walkTarget) {
			dirVector = target - navAgent.transform.position;
			print ("Turn1");
		} else {
			dirVector = target2 - navAgent.transform.position;
			print ("Turn2");
		}
		
		// Height is dropped so the turn choice depends only on the horizontal direction.
		dirVector.y = 0;
		
		//Winkel berechnen
		var angle = Vector3.Angle (dirVector, transform.forward);
		
		//Zwischenprodukt der Berechnung
		var cross = Vector3.Cross (dirVector, transform.forward);
		
		//gibt an ob sich der Character nach links oder recht drehen soll
		var dot = Vector3.Dot (cross, transform.up);
		
		//walkSoundPlayer stop
		walkSoundPlayer.Stop ();
		
		//falls im Toleranzbereich unterschreitet, erstma gar nix
		if (angle > turnAniTreshold) {
			
			
			if (angle < 45) {
				
				if (dot > 0) {
					navAgent.GetComponent<Animation>().CrossFade("Turn_NW");
					
				} else {
					navAgent.GetComponent<Animation>().CrossFade("Turn_NO");
					
				}
				
			} else if (angle < 90) {
				
				if (dot > 0) {
					navAgent.GetComponent<Animation>().CrossFade("Turn_W");
					
				} else {
					navAgent.GetComponent<Animation>().CrossFade("Turn_O");
					
				}
			} else if (angle < 135) {
				
				if (dot > 0) {
					navAgent.GetComponent<Animation>().CrossFade("Turn_SW");
					
				} else {
					navAgent.GetComponent<Animation>().CrossFade("Turn_SO");
					
				}
			} else {//ansonsten spiel die andere Turn-Animation ab
				
				if (dot < 0) {
					navAgent.GetComponent<Animation>().CrossFade("Turn_S1");
					
				} else {
					navAgent.GetComponent<Animation>().CrossFade("Turn_S2");
					
				}
				
			} 
			
		} else
			navAgent.GetComponent<Animation>().CrossFade("Idle00");
		
	
		
	}	
	
	//mode auf 0
	//Methode zum sofortigen Stopp einer Aktion
	public virtual void StopAction () {
		
		//leeren von target
		target = new Vector3 ();
		
		//mode zurücksetzten
		mode = 0;
		phase = 0;
		
		//navAgent ausschalten
		navAgent.enabled = false;
		
		//starten der Idle-Animation
		navAgent.GetComponent<Animation> ().CrossFade ("Idle00", 0.3f);
		
	}
	
	/// <summary>
	/// Pulls an unreachable target back towards a reference point in steps of at most 10 units
	/// until the agent can compute a path. The reference is walkMeshCenter if set, otherwise the
	/// walk mesh renderer's bounds centre, otherwise the agent's own position. The number of tries
	/// is the straight distance divided by 10, rounded down; for example a target 47 units from the
	/// reference gets 4 tries of 10 units each. A target closer than 10 units gets no tries and is
	/// returned unchanged.
	/// </summary>
	public virtual Vector3 CalcPath (Vector3 target) {
		//schaun ob man auch zum zielpunkt kommt
		UnityEngine.AI.NavMeshPath path = new UnityEngine.AI.NavMeshPath ();
		
		//wird zum robusteren Pfadfindungssystem benötigt
		var qualityTarget = Vector3.zero;
		
		if (MGS.walkMeshCenter != null)
			qualityTarget = MGS.walkMeshCenter.gameObject.transform.position;
		else if (MGS.walkMesh != null)
			qualityTarget = MGS.walkMesh.gameObject.GetComponent<Renderer> ().bounds.center;
		else
			qualityTarget = navAgent.transform.position;
		
		//distance zwischen ziel und mitte
		var distVector = target - qualityTarget;
		
		//benötigter Datenspeicher
		var dist2 = Vector3.Distance (target, qualityTarget);
		
		dist2 = Mathf.FloorToInt (dist2 / 10);
		
		//Zwischenspeicher
		var InInvalid = new Vector3 ();
		
		var calcXany = 0;
		
		
		var dist = 0.0f;
		
		
		// distVector is computed once before the loop, so every step moves along the same original
		// direction towards the reference point. The target stays on that line and never
		// overshoots it within the allowed number of tries.
		for (var i = 0; i < dist2; i++) {
			// The first target for which CalculatePath returns true is returned at once. The
			// summed length below is only printed and does not change the result.
			if (navAgent.CalculatePath (target, path)) {
				
				// The array holds the reference point, then the path corners, then the target, so
				// its length is corners + 2. The loop below adds the straight distance between
				// each neighbouring pair.
				var calcX = new Vector3[path.corners.Length + 2];
				
				calcX [0] = qualityTarget;
				calcX [calcX.Length - 1] = target;
				
				
				calcXany = 0;
				for (; calcXany < path.corners.Length; calcXany++) {
					calcX [calcXany + 1] = path.corners [calcXany];
				}
				
				
				calcXany = 0;
				
				for (; calcXany < calcX.Length - 1; calcXany++) {
					dist = dist + Vector3.Distance (calcX [calcXany], calcX [calcXany + 1]);
				}
				
				print ("dist = " + dist);
				
				//dieser Rückgabe output sind dann Ziel
				return target;
			} else {
				//pfad geht nicht, nehmen eine 10er bewegung raus
				InInvalid = Vector3.ClampMagnitude (distVector, 10);
				target = target - InInvalid;
				
			}
		}
		
		
		// Reached when every try failed or no try ran; the target has then been moved by the tries
		// already made.
		return target;
	}
    
    //editor methode
    public virtual void Main () {
		
	}  
}
