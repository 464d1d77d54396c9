using System.Collections.Generic;
using ProtoBuf;

/// <summary>
/// Game-info table of the words not allowed in names and chat (gameinfo.badword.bin).
/// </summary>
[ProtoContract]
public class BadWord : IExtensible
{
	[ProtoMember(1)]
	public List<string> words = new List<string>();

	private IExtension extensionObject;

	IExtension IExtensible.GetExtensionObject(bool createIfMissing)
	{
		return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}
}
