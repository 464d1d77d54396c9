using System.Collections.Generic;
using Card2pb;

/// <summary>
/// An enemy as the tips show it (Enemy, Level, Name, Desc), or the crusade opponent the server sends (id, name, level, fight_point and its cards).
/// </summary>
[ProtoBuf.ProtoContract]
public class EnemyInfo
{
	[ProtoBuf.ProtoMember(1)]
	public Enemy Enemy;
	[ProtoBuf.ProtoMember(2)]
	public int Level;
	[ProtoBuf.ProtoMember(3)]
	public string Name;
	[ProtoBuf.ProtoMember(4)]
	public string Desc;
	[ProtoBuf.ProtoMember(5)]
	public long id;
	[ProtoBuf.ProtoMember(6)]
	public string name;
	[ProtoBuf.ProtoMember(7)]
	public int level;
	[ProtoBuf.ProtoMember(8)]
	public int fight_point;
	[ProtoBuf.ProtoMember(9)]
	public List<CardBaseInfo> userCard = new List<CardBaseInfo>();
}
