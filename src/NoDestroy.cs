using UnityEngine;

[System.Serializable]
public class NoDestroy : MonoBehaviour
{
	public virtual void Awake()
	{
		DontDestroyOnLoad(gameObject);
	}
}
