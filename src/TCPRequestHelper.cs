/*
 * Builds and sends two PVP requests through ClientManager and turns their replies into
 * BattleStatus state and integer results. PVPRequest resets SyncDataHandler and sends the level
 * and pvp integral. It reports 1 for a real opponent (pvp_enemy_id > 0) and 2 for a robot match in
 * room 1, and makes no call on a null reply. PVPReadyRequest reports 0 at once when disconnected;
 * otherwise it reports 1 after handing the reply to BattleStatus.
 */
using System;
using GameProto;

public static class TCPRequestHelper
{
    public static void PVPRequest(Action<int> okAction)
    {
        // Clears isSync so that it turns true again only when sync data arrives for this match.
        SyncDataHandler.Init();

        PVPRequest proto = new PVPRequest();
        proto.level = GameRuntimeData.userinfo.level;
        proto.pvpscore = GameRuntimeData.userinfo.pvp_integral;

        Logger.Out(typeof(TCPRequestHelper), LogLevel.DEBUG, "pvp score:" + proto.pvpscore);


        ClientManager.Get.SendStream2<PVPRequest, PVPResponse>("PVPRequest", proto, (PVPResponse r) =>
            {
                if (r != null)
                {
                    // For example, an enemy id of 0 or less takes the robot branch, which leaves
                    // currentPVP unchanged.
                    if (r.pvp_enemy_id > 0)
                    {
                        UnityEngine.Debug.Log("pvp request success:fight with other player.");
                        GameRuntimeData.currentPVP = r.pvp_enemy_id;
                        BattleStatus.isRealtime = true;
                        BattleStatus.RoomID = r.room_id;
                        BattleStatus.TeamNo = r.group_id;
                        BattleStatus.randomSeed = r.randseed;
                        okAction(1);
                    }
                    else
                    {
                        UnityEngine.Debug.Log("pvp request success:fight with robot.");
                        BattleStatus.isRealtime = false;
                        // Robot matches always use room 1 instead of a server room id.
                        BattleStatus.RoomID = 1;
                        BattleStatus.TeamNo = r.group_id;
                        BattleStatus.randomSeed = r.randseed;
                        okAction(2);
                    }
                }
            });
    }

    public static void PVPReadyRequest(Action<int> callback)
    {
        if (!ClientManager.Get.IsConnected())
        {
            callback(0);
            return;
        }

        PVPReadyRequest proto = new PVPReadyRequest();
        proto.room_id = BattleStatus.RoomID;
        // The response is passed to BattleStatus unchecked, and the callback gets 1 whenever this
        // reply callback runs.
        ClientManager.Get.SendStream2<PVPReadyRequest, PVPReadyResponse>("PVPReady", proto, (PVPReadyResponse response) =>
        {
            BattleStatus.OnBattleReadyResponse(response);
            callback(1);
        });
    }
}
