using ProtoBuf;

/// <summary>
/// One line of a draw's prize list (getDrawLineupResponse.DrawLineup): the reward type and id
/// and its chance.
/// </summary>
[ProtoContract]
public class DrawLineup : IExtensible
{
	[ProtoMember(1)]
	public int type;

	[ProtoMember(2)]
	public long id;

	[ProtoMember(3)]
	public float rate;

	private IExtension extensionObject;

	IExtension IExtensible.GetExtensionObject(bool createIfMissing)
	{
		return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}
}
