/// <summary>
/// Formation limit kinds: Null 0, then Man through Undead as 1 to 9.
/// </summary>
public enum FormationLimitType
{
    Null = 0,
    Man,
    Woman,
    Physics,
    Magic,
    Tank,
    Human,
    Elf,
    Beast,
    Undead
}
