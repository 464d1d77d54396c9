using System.Collections.Generic;
using Card2pb;

/// <summary>
/// The sign-in game-info table (gameinfo.sign.bin).
/// </summary>
[ProtoBuf.ProtoContract]
public class GameInfo_Sign
{
	[ProtoBuf.ProtoMember(1)]
	public List<Sign> sign = new List<Sign>();
}
