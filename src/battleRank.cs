using ProtoBuf;

/// <summary>
/// A player's line of the guild war battle ranking (getBattleLogResponse.rank); @int is the
/// score.
/// </summary>
[ProtoContract]
public class battleRank : IExtensible
{
	[ProtoMember(1)]
	public long uid;

	[ProtoMember(2)]
	public string userName;

	[ProtoMember(3)]
	public int level;

	[ProtoMember(4)]
	public int sociaty_id;

	[ProtoMember(5)]
	public string SociatyName;

	[ProtoMember(6)]
	public int area;

	[ProtoMember(7)]
	public int @int;

	[ProtoMember(8)]
	public int killNum;

	private IExtension extensionObject;

	IExtension IExtensible.GetExtensionObject(bool createIfMissing)
	{
		return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}
}
