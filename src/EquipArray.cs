/// <summary>
/// One equipment to wear: the player's equipment id (0 takes the slot off) and its slot.
/// </summary>
[ProtoBuf.ProtoContract]
public class EquipArray
{
	[ProtoBuf.ProtoMember(1)]
	public int ueid;
	[ProtoBuf.ProtoMember(2)]
	public int site;
}
