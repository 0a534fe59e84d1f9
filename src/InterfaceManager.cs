using UnityEngine;

/// <summary>Shows and hides the in-game interface stage by stage.</summary>
public class InterfaceManager
{
	public enum HideStage { All, ButtonsAndInventory, Dialog, thumbnails, Stage01, Stage02, Full }

	public virtual void Show() { }
	public virtual void Hide(HideStage stage) { Hide(stage, false); }
	public virtual void Hide(HideStage stage, bool b) { }
}
