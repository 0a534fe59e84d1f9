/*
 * Moves a player character with a NavMeshAgent in response to clicks, and reports the end of each
 * move back to the Interpreter on the "PanelInventory" object. The public entry methods store a
 * walk target, a point to face afterwards (target2), a facing direction and a walk-or-run choice,
 * then set mode and phase. Update advances a per-frame state machine: each mode turns the
 * character in place, walks with the agent enabled, checks for arrival or a stall, turns toward
 * target2, and then plays an interaction clip, calls SetAction, or resets the interpreter's work
 * and may unblock input. The mode, phase, target, target2, dirVector, run, startInterpreterWork
 * and combiIndex fields carry state between the entry calls and Update. CancelAction and
 * StopAction return the machine to mode 0.
 */
using UnityEngine;
using UnityEngine.AI;
using System;




using UnityScript.Lang;



[System.Serializable]
public class PlayerMovement : MonoBehaviour
{
	/// <summary>
	/// Filled in Awake from this GameObject when not assigned in the Inspector; the Animation and
	/// SetCharacterAnimations components are read from the agent's GameObject.
	/// </summary>
	public NavMeshAgent navAgent;

	/// <summary>
	/// Destination of the current walk, kept at y = 0 by the entry methods (ActionBG sets y to 0
	/// after CalcPath).
	/// </summary>
	public Vector3 target;
	/// <summary>
	/// Point the character turns to face after reaching target, also kept at y = 0.
	/// </summary>
	public Vector3 target2;

	/// <summary>
	/// Selects which sequence Update runs (1 to 8); any other value, including 0, does nothing.
	/// </summary>
	public int mode;
	/// <summary>
	/// Step within the current mode; phase 0 is idle for every mode, and phase 2 means the agent is
	/// walking, which the entry methods check to decide whether to keep walking.
	/// </summary>
	public int phase;
  
	/// <summary>
	/// Direction the character must face; the turning phases stop once Vector3.Angle to
	/// transform.forward is under 1 degree.
	/// </summary>
	public Vector3 dirVector;
	public Vector3 dirVector2;

	public float dist3;

	public GameObject go;
 
	/// <summary>
	/// Last measured distance to target; mode 1 measures in 3D, the other modes on the XZ plane.
	/// </summary>
	public float distance;
	/// <summary>
	/// Seconds left in mode 2 phase 5 before SetAction(13) fires partway through the interaction
	/// clip.
	/// </summary>
	public float timer1;
	/// <summary>
	/// Seconds left in mode 2 phase 6, after SetAction(13), before the character returns to Idle00.
	/// </summary>
	public float timer2;

	public float walkSpeed = 150;
	public float runSpeed = 400;

	/// <summary>
	/// Arrival radius; a walk ends only when the measured distance drops below it.
	/// </summary>
	public float endOfWalkDistance = 0.00001f;

	/// <summary>
	/// Counts stalled frames in mode 1 phase 2 once the character is more than startTreshold from
	/// its start point; it is reset to -1, so with the threshold 2 the walk ends on the third
	/// stalled frame.
	/// </summary>
	public int wayBlockedCounter = -1;
	/// <summary>
	/// Counts stalled frames in mode 1 phase 2 with no distance-from-start check; from -1, the
	/// threshold 5 is reached on the sixth stalled frame.
	/// </summary>
	public int wayBlockedCounter2 = -1;

	public int wayBlockedTreshold = 2;
	public int wayBlockedTreshold2 = 5;

	/// <summary>
	/// XZ position from the previous frame of mode 1 phase 2, used to measure how far the character
	/// moved in one frame.
	/// </summary>
	public Vector3 lastPosition;
  /// <summary>
  /// XZ position where the current mode 1 walk began.
  /// </summary>
  public Vector3 startPosition;
  /// <summary>
  /// A frame counts as stalled when the character moved less than this on the XZ plane since the
  /// previous frame.
  /// </summary>
  public float stopTreshold = 2;
  /// <summary>
  /// The first stall counter ignores stalls until the character is farther than this from
  /// startPosition.
  /// </summary>
  public float startTreshold = 20;



	/// <summary>
	/// Row of Data.aObj whose column 7 gives the interaction animation in mode 2, used when
	/// combiIndex is -1.
	/// </summary>
	public int interactObjectIndex;
	/// <summary>
	/// When true, the end of a mode 1, 3, 6 or 8 sequence resets the interpreter's work instead of,
	/// or besides, calling SetAction.
	/// </summary>
	public bool startInterpreterWork = false;



	/// <summary>
	/// When true, the entry methods skip all movement; some of them call SetAction at once so the
	/// pending action still completes.
	/// </summary>
	public bool dontMove;

	public Interpreter interpreter;
	public MainGameScript MGS;

	/// <summary>
	/// Chosen by the entry methods when the walk distance exceeds runDistance; picks the Run clip,
	/// run sound and runSpeed.
	/// </summary>
	public bool run = false;
	public float runDistance;

	/// <summary>
	/// Cross-fade time in seconds for the Run clip; Walk always fades in 0.3 seconds.
	/// </summary>
	public float runFadeTime = 1f;

	/// <summary>
	/// When a new click arrives during a walk and its direction is within this many degrees of the
	/// old one, the walk continues without stopping to turn.
	/// </summary>
	public float rotateWhileRunAngle = 20;

	/// <summary>
	/// Direction of the walk in progress, saved by the entry methods before dirVector is
	/// overwritten, for the rotateWhileRunAngle test.
	/// </summary>
	public Vector3 oldDirection;

	/// <summary>
	/// SetTurnAni plays Idle00 instead of a turn clip when the needed turn is no larger than this
	/// many degrees.
	/// </summary>
	public float turnAniTreshold = 20;


	public WalkSoundPlayer walkSoundPlayer;

  
  /// <summary>
  /// Aborts any sequence; unlike StopAction it also sets Data.actionSave to -1, the value SetAction
  /// passes to the Interpreter, and stops the walk sound.
  /// </summary>
  public virtual void CancelAction()  
  {    
    print("Cancel Action!");
    mode = 0;
    phase = 0;
    navAgent.enabled = false;

    Data.actionSave = -1;

    // SetCharacterAnimations is optional here, while the WalkSoundPlayer lookup below relies on
    // Awake having added one when it was missing.
    if (((SetCharacterAnimations)this.gameObject.GetComponent(typeof(SetCharacterAnimations))))
      ((SetCharacterAnimations)this.gameObject.GetComponent(typeof(SetCharacterAnimations))).Idle(true, true);

    ((WalkSoundPlayer)this.gameObject.GetComponent(typeof(WalkSoundPlayer))).Stop();
  }
  
