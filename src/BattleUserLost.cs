using UnityNet;

/// <summary>
/// "pvpPlayerLost": the match server reports that the other side left the real-time battle, which
/// the remaining side wins.
/// </summary>
public class BattleUserLost : NetworkHandler
{
    public void OnNetworkEvent(NetPacket packet)
    {
        if (BattleManager.share != null && BattleManager.share.winner == BattleManager.Winner.NoResult)
        {
            BattleManager.share.SetBattleWin();
        }
    }
}
