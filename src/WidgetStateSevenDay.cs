/*
 * Shows the seven-day event panel: seven day buttons, four tabs (reward, two mission lists, gift)
 * and a score progress bar, all filled from GameRuntimeData.userinfo.seven_days and the
 * GameInfoDatabase.info.sevendayconfig table. OnEnter builds the UI, locks the days past diff_day,
 * then calls InitUI, which selects today and the Reward tab and calls UpdateChoose. UpdateChoose
 * is the shared refresh step: it takes the chosen day's conditions, joins them to their config
 * rows by id, splits them by type into four list/dictionary pairs, and redraws the tab named by
 * currentMissionType. Day clicks, tab clicks and the UpdateUI callback given to each row all go
 * back through these lists, and the hint methods read them to toggle each tab's badge.
 */
using UnityEngine;
using System.Collections.Generic;
using ProtoBuf;
using System;

/// <summary>
/// Widget state for the seven-day panel; the last created instance is reachable through the static
/// share property.
/// </summary>
public class WidgetStateSevenDay : WidgetState
{
	protected ui_7days_mission_new ui;
	/// <summary>
	/// Set by Create and returned by share; ShowReward parents its popup under share.uiroot, so
	/// Create must run before any reward is shown.
	/// </summary>
	private static WidgetStateSevenDay mShare = null;
    /// <summary>
    /// 1-based day (1..7) whose conditions UpdateChoose loads; OnEnter and InitUI reset it to
    /// diff_day, and OnButtonDay changes it.
    /// </summary>
    private int whichIsDay = 0;

    /// <summary>
    /// Day button clicked most recently; a second click on it is ignored. It starts null, so the
    /// first click always refreshes, even on today's button.
    /// </summary>
    private GameObject LastChooseDay = null;

    /// <summary>
    /// Declared but not read or written by the methods here; the per-tab lists below hold the
    /// loaded data.
    /// </summary>
    private List<Card2pb.SevenDayConfig> DayConfig = new List<Card2pb.SevenDayConfig>();

    /// <summary>
    /// Config rows of the chosen day whose type equals MissionType.Reward; rebuilt on every
    /// UpdateChoose and sorted in place by InitRewardConfig.
    /// </summary>
    private List<Card2pb.SevenDayConfig> RewardConfig = new List<Card2pb.SevenDayConfig>();

    /// <summary>
    /// The user's condition for each row in RewardConfig, keyed by config id; the sort, the hint
    /// and the row setup all index it with item.id.
    /// </summary>
    private Dictionary<int, Card2pb.conditions> UserRewardConfig = new Dictionary<int, Card2pb.conditions>();

    /// <summary>
    /// Same pairing as RewardConfig, for rows of type Mission1.
    /// </summary>
    private List<Card2pb.SevenDayConfig> MissionConfig1 = new List<Card2pb.SevenDayConfig>();

    private Dictionary<int, Card2pb.conditions> UserMissionConfig1 = new Dictionary<int, Card2pb.conditions>();

    /// <summary>
    /// Same pairing as RewardConfig, for rows of type Mission2.
    /// </summary>
    private List<Card2pb.SevenDayConfig> MissionConfig2 = new List<Card2pb.SevenDayConfig>();

    private Dictionary<int, Card2pb.conditions> UserMissionConfig2 = new Dictionary<int, Card2pb.conditions>();

    /// <summary>
    /// Same pairing as RewardConfig, for rows of type Gift; this tab is drawn unsorted.
    /// </summary>
    private List<Card2pb.SevenDayConfig> GiftConfig = new List<Card2pb.SevenDayConfig>();

    private Dictionary<int, Card2pb.conditions> UserGiftConfig = new Dictionary<int, Card2pb.conditions>();

    /// <summary>
    /// Tab redrawn by UpdateChoose; a day change keeps it, so the same tab is shown for the new
    /// day.
    /// </summary>
    private MissionType currentMissionType = MissionType.Reward;

    /// <summary>
    /// Every row instantiated for the current tab, so ClearMission can destroy them before the next
    /// tab or day is drawn.
    /// </summary>
    private List<GameObject> MissionAllGos = new List<GameObject>();

