/// <summary>
/// The player's guild as the server pushes it (userSociaty).
/// </summary>
[ProtoBuf.ProtoContract]
public class UserSociaty
{
	/// <summary>
	/// The ProtoMember numbers are the field tags that protobuf-net matches on, not the names, so a
	/// field can be renamed but its number must stay the same.
	/// </summary>
	[ProtoBuf.ProtoMember(1)]
	public int id;
	[ProtoBuf.ProtoMember(2)]
	public string name;
	[ProtoBuf.ProtoMember(3)]
	public string icon;
	[ProtoBuf.ProtoMember(4)]
	public string declaration;
	[ProtoBuf.ProtoMember(5)]
	public string chairman_nickname;
	[ProtoBuf.ProtoMember(6)]
	public int level;
	[ProtoBuf.ProtoMember(7)]
	public int count;
	[ProtoBuf.ProtoMember(8)]
	public int rank;
	[ProtoBuf.ProtoMember(9)]
	public int fight_point;
	/// <summary>
	/// Shown as label_Con_value in the guild shop top bar.
	/// </summary>
	[ProtoBuf.ProtoMember(10)]
	public int construct;
	[ProtoBuf.ProtoMember(11)]
	public int today_construct;
	[ProtoBuf.ProtoMember(12)]
	public int tree_level;
	[ProtoBuf.ProtoMember(13)]
	public int institute_level;
	[ProtoBuf.ProtoMember(14)]
	public int shop_level;
	[ProtoBuf.ProtoMember(15)]
	public int fengmo_level;
	[ProtoBuf.ProtoMember(16)]
	public int battle_level;
	[ProtoBuf.ProtoMember(17)]
	public int mine_level;
	[ProtoBuf.ProtoMember(18)]
	public int has_new_apply;
	[ProtoBuf.ProtoMember(19)]
	public int auto_accept;
	[ProtoBuf.ProtoMember(20)]
	public int accept_level;
}
