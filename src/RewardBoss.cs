/// <summary>
/// Reward pack of one guild boss level.
/// </summary>
[ProtoBuf.ProtoContract]
public class RewardBoss
{
	[ProtoBuf.ProtoMember(1)]
	public int boss_level;
	[ProtoBuf.ProtoMember(2)]
	public int reward_id;
}
