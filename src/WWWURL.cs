/*
 * Builds the URLs of the game's HTTP endpoints by joining a fixed route such as "Account/login"
 * onto one of three bases. addr reads the server URL from Config on every access. game_url asks
 * GameRuntimeData for the current area and uses that area's own base, falling back to the server
 * URL when there is no area or the area's base is empty. pkg_addr returns a settable override, or
 * Config's CDN URL when the override is empty. Endpoints are getter-only static properties that
 * are rebuilt on each read, except checkVersion, a field computed once.
 */
using System;

public class WWWURL
{
    /// <summary>
    /// Override for pkg_addr. It starts as null, so until the setter assigns a non-empty string the
    /// getter keeps returning Config's CdnUrl.
    /// </summary>
    private static string _pkg_addr;

    public static string addr
    {
    	// Not cached: each read calls Config.Get() again, so every property built on addr picks up
    	// a changed ServerUrl on its next read. Routes are appended with no separator, so the base
    	// must end with a slash. With a base of B/ the login property yields B/Account/login, but
    	// with B it yields BAccount/login.
    	get
    	{
        	return Config.Get().ServerUrl;
        }
    }

    public static string pkg_addr
    {
        get
        {
        	// Starts from the stored override and replaces it only when the override is null or
        	// empty. For example, after the setter stores P/ the getter returns P/. After the
        	// setter stores null or "" it returns Config's CdnUrl again, read fresh on that
        	// access.
        	string addr = _pkg_addr;
            if (string.IsNullOrEmpty(_pkg_addr))
            {
                addr = Config.Get().CdnUrl;
            }

            return addr;
        }

        set
        {
            // Stores the value exactly as given, with no trimming or trailing-slash check.
            // Assigning null or an empty string does not clear the address; it re-enables the
            // CdnUrl fallback in the getter.
            _pkg_addr = value;
        }
    }

    public static string game_url
    {
        get
        {
            // Looked up on every read, so URLs built on game_url follow whichever area
            // GameRuntimeData currently reports. If a property is read before any area exists, the
            // URL points at the main server instead. Keep the string from one read if several
            // requests must share one base while the area may change between them.
            Card2pb.AreaInfo area = GameRuntimeData.GetArea();

            // A null area falls back to addr. A present area goes through Convert, which also
            // falls back to ServerUrl when the area's game_url is empty. So an unset area and an
            // area with a blank base both end on Config's ServerUrl.
            return area == null ? addr : Convert(area.game_url);
        }
    }

    /// <summary>
    /// Returns Config's ServerUrl for a null or empty input and any other string unchanged, with no
    /// slash normalization. Example: an area base of G/ yields G/, so selectArea reads
    /// G/Account/selectArea, while an empty area base gives the ServerUrl-based URL. It reads
    /// ServerUrl directly rather than through addr, which gives the same value.
    /// </summary>
    public static string Convert(string url)
    {
        return string.IsNullOrEmpty(url) ? Config.Get().ServerUrl : url;
    }

    /// <summary>
    /// Unlike the properties, this is a static field, so addr is read only once, when the class is
    /// initialized. The string is not rebuilt if ServerUrl changes afterwards. It is public and not
    /// readonly, so other code can also reassign it.
    /// </summary>
    public static string checkVersion = addr + "Account/beforeLogin";
    public static string version
    {
        // The GameInfo and Account routes from here through accountBind are joined onto addr, not
        // game_url. They always target the configured server, whichever area is selected.
        get
        {
            return addr + "GameInfo/version";
        }
    }
    public static string story
    {
        get
        {
            return addr + "GameInfo/story";
        }
    }
    public static string baseInfo
    {
        get
        {
            return addr + "GameInfo/base";
        }
    }
    public static string config
    {
        get
        {
            return addr + "GameInfo/config";
        }
    }
    public static string rewardInfo
    {
        get
        {
            return addr + "GameInfo/reward";
        }
    }

    public static string signInfo
    {
        get
        {
            return addr + "GameInfo/sign";
        }
    }

    public static string equipInfo
    {
        get
        {
            return addr + "GameInfo/equip";
        }
    }
    public static string badword
    {
        get
        {
            return addr + "GameInfo/badword";
        }
    }
    public static string login
    {
        get
        {
            return addr + "Account/login";
        }
    }