	public GameObject cube;
  
	public SetCharacterAnimations script;
  
	/// <summary>
	/// Data.aObj row to use instead of interactObjectIndex for the next mode 2 animation; when set,
	/// an empty animation entry means no animation, and phase 4 puts it back to -1 after each use.
	/// </summary>
	public int combiIndex = -1;

	public GameObject blobShadow;

	//*****************************************************************
	//*****************************************************************
	//Awake
	//*****************************************************************
	//***************************************************************** 

  
	public virtual void Awake()  
  
  {    
    // Needs scene objects named "PanelInventory" and "Main" carrying Interpreter and
    // MainGameScript; the lookups are done once and cached in interpreter and MGS.
    mode = 0;
    interpreter = (Interpreter) GameObject.Find("PanelInventory").GetComponent(typeof(Interpreter));
    MGS = (MainGameScript) GameObject.Find("Main").GetComponent(typeof(MainGameScript));
    this.target = Vector3.zero;


    
    // Falls back to a NavMeshAgent on this GameObject; Update and the entry methods use navAgent
    // without null checks, so one must exist by now.
    if (navAgent == null )
  		if (((NavMeshAgent)this.gameObject.GetComponent(typeof(NavMeshAgent))))
  			navAgent = (NavMeshAgent)this.gameObject.GetComponent(typeof(NavMeshAgent));
    
    // The agent stays disabled until a walk actually starts, so it does not move the transform
    // while the character turns in place.
    navAgent.enabled = false;
    
    // The agent's Animation must hold clips named Walk, Run and Idle00; looping them lets one
    // CrossFade last for a whole walk or idle.
    navAgent.GetComponent<Animation>()["Walk"].wrapMode = WrapMode.Loop;
    navAgent.GetComponent<Animation>()["Run"].wrapMode = WrapMode.Loop;
    navAgent.GetComponent<Animation>()["Idle00"].wrapMode = WrapMode.Loop;

    
    if (((WalkSoundPlayer)this.gameObject.GetComponent(typeof(WalkSoundPlayer))))
    {
      walkSoundPlayer = (WalkSoundPlayer)this.gameObject.GetComponent(typeof(WalkSoundPlayer));
    } else
    {
      // A WalkSoundPlayer is added when absent so later calls always find one; the added one is
      // set inactive.
      walkSoundPlayer = (WalkSoundPlayer)this.gameObject.AddComponent(typeof(WalkSoundPlayer));
      walkSoundPlayer.isActive = false;
    }
    
    script = (SetCharacterAnimations)this.gameObject.GetComponent(typeof(SetCharacterAnimations));
  }
  
	//*****************************************************************
	//*****************************************************************
	//Update
	//*****************************************************************
	//***************************************************************** 
  
	public virtual void Update()  
  
