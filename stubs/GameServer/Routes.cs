// Stand-in for the game server's answer types: each endpoint the client calls, with the message
// type its callback reads (taken from the client's SendRequest2<Request, Response> calls). An
// endpoint without a handler of its own answers that message with its success flag set; the
// player's data rides along as attached info.
using System;
using System.Collections.Generic;
using System.Reflection;

public static class Routes
{
	const string Table = @"
		Account/beforeLogin=SystemResponse Account/executeMigration=ExecuteMigrationResponse
		Account/issueMigration=IssueMigrationResponse Account/login=LoginResponse
		Account/registMigration=RegistMigrationResponse Account/register=RegisterResponse
		Account/selectArea=SelectAreaResponse
		Activity/ActReward=ActRewardResponse Activity/checkCDKey=CheckCDKeyResponse
		Activity/getActiveReward=ActRewardResponse Activity/growReward=ActRewardResponse
		Activity/growRewardAll=ActRewardResponse Activity/onceActReward=OnceActRewardResponse
		Battle/cheatValidation=PublicResponse Battle/check=PublicResponse
		Battle/crossLawChaosBattle=StoryCleanResponse Battle/getBattleCardsProperty=BattleCardsPropertyResponse
		Battle/getLawChaosBattle=getLawChaosBattleResponse Battle/getLawChaosBattleReward=StoryCleanResponse
		Battle/lawChaosRank=scorePvpGroupRankResponse
		BattleRealTime/getUserCardInfo=BattleCardsPropertyResponse
		Card/cardScrapSynthesis=EquipSynthesisResponse Card/colorUpgrade=CardColorUpgradeResponse
		Card/compose=CardComposeResponse Card/displayResources=SuperDrawCardResponse Card/draw=DrawCardResponse
		Card/drawRefresh=getDrawListResponse Card/formationSite=PublicResponse
		Card/getDrawLineup=getDrawLineupResponse Card/getDrawList=getDrawListResponse
		Card/newDraw=SuperDrawCardResponse Card/restitution=CardColorUpgradeResponse
		Card/skillUpgrade=CardSkillUpgradeResponse Card/starUpgrade=CardStarUpgradeResponse
		ChallengeMatch/buyChallengeTimes=PublicResponse ChallengeMatch/challengeRefresh=PublicResponse
		ChallengeMatch/challengeResult=PublicResponse ChallengeMatch/chestNum=chestNumResponse
		ChallengeMatch/clearCooling=PublicResponse ChallengeMatch/drawPvpCard=PvpRandRewardResponse
		ChallengeMatch/getPeakArenaTopPlayer=PvpRankResponse
		ChallengeMatch/getPeakArenaUserInfo=PeakArenaRankResponse ChallengeMatch/getPvpUserInfo=PvpRankResponse
		ChallengeMatch/peakArenaRecode=PvpFightRecordResponse
		ChallengeMatch/peakArenaSettlement=WorshipForPeakArenaResponse
		ChallengeMatch/pvpScoreCross=ScorePvpBattleResponse ChallengeMatch/pvpSettlement=PublicResponse
		ChallengeMatch/randPvpScorePlayer=RandPvpScoreResponse ChallengeMatch/scorePvpBattle=ScorePvpBattleResponse
		ChallengeMatch/scorePvpGroupRank=scorePvpGroupRankResponse
		ChallengeMatch/worshipTopPlayerForPeakArena=WorshipForPeakArenaResponse
		Equip/addBag=PublicResponse Equip/allSynthesis=AllEquipSynthesisResponse
		Equip/equipDismantling=FragmentSynthesisResponse Equip/equipProgramSave=PublicIntResponse
		Equip/equipProgramSet=PublicIntResponse Equip/fragmentSynthesis=FragmentSynthesissResponse
		Equip/inlay=PublicErrorCodeResponse Equip/jewelLevelUp=PublicIntResponse
		Equip/strengthen=EquipStrengthResponse Equip/strengthenOneCard=PublicResponse
		Equip/synthesis=EquipSynthesisResponse Equip/upStar=PublicResponse Equip/wear=PublicResponse
		EquipGoods/equipGoodsBreach=UpdateEquipGoodsLevelResponse
		EquipGoods/equipGoodsDismantling=FragmentSynthesisResponse
		EquipGoods/equipGoodsReborn=EquipGoodsRebornResponse
		EquipGoods/updateEquipGoodsLevel=UpdateEquipGoodsLevelResponse EquipGoods/wear=PublicResponse
		Event/GetFightPoint=PublicResponse Event/getEvent=GetEventResponse
		Event/getSevenDayIntReward=GetEventRewardsResponse Event/getSevenDayReward=GetEventRewardsResponse
		Exchange/gemToGold=GemToGoldResponse
		Growth/getGrowthRewards=GetGrowthRewardsResponse
		Item/saleItemUseLess=PublicResponse Item/useItem=UseItemResponse
		LeadBoard/getLineup=LeadBoardLineupResponse LeadBoard/getPeakArenaRank=LeadBoardResponse
		LeadBoard/getPvpRankLineup=GetPvpRankLineupResponse LeadBoard/getRank=LeadBoardResponse
		LeadBoard/getSociatyBattleRank=SociatyBattleRankResponse
		Mail/del=PublicResponse Mail/getMailById=PublicResponse Mail/receive=MailRewardReceiveResponse
		Mine/extendMine=PublicResponse Mine/getBattleEvent=GetBattleEventResponse
		Mine/getMineById=GetMineByIdResponse Mine/getMineByUserid=GetMineByUseridResponse
		Mine/getMineInfo=GetMineInfoResponse Mine/giveupMine=PublicResponse Mine/occupyMine=OccupyMineResponse
		Mine/protectMine=PublicIntResponse Mine/receiveMineReward=ReceiveMineRewardResponse
		Mine/speedupMine=PublicIntResponse
		Operations/buyFund=PublicResponse Operations/getLuckyWheelRankRewardInfo=GetLuckyWheelRankRewardInfoResponse
		Operations/getLuckyWheelReward=GetLuckyWheelRewardResponse Operations/getOperReward=GetOperRewardResponse
		Pay/cancel=CancelPayResponse Pay/createOrder=CreateOrderResponse Pay/verify=VerifyPayResponse
		Player/checkName=PublicIntResponse Player/facebookBind=PublicResponse Player/facebookShare=PublicResponse
		Player/facebookTokenCheck=PublicResponse Player/getChallenge=PublicResponse
		Player/getGoldRush=PublicResponse Player/getPvpScore=PublicResponse Player/refresh=PublicResponse
		Player/removeFacebook=PublicResponse Player/replaceHead=PublicIntResponse
		Player/replaceName=PublicIntResponse Player/selectLeadRole=PublicResponse Player/sendReward=PublicResponse
		Player/setTitle=PublicResponse Player/shareFaceBook=shareFaceBookResponse Player/upFormation=PublicResponse
		Player/updateLogin=PublicResponse Player/updateUserTimeAll=PublicResponse
		Rune/absorbRune=AbsorbRuneResponse
		Shop/balloonBuy=PublicResponse Shop/buy=PublicResponse Shop/getShop=PublicResponse
		Shop/refreshShopNew=PublicResponse
		SignIn/signIn=SignInResponse
		Sociaty/addApply=AddApplyResponse Sociaty/apply=ApplyResponse Sociaty/battle=SociatyBattleResponse
		Sociaty/buildingLevelUp=PublicIntResponse Sociaty/callBoss=PublicErrorCodeResponse
		Sociaty/challengeBoss=ChallengeBossResponse Sociaty/changeJob=ChangeJobResponse
		Sociaty/clearInstitute=PublicResponse Sociaty/comeInfoBattle=comeInfoBattleResponse
		Sociaty/createSociaty=PublicErrorCodeResponse Sociaty/editSociatyNameIcon=PublicResponse
		Sociaty/fire=FireResponse Sociaty/getApplyList=GetApplyListResponse Sociaty/getHistory=PublicResponse
		Sociaty/getSociatyBattleOpponentInfo=PublicResponse
		Sociaty/getSociatyBattleRank=getSociatyBattleRankResponse
		Sociaty/getSociatyBattleReward=getSociatyBattleRewardResponse Sociaty/getSociatyRank=PublicResponse
		Sociaty/getSociatyTable=GetSociatyTableResponse Sociaty/getUserCards=getUserCardsResponse
		Sociaty/inspire=PublicErrorCodeResponse Sociaty/instituteLevelUp=PublicResponse
		Sociaty/leave=PublicErrorCodeResponse Sociaty/newBattle=newBattleResponse
		Sociaty/newSociatyBattle=newSociatyBattleResponse Sociaty/refreshPlayer=SociatyBattleRefreshPlayerResponse
		Sociaty/sendMail=PublicResponse Sociaty/setAutoAccept=PublicResponse Sociaty/updateBattle=PublicResponse
		Sociaty/updateBoss=PublicResponse Sociaty/updateLeaguerTime=PublicResponse
		Sociaty/updateNewBattle=updateNewBattleResponse Sociaty/waterTree=WaterTreeResponse
		SociatyMineBattle/carAttack=CarAttackResponse SociatyMineBattle/formationDriver=GetSociatyMineInfoResponse
		SociatyMineBattle/getAllCar=GetAllCarResponse
		SociatyMineBattle/getSociatyMineInfo=GetSociatyMineInfoResponse
		SociatyMineBattle/refreshCar=GetSociatyMineInfoResponse
		StarFortune/chooseStar=ChooseStarResponse StarFortune/pledge=PledgerResponse
		StarFortune/reveiveReward=PublicResponse
		Story/askHelpBox=PublicResponse Story/buyBossDream=PublicResponse Story/clean=StoryCleanResponse
		Story/cleanGoldRush=GoldRushStoryCrossResponse Story/cross=CrossStoryResponse
		Story/crossBountyTask=StoryCleanResponse Story/crossLose=PublicResponse Story/getBox=PublicResponse
		Story/getHelpList=getHelpListResponse Story/goldRushCross=GoldRushStoryCrossResponse
		Story/receiveBoxReward=receiveBoxRewardResponse Story/resetElite=PublicResponse
		WorldBoss/getFriendWorldBoss=GetFriendWorldBossResponse WorldBoss/getWorldBoss=GetWorldBossResponse
		WorldBoss/getWorldBossReward=WorldBossRewardResponse WorldBoss/shareWorldBoss=PublicIntResponse
		WorldBoss/worldBossBattle=WorldBossBattleResponse WorldBoss/worldBossCross=WorldBossBattleResponse
		WorldBoss/worldBossRank=PublicResponse
		Chat/getPublicChat=GetPublicChatResponse Chat/sendChat=GetPublicChatResponse Card/cardTransfer=DrawCardResponse
		Friend/getFriendList=getFriendListResponse Friend/randFriend=getFriendListResponse
		Friend/getApplyList=getApplyListResponse Friend/applyAddFriend=PublicIntResponse
		Friend/processApplyList=PublicIntResponse Friend/sendPhysical=PublicIntResponse
		Friend/receivePhysical=PublicIntResponse Friend/delFriend=PublicResponse Friend/delApplyList=PublicResponse
		Friend/receiveAllPhysical=receiveAllPhysicalResponse Friend/sendAllPhysical=sendAllPhysicalResponse
		Sociaty/getTreeReward=SociatyEverydayRewardResponse Sociaty/getPresentation=PresentationResponse
		SociatyMineBattle/getMineRank=GetMineRankResponse LeadBoard/getSociatyBossAttackRank=LeadBoardResponse
		SociatyRobStar/getAllSociatyInfo=GetAllSociatyInfoResponse SociatyRobStar/getSociatyInfo=GetSociatyInfoResponse
		SociatyRobStar/getRobRank=GetRobRankResponse SociatyRobStar/robPvpBattle=RobPvpBattleResponse";

	static Dictionary<string, Type> sTypes;

	/// <summary>
	/// The endpoint's answer with its success flag set; null (an empty answer) for an unknown one.
	/// </summary>
	public static object Default(string path)
	{
		if (sTypes == null)
		{
			sTypes = new Dictionary<string, Type>();
			Assembly game = typeof(GameUserInfo).Assembly;
			foreach (string entry in Table.Split(new[] { ' ', '\t', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
			{
				string[] kv = entry.Split('=');
				Type t = game.GetType("Card2pb." + kv[1]) ?? game.GetType(kv[1]);
				if (t != null)
					sTypes[kv[0]] = t;
				else
					Console.WriteLine("! no message class " + kv[1] + " for " + kv[0]);
			}
		}
		Type type;
		if (!sTypes.TryGetValue(path, out type))
			return null;
		object message = Activator.CreateInstance(type);
		SetStatus(message);
		return message;
	}

	public static void SetStatus(object message)
	{
		FieldInfo f = message.GetType().GetField("status");
		if (f == null)
			return;
		if (f.FieldType == typeof(bool))
			f.SetValue(message, true);
		else if (f.FieldType == typeof(int))
			f.SetValue(message, 1);
	}
}
