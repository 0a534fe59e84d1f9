using UnityEngine;

/// <summary>
/// Plays the game's full-screen videos through the platform's video player (on the object
/// "VideoManager"). videoState is Started while a video plays and Paused while PauseResumeVideo
/// holds it; it is NotReady before the first video and once one has run to its end (VideoConnect
/// then ends it for the game), and Closed once the game has ended it with EndVideo.
/// </summary>
[System.Serializable]
public class VideoManager_v2 : MonoBehaviour
{
	public enum VideoState { NotReady, Started, Paused, Closed }

	public VideoState videoState;
	public NativeVideoPlayer player;

	public virtual void Awake()
	{
		player = GetComponent<NativeVideoPlayer>();
		if (!player) player = gameObject.AddComponent<NativeVideoPlayer>();
	}

	public virtual void Update()
	{
		// the player lets go of a video that has run to its end
		if (videoState == VideoState.Started && !player.isPlaying) videoState = VideoState.NotReady;
	}

	public virtual void PlayVideo(string name)
	{
		player.Play(name);
		videoState = VideoState.Started;
	}

	public virtual void PauseResumeVideo()
	{
		if (videoState == VideoState.Started)
		{
			player.Pause();
			videoState = VideoState.Paused;
		}
		else if (videoState == VideoState.Paused)
		{
			player.Resume();
			videoState = VideoState.Started;
		}
	}

	public virtual void EndVideo()
	{
		player.Stop();
		videoState = VideoState.Closed;
	}
}
