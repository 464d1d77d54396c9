/// <summary>
/// One shop slot of the shop table in gameinfo: what the slot sells (goodstype, itemid, num), in
/// which shop and at which position, and its price in the shop's currency.
/// </summary>
[ProtoBuf.ProtoContract]
public class Shop
{
	[ProtoBuf.ProtoMember(1)]
	public int id;
	[ProtoBuf.ProtoMember(2)]
	public int type;
	[ProtoBuf.ProtoMember(3)]
	public int position;
	[ProtoBuf.ProtoMember(4)]
	public int goodstype;
	[ProtoBuf.ProtoMember(5)]
	public long itemid;
	[ProtoBuf.ProtoMember(6)]
	public int num;
	[ProtoBuf.ProtoMember(7)]
	public int price;
}
