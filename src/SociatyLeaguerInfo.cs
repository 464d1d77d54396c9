/// <summary>
/// One member of the player's guild.
/// </summary>
[ProtoBuf.ProtoContract]
public class SociatyLeaguerInfo
{
	/// <summary>
	/// Deserialized by protobuf-net with fixed tags; user_id is a 64-bit long, so narrowing it to
	/// int would lose values.
	/// </summary>
	[ProtoBuf.ProtoMember(1)]
	public long user_id;
	/// <summary>
	/// nickname and head stay null when the message omits them.
	/// </summary>
	[ProtoBuf.ProtoMember(2)]
	public string nickname;
	[ProtoBuf.ProtoMember(3)]
	public string head;
	[ProtoBuf.ProtoMember(4)]
	public int vip;
	[ProtoBuf.ProtoMember(5)]
	public int job;
	[ProtoBuf.ProtoMember(6)]
	public int level;
	[ProtoBuf.ProtoMember(7)]
	public int time;
	[ProtoBuf.ProtoMember(8)]
	public int fight_point;
	[ProtoBuf.ProtoMember(9)]
	public int today_construct;
	[ProtoBuf.ProtoMember(10)]
	public int yesterday_construct;
	[ProtoBuf.ProtoMember(11)]
	public int total_construct;
}