    public static string register
    {
        get
        {
            return addr + "Account/register";
        }
    }
    public static string accountBind
    {
        get
        {
            return addr + "Account/accountBind";
        }
    }
    public static string selectArea
    {
        get
        {
            // Most properties from here to the end use game_url, so they resolve against the
            // selected area's base. PayVerify is the exception. selectArea itself goes through
            // game_url, so before an area exists it points at the main server.
            return game_url + "Account/selectArea";
        }
    }
    public static string checkName
    {
        get
        {
            return game_url + "Player/checkName";
        }
    }
    public static string selectLeadRole
    {
        get
        {
            return game_url + "Player/selectLeadRole";
        }
    }
    public static string replaceNickName
    {
        get
        {
            return game_url + "Player/replaceName";
        }
    }
    public static string replaceHead
    {
        get
        {
            return game_url + "Player/replaceHead";
        }
    }
    public static string draw
    {
        get
        {
            // Several property names differ from the routes they build. getNewDrawList builds
            // Card/getDrawList, getNewRefresh builds Card/drawRefresh, and NewDraw builds
            // Card/newDraw. When matching a server path, search by the route string rather than by
            // the property name.
            return game_url + "Card/draw";
        }
    }
    public static string getNewDrawList
    {
        get
        {
            return game_url + "Card/getDrawList";
        }
    }
    public static string getNewRefresh
    {
        get
        {
            return game_url + "Card/drawRefresh";
        }
    }
    public static string NewDraw
    {
        get
        {
            return game_url + "Card/newDraw";
        }
    }
    public static string displayResources
    {
        get
        {
            return game_url + "Card/displayResources";
        }
    }
    public static string restitution
    {
        get
        {
            return game_url + "Card/restitution";
        }
    }
    public static string getDrawLineup
    {
        get
        {
            return game_url + "Card/getDrawLineup";
        }
    }
    public static string updateVogarCoolingTime
    {
        get
        {
            // The property name and its route spell the word differently; the URL carries
            // ChallengeMatch/updateVigorCoolingTime. Renaming the property does not change the
            // path, and editing the string does not rename the property.
            return game_url + "ChallengeMatch/updateVigorCoolingTime";
        }
    }
    public static string roleFormation
    {
        get
        {
            return game_url + "Player/roleFormation";
        }
    }
    public static string cross
    {
        get
        {
            return game_url + "Story/cross";
        }
    }

    public static string crossBountyTask
    {
        get
        {
            return game_url + "Story/crossBountyTask";
        }
    }

    public static string BountyTaskRefresh
    {
        get
        {
            // Builds Player/refresh, not a Story route like its neighbours. refreshBountyTask
            // further down builds a separate BountyTask/refreshTask URL.
            return game_url + "Player/refresh";
        }
    }

    public static string SpecialStoryCross
    {
        get
        {
            return game_url + "Story/SpecialStoryCross";
        }
    }

    public static string storyClean
    {
        get
        {
            return game_url + "Story/clean";
        }
    }

    public static string GoldrushClean
    {
        get
        {
            return game_url + "Story/cleanGoldRush";
        }
    }

    public static string getBattleCardsProperty
    {
        get
        {
            return game_url + "Battle/getBattleCardsProperty";
        }
    }

    public static string getUserCardInfo
    {
        get
        {
            return game_url + "BattleRealTime/getUserCardInfo";
        }
    }

    /// <summary>
    /// 获取随机对手信息
    /// </summary>
    public static string randPvpScorePlayer
    {
        get
        {
            // C# names are case-sensitive. randpvpscoreplayer further down is a separate property
            // that builds ChallengeMatch/scorePvpGroupRank, so the two cannot be swapped by
            // changing case.
            return game_url + "ChallengeMatch/randPvpScorePlayer";
        }
    }

    /// <summary>
    /// 突破
    /// </summary>
    public static string upgradeCardColor
    {
        get
        {
            return game_url + "Card/colorUpgrade";
        }
    }

    /// <summary>
    /// 进化
    /// </summary>
    public static string evolveCard
    {
        get
        {
            return game_url + "Card/evolve";
        }
    }

    /// <summary>
    /// 驯服
    /// </summary>
    public static string addEquip
    {
        get
        {
            return game_url + "Equip/add";
        }
    }

    /// <summary>
    /// 神器培养
    /// </summary>
    public static string upgradeEquip
    {
        get
        {
            return game_url + "Equip/upgrade";
        }
    }

    /// <summary>
    /// 神器突破
    /// </summary>
    public static string evolveEquip
    {
        get
        {
            return game_url + "Equip/evolve";
        }
    }
    public static string getFriend
    {
        get
        {
            return game_url + "Player/getFriend";
        }
    }
    public static string getReportData
    {
        get
        {
            return game_url + "Friend/getReportData";
        }
    }
    public static string pvpRank
    {
        get
        {
            // The rank properties point at different routes. pvpRank uses Player/pvpRank,
            // getPvpRank uses ChallengeMatch/pvpRank, getPvpAsyncRank uses
            // ChallengeMatch/pvpAsyncRank, and getPvpRunTimeRank uses
            // ChallengeMatch/getPvpRunTimeRank.
            return game_url + "Player/pvpRank";
        }
    }
    /// <summary>
    /// 获取PVP对象列表(公平竞技场)
    /// </summary>
    public static string getPVPObject
    {
        get
        {
            return game_url + "Player/getPVPObject";
        }
    }
    public static string getFightRecord
    {
        get
        {
            // Builds ChallengeMatch/pvpFightRecode. The URL carries that exact spelling, so
            // changing the string here produces a different path.
            return game_url + "ChallengeMatch/pvpFightRecode";
        }
    }
    public static string pvp
    {
        get
        {
            // Builds Player/pvp. The other match and settlement properties in this group use
            // ChallengeMatch routes.
            return game_url + "Player/pvp";
        }
    }
    public static string getPvpUserInfo
    {
        get
        {
            return game_url + "ChallengeMatch/getPvpUserInfo";
        }
    }

    public static string pvpSettlement
    {
        get
        {
            return game_url + "ChallengeMatch/pvpSettlement";
        }
    }

    //异步战斗结算
    public static string pvpRealtimeSettlement
    {
        get
        {
            // Builds ChallengeMatch/pvpAsync, a different route from the
            // ChallengeMatch/pvpSettlement that pvpSettlement above builds.
            return game_url + "ChallengeMatch/pvpAsync";
        }
    }

