/// <summary>
/// The player's gold rush record.
/// </summary>
[ProtoBuf.ProtoContract]
public class UserGoldRush
{
	[ProtoBuf.ProtoMember(1)]
	public long user_id;
	[ProtoBuf.ProtoMember(2)]
	public int times;
	[ProtoBuf.ProtoMember(3)]
	public int max_wave;
	[ProtoBuf.ProtoMember(4)]
	public int today_max_wave;
	[ProtoBuf.ProtoMember(5)]
	public int week_rank;
}
