using Card2pb;

/// <summary>
/// One bounty task of the player: stars (difficulty), reward and state (0 running, 1 reward ready, 2 taken).
/// </summary>
[ProtoBuf.ProtoContract]
public class BountyTasks
{
	[ProtoBuf.ProtoMember(1)]
	public int id;
	[ProtoBuf.ProtoMember(2)]
	public int star;
	[ProtoBuf.ProtoMember(3)]
	public int state;
	[ProtoBuf.ProtoMember(4)]
	public RandReward reward;
}
