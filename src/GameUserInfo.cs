using System.Collections.Generic;
using Card2pb;

/// <summary>
/// Everything the server has told about the player. The server fills it by path ("userCard.12",
/// "userInfo.gem"), so each part is a public field named as the server names it; collections keyed
/// by id are dictionaries.
/// </summary>
public class GameUserInfo
{
	public UserInfo userInfo = new UserInfo();
	public Dictionary<int, UserCardData> userCard = new Dictionary<int, UserCardData>();
	public Dictionary<int, UserCardScrapData> userCardScrap = new Dictionary<int, UserCardScrapData>();
	public Dictionary<int, UserItem> userItem = new Dictionary<int, UserItem>();
	public Dictionary<int, UserEquipData> userEquip = new Dictionary<int, UserEquipData>();
	public Dictionary<int, UserEquipScrap> userEquipScrap = new Dictionary<int, UserEquipScrap>();
	public Dictionary<int, UserEquipGoods> userEquipGoods = new Dictionary<int, UserEquipGoods>();
	public Dictionary<int, UserEquipWashing> userEquipWashing = new Dictionary<int, UserEquipWashing>();
	public Dictionary<int, UserEquipPokedex> userEquipPokedex = new Dictionary<int, UserEquipPokedex>();
	public Dictionary<int, UserJewel> userJewel = new Dictionary<int, UserJewel>();
	public Dictionary<int, UserRune> userRune = new Dictionary<int, UserRune>();
	public Dictionary<int, UserBrow> userBrow = new Dictionary<int, UserBrow>();
	public Dictionary<int, UserSkin> userSkin = new Dictionary<int, UserSkin>();
	public Dictionary<int, UserStory> userStory = new Dictionary<int, UserStory>();
	public Dictionary<int, UserStoryChapterReward> userStoryChapterReward = new Dictionary<int, UserStoryChapterReward>();
	public Dictionary<int, UserGrow> userGrow = new Dictionary<int, UserGrow>();
	public Dictionary<int, UserProduct> userProduct = new Dictionary<int, UserProduct>();
	public Dictionary<int, UserChallenge> userChallenge = new Dictionary<int, UserChallenge>();
	public Dictionary<int, Activity> userActivity = new Dictionary<int, Activity>();
	public Dictionary<int, PlayerContainer> userPlayerContainer = new Dictionary<int, PlayerContainer>();
	public UserVipBuyPackage userVipBuyPackage = new UserVipBuyPackage();
	public UserGoldRush userGoldRush = new UserGoldRush();
	public UserMineInfo userMineInfo;
	public LeadBoardUser userLeadBoardUser;
	public BattleCardsPropertyResponse userBattleCardsPropertyResponse;
	public UserSociaty userSociaty = new UserSociaty();
	public UserSociatyPersonal userSociatyPersonal = new UserSociatyPersonal();
	public UserSociatyTree userSociatyTree = new UserSociatyTree();
	public UserSociatyBattle userSociatyBattle;
	public UserSociatyBattleFullInfo userSociatyBattleFullInfo;
	public UserSociatyBoss userSociatyBoss = new UserSociatyBoss();
	public Dictionary<int, UserSociatyInstitute> userSociatyInstitute = new Dictionary<int, UserSociatyInstitute>();
	public Dictionary<int, UserSociatyHistory> userSociatyHistory = new Dictionary<int, UserSociatyHistory>();
	public Dictionary<long, SociatyLeaguerInfo> sociatyLeaguerInfo = new Dictionary<long, SociatyLeaguerInfo>();
	public List<SociatyInfo> userSociatyInfoTable = new List<SociatyInfo>();

	private int mUpdateCount;

	/// <summary>
	/// Called after each batch of server updates.
	/// </summary>
	public void MarkVauleChanged()
	{
		mUpdateCount++;
	}

	/// <summary>
	/// True when updates came since the caller's count was taken; the caller's count is brought up
	/// to date.
	/// </summary>
	public bool CheckValueChanged(ref int refUpdateCnt)
	{
		if (refUpdateCnt == mUpdateCount)
		{
			return false;
		}
		refUpdateCnt = mUpdateCount;
		return true;
	}

	/// <summary>
	/// The player's activities (daily missions, month card, meal rewards ...) ordered by id.
	/// </summary>
	public List<Activity> GetActivities()
	{
		List<Activity> list = new List<Activity>(userActivity.Values);
		list.Sort(delegate (Activity x, Activity y) { return x.id.CompareTo(y.id); });
		return list;
	}

	public Activity FindActivity(DailyMisssionType type)
	{
		Activity activity;
		userActivity.TryGetValue((int)type, out activity);
		return activity;
	}

	public UserProduct GetUserProductByID(int productId)
	{
		UserProduct product;
		userProduct.TryGetValue(productId, out product);
		return product;
	}
}
