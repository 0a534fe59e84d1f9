using UnityEngine;

[System.Serializable]
public class VideoManager_v2 : MonoBehaviour
{
	public enum VideoState { NotReady, Started }

	public VideoState videoState;

	public virtual void PauseResumeVideo() { }
	public virtual void EndVideo() { }
}
