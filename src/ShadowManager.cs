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

	public virtual void SetToRealTimeShadow()
	{
	}

	public virtual void SetToBlobShadow()
	{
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
