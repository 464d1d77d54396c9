/// <summary>
/// Battle kinds numbered implicitly from None 0 to LawChaosBattle 28, so inserting a member
/// mid-list shifts every later value.
/// </summary>
public enum BattleType
{
    None = 0,
    ChuangGuan,
    Arena,
    RealTime1v1,
    RealTime3v3,
    RealTime3v3_Strength,
    Guard,
    Hero,
    Crusade,
    Relay,
    LevelSelectScene,
    yzslline,
    fsslline,
    nwslline,
    trap,
    RewardMission,
    UnionBoss,
    UnionWar,
    ScoreRing,
    Mine1,
    Mine2,
    Mine3,
    Friend,
    WorldBoss,
    DreamBoss,
    UnionRobStar,
    NewUnionWar,
    Tower,
    LawChaosBattle
}
