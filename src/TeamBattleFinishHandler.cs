using UnityNet;

/// <summary>
/// Keeps the team battle's result the match server pushes ("Team_BattleResult") for the analysis
/// screen.
/// </summary>
public class TeamBattleFinishHandler : NetworkHandler
{
	public void OnNetworkEvent(NetPacket packet)
	{
		TeamBattleFinish finish = ClientManager.ParseStream<TeamBattleFinish>(packet);
		if (finish != null)
		{
			StateRealTimeAnalyzing.mTeamBattleFinish = finish;
		}
	}
}
