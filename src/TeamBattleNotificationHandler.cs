using UnityNet;

/// <summary>
/// Team chat during a team battle ("Team_BattleNotification"): Notify sends one to the team, and
/// those received wait in StateBattleMain.mNotification until the battle screen shows them.
/// </summary>
public class TeamBattleNotificationHandler : NetworkHandler
{
	public static void Notify(GameProto.TeamBattleNotification info)
	{
		if (ClientManager.Get != null)
		{
			ClientManager.Get.SendStream<GameProto.TeamBattleNotification>("Team_BattleNotification", info, null);
		}
	}

	public void OnNetworkEvent(NetPacket packet)
	{
		GameProto.TeamBattleNotification info = ClientManager.ParseStream<GameProto.TeamBattleNotification>(packet);
		if (info != null)
		{
			StateBattleMain.mNotification = info;
		}
	}
}
