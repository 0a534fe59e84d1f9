/*
 * Plays looping footsteps on an AudioSource it adds to its own object. SetToAction starts the walk
 * or run loop when the action changes, and Stop ends the loop with a one-shot stop clip. Clips
 * come from Data.walkSoundManager, chosen by this player's set name and the walk sound type in
 * MGS.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class WalkSoundPlayer : MonoBehaviour
{
	public WalkSoundAction activeAction;

	public string walkSoundSet;

	public int walkSoundType;

	public bool isActive;

	public float volume;

	/// <summary>
	/// While true, Update writes the raw volume every frame and replaces the scaled value set in
	/// SetToAction and Stop.
	/// </summary>
	public bool updateVolume;

	public MainGameScript MGS;

	public WalkSoundPlayer()
	{
		this.walkSoundSet = "Human";
		this.isActive = true;
		this.volume = 0.3f;
	}

	public virtual void Awake()
	{
		this.MGS = (MainGameScript)UnityEngine.GameObject.Find("Main").GetComponent(typeof(MainGameScript));
		// Every later GetComponent call relies on this AudioSource, so Awake must run first.
		this.gameObject.AddComponent(typeof(AudioSource));
		((AudioSource)this.GetComponent(typeof(AudioSource))).loop = true;
		((AudioSource)this.GetComponent(typeof(AudioSource))).volume = this.volume;
	}

	public virtual void Update()
	{
		if (this.updateVolume)
		{
			((AudioSource)this.GetComponent(typeof(AudioSource))).volume = this.volume;
		}
	}

	public virtual void SetToAction(WalkSoundAction action)
	{
		// Repeating the current action does nothing, so the loop is not restarted every frame;
		// with isActive off nothing changes.
		if (this.isActive && action != this.activeAction)
		{
			this.activeAction = action;
			// Only Walk and Run choose a clip, and any other action replays the previous clip. The
			// volume is then scaled by the scene factor and by soundStrength over 15: with volume
			// 0.3, walkSoundVolume 1 and soundStrength 5 it comes to 0.1.
			switch (action)
			{
				case WalkSoundAction.Walk:
				{
					((AudioSource)this.GetComponent(typeof(AudioSource))).clip = Data.walkSoundManager.GetWalkSound(this.walkSoundSet, (int)this.MGS.walkSoundType);
					break;
				}
				case WalkSoundAction.Run:
				{
					((AudioSource)this.GetComponent(typeof(AudioSource))).clip = Data.walkSoundManager.GetRunSound(this.walkSoundSet, (int)this.MGS.walkSoundType);
					break;
				}
			}
			((AudioSource)this.GetComponent(typeof(AudioSource))).volume = this.volume * this.MGS.walkSoundVolume * Data.soundStrength / 15f;
			((AudioSource)this.GetComponent(typeof(AudioSource))).loop = true;
			((AudioSource)this.GetComponent(typeof(AudioSource))).Play();
		}
	}

	public virtual void Stop()
	{
		// After a walk or run, the loop stops and the stop clip plays once; otherwise playback
		// just stops.
		if (this.activeAction != WalkSoundAction.Stop)
		{
			((AudioSource)this.GetComponent(typeof(AudioSource))).Stop();
			((AudioSource)this.GetComponent(typeof(AudioSource))).loop = false;
			((AudioSource)this.GetComponent(typeof(AudioSource))).volume = this.volume * this.MGS.walkSoundVolume * Data.soundStrength / 15f;
			((AudioSource)this.GetComponent(typeof(AudioSource))).PlayOneShot(Data.walkSoundManager.GetStopSound(this.walkSoundSet, (int)this.MGS.walkSoundType), 1f);
		}
		else
		{
			((AudioSource)this.GetComponent(typeof(AudioSource))).Stop();
		}
		// Set in both cases, and isActive is not checked here, so the next Walk or Run always
		// starts again.
		this.activeAction = WalkSoundAction.Stop;
	}

	public virtual void Main()
	{
	}
}
