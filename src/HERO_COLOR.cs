/// <summary>
/// Hero colours past red (6): black heroes use the rune table of the hammer colour.
/// </summary>
public enum HERO_COLOR
{
	HAMMER_COLOR = 6,
	BLACK_COLOR = 7
}
