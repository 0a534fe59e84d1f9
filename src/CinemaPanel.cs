using UnityEngine;

[System.Serializable]
public class CinemaPanel : MonoBehaviour
{
	public virtual void Show() { }
	public virtual void Hide() { }
}