  {    float turnSpeed = (5 * Time.deltaTime);
    
    // turnSpeed is the Slerp fraction per frame, clamped to 1; at 60 fps it is about 0.083,
    // closing roughly 8% of the remaining angle each frame, and frames longer than 0.2 seconds
    // snap straight to the direction.
    if (!(turnSpeed <= 1))
      turnSpeed = 1;
      
    string aniName;
    UnityScript.Lang.Array aniData;
    
    AnimationClip ac;
    GameObject aniObj;
    
    AnimationClip myac;
    
    // Mode 1, walk to a background point (ActionBG): turn toward dirVector, walk with stall
    // detection, then stop.
    if (mode == 1)
  
    {      
      if (phase == 1)
  
      {        
        // Walking starts only once the facing is within 1 degree; until then the agent stays
        // disabled and the transform is rotated toward dirVector.
        if (Vector3.Angle(dirVector, this.transform.forward) < 1)
  
        {          
  				navAgent.enabled = true;
  
  				if (!run)
  
  				{
  					walkSoundPlayer.SetToAction(WalkSoundAction.Walk);
  					navAgent.GetComponent<Animation>().CrossFade("Walk", 0.3f);
  					((SetCharacterAnimations)navAgent.GetComponent(typeof(SetCharacterAnimations))).SetPlayingAnimation("Walk");
  				}
  
  				else
  
  				{
  					walkSoundPlayer.SetToAction(WalkSoundAction.Run);
  					navAgent.GetComponent<Animation>().CrossFade("Run", runFadeTime);
  					((SetCharacterAnimations)navAgent.GetComponent(typeof(SetCharacterAnimations))).SetPlayingAnimation("Run");
  				}
  
  
  				phase = 2;
          	
  				// Start point and stall counters are reset here, so each fresh walk begins with no
  				// stalls counted.
  				startPosition = new Vector3( navAgent.transform.position.x, 0, navAgent.transform.position.z );
  				wayBlockedCounter = -1;
  				wayBlockedCounter2 = -1;
        }
  
  
        else if (dirVector != Vector3.zero)
          navAgent.transform.rotation = Quaternion.Slerp(navAgent.transform.rotation, Quaternion.LookRotation(dirVector), turnSpeed);
      }
  
  
      else if (phase == 2)
  
      {
  			// The destination is set every frame, so a target changed by ActionBG during the walk
  			// takes effect at once.
  			navAgent.SetDestination(target);
  
  			distance = Vector3.Distance(target, navAgent.transform.position);
  
  
  			// Stall check for the first counter: moved less than stopTreshold this frame and
  			// already more than startTreshold from the start.
  			if (Vector3.Distance(new Vector3(navAgent.transform.position.x, 0, navAgent.transform.position.z), lastPosition) < stopTreshold)
          if( Vector3.Distance(new Vector3(navAgent.transform.position.x, 0, navAgent.transform.position.z), startPosition) > startTreshold )
            wayBlockedCounter++;
  
  			// The second counter counts every stalled frame, so the walk can also end when the
  			// character is stuck near its start.
  			if (Vector3.Distance(new Vector3(navAgent.transform.position.x, 0, navAgent.transform.position.z), lastPosition) < stopTreshold)
  					wayBlockedCounter2++;
  
  
  
  			// The walk ends on arrival or when either counter hits its threshold exactly; both
  			// counters are reset so the next walk starts clean.
  			if (distance < endOfWalkDistance || wayBlockedCounter == wayBlockedTreshold || wayBlockedCounter2 == wayBlockedTreshold2)
  
  			{
  				wayBlockedCounter = -1;
  				wayBlockedCounter2 = -1;
  
  
  				navAgent.enabled = false;
  				navAgent.GetComponent<Animation>().CrossFade("Idle00", 0.3f);
  			  phase = 0;
          walkSoundPlayer.Stop();
  				if (startInterpreterWork)
  				{
  					interpreter.ResetInterpreterWork();
  					startInterpreterWork = false;
  
  					// Player input is unblocked only when all three interpreter timers have run
  					// out and no cutscene is playing; otherwise it stays as the interpreter left
  					// it.
  					if (interpreter.timer1 <= 0 && interpreter.timer2 <= 0 && interpreter.timer3 <= 0 && interpreter.cutscene == false)
  						MGS.BlockPlayerInput(false);
  					interpreter.playerAnimation = false;
  				}
  			}
  			// Stored after the checks so the next frame compares against this frame's position.
  			lastPosition = new Vector3(navAgent.transform.position.x, 0, navAgent.transform.position.z);
      }
      
    } else if (mode == 2)
  
    {
      
      // Mode 2, walk to an object and play its interaction clip (ActionObj).
      if (phase == 1)
  
      {
        // Recomputed every frame here, unlike mode 1, which keeps the direction set by its entry
        // call.
        dirVector = (target - navAgent.transform.position);
  
        distance = Vector3.Distance(target, navAgent.transform.position);
  
  
        // Already within the arrival radius: the walk is skipped and the character goes straight
        // to turning toward target2.
        if (distance < endOfWalkDistance)
          phase = 3;
          
        else if (Vector3.Angle(dirVector, this.transform.forward) < 1)
  
        {
  	if (!run)
  
  			{
  					walkSoundPlayer.SetToAction(WalkSoundAction.Walk);
  					navAgent.GetComponent<Animation>().CrossFade("Walk", 0.3f);
  					((SetCharacterAnimations)navAgent.GetComponent(typeof(SetCharacterAnimations))).SetPlayingAnimation("Walk");
  }
  
  
  			else
  
  			{
  					walkSoundPlayer.SetToAction(WalkSoundAction.Run);
  					navAgent.GetComponent<Animation>().CrossFade("Run", runFadeTime);
  					((SetCharacterAnimations)navAgent.GetComponent(typeof(SetCharacterAnimations))).SetPlayingAnimation("Run");
  			}
  
  		phase = 2;
        } else if (dirVector != Vector3.zero)
          navAgent.transform.rotation = Quaternion.Slerp(navAgent.transform.rotation, Quaternion.LookRotation(dirVector), turnSpeed);
      } else if (phase == 2)
  
      {
  		  // Phase 1 of this mode never enables the agent, so it is switched on here on each
  		  // walking frame.
  		  navAgent.enabled = true;
        
        navAgent.SetDestination(target);
        
        // Arrival is measured on the XZ plane, so any height difference between agent and target
        // is ignored.
        distance = Vector2.Distance(new Vector2(target.x, target.z), new Vector2(navAgent.transform.position.x, navAgent.transform.position.z));
  
        if (distance < endOfWalkDistance)
  
  		  {
  			    navAgent.enabled = false;
  			    // Plays a turn clip toward target2 for phase 3; passing false selects target2
  			    // instead of target.
  			    SetTurnAni(false);
  			    phase = 3;
  		  }
      } else if (phase == 3)
  
      {
        dirVector = (target2 - navAgent.transform.position);
  
        if (Vector3.Angle(dirVector, this.transform.forward) < 1)
          phase = 4;
  
        else if (dirVector != Vector3.zero)
          navAgent.transform.rotation = Quaternion.Slerp(navAgent.transform.rotation, Quaternion.LookRotation(dirVector), turnSpeed);
      } else if (phase == 4)
  
      {
        // Phase 4 reads the animation entry from column 7 of the Data.aObj row, removes every
        // space, and splits on commas into a clip name and an optional percentage.
        aniName = null;
  			aniData = null;
  			if (combiIndex != -1)
  				aniData = Data.aObj[combiIndex,7].Split(new char[]{((" ").ToCharArray())[0]});
  			else	
  				aniData = Data.aObj[interactObjectIndex,7].Split(new char[]{((" ").ToCharArray())[0]});
  		  // Joining the space-split parts with "" strips the spaces, e.g. "Interact_m_01, 40"
  		  // becomes "Interact_m_01,40", which the next line splits into the name and "40".
  		  aniName = aniData.join("");
        aniData = aniName.Split(new char[]{(',').ToString()[0]});
        UnityScript.Lang.Array aniDataSub0 = ( aniData[0] as System.String).Split(new char[]{((' ').ToString().ToCharArray())[0]});
        aniData[0] = aniDataSub0.join("");
        // With combiIndex set, an empty name means no animation; otherwise an empty name falls
        // back to Interact_m_01. A name of "NoAni" in the data takes the no-animation path too.
        if (combiIndex != -1 && (aniData[0] as String) == "")
          aniName = "NoAni";
  
        else if ((aniData[0] as String) == "")
          aniName = "Interact_m_01";
  
        else
          aniName = (String) aniData[0];
  
        combiIndex = -1;
  
        if (aniName != "NoAni")
  
        {
          // Input is blocked and the interpreter is marked as busy with a player animation until
          // phase 6 ends.
          MGS.BlockPlayerInput(true);
          Data.interpreterWork = false;
          interpreter.playerAnimation = true;
  
          // A clip not yet on the agent is loaded from Resources at
          // CharacterAnimations/<aniDirectory>/<aniDirectory>@<name> and added under that name.
          ac = (AnimationClip) navAgent.GetComponent<Animation>().GetClip(aniName);
  
          if (ac == null)
  
          {
            print( "CharacterAnimations/" + script.aniDirectory + "/" + aniName );
            aniObj = (GameObject) Resources.Load("CharacterAnimations/" + script.aniDirectory + "/" + script.aniDirectory + "@" + aniName);
            ac = (AnimationClip) aniObj.GetComponent<Animation>().GetClip(aniName);
            navAgent.GetComponent<Animation>().AddClip(ac, aniName);
          }
          
          navAgent.GetComponent<Animation>().CrossFade(aniName);
          ((SetCharacterAnimations)navAgent.GetComponent(typeof(SetCharacterAnimations))).SetPlayingAnimation(aniName);
          
          // The clip actually assigned to the state is read back so its length can split the
          // playback into two timed parts.
          myac = (AnimationClip) navAgent.GetComponent<Animation>()[aniName].clip;
          
          // The optional second entry is a percentage of the clip length: with "40" and a 2-second
          // clip, timer1 is 0.8 and timer2 is 1.2 seconds; without it each is half the clip.
          if (aniData.length > 1 && (aniData[1] as String) != "")
          {
            timer1 = (myac.length * (UnityBuiltins.parseFloat( aniData[1] as String) / 100));
            timer2 = (myac.length * ((100 - UnityBuiltins.parseFloat( aniData[1] as String)) / 100));
          } else
  
          {
            timer1 = (myac.length / 2);
            timer2 = (myac.length / 2);
          }
  
  
          // Phase 5 counts timer1 down, then phase 6 counts timer2, so SetAction(13) fires at the
          // chosen point inside the clip.
          phase = 5;
        } else
  
        {
          // With no animation, the action is reported at once and the sequence ends.
          navAgent.GetComponent<Animation>().CrossFade("Idle00");
  
          phase = 0;
          SetAction(13);
        }
      } else if (phase == 5)
      {
        // timer1 reaching zero triggers the action while the clip is still playing.
        timer1 -= Time.deltaTime;
  
  			if (timer1 <= 0)
  			{
  				SetAction(13);
  				phase = 6;
  			}
      } else if (phase == 6)
      {
        timer2 -= Time.deltaTime;
  
  			// After the rest of the clip, the character goes idle, the interpreter's work is reset
  			// and input may be unblocked.
  			if (timer2 <= 0)
  			{
  				navAgent.GetComponent<Animation>().CrossFade("Idle00");
  				interpreter.ResetInterpreterWork();
  
  
  				if (interpreter.timer1 <= 0 && interpreter.timer2 <= 0 && interpreter.timer3 <= 0 && interpreter.cutscene == false)
  					MGS.BlockPlayerInput(false);
  				interpreter.playerAnimation = false;
  			
  				phase = 0;
  			}
      }
      
    } else if (mode == 3)
  
    {
      
      // Mode 3, walk to an object and look at it (LookObj with walking): same walk and turn as
      // mode 2, then finish without an interaction clip.
      if (phase == 1)
  
      {
        // Unlike mode 2, dirVector is not recomputed in this phase; the direction stored by
        // LookObj is used.
        distance = Vector3.Distance(target, navAgent.transform.position );
  
        if (distance < endOfWalkDistance)
          phase = 3;
          
        else if (Vector3.Angle(dirVector, this.transform.forward) < 1)
  
        {
  				navAgent.enabled = true;
  
  				if (!run)
  
  				{
  					walkSoundPlayer.SetToAction(WalkSoundAction.Walk);
  					navAgent.GetComponent<Animation>().CrossFade("Walk", 0.3f);
  					((SetCharacterAnimations)navAgent.GetComponent(typeof(SetCharacterAnimations))).SetPlayingAnimation("Walk");
  				}
  
  				else
  
  				{
  					walkSoundPlayer.SetToAction(WalkSoundAction.Run);
  					navAgent.GetComponent<Animation>().CrossFade("Run", runFadeTime);
  					((SetCharacterAnimations)navAgent.GetComponent(typeof(SetCharacterAnimations))).SetPlayingAnimation("Run");
  				}
  
  				phase = 2;
        } else if (dirVector != Vector3.zero)
          navAgent.transform.rotation = Quaternion.Slerp(navAgent.transform.rotation, Quaternion.LookRotation(dirVector), turnSpeed);
      } else if (phase == 2)
  
      {
        navAgent.SetDestination(target);
  
        distance = Vector2.Distance(new Vector2(target.x, target.z), new Vector2(navAgent.transform.position.x, navAgent.transform.position.z));
  
        if (distance < endOfWalkDistance)
  
  		  {
  			    navAgent.enabled = false;
  			    SetTurnAni(false);
  			    phase = 3;
  		  }
      } else if (phase == 3)
  
      {
        dirVector = (target2 - navAgent.transform.position);
  
        if (Vector3.Angle(dirVector, this.transform.forward) < 1)
          phase = 4;
  
        else if (dirVector != Vector3.zero)
          navAgent.transform.rotation = Quaternion.Slerp(navAgent.transform.rotation, Quaternion.LookRotation(dirVector), turnSpeed);
      } else if (phase == 4)
  
      {
        // Finishing either resets the interpreter's work when startInterpreterWork is set, or
        // otherwise reports the action with SetAction(11).
        navAgent.GetComponent<Animation>().CrossFade("Idle00");
        
  			if (startInterpreterWork)
  			{
  				startInterpreterWork = false;
  				interpreter.ResetInterpreterWork();
  
  
  				if (interpreter.timer1 <= 0 && interpreter.timer2 <= 0 && interpreter.timer3 <= 0 && interpreter.cutscene == false)
  					MGS.BlockPlayerInput(false);
  				interpreter.playerAnimation = false;
  			} else
          SetAction(11);
  
        phase = 0;
      }
      
    } else if (mode == 4)
  
    {
      
      // Mode 4, turn in place toward target2 (LookTurn), then report with SetAction(11).
      if (phase == 1)
  
      {
  			// The agent is enabled and stopped each frame so it holds its position while the
  			// transform is rotated; it is left enabled when the turn completes.
  			navAgent.enabled = true;
  			navAgent.Stop();
  
        if (Vector3.Angle(dirVector, this.transform.forward) < 1)
  
        {
          navAgent.GetComponent<Animation>().CrossFade("Idle00");
  
  			  navAgent.enabled = true;
          phase = 0;
          SetAction(11);
        } else if (dirVector != Vector3.zero)
          navAgent.transform.rotation = Quaternion.Slerp(navAgent.transform.rotation, Quaternion.LookRotation(dirVector), turnSpeed);
      }
      
    } else if (mode == 5)
  
    {
      
      // Mode 5, walk to an object and face it without a clip (ActionObjWithoutAni); it reports
      // with SetAction(13) once facing target2.
      if (phase == 1)
  
      {
        distance = Vector2.Distance(new Vector2(target.x, target.z), new Vector2(navAgent.transform.position.x, navAgent.transform.position.z));
  
        if (distance < endOfWalkDistance)
          phase = 3;
          
        else if (Vector3.Angle(dirVector, this.transform.forward) < 1)
  
        {
  				navAgent.enabled = true;
  
  				if (!run)
  
  				{
  					walkSoundPlayer.SetToAction(WalkSoundAction.Walk);
  					navAgent.GetComponent<Animation>().CrossFade("Walk", 0.3f);
  					((SetCharacterAnimations)navAgent.GetComponent(typeof(SetCharacterAnimations))).SetPlayingAnimation("Walk");
  				}
  
  				else
  
  				{
  					walkSoundPlayer.SetToAction(WalkSoundAction.Run);
  					navAgent.GetComponent<Animation>().CrossFade("Run", runFadeTime);
  					((SetCharacterAnimations)navAgent.GetComponent(typeof(SetCharacterAnimations))).SetPlayingAnimation("Run");
  				}
  
  				phase = 2;
        } else if (dirVector != Vector3.zero)
          navAgent.transform.rotation = Quaternion.Slerp(navAgent.transform.rotation, Quaternion.LookRotation(dirVector), turnSpeed);
      } else if (phase == 2)
  
      {
        navAgent.SetDestination(target);
  
        distance = Vector2.Distance(new Vector2(target.x, target.z), new Vector2(navAgent.transform.position.x, navAgent.transform.position.z));
  
        if (distance < endOfWalkDistance)
  
  		  {
  			    navAgent.enabled = false;
  			    SetTurnAni(false);
  			    phase = 3;
  		  }
      } else if (phase == 3)
  
      {
        dirVector = (target2 - navAgent.transform.position);
  
        if (Vector3.Angle(dirVector, this.transform.forward) < 1)
        {
          navAgent.GetComponent<Animation>().CrossFade("Idle00");
          SetAction(13);
          // Phase 4 has no branch in this mode, so the character stays idle until the next entry
          // call changes mode or phase.
          phase = 4;
        } else if (dirVector != Vector3.zero)
          navAgent.transform.rotation = Quaternion.Slerp(navAgent.transform.rotation, Quaternion.LookRotation(dirVector), turnSpeed);
      }
      
    } else if (mode == 6)
  
    {
      
      // Mode 6, walk and turn (GoAndTurn); at the end only pending interpreter work is finished,
      // and SetAction is not called.
      if (phase == 1)
  
      {
        distance = Vector2.Distance(new Vector2(target.x, target.z), new Vector2(navAgent.transform.position.x, navAgent.transform.position.z));
  
        if (distance < endOfWalkDistance)
          phase = 3;
          
        else if (Vector3.Angle(dirVector, this.transform.forward) < 1)
  
        {
  				navAgent.enabled = true;
  
  				if (!run)
  
  				{
  					walkSoundPlayer.SetToAction(WalkSoundAction.Walk);
  					navAgent.GetComponent<Animation>().CrossFade("Walk", 0.3f);
  					((SetCharacterAnimations)navAgent.GetComponent(typeof(SetCharacterAnimations))).SetPlayingAnimation("Walk");
  				}
  
  				else
  
  				{
  					walkSoundPlayer.SetToAction(WalkSoundAction.Run);
  					navAgent.GetComponent<Animation>().CrossFade("Run", runFadeTime);
  					((SetCharacterAnimations)navAgent.GetComponent(typeof(SetCharacterAnimations))).SetPlayingAnimation("Run");
  				}
  
  				phase = 2;
        } else if (dirVector != Vector3.zero)
          navAgent.transform.rotation = Quaternion.Slerp(navAgent.transform.rotation, Quaternion.LookRotation(dirVector), turnSpeed);
      } else if (phase == 2)
  
      {
        navAgent.SetDestination(target);
  
        distance = Vector2.Distance(new Vector2(target.x, target.z), new Vector2(navAgent.transform.position.x, navAgent.transform.position.z));
  
        if (distance < endOfWalkDistance)
  
  		  {
  			    navAgent.enabled = false;
  			    SetTurnAni(false);
  			    phase = 3;
  		  }
      } else if (phase == 3)
  
      {
        dirVector = (target2 - navAgent.transform.position);
  
        if (Vector3.Angle(dirVector, this.transform.forward) < 1)
          phase = 4;
  
        else if (dirVector != Vector3.zero)
          navAgent.transform.rotation = Quaternion.Slerp(navAgent.transform.rotation, Quaternion.LookRotation(dirVector), turnSpeed);
      } else if (phase == 4)
  
      {
        navAgent.GetComponent<Animation>().CrossFade("Idle00");
  
  			if (startInterpreterWork)
  			{
  				startInterpreterWork = false;
  				interpreter.ResetInterpreterWork();
  
  
  				if (interpreter.timer1 <= 0 && interpreter.timer2 <= 0 && interpreter.timer3 <= 0 && interpreter.cutscene == false)
  					MGS.BlockPlayerInput(false);
  				interpreter.playerAnimation = false;
  			}
  
        phase = 0;
      }
      
    } else if (mode == 7)
  
    {
      
      if (phase == 1)
  
      {
  			navAgent.enabled = true;
  			navAgent.Stop();
  
        if (Vector3.Angle(dirVector, this.transform.forward) < 1)
  
        {
  				navAgent.enabled = true;
          navAgent.GetComponent<Animation>().CrossFade("Idle00");
          phase = 0;
          SetAction(13);
        } else if (dirVector != Vector3.zero)
          navAgent.transform.rotation = Quaternion.Slerp(navAgent.transform.rotation, Quaternion.LookRotation(dirVector), turnSpeed);
      }
      
    } else if (mode == 8)
  
    {
      
      // Mode 8, turn in place toward the clicked object (LookObj without walking); mode is set
      // back to 0 and the interpreter work queued by LookObj is finished.
      if (phase == 1)
  
      {
  			navAgent.enabled = true;
  			navAgent.Stop();
  
        if (Vector3.Angle(dirVector, this.transform.forward) < 1)
  
        {
  				navAgent.enabled = true;
          navAgent.GetComponent<Animation>().CrossFade("Idle00", 0.2f);
          phase = 0;
          mode = 0;
  
  
  				if (startInterpreterWork)
  				{
  					startInterpreterWork = false;
  					interpreter.ResetInterpreterWork();
  
  
  					if (interpreter.timer1 <= 0 && interpreter.timer2 <= 0 && interpreter.timer3 <= 0 && interpreter.cutscene == false)
  						MGS.BlockPlayerInput(false);
  					interpreter.playerAnimation = false;
  				}
        } else if (dirVector != Vector3.zero)
          navAgent.transform.rotation = Quaternion.Slerp(navAgent.transform.rotation, Quaternion.LookRotation(dirVector), turnSpeed);
      }
      
    }
  }
  
