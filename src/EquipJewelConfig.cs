/// <summary>
/// Jewel inlay settings: gold per inlay, the story that unlocks inlay, and the jewel slots opened per equipment colour.
/// </summary>
[ProtoBuf.ProtoContract]
public class EquipJewelConfig
{
	[ProtoBuf.ProtoMember(1)]
	public int jewel_inlay_cost;
	[ProtoBuf.ProtoMember(2)]
	public int unlock_story_id;
	[ProtoBuf.ProtoMember(3)]
	public int blue_drill_2;
	[ProtoBuf.ProtoMember(4)]
	public int purple_drill_2;
	[ProtoBuf.ProtoMember(5)]
	public int purple_drill_3;
	[ProtoBuf.ProtoMember(6)]
	public int orange_drill_2;
	[ProtoBuf.ProtoMember(7)]
	public int orange_drill_3;
	[ProtoBuf.ProtoMember(8)]
	public int orange_drill_4;
}
