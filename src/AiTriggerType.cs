/// <summary>
/// AI trigger kinds in three numeric bands: small values 0 to 5, a condition block bracketed by
/// ConditionList (1000) and ConditionListEnd (1006), and explicit values from 10001 upward.
/// </summary>
public enum AiTriggerType
{
    None = 0,
    Energy = 1,
    AttackCount = 2,
    DamageCount = 3,
    CD = 4,
    NotFight = 5,
    /// <summary>
    /// Hp through TimePercent take 1001 to 1005, so the values strictly between 1000 and 1006 are
    /// exactly these five.
    /// </summary>
    ConditionList = 1000,
    Hp,
    HpPercent,
    TargetHp,
    Time,
    TimePercent,
    ConditionListEnd,
    /// <summary>
    /// Values from here are explicit and leave gaps at 10002, 10015, 10026 and 10029.
    /// </summary>
    critToEffect = 10001,
    bleedSpeed = 10003,
    hitRate = 10004,
    enemyDeath = 10005,
    normalAttack = 10006,
    melee = 10007,
    attackArea = 10008,
    dying = 10009,
    meleeNormalHit = 10010,
    hitOne = 10011,
    backupSkill = 10012,
    ImmortalKing = 10013,
    BattleAngry = 10014,
    BloodMarkExplode = 10016,
    Death = 10017,
    KillOne = 10018,
    ogreRecover = 10019,
    OnHpPercentLess = 10020,
    AfterDodge = 10021,
    RepelHit = 10022,
    AfterBuffDestroy = 10023,
    HpLessThanTarget = 10024,
    EnergyIsFull = 10025,
    DotEnergy0 = 10027,
    Touch = 10028,
    ShieldBreak = 10030,
    AfterRelive = 10031,
    FatalAttack = 10032
}
