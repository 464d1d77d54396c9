using Card2pb;

/// <summary>
/// Both sides of the current guild war with their lineups; status is 1 while the war runs.
/// </summary>
[ProtoBuf.ProtoContract]
public class UserSociatyBattleFullInfo
{
	[ProtoBuf.ProtoMember(1)]
	public int status;
	[ProtoBuf.ProtoMember(2)]
	public SociatyBattleSociatyInfo mySociaty;
	[ProtoBuf.ProtoMember(3)]
	public SociatyBattleSociatyInfo opponentSociaty;
}
