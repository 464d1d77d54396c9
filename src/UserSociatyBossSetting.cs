using System.Collections.Generic;

/// <summary>
/// The guild boss now: its state (CurrentStateType), level, times (server seconds), life left in percent, the challenge log, and the cards it is weak against with their bonus.
/// </summary>
[ProtoBuf.ProtoContract]
public class UserSociatyBossSetting
{
	[ProtoBuf.ProtoMember(1)]
	public int id;
	[ProtoBuf.ProtoMember(2)]
	public int level;
	[ProtoBuf.ProtoMember(3)]
	public int boss_state;
	[ProtoBuf.ProtoMember(4)]
	public int start_time;
	[ProtoBuf.ProtoMember(5)]
	public int keep_time;
	[ProtoBuf.ProtoMember(6)]
	public int inspire_time;
	[ProtoBuf.ProtoMember(7)]
	public int hp_rate;
	[ProtoBuf.ProtoMember(8)]
	public string log;
	[ProtoBuf.ProtoMember(9)]
	public List<int> super_card = new List<int>();
	[ProtoBuf.ProtoMember(10)]
	public List<int> super_card_plus = new List<int>();
}
