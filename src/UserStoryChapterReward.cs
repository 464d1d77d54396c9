using System.Collections.Generic;

/// <summary>
/// Star rewards the player has taken in one chapter: the numbers (1 to 3) of the boxes opened.
/// </summary>
[ProtoBuf.ProtoContract]
public class UserStoryChapterReward
{
	[ProtoBuf.ProtoMember(1)] public List<int> box = new List<int>();
}
