/*
 * Runs the daily mission panel as a shared instance. It sets up five reward boxes for the player's
 * VIP level, shows activity points against the last box's threshold, and builds a sorted list of
 * daily activities over several frames. activeConfig is read as five rows per VIP level, box i
 * uses row vip*5+i, and userinfo.activeList holds the box slots already claimed. HasCompleteActive
 * checks the same data statically to tell whether any activity or box can be claimed. A box click
 * opens TStateDailyBoxReward, which calls back into UpdateActive through share.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using Card2pb;

public class WidgetStateDayMission : WidgetState
{
	public struct StateDailyData
	{
		public StateRewardStatus status;
		public int id;
	}
	
	/// <summary>
	/// DailyMissionTreasure moves a box from NotReceivable to Receivable to Received and never sets
	/// None.
	/// </summary>
	public enum StateRewardStatus
	{
		None = 0,
		NotReceivable = 1,
		Receivable = 2,
		Received = 3,
	}
	/// <summary>
	/// Each Create overwrites this, so share returns the most recently created widget.
	/// </summary>
	private static WidgetStateDayMission mShare;

    public static WidgetStateDayMission Create(SceneState state_parent,GameObject ui_parent,bool mask_exsit = false,object data = null,
        Action<int> action_destroy_me = null,bool isBackKey = false)
    {
        mShare = WidgetState.CreateWidget<WidgetStateDayMission>(state_parent, ui_parent, data, action_destroy_me);

        if (isBackKey)
        {
            WidgetStateBackKey.Attach(mShare.gameObject, share.OnBackKey);
        }

        return mShare;
    }
    public static WidgetStateDayMission share
    {
        get { return mShare; }
    }

    private bool mUpdateDailyList = true;
    private GameObject mDailyItemPrefab;
	/// <summary>
	/// Holds the activity points of the VIP level's fifth box and serves as the slider's full
	/// value.
	/// </summary>
	private int MaxActiveValue;
	/// <summary>
	/// OnEnter sets this to vip*5+5, one past the VIP level's last config row.
	/// </summary>
	private int MaxTreasureValue = 5;
    protected ui_widget_daymission ui;

    DailyMissionTreasure[] TreasureArray;
    int mLastUserLevel;
    int mLastActionPoint;

    public int LastUserLevel
    {
        get { return mLastUserLevel; }
    }
    public int LastActionPoint
    {
        get { return mLastActionPoint; }
    }

	public static bool HasCompleteActive()
	{
		List<Card2pb.Activity> activities = GameRuntimeData.GameUserInfo.GetActivities();
		
		// 完成的任务
		foreach( Card2pb.Activity itr in activities )
		{
			// 等级不够的跳过
            if (itr.id == 8 || itr.id == 13)
                continue;
            if (!IsShowActivity(itr))
            {
                continue;
            }
			// An activity counts when its progress has reached its target and DailyMissionItem
			// reports it active. The first match returns true.
			if(itr.currentTime >= itr.time && DailyMissionItem.IsActive(itr))
			{
                return true;
			}
		}
		
		// 通关的宝物
		List<int> activeList = GameRuntimeData.userinfo.activeList;
		// vip
		int vip = GameRuntimeData.userinfo.vip;
		List<ActiveConfig> actInfo = GameInfoDatabase.info.activeConfig;
		// A box is claimable when the player's activity points reach its threshold and its slot is
		// not in activeList. For example, VIP 1 checks rows 5 to 9 against slots 0 to 4.
		for(int i = 0; i < 5; ++i)
		{
			ActiveConfig info = actInfo[vip * 5 + i];
			
			if(info.active <= GameRuntimeData.userinfo.active &&
			   !activeList.Contains(i))
			{	
				return true;
			}
		}

        return false;
	}

    public static bool IsShowActivity(Card2pb.Activity info)
    {
        // The config switch shows every mission. Otherwise an activity's status value acts as the
        // minimum player level.
        if (Config.Get().EnableAllMissions)
        {
            return true;
        }
        return GameRuntimeData.userinfo.level >= info.status;
    }

    public override void OnEnter()
    {
        CreateUI();

        ui.label_main_title.text = MLString.DailyActivityName;
        TreasureArray = new DailyMissionTreasure[]{
            ui.btn_box1.gameObject.AddComponent<DailyMissionTreasure>(), 
            ui.btn_box2.gameObject.AddComponent<DailyMissionTreasure>(), 
            ui.btn_box3.gameObject.AddComponent<DailyMissionTreasure>(), 
            ui.btn_box4.gameObject.AddComponent<DailyMissionTreasure>(), 
            ui.btn_box5.gameObject.AddComponent<DailyMissionTreasure>()};

        int vip = GameRuntimeData.userinfo.vip;
        int i = 0;
        foreach (DailyMissionTreasure itr in TreasureArray)
        {
            // id = vip*10 + slot is what the claim request sends and what the popup decodes with %
            // 10. index = vip*5 + slot is the config row. For example, VIP 2 and slot 1 give id 21
            // and index 11.
            itr.id = vip * 10 + i;
            itr.index = vip * 5 + i;
            itr.Init();
            GenericHelper.NGUIOnClickSound(itr.gameObject, OnBtnClickBox);
            ++i;
        }

        // The boxes are set up before this check, so without config they keep their initial state,
        // and the labels, bar and list are left unfilled.
        if (GameInfoDatabase.info.activeConfig == null)
            return;

        MaxTreasureValue = vip * 5 + 5;
        MaxActiveValue = GameInfoDatabase.info.activeConfig[MaxTreasureValue - 1].active;

        int index = vip * 5;
        ui.label_reward1.text = GameInfoDatabase.info.activeConfig[index++].active.ToString();
        ui.label_reward2.text = GameInfoDatabase.info.activeConfig[index++].active.ToString();
        ui.label_reward3.text = GameInfoDatabase.info.activeConfig[index++].active.ToString();
        ui.label_reward4.text = GameInfoDatabase.info.activeConfig[index++].active.ToString();
        ui.label_reward5.text = GameInfoDatabase.info.activeConfig[index++].active.ToString();

        // 活跃度统计
        UpdateActive();

        // 每日活动列表
        mDailyItemPrefab = GenericHelper.FindChildByName(ui.grid_daily.gameObject, "DailyItem",true);
		
		GenericHelper.NGUIOnClickSound(ui.btn_close.gameObject, OnBtnClose);
		// The list is built in a coroutine so that clearing and item creation are spread over
		// several frames.
		StartCoroutine(UpdateDailyItemList());
    }
    private void CreateUI()
    {
        CreateUIRoot("ui_new/ui_widget_DayMission");
        ui = uiroot.GetComponent<ui_widget_daymission>();
    }

    public void OnBtnClickBox(GameObject go)
    {

        List<int> activeList = GameRuntimeData.userinfo.activeList;
       DailyMissionTreasure data = go.GetComponent<DailyMissionTreasure>();
        TStateDailyBoxReward.Create(share.uiroot,null, data, null);
    }

    public void OnBtnClose(GameObject go)
    {
        DestroyMe();
    }

    /// <summary>
    /// Snapshots the action points and level, which are read later through LastActionPoint and
    /// LastUserLevel.
    /// </summary>
    public void NoteUserInfo()
    {
        mLastActionPoint = GameRuntimeData.userinfo.action_point;
        mLastUserLevel = GameRuntimeData.userinfo.level;
    }

    public void UpdateTreasure()
    {
        List<int> activeList = GameRuntimeData.userinfo.activeList;

		int vip = GameRuntimeData.userinfo.vip;
		// 已领取的
		foreach(int itr in activeList)
		{
			// activeList entries are used as box slots 0 to 4, not as config rows.
			DailyMissionTreasure curTreasure = TreasureArray[itr];
			curTreasure.HasGetReward();
		}
		// 可以领取的
		List<ActiveConfig> actInfo = GameInfoDatabase.info.activeConfig;
		// This uses the same claimable rule as HasCompleteActive, but it lights the matching boxes
		// instead of returning.
		for(int i = 0; i < 5; ++i)
		{
			int actInfoIndex = vip * 5 + i;
			ActiveConfig info = actInfo[actInfoIndex];
			
			if(info.active <= GameRuntimeData.userinfo.active &&
			   !activeList.Contains(i))
			{	
                DailyMissionTreasure curTreasure = TreasureArray[i];
                curTreasure.CanGetReward();
			}
		}
    }

    public void UpdateActive()
    {
        UpdateTreasure();

        ui.label_active.text = GameRuntimeData.userinfo.active.ToString();
        // Float division gives the fill fraction. For example, 60 points of a 120 maximum fill
        // half the bar, and points above the maximum give a value over 1.
        ui.slider_active.value = GameRuntimeData.userinfo.active / (float)MaxActiveValue;
    }

    public override void OnLeave()
    {
        base.OnLeave();
        ui = null;
    }

    public override void OnUpdate()
    {
		// Forwards each update to the current child state, if one is set.
		if(current)
			current.OnUpdate();	
    }

    public IEnumerator UpdateDailyItemList()
    {
        mUpdateDailyList = false;
        
        bool mealExist = false;
        // 清空掉所有DailyItem
        if(ui.grid_daily.transform.childCount > 1)
        {
            for (int i = 1; i < ui.grid_daily.transform.childCount; ++i )
            {
                Transform child = ui.grid_daily.transform.GetChild(i);
                GameObject.Destroy(child.gameObject);
            }
        }
        yield return new WaitForEndOfFrame();

        List<Card2pb.Activity> activityInfo = new List<Card2pb.Activity>();
        List<Card2pb.Activity> activities = GameRuntimeData.GameUserInfo.GetActivities();
        foreach (Card2pb.Activity itr in activities)
        {
            // Only the first type-99 activity that hasn't ended is kept. Later type-99 activities
            // and ended ones are skipped.
            if (itr.type == 99)
            {
                if (!mealExist && GameRuntimeData.userinfo.now_server_time < itr.end_time)
                {
                    mealExist = true;
                }
                else
                {
                    continue;
                }
            }
            // An end_time of 0 or less means the activity has no end. Otherwise an activity past
            // its end time is dropped.
            if ( itr.end_time>0 && GameRuntimeData.userinfo.now_server_time >= itr.end_time)
                {
                    continue;
                }
            if (itr.id == 8 || itr.id == 13)
                continue;

            activityInfo.Add(itr);
        }

        FixRewardInMissionByPlayerVip(activityInfo);
        yield return new WaitForEndOfFrame();

        // Completed activities come first, ordered by start_time. Incomplete ones compare equal,
        // and because List.Sort is unstable their order among themselves is not fixed.
        activityInfo.Sort((lhs, rhs) =>
        {
           bool lhsComplete = lhs.currentTime >= lhs.time;
           bool rhsComplete = rhs.currentTime >= rhs.time;

           if(lhsComplete)
           {
               if (rhsComplete)
               {
                   if (lhs.start_time < rhs.start_time)
                       return -1;
                   else if (lhs.start_time == rhs.start_time)
                       return 0;
                   else
                       return 1;
                   
               }
           }

           if(lhsComplete)
               return -1;

           if(rhsComplete)
               return 1;

           return 0;
        });

        yield return new WaitForEndOfFrame();

        foreach(Card2pb.Activity itr in activityInfo)
        {
            // 实例化DailyItem预制体
            GameObject obj = NGUITools.AddChild(ui.grid_daily.gameObject, mDailyItemPrefab);
            obj.SetActive(true);

            // 挂载DaiyMissionItem实例
            DailyMissionItem itemComponent = obj.AddComponent<DailyMissionItem>();

            itemComponent.Init(itr, null, null);
            // Repositioning after each item, with one item per frame, lets the grid grow as items
            // arrive. The final call after the loop lays out the last item.
            ui.grid_daily.repositionNow = true;
            yield return new WaitForEndOfFrame();
        }

        ui.grid_daily.repositionNow = true;
    }

    private void FixRewardInMissionByPlayerVip(List<Card2pb.Activity> activityInfo)
    {
        const int specialId = 217;
        const int specialIdSecond = 216;
        // Operation 217 is looked up first, then 216. Only one of them supplies the VIP reward
        // override.
        Card2pb.Operation operation = GameRuntimeData.userinfo.operations.Find(s => s.id == specialId);
        if (operation == null)
        {
            operation = GameRuntimeData.userinfo.operations.Find(s => s.id == specialIdSecond);
        }
        if (operation != null)
        {
            foreach (Card2pb.Activity act in activityInfo)
            {
                // reward_info is indexed by VIP level. The first activity whose id matches that
                // entry's condition_desc gets its reward replaced, and the loop stops there.
                Card2pb.RewardInfo rewardInfo = operation.reward_info[GameRuntimeData.userinfo.vip];
                if (rewardInfo.condition_desc == act.id.ToString())
                {
                    act.reward = rewardInfo.reward;
                    break;
                }
            }
        }
    }

}
