/// <summary>
/// Row of the mine table (GameInfo.storyMine), found by its id.
/// </summary>
[ProtoBuf.ProtoContract]
public class StoryMine
{
    [ProtoBuf.ProtoMember(1)]
    public int id;
}
