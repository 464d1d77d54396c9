/// <summary>
/// Three battle enums; AttackTypeCount repeats AttackType's first four values, Physic 1 to Life 3,
/// then adds Dodge through PhysicPene as 4 to 12.
/// </summary>
public enum AttackTypeCount
{
    None = 0,
    Physic = 1,
    Magic = 2,
    Life = 3,
    Dodge = 4,
    MyLostLife = 5,
    EnemyLostLife = 6,
    MyRestLife = 7,
    EnemyRestLife = 8,
    Kill = 9,
    EnemyLostLife2 = 10,
    MagicPene = 11,
    PhysicPene = 12
}


public enum BuffTriggerType
{
    None,
    OnASDRemove,
    AfterDoDamageRemove,
    /// <summary>
    /// Set to 3 explicitly, yet it matches the implicit count, so no number is skipped.
    /// </summary>
    OnKillOneRemove = 3
}

/// <summary>
/// Dot kinds cover 0 to 4 and 6 to 7; value 5 has no member.
/// </summary>
public enum Buff_Dot_Type
{
    None,
    Poision = 1,
    Bleed = 2,
    Burn = 3,
    EnergyRate = 4,
    EnergyValue = 6,
    LifeDrain = 7
}
