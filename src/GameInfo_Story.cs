/*
 * Protobuf-net root message for the story table; its nine tagged members are lists of one record
 * kind each, loaded together, and all start empty so absent kinds never read as null.
 */
using System.Collections.Generic;
using Card2pb;

/// <summary>
/// The story game-info table (gameinfo.story.bin): chapters, stages, enemies.
/// </summary>
[ProtoBuf.ProtoContract]
public class GameInfo_Story
{
	[ProtoBuf.ProtoMember(1)]
	public List<StoryChapter> storyChapter = new List<StoryChapter>();
	[ProtoBuf.ProtoMember(2)]
	public List<StoryStage> storyStage = new List<StoryStage>();
	[ProtoBuf.ProtoMember(3)]
	public List<StoryScene> storyScene = new List<StoryScene>();
	[ProtoBuf.ProtoMember(4)]
	public List<StoryEnemy> storyEnemy = new List<StoryEnemy>();
	[ProtoBuf.ProtoMember(5)]
	public List<Enemy> enemy = new List<Enemy>();
	[ProtoBuf.ProtoMember(6)]
	public List<StoryFog> storyFog = new List<StoryFog>();
	[ProtoBuf.ProtoMember(7)]
	public List<StoryStarup> storyStarup = new List<StoryStarup>();
	[ProtoBuf.ProtoMember(8)]
	public List<StoryTip> storyTip = new List<StoryTip>();
	/// <summary>
	/// goldRush records live in this story table under tag 9, separate from the GoldRushConfig list
	/// of the base settings.
	/// </summary>
	[ProtoBuf.ProtoMember(9)]
	public List<GoldRush> goldRush = new List<GoldRush>();
}
