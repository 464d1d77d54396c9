/// <summary>
/// The player's own standing in the guild: job, join time and tree watering counters (server times in seconds).
/// </summary>
[ProtoBuf.ProtoContract]
public class UserSociatyPersonal
{
	[ProtoBuf.ProtoMember(1)]
	public int job;
	[ProtoBuf.ProtoMember(2)]
	public int time;
	[ProtoBuf.ProtoMember(3)]
	public int construct;
	[ProtoBuf.ProtoMember(4)]
	public int current_time;
	[ProtoBuf.ProtoMember(5)]
	public int gold_water_tree_cd;
	[ProtoBuf.ProtoMember(6)]
	public int gem_water_tree_cd;
	[ProtoBuf.ProtoMember(7)]
	public int super_water_tree;
}
