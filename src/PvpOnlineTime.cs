/// <summary>
/// One opening window of real-time PvP: day of the week (0 or 7 is Sunday) and "HH:mm" start and end.
/// </summary>
[ProtoBuf.ProtoContract]
public class PvpOnlineTime
{
	[ProtoBuf.ProtoMember(1)]
	public int start_day;
	[ProtoBuf.ProtoMember(2)]
	public string start_time;
	[ProtoBuf.ProtoMember(3)]
	public string end_time;
}
