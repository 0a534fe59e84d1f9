/// <summary>How the interface uses a screen wider than 4:3 (MainGameScript.Awake chooses it).</summary>
public enum AspectRatioMode { InterfaceOnSide, Full4_3 }
