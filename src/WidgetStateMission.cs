/*
 * Runs the mission panel, a pop-up with an achievement tab and a reward (bounty) tab, and also
 * offers static checks that other screens use to show "something can be claimed" hints. Create
 * builds the widget and stores it in a static share slot, which OnLeave clears again. OnEnter
 * builds the UI, selects the tab remembered in the static CurrentMissionType and starts a
 * once-per-second timer that re-requests bounty tasks when MyTime reports that a refresh is due.
 * Each list is rebuilt by destroying its old item objects and cloning a hidden prefab per entry,
 * after filtering and sorting the runtime user data.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Card2pb;
using StateName = SceneStateName.StateName;

public class WidgetStateMission : WidgetState
{
    public enum MissionType
    {
        AchieveMission = 0,
        RewardMission,
    };

    /// <summary>
    /// Static, so the last tab chosen survives closing the panel, and CreateUI reopens on that tab.
    /// </summary>
    public static MissionType CurrentMissionType = MissionType.AchieveMission;
    /// <summary>
    /// Static flag that the achievement tab resets to false.
    /// </summary>
    public static bool isDayMission = false;

    #region Share
    /// <summary>
    /// Set by Create and cleared in OnLeave, so share is null whenever no panel is open.
    /// </summary>
    private static WidgetStateMission mShare = null;

    public static WidgetStateMission share
    {
        get { return mShare; }
    }
    #endregion

    #region Data
    private GameObject mDailyItemPrefab;
    private GameObject mAchievementItemPrefab;
    private GameObject mRewardItemPrefab;

    List<GameObject> DailyItemObjList = new List<GameObject>();
    private List<GameObject> mAchievementItemObjList = new List<GameObject>();
    private List<GameObject> RewardItemObjectList = new List<GameObject>();

    private GameObject mDailyHintObj;
    private GameObject mAchievementHintObj;
    private GameObject mRewardMissionHintObj;

    private UIToggle btnDailyTog;
    private UIToggle btnAchievementTog;
    private UIToggle btnRewardTog;

    /// <summary>
    /// These flags make the first visit to a tab build its list, while later visits reuse the
    /// existing items; the rebuild methods clear the flags themselves.
    /// </summary>
    public bool mUpdateDailyList = true;
    private bool mUpdateAchievementList = true;
    private bool mOnceUpdateReward = true;
    #endregion

    #region Timer
    /// <summary>
    /// Level and action points recorded by NoteUserInfo just before a bulk claim, so the response
    /// handler can tell whether the claim raised the level.
    /// </summary>
    private int mLastUserLevel = 0;
    public int LastUserLevel
    {
        get { return mLastUserLevel; }
    }

    public const int playerLimitedLevel = 20;
    private bool mFirstRefreshTimer = true;
    /// <summary>
    /// Both are read from the bounty task config in CreateUI and passed to MyTime.GetRefreshTime
    /// with 10 as the third argument.
    /// </summary>
    int firstRefreshTime;
    int SecondRefreshTime;
    private int mLastActionPoint = 0;
    public int LastActionPoint
    {
        get { return mLastActionPoint; }
    }
    #endregion

    #region Static Interface
    /// <summary>
    /// Builds the widget through the base factory and stores it as the shared instance; only when
    /// isBackKey is set is the back key wired to OnBackKey.
    /// </summary>
    public static WidgetStateMission Create(
        SceneState state_parent, GameObject ui_parent,
        bool mask_exsit = false, object data = null,
        Action<int> action_destroy_me = null, bool isBackKey = false)
    {
        mShare = WidgetState.CreateWidget<WidgetStateMission>(state_parent, ui_parent, data, action_destroy_me);

        if (isBackKey)
        {
            WidgetStateBackKey.Attach(mShare.gameObject, mShare.OnBackKey);
        }
        return mShare;
    }

    /// <summary>
    /// True when at least one visible achievement or bounty task can be claimed; the achievement
    /// check runs first and short-circuits.
    /// </summary>
    public static bool HasCompleteMission()
    {
        if (HasCompleteAchievement())
        {
            return true;
        }

        return HasCompleteRewardMission();
    }

    /// <summary>
    /// An activity counts only when it is visible to the player, carries a reward, has currentTime
    /// at or above its target time and DailyMissionItem.IsActive accepts it.
    /// </summary>
    public static bool HasCompleteActivity()
    {
        List<Activity> activityInfo = GameRuntimeData.GameUserInfo.GetActivities();

        foreach (var itr in activityInfo)
        {
            // 先检查这个任务是否可见
            if (!IsShowActivity(itr))
            {
                continue;
            }

            if (itr.reward == null)
            {
                continue;
            }

			if (itr.currentTime >= itr.time && DailyMissionItem.IsActive(itr))
            {
                return true;
            }
        }

        return false;
    }


    /// <summary>
    /// Tasks of type 13 are skipped. A missing task also never reaches the time comparison, because
    /// IsShowAchievement returns false for it, so task.time is only read on found tasks.
    /// </summary>
    public static bool HasCompleteAchievement()
    {
        foreach(var itr in GameRuntimeData.GameUserInfo.userGrow.Values)
        {

            Task task = GameInfoDatabase.FindTask(itr.task_id);

            if (task != null && task.type == 13) continue;

            if (!IsShowAchievement(itr, task))
            {
                continue;
            }

            if (itr.current_time >= task.time)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Only bounty entries with state 1 count; entries with state 0, 2 or -2 (see the sort in
    /// UpdateRewardItemList) do not.
    /// </summary>
    public static bool HasCompleteRewardMission()
    {
        foreach(var itr in GameRuntimeData.userinfo.bounty_task)
        {
            if (itr.state == 1)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// The config switch shows everything; otherwise status acts as a minimum level, e.g. level 15
    /// against status 20 hides the activity.
    /// </summary>
    public static bool IsShowActivity(Activity info)
    {
        if(Config.Get().EnableAllMissions)
        {
            return true;
        }
        return GameRuntimeData.userinfo.level >= info.status;
    }

    /// <summary>
    /// Looks the task up only when the caller did not pass one; hides it when the player is below
    /// task.status or isreceive is 1.
    /// </summary>
    public static bool IsShowAchievement(UserGrow growTask, Task taskInfo = null)
    {
        Task task = taskInfo;
        if (task == null)
        {
            task = GameInfoDatabase.FindTask(growTask.task_id);
        }

        // A grow entry without a matching task is logged as an error and treated as hidden instead
        // of throwing.
        if (task == null)
        {
            Logger.Out(string.Format("TStateMission.AchievementMissionItem: Can't find task_id:{0} in GameInfo Task", growTask.task_id), LogLevel.ERROR);
            return false;
        }

        if (GameRuntimeData.userinfo.level < task.status || growTask.isreceive == 1)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// The result is only the unlock flag from UnlockHelper for the reward mission adventure.
    /// </summary>
    public static bool IsShowRewardMission()
    {
        bool unlock = false;
        string unlock_text = string.Empty;
        UnlockHelper.AdventureUnlock(AdventureType.AdvRewardMission, out unlock, out unlock_text);
        if (!unlock)
        {
            int stageId = UnlockHelper.AdventureUnlockId(AdventureType.AdvRewardMission);
            StageInfo stageInfo = GameRuntimeData.StoryInfo.GetStageInfo(stageId);
            string unlock_text_format = string.Format(MLString.stage_complete_open, stageInfo.StageNumber);
        }
        return unlock;
    }
    #endregion

    void Update()
    {
        OnUpdate();
    }

    public override void OnEnter()
    {
        // CreateUI must run first because it loads firstRefreshTime and SecondRefreshTime from the
        // config; before that both are still 0.
        CreateUI();
        MyTime.GetRefreshTime(firstRefreshTime, SecondRefreshTime, 10);
        // Invoked by name once per second, starting immediately, for as long as this component is
        // enabled.
        InvokeRepeating("RefreshTimerAndMission", 0.0f, 1.0f);

        UserRuntimeData.Share.FindNewestStage();
    }

    public override void OnLeave()
    {
        base.OnLeave();
        // Clears the static handle so outside callers checking share stop reaching a panel that
        // has closed.
        mShare = null;

        ResManager.ClearUp();
    }


    #region 任务刷新

    /// <summary>
    /// Asks the server to refresh bounty tasks and rebuilds the reward list only when the response
    /// reports success; nothing is shown on failure.
    /// </summary>
    private void SendUpdateRefreshMission()
    {
        WWWRequestHelper.SendRequest2<PublicResponse>(WWWURL.BountyTaskRefresh, (Response) =>
            {
                if (Response.status)
                {
                    UpdateRewardItemList();
                }
            });

    }

    /// <summary>
    /// Returns early unless the reward tab is current, so the countdown label and the refresh
    /// request only run while that tab is shown.
    /// </summary>
    void RefreshTimerAndMission()
    {
        if (CurrentMissionType != MissionType.RewardMission)
        {
            return;
        }

        ui.label_rewardtimer.text = MLString.RewardMissionRefreshTime + MyTime.GetRefreshTime(firstRefreshTime, SecondRefreshTime, 10);

        // bNeedToRefresh is read after GetRefreshTime has just been called, so it reflects this
        // second's countdown.
        if (MyTime.bNeedToRefresh)
        {
            SendUpdateRefreshMission();
        }
    }

    #endregion

    public override void OnUpdate()
    {
    }
    ui_widget_mission ui;

    private void CreateUI()
    {
        CreateUIRoot("ui_new/ui_widget_mission");
        ui = uiroot.GetComponent<ui_widget_mission>();

        GenericHelper.NGUIOnClickSound(ui.btn_close.gameObject, OnBtnClose, string.Empty);

        GenericHelper.NGUIOnClickSound(ui.btn_onekey.gameObject, OnBtnOneKey, string.Empty);

        // Assumes refresh_time holds at least two entries.
        firstRefreshTime = GameInfoDatabase.gameinfoConfig.bounty_task.refresh_time[0];
        SecondRefreshTime = GameInfoDatabase.gameinfoConfig.bounty_task.refresh_time[1];

        ui.label_missionreward.text = MLString.RewardMissionName;
        ui.label_missionrewardbg.text = MLString.RewardMissionName;

        // The mask is optional; when present, clicking it closes the panel the same way as the
        // close button.
        GameObject mask = GenericHelper.FindChildByName(mUIRoot, "Mask");
        if ( mask != null )
        {
            GenericHelper.NGUIOnClickSound(mask, OnBtnClose, string.Empty);
        }

        GenericHelper.NGUIOnClickSound(ui.btn_daily.gameObject, OnTabDaily, string.Empty);

        GenericHelper.NGUIOnClickSound(ui.btn_achievement.gameObject, OnTabAchievement, string.Empty);
        GenericHelper.NGUIOnClickSound(ui.btn_missionreward.gameObject, OnTabReward, string.Empty);

        mDailyHintObj = GenericHelper.FindChildByName(ui.btn_daily.gameObject, "bg01");
        mAchievementHintObj = GenericHelper.FindChildByName(ui.btn_achievement.gameObject, "bg01");
        mRewardMissionHintObj = GenericHelper.FindChildByName(ui.btn_missionreward.gameObject, "bg01");

        // Hint dots are set up once on creation from the current runtime data, before any list is
        // built.
        ShowAchievementCompleteHint();
        ShowRewardMissionCompleteHint();

        mDailyItemPrefab = GenericHelper.FindChildByName(ui.grid_daily.gameObject, "DailyItem", true);
        mAchievementItemPrefab = GenericHelper.FindChildByName(ui.grid_achievement.gameObject, "AchievementItem", true);
        mRewardItemPrefab = GenericHelper.FindChildByName(ui.grid_missionreward.gameObject, "MissionRewardItem", true);


        btnDailyTog = ui.btn_daily.GetComponent<UIToggle>();
        btnAchievementTog = ui.btn_achievement.GetComponent<UIToggle>();
        btnRewardTog = ui.btn_missionreward.GetComponent<UIToggle>();
        // The default branch does the same as the achievement case, so any unexpected value opens
        // the achievement tab.
        switch (CurrentMissionType)
        {
            case MissionType.AchieveMission:
                {
                    btnAchievementTog.startsActive = true;
                    btnRewardTog.startsActive = false;
                    OnTabAchievement(ui.btn_achievement.gameObject);
                    break;
                }
            case MissionType.RewardMission:
                {
                    btnRewardTog.startsActive = true;
                    btnAchievementTog.startsActive = false;
                    OnTabReward(ui.btn_missionreward.gameObject);
                    break;
                }
            default:
                {
                    btnAchievementTog.startsActive = true;
                    btnRewardTog.startsActive = false;
                    OnTabAchievement(ui.btn_achievement.gameObject);
                    break;
                }
        }

        //Icon Locked
        GameObject IconLocked = GenericHelper.FindChildByName(ui.btn_missionreward.gameObject, "iconLock");
        IconLocked.SetActive(false);
        // A locked reward tab shows the lock icon and locks the toggle, so it cannot be switched
        // on.
        if(!WidgetStateMission.IsShowRewardMission())
        {
            IconLocked.SetActive(true);
            btnRewardTog.isLocked = true;
        }

        if (GuideManager.Share.InitData(ui.btn_missionreward.transform,GuideType.Guide_RewardMission_Select))
        {
            return;
        }
    }

    void OnBtnOneKey(GameObject go)
    {
        // Without a claimable achievement, a tip is shown and no request is sent.
        if (HasCompleteAchievement() == false)
        {
            MessageBoxMgr.instance.PopTip(string.Empty, MLString.TextDailyReceived, null, null, null);
            return;
        }

        // Must run before the request so the level comparison in the callback uses the values from
        // before the claim.
        NoteUserInfo();
        WWWRequest request = WWWRequestHelper.SendRequest2<ActRewardResponse>(WWWURL.GrowRewardAll, (response) =>
        {
            if (response == null)
            {
                Debug.LogError("response is error");
                return;
            }

            // A response that arrives but reports failure shows a warning box; nothing is
            // refreshed.
            if (!response.status)
            {
                WarningBoxData warningData = new WarningBoxData();
                warningData.head = MLString.Text00003;
                warningData.body = MLString.Text00294;
                TStateWarningBox.Create(warningData);
                return;
            }

            Action rightAction = null;
            // Through this instance, which keeps the values noted before the claim even if the
            // panel closed before the response came back.
            if (GameRuntimeData.userinfo.level > this.LastUserLevel)
            {
                rightAction = () => { PlayerLevelUp.Create(this.LastUserLevel, this.LastActionPoint, null); };
            }

            // Shows the rewards; when the level rose, the level-up screen is passed as the action
            // to run after it. The list and hint are then rebuilt so claimed achievements drop
            // out.
            RewardShow.Create(this.uiroot).Init(response.reward, rightAction);
            UpdateAchievementItemList();
            ShowAchievementCompleteHint();

            StateMainStage.share.UpdateTopBar();
        }, true, true);
    }

    public void NoteUserInfo()
    {
        mLastActionPoint = GameRuntimeData.userinfo.action_point;
        mLastUserLevel = GameRuntimeData.userinfo.level;
    }

    void OnBtnClose(GameObject go)
    {
        // Destroys the panel first, then lets the stage select screen resume its guide if that
        // screen exists.
        DestroyMe();

        if (StateStageSelect.share != null )
        {
            StateStageSelect.share.Guide();
        }
    }

    public void OnTabDaily(GameObject go)
    {
    }

    /// <summary>
    /// Switching to achievements clears the bounty countdown label and shows the one-key claim
    /// button; the list is rebuilt only on the first visit.
    /// </summary>
    void OnTabAchievement(GameObject go)
    {
        isDayMission = false;
        ui.label_rewardtimer.text = string.Empty;
        ui.label_main_title.text = MLString.AchieveMission;
        ui.btn_onekey.gameObject.SetActive(true);
        CurrentMissionType = MissionType.AchieveMission;
        if (mUpdateAchievementList)
        {
            UpdateAchievementItemList();
        }
    }

    /// <summary>
    /// A locked tab only pops a tip, built from the unlock stage number, and returns; the tab type
    /// stays unchanged.
    /// </summary>
    void OnTabReward(GameObject go)
    {
        if (!IsShowRewardMission())
        {
            bool unlock = false;
            string unlock_text = string.Empty;
            UnlockHelper.AdventureUnlock(AdventureType.AdvScoreRing, out unlock, out unlock_text);
            if (!unlock)
            {
                int stageId = UnlockHelper.AdventureUnlockId(AdventureType.AdvRewardMission);
                StageInfo stageInfo = GameRuntimeData.StoryInfo.GetStageInfo(stageId);
                string unlock_text_format = string.Format(MLString.stage_complete_open, stageInfo.StageNumber);
                TopbarPanel.PopupTip(string.Empty, unlock_text_format, null, null);
            }
            return;
        }
        ui.btn_onekey.gameObject.SetActive(false);
        ui.label_main_title.text = MLString.RewardMission;
        CurrentMissionType = MissionType.RewardMission;
        // The reward list is built only on the first visit; later updates come from the timer's
        // refresh request.
        if (mOnceUpdateReward)
        {
            UpdateRewardItemList();
        }
    }

    #region Hint
    /// <summary>
    /// Each hint method shows and animates the tab's "bg01" child when there is something to claim,
    /// and hides it otherwise.
    /// </summary>
    public void ShowDailyCompleteHint()
    {
           if (HasCompleteActivity())
        {
            mDailyHintObj.SetActive(true);
            AnimatedSprite.Attach(mDailyHintObj, "talk_new",1,2,0.5f);
        }
        else
        {
            mDailyHintObj.SetActive(false);
        }
    }

    public void ShowAchievementCompleteHint()
    {
        if (HasCompleteAchievement())
        {
            mAchievementHintObj.SetActive(true);
            AnimatedSprite.Attach(mAchievementHintObj, "talk_new",1,2,0.5f);
        }
        else
        {
            mAchievementHintObj.SetActive(false);
        }
    }

    public void ShowRewardMissionCompleteHint()
    {
        // While the reward tab is locked its hint stays hidden, even if a bounty task has state 1.
        if (!IsShowRewardMission())
        {
            mRewardMissionHintObj.SetActive(false);
            return;
        }

        if (HasCompleteRewardMission())
        {
            mRewardMissionHintObj.SetActive(true);
            AnimatedSprite.Attach(mRewardMissionHintObj, "talk_new",1,2,0.5f);
        }
        else
        {
            mRewardMissionHintObj.SetActive(false);
        }
    }
    #endregion

    /// <summary>
    /// Looks for operation 217, falling back to 216, and picks that operation's reward entry for
    /// the player's VIP level. It then gives that reward to the first activity whose id, as text,
    /// equals the entry's condition_desc, and changes nothing when no operation is found.
    /// </summary>
    void FixRewardInMissionByPlayerVip(List<Activity> activityInfo)
    {
        int specialId = 217;
        int specialIdSecond = 216;
        Operation singleOPeration = GameRuntimeData.userinfo.operations.Find(s => s.id == specialId);
        if (singleOPeration == null)
        {
            singleOPeration = GameRuntimeData.userinfo.operations.Find(s => s.id == specialIdSecond);
        }

        if (singleOPeration != null)
        {
            foreach (var itr in activityInfo)
            {
                // Indexed by the VIP level, so reward_info must have an entry for it.
                var config = singleOPeration.reward_info[GameRuntimeData.userinfo.vip];
                if (config.condition_desc == itr.id.ToString())
                {
                    itr.reward = config.reward;
                    break;
                }

            }
        }
    }

    /// <summary>
    /// Coroutine that rebuilds the daily list in steps, waiting for the end of a frame between
    /// stages and after each item, so the work is spread across frames.
    /// </summary>
    private IEnumerator UpdateDailyItemList()
    {
        mUpdateDailyList = false;
        bool mealExist = false;
        
        foreach (var itr in DailyItemObjList)
        {
            Destroy(itr.gameObject);
        }
        DailyItemObjList.Clear();

        yield return new WaitForEndOfFrame();

        List<Activity> activityInfo = new List<Activity>();
        List<Activity> activities = GameRuntimeData.GameUserInfo.GetActivities();
        foreach (var itr in activities)
        {
            if (!IsShowActivity(itr))
            {
                continue;
            }

            if (itr.reward == null)
            {
                continue;
            }
            // Type 99 entries are not stacked: only the first one whose end_time is still after
            // the server time is kept. An expired one is skipped without using up the slot, so a
            // later, unexpired one can still be shown.
            if (itr.type == 99) // 全天候不叠加显示
            {
                if (!mealExist &&
                   GameRuntimeData.userinfo.now_server_time < itr.end_time)
                {
                    mealExist = true;
                }
                else
                {
                    continue;
                }
              }
            
            activityInfo.Add(itr);
        }

        FixRewardInMissionByPlayerVip(activityInfo);

        yield return new WaitForEndOfFrame();

        // Completed activities come first, ordered by earlier start_time. Incomplete pairs compare
        // as equal, so their order is not defined by this comparison.
        activityInfo.Sort((Activity lhs, Activity rhs) => {
            bool checkedLeft = lhs.currentTime >= lhs.time;
            bool checkedRight = rhs.currentTime >= rhs.time;
            if (checkedLeft && checkedRight)
            {
                if (lhs.start_time < rhs.start_time)
                {
                    return -1;
                }
                else if (lhs.start_time == rhs.start_time)
                {
                    return 0;
                }
                return 1;
            }

            if (checkedLeft)
            {
                return -1;
            }
            else if (checkedRight)
            {
                return 1;
            }

            return 0;
        });

        yield return new WaitForEndOfFrame();
        foreach (var itr in activityInfo)
        {
            GameObject obj = NGUITools.AddChild(ui.grid_daily.gameObject, mDailyItemPrefab);
            obj.SetActive(true);
            DailyItemObjList.Add(obj);
            DailyMissionItem itemComponent = obj.AddComponent<DailyMissionItem>();
            itemComponent.Init(itr, null, null);
            ui.grid_daily.repositionNow = true;
            yield return new WaitForEndOfFrame();
        }
        ui.grid_daily.repositionNow = true;
    }


    /// <summary>
    /// Rebuilds the achievement list right away: it filters out type 13 tasks and hidden or claimed
    /// ones, then puts completed entries first.
    /// </summary>
    public void UpdateAchievementItemList()
    {
        mUpdateAchievementList = false;
        int userLevel = GameRuntimeData.userinfo.level;
        foreach (var itr in mAchievementItemObjList)
        {
            Destroy(itr);
        }
        mAchievementItemObjList.Clear();

        List<AchievementItemInfo> info = new List<AchievementItemInfo>();
        foreach (var itr in GameRuntimeData.GameUserInfo.userGrow.Values)
        {

            Task task = GameInfoDatabase.FindTask(itr.task_id);

            if (task != null && task.type == 13) continue;

            // 已经领取的成就不会显示
            if (IsShowAchievement(itr, task) == false)
            {
                continue;
            }

            info.Add(new AchievementItemInfo(itr, task));
        }

        // rvalue - lvalue puts completed first: a complete lhs against an incomplete rhs gives 0 -
        // 1 = -1. Equal completion falls back to ascending constellation.
        info.Sort((AchievementItemInfo lhs, AchievementItemInfo rhs) => {
            int lvalue = lhs.mComplete == true ? 1 : 0;
            int rvalue = rhs.mComplete == true ? 1 : 0;
            if (lvalue!=rvalue)
            {
                return rvalue - lvalue;
            }
            return lhs.mTask.constellation - rhs.mTask.constellation;
        });
        int index = 0;
        // The prefab is made active while cloning so the copies start active, and is hidden again
        // afterwards so the template itself never shows.
        mAchievementItemPrefab.SetActive(true);
        float posValue = -119f;
        int i = 0;

        foreach (var itr in info)
        {
            GameObject obj = NGUITools.AddChild(ui.grid_achievement.gameObject.gameObject, mAchievementItemPrefab);
            mAchievementItemObjList.Add(obj);
            AchievementMissionItem itemComponent = obj.AddComponent<AchievementMissionItem>();
            // Items are placed 119 units apart going down: the first at y 0, the second at -119,
            // the third at -238. The grid repositions them afterwards.
            obj.transform.localPosition = new Vector3(0, i * posValue);
            // The select and destroy callbacks let each item switch isSelected, which decides
            // whether the back key closes the panel.
            itemComponent.Init(itr.mUserGrow, itr.mTask, setSelectItem, setDestroyItem);
            i++;
            index++;
        }
        mAchievementItemPrefab.SetActive(false);
        ui.grid_achievement.repositionNow = true;
    }
    /// <summary>
    /// Pairs a grow entry with its task and stores whether it is complete, e.g. current_time 5
    /// against time 5 counts as complete.
    /// </summary>
    private class AchievementItemInfo
    {
        public AchievementItemInfo(UserGrow userGrow, Task task)
        {
            mUserGrow = userGrow;
            mTask = task;
            mComplete = mUserGrow.current_time >= mTask.time;
        }

        public UserGrow mUserGrow;
        public Task mTask;
        public bool mComplete;
    }

	public override void OnBackKey (Action leftAction = null, Action rightAction = null)
	{
		// While an item has marked itself selected, the back key does nothing; it closes the panel
		// only when nothing is selected.
		if(!isSelected)
			DestroyMe ();
	}
	private bool isSelected = false;

	public void setSelectItem(){
		isSelected = true;
	}
	public void setDestroyItem(){
		isSelected = false;
	}

    /// <summary>
    /// Rebuilds the bounty list, detaching each old item from the grid before destroying it.
    /// </summary>
    public void UpdateRewardItemList()
    {
        mOnceUpdateReward = false;
        int userLevel = GameRuntimeData.userinfo.level;
        foreach (var itr in RewardItemObjectList)
        {
            ui.grid_missionreward.RemoveChild(itr.transform);
            Destroy(itr.gameObject);
        }
        RewardItemObjectList.Clear();

        List<BountyTasks> info = new List<BountyTasks>();
        // The list is the user's bounty_task list itself, so the sort below reorders the runtime
        // data in place.
        info = GameRuntimeData.userinfo.bounty_task;
        info.Sort((BountyTasks lhs, BountyTasks rhs) => {

            // States that differ are sorted in descending order after any state 2 is changed to -2
            // in the entry itself. For example, 2 against 1 becomes -2 against 1, and 1 - (-2) = 3
            // puts the state 1 entry first; equal states fall back to ascending id.
            if (lhs.state != rhs.state)
            {
                // 先把返还已经领取过的,改为负数
                if (lhs.state == 2)
                    lhs.state = -lhs.state;
                if (rhs.state == 2)
                    rhs.state = -rhs.state;
                return rhs.state - lhs.state;
            }
            return lhs.id - rhs.id;
        });
        // As with achievements, the template is active only while cloning, and each clone is also
        // added to the grid so it is laid out.
        mRewardItemPrefab.SetActive(true);
        foreach (var bountyTask in info)
        {
            GameObject obj = NGUITools.AddChild(ui.grid_missionreward.gameObject, mRewardItemPrefab);
            ui.grid_missionreward.AddChild(obj.transform);
            obj.SetActive(true);
            RewardItemObjectList.Add(obj);
            RewardMissionItem itemComponent = obj.AddComponent<RewardMissionItem>();
            itemComponent.Init(bountyTask);
        }
        mRewardItemPrefab.SetActive(false);
        ui.grid_missionreward.repositionNow = true;
    }
}
