/*
 * Holds the client's player state in static fields: the GameUserInfo snapshot, login and
 * server-area data, and many "current selection" values that screens share. A login or register
 * response fills uid, session, the area list and the last-login ids, which GetArea and
 * GetDefaultArea read. The UpdataUserData overload of OnServerUpdateInfo creates the snapshot on
 * its first push and applies path/value JSON patches to it. The TinyProtocol overload only patches
 * a snapshot that already exists, decoding each value as binary or JSON. The lookup, lineup,
 * fight-point and hint helpers read that snapshot, and many of them dereference it directly, so
 * they need a push to have arrived. Reset drops the snapshot and a few per-session fields.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Card2pb;
using UnityEngine;
using LitJson;

/// <summary>
/// Every member is static, so the whole process shares one copy of this state, and any writer is
/// seen by every reader.
/// </summary>
public class GameRuntimeData
{
    #region gameuserinfo 服务器发来的
    /// <summary>
    /// Stays null until the first UpdataUserData push creates it, and Reset sets it back to null;
    /// CheckValueChanged and the TinyProtocol push handler both treat null as "nothing to do".
    /// </summary>
    private static GameUserInfo gameUserInfo = null;
    public static GameUserInfo GameUserInfo
    {
        get
        {
            return gameUserInfo;
        }
    }

    /// <summary>
    /// Returns false while there is no snapshot. Otherwise the caller's counter is passed by
    /// reference to GameUserInfo, which compares and updates it; the UpdataUserData push handler
    /// calls MarkVauleChanged at the end of every accepted push.
    /// </summary>
    public static bool CheckValueChanged(ref int refUpdateCnt)
    {
        if (gameUserInfo == null)
            return false;

        return gameUserInfo.CheckValueChanged(ref refUpdateCnt);
    }

    #endregion

    #region server id and host
    /// <summary>
    /// Set from the login response and from the register response.
    /// </summary>
    public static int uid;
    public static string game_url = "127.0.0.1";

    /// <summary>
    /// Area list from the login response; null before one arrives, and GetArea and GetDefaultArea
    /// both return null in that case.
    /// </summary>
    public static List<Card2pb.AreaInfo> serverList;
    /// <summary>
    /// Area ids parsed from the login response's last_login_area; GetDefaultArea tries them in list
    /// order and returns the first one that is valid.
    /// </summary>
    public static List<int> lastLoginServer;

    //通知消息
    public static Card2pb.Notice servernotice = null;

    /// <summary>
    /// An empty string means logged out: IsLogon tests only this value, login and register set it,
    /// and ClearSession empties it.
    /// </summary>
    static string session = string.Empty;

    public static string Session
    {
        get
        {
            return session;
        }
    }

    public static string SdkNickname;

    /// <summary>
    /// Matched against AreaInfo.id by GetArea; areaId below holds the separate area_id value, and
    /// both default to 1 until SetArea or the setters change them.
    /// </summary>
    static int areaInfoId = 1;
    public static int AreaInfoId
    {
        get
        {
            return areaInfoId;
        }
        set
        {
            areaInfoId = value;
        }
    }

    static int areaId = 1;
    public static int AreaId
    {
        get
        {
            return areaId;
        }
        set
        {
            areaId = value;
        }
    }

    /// <summary>
    /// 设置序列号，同时设置AreaId
    /// </summary>
    /// <param name="id"></param>
    /// <param name="area_id"></param>
    public static void SetArea(int id, int area_id)
    {
        areaInfoId = id;
        // Both values are written together so that GetArea, which looks up by areaInfoId, and code
        // reading AreaId describe the same server entry.
        areaId = area_id;
    }

    /// <summary>
    /// 获取区信息
    /// </summary>
    /// <returns></returns>
    public static Card2pb.AreaInfo GetArea()
    {
        // Returns null when no login response has filled the list yet.
        if (serverList == null)
        {
            Logger.Out("serverList == null", LogLevel.ERROR);
            return null;
        }

        var area = serverList.Find(x => x.id == areaInfoId);
        // When no entry has the selected id, every entry's name, id and area_id is logged so the
        // stored id can be compared against the list; null is still returned.
        if(area == null)
        {
            Debug.LogError("area info is null! id:" + areaInfoId);
            foreach (var item in serverList)
            {
                Debug.LogError(item.name() + ", id:" + item.id+ ",area id:" + item.area_id);
            }
        }
        return area;
    }



    #endregion server id and host


    #region userinfo
    /// <summary>
    /// Null-safe shortcut that returns null before the first push. Many methods below call userinfo
    /// members directly and so need the snapshot to exist.
    /// </summary>
    public static UserInfo userinfo
    {
        get
        {
            if (gameUserInfo == null)
                return null;

            return gameUserInfo.userInfo;
        }
    }
    #endregion userinfo

    #region cardlist
    /// <summary>
    /// Builds a new list from the dictionary values on every read, so callers can change the list
    /// without touching the dictionary; each read costs a full copy, and the order follows
    /// dictionary enumeration. Returns null when there is no snapshot or no card dictionary.
    /// </summary>
    public static List<UserCardData> cardlist
    {
        get
        {
            if (gameUserInfo == null || gameUserInfo.userCard == null)
                return null;

            return gameUserInfo.userCard.Values.ToList<UserCardData>();


        }
    }

    /// <summary>
    /// Also a fresh copy of the dictionary values, but with no null guard, so it needs gameUserInfo
    /// to exist.
    /// </summary>
    public static List<UserCardScrapData> scrapList
    {
        get
        {
            return gameUserInfo.userCardScrap.Values.ToList<UserCardScrapData>();
        }
    }

    /// <summary>
    /// Returns the live dictionary rather than a copy, so changes made through it change the
    /// snapshot.
    /// </summary>
    public static System.Collections.Generic.Dictionary<int, Card2pb.UserItem> UserItemInfo
    {
        get
        {
            return gameUserInfo.userItem;
        }
    }

    #endregion

    #region cur chapter info
    /// <summary>
    /// Created and initialised on first read of the StoryInfo property; Reset clears it so the next
    /// read builds a new one.
    /// </summary>
    private static StoryInfo storyInfo = null;
    #region current info
    /// <summary>
    /// The current PVE selection; SetPVEInfo writes these values together.
    /// </summary>
    public static int currentStage { get; set; }

    public static int adeventuretype = 1;
    public static bool enterGame = false;

    public static int currentChapter = 1;
    public static int currentDifficulty = 1;


    /// <summary>
    /// -1 is the value SetPVEInfo stores when no source level or stage property is passed.
    /// </summary>
    public static int currentSourceLevel = -1;
    public static int currentStageProperty = -1;

    /// <summary>
    /// Counts the entries in the userStory dictionary; needs the snapshot.
    /// </summary>
    public static int levelCount()
    {
        return gameUserInfo.userStory.Count;
    }

    #endregion


    #region Find
    /// <summary>
    /// Looks up by dictionary key, which is the user card id. A miss logs an error and returns
    /// null. FindUserCardByUserCardId instead scans values comparing c.id and logs nothing.
    /// </summary>
    public static UserCardData FindUserCard(int userCardId)
    {
        UserCardData userCard;
        gameUserInfo.userCard.TryGetValue(userCardId, out userCard);
        if (userCard == null)
        {
            Logger.Out(typeof(GameRuntimeData), LogLevel.ERROR, "card not found: " + userCardId);
        }
        return userCard;
    }

    /// <summary>
    /// Keyed lookup that returns null when absent, with no logging.
    /// </summary>
    public static Card2pb.UserEquipGoods FindUserGoodsById(int userGoodsId)
    {
        Card2pb.UserEquipGoods userequipgoods;
        gameUserInfo.userEquipGoods.TryGetValue(userGoodsId, out userequipgoods);
        return userequipgoods;
    }

    /// <summary>
    /// Reads the goods id from currentUserCardData, so that field must be set before this is
    /// called.
    /// </summary>
    public static Card2pb.UserEquipGoods FindUserGoods()
    {
        var currentcard = currentUserCardData;
        return FindUserGoodsById(currentcard.goods);
    }
    #endregion

    #endregion
    #region Login Logic
    /// <summary>
    /// 服务器返回一些重要信息
    /// </summary>
    /// <param name="response"></param>
    public static void OnLoginServer(Card2pb.LoginResponse response, string username, string pw)
    {
        // Stores what later calls depend on: the session feeds IsLogon, and the area list and
        // last-login ids feed GetArea and GetDefaultArea. Unlike OnRegisterServer, nothing is
        // written to GameInfoDatabase here.
        GameRuntimeData.uid = response.uid;
        GameRuntimeData.session = response.session;
        serverList = response.area_info;
        // The resulting list order is the order in which GetDefaultArea tries the ids.
        lastLoginServer = GenericHelper.ParseStringToIntList(response.last_login_area);

        GameRuntimeData.isBinding = response.is_bind;
        servernotice = response.notice;
    }

    /// <summary>
    /// Looks only at the session string; neither uid nor the snapshot is checked.
    /// </summary>
    public static bool IsLogon()
    {
        return !string.IsNullOrEmpty(session);
    }

    public static void ClearSession()
    {
        session = string.Empty;
    }

    /// <summary>
    /// A null area is invalid, and an area with no game_ids is open to every build. Otherwise the
    /// comma-split ids must contain the configured GameID exactly, with no trimming: "3,7" matches
    /// GameID "7", but "3, 7" yields " 7" and does not.
    /// </summary>
    public static bool isValidArea(AreaInfo areaInfo)
    {
        if (areaInfo == null)
            return false;

        //default return true
        if (string.IsNullOrEmpty(areaInfo.game_ids))
            return true;

        string[] ids = areaInfo.game_ids.Split(',');
        string gameid = Config.Get().GameID;
        var ret = ids.Contains(gameid);
        return ret;
    }

    /// <summary>
    /// Picks a server in three tiers: the first last-login id found among valid areas, then the
    /// valid area with status 1 and the highest area_id, then the valid area with the highest
    /// area_id. For example, with valid ids 2, 5, 8 and last-login ids [9, 5], id 9 is skipped and
    /// the area with id 5 is returned.
    /// </summary>
    public static Card2pb.AreaInfo GetDefaultArea()
    {
        if (serverList == null || serverList.Count == 0)
            return null;

        // FindAll returns a new list, so the Sort calls below reorder that copy and leave
        // serverList in its original order.
        var validServers = serverList.FindAll(isValidArea);

        if (validServers == null || validServers.Count == 0)
            return null;

        AreaInfo area = null;

        //get last login server
        if (lastLoginServer != null && lastLoginServer.Count > 0)
        {
            // Last-login entries are matched on AreaInfo.id, while the later fallbacks rank by
            // area_id; the two fields are distinct.
            foreach (var id in lastLoginServer)
            {
                area = validServers.Find(x => x.id == id);
                if (area != null)
                {
                    return area;
                }
            }
        }

        //server default seq
        var areas = validServers.FindAll(x => x.status == 1);
        if (areas == null || areas.Count == 0)
        {
            //if there is no recommanded server, get the newest one
            validServers.Sort((AreaInfo x, AreaInfo y) =>
            {
                return -x.area_id.CompareTo(y.area_id);
            });
            return validServers[0];
        }
        else
        {
            //if there is recommanded servers, get the newest one
            areas.Sort((AreaInfo x, AreaInfo y) =>
            {
                return -x.area_id.CompareTo(y.area_id);
            });
            return areas[0];
        }
    }


    /// <summary>
    /// Written from is_bind at login and from the status of an account-bind response.
    /// </summary>
    public static bool isBinding;
    public static void OnBindingServer (AccountBindResponse response, string username, string pw)
    {
        GameRuntimeData.isBinding = response.status;
    }

    /// <summary>
    /// Sets uid and session, then passes the credentials to GameInfoDatabase.SetAccountInfo. It
    /// leaves serverList, lastLoginServer and isBinding as they were.
    /// </summary>
    public static void OnRegisterServer(Card2pb.RegisterResponse response, string username, string pw)
    {
        GameRuntimeData.uid = response.uid;
        GameRuntimeData.session = response.session;

        //记录账户信息
        GameInfoDatabase.SetAccountInfo(username, pw);
    }
    #endregion

    #region UpdateUserInfo

    /// <summary>
    /// 服务器push数据前 先判断是否需要清理老数据
    /// </summary>
    /// <param name="update"></param>
    private static void _ClearOldInfo(Card2pb.UpdataUserData update)
    {
        // Called by the UpdataUserData handler after it has made sure a snapshot exists and before
        // any item is applied.
        if (gameUserInfo == null)
            return;

        foreach (Card2pb.UpdataUserDataItem updateItem in update.item)
        {
            var path = updateItem.path;
            if (string.IsNullOrEmpty(path))
                continue;

            //特判 工会开放情况
            if (path == "userSociatyInstitute" && updateItem.value == "[]")
            {
                gameUserInfo.userSociatyInstitute.Clear();
            }
        }
    }

    /// <summary>
    /// Creates the holder if it is missing. A path containing "status" sets status to 1 only for
    /// the exact value "1" and to 0 for anything else. Any other path replaces the whole object
    /// with the deserialized JSON, so a status written earlier is discarded with it.
    /// </summary>
    static void _SociatyBattleFullInfo(UpdataUserDataItem item)
    {
        if (gameUserInfo.userSociatyBattleFullInfo == null)
            gameUserInfo.userSociatyBattleFullInfo = new UserSociatyBattleFullInfo();

        if (item.path.Contains("status"))
            gameUserInfo.userSociatyBattleFullInfo.status = (item.value == "1") ? 1 : 0;
        else
        {
            gameUserInfo.userSociatyBattleFullInfo = LitJson.JsonMapper.ToObject<UserSociatyBattleFullInfo>(item.value);
        }
    }

    /// <summary>
    /// 服务器推送数据
    /// </summary>
    /// <param name="tp"></param>
    public static void OnServerUpdateInfo(TinyProtocol tp)
    {
        // Unlike the UpdataUserData overload, this one never creates the snapshot; a push that
        // arrives before it exists is ignored without reading the stream.
        if (gameUserInfo == null)
            return;

        // The stream holds a count followed by that many path/value pairs. Both parts are read
        // before the path is checked, so an entry with an empty path is still consumed and the
        // next pair stays aligned.
        var updatecnt = tp.ReadVarint32();
        for (int i = 0; i < updatecnt; i++)
        {
            var path = tp.ReadString();
            var value = tp.ReadBinary();

            
            if (string.IsNullOrEmpty(path))
                continue;

            //特判 工会开放情况
            if (path == "userSociatyInstitute" && value.Length>=2 && value[0] == (byte)'[' && value[1] == (byte)']')
            {
                gameUserInfo.userSociatyInstitute.Clear();
            }
            else if (path.Contains("userInfo.webpay_order") && value.Length >= 2)
            {
                var tmps = Encoding.UTF8.GetString(value);
                var tmporders = tmps.Split(new string[] { ";" }, StringSplitOptions.None);
                if (tmporders == null || tmporders.Length == 0)
                    continue;
                foreach (var _order in tmporders)
                {
                    VerifyPayRequest request = new VerifyPayRequest();
                    request.order = _order;
                    request.platform = "webpay";
                    WWWRequestHelper.SendRequest2(WWWURL.PayVerify, request, () => { }, false, false);
                }
                
                continue;
            }
            else if (path.Contains("userSociatyBattleFullInfo"))
            {
                // For the battle-info path, a "status" path reads its first byte as '1' or not.
                // Otherwise a leading '{' means JSON read through a StreamReader, and any other
                // first byte means a TinyProtocol-encoded object read into a fresh instance.
                if (gameUserInfo.userSociatyBattleFullInfo == null)
                    gameUserInfo.userSociatyBattleFullInfo = new UserSociatyBattleFullInfo();
                if (path.Contains("status"))
                    gameUserInfo.userSociatyBattleFullInfo.status = (value[0] == (byte)'1') ? 1 : 0;
                else
                {
                    using (MemoryStream stream = new MemoryStream(value))
                    {
                        if (value[0] == ((byte)'{'))
                        {
                            gameUserInfo.userSociatyBattleFullInfo = LitJson.JsonMapper.ToObject<UserSociatyBattleFullInfo>(new StreamReader(stream));
                        }
                        else
                        {
                            gameUserInfo.userSociatyBattleFullInfo = new UserSociatyBattleFullInfo();
                            var proto = new TinyProtocol(stream);
                            proto.ReadObject(gameUserInfo.userSociatyBattleFullInfo);
                        }
                    }
                }
            }
            else if (value.Length > 1 && value[0] == 0x7c)// '|'
            {
                if(Config.Get().DebugLevelInfo)
                    UnityEngine.Debug.Log("OnServerUpdateInfo " + path + ": " + TinyProtocol.DumpBuffer(value));
                var tp1 = new TinyProtocol(value);
                tp1.SetObjectValue(gameUserInfo, path);
            }
            else
            {
                // Anything else is treated as UTF-8 JSON text and written at the path. For
                // example, the bytes of {"a":1} land here.
                LitJson.JsonMapperExt.SetObjectValue(gameUserInfo, path, Encoding.UTF8.GetString(value));
            }
        }
    }

    public static void OnServerUpdateInfo(Card2pb.UpdataUserData update)
    {
        // Returns without effect on an empty push, or when DebugCommand's ServerUpdateInfo switch
        // is off; in the second case not even the first snapshot is created.
        if (update == null || update.item == null || update.item.Count == 0)
            return;

        if (!DebugCommand.Get().ServerUpdateInfo)
            return;

        bool first = false;

        // The first push creates the snapshot, and first suppresses the VIP report below, because
        // there is no earlier level to compare against.
        if (gameUserInfo == null)
        {
            first = true;

            gameUserInfo = new GameUserInfo();
        }

		// Captured before any item is applied, so the comparison after the loop measures only this
		// push's change.
		int previousVipLevel = gameUserInfo.userInfo.vip;

        _ClearOldInfo(update);
        bool updateSeven = false;
        for (int i = 0; i < update.item.Count; i++)
        {
            Card2pb.UpdataUserDataItem ci = update.item[i];
            // Each item has its own try block, so one malformed item is logged and skipped while
            // the rest of the push is still applied.
            try
            {
                //userSociatyBattleFullInfo 特判
                if (ci.path.Contains("userSociatyBattleFullInfo"))
                {
                    _SociatyBattleFullInfo(ci);
                }
                else if (ci.path.Contains("userBattleCardsPropertyResponse"))
                {//特判:属性
                    gameUserInfo.userBattleCardsPropertyResponse = LitJson.JsonMapper.ToObject<Card2pb.BattleCardsPropertyResponse>(ci.value);
                }
                else if (ci.path.Contains("userMineInfo"))
                {
                    gameUserInfo.userMineInfo = LitJson.JsonMapper.ToObject<Card2pb.UserMineInfo>(ci.value);
                }
                else if (ci.path.Contains("userLeadBoardUser"))
                {
                    gameUserInfo.userLeadBoardUser = LitJson.JsonMapper.ToObject<Card2pb.LeadBoardUser>(ci.value);
                }
                else if (ci.path.Contains("userBountyTask"))
                {
                    //Bounty任务增加了一个状态， 客户端这边还没改， 会有类型冲突， 暂时先不处理这个字段
                }
                else
                {
                    // Every other path is patched in place. Paths containing "seven_day" also set
                    // a flag so the hint check after the loop runs.
                    var value = ci.value;
                    var path = ci.path;
                    LitJson.JsonMapperExt.SetObjectValue(gameUserInfo, path, value);
                    if (ci.path.Contains("seven_day"))
                    {
                        updateSeven = true;
                    }
                }
            }
            catch (System.Exception ex)
            {
                // The log line records ex.InnerException; the item is dropped and the loop moves
                // on to the next one.
                Logger.Out(typeof(GameRuntimeData), LogLevel.ERROR, "UpdateUserInfo ex: " + ex.InnerException);
            }
        }

		// The platform VIP report fires only on a non-first push that raised the level, and only
		// when the new level is 1 to 7. For example, going from 2 to 4 reports, going from 7 to 8
		// does not, and the first push never reports.
		if (!first)
		{
			int currentVipLevel = gameUserInfo.userInfo.vip;
			int vipfinal = currentVipLevel - previousVipLevel;
			if(vipfinal > 0)
			{
				if(gameUserInfo.userInfo.vip ==1||gameUserInfo.userInfo.vip ==2||gameUserInfo.userInfo.vip ==3||gameUserInfo.userInfo.vip == 4||gameUserInfo.userInfo.vip == 5||gameUserInfo.userInfo.vip == 6||gameUserInfo.userInfo.vip == 7)
				{
					PlatformFactory.getPlatformHelper().ReportUserData(ReportUserInfo.reporttype.vip);
				}
			}
		}

        // The hint refresh needs both a seven_day change in this push and a live StateMainStage.
        if (updateSeven && StateMainStage.share != null)
        {
            StateMainStage.share.CheckSevenDayHint();
        }

        // Runs after the loop even if every item failed, so readers that use CheckValueChanged see
        // a change for every accepted push.
        if(gameUserInfo!=null)
           gameUserInfo.MarkVauleChanged();

    }
    #endregion UpdateUserInfo

    #region inquiry user info

    /// <summary>
    /// Matches card_id, not the user card id used as the dictionary key, and returns the first
    /// match in enumeration order. With isGetFakeData, a miss yields a placeholder built by
    /// MakeFakeData from the GameInfoDatabase card; the placeholder is returned but not added to
    /// userCard.
    /// </summary>
    public static UserCardData FindUserCardWithCardID(long cardid, bool isGetFakeData = false)
    {
        UserCardData retc = null;
        foreach (UserCardData c in gameUserInfo.userCard.Values)
        {
            if (c.card_id == cardid)
            {
                retc = c;
                break;
            }
        }

        //有时候ServerInfo还没下来就在Task Template了
        if (isGetFakeData && retc == null)
        {
            UserCardData fake_user_card = new UserCardData();
            var fake_card = GameInfoDatabase.FindCard(cardid);
            fake_user_card.MakeFakeData(fake_card);
            retc = fake_user_card;
        }

        return retc;
    }

    /// <summary>
    /// Scans values for c.id and returns null on a miss without the error log that FindUserCard
    /// writes.
    /// </summary>
    public static UserCardData FindUserCardByUserCardId(int cardid, bool isGetFakeData = false)
    {
        UserCardData retc = null;
        foreach (UserCardData c in gameUserInfo.userCard.Values)
        {
            if (c.id == cardid)
            {
                retc = c;
                break;
            }
        }

        return retc;
    }

    /// <summary>
    /// 获取阵容里的有效上阵卡牌,不包含替补
    /// </summary>
    /// <param name="battleType"></param>
    /// <returns></returns>
    public static int GetLineupCount(BattleType battleType= BattleType.None,bool includeServent=false)
    {
        List<Lineup> lineup = null;
        switch (battleType)
        {
            case BattleType.ChuangGuan:
            case BattleType.Hero:
            case BattleType.LevelSelectScene:
            case BattleType.trap:
                lineup = userinfo.storyline;
                break;
            case BattleType.Arena:
            case BattleType.Guard:
                lineup = userinfo.pvpdefendline;
                break;
            case BattleType.RealTime1v1:
                lineup = userinfo.pvponlineline;
                break;
            case BattleType.RealTime3v3_Strength:
                lineup = userinfo.pvponlineline;
                break;
            case BattleType.RealTime3v3:
                lineup = userinfo.pvponline3v3line;
                break;
            case BattleType.ScoreRing://积分赛和世界boss与擂台赛共用
                lineup = userinfo.pvponlineline;
                break;
            case BattleType.Crusade:
                lineup = userinfo.challengeline;
                break;
            case BattleType.yzslline:
                lineup = userinfo.yzslline;
                break;
            case BattleType.fsslline:
                lineup = userinfo.fsslline;
                break;
            case BattleType.nwslline:
                lineup = userinfo.nwslline;
                break;
            case BattleType.Relay:
                lineup = userinfo.goldrushline;
                break;
            case BattleType.UnionRobStar:
                lineup = userinfo.sociatyrobstar;
                break;
            default:
                lineup = userinfo.storyline;
                break;
       }

        // A missing lineup list counts as zero members.
        if (lineup == null)
            return 0;
        int count = lineup.Count;

        if(!includeServent)
        {
            count = 0;

            foreach (var line in lineup)
            {
                if (IsServant(line.position))
                    continue;

                count++;
            }
        }




        return count;
    }

    /// <summary>
    /// Returns the live list held by userInfo, so callers that edit it edit the snapshot. A null
    /// list is replaced by a new empty list, which is not stored back. The score/world-boss group
    /// reads pvpscoreline here, while GetLineupCount maps ScoreRing to pvponlineline.
    /// </summary>
    public static List<Lineup> GetBattleLineByType(GroupType type = GroupType.group_chuangguan)
    {
        List<Lineup> linelist = null;
        switch (type)
        {
            case GroupType.group_chuangguan:
                linelist = GameUserInfo.userInfo.storyline;
                break;

            case GroupType.group_pvponline:
                linelist = GameUserInfo.userInfo.pvponlineline;
                break;
            case GroupType.group_pvponline1v1:
                linelist = GameUserInfo.userInfo.pvponlineline;
                break;
            case GroupType.group_scoreorworldboss:
                linelist = GameUserInfo.userInfo.pvpscoreline;
                break;
            case GroupType.group_arena:
                linelist = GameUserInfo.userInfo.pvpdefendline;
                break;
            case GroupType.group_challenge:
                linelist = GameUserInfo.userInfo.challengeline;
                break;
            case GroupType.group_bossdreamline:
                linelist = GameUserInfo.userInfo.bossdreamline;
                break;
            case GroupType.group_yzslline:
                linelist = GameUserInfo.userInfo.yzslline;
                break;
           case GroupType.group_fsslline:
                linelist = GameUserInfo.userInfo.fsslline;
                break;
           case GroupType.group_nwslline:
                linelist = GameUserInfo.userInfo.nwslline;
                break;
           case GroupType.group_goldrushline:
                linelist = GameUserInfo.userInfo.goldrushline;
                break;
            case GroupType.group_unionwarline:
                // For union war, entries are removed from userInfo.sociatybattleline itself when
                // their card is missing or when the card's NewUnionWarMyCards entry has hp of 0 or
                // less. Cards with no entry in that dictionary stay in the list.
                linelist = GameUserInfo.userInfo.sociatybattleline;
                if (linelist == null)
                    break;
                List<Lineup> tmplist = new List<Lineup>();
                foreach (var line in linelist)
                {
                    UserCardData tmpcard = GameRuntimeData.FindUserCard(line.id);
                    if (tmpcard == null)
                    {
                        tmplist.Add(line);
                        continue;
                    }
                    if (NewUnionWarMyCards.ContainsKey(tmpcard.Card.id))
                    {
                        if (NewUnionWarMyCards[tmpcard.Card.id].hp <= 0)
                            tmplist.Add(line);
                    }
                }
                // Removal runs in a second pass, because removing from a List inside its own
                // foreach would throw InvalidOperationException.
                if (tmplist.Count > 0)
                {
                    foreach (var del_line in tmplist)
                    {
                        linelist.Remove(del_line);
                    }
                }

                break;
            case GroupType.group_union_boss:
                linelist = GameUserInfo.userInfo.sociatybossline;
                break;
            case GroupType.group_mine_1:
                linelist = GameUserInfo.userInfo.mineline1;
                break;
            case GroupType.group_mine_2:
                linelist = GameUserInfo.userInfo.mineline2;
                break;
            case GroupType.group_mine_3:
                linelist = GameUserInfo.userInfo.mineline3;
                break;
            case GroupType.group_tower:
                linelist = GameRuntimeData.userinfo.sociatyrobstar;
                break;
            default:
                linelist = GameRuntimeData.userinfo.storyline;
                break;
        }
        if (linelist == null)
        {
            linelist = new List<Lineup>();
        }
        return linelist;
    }

    /// <summary>
    /// 根据位置查询阵容
    /// </summary>
    /// <param name="position"></param>
    /// <param name="battleType"></param>
    /// <returns></returns>
    public static UserCardData FindWithPosition(int position, BattleType battleType = BattleType.None)
    {
        UserCardData userCard = null;
        int lineupid = 0;

        List<Lineup> lineup = null;
        switch (battleType)
        {
            case BattleType.ChuangGuan:
            case BattleType.Hero:
            case BattleType.LevelSelectScene:
            case BattleType.trap:
                lineup = userinfo.storyline;
                break;
            case BattleType.Arena:
            case BattleType.Guard:
                lineup = userinfo.pvpdefendline;
                break;
            case BattleType.RealTime1v1:
                lineup = userinfo.pvponlineline;
                break;
            case BattleType.RealTime3v3_Strength:
                lineup = userinfo.pvponlineline;
                break;
            case BattleType.RealTime3v3:
                lineup = userinfo.pvponline3v3line;
                break;
            case BattleType.ScoreRing://积分赛和世界boss与擂台赛共用
                lineup = userinfo.pvponlineline;
                break;
            case BattleType.Crusade:
                lineup = userinfo.challengeline;
                break;
            case BattleType.yzslline:
                lineup = userinfo.yzslline;
                break;
            case BattleType.fsslline:
                lineup = userinfo.fsslline;
                break;
           case BattleType.nwslline:
                lineup = userinfo.nwslline;
                break;
            case BattleType.Relay:
                lineup = userinfo.goldrushline;
                break;
            case BattleType.UnionRobStar:
                lineup = userinfo.sociatyrobstar;
                break;
            default:
                lineup = userinfo.storyline;
                break;
        }
        if (lineup != null)
        {
            foreach (Lineup l in lineup)
            {
                if (l.position == position)
                {
                    lineupid = l.id;
                    break;
                }
            }
            if (lineupid != 0)
            {
                userCard = FindUserCardByUserCardId(lineupid);
            }
        }
        else
        {
            Logger.Out("can not find line up for battle type: " + battleType, LogLevel.ERROR);
        }
        return userCard;
    }

    /// <summary>
    /// 获取主阵容英雄列表,没有英雄是null
    /// </summary>
    /// <returns></returns>
    public static List<UserCardData> GetFiveCardList()
    {
        List<UserCardData> userCardList = new List<UserCardData>();
        for (int i = 0; i < 5; i++)
        {
            int position = i + 1;
            UserCardData tmp = FindWithPosition(position, BattleStatus.battleType);
            if (tmp != null)
            {
                userCardList.Add(tmp);
            }
        }

        return userCardList;
    }

    /// <summary>
    /// Linear scan returning the first scrap whose card_id matches, or null.
    /// </summary>
    public static UserCardScrap FindUserScrapByCard(long card_id)
    {
        UserCardScrap tmp = null;
        foreach (UserCardScrap card in gameUserInfo.userCardScrap.Values)
        {
            if (card.card_id == card_id)
            {
                tmp = card;
                break;
            }
        }

        return tmp;
    }

    /// <summary>
    /// Same scan over equipment scraps, matching equip_id.
    /// </summary>
    public static UserEquipScrap FindUserScrapByEquip(long equip_id)
    {
        UserEquipScrap tmp = null;
        foreach (UserEquipScrap card in gameUserInfo.userEquipScrap.Values)
        {
            if (card.equip_id == equip_id)
            {
                tmp = card;
                break;
            }
        }

        return tmp;
    }

    #region adventure info
    /// <summary>
    /// Compares each activity stage's id with chapterId; needs userinfo and its activitystage list
    /// to exist.
    /// </summary>
    public static Activitystage FindActivitystage(int chapterId)
    {

        Activitystage stageinfo = null;
        foreach (Activitystage a in userinfo.activitystage)
        {
            if (a.id == chapterId)
            {
                stageinfo = a;
                break;
            }
        }

        return stageinfo;
    }
    #endregion

    #region hint

    /// <summary>
    /// 急速升级、培养的红点
    /// </summary>
    /// <returns></returns>
    public static bool HeroNeedHint()
    {
        if (gameUserInfo.userInfo.storyline != null)
        {
            foreach (Lineup line in gameUserInfo.userInfo.storyline)
            {
                if (line == null)
                    continue;

                UserCardData userCard = FindUserCard(line.id);
                if (userCard == null)
                    continue;
                if (userCard.NeedHint())
                {
                    return true;
                }
            }
        }

        foreach (UserCardScrapData scrap in gameUserInfo.userCardScrap.Values)
        {
            if (scrap.NeedHint())
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// 急速升级，培养的红点
    /// </summary>
    /// <returns></returns>
    public static bool EquipNeedHint()
    {
        bool needHint = false;

        foreach (Lineup line in userinfo.storyline)
        {
            UserCardData userCard = FindUserCard(line.id);
            if (userCard == null)
                continue;
            if (userCard.EquipNeedHint())
            {
                needHint = true;
                break;
            }
        }

        return needHint;
    }

    /// <summary>
    /// 急速升级及培养装备的红点
    /// </summary>
    /// <returns></returns>
    public static bool GoodsNeedHint()
    {
        bool needHint = false;

        bool unlock = false;
        string error;

        UnlockHelper.AdventureUnlock(AdventureType.AdvGoods,out unlock, out error);

        if (!unlock)
            return false;

        foreach (Lineup line in userinfo.storyline)
        {
            UserCardData userCard = FindUserCard(line.id);
            if (userCard == null)
                continue;
            if (userCard.GoodsNeedHint() )
            {
                needHint = true;
                break;
            }
        }

        return needHint;
    }

    /// <summary>
    /// 通知队列是否有提示
    /// </summary>
    /// <returns></returns>
    public static bool TeamNeedHint()
    {
        // True when the main lineup still has a free slot, or when a formation upgrade is
        // affordable.
        return  CanAddToLine(GameUserInfo.userInfo.storyline) || CheckTeamUpgrade();
    }

    /// <summary>
    /// 通知顶部按钮的红点
    /// </summary>
    /// <returns></returns>
    public static bool CharaCheckHint()
    {
        // Short-circuits left to right, so the cheaper hero check can save the goods check and its
        // unlock lookup.
        return HeroNeedHint() || EquipNeedHint() || GoodsNeedHint() ;
    }

    /// <summary>
    /// 是否有碎片可以合成
    /// </summary>
    /// <returns></returns>
    public static bool CardCanCompose()
    {
        // True as soon as any card scrap reports that it can be composed.
        foreach (UserCardScrapData scrap in gameUserInfo.userCardScrap.Values)
        {
            if (scrap.CanCompose())
                return true;
        }

        return false;
    }
    #endregion

    public static StoryInfo StoryInfo
    {
        get
        {
            // Init runs once per instance, but UpdateData runs on every read, so a loop that reads
            // this property repeatedly refreshes the data each time, as GetStarNum does once per
            // stage.
            if (storyInfo == null)
            {
                storyInfo = new StoryInfo();
                storyInfo.Init();
            }

            storyInfo.UpdateData();

            return storyInfo;
        }
    }


    #region userinfo function
    /// <summary>
    /// Null-safe at both levels; the dictionary values are scanned for story_id rather than looked
    /// up by key.
    /// </summary>
    public static Card2pb.UserStory FindUserStory(int storyid)
    {
        if (gameUserInfo == null)
            return null;

        if (gameUserInfo.userStory == null)
            return null;

        Card2pb.UserStory story = null;
        foreach (Card2pb.UserStory s in gameUserInfo.userStory.Values)
        {
            if (s.story_id == storyid)
            {
                story = s;
                break;
            }
        }

        return story;
    }

    public static Card2pb.ZhiXian FindUserZhiXian(int chapterId, int stageId)
    {
        Card2pb.ZhiXian zhi = null;

        // Returns the first zhixian entry that matches both the chapter and the stage, or null.
        zhi = userinfo.zhixian.Find(x => x.chapter_id == chapterId && x.stage_id == stageId);

        return zhi;
    }

    /// <summary>
    /// Returns the first entry with the item id and a positive number, so an entry holding zero
    /// counts as absent; GetItemCount depends on this to report 0.
    /// </summary>
    public static Card2pb.UserItem FindUserItem(long itemId)
    {
        foreach (Card2pb.UserItem i in gameUserInfo.userItem.Values)
        {
            if (itemId == i.item_id)
            {
                if (i.number > 0)
                {
                    return i;
                }
            }
        }

        return null;
    }

    /// <summary>
    /// Matches on lock_type and returns the first hit in enumeration order.
    /// </summary>
    public static Card2pb.UserBrow FindUserBrow(int type)
    {
        foreach (Card2pb.UserBrow i in gameUserInfo.userBrow.Values)
        {

            if (i.lock_type == type)
            {
                return i;
            }

        }

        return null;
    }

    /// <summary>
    /// Scans values for the user equipment id; null when none matches.
    /// </summary>
    public static Card2pb.UserEquipWashing FindUserEquipWashing(int userEquipId)
    {
        foreach (Card2pb.UserEquipWashing i in gameUserInfo.userEquipWashing.Values)
        {

            if (i.u_equip_id == userEquipId)
            {
                return i;
            }

        }

        return null;
    }

    /// <summary>
    /// Compares i.id while scanning values instead of looking up by key; null on a miss.
    /// </summary>
    public static UserEquipData FindUserEquip(int userEquipId)
    {
        foreach (UserEquipData i in gameUserInfo.userEquip.Values)
        {

            if (i.id == userEquipId)
            {
                return i;
            }

        }

        return null;
    }

    /// <summary>
    /// First equipment scrap whose equip_id matches, or null.
    /// </summary>
    public static Card2pb.UserEquipScrap FindUserEquipScrap(int EquipId)
    {
        foreach (Card2pb.UserEquipScrap i in gameUserInfo.userEquipScrap.Values)
        {

            if (i.equip_id == EquipId)
            {
                return i;
            }

        }

        return null;
    }

    /// <summary>
    /// 返回userEquipData列表
    /// </summary>
    /// <param name="userCardID">userCard表里的主键值，非一般id</param>
    public static List<UserEquipData> FindUserEquipForCard(int userCardID)
    {
        List<UserEquipData> userEquipDataList = new List<UserEquipData>();
        // A non-positive id returns an empty list at once, so equipment whose u_card_id is 0 or
        // negative is never gathered here.
        if (userCardID <= 0)
            return userEquipDataList;

        foreach (UserEquipData i in gameUserInfo.userEquip.Values)
        {
            //配置表的值得数据
            if (i.u_card_id == userCardID)
            {
                userEquipDataList.Add(i);
            }
        }

        return userEquipDataList;
    }

    /// <summary>
    /// Unlike FindUserItem there is no early return: the loop keeps going and returns the last
    /// matching entry with a positive number.
    /// </summary>
    public static Card2pb.UserRune FindUserRune(int runeId)
    {
        Card2pb.UserRune rune = null;
        foreach (Card2pb.UserRune i in gameUserInfo.userRune.Values)
        {
            if (i.item_id == runeId)
            {
                if (i.number > 0)
                {
                    rune = i;
                }
            }
        }

        return rune;
    }

    /// <summary>
    /// Same last-match rule as FindUserRune, applied to jewels.
    /// </summary>
    public static Card2pb.UserJewel FindUserJewel(int jewelId)
    {
        Card2pb.UserJewel jewel = null;
        foreach (Card2pb.UserJewel i in gameUserInfo.userJewel.Values)
        {
            if (i.item_id == jewelId)
            {
                if (i.number > 0)
                {
                    jewel = i;
                }
            }
        }

        return jewel;
    }

    /// <summary>
    /// Sorts the live operations list in place by type before logging, so later Find calls on that
    /// list see the new order; for example, FindOperationByType may then return a different entry
    /// when types repeat.
    /// </summary>
    public static void DumpOperations()
    {
        List<Operation> images = gameUserInfo.userInfo.operations;

        if (images == null)
            return;
        images.Sort((x, y) => { return x.type.CompareTo(y.type); });
        foreach (var op in images)
        {
            Debug.Log(string.Format("[{2}]{0} {1}: forever: {3}  show: {4}", op.id, op.title, (HuodongType)op.type,op.is_forever,op.is_show));
        }
    }


    /// <summary>
    /// 按照trigger type 来查找
    /// </summary>
    /// <param name="big_type"></param>
    /// <returns></returns>
    public static List<Operation> FindOperationByBigType(int big_type)
    {
        List<Operation> images = gameUserInfo.userInfo.operations;

        if (images == null)
            return null;

        return images.FindAll(o => (o.big_type == big_type && o.is_show == 1));
    }


    /// <summary>
    /// 查找显示中的有效活动
    /// </summary>
    /// <returns></returns>
    public static List<Operation> FindOperationInActive()
    {
        List<Operation> images = gameUserInfo.userInfo.operations;

        if (images == null)
            return null;

        return images.FindAll(o => (o.is_show == 1 && o.type != 12 && o.type != 1 && o.type != 99));//过滤掉无效的活动
    }

    //要特殊处理的活动
    public static List<Operation> FindOperationNeedServerImage()
    {
        List<Operation> images = gameUserInfo.userInfo.operations;

        if (images == null)
            return null;

        return images.FindAll(o => (o.is_show == 1 && (o.type == 3 || o.type ==2)));//过滤掉无效的活动
    }

    /// <summary>
    /// 根据类型查找
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    public static Operation FindOperationByType(HuodongType type)
    {
        List<Operation> images = gameUserInfo.userInfo.operations;

        if (images == null)
            return null;

        return images.Find(o => o.type == (int)type);
    }

    public static List<Operation> FindAllOperationByType(HuodongType type)
    {
        List<Operation> images = gameUserInfo.userInfo.operations;

        if (images == null)
            return null;

        return images.FindAll(o => o.type == (int)type);
    }

    /// <summary>
    /// Matches by numeric id with no is_show filter; the HuodongId overload below does the same
    /// after casting.
    /// </summary>
    public static Operation FindOperationById(int id)
    {
        List<Operation> images = gameUserInfo.userInfo.operations;

        if (images == null)
            return null;

        return images.Find(o => o.id == id);
    }

    public static Operation FindOperationById(HuodongId id)
    {
        List<Operation> images = gameUserInfo.userInfo.operations;

        if (images == null)
            return null;

        return images.Find(o => o.id == (int)id);
    }

	/// <summary>
	/// Reads reward_info entries 0 to 6 of the SevenDayGift operation by index, so the list must
	/// hold at least seven entries. Any entry in the Receivable state sets the flag.
	/// </summary>
	public static bool FindOperationHint()
	{
		Operation op = FindOperationById (HuodongId.SevenDayGift);
        bool hintflag = false;
		if (op != null)
		{
			for (int i = 0; i < 7; i++) {
                if (op.reward_info[i].status == (int)HuodongItem.ReceiveStatus.Receivable)
                {
                    hintflag = true;
                }
			}
		}
        return hintflag;
	}

    /// <summary>
    /// False when there is no seven_days data; otherwise true once any config entry has flag 1.
    /// </summary>
    public static bool FindSevenDayHint()
    {
        if (userinfo.seven_days == null)
            return false;

        foreach (var cond in userinfo.seven_days.config)
        {
            if (cond.flag == 1)
                return true;
        }

        return false;
    }

    /// <summary>
    /// Returns 0 both for a missing item and for one whose number is zero, because FindUserItem
    /// skips zero counts.
    /// </summary>
    public static int GetItemCount(int itemID)
    {
        UserItem item = FindUserItem(itemID);
        if (item != null)
        {
            return item.number;
        }
        return 0;
    }

    /// <summary>
    /// First skin whose skin_id matches, or null.
    /// </summary>
    public static Card2pb.UserSkin FindUserSkin(int skinId)
    {
        foreach (Card2pb.UserSkin s in gameUserInfo.userSkin.Values)
        {
            if (s.skin_id == skinId)
            {
                return s;
            }
        }
        return null;
    }

    /// <summary>
    /// A chapter with no stored entry gets a new default object that is not added to the
    /// dictionary, so changes to it are not kept.
    /// </summary>
    public static UserStoryChapterReward FindStoryChapterReward(int chapterId)
    {
        UserStoryChapterReward retData = null;
        if (gameUserInfo.userStoryChapterReward.ContainsKey(chapterId))
        {
            retData = gameUserInfo.userStoryChapterReward[chapterId];
        }
        else
        {
            retData = new UserStoryChapterReward();
        }

        return retData;
    }
    #endregion userinfo function

    /// <summary>
    /// Clears the snapshot, the selected card, the story cache, the enterGame flag, the fail-tip
    /// type and the SDK nickname. uid, session, the area list, the area ids and the other current*
    /// fields are left as they were.
    /// </summary>
    internal static void Reset()
    {
        gameUserInfo = null;
        currentUserCardData = null;
        storyInfo = null;
        enterGame = false;
        BattleFailTipType = global::BattleFailTipType.None;
        SdkNickname = string.Empty;
    }

	/// <summary>
	/// Maps a player level to max_card_level through the first matching userLevel row. When no row
	/// matches, the input level comes back unchanged: with no row for 99, 99 is returned.
	/// </summary>
	public static int GetCardMaxLevel(int level)
	{
		foreach(Card2pb.UserLevel ul in GameInfoDatabase.info.userLevel)
		{
			if(ul.level == level)
			{
				level = ul.max_card_level;
				break;
			}
		}

		return level;
	}
	/// <summary>
	/// Returns the configured list itself, not a copy.
	/// </summary>
	public static List<int> GetActionPointPrice()
	{
        return GameInfoDatabase.gameinfoConfig.baseConfig.buyActionPrice;
	}
    
    /// <summary>
    /// Subtracts buy_action_less_num from the VIP tier's buy_action_point. A negative result is
    /// replaced by the full allowance: with an allowance of 5, a value of 2 gives 3 and a value of
    /// 7 gives 5. Returns 0 before the first push.
    /// </summary>
    public static int GetActionPointCount()
    {
        if (userinfo == null)
            return 0;

        int n = GameInfoDatabase.VIPInfo[userinfo.vip].buy_action_point - userinfo.buy_action_less_num;
		if(n<0)
		{
			n = GameInfoDatabase.VIPInfo[userinfo.vip].buy_action_point;
		}
        return n;
    }

    public static int GetActionPointMaxCount()
    {
        // VIPInfo is indexed by the player's current VIP level.
        int maxCount = GameInfoDatabase.VIPInfo[userinfo.vip].buy_action_point;
        return maxCount;
    }

    /// <summary>
    /// A chapter of 0 is stored as 1. The chosen chapter is also copied to
    /// WidgetStateLevelSelect.LastSelectChapter.
    /// </summary>
    public static void SetPVEInfo(int chapterID = 1, int stageID = 0, DifficultyType diffType = DifficultyType.Normal, int sourceLv = -1, int stageProperty = -1)
    {
        if (chapterID == 0)
            chapterID = 1;

        currentSourceLevel = sourceLv;
        currentStageProperty = stageProperty;
        currentChapter = chapterID;
        currentStage = stageID;
        currentDifficulty = (int)diffType;
        WidgetStateLevelSelect.LastSelectChapter = chapterID;
    }

    /// <summary>
    /// FindUserGoods reads this, and Reset sets it back to null.
    /// </summary>
    public static UserCardData currentUserCardData = null;

    public static int currentUserEquipDataId = 1;
    public static int currentRune = 0;
    public static int currentOtherHeroId = 0;
    public static long currentPVP = 0;
    public static UserCardData currentPvpCard = null;
    public static int currentFriend = 0;
    public static long currentSkillBook = 0;
    public static int currentMissionRewardId = 0;
    public static int currentInstanceStageId = -1;
    public static Card2pb.Card currentConstellationCard = null;
    public static int currentConstellationId = 0;
	public static int currentNebulaId = 1001;
    /// <summary>
    /// 是否排队结束后战斗完返回另外一个可以重置数据的场景
    /// </summary>
    public static bool IsArenaMatchPlayed = true;
    public static bool IsMatchingArenaWin = false;
    public static bool IsMatchingRobotArenaWin = false;

    /// <summary>
    /// 是否是最强擂台
    /// </summary>
    public static bool IsTopArena = false;

    public static bool IsBackToHero = false;
    public static bool IsBackToLevelSelectHero = false; 

    public static int BossDreamCurrentStoryStageid = 0;
    public static bool IsBossDreamJumpToNextStage = false;

    public enum StoneSourceState
    {
        UnacquiredHeroToStoneSource,//未获得英雄-来源
        AcquiredHeroToStoneSource,//已获得英雄-来源
        RelationHeroToStoneSource,//相关英雄-来源

    }

    public static StoneSourceState stoneSourceState = global::GameRuntimeData.StoneSourceState.UnacquiredHeroToStoneSource;

    public static string currentFriendIconUrl;

    /// <summary>
    /// Keyed by the Card.id of a user card; the union-war branch of GetBattleLineByType reads hp
    /// from it to drop cards from the lineup.
    /// </summary>
    public static Dictionary<long, ChallengeCard> NewUnionWarMyCards = new Dictionary<long, ChallengeCard>();

    public static  StageInfo CurrentChuangguanChooseStageInfo = new StageInfo();

    /// <summary>
    /// Servant slots sit above this base: GetServantPosition maps main slot 3 to 13, and IsServant
    /// counts only positions greater than 10, so 10 itself counts as a main slot.
    /// </summary>
    private static readonly int SERVANT_POS_BASE = 10;
    public static bool IsGotoStoreHouse = false;
    public static long Unionwarenemyid = 0;
    public static bool isshowenemylist = false;
    public static int gotorewardtype = 1;
    public static BattleFailTipType BattleFailTipType = global::BattleFailTipType.None;
    public static int IscallBOSS = 0;
    public static long RobStarEnemyId = 0;
    public static int LastGoodsId = 0;
    /// <summary>
    /// 	不知道为什么 为什么会用库房的id来取取精灵贴图
    /// </summary>
    public static long StoreHouseenemyid = 0;
    public static int peakarenaarea = 1;
	/// <summary>
	/// 	是否从成长基金进入充值界面
	/// </summary>
	public static bool IsEnterGrowth = false;

  
    //从这带进来，就得播放警戒特效
    public static bool IsUnionWarWarning = false;
    //我们1对战 2赛季通行证 3 圣诞商店
    public static int GotoRechargeOrTimeLimietedGift = 1;

    public static int GetServantPosition(int myPosition)
    {
        return myPosition + SERVANT_POS_BASE;
    }

    public static bool IsServant(int position)
    {
        return position > SERVANT_POS_BASE;
    }

    /// <summary>
    /// 获取战力接口
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    public static int GetFightPoint(GroupType grouptype, bool nocache = false)
    {
        List<Lineup> lineup = null;
        if (grouptype == GroupType.group_chuangguan)
        {
		  lineup = GameUserInfo.userInfo.storyline;
        }
        else if (grouptype == GroupType.group_arena)
        {
		  lineup = GameUserInfo.userInfo.pvpdefendline;
        }
        else if (grouptype == GroupType.group_challenge)
        {
		  lineup = GameUserInfo.userInfo.challengeline;
        }
		else if (grouptype == GroupType.group_pvponline)
		{
			lineup = GameUserInfo.userInfo.pvponlineline;
		} else if (grouptype == GroupType.group_pvponline1v1) {
			lineup = GameUserInfo.userInfo.pvponlineline;
		} else if (grouptype == GroupType.group_bossdreamline) {
			lineup = GameUserInfo.userInfo.bossdreamline;
		}
		else if (grouptype == GroupType.group_scoreorworldboss)
		{
			lineup = GameUserInfo.userInfo.pvpscoreline;
		} else if (grouptype == GroupType.group_yzslline) {
            lineup = GameUserInfo.userInfo.yzslline;
        } else if (grouptype == GroupType.group_fsslline) {
            lineup = GameUserInfo.userInfo.fsslline;
        } else if (grouptype == GroupType.group_nwslline) {
            lineup = GameUserInfo.userInfo.nwslline;
        } else if (grouptype == GroupType.group_goldrushline) {
            lineup = GameUserInfo.userInfo.goldrushline;
        } else if (grouptype == GroupType.group_tower) {
            lineup = GameRuntimeData.userinfo.sociatyrobstar;
        } 

        UserCardData userCardData = null;
        int card_id = 0;
        int fightPoint = 0;
        // Eighteen positions cover the main slots and the servant slots numbered from 11.
        for (int j = 0; j < 18; j++)
        {
            int position = j + 1;
            card_id = 0;
            foreach (Lineup l in lineup)
            { 
                if (l.position == position)
                {
                    card_id = l.id;
                    break;
                }
            }
            if (card_id == 0)
            {
                continue;
            }
            // Team properties are fetched again for every filled position.
            Dictionary<int, PVPFormationSetup.TeamProp> teaminfo = GameInfoDatabase.GetCurrentTeamProp();

            userCardData = FindUserCardByUserCardId(card_id);
            if (userCardData != null)
            {
                // The line is found again by card id, so if a card appears twice, the first
                // entry's site and position are the ones used.
                var line = lineup.Find(s => s.id == userCardData.id);
                if (line != null && teaminfo.ContainsKey(line.site))
                {
                    userCardData.UpdateTeamData(teaminfo[line.site]);
                }
                if (line != null)
                {
                    //我们在这里去计算这个玩家配置的称号 确定每个卡牌只能加一次 清理
                    userCardData.ClearTitleAddData();
                    // Servant slots get the team property but no title bonuses, because their
                    // bonus data is only cleared and never refilled.
                    if (!IsServant(line.position))
                    {
                        for (int v = 0; v < userinfo.every_bought_id.Count; v++)
                        {
                            int each = userinfo.every_bought_id[v];
                            Card2pb.Title title = GameInfoDatabase.FindTitle(each);
                            if (title == null)
                                continue;
                            userCardData.UpdateTitleAddData(title.attr_1,title.attr_value_1);
                            userCardData.UpdateTitleAddData(title.attr_2,title.attr_value_2);
                            userCardData.UpdateTitleAddData(title.attr_3,title.attr_value_3);
                        }

                    }
                }

                // nocache chooses the live values over the cached ones. The team and title updates
                // above run in both modes.
                if (nocache)
                {
                    if (IsServant(position))
                        fightPoint += userCardData.ServantFightPoint;
                    else
                        fightPoint += userCardData.FightPoint;
                }
                else
                {
                    if (IsServant(position))
                        fightPoint += userCardData.ServantFightPointCache;
                    else
                        fightPoint += userCardData.CachedFightPoint;
                }

            }
        }

        return fightPoint;
    }
    /// <summary>
    /// 获取星数
    /// </summary>
    /// <param name="starNumNow"></param>
    /// <param name="starNumAll"></param>
    public static void GetStarNum(int chapterID, out int starNumNow, out int starNumAll)
    {
        starNumNow = 0;
        starNumAll = 0;
        StoryStage[] stages = GameInfoDatabase.FindStoriesWithChapterId(chapterID);
        foreach (StoryStage storyStage in stages)
        {
            StageType type = (StageType)storyStage.battle_type;          
            if (storyStage.difficulty > 1)//困难以上的章节不加入统计
                continue;            
            if (type == StageType.normal_ || type == StageType.guard_ ||
                type == StageType.boss_ || type == StageType.hero_)
            {
                starNumAll += 3;
                StageInfo stageInfo = StoryInfo.GetStageInfo(storyStage.id);
                if(stageInfo != null)
                {
                    // An unpassed stage adds nothing, whatever its stored score.
                    int starAdd = (!stageInfo.IsPass) ? 0 : Mathf.Min(stageInfo.UserStory.score, 3);
                    starNumNow += starAdd;
                }
            }
        }
    }
    /// <summary>
    /// 钻石礼包剩余购买次数
    /// </summary>
    /// <param name="shop"></param>
    /// <returns></returns>
    public static int GetVipPackageLeftTimes(Card2pb.VipShop shop)
    {
        int leftTimes= 0;
        int boughtTimes = 0;

        Card2pb.UserVipBuyPackage packageVipBought = gameUserInfo.userVipBuyPackage;
        switch (shop.level)
        {
            case 0: 
                break;
            case 1:
                boughtTimes = packageVipBought.vip1;
                break;
            case 2:
                boughtTimes = packageVipBought.vip2;
                break;
            case 3:
                boughtTimes = packageVipBought.vip3;
                break;
            case 4:
                boughtTimes = packageVipBought.vip4;
                break;
            case 5:
                boughtTimes = packageVipBought.vip5;
                break;
            case 6:
                boughtTimes = packageVipBought.vip6;
                break;
            case 7:
                boughtTimes = packageVipBought.vip7;
                break;
            case 8:
                boughtTimes = packageVipBought.vip8;
                break;
            case 9:
                boughtTimes = packageVipBought.vip9;
                break;
            case 10:
                boughtTimes = packageVipBought.vip10;
                break;
            case 11:
                boughtTimes = packageVipBought.vip11;
                break;
            case 12:
                boughtTimes = packageVipBought.vip12;
                break;
            case 13:
                boughtTimes = packageVipBought.vip13;
                break;
            case 14:
                boughtTimes = packageVipBought.vip14;
                break;
            case 15:
                boughtTimes = packageVipBought.vip15;
                break;
            default:
                break;
        }

        leftTimes = Mathf.Max(shop.limit_times - boughtTimes,0);

        return leftTimes;
    }


    /// <summary>
    /// False once formation_level has reached the player level. Otherwise true when the player's
    /// money covers the gold of the formation row at the current formation level. For example,
    /// formation 4, level 10, gold 500 and money 600 give true.
    /// </summary>
    public static bool CheckTeamUpgrade()
    {
        if (userinfo.formation_level >= userinfo.level)
        {
            return false;
        }

        Formation f = GameInfoDatabase.info.formation.Find(s => (s.level == userinfo.formation_level));
        if (f != null && userinfo.money >= f.gold)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 检查是否可往阵容里铺英雄
    /// </summary>
    /// <param name="line"></param>
    /// <returns></returns>
    public static bool CanAddToLine(List<Lineup> line)
    {        
        // A null or empty line always has room.
        if(line == null || line.Count == 0)
        {
            return true;
        }

        // If every owned card is already placed, the line cannot grow. For nwslline the total
        // counts only cards whose sex is not 1.
        int totalCount = cardlist.Count;

        // This is a reference comparison with the snapshot's list, not a comparison of contents.
        if (line == GameUserInfo.userInfo.nwslline) {
            var charCount = 0;
            foreach (UserCardData tmp in cardlist) {
                if (tmp.Card.sex == 1)
                    continue;

                charCount++;
            }
            totalCount = charCount;
        }

        if (totalCount == line.Count)
        {
            return false;
        }

        // Two main slots are open by default, plus one per unlock_hero_level entry 2 to 4 the
        // player has reached, capped at 5. For example, thresholds 10, 20, 30 at level 25 open 4
        // slots, so a line with 3 main entries returns true.
        int openHeroCount = 2;
        for (int i = 2; i < 5; i++)
        {
            if (GameUserInfo.userInfo.level >= GameInfoDatabase.gameinfoConfig.baseConfig.unlock_hero_level[i])
                openHeroCount++;
        }

        openHeroCount = Mathf.Min(5, openHeroCount);

        int lineupCount_1 = 0;
        foreach (Lineup l in line)
        {
            // Counting stops once the counter passes 5; that cannot change the comparison, because
            // at most 5 slots are open.
            if (lineupCount_1 > 5)
                break;

            if (!IsServant(l.position))
                lineupCount_1++;
        }

        if (lineupCount_1 < openHeroCount)
        {
            return true;
        }

        // Servant sockets open through unlock_hero_level entries 5 to 9, so that table needs at
        // least ten entries.
        int openSocketCount = 0;
        for (int i = 0; i < 5; i++)
        {
            if (userinfo.level >= GameInfoDatabase.gameinfoConfig.baseConfig.unlock_hero_level[5 + i])
                openSocketCount++;
        }

        int lineupCount_2 = 0;
        foreach (Lineup l in line)
        {
            if (lineupCount_2 > 5)
                break;

            if (IsServant(l.position))
                lineupCount_2++;
        }

        if (lineupCount_2 < openSocketCount)
            return true;

        return false;
    }

    /// <summary>
    /// 检查分组内的阵容是否还能铺英雄
    /// </summary>
    /// <param name="line"></param>
    /// <param name="groupType"></param>
    /// <returns></returns>
    public static bool CanAddToLine(List<Lineup> line, GroupType groupType)
    {
        // First compares against the cards not committed to other mine lines, then falls back to
        // the one-argument check, which tests again against the full card list.
        if (line == null || line.Count == 0)
        {
            return true;
        }
        int totalCount = GetTotalCards(groupType);
        if (totalCount == line.Count)
        {
            return false;
        }

        return CanAddToLine(line);        
    }


    public static int GetTotalCards(GroupType groupType)
    {
        int totalCount = cardlist.Count;

        List<MineLine> minelineinfo = GameRuntimeData.userinfo.mineinfo;
        if (minelineinfo != null)
        {
            foreach (MineLine minelinecontent in minelineinfo)
            {
                if (minelinecontent.line_id == (int)groupType)
                {
                    continue;
                }

                List<Lineup> linelist = GameRuntimeData.userinfo.mineline1;
                if (minelinecontent.line_id == (int)GroupType.group_mine_2)
                {
                    linelist = GameRuntimeData.userinfo.mineline2;
                }
                else if (minelinecontent.line_id == (int)GroupType.group_mine_3)
                {
                    linelist = GameRuntimeData.userinfo.mineline3;
                }
                if (linelist == null)
                {
                    continue;
                }
                foreach (Lineup line in linelist)
                {
                    totalCount--;
                }
            }
        }
        return totalCount;
    }


    /// <summary>
    /// Removes from the given list, in place, every card id that appears in another mine line,
    /// using the same line_id mapping as GetTotalCards.
    /// </summary>
    public static void Check(List<Lineup> lineup, GroupType groupType)
    {
        List<MineLine> minelineinfo = GameRuntimeData.userinfo.mineinfo;
        if (minelineinfo == null)
            return;
        foreach (MineLine minelinecontent in minelineinfo)
        {
            if (minelinecontent.line_id == (int)groupType)
            {
                continue;
            }

            List<Lineup> linelist = GameRuntimeData.userinfo.mineline1;
            if (minelinecontent.line_id == (int)GroupType.group_mine_2)
            {
                linelist = GameRuntimeData.userinfo.mineline2;
            }
            else if (minelinecontent.line_id == (int)GroupType.group_mine_3)
            {
                linelist = GameRuntimeData.userinfo.mineline3;
            }
            if (linelist == null)
            {
                continue;
            }
            foreach (Lineup line in linelist)
            {
                lineup.RemoveAll(x => x.id == line.id);
            }
        }
    }

    /// <summary>
    /// Walks challenge levels 1 to 3 in order and stops at the first missing one. Each level with
    /// batch below 2 adds one, and a level with passed below 1 is counted and then ends the walk.
    /// For example, level 1 (batch 0, passed 1) and level 2 (batch 1, passed 0) give 2, and level 3
    /// is never read.
    /// </summary>
    public static int GetTotalCrusadeRemainingTimes()
    {
        if (gameUserInfo == null)
            return 0;
        int total = 0;

        for (int i = 1; i < 4; i++)
        {
            UserChallenge challenge = null;
            if (gameUserInfo.userChallenge.ContainsKey(i))
            {
                challenge = gameUserInfo.userChallenge[i];
            }
            if (null == challenge)
                break;
            if(challenge.batch<2)
            {
                total++;
            }
            if(challenge.passed<1)
            {
                break;
            }
        }


        return total;
    }
    #region UserEquipGoods
    /// <summary>
    /// Keeps goods whose card_id is 0 or less and sorts them by equip_goods_id, ascending through
    /// subtraction.
    /// </summary>
    public static List<Card2pb.UserEquipGoods> GetCurrentUserEquipGoods()
    {
        List<Card2pb.UserEquipGoods> userEquipGoodsList = new List<Card2pb.UserEquipGoods>();

        foreach (UserEquipGoods equipGoods in gameUserInfo.userEquipGoods.Values)
        {
            if (equipGoods.card_id > 0)
                continue;

            userEquipGoodsList.Add(equipGoods);
        }

        userEquipGoodsList.Sort((left, right) => { return left.equip_goods_id - right.equip_goods_id; });

        return userEquipGoodsList;
    }

    /// <summary>
    /// Based on GetCurrentUserGoodsNoMaterial, so only its id filter applies, not the card_id
    /// filter.
    /// </summary>
    public static bool IsHaveUserGoods()
    {
        List<Card2pb.UserEquipGoods> userEquipGoodsList = GetCurrentUserGoodsNoMaterial();
        return (userEquipGoodsList.Count > 0);
    }

    /// <summary>
    /// Counts unassigned goods (card_id 0) with level above 1, any breach level or any exp; only
    /// whether the count is above zero is returned.
    /// </summary>
    public static bool IsHaveRebornGoods()
    {
        int number = 0;
        foreach (UserEquipGoods equipGoods in gameUserInfo.userEquipGoods.Values)
        {
            if (equipGoods.card_id == 0)
            {
                if (equipGoods.level > 1 || equipGoods.breach_level > 0 || equipGoods.exp > 0)
                {
                    number += 1;
                }
            }
        }
        return (number > 0) ;
    }

    /// <summary>
    /// The same criteria as IsHaveRebornGoods, returned as a list sorted by equip_goods_id.
    /// </summary>
    public static List<UserEquipGoods> GetRebornGoods()
    {
        List<UserEquipGoods> userEquipGoodsList = new List<UserEquipGoods>();

        foreach (UserEquipGoods equipGoods in GameUserInfo.userEquipGoods.Values)
        {
            if (equipGoods.card_id == 0)
            {
                if (equipGoods.level > 1 || equipGoods.breach_level > 0 || equipGoods.exp > 0)
                {
                    userEquipGoodsList.Add(equipGoods);
                }
            }
        }
        userEquipGoodsList.Sort((left, right) => { return left.equip_goods_id - right.equip_goods_id; });
        return userEquipGoodsList;
    }

    /// <summary>
    /// Counts unassigned, untouched copies of one goods id: level 1, breach 0, exp 0. No item
    /// counted here can also be in the GetRebornGoods set.
    /// </summary>
    public static int GetCurrentGoodsLevelOneCount(int goodsId)
    {
        int number = 0;

        foreach (UserEquipGoods equipGoods in gameUserInfo.userEquipGoods.Values)
        {
            if (equipGoods.equip_goods_id == goodsId && equipGoods.level == 1 && equipGoods.card_id == 0 &&
                equipGoods.breach_level == 0 && equipGoods.exp == 0)
            {
                number += 1;
            }
        }

        return number;
    }

    /// <summary>
    /// Keeps every goods entry above the id threshold, whether or not it is assigned to a card,
    /// sorted ascending by equip_goods_id.
    /// </summary>
    public static List<Card2pb.UserEquipGoods> GetCurrentUserGoodsNoMaterial()
    {
        List<Card2pb.UserEquipGoods> userEquipGoodsList = new List<Card2pb.UserEquipGoods>();

        foreach (UserEquipGoods equipGoods in gameUserInfo.userEquipGoods.Values)
        {
            if (equipGoods.equip_goods_id <= 260003)
                continue;

            userEquipGoodsList.Add(equipGoods);
        }

        userEquipGoodsList.Sort((left, right) => { return left.equip_goods_id - right.equip_goods_id; });

        return userEquipGoodsList;
    }
    #endregion

    #region 是否有矿脉提示
    /// <summary>
    /// 检查是否有矿脉提示
    /// </summary>
    /// <returns></returns>
    public static bool CheckMineHint()
    {
        // A lockline row counts as unlocked when either the level or the VIP requirement is met.
        // For example, rows (level 20, vip 3) and (level 40, vip 6) at level 25 and vip 2 unlock
        // 1.
        List<Card2pb.Lockline> linelist = GameInfoDatabase.gameinfoConfig.mineAllConfig.lockline;
        int countByConfig = 0;
        foreach (Card2pb.Lockline line in linelist)
        {
            if (userinfo.level >= line.level || userinfo.vip >= line.vip)
            {
                countByConfig += 1;
            }
        }
        // A hint shows when there is no mine list, a mine reward is pending, or fewer mines are
        // held than the config unlocks.
        return (userinfo.mineinfo == null || userinfo.reward_mine_id != null || userinfo.mineinfo.Count < countByConfig);
    }
    #endregion

    #region 获取当前正在挖的矿脉
    /// <summary>
    /// Returns the entry with the smallest lave_time; on ties the earliest entry wins, and an empty
    /// list gives null.
    /// </summary>
    public static Card2pb.MineLine GetCurrentMine()
    {
        if (userinfo.mineinfo == null)
        {
            return null;
        }
        Card2pb.MineLine mineLine = null;
        for (int i = 0; i < userinfo.mineinfo.Count; i++)
        {
            if (i == 0)
            {
                mineLine = userinfo.mineinfo[0];
            }
            if (userinfo.mineinfo[i].lave_time < mineLine.lave_time)
            {
                mineLine = userinfo.mineinfo[i];
            }
        }
        return mineLine;
    }
    #endregion

    /// <summary>
    /// Fills the GameConfig.Colon format with the property description and the value.
    /// </summary>
    public static string GetTeamProp(string type, int value)
    {
        return string.Format(GameConfig.Colon, EquipData.GetPropertyDesc(type), value);
    }


    /// <summary>
    /// 是否有首充
    /// </summary>
    public static bool GetGiftState()
    {
        var openoplist = userinfo.operations.FindAll(op => (op.type == (int)HuodongType.Gift1 || op.type == (int)HuodongType.Gift2 || op.type == (int)HuodongType.Gift3)
            && !(op.id>=183&&op.id<=187));
        return !( openoplist == null || openoplist.Count == 0);
    }
    /// <summary>
    /// 是否有首充
    /// </summary>
    public static bool GetGiftState2()
    {
        var openoplist = userinfo.operations.FindAll(op => (op.type == (int)HuodongType.Gift1 || op.type == (int)HuodongType.Gift2 || op.type == (int)HuodongType.Gift3)
            && (op.id >= 183 && op.id<=187));
        return !(openoplist == null || openoplist.Count == 0);
    }

    /// <summary>
    /// Only checks that the operation with id 97 exists; it does not look at is_show.
    /// </summary>
    public static bool GetMonthState()
    {
        Operation op = GameRuntimeData.FindOperationById(97);
        return (op != null);
    }

    #region 新手引导
    /// <summary>
    /// True when no owned card has card_id 3008, including the case where there is no snapshot and
    /// cardlist is null.
    /// </summary>
    public static bool CanGuideDrawCardForFirstTime()
    {
        UserCardData userCard = null;
        string card_id = "3008";
        if (cardlist != null)
        {
            userCard = cardlist.Find(obj => obj.card_id == Convert.ToInt32(card_id));
        }

        return userCard == null;
    }

    /// <summary>
    /// Needs an item 200115 with a positive count and no card 5005. UserItemInfo has no null guard,
    /// so the snapshot must exist.
    /// </summary>
    public static bool CanGuideDrawCardForSecondTime()
    {
        List<UserItem> itemList = UserItemInfo.Values.ToList<UserItem>();
        UserItem userItem = itemList.Find(obj => (obj.item_id == 200115 && obj.number > 0));

        UserCardData userCard = null;
        if (cardlist != null)
        {
            userCard = cardlist.Find(obj => obj.card_id == 5005);
        }

        return ((userItem != null) && (userCard == null));
    }

    /// <summary>
    /// True only when card 3008 is owned; false before the snapshot exists.
    /// </summary>
    public static bool CanGuideRuneHero2()
    {
        UserCardData userCard = null;
        if (cardlist != null)
        {
            userCard = cardlist.Find(obj => obj.card_id == 3008);
        }

        if (userCard == null)
            return false;

        return true;
    }

    /// <summary>
    /// True only when card 5005 is owned.
    /// </summary>
    public static bool CanGuideEquipToHero()
    {
        UserCardData userCard = null;
        if (cardlist != null)
        {
            userCard = cardlist.Find(obj => obj.card_id == 5005);
        }

        if (userCard == null)
            return false;

        return true;
    }

    /// <summary>
    /// 是否可以使用引导抽卡
    /// </summary>
    /// <returns></returns>
    public static bool IsEnabledGuideDrawCard()
    {
        StageInfo stageInfo = StoryInfo.GetStageInfo(1103);
        if (stageInfo != null && stageInfo.IsPass)
        {
            return false;
        }

        return true;
    }

	public static bool IsShowAd()
	{
        StageInfo stageInfo = StoryInfo.GetStageInfo(1103);
        if (stageInfo != null && stageInfo.IsPass)
        {
            return true;
        }

		return false;
	}
    #endregion
    #endregion
}
