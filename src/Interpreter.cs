using UnityEngine;
using System;
using System.Collections;
using UnityScript.Lang;

/// <summary>Runs the screenplay: the orders in the look and use cells of Data.aObj.</summary>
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

	public virtual void SetAction(int row, int column) { }
	public virtual void LoadScene(string para) { LoadScene(para, false); }
	public virtual void LoadScene(string para, bool fromSave)
	{
		((Loading)GameObject.Find("Loading").GetComponent(typeof(Loading))).SetLoadTimer(para);
	}
	public virtual void Set(string para) { }
	public virtual void GoTo(string para) { }
	public virtual void StopAtmo(string para) { }
	public virtual void StopMusic() { }
	public virtual void PlaySound(AudioClip clip) { PlaySound(clip, 1f); }
	public virtual void PlaySound(AudioClip clip, float volume) { }
	public virtual void Pause(bool pause) { }
	public virtual void AfterAutoSave() { }
	public virtual void ReportInput() { }
	public virtual void TimerAction2() { }
	public virtual void CancelCharacterAction() { }
	public virtual void ResetInterpreterWork() { }
	public virtual void loadSoundOptions() { }
	public virtual void setCutscene(bool on) { cutscene = on; }
}
