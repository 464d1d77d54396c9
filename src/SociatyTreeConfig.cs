/// <summary>
/// Guild tree settings.
/// </summary>
[ProtoBuf.ProtoContract]
public class SociatyTreeConfig
{
	/// <summary>
	/// Deserialized by protobuf-net and matched by the ProtoMember tags, so the numbers one to
	/// eight must not change; absent ints stay zero.
	/// </summary>
	[ProtoBuf.ProtoMember(1)]
	public int gold_water_cost;
	[ProtoBuf.ProtoMember(2)]
	public int gem_water_cost;
	[ProtoBuf.ProtoMember(3)]
	public int super_water_cost;
	[ProtoBuf.ProtoMember(4)]
	public int super_water_cost_add;
	[ProtoBuf.ProtoMember(5)]
	public int super_water_exp;
	[ProtoBuf.ProtoMember(6)]
	public int super_water_self_construct;
	[ProtoBuf.ProtoMember(7)]
	public int super_water_sociaty_construct;
	[ProtoBuf.ProtoMember(8)]
	public int super_water_vip_limit;
}
