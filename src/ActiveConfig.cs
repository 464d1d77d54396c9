/// <summary>
/// One box of the daily activity bar: the activity points it needs and its reward pack.
/// </summary>
[ProtoBuf.ProtoContract]
public class ActiveConfig
{
	[ProtoBuf.ProtoMember(1)]
	public int active;
	[ProtoBuf.ProtoMember(2)]
	public int reward_id;
}
