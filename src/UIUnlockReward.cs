/*
 * Shows the rewards of a won battle in six fixed drop-item slots, revealing one slot every 0.1
 * seconds. Attach adds the component, and Init caches the child objects, hides every slot, builds
 * the reward list, moves the slot container to an anchor chosen by the reward count, and reveals
 * the first reward. Update then continues the reveal each frame. Each revealed slot gets its icon,
 * an optional badge for double or event rewards or "UP" in trial chapters, and a red dot for items
 * the user does not yet own. Some stages also start guide steps.
 */
using UnityEngine;
using System.Collections.Generic;
using Card2pb;

public class UIUnlockReward : MonoBehaviour {
	/// <summary>
	/// Set in Init, so it points to the most recently attached component.
	/// </summary>
	public static UIUnlockReward instance;

	protected GameObject uiRoot;
	List<RewardInfo> randrewardlist;
	/// <summary>
	/// Countdown to the next reveal; it starts at 0 so Init shows the first reward at once.
	/// </summary>
	float m_showTimer = 0;
	/// <summary>
	/// Next reward to reveal; reward i always goes into slot i.
	/// </summary>
	int m_rewardIndex = 0;

	GameObject[] dropItems;
	GameObject pgo_dropitem;
	GameObject pgo_anchor_1;
	GameObject pgo_anchor_2;
	GameObject pgo_anchor_3;
	GameObject pgo_anchor_4;
	GameObject pgo_anchor_5;
	GameObject widget_dropitem_01;
	GameObject widget_dropitem_02;
	GameObject widget_dropitem_03;
	GameObject widget_dropitem_04;
	GameObject widget_dropitem_05;
	GameObject widget_dropitem_06;

	public static UIUnlockReward Attach(GameObject uiroot)
	{
		// Adds a new component on every call without checking for an existing one, and initializes
		// it immediately.
		UIUnlockReward component = uiroot.AddComponent<UIUnlockReward>();
		component.Init(uiroot);

		return component;
	}

	protected void Init(GameObject go)
	{
		instance = this;
		uiRoot = go;

		pgo_dropitem = GenericHelper.FindChildByName(uiRoot, "pgo_dropitem");
		pgo_anchor_1 = GenericHelper.FindChildByName(uiRoot, "pgo_anchor_1");
		pgo_anchor_2 = GenericHelper.FindChildByName(uiRoot, "pgo_anchor_2");
		pgo_anchor_3 = GenericHelper.FindChildByName(uiRoot, "pgo_anchor_3");
		pgo_anchor_4 = GenericHelper.FindChildByName(uiRoot, "pgo_anchor_4");
		pgo_anchor_5 = GenericHelper.FindChildByName(uiRoot, "pgo_anchor_5");

		widget_dropitem_01 = GenericHelper.FindChildByName(pgo_dropitem, "widget_dropitem_01");
		widget_dropitem_02 = GenericHelper.FindChildByName(pgo_dropitem, "widget_dropitem_02");
		widget_dropitem_03 = GenericHelper.FindChildByName(pgo_dropitem, "widget_dropitem_03");
		widget_dropitem_04 = GenericHelper.FindChildByName(pgo_dropitem, "widget_dropitem_04");
		widget_dropitem_05 = GenericHelper.FindChildByName(pgo_dropitem, "widget_dropitem_05");
		widget_dropitem_06 = GenericHelper.FindChildByName(pgo_dropitem, "widget_dropitem_06");

		// Order matters: the slots and the reward list must exist before positioning and the first
		// reveal read them.
		InitItems();
		InitRewards();
		UpdatePosition();
		UpdateShowReward();
	}

	void UpdatePosition()
	{
		if(randrewardlist == null)
		{
			return;
		}

		// Counts 1 to 5 pick the matching anchor with zero local offset, e.g. three rewards go to
		// pgo_anchor_3; with 0, 6 or more rewards the container keeps its place.
		if(randrewardlist.Count == 0 || randrewardlist.Count == 6)
		{
			return;
		}
		else if(randrewardlist.Count == 1)
		{
			pgo_dropitem.transform.parent = pgo_anchor_1.transform;
			pgo_dropitem.transform.localPosition = Vector3.zero;
		}
		else if(randrewardlist.Count == 2)
		{
			pgo_dropitem.transform.parent = pgo_anchor_2.transform;
			pgo_dropitem.transform.localPosition = Vector3.zero;
		}
		else if(randrewardlist.Count == 3)
		{
			pgo_dropitem.transform.parent = pgo_anchor_3.transform;
			pgo_dropitem.transform.localPosition = Vector3.zero;
		}
		else if(randrewardlist.Count == 4)
		{
			pgo_dropitem.transform.parent = pgo_anchor_4.transform;
			pgo_dropitem.transform.localPosition = Vector3.zero;
		}
		else if(randrewardlist.Count == 5)
		{
			pgo_dropitem.transform.parent = pgo_anchor_5.transform;
			pgo_dropitem.transform.localPosition = Vector3.zero;
		}
	}

