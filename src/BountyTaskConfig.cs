using System.Collections.Generic;

/// <summary>
/// Bounty task settings: refresh hours and per-star gem costs and reward rates (percent).
/// </summary>
[ProtoBuf.ProtoContract]
public class BountyTaskConfig
{
	[ProtoBuf.ProtoMember(1)]
	public List<int> refresh_time = new List<int>();
	[ProtoBuf.ProtoMember(2)]
	public List<int> gem = new List<int>();
	[ProtoBuf.ProtoMember(3)]
	public List<int> level_add = new List<int>();
}
