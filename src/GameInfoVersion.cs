/// <summary>
/// Version of each game-info table the client holds; 0 means the table must be downloaded.
/// </summary>
[ProtoBuf.ProtoContract]
public class GameInfoVersion
{
	[ProtoBuf.ProtoMember(1)]
	public int gbase;
	[ProtoBuf.ProtoMember(2)]
	public int story;
	[ProtoBuf.ProtoMember(3)]
	public int reward;
	[ProtoBuf.ProtoMember(4)]
	public int config;
	[ProtoBuf.ProtoMember(5)]
	public int sign;
	[ProtoBuf.ProtoMember(6)]
	public int equip;
}
