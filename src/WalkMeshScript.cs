using UnityEngine;

/// <summary>
/// The walk mesh of a scene (the floor the player walks on, its own collider): it finds the floor
/// point under a screen point. MainGameScript.GetSceneComponents gives it the 3D camera, the step
/// length in pixels and the layers a shot tests.
/// </summary>
[System.Serializable]
public class WalkMeshScript : MonoBehaviour
{
	public Camera cam;
	public float stepLength;
	public LayerMask layers;

	public virtual bool TryShot(Vector3 screenPosition, ref RaycastHit hit) { return TryShot(screenPosition, ref hit, true); }

	/// <summary>
	/// A ray from the camera through the screen point against the layers: true when the first thing
	/// it meets is the walk mesh, with the floor point in hit. report writes the shot to the log.
	/// </summary>
	public virtual bool TryShot(Vector3 screenPosition, ref RaycastHit hit, bool report)
	{
		bool found = Physics.Raycast(cam.ScreenPointToRay(screenPosition), out hit, cam.farClipPlane, layers) && hit.collider.gameObject == gameObject;
		if (report) Debug.Log("walk mesh shot at " + screenPosition + (found ? ": " + hit.point : ": missed"));
		return found;
	}

	/// <summary>
	/// For a screen point off the walk mesh: steps on the screen from it toward the walk mesh's
	/// centre, stepLength pixels at most a step, until a shot meets the walk mesh (the nearest floor
	/// point that way). False when none does.
	/// </summary>
	public virtual bool FindWalkMeshVia2D(Vector3 screenPosition, ref RaycastHit hit)
	{
		Vector3 start = new Vector3(screenPosition.x, screenPosition.y, 0);
		Vector3 centre = cam.WorldToScreenPoint(GetComponent<Collider>().bounds.center);
		centre.z = 0;
		int steps = stepLength > 0 ? Mathf.CeilToInt(Vector3.Distance(start, centre) / stepLength) : 0;
		for (int i = 1; i <= steps; i++)
			if (TryShot(start + (centre - start) * ((float)i / steps), ref hit, false)) return true;
		return false;
	}
}
