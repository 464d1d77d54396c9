using System.Collections.Generic;

/// <summary>
/// Facebook share settings of the config table.
/// </summary>
[ProtoBuf.ProtoContract]
public class FacebookConfig
{
	[ProtoBuf.ProtoMember(1)]
	public int mode;
	[ProtoBuf.ProtoMember(2)]
	public string contenturl;
	[ProtoBuf.ProtoMember(3)]
	public List<string> share = new List<string>();
	[ProtoBuf.ProtoMember(4)]
	public List<string> imageurl = new List<string>();
}
