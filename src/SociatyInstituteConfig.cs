/*
 * Guild academy settings read with protobuf-net; both lists start empty, and tags one to three
 * must stay fixed.
 */
using System.Collections.Generic;
using Card2pb;

/// <summary>
/// Guild academy settings.
/// </summary>
[ProtoBuf.ProtoContract]
public class SociatyInstituteConfig
{
	[ProtoBuf.ProtoMember(1)]
	public int add_institute_jonintime;
	[ProtoBuf.ProtoMember(2)]
	public List<InstituteLockNum> institutelocknum = new List<InstituteLockNum>();
	[ProtoBuf.ProtoMember(3)]
	public List<InstituteReward> institutereward = new List<InstituteReward>();
}