	void InitItems()
	{
		dropItems = new GameObject[]
		{
			widget_dropitem_01,
			widget_dropitem_02,
			widget_dropitem_03,
			widget_dropitem_04,
			widget_dropitem_05,
			widget_dropitem_06
		};
		// All six slots start hidden and become active only when revealed.
		foreach(GameObject go in dropItems)
		{
			go.SetActive(false);
		}
	}
	
	void InitRewards()
	{
		randrewardlist = new List<RewardInfo>();
		
		List<RandRewardDetail> rand_reward_detail_list = null;
		// Every battle type other than law-chaos reads the PvE list.
		if (BattleStatus.battleType == BattleType.ChuangGuan)
		{
			rand_reward_detail_list = VictoryInitPvE.share.pverewardlist;
		}
		else if(BattleStatus.battleType == BattleType.LawChaosBattle)
		{
			rand_reward_detail_list = VictoryInitLawChaos.share.lawchaosrewardlist;
		}
		else
		{
			rand_reward_detail_list = VictoryInitPvE.share.pverewardlist;
		}

		if(rand_reward_detail_list != null)
			rand_reward_detail_list.Sort(delegate(RandRewardDetail x, RandRewardDetail y)
			                              {
				return x.type.CompareTo(y.type);
			});

		if(rand_reward_detail_list != null)
		{
			foreach(RandRewardDetail t in rand_reward_detail_list)
			{
				RewardInfo reward = new RewardInfo(t);
				// Law-chaos battles keep gold rewards; all other battle types drop them along with
				// both experience kinds.
				if(BattleStatus.battleType == BattleType.LawChaosBattle)
				{
					if(reward.ObjectType != RewardType.Exp && reward.ObjectType != RewardType.UserExp)
					{
						randrewardlist.Add(reward);
					}
				}
				else
				{
					if(reward.ObjectType != RewardType.Exp && reward.ObjectType != RewardType.UserExp && reward.ObjectType != RewardType.Gold )
					{
						randrewardlist.Add(reward);
					}
				}
			}
		}

		// Mission rewards are appended after the random ones for any battle type, always without
		// experience or gold.
		if(VictoryInitPvE.RewardMissionDetailList != null)
		{
			foreach(RandRewardDetail r2 in VictoryInitPvE.RewardMissionDetailList)
			{
				RewardInfo reward = new RewardInfo(r2);
				if(reward.ObjectType != RewardType.Exp && reward.ObjectType != RewardType.UserExp && reward.ObjectType != RewardType.Gold)
				{
					randrewardlist.Add(reward);
				}
			}
		}
	}

