using UnityEngine;
using System.Collections;

[System.Serializable]
public class SetCharacterAnimations : MonoBehaviour
{
	public string aniDirectory;
	public string[] additiveAnimationNames;
	public string[] sameLayerAnimationNames;
	public string speakingAnimation;
	public string speakEndAnimation;
	public Transform[] speakingBones;
	public string idleAnimation;
	public string[] loopingAnimations;
	public string playingAnimation = string.Empty;

	public bool stopped;
	public bool @extern;
	public string text;

	public GameObject debugText;

    public Vector3 nextRotation = new Vector3(-101010, 0, 0);

    public int loupeYOffset = 100;

	public void Awake ()
	{
	    /*-----------
		 Make sure there is always a collider on a character so the engine
		 can treat it like any other game character
		------------*/
		if((this as Component).gameObject.GetComponent<Collider>() == null)
		{
			(this as Component).gameObject.AddComponent (typeof(BoxCollider));
			(this as Component).gameObject.GetComponent<Collider>().enabled = false;		
		}
		
		/*-----------
		 Make sure there is always a renderer on a character so the engine
		 can treat it like any other game character
		------------*/
	    
		if((this as Component).gameObject.GetComponent<Renderer>() == null)
		{	
			(this as Component).gameObject.AddComponent (typeof(MeshRenderer));
		}
		
		/*---------
		 Set the animation layers based on the settings made in the inspector 
		----------*/
		bool additive = false;
		int layerCount = 1;
		int sameLayerCount = 0;
		string tempString = string.Empty;
	    // Additive clips each get their own layer from 1 upward in order found; all others share
	    // layer 0.
	    foreach(AnimationState state in (this as Component).gameObject.GetComponent<Animation>())
		{	
			additive = false;
			for (int i=0; i<additiveAnimationNames.Length; i++)
			{
				if (state.name == additiveAnimationNames[i])
				{
					state.blendMode = AnimationBlendMode.Additive;
					state.layer = layerCount;
					state.weight = 1.0f;
					layerCount++;
					additive = true;
					break;	
				}
			}
			if (!additive)
			{				
				state.layer = sameLayerCount;
				state.weight = 1.0f;	
			}
			
			// Default wrap mode is once ... change to loop
			foreach (string aniName in loopingAnimations)
			{	
				tempString = aniName;
				if (state.name == tempString)
				(this as Component).gameObject.GetComponent<Animation>()[tempString].wrapMode = WrapMode.Loop;
			}
			
			// If there is no idle assume character would like to use animation mixing and do nothing animation
			if (idleAnimation.Trim() == string.Empty)
			{
				@extern = true;
			}

		}
     
		/*----
		 Set speaking bones to be on the speaking layer ... no fade over
		-----*/
		foreach (Transform bone in speakingBones)
		{
			(this as Component).gameObject.GetComponent<Animation>()[speakingAnimation].AddMixingTransform(bone);
			(this as Component).gameObject.GetComponent<Animation>()[speakEndAnimation].AddMixingTransform(bone);
		}
		
		/*-----------
		Put the speaking animation and the speakingEnd animation on their own looping layer
		------*/
		if(speakingAnimation != string.Empty)
		{
			(this as Component).gameObject.GetComponent<Animation>()[speakingAnimation].blendMode = AnimationBlendMode.Blend;
			(this as Component).gameObject.GetComponent<Animation>()[speakingAnimation].wrapMode = WrapMode.Loop;
			(this as Component).gameObject.GetComponent<Animation>()[speakingAnimation].layer = 99;
			
			(this as Component).gameObject.GetComponent<Animation>()[speakEndAnimation].blendMode = AnimationBlendMode.Blend;
			(this as Component).gameObject.GetComponent<Animation>()[speakEndAnimation].wrapMode = WrapMode.Loop;
			(this as Component).gameObject.GetComponent<Animation>()[speakEndAnimation].layer = 99;
		}
		
		
		/*-----------
		Check if there is an animation behind the default animation ... set the playing animation to
		be the default animation
		------------*/
		if((this as Component).gameObject.GetComponent<Animation>().playAutomatically && (this as Component).gameObject.GetComponent<Animation>().clip != null)
		{
			// Only the automatic clip is tracked as playing; otherwise playingAnimation stays
			// empty until set.
			playingAnimation = (this as Component).gameObject.GetComponent<Animation>().clip.name;
		}
	}

