/// <summary>
/// Difficulty of the dream boss stages (StoryStage.difficulty).
/// </summary>
public enum Difficulty
{
	CommonDiff = 1,
	HardDiff = 2,
	VeryHardDiff = 3,
	HellDiff = 4
}
