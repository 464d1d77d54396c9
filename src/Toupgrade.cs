/// <summary>
/// Guild building to upgrade in the guild hall.
/// </summary>
public enum Toupgrade
{
	toHall,
	toTree,
	toShop,
	toMagic,
	toResearc,
	toWar,
	toMine
}
