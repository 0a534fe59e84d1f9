using UnityEngine;

/// <summary>The game's configuration: the interface manager, the screen mode and the editor start.</summary>
public static class CData
{
	public enum AspectRatioMode { InterfaceOnSide, Full4_3 }

	public static InterfaceManager interfaceManager;
	public static AspectRatioMode usedAspectRatioMode;
	public static bool editorMode;
	public static string SceneToLoad = string.Empty;

	public static void Initialize()
	{
		if (interfaceManager == null) interfaceManager = new InterfaceManager();
	}
}
