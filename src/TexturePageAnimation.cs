/*
 * Animates a sprite sheet on a MeshRenderer by moving the main texture offset from cell to cell.
 * Awake works out the cell size and start state, Update steps activeFrame by dir whenever the
 * integer timer runs out, and SetFrame turns a frame number into a cell offset. A timer of -1
 * means stopped; StartAni and StopAni start and stop playback, and a non-looping run can call
 * Data.SetInterpreterWork(true) once when it reaches its end.
 */
using UnityEngine;

[System.Serializable]
public class TexturePageAnimation : MonoBehaviour
{
    public RaycastHit hit = new RaycastHit();
    public Ray ray = new Ray();
    public int activeFrame;
    public int frameCount;
    public int framesInX;
    public int framesInY;
    public int endFrame;
    public int framePosX;
    public int framePosY;
    public float OffsetStepX;
    public float OffsetStepY;
    public float DefaultOffsetX;
    public float DefaultOffsetY;
    private MeshRenderer thisRenderer;

    public bool startAnimation = true;
    public bool nextFrame ;
    public int timer;



    // Use this for initialization
    public void Awake()
    {
        thisRenderer = ((gameObject.GetComponent("MeshRenderer")) as MeshRenderer);
        activeFrame = 0;
        //frame offset per sprite in x and y
        OffsetStepX = 1f / framesInX;
        OffsetStepY = 1f / framesInY;

        // -1 keeps Update idle until StartAni is called, unless startAnimation is set.
        timer = -1;

        if (startAnimation)
        {
            if (backwards)
                endFrame = 0;
            else
                endFrame = frameCount - 1;
            timer = duration;
        }
        else
        {
            endFrame = frameCount - 1;
        }
        //Setting the UVs to the starting position:
        SetFrame(activeFrame);
    }
    public int duration = 1;
    public bool YDirection = false;
    public bool backwards = false;


    //This is where the magic/ animation happens. We iterate over frames.

    public void Update()
    {


        if (timer > 0)
        {
            // The cast truncates, so with a frame time under one second each positive timer falls
            // by one per Update; duration 1 thus advances a frame every second Update.
            timer = (int)(timer - Time.deltaTime);
        }
        else
        {
            if (timer > -1)
            {
                timer = duration;
                activeFrame += dir;

                //start again at first frame
                if (dir == 1)
                {
                    // Forward playback stops at endFrame.
                    if (activeFrame > endFrame)
                    {
                        if (loop)
                            activeFrame = 0;
                        else
                        {
                            activeFrame = endFrame;
                            timer = -1;
                            // startInterpreterOnEnd is cleared so the call happens only once per
                            // setting.
                            if (startInterpreterOnEnd)
                            {
                                Data.SetInterpreterWork(true);
                                startInterpreterOnEnd = false;
                            }
                        }
                    }
                    
                }
                else
                {
                    if (activeFrame < (0))
                    {
                        // Backward playback wraps to the last frame or stops on the first.
                        if (loop)
                            activeFrame = frameCount - 1;
                        else
                        {
                            activeFrame = 0;
                            timer = -1;
                            if (startInterpreterOnEnd)
                            {
                                Data.SetInterpreterWork(true);
                                startInterpreterOnEnd = false;
                            }
                        }
                    }
                }
                SetFrame(activeFrame);
            }
        }
    }
    public bool loop = true;
    public bool startInterpreterOnEnd;

    public void StartAni(int pDir)
    {
        dir = pDir;
        timer = duration;
    }


    public void StopAni()
    {
        timer = -1;
    }

    private int start = 0;
    public int dir = 1;

    //sets the UVs for the next Sprite
    public void SetFrame(int frame)
    {
        if (YDirection)
        {
            // Frames fill columns first here, e.g. framesInY 4 puts frame 6 in column 1, row 2.
            framePosX = (int)(Mathf.Floor(frame / (framesInY)));
            framePosY = frame % framesInY;
        }
        else
        {
            // Frames fill rows first, e.g. framesInX 4 puts frame 6 in column 2, row 1.
            framePosX = frame % framesInX;
            framePosY = (int)(Mathf.Floor(frame / framesInX));
        }


        // Rows count down from the top: the y offset subtracts one more row than framePosY, so
        // with framesInY 4 row 1 lands at -0.5 plus DefaultOffsetY.
        thisRenderer.material.SetTextureOffset("_MainTex",
            new Vector2(OffsetStepX * framePosX + DefaultOffsetX, -OffsetStepY * (framePosY + 1) + DefaultOffsetY));
    }

    public void SetToLastFrame()
    {
        SetFrame(frameCount - 1);
    }

    public void SetToFirstFrame()
    {
        SetFrame(0);
    }

}
