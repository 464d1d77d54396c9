/// <summary>
/// Rune (jewel) gear.
/// </summary>
public class RuneGear
{
	/// <summary>
	/// Colours of a jewel rim, after the five equipment colours.
	/// </summary>
	public enum COLOR
	{
		RUNE_PERFECT = 6,
		RUNE_SUPERB = 7
	}
}
