/// <summary>
/// Chapter ids of the three trial chapters (blue, green, purple materials).
/// </summary>
public enum CommonConstant
{
	ChapterTrialBlue = 3001,
	ChapterTrialGreen = 3002,
	ChapterTrialPurple = 3003
}
