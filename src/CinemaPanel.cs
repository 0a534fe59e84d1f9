using UnityEngine;

/// <summary>
/// The main menu's cinema panel (the videos to watch again): shown by standing 200 units in front of
/// the interface camera, hidden by standing 20000 units to its right, so its buttons keep running.
/// </summary>
[System.Serializable]
public class CinemaPanel : MonoBehaviour
{
	public virtual void Show()
	{
		Vector3 cam = Data.MGS.InterfaceCam.transform.position;
		transform.position = new Vector3(cam.x, cam.y, cam.z + 200);
	}

	public virtual void Hide()
	{
		transform.position = new Vector3(Data.MGS.InterfaceCam.transform.position.x + 20000, transform.position.y, 300);
	}
}
