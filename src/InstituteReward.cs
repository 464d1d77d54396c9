/// <summary>
/// One donation option of the guild academy: its cost and the experience and construction it gives.
/// </summary>
[ProtoBuf.ProtoContract]
public class InstituteReward
{
	[ProtoBuf.ProtoMember(1)]
	public int type;
	[ProtoBuf.ProtoMember(2)]
	public int cost;
	[ProtoBuf.ProtoMember(3)]
	public int exp;
	[ProtoBuf.ProtoMember(4)]
	public int construct;
	[ProtoBuf.ProtoMember(5)]
	public int sociatyconstruct;
}
