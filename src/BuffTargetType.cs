/// <summary>
/// Buff target kinds: Default 0, value 1 unused, Self to TargetEnemies 2 to 4, marks at 1001 and
/// 1002.
/// </summary>
public enum BuffTargetType
{
    Default,
    Self = 2,
    SelfGroup = 3,
    TargetEnemies = 4,
    LightningMark = 1001,
    BloodMark = 1002
}
