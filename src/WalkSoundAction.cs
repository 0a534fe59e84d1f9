/// <summary>What a WalkSoundPlayer plays: nothing, steps or running steps.</summary>
public enum WalkSoundAction { Stop, Walk, Run }
