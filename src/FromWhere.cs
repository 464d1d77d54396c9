/// <summary>
/// Origin kinds with explicit, contiguous values from from_none 0 to from_lawchaosbattle 20, so
/// each value stays fixed even if members are reordered.
/// </summary>
public enum FromWhere
{
    from_none = 0,
    from_mainmenu = 1,
    from_arena = 2,
    from_selectscene = 3,
    from_bronze = 4,
    from_tower = 5,
    from_golden = 6,
    from_yzsl = 7,
    from_fssl = 8,
    from_nwsl = 9,
    from_scorerace = 10,
    from_crusade = 11,
    from_chuangguan = 12,
    from_adventure = 13,
    from_worldboss = 14,
    from_unionboss = 15,
    from_treasure = 16,
    from_mine = 17,
    from_hero = 18,
    from_unionWar = 19,
    from_lawchaosbattle = 20
}
