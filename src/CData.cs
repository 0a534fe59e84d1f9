using UnityEngine;

/// <summary>The game's configuration: the interface manager, the screen mode and the editor start.</summary>
public static class CData
{
	public enum AspectRatioMode { InterfaceOnSide, Full4_3 }

	public static InterfaceManager interfaceManager;
	public static AspectRatioMode usedAspectRatioMode;
	/// <summary>True when the engine's editor starts the game with a scene to test (SceneToLoad, the scene's asset path).</summary>
	public static bool editorMode;
	public static string SceneToLoad = string.Empty;

	/// <summary>Called once at boot: a new interface manager; this program is never started from the editor.</summary>
	public static void Initialize()
	{
		interfaceManager = new InterfaceManager();
		editorMode = false;
		SceneToLoad = string.Empty;
	}
}
