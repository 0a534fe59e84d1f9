/// <summary>Where the look and use buttons of the touch controls appear.</summary>
public enum TouchLayouts { CenterSmallButtons, CenterSideButtons, OnTooltip }
