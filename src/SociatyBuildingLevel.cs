/// <summary>
/// Guild construction needed to reach a building level.
/// </summary>
[ProtoBuf.ProtoContract]
public class SociatyBuildingLevel
{
	[ProtoBuf.ProtoMember(1)]
	public int level;
	[ProtoBuf.ProtoMember(2)]
	public int need_construct;
}
