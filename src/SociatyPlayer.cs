/// <summary>
/// A player of another guild on the star map.
/// </summary>
[ProtoBuf.ProtoContract]
public class SociatyPlayer
{
	[ProtoBuf.ProtoMember(1)]
	public long id;
	[ProtoBuf.ProtoMember(2)]
	public string nickname;
	[ProtoBuf.ProtoMember(3)]
	public int level;
	[ProtoBuf.ProtoMember(4)]
	public string icon;
	[ProtoBuf.ProtoMember(5)]
	public int fight_point;
	[ProtoBuf.ProtoMember(6)]
	public int perStarNum;
	[ProtoBuf.ProtoMember(7)]
	public int ttl;
}