  //*****************************************************************
  //*****************************************************************
  //ActionBG
  //*****************************************************************
  //*****************************************************************
  
  public virtual void ActionBG(Vector3 pTarget) { ActionBG(pTarget, true); }
  
  //*****************************************************************
  //*****************************************************************

  public virtual void ActionBG(Vector3 pTarget, bool runAllowed)

  {
	// While dontMove is set the click is ignored completely, and no action is reported.
	if (!dontMove)
	{
		if (phase == 2)
			oldDirection = dirVector;

		// The agent is enabled before CalcPath, which asks it to calculate paths.
		navAgent.enabled = true;


		target = pTarget;
    
		// Path search runs with both the target and the agent at height -baseOffset; afterwards
		// both are put back on y = 0, the plane the distance checks use.
		target.y = (float)(navAgent.baseOffset * -1);
    
		Vector3 pos = navAgent.transform.position;
    
		pos.y = (float)(navAgent.baseOffset * -1);
		navAgent.transform.position = pos;
    
		// CalcPath may pull the target back toward the walk mesh centre when no path to it is
		// found.
		target = CalcPath(target);
    
		target.y = 0;

    
		pos = navAgent.transform.position;
		pos.y = 0;
		navAgent.transform.position = pos;

		dirVector = (target - navAgent.transform.position);



		// Walk-or-run is decided from the straight-line distance, not the path length, and only
		// when runAllowed.
		if (dirVector.magnitude > runDistance && runAllowed == true)
		{
			run = true;
			navAgent.speed = runSpeed;
		}
		else
		{
			run = false;
			navAgent.speed = walkSpeed;
		}





		navAgent.SetDestination(target);
    
		
		// During a walk (phase 2), a new target within rotateWhileRunAngle of the old heading
		// keeps phase 2 and refreshes the animation; startPosition and the stall counters are not
		// reset on this path.
		if (phase == 2 && Vector3.Angle(dirVector, oldDirection) < rotateWhileRunAngle)
		{
			mode = 1;
      

			if (!run)
			{
				walkSoundPlayer.SetToAction(WalkSoundAction.Walk);
				navAgent.GetComponent<Animation>().CrossFade("Walk", 0.3f);
				((SetCharacterAnimations)navAgent.GetComponent(typeof(SetCharacterAnimations))).SetPlayingAnimation("Walk");
			}

			else
			{
				walkSoundPlayer.SetToAction(WalkSoundAction.Run);
				navAgent.GetComponent<Animation>().CrossFade("Run", runFadeTime);
				((SetCharacterAnimations)navAgent.GetComponent(typeof(SetCharacterAnimations))).SetPlayingAnimation("Run");
			}
		}
		else
		{
			// Otherwise the agent is stopped and phase 1 makes the character turn toward the new
			// target before walking.
			navAgent.enabled = false;
			mode = 1;
			phase = 1;
			SetTurnAni();
		}
	}
  }
  
