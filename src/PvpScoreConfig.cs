/*
 * Ranked PvP settings deserialized by protobuf-net; the ProtoMember numbers are wire tags and must
 * stay fixed, and the lists start empty rather than null.
 */
using System.Collections.Generic;
using Card2pb;

/// <summary>
/// Score ring (ranked PvP) settings.
/// </summary>
[ProtoBuf.ProtoContract]
public class PvpScoreConfig
{
	[ProtoBuf.ProtoMember(1)]
	public string pvpscore_desc;
	[ProtoBuf.ProtoMember(2)]
	public int max_vigor;
	[ProtoBuf.ProtoMember(3)]
	public int vigor_cd;
	[ProtoBuf.ProtoMember(4)]
	public int cost_coins;
	[ProtoBuf.ProtoMember(5)]
	public List<int> pvp_day = new List<int>();
	[ProtoBuf.ProtoMember(6)]
	public List<BossBattleType> battle_type = new List<BossBattleType>();
}
