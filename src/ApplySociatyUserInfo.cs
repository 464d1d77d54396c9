/// <summary>
/// One player asking to join the guild.
/// </summary>
[ProtoBuf.ProtoContract]
public class ApplySociatyUserInfo
{
	[ProtoBuf.ProtoMember(1)]
	public long user_id;
}
