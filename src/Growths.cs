using System.Collections.Generic;
using Card2pb;

/// <summary>
/// The growth target: its conditions, the player's progress on each (task), the reward sets to choose from, the next level it opens at and its flag (0 not reached, 1 ready, 2 taken).
/// </summary>
[ProtoBuf.ProtoContract]
public class Growths
{
	[ProtoBuf.ProtoMember(1)]
	public List<Condition> condition = new List<Condition>();
	[ProtoBuf.ProtoMember(2)]
	public List<Condition> task = new List<Condition>();
	[ProtoBuf.ProtoMember(3)]
	public List<RandReward> reward = new List<RandReward>();
	[ProtoBuf.ProtoMember(4)]
	public int nextlevel;
	[ProtoBuf.ProtoMember(5)]
	public int flag;
}
