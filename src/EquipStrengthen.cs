/// <summary>
/// Cost of strengthening equipment of a quality to a strengthen level (times).
/// </summary>
[ProtoBuf.ProtoContract]
public class EquipStrengthen
{
	[ProtoBuf.ProtoMember(1)]
	public int quality;
	[ProtoBuf.ProtoMember(2)]
	public int times;
	[ProtoBuf.ProtoMember(3)]
	public int gold;
	[ProtoBuf.ProtoMember(4)]
	public int item_id;
	[ProtoBuf.ProtoMember(5)]
	public int item_num;
}
