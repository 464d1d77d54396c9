/// <summary>
/// Hours of the day (0-23) at which the mystery shop refreshes.
/// </summary>
[ProtoBuf.ProtoContract]
public class MysteryShopConfig
{
	[ProtoBuf.ProtoMember(1)]
	public int mystery_refreshtime1;
	[ProtoBuf.ProtoMember(2)]
	public int mystery_refreshtime2;
}