    /// <summary>
    ///挑战竞技场冷却
    /// </summary>
    public static string clearPvpChallengeCD
    {
        get
        {
            return game_url + "ChallengeMatch/clearCooling";
        }
    }

    /// <summary>
    ///购买挑战竞技场的次数
    /// </summary>
    public static string buyPvpChallengeTimes
    {
        get
        {
            return game_url + "ChallengeMatch/buyChallengeTimes";
        }
    }

    public static string saleUselessItem
    {
        get
        {
            // Item/saleItemUseLess here and Item/saleItem for sellBackpackItem are distinct
            // routes. The case of UseLess is part of the URL.
            return game_url + "Item/saleItemUseLess";
        }
    }

    public static string getShop
    {
        get
        {
            return game_url + "Shop/getShop";
        }
    }

    public static string refreshShop
    {
        get
        {
            // Builds Shop/refreshShopNew. refreshBallonStone further down builds
            // Shop/refreshBalloonShopNew, so each shop has its own refresh route.
            return game_url + "Shop/refreshShopNew";
        }
    }

    public static string getShopBuy
    {
        get
        {
            return game_url + "Shop/buy";
        }
    }

    public static string getScorePoints
    {
        get
        {
            return game_url + "Player/getPvpScore";
        }
    }
    public static string getPvpRank
    {
        get
        {
            return game_url + "ChallengeMatch/pvpRank";
        }
    }

    public static string getPvpAsyncRank
    {
        get
        {
            return game_url + "ChallengeMatch/pvpAsyncRank";
        }
    }

    //实时积分榜
    public static string getPvpRunTimeRank
    {
        get
        {
            return game_url + "ChallengeMatch/getPvpRunTimeRank";
        }
    }
    public static string getCalculateFightPoint
    {
        get
        {
            return game_url + "ChallengeMatch/calculateFightPoint";
        }
    }

    public static string bbsgetDiscuss
    {
        get
        {
            return game_url + "Discuss/getDiscuss";
        }
    }

    public static string bbspublish
    {
        get
        {
            return game_url + "Discuss/publish";
        }
    }
    public static string bbsgood
    {
        get
        {
            return game_url + "Discuss/good";
        }
    }
    public static string bbsdelDiscuss
    {
        get
        {
            return game_url + "Discuss/delDiscuss";
        }
    }

    public static string updateUserTimeAll
    {
        get
        {
            // UpdateUserTimeAll near the end returns the identical Player/updateUserTimeAll URL.
            // The two names differ only in the case of the first letter, so either gives the same
            // string.
            return game_url + "Player/updateUserTimeAll";
        }
    }


    public static string getOperReward
    {
        get
        {
            return game_url + "Operations/getOperReward";
        }
    }

    public static string getNoticeReward
    {
        // The single-line getter form behaves exactly like the multi-line ones above. It re-reads
        // game_url on each access.
        get { return game_url + "Operations/getNoticeReward"; }
    }

    public static string getGoogleReward
    {
        get { return game_url + "Operations/getGoogleReward"; }
    }

    public static string bindFacebook
    {
        // bindFacebook builds Player/facebookTokenCheck while facebookBind builds
        // Player/facebookBind. Despite the similar names, they map to different routes.
        get { return game_url + "Player/facebookTokenCheck"; }
    }

    public static string facebookBind
    {
        get { return game_url + "Player/facebookBind"; }
    }

    public static string facebookShare
    {
        // facebookShare builds Player/facebookShare, but facebookEventShare builds
        // Player/shareFaceBook and facebookUnbind builds Player/removeFacebook. The word order and
        // case of these routes differ from the property names.
        get { return game_url + "Player/facebookShare"; }
    }

    public static string facebookUnbind
    {
        get { return game_url + "Player/removeFacebook"; }
    }

    public static string facebookEventShare
    {
        get { return game_url + "Player/shareFaceBook"; }
    }

    public static string skillUpgrade
    {
        get { return game_url + "Card/skillUpgrade"; }
    }

    public static string starUpgrade
    { 
        get { return game_url + "Card/starUpgrade"; }
    }

    public static string buySkillPoint
    {
        get { return game_url + "Shop/buySkillPoint"; }
    }
    public static string buyActionPoint
    {
        get { return game_url + "Shop/buyActionPoint"; }
    }
    public static string unLockCard
    {
        // unLockCard builds Card/compose. The route name differs from the property name.
        get { return game_url + "Card/compose"; }
    }
    public static string sellBackpackItem
    {
        get { return game_url + "Item/saleItem"; }
    }

