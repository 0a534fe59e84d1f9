/// <summary>The languages the content can be in.</summary>
public class LocaManagerEdit
{
	public enum Language { German, English, Russian, French, Italian, Spanish, Polish }
}
