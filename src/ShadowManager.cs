using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class ShadowManager : MonoBehaviour
{
	public Material shadowMaterial;

	public Shader matteShadowShader;

	public Shader transparentShader;

	public virtual void Start()
	{
		// Registers itself globally so Data.shadowManager.Check can switch the shadow mode.
		Data.shadowManager = this;
	}

	/// <summary>Real-time shadows as far as the scene wants them, drawn on the matte floor material.</summary>
	public virtual void SetToRealTimeShadow()
	{
		QualitySettings.shadowDistance = Data.MGS.shadowDistance;
		shadowMaterial.shader = matteShadowShader;
	}

	/// <summary>No real-time shadows; the floor material turns transparent and only blob shadows show.</summary>
	public virtual void SetToBlobShadow()
	{
		QualitySettings.shadowDistance = 0;
		shadowMaterial.shader = transparentShader;
	}

	/// <summary>
	/// Data.shadow chooses real-time shadows when true and blob shadows otherwise.
	/// </summary>
	public virtual void Check()
	{
		if (Data.shadow)
		{
			this.SetToRealTimeShadow();
		}
		else
		{
			this.SetToBlobShadow();
		}
	}

	public virtual void Main()
	{
	}
}
