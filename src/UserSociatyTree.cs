/// <summary>
/// Level and experience of the guild tree.
/// </summary>
[ProtoBuf.ProtoContract]
public class UserSociatyTree
{
	[ProtoBuf.ProtoMember(1)]
	public int level;
	[ProtoBuf.ProtoMember(2)]
	public int exp;
}