    public static string sellGoods
    {
        // sellGoods builds the EquipGoods dismantling route, while breakEquip builds the Equip
        // one. The two paths differ only by controller and prefix.
        get { return game_url + "EquipGoods/equipGoodsDismantling"; }
    }
    public static string breakEquip
    {
        get { return game_url + "Equip/equipDismantling"; }
    }
    public static string equipFragmentCombine
    {
        get { return game_url + "Equip/fragmentSynthesis"; }
    }
    public static string getMail
    {
        get { return game_url + "Mail/get"; }
    }
    public static string reciveMailReward
    {
        get { return  game_url + "Mail/receive"; }
    }
    public static string starChartActivate
    {
        get { return  game_url + "Task/starChartActivate"; }
    }
    public static string getActivityReward
    {
        // getActivityReward builds Activity/getActiveReward, while ActReward builds
        // Activity/ActReward. Both are Activity routes but separate ones.
        get { return game_url + "Activity/getActiveReward"; }
    }
    public static string getActivity
    {
        get { return game_url + "Activity/getActivity"; }
    }
    public static string ActReward
    {
        get { return game_url + "Activity/ActReward"; }
    }
    public static string GrowReward
    {
        get { return game_url + "Activity/growReward"; }
    }
    public static string GrowRewardAll
    {
        get { return game_url + "Activity/growRewardAll"; }
    }
    public static string StarSignTaskReward
    {
        get { return game_url + "Task/taskReward"; }
    }
    public static string challengeRestart
    {
        get { return game_url + "ChallengeMatch/challengeRestart"; }
    }
    public static string challengeResult
    {
        get { return game_url + "ChallengeMatch/challengeResult"; }
    }
    public static string challengePass
    {
        get { return game_url + "ChallengeMatch/challengePass"; }
    }
    public static string challengeRefresh
    {
        get { return game_url + "ChallengeMatch/challengeRefresh"; }
    }
    public static string challengeBuff
    {
        get { return game_url + "ChallengeMatch/challengeBuff"; }
    }
    public static string challengeMove
    {
        get { return game_url + "ChallengeMatch/challengeMove"; }
    }
    public static string challengeReward
    {
        get { return game_url + "ChallengeMatch/challengeReward"; }
    }
    public static string challengeGo
    {
        // challengeGo builds ChallengeMatch/challengeStart. Every other challenge property here
        // uses its own name as the route.
        get { return game_url + "ChallengeMatch/challengeStart"; }
    }

    public static string skinWear
    {
        get { return game_url + "Skin/Wear"; }
    }

    public static string skinBuy
    {
        get { return game_url + "Skin/buy"; }
    }

    public static string StarReward
    {
        get { return game_url + "Star/starChartReward"; }
    }

    public static string revenue
    {
        // revenue builds Building/goldExchange. The other Building properties in this group use
        // routes close to their names.
        get { return game_url + "Building/goldExchange"; }
    }
    public static string buildUpgrade
    {
        get { return game_url + "Building/upgrade"; }
    }
    public static string build
    {
        get { return game_url + "Building/build"; }
    }
    public static string buildProduce
    {
        get { return game_url + "Building/produce"; }
    }
    public static string buildGain
    {
        get { return game_url + "Building/gain"; }
    }

    public static string signIn
    {
        get { return game_url + "SignIn/signIn"; }
    }
    public static string resetElite
    {
        get { return game_url + "Story/resetElite"; }
    }
    public static string CreateOrder
    {
        get { return game_url + "Pay/createOrder"; }
    }

    public static string CancelOrder
    {
        get { return game_url + "Pay/cancel"; }
    }

    public static string PayVerify
    {
        // Uses addr rather than game_url, unlike CreateOrder and CancelOrder above. The
        // verification URL always goes to the configured server, even when the selected area has
        // its own base.
        get { return addr + "Pay/verify"; }
    }
    /// <summary>
    /// 升降阵
    /// </summary>
    public static string CardFormation
    {
        get { return game_url + "Card/formation"; }
    }
    public static string CardformationSite
    {
        // formationSite below returns the same Card/formationSite URL as CardformationSite. Either
        // name yields the identical string.
        get { return game_url + "Card/formationSite"; }
    }

    public static string UseItem
    {
        get { return game_url + "Item/useItem"; }
    }
    public static string formationSite
    {
        get { return game_url + "Card/formationSite"; }
    }
    public static string GemToGold
    {
        get { return game_url + "Exchange/gemToGold"; }
    }
    public static string receiveChapterReward
    {
        get { return game_url + "Story/receiveChapterReward"; }
    }
    /// <summary>
    /// 核心矿脉领取
    /// </summary>
    public static string mineStoryReward
    {
        get { return game_url + "Story/mineStoryReward"; }
    }

    public static string chestNum
    {
        get { return game_url + "ChallengeMatch/chestNum"; }
    }

    /// <summary>
    /// pvp异步
    /// </summary>
    public static string pvpMatch
    {
        get { return game_url + "PvpAsynchronous/pvpMatch"; }
    }

    /// <summary>
    /// pvp更新数据异步
    /// </summary>
    public static string updatePvpMatch
    {
        get { return game_url + "ChallengeMatch/updatePvpMatch"; }
    }

    public static string drawPvpCard
    {
        get { return game_url + "ChallengeMatch/drawPvpCard"; }
    }

    public static string chooseStar
    {
        get { return game_url + "StarFortune/chooseStar"; }
    }

    public static string pledge
    {
        get { return game_url + "StarFortune/pledge"; }
    }

    public static string reveiveReward
    {
        // reveiveReward builds StarFortune/reveiveReward with that spelling. The path must be
        // typed exactly, since the string is joined as is.
        get { return game_url + "StarFortune/reveiveReward"; }
    }

    public static string answer
    {
        get { return game_url + "Question/answer"; }
    }

    public static string proposal
    {
        get { return game_url + "Question/proposal"; }
    }

    public static string crossLose
    {
        get { return game_url + "Story/crossLose"; }
    }
    public static string checkCDKey
    {
        get { return game_url + "Activity/checkCDKey"; }
    }