	void UpdateShowReward()
	{
		// Subtracts frame time and reveals only once the timer reaches zero, then rearms it at 0.1
		// seconds, so at 60 fps about six frames pass between reveals. Rewards beyond the sixth
		// are never shown.
		m_showTimer -= Time.deltaTime;
		if(m_showTimer > 0) return;
		if(m_rewardIndex >= randrewardlist.Count || m_rewardIndex >= dropItems.Length) return ;

		m_showTimer = 0.1f;
		int itemIndex = m_rewardIndex;
		RewardInfo reward = randrewardlist[itemIndex];
		++m_rewardIndex;

		GameObject targetPrefab = dropItems[itemIndex];
		targetPrefab.SetActive(true);
		if(reward.ObjectType == RewardType.Rune)
		{
			// The rune guide starts only for a rune reward in stage 1122.
			if(GameRuntimeData.currentStage == 1122)
			{
				GuideManager.Share.InitData(uiRoot.transform, GuideType.Guide_1122_Rune);
			}
		}
		else if(reward.ObjectType == RewardType.Equip)
		{
			if(GameRuntimeData.currentStage == 1201)
			{
				Transform next_trans = GenericHelper.FindChildByName(uiRoot.transform.parent, "btn_next");
				GuideManager.Share.InitData(next_trans, GuideType.Guide_equipcompose_GetEquip);
			}
		}
		// In stage 1201 this check runs on every reveal, whatever the reward type.
		if (GameRuntimeData.currentStage == 1201)
		{
			if (GuideManager.Share.ReadyForCompose())
			{
				GuideManager.Share.InitData(uiRoot.transform, GuideType.Guide_composehero_stone);
			}
		}

		dropitem script = targetPrefab.GetComponent<dropitem>();
		
		GameObject dianGO = null;
		// Inactive children are searched too; if several are named "dian", the last one found is
		// used.
		Transform[] childlist = targetPrefab.GetComponentsInChildren<Transform>(true);
		foreach(Transform t in childlist)
		{
			if(t.name.CompareTo("dian") == 0)
			{
				dianGO = t.gameObject;
			}
		}
		bool red_rex =false;
		
		Icons icon = Icons.Get(script.pgo_icon);
		icon.Init(reward);
		icon.ShowObjectNum();

		GameObject doublePrefab = null;
		Transform doubleTran = targetPrefab.transform.Find("double/Sprite_doublehuodong");
		if(null != doubleTran)
		{
			doublePrefab = doubleTran.gameObject;
		}
		else
		{
			Debug.LogError("can not find double/Sprite_doublehuodong in parent " + targetPrefab.name);
		}
		UILabel label = GenericHelper.FindChildWidgetByName<UILabel>(doublePrefab, "Label", true);
		if(null != doublePrefab)
		{
			doublePrefab.SetActive(false);

			// Only ChuangGuan battles check the event lists. A type match in the double list shows
			// ShuangBei, and an ID match in the special list shows huodong. The special check runs
			// second, so its text wins.
			if(BattleStatus.battleType == BattleType.ChuangGuan)
			{
				if(VictoryInitPvE.share.doublehuodongitemlist != null && VictoryInitPvE.share.doublehuodongitemlist.Count>0)
				{
					foreach(int itemtype in VictoryInitPvE.share.doublehuodongitemlist)
					{
						if(itemtype == (int)reward.ObjectType)
						{
							doublePrefab.SetActive(true);
							label.text = MLString.ShuangBei;
						}
					}
				}
				
				if(VictoryInitPvE.share.specialhuoodngitemlist != null && VictoryInitPvE.share.specialhuoodngitemlist.Count>0)
				{
					foreach (int itemSpecialid in VictoryInitPvE.share.specialhuoodngitemlist)
					{
						if(itemSpecialid == reward.ObjectID)
						{
							doublePrefab.SetActive(true);
							label.text = MLString.huodong;
						}
					}
				}
			}
		}

		bool isTrial = false;
		StageInfo stageInfo = GameRuntimeData.StoryInfo.GetStageInfo(GameRuntimeData.currentStage);
		// In the three trial chapters, the grouped operation counts as trial when any of its
		// reward entries lists "trial" in its config.
		if(stageInfo.StoryStage.chapter_id == (int)CommonConstant.ChapterTrialBlue
			|| stageInfo.StoryStage.chapter_id == (int)CommonConstant.ChapterTrialGreen
			|| stageInfo.StoryStage.chapter_id == (int)CommonConstant.ChapterTrialPurple
			)
		{
			Operation op = WidgetStateHuodong.FindOperationById((int)OperationType.GroupedOperations);
			if(op != null)
			{
				List<Card2pb.RewardInfo> reward_info_list = op.reward_info;
				foreach(Card2pb.RewardInfo reward_info_item in reward_info_list)
				{
					List<string> config_list = reward_info_item.config;
					int multi = reward_info_item.multiple;
					bool isAlwaysReward = false;
					foreach(string config in config_list)
					{
						if(config == "trial")
						{
							isAlwaysReward = true;
							break;
						}
					}

					if(isAlwaysReward == true)
					{
						isTrial = true;
						break;
					}
				}
			}
		}

		if(isTrial==true)
		{
			// Overrides any text set by the event checks above.
			doublePrefab.SetActive(true);
			label.text = "UP";
		}

		// The red dot shows only for Item rewards that FindUserItem cannot find for the user;
		// every other reward type hides it.
		if(reward.ObjectType == RewardType.Item)
		{
			UserItem item = GameRuntimeData.FindUserItem(reward.ObjectID);
			if(item == null)
			{
				red_rex = true;
			}
		}

		if(red_rex)
		{
			dianGO.SetActive(true);
		}
		else
		{
			dianGO.SetActive(false);
		}
	}

	void Update()
	{
		// Drives the staggered reveal; once all slots are filled, UpdateShowReward only keeps
		// counting the timer down and returns.
		UpdateShowReward();
	}
}
