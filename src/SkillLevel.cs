/// <summary>
/// Cost of raising a skill to a level.
/// </summary>
[ProtoBuf.ProtoContract]
public class SkillLevel
{
	[ProtoBuf.ProtoMember(1)]
	public int skill_id;
	[ProtoBuf.ProtoMember(2)]
	public int level;
	[ProtoBuf.ProtoMember(3)]
	public int gold;
	[ProtoBuf.ProtoMember(4)]
	public int item_id;
	[ProtoBuf.ProtoMember(5)]
	public int item_num;
}
