/*
 * Sends the local player's battle state to the peer and stores the peer's state when it comes
 * back. Sync packs the user's identity, each entry of battleInfo.myProperty serialized to bytes,
 * any reward enemy properties, and one CardData summary per non-servant card into a PVPSyncData,
 * then sends it as "pvpSyncData". OnNetworkEvent handles the incoming packet: it sets isSync,
 * rebuilds the BattleStatus lists from the byte arrays and, if battleInfo exists, runs
 * BattleStatus.SyncData and fires the pending callback with 1. The static fields m_callback and
 * m_isSync are shared between both paths, and Init resets only m_isSync.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityNet;
using GameProto;
using Card2pb;
using System;

public class SyncDataHandler : NetworkHandler
{
	/// <summary>
	/// Completion callback kept by Sync while no peer data exists yet; it is cleared only after a
	/// successful sync with battleInfo present.
	/// </summary>
	private static Action<int> m_callback = null;
    private static bool m_isSync = false;
    public static bool isSync
    {
        get
        {
            return m_isSync;
        }
    }

    public static void Init()
    {
        m_isSync = false;
    }

	void NetworkHandler.OnNetworkEvent (UnityNet.NetPacket packet)
	{
        var proto = ClientManager.ParseStream<PVPSyncData>(packet);
        // A packet that fails to parse reports 0 but leaves m_callback registered, so a later good
        // packet can still report 1.
        if (proto == null)
        {
			if ( m_callback != null ) {
				m_callback(0);
			}
            return;
        }
		m_isSync = true;

		BattleStatus.pvpUserData = proto;
        UnityEngine.Debug.Log(string.Concat("pvp userid:", BattleStatus.pvpUserData.user_id, ",score:", BattleStatus.pvpUserData.user_score) );

		// A fresh list on every packet, so properties never build up across syncs; a non-null list
		// also makes later Sync calls complete at once.
		BattleStatus.pvpPlayerProperties = new List<Card2pb.PlayerProperty> ();
		foreach (byte[] one in proto.pvpPlayerPropertyData) {
			Card2pb.PlayerProperty playerProperty = JPParser.ProtoRuntimeDeserialize<Card2pb.PlayerProperty>(one);

			BattleStatus.pvpPlayerProperties.Add(playerProperty);
		}


		//奖励词条数据
		BattleStatus.pvpRewardProperties = new List<Card2pb.EnemyProperty> ();

		// The reward data is optional; when it is absent, pvpRewardProperties stays an empty list
		// rather than null.
		if ( proto.pvpRewardEnemyData != null ) {
			foreach (byte[] one in proto.pvpRewardEnemyData) {
				Card2pb.EnemyProperty enemyProperty = JPParser.ProtoRuntimeDeserialize<Card2pb.EnemyProperty>(one);
				
				BattleStatus.pvpRewardProperties.Add(enemyProperty);
			}
		}



		// Without battleInfo the peer data is stored, but SyncData is skipped and the callback
		// stays pending.
		if (BattleStatus.battleInfo != null) {
			BattleStatus.SyncData ();
			
			if ( m_callback != null ) {
				// The field is cleared before the call, so the callback fires once even if it
				// calls Sync again.
				Action<int> callback = m_callback;
				m_callback = null;
				callback(1);
			}
		}
    }

    /// <summary>
    /// Requires BattleStatus.battleInfo and GameRuntimeData.userinfo to be non-null, since both are
    /// dereferenced without checks.
    /// </summary>
    public static void Sync(Action<int> callback)
    {
        PVPSyncData proto = new PVPSyncData();
		proto.user_id = GameRuntimeData.userinfo.id;
		proto.user_area = GameRuntimeData.AreaId;
		proto.user_score = GameRuntimeData.userinfo.threevsthree;
		proto.user_level = GameRuntimeData.userinfo.level;
		proto.nick_name = GameRuntimeData.userinfo.nickname;
		proto.session = GameRuntimeData.Session;

		foreach (Card2pb.PlayerProperty one in BattleStatus.battleInfo.myProperty) {
			byte[] oneBuf = JPParser.ProtoRuntimeSerialize<Card2pb.PlayerProperty>(one);
            proto.pvpPlayerPropertyData.Add(oneBuf);
        }


		if ( BattleStatus.battleInfo.storyProperty != null &&  BattleStatus.battleInfo.storyProperty.rewardEnemyProperty != null) {
			foreach (var one in BattleStatus.battleInfo.storyProperty.rewardEnemyProperty) {
				byte[] oneBuf = JPParser.ProtoRuntimeSerialize<Card2pb.EnemyProperty>(one);
				proto.pvpRewardEnemyData.Add(oneBuf);
			}
		}




		// myServant holds servant cards, keyed by position, only while the main-card summaries
		// below are built; it is emptied again before sending, and anything it held earlier is
		// lost.
		BattleManager.share.myServant.Clear ();

		foreach (PlayerProperty one in BattleStatus.battleInfo.myProperty) {

			//是否是仆从
			if ( !GameRuntimeData.IsServant(one.position) ) {
				continue;
			}

			BattleCardData data = new BattleCardData();
			data.CopyFrom (one, false, false);
			BattleManager.share.myServant [one.position] = data;
		}


		foreach (PlayerProperty one in BattleStatus.battleInfo.myProperty)
		{
			//仆从不参与数据统计
			if ( GameRuntimeData.IsServant(one.position) ) {
				continue;
			}
			
			BattleCardData data = new BattleCardData();
			data.CopyFrom (one, false, false);
			
			CardData cardData = new CardData();
			cardData.id = one.card_id;
			cardData.level = one.level;
			// The life sent is the maximum computed by BattleCardData, not a raw field of the
			// property.
			cardData.life = data.get_life_max();
			cardData.main = true;

			//蛋的复活技能			
			SkillData relive_skill = data.skillList.Find (x => (x.trigger_type_1 == AiTriggerType.dying));
			if (relive_skill != null) {
				cardData.relive_skill_id = relive_skill.id;
				cardData.relive_skill_cd = relive_skill.cd_time;
			} else {
				cardData.relive_skill_id = -1;
				cardData.relive_skill_cd = -1;
			}



			proto.cards.Add(cardData);

		}

		BattleManager.share.myServant.Clear ();


        // No reply callback is passed; the answering "pvpSyncData" packet reaches OnNetworkEvent
        // through the handler that TCPClient registers.
        ClientManager.Get.SendStream<PVPSyncData>("pvpSyncData", proto, null);
        UnityEngine.Debug.Log(string.Format("start sync pvp data({0})...", proto.pvpPlayerPropertyData.Count));

        if (BattleStatus.pvpPlayerProperties != null)
        {
            callback(1);
        }
        else
        {
            m_callback = callback;
        }
    }
}