  //*****************************************************************
  //*****************************************************************
  
  public virtual void ActionObj(GameObject pObj, GameObject pClickObj, int index)

  {
		// oldDirection is saved and interactObjectIndex stored even when dontMove is set, so the
		// immediate SetAction(13) below sees the index of this click.
		if (phase == 2)
			oldDirection = dirVector;

		interactObjectIndex = index;
  	if (!dontMove)
  	{
  		// The character walks to pObj and then faces pClickObj, allowing a standing point that
  		// differs from the clicked object.
  		target = pObj.gameObject.transform.position;
  		target.y = 0;
  
  		target2 = pClickObj.gameObject.transform.position;
  		target2.y = 0;
  
  		navAgent.enabled = true;
  
  		int hoehe = 0;
  		Vector3 pos = navAgent.transform.position;
  		pos.y = hoehe;
  		navAgent.transform.position = pos;
  
  		dirVector = (target - navAgent.transform.position);
  		dirVector.y = 0;
  
  
  		if (dirVector.magnitude > runDistance)
  		{
  			run = true;
  			navAgent.speed = runSpeed;
  		}
  		else
  		{
  			run = false;
  			navAgent.speed = walkSpeed;
  		}
  
  
  		// Keeps walking in mode 2 when the new direction is close to the current heading, as in
  		// ActionBG.
  		if (phase == 2 && Vector3.Angle(dirVector, oldDirection) < rotateWhileRunAngle)
  		{
  			mode = 2;
  
  			if (!run)
  			{
  				walkSoundPlayer.SetToAction(WalkSoundAction.Walk);
  				navAgent.GetComponent<Animation>().CrossFade("Walk", 0.3f);
  				((SetCharacterAnimations)navAgent.GetComponent(typeof(SetCharacterAnimations))).SetPlayingAnimation("Walk");
  			}
  
  			else
  			{
  				walkSoundPlayer.SetToAction(WalkSoundAction.Run);
  				navAgent.GetComponent<Animation>().CrossFade("Run", runFadeTime);
  				((SetCharacterAnimations)navAgent.GetComponent(typeof(SetCharacterAnimations))).SetPlayingAnimation("Run");
  			}
  		}
  		else
  		{
  			navAgent.enabled = false;
  			mode = 2;
  			phase = 1;
  			distance = Vector2.Distance(new Vector2(target.x, target.z), new Vector2(navAgent.transform.position.x, navAgent.transform.position.z));
  			// The turn clip is started only when there is a distance to walk; otherwise phase 1
  			// moves straight to phase 3 on the next frame.
  			if (distance > endOfWalkDistance)
  				SetTurnAni();
  		}
  	}
  	else
  		SetAction(13);
  }
  
