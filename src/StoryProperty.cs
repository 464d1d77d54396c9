using System.Collections.Generic;

/// <summary>
/// Story part of a battle's data (BattleCardsPropertyResponse.storyProperty): the scenes with their
/// enemy points, the enemies that story events spawn, the random buff pick-ups, the reward enemies
/// the helping friend, the energy drain rate and the rewards the enemies drop.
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
    [ProtoBuf.ProtoMember(6), System.ComponentModel.DefaultValue(1.0f)]
    public float energy_drain = 1.0f;
    [ProtoBuf.ProtoMember(7)]
    public Card2pb.RandReward normalReward;
    [ProtoBuf.ProtoMember(8)]
    public Card2pb.RandReward bossReward;
    [ProtoBuf.ProtoMember(9)]
    public Card2pb.RandReward chestReward;
    [ProtoBuf.ProtoMember(10)]
    public Card2pb.RandReward reward;
}
