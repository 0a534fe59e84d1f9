/*
 * Moves a player character in response to clicks, as a per-frame state machine keyed by mode and
 * phase. Each entry method flattens its target points to y = 0, picks a mode, sets phase 1 and
 * starts a turn clip through SetTurnAni. Update then rotates the character toward the target,
 * enables the NavMeshAgent to walk there, and in several modes turns once more toward a second
 * point. Depending on the mode, a finished move hands control back to the Interpreter, either
 * through SetAction with a code or through ResetInterpreterWork, which also releases
 * MainGameScript.blockInput when startInterpreterWork was set. Phase 0 leaves Update idle until an
 * entry method runs again.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;
using UnityScript.Lang;

    [Serializable]
	public class PlayerMovementPeters : MonoBehaviour
	{
		/// <summary>
		/// Agent on the moved character; its transform is the one rotated, and its GameObject must
		/// carry an Animation with the Walk, Idle00 and turn clips and a SetCharacterAnimations
		/// component.
		/// </summary>
		public UnityEngine.AI.NavMeshAgent navAgent;
		/// <summary>
		/// Walk destination, stored with y = 0 by every entry method.
		/// </summary>
		public UnityEngine.Vector3 target;
		/// <summary>
		/// Point the character faces after arriving in modes 2, 3, 5 and 6, also flattened to y =
		/// 0.
		/// </summary>
		public UnityEngine.Vector3 target2;
		/// <summary>
		/// Selects the Update branch: 1 ActionBG, 2 ActionObj, 3 LookObj, 4 LookTurn, 5
		/// ActionObjWithoutAni, 6 GoAndTurn, 7 ActionObjWithoutWalk; 0 and other values do nothing.
		/// </summary>
		public int mode;
		/// <summary>
		/// Step within the mode: 1 turns toward target, 2 walks, 3 turns toward target2, higher
		/// values finish the action in the modes that handle them, and 0 is idle.
		/// </summary>
		public int phase;
		/// <summary>
		/// Horizontal direction the character rotates toward; SetTurnAni recomputes it from target,
		/// and phase 3 replaces it with the direction to target2.
		/// </summary>
		public UnityEngine.Vector3 dirVector;
		public UnityEngine.Vector3 dirVector2;
		public float dist3;
		public UnityEngine.GameObject go;
		/// <summary>
		/// Last measured distance to target, compared against endOfWalkDistance to end a walk.
		/// </summary>
		public float distance;
		/// <summary>
		/// Countdown in seconds in mode 2 from the start of the interaction clip until SetAction
		/// fires.
		/// </summary>
		public float timer1;
		/// <summary>
		/// Countdown in seconds in mode 2 from SetAction until the idle clip fades back in.
		/// </summary>
		public float timer2;
		/// <summary>
		/// Arrival radius; at 0.00001 a walk ends only when the agent reaches the target almost
		/// exactly, or in mode 1 when a stall counter trips.
		/// </summary>
		public float endOfWalkDistance;
		/// <summary>
		/// Counts mode 1 walk frames in which the character moved less than stopTreshold since the
		/// previous frame while more than startTreshold from startPosition.
		/// </summary>
		public int wayBlockedCounter;
		/// <summary>
		/// Counts mode 1 walk frames with movement under stopTreshold, wherever the character is.
		/// </summary>
		public int wayBlockedCounter2;
		public int wayBlockedTreshold;
		public int wayBlockedTreshold2;
		/// <summary>
		/// Agent position from the previous walk frame with y set to 0, used to measure per-frame
		/// movement.
		/// </summary>
		public UnityEngine.Vector3 lastPosition;
		/// <summary>
		/// Where the current mode 1 walk began, with y set to 0.
		/// </summary>
		public UnityEngine.Vector3 startPosition;
		/// <summary>
		/// Per-frame movement below this counts as a stalled frame.
		/// </summary>
		public float stopTreshold;
		/// <summary>
		/// The first stall counter only counts once the character is farther than this from
		/// startPosition.
		/// </summary>
		public float startTreshold;
		/// <summary>
		/// Row of Data.aObj read in mode 2 phase 4 to choose the interaction clip; stored even when
		/// dontMove blocks the move.
		/// </summary>
		public int interactObjectIndex;
		/// <summary>
		/// Set outside this class; when true, the end of a mode 1, 3 or 6 move calls
		/// ResetInterpreterWork, clears this flag and sets MGS.blockInput to false.
		/// </summary>
		public bool startInterpreterWork;
		/// <summary>
		/// While true, entry methods skip moving, and most of them call SetAction straight away
		/// instead.
		/// </summary>
		public bool dontMove;
		/// <summary>
		/// Found in Start on the PanelInventory object.
		/// </summary>
		public Interpreter interpreter;
		/// <summary>
		/// Found in Start on the Main object.
		/// </summary>
		public MainGameScript MGS;

		public PlayerMovementPeters()
		{
			endOfWalkDistance = 0.00001f;
			// Counters start at -1 and the end test uses ==, so with thresholds 2 and 5 the walk
			// ends on the third or the sixth counted stall frame.
			wayBlockedCounter = -1;
			wayBlockedCounter2 = -1;
			wayBlockedTreshold = 2;
			wayBlockedTreshold2 = 5;
			stopTreshold = 2f;
			startTreshold = 20f;
		}
	
		public virtual void Start()
		{
			// Clearing target and mode leaves Update idle until an entry method runs; Walk and
			// Idle00 loop so they last for the whole walk or rest.
			this.target = default(UnityEngine.Vector3);
			((UnityEngine.Behaviour)this.navAgent).enabled = false;
			((UnityEngine.Component)this.navAgent).GetComponent<UnityEngine.Animation>()["Walk"].wrapMode = UnityEngine.WrapMode.Loop;
			((UnityEngine.Component)this.navAgent).GetComponent<UnityEngine.Animation>()["Idle00"].wrapMode = UnityEngine.WrapMode.Loop;
			this.mode = 0;
			// Both objects must exist when Start runs, since the looked-up components are used
			// later without null checks.
			this.interpreter = ((Interpreter)UnityEngine.GameObject.Find("PanelInventory").GetComponent(typeof(Interpreter)));
			this.MGS = ((MainGameScript)UnityEngine.GameObject.Find("Main").GetComponent(typeof(MainGameScript)));
		}
	
		public virtual void Update()
		{
			// Mode 1 (ActionBG): turn in place at a Slerp rate of 5 × deltaTime per frame until
			// within 1 degree, then walk.
			if (this.mode == 1)
			{
				if (this.phase == 1)
				{
					// LookRotation needs a non-zero vector, so a zero direction skips the
					// rotation.
					if (this.dirVector != UnityEngine.Vector3.zero)
					{
						((UnityEngine.Component)this.navAgent).transform.rotation = UnityEngine.Quaternion.Slerp(((UnityEngine.Component)this.navAgent).transform.rotation, UnityEngine.Quaternion.LookRotation(this.dirVector), 5 * UnityEngine.Time.deltaTime);
					}
					// The angle is measured against this component's own forward vector, while the
					// rotation is applied to the agent's transform.
					if (!(UnityEngine.Vector3.Angle(this.dirVector, ((UnityEngine.Component)this).transform.forward) >= 1f))
					{
						((UnityEngine.Behaviour)this.navAgent).enabled = true;
						((UnityEngine.Component)this.navAgent).GetComponent<UnityEngine.Animation>().CrossFade("Walk",0.3f);
						((SetCharacterAnimations)((UnityEngine.Component)this.navAgent).GetComponent(typeof(SetCharacterAnimations))).SetPlayingAnimation("Walk");
						// Entering phase 2 records the start point and resets both stall counters
						// for the new walk.
						this.phase = 2;
						// Data.walk stays true for the length of a walk in modes 1, 2 and 5.
						Data.walk = true;
						this.startPosition = new UnityEngine.Vector3(((UnityEngine.Component)this.navAgent).transform.position.x, 0f, ((UnityEngine.Component)this.navAgent).transform.position.z);
						this.wayBlockedCounter = -1;
						this.wayBlockedCounter2 = -1;
					}
				}
				else if (this.phase == 2)
				{
					// The destination is set again on every walk frame.
					this.navAgent.SetDestination(this.target);
					this.distance = UnityEngine.Vector3.Distance(this.target, ((UnityEngine.Component)this.navAgent).transform.position);
					// Example: with stopTreshold 2 and startTreshold 20, a frame moving 0.5 units
					// while 25 units from the start raises wayBlockedCounter; the same frame 10
					// units from the start does not.
					if (UnityEngine.Vector3.Distance(new UnityEngine.Vector3(((UnityEngine.Component)this.navAgent).transform.position.x, 0f, ((UnityEngine.Component)this.navAgent).transform.position.z), this.lastPosition) < this.stopTreshold)
					{
						if (UnityEngine.Vector3.Distance(new UnityEngine.Vector3(((UnityEngine.Component)this.navAgent).transform.position.x, 0f, ((UnityEngine.Component)this.navAgent).transform.position.z), this.startPosition) > this.startTreshold)
						{
							this.wayBlockedCounter = this.wayBlockedCounter + 1;
						}
					}
					// Counters reset only when a walk starts or ends, so the counted stall frames
					// need not be consecutive.
					if (UnityEngine.Vector3.Distance(new UnityEngine.Vector3(((UnityEngine.Component)this.navAgent).transform.position.x, 0f, ((UnityEngine.Component)this.navAgent).transform.position.z), this.lastPosition) < this.stopTreshold)
					{
						this.wayBlockedCounter2 = this.wayBlockedCounter2 + 1;
					}
					// Ends the walk on arrival or when either counter equals its threshold.
					if (this.distance < this.endOfWalkDistance || this.wayBlockedCounter == this.wayBlockedTreshold || this.wayBlockedCounter2 == this.wayBlockedTreshold2)
					{
						this.wayBlockedCounter = -1;
						this.wayBlockedCounter2 = -1;
						((UnityEngine.Behaviour)this.navAgent).enabled = false;
						((UnityEngine.Component)this.navAgent).GetComponent<UnityEngine.Animation>().CrossFade("Idle00", 0.3f);
						// Phase 0 stops further work while mode stays 1 until the next entry
						// method.
						this.phase = 0;
						Data.walk = false;
						if (this.startInterpreterWork)
						{
							this.interpreter.ResetInterpreterWork();
							this.startInterpreterWork = false;
							MGS.blockInput = false;
						}
					}
					// Stored after the checks so the next frame compares against this frame's
					// position.
					this.lastPosition = new UnityEngine.Vector3(((UnityEngine.Component)this.navAgent).transform.position.x, 0f, ((UnityEngine.Component)this.navAgent).transform.position.z);
				}
			}
			else if (this.mode == 2)
			{
				// Mode 2 (ActionObj): turn toward target, walk, turn toward target2, play the
				// object's interaction clip and call SetAction partway through it.
				if (this.phase == 1)
				{
					this.distance = UnityEngine.Vector3.Distance(this.target, ((UnityEngine.Component)this.navAgent).transform.position);
					// Standing on the target already skips to phase 3, though the angle check
					// below can still switch to phase 2 in the same frame.
					if (this.distance < this.endOfWalkDistance)
					{
						this.phase = 3;
					}
					if (this.dirVector != UnityEngine.Vector3.zero)
					{
						((UnityEngine.Component)this.navAgent).transform.rotation = UnityEngine.Quaternion.Slerp(((UnityEngine.Component)this.navAgent).transform.rotation, UnityEngine.Quaternion.LookRotation(this.dirVector), 5 * UnityEngine.Time.deltaTime);
					}
					if (!(UnityEngine.Vector3.Angle(this.dirVector, ((UnityEngine.Component)this).transform.forward) >= 1f))
					{
						((UnityEngine.Behaviour)this.navAgent).enabled = true;
						((UnityEngine.Component)this.navAgent).GetComponent<UnityEngine.Animation>().CrossFade("Walk");
						((SetCharacterAnimations)((UnityEngine.Component)this.navAgent).GetComponent(typeof(SetCharacterAnimations))).SetPlayingAnimation("Walk");
						this.phase = 2;
						Data.walk = true;
					}
				}
				else if (this.phase == 2)
				{
					this.navAgent.SetDestination(this.target);
					// Distance is measured in the x–z plane only, unlike mode 1.
					this.distance = UnityEngine.Vector2.Distance(new UnityEngine.Vector2(this.target.x,this.target.z), new UnityEngine.Vector2(((UnityEngine.Component)this.navAgent).transform.position.x,((UnityEngine.Component)this.navAgent).transform.position.z));
					if (this.distance < this.endOfWalkDistance)
					{
						((UnityEngine.Behaviour)this.navAgent).enabled = false;
						// The character stands at target here, so the direction SetTurnAni works
						// from is near zero; phase 3 then replaces it with the direction to
						// target2.
						this.SetTurnAni();
						this.phase = 3;
						Data.walk = false;
					}
				}
				else if (this.phase == 3)
				{
					// Recomputed every frame so the turn follows the character's current position.
					this.dirVector = this.target2 - ((UnityEngine.Component)this.navAgent).transform.position;
					if (this.dirVector != UnityEngine.Vector3.zero)
					{
						((UnityEngine.Component)this.navAgent).transform.rotation = UnityEngine.Quaternion.Slerp(((UnityEngine.Component)this.navAgent).transform.rotation, UnityEngine.Quaternion.LookRotation(this.dirVector), 5 * UnityEngine.Time.deltaTime);
					}
					if (!(UnityEngine.Vector3.Angle(this.dirVector, ((UnityEngine.Component)this).transform.forward) >= 1f))
					{
						this.phase = 4;
					}
				}
				else if (this.phase == 4)
				{
					string text = null;
					UnityScript.Lang.Array array = null;
					// Column 7 of the object's row: all spaces are removed, then the text is split
					// at commas; the first field names the clip and the optional second gives a
					// percentage.
					array = ((UnityScript.Lang.Array)Data.aObj[this.interactObjectIndex,7].Split(new char[] {char.Parse(" ")  }));
					text = ((string)array.join(string.Empty));
					array = ((UnityScript.Lang.Array)text.Split(new char[] {char.Parse(",")  }));
					UnityScript.Lang.Array array2 = ((UnityScript.Lang.Array)((string)array[0]).Split(new char[] {char.Parse(" ")  }));
					array[0] = (array2.join(string.Empty));
					// An empty first field falls back to the Interact_m_01 clip.
					if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(array[0],string.Empty))
					{
						text = (string)("Interact_m_01");
					}
					else
					{
						// The element comes from an untyped array, so it is converted to string
						// when needed.
						object obj = array[0];
						bool flag = obj is string;
						if (!flag)
						{
							obj = Boo.Lang.Runtime.RuntimeServices.Coerce(obj, typeof(string));
						}
						text = (string)((string)obj);
					}
					// NoAni skips the clip and fires SetAction(13) at once.
					if (text != "NoAni")
					{
						((UnityEngine.Component)this.navAgent).GetComponent<UnityEngine.Animation>().CrossFade(text);
						((SetCharacterAnimations)((UnityEngine.Component)this.navAgent).GetComponent(typeof(SetCharacterAnimations))).SetPlayingAnimation(text);
						UnityEngine.AnimationClip animationClip = ((UnityEngine.Component)this.navAgent).GetComponent<UnityEngine.Animation>()[text].clip;
						// Example: a 2-second clip and the field X,30 give timer1 = 0.6 and timer2
						// = 1.4, so SetAction fires 30 percent into the clip.
						if (array.length>1 && !Boo.Lang.Runtime.RuntimeServices.EqualityOperator(array[1],string.Empty))
						{
							this.timer1 = animationClip.length * (UnityScript.Lang.UnityBuiltins.parseFloat((string)array[1]) / 100);
							this.timer2 = animationClip.length * ((100 - UnityScript.Lang.UnityBuiltins.parseFloat((string)array[1])) / 100);
						}
						else
						{
							// Without a percentage the clip is split half and half.
							this.timer1 = animationClip.length / 2;
							this.timer2 = animationClip.length / 2;
						}
						this.phase = 5;
					}
					else
					{
						this.phase = 0;
						this.SetAction(13);
					}
				}
				else if (this.phase == 5)
				{
					this.timer1 -= UnityEngine.Time.deltaTime;
					if (this.timer1 <= 0)
					{
						// SetAction fires while the clip keeps playing; phase 6 waits out the
						// rest.
						this.SetAction(13);
						this.phase = 6;
					}
				}
				else if (this.phase == 6)
				{
					this.timer2 -= UnityEngine.Time.deltaTime;
					if (this.timer2 <= 0)
					{
						((UnityEngine.Component)this.navAgent).GetComponent<UnityEngine.Animation>().CrossFade("Idle00");
						// Only ResetInterpreterWork runs here; startInterpreterWork and blockInput
						// are left as they are.
						this.interpreter.ResetInterpreterWork();
						this.phase = 0;
					}
				}
			}
			else if (this.mode == 3)
			{
				// Mode 3 (LookObj): the same turn, walk and turn sequence as mode 2 without
				// touching Data.walk, ending with SetAction(11) unless startInterpreterWork is
				// set.
				if (this.phase == 1)
				{
					this.distance = UnityEngine.Vector3.Distance(this.target, ((UnityEngine.Component)this.navAgent).transform.position);
					if (this.distance < this.endOfWalkDistance)
					{
						this.phase = 3;
					}
					if (this.dirVector != UnityEngine.Vector3.zero)
					{
						((UnityEngine.Component)this.navAgent).transform.rotation = UnityEngine.Quaternion.Slerp(((UnityEngine.Component)this.navAgent).transform.rotation, UnityEngine.Quaternion.LookRotation(this.dirVector), 5 * UnityEngine.Time.deltaTime);
					}
					if (!(UnityEngine.Vector3.Angle(this.dirVector, ((UnityEngine.Component)this).transform.forward) >= 1f))
					{
						((UnityEngine.Behaviour)this.navAgent).enabled = true;
						((UnityEngine.Component)this.navAgent).GetComponent<UnityEngine.Animation>().CrossFade("Walk");
						((SetCharacterAnimations)((UnityEngine.Component)this.navAgent).GetComponent(typeof(SetCharacterAnimations))).SetPlayingAnimation("Walk");
						this.phase = 2;
					}
				}
				else if (this.phase == 2)
				{
					this.navAgent.SetDestination(this.target);
					this.distance = UnityEngine.Vector2.Distance(new UnityEngine.Vector2(this.target.x,this.target.z), new UnityEngine.Vector2(((UnityEngine.Component)this.navAgent).transform.position.x,((UnityEngine.Component)this.navAgent).transform.position.z));
					if (this.distance < this.endOfWalkDistance)
					{
						((UnityEngine.Behaviour)this.navAgent).enabled = false;
						this.SetTurnAni();
						this.phase = 3;
					}
				}
				else if (this.phase == 3)
				{
					this.dirVector = this.target2 - ((UnityEngine.Component)this.navAgent).transform.position;
					// Here the angle test comes before the rotation, so once within 1 degree the
					// last small correction is skipped.
					if (UnityEngine.Vector3.Angle(this.dirVector, ((UnityEngine.Component)this).transform.forward) >= 1f)
					{
						if (this.dirVector != UnityEngine.Vector3.zero)
						{
							((UnityEngine.Component)this.navAgent).transform.rotation = UnityEngine.Quaternion.Slerp(((UnityEngine.Component)this.navAgent).transform.rotation, UnityEngine.Quaternion.LookRotation(this.dirVector), 5 * UnityEngine.Time.deltaTime);
						}
					}
					else
					{
						this.phase = 4;
					}
				}
				else if (this.phase == 4)
				{
					((UnityEngine.Component)this.navAgent).GetComponent<UnityEngine.Animation>().CrossFade("Idle00");
					// Either the pending interpreter work is released or SetAction(11) runs, never
					// both.
					if (this.startInterpreterWork)
					{
						this.startInterpreterWork = false;
						this.interpreter.ResetInterpreterWork();
						MGS.blockInput = false;
					}
					else
					{
						this.SetAction(11);
					}
					this.phase = 0;
				}
			}
			else if (this.mode == 4)
			{
				// Mode 4 (LookTurn): turn in place without walking, then SetAction(11).
				if (this.phase == 1)
				{
					((UnityEngine.Behaviour)this.navAgent).enabled = true;
					// The agent is enabled and stopped every frame so it stays put while the
					// transform rotates; it is left enabled afterwards.
					this.navAgent.Stop();
					if (!(UnityEngine.Vector3.Angle(this.dirVector, ((UnityEngine.Component)this).transform.forward) >= 1f))
					{
						((UnityEngine.Behaviour)this.navAgent).enabled = true;
						this.phase = 0;
						this.SetAction(11);
					}
					else
					{
						if (this.dirVector != UnityEngine.Vector3.zero)
						{
							((UnityEngine.Component)this.navAgent).transform.rotation = UnityEngine.Quaternion.Slerp(((UnityEngine.Component)this.navAgent).transform.rotation, UnityEngine.Quaternion.LookRotation(this.dirVector), 5 * UnityEngine.Time.deltaTime);
						}
					}
				}
			}
			else if (this.mode == 5)
			{
				// Mode 5 (ActionObjWithoutAni): walk and turn like mode 2, but with no interaction
				// clip; SetAction(13) fires as soon as the character faces target2.
				if (this.phase == 1)
				{
					this.distance = UnityEngine.Vector2.Distance(new UnityEngine.Vector2(this.target.x,this.target.z), new UnityEngine.Vector2(((UnityEngine.Component)this.navAgent).transform.position.x,((UnityEngine.Component)this.navAgent).transform.position.z));
					if (this.distance < this.endOfWalkDistance)
					{
						this.phase = 3;
					}
					if (this.dirVector != UnityEngine.Vector3.zero)
					{
						((UnityEngine.Component)this.navAgent).transform.rotation = UnityEngine.Quaternion.Slerp(((UnityEngine.Component)this.navAgent).transform.rotation, UnityEngine.Quaternion.LookRotation(this.dirVector), 5 * UnityEngine.Time.deltaTime);
					}
					if (!(UnityEngine.Vector3.Angle(this.dirVector, ((UnityEngine.Component)this).transform.forward) >= 1f))
					{
						((UnityEngine.Behaviour)this.navAgent).enabled = true;
						((UnityEngine.Component)this.navAgent).GetComponent<UnityEngine.Animation>().CrossFade("Walk");
						((SetCharacterAnimations)((UnityEngine.Component)this.navAgent).GetComponent(typeof(SetCharacterAnimations))).SetPlayingAnimation("Walk");
						this.phase = 2;
						Data.walk = true;
					}
				}
				else if (this.phase == 2)
				{
					this.navAgent.SetDestination(this.target);
					this.distance = UnityEngine.Vector2.Distance(new UnityEngine.Vector2(this.target.x,this.target.z), new UnityEngine.Vector2(((UnityEngine.Component)this.navAgent).transform.position.x,((UnityEngine.Component)this.navAgent).transform.position.z));
					if (this.distance < this.endOfWalkDistance)
					{
						((UnityEngine.Behaviour)this.navAgent).enabled = false;
						this.SetTurnAni();
						this.phase = 3;
						Data.walk = false;
					}
				}
				else if (this.phase == 3)
				{
					this.dirVector = this.target2 - ((UnityEngine.Component)this.navAgent).transform.position;
					if (this.dirVector != UnityEngine.Vector3.zero)
					{
						((UnityEngine.Component)this.navAgent).transform.rotation = UnityEngine.Quaternion.Slerp(((UnityEngine.Component)this.navAgent).transform.rotation, UnityEngine.Quaternion.LookRotation(this.dirVector), 5 * UnityEngine.Time.deltaTime);
					}
					if (!(UnityEngine.Vector3.Angle(this.dirVector, ((UnityEngine.Component)this).transform.forward) >= 1f))
					{
						this.SetAction(13);
						// No mode 5 branch handles phase 4, so Update does nothing more for this
						// move.
						this.phase = 4;
					}
				}
			}
			else if (this.mode == 6)
			{
				// Mode 6 (GoAndTurn): walk and turn with no SetAction at the end; only pending
				// interpreter work is released.
				if (this.phase == 1)
				{
					this.distance = UnityEngine.Vector2.Distance(new UnityEngine.Vector2(this.target.x,this.target.z), new UnityEngine.Vector2(((UnityEngine.Component)this.navAgent).transform.position.x,((UnityEngine.Component)this.navAgent).transform.position.z));
					if (this.distance < this.endOfWalkDistance)
					{
						this.phase = 3;
					}
					if (this.dirVector != UnityEngine.Vector3.zero)
					{
						((UnityEngine.Component)this.navAgent).transform.rotation = UnityEngine.Quaternion.Slerp(((UnityEngine.Component)this.navAgent).transform.rotation, UnityEngine.Quaternion.LookRotation(this.dirVector), 5 * UnityEngine.Time.deltaTime);
					}
					if (!(UnityEngine.Vector3.Angle(this.dirVector, ((UnityEngine.Component)this).transform.forward) >= 1f))
					{
						((UnityEngine.Behaviour)this.navAgent).enabled = true;
						((UnityEngine.Component)this.navAgent).GetComponent<UnityEngine.Animation>().CrossFade("Walk");
						((SetCharacterAnimations)((UnityEngine.Component)this.navAgent).GetComponent(typeof(SetCharacterAnimations))).SetPlayingAnimation("Walk");
						this.phase = 2;
					}
				}
				else if (this.phase == 2)
				{
					this.navAgent.SetDestination(this.target);
					// Walking here uses the three-dimensional distance, unlike modes 2, 3 and 5.
					this.distance = UnityEngine.Vector3.Distance(this.target, ((UnityEngine.Component)this.navAgent).transform.position);
					if (this.distance < this.endOfWalkDistance)
					{
						((UnityEngine.Behaviour)this.navAgent).enabled = false;
						this.SetTurnAni();
						this.phase = 3;
					}
				}
				else if (this.phase == 3)
				{
					this.dirVector = this.target2 - ((UnityEngine.Component)this.navAgent).transform.position;
					if (UnityEngine.Vector3.Angle(this.dirVector, ((UnityEngine.Component)this).transform.forward) >= 1f)
					{
						if (this.dirVector != UnityEngine.Vector3.zero)
						{
							((UnityEngine.Component)this.navAgent).transform.rotation = UnityEngine.Quaternion.Slerp(((UnityEngine.Component)this.navAgent).transform.rotation, UnityEngine.Quaternion.LookRotation(this.dirVector), 5 * UnityEngine.Time.deltaTime);
						}
					}
					else
					{
						this.phase = 4;
					}
				}
				else if (this.phase == 4)
				{
					//finish
					((UnityEngine.Component)this.navAgent).GetComponent<UnityEngine.Animation>().CrossFade("Idle00");
					if (this.startInterpreterWork)
					{
						this.startInterpreterWork = false;
						this.interpreter.ResetInterpreterWork();
						MGS.blockInput = false;
					}
					this.phase = 0;
				}
			}
			else if (this.mode == 7)
			{
				// Mode 7 (ActionObjWithoutWalk): like mode 4, but ends with SetAction(13).
				if (this.phase == 1)
				{
					((UnityEngine.Behaviour)this.navAgent).enabled = true;
					this.navAgent.Stop();
					if (!(UnityEngine.Vector3.Angle(this.dirVector, ((UnityEngine.Component)this).transform.forward) >= 1f))
					{
						((UnityEngine.Behaviour)this.navAgent).enabled = true;
						this.phase = 0;
						this.SetAction(13);
					}
					else
					{
						if (this.dirVector != UnityEngine.Vector3.zero)
						{
							((UnityEngine.Component)this.navAgent).transform.rotation = UnityEngine.Quaternion.Slerp(((UnityEngine.Component)this.navAgent).transform.rotation, UnityEngine.Quaternion.LookRotation(this.dirVector), 5 * UnityEngine.Time.deltaTime);
						}
					}
				}
			}
		}
	
		/// <summary>
		/// Walks to a clicked ground point: the agent is put at y = 0 and enabled so CalcPath and
		/// SetDestination can run, then disabled again until the phase 1 turn completes.
		/// </summary>
		public virtual void ActionBG(UnityEngine.Vector3 pTarget)
		{
			if (!(this.dontMove))
			{
				this.target = pTarget;
				this.target.y = 0f;
				((UnityEngine.Behaviour)this.navAgent).enabled = true;
				((UnityEngine.Component)this.navAgent).transform.position = new UnityEngine.Vector3(((UnityEngine.Component)this.navAgent).transform.position.x, ((int)0), ((UnityEngine.Component)this.navAgent).transform.position.z);
				// CalcPath returns the hero's own position when no step finds a path, and he then
				// stays.
				this.target = this.CalcPath(this.target);
				this.target.y = 0f;
	
				this.navAgent.SetDestination(this.target);
				((UnityEngine.Behaviour)this.navAgent).enabled = false;
				this.mode = 1;
				this.phase = 1;
				// SetTurnAni also sets dirVector, the direction phase 1 turns toward.
				this.SetTurnAni();
			}
		}
	
		/// <summary>
		/// Walks to pObj, turns to pClickObj and plays the interaction clip from the Data.aObj row
		/// given by index.
		/// </summary>
		public virtual void ActionObj(UnityEngine.GameObject pObj, UnityEngine.GameObject
		pClickObj, int index)
		{
			this.interactObjectIndex = index;
			if (!(this.dontMove))
			{
				this.target = pObj.gameObject.transform.position;
				this.target.y = 0f;
				this.target2 = pClickObj.gameObject.transform.position;
				this.target2.y = 0f;
				((UnityEngine.Behaviour)this.navAgent).enabled = true;
				((UnityEngine.Component)this.navAgent).transform.position = new UnityEngine.Vector3(((UnityEngine.Component)this.navAgent).transform.position.x, ((int)0), ((UnityEngine.Component)this.navAgent).transform.position.z);
				// Same value SetTurnAni recomputes; the y part is cleared again since the agent
				// was just flattened.
				this.dirVector = this.target - ((UnityEngine.Component)this.navAgent).transform.position;
				this.dirVector.y = 0f;
				((UnityEngine.Behaviour)this.navAgent).enabled = false;
				this.mode = 2;
				this.phase = 1;
				this.SetTurnAni();
			}
			else
			{
				// With dontMove the action fires at once, without walking or the clip.
				this.SetAction(13);
			}
		}
		
		/// <summary>
		/// Like ActionObj but ends with SetAction(13) instead of an interaction clip.
		/// </summary>
		public virtual void ActionObjWithoutAni(UnityEngine.GameObject pObj, UnityEngine.GameObject
		pClickObj)
		{
			if (!(this.dontMove))
			{
				this.target = pObj.gameObject.transform.position;
				this.target.y = 0f;
				this.target2 = pClickObj.gameObject.transform.position;
				this.target2.y = 0f;
				((UnityEngine.Behaviour)this.navAgent).enabled = true;
				((UnityEngine.Component)this.navAgent).transform.position = new UnityEngine.Vector3(((UnityEngine.Component)this.navAgent).transform.position.x, ((int)0), ((UnityEngine.Component)this.navAgent).transform.position.z);
				this.dirVector = this.target - ((UnityEngine.Component)this.navAgent).transform.position;
				this.dirVector.y = 0f;
				((UnityEngine.Behaviour)this.navAgent).enabled = false;
				this.mode = 5;
				this.phase = 1;
				this.SetTurnAni();
			}
			else
			{
				this.SetAction(13);
			}
		}
	
		/// <summary>
		/// Turns toward pObj without walking; the agent is not toggled here, and mode 7 enables it
		/// in Update.
		/// </summary>
		public virtual void ActionObjWithoutWalk(UnityEngine.GameObject pObj)
		{
			if (!(this.dontMove))
			{
				this.target = pObj.gameObject.transform.position;
				this.target.y = 0f;
				((UnityEngine.Component)this.navAgent).transform.position = new UnityEngine.Vector3(((UnityEngine.Component)this.navAgent).transform.position.x, ((int)0), ((UnityEngine.Component)this.navAgent).transform.position.z);
				this.dirVector = this.target - ((UnityEngine.Component)this.navAgent).transform.position;
				this.dirVector.y = 0f;
				this.mode = 7;
				this.phase = 1;
				this.SetTurnAni();
			}
			else
			{
				this.SetAction(13);
			}
		}
	
		/// <summary>
		/// Walks to pObj, turns to pClickObj, then either releases pending interpreter work or
		/// fires SetAction(11).
		/// </summary>
		public virtual void LookObj(UnityEngine.GameObject pObj, UnityEngine.GameObject
		pClickObj)
		{
			if (!(this.dontMove))
			{
				this.target = pObj.gameObject.transform.position;
				this.target.y = 0f;
				this.target2 = pClickObj.gameObject.transform.position;
				this.target2.y = 0f;
				((UnityEngine.Behaviour)this.navAgent).enabled = true;
				((UnityEngine.Component)this.navAgent).transform.position = new UnityEngine.Vector3(((UnityEngine.Component)this.navAgent).transform.position.x, ((int)0), ((UnityEngine.Component)this.navAgent).transform.position.z);
				this.dirVector = this.target - ((UnityEngine.Component)this.navAgent).transform.position;
				this.dirVector.y = 0f;
				((UnityEngine.Behaviour)this.navAgent).enabled = false;
				this.mode = 3;
				this.phase = 1;
				this.SetTurnAni();
			}
			else
			{
				this.SetAction(11);
			}
		}
	
		/// <summary>
		/// Walks and turns only; unlike the other entry methods with a dontMove branch, dontMove
		/// makes this do nothing.
		/// </summary>
		public virtual void GoAndTurn(UnityEngine.GameObject pObj, UnityEngine.GameObject
		pClickObj)
		{
			if (!(this.dontMove))
			{
				this.target = pObj.gameObject.transform.position;
				this.target.y = 0f;
				this.target2 = pClickObj.gameObject.transform.position;
				this.target2.y = 0f;
				((UnityEngine.Behaviour)this.navAgent).enabled = true;
				((UnityEngine.Component)this.navAgent).transform.position = new UnityEngine.Vector3(((UnityEngine.Component)this.navAgent).transform.position.x, ((int)0), ((UnityEngine.Component)this.navAgent).transform.position.z);
				this.dirVector = this.target - ((UnityEngine.Component)this.navAgent).transform.position;
				this.dirVector.y = 0f;
				((UnityEngine.Behaviour)this.navAgent).enabled = false;
				this.mode = 6;
				this.phase = 1;
				this.SetTurnAni();
			}
		}
	
		/// <summary>
		/// look only matters when dontMove blocks the turn; otherwise mode 4 ends with code 11
		/// regardless.
		/// </summary>
		public virtual void LookTurn(UnityEngine.GameObject pObj, bool look)
		{
			if (!(this.dontMove))
			{
				this.target = pObj.gameObject.transform.position;
				this.target.y = 0f;
				((UnityEngine.Component)this.navAgent).transform.position = new UnityEngine.Vector3(((UnityEngine.Component)this.navAgent).transform.position.x, ((int)0), ((UnityEngine.Component)this.navAgent).transform.position.z);
				this.dirVector = this.target - ((UnityEngine.Component)this.navAgent).transform.position;
				this.dirVector.y = 0f;
				this.mode = 4;
				this.phase = 1;
				this.SetTurnAni();
			}
			else
			{
				if (look)
				{
					this.SetAction(11);
				}
				else
				{
					this.SetAction(13);
				}
			}
		}
	
		/// <summary>
		/// Looks up the Interpreter by object name on every call rather than using the interpreter
		/// field, and passes Data.actionSave with the code.
		/// </summary>
		public virtual void SetAction(int para)
		{
			((Interpreter)UnityEngine.GameObject.Find("PanelInventory").GetComponent(typeof(Interpreter))).SetAction(Data.actionSave,para);
		}
	
		/// <summary>
		/// Picks a turn clip from the angle between dirVector and forward, in 45-degree bands below
		/// 135 degrees and two clips at 135 or more; the side comes from the sign of
		/// Dot(Cross(dirVector, forward), up). Example: a target 60 degrees away with a positive
		/// sign plays Turn_W.
		/// </summary>
		public virtual void SetTurnAni()
		{
			this.dirVector = this.target - ((UnityEngine.Component)this.navAgent).transform.position;
			this.dirVector.y = 0f;
			float angle = UnityEngine.Vector3.Angle(this.dirVector, ((UnityEngine.Component)this).transform.forward);
			UnityEngine.Vector3 rhs = UnityEngine.Vector3.Cross(this.dirVector, ((UnityEngine.Component)this).transform.forward);
			float num = UnityEngine.Vector3.Dot(rhs, ((UnityEngine.Component)this).transform.up);
			if (angle < 45f)
			{
				if (num > 0f)
				{
					((UnityEngine.Component)this.navAgent).GetComponent<UnityEngine.Animation>().CrossFade("Turn_NW");
				}
				else
				{
					((UnityEngine.Component)this.navAgent).GetComponent<UnityEngine.Animation>().CrossFade("Turn_NO");
				}
			}
			else if (angle < 90f)
			{
				if (num > 0f)
				{
					((UnityEngine.Component)this.navAgent).GetComponent<UnityEngine.Animation>().CrossFade("Turn_W");
				}
				else
				{
					((UnityEngine.Component)this.navAgent).GetComponent<UnityEngine.Animation>().CrossFade("Turn_O");
				}
			}
			else if (angle < 135f)
			{
				if (num > 0f)
				{
					((UnityEngine.Component)this.navAgent).GetComponent<UnityEngine.Animation>().CrossFade("Turn_SW");
				}
				else
				{
					((UnityEngine.Component)this.navAgent).GetComponent<UnityEngine.Animation>().CrossFade("Turn_SO");
				}
			}
			else if (num < 0f)
			{
				((UnityEngine.Component)this.navAgent).GetComponent<UnityEngine.Animation>().CrossFade("Turn_S1");
			}
			else
			{
				((UnityEngine.Component)this.navAgent).GetComponent<UnityEngine.Animation>().CrossFade("Turn_S2");
			}
		}
	
		/// <summary>
		/// Cancels any move; startInterpreterWork and Data.walk keep their values.
		/// </summary>
		public virtual void StopAction()
		{
			this.target = default(UnityEngine.Vector3);
			this.mode = 0;
			this.phase = 0;
			((UnityEngine.Behaviour)this.navAgent).enabled = false;
			((UnityEngine.Component)this.navAgent).GetComponent<UnityEngine.Animation>().CrossFade("Idle00",0.3f);
		}
	
		/// <summary>
		/// Tries the target, then moves it back towards the hero by 10 units per step; the number
		/// of tries is distance/10 rounded down, at least 1, e.g. 35 units gives 3 tries.
		/// </summary>
		public virtual UnityEngine.Vector3 CalcPath(UnityEngine.Vector3 target)
		{
			// Returned unchanged when no try finds a path.
			UnityEngine.Vector3 result = ((UnityEngine.Component)this.navAgent).transform.position;
	
			UnityEngine.AI.NavMeshPath navMeshPath = new UnityEngine.AI.NavMeshPath();
			// Fixed at the original offset, so every retry steps back by the same vector clamped
			// to 10 units.
			UnityEngine.Vector3 a = target - ((UnityEngine.Component)this.navAgent).transform.position;
			float num = UnityEngine.Vector3.Distance(target, ((UnityEngine.Component)this.navAgent).transform.position);
			num = UnityEngine.Mathf.Max(1, UnityEngine.Mathf.FloorToInt(num / 10f));
			float num2 = 0f;
			for (int i = 0; i < (int)num; i++)
			{
				if (this.navAgent.CalculatePath(target, navMeshPath))
				{
					// Builds the polyline start, corners, target and sums its segment lengths into
					// num2, which is only printed.
					UnityEngine.Vector3[] array = new UnityEngine.Vector3[((System.Array)navMeshPath.corners).Length + 2];
					array[0] = ((UnityEngine.Component)this.navAgent).transform.position;
					array[((System.Array)array).Length - 1] = target;
					for (int j = 0; j < ((System.Array)navMeshPath.corners).Length; j++)
					{
						array[j + 1] = navMeshPath.corners[j];
					}
					for (int j = 0; j < ((System.Array)array).Length - 1; j++)
					{
						num2 += UnityEngine.Vector3.Distance(array[j], array[j + 1]);
					}
					UnityEngine.MonoBehaviour.print(Boo.Lang.Runtime.RuntimeServices.op_Addition("dist = ", num2));
					result = target;
					return result;
				}
				// Within 10 units the clamp leaves the whole offset, but only one try is made at
				// that range.
				UnityEngine.Vector3 vector = UnityEngine.Vector3.ClampMagnitude(a, 10f);
				target -= vector;
			}
			return result;
		}

		public virtual void Main()
		{
		}
	}
