/*
 * Holds one difficulty's crusade state as a protobuf-net contract; each field is read and written
 * by its member tag, so the tag numbers must not change while the server still sends them.
 */
using System.Collections.Generic;
using Card2pb;

/// <summary>
/// The player's crusade progress at one difficulty; status 3 means the crusade is finished.
/// </summary>
[ProtoBuf.ProtoContract]
public class UserChallenge
{
	[ProtoBuf.ProtoMember(1)]
	public int status;
	[ProtoBuf.ProtoMember(2)]
	public int batch;
	[ProtoBuf.ProtoMember(3)]
	public int passed;
	[ProtoBuf.ProtoMember(4)]
	public int refresh_num;
	[ProtoBuf.ProtoMember(5)]
	public int sweep_vip;
	[ProtoBuf.ProtoMember(6)]
	public int sweep_voucher_num;
	[ProtoBuf.ProtoMember(7)]
	public List<int> shop_step = new List<int>();
	[ProtoBuf.ProtoMember(8)]
	public EnemyInfo enemy_info;
	[ProtoBuf.ProtoMember(9)]
	public List<ChallengeCard> user_cards = new List<ChallengeCard>();
	[ProtoBuf.ProtoMember(10)]
	public List<ChallengeCard> enemy_cards = new List<ChallengeCard>();
}
