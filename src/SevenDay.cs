using System.Collections.Generic;
using Card2pb;

/// <summary>
/// One target of the seven-day event: its day, conditions, reward and flag (0 not reached, 1 reward ready, 2 taken).
/// </summary>
[ProtoBuf.ProtoContract]
public class SevenDay
{
	[ProtoBuf.ProtoMember(1)]
	public int day;
	[ProtoBuf.ProtoMember(2)]
	public List<Condition> condition = new List<Condition>();
	[ProtoBuf.ProtoMember(3)]
	public RandReward reward;
	[ProtoBuf.ProtoMember(4)]
	public int flag;
}
