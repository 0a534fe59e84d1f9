/*
 * Holds per-scene settings for cameras, the character, the walk mesh, scrolling, walk sounds and
 * shadows; on start it fills in a default width and sets the viewport of CamVG.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class SceneInfos : MonoBehaviour
{
	public Camera Cam2D;

	public Camera CamVG;

	public Camera Cam3D;

	public GameObject PlayableCharacter;

	public GameObject WalkMeshPlane;

	public GameObject DefaultWayPoint;

	public bool isCloseUp;

	public bool noInventar;

	public bool noInterface;

	public bool scrollableScreen;

	public int sceneScreenWidth;

	public int scrollWidthLeft;

	public int scrollWidthRight;

	public int startScrolledPixel;

	public bool forceSeperateSides;

	public GameObject colorMap;

	public Texture2D colorTex;

	/// <summary>
	/// Static, so one colour is shared by every SceneInfos.
	/// </summary>
	[NonSerialized]
	public static Color color;

	public walkSoundTypes walkSoundType;

	public float walkSoundVolume;

	public WalkMeshScript walkMesh;

	public GameObject walkMeshCenter;

	public float shadowDistance;

	public SceneInfos()
	{
		this.startScrolledPixel = -1;
		this.walkSoundVolume = 1f;
		this.shadowDistance = -1f;
	}

	/// <summary>
	/// A width of 0 falls back to 1024. The CamVG viewport starts 12.5% up and covers about 83.3%
	/// of the height, so on a 768-pixel screen it spans 640 pixels, with 96 below and 32 above.
	/// </summary>
	public virtual void Start()
	{
		if (this.sceneScreenWidth == 0)
		{
			this.sceneScreenWidth = 1024;
		}
		((Camera)this.CamVG.GetComponent(typeof(Camera))).rect = new Rect(0f, 0.125f, 1f, 0.833333f);
	}

	public virtual void Update()
	{
	}

	public virtual void Main()
	{
	}
}
