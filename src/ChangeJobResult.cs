/// <summary>
/// Result of one job change; error 0 means it was done.
/// </summary>
[ProtoBuf.ProtoContract]
public class ChangeJobResult
{
	[ProtoBuf.ProtoMember(1)]
	public int error;
}
