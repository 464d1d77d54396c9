/// <summary>
/// Refining range of one attribute at an equipment quality: values between min_low and max_low show in colour; max is the cap.
/// </summary>
[ProtoBuf.ProtoContract]
public class EquipWashing
{
	[ProtoBuf.ProtoMember(1)]
	public int id;
	[ProtoBuf.ProtoMember(2)]
	public int quality;
	[ProtoBuf.ProtoMember(3)]
	public string attr;
	[ProtoBuf.ProtoMember(4)]
	public int min_low;
	[ProtoBuf.ProtoMember(5)]
	public int max_low;
	[ProtoBuf.ProtoMember(6)]
	public int max;
	[ProtoBuf.ProtoMember(7)]
	public int color;
}