	public void Update ()
	{
	    /*---------
		 Check if the animation requested to play is still playing ... it may have
		 been interupted by the action system running another animation
		-------*/
	    if(((this as Component).gameObject.GetComponent<Animation>().IsPlaying(playingAnimation)) && ((this as Component).gameObject.GetComponent<Animation>()[playingAnimation].time > ((this as Component).gameObject.GetComponent<Animation>()[playingAnimation].length - 0.2f)) && !@extern
			&& !stopped && (this as Component).gameObject.GetComponent<Animation>()[playingAnimation].wrapMode != WrapMode.Loop)
		{
			TestForAnimation(idleAnimation);
		     print(idleAnimation);
			SetPlayingAnimation(idleAnimation);
			(this as Component).gameObject.GetComponent<Animation>()[idleAnimation].wrapMode = WrapMode.Loop;
			(this as Component).gameObject.GetComponent<Animation>().CrossFade(idleAnimation, 0.2f);
		}
        /*
		----
		 Printing out the layer of construction ... debug thing
		----*/
		if(debugText != null)
		{
			debugText.GetComponent<GUIText>().text = string.Empty;
			if((this as Component).gameObject.GetComponent<Animation>().IsPlaying(speakingAnimation))
			{ 
				debugText.GetComponent<GUIText>().text = "On " + (this as Component).gameObject.GetComponent<Animation>()[speakingAnimation].weight;
			}
			else
			{
				debugText.GetComponent<GUIText>().text = "Off ";
			}
				
			if((this as Component).gameObject.GetComponent<Animation>().IsPlaying(speakEndAnimation))
			{
				debugText.GetComponent<GUIText>().text = debugText.GetComponent<GUIText>().text + "   On " + (this as Component).gameObject.GetComponent<Animation>()[speakEndAnimation].weight;
			}
			else
			{
				
				debugText.GetComponent<GUIText>().text = debugText.GetComponent<GUIText>().text + "   Off ";
			}
		}
	}
	
	public void Idle()
	{
		StartCoroutine(Idle(false));
	}
	
	/// <summary>
	/// over bypasses the stopped flag.
	/// </summary>
	public IEnumerator  Idle (bool over)
    {
	    if (!stopped || over)
		{
            // With no clip tracked as playing yet, the idle starts as well.
            if(playingAnimation == string.Empty || (this as Component).gameObject.GetComponent<Animation>()[playingAnimation].wrapMode != WrapMode.Loop)
			{	
                // -101010 in x is the marker for no pending rotation.
                if (nextRotation.x != -101010)
                {
                    // A pending rotation snaps the character back instantly instead of blending.
                    yield return StartCoroutine("IdleImmediate");     
                }
                else
                {
                    TestForAnimation(idleAnimation);
                    print(idleAnimation);
                    SetPlayingAnimation(idleAnimation);
                    (this as Component).gameObject.GetComponent<Animation>()[idleAnimation].wrapMode = WrapMode.Loop;
                    (this as Component).gameObject.GetComponent<Animation>().CrossFade(idleAnimation, 0.2f);
                }
		    }
			
		}
	}
	
	public void Idle (bool over, bool force)
	{
		if (!stopped || over)
		{
			TestForAnimation(idleAnimation);
			print(idleAnimation);
			SetPlayingAnimation(idleAnimation);
			(this as Component).gameObject.GetComponent<Animation>()[idleAnimation].wrapMode = WrapMode.Loop;
			(this as Component).gameObject.GetComponent<Animation>().CrossFade(idleAnimation, 0.2f);
		}
	}
	
	public void IdleImmediate ()
	{
        //default rotation
        (this as Component).gameObject.transform.localRotation = Quaternion.identity;

        (this as Component).gameObject.transform.localEulerAngles = nextRotation;
        // Clear the pending rotation so the next idle crossfades normally.
        this.nextRotation = new Vector3(-101010, 0, 0);
        TestForAnimation(idleAnimation);
		print(idleAnimation);
		SetPlayingAnimation(idleAnimation);
		(this as Component).gameObject.GetComponent<Animation>()[idleAnimation].wrapMode = WrapMode.Loop;
		(this as Component).gameObject.GetComponent<Animation>().Play(idleAnimation);
	}
	
	public void SetIdle (string name)
	{
		idleAnimation = name;
        TestForAnimation(idleAnimation);
		(this as Component).gameObject.GetComponent<Animation>()[idleAnimation].wrapMode = WrapMode.Loop;
	}
	
	public void SetPlayingAnimation (string animationName)
	{
		// Only base-layer clips count as the playing animation; additive or speaking layers never
		// replace it.
		if ((this as Component).gameObject.GetComponent<Animation>()[animationName].layer == 0)
			playingAnimation = animationName;
	}

	public void TestForAnimation(string name)
	{
		AnimationClip clip = (this as Component).GetComponent<Animation>().GetClip(name);
		if(clip == null)
		{
			print("CharacterAnimations/" + aniDirectory + "/" + name);
			//load it from resources
			GameObject aniResource = (GameObject)Resources.Load("CharacterAnimations/" + aniDirectory + "/" + aniDirectory + "@" + name);
			clip = aniResource.GetComponent<Animation>().GetClip(name);
			(this as Component).GetComponent<Animation>().AddClip(clip,name);
		}
	}
}
