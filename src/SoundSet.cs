/*
 * A named group of walk, run and stop clips, stored by name and picked by index.
 */
using System;
using UnityEngine;

[Serializable]
public class SoundSet
{
	public string name;

	public AudioClip[] walkSounds;

	public AudioClip[] runSounds;

	public AudioClip[] stopSounds;
}