  //*****************************************************************
  //*****************************************************************

  public virtual void ActionObjWithoutAni(GameObject pObj, GameObject pClickObj)

  {
	// Same setup as ActionObj but uses mode 5, which ends with SetAction(13) instead of playing an
	// interaction clip.
	if (phase == 2)
			oldDirection = dirVector;

	if (!dontMove)
	{
		target = pObj.gameObject.transform.position;
		target.y = 0;

		target2 = pClickObj.gameObject.transform.position;
		target2.y = 0;

		navAgent.enabled = true;

		int hoehe = 0;
    
		Vector3 pos = navAgent.transform.position;
    
		pos.y = hoehe;
		navAgent.transform.position = pos;
    
		dirVector = (target - navAgent.transform.position);
    
		dirVector.y = 0;


		if (dirVector.magnitude > runDistance)
		{
			run = true;
			navAgent.speed = runSpeed;
		}
		else
		{
			run = false;
			navAgent.speed = walkSpeed;
		}


		if (phase == 2 && Vector3.Angle(dirVector, oldDirection) < rotateWhileRunAngle)
		{
			mode = 5;

			if (!run)
			{
				walkSoundPlayer.SetToAction(WalkSoundAction.Walk);
				navAgent.GetComponent<Animation>().CrossFade("Walk", 0.3f);
				((SetCharacterAnimations)navAgent.GetComponent(typeof(SetCharacterAnimations))).SetPlayingAnimation("Walk");
			}

			else
			{
				walkSoundPlayer.SetToAction(WalkSoundAction.Run);
				navAgent.GetComponent<Animation>().CrossFade("Run", runFadeTime);
				((SetCharacterAnimations)navAgent.GetComponent(typeof(SetCharacterAnimations))).SetPlayingAnimation("Run");
			}
		}
		else
		{
			navAgent.enabled = false;
			mode = 5;
			phase = 1;
			distance = Vector2.Distance(new Vector2(target.x, target.z), new Vector2(navAgent.transform.position.x, navAgent.transform.position.z));
			if (distance > endOfWalkDistance)
				SetTurnAni();
		}
	}
	else
		SetAction(13);
  }
  
