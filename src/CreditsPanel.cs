using UnityEngine;

/// <summary>
/// The main menu's credits panel: shown and hidden as the cinema panel is, in front of the
/// interface camera or far to its right.
/// </summary>
[System.Serializable]
public class CreditsPanel : CinemaPanel
{
}
