/// <summary>
/// Enemy AI kinds; Monster and Default both equal 0, so Enum.ToString on 0 may return either name,
/// while TreasureBox through ConsumerRandBuff_Pvp run 1 to 22.
/// </summary>
public enum EnemyAIType
{
    Monster = 0,
    Default = 0,
    TreasureBox,
    Player,
    Building,
    Totem,
    Model,
    NeutralEnemy,
    Trap,
    JiGuan,
    MeteorShower,
    BuffItem,
    NPC,
    OurBuilding,
    HideTreasure,
    Friend,
    Tub,
    TubTrap,
    ConsumerCoin,
    SummonTrap,
    ConsumerTime,
    ConsumerSpeed,
    ConsumerRandBuff,
    ConsumerRandBuff_Pvp
}
