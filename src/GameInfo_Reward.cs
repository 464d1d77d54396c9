using System.Collections.Generic;
using Card2pb;

/// <summary>
/// The reward game-info table (gameinfo.reward.bin): reward packs and their entries.
/// </summary>
[ProtoBuf.ProtoContract]
public class GameInfo_Reward
{
	[ProtoBuf.ProtoMember(1)]
	public List<RandRewardPack> randRewardPack = new List<RandRewardPack>();
	[ProtoBuf.ProtoMember(2)]
	public List<RandRewardDetail> randRewardDetail = new List<RandRewardDetail>();
}
