/// <summary>
/// Equipment relation entry: a bIsNull flag, a level name and a property string array, both null by
/// default.
/// </summary>
public struct EquipRelationItem
{
    public bool bIsNull;

    public string levelName;

    public string[] Props;
}
