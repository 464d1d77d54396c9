/// <summary>
/// One player asking to join the guild.
/// </summary>
[ProtoBuf.ProtoContract]
public class ApplySociatyUserInfo
{
	[ProtoBuf.ProtoMember(1)]
	public long user_id;
	[ProtoBuf.ProtoMember(2)]
	public string nickname;
	[ProtoBuf.ProtoMember(3)]
	public int level;
	[ProtoBuf.ProtoMember(4)]
	public int vip;
	[ProtoBuf.ProtoMember(5)]
	public int fight_point;
}
