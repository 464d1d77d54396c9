/*
 * Guild boss settings read with protobuf-net; inspire_gem starts empty, so it is never null when
 * the message omits it.
 */
using System.Collections.Generic;

/// <summary>
/// Guild boss settings.
/// </summary>
[ProtoBuf.ProtoContract]
public class SociatyBossConfig
{
	[ProtoBuf.ProtoMember(1)]
	public int free_times;
	[ProtoBuf.ProtoMember(2)]
	public List<int> inspire_gem = new List<int>();
	[ProtoBuf.ProtoMember(3)]
	public int inspire_job;
	[ProtoBuf.ProtoMember(4)]
	public int inspire_plus;
	[ProtoBuf.ProtoMember(5)]
	public int send_reward_hour;
}
