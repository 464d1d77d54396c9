/*
 * Real-time PvP settings read with protobuf-net; each ProtoMember number is the field's wire tag,
 * so renumbering breaks existing data.
 */
using System.Collections.Generic;
using Card2pb;

/// <summary>
/// Real-time PvP settings.
/// </summary>
[ProtoBuf.ProtoContract]
public class PvpConfig
{
	[ProtoBuf.ProtoMember(1)]
	public List<int> pvp_reward = new List<int>();
	[ProtoBuf.ProtoMember(2)]
	public int invitetime;
	[ProtoBuf.ProtoMember(3)]
	public List<PvpOnlineTime> thvth_time = new List<PvpOnlineTime>();
	[ProtoBuf.ProtoMember(4)]
	public List<PvpOnlineTime> thvth_fair_time = new List<PvpOnlineTime>();
}
