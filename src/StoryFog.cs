/// <summary>
/// Row of the story fog table (GameInfo_Story.storyFog): the fog of the level map that a story
/// clears, keyed by the story id.
/// </summary>
[ProtoBuf.ProtoContract]
public class StoryFog
{
    [ProtoBuf.ProtoMember(1)]
    public int story_id;
}
