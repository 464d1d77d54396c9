using System.Collections.Generic;

/// <summary>
/// Skill levels to add to one card: skill slots (0-based) and levels added.
/// </summary>
[ProtoBuf.ProtoContract]
public class CardSkillUpgradeForOneCard
{
	[ProtoBuf.ProtoMember(1)]
	public int id;
	[ProtoBuf.ProtoMember(2)]
	public List<int> skill_index = new List<int>();
	[ProtoBuf.ProtoMember(3)]
	public List<int> skill_add = new List<int>();
}
