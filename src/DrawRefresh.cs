/// <summary>
/// Price of one draw-list refresh.
/// </summary>
[ProtoBuf.ProtoContract]
public class DrawRefresh
{
	[ProtoBuf.ProtoMember(1)]
	public int price;
}
