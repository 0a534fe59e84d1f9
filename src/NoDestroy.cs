using UnityEngine;

/// <summary>Keeps its object (with its root) alive across scene loads.</summary>
[System.Serializable]
public class NoDestroy : MonoBehaviour
{
	public virtual void Awake()
	{
		DontDestroyOnLoad(gameObject);
	}
}
