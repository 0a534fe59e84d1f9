/*
 * Watches manager.videoState; once Started has been seen, a NotReady state clears the panel text,
 * stops the video and resets interpreter work through Data.MGS.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;
using UnityScript.Lang;
[Serializable]
public class VideoConnect : MonoBehaviour
{
    public VideoManager_v2 manager;
    public bool started;
    public VideoConnect() { }

    // Use this for initialization
    public virtual void Start()
    {
    }

    // Update is called once per frame
    public virtual void Update()
    {
        if (manager.videoState == VideoManager_v2.VideoState.Started && !started)
        {
            started = true;
        }

        // started is never cleared, so this repeats every frame while the state stays NotReady.
        if (manager.videoState == VideoManager_v2.VideoState.NotReady && started)
        {
            Data.MGS.ResetPanelText();
            Data.MGS.StopVideo();
            Data.MGS.interpreter.ResetInterpreterWork();
        }
    }

    public virtual void Main()
    {
    }
}
