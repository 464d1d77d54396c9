/// <summary>
/// Refining skill of one level.
/// </summary>
[ProtoBuf.ProtoContract]
public class EquipWashingSkill
{
	[ProtoBuf.ProtoMember(1)]
	public int skill_id;
	[ProtoBuf.ProtoMember(2)]
	public int skill_level;
}
