/// <summary>
/// One slot of a player's shop list: the shop table id on sale and whether it was bought
/// (is_shop 1).
/// </summary>
[ProtoBuf.ProtoContract]
public class ShopBaseItem
{
	[ProtoBuf.ProtoMember(1)]
	public int id;
	[ProtoBuf.ProtoMember(2)]
	public int is_shop;
}
