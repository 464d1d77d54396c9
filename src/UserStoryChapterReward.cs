/// <summary>
/// Star rewards the player has taken in one chapter.
/// </summary>
[ProtoBuf.ProtoContract]
public class UserStoryChapterReward
{
}