  //*****************************************************************
  //*****************************************************************
  
  public virtual void ActionObjWithoutWalk(GameObject pObj)

  {
	// Turns toward pObj without walking (mode 7); there is no keep-walking branch, so any walk in
	// progress is replaced by the turn.
	if (phase == 2)
			oldDirection = dirVector;

	if (!dontMove)
	{
		target = pObj.gameObject.transform.position;
		target.y = 0;

		int hoehe = 0;
    
		Vector3 pos = navAgent.transform.position;
    
		pos.y = hoehe;
		navAgent.transform.position = pos;
    
		dirVector = (target - navAgent.transform.position);
    
		dirVector.y = 0;


		if (dirVector.magnitude > runDistance)
		{
			run = true;
			navAgent.speed = runSpeed;
		}
		else
		{
			run = false;
			navAgent.speed = walkSpeed;
		}


		mode = 7;
		phase = 1;
		distance = Vector2.Distance(new Vector2(target.x, target.z), new Vector2(navAgent.transform.position.x, navAgent.transform.position.z));
		if (distance > endOfWalkDistance)
			SetTurnAni();
	}
	else
		SetAction(13);
  }
  
  //*****************************************************************
  //*****************************************************************
  
  public virtual void LookObj(GameObject pObj, GameObject pClickObj) { LookObj(pObj, pClickObj, true); }
  
  //*****************************************************************
  //*****************************************************************
  
  public virtual void LookObj(GameObject pObj, GameObject pClickObj, bool walkNeed)

  {
		print ("LookObj");
  	if (phase == 2)
  		oldDirection = dirVector;

  	// walkNeed false turns in place toward pClickObj (mode 8) and marks interpreter work to be
  	// finished when the turn completes.
  	if (!walkNeed)
  	{
  			print ("WalkNeeded");
  		target = pClickObj.gameObject.transform.position;
  		target.y = 0;

  		dirVector = (target - navAgent.transform.position);
  		dirVector.y = 0;


  		startInterpreterWork = true;
  		mode = 8;
  		phase = 1;
  		SetTurnAni();
  	}
  	else
  	{
  		// With walking, mode 3 always starts from phase 1, so an ongoing walk stops and the
  		// character turns before walking again.
  		if (!dontMove)
  		{
  			target = pObj.gameObject.transform.position;
  			target.y = 0;

  			target2 = pClickObj.gameObject.transform.position;
  			target2.y = 0;

  			navAgent.enabled = true;

  			int hoehe = 0;
  			Vector3 pos = navAgent.transform.position;
  			pos.y = hoehe;
  			navAgent.transform.position = pos;

  			dirVector = (target - navAgent.transform.position);
  			dirVector.y = 0;


  			if (dirVector.magnitude > runDistance)
  			{
  				run = true;
  				navAgent.speed = runSpeed;
  			}
  			else
  			{
  				run = false;
  				navAgent.speed = walkSpeed;
  			}


  			navAgent.enabled = false;
  			mode = 3;
  			phase = 1;
  			distance = Vector2.Distance(new Vector2(target.x, target.z), new Vector2(navAgent.transform.position.x, navAgent.transform.position.z));
  			if (distance > endOfWalkDistance)
  				SetTurnAni();
  		}
  		else
  			SetAction(11);
  	}
  }
  
  //*****************************************************************
  //*****************************************************************
  
  public virtual void GoAndTurn(GameObject pObj, GameObject pClickObj) { GoAndTurn(pObj, pClickObj, true); }
  
  //*****************************************************************
  //*****************************************************************
  
  public virtual void GoAndTurn(GameObject pObj, GameObject pClickObj, bool runAllowed)

  {
	// Walks to pObj and then faces pClickObj (mode 6); while dontMove is set nothing happens and
	// no action is reported.
	if (!dontMove)
	{
		target = pObj.gameObject.transform.position;
		target.y = 0;

		target2 = pClickObj.gameObject.transform.position;
		target2.y = 0;

		navAgent.enabled = true;

		int hoehe = 0;
		Vector3 pos = navAgent.transform.position;
		pos.y = hoehe;
		navAgent.transform.position = pos;

		dirVector = (target - navAgent.transform.position);
		dirVector.y = 0;

    
		if (dirVector.magnitude > runDistance && runAllowed == true)
		{
			run = true;
			navAgent.speed = runSpeed;
		}
		else
		{
			run = false;
			navAgent.speed = walkSpeed;
		}


		if (phase == 2 && Vector3.Angle(dirVector, oldDirection) < rotateWhileRunAngle)
		{
			mode = 6;

			if (!run)
			{
				walkSoundPlayer.SetToAction(WalkSoundAction.Walk);
				navAgent.GetComponent<Animation>().CrossFade("Walk", 0.3f);
				((SetCharacterAnimations)navAgent.GetComponent(typeof(SetCharacterAnimations))).SetPlayingAnimation("Walk");
			}

			else
			{
				walkSoundPlayer.SetToAction(WalkSoundAction.Run);
				navAgent.GetComponent<Animation>().CrossFade("Run", runFadeTime);
				((SetCharacterAnimations)navAgent.GetComponent(typeof(SetCharacterAnimations))).SetPlayingAnimation("Run");
			}
		}
		else
		{
			navAgent.enabled = false;
			mode = 6;
			phase = 1;
			distance = Vector2.Distance(new Vector2(target.x, target.z), new Vector2(navAgent.transform.position.x, navAgent.transform.position.z));
			if (distance > endOfWalkDistance)
				SetTurnAni();
		}
	}
  }
  