    public static string equipwear
    {
        get { return game_url + "Equip/wear"; }
    }
    public static string strengthen
    {
        get { return game_url + "Equip/strengthen"; }
    }
    public static string equipStarUp
    {
        get { return game_url + "Equip/upStar"; }
    }


    public static string blowBallon
    {
        // The balloon names do not line up with their routes. blowBallon builds
        // Balloon/balloonPanel, and flyBallon builds Balloon/blowUpBalloon.
        get { return game_url + "Balloon/balloonPanel"; }
    }

    public static string flyBallon
    {
        get { return game_url + "Balloon/blowUpBalloon"; }
    }

    public static string ballonRank
    {
        // ballonRank and getRankinglist further down both build LeadBoard/getRank, so they return
        // the same URL.
        get { return game_url + "LeadBoard/getRank"; }
    }

    public static string rewardBallon
    {
        get { return game_url + "Balloon/getBalloonReward"; }
    }

    public static string getBallonStone
    {
        get { return game_url + "Shop/getBalloonShop"; }
    }

    public static string buyBallonStone
    {
        get { return game_url + "Shop/balloonBuy"; }
    }

    public static string refreshBallonStone
    {
        get { return game_url + "Shop/refreshBalloonShopNew"; }
    }
    public static string callSetting
    {
        get { return game_url + "Player/setCardIdsCrystal"; }
    }

    public static string addBag
    {
        get { return game_url + "Equip/addBag"; }
    }
    //盒子状态接口
    public static string getmboxstatus
    {
        // Each of these box routes is a Story path joined onto game_url, like the other area-based
        // endpoints.
        get { return game_url + "Story/getBox"; }                   //version2.0
    }

    //请求目标为请求帮忙
    public static string askHelpBox
    {
        get { return game_url + "Story/askHelpBox"; }               //version2.0
    }

    //帮忙定位开启宝箱
    public static string helpCheckBox
    {
        get { return game_url + "Story/helpCheckBox"; }              //version2.0
    }

    //获取宝箱领取开启奖励
    public static string receiveBoxReward
    {
        get { return game_url + "Story/receiveBoxReward"; }           //version2.0
    }
    //主界面刷新时请求帮忙列表
    public static string getHelpList
    {
        get { return game_url + "Story/getHelpList"; }                //version2.0
    }
    //一次性充值                                                                            //version2.0
    public static string getOncechargeReward
    {
        get{return game_url + "Activity/onceActReward";}
    }
    //吸收符石接口 
    public static string suckRune
    {
        get { return game_url + "Rune/absorbRune"; }
    }
    //vip奖励
    public static string getvipreward
    {
        get{return game_url + "Activity/vipReward";}
    }
    //强化石、技能书转化接口
    public static string synthesis
    {
        get{return game_url + "Equip/synthesis";}
    }
    //gm命令获取
    public static string testGet
    {
        get { return game_url + "Account/testGet";}
    }
    //删除邮件
    public static string deletemail
    {
        get{return game_url + "Mail/del";}
    }
    //7日目标奖励领取
    public static string getsevendayreward
    {
        get{return game_url + "Event/getSevenDayReward";}
    }
    //刷新排行榜
    public static string getRankinglist
    {
        get{return game_url + "LeadBoard/getRank";}
    }
    public static string getLineup
    {
        get{return game_url + "LeadBoard/getLineup";}
    }
    public static string getPvpRankLineup
    {
        get{return game_url + "LeadBoard/getPvpRankLineup";}
    }
    public static string battleCheck
    {
        get{return game_url + "Battle/check";}
    }

    public static string refreshBountyTask
    {
        get { return game_url + "BountyTask/refreshTask"; }
    }

    public static string vipBuyPackage
    {
        get { return game_url + "Shop/vipBuyPackage"; }
    }

    public static string goldRushCross
    {
        get { return game_url + "Story/goldRushCross"; }
    }

    public static string strengthenOneCard
    {
        get { return game_url + "Equip/strengthenOneCard"; }
    }

    public static string synthesisStrengthenStone
    {
        get { return game_url + "Item/synthesisStrengthenStone"; }
    }

    public static string synthesisSkillBook
    {
        get { return game_url + "Item/synthesisSkillBook"; }
    }
	
    // 工会
	public static string getSociatyTable
    {
    	// Builds the first of the Sociaty routes. Each property in this block joins a Sociaty/
    	// path onto game_url.
    	get{return game_url + "Sociaty/getSociatyTable";}
    }

    public static string updateLeaguerTime
    {
    	get{return game_url + "Sociaty/updateLeaguerTime";}
    }

    public static string createSociaty
    {
    	get{return game_url + "Sociaty/createSociaty";}
    }

    public static string addApplySociaty
    {
    	get{return game_url + "Sociaty/addApply";}
    }

    public static string quitSociaty
    {
    	// quitSociaty builds Sociaty/leave. ProcessSociatyApply below builds Sociaty/apply, which
    	// is distinct from the Sociaty/addApply used by addApplySociaty.
    	get{return game_url + "Sociaty/leave";}
    }

    public static string SociatyGetApplyList
    {
    	get{return game_url + "Sociaty/getApplyList";}
    }

    public static string ProcessSociatyApply
    {
    	get{return game_url + "Sociaty/apply";}
    }

    public static string SociatyFire
    {
    	get{return game_url + "Sociaty/fire";}
    }

