// Stand-in for the platform's native full-screen video player. Nothing is decoded or shown: a video
// is the asset Resources "Videos/<name>", a TextAsset whose text is its length in seconds. The
// player keeps the open video, its time and its play state; the engine moves the time on each frame
// while it plays, and it stops at the end. A video it cannot find is logged and lasts no time.
using System.Globalization;
using UnityEngine;

public class NativeVideoPlayer : Behaviour, IEngineUpdate
{
	public string video;
	public float length;
	public float time;
	bool playing;

	public bool isPlaying { get { return playing; } }

	public void Play(string name)
	{
		TextAsset file = Resources.Load("Videos/" + name) as TextAsset;
		if (file == null) Debug.Log("video not found: Videos/" + name);
		video = name;
		length = file == null ? 0 : float.Parse(file.text.Trim(), CultureInfo.InvariantCulture);
		time = 0;
		playing = true;
	}
	public void Pause() { playing = false; }
	public void Resume() { playing = video != null && time < length; }
	public void Stop() { playing = false; video = null; time = 0; }

	void IEngineUpdate.EngineUpdate(float deltaTime)
	{
		if (!playing) return;
		time += deltaTime;
		if (time >= length) playing = false;
	}
}
