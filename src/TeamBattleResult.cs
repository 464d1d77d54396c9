using ProtoBuf;

/// <summary>
/// One player's line of a team battle's result (inside TeamBattleFinish).
/// </summary>
[ProtoContract]
public class TeamBattleResult : IExtensible
{
	[ProtoMember(1)]
	public long UserID;

	[ProtoMember(2)]
	public int CardID;

	[ProtoMember(3)]
	public int TotalDamage;

	[ProtoMember(4)]
	public int KillNum;

	[ProtoMember(5)]
	public int Score;

	[ProtoMember(6)]
	public bool IsMVP;

	private IExtension extensionObject;

	IExtension IExtensible.GetExtensionObject(bool createIfMissing)
	{
		return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}
}
