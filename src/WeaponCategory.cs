/// <summary>
/// Equipment categories sent with the backpack selection.
/// </summary>
public enum WeaponCategory
{
	WEAPON = 1
}
