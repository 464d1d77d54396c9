/// <summary>
/// Guild settings per guild level: daily box rewards and shop size.
/// </summary>
[ProtoBuf.ProtoContract]
public class SociatyBasic
{
	[ProtoBuf.ProtoMember(1)]
	public int level;
	[ProtoBuf.ProtoMember(2)]
	public int reward;
	[ProtoBuf.ProtoMember(3)]
	public int reward2;
	[ProtoBuf.ProtoMember(4)]
	public int reward3;
	[ProtoBuf.ProtoMember(5)]
	public int shop_num;
	[ProtoBuf.ProtoMember(6)]
	public int depot;
	[ProtoBuf.ProtoMember(7)]
	public int vicechairman_depot;
	[ProtoBuf.ProtoMember(8)]
	public int colonel_depot;
	[ProtoBuf.ProtoMember(9)]
	public int cream_depot;
}
