/// <summary>
/// A weapon part shown in the part list of the equipment-part screens.
/// </summary>
public class BackpackWeaponItem
{
}
