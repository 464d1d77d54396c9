/// <summary>
/// A change of one member's job in the guild.
/// </summary>
[ProtoBuf.ProtoContract]
public class ChangeSociatyJob
{
	[ProtoBuf.ProtoMember(1)]
	public long user_id;
	[ProtoBuf.ProtoMember(2)]
	public int job;
}
