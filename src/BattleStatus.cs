/*
 * Holds the battle state as static fields, so the whole process shares one copy and nothing resets
 * it except the init and sync methods below. A battle is set up by choosing battleType and the
 * opponent info; the Set*PVPInfo methods clear isRealtime. InitDataForBattle then seeds rand and
 * decides whether to wait for the network. Realtime matches stay not ready until
 * OnBattleReadyResponse marks them ready and loads the server's packet index. SyncMyData and
 * SyncEnemyData gather both sides' property lists into battleInfo, SyncData swaps in the enemy
 * player list and merges rewards, and Init must run before PVPGenerateHash uses its key bytes.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

using Card2pb;
using GameProto;
using UnityNet;

/// <summary>
/// 战斗相关属性,放不同类型中，将所有类全局化，这意味着游戏中类型只能有一个实例。
/// </summary>
public static class BattleStatus
{
    public static bool OnEnterGame = true;
    public static bool IsFighting = false;

    public const int MAX_HEROS = 5;
    public const int FRIEND_START_INDEX = 10;
    public static int MAX_FRIEND_INDEX
    {
        get { return 15; }
    }

    // Battle

    public static float mPullCamera = 1.0f;
    public static BattlePlayer ToShowBoss = null;
    public static Vector3 scenecenter = Vector3.zero;
    public static int mRoteCamera = 0;
    public static int mRoteCamera1 = 0;
    public static int mRoteCamera2 = 0;
    public static StageInfo unlockstage = null;
    public static bool backFromShilian = false;
    public static bool main2adventure = false;
    public static int ScoreRingAttackType = 0;
    public static int WorldBossAttackType = 0;
    public static int RobStarAttackType = 0;
    public static RandPvpScoreResponse ScoreRingEnemy = null;
    public static ScorePvpBattleResponse scorePvpResponse = null;
    public static WorldBossBattleResponse worldBossResponse = null;
    public static RobPvpBattleResponse RobPvpBattleResponse = null;
    public static CrossStoryResponse CrossStoryResponse = null;
    public static chestNumResponse RealTimeResponse = null;
    public static bool back2scorering2 = false;
    public static bool usegem2upgrade = false;
    public static int CrusadeDifficultyIndex = 0;

    public static BattleCardsPropertyResponse battleInfo = null;
    public static List<PlayerProperty> pvpPlayerProperties = null;
    public static List<EnemyProperty> pvpRewardProperties = null;
    /// <summary>
    /// Starts as an empty object, then is replaced by each Set*PVPInfo method and, for realtime
    /// battles only, by InitDataForSync.
    /// </summary>
    public static PVPSyncData pvpUserData = new PVPSyncData();

    public const string hash_key = "HASH_KEY_PLACEHOLDER";
    /// <summary>
    /// Filled only by Init from hash_key as UTF-8 and null until then; PVPGenerateHash passes it on
    /// unchanged.
    /// </summary>
    private static byte[] hash_key_bytes;
    public static bool isPvpPlayerLost = false;

    // 战斗类型
    public static BattleType m_battleType = BattleType.ChuangGuan;
    /// <summary>
    /// Any assignment, even of the current value, also resets TestType to None, so TestType must be
    /// set after battleType to take effect.
    /// </summary>
    public static BattleType battleType
    {
        get
        {
            return m_battleType;
        }
        set
        {
            m_battleType = value;
            TestType = BattleType.None;
        }
    }
    public static BattleType TestType;
    public static bool isRealtime = false;

    public static int pvpTime = 0;
    /// <summary>
    /// True only for RealTime1v1 while isRealtime is false; for example, RealTime1v1 with
    /// isRealtime true gives false, and Arena gives false either way.
    /// </summary>
    public static bool isRealtimePVPRobot
    {
        get
        {
            if (battleType == BattleType.RealTime1v1)
            {
                if (isRealtime)
                    return false;

                return true;
            }

            return false;
        }
    }

    public static int NopairKillMonsters = 0;
    public static int NopairOldKillMonsters = 0;

    public static int NopairBuff = 0;
    public static int NopairOldBuff = 0;


    public static bool networkReady = false;
    public static int RoomID = 0;
    public static int TeamNo = 0;
    public static int randomSeed = 0;
    /// <summary>
    /// Replaced by InitDataForBattle with one seeded from randomSeed, so values drawn before that
    /// call come from this unseeded instance.
    /// </summary>
    public static System.Random rand = new System.Random();

    /// <summary>
    /// The stored value is XORed with userinfo.sun and XORed again on read. With sun 5, setting 3
    /// stores 6 and reading gives 6^5 = 3. If sun changes between set and get, the read differs
    /// from what was set, and both accessors need GameRuntimeData.userinfo to exist.
    /// </summary>
    public static int goldrushwave
    {
        get
        {
            return hideGoldRushWave ^ GameRuntimeData.userinfo.sun;
        }
        set
        {
            hideGoldRushWave = value ^ GameRuntimeData.userinfo.sun;
        }
    }
    private static int hideGoldRushWave = 0;

    private static int m_packet_index = 0;
    /// <summary>
    /// Read-only from outside; it changes only through UpdatePacketIndex, which adds one, and
    /// OnBattleReadyResponse, which overwrites it with the server's value.
    /// </summary>
    public static int packet_index
    {
        get
        {
            return m_packet_index;
        }
    }
    public static void UpdatePacketIndex()
    {
        m_packet_index++;
    }

    public static double crosstime = 0;

    // 防止穿越之前测试PVP一个老BUg
    public static bool iscamskipfollowcontrol = false;
    public static float m_OldDist = 0;
    public static float m_movecamtime = 0;

    public static int tocreateenemy = 0;
                                         
    public static bool IsInBattle = false;

    public static bool IsToPorter = false;
    public static bool IsStartToPorter = false;

    public static bool IsEneteredMystore = false;

    public static bool AiEnable = true;

    // 已经观察过星星的关卡列表。如果已经经过就不再显示
    public static List<int> CheckedStarsChaps = new List<int>();
    public static int newunlockstarstageid = 0;

    public static BattleFromType from = BattleFromType.Default;

    public static int Team1TowerID = 3200031;
    public static int Team2TowerID = 3200030;

    public static bool IsNewUnionWarWin = false;
    public static bool MainStageButtonExpand = true;
    public static List<RandRewardDetail> extRewardList = null;

    // 用于开关轮子相关设置
    public static bool FirstZoneRandom = false;
    public static int firstzone = 0;
    public static int TowerLevel { get { return 100; } }   // 牧场等级

    // 装备升级是否完成
     public static bool isEquipUpgradeFinish = false;

    // 用于举报功能数据
    public static ReportUserInfo reportuserinfo = new ReportUserInfo();

    public static List<UserCardData> PvPUserCardDataList = null;

    // 用于开关第一次弹出活动界面相关
     public static bool isShowedHuodong = false;

    // 用于记录是否第一次为攻城略地
    public static StateCrusade.DifficultyType CrusadeLastDiffType = StateCrusade.DifficultyType.NONE;

    // 用于开关第一次弹出小伙伴界面
    public static bool isShowFundHint = true;

    // 用于控制塔的Debug双倍、50次双倍和没有双倍的状态
    public static bool isTowerDouble = false;

    // 用于记录离线战斗是否出现SSR
    public static bool first_get_ssr = false;

    // 五星强制评论保存一次游戏启动时间
    public static int fivestarpraise_starttime = 0;

    /// <summary>
    /// Linear search that returns the first entry whose id matches. Returns null when the list is
    /// null or nothing matches.
    /// </summary>
    public static UserCardData FindPvPUserCard(int userCardId)
    {
        if (PvPUserCardDataList == null)
            return null;

        UserCardData findData = null;
        foreach (UserCardData item in PvPUserCardDataList)
        {
            if (item.id == userCardId)
            {
                findData = item;
                break;
            }
        }

        return findData;
    }

    /// <summary>
    /// Matches on card_id rather than id and returns the first hit. When the list is null the loop
    /// is skipped, and the result is null unless isGetFakeData asks for a fallback.
    /// </summary>
    public static UserCardData FindPvPUserCardWithCardID(long cardid, bool isGetFakeData = false)
    {
        UserCardData findData = null;
        if (PvPUserCardDataList != null)
        foreach (UserCardData item in PvPUserCardDataList)
        {
            if (item.card_id == cardid)
            {
                findData = item;
                break;
            }
        }
        // The fallback is a new UserCardData filled by MakeFakeData from the card database entry
        // for cardid. It is returned but never added to PvPUserCardDataList, so each miss builds a
        // fresh one.
        if(isGetFakeData == true && findData == null)
        {
            //没有找到这个卡，所以需要用card_id创造一个fake的卡角色数据
            UserCardData fakedata = new UserCardData();
            Card2pb.Card card = GameInfoDatabase.FindCard(cardid);
            fakedata.MakeFakeData(card);
            findData = fakedata;
        }

        return findData;
    }

    /// <summary>
    /// True when id is anywhere in CheckedStarsChaps; an empty list gives false.
    /// </summary>
    public static bool ChapIsCheckedStars(int id)
    {
        foreach(int v in CheckedStarsChaps)
        {
            if (v == id)
                return true;
        }
        return false;
    }

    // 将某个关卡列为需要检测领取奖励的列表
    public static void ChapNeedCheckStars(int id)
    {
        // Finds the index of the first occurrence and removes only that one; an id not in the list
        // leaves it unchanged.
        int v = -1;
        for (int i = 0; i < CheckedStarsChaps.Count; ++i)
        {
            if (CheckedStarsChaps[i] == id)
            {
                v = i;
                break;
            }
        }
        if (v >= 0)
            CheckedStarsChaps.RemoveAt(v);
    }

    /// <summary>
    /// Adds id only when it is absent, so as long as the list changes only through this method and
    /// ChapNeedCheckStars it holds no duplicates.
    /// </summary>
    public static void ChapCheckedStars(int id)
    {
        foreach (int v in CheckedStarsChaps)
        {
            if (v == id)
                return;
        }

        CheckedStarsChaps.Add(id);
    }

    /// <summary>
    /// 播放延时音乐
    /// </summary>
    /// <param name="name"></param>
    /// <param name="delay"></param>
    /// <returns></returns>
    public static IEnumerator PlayMusicDelay(string name, float delay)
    {
        // Must be started as a coroutine to run at all. WaitForSeconds counts scaled time, so with
        // Time.timeScale at 0 the music never starts.
        yield return new WaitForSeconds(delay);
        MusicPlayer2D.share.Loop(name);
    }

    /// <summary>
    /// 播放延时音效
    /// </summary>
    /// <param name="name"></param>
    /// <param name="delay"></param>
    /// <returns></returns>
    public static IEnumerator PlaySoundDelay(string name, float delay)
    {
        // Same as PlayMusicDelay but plays a one-shot effect through SoundPlayer2D instead of
        // looping music.
        yield return new WaitForSeconds(delay);
        SoundPlayer2D.share.PlayEffect(name);
    }

    public static void Init()
    {
        // Must run before any PVPGenerateHash call, since that method reads hash_key_bytes and
        // nothing else fills it.
        hash_key_bytes = System.Text.Encoding.UTF8.GetBytes(hash_key);
    }

    /// <summary>
    /// 每次战斗开始前调用，用于初始化战斗相关的数据内容
    /// </summary>
    public static void InitDataForBattle()
    {
        // isRealtime must already be decided when this is called, because it picks both the seed
        // and the network state.
        if (isRealtime)
        {
            networkReady = false;
            // The Ticks value is cast from long to int, keeping the low 32 bits. networkReady
            // stays false until OnBattleReadyResponse arrives.
            randomSeed = (int)System.DateTime.Now.Ticks;
        }
        else
        {
            // Offline battles keep whatever randomSeed already holds, so two battles with the same
            // seed draw the same sequence from rand.
            networkReady = true;
        }
        // A fresh Random is built on every call, so earlier draws never carry into the next
        // battle.
        rand = new System.Random(randomSeed);
    }

    public static void InitDataForSync()
    {
        // Clears the gathered property data so the next SyncMyData, SyncEnemyData and SyncData
        // calls start from an empty battleInfo.
        battleInfo = null;
        pvpPlayerProperties = null;
        pvpRewardProperties = null;
        pvpPlayerProperties = null;
        // Only realtime battles drop the opponent info. Otherwise the data set earlier by a
        // Set*PVPInfo method survives.
        if (isRealtime)
        {
            pvpUserData = new PVPSyncData();
        }
        RoomID = 0;
        isPvpPlayerLost = false;
    }

    public static void SyncMyData(List<PlayerProperty> playerProperties, List<EnemyProperty> summonProperties, List<EnemyProperty> randomBuffEnemyProperties)
    {
        // battleInfo is created on demand with every list empty, so the Add calls below never meet
        // a null list on a new object.
        if (battleInfo == null)
        {
            battleInfo = new BattleCardsPropertyResponse();
            battleInfo.myProperty = new List<PlayerProperty>();
            battleInfo.playerProperty = new List<PlayerProperty>();
            battleInfo.storyProperty = new StoryProperty();
            battleInfo.storyProperty.rewardEnemyProperty = new List<EnemyProperty>();
            battleInfo.storyProperty.randomBuffEnemyProperty = new List<EnemyProperty>();
        }

        // Entries are appended without any check, so calling this twice with the same list adds
        // every property twice; null arguments are skipped.
        if (playerProperties != null)
        {
            foreach (var pp in playerProperties)
            {
                battleInfo.myProperty.Add(pp);
            }
        }
        if (summonProperties != null)
        {
            foreach (var pp in summonProperties)
            {
                battleInfo.storyProperty.rewardEnemyProperty.Add(pp);
            }
        }
        if (randomBuffEnemyProperties != null)
        {
            foreach (var pp in randomBuffEnemyProperties)
            {
                battleInfo.storyProperty.randomBuffEnemyProperty.Add(pp);
            }
        }
    }

    /// <summary>
    /// get other battlecardresponse instance to sync other's data,then use SyncData to refresh all
    /// </summary>
    /// <param name="playerProperties"></param>
    /// <param name="summonProperties"></param>
    public static void SyncEnemyData(List<PlayerProperty> playerProperties, List<EnemyProperty> summonProperties)
    {
        if (battleInfo == null)
        {
            battleInfo = new BattleCardsPropertyResponse();
            battleInfo.myProperty = new List<PlayerProperty>();
            battleInfo.playerProperty = new List<PlayerProperty>();
            battleInfo.storyProperty = new StoryProperty();
            battleInfo.storyProperty.rewardEnemyProperty = new List<EnemyProperty>();
            battleInfo.storyProperty.randomBuffEnemyProperty = new List<EnemyProperty>();
        }

        if (playerProperties != null)
        {
            foreach (var pp in playerProperties)
            {
                int cardid = pp.card_id;
                Card2pb.Card card = GameInfoDatabase.FindCard(cardid);

                // Enemy players go into playerProperty, while summons share rewardEnemyProperty
                // with SyncMyData's summon list.
                battleInfo.playerProperty.Add(pp);
            }
        }
        if (summonProperties != null)
        {
            foreach (var pp in summonProperties)
            {
                battleInfo.storyProperty.rewardEnemyProperty.Add(pp);
            }
        }
    }

    public static void SyncData()
    {
        if (battleInfo != null)
        {
            // Replaces, rather than merges, the player list with pvpPlayerProperties, which may be
            // null; SetRobotPVPInfo sets it to null, for example.
            battleInfo.playerProperty = pvpPlayerProperties;
            if (pvpRewardProperties != null)
            {
                foreach (var summon in pvpRewardProperties)
                {
                    if (battleInfo.storyProperty == null)
                    {
                        battleInfo.storyProperty = new StoryProperty();
                    }
                    // A reward is added only when no entry with the same enemy_id exists, so
                    // repeated SyncData calls do not duplicate summons.
                    if (battleInfo.storyProperty.rewardEnemyProperty.Find(x => x.enemy_id == summon.enemy_id) == null)
                    {
                        battleInfo.storyProperty.rewardEnemyProperty.Add(summon);
                    }
                }
            }
        }
    }

    /// <summary>
    /// PvP中用来获得对方的基础信息，比如昵称，ID，等级，等，不包含用来战斗的卡牌
    /// </summary>
    /// <param name="recorder"></param>
    public static void setComputerPVPrecordInfo(PvpFightRecordContainer recorder)
    {
        // Clears isRealtime and builds new opponent info from the record, with score and area
        // fixed at 0.
        isRealtime = false;
        pvpUserData = new PVPSyncData();
        pvpUserData.user_id = recorder.user_id;
        pvpUserData.user_level = recorder.level;
        pvpUserData.user_score = 0;
        pvpUserData.nick_name = recorder.name;
        pvpUserData.user_area = 0;
    }

    /// <summary>
    /// PvP中用来获得对方的基础信息，比如昵称，ID，等级，等，不包含用来战斗的卡牌
    /// </summary>
    /// <param name="pvp"></param>
    public static void SetComputerPVPInfo(PlayerContainer pvp)
    {
        // Same as setComputerPVPrecordInfo but takes id, level and name from a PlayerContainer.
        isRealtime = false;
        pvpUserData = new PVPSyncData();
        pvpUserData.user_id = pvp.id;
        pvpUserData.user_level = pvp.level;
        pvpUserData.user_score = 0;
        pvpUserData.nick_name = pvp.name;
        pvpUserData.user_area = 0;
    }

    /// <summary>
    /// PvP中 通过服务器取到对方数据，比如昵称、ID、等级等，不包含用来战斗的卡牌
    /// </summary>
    /// <param name="response"></param>
    public static void SetRobotPVPInfo(BattleCardsPropertyResponse response)
    {
        isRealtime = false;
        pvpUserData = new PVPSyncData();
        pvpUserData.user_id = response.enemy_id;
        // The response carries no level, so the opponent is always shown at level 1.
        pvpUserData.user_level = 1;
        pvpUserData.user_score = 0;
        pvpUserData.nick_name = response.enemy_name;
        pvpUserData.user_area = 0;

        // The session is kept so PVPGenerateHash can be given the session of this match.
        pvpUserData.session = response.session;

        // Also clears the enemy player list, so a following SyncData sets
        // battleInfo.playerProperty to null unless pvpPlayerProperties is set again first.
        pvpPlayerProperties = null;
    }

    public static void OnBattleReadyResponse(PVPReadyResponse response)
    {
        pvpTime = response.timeStamp;
        networkReady = true;
        // Loads the server's packet index so later UpdatePacketIndex calls count on from it rather
        // than from the local value.
        m_packet_index = response.packet_index;
    }

    /// <summary>
    /// 当是联网Pvp模式时用于判断客户端是否是房主
    /// </summary>
    /// <returns></returns>
    public static bool IsRoomOwner()
    {
        // Any non-realtime battle counts as owner; in realtime only the client with TeamNo 1 does.
        if (!isRealtime || BattleStatus.TeamNo == 1)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// 看是客户端主角才需要LocalUpdate
    /// </summary>
    /// <param name="p"></param>
    /// <returns></returns>
    public static bool CanLocalUpdate(BattlePlayer p)
    {
        // Only realtime enemies are blocked, so every player updates locally in offline battles.
        if (isRealtime && p.side == BasePlayer.WhichSide.Enemy)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// 看是否是Pvp战
    /// </summary>
    /// <returns></returns>
    public static bool IsPVPMode()
    {
        // PVP的敌军如果没有法器会白屏，需要使用VS模式来处理
        if (battleType == BattleType.Arena
            || battleType == BattleType.RealTime1v1
            || battleType == BattleType.RealTime3v3 || battleType == BattleType.RealTime3v3_Strength || battleType == BattleType.UnionWar
            || battleType == BattleType.ScoreRing
            || battleType == BattleType.Mine1 || battleType == BattleType.Mine2 || battleType == BattleType.Mine3
            || battleType == BattleType.Friend || battleType == BattleType.Crusade || battleType == BattleType.UnionRobStar
            || battleType == BattleType.NewUnionWar)
        {
            return true;
        }
        // 最多从游戏世界来的pve
        else if (battleType == BattleType.ChuangGuan
            || battleType == BattleType.RewardMission
            || battleType == BattleType.nwslline
            || battleType == BattleType.yzslline
            || battleType == BattleType.fsslline
            || battleType == BattleType.trap
            || battleType == BattleType.Relay
            || battleType == BattleType.UnionBoss
            || battleType == BattleType.WorldBoss
            || battleType == BattleType.DreamBoss
            || battleType == BattleType.Tower
			|| battleType == BattleType.LawChaosBattle)
        {
            return false;
        }
        else
        {
            // Any battle type missing from both lists is logged as an error and treated as PVP.
            Debug.LogError("Undefined IsPVPMode battle type: " + battleType);
            return true;
        }
    }

    /// <summary>
    /// Builds one string from the session, the packet index in decimal and every card's data bytes
    /// as two-digit lowercase hex. It encodes that string and returns the result of HashHelper.MD5
    /// with the key bytes.
    /// </summary>
    public static byte[] PVPGenerateHash(BattleUpdate update, string session, int packetindex)
    {
        System.Text.StringBuilder sb = new System.Text.StringBuilder();
        sb.Append(session);
        sb.Append(packetindex.ToString());

        for (int i = 0; i < update.cards.Count; ++i)
        {
            // Cards with null or empty data add nothing to the string, so they cannot change the
            // hash.
            if (update.cards[i].data == null || update.cards[i].data.Length == 0)
            {
                continue;
            }

            for (int j = 0; j < update.cards[i].data.Length; ++j)
            {
                // With session "s", packet index 7 and one card holding bytes 0x0A and 0xFF, the
                // string becomes "s70aff".
                sb.Append(update.cards[i].data[j].ToString("x2"));
            }
        }
        // Encoding.Default is the platform's default encoding, not the UTF-8 used for the key
        // bytes in Init.
        byte[] data = System.Text.Encoding.Default.GetBytes(sb.ToString());
        return HashHelper.MD5(data, hash_key_bytes);
    }

    // 记录当前语言
    public static string curLanguage;
}
