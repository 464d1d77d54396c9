/// <summary>
/// One entry of the guild's history log (server time in seconds).
/// </summary>
[ProtoBuf.ProtoContract]
public class UserSociatyHistory
{
	[ProtoBuf.ProtoMember(1)]
	public int time;
	[ProtoBuf.ProtoMember(2)]
	public string content;
}
