/// <summary>
/// Battle origin kinds, all implicit, from Default 0 to LawchaosBattle 8.
/// </summary>
public enum BattleFromType
{
    Default,
    ChuangGuan,
    Hero,
    HeroInChuangGuan,
    Backpack,
    AdventureStageInfo,
    EventsStory,
    Tower,
    LawchaosBattle
}
