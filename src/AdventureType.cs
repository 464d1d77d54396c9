/// <summary>
/// Adventure kinds: AdvRanking to AdvGeocaching take 1 to 7, AdvScoreRing restarts at 10, and the
/// implicit run ends with AdvTower at 25, leaving 8 and 9 unused.
/// </summary>
public enum AdventureType
{
    AdvNone = 0,
    AdvRanking,
    AdvTrial,
    AdvMatching,
    AdvCrusade,
    AdvPray,
    AdvBallon,
    AdvGeocaching,
    AdvScoreRing = 10,
    AdvMineBattle,
    AdvWorldBoss,
    AdvBossDream,
    AdvGoods,
    AdvEquipRelation,
    AdvEquipStarup,
    AdvRewardMission,
    AdvEquipWash,
    AdvStageHard,
    AdvEquipInlay,
    AdvUnion,
    AdvElite,
    Adv7Day,
    AdvFriend,
    AdvTower,
    /// <summary>
    /// Set explicitly to 27, so 26 is skipped; AdvMax at 28 is one past the highest member.
    /// </summary>
    AdvLawChaosBattle = 27,
    AdvMax = 28
}
