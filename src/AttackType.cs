/// <summary>
/// Attack kinds: None 0, then Physic, Magic and Life as 1 to 3.
/// </summary>
public enum AttackType
{
    None = 0,
    Physic,
    Magic,
    Life
}
