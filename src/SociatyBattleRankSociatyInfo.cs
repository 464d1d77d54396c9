/// <summary>
/// One guild in the guild war ranking.
/// </summary>
[ProtoBuf.ProtoContract]
public class SociatyBattleRankSociatyInfo
{
	[ProtoBuf.ProtoMember(1)]
	public string name;
}
