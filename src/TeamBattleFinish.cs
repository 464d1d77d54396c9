using System.Collections.Generic;
using ProtoBuf;

/// <summary>
/// End of a team battle, pushed by the match server as "Team_BattleResult": the winning team and
/// every player's result.
/// </summary>
[ProtoContract]
public class TeamBattleFinish : IExtensible
{
	[ProtoMember(1)]
	public int TeamNo;

	[ProtoMember(2)]
	public List<TeamBattleResult> Results = new List<TeamBattleResult>();

	private IExtension extensionObject;

	IExtension IExtensible.GetExtensionObject(bool createIfMissing)
	{
		return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}
}
