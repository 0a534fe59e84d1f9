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
		Data.interpreterWork = false;
		Material material = ani.GetComponent<MeshRenderer>().material;
		Assert.Equal(0f, material.GetTextureOffset("_MainTex").x);

		for (int i = 0; i < 20 && !Data.interpreterWork; i++) PlayerLoop.Tick();

		Assert.True(Data.interpreterWork);
		Assert.Equal(2, ani.activeFrame);
		Assert.Equal(0.5f, material.GetTextureOffset("_MainTex").x, 3);
	}
}
