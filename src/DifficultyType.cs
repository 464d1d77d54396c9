/// <summary>
/// Difficulty kinds; Max is 6 after Purgatory, yet Hero 7 and VeryHardDungeon 8 follow it.
/// </summary>
public enum DifficultyType
{
    None,
    Normal,
    Elite,
    Nightmare,
    Hell,
    Purgatory,
    Max,
    Hero,
    VeryHardDungeon
}
