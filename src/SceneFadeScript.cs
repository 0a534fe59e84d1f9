/*
 * Drives the Animation on this object: fade plays its default clip, show plays SceneFadeOut and
 * hide plays SceneFadeIn.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class SceneFadeScript : MonoBehaviour
{
	public MainGameScript MGS;

	public virtual void Start()
	{
		this.MGS = (MainGameScript)UnityEngine.GameObject.Find("Main").GetComponent(typeof(MainGameScript));
	}

	public virtual void Update()
	{
	}

	public virtual void fade()
	{
		Animation component = (Animation)this.gameObject.GetComponent(typeof(Animation));
		component.Play();
	}

	public virtual void show()
	{
		Animation component = (Animation)this.gameObject.GetComponent(typeof(Animation));
		// While a clip is running, CrossFade blends into the new one instead of cutting to it.
		if (component.isPlaying)
		{
			component.CrossFade("SceneFadeOut");
		}
		else
		{
			component.Play("SceneFadeOut");
		}
	}

	public virtual void hide()
	{
		Animation component = (Animation)this.gameObject.GetComponent(typeof(Animation));
		if (component.isPlaying)
		{
			component.CrossFade("SceneFadeIn");
		}
		else
		{
			component.Play("SceneFadeIn");
		}
	}

	public virtual void Main()
	{
	}
}