    /// <summary>
    /// Sprite names swapped onto the day buttons (first pair) and the tab buttons (second pair) to
    /// mark the selected one.
    /// </summary>
    private string unSelect = "ButtonUn";
    private string selected = "ButtonSelect";
    private string missionUnSelect = "new_all_ann1";
    private string missionSelect = "new_all_ann3";

    private UISprite day1 = null;
    private UISprite day2 = null;
    private UISprite day3 = null;
    private UISprite day4 = null;
    private UISprite day5 = null;
    private UISprite day6 = null;
    private UISprite day7 = null;

    /// <summary>
    /// Creates the widget through WidgetState.CreateWidget and stores it in mShare before the back
    /// key is attached, because the Attach call reads share.
    /// </summary>
    public static WidgetStateSevenDay Create(SceneState state_parent, GameObject ui_parent, bool mask_exsit = false, object data = null, Action<int> action_destroy_me = null, bool isBackKey = false)
	{
        mShare = WidgetState.CreateWidget<WidgetStateSevenDay>(state_parent, ui_parent, data, action_destroy_me);
        if (isBackKey)
        {
            WidgetStateBackKey.Attach(share.gameObject, share.OnBackKey);
        }
        return mShare;
	}
	public static WidgetStateSevenDay share { get { return mShare; } }

	/// <summary>
	/// Loads the panel prefab, keeps its ui_7days_mission_new component and sets the localized day
	/// and tab captions.
	/// </summary>
	void CreateUI()
	{
		CreateUIRoot("ui_new/ui_7days_mission_new");
		ui = uiroot.GetComponent<ui_7days_mission_new>();

        ui.label_day_01.text = MLString.label_day_01;
        ui.label_day_02.text = MLString.label_day_02;
        ui.label_day_03.text = MLString.label_day_03;
        ui.label_day_04.text = MLString.label_day_04;
        ui.label_day_05.text = MLString.label_day_05;
        ui.label_day_06.text = MLString.label_day_06;
        ui.label_day_07.text = MLString.label_day_07;

        ui.label_mission.text = MLString.label_mission;
        ui.label_mission1.text = MLString.label_mission1;
        ui.label_mission2.text = MLString.label_mission2;
        ui.label_gift.text = MLString.label_gift;
	}

    private GameObject[] daysBtn = null;

    private UISprite rewardSprite = null;
    private UISprite mission1Sprite = null;
    private UISprite mission2Sprite = null;
    private UISprite giftSprite = null;

    /// <summary>
    /// The integer values are compared with SevenDayConfig.type to sort config rows into the four
    /// tabs, so they must match the table data.
    /// </summary>
    public enum MissionType
    {
        Reward = 1,
        Mission1 = 2,
        Mission2 = 3,
        Gift = 4,
    }
    public enum DayType
    {
        First = 1,
        Second = 2,
        Third = 3,
        Fourth = 4,
        Fifth = 5,
        Sixth = 6,
        Seventh = 7,
    }

    public enum SevenType
    {
        Gift = 0,
        Stage = 1,
        PlayerLevel = 2,
        HeroColor = 3,
        HeroStar = 4,
        EquipColor = 5,
        EquipStr = 6,
        EquipStar = 7,
        FightPoint = 8,
        Asernal = 9,
        Challenge = 10,
        Goods = 11,
    }

