using System.Collections.Generic;
using Card2pb;

/// <summary>
/// Enemy properties built on the client for one story (gold rush waves).
/// </summary>
[ProtoBuf.ProtoContract]
public class GameInfo_EnemyProperty
{
	[ProtoBuf.ProtoMember(1)]
	public List<EnemyProperty> enemy = new List<EnemyProperty>();
}
