/// <summary>
/// One notice line of the guild mine.
/// </summary>
[ProtoBuf.ProtoContract]
public class SociatyEvent
{
	[ProtoBuf.ProtoMember(1)]
	public string text;
}
