using Card2pb;

/// <summary>
/// One arena fight in the record: the opponent (user_id, area, name, level, head, first card), won (status), the rank change and the time (server seconds).
/// </summary>
[ProtoBuf.ProtoContract]
public class PvpFightRecordContainer
{
	[ProtoBuf.ProtoMember(1)]
	public long user_id;
	[ProtoBuf.ProtoMember(2)]
	public int area;
	[ProtoBuf.ProtoMember(3)]
	public string name;
	[ProtoBuf.ProtoMember(4)]
	public int level;
	[ProtoBuf.ProtoMember(5)]
	public string head;
	[ProtoBuf.ProtoMember(6)]
	public UserCard userCard;
	[ProtoBuf.ProtoMember(7)]
	public bool status;
	[ProtoBuf.ProtoMember(8)]
	public int rank_change;
	[ProtoBuf.ProtoMember(9)]
	public int time;
}
