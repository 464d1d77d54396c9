using System.Collections.Generic;

/// <summary>
/// Story part of a battle's data (BattleCardsPropertyResponse.storyProperty): the scenes with their
/// enemy points, the enemies that story events spawn, the random buff pick-ups, the reward enemies
/// and the helping friend.
/// </summary>
[ProtoBuf.ProtoContract]
public class StoryProperty
{
    [ProtoBuf.ProtoMember(1)]
    public List<Card2pb.SceneProperty> sceneProperty = new List<Card2pb.SceneProperty>();
    [ProtoBuf.ProtoMember(2)]
    public List<Card2pb.EnemyProperty> eventEnemyProperty = new List<Card2pb.EnemyProperty>();
    [ProtoBuf.ProtoMember(3)]
    public List<Card2pb.EnemyProperty> randomBuffEnemyProperty = new List<Card2pb.EnemyProperty>();
    [ProtoBuf.ProtoMember(4)]
    public List<Card2pb.EnemyProperty> rewardEnemyProperty = new List<Card2pb.EnemyProperty>();
    [ProtoBuf.ProtoMember(5)]
    public Card2pb.PlayerProperty friendProperty;
}
