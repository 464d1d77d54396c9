/*
 * Takes the match server's pvpResult packet and ends the battle once. If any unit in our own list
 * has the winner's user id the battle is won; otherwise it is lost.
 */
using UnityNet;

/// <summary>
/// "pvpResult": the match server's verdict on a real-time battle, the user id of the winning side.
/// </summary>
public class BattlePVPFinish : NetworkHandler
{
    [ProtoBuf.ProtoContract]
    public class Result : ProtoBuf.IExtensible
    {
        /// <summary>
        /// Protobuf field 1, the user id of the winning side.
        /// </summary>
        [ProtoBuf.ProtoMember(1)]
        public long winner_id;

        private ProtoBuf.IExtension extensionObject;

        /// <summary>
        /// Lets protobuf-net keep fields it does not know about in extensionObject.
        /// </summary>
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    public void OnNetworkEvent(NetPacket packet)
    {
        Result result = ClientManager.ParseStream<Result>(packet);
        // Only the first verdict counts: once the battle has a result, later packets change
        // nothing.
        if (result == null || BattleManager.share == null || BattleManager.share.winner != BattleManager.Winner.NoResult)
        {
            return;
        }
        // Any id found on no unit of ours, an unknown one included, counts as a loss.
        bool mine = false;
        foreach (BattlePlayer p in BattleManager.share.playerlist)
        {
            if (p != null && p.runtimeData.user_id == result.winner_id)
            {
                mine = true;
                break;
            }
        }
        if (mine)
        {
            BattleManager.share.SetBattleWin();
        }
        else
        {
            BattleManager.share.SetBattleLose();
        }
    }
}
