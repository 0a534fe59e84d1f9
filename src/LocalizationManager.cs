using UnityEngine;

/// <summary>The languages of the game's content: "text", "graphic" and "speech".</summary>
public class LocalizationManager
{
	public static LocalizationManager locaManager = new LocalizationManager();
	public static bool chosenNotReadyLanguage;

	public static void ClearObjects() { }
	public virtual void SetContentLanguage(string content, LocaManagerEdit.Language language) { }
	public virtual string GetContentPath(string content) { return "en"; }
	public virtual bool GetViaBundleOfLanguage(LocaManagerEdit.Language language) { return false; }
	public virtual bool GetBundleReady(LocaManagerEdit.Language language) { return true; }
}
