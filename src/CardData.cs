/// <summary>
/// A hero in a real-time PvP team sync: card, level, full life, whether it fights (main) and its revive skill (-1 when none).
/// </summary>
[ProtoBuf.ProtoContract]
public class CardData
{
	[ProtoBuf.ProtoMember(1)]
	public long id;
	[ProtoBuf.ProtoMember(2)]
	public int level;
	[ProtoBuf.ProtoMember(3)]
	public int life;
	[ProtoBuf.ProtoMember(4)]
	public bool main;
	[ProtoBuf.ProtoMember(5)]
	public int relive_skill_id;
	[ProtoBuf.ProtoMember(6)]
	public float relive_skill_cd;
}
