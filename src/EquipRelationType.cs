/// <summary>
/// Relation kinds STRENGTHEN 1 through ALL 5; the default 0 matches none.
/// </summary>
public enum EquipRelationType
{
    STRENGTHEN = 1,
    QUALITY,
    STAR,
    JEWEL,
    ALL
}
