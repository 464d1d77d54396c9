/*
 * Guild war settings deserialized by protobuf-net: plain fields keyed by their ProtoMember tags,
 * with no logic of their own. Tag numbers must never change or be reused, since stored and sent
 * data are matched by tag, not by name.
 */
using System.Collections.Generic;

/// <summary>
/// Guild war settings: requirements, gem costs, timings (seconds) and the dragon events.
/// </summary>
[ProtoBuf.ProtoContract]
public class SociatyBattleConfig
{
	[ProtoBuf.ProtoMember(1)]
	public int min_sociaty_level;
	[ProtoBuf.ProtoMember(2)]
	public int personal_number_limit;
	[ProtoBuf.ProtoMember(3)]
	public int start_hour;
	[ProtoBuf.ProtoMember(4)]
	public int keep_time;
	[ProtoBuf.ProtoMember(5)]
	public int recover_time;
	[ProtoBuf.ProtoMember(6)]
	public int quick_battle_vip;
	[ProtoBuf.ProtoMember(7)]
	public int access_rank_kill_count;
	[ProtoBuf.ProtoMember(8)]
	public int construct;
	[ProtoBuf.ProtoMember(9)]
	public int tower_construct;
	[ProtoBuf.ProtoMember(10)]
	public int morale;
	[ProtoBuf.ProtoMember(11)]
	public int remove;
	[ProtoBuf.ProtoMember(12)]
	public int strike;
	[ProtoBuf.ProtoMember(13)]
	public int demolitions;
	[ProtoBuf.ProtoMember(14)]
	public int doubleDamage;
	[ProtoBuf.ProtoMember(15)]
	public int dieRefreah;
	/// <summary>
	/// The cost lists start empty, so a message without them leaves an empty list rather than null.
	/// </summary>
	[ProtoBuf.ProtoMember(16)]
	public List<int> refresh_player_money = new List<int>();
	[ProtoBuf.ProtoMember(17)]
	public List<int> buy_bomb_diamond = new List<int>();
	[ProtoBuf.ProtoMember(18)]
	public int original_bomb_count;
	[ProtoBuf.ProtoMember(19)]
	public List<int> normal_vs_dragon_cost = new List<int>();
	[ProtoBuf.ProtoMember(20)]
	public List<int> full_vs_dragon_cost = new List<int>();
	[ProtoBuf.ProtoMember(21)]
	public int big_dragon_id;
	/// <summary>
	/// String fields stay null when the message omits them.
	/// </summary>
	[ProtoBuf.ProtoMember(22)]
	public string big_dragon_buff_name;
	[ProtoBuf.ProtoMember(23)]
	public string big_dragon_buff_desc;
	[ProtoBuf.ProtoMember(24)]
	public string big_dragon_buff_icon;
	[ProtoBuf.ProtoMember(25)]
	public int big_dragon_buff_keep_time;
	[ProtoBuf.ProtoMember(26)]
	public int big_dragon_start_time;
	[ProtoBuf.ProtoMember(27)]
	public int big_dragon_alive_time;
	[ProtoBuf.ProtoMember(28)]
	public int big_dragon_alive_again_time;
	[ProtoBuf.ProtoMember(29)]
	public int little_dragon_id;
	[ProtoBuf.ProtoMember(30)]
	public string little_dragon_buff_desc;
	[ProtoBuf.ProtoMember(31)]
	public int little_dragon_buff_add_score_rate;
	[ProtoBuf.ProtoMember(32)]
	public int little_dragon_alive_time;
}