    public static string SociatyChangeJob
    {
    	get{return game_url + "Sociaty/changeJob";}
    }
    public static string editSociatyNameIcon
    {
    	get{return game_url + "Sociaty/editSociatyNameIcon";}
    }

    public static string SociatyGetHistory
    {
    	get{return game_url + "Sociaty/getHistory";}
    }

    public static string SociatySendMail
    {
        get{return game_url + "Sociaty/sendMail";}
    }

    public static string SociatySetAutoAccept
    {
        get{return game_url + "Sociaty/setAutoAccept";}
    }

    public static string waterTree
    {
        get{return game_url + "Sociaty/waterTree";}
    }

    public static string SociatybuildingLevelUp
    {
        get{return game_url + "Sociaty/buildingLevelUp";}
    }

    public static string institutelevelup
    {
        get{return game_url + "Sociaty/instituteLevelUp";}
    }

    public static string instituteclearup
    {
        get{return game_url + "Sociaty/clearInstitute";}
    }

    public static string unionbossinspire
    {
        get{return game_url + "Sociaty/inspire";}
    }

    public static string unionbossbuybosstimes
    {
        get{return game_url + "Sociaty/buyBossTimes";}
    }

    public static string unionbosschallengeboss
    {
        get{return game_url + "Sociaty/challengeBoss";}
    }
    public static string getLuckyWheelReward
    {
        get { return game_url + "Operations/getLuckyWheelReward"; }
    }

    public static string getLuckyWheelRankRewardInfo
    {
        get { return game_url + "Operations/getLuckyWheelRankRewardInfo"; }
    }

    public static string unionbossupdate
    {
        get{return game_url + "Sociaty/updateBoss";}
    }

    public static string union_boss_enter
    {
        get{return game_url + "Sociaty/enterBoss";}
    }

    public static string buyitem
    {
        get{return game_url + "Item/buyItem";}
    }

    public static string scorePvpBattle
    {
        get{return game_url + "ChallengeMatch/scorePvpBattle";}
    }

    public static string equipenchase
    {
        get{return game_url + "Equip/inlay";}
    }

    public static string combinejewel
    {
        get{return game_url + "Equip/synthesisJewel";}
    }

    public static string callunionboss
    {
        get{return game_url + "Sociaty/callBoss";}
    }

    // 公会战
    public static string SociatyBattleOppnentinfo
    {
    	get{return game_url + "Sociaty/getSociatyBattleOpponentInfo";}
    }

    public static string SociatyBattleFakeBattle
    {
        // SociatyBattleFakeBattle builds Sociaty/battle. The route carries no part of the
        // property's longer name.
        get{return game_url + "Sociaty/battle";}
    }

    public static string SociatyBattleUpdate
    {
        get{return game_url + "Sociaty/updateBattle";}
    }

    public static string SociatyBattleLeadBoard
    {
        // Unlike its neighbours, this builds a LeadBoard route. getSociatyBattleRank near the end
        // builds Sociaty/getSociatyBattleRank, which is a different path with a similar name.
        get{return game_url + "LeadBoard/getSociatyBattleRank";}
    }

    public static string SocaityBuyTimes
    {
        get{return game_url + "Sociaty/addSociatyBattleTimes";}
    }

    // 7日目标
    public static string GetSevenTarget
    {
        // GetSevenTarget builds Event/getEvent. GetSevenTargetReward below builds
        // Event/getSevenDayIntReward, which differs from the Event/getSevenDayReward built by
        // getsevendayreward above.
        get{return game_url + "Event/getEvent";}
    }
    // 获取7日目标战斗力
    public static string GetFightPoint
    {
        get{return game_url + "Event/GetFightPoint";}
    }

    public static string GetSevenTargetReward
    {
        get{return game_url + "Event/getSevenDayIntReward";}
    }
    /// <summary>
    /// 竞技巅峰赛
    /// </summary>

    public static string GetPeakArenaUserinfo
    {
        get{return game_url + "ChallengeMatch/getPeakArenaUserInfo"; }
    }

    public static string getPeakArenaTopPlayer
    {
        get{return game_url + "ChallengeMatch/getPeakArenaTopPlayer"; }
    }

    public static string worshipTopPlayerForPeakArena
    {
        get{return game_url + "ChallengeMatch/worshipTopPlayerForPeakArena"; }
    }

    public static string peakArenaSettlement
    {
        get{return game_url + "ChallengeMatch/peakArenaSettlement"; }
    }

    public static string getPeakArenaRank
    {
        get{return game_url + "LeadBoard/getPeakArenaRank"; }
    }

    public static string peakArenaRecode
    {
        get{return game_url + "ChallengeMatch/peakArenaRecode"; }
    }

    public static string getMailById
    {
        get{return game_url + "Mail/getMailById";}
    }
    public static string allsynthesis
    {
        get{return game_url + "Equip/allSynthesis";}
    }

