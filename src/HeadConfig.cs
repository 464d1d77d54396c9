/// <summary>
/// One system head icon.
/// </summary>
[ProtoBuf.ProtoContract]
public class HeadConfig
{
	[ProtoBuf.ProtoMember(1)]
	public string name;
}
