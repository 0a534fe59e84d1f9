/*
 * Registers itself in Data and indexes the Inspector's sound sets by name, then hands out walk,
 * run or stop clips for a set name and a type index.
 */
using System;
using Boo.Lang;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class WalkSoundManager : MonoBehaviour
{
	public SoundSet[] _soundSets;

	[HideInInspector]
	public Hash soundSets = new Hash();

	public virtual void Start()
	{
		Data.walkSoundManager = this;
		for (int num = 0; num < this._soundSets.Length; num++)
		{
			// Filled in Start, so the getters only work after this has run.
			this.soundSets.Add(this._soundSets[num].name, this._soundSets[num]);
		}
	}

	public virtual AudioClip GetWalkSound(string setName, int type)
	{
		// type must lie within the chosen set's clip array.
		SoundSet obj = (SoundSet)this.soundSets[setName];
		return obj.walkSounds[type];
	}

	public virtual AudioClip GetRunSound(string setName, int type)
	{
		SoundSet obj = (SoundSet)this.soundSets[setName];
		return obj.runSounds[type];
	}

	public virtual AudioClip GetStopSound(string setName, int type)
	{
		SoundSet obj = (SoundSet)this.soundSets[setName];
		return obj.stopSounds[type];
	}

	public virtual void Main()
	{
	}
}