    /// <summary>
    /// Builds the UI, chooses the artwork set for the current season, locks future days, marks
    /// today's button and hands over to InitUI.
    /// </summary>
    public override void OnEnter()
	{
        CreateUI();
        Texture tiltetexture = null;
        Texture herocardTexture = null;
        // Season two gets its own title and hero-card textures; a texture that fails to load
        // leaves the prefab's default in place.
        if (Is2thSevenDay())
        {
            tiltetexture = ResManager.LoadTexture("activity/sevenDay_titile2");
            herocardTexture = ResManager.LoadTexture("activity/sevenDay_heroInfo2");
        }
        else
        {
            tiltetexture = ResManager.LoadTexture("activity/sevenDay_titile");
            herocardTexture = ResManager.LoadTexture("activity/sevenDay_heroInfo");
        }
        if (tiltetexture != null)
        {
            ui.texture_title.mainTexture = tiltetexture;
        }
        if (herocardTexture != null)
        {
            ui.texture_herocard.mainTexture = herocardTexture;
        }
        Texture herotiptexture = ResManager.LoadTexture("activity/sevenDay_clickTip");
        if (herotiptexture)
        {
            ui.texture_hero.mainTexture = herotiptexture;
        }
        // The hero info popup starts hidden and is opened only by btn_hero.
        ui.pgo_heroinfo.gameObject.SetActive(false);
        day1 = ui.btn_day_01.GetComponent<UISprite>();
        day2 = ui.btn_day_02.GetComponent<UISprite>();
        day3 = ui.btn_day_03.GetComponent<UISprite>();
        day4 = ui.btn_day_04.GetComponent<UISprite>();
        day5 = ui.btn_day_05.GetComponent<UISprite>();
        day6 = ui.btn_day_06.GetComponent<UISprite>();
        day7 = ui.btn_day_07.GetComponent<UISprite>();

        daysBtn = new GameObject[7];
        daysBtn[0] = ui.btn_day_01.gameObject;
        daysBtn[1] = ui.btn_day_02.gameObject;
        daysBtn[2] = ui.btn_day_03.gameObject;
        daysBtn[3] = ui.btn_day_04.gameObject;
        daysBtn[4] = ui.btn_day_05.gameObject;
        daysBtn[5] = ui.btn_day_06.gameObject;
        daysBtn[6] = ui.btn_day_07.gameObject;
        // Lock overlays in day order, so index i belongs to day i+1.
        UISprite[] lockSprite = new UISprite[7];
        lockSprite[0] = ui.sprite_lock01;
        lockSprite[1] = ui.sprite_lock02;
        lockSprite[2] = ui.sprite_lock03;
        lockSprite[3] = ui.sprite_lock04;
        lockSprite[4] = ui.sprite_lock05;
        lockSprite[5] = ui.sprite_lock06;
        lockSprite[6] = ui.sprite_lock07;
        for (int i = 0; i < lockSprite.Length; i++)
        {
            // Days later than diff_day are locked: with diff_day 3, indices 3..6 (days 4 to 7)
            // show a lock and days 1 to 3 do not.
            if (GameRuntimeData.userinfo.seven_days.diff_day < i+1)
            {
                lockSprite[i].gameObject.SetActive(true);
            }
            else
            {
                lockSprite[i].gameObject.SetActive(false);
            }
        }

        rewardSprite = ui.btn_reward.GetComponent<UISprite>();
        mission1Sprite = ui.btn_mission1.GetComponent<UISprite>();
        mission2Sprite = ui.btn_mission2.GetComponent<UISprite>();
        giftSprite = ui.btn_gift.GetComponent<UISprite>();

        whichIsDay = GameRuntimeData.userinfo.seven_days.diff_day;
        // Only values 1..7 highlight a button; any other diff_day leaves all seven in their prefab
        // sprite.
        switch (whichIsDay)
        {
            case 1:
                day1.spriteName = selected;
                break;
            case 2:
                day2.spriteName = selected;
                break;
            case 3:
                day3.spriteName = selected;
                break;
            case 4:
                day4.spriteName = selected;
                break;
            case 5:
                day5.spriteName = selected;
                break;
            case 6:
                day6.spriteName = selected;
                break;
            case 7:
                day7.spriteName = selected;
                break;
            default:
                break;
        }
        // InitUI sets whichIsDay from diff_day again and starts on the Reward tab.
        InitUI();
	}

