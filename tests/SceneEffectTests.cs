/*
 * Builds a scene holding a four-frame, one-row texture page animation, ticks the loop until the
 * animation's end sets the interpreter flag, then restarts it looping backward.
 */
using UnityEngine;
using Xunit;

public class SceneEffectTests
{
	[Fact]
	public void TexturePageAnimationStepsItsFramesAndHandsBackTheScreenplayAtItsEnd()
	{
		PlayerLoop.Reset();
		TexturePageAnimation ani = null;
		PlayerLoop.RegisterScene("Room", () =>
		{
			var go = new GameObject("Ani");
			go.AddComponent<MeshRenderer>();
			ani = go.AddComponent<TexturePageAnimation>();
			ani.frameCount = 4; ani.framesInX = 4; ani.framesInY = 1;
			ani.loop = false; ani.startInterpreterOnEnd = true;
		});
		PlayerLoop.LoadScene("Room");
		// Cleared after loading so that only the animation's end can set it again.
		Data.interpreterWork = false;
		Material material = ani.GetComponent<MeshRenderer>().material;
		Assert.Equal(0f, material.GetTextureOffset("_MainTex").x);

		for (int i = 0; i < 20 && !Data.interpreterWork; i++) PlayerLoop.Tick();

		// the last frame is shown
		Assert.True(Data.interpreterWork);
		Assert.Equal(3, ani.activeFrame);
		// Frame 3 of four columns gives an offset of 3 / 4 = 0.75.
		Assert.Equal(0.75f, material.GetTextureOffset("_MainTex").x, 3);

		// looping backward: from the first frame on to the last again
		ani.loop = true;
		ani.StartAni(-1);
		var frames = new System.Collections.Generic.List<int> { ani.activeFrame };
		for (int i = 0; i < 10; i++) { PlayerLoop.Tick(); if (ani.activeFrame != frames[frames.Count - 1]) frames.Add(ani.activeFrame); }
		// Looping backward wraps from frame 0 to frame 3.
		Assert.Equal(new[] { 3, 2, 1, 0, 3, 2 }, frames);
	}
}
