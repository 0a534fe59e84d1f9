// Stand-in for the game engine's legacy animation and its audio (Animation, AnimationState,
// AnimationClip, AudioSource, AudioClip). No pose is computed and no sound is played: clips have a
// name and a length, states run their time each frame and stop at the end unless they loop, and an
// audio source keeps its play state and volume.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum WrapMode { Default = 0, Once = 1, Loop = 2, PingPong = 4, ClampForever = 8 }
	public enum AnimationBlendMode { Blend, Additive }

	/// <summary>Components the engine itself moves on once per frame, after the scripts' Update.</summary>
	internal interface IEngineUpdate { void EngineUpdate(float deltaTime); }

	public class AnimationClip : Object
	{
		public float length = 1f;
		public WrapMode wrapMode;
		public AnimationClip() { }
		/// <summary>Host side: a clip of the given name and length in seconds.</summary>
		public AnimationClip(string name, float length) { this.name = name; this.length = length; }
	}

	public class AnimationState
	{
		public string name;
		public AnimationClip clip;
		public float time;
		public float speed = 1f;
		public float weight;
		public int layer;
		public bool enabled;
		public WrapMode wrapMode;
		public AnimationBlendMode blendMode;
		public float length { get { return clip.length; } }
		public void AddMixingTransform(Transform mix) { }
		public void AddMixingTransform(Transform mix, bool recursive) { }
	}

	public class Animation : Behaviour, IEnumerable, IEngineUpdate
	{
		List<AnimationState> states = new List<AnimationState>();
		public AnimationClip clip;
		public bool playAutomatically = true;
		public WrapMode wrapMode;

		public AnimationState this[string name] { get { return states.FirstOrDefault(s => s.name == name); } }
		public IEnumerator GetEnumerator() { return states.ToList().GetEnumerator(); }

		public AnimationClip GetClip(string name) { return this[name]?.clip; }
		public void AddClip(AnimationClip c, string name)
		{
			var old = this[name];
			if (old != null) states.Remove(old);
			states.Add(new AnimationState { name = name, clip = c });
			if (clip == null) clip = c;
		}

		public bool isPlaying { get { return states.Any(s => s.enabled); } }
		public bool IsPlaying(string name) { var s = this[name]; return s != null && s.enabled; }

		public bool Play() { return clip != null && Play(clip.name); }
		public bool Play(string name)
		{
			var s = this[name];
			if (s == null) { Debug.Log("The animation state " + name + " could not be played because it couldn't be found!"); return false; }
			foreach (var other in states) if (other != s && other.layer == s.layer) { other.enabled = false; other.weight = 0; }
			s.enabled = true; s.time = 0; s.weight = 1;
			return true;
		}
		public void CrossFade(string name) { CrossFade(name, 0.3f); }
		public void CrossFade(string name, float fadeLength)
		{
			var s = this[name];
			if (s == null) { Debug.Log("The animation state " + name + " could not be played because it couldn't be found!"); return; }
			float time = s.time;
			bool running = s.enabled;
			Play(name);
			if (running) s.time = time;
		}
		public void Stop() { foreach (var s in states) { s.enabled = false; s.time = 0; } }

		WrapMode Mode(AnimationState s)
		{
			if (s.wrapMode != WrapMode.Default) return s.wrapMode;
			if (wrapMode != WrapMode.Default) return wrapMode;
			return s.clip != null && s.clip.wrapMode != WrapMode.Default ? s.clip.wrapMode : WrapMode.Once;
		}

		void IEngineUpdate.EngineUpdate(float deltaTime)
		{
			if (!enabled) return;
			foreach (var s in states.Where(s => s.enabled))
			{
				s.time += deltaTime * s.speed;
				WrapMode m = Mode(s);
				if (s.time >= s.length && (m == WrapMode.Once || m == WrapMode.Default)) { s.enabled = false; s.time = 0; }
			}
		}

		internal override Component CloneComponent()
		{
			var a = (Animation)base.CloneComponent();
			a.states = states.Select(s => new AnimationState { name = s.name, clip = s.clip, layer = s.layer, wrapMode = s.wrapMode, blendMode = s.blendMode, speed = s.speed }).ToList();
			return a;
		}
	}

	public class AudioClip : Object
	{
		public float length = 1f;
		public AudioClip() { }
		/// <summary>Host side: a clip of the given name and length in seconds.</summary>
		public AudioClip(string name, float length) { this.name = name; this.length = length; }
	}

	/// <summary>An audio source without a sound device: it keeps its clip, volume and play state.</summary>
	public class AudioSource : Behaviour, IEngineUpdate
	{
		public AudioClip clip;
		public float volume = 1f;
		public bool loop;
		public bool playOnAwake = true;
		public float time;
		bool playing;
		/// <summary>Host side: the clips started with PlayOneShot, newest last.</summary>
		public readonly List<AudioClip> oneShots = new List<AudioClip>();

		public bool isPlaying { get { return playing; } }
		public void Play() { if (clip != null) { playing = true; time = 0; } }
		public void Stop() { playing = false; time = 0; }
		public void Pause() { playing = false; }
		public void UnPause() { if (clip != null) playing = true; }
		public void PlayOneShot(AudioClip c) { PlayOneShot(c, 1f); }
		public void PlayOneShot(AudioClip c, float volumeScale) { if (c != null) oneShots.Add(c); }

		void IEngineUpdate.EngineUpdate(float deltaTime)
		{
			if (!playing || clip == null) return;
			time += deltaTime;
			if (time >= clip.length) { if (loop) time -= clip.length; else Stop(); }
		}
	}

}