  //*****************************************************************
  //*****************************************************************
  
  public virtual void LookTurn(GameObject pObj)

  {
	// Only target2 is set, so target keeps its previous value; mode 4 turns toward target2 without
	// walking.
	if (!dontMove)
	{
		target2 = pObj.gameObject.transform.position;
		target2.y = 0;

    

		int hoehe = 0;
    
		Vector3 pos = navAgent.transform.position;
    
		pos.y = hoehe;
		navAgent.transform.position = pos;
    
		dirVector = (target2 - navAgent.transform.position);
    
		dirVector.y = 0;


		if (dirVector.magnitude > runDistance)
		{
			run = true;
			navAgent.speed = runSpeed;
		}
		else
		{
			run = false;
			navAgent.speed = walkSpeed;
		}


		navAgent.enabled = false;
		mode = 4;
		phase = 1;
		SetTurnAni(false);
	}
	else
		SetAction(11);
  }
  
  //*****************************************************************
  //*****************************************************************
  
  public virtual void SetAction(int para) => ((Interpreter) GameObject.Find("PanelInventory").GetComponent(typeof(Interpreter))).SetAction(Data.actionSave, para);
  
  //*****************************************************************
  //*****************************************************************
  
  public virtual void SetTurnAni() { SetTurnAni(true); }
  
  //*****************************************************************
  //*****************************************************************
  
  public virtual void SetTurnAni(bool walkTarget)

  {
		// Picks a turn clip from the angle and side between the flattened direction to target (or
		// target2 when walkTarget is false) and transform.forward.
		if (walkTarget)
		{
			dirVector = (target - navAgent.transform.position);
			print ("Turn1");
		}
		else
		{
			dirVector = (target2 - navAgent.transform.position);
			print ("Turn2");
		}

		dirVector.y = (float)0;

		// The angle is 0 to 180 degrees; the sign of Cross(dir, forward) along up gives the side:
		// facing +Z with the target at -X gives a dot of +1, which selects the W clips.
		float angle = Vector3.Angle (dirVector, this.transform.forward);
		Vector3 cross = Vector3.Cross (dirVector, this.transform.forward);
		float dot = Vector3.Dot (cross, this.transform.up);

		walkSoundPlayer.Stop ();


		// Bands are open at the top: a 45-degree turn to the left, e.g. dir (-1,0,1) with forward
		// (0,0,1), falls in the second band and plays Turn_W, not Turn_NW.
		if (angle > turnAniTreshold)
		{
			if (angle < 45) 
			{
				if (dot > 0)
					navAgent.GetComponent<Animation> ().CrossFade ("Turn_NW");
				else
					navAgent.GetComponent<Animation> ().CrossFade ("Turn_NO");
			} else if (angle < 90)
			{
				if (dot > 0)
					navAgent.GetComponent<Animation> ().CrossFade ("Turn_W");
				else
					navAgent.GetComponent<Animation> ().CrossFade ("Turn_O");
			} else if (angle < 135)
			{
				if (dot > 0)
					navAgent.GetComponent<Animation> ().CrossFade ("Turn_SW");
				else
					navAgent.GetComponent<Animation> ().CrossFade ("Turn_SO");
			} else
			{
				// From 135 degrees on, the clip choice uses dot < 0 rather than dot > 0 as in the
				// other bands.
				if (dot < 0)
					navAgent.GetComponent<Animation> ().CrossFade ("Turn_S1");
				else
					navAgent.GetComponent<Animation> ().CrossFade ("Turn_S2");
			}
		} else
			navAgent.GetComponent<Animation> ().CrossFade ("Idle00");
		
  }
  
  //*****************************************************************
  //*****************************************************************
  
  public virtual void StopAction()

  {
    // Unlike CancelAction, it leaves Data.actionSave and the walk sound as they are.
    target = Vector3.zero;
    mode = 0;
    phase = 0;
    
    navAgent.enabled = false;
    
      navAgent.GetComponent<Animation>().CrossFade("Idle00", 0.3f);
  }
  
	//*****************************************************************
	//*****************************************************************

	public virtual Vector3 CalcPath( Vector3 target )
	{
		// Pulls an unreachable target back toward a reference point in 10-unit steps until the
		// agent reports a path or the step count runs out.
		NavMeshPath path = new NavMeshPath();

		Vector3 position = Vector3.zero;

		// The reference point is MGS.walkMeshCenter if set, else the walk mesh renderer's bounds
		// centre, else the agent's own position.
		if( MGS.walkMeshCenter != null )
			position = MGS.walkMeshCenter.gameObject.transform.position;
		else if (MGS.walkMesh != null )
			position = MGS.walkMesh.gameObject.GetComponent<Renderer> ().bounds.center;
		else
			position = navAgent.transform.position;

		Vector3 vektor = target - position;
		float strecke = Vector3.Distance( target, position );	

		// The number of attempts is floor(distance / 10), so a target closer than 10 units is
		// returned unchanged without any path query.
		strecke = (Mathf.FloorToInt( strecke / 10 ) );
		Vector3 tmpV = Vector3.zero;
		float distanz = 0;

		for (int i = 0; i < strecke; i++) 
		{
			// The first time CalculatePath reports a path, the current target is returned; the
			// corner distances summed before it are only printed.
			if (navAgent.CalculatePath (target, path)) {
				Vector3[] pathLong = new Vector3[path.corners.Length + 2];
				pathLong [0] = position;
				pathLong [pathLong.Length - 1] = target;
				for (int k = 0; k < path.corners.Length; k++)
					pathLong [k + 1] = path.corners [k];
				for (int k = 0; k < pathLong.Length-1; k++)
					distanz += Vector3.Distance (pathLong [k], pathLong [k + 1]);
				print ("dist = " + distanz);
				return target;
			} 
			else {
				// vektor keeps its first value, so each failed attempt shifts the target by the
				// same 10 units toward the reference point; with the reference at the origin and
				// the target at x = 35, failed attempts give 25, 15, then 5, and 5 is returned
				// untested.
				tmpV = Vector3.ClampMagnitude (vektor, 10);
				target = target - tmpV;
			}
		}
		return target;
	}

  
	//*****************************************************************
	//*****************************************************************

	public virtual void Main ()
	{
	}
}