    public static string randpvpscoreplayer
    {
        // This builds ChallengeMatch/scorePvpGroupRank. randPvpScorePlayer, whose name differs
        // only in case, builds ChallengeMatch/randPvpScorePlayer.
        get{return game_url + "ChallengeMatch/scorePvpGroupRank";}
    }
    //前往矿点拉取数据
    public static string getMineInfo
    {
        get{return game_url + "Mine/getMineInfo";}
    }
    //占领矿点
    public static string occupyMine
    {
        get{ return game_url + "Mine/occupyMine"; }
    }
    //延长占领矿点
    public static string extendMine
    {
        get{ return game_url + "Mine/extendMine";}
    }
    //放弃矿点
    public static string giveupMine
    {
        get{ return game_url + "Mine/giveupMine";}
    }
    public static string setMineLineup
    {
        get{ return game_url + "Mine/setMineLineup";}
    }
    //返回矿点界面
    public static string getMineById
    {
        get{return game_url + "Mine/getMineById";}
    }
    //领取矿点奖励
    public static string receiveMineReward
    {
        get{return game_url + "Mine/receiveMineReward";}
    }
    //自动拉取矿点
    public static string updateUserMine
    {
        get{return game_url + "Mine/updateUserMine";}
    }
    //拉取矿点动态
    public static string getBattleEvent
    {
        get{return game_url + "Mine/getBattleEvent";}
    }


    //矿点战斗获得矿点部分信息
    public static string getMineByUserid
    {
        get{return game_url + "Mine/getMineByUserid";}
    }
    //加速挖矿
    public static string speedupMine
    {
        get{return game_url + "Mine/speedupMine";}
    }
    //保护矿点不被抢夺
    public static string protectMine
    {
        get{return game_url + "Mine/protectMine";}
    }

    public static string buyFund
    {
        get{return game_url + "Operations/buyFund";}
    }
    //刷新敌人
    public static string RefreshUnionWarEnemy
    {
        get{return game_url + "Sociaty/refreshPlayer";}
    }

    //好友boss
    public static string GetFriendWorldBoss
    {
        get{return game_url + "WorldBoss/getFriendWorldBoss";}
    }

    //获取世界boss
    public static string GetWorldBoss
    {
        get{return game_url + "WorldBoss/getWorldBoss";}
    }
    //分享世界boss
    public static string ShareWorldBoss
    {
        get{return game_url + "WorldBoss/shareWorldBoss";}
    }

    //世界boss排行榜
    public static string WorldBossRank
    {
        get{return game_url + "WorldBoss/worldBossRank";}
    }

    public static string WorldBossBattle
    {
        get{return game_url + "WorldBoss/worldBossBattle";}
    }

    public static string WorldBossReward
    {
        get{return game_url + "WorldBoss/getWorldBossReward";}
    }

    public static string GetUnionRank
    {
        get{return game_url + "Sociaty/getSociatyRank";}
    }

    public static string JewUpgrade
    {
        get{return game_url + "Equip/jewelLevelUp";}
    }

    public static string BuyBossDreamTimes
    {
        get{return game_url + "Story/buyBossDream";}
    }

    public static string SweepItem
    {
        // SweepItem builds ChallengeMatch/pvpScoreCross, and SweepBoss below builds
        // WorldBoss/worldBossCross. Neither route contains the word in the property name.
        get{return game_url + "ChallengeMatch/pvpScoreCross";}
    }

    public static string SweepBoss
    {
        get{return game_url + "WorldBoss/worldBossCross";}
    }

    public static string LawchaosRank
    {
        // Builds Battle/lawChaosRank. The other law-chaos properties near the end also use Battle
        // routes, with getLawChaosBattle, crossLawChaosBattle and getLawChaosBattleReward.
        get{return game_url + "Battle/lawChaosRank";}
    }

    public static string getgrowthreward
    {
        get{return game_url + "Growth/getGrowthRewards";}
    }

    public static string unlockBrow
    {
        get
        {
            return game_url + "Chat/unlockBrow";
        }
    }

    public static string saveEquipProgram
    {
        get
        {
            return game_url + "Equip/equipProgramSave";
        }
    }

