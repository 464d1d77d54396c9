using Card2pb;

/// <summary>
/// One prize of the balloon shop and whether it was taken (state 1).
/// </summary>
[ProtoBuf.ProtoContract]
public class drawRewards
{
	[ProtoBuf.ProtoMember(1)]
	public RandReward reward;
	[ProtoBuf.ProtoMember(2)]
	public int state;
}
