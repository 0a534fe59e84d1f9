using UnityEngine;

/// <summary>The rooms the screenplay names, the player prefab and the placeholder assets.</summary>
public static partial class Scenes
{
	static void RegisterRooms()
	{
	}

	/// <summary>Resources.Provider: blank placeholders for the art, sounds and animations the game loads by path.</summary>
	public static Object Provide(string path)
	{
		string name = path.Substring(path.LastIndexOf('/') + 1);
		if (path.StartsWith("Sounds/") || path.StartsWith("Speech/")) return new AudioClip(name, 1f);
		if (path.StartsWith("Inventory/") || path.StartsWith("Dialog/") || path.StartsWith("DiaryPictures/")) return Tex(name);
		return null;
	}
}
