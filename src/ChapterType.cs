/// <summary>
/// Kind of a story chapter, from its id (StoryInfo.GetChapterType).
/// </summary>
public enum ChapterType
{
	campaign_ = 1,
	events_ = 2,
	app_store_ = 3
}
