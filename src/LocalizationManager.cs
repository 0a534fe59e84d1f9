using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The languages of the game's content, one per kind: "text", "graphic" and "speech". The content
/// of a language is found under its path code (Resources "Texts/ge", "Speech/en/...").
/// </summary>
public class LocalizationManager
{
	public static LocalizationManager locaManager = new LocalizationManager();

	/// <summary>Set by the language button while the chosen speech language is not ready to use.</summary>
	public static bool chosenNotReadyLanguage;

	/// <summary>The path codes of the languages, in the order of LocaManagerEdit.Language.</summary>
	public static readonly string[] contentPaths = { "ge", "en", "ru", "fr", "it", "es", "pl" };

	// the language of each content kind; a kind never set is in German, the first language
	Dictionary<string, LocaManagerEdit.Language> languages = new Dictionary<string, LocaManagerEdit.Language>();

	/// <summary>
	/// Called before each scene load to let go of the objects taken from the language bundles for
	/// the scene left. This program loads no bundles (their languages are never ready, see
	/// GetBundleReady), so there is nothing held to let go of.
	/// </summary>
	public static void ClearObjects() { }

	public virtual void SetContentLanguage(string content, LocaManagerEdit.Language language)
	{
		languages[content] = language;
	}

	public virtual string GetContentPath(string content)
	{
		LocaManagerEdit.Language language;
		languages.TryGetValue(content, out language);
		return contentPaths[(int)language];
	}

	/// <summary>The speech of Russian, French, Spanish and Polish comes as a download bundle; the others are built in.</summary>
	public virtual bool GetViaBundleOfLanguage(LocaManagerEdit.Language language)
	{
		return language == LocaManagerEdit.Language.Russian || language == LocaManagerEdit.Language.French
			|| language == LocaManagerEdit.Language.Spanish || language == LocaManagerEdit.Language.Polish;
	}

	/// <summary>Built-in languages are always ready; nothing downloads a bundle here, so a bundle language never is.</summary>
	public virtual bool GetBundleReady(LocaManagerEdit.Language language)
	{
		return !GetViaBundleOfLanguage(language);
	}
}
