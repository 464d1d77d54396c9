/// <summary>
/// Equipment refining settings: wash stones spent per refine.
/// </summary>
[ProtoBuf.ProtoContract]
public class EquipWashingConfig
{
	[ProtoBuf.ProtoMember(1)]
	public int wash_cost;
}
