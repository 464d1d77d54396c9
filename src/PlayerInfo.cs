/// <summary>
/// Name, level and head of a player in a law/chaos battle.
/// </summary>
[ProtoBuf.ProtoContract]
public class PlayerInfo
{
	[ProtoBuf.ProtoMember(1)]
	public string name;
	[ProtoBuf.ProtoMember(2)]
	public int level;
	[ProtoBuf.ProtoMember(3)]
	public string head;
}