    /// <summary>
    /// 判断是否2轮七日开启参与
    /// </summary>
    public static bool Is2thSevenDay()
    {
        // Finds the user's day-1 condition and then its config row; only a row whose season is 2
        // gives true, and a missing condition or row gives false.
        Card2pb.conditions conditions = GameRuntimeData.userinfo.seven_days.config.Find(s => s.day == 1);
        if (conditions != null)
        {
            Card2pb.SevenDayConfig config = GameInfoDatabase.info.sevendayconfig.Find(s => s.id == conditions.id);
            if (config != null && config.season == 2)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Refreshes the progress bar and reloads the chosen day's data, then redraws the current tab.
    /// Callers that need the tab badges must call the Update*Hint methods after it, since those
    /// read the lists filled here.
    /// </summary>
    void UpdateChoose()
    {
        // Float division: with @int 30 and integral 120 both sliders get 0.25 and both labels read
        // "30/120". An integral of 0 gives Infinity or NaN instead of an exception.
        float scorePercent = (float)GameRuntimeData.userinfo.seven_days.@int / (float)GameRuntimeData.userinfo.seven_days.integral;
        string progress = string.Format("{0}/{1}", GameRuntimeData.userinfo.seven_days.@int, GameRuntimeData.userinfo.seven_days.integral);

        ui.slider_mission.value = scorePercent;
        ui.slider_score.value = scorePercent;
        ui.label_thumb.text = progress;
        ui.label_progress.text = progress;

        GenericHelper.NGUIOnClickSound(ui.btn_close.gameObject, HeroInfoClose);
        GenericHelper.NGUIOnClickSound(ui.btn_hero.gameObject, HeroInfoOpen);
        GenericHelper.NGUIOnClickSound(ui.btn_ok.gameObject, GetHero);
        // Flag 2 on the season's hero reward switches the button caption to the already-claimed
        // text.
        if (GameRuntimeData.userinfo.seven_days.flag == 2)
        {
            ui.mltext_get.text = MLString.Text_YiLingJiang;
        }

        // The user's conditions for the chosen day only; conditions with no config row of the same
        // id are dropped in the join below.
        List<Card2pb.conditions> conditions = GameRuntimeData.userinfo.seven_days.config.FindAll(s => s.day == whichIsDay);
        List<Card2pb.SevenDayConfig> seven_configs = new List<Card2pb.SevenDayConfig>();
        foreach (var con in conditions)
        {
            Card2pb.SevenDayConfig config = GameInfoDatabase.info.sevendayconfig.Find(s => s.id == con.id);
            if (config != null)
            {
                seven_configs.Add(config);
            }
        }

        //奖励
        RewardConfig = seven_configs.FindAll(s => s.type == (int)MissionType.Reward);
        UserRewardConfig.Clear();
        foreach (var rc in RewardConfig)
        {
            var uc = conditions.Find(s => s.id == rc.id);
            if (uc != null)
            {
                UserRewardConfig.Add(uc.id, uc);
            }
        }
        //任务1
        MissionConfig1 = seven_configs.FindAll(s => s.type == (int)MissionType.Mission1);
        UserMissionConfig1.Clear();
        foreach (var mc1 in MissionConfig1)
        {
            var uc = conditions.Find(s => s.id == mc1.id);
            if (uc != null)
            {
                UserMissionConfig1.Add(uc.id, uc);
            }
        }

        MissionConfig2 = seven_configs.FindAll(s => s.type == (int)MissionType.Mission2);
        UserMissionConfig2.Clear();
        foreach (var mc2 in MissionConfig2)
        {
            var uc = conditions.Find(s => s.id == mc2.id);
            if (uc != null)
            {
                UserMissionConfig2.Add(uc.id, uc);
            }
        }

        GiftConfig = seven_configs.FindAll(s => s.type == (int)MissionType.Gift);
        UserGiftConfig.Clear();
        foreach (var gc in GiftConfig)
        {
            var uc = conditions.Find(s => s.id == gc.id);
            if (uc != null)
            {
                UserGiftConfig.Add(uc.id, uc);
            }
        }

        // Redraws the tab that was open, passing null because the tab methods ignore their
        // GameObject argument.
        switch (currentMissionType)
        {
            case MissionType.Reward:
                InitRewardConfig(null);
                break;
            case MissionType.Mission1:
                InitMissionConfig1(null);
                break;
            case MissionType.Mission2:
                InitMissionConfig2(null);
                break;
            case MissionType.Gift:
                InitGiftConfig(null);
                break;
            default:
                InitRewardConfig(null);
                break;
        }
    }

    /// <summary>
    /// Resets to today and the Reward tab, loads the data, binds the tab, back and day buttons,
    /// then sets the four tab badges. The badges come last because they read lists that
    /// UpdateChoose fills.
    /// </summary>
    void InitUI()
    {
        whichIsDay = GameRuntimeData.userinfo.seven_days.diff_day;
        currentMissionType = MissionType.Reward;

        UpdateChoose();

        GenericHelper.NGUIOnClickSound(ui.btn_reward.gameObject, InitRewardConfig);
        GenericHelper.NGUIOnClickSound(ui.btn_mission1.gameObject, InitMissionConfig1);
        GenericHelper.NGUIOnClickSound(ui.btn_mission2.gameObject, InitMissionConfig2);
        GenericHelper.NGUIOnClickSound(ui.btn_gift.gameObject, InitGiftConfig);
        GenericHelper.NGUIOnClickSound(ui.btn_back.gameObject, OnCloseSeven);

        // All seven day buttons share OnButtonDay, which identifies the day by the clicked object.
        GenericHelper.NGUIOnClickSound(ui.btn_day_01.gameObject, OnButtonDay, string.Empty);
        GenericHelper.NGUIOnClickSound(ui.btn_day_02.gameObject, OnButtonDay, string.Empty);
        GenericHelper.NGUIOnClickSound(ui.btn_day_03.gameObject, OnButtonDay, string.Empty);
        GenericHelper.NGUIOnClickSound(ui.btn_day_04.gameObject, OnButtonDay, string.Empty);
        GenericHelper.NGUIOnClickSound(ui.btn_day_05.gameObject, OnButtonDay, string.Empty);
        GenericHelper.NGUIOnClickSound(ui.btn_day_06.gameObject, OnButtonDay, string.Empty);
        GenericHelper.NGUIOnClickSound(ui.btn_day_07.gameObject, OnButtonDay, string.Empty);

        UpdateRewardHint();
        UpdateMission1Hint();
        UpdateMission2Hint();
        UpdateGiftHint();
    }

    /// <summary>
    /// Static check that needs no open panel: true as soon as any condition on a day up to diff_day
    /// has flag 1. With diff_day 2, a day-3 condition with flag 1 does not count. A missing
    /// seven_days object gives false.
    /// </summary>
    public static bool IsHintActive()
    {
        bool result = false;

        if (GameRuntimeData.userinfo.seven_days == null)
        {
            return result;
        }

        int diffDay = GameRuntimeData.userinfo.seven_days.diff_day;
        foreach (var item in GameRuntimeData.userinfo.seven_days.config)
        {
            if (item.day <= diffDay)
            {
                if (item.flag == 1)
                {
                    result = true;
                    break;
                }
            }
        }

        return result;
    }

    /// <summary>
    /// Shows the Reward tab's bg01 badge if any of its rows has flag 1. The check reads only the
    /// day loaded by the last UpdateChoose, not earlier days.
    /// </summary>
    public void UpdateRewardHint()
    {
        GameObject go = GenericHelper.FindChildByName(ui.btn_reward.gameObject, "bg01", true);
        bool show = false;

        foreach (var item in RewardConfig)
        {
            if (UserRewardConfig[item.id].flag == 1)
            {
                show = true;
                break;
            }
        }
        go.SetActive(show);
    }
    //所有都不为1之后才不显示
    public void UpdateMission1Hint()
    {
        GameObject go = GenericHelper.FindChildByName(ui.btn_mission1.gameObject, "bg01", true);
        bool show = false;

        foreach (var item in MissionConfig1)
        {
            if (UserMissionConfig1[item.id].flag == 1)
            {
                show = true;
                break;
            }
        }
        go.SetActive(show);
    }
    /// <summary>
    /// Same badge check for the Mission2 tab.
    /// </summary>
    public void UpdateMission2Hint()
    {
        GameObject go = GenericHelper.FindChildByName(ui.btn_mission2.gameObject, "bg01", true);
        bool show = false;

        foreach (var item in MissionConfig2)
        {
            if (UserMissionConfig2[item.id].flag == 1)
            {
                show = true;
                break;
            }
        }
        go.SetActive(show);
    }
    /// <summary>
    /// Same badge check for the Gift tab.
    /// </summary>
    public void UpdateGiftHint()
    {
        GameObject go = GenericHelper.FindChildByName(ui.btn_gift.gameObject, "bg01", true);
        bool show = false;

        foreach (var item in GiftConfig)
        {
            if (UserGiftConfig[item.id].flag == 1)
            {
                show = true;
                break;
            }
        }
        go.SetActive(show);
    }

    /// <summary>
    /// Switches the panel to the clicked day unless that day is still locked, in which case only a
    /// floating notice appears and nothing changes.
    /// </summary>
    void OnButtonDay(GameObject go)
    {
        if (go == LastChooseDay)
        {
            return;
        }

        for (int i = 0; i < daysBtn.Length; i++)
        {
            if (daysBtn[i] == go)
            {
                // Same lock rule as in OnEnter: button index i is day i+1 and opens only once
                // diff_day reaches it.
                if (GameRuntimeData.userinfo.seven_days.diff_day < i+1)
                {
                    FloatTextBox.Create(StateManager.share.ngui_2d_root, string.Format(MLString.sevendayunlock, (i + 1).ToString()));
                    return;
                }
                break;
            }
        }

        // Recorded only after the lock check, so a refused click does not block a later one on the
        // same button.
        LastChooseDay = go;

        day1.spriteName = unSelect;
        day2.spriteName = unSelect;
        day3.spriteName = unSelect;
        day4.spriteName = unSelect;
        day5.spriteName = unSelect;
        day6.spriteName = unSelect;
        day7.spriteName = unSelect;
        // The day number comes from the button's object name; a name matching no case falls back
        // to day 1.
        switch (go.name)
        {
            case "btn_day_01":
                whichIsDay = 1;
                day1.spriteName = selected;
                break;
            case "btn_day_02":
                whichIsDay = 2;
                day2.spriteName = selected;
                break;
            case "btn_day_03":
                whichIsDay = 3;
                day3.spriteName = selected;
                break;
            case "btn_day_04":
                whichIsDay = 4;
                day4.spriteName = selected;
                break;
            case "btn_day_05":
                whichIsDay = 5;
                day5.spriteName = selected;
                break;
            case "btn_day_06":
                whichIsDay = 6;
                day6.spriteName = selected;
                break;
            case "btn_day_07":
                whichIsDay = 7;
                day7.spriteName = selected;
                break;
            default:
                whichIsDay = 1;
                day1.spriteName = selected;
                break;
        }

        // Reloads the data for the new day while keeping the current tab, then refreshes all four
        // badges from the new lists.
        UpdateChoose();
        UpdateRewardHint();
        UpdateMission1Hint();
        UpdateMission2Hint();
        UpdateGiftHint();
    }

    /// <summary>
    /// Tells the main stage to resume its guide and refresh its seven-day hint before the widget
    /// destroys itself.
    /// </summary>
    void OnCloseSeven(GameObject go)
    {
        StateMainStage.share.Guide();
        StateMainStage.share.Update7dayHint();
        DestroyMe();
    }

    /// <summary>
    /// Passed as the callback to every row; it registers the back button with the guide and redraws
    /// the current tab from current runtime data. The tab badges are left as they were.
    /// </summary>
    void UpdateUI()
    {
        GuideManager.Share.InitData(ui.btn_back.transform, GuideType.Guide_7Day_Back);
        UpdateChoose();
    }

    /// <summary>
    /// Marks the Reward tab, scrolls to the top, removes the previous rows and draws one row per
    /// reward config for the chosen day.
    /// </summary>
    void InitRewardConfig(GameObject go)
    {
        rewardSprite.spriteName = missionSelect;
        mission1Sprite.spriteName = missionUnSelect;
        mission2Sprite.spriteName = missionUnSelect;
        giftSprite.spriteName = missionUnSelect;

        currentMissionType = MissionType.Reward;
        ui.scrollview_content.ResetPosition();
        ClearMission();

        // Order: flag-1 rows first, flag-2 rows last, any other flag in between in ascending
        // value, equal flags by id. Example: ids 5(flag 2), 3(flag 0), 9(flag 1) sort to 9, 3, 5.
        RewardConfig.Sort((x, y) =>
            {
                if (UserRewardConfig[x.id].flag == UserRewardConfig[y.id].flag)
                {
                    return x.id.CompareTo(y.id);
                }
                else if (UserRewardConfig[x.id].flag == 1 || UserRewardConfig[y.id].flag == 2)
                {
                    return -1;
                }
                else if (UserRewardConfig[x.id].flag == 2 || UserRewardConfig[y.id].flag == 1)
                {
                    return 1;
                }
                else
                {
                    return UserRewardConfig[x.id].flag.CompareTo(UserRewardConfig[y.id].flag);
                }
            });

        foreach (var item in RewardConfig)
        {
            // Each row is a clone of the hidden prefab template, activated explicitly and given a
            // new SevenDailyMissionItem component.
            GameObject itemGo = NGUITools.AddChild(ui.grid_content.gameObject, ui.widget_sevendayreward.gameObject);
            itemGo.SetActive(true);
            SevenDailyMissionItem scriptview = itemGo.AddComponent<SevenDailyMissionItem>();
            scriptview.Init(item, UserRewardConfig[item.id], MissionType.Reward, null, UpdateUI);
            MissionAllGos.Add(itemGo);
        }
        // The grid lays its children out again on its next update, which picks up the newly added
        // rows.
        ui.grid_content.repositionNow = true;
    }

    /// <summary>
    /// Same steps as InitRewardConfig for Mission1 rows, using the mission row template and the
    /// same sort order.
    /// </summary>
    void InitMissionConfig1(GameObject go)
    {
        rewardSprite.spriteName = missionUnSelect;
        mission1Sprite.spriteName = missionSelect;
        mission2Sprite.spriteName = missionUnSelect;
        giftSprite.spriteName = missionUnSelect;

        currentMissionType = MissionType.Mission1;
        ui.scrollview_content.ResetPosition();
        ClearMission();

        MissionConfig1.Sort((x, y) =>
        {
            if (UserMissionConfig1[x.id].flag == UserMissionConfig1[y.id].flag)
            {
                return x.id.CompareTo(y.id);
            }
            else if (UserMissionConfig1[x.id].flag == 1 || UserMissionConfig1[y.id].flag == 2)
            {
                return -1;
            }
            else if (UserMissionConfig1[y.id].flag == 1 || UserMissionConfig1[x.id].flag == 2)
            {
                return 1;
            }
            else
            {
                return UserMissionConfig1[x.id].flag.CompareTo(UserMissionConfig1[y.id].flag);
            }
        });

        foreach (var item in MissionConfig1)
        {
            GameObject itemGo = NGUITools.AddChild(ui.grid_content.gameObject, ui.widget_seventdaymission.gameObject);
            itemGo.SetActive(true);
            SevenDailyMissionItem scriptview = itemGo.AddComponent<SevenDailyMissionItem>();
            scriptview.Init(item, UserMissionConfig1[item.id], MissionType.Mission1, null, UpdateUI);
            MissionAllGos.Add(itemGo);
        }
        // The template is hidden after cloning; later clones stay visible because each one is set
        // active after it is made.
        ui.widget_seventdaymission.gameObject.SetActive(false);
        ui.grid_content.repositionNow = true;
    }

    /// <summary>
    /// Same steps for Mission2 rows, reusing the mission template.
    /// </summary>
    void InitMissionConfig2(GameObject go)
    {
        rewardSprite.spriteName = missionUnSelect;
        mission1Sprite.spriteName = missionUnSelect;
        mission2Sprite.spriteName = missionSelect;
        giftSprite.spriteName = missionUnSelect;

        currentMissionType = MissionType.Mission2;
        ui.scrollview_content.ResetPosition();
        ClearMission();

        MissionConfig2.Sort((x, y) =>
        {
            if (UserMissionConfig2[x.id].flag == UserMissionConfig2[y.id].flag)
            {
                return x.id.CompareTo(y.id);
            }
            else if (UserMissionConfig2[x.id].flag == 1 || UserMissionConfig2[y.id].flag == 2)
            {
                return -1;
            }
            else if (UserMissionConfig2[x.id].flag == 2 || UserMissionConfig2[y.id].flag == 1)
            {
                return 1;
            }
            else
            {
                return UserMissionConfig2[x.id].flag.CompareTo(UserMissionConfig2[y.id].flag);
            }
        });
        
        foreach (var item in MissionConfig2)
        {
            GameObject itemGo = NGUITools.AddChild(ui.grid_content.gameObject, ui.widget_seventdaymission.gameObject);
            itemGo.SetActive(true);
            SevenDailyMissionItem scriptview = itemGo.AddComponent<SevenDailyMissionItem>();
            scriptview.Init(item, UserMissionConfig2[item.id], MissionType.Mission2, null, UpdateUI);
            MissionAllGos.Add(itemGo);
        }
        ui.grid_content.repositionNow = true;
    }

    /// <summary>
    /// Gift rows are drawn in config order with SevenGiftItem components, and their callback is
    /// only UpdateUI.
    /// </summary>
    void InitGiftConfig(GameObject go)
    {
        rewardSprite.spriteName = missionUnSelect;
        mission1Sprite.spriteName = missionUnSelect;
        mission2Sprite.spriteName = missionUnSelect;
        giftSprite.spriteName = missionSelect;

        currentMissionType = MissionType.Gift;
        ui.scrollview_content.ResetPosition();
        ClearMission();

        foreach (var item in GiftConfig)
        {
            GameObject itemGo = NGUITools.AddChild(ui.grid_content.gameObject, ui.widget_giftitem.gameObject);
            itemGo.SetActive(true);
            SevenGiftItem scriptview = itemGo.AddComponent<SevenGiftItem>();
            scriptview.Init(item, UserGiftConfig[item.id], UpdateUI);
            MissionAllGos.Add(itemGo);
        }
        ui.grid_content.repositionNow = true;
    }

    /// <summary>
    /// Destroys every row drawn for the previous tab or day and empties the list, so rows never
    /// build up across redraws.
    /// </summary>
    void ClearMission()
    {
        foreach (var item in MissionAllGos)
        {
            Destroy(item);
        }
        MissionAllGos.Clear();
    }

    void HeroInfoOpen(GameObject go)
    {
        ui.pgo_heroinfo.SetActive(true);
    }
    void HeroInfoClose(GameObject go)
    {
        ui.pgo_heroinfo.SetActive(false);
    }

    /// <summary>
    /// Sends the claim request only when the season's hero reward has flag 1; any other flag makes
    /// the button do nothing.
    /// </summary>
    void GetHero(GameObject go)
    {
        if (GameRuntimeData.userinfo.seven_days.flag == 1)
        {
            RequestGetReward();
        }
    }

    protected void RequestGetReward()
    {
        Card2pb.GetEventRewardsRequest request = new Card2pb.GetEventRewardsRequest();
        // The response is handled by RequestGetRewardCallback.
        WWWRequest www_request = WWWRequestHelper.SendRequest2<Card2pb.GetEventRewardsRequest, Card2pb.GetEventRewardsResponse>(WWWURL.GetSevenTargetReward, request, RequestGetRewardCallback, true, true, 100f);

    }

    /// <summary>
    /// On a non-null response, shows the reward popup, refreshes the top bar and, if flag is now 2,
    /// switches the caption to the claimed text. None of the response's fields are read here.
    /// </summary>
    protected void RequestGetRewardCallback(Card2pb.GetEventRewardsResponse response)
    {
        if (response == null)
        {
            Logger.Out(GetType(), LogLevel.DEBUG, "EventRewardResponse response is null", null);
            return;
        }

        System.Action callback = null;
        ShowReward(callback);
        StateMainStage.share.UpdateTopBar();
        if (GameRuntimeData.userinfo.seven_days.flag == 2)
        {
            ui.mltext_get.text = MLString.Text_YiLingJiang;
        }
    }

    /// <summary>
    /// Builds the popup under this widget's root and fills it only when reward_id converts to a
    /// reward; otherwise the popup stays without content.
    /// </summary>
    protected void ShowReward(System.Action callback = null)
    {
        RewardShow show = RewardShow.Create(share.uiroot, false, false, string.Empty);
        Card2pb.RandReward randReward = RewardUtils.Convert(GameRuntimeData.userinfo.seven_days.reward_id);
        if (randReward != null)
        {
            show.Init(randReward, callback);
        }
    }

    public override void OnUpdate()
    {
    }
}
