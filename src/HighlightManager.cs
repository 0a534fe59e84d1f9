/*
 * Shows a fixed pool of animated loupe markers over scene objects whose table row in Data.aObj is
 * marked "true" or "hide", for highlightTime seconds. SetHighlights stores the 3D camera, starts
 * the countdown and places the loupes once. Update counts down and, in scrollable scenes,
 * re-places them every frame so they follow the view, then HideHighlights moves them out of view.
 * DrawHighlights reaches each object's row through Data.aSceneIndex and hands out loupes in pool
 * order through loupeCounter. The instance registers itself in Data.highlightManager on Awake.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class HighlightManager : MonoBehaviour
{
  public Camera cam3d;

  public float highlightTime = 3f;

  /// <summary>
  /// A value of -1 or less means no highlight is active, and Update skips all work until
  /// SetHighlights sets it to highlightTime.
  /// </summary>
  public float highlightCounter = -1f;

  public GameObject[] loupes;

  public int loupeCounter;

  private GameObject go;

  public GameObject objectWithHelper;

  public Transform manualPositionHelper;

  public Vector3 normalized;

  public bool loupesResized;

  public virtual void Awake()
  {
    Data.highlightManager = this;
  }

  public virtual void Update()
  {
    if (highlightCounter <= -1)
      return;
    if (Data.MGS.sceneIsScrollable)
      DrawHighlights();
    // Once the counter drops below zero the loupes are hidden, which also resets it to -1; with
    // highlightTime 3 this happens about three seconds after SetHighlights.
    highlightCounter -= Time.deltaTime;
    if (highlightCounter >= 0)
      return;
    HideHighlights();
  }

  public virtual void DrawHighlights()
  {
    // Loupe layout is adjusted only on the first draw; loupesResized then skips it.
    if (!loupesResized)
      {
	for (int i = 0; i < loupes.Length; i++)
	  ((GUI_ScaleAndPosition_Advanced) loupes[i].GetComponent(typeof(GUI_ScaleAndPosition_Advanced))).AdjustGUI();
	loupesResized = true;
      }
    // Loupes are handed out in pool order, so the n-th object that gets a loupe uses loupes[n-1].
    loupeCounter = 0;
    Vector3 viewportPoint = default(Vector3);
    float loupeY = 0;
    float loupeX = 0;
    bool noFeedback = false;
    if (!Data.MGS.sceneIsScrollable)
      {
	print("3dLoupes");
	for (int k = 0; k < Data.aSceneObj.length; k++)
	  {
	    // An object qualifies only when column 3 of its row is "true" or "hide" and its type in
	    // column 0 is not 1.
	    if (Data.aObj[(int) Data.aSceneIndex[k], 3] == "true" || Data.aObj[(int) Data.aSceneIndex[k], 3] == "hide")
	      {
		if (UnityBuiltins.parseInt(Data.aObj[(int) Data.aSceneIndex[k], 0]) != 1)
		  {
		    // Which layers are projected with the 2D camera depends on Data.camMove and
		    // Data.viewActive: layer 11 when camMove is 2, layer 10 otherwise, layer 9 only while
		    // viewActive is set, and layer 19 in every case.
		    if (Data.camMove == 2 && ((GameObject) Data.aSceneObj[k]).layer == 11 || Data.camMove != 2 && ((GameObject) Data.aSceneObj[k]).layer == 10 || Data.viewActive && ((GameObject) Data.aSceneObj[k]).layer == 9 || ((GameObject) Data.aSceneObj[k]).layer == 19)
		      {
			viewportPoint = ((Camera) Data.MGS.Cam2D).WorldToViewportPoint(((GameObject) Data.aSceneObj[k]).GetComponent<Renderer>().bounds.center);
			if (Data.aObj[(int) Data.aSceneIndex[k], 3] == "true" || Data.aObj[(int) Data.aSceneIndex[k], 3] == "hide")
			  {
			    if (UnityBuiltins.parseInt(Data.aObj[(int) Data.aSceneIndex[k], 0]) != 1)
			      {
				loupeY = 0;
				loupeX = 0;
				noFeedback = false;
				// A child named "Helper" overrides the marker position; a helper at local
				// (1000,1000,1000), or one tagged NO_FEEDBACK, suppresses the loupe for this
				// object.
				if (((GameObject) Data.aSceneObj[k]).transform.Find("Helper"))
				  {
				    print("Helper found for: " + Data.aSceneObj[k]);
				    objectWithHelper = (GameObject) Data.aSceneObj[k];
				    manualPositionHelper = objectWithHelper.transform.Find("Helper");
				    if (manualPositionHelper.transform.localPosition == new Vector3(1000, 1000, 1000) || manualPositionHelper.tag == "NO_FEEDBACK")
				      noFeedback = true;
				    if (null != manualPositionHelper && null == manualPositionHelper.gameObject.GetComponent<Renderer>())
				      {
					// A MeshRenderer is added when the helper has no Renderer, so that its bounds
					// centre can be read and projected.
					manualPositionHelper.gameObject.AddComponent(typeof(MeshRenderer));
					print("Helper für Objekt " + Data.aSceneObj[k] + " benötigt Renderer Component!");
					normalized = ((Camera) Data.MGS.Cam2D).WorldToViewportPoint(manualPositionHelper.GetComponent<Renderer>().bounds.center);
					loupeY = normalized.y;
					loupeX = normalized.x;
				      }
				    else if (null != manualPositionHelper)
				      {
					normalized = ((Camera) Data.MGS.Cam2D).WorldToViewportPoint(manualPositionHelper.GetComponent<Renderer>().bounds.center);
					loupeY = normalized.y;
					loupeX = normalized.x;
				      }
				    // The helper's viewport y is mapped into the camera rect; with rect y 0.1 and
				    // height 0.8, 0.5 stays 0.5 and 1 becomes 0.9.
				    loupeY = loupeY * Data.MGS.Cam2D.rect.height + Data.MGS.Cam2D.rect.y;
				  }
				else
				  {
				    float centerY = 0.5f + ((Camera) Data.MGS.Cam2D).rect.y;
				    float heightGap = 1 - ((Camera) Data.MGS.Cam2D).rect.height;
				    // Without a helper, y moves toward 0.5 + rect.y by the fraction 1 -
				    // rect.height; with rect y 0.1 and height 0.8 (centre 0.6, gap 0.2), y 1
				    // becomes 0.92 and y 0 becomes 0.12.
				    loupeY = viewportPoint.y + (centerY - viewportPoint.y) * heightGap;
				    loupeX = viewportPoint.x;
				  }
			      }
			  }
			if (!noFeedback)
			  {
			    print("Lupe für: " + k);
			    go = loupes[loupeCounter];
			    go.transform.position = new Vector3(loupeX, loupeY, 3);
			    loupeCounter++;
			    // Objects of type 4 start the loupe animation at state 2, all others at state 1.
			    if (UnityBuiltins.parseInt(Data.aObj[(int) Data.aSceneIndex[k], 0]) == 4)
			      ((GUI_Texture_Animation) go.GetComponent(typeof(GUI_Texture_Animation))).statePointer = 2;
			    else
			      ((GUI_Texture_Animation) go.GetComponent(typeof(GUI_Texture_Animation))).statePointer = 1;
			    ((GUI_Texture_Animation) go.GetComponent(typeof(GUI_Texture_Animation))).playing = true;
			  }
		      }
		    else if (((GameObject) Data.aSceneObj[k]).layer == 15 || ((GameObject) Data.aSceneObj[k]).layer == 19)
		      {
			// Characters other than the player are projected with the 3D camera, raised by
			// loupeYOffset when they carry SetCharacterAnimations.
			if ((GameObject) Data.aSceneObj[k] != Data.MGS.Player)
			  {
			    if (Data.aObj[(int) Data.aSceneIndex[k], 3] == "true" || Data.aObj[(int) Data.aSceneIndex[k], 3] == "hide")
			      {
				Vector3 characterPoint;
				if (((GameObject) Data.aSceneObj[k]).GetComponent(typeof(SetCharacterAnimations)))
				  characterPoint = cam3d.WorldToViewportPoint(new Vector3(((GameObject) Data.aSceneObj[k]).transform.position.x, ((GameObject) Data.aSceneObj[k]).transform.position.y + ((SetCharacterAnimations) ((GameObject) Data.aSceneObj[k]).GetComponent(typeof(SetCharacterAnimations))).loupeYOffset, ((GameObject) Data.aSceneObj[k]).transform.position.z));
				else
				  characterPoint = cam3d.WorldToViewportPoint(((GameObject) Data.aSceneObj[k]).transform.position);
				float characterLoupeY = 0;
				float characterLoupeX = 0;
				noFeedback = false;
				if (((GameObject) Data.aSceneObj[k]).transform.Find("Helper"))
				  {
				    objectWithHelper = (GameObject) Data.aSceneObj[k];
				    manualPositionHelper = objectWithHelper.transform.Find("Helper");
				    // In this branch only the (1000,1000,1000) position suppresses the loupe, and
				    // helper points are used as projected, without the rect mapping that 2D-camera
				    // objects get.
				    if (manualPositionHelper.transform.localPosition == new Vector3(1000, 1000, 1000))
				      noFeedback = true;
				    if (null != manualPositionHelper && null == manualPositionHelper.GetComponent<Renderer>())
				      {
					manualPositionHelper.gameObject.AddComponent(typeof(MeshRenderer));
					print("Helper für Objekt " + Data.aSceneObj[k] + " benötigt Renderer Component!");
					normalized = cam3d.WorldToViewportPoint(manualPositionHelper.GetComponent<Renderer>().bounds.center);
					characterLoupeY = normalized.y;
					characterLoupeX = normalized.x;
				      }
				    else if (null != manualPositionHelper)
				      {
					normalized = cam3d.WorldToViewportPoint(manualPositionHelper.GetComponent<Renderer>().bounds.center);
					characterLoupeY = normalized.y;
					characterLoupeX = normalized.x;
				      }
				  }
				else
				  {
				    float centerY = 0.5f + cam3d.rect.y;
				    float heightGap = 1 - cam3d.rect.height;
				    characterLoupeY = characterPoint.y + (centerY - characterPoint.y) * heightGap;
				    characterLoupeX = characterPoint.x;
				  }
				if (!noFeedback)
				  {
				    print("Lupe für: " + k);
				    go = loupes[loupeCounter];
				    go.transform.position = new Vector3(characterLoupeX, characterLoupeY, 3);
				    ((GUI_Texture_Animation) go.GetComponent(typeof(GUI_Texture_Animation))).statePointer = 1;
				    ((GUI_Texture_Animation) go.GetComponent(typeof(GUI_Texture_Animation))).playing = true;
				    loupeCounter++;
				  }
			      }
			  }
		      }
		  }
	      }
	  }
	// cam3d is cleared after each non-scrollable draw, so SetHighlights must assign it again
	// before this branch runs; Update never re-enters this branch, because it redraws only in
	// scrollable scenes.
	cam3d = null;
      }
    else
      {
	print("2dLoupes");
	// In scrollable scenes every qualifying object gets a loupe through the 2D camera, with no
	// layer filter and no suppression by helper position or tag.
	for (int j = 0; j < Data.aSceneObj.length; j++)
	  {
	    if (Data.aObj[(int) Data.aSceneIndex[j], 3] == "true" || Data.aObj[(int) Data.aSceneIndex[j], 3] == "hide")
	      {
		if (UnityBuiltins.parseInt(Data.aObj[(int) Data.aSceneIndex[j], 0]) != 1)
		  {
		    viewportPoint = ((Camera) Data.MGS.Cam2D).WorldToViewportPoint(((GameObject) Data.aSceneObj[j]).GetComponent<Renderer>().bounds.center);
		    float flatLoupeY = 0;
		    float flatLoupeX = 0;
		    // Only objects with a "Helper" child, and not the player, take the helper's point;
		    // the others are pulled toward the rect's middle below.
		    if (((GameObject) Data.aSceneObj[j]).transform.Find("Helper") && (GameObject) Data.aSceneObj[j] != Data.MGS.Player)
		      {
			GameObject sceneObject = (GameObject) Data.aSceneObj[j];
			Transform helper = sceneObject.transform.Find("Helper");
			if (null != helper && null == helper.GetComponent<Renderer>())
			  {
			    print("Helper für Objekt " + Data.aSceneObj[j] + " benˆtigt Renderer Component!");
			    helper.gameObject.AddComponent(typeof(MeshRenderer));
			    Vector3 helperPoint = ((Camera) Data.MGS.Cam2D).WorldToViewportPoint(helper.GetComponent<Renderer>().bounds.center);
			    flatLoupeY = helperPoint.y;
			    flatLoupeX = helperPoint.x;
			  }
			else if (null != helper)
			  {
			    Vector3 helperPoint = ((Camera) Data.MGS.Cam2D).WorldToViewportPoint(helper.GetComponent<Renderer>().bounds.center);
			    flatLoupeY = helperPoint.y;
			    flatLoupeX = helperPoint.x;
			  }
			flatLoupeY = flatLoupeY * Data.MGS.Cam2D.rect.height + Data.MGS.Cam2D.rect.y;
		      }
		    else
		      {
			float centerY = 0.5f + ((Camera) Data.MGS.Cam2D).rect.y;
			float heightGap = 1 - ((Camera) Data.MGS.Cam2D).rect.height;
			flatLoupeY = viewportPoint.y + (centerY - viewportPoint.y) * heightGap;
			flatLoupeX = viewportPoint.x;
		      }
		    go = loupes[loupeCounter];
		    go.transform.position = new Vector3(flatLoupeX, flatLoupeY, 3);
		    loupeCounter++;
		    if (UnityBuiltins.parseInt(Data.aObj[(int) Data.aSceneIndex[j], 0]) == 4)
		      ((GUI_Texture_Animation) go.GetComponent(typeof(GUI_Texture_Animation))).statePointer = 2;
		    else
		      ((GUI_Texture_Animation) go.GetComponent(typeof(GUI_Texture_Animation))).statePointer = 1;
		    ((GUI_Texture_Animation) go.GetComponent(typeof(GUI_Texture_Animation))).playing = true;
		  }
	      }
	  }
      }
  }

  public virtual void SetHighlights()
  {
    // cam3d is assigned again on each call, because a non-scrollable draw leaves it null.
    cam3d = Data.MGS.Cam3D;
    loupeCounter = 0;
    highlightCounter = highlightTime;
    DrawHighlights();
  }

  public virtual void HideHighlights()
  {
    // Resetting to -1 stops Update from counting or redrawing until the next SetHighlights.
    highlightCounter = -1;
    for (int i = 0; i < loupes.Length; i++)
      {
	Vector3 localPosition = loupes[i].transform.localPosition;
	// Local x 1.5 lies past the right edge of the 0 to 1 viewport range the loupes are placed in,
	// so each loupe leaves view, and its animation is stopped.
	localPosition.x = 1.5f;
	loupes[i].transform.localPosition = localPosition;
	((GUI_Texture_Animation) loupes[i].GetComponent(typeof(GUI_Texture_Animation))).playing = false;
      }
  }
}