    public static string loadEquipProgram
    {
        get
        {
            // loadEquipProgram builds Equip/equipProgramSet, while saveEquipProgram above builds
            // Equip/equipProgramSave.
            return game_url + "Equip/equipProgramSet";
        }
    }
    //获取所有鲸鲸车数据信息
    public static string getminecard
    {
        get
        {
            return game_url + "SociatyMineBattle/getSociatyMineInfo";
        }
    }
    //鲸鲸车刷车
    public static string refreshminecard
    {
        get
        {
            return game_url + "SociatyMineBattle/refreshCar";
        }
    }
    //设置车队
    public static string formationCard
    {
        get
        {
            return game_url + "SociatyMineBattle/formationDriver";
        }
    }
    //获得所有鲸鲸车信息
    public static string getallCarinfo
    {
        get
        {
            return game_url + "SociatyMineBattle/getAllCar";
        }
    }
    public static string carAttack
    {
        get
        {
            return game_url + "SociatyMineBattle/carAttack";
        }
    }
    public static string PurchaseStart
    {
        get
        {
            // All three purchase properties return the same Store/Store URL under the current
            // area. The URL itself does not distinguish the start of a purchase from Android or
            // iOS payment.
            return game_url + "Store/Store";
        }
    }
    public static string PurchasePaymentAndroid
    {
        get
        {
            return game_url + "Store/Store";
        }
    }
    public static string PurchasePaymentIos
    {
        get
        {
            return game_url + "Store/Store";
        }
    }
    /// <summary>
    /// 让服务器把通知推送
    /// </summary>
    public static string SendPushNoticeToken
    {
        get
        {
            return game_url + "Player/setPushNotice";
        }
    }
    public static string UpdateUserTimeAll
    {
        get
        {
            return game_url + "Player/updateUserTimeAll";
        }
    }
    /// <summary>
    /// 装备神装接口
    /// </summary>
    public static string GoodsWear
    {
        get
        {
            return game_url + "EquipGoods/wear";
        }
    }
    /// <summary>
    /// 升级神装接口
    /// </summary>
    public static string GoodsUpgrade
    {
        get
        {
            return game_url + "EquipGoods/updateEquipGoodsLevel";
        }
    }
    /// <summary>
    /// 签发账号迁移码
    /// </summary>
    public static string MigrationIssue
    {
        get
        {
            return game_url + "Account/issueMigration";
        }
    }
    /// <summary>
    /// 注册账号迁移码
    /// </summary>
    public static string MigrationRegist
    {
        get
        {
            return game_url + "Account/registMigration";
        }
    }
    /// <summary>
    /// 执行账号迁移
    /// </summary>
    public static string MigrationExecute
    {
        get
        {
            return game_url + "Account/executeMigration";
        }
    }
    /// <summary>
    /// 战鲸鲸车
    /// </summary>
    public static string newSociatyBattle
    {
        get
        {
            return game_url + "Sociaty/newSociatyBattle";
        }
    }
    public static string updateNewBattle
    {
        get
        {
            return game_url + "Sociaty/updateNewBattle";
        }
    }
    public static string comeInfoBattle
    {
        get
        {
            return game_url + "Sociaty/comeInfoBattle";
        }
    }
    public static string dieRefreah
    {
        get
        {
            return game_url + "Sociaty/dieRefreah";
        }
    }
    public static string getUserCards
    {
        get
        {
            return game_url + "Sociaty/getUserCards";
        }
    }

    public static string newBattle
    {
        get
        {
            // newBattle builds Sociaty/newBattle, which is separate from the
            // Sociaty/newSociatyBattle route used by newSociatyBattle above.
            return game_url + "Sociaty/newBattle";
        }
    }
    public static string getSociatyBattleReward
    {
        get
        {
            return game_url + "Sociaty/getSociatyBattleReward";
        }
    }
    public static string getBattleRank
    {
        get
        {
            // getBattleRank builds Sociaty/getBattleLog. The route name differs from the property
            // name.
            return game_url + "Sociaty/getBattleLog";
        }
    }
    public static string getSociatyBattleRank
    {
        get
        {
            return game_url + "Sociaty/getSociatyBattleRank";
        }
    }
    /// <summary>
    /// 神装突破接口
    /// </summary>
    public static string getGoodsBreach
    {
        get
        {
            return game_url + "EquipGoods/equipGoodsBreach";
        }
    }
    /// <summary>
    /// 神装重铸接口
    /// </summary>
    public static string getGoodsReborn
    {
        get
        {
            return game_url + "EquipGoods/equipGoodsReborn";
        }
    }
    /// <summary>
    /// 作弊数据验证
    /// </summary>
    public static string cheatValidation
    {
        get
        {
            return game_url + "Battle/cheatValidation";
        }
    }
    /// <summary>
    /// 队伍升降阵
    /// </summary>
    public static string upgradeTeam
    {
        get
        {
            // upgradeTeam builds Player/upFormation. This is a different controller from the
            // Card/formation route used by CardFormation.
            return game_url + "Player/upFormation";
        }
    }
    /// <summary>
    /// 更新登录时间
    /// </summary>
    public static string updateLogin
    {
        get
        {
            return game_url + "Player/updateLogin";
        }
    }
    public static string getChallenge
    {
        get
        {
            return game_url + "Player/getChallenge";
        }
    }

    public static string getGoldRush
    {
        get
        {
            return game_url + "Player/getGoldRush";
        }
    }
    /// <summary>
    /// 裂界试炼
    /// </summary>
    public static string crossTower
    {
        get
        {
            return game_url + "Story/crossTower";
        }
    }
    public static string rewardTower
    {
        get
        {
            // rewardTower builds Story/crossTower1, not a route with reward in its name. It
            // differs from crossTower only by the trailing 1.
            return game_url + "Story/crossTower1";
        }
    }

    public static string resetTower
    {
        get
        {
            return game_url + "Story/resetTower";
        }
    }

    public static string cleanTower
    {
        get
        {
           return game_url + "Story/cleanTower";
        }
    }

    public static string setTitle
    {
        get
        {
            return game_url + "Player/setTitle";
        }
    }
    public static string getLawchaosBattle
    {
        get
        {
            return game_url + "Battle/getLawChaosBattle";
        }
    }
    public static string crossLawchaosBattle
    {
        get
        {
            return game_url + "Battle/crossLawChaosBattle";
        }
    }
    public static string getLawchaosReward
    {
        get
        {
            return game_url + "Battle/getLawChaosBattleReward";
        }
    }
    public static string getRalvilorReward
    {
        get
        {
            // getRalvilorReward builds Player/sendReward. The route name differs from the property
            // name.
            return game_url + "Player/sendReward";
        }
    }

    public static string cardScrapSynthesis
    {
        get
        {
            // Like every game_url property, this resolves the area again on each read. Two reads
            // on either side of an area change can therefore give different bases.
            return game_url + "Card/cardScrapSynthesis";
        }
    }
}
