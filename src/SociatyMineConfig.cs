/*
 * Guild mine settings deserialized by protobuf-net: plain fields matched by tag. battle_start_day
 * starts empty instead of null, so it can be iterated without a null check.
 */
using System.Collections.Generic;

/// <summary>
/// Guild mine settings.
/// </summary>
[ProtoBuf.ProtoContract]
public class SociatyMineConfig
{
	[ProtoBuf.ProtoMember(1)]
	public int max_mine_vigor;
	[ProtoBuf.ProtoMember(2)]
	public int mine_vigor_cd;
	[ProtoBuf.ProtoMember(3)]
	public int mine_time;
	[ProtoBuf.ProtoMember(4)]
	public List<int> battle_start_day = new List<int>();
	[ProtoBuf.ProtoMember(5)]
	public int battle_start_time;
	[ProtoBuf.ProtoMember(6)]
	public int battle_duration_time;
	[ProtoBuf.ProtoMember(7)]
	public int max_cheer_time;
	[ProtoBuf.ProtoMember(8)]
	public int cheer_add_value;
	[ProtoBuf.ProtoMember(9)]
	public int mine_win_score;
	[ProtoBuf.ProtoMember(10)]
	public int refresh_card_cost;
}
