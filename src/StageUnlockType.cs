/// <summary>
/// StoryStage.lock_storyid of a stage no other stage unlocks.
/// </summary>
public enum StageUnlockType
{
	NotLock = 0
}
