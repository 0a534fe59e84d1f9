using UnityEngine;

[System.Serializable]
public class CreditsPanel : MonoBehaviour
{
	public virtual void Show() { }
	public virtual void Hide() { }
}
