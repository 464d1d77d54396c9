/*
 * Protobuf contract for world boss settings; its members are bound by tags 1 and 2, not by name.
 */
using System.Collections.Generic;
using Card2pb;

/// <summary>
/// World boss settings.
/// </summary>
[ProtoBuf.ProtoContract]
public class WorldBossConfig
{
	[ProtoBuf.ProtoMember(1)]
	public string worldboss_desc;
	[ProtoBuf.ProtoMember(2)]
	public List<BossBattleType> battle_type = new List<BossBattleType>();
}
