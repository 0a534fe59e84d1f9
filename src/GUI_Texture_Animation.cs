/*
 * Cycles a GUITexture through one strip of frames in textures, with the strip chosen by
 * statePointer, after scaling its pixel inset by Data.scaleFactor.
 */
using UnityEngine;

[System.Serializable]
public class GUI_Texture_Animation : MonoBehaviour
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
		if(animationLength == 0)
			animationLength = textures.Length / 3;
		
		// Abhängig von der Skalierung des Elternteils GUI_Layer_Anim,
		// wird hier die Textur auch skaliert, und korrigiert so, die
		// durch die Skalierung entstehende Positionsverschiebung.
		Rect inset = (this as Component).GetComponent<GUITexture>().pixelInset;
		inset.x = inset.x * Data.scaleFactor;
		inset.y = inset.y * Data.scaleFactor;
		inset.height = inset.height * Data.scaleFactor;
		inset.width = inset.width * Data.scaleFactor;
		(this as Component).GetComponent<GUITexture>().pixelInset = inset;
	}
	
	public void Update ()
	{
		if (playing)
		{	
			// i advances speed frames per second; statePointer is 1-based, so strip 2, frame 1 of
			// a 4-frame strip reads texture index 5.
			i = i + (Time.deltaTime * speed);
            j = (int)i;
			if(j >= animationLength)
			{
				i = 0;
				j = 0;
			}
			(this as Component).GetComponent<GUITexture>().texture = (Texture)textures[j + (statePointer - 1) * animationLength];
		}
	}

	public void  setTouchFeedback (int state)
	{
		// Switches the strip at once while keeping the current frame j.
		statePointer = state;
		
		playing = true;
		(this as Component).GetComponent<GUITexture>().texture = (Texture)textures[j + (statePointer - 1) * animationLength];
	}
}
