/// <summary>
/// Condition kinds listed out of numeric order: LifeBigger80 (12) follows MaxLife (13), and
/// PassiveAlways, Halo and Trigger continue from AttackArea as 31 to 33.
/// </summary>
public enum ConditionType
{
    None = 0,
    MinLife = 7,
    PlayerEffects = 8,
    Passive = 9,
    MaxINT = 10,
    MaxLife = 13,
    LifeBigger80 = 12,
    ControlPlayer = 14,
    EventTrigger = 23,
    PassiveBuff = 24,
    PlayerEffects2 = 25,
    PlayerEffect3 = 26,
    JumpRush = 27,
    PassiveTrigger = 28,
    MaxMagAtk = 29,
    AttackArea = 30,
    PassiveAlways,
    Halo,
    Trigger,
    SkillEffect = 1000
}
