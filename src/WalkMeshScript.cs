using UnityEngine;

[System.Serializable]
public class WalkMeshScript : MonoBehaviour
{
	public Camera cam;
	public float stepLength;
	public LayerMask layers;

	public virtual bool TryShot(Vector3 screenPosition, ref RaycastHit hit) { return TryShot(screenPosition, ref hit, false); }
	public virtual bool TryShot(Vector3 screenPosition, ref RaycastHit hit, bool b) { return false; }
	public virtual bool FindWalkMeshVia2D(Vector3 screenPosition, ref RaycastHit hit) { return false; }
}
