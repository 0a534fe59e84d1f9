/// <summary>The floor of a room; its value indexes the clips of a SoundSet.</summary>
public enum walkSoundTypes { Stone, Wood }
