/*
 * Cycles a renderer's main texture through one strip of frames in textures, the strip chosen by
 * the 1-based statePointer; setTouchFeedback switches the strip at once and keeps the current
 * frame.
 */
using UnityEngine;

[System.Serializable]
public class Plane_Texture_Animation : MonoBehaviour
{
    public Texture2D[] textures;
    public bool playing = true;
    public int animationLength;
    public int statePointer = 1;
    public int speed = 2;

    public float i = 0;
    public int j = 0;

    public void Start ()
    {
        // Without a set length, textures counts as three equal strips.
        if (animationLength == 0)
            animationLength = textures.Length / 3;
    }

	public void Update ()
	{
		if (playing)
		{	
			i = i + (Time.deltaTime * speed);
            j = (int)i;
			if(j >= animationLength)
			{
				i = 0;
				j = 0;
			}
			(this as Component).GetComponent<Renderer>().material.mainTexture = (Texture)textures[j + (statePointer - 1) * animationLength];
		}
	}

	public void  setTouchFeedback (int state)
	
	{
		statePointer = state;
		
		playing = true;
		(this as Component).gameObject.GetComponent<Renderer>().material.mainTexture = (Texture)textures[j + (statePointer - 1) * animationLength];
	}

}
