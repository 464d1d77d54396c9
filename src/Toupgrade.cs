/// <summary>
/// Guild building to upgrade in the guild hall, kept as an int there.
/// </summary>
public static class Toupgrade
{
	public const int toHall = 0;
	public const int toTree = 1;
	public const int toShop = 2;
	public const int toMagic = 3;
	public const int toResearc = 4;
	public const int toWar = 5;
	public const int toMine = 6;
}
