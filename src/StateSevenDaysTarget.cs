using System;
using System.Collections.Generic;
using Card2pb;
using System.Collections;
using DG.Tweening;
using UnityEngine;
using Event = Card2pb.Event;

/// <summary>
/// Scene state for the seven-day and growth screens. It uses several base members of SceneState
/// directly: uiroot, mUIRoot, current, CreateUIRoot, StartCoroutine and StopAllCoroutines. OnEnter,
/// OnUpdate, OnLeave and OnBackKey are the overrides through which the state machine drives it.
/// </summary>
public class StateSevenDaysTarget : SceneState
{
    /// <summary>
    /// Day currently being viewed, from 1 to 7. InitUI resets it to 2, each day button sets its own
    /// number before fetching, and any unmatched button name in OnBtnDayItem resets it to 2.
    /// </summary>
    public int TargetDay = 1;
    /// <summary>
    /// Set in OnEnter and exposed through the static share property; GetTargetHuodongReward reads
    /// share.uiroot to parent its reward popup.
    /// </summary>
    protected static StateSevenDaysTarget mShare;

    /// <summary>
    /// NGUI view component taken from the root in CreateUI. Every layout method and click handler
    /// reads its widgets through this field, and OnLeave sets it to null.
    /// </summary>
    protected ui_7days_mission ui;
    /// <summary>
    /// Index into userinfo.growth.reward for the reward set that is shown. InitUI sets it to 0,
    /// OnBtnChangeReward advances it and wraps it back to 0, and OnBtnGrowthReward sends it as
    /// request.position.
    /// </summary>
    private int Growthpositon = 0;
    /// <summary>
    /// Card found from the shown growth reward set, either a Card or a CardPart reward; when it is
    /// non-null, InitReward starts SetGrowthHero to load its model.
    /// </summary>
    private Card GrowthCard;
    /// <summary>
    /// Target categories for the single-item panel. GetSingleItemType produces them from condition
    /// type strings and also returns fightpoint for any string it does not know.
    /// </summary>
    public enum Targettype
    {
        fightpoint = 0,
        chuangguan,
        sign,
        recharge,
        pvpwintimes,
        arenatimes,
        unionbosstimes,
        hero,
        level,
        CreateDay,
    }

    /// <summary>
    /// Countdown in seconds that OnUpdate decreases each frame. On the frame it reaches zero or
    /// below, the mask button is hidden and the claim guide is attached to btn_getreward_02.
    /// </summary>
    private float guide1daydelay = 0;
    /// <summary>
    /// Holds the remaining event seconds, clamped at zero, that Caculateendtimer last computed.
    /// </summary>
    private CountdownTimer endTimer = new CountdownTimer();
    /// <summary>
    /// Event end time as a unix timestamp, copied from each GetEventResponse; it stays 0 until the
    /// first response arrives.
    /// </summary>
    private int endtime = 0;
    /// <summary>
    /// Stage id taken from a chuangguan condition in row 2 or row 3 of the single-item panel.
    /// </summary>
    private int hardstageid = 0;
    /// <summary>
    /// Entries of userinfo.seven_day whose day matches the chosen day; GetTargetHuodong rebuilds it
    /// on every day tap.
    /// </summary>
    private List<SevenDay> msevendaylist = new List<SevenDay>();
    /// <summary>
    /// Target type of single-item row 1, which OnBtnLink reads when label_goto_item_01 is clicked.
    /// </summary>
    private Targettype currentlinktype1;
    /// <summary>
    /// Target type of single-item row 2, which OnBtnLink reads when label_goto_item_02 is clicked.
    /// </summary>
    private Targettype currentlinktype2;
    /// <summary>
    /// Target type of single-item row 3, set during layout.
    /// </summary>
    private Targettype currentlinktype3;
    /// <summary>
    /// Chapter chosen by FindCurrentStage, which may step one chapter back. The hero and
    /// MyseryPassTimes links pass it to SetPVEInfo with Elite difficulty.
    /// </summary>
    private int currentchapter = 0;
    /// <summary>
    /// Server event list for the chosen day. The single-item panel reads only element 0, and the
    /// first-day panel needs at least three entries.
    /// </summary>
    private List<Event> mcurrentevent = new List<Event>();
    /// <summary>
    /// Output flag of the UnlockHelper calls that gate the arena, matching and hard-stage links.
    /// </summary>
    private bool unlock;
    /// <summary>
    /// Output text of UnlockHelper.AdventureUnlock, shown as the tip when the feature is still
    /// locked.
    /// </summary>
    private string dummy;
    /// <summary>
    /// Tip popup that ShowTip creates on first use and reuses afterwards; OnLeave destroys it.
    /// </summary>
    private CommonTip mTip;
    /// <summary>
    /// Reward info most recently picked by OnShowRewardCardInfo(GameObject); its ObjectType decides
    /// whether the hero panel opens.
    /// </summary>
    private RewardInfo minfo;
    /// <summary>
    /// First converted reward of the first-day level slot, shown by Ontips for the Reward_sign
    /// icon.
    /// </summary>
    private RandRewardDetail detailsign = new RandRewardDetail();
    /// <summary>
    /// First converted reward of the first-day stage slot, shown by Ontips for the
    /// Reward_chuangguan icon.
    /// </summary>
    private RandRewardDetail detailchuangguan = new RandRewardDetail();
    /// <summary>
    /// First converted reward of the first-day third slot, shown by Ontips for the Reward_recharge
    /// icon.
    /// </summary>
    private RandRewardDetail detailrecharge = new RandRewardDetail();
    /// <summary>
    /// Day-1 entries picked out of the list passed to InitSevenTargetThreeItem; at least three are
    /// needed.
    /// </summary>
    private List<SevenDay> listfirstday = new List<SevenDay>();

    /// <summary>
    /// Converted rewards of the single-item day. Ontips indexes it 0 to 2 for the Reward_0,
    /// Reward_1 and Reward_2 icons.
    /// </summary>
    private List<RandRewardDetail> detaillist = new List<RandRewardDetail>();

    /// <summary>
    /// Reward detail chosen by the last Ontips call. If a press matches no icon name, the previous
    /// value is shown again.
    /// </summary>
    private RandRewardDetail mdetail = new RandRewardDetail();
    /// <summary>
    /// Hero introduction panel, loaded from ui_new/panel_hero_introduce on first use and then only
    /// shown or hidden.
    /// </summary>
    private GameObject heropanel;
    /// <summary>
    /// pivot3d child of heropanel, the parent of the hero model that setHero builds.
    /// </summary>
    private GameObject pivot;
    /// <summary>
    /// Hero model in the introduction panel. setHero and HideModel destroy it before it is replaced
    /// or when the panel closes.
    /// </summary>
    private GameObject model;
    /// <summary>
    /// False while UpdateModelDefaultAnimation plays its sequence; set true when a model load or an
    /// animation sequence finishes.
    /// </summary>
    private bool IsFinishAni = false;
    /// <summary>
    /// Set true once setHero or SetGrowthHero has built a model.
    /// </summary>
    private bool IsModelLoad = false;
    /// <summary>
    /// Model name of the shown hero, reused as the voice key when a rotated model plays a random
    /// animation.
    /// </summary>
    private string speakName;
    /// <summary>
    /// Animation component of the most recently built model. setHero and SetGrowthHero both write
    /// it, so it refers to whichever of the two models loaded last.
    /// </summary>
    private Animation m_animation;
    /// <summary>
    /// True from a touch that began on the player layer until that touch ends; while it is true,
    /// drags rotate the model.
    /// </summary>
    private bool isHitModel = false;
    /// <summary>
    /// Set while a touch on the model is active, so the touch end can play a random animation and a
    /// voice line.
    /// </summary>
    private bool m_isRotateModel = false;
    /// <summary>
    /// Hero model of the growth reward set, parented under GrowthHeropivot.
    /// </summary>
    private GameObject growthmodel;
    /// <summary>
    /// pgo_pivot3d child of pgo_heropanel that holds the growth model.
    /// </summary>
    private GameObject GrowthHeropivot;
    /// <summary>
    /// Converted rewards of the shown growth set; growth icons 0 to 5 index it in Ontips and
    /// OnShowRewardCardInfo.
    /// </summary>
    private List<RandRewardDetail> Growdetaillist = new List<RandRewardDetail>();
    /// <summary>
    /// Selected skill slot, 1 to 4, in the hero panel. It keeps its value between openings, so the
    /// panel reopens on the last chosen skill.
    /// </summary>
    private int curskill = 1;
    /// <summary>
    /// Length of the random animation that the last touch release started.
    /// </summary>
    private float m_anitimer = 3f;
    /// <summary>
    /// Voice type index from 0 to 2, chosen at random on touch release.
    /// </summary>
    private int voiceID = -1;
    /// <summary>
    /// True while a popup owned by this state is open, so OnBackKey closes the popup instead of
    /// changing panels.
    /// </summary>
    private bool isPopUp;
    /// <summary>
    /// Reward popup created by OnBtnGrowthReward; OnBackKey closes it through OnBtnMask, and
    /// popUpClose drops the reference.
    /// </summary>
    private RewardShow mRewardShow;

    /// <summary>
    /// Binds all fixed buttons, applies language-specific artwork and chooses between the seven-day
    /// grid and the growth panel. It reads ui, so CreateUI must run before it.
    /// </summary>
    private void InitUI()
    {
        TargetDay = 2;

        InituiText();
        // Refreshes NewestChapter and NewestStage, which the level-up, stage and level links later
        // pass to SetPVEInfo.
        UserRuntimeData.Share.FindNewestStage();

        GenericHelper.NGUIOnClickSound(ui.btn_back.gameObject, OnBtnBack);

        // The seven day buttons share one handler, which tells them apart by GameObject name.
        GenericHelper.NGUIOnClickSound(ui.pgo_day_01, OnBtnDayItem);
        GenericHelper.NGUIOnClickSound(ui.pgo_day_02, OnBtnDayItem);
        GenericHelper.NGUIOnClickSound(ui.pgo_day_03, OnBtnDayItem);
        GenericHelper.NGUIOnClickSound(ui.pgo_day_04, OnBtnDayItem);
        GenericHelper.NGUIOnClickSound(ui.pgo_day_05, OnBtnDayItem);
        GenericHelper.NGUIOnClickSound(ui.pgo_day_06, OnBtnDayItem);
        GenericHelper.NGUIOnClickSound(ui.pgo_day_07, OnBtnDayItem);

        GenericHelper.NGUIOnClickSound(ui.btn_levelup.gameObject, OnBtnlevelup);
        GenericHelper.NGUIOnClickSound(ui.btn_equip.gameObject, OnBtnlineup);
        GenericHelper.NGUIOnClickSound(ui.btn_hero.gameObject, OnBtnHero);
        GenericHelper.NGUIOnClickSound(ui.btn_drawcard.gameObject, OnBtndrawcard);
        GenericHelper.NGUIOnClickSound(ui.btn_close_panel.gameObject, OnBtnCloseGrowHelper);

        GenericHelper.NGUIOnClickSound(ui.btn_goto_main_panel.gameObject, OnBtnGotoMainPanel);

        // For any language other than ja and sc, the day and title labels are hidden and every day
        // texture is swapped for its _tw variant, on the grid, on the single-item panel (days 2 to
        // 7) and on the three first-day hero pictures.
        if (Config.Get().Language != LanguageType.ja && Config.Get().Language != LanguageType.sc)
        {
            ui.pgo_day_01.transform.Find("day_txt").gameObject.SetActive(false);
            ui.pgo_day_02.transform.Find("day_txt").gameObject.SetActive(false);
            ui.pgo_day_03.transform.Find("day_txt").gameObject.SetActive(false);
            ui.pgo_day_04.transform.Find("day_txt").gameObject.SetActive(false);
            ui.pgo_day_05.transform.Find("day_txt").gameObject.SetActive(false);
            ui.pgo_day_06.transform.Find("day_txt").gameObject.SetActive(false);
            ui.pgo_day_07.transform.Find("day_txt").gameObject.SetActive(false);

            ui.pgo_day_01.transform.Find("title").gameObject.SetActive(false);
            ui.pgo_day_02.transform.Find("title").gameObject.SetActive(false);
            ui.pgo_day_03.transform.Find("title").gameObject.SetActive(false);
            ui.pgo_day_04.transform.Find("title").gameObject.SetActive(false);
            ui.pgo_day_05.transform.Find("title").gameObject.SetActive(false);
            ui.pgo_day_06.transform.Find("title").gameObject.SetActive(false);
            ui.pgo_day_07.transform.Find("title").gameObject.SetActive(false);

            ui.pgo_day_01.transform.Find("Texture_01").gameObject.SetActive(false);
            ui.pgo_day_02.transform.Find("Texture_02").gameObject.SetActive(false);
            ui.pgo_day_03.transform.Find("Texture_03").gameObject.SetActive(false);
            ui.pgo_day_04.transform.Find("Texture_04").gameObject.SetActive(false);
            ui.pgo_day_05.transform.Find("Texture_05").gameObject.SetActive(false);
            ui.pgo_day_06.transform.Find("Texture_06").gameObject.SetActive(false);
            ui.pgo_day_07.transform.Find("Texture_07").gameObject.SetActive(false);


            ui.pgo_day_01.transform.Find("Texture_01_tw").gameObject.SetActive(true);
            ui.pgo_day_02.transform.Find("Texture_02_tw").gameObject.SetActive(true);
            ui.pgo_day_03.transform.Find("Texture_03_tw").gameObject.SetActive(true);
            ui.pgo_day_04.transform.Find("Texture_04_tw").gameObject.SetActive(true);
            ui.pgo_day_05.transform.Find("Texture_05_tw").gameObject.SetActive(true);
            ui.pgo_day_06.transform.Find("Texture_06_tw").gameObject.SetActive(true);
            ui.pgo_day_07.transform.Find("Texture_07_tw").gameObject.SetActive(true);


            ui.pgo_singleitem_panel.transform.Find("Texture_day7").Find("Texture_07").gameObject.SetActive(false);
            ui.pgo_singleitem_panel.transform.Find("Texture_day6").Find("Texture_06").gameObject.SetActive(false);
            ui.pgo_singleitem_panel.transform.Find("Texture_day5").Find("Texture_05").gameObject.SetActive(false);
            ui.pgo_singleitem_panel.transform.Find("Texture_day4").Find("Texture_04").gameObject.SetActive(false);
            ui.pgo_singleitem_panel.transform.Find("Texture_day3").Find("Texture_03").gameObject.SetActive(false);
            ui.pgo_singleitem_panel.transform.Find("Texture_day2").Find("Texture_02").gameObject.SetActive(false);

            ui.pgo_singleitem_panel.transform.Find("Texture_day7").Find("Texture_07_tw").gameObject.SetActive(true);
            ui.pgo_singleitem_panel.transform.Find("Texture_day6").Find("Texture_06_tw").gameObject.SetActive(true);
            ui.pgo_singleitem_panel.transform.Find("Texture_day5").Find("Texture_05_tw").gameObject.SetActive(true);
            ui.pgo_singleitem_panel.transform.Find("Texture_day4").Find("Texture_04_tw").gameObject.SetActive(true);
            ui.pgo_singleitem_panel.transform.Find("Texture_day3").Find("Texture_03_tw").gameObject.SetActive(true);
            ui.pgo_singleitem_panel.transform.Find("Texture_day2").Find("Texture_02_tw").gameObject.SetActive(true);


            ui.pgo_threeitem_panel.transform.Find("reward_panel_01").Find("Texture01").Find("Texture_hero_02").gameObject.SetActive(false);
            ui.pgo_threeitem_panel.transform.Find("reward_panel_02").Find("Texture02").Find("Texture_hero_01").gameObject.SetActive(false);
            ui.pgo_threeitem_panel.transform.Find("reward_panel_03").Find("Texture03").Find("Texture_hero_03").gameObject.SetActive(false);

            ui.pgo_threeitem_panel.transform.Find("reward_panel_01").Find("Texture01").Find("Texture_hero_02_tw").gameObject.SetActive(true);
            ui.pgo_threeitem_panel.transform.Find("reward_panel_02").Find("Texture02").Find("Texture_hero_01_tw").gameObject.SetActive(true);
            ui.pgo_threeitem_panel.transform.Find("reward_panel_03").Find("Texture03").Find("Texture_hero_03_tw").gameObject.SetActive(true);
        }

        // The day grid is visible only while seven_day_endtime is positive; zero or a negative
        // value means the growth panel is used instead.
        ui.pgo_main_panel.gameObject.SetActive(GameRuntimeData.userinfo.seven_day_endtime > 0);
        // A fresh entry always starts on the first growth reward set.
        Growthpositon = 0;
        // Growth branch: the panel is filled first, and GameRuntimeData.IsEnterGrowth is set to
        // true afterwards.
        if (GameRuntimeData.userinfo.seven_day_endtime <= 0)
        {
            ui.pgo_growing_reward.gameObject.SetActive(true);
            InitGrowthPanel(GameRuntimeData.userinfo.growth);
            GameRuntimeData.IsEnterGrowth = true;
        }
        else
        {
            // The day hint sprites are refreshed only when the seven-day grid is shown.
            InitHint();
            ui.pgo_growing_reward.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Called from OnLeave while ui is still set, because EndGuide reads a button transform.
    /// </summary>
    public void ToLeave()
    {
        EndGuide();
    }

    /// <summary>
    /// Marks the Guide_7Day_Claim guide as done when the screen closes. If it is the current guide,
    /// it is finished directly. If it has not ended yet, it is first attached to btn_getreward_02
    /// and then finished at once, so it does not reappear on a later visit.
    /// </summary>
    public void EndGuide()
    {
        var nowGuide = GuideManager.Share.GetCurrentGuide();
        if (nowGuide == GuideType.Guide_7Day_Claim)
        {
            GuideManager.Share.FinishCurrentGuide();
        }
        else if (!GuideManager.Share.IsGuideEnd(GuideType.Guide_7Day_Claim))
        {
            GuideManager.Share.InitData(ui.btn_getreward_02.gameObject.transform, GuideType.Guide_7Day_Claim);
            GuideManager.Share.FinishCurrentGuide();
        }
    }

    /// <summary>
    /// Per-frame update: runs the delayed guide start, forwards the update to the base member
    /// current, and rewrites both countdown labels.
    /// </summary>
    public override void OnUpdate()
    {
        // guide1daydelay counts down only while it is positive, so a value of 0 leaves the mask
        // and the guide alone.
        if (guide1daydelay > 0)
        {
            guide1daydelay -= Time.deltaTime;
            if (guide1daydelay <= 0)
            {
                ui.btn_mask.gameObject.SetActive(false);
                GuideManager.Share.InitData(ui.btn_getreward_02.gameObject.transform, GuideType.Guide_7Day_Claim);
            }
        }

        // Unity's object truth test, so a destroyed or missing object is skipped.
        if (current)
            current.OnUpdate();

        // Each label calls Caculateendtimer four times, eight calls per frame, and each call works
        // from now_server_time and endtime. For example, 90061 seconds remaining format as 1 day,
        // 1 hour, 1 minute and 1 second.
        ui.label_leavetime.text = string.Format(MLString.TimeFormat, Caculateendtimer().Days, Caculateendtimer().Hours,
            Caculateendtimer().Minutes, Caculateendtimer().Seconds);
        ui.label_leavetime_threeitempanel.text = string.Format(MLString.TimeFormat, Caculateendtimer().Days, Caculateendtimer().Hours,
            Caculateendtimer().Minutes, Caculateendtimer().Seconds);
    }

    /// <summary>
    /// Returns the time left until endtime, measured against userinfo.now_server_time and never
    /// negative. It does not advance the clock itself, so the countdown moves only as
    /// now_server_time is updated elsewhere.
    /// </summary>
    private TimeSpan Caculateendtimer()
    {
        // Both values are unix timestamps and are converted the same way, so only their difference
        // matters.
        DateTime currenttimedata = MyTime.ConvertUnixTimeToDateTime(GameRuntimeData.userinfo.now_server_time);
        DateTime endtimedata = MyTime.ConvertUnixTimeToDateTime(endtime);
        TimeSpan sceltimer = endtimedata - currenttimedata;
        // Past or equal times clamp to zero. For example, endtime 1000 and now 1200 give 0, not
        // minus 200 seconds.
        if (sceltimer.TotalSeconds > 0)
        {
            endTimer.Seconds = (int)sceltimer.TotalSeconds;
        }
        else
        {
            endTimer.Seconds = 0;
        }
        // The TimeSpan is rebuilt from whole seconds, so any fractional part of the difference is
        // dropped.
        TimeSpan timerspan = new TimeSpan(0, 0, endTimer.Seconds);
        return timerspan;
    }

    /// <summary>
    /// Leaves for the main stage. OnBackKey calls it with null, which is allowed because go is not
    /// read.
    /// </summary>
    private void OnBtnBack(GameObject go)
    {
        StateMainMenu.share.ToMainStage();

    }

    /// <summary>
    /// Maps the clicked object to a day by comparing its name with each day object's name, so the
    /// seven day objects need distinct names. Any other name returns to the main grid and hides
    /// both detail panels.
    /// </summary>
    private void OnBtnDayItem(GameObject go)
    {
        if (go.name.Equals(ui.pgo_day_01.gameObject.name))
        {
            TargetDay = 1;
            GetTargetHuodong(TargetDay);
        }
        else if (go.name.Equals(ui.pgo_day_02.gameObject.name))
        {
            TargetDay = 2;
            GetTargetHuodong(TargetDay);
        }
        else if (go.name.Equals(ui.pgo_day_03.gameObject.name))
        {
            TargetDay = 3;
            GetTargetHuodong(TargetDay);
        }
        else if (go.name.Equals(ui.pgo_day_04.gameObject.name))
        {
            TargetDay = 4;
            GetTargetHuodong(TargetDay);
        }
        else if (go.name.Equals(ui.pgo_day_05.gameObject.name))
        {
            TargetDay = 5;
            GetTargetHuodong(TargetDay);
        }
        else if (go.name.Equals(ui.pgo_day_06.gameObject.name))
        {
            TargetDay = 6;
            GetTargetHuodong(TargetDay);
        }
        else if (go.name.Equals(ui.pgo_day_07.gameObject.name))
        {
            TargetDay = 7;
            GetTargetHuodong(TargetDay);
        }
        else
        {
            // Fallback path: the day resets to 2 and the grid is shown again without any request.
            TargetDay = 2;
            ui.pgo_main_panel.SetActive(true);
            ui.pgo_singleitem_panel.SetActive(false);
            ui.pgo_threeitem_panel.SetActive(false);
        }

    }

    /// <summary>
    /// Gathers the seven_day entries for the day and requests live progress. Days outside 1 to 7,
    /// and days with no entries, return without a request, so the panels stay as they were.
    /// </summary>
    private void GetTargetHuodong(int day)
    {

        if (day < 1 || day > 7)
        {
            return;
        }
        // userinfo.seven_day is iterated directly and must not be null here.
        List<SevenDay> listday = GameRuntimeData.userinfo.seven_day;
        SevenDay mseven = new SevenDay();
        // The shared list is cleared first, so it holds only the newly chosen day.
        msevendaylist.Clear();
        foreach (SevenDay a in listday)
        {
            if (a.day == day)
            {
                msevendaylist.Add(a);
            }
        }
        // Both branches pass the same list and day; the three-item or single-item decision is made
        // later, in the response callback.
        if (msevendaylist != null && msevendaylist.Count > 0)
        {
            if (day == 1)
            {
                GetRuntimeInfoevent(msevendaylist, 1);
            }
            else
            {
                GetRuntimeInfoevent(msevendaylist, day);
            }
        }
        else
        {
            return;
        }
    }

    /// <summary>
    /// Fills the fixed grid labels and description texts from MLString. It runs once per InitUI.
    /// </summary>
    private void InituiText()
    {
        ui.label_title_01.text = MLString.seventargettitle01;
        ui.label_title_02.text = MLString.seventargettitle02;
        ui.label_title_03.text = MLString.seventargettitle03;
        // Titles 4 to 6 reuse the equipment wash, enchase and strength strings rather than
        // seven-target titles.
        ui.label_title_04.text = MLString.TextEquipNew_Wash;
        ui.label_title_05.text = MLString.TextEquipNew_Enchase;
        ui.label_title_06.text = MLString.TextEquipNew_Strength;
        ui.label_title_07.text = MLString.seventargettitle07;

        ui.label_day_01.text = MLString.diyitian;
        ui.label_day_02.text = MLString.diertian;
        ui.label_day_03.text = MLString.disantian;
        ui.label_day_04.text = MLString.disitian;
        ui.label_day_05.text = MLString.diwutian;
        ui.label_day_06.text = MLString.diliutian;
        ui.label_day_07.text = MLString.diqitian;

        ui.mltext_yingxionghuoban.text = MLString.sevenday_one;
        ui.mltext_zhenxiwuqi.text = MLString.sevenday_two;
        ui.mltext_qianglizizhuang.text = MLString.sevenday_three;
        ui.mltext_zhuangbeibaoshi.text = MLString.sevenday_four;
        ui.mltext_ziseshipin.text = MLString.sevenday_five;
        ui.mltext_daliangjinbi.text = MLString.sevenday_six;
        ui.mltext_wubaizuanshi.text = MLString.sevenday_seven;
        ui.mltext_xiongmao.text = MLString.power_desc1;
        ui.mltext_hanbingsheshou.text = MLString.power_desc2;
        ui.mltext_gailun.text = MLString.power_desc3;
    }

    /// <summary>
    /// Asks the server for the day's live event progress. The callback stores the events and the
    /// end time, checks that time remains, and then lays out the panel for the day. The list
    /// argument is the msevendaylist field passed by GetTargetHuodong.
    /// </summary>
    private void GetRuntimeInfoevent(List<SevenDay> msevendaylist, int day)
    {
        GetEventRequest request = new GetEventRequest();
        request.day = day;
        WWWRequest runtimefightrequest = WWWRequestHelper.SendRequest2<GetEventRequest, GetEventResponse>(WWWURL.GetSevenTarget, request,
            r =>
            {
                // Replaces the whole event list. Click handlers that read mcurrentevent later see
                // this response, not the one that was current when they were bound.
                mcurrentevent = r.@event;
                endtime = r.endtime;

                // An event whose time has run out shows an error, and its callback logs the player
                // out through the platform helper; no panel is laid out.
                if (Caculateendtimer().TotalSeconds <= 0)
                {
                    MessageBoxMgr.instance.PopError(string.Empty, MLString.Text00216, () => { PlatformFactory.getPlatformHelper().Logout(); });
                    return;
                }

                // Day 1 has three separate targets and uses the three-item panel; days 2 to 7 use
                // the single-item panel.
                if (day == 1)
                {
                    InitSevenTargetThreeItem(msevendaylist);
                }
                else
                {
                    InitSevenTargetSingleItem(msevendaylist, day);
                }
            }, true, true, 100f);
    }

    /// <summary>
    /// Lays out the three first-day targets: a stage slot, a level slot and a third slot for either
    /// a second stage or a recharge. Each slot pairs a configured SevenDay entry with the server
    /// Event of the same kind, and shows its requirement, the button state and the first reward
    /// icon.
    /// </summary>
    private void InitSevenTargetThreeItem(List<SevenDay> list)
    {

        // A null list returns before any panel is switched.
        if (list == null)
        {
            return;
        }

        // The panels are switched before the count checks below, so an early return leaves the
        // three-item panel showing whatever it held before.
        ui.pgo_main_panel.SetActive(false);
        ui.pgo_threeitem_panel.SetActive(true);
        ui.pgo_singleitem_panel.SetActive(false);

        ui.btn_back.gameObject.SetActive(false);
        ui.btn_goto_main_panel.gameObject.SetActive(true);
        // The day-1 filter runs again here, although the caller already filtered by day.
        listfirstday.Clear();
        SevenDay msevensign = null;
        SevenDay msevenchuangguan = null;
        SevenDay msevenrecharge = null;

        Event meventsign = null;
        Event meventchuangguan = null;
        Event meventrecharge = null;
        // Default text for the stage slot button. It remains when the stage is passed but the
        // entry's flag is neither 1 nor 2.
        ui.label_getreward_02.text = MLString.Text_LingJiang;
        foreach (SevenDay a in list)
        {
            if (a.day == 1)
            {
                listfirstday.Add(a);
            }
        }
        // The layout needs at least three configured day-1 entries and at least three server
        // events; with fewer, nothing below runs.
        if (listfirstday == null || listfirstday.Count < 3)
        {
            return;
        }

        if (mcurrentevent == null || mcurrentevent.Count < 3)
        {
            return;
        }

        // Sorts the entries into slots by the type of their first condition: level goes to the
        // sign slot, the first story_id to the chuangguan slot, and a second story_id or any
        // recharge to the third slot. For example, [story_id 101, level 10, story_id 205] gives
        // chuangguan 101, sign level 10 and third slot 205. If two entries claim the same slot,
        // the later one wins.
        foreach (SevenDay i in listfirstday)
        {
            if (i.condition != null && i.condition.Count > 0)
            {
                if (i.condition[0].type.Equals("level"))
                {
                    msevensign = i;
                }
                else if (i.condition[0].type.Equals("story_id"))
                {
                    if (msevenchuangguan == null)
                    {
                        msevenchuangguan = i;
                    }
                    else
                    {
                        msevenrecharge = i;
                    }
                }
                else if (i.condition[0].type.Equals("recharge"))
                {
                    msevenrecharge = i;
                }
            }
        }

        // The server events are sorted with the same rules, so each configured entry pairs with
        // the event of the same kind and position.
        foreach (Event i in mcurrentevent)
        {
            if (i.condition != null && i.condition.Count > 0)
            {
                if (i.condition[0].type.Equals("level"))
                {
                    meventsign = i;
                }
                else if (i.condition[0].type.Equals("story_id"))
                {
                    if (meventchuangguan == null)
                    {
                        meventchuangguan = i;
                    }
                    else
                    {
                        meventrecharge = i;
                    }
                }
                else if (i.condition[0].type.Equals("recharge"))
                {
                    meventrecharge = i;
                }
            }
        }


        // Stage slot. The button depends on whether the stage is passed and on the configured
        // flag: 2 shows the claimed text, 1 binds the claim, and a stage that is not passed binds
        // a jump to the newest normal stage.
        if (msevenchuangguan != null && meventchuangguan != null && msevenchuangguan.condition[0] != null && meventchuangguan.condition[0] != null)
        {
            // The condition value is a stage id; it is used both for the stage name and for the
            // player's pass state.
            Card2pb.StoryStage myytage = GameInfoDatabase.FindStage(msevenchuangguan.condition[0].value);
            StageInfo info = GameRuntimeData.StoryInfo.GetStageInfo(msevenchuangguan.condition[0].value);
            ui.label_stagedesc.text = string.Format(MLString.seventargetchuangguan, (myytage.prefix_name() + "  " + myytage.name()));
            // Being passed is necessary but not enough: a passed stage with flag 0 keeps the
            // default button text and gets no claim binding here.
            if (info.IsPass)
            {
                // A flag of 2 gets only the claimed label and sprite; no click handler is bound
                // here.
                if (msevenchuangguan.flag == 2)
                {
                    ui.label_getreward_02.text = MLString.Text_YiLingQu;
                    ui.btn_getreward_02.GetComponent<UISprite>().spriteName = "new_all_zr_ann2";
                }
                else if (msevenchuangguan.flag == 1)
                {
                    // Flag 1 shows the claim text and sprite and binds the claim request.
                    ui.label_getreward_02.text = MLString.day7_getbtnname;
                    ui.btn_getreward_02.GetComponent<UISprite>().spriteName = "new_all_zr_ann1";

                    // Before claiming, an unfinished claim guide is attached to this button and
                    // finished at once, so it is marked done even though the player found the
                    // button without it.
                    GenericHelper.NGUIOnClickSound(ui.btn_getreward_02.gameObject, (GameObject go) =>
                    {
                        var nowGuide = GuideManager.Share.GetCurrentGuide();
                        if (nowGuide != GuideType.Guide_7Day_Claim && !GuideManager.Share.IsGuideEnd(GuideType.Guide_7Day_Claim))
                        {
                            GuideManager.Share.InitData(ui.btn_getreward_02.gameObject.transform, GuideType.Guide_7Day_Claim);
                            GuideManager.Share.FinishCurrentGuide();
                        }

                        // Key 1 tells the server this is the stage slot; the sign slot sends 2 and
                        // the third slot sends 3. The event's flag is passed so that an already
                        // claimed target sends no request.
                        GetTargetHuodongReward(1, msevenchuangguan.reward, meventchuangguan.flag, go, 1);
                    });
                }
            }
            else
            {
                // A stage that is not passed gets a button that leads to the newest normal stage;
                // InHardDiff is reset to 0 first.
                ui.label_getreward_02.text = MLString.seveentargetgotochuangguan;
                ui.btn_getreward_02.GetComponent<UISprite>().spriteName = "new_all_zr_ann1";

                GenericHelper.NGUIOnClickSound(ui.btn_getreward_02.gameObject, (GameObject go) =>
                {
                    var nowGuide = GuideManager.Share.GetCurrentGuide();
                    if (nowGuide != GuideType.Guide_7Day_Claim && !GuideManager.Share.IsGuideEnd(GuideType.Guide_7Day_Claim))
                    {
                        GuideManager.Share.InitData(ui.btn_getreward_02.gameObject.transform, GuideType.Guide_7Day_Claim);
                        GuideManager.Share.FinishCurrentGuide();
                    }

                    // InHardDiff 0 together with DifficultyType.Normal selects the normal stage
                    // list for the scene load.
                    StateStageSelect.InHardDiff = 0;
                    GameRuntimeData.SetPVEInfo(UserRuntimeData.Share.NewestChapter, UserRuntimeData.Share.NewestStage, DifficultyType.Normal);
                    LoadingUI_Cloud.Create(StateManager.share.ToLevelSelectSceneWithCamera);
                });
            }

            // Only the first converted reward is shown and kept for the tip, even if the entry
            // converts to several details.
            if (msevenchuangguan.reward != null)
            {
                // The icon is looked up by child name under the three-item panel. A missing child
                // skips the icon without error.
                GameObject reward = GenericHelper.FindChildByName(ui.pgo_threeitem_panel, "Reward_chuangguan", true);

                if (reward != null)
                {
                    Icons icon = Icons.Get(reward);
                    List<RandRewardDetail> randlist = new List<RandRewardDetail>();
                    // RewardUtils.Convert turns the configured RandReward into a list of details;
                    // an empty result hides the icon.
                    randlist = RewardUtils.Convert(msevenchuangguan.reward);
                    if (randlist != null && randlist.Count > 0)
                    {
                        // Stored so that Ontips can show this detail when the Reward_chuangguan
                        // icon is pressed.
                        detailchuangguan = randlist[0];
                        icon.Init(randlist[0]);
                        icon.ShowObjectNum();
                        icon.EnableCollider();
                        reward.gameObject.SetActive(true);
                        UIEventListener.Get(reward).onPress = Ontips;
                    }
                    else
                    {
                        reward.gameObject.SetActive(false);
                    }

                }

            }
        }
        // Level slot. The current level comes from the server event and the required level from
        // the configured entry; reaching or passing the required level enables the claim.
        if (msevensign != null && meventsign != null && meventsign.condition[0] != null && msevensign.condition[0] != null)
        {
            // Shows the player's current level from the event's first condition value.
            ui.label_sign_num.text = meventsign.condition[0].value.ToString();
            // English text needs this label placed 19 units left of mltext_dqdjddj, level with the
            // line at y 0.
            if (Config.Get().Language == LanguageType.en)
            {
                // Only the x position is taken from the other label; y and z are set to 0.
                ui.label_sign_num.transform.localPosition = new Vector3(ui.mltext_dqdjddj.transform.localPosition.x - 19, 0, 0);
            }
            // The description shows the required level.
            ui.label_signdesc.text = string.Format(MLString.seventargetlevel, msevensign.condition[0].value);
            // Met when current is at least required. For example, current 12 and required 10 pass,
            // while 9 and 10 do not.
            if (meventsign.condition[0].value >= msevensign.condition[0].value)
            {
                // Flag 2 shows the claimed state. Every other flag binds the claim, so in this
                // slot flag 0 is claimable once the level is reached.
                if (msevensign.flag == 2)
                {
                    ui.label_getreward01.text = MLString.Text_YiLingQu;
                    ui.btn_getreward01.GetComponent<UISprite>().spriteName = "new_all_zr_ann2";
                }
                else
                {
                    // Claimable state: the button shows the claim text and its sprite is
                    // new_all_zr_ann1.
                    ui.label_getreward01.text = MLString.day7_getbtnname;
                    ui.btn_getreward01.GetComponent<UISprite>().spriteName = "new_all_zr_ann1";

                    // Key 2 identifies the level slot in the reward request.
                    GenericHelper.NGUIOnClickSound(ui.btn_getreward01.gameObject, (GameObject go) =>
                    {
                        // The event's flag is passed, so a flag of 2 on the event stops the
                        // request in GetTargetHuodongReward.
                        GetTargetHuodongReward(1, msevensign.reward, meventsign.flag, go, 2);
                    });
                }

            }
            else
            {
                // Below the required level the button reuses the go-to-stage text and opens the
                // newest normal stage through Gotochuangguan.
                ui.label_getreward01.text = MLString.seveentargetgotochuangguan;
                ui.btn_getreward01.GetComponent<UISprite>().spriteName = "new_all_zr_ann1";

                // Gotochuangguan ignores its argument and always opens the newest normal stage.
                GenericHelper.NGUIOnClickSound(ui.btn_getreward01.gameObject, Gotochuangguan);
            }


            // Same single-icon rule as the stage slot, keyed to the Reward_sign child.
            if (msevensign.reward != null)
            {
                GameObject reward = GenericHelper.FindChildByName(ui.pgo_threeitem_panel, "Reward_sign", true);

                if (reward != null)
                {
                    Icons icon = Icons.Get(reward);
                    List<RandRewardDetail> randlist = new List<RandRewardDetail>();
                    randlist = RewardUtils.Convert(msevensign.reward);
                    if (randlist != null && randlist.Count > 0)
                    {
                        detailsign = randlist[0];
                        icon.Init(randlist[0]);
                        icon.ShowObjectNum();
                        icon.EnableCollider();
                        reward.gameObject.SetActive(true);
                        UIEventListener.Get(reward).onPress = Ontips;
                    }
                    else
                    {
                        reward.gameObject.SetActive(false);
                    }
                }
            }
        }
        // Third slot. A stage target is looked up by its stage id; a recharge target compares the
        // current amount with the required one, as the level slot compares levels.
        if (msevenrecharge != null && meventrecharge != null && msevenrecharge.condition[0] != null && meventrecharge.condition[0] != null)
        {
            // The branch is chosen by the configured entry's own condition type, not by the
            // event's type.
            bool isrecharge = msevenrecharge.condition[0].type.Equals("recharge");
            // For a recharge target no stage is looked up, so myytage and info stay null and are
            // never read on that path.
            Card2pb.StoryStage myytage = isrecharge ? null : GameInfoDatabase.FindStage(msevenrecharge.condition[0].value);
            StageInfo info = isrecharge ? null : GameRuntimeData.StoryInfo.GetStageInfo(msevenrecharge.condition[0].value);
            // Despite its name, this holds the reward_panel_03 object that the two labels below
            // are found under.
            GameObject label_stagedesc03 = GenericHelper.FindChildByName(ui.pgo_threeitem_panel, "reward_panel_03", true);

            UILabel label_stagedesc = GenericHelper.FindChildWidgetByName<UILabel>(label_stagedesc03, "Label_stagedesc03", true);

            // A recharge target uses a fixed text; a stage target formats the stage prefix and
            // name as the stage slot does.
            label_stagedesc.text = isrecharge ? MLString.SevenTargetRechargeMoney : string.Format(MLString.seventargetchuangguan, myytage.prefix_name() + "  " + myytage.name());

            UILabel mltext_iijkelingqu = GenericHelper.FindChildWidgetByName<UILabel>(label_stagedesc03, "mltext_JiKeLingQu1", true);

            // This label text comes from edStr by key rather than from MLString.
            mltext_iijkelingqu.text = edStr.Inst.GetStr("ui_7days_mission_mltext_JiKeLingQu");

            // A recharge target is met when the event's value is at least the configured one; a
            // stage target is met when the stage is passed.
            if (isrecharge ? meventrecharge.condition[0].value >= msevenrecharge.condition[0].value : info.IsPass)
            {
                // As in the stage slot, flag 2 shows the claimed state, flag 1 binds the claim,
                // and any other flag leaves the button as it was.
                if (msevenrecharge.flag == 2)
                {
                    ui.label_getreward03.text = MLString.Text_YiLingQu;
                    ui.btn_getreward03.GetComponent<UISprite>().spriteName = "new_all_zr_ann2";
                }
                else if (msevenrecharge.flag == 1)
                {
                    ui.label_getreward03.text = MLString.day7_getbtnname;
                    ui.btn_getreward03.GetComponent<UISprite>().spriteName = "new_all_zr_ann1";

                    // The claim guide is attached to btn_getreward03 here, not to the stage slot
                    // button.
                    GenericHelper.NGUIOnClickSound(ui.btn_getreward03.gameObject, (GameObject go) =>
                    {
                        var nowGuide = GuideManager.Share.GetCurrentGuide();
                        if (nowGuide != GuideType.Guide_7Day_Claim && !GuideManager.Share.IsGuideEnd(GuideType.Guide_7Day_Claim))
                        {
                            GuideManager.Share.InitData(ui.btn_getreward03.gameObject.transform, GuideType.Guide_7Day_Claim);
                            GuideManager.Share.FinishCurrentGuide();
                        }

                        // Key 3 identifies the third slot in the reward request.
                        GetTargetHuodongReward(1, msevenrecharge.reward, meventrecharge.flag, go, 3);
                    });
                }
            }
            else
            {
                // An unmet third slot always jumps to the newest normal stage, even when the
                // target is a recharge.
                ui.label_getreward03.text = MLString.seveentargetgotochuangguan;
                ui.btn_getreward03.GetComponent<UISprite>().spriteName = "new_all_zr_ann1";

                // This is the same guide handling and stage jump as the unmet stage slot, bound to
                // the third button.
                GenericHelper.NGUIOnClickSound(ui.btn_getreward03.gameObject, (GameObject go) =>
                {
                    var nowGuide = GuideManager.Share.GetCurrentGuide();
                    if (nowGuide != GuideType.Guide_7Day_Claim && !GuideManager.Share.IsGuideEnd(GuideType.Guide_7Day_Claim))
                    {
                        GuideManager.Share.InitData(ui.btn_getreward03.gameObject.transform, GuideType.Guide_7Day_Claim);
                        GuideManager.Share.FinishCurrentGuide();
                    }

                    StateStageSelect.InHardDiff = 0;
                    GameRuntimeData.SetPVEInfo(UserRuntimeData.Share.NewestChapter, UserRuntimeData.Share.NewestStage, DifficultyType.Normal);
                    LoadingUI_Cloud.Create(StateManager.share.ToLevelSelectSceneWithCamera);
                });
            }

            // Same single-icon rule as the other slots, keyed to the Reward_recharge child.
            if (msevenrecharge.reward != null)
            {
                GameObject reward = GenericHelper.FindChildByName(ui.pgo_threeitem_panel, "Reward_recharge", true);

                if (reward != null)
                {
                    Icons icon = Icons.Get(reward);
                    List<RandRewardDetail> randlist = new List<RandRewardDetail>();
                    randlist = RewardUtils.Convert(msevenrecharge.reward);
                    if (randlist != null && randlist.Count > 0)
                    {
                        detailrecharge = randlist[0];
                        icon.Init(randlist[0]);
                        icon.ShowObjectNum();
                        icon.EnableCollider();
                        reward.gameObject.SetActive(true);
                        UIEventListener.Get(reward).onPress = Ontips;
                    }
                    else
                    {
                        reward.gameObject.SetActive(false);
                    }
                }

            }

        }

    }

    /// <summary>
    /// Lays out a day from 2 to 7: up to three requirement rows, up to three reward icons and one
    /// claim button. It compares the first configured entry for the day with element 0 of
    /// mcurrentevent, matching conditions by index, so condition i of the entry pairs with
    /// condition i of the event.
    /// </summary>
    private void InitSevenTargetSingleItem(List<SevenDay> list, int day)
    {
        // A default SevenDay object is used when the list is empty.
        SevenDay mseven = new SevenDay();
        // The panels are switched before the event check, so an empty event list leaves the
        // single-item panel visible with older contents.
        ui.pgo_main_panel.SetActive(false);
        ui.pgo_singleitem_panel.SetActive(true);
        ui.pgo_threeitem_panel.SetActive(false);

        ui.btn_back.gameObject.SetActive(false);
        ui.btn_goto_main_panel.gameObject.SetActive(true);
        if (list.Count > 0 && list != null)
        {
            // Only the first entry for the day is used, so a day is expected to have a single
            // configured target.
            mseven = list[0];
        }

        // Nothing below runs without at least one server event, because every row reads
        // mcurrentevent[0].
        if (mcurrentevent == null || mcurrentevent.Count < 1)
        {
            return;
        }

        // The day texture is shown before the rows are filled; its visibility depends only on the
        // day number.
        if (mseven != null)
        {
            InitSingleItemTex(day);
            // Row 1 is filled from condition 0. Each count-based case formats current/required,
            // and uses the green variant of the string once current reaches required. For example,
            // required 5000 and current 6200 give the green fightpoint string with 6200/5000.
            if (mseven.condition.Count > 0 && mseven.condition[0] != null)
            {
                // GetSingleItemType returns fightpoint for unknown type strings, so such a row is
                // shown as a fight point target.
                Targettype type1 = GetSingleItemType(mseven.condition[0].type);
                switch (type1)
                {
                    case Targettype.fightpoint:
                        // Current meets required when it is equal or greater; the same test
                        // decides the finished marker below.
                        if (mseven.condition[0].value <= mcurrentevent[0].condition[0].value)
                        {
                            // The progress text is current, then a slash, then required, passed as
                            // the single format argument.
                            ui.label_request_desc_01.text = string.Format(MLString.seventargetzhanligreen, mcurrentevent[0].condition[0].value + "/" + mseven.condition[0].value);
                        }
                        else
                        {
                            ui.label_request_desc_01.text = string.Format(MLString.seventargetzhanli, mcurrentevent[0].condition[0].value + "/" + mseven.condition[0].value);
                        }
                        ui.label_goto_item_01.text = MLString.chengzhangzhushou;
                        break;
                    case Targettype.chuangguan:
                        // A stage target describes the stage by prefix plus a hard, very hard or
                        // normal suffix taken from is_challenge.
                        Card2pb.StoryStage mstage = GameInfoDatabase.FindStage(mseven.condition[0].value);

                        if (mstage.is_challenge == (int)ChallengeType.HardModel)
                        {
                            ui.label_request_desc_01.text = string.Format(MLString.seventargetchuangguan, mstage.prefix_name() + MLString.kunnanguanka);
                        }
                        else if (mstage.is_challenge == (int)ChallengeType.VeryHardModel)
                        {
                            ui.label_request_desc_01.text = string.Format(MLString.seventargetchuangguan, mstage.prefix_name() + MLString.VeryHardModelstr);
                        }
                        else
                        {
                            ui.label_request_desc_01.text = string.Format(MLString.seventargetchuangguan, mstage.prefix_name() + mstage.name());
                        }
                        ui.label_goto_item_01.text = MLString.textmaoxian;
                        break;
                    // sign and recharge leave the row 1 text unchanged from whatever was shown
                    // before.
                    case Targettype.sign:
                        break;
                    case Targettype.recharge:
                        break;
                    case Targettype.pvpwintimes:
                        if (mseven.condition[0].value <= mcurrentevent[0].condition[0].value)
                        {
                            ui.label_request_desc_01.text = string.Format(MLString.seventargetpvpwingreen, mcurrentevent[0].condition[0].value + "/" + mseven.condition[0].value);

                        }
                        else
                        {
                            ui.label_request_desc_01.text = string.Format(MLString.seventargetpvpwin, mcurrentevent[0].condition[0].value + "/" + mseven.condition[0].value);
                        }
                        ui.label_goto_item_01.text = MLString.jijic;
                        break;
                    case Targettype.arenatimes:
                        if (mseven.condition[0].value <= mcurrentevent[0].condition[0].value)
                        {
                            ui.label_request_desc_01.text = string.Format(MLString.seventargetarenamatchgreen, mcurrentevent[0].condition[0].value + "/" + mseven.condition[0].value);
                        }
                        else
                        {

                            ui.label_request_desc_01.text = string.Format(MLString.seventargetarenamatch, mcurrentevent[0].condition[0].value + "/" + mseven.condition[0].value);
                        }
                        ui.label_goto_item_01.text = MLString.shishiduizhan;
                        break;
                    case Targettype.unionbosstimes:
                        if (mseven.condition[0].value <= mcurrentevent[0].condition[0].value)
                        {
                            ui.label_request_desc_01.text = string.Format(MLString.seventargetunionbossgreen, mcurrentevent[0].condition[0].value + "/" + mseven.condition[0].value);
                        }
                        else
                        {
                            ui.label_request_desc_01.text = string.Format(MLString.seventargetunionboss, mcurrentevent[0].condition[0].value + "/" + mseven.condition[0].value);
                        }
                        ui.label_goto_item_01.text = MLString.gonghuiBOSS;
                        break;
                    case Targettype.hero:
                        if (mseven.condition[0].value <= mcurrentevent[0].condition[0].value)
                        {
                            ui.label_request_desc_01.text = string.Format(MLString.seventargetheroguangreen, mcurrentevent[0].condition[0].value + "/" + mseven.condition[0].value);
                        }
                        else
                        {
                            ui.label_request_desc_01.text = string.Format(MLString.seventargetheroguan, mcurrentevent[0].condition[0].value + "/" + mseven.condition[0].value);
                        }
                        ui.label_goto_item_01.text = MLString.mijingguanka;
                        break;
                    case Targettype.level:
                        if (mseven.condition[0].value <= mcurrentevent[0].condition[0].value)
                        {
                            ui.label_request_desc_01.text = string.Format(MLString.seventargetlevelgreen, mcurrentevent[0].condition[0].value + "/" + mseven.condition[0].value);
                        }
                        else
                        {
                            ui.label_request_desc_01.text = string.Format(MLString.seventargetlevel, mcurrentevent[0].condition[0].value + "/" + mseven.condition[0].value);
                        }
                        ui.label_goto_item_01.text = MLString.shengji;
                        break;
                    case Targettype.CreateDay:
                        // A CreateDay condition writes row 3 from condition index 2, whichever row
                        // it appears in, so this case needs the entry and the event to have at
                        // least three conditions.
                        if (mseven.condition[2].value <= mcurrentevent[0].condition[2].value)
                        {
                            ui.label_request_desc_03.text = string.Format(MLString.TextCreateDays,
                                "[00ff00]" + mcurrentevent[0].condition[2].value, mseven.condition[2].value + "[-]");
                        }
                        else
                        {
                            ui.label_request_desc_03.text = string.Format(MLString.TextCreateDays,
                                "[ff00ff]" + mcurrentevent[0].condition[2].value, mseven.condition[2].value + "[-]");
                        }
                        ui.label_goto_item_03.text = string.Empty;
                        break;
                }
                // The row 1 finished marker is a plain numeric comparison of the event value with
                // the configured value, whatever the target type.
                if (mcurrentevent[0].condition[0].value >= mseven.condition[0].value)
                {
                    ui.sprite_isgoal_01.gameObject.SetActive(true);

                }
                else
                {
                    ui.sprite_isgoal_01.gameObject.SetActive(false);
                }


            }
            // Saved for OnBtnLink, so clicking row 1 opens the screen for this type.
            currentlinktype1 = GetSingleItemType(mseven.condition[0].type);
            // Stays a default StageInfo unless row 2 or row 3 holds a stage target; the finished
            // markers of those rows read it.
            StageInfo curinfo = new StageInfo();
            // Row 2 follows the same rules with condition index 1, and fills only when the entry
            // has at least two conditions.
            if (mseven.condition.Count > 1 && mseven.condition[1] != null)
            {
                // Unknown type strings fall back to fightpoint here as well.
                Targettype type2 = GetSingleItemType(mseven.condition[1].type);
                switch (type2)
                {
                    case Targettype.fightpoint:
                        if (mseven.condition[1].value <= mcurrentevent[0].condition[1].value)
                        {
                            ui.label_request_desc_02.text = string.Format(MLString.seventargetzhanligreen, mcurrentevent[0].condition[1].value + "/" + mseven.condition[1].value);

                        }
                        else
                        {
                            ui.label_request_desc_02.text = string.Format(MLString.seventargetzhanli, mcurrentevent[0].condition[1].value + "/" + mseven.condition[1].value);
                        }
                        ui.label_goto_item_02.text = MLString.chengzhangzhushou;
                        break;
                    case Targettype.chuangguan:
                        // A stage target in row 2 records its stage id in hardstageid and looks up
                        // its pass state for the finished marker.
                        hardstageid = mseven.condition[1].value;
                        Card2pb.StoryStage mstage = GameInfoDatabase.FindStage(mseven.condition[1].value);
                        curinfo = GameRuntimeData.StoryInfo.GetStageInfo(mseven.condition[1].value);

                        if (mstage.is_challenge == (int)ChallengeType.HardModel)
                        {
                            ui.label_request_desc_02.text = string.Format(MLString.seventargetchuangguan, mstage.prefix_name() + MLString.kunnanguanka);
                        }
                        else if (mstage.is_challenge == (int)ChallengeType.VeryHardModel)
                        {
                            ui.label_request_desc_02.text = string.Format(MLString.seventargetchuangguan, mstage.prefix_name() + MLString.VeryHardModelstr);
                        }
                        else
                        {
                            ui.label_request_desc_02.text = string.Format(MLString.seventargetchuangguan, mstage.prefix_name() + mstage.name()); ;

                        }

                        // A stage target in row 2 gets no link text.
                        ui.label_goto_item_02.text = string.Empty;
                        break;
                    case Targettype.sign:
                        break;
                    case Targettype.recharge:
                        break;
                    case Targettype.pvpwintimes:

                        if (mseven.condition[1].value <= mcurrentevent[0].condition[1].value)
                        {
                            ui.label_request_desc_02.text = string.Format(MLString.seventargetpvpwingreen, mcurrentevent[0].condition[1].value + "/" + mseven.condition[1].value);
                        }
                        else
                        {
                            ui.label_request_desc_02.text = string.Format(MLString.seventargetpvpwin, mcurrentevent[0].condition[1].value + "/" + mseven.condition[1].value);
                        }
                        ui.label_goto_item_02.text = MLString.jijic;
                        break;
                    case Targettype.arenatimes:
                        if (mseven.condition[1].value <= mcurrentevent[0].condition[1].value)
                        {
                            ui.label_request_desc_02.text = string.Format(MLString.seventargetarenamatchgreen, mcurrentevent[0].condition[1].value + "/" + mseven.condition[1].value);

                        }
                        else
                        {
                            ui.label_request_desc_02.text = string.Format(MLString.seventargetarenamatch, mcurrentevent[0].condition[1].value + "/" + mseven.condition[1].value);
                        }
                        ui.label_goto_item_02.text = MLString.shishiduizhan;
                        break;
                    case Targettype.unionbosstimes:
                        if (mseven.condition[1].value <= mcurrentevent[0].condition[1].value)
                        {
                            ui.label_request_desc_02.text = string.Format(MLString.seventargetunionbossgreen, mcurrentevent[0].condition[1].value + "/" + mseven.condition[1].value);
                        }
                        else
                        {
                            ui.label_request_desc_02.text = string.Format(MLString.seventargetunionboss, mcurrentevent[0].condition[1].value + "/" + mseven.condition[1].value);
                        }
                        ui.label_goto_item_02.text = MLString.gonghuiBOSS;
                        break;
                    case Targettype.hero:
                        if (mseven.condition[1].value <= mcurrentevent[0].condition[1].value)
                        {
                            ui.label_request_desc_02.text = string.Format(MLString.seventargetheroguangreen, mcurrentevent[0].condition[1].value + "/" + mseven.condition[1].value);
                        }
                        else
                        {
                            ui.label_request_desc_02.text = string.Format(MLString.seventargetheroguan, mcurrentevent[0].condition[1].value + "/" + mseven.condition[1].value);
                        }
                        ui.label_goto_item_02.text = MLString.mijingguanka;
                        break;
                    case Targettype.level:
                        if (mseven.condition[1].value <= mcurrentevent[0].condition[1].value)
                        {
                            ui.label_request_desc_02.text = string.Format(MLString.seventargetlevelgreen, mcurrentevent[0].condition[1].value + "/" + mseven.condition[1].value);
                        }
                        else
                        {
                            ui.label_request_desc_02.text = string.Format(MLString.seventargetlevel, mcurrentevent[0].condition[1].value + "/" + mseven.condition[1].value);
                        }
                        ui.label_goto_item_02.text = MLString.shengji;
                        break;
                    case Targettype.CreateDay:
                        if (mseven.condition[2].value <= mcurrentevent[0].condition[2].value)
                        {
                            ui.label_request_desc_03.text = string.Format(MLString.TextCreateDays,
                                "[00ff00]" + mcurrentevent[0].condition[2].value, mseven.condition[2].value + "[-]");
                        }
                        else
                        {
                            ui.label_request_desc_03.text = string.Format(MLString.TextCreateDays,
                                "[ff00ff]" + mcurrentevent[0].condition[2].value, mseven.condition[2].value + "[-]");
                        }
                        ui.label_goto_item_03.text = string.Empty;
                        break;
                }

                // A stage row is finished when the stage is passed; any other row is finished when
                // the current value reaches the required one.
                if (GetSingleItemType(mseven.condition[1].type) == Targettype.chuangguan)
                {
                    if (curinfo.IsPass)
                    {
                        ui.sprite_isgoal_02.gameObject.SetActive(true);
                    }
                    else
                    {
                        ui.sprite_isgoal_02.gameObject.SetActive(false);
                    }
                }
                else
                {
                    if (mcurrentevent[0].condition[1].value >= mseven.condition[1].value)
                    {
                        ui.sprite_isgoal_02.gameObject.SetActive(true);
                    }
                    else
                    {
                        ui.sprite_isgoal_02.gameObject.SetActive(false);
                    }
                }
                // Saved for OnBtnLink when label_goto_item_02 is clicked.
                currentlinktype2 = GetSingleItemType(mseven.condition[1].type);


            }

            // Row 3 uses condition index 2 and fills only when the entry has three or more
            // conditions; conditions past index 2 are not shown.
            if (mseven.condition.Count > 2 && mseven.condition[2] != null)
            {
                Targettype type3 = GetSingleItemType(mseven.condition[2].type);
                switch (type3)
                {
                    case Targettype.fightpoint:
                        if (mseven.condition[2].value <= mcurrentevent[0].condition[2].value)
                        {
                            ui.label_request_desc_03.text = string.Format(MLString.seventargetzhanligreen, mcurrentevent[0].condition[2].value + "/" + mseven.condition[2].value);
                        }
                        else
                        {
                            ui.label_request_desc_03.text = string.Format(MLString.seventargetzhanli, mcurrentevent[0].condition[2].value + "/" + mseven.condition[2].value);
                        }
                        ui.label_goto_item_03.text = MLString.chengzhangzhushou;
                        break;
                    case Targettype.chuangguan:
                        // A stage in row 3 overwrites both hardstageid and curinfo from row 2.
                        hardstageid = mseven.condition[2].value;
                        Card2pb.StoryStage mstage = GameInfoDatabase.FindStage(mseven.condition[2].value);
                        curinfo = GameRuntimeData.StoryInfo.GetStageInfo(mseven.condition[2].value);
                        if (mstage.is_challenge == (int)ChallengeType.HardModel)
                        {
                            ui.label_request_desc_03.text = string.Format(MLString.seventargetchuangguan, mstage.prefix_name() + MLString.kunnanguanka);
                        }
                        else if (mstage.is_challenge == (int)ChallengeType.VeryHardModel)
                        {
                            ui.label_request_desc_03.text = string.Format(MLString.seventargetchuangguan, mstage.prefix_name() + MLString.VeryHardModelstr);
                        }
                        else
                        {
                            ui.label_request_desc_03.text = string.Format(MLString.seventargetchuangguan, mstage.prefix_name() + mstage.name());
                        }
                        ui.label_goto_item_03.text = MLString.textmaoxian;
                        break;
                    case Targettype.sign:
                        break;
                    case Targettype.recharge:
                        break;
                    case Targettype.pvpwintimes:
                        if (mseven.condition[2].value <= mcurrentevent[0].condition[2].value)
                        {
                            ui.label_request_desc_03.text = string.Format(MLString.seventargetpvpwingreen, mcurrentevent[0].condition[2].value + "/" + mseven.condition[2].value);
                        }
                        else
                        {
                            ui.label_request_desc_03.text = string.Format(MLString.seventargetpvpwin, mcurrentevent[0].condition[2].value + "/" + mseven.condition[2].value);
                        }
                        ui.label_goto_item_03.text = MLString.jijic;
                        break;
                    case Targettype.arenatimes:
                        if (mseven.condition[2].value <= mcurrentevent[0].condition[2].value)
                        {
                            ui.label_request_desc_03.text = string.Format(MLString.seventargetarenamatchgreen, mcurrentevent[0].condition[2].value + "/" + mseven.condition[2].value);

                        }
                        else
                        {
                            ui.label_request_desc_03.text = string.Format(MLString.seventargetarenamatch, mcurrentevent[0].condition[2].value + "/" + mseven.condition[2].value);
                        }
                        ui.label_goto_item_03.text = MLString.shishiduizhan;
                        break;
                    case Targettype.unionbosstimes:
                        if (mseven.condition[2].value <= mcurrentevent[0].condition[2].value)
                        {
                            ui.label_request_desc_03.text = string.Format(MLString.seventargetunionbossgreen, mcurrentevent[0].condition[2].value + "/" + mseven.condition[2].value);

                        }
                        else
                        {
                            ui.label_request_desc_03.text = string.Format(MLString.seventargetunionboss, mcurrentevent[0].condition[2].value + "/" + mseven.condition[2].value);
                        }
                        ui.label_goto_item_03.text = MLString.gonghuiBOSS;
                        break;
                    case Targettype.hero:
                        if (mseven.condition[2].value <= mcurrentevent[0].condition[2].value)
                        {
                            ui.label_request_desc_03.text = string.Format(MLString.seventargetheroguangreen, mcurrentevent[0].condition[2].value + "/" + mseven.condition[2].value);
                        }
                        else
                        {
                            ui.label_request_desc_03.text = string.Format(MLString.seventargetheroguan, mcurrentevent[0].condition[2].value + "/" + mseven.condition[2].value);
                        }
                        ui.label_goto_item_03.text = MLString.mijingguanka;
                        break;
                    case Targettype.level:
                        if (mseven.condition[2].value <= mcurrentevent[0].condition[2].value)
                        {
                            ui.label_request_desc_03.text = string.Format(MLString.seventargetlevelgreen, mcurrentevent[0].condition[2].value + "/" + mseven.condition[2].value);

                        }
                        else
                        {
                            ui.label_request_desc_03.text = string.Format(MLString.seventargetlevel, mcurrentevent[0].condition[2].value + "/" + mseven.condition[2].value);

                        }
                        ui.label_goto_item_03.text = MLString.shengji;
                        break;
                    case Targettype.CreateDay:
                        if (mseven.condition[2].value <= mcurrentevent[0].condition[2].value)
                        {
                            ui.label_request_desc_03.text = string.Format(MLString.TextCreateDays,
                                "[00ff00]" + mcurrentevent[0].condition[2].value, mseven.condition[2].value + "[-]");
                        }
                        else
                        {
                            ui.label_request_desc_03.text = string.Format(MLString.TextCreateDays,
                                "[ff00ff]" + mcurrentevent[0].condition[2].value, mseven.condition[2].value + "[-]");
                        }
                        ui.label_goto_item_03.text = string.Empty;
                        break;
                }

                // Same finished rule as row 2, applied to the third condition.
                if (GetSingleItemType(mseven.condition[2].type) == Targettype.chuangguan)
                {
                    if (curinfo.IsPass)
                    {
                        ui.sprite_isgoal_03.gameObject.SetActive(true);
                    }
                    else
                    {
                        ui.sprite_isgoal_03.gameObject.SetActive(false);
                    }
                }
                else
                {
                    if (mcurrentevent[0].condition[2].value >= mseven.condition[2].value)
                    {
                        ui.sprite_isgoal_03.gameObject.SetActive(true);
                    }
                    else
                    {
                        ui.sprite_isgoal_03.gameObject.SetActive(false);
                    }
                }
                // Row 3 has its type stored, but no link handler is bound to its label below.
                currentlinktype3 = GetSingleItemType(mseven.condition[2].type);
            }
        }

        // The three icon objects are fixed children of the single-item panel and are used by name
        // in Ontips.
        GameObject reward0 = GenericHelper.FindChildByName(ui.pgo_singleitem_panel, "Reward_0", true);

        GameObject reward1 = GenericHelper.FindChildByName(ui.pgo_singleitem_panel, "Reward_1", true);

        GameObject reward2 = GenericHelper.FindChildByName(ui.pgo_singleitem_panel, "Reward_2", true);

        // With no configured reward the icons are left in whatever state they were in before.
        if (mseven.reward != null)
        {
            List<RandRewardDetail> randlist = new List<RandRewardDetail>();
            RandReward rand = mseven.reward;
            if (rand != null)
            {
                randlist = RewardUtils.Convert(rand);
            }
            // Each icon is shown only when the converted list reaches its index; a fourth or later
            // detail has no icon.
            if (randlist != null && randlist.Count > 0)
            {
                if (randlist[0] != null)
                {
                    Icons icon = Icons.Get(reward0);
                    icon.Init(randlist[0]);
                    icon.ShowObjectNum();
                    icon.EnableCollider();
                    reward0.SetActive(true);
                    UIEventListener.Get(reward0).onPress = Ontips;
                }
                else
                {
                    reward0.SetActive(false);
                }
            }
            else
            {
                reward0.SetActive(false);
            }

            // The second icon needs at least two details; with fewer, it is hidden.
            if (randlist != null && randlist.Count > 1)
            {
                if (randlist[1] != null)
                {
                    Icons icon = Icons.Get(reward1);
                    icon.Init(randlist[1]);
                    icon.ShowObjectNum();
                    icon.EnableCollider();
                    reward1.SetActive(true);
                    UIEventListener.Get(reward1).onPress = Ontips;
                }
                else
                {
                    reward1.SetActive(false);

                }
            }
            else
            {
                reward1.SetActive(false);
            }

            if (randlist != null && randlist.Count > 2)
            {
                if (randlist[2] != null)
                {
                    Icons icon = Icons.Get(reward2);
                    icon.Init(randlist[2]);
                    icon.ShowObjectNum();
                    icon.EnableCollider();
                    reward2.SetActive(true);
                    UIEventListener.Get(reward2).onPress = Ontips;
                }
                else
                {
                    reward2.SetActive(false);
                }
            }
            else
            {
                reward2.SetActive(false);
            }

        }

        // Only rows 1 and 2 get link handlers; OnBtnLink tells them apart by label name.
        GenericHelper.NGUIOnClickSound(ui.label_goto_item_01.gameObject, OnBtnLink);

        GenericHelper.NGUIOnClickSound(ui.label_goto_item_02.gameObject, OnBtnLink);

        // The claim button reflects the event flag: 0 shows the claim text on the ann2 sprite, 1
        // shows it on ann1, and 2 shows the claimed text on ann2. Any other value leaves the
        // button unchanged.
        if (mcurrentevent[0].flag == 0)
        {
            ui.btn_getreward.GetComponent<UISprite>().spriteName = "new_all_zr_ann2";
            ui.label_getreward.text = MLString.Text_LingQu;
        }
        else if (mcurrentevent[0].flag == 1)
        {
            ui.btn_getreward.GetComponent<UISprite>().spriteName = "new_all_zr_ann1";
            ui.label_getreward.text = MLString.Text_LingQu;
        }
        else if (mcurrentevent[0].flag == 2)
        {
            ui.btn_getreward.GetComponent<UISprite>().spriteName = "new_all_zr_ann2";
            ui.label_getreward.text = MLString.Text_YiLingQu;
        }

        // Rebuilt on each layout, so Ontips on Reward_0 to Reward_2 reads this day's rewards.
        detaillist.Clear();
        if (mseven.reward != null)
        {
            detaillist = RewardUtils.Convert(mseven.reward);
        }

        // The handler captures day and mseven but reads mcurrentevent[0].flag when clicked, so it
        // uses the most recent event list.
        GenericHelper.NGUIOnClickSound(ui.btn_getreward.gameObject, (GameObject go) =>
        {
            GetTargetHuodongReward(day, mseven.reward, mcurrentevent[0].flag, go);
        });
    }

    /// <summary>
    /// Shows only the texture for the given day. Day 1 has no texture here, so all six are hidden.
    /// </summary>
    private void InitSingleItemTex(int day)
    {
        ui.texture_day2.gameObject.SetActive(day == 2);
        ui.texture_day3.gameObject.SetActive(day == 3);
        ui.texture_day4.gameObject.SetActive(day == 4);
        ui.texture_day5.gameObject.SetActive(day == 5);
        ui.texture_day6.gameObject.SetActive(day == 6);
        ui.texture_day7.gameObject.SetActive(day == 7);
    }

    /// <summary>
    /// Returns from a day's detail view to the grid and swaps the visible back buttons, which is
    /// how OnBackKey tells which view is open.
    /// </summary>
    private void OnBtnGotoMainPanel(GameObject go)
    {
        ui.pgo_main_panel.SetActive(true);
        ui.btn_back.gameObject.SetActive(true);
        ui.btn_goto_main_panel.gameObject.SetActive(false);
        ui.pgo_singleitem_panel.gameObject.SetActive(false);
        ui.pgo_threeitem_panel.SetActive(false);
    }

    /// <summary>
    /// Maps a condition type string to a Targettype by exact, case-sensitive comparison. Unknown
    /// strings return fightpoint. The string must not be null, because an instance Equals is called
    /// on it.
    /// </summary>
    private Targettype GetSingleItemType(string type)
    {
        // Fallback for any string that matches none of the branches below.
        var gettype = Targettype.fightpoint;

        if (type.Equals("high_fpoint"))
        {
            gettype = Targettype.fightpoint;
        }
        else if (type.Equals("story_id"))
        {
            gettype = Targettype.chuangguan;
        }
        else if (type.Equals("sign"))
        {
            gettype = Targettype.sign;
        }
        else if (type.Equals("recharge"))
        {
            gettype = Targettype.recharge;
        }
        else if (type.Equals("pvp"))
        {
            gettype = Targettype.pvpwintimes;
        }
        else if (type.Equals("pvp_online"))
        {
            gettype = Targettype.arenatimes;
        }
        else if (type.Equals("guild_boss"))
        {
            gettype = Targettype.unionbosstimes;
        }
        else if (type.Equals("mystery"))
        {
            gettype = Targettype.hero;
        }
        else if (type.Equals("level"))
        {
            gettype = Targettype.level;
        }
        else if (type.Equals("create_days"))
        {
            gettype = Targettype.CreateDay;
        }
        // Known strings are high_fpoint, story_id, sign, recharge, pvp, pvp_online, guild_boss,
        // mystery, level and create_days; the growth-only types are not recognised here.
        return gettype;
    }

    /// <summary>
    /// Routes a row label click to the stored type of that row. Any other object name does nothing.
    /// </summary>
    private void OnBtnLink(GameObject go)
    {
        if (go.name.Equals(ui.label_goto_item_01.gameObject.name))
        {
            GotoLinkPosition(currentlinktype1);
        }
        else if (go.name.Equals(ui.label_goto_item_02.gameObject.name))
        {
            GotoLinkPosition(currentlinktype2);
        }

    }

    /// <summary>
    /// Opens the screen that helps with a target type. A stage target does nothing here; arena
    /// links check unlocks first, and the union boss link needs a union membership.
    /// </summary>
    private void GotoLinkPosition(Targettype type)
    {
        switch (type)
        {
            case Targettype.fightpoint:
                GotoGrowHelper();
                break;
            // Stage targets have no link destination.
            case Targettype.chuangguan:
                break;
            case Targettype.sign:
                WidgetStateAward.Create(StateMainMenu.share, uiroot, true, null, n => { });
                break;
            case Targettype.recharge:
                WidgetStateRecharge.Create(this, StateManager.share.ngui_2d_root, false);
                break;
            case Targettype.pvpwintimes:
                // The arena ranking opens only once unlocked; otherwise the unlock message from
                // the helper is shown.
                UnlockHelper.AdventureUnlock(AdventureType.AdvRanking, out unlock, out dummy);
                if (unlock)
                {
                    StateManager.share.ToArena(StateArena.ArenaMenuType.ArenaMenuRanking);
                }
                else
                {
                    MessageBoxMgr.instance.PopTip(string.Empty, dummy);
                }
                break;
            case Targettype.arenatimes:
                UnlockHelper.AdventureUnlock(AdventureType.AdvMatching, out unlock, out dummy);
                if (unlock)
                {
                    WidgetStatePvpMode.Create(StateMainMenu.share, StateManager.share.ngui_2d_root, true);
                }
                else
                {
                    MessageBoxMgr.instance.PopTip(string.Empty, dummy);
                }
                break;
            case Targettype.unionbosstimes:
                // A sociaty_id greater than 0 means the player is in a union. The union boss opens
                // only if StateUnionLobby.share exists after ToUnionLobby.
                if (GameRuntimeData.GameUserInfo.userInfo.sociaty_id > 0)
                {
                    StateMainMenu.share.ToUnionLobby();

                    if (StateUnionLobby.share != null)
                    {
                        StateUnionLobby.share.ToUnionBoss();
                    }
                }
                else
                {
                    MessageBoxMgr.instance.PopTip(string.Empty, MLString.qingxianjiarugonghui);
                    return;
                }
                break;
            case Targettype.hero:
                // FindCurrentStage also sets currentchapter, so it must run before SetPVEInfo
                // reads that field.
                int currentstageid = FindCurrentStage();
                StateStageSelect.InHardDiff = 0;
                GameRuntimeData.SetPVEInfo(currentchapter, currentstageid, DifficultyType.Elite);
                LoadingUI_Cloud.Create(StateManager.share.ToLevelSelectSceneWithCamera);
                break;
            case Targettype.level:
                StateStageSelect.InHardDiff = 0;
                GameRuntimeData.SetPVEInfo(UserRuntimeData.Share.NewestChapter, UserRuntimeData.Share.NewestStage, DifficultyType.Normal);
                LoadingUI_Cloud.Create(StateManager.share.ToLevelSelectSceneWithCamera);
                break;
        }
    }

    /// <summary>
    /// Returns to the main stage first and then opens the sign-in award widget on this state's
    /// root.
    /// </summary>
    private void GotoSignPanel(GameObject go)
    {
        StateMainMenu.share.ToMainStage();
        WidgetStateAward.Create(StateMainMenu.share, uiroot, true, null, n => { });
    }

    /// <summary>
    /// Returns to the main stage first and then opens the recharge widget on the shared 2D root.
    /// </summary>
    private void GotoRecharge(GameObject go)
    {
        StateMainMenu.share.ToMainStage();

        WidgetStateRecharge.Create(this, StateManager.share.ngui_2d_root, false);
    }

    /// <summary>
    /// Opens the newest normal stage; the clicked object is not read.
    /// </summary>
    private void Gotochuangguan(GameObject go)
    {
        StateStageSelect.InHardDiff = 0;
        GameRuntimeData.SetPVEInfo(UserRuntimeData.Share.NewestChapter, UserRuntimeData.Share.NewestStage, DifficultyType.Normal);
        LoadingUI_Cloud.Create(StateManager.share.ToLevelSelectSceneWithCamera);
    }

    /// <summary>
    /// Sends the player toward a stage target. If the stage is not yet passed, the highest unlocked
    /// difficulty list is opened: InHardDiff 2 with chapter argument 201 when the very-hard unlock
    /// stage is passed, otherwise InHardDiff 1 with 101 when the hard unlock stage is passed,
    /// otherwise a tip. A passed stage opens its own chapter and id with InHardDiff 1.
    /// </summary>
    private void Gotohuodongchuangguan(int stageid)
    {
        Card2pb.StoryStage targetstage = GameInfoDatabase.FindStage(stageid);
        StageInfo targetstageinfo = GameRuntimeData.StoryInfo.GetStageInfo(stageid);
        // The difficulty checks apply only while the target stage is not passed.
        if (!targetstageinfo.IsPass)
        {
            // Very hard is checked first, so a player with both unlocks goes to the very-hard
            // list.
            if (IsHardDiffUnlock(StateStageSelect.unlockveryhardstory_id))
            {
                StateStageSelect.InHardDiff = 2;
                // The stage argument is 0 here, and the last two arguments are both -1.
                GameRuntimeData.SetPVEInfo(201, 0, DifficultyType.Normal, -1, -1);
                LoadingUI_Cloud.Create(() =>
                {
                    StateManager.share.ToLevelSelectSceneWithCamera();
                });
            }
            else if (IsHardDiffUnlock(StateStageSelect.unlockhardstory_id))
            {
                StateStageSelect.InHardDiff = 1;
                GameRuntimeData.SetPVEInfo(101, 0, DifficultyType.Normal, -1, -1);
                LoadingUI_Cloud.Create(() =>
                {
                    StateManager.share.ToLevelSelectSceneWithCamera();
                });
            }
            else
            {
                MessageBoxMgr.instance.PopTip(string.Empty, MLString.sangangwujiesuokunnanmoshi);
                return;
            }
        }
        else
        {
            // A passed stage opens its own chapter and stage id from its StageInfo.
            StateStageSelect.InHardDiff = 1;
            GameRuntimeData.SetPVEInfo(targetstageinfo.ChapterInfo.StoryChapter.id, targetstageinfo.StoryStage.id, DifficultyType.Normal);
            LoadingUI_Cloud.Create(StateManager.share.ToLevelSelectSceneWithCamera);
        }

    }

    /// <summary>
    /// A difficulty counts as unlocked once its unlock stage is passed.
    /// </summary>
    private bool IsHardDiffUnlock(int storyid)
    {
        StageInfo targetstageinfo = GameRuntimeData.StoryInfo.GetStageInfo(storyid);
        if (targetstageinfo.IsPass)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Opens the growth-helper popup. isPopUp is set so the back key closes the popup rather than
    /// the screen. The equipment lock sprite is always hidden, and the hero lock shows only while
    /// heroes are locked.
    /// </summary>
    private void GotoGrowHelper()
    {
        isPopUp = true;
        ui.pgo_fail_panel.SetActive(true);
        bool equipcombineunlock = UnlockHelper.EquipCombineUnlock();
        // The equipment lock is hidden no matter what the unlock result above says.
        ui.sprite_lock_equip.enabled = false;
        bool heroUnlock = UnlockHelper.HeroUnlock();
        ui.sprite_lock_hero.enabled = !heroUnlock;
    }

    /// <summary>
    /// Closes the growth-helper popup and shows the growth hero model again, which ChangeStateTo
    /// hid before opening the popup.
    /// </summary>
    private void OnBtnCloseGrowHelper(GameObject go)
    {
        isPopUp = false;
        ui.pgo_fail_panel.SetActive(false);
        // ShowGrowthModel does nothing when no growth model was loaded.
        ShowGrowthModel();
    }

    /// <summary>
    /// Sends a reward claim for one target and updates the clicked button on success. Day must be 1
    /// to 7. key tells the server which first-day slot is claimed and defaults to 1 for the
    /// single-item panel.
    /// </summary>
    private void GetTargetHuodongReward(int day, Card2pb.RandReward reward, int flag, GameObject go, int key = 1)
    {

        // Out-of-range days return before any request.
        if (day < 1 || day > 7)
        {
            return;
        }

        // A flag of 2 means the reward is already claimed, so no request is sent and the button
        // stays as it is.
        if (flag == 2)
        {
            return;
        }

        // The request carries only the day and the key; which reward to grant is left to the
        // server.
        GetEventRewardsRequest request = new GetEventRewardsRequest();
        request.day = day;
        request.key = key;
        WWWRequest runtimefightrequest = WWWRequestHelper.SendRequest2<GetEventRewardsRequest, GetEventRewardsResponse>(WWWURL.GetSevenTargetReward, request, r =>
        {
            // status true means the claim succeeded. The popup shows the reward passed in by the
            // caller, not anything read from the response.
            if (r.status == true)
            {
                isPopUp = true;
                // Closing the popup clears the popup state and starts the back-to-grid guide on
                // the go-to-main button.
                RewardShow.Create(share.uiroot).Init(reward, () =>
                {
                    popUpClose();
                    GuideManager.Share.InitData(ui.btn_goto_main_panel.transform, GuideType.Guide_7Day_Back);
                });

                // The clicked button is switched to the ann2 sprite and its label is set to the
                // claimed text.
                go.GetComponent<UISprite>().spriteName = "new_all_zr_ann2";
                UpdateBtnUI(go);
                // The hints are redrawn from userinfo.seven_day, so their state depends on
                // whatever values that list holds.
                InitHint();
            }
            else
            {
                // On failure, a tip naming the day appears unless the button already shows the
                // claimed text.
                UILabel label = go.GetComponentInChildren<UILabel>();
                if (label != null)
                {
                    if (label.text.CompareTo(MLString.Text_YiLingQu) != 0)
                    {
                        MessageBoxMgr.instance.PopTip(string.Empty, string.Format(MLString.dijitiandaodijitianlingqu, day));
                    }
                }
            }

        }, true, true, 100f);
    }

    /// <summary>
    /// Sets the claimed text on the label of a claim button found by the button's GameObject name.
    /// Names other than the four listed are ignored.
    /// </summary>
    private void UpdateBtnUI(GameObject go)
    {

        // Each branch matches an exact button name and the exact child label name inside it;
        // renaming either in the prefab turns that branch into a no-op.
        if (go.name.Equals("btn_getreward01"))
        {
            UILabel label_getreward01 = GenericHelper.FindChildWidgetByName<UILabel>(go, "Label_getreward01", true);

            if (label_getreward01 != null)
            {
                label_getreward01.text = MLString.Text_YiLingQu;
            }
        }
        else if (go.name.Equals("Btn_GetReward_02"))
        {
            UILabel Label_getreward_02 = GenericHelper.FindChildWidgetByName<UILabel>(go, "Label_getreward_02", true);

            if (Label_getreward_02 != null)
            {
                Label_getreward_02.text = MLString.Text_YiLingQu;
            }
        }
        else if (go.name.Equals("Btn_GetReward03"))
        {
            UILabel Label_getreward03 = GenericHelper.FindChildWidgetByName<UILabel>(go, "Label_getreward03", true);

            if (Label_getreward03 != null)
            {
                Label_getreward03.text = MLString.Text_YiLingQu;
            }
        }
        else if (go.name.Equals("Btn_GetReward"))
        {
            UILabel Label_getreward03 = GenericHelper.FindChildWidgetByName<UILabel>(go, "Label_GetReward", true);

            if (Label_getreward03 != null)
            {
                Label_getreward03.text = MLString.Text_YiLingQu;
            }
        }
    }

    /// <summary>
    /// Picks a stage for the hero and MyseryPassTimes links and stores its chapter in
    /// currentchapter. It tries the newest chapter first, then the chapter before it, and in
    /// chapter 1 falls back to the last unlocked stage of any battle type.
    /// </summary>
    private int FindCurrentStage()
    {
        int stageid = 0;
        // currentchapter starts at the newest chapter and is decremented only on the fallback path
        // below.
        currentchapter = UserRuntimeData.Share.NewestChapter;
        stageid = FindStory(UserRuntimeData.Share.NewestChapter);
        // 0 means the newest chapter has no unlocked stage with battle_type 4.
        if (stageid == 0)
        {
            Debug.Log("currentchapter=" + UserRuntimeData.Share.NewestChapter);
            // For example, with NewestChapter 3 and no match, chapter 2 is searched instead. If
            // that also has none, the result is still 0.
            if (UserRuntimeData.Share.NewestChapter > 1)
            {
                currentchapter = currentchapter - 1;
                stageid = FindStory(UserRuntimeData.Share.NewestChapter - 1);

                Debug.Log("stageid=" + stageid);
            }
            else
            {
                // In chapter 1, the last unlocked stage returned by FindStories(1, 1) is taken,
                // whatever its battle_type.
                Card2pb.StoryStage[] allstages = GameInfoDatabase.FindStories(1, 1);
                foreach (Card2pb.StoryStage mstage in allstages)
                {
                    StageInfo stageinfo = GameRuntimeData.StoryInfo.GetStageInfo(mstage.id);
                    if (!stageinfo.IsLock)
                    {
                        stageid = mstage.id;
                    }
                }
            }
        }
        Debug.Log("stageid=" + stageid);
        return stageid;
    }

    /// <summary>
    /// Returns the id of the last unlocked stage with battle_type 4 among FindStories(Chapterid,
    /// 1), in the order returned, or 0 if there is none.
    /// </summary>
    private int FindStory(int Chapterid)
    {
        int stageid = 0;
        // The second argument is the same value, 1, that FindCurrentStage passes for chapter 1.
        Card2pb.StoryStage[] allstages = GameInfoDatabase.FindStories(Chapterid, 1);

        foreach (Card2pb.StoryStage mstage in allstages)
        {
            StageInfo stageinfo = GameRuntimeData.StoryInfo.GetStageInfo(mstage.id);
            // Later matches overwrite earlier ones, so the stage that comes last in the returned
            // order wins.
            if (!stageinfo.IsLock && mstage.battle_type == 4)
            {
                stageid = mstage.id;
            }
        }

        return stageid;
    }

    /// <summary>
    /// Opens the hero screen when heroes are unlocked; otherwise a floating text explains the lock.
    /// </summary>
    private void OnBtnHero(GameObject go)
    {
        bool heroUnlock = UnlockHelper.HeroUnlock();

        if (heroUnlock)
        {
            StateMainMenu.share.ToHero();
        }
        else
        {
            FloatTextBox.Create(StateManager.share.ngui_2d_root, MLString.Text_TG13ZHJS);
        }

    }

    /// <summary>
    /// The draw-card screen opens only while StateMainMenu.share exists.
    /// </summary>
    private void OnBtndrawcard(GameObject go)
    {
        if (StateMainMenu.share != null)
            StateMainMenu.share.ToDrawCard();
    }

    /// <summary>
    /// Opens the equipment screen through the main menu state.
    /// </summary>
    private void OnBtnlineup(GameObject go)
    {
        StateMainMenu.share.ToEquipNew();
    }

    /// <summary>
    /// Refreshes the newest stage before using it, so the jump uses current progress rather than
    /// the values from InitUI.
    /// </summary>
    private void OnBtnlevelup(GameObject go)
    {
        UserRuntimeData.Share.FindNewestStage();
        StateStageSelect.InHardDiff = 0;
        GameRuntimeData.SetPVEInfo(UserRuntimeData.Share.NewestChapter, UserRuntimeData.Share.NewestStage, DifficultyType.Normal);
        LoadingUI_Cloud.Create(StateManager.share.ToLevelSelectSceneWithCamera);
    }

    /// <summary>
    /// True if any day-1 entry has flag 1. Day 1 has several entries, so any one claimable target
    /// lights its hint.
    /// </summary>
    private bool IsFirstDayHintActive()
    {
        foreach (SevenDay seven_day in GameRuntimeData.userinfo.seven_day)
        {
            if (seven_day.day == 1 && seven_day.flag == 1)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Shows or hides the animated hint on each day button from the entries' flags. Day 1 lights if
    /// any entry has flag 1. For days 2 to 7, each entry overwrites the hint of its day, so the
    /// last entry for a day decides.
    /// </summary>
    private void InitHint()
    {
        // The day-1 hint uses the any-entry rule, not the last-entry rule used for the other days.
        if (IsFirstDayHintActive())
        {
            ui.sprite_hint01.gameObject.SetActive(true);

            // AnimatedSprite.Attach runs on every refresh while the hint is visible.
            AnimatedSprite.Attach(ui.sprite_hint01.gameObject, "talk_new", 1, 2, 0.5f);
        }
        else
        {
            ui.sprite_hint01.gameObject.SetActive(false);
        }

        // For example, if day 3 has an entry with flag 1 followed by one with flag 2, hint03 ends
        // hidden.
        foreach (SevenDay seven_day in GameRuntimeData.userinfo.seven_day)
        {
            if (seven_day.day == 2)
            {
                if (seven_day.flag == 1)
                {
                    ui.sprite_hint02.gameObject.SetActive(true);

                    AnimatedSprite.Attach(ui.sprite_hint02.gameObject, "talk_new", 1, 2, 0.5f);
                }
                else
                {
                    ui.sprite_hint02.gameObject.SetActive(false);
                }
            }
            else if (seven_day.day == 3)
            {
                if (seven_day.flag == 1)
                {
                    ui.sprite_hint03.gameObject.SetActive(true);

                    AnimatedSprite.Attach(ui.sprite_hint03.gameObject, "talk_new", 1, 2, 0.5f);
                }
                else
                {
                    ui.sprite_hint03.gameObject.SetActive(false);
                }
            }
            else if (seven_day.day == 4)
            {
                if (seven_day.flag == 1)
                {
                    ui.sprite_hint04.gameObject.SetActive(true);

                    AnimatedSprite.Attach(ui.sprite_hint04.gameObject, "talk_new", 1, 2, 0.5f);

                }
                else
                {
                    ui.sprite_hint04.gameObject.SetActive(false);
                }
            }
            else if (seven_day.day == 5)
            {
                if (seven_day.flag == 1)
                {
                    ui.sprite_hint05.gameObject.SetActive(true);

                    AnimatedSprite.Attach(ui.sprite_hint05.gameObject, "talk_new", 1, 2, 0.5f);

                }
                else
                {
                    ui.sprite_hint05.gameObject.SetActive(false);
                }
            }
            else if (seven_day.day == 6)
            {
                if (seven_day.flag == 1)
                {
                    ui.sprite_hint06.gameObject.SetActive(true);

                    AnimatedSprite.Attach(ui.sprite_hint06.gameObject, "talk_new", 1, 2, 0.5f);

                }
                else
                {
                    ui.sprite_hint06.gameObject.SetActive(false);
                }
            }
            else if (seven_day.day == 7)
            {
                if (seven_day.flag == 1)
                {
                    ui.sprite_hint07.gameObject.SetActive(true);

                    AnimatedSprite.Attach(ui.sprite_hint07.gameObject, "talk_new", 1, 2, 0.5f);

                }
                else
                {
                    ui.sprite_hint07.gameObject.SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// Static check for outside callers: true if any seven-day entry has flag 1. A null list gives
    /// false.
    /// </summary>
    public static bool IsHintActive()
    {
        // A null list is treated as having no hint; an empty list also ends with false.
        if (GameRuntimeData.userinfo.seven_day == null)
        {
            return false;
        }
        foreach (SevenDay seven_day in GameRuntimeData.userinfo.seven_day)
        {
            if (seven_day.flag == 1)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Shows the shared tip for a reward. A null reward does nothing, and the tip object is created
    /// once and reused.
    /// </summary>
    public void ShowTip(RewardInfo rewardInfo)
    {
        if (rewardInfo == null)
        {
            return;
        }

        // Created on first use; OnLeave destroys it.
        if (mTip == null)
        {
            mTip = CommonTip.Create();
        }
        mTip.gameObject.SetActive(true);
        mTip.UpdateUI(rewardInfo);
    }

    /// <summary>
    /// Hides the tip if it has been created; it is kept for the next press.
    /// </summary>
    public void HideTip()
    {
        if (mTip != null)
        {
            mTip.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Press handler shared by all reward icons: pressing shows the tip for the icon's detail, and
    /// releasing hides it. Seven-day icons are matched by name, growth icons by object reference.
    /// An unmatched object reuses the previous mdetail.
    /// </summary>
    private void Ontips(GameObject go, bool ispressed)
    {
        // The names Reward_0 to Reward_2 index detaillist, which the last single-item layout
        // rebuilt.
        if (go.name.Equals("Reward_0"))
        {
            mdetail = detaillist[0];
        }
        else if (go.name.Equals("Reward_1"))
        {
            mdetail = detaillist[1];

        }
        else if (go.name.Equals("Reward_2"))
        {
            mdetail = detaillist[2];

        }
        else if (go.name.Equals("Reward_sign"))
        {
            mdetail = detailsign;

        }
        else if (go.name.Equals("Reward_chuangguan"))
        {
            mdetail = detailchuangguan;

        }
        else if (go.name.Equals("Reward_recharge"))
        {
            mdetail = detailrecharge;

        }
        else if (go == ui.pgo_growthreward_0)
        {
            // Growth icons index Growdetaillist in the same order InitReward filled them.
            mdetail = Growdetaillist[0];

        }
        else if (go == ui.pgo_growthreward_1)
        {
            mdetail = Growdetaillist[1];

        }
        else if (go == ui.pgo_growthreward_2)
        {
            mdetail = Growdetaillist[2];

        }
        else if (go == ui.pgo_growthreward_3)
        {
            mdetail = Growdetaillist[3];

        }
        else if (go == ui.pgo_growthreward_4)
        {
            mdetail = Growdetaillist[4];

        }
        else if (go == ui.pgo_growthreward_5)
        {
            mdetail = Growdetaillist[5];

        }
        // A RewardInfo is built on every press and release, though only a press shows it.
        RewardInfo mInfo = new RewardInfo(mdetail);
        // ispressed is true on touch down and false on release, giving a hold-to-see tip.
        if (ispressed)
        {
            ShowTip(mInfo);
        }
        else
        {
            HideTip();
        }
    }

    /// <summary>
    /// Maps a numeric condition code to its server type string. Codes 1 to 18 and 20 to 31 have
    /// strings; 19 and any other value return an empty string.
    /// </summary>
    private string GetConditionType(int Type)
    {
        // The empty string is the result for codes with no branch.
        string str = string.Empty;
        if (Type == 1)
        {
            str = "high_fpoint";
        }
        else if (Type == 2)
        {
            str = "story_id";
        }
        else if (Type == 3)
        {
            str = "sign";
        }
        else if (Type == 4)
        {
            str = "recharge";
        }
        else if (Type == 5)
        {
            str = "pvp";
        }
        else if (Type == 6)
        {
            str = "pvp_online";
        }
        else if (Type == 7)
        {
            str = "guild_boss";
        }
        else if (Type == 8)
        {
            str = "mystery";
        }
        else if (Type == 9)
        {
            str = "level";
        }
        else if (Type == 10)
        {
            str = "gem_draw";
        }
        else if (Type == 11)
        {
            str = "pvp_rank";
        }
        else if (Type == 12)
        {
            str = "card_color4";
        }
        else if (Type == 13)
        {
            str = "card_color7";
        }
        else if (Type == 14)
        {
            str = "friend_int";
        }
        else if (Type == 15)
        {
            str = "draw";
        }
        else if (Type == 16)
        {
            str = "card_star3";
        }
        else if (Type == 17)
        {
            str = "card_num";
        }
        else if (Type == 18)
        {
            str = "card_star5";
        }
        else if (Type == 20)
        {
            str = "integral";
        }
        else if (Type == 21)
        {
            str = "card_color11";
        }
        else if (Type == 22)
        {
            str = "card_star4";
        }
        else if (Type == 23)
        {
            str = "equip_lv50_num";
        }
        else if (Type == 24)
        {
            str = "equip_710_2";
        }
        else if (Type == 25)
        {
            str = "equip_710_3";
        }
        else if (Type == 26)
        {
            str = "equip_11_2";
        }
        else if (Type == 27)
        {
            str = "skill456";
        }
        else if (Type == 28)
        {
            str = "skill23";
        }
        else if (Type == 29)
        {
            str = "equip_jewel4";
        }
        else if (Type == 30)
        {
            str = "equip_jewel5";
        }
        else if (Type == 31)
        {
            str = "equip_jewel6";
        }
        // GetLevelInCurrentGrowth calls this with 9 to find the level condition.
        return str;
    }

    /// <summary>
    /// Fills up to six growth rows from userinfo.growth, then the reward area, the level labels and
    /// the claim button. Each row pairs a required condition with the task of the same type that
    /// holds current progress. A null argument returns to the main stage instead.
    /// </summary>
    private void InitGrowthPanel(Growths grow)
    {
        // Only a null argument is checked; the panel is then always built from userinfo.growth.
        if (grow == null)
        {
            StateMainMenu.share.ToMainStage();
            return;
        }
        // The argument is replaced by the live userinfo value, so callers cannot pass a different
        // Growths.
        grow = GameRuntimeData.userinfo.growth;

        // All six rows start hidden, and each is shown only if a condition reaches its position.
        ui.label_growth_desc_01.gameObject.SetActive(false);
        ui.label_growth_desc_02.gameObject.SetActive(false);
        ui.label_growth_desc_03.gameObject.SetActive(false);
        ui.label_growth_desc_04.gameObject.SetActive(false);
        ui.label_growth_desc_05.gameObject.SetActive(false);
        ui.label_growth_desc_06.gameObject.SetActive(false);

        // The pivot for the growth hero model; SetGrowthHero looks it up again before building.
        GrowthHeropivot = GenericHelper.FindChildByName(ui.pgo_heropanel, "pgo_pivot3d", true);
        ui.pgo_heropanel.SetActive(true);
        // Row index for the loop; conditions after the sixth match no branch and are not shown.
        int position = 0;
        // Rows follow the order of grow.condition.
        foreach (Condition condition in grow.condition)
        {
            if (position == 0)
            {
                // Finds the progress task with the same type string, or null if the task list has
                // none.
                Condition mcondition = grow.task.Find(x => x.type == condition.type);
                ui.label_growth_desc_01.text = GetStr(GetGrowthType(condition.type), condition, mcondition);
                // Copied into a local so that each click handler keeps this row's type rather than
                // a later one.
                string type = condition.type;
                // The link opens the screen for this row's growth type.
                GenericHelper.NGUIOnClickSound(ui.label_growthgoto_item_01.gameObject, delegate (GameObject go)
                {
                    ChangeStateTo(GetGrowthType(type), mcondition);
                });
                ui.label_growth_desc_01.gameObject.SetActive(true);
                ui.label_growthgoto_item_01.text = GetGotoStr(GetGrowthType(type), condition, mcondition);
                // The go link shows only while unfinished, and the finished sprite only once done;
                // both use IsTargetFinish.
                ui.label_growthgoto_item_01.gameObject.SetActive(!IsTargetFinish(GetGrowthType(type), condition, mcondition));
                ui.sprite_growthgoto_item_01.gameObject.SetActive(IsTargetFinish(GetGrowthType(type), condition, mcondition));

            }
            if (position == 1)
            {
                Condition mcondition = grow.task.Find(x => x.type == condition.type);
                ui.label_growth_desc_02.text = GetStr(GetGrowthType(condition.type), condition, mcondition);
                string type = condition.type;
                GenericHelper.NGUIOnClickSound(ui.label_growthgoto_item_02.gameObject, delegate (GameObject go)
                {
                    ChangeStateTo(GetGrowthType(type), mcondition);
                });
                ui.label_growth_desc_02.gameObject.SetActive(true);
                ui.label_growthgoto_item_02.text = GetGotoStr(GetGrowthType(type), condition, mcondition);
                ui.label_growthgoto_item_02.gameObject.SetActive(!IsTargetFinish(GetGrowthType(type), condition, mcondition));
                ui.sprite_growthgoto_item_02.gameObject.SetActive(IsTargetFinish(GetGrowthType(type), condition, mcondition));
            }

            if (position == 2)
            {
                Condition mcondition = grow.task.Find(x => x.type == condition.type);
                ui.label_growth_desc_03.text = GetStr(GetGrowthType(condition.type), condition, mcondition);
                string type = condition.type;
                GenericHelper.NGUIOnClickSound(ui.label_growthgoto_item_03.gameObject, delegate (GameObject go)
                {
                    // Each row passes its task to the handler, since PassStory reads
                    // mcondition.value.
                    ChangeStateTo(GetGrowthType(type), mcondition);
                });
                ui.label_growth_desc_03.gameObject.SetActive(true);
                ui.label_growthgoto_item_03.text = GetGotoStr(GetGrowthType(type), condition, mcondition);
                ui.label_growthgoto_item_03.gameObject.SetActive(!IsTargetFinish(GetGrowthType(type), condition, mcondition));
                ui.sprite_growthgoto_item_03.gameObject.SetActive(IsTargetFinish(GetGrowthType(type), condition, mcondition));
            }

            if (position == 3)
            {
                Condition mcondition = grow.task.Find(x => x.type == condition.type);
                ui.label_growth_desc_04.text = GetStr(GetGrowthType(condition.type), condition, mcondition);
                string type = condition.type;
                GenericHelper.NGUIOnClickSound(ui.label_growthgoto_item_04.gameObject, delegate (GameObject go)
                {
                    ChangeStateTo(GetGrowthType(type), mcondition);
                });
                ui.label_growth_desc_04.gameObject.SetActive(true);
                ui.label_growthgoto_item_04.text = GetGotoStr(GetGrowthType(type), condition, mcondition);
                ui.label_growthgoto_item_04.gameObject.SetActive(!IsTargetFinish(GetGrowthType(type), condition, mcondition));
                ui.sprite_growthgoto_item_04.gameObject.SetActive(IsTargetFinish(GetGrowthType(type), condition, mcondition));

            }

            if (position == 4)
            {
                Condition mcondition = grow.task.Find(x => x.type == condition.type);
                ui.label_growth_desc_05.text = GetStr(GetGrowthType(condition.type), condition, mcondition);
                string type = condition.type;
                GenericHelper.NGUIOnClickSound(ui.label_growthgoto_item_05.gameObject, delegate (GameObject go)
                {
                    ChangeStateTo(GetGrowthType(type), mcondition);
                });
                ui.label_growth_desc_05.gameObject.SetActive(true);
                ui.label_growthgoto_item_05.text = GetGotoStr(GetGrowthType(type), condition, mcondition);
                ui.label_growthgoto_item_05.gameObject.SetActive(!IsTargetFinish(GetGrowthType(type), condition, mcondition));
                ui.sprite_growthgoto_item_05.gameObject.SetActive(IsTargetFinish(GetGrowthType(type), condition, mcondition));


            }
            if (position == 5)
            {
                Condition mcondition = grow.task.Find(x => x.type == condition.type);
                ui.label_growth_desc_06.text = GetStr(GetGrowthType(condition.type), condition, mcondition);
                string type = condition.type;
                GenericHelper.NGUIOnClickSound(ui.label_growthgoto_item_06.gameObject, delegate (GameObject go)
                {
                    ChangeStateTo(GetGrowthType(type), mcondition);
                });
                ui.label_growth_desc_06.gameObject.SetActive(true);
                ui.label_growthgoto_item_06.text = GetGotoStr(GetGrowthType(type), condition, mcondition);
                ui.label_growthgoto_item_06.gameObject.SetActive(!IsTargetFinish(GetGrowthType(type), condition, mcondition));
                ui.sprite_growthgoto_item_06.gameObject.SetActive(IsTargetFinish(GetGrowthType(type), condition, mcondition));


            }
            // Advances to the next row slot for the next condition.
            position++;
        }

        // Cycles through the reward sets; the button is shown only when there is more than one
        // set.
        GenericHelper.NGUIOnClickSound(ui.btn_changegrowthreward.gameObject, OnBtnChangeReward);

        // InitReward shows the set at Growthpositon and may start the hero model load.
        InitReward(grow);
        // The current level target is the value of the level condition in this growth stage.
        ui.label_currentleveltarget.text = string.Format(MLString.TextCurrentLevelGrowthTarget, GetLevelInCurrentGrowth());
        // nextlevel 0 leaves the next-target label empty; any other value is formatted into it.
        ui.label_nextgrowthreward.text = (GameRuntimeData.userinfo.growth.nextlevel != 0)? string.Format(MLString.TextNextLevelGrowthTarget,
GameRuntimeData.userinfo.growth.nextlevel):string.Empty;

        ui.label_getgrowthreward.text = MLString.day7_getbtnname;

        // Only flag 1 gets the ann1 sprite; flags 0 and 2 use ann2, and OnBtnGrowthReward shows a
        // tip for them.
        ui.btn_getgrowthreward.GetComponent<UISprite>().spriteName = (GameRuntimeData.userinfo.growth.flag != 1) ? "new_all_zr_ann2" : "new_all_zr_ann1";
        // The change button needs at least two reward sets.
        ui.btn_changegrowthreward.gameObject.SetActive(GameRuntimeData.userinfo.growth.reward != null && GameRuntimeData.userinfo.growth.reward.Count>1);
        // With no reward list or a single set the claim button moves under the centre anchor; with
        // several sets it moves under the right anchor.
        ui.btn_getgrowthreward.transform.parent = GameRuntimeData.userinfo.growth.reward == null || GameRuntimeData.userinfo.growth.reward.Count <= 1 ? ui.pgo_anchor_center.transform : ui.pgo_anchor_right.transform;
    }

    /// <summary>
    /// Returns the required level of the growth stage, read from the condition whose type is level.
    /// </summary>
    private int GetLevelInCurrentGrowth()
    {
        // The initial 30 is always overwritten by the found condition's value.
        int level = 30;
        // GetConditionType(9) gives the level type string used to find the condition.
        Condition growinfo = GameRuntimeData.userinfo.growth.condition.Find(x => x.type == GetConditionType(9));
        level = growinfo.value;
        return level;
    }

    /// <summary>
    /// Hides rather than destroys, so the model can be shown again by ShowGrowthModel.
    /// </summary>
    private void HideGrowthModel()
    {
        if (growthmodel != null)
        {
            growthmodel.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Does nothing when no growth model is loaded.
    /// </summary>
    private void ShowGrowthModel()
    {
        if (growthmodel != null)
        {
            growthmodel.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Opens the screen that helps with a growth row. Most types jump to a main-menu screen.
    /// PassStory chooses normal or hard stages, arena types check unlocks, GuildBoss requires a
    /// union, and None and RechargeGem do nothing.
    /// </summary>
    private void ChangeStateTo(GrowthActivityType growthtype,Card2pb.Condition mcondition = null)
    {
        switch (growthtype)
        {
            case GrowthActivityType.None:
                break;
            case GrowthActivityType.HighFightPoint:
                GotoGrowHelper();
                HideGrowthModel();
                break;
            // PassStory uses the task's value as the stage id, so it needs the task found for this
            // row.
            case GrowthActivityType.PassStory:

                // Here the stage id comes from the task, while GetStr and IsTargetFinish read it
                // from the condition.
                int currentstageid = mcondition.value;
                StageInfo info = GameRuntimeData.StoryInfo.GetStageInfo(currentstageid);
                // Hard stages go through the hard-mode checks; any other stage opens the newest
                // normal stage.
                if (info.StoryStage.is_challenge == (int)ChallengeType.HardModel)
                {
                    // When the specific hard stage is open, its own chapter and id are loaded with
                    // InHardDiff 1.
                    unlock = UnlockHelper.HardStoryCondition(currentstageid);
                    if (unlock)
                    {
                        StateStageSelect.InHardDiff = 1;
                        GameRuntimeData.SetPVEInfo(info.ChapterInfo.StoryChapter.id, currentstageid, DifficultyType.Normal, -1, -1);
                        LoadingUI_Cloud.Create(StateManager.share.ToLevelSelectSceneWithCamera);
                    }
                    else
                    {
                        // If that stage is not open but hard mode is, the hard list opens with
                        // chapter argument 101 and stage 0; otherwise a locked-feature tip
                        // appears.
                        unlock = UnlockHelper.HardStageUnlock();
                        if (unlock)
                        {
                            StateStageSelect.InHardDiff = 1;
                            GameRuntimeData.SetPVEInfo(101, 0, DifficultyType.Normal, -1, -1);
                            LoadingUI_Cloud.Create(StateManager.share.ToLevelSelectSceneWithCamera);
                        }
                        else
                        {
                            MessageBoxMgr.instance.PopTip(string.Empty, MLString.Text_GongNengWeiJieSuo);
                        }

                    }
                }
                else
                {
                    // Non-hard stages ignore the target id and go to the newest normal stage.
                    StateStageSelect.InHardDiff = 0;
                    GameRuntimeData.SetPVEInfo(UserRuntimeData.Share.NewestChapter, UserRuntimeData.Share.NewestStage, DifficultyType.Normal);
                    LoadingUI_Cloud.Create(StateManager.share.ToLevelSelectSceneWithCamera);
                }

                break;
            // Opens the sign-in award widget over this state's root.
            case GrowthActivityType.SignTimes:
                WidgetStateAward.Create(StateMainMenu.share, uiroot, true, null, n => { });
                break;
            // Recharge rows have no destination.
            case GrowthActivityType.RechargeGem:
                break;
            case GrowthActivityType.PVPWinTimes:

                UnlockHelper.AdventureUnlock(AdventureType.AdvRanking, out unlock, out dummy);
                if (unlock)
                {
                    StateManager.share.ToArena(StateArena.ArenaMenuType.ArenaMenuRanking);
                }
                else
                {
                    MessageBoxMgr.instance.PopTip(string.Empty, dummy);
                }
                break;
            case GrowthActivityType.PVPArenaTimes:

                UnlockHelper.AdventureUnlock(AdventureType.AdvMatching, out unlock, out dummy);
                if (unlock)
                {
                    WidgetStatePvpMode.Create(StateMainMenu.share, StateManager.share.ngui_2d_root, true);
                }
                else
                {
                    MessageBoxMgr.instance.PopTip(string.Empty, dummy);
                }
                break;
            // A union is required; the tip uses TopbarPanel here, while the seven-day link uses
            // MessageBoxMgr.
            case GrowthActivityType.GuildBoss:

               // A sociaty_id of 0 or less means no union, so the method returns with a tip.
               if(GameRuntimeData.GameUserInfo.userInfo.sociaty_id <= 0)
                {
                    TopbarPanel.PopupTip(string.Empty, MLString.noaddtounion);
                    return;
                }
                else
                {
                    StateMainMenu.share.ToUnionLobby();
                    if (StateUnionLobby.share != null)
                    {
                        StateUnionLobby.share.ToUnionBoss();
                    }
                }

                break;
            // Same path as the hero link in GotoLinkPosition: FindCurrentStage sets currentchapter
            // before it is read.
            case GrowthActivityType.MyseryPassTimes:

                int currentstageid1 = FindCurrentStage();
                StateStageSelect.InHardDiff = 0;
                GameRuntimeData.SetPVEInfo(currentchapter, currentstageid1, DifficultyType.Elite);
                LoadingUI_Cloud.Create(StateManager.share.ToLevelSelectSceneWithCamera);
                break;
            case GrowthActivityType.Level:

                StateStageSelect.InHardDiff = 0;
                GameRuntimeData.SetPVEInfo(UserRuntimeData.Share.NewestChapter, UserRuntimeData.Share.NewestStage, DifficultyType.Normal);
                LoadingUI_Cloud.Create(StateManager.share.ToLevelSelectSceneWithCamera);
                break;
            // Gem draws and draw counts both go to the draw-card screen.
            case GrowthActivityType.gem_draw:
                StateMainMenu.share.ToDrawCard();
                break;
            case GrowthActivityType.pvp_rank:
                UnlockHelper.AdventureUnlock(AdventureType.AdvRanking, out unlock, out dummy);
                                if (unlock)
                                {
                                    StateManager.share.ToArena(StateArena.ArenaMenuType.ArenaMenuRanking);
                                }
                                else
                                {
                                    MessageBoxMgr.instance.PopTip(string.Empty, dummy);
                                }
                break;
            case GrowthActivityType.card_color4:
                StateMainMenu.share.ToHero();
                break;
            case GrowthActivityType.card_color7:
                StateMainMenu.share.ToHero();
                break;
            case GrowthActivityType.friend_int:

                StateMainMenu.share.ToFriend();

                break;
            case GrowthActivityType.draw:
                StateMainMenu.share.ToDrawCard();
                break;
            case GrowthActivityType.card_star3:
                StateMainMenu.share.ToHero();
                break;
            case GrowthActivityType.card_num:
                StateMainMenu.share.ToDrawCard();
                break;
            case GrowthActivityType.card_star5:
                StateMainMenu.share.ToHero();
                break;
            // Only score_type 1 and 2 have destinations; any other value does nothing.
            case GrowthActivityType.integral:
                // score_type selects which of the two score screens opens.
                if (GameRuntimeData.userinfo.score_type == 1)
                {
                    StateMainMenu.share.ToScoreRing();
                }
                else if (GameRuntimeData.userinfo.score_type == 2)
                {
                    StateMainMenu.share.ToMoshenLeaving();
                }
                break;
            case GrowthActivityType.card_color11:
                StateMainMenu.share.ToHero();
                break;
            case GrowthActivityType.card_star4:
                StateMainMenu.share.ToHero();
                break;
            case GrowthActivityType.equip_lv50_num:
                StateMainMenu.share.ToEquipNew();
                break;
            case GrowthActivityType.equip_710_2:
                StateMainMenu.share.ToEquipNew();
                break;
            case GrowthActivityType.equip_710_3:
                StateMainMenu.share.ToEquipNew();
                break;
            case GrowthActivityType.equip_11_2:
                StateMainMenu.share.ToEquipNew();
                break;
            case GrowthActivityType.skill456:
                StateMainMenu.share.ToHero();
                break;
            case GrowthActivityType.skill23:
                StateMainMenu.share.ToHero();
                break;
            case GrowthActivityType.equip_jewel4:
                StateMainMenu.share.ToEquipNew();
                break;
            case GrowthActivityType.equip_jewel5:
                StateMainMenu.share.ToEquipNew();
                break;
            case GrowthActivityType.equip_jewel6:
                StateMainMenu.share.ToEquipNew();
                break;
        }
    }

    /// <summary>
    /// Builds the text of a growth row from the required condition and the progress task. Most
    /// types format current/required and colour it green once met; the counts from GuildBoss on
    /// wrap the numbers in NGUI colour tags, where [00ff00] is met, [ff00ff] is unmet and [-] ends
    /// the colour.
    /// </summary>
    private string GetStr(GrowthActivityType growthtype, Card2pb.Condition condition, Card2pb.Condition task)
    {
        // Types with no case, and SignTimes and RechargeGem, return an empty string.
        string str = string.Empty;
        switch (growthtype)
        {
            case GrowthActivityType.None:
                break;
            case GrowthActivityType.HighFightPoint:
                // Met at current equal to or above required. For example, task 4800 against
                // condition 5000 uses the plain string with 4800/5000.
                if (task.value >= condition.value)
                {
                    str = string.Format(MLString.seventargetzhanligreen, task.value + "/" + condition.value);

                }
                else
                {
                    str = string.Format(MLString.seventargetzhanli, task.value + "/" + condition.value);
                }
                break;
            // PassStory ignores the task and shows the stage prefix, plus a hard or very hard
            // suffix when the stage has one.
            case GrowthActivityType.PassStory:
                int currentstageid = condition.value;
                StageInfo mInfo = GameRuntimeData.StoryInfo.GetStageInfo(currentstageid);
                // Only prefix_name is formatted here; the stage's name is not added.
                str = string.Format(MLString.seventargetchuangguan, mInfo.StoryStage.prefix_name());

                // is_challenge compared with ChallengeType values selects the suffix; a normal
                // stage has none.
                if (mInfo.StoryStage.is_challenge == (int)ChallengeType.HardModel)
                {
                    str = string.Format("{0}{1}", str, MLString.HardModel);
                }
                else if (mInfo.StoryStage.is_challenge == (int)ChallengeType.VeryHardModel)
                {
                    str = string.Format("{0}{1}", str, MLString.VeryHardModel1);
                }
                break;
            case GrowthActivityType.SignTimes:
                break;
            case GrowthActivityType.RechargeGem:
                break;
            case GrowthActivityType.PVPWinTimes:
                if (task.value >= condition.value)
                {
                    str = string.Format(MLString.seventargetpvpwingreen, task.value + "/" + condition.value);
                }
                else
                {
                    str = string.Format(MLString.seventargetpvpwin, task.value + "/" + condition.value);
                }
                break;
            case GrowthActivityType.PVPArenaTimes:
                if (task.value >= condition.value)
                {
                    str = string.Format(MLString.seventargetarenamatchgreen, task.value + "/" + condition.value);

                }
                else
                {
                    str = string.Format(MLString.seventargetarenamatch, task.value + "/" + condition.value);
                }
                break;
            // From GuildBoss on, colour tags are added in code around the current/required text
            // instead of using a separate green string.
            case GrowthActivityType.GuildBoss:
                if (task.value >= condition.value)
                {
                    // For example, task 3 and condition 3 give [00ff00]3/3[-], shown in green.
                    str = string.Format(MLString.SevenFightingGuildBossTimes, "[00ff00]" + task.value + "/" + condition.value + "[-]");

                }
                else
                {
                    str = string.Format(MLString.SevenFightingGuildBossTimes, "[ff00ff]" + task.value + "/" + condition.value + "[-]");

                }
                break;
            case GrowthActivityType.MyseryPassTimes:
                if (task.value >= condition.value)
                {
                    str = string.Format(MLString.seventargetheroguangreen, task.value + "/" + condition.value);
                }
                else
                {
                    str = string.Format(MLString.seventargetheroguan, task.value + "/" + condition.value);
                }
                break;
            case GrowthActivityType.Level:
                if (task.value >= condition.value)
                {
                    str = string.Format(MLString.seventargetlevelgreen, task.value + "/" + condition.value);

                }
                else
                {
                    str = string.Format(MLString.seventargetlevel, task.value + "/" + condition.value);
                }
                break;
            case GrowthActivityType.gem_draw:
                if (task.value >= condition.value)
                {
                    str = string.Format(MLString.SevenGemDrawTimes, "[00ff00]" + task.value + "/" + condition.value + "[-]");

                }
                else
                {
                    str = string.Format(MLString.SevenGemDrawTimes, "[ff00ff]" + task.value + "/" + condition.value + "[-]");
                }
                break;
            // Rank targets count as met when the rank is at or below the required one and not 0.
            // For example, required 100 with rank 57 is met, while rank 0 or 150 is not.
            case GrowthActivityType.pvp_rank:
                // Only the required rank is shown, coloured by whether it is met; the current rank
                // is not printed.
                if (task.value <= condition.value && task.value != 0)
                {
                    str = string.Format(MLString.SevenPvpRank, "[00ff00]" + condition.value + "[-]");

                }
                else
                {
                    str = string.Format(MLString.SevenPvpRank, "[ff00ff]" + condition.value + "[-]");

                }
                break;
            case GrowthActivityType.card_color4:
                if (task.value >= condition.value)
                {
                    str = string.Format(MLString.SevenColorBlueHero, "[00ff00]" + task.value + "/" + condition.value + "[-]");
                }
                else
                {
                    str = string.Format(MLString.SevenColorBlueHero, "[ff00ff]" + task.value + "/" + condition.value + "[-]");

                }
                break;
            case GrowthActivityType.card_color7:
                if (task.value >= condition.value)
                {
                    str = string.Format(MLString.SevenColorPurpleHero, "[00ff00]" + task.value + "/" + condition.value + "[-]");
                }
                else
                {
                    str = string.Format(MLString.SevenColorPurpleHero, "[ff00ff]" + task.value + "/" + condition.value + "[-]");

                }
                break;
            case GrowthActivityType.friend_int:
                if (task.value >= condition.value)
                {
                    str = string.Format(MLString.SevenFriendIntermercy, "[00ff00]" + task.value + "/" + condition.value + "[-]");
                }
                else
                {
                    str = string.Format(MLString.SevenFriendIntermercy, "[ff00ff]" + task.value + "/" + condition.value + "[-]");

                }
                break;
            case GrowthActivityType.draw:
                if (task.value >= condition.value)
                {
                    str = string.Format(MLString.SevenDrawTimes, "[00ff00]" + task.value + "/" + condition.value + "[-]");
                }
                else
                {
                    str = string.Format(MLString.SevenDrawTimes, "[ff00ff]" + task.value + "/" + condition.value + "[-]");

                }
                break;
            case GrowthActivityType.card_star3:
                if (task.value >= condition.value)
                {
                    str = string.Format(MLString.SevenThreeStarHero, "[00ff00]" + task.value + "/" + condition.value + "[-]");
                }
                else
                {
                    str = string.Format(MLString.SevenThreeStarHero, "[ff00ff]" + task.value + "/" + condition.value + "[-]");

                }
                break;
            case GrowthActivityType.card_num:
                if (task.value >= condition.value)
                {
                    str = string.Format(MLString.SevenHeroNum, "[00ff00]" + task.value + "/" + condition.value + "[-]");
                }
                else
                {
                    str = string.Format(MLString.SevenHeroNum, "[ff00ff]" + task.value + "/" + condition.value + "[-]");

                }
                break;
            case GrowthActivityType.card_star5:
                if (task.value >= condition.value)
                {
                    str = string.Format(MLString.SevenFiveStarHero, "[00ff00]" + task.value + "/" + condition.value + "[-]");
                }
                else
                {
                    str = string.Format(MLString.SevenFiveStarHero, "[ff00ff]" + task.value + "/" + condition.value + "[-]");

                }

                break;
            case GrowthActivityType.integral:
                if (task.value >= condition.value)
                {
                    str = string.Format(MLString.SevenScoreRing, "[00ff00]" + task.value + "/" + condition.value + "[-]");
                }
                else
                {
                    str = string.Format(MLString.SevenScoreRing, "[ff00ff]" + task.value + "/" + condition.value + "[-]");

                }
                break;
            case GrowthActivityType.card_color11:
                if (task.value >= condition.value)
                {
                    str = string.Format(MLString.SevenOrangeHero, "[00ff00]" + task.value + "/" + condition.value + "[-]");
                }
                else
                {
                    str = string.Format(MLString.SevenOrangeHero, "[ff00ff]" + task.value + "/" + condition.value + "[-]");

                }
                break;
            case GrowthActivityType.card_star4:
                if (task.value >= condition.value)
                {
                    str = string.Format(MLString.card_star4, "[00ff00]" + task.value + "/" + condition.value + "[-]");
                }
                else
                {
                    str = string.Format(MLString.card_star4, "[ff00ff]" + task.value + "/" + condition.value + "[-]");

                }
                break;
            case GrowthActivityType.equip_lv50_num:
                if (task.value >= condition.value)
                {
                    str = string.Format(MLString.equip_lv50_num, "[00ff00]" + task.value + "/" + condition.value + "[-]");
                }
                else
                {
                    str = string.Format(MLString.equip_lv50_num, "[ff00ff]" + task.value + "/" + condition.value + "[-]");

                }
                break;
            case GrowthActivityType.equip_710_2:
                if (task.value >= condition.value)
                {
                    str = string.Format(MLString.equip_710_2, "[00ff00]" + task.value + "/" + condition.value + "[-]");
                }
                else
                {
                    str = string.Format(MLString.equip_710_2, "[ff00ff]" + task.value + "/" + condition.value + "[-]");

                }
                break;
            case GrowthActivityType.equip_710_3:
                if (task.value >= condition.value)
                {
                    str = string.Format(MLString.equip_710_3, "[00ff00]" + task.value + "/" + condition.value + "[-]");
                }
                else
                {
                    str = string.Format(MLString.equip_710_3, "[ff00ff]" + task.value + "/" + condition.value + "[-]");

                }
                break;
            case GrowthActivityType.equip_11_2:
                if (task.value >= condition.value)
                {
                    str = string.Format(MLString.equip_11_2, "[00ff00]" + task.value + "/" + condition.value + "[-]");
                }
                else
                {
                    str = string.Format(MLString.equip_11_2, "[ff00ff]" + task.value + "/" + condition.value + "[-]");

                }
                break;
            case GrowthActivityType.skill456:
                if (task.value >= condition.value)
                {
                    str = string.Format(MLString.skill456, "[00ff00]" + task.value + "/" + condition.value + "[-]");
                }
                else
                {
                    str = string.Format(MLString.skill456, "[ff00ff]" + task.value + "/" + condition.value + "[-]");

                }

                break;
            case GrowthActivityType.skill23:
                if (task.value >= condition.value)
                {
                    str = string.Format(MLString.skill23, "[00ff00]" + task.value + "/" + condition.value + "[-]");
                }
                else
                {
                    str = string.Format(MLString.skill23, "[ff00ff]" + task.value + "/" + condition.value + "[-]");

                }
                break;
            case GrowthActivityType.equip_jewel4:
                if (task.value >= condition.value)
                {
                    str = string.Format(MLString.equip_jewel4, "[00ff00]" + task.value + "/" + condition.value + "[-]");
                }
                else
                {
                    str = string.Format(MLString.equip_jewel4, "[ff00ff]" + task.value + "/" + condition.value + "[-]");

                }
                break;
            case GrowthActivityType.equip_jewel5:
                if (task.value >= condition.value)
                {
                    str = string.Format(MLString.equip_jewel5, "[00ff00]" + task.value + "/" + condition.value + "[-]");
                }
                else
                {
                    str = string.Format(MLString.equip_jewel5, "[ff00ff]" + task.value + "/" + condition.value + "[-]");

                }
                break;
            case GrowthActivityType.equip_jewel6:
                if (task.value >= condition.value)
                {
                    str = string.Format(MLString.equip_jewel6, "[00ff00]" + task.value + "/" + condition.value + "[-]");
                }
                else
                {
                    str = string.Format(MLString.equip_jewel6, "[ff00ff]" + task.value + "/" + condition.value + "[-]");

                }
                break;
        }
        return str;
    }

    /// <summary>
    /// Finish test for growth rows: pvp_rank is met at a rank no larger than required and not 0,
    /// while every other type needs current at least required. IsTargetFinish differs for pvp_rank,
    /// where a negative value never counts as met.
    /// </summary>
    private bool IsFinishGrowTask(GrowthActivityType growthtype, Card2pb.Condition condition, Card2pb.Condition task)
    {
        bool isfinish = false;
        // Rank is the only type where a smaller value is better.
        if (growthtype == GrowthActivityType.pvp_rank)
        {
            isfinish = task.value <= condition.value && task.value != 0;
        }
        else
        {
            isfinish = task.value >= condition.value;
        }
        return isfinish;
    }

    /// <summary>
    /// Claims the shown growth reward set. Flag 0 shows a tip that every task must be finished
    /// first, and flag 2 shows an already-claimed tip; only other flags send the request with the
    /// selected position.
    /// </summary>
    private void OnBtnGrowthReward(GameObject go)
    {
        // Flag 0: tasks not finished, so a tip opens and isPopUp is set until popUpClose.
        if (GameRuntimeData.userinfo.growth.flag == 0)
        {
            isPopUp = true;
            TopbarPanel.PopupTip(string.Empty, MLString.TextFinishAllTaskCanReward, popUpClose, null);
            return;
        }

        // Flag 2: already claimed, so a tip opens and no request is sent.
        if (GameRuntimeData.userinfo.growth.flag == 2)
        {
            isPopUp = true;
            TopbarPanel.PopupTip(string.Empty, MLString.RewardGrowthFlag2, popUpClose, null);
            return;
        }
        // position tells the server which of the reward sets was chosen.
        GetGrowthRewardsRequest request = new GetGrowthRewardsRequest();
        request.position = Growthpositon;
        WWWRequest runtimefightrequest = WWWRequestHelper.SendRequest2<GetGrowthRewardsRequest, GetGrowthRewardsResponse>(WWWURL.getgrowthreward, request,
            r =>
            {
                // Only status true shows rewards; a failed claim changes nothing on screen.
                if (r.status == true)
                {
                    isPopUp = true;
                    // This popup uses the response's rewards and the top panel, and is kept in
                    // mRewardShow so the back key can close it.
                    mRewardShow = RewardShow.Create(StateManager.share.ngui_top_panel);
                    mRewardShow.Init(r.reward, popUpClose);
                    // The panel is rebuilt from userinfo.growth, so it shows whatever that object
                    // now holds, including the claim button sprite from its flag.
                    InitGrowthPanel(GameRuntimeData.userinfo.growth);
                }
            }, true, true, 100f);
    }

    /// <summary>
    /// Moves to the next reward set and wraps to the first. For example, with three sets count is
    /// 2, so the position goes 0, 1, 2 and back to 0.
    /// </summary>
    private void OnBtnChangeReward(GameObject go)
    {
        // count is the last valid index of the reward list.
        int count = GameRuntimeData.userinfo.growth.reward.Count - 1;
        if (Growthpositon < count)
        {
            Growthpositon++;
        }
        else
        {
            Growthpositon = 0;
        }
        InitReward(GameRuntimeData.userinfo.growth);
    }

    /// <summary>
    /// Shows the selected reward set and loads its hero model. Reward type 7 is used first, then
    /// type 10. If neither is present no hero model is loaded.
    /// </summary>
    private void InitReward(Growths growth)
    {
        // Clear empties the previous list object before the field is pointed at a freshly
        // converted one.
        Growdetaillist.Clear();
        // The parameter is replaced by the live growth data, as in InitGrowthPanel.
        growth = GameRuntimeData.userinfo.growth;
        // Growthpositon must be a valid index into growth.reward.
        Growdetaillist = RewardUtils.Convert(growth.reward[Growthpositon]);

        // A Card reward is preferred for the model; a CardPart is used only when no Card exists.
        // The model is based on the first match in list order.
        RandRewardDetail randrewardherodetail = Growdetaillist.Find(x => x.type == (int)RewardType.Card);

        if (randrewardherodetail == null)
        {
            randrewardherodetail = Growdetaillist.Find(x => x.type == (int)RewardType.CardPart);
        }

        // No card reward leaves GrowthCard null, so no model loads for this set.
        var herodetail = randrewardherodetail == null ? null : GameInfoDatabase.FindCard(randrewardherodetail.object_id);
        GrowthCard = herodetail;

        // The previous set's model is destroyed before a new one may be built, so switching sets
        // never leaves two models.
        if (growthmodel != null)
        {
            GameObject.Destroy(growthmodel);
            growthmodel = null;
        }
        // Icon slot index for the loop; details past the sixth have no icon.
        int position = 0;

        // All six icons start hidden and only the used slots are shown.
        ui.pgo_growthreward_0.gameObject.SetActive(false);
        ui.pgo_growthreward_1.gameObject.SetActive(false);
        ui.pgo_growthreward_2.gameObject.SetActive(false);
        ui.pgo_growthreward_3.gameObject.SetActive(false);
        ui.pgo_growthreward_4.gameObject.SetActive(false);
        ui.pgo_growthreward_5.gameObject.SetActive(false);
        // An empty reward set leaves all six icons hidden.
        if (Growdetaillist != null && Growdetaillist.Count > 0)
        {
            foreach (RandRewardDetail detail in Growdetaillist)
            {
                if (position == 0)
                {
                    Icons icon = Icons.Get(ui.pgo_growthreward_0);
                    icon.Init(detail);
                    icon.EnableCollider();
                    ui.pgo_growthreward_0.gameObject.SetActive(true);
                    // Icons 0 to 4 get the object count as their tip text; icon 5 does not set it.
                    icon.TipText = detail.object_num.ToString();
                    // Card rewards open the hero panel on click; other rewards show the tip while
                    // pressed.
                    if (detail.type == (int)RewardType.Card)
                    {
                        GenericHelper.NGUIOnClickSound(ui.pgo_growthreward_0, OnShowRewardCardInfo);
                    }
                    else
                    {
                        UIEventListener.Get(ui.pgo_growthreward_0).onPress = Ontips;
                    }
                }
                if (position == 1)
                {
                    Icons icon = Icons.Get(ui.pgo_growthreward_1);
                    icon.Init(detail);
                    icon.EnableCollider();
                    ui.pgo_growthreward_1.gameObject.SetActive(true);
                    icon.TipText = detail.object_num.ToString();
                    if (detail.type == (int)RewardType.Card)
                    {
                        GenericHelper.NGUIOnClickSound(ui.pgo_growthreward_1, OnShowRewardCardInfo);
                    }
                    else
                    {
                        UIEventListener.Get(ui.pgo_growthreward_1).onPress = Ontips;
                    }
                }

                if (position == 2)
                {
                    Icons icon = Icons.Get(ui.pgo_growthreward_2);
                    icon.Init(detail);
                    icon.EnableCollider();
                    ui.pgo_growthreward_2.gameObject.SetActive(true);
                    icon.TipText = detail.object_num.ToString();
                    if (detail.type == (int)RewardType.Card)
                    {
                        GenericHelper.NGUIOnClickSound(ui.pgo_growthreward_2, OnShowRewardCardInfo);
                    }
                    else
                    {
                        UIEventListener.Get(ui.pgo_growthreward_2).onPress = Ontips;
                    }
                }

                if (position == 3)
                {
                    Icons icon = Icons.Get(ui.pgo_growthreward_3);
                    icon.Init(detail);
                    icon.EnableCollider();
                    ui.pgo_growthreward_3.gameObject.SetActive(true);
                    icon.TipText = detail.object_num.ToString();
                    if (detail.type == (int)RewardType.Card)
                    {
                        GenericHelper.NGUIOnClickSound(ui.pgo_growthreward_3, OnShowRewardCardInfo);
                    }
                    else
                    {
                        UIEventListener.Get(ui.pgo_growthreward_3).onPress = Ontips;
                    }
                }

                if (position == 4)
                {
                    Icons icon = Icons.Get(ui.pgo_growthreward_4);
                    icon.Init(detail);
                    icon.EnableCollider();
                    ui.pgo_growthreward_4.gameObject.SetActive(true);
                    icon.TipText = detail.object_num.ToString();
                    if (detail.type == (int)RewardType.Card)
                    {
                        GenericHelper.NGUIOnClickSound(ui.pgo_growthreward_4, OnShowRewardCardInfo);
                    }
                    else
                    {
                        UIEventListener.Get(ui.pgo_growthreward_4).onPress = Ontips;
                    }
                }

                if (position == 5)
                {
                    Icons icon = Icons.Get(ui.pgo_growthreward_5);
                    icon.Init(detail);
                    icon.EnableCollider();
                    ui.pgo_growthreward_5.gameObject.SetActive(true);
                    // The last slot follows the same card-or-tip split as the others.
                    if (detail.type == (int)RewardType.Card)
                    {
                        GenericHelper.NGUIOnClickSound(ui.pgo_growthreward_5, OnShowRewardCardInfo);
                    }
                    else
                    {
                        UIEventListener.Get(ui.pgo_growthreward_5).onPress = Ontips;
                    }
                }
                position++;
            }
        }
        // The model loads in a coroutine because SetGrowthHero waits for the asset bundle.
        if (GrowthCard != null)
        {
            StartCoroutine(SetGrowthHero());
        }
        // The claim handler is bound again each time a reward set is shown.
        GenericHelper.NGUIOnClickSound(ui.btn_getgrowthreward.gameObject, OnBtnGrowthReward);
    }

    /// <summary>
    /// Maps a condition type string to a GrowthActivityType. It uses ==, so null or unknown strings
    /// return None, whereas GetSingleItemType falls back to fightpoint and calls Equals on the
    /// string.
    /// </summary>
    private GrowthActivityType GetGrowthType(string s)
    {
        // None is the result when nothing matches; IsTargetFinish treats None as finished.
        GrowthActivityType growthtype = GrowthActivityType.None;
        if (s == "high_fpoint")
        {
            return GrowthActivityType.HighFightPoint;
        }
        else if (s == "story_id")
        {
            return GrowthActivityType.PassStory;
        }
        else if (s == "sign")
        {
            return GrowthActivityType.SignTimes;
        }
        else if (s == "recharge")
        {
            return GrowthActivityType.RechargeGem;
        }
        else if (s == "pvp")
        {
            return GrowthActivityType.PVPWinTimes;
        }
        else if (s == "pvp_online")
        {
            return GrowthActivityType.PVPArenaTimes;
        }
        else if (s == "guild_boss")
        {
            return GrowthActivityType.GuildBoss;
        }
        else if (s == "mystery")
        {
            return GrowthActivityType.MyseryPassTimes;
        }
        else if (s == "level")
        {
            return GrowthActivityType.Level;
        }
        else if (s == "gem_draw")
        {
            return GrowthActivityType.gem_draw;
        }
        else if (s == "pvp_rank")
        {
            return GrowthActivityType.pvp_rank;
        }
        else if (s == "card_color4")
        {
            return GrowthActivityType.card_color4;
        }
        else if (s == "card_color7")
        {
            return GrowthActivityType.card_color7;
        }
        else if (s == "friend_int")
        {
            return GrowthActivityType.friend_int;
        }
        else if (s == "draw")
        {
            return GrowthActivityType.draw;
        }
        else if (s == "card_star3")
        {
            return GrowthActivityType.card_star3;
        }
        else if (s == "card_num")
        {
            return GrowthActivityType.card_num;
        }
        else if (s == "card_star5")
        {
            return GrowthActivityType.card_star5;
        }
        else if (s == "integral")
        {
            return GrowthActivityType.integral;
        }
        else if (s == "card_color11")
        {
            return GrowthActivityType.card_color11;
        }
        else if (s == "card_star4")
        {
            return GrowthActivityType.card_star4;
        }
        else if (s == "equip_lv50_num")
        {
            return GrowthActivityType.equip_lv50_num;
        }
        else if (s == "equip_710_2")
        {
            return GrowthActivityType.equip_710_2;
        }
        else if (s == "equip_710_3")
        {
            return GrowthActivityType.equip_710_3;
        }
        else if (s == "equip_11_2")
        {
            return GrowthActivityType.equip_11_2;
        }
        else if (s == "skill456")
        {
            return GrowthActivityType.skill456;
        }
        else if (s == "skill23")
        {
            return GrowthActivityType.skill23;
        }
        else if (s == "equip_jewel4")
        {
            return GrowthActivityType.equip_jewel4;
        }
        else if (s == "equip_jewel5")
        {
            return GrowthActivityType.equip_jewel5;
        }
        else if (s == "equip_jewel6")
        {
            return GrowthActivityType.equip_jewel6;
        }
        // Reached only when no branch above returned.
        return growthtype;
    }

    /// <summary>
    /// Static check for outside callers: true when growth data exists, has at least one condition,
    /// and its flag is 1.
    /// </summary>
    public static bool IsSevenDayTargetHint()
    {
        bool ishint = false;
        // Each part is checked in order, so a null growth or condition list gives false without an
        // exception.
        if (GameRuntimeData.userinfo.growth != null
                && GameRuntimeData.userinfo.growth.condition != null
                && GameRuntimeData.userinfo.growth.condition.Count > 0
                && GameRuntimeData.userinfo.growth.flag == 1)
        {
            ishint = true;
        }
        return ishint;
    }
    /// <summary>
    /// Builds the link text of a growth row. A finished row reads as already finished; an
    /// unfinished row gets the underlined go text, except HighFightPoint, which names the growth
    /// helper. None and RechargeGem keep the plain go text.
    /// </summary>
    private string GetGotoStr(GrowthActivityType type, Card2pb.Condition condition, Card2pb.Condition task)
    {
        // Plain go text, the default for types whose case sets nothing.
        string str = MLString.Text_QianWang;
        switch (type)
        {
            case GrowthActivityType.None:
                break;
            // Fight point rows link to the growth helper instead of a generic go link.
            case GrowthActivityType.HighFightPoint:
                if (task.value >= condition.value)
                {
                    str = MLString.TextAlreadyFinished;
                }
                else
                {
                    str = MLString.chengzhangzhushou;

                }
                break;
            // PassStory checks the stage's pass state instead of comparing values.
            case GrowthActivityType.PassStory:
                StageInfo mInfo = GameRuntimeData.StoryInfo.GetStageInfo(condition.value);
                if (mInfo.IsPass)
                {
                    str = MLString.TextAlreadyFinished;
                }
                else
                {
                    // [u] and [-] are NGUI markup that underline the text between them.
                    str = string.Format("[u]{0}[-]", MLString.Text_QianWang);
                }
                break;
            case GrowthActivityType.SignTimes:
                if (task.value >= condition.value)
                {
                    str = MLString.TextAlreadyFinished;
                }
                else
                {
                    str = string.Format("[u]{0}[-]", MLString.Text_QianWang);
                }
                break;
            // Recharge rows keep the plain go text whatever their progress.
            case GrowthActivityType.RechargeGem:
                break;
            case GrowthActivityType.PVPWinTimes:
                if (task.value >= condition.value)
                {
                    str = MLString.TextAlreadyFinished;
                }
                else
                {
                    str = string.Format("[u]{0}[-]", MLString.Text_QianWang);
                }
                break;
            case GrowthActivityType.PVPArenaTimes:
                if (task.value >= condition.value)
                {
                    str = MLString.TextAlreadyFinished;
                }
                else
                {
                    str = string.Format("[u]{0}[-]", MLString.Text_QianWang);
                }
                break;
            case GrowthActivityType.GuildBoss:
                if (task.value >= condition.value)
                {
                    str = MLString.TextAlreadyFinished;
                }
                else
                {
                    str = string.Format("[u]{0}[-]", MLString.Text_QianWang);
                }
                break;
            case GrowthActivityType.MyseryPassTimes:
                if (task.value >= condition.value)
                {
                    str = MLString.TextAlreadyFinished;
                }
                else
                {
                    str = string.Format("[u]{0}[-]", MLString.Text_QianWang);
                }
                break;
            case GrowthActivityType.Level:
                if (task.value >= condition.value)
                {
                    str = MLString.TextAlreadyFinished;
                }
                else
                {
                    str = string.Format("[u]{0}[-]", MLString.Text_QianWang);
                }
                break;
            case GrowthActivityType.gem_draw:
                if (task.value >= condition.value)
                {
                    str = MLString.TextAlreadyFinished;
                }
                else
                {
                    str = string.Format("[u]{0}[-]", MLString.Text_QianWang);
                }
                break;
            case GrowthActivityType.pvp_rank:
                if (task.value <= condition.value && task.value != 0)
                {
                    str = MLString.TextAlreadyFinished;
                }
                else
                {
                    str = string.Format("[u]{0}[-]", MLString.Text_QianWang);

                }
                break;
            case GrowthActivityType.card_color4:
                if (task.value >= condition.value)
                {
                    str = MLString.TextAlreadyFinished;
                }
                else
                {
                    str = string.Format("[u]{0}[-]", MLString.Text_QianWang);

                }
                break;
            case GrowthActivityType.card_color7:
                if (task.value >= condition.value)
                {
                    str = MLString.TextAlreadyFinished;
                }
                else
                {
                    str = string.Format("[u]{0}[-]", MLString.Text_QianWang);

                }
                break;
            case GrowthActivityType.friend_int:
                if (task.value >= condition.value)
                {
                    str = MLString.TextAlreadyFinished;
                }
                else
                {
                    str = string.Format("[u]{0}[-]", MLString.Text_QianWang);

                }
                break;
            case GrowthActivityType.draw:
                if (task.value >= condition.value)
                {
                    str = MLString.TextAlreadyFinished;
                }
                else
                {
                    str = string.Format("[u]{0}[-]", MLString.Text_QianWang);

                }
                break;
            case GrowthActivityType.card_star3:
                if (task.value >= condition.value)
                {
                    str = MLString.TextAlreadyFinished;
                }
                else
                {
                    str = string.Format("[u]{0}[-]", MLString.Text_QianWang);

                }
                break;
            case GrowthActivityType.card_num:
                if (task.value >= condition.value)
                {
                    str = MLString.TextAlreadyFinished;
                }
                else
                {
                    str = string.Format("[u]{0}[-]", MLString.Text_QianWang);

                }
                break;
            case GrowthActivityType.card_star5:
                if (task.value >= condition.value)
                {
                    str = MLString.TextAlreadyFinished;
                }
                else
                {
                    str = string.Format("[u]{0}[-]", MLString.Text_QianWang);

                }
                break;
            case GrowthActivityType.integral:
                if (task.value >= condition.value)
                {
                    str = MLString.TextAlreadyFinished;
                }
                else
                {
                    str = string.Format("[u]{0}[-]", MLString.Text_QianWang);

                }
                break;
            case GrowthActivityType.card_color11:
                if (task.value >= condition.value)
                {
                    str = MLString.TextAlreadyFinished;
                }
                else
                {
                    str = string.Format("[u]{0}[-]", MLString.Text_QianWang);

                }
                break;
            case GrowthActivityType.card_star4:
                if (task.value >= condition.value)
                {
                    str = MLString.TextAlreadyFinished;
                }
                else
                {
                    str = string.Format("[u]{0}[-]", MLString.Text_QianWang);
                }
                str = MLString.SevenHero;
                break;
            case GrowthActivityType.equip_lv50_num:
                if (task.value >= condition.value)
                {
                    str = MLString.TextAlreadyFinished;
                }
                else
                {
                    str = string.Format("[u]{0}[-]", MLString.Text_QianWang);

                }
                break;
            case GrowthActivityType.equip_710_2:
                if (task.value >= condition.value)
                {
                    str = MLString.TextAlreadyFinished;
                }
                else
                {
                    str = string.Format("[u]{0}[-]", MLString.Text_QianWang);
                }
                break;
            case GrowthActivityType.equip_710_3:
                if (task.value >= condition.value)
                {
                    str = MLString.TextAlreadyFinished;
                }
                else
                {
                    str = string.Format("[u]{0}[-]", MLString.Text_QianWang);
                }

                break;
            case GrowthActivityType.equip_11_2:
                if (task.value >= condition.value)
                {
                    str = MLString.TextAlreadyFinished;
                }
                else
                {
                    str = string.Format("[u]{0}[-]", MLString.Text_QianWang);
                }
                break;
            case GrowthActivityType.skill456:
                if (task.value >= condition.value)
                {
                    str = MLString.TextAlreadyFinished;
                }
                else
                {
                    str = string.Format("[u]{0}[-]", MLString.Text_QianWang);
                }
                break;
            case GrowthActivityType.skill23:
                if (task.value >= condition.value)
                {
                    str = MLString.TextAlreadyFinished;
                }
                else
                {
                    str = string.Format("[u]{0}[-]", MLString.Text_QianWang);
                }
                break;
            case GrowthActivityType.equip_jewel4:
                if (task.value >= condition.value)
                {
                    str = MLString.TextAlreadyFinished;
                }
                else
                {
                    str = string.Format("[u]{0}[-]", MLString.Text_QianWang);
                }
                break;
            case GrowthActivityType.equip_jewel5:
                if (task.value >= condition.value)
                {
                    str = MLString.TextAlreadyFinished;
                }
                else
                {
                    str = string.Format("[u]{0}[-]", MLString.Text_QianWang);
                }
                break;
            case GrowthActivityType.equip_jewel6:
                if (task.value >= condition.value)
                {
                    str = MLString.TextAlreadyFinished;
                }
                else
                {
                    str = string.Format("[u]{0}[-]", MLString.Text_QianWang);
                }
                break;
        }
        return str;
    }
    /// <summary>
    /// Decides whether a growth row counts as done, which controls the link and the finished
    /// sprite. PassStory uses the stage's pass state; pvp_rank needs a positive rank at or below
    /// required; every other known type needs current at least required.
    /// </summary>
    private bool IsTargetFinish(GrowthActivityType type, Card2pb.Condition condition, Card2pb.Condition task)
    {
        bool isfinished = false;
        switch (type)
        {
            // Rows of unknown type are treated as finished, so they show the finished sprite and
            // no link.
            case GrowthActivityType.None:
                isfinished = true;
                break;
            case GrowthActivityType.HighFightPoint:
                isfinished = task.value >= condition.value;
                break;
            // The stage id comes from the condition, and the task is not read for this type.
            case GrowthActivityType.PassStory:
                StageInfo mInfo = GameRuntimeData.StoryInfo.GetStageInfo(condition.value);
                isfinished = mInfo.IsPass;
                break;
            case GrowthActivityType.SignTimes:
                isfinished = task.value >= condition.value;
                break;
            case GrowthActivityType.RechargeGem:
                isfinished = task.value >= condition.value;
                break;
            case GrowthActivityType.PVPWinTimes:
                isfinished = task.value >= condition.value;
                break;
            case GrowthActivityType.PVPArenaTimes:
                isfinished = task.value >= condition.value;
                break;
            case GrowthActivityType.GuildBoss:
                isfinished = task.value >= condition.value;
                break;
            case GrowthActivityType.MyseryPassTimes:
                isfinished = task.value >= condition.value;
                break;
            case GrowthActivityType.Level:
                isfinished = task.value >= condition.value;
                break;
            case GrowthActivityType.gem_draw:
                isfinished = task.value >= condition.value;
                break;
            // For example, required 50 with rank 20 is finished, while rank 0 is not.
            case GrowthActivityType.pvp_rank:
                isfinished = task.value <= condition.value && task.value > 0;
                break;
            case GrowthActivityType.card_color4:
                isfinished = task.value >= condition.value;
                break;
            case GrowthActivityType.card_color7:
                isfinished = task.value >= condition.value;
                break;
            case GrowthActivityType.friend_int:
                isfinished = task.value >= condition.value;
                break;
            case GrowthActivityType.draw:
                isfinished = task.value >= condition.value;
                break;
            case GrowthActivityType.card_star3:
                isfinished = task.value >= condition.value;
                break;
            case GrowthActivityType.card_num:
                isfinished = task.value >= condition.value;
                break;
            case GrowthActivityType.card_star5:
                isfinished = task.value >= condition.value;
                break;
            case GrowthActivityType.integral:
                isfinished = task.value >= condition.value;
                break;
            case GrowthActivityType.card_color11:
                isfinished = task.value >= condition.value;
                break;
            case GrowthActivityType.card_star4:
                isfinished = task.value >= condition.value;
                break;
            case GrowthActivityType.equip_lv50_num:
                isfinished = task.value >= condition.value;
                break;
            case GrowthActivityType.equip_710_2:
                isfinished = task.value >= condition.value;
                break;
            case GrowthActivityType.equip_710_3:
                isfinished = task.value >= condition.value;
                break;
            case GrowthActivityType.equip_11_2:
                isfinished = task.value >= condition.value;
                break;
            case GrowthActivityType.skill456:
                isfinished = task.value >= condition.value;
                break;
            case GrowthActivityType.skill23:
                isfinished = task.value >= condition.value;
                break;
            case GrowthActivityType.equip_jewel4:
                isfinished = task.value >= condition.value;
                break;
            case GrowthActivityType.equip_jewel5:
                isfinished = task.value >= condition.value;
                break;
            case GrowthActivityType.equip_jewel6:
                isfinished = task.value >= condition.value;
                break;
        }
        return isfinished;
    }

    /// <summary>
    /// Maps a clicked growth icon to its detail and opens the hero panel only for Card rewards.
    /// </summary>
    private void OnShowRewardCardInfo(GameObject go)
    {
        if (go == ui.pgo_growthreward_0)
        {
            RewardInfo mInfo = new RewardInfo(Growdetaillist[0]);
            minfo = mInfo;

        }
        else if (go == ui.pgo_growthreward_1)
        {
            RewardInfo mInfo = new RewardInfo(Growdetaillist[1]);
            minfo = mInfo;
        }
        else if (go == ui.pgo_growthreward_2)
        {
            RewardInfo mInfo = new RewardInfo(Growdetaillist[2]);
            minfo = mInfo;

        }
        else if (go == ui.pgo_growthreward_3)
        {
            RewardInfo mInfo = new RewardInfo(Growdetaillist[3]);
            minfo = mInfo;
        }
        else if (go == ui.pgo_growthreward_4)
        {
            RewardInfo mInfo = new RewardInfo(Growdetaillist[4]);
            minfo = mInfo;
        }
        else if (go == ui.pgo_growthreward_5)
        {
            RewardInfo mInfo = new RewardInfo(Growdetaillist[5]);
            minfo = mInfo;
        }


        // Only Card rewards open the panel; other reward types only update minfo.
        if (minfo.ObjectType == RewardType.Card)
        {
            OnShowRewardCardInfo(minfo);
        }
    }
    /// <summary>
    /// Opens the hero introduction panel for a card reward: starts the model load, fills name,
    /// star, descriptions and the four skill icons, and selects the remembered skill. A null reward
    /// does nothing.
    /// </summary>
    public void OnShowRewardCardInfo(RewardInfo rewardInfo)
    {
        if (rewardInfo == null)
        {
            return;
        }
        // The card is looked up by the reward's object id and is used for both the model and the
        // skills.
        var card = GameInfoDatabase.FindCard(rewardInfo.ObjectID);

        // StartCoroutine runs setHero up to its first wait, so the panel it creates already exists
        // when the check below runs.
        StartCoroutine(setHero(card));
        // The panel prefab is loaded once and reused on later openings.
        if (heropanel == null)
        {
            GameObject prefab = ResManager.LoadRes<GameObject>("ui_new/panel_hero_introduce");
            heropanel = NGUITools.AddChild(mUIRoot, prefab);
        }
        heropanel.SetActive(true);
        // The panel is placed at z -800 relative to its parent.
        heropanel.transform.localPosition = new Vector3(0f, 0f, -800f);
        GameObject button = GenericHelper.FindChildByName(heropanel, "btn_close", true);
        // The close button hides the panel and destroys the model.
        GenericHelper.NGUIOnClickSound(button, OnHeroPanelClose);

        UILabel label_name = GenericHelper.FindChildWidgetByName<UILabel>(heropanel, "label_name", true);
        label_name.text = rewardInfo.ObjectName;
        UISprite sprite_star = GenericHelper.FindChildWidgetByName<UISprite>(label_name.gameObject, "Sprite", true);

        // The star sprite is shown only when the reward has a star image name; otherwise it keeps
        // its current state.
        if (!string.IsNullOrEmpty(rewardInfo.StarImageName))
        {
            sprite_star.gameObject.SetActive(true);
            sprite_star.spriteName = rewardInfo.StarImageName;
        }

        UILabel label_desc1 = GenericHelper.FindChildWidgetByName<UILabel>(heropanel, "label_desc1", true);

        // Line breaks in the vocation description become spaces, keeping it on one line.
        label_desc1.text = card.vocation_des().Replace('\n', ' ');

        UILabel label_desc2 = GenericHelper.FindChildWidgetByName<UILabel>(heropanel, "label_desc2", true);
        label_desc2.text = rewardInfo.ObjectDesc;

        // Skill slots Skill1 to Skill4; a missing slot object is skipped.
        for (int i = 1; i <= 4; i++)
        {
            string skillname = "Skill" + i;
            GameObject skillobj = GenericHelper.FindChildByName(heropanel, skillname);
            // Missing skill slots are skipped without error.
            if (skillobj == null)
            {
                continue;
            }

            GameObject highlight1 = GenericHelper.FindChildByName(skillobj, "highlight1", true);
            if (highlight1 != null)
            {
                highlight1.SetActive(false);
            }

            GameObject go_skill = GenericHelper.FindChildByName(skillobj, "skill", true);
            TmpSkillItemOfrewardinfo tmp = TmpSkillItemOfrewardinfo.GetItem(go_skill);
            tmp.index = i;
            tmp.reward = rewardInfo;
            GenericHelper.NGUIOnClickSound(go_skill, OnSkill);

            UITexture icon = GenericHelper.FindChildWidgetByName<UITexture>(skillobj, "icon", true);
            GameObject lockobj = GenericHelper.FindChildByName(skillobj, "lock", true);
            // The lock marker is hidden for every slot.
            lockobj.SetActive(false);

            int skill = 0;
            switch (i)
            {
                case 1:
                    skill = card.skill_id_1;
                    break;
                case 2:
                    skill = card.skill_id_2;
                    break;
                case 3:
                    skill = card.skill_id_3;
                    break;
                case 4:
                    skill = card.skill_id_4;
                    break;
            }

            // A skill id with no data hides that slot's icon; otherwise the icon texture is loaded
            // from the skill data.
            SkillDataInfo skilldata = SkillConfigInfo.Share().GetSkillDataInfo(skill);
            if (skilldata == null)
            {
                icon.enabled = false;
                lockobj.SetActive(false);
            }
            else
            {
                icon.enabled = true;
                icon.mainTexture = ResManager.LoadTexture(skilldata.icon);
            }

            // Only the remembered skill slot is highlighted and described.
            if (i == curskill)
            {
                UpdateCurSkill(i, rewardInfo);
            }
        }
    }

    /// <summary>
    /// Switches the selected skill: removes the highlight from the old slot, reads the new index
    /// and reward from the clicked item, and updates the text.
    /// </summary>
    private void OnSkill(GameObject go)
    {
        // curskill still holds the old slot at this point, so its highlight can be turned off.
        string skillname = "Skill" + curskill;
        GameObject obj = GenericHelper.FindChildByName(heropanel, skillname);
        if (obj == null)
        {
            return;
        }

        GameObject highlight1 = GenericHelper.FindChildByName(obj, "highlight1", true);
        if (highlight1 != null)
        {
            highlight1.SetActive(false);
        }

        // The index and reward were stored on the item when the panel was built.
        TmpSkillItemOfrewardinfo tmp = TmpSkillItemOfrewardinfo.GetItem(go);
        curskill = tmp.index;
        RewardInfo rewardInfo = tmp.reward;
        UpdateCurSkill(curskill, rewardInfo);

    }

    /// <summary>
    /// Shows name and description of skill slot 1 to 4 for the reward's card and highlights that
    /// slot. A missing slot object or missing skill data gives empty texts.
    /// </summary>
    private void UpdateCurSkill(int index, RewardInfo reward)
    {
        string skillname = "Skill" + index;
        GameObject obj = GenericHelper.FindChildByName(heropanel, skillname);
        if (obj == null)
        {
            return;
        }

        // The card is looked up again by id; index values outside 1 to 4 leave the skill at 0.
        var herodetail = GameInfoDatabase.FindCard(reward.ObjectID);
        int skill = 0;
        switch (index)
        {
            case 1:
                skill = herodetail.skill_id_1;
                break;
            case 2:
                skill = herodetail.skill_id_2;
                break;
            case 3:
                skill = herodetail.skill_id_3;
                break;
            case 4:
                skill = herodetail.skill_id_4;
                break;
        }
        // Without skill data, both labels are set to empty strings.
        SkillDataInfo skilldata = SkillConfigInfo.Share().GetSkillDataInfo(skill);
        UILabel skill_name = GenericHelper.FindChildWidgetByName<UILabel>(heropanel, "label_skill_name", true);
        skill_name.text = skilldata != null ? skilldata.name : string.Empty;

        UILabel skill_desc = GenericHelper.FindChildWidgetByName<UILabel>(heropanel, "label_skill_desc", true);
        string desc = skilldata != null ? SkillDescCache.Share().GetDesc(skilldata) : string.Empty;
        skill_desc.text = desc;

        GameObject highlight1 = GenericHelper.FindChildByName(obj, "highlight1", true);
        if (highlight1 != null)
        {
            highlight1.SetActive(true);
        }
    }

    /// <summary>
    /// Hides the panel and destroys its model; the panel is kept for reuse.
    /// </summary>
    private void OnHeroPanelClose(GameObject go)
    {
        heropanel.SetActive(false);
        HideModel();
    }

    /// <summary>
    /// Coroutine that replaces the panel's hero model: destroys the old one, makes sure the panel
    /// exists, waits 0.1 s, loads the model's asset bundle, and waits a frame at a time until
    /// loading ends.
    /// </summary>
    IEnumerator setHero(Card2pb.Card card)
    {
        // The old model is destroyed first so only one model is under the pivot.
        if (model != null)
        {
            GameObject.Destroy(model);
            model = null;
        }
        var config = card;
        if (heropanel == null)
        {
            GameObject prefab = ResManager.LoadRes<GameObject>("ui_new/panel_hero_introduce");
            heropanel = NGUITools.AddChild(mUIRoot, prefab);
        }
        heropanel.SetActive(true);
        pivot = GenericHelper.FindChildByName(heropanel, "pivot3d", true);
        // The short wait comes after the panel is activated and the pivot is found, and before the
        // bundle is loaded.
        yield return new WaitForSeconds(0.1f);

        string modelStr = config.model;
        speakName = config.model;
        // The card's model name is both the bundle to load and the model to create.
        AssetBundleManager.Get().Load(modelStr);

        // IsAllLoad reports on all pending loads, so this also waits for any other bundle still
        // loading.
        while (!AssetBundleManager.Get().IsAllLoad())
        {
            yield return new WaitForEndOfFrame();
        }
        // m_animation is then taken from this model, replacing any earlier value.
        model = setConstellationModel(config, modelStr);
        m_animation = model.gameObject.GetComponent<Animation>();
        IsModelLoad = true;
        IsFinishAni = true;
    }

    /// <summary>
    /// Builds the hero model under the panel pivot, turned 180 degrees about Y, scaled evenly from
    /// its own x scale, on the ngui layer, with a collider for touches.
    /// </summary>
    private GameObject setConstellationModel(Card2pb.Card config, string modelStr)
    {
        // Created at the pivot's world position and then parented below, with its local position
        // reset to zero.
        model = BasePlayer.CreateAnimatedModel(modelStr, pivot.transform.position, new Vector3(0, 180, 0));

        // The x scale is applied to all three axes, so any difference in the prefab's y or z scale
        // is removed.
        float scale = model.transform.localScale.x;
        model.transform.parent = pivot.transform;
        model.transform.localPosition = new Vector3();
        model.transform.localScale = new Vector3(scale, scale, scale);
        GenericHelper.SetLayer(model, "ngui");
        model.name = "player_model";
        // A 1 by 2 by 1 box centred 1 unit up gives touch raycasts a body-sized target.
        BoxCollider box = model.AddComponent<BoxCollider>();
        box.size = new Vector3(1.0f, 2.0f, 1.0f);
        box.center = new Vector3(0.0f, 1.0f, 0.0f);
        GameObject smoke = GenericHelper.FindChildByName(model, "run_smoke");
        if (smoke != null)
        {
            smoke.SetActive(false);
        }
        // Turning Bip01 off and on again makes its components run OnEnable once more.
        GameObject stat_effect = GenericHelper.FindChildByName(model, "Bip01");
        if (stat_effect != null)
        {
            stat_effect.SetActive(false);
            stat_effect.SetActive(true);
        }
        return model;
    }

    /// <summary>
    /// Coroutine that plays a fixed showcase: idle, then attack, skill_1, skill_2, skill_3 and run,
    /// each followed by 5 seconds of idle. IsFinishAni is false for the whole sequence.
    /// </summary>
    IEnumerator UpdateModelDefaultAnimation()
    {
        IsFinishAni = false;
        if (model != null)
        {
            Animation ani = model.GetComponent<Animation>();
            if (ani != null)
            {
                ani.CrossFade("idle");
            }
            yield return new WaitForSeconds(ani["idle"].length);

            if (ani != null)
            {
                ani.CrossFade("idle");
            }
            yield return new WaitForSeconds(5.0f);

            if (ani != null)
            {
                ani.CrossFade("attack");
            }
            yield return new WaitForSeconds(ani["attack"].length);

            if (ani != null)
            {
                ani.CrossFade("idle");
            }
            yield return new WaitForSeconds(5.0f);

            if (ani != null)
            {
                ani.CrossFade("skill_1");
            }
            yield return new WaitForSeconds(ani["skill_1"].length);

            if (ani != null)
            {
                ani.CrossFade("idle");
            }
            yield return new WaitForSeconds(5.0f);

            if (ani != null)
            {
                ani.CrossFade("skill_2");
            }
            yield return new WaitForSeconds(ani["skill_2"].length);

            if (ani != null)
            {
                ani.CrossFade("idle");
            }
            yield return new WaitForSeconds(5.0f);

            if (ani != null)
            {
                ani.CrossFade("skill_3");
            }
            yield return new WaitForSeconds(ani["skill_3"].length);

            if (ani != null)
            {
                ani.CrossFade("idle");
            }
            yield return new WaitForSeconds(5.0f);

            if (ani != null)
            {
                ani.CrossFade("run");
            }
            yield return new WaitForSeconds(ani["run"].length);

            if (ani != null)
            {
                ani.CrossFade("idle");
            }
            yield return new WaitForSeconds(5.0f);
        }
        // Set after the sequence, or at once when there is no model.
        IsFinishAni = true;
    }

    /// <summary>
    /// Waits ds seconds, marks the animation finished, and returns the model to idle if the state,
    /// the model and the animation still exist.
    /// </summary>
    IEnumerator PlayModelDefaultAnimation(float ds)
    {
        yield return new WaitForSeconds(ds);
        IsFinishAni = true;
        // this == null uses Unity's destroyed-object check, so a destroyed state ends the
        // coroutine quietly.
        if (this == null || model == null || m_animation == null)
        {
            yield break;
        }
        m_animation.CrossFade("idle");
    }

    /// <summary>
    /// Touch handling for the hero model: a touch that begins on the player layer starts rotation,
    /// a drag turns the model by the horizontal delta, and releasing after a rotation plays a
    /// random animation and voice line.
    /// </summary>
    private void UpdateTouchPlayer()
    {
        bool touchBegin = false;
        bool touchEnd = false;
        float move = 0;
        // Rays are cast from the NGUI 3D camera, the camera that renders the ngui-layer models.
        Camera mCamera = StateManager.share.ngui_3d_camera;
        // Only the first touch is read; with no touches, nothing starts or ends.
        if (Input.touchCount > 0)
        {
            if (Input.touches[0].phase == TouchPhase.Began)
            {
                touchBegin = true;
            }
            if (Input.touches[0].phase == TouchPhase.Ended && Input.touches[0].phase != TouchPhase.Canceled)
            {
                touchEnd = true;
            }
            if (Input.touches[0].phase == TouchPhase.Moved)
            {
                move = Input.touches[0].deltaPosition.x;
            }
        }

        // A hit on the player layer within 2000 units starts rotation for this touch.
        if (touchBegin)
        {
            // The ray uses Input.mousePosition rather than the touch position.
            Ray pickRay = mCamera.ScreenPointToRay(Input.mousePosition);
            RaycastHit hitInfo;
            if (Physics.Raycast(pickRay, out hitInfo, 2000, GenericHelper.GetLayerMask("player")))
            {
                isHitModel = true;
            }
        }
        else if (touchEnd)
        {
            // Rotation stops on release; the random animation plays only if the model was actually
            // rotated.
            isHitModel = false;
            if (m_isRotateModel)
            {
                m_isRotateModel = false;
                if (model == null)
                {
                    return;
                }
                Animation anim = model.GetComponent<Animation>();
                // Random.value can be exactly 1, which would give 9, so it is clamped to 8. For
                // example, a value of 0.5 gives index 4, which is attack.
                int r = (int)(9f * UnityEngine.Random.value);
                if (r >= 9)
                {
                    r = 8;
                }
                // Nine entries with repeats, so attack and attack_A are picked more often than
                // idle.
                string[] anims = { "idle", "attack", "attack_A", "attack_A", "attack", "run", "run", "attack", "attack_A" };
                float ds = anim[anims[r]].length;
                anim[anims[r]].time = 0;
                anim.CrossFade(anims[r]);

                m_anitimer = ds;
                // StopAllCoroutines stops every coroutine this state runs, including any model
                // load in progress, before the idle return is scheduled.
                StopAllCoroutines();
                StartCoroutine(PlayModelDefaultAnimation(ds));

                // Random.Range with integers excludes the upper bound, so the voice type is 0, 1
                // or 2.
                voiceID = UnityEngine.Random.Range(0, 3);
                SoundPlayer2D.share.PlayVoice(speakName, (ResManager.VoiceType)voiceID);
            }
        }

        // Rotation applies each frame while the touch is held, turning the model by the negative
        // horizontal delta in degrees.
        if (isHitModel)
        {
            if (model != null)
            {
                // Dragging right turns the model the other way because the delta is negated.
                model.transform.Rotate(new Vector3(0f, -move, 0f));
            }
            m_isRotateModel = true;
        }
    }

    /// <summary>
    /// Destroys the panel's hero model and clears the reference so the next setHero starts clean.
    /// </summary>
    private void HideModel()
    {
        if (model != null)
        {
            GameObject.Destroy(model);
            model = null;
        }
    }

    /// <summary>
    /// Coroutine that loads the growth hero model: finds the pivot, unloads and reloads the card's
    /// bundle, waits for all loads, and builds the model through setGrowthModel.
    /// </summary>
    IEnumerator SetGrowthHero()
    {
        Card2pb.Card config = GrowthCard;
        GrowthHeropivot = GenericHelper.FindChildByName(ui.pgo_heropanel, "pgo_pivot3d", true);

        string modelStr = GrowthCard.model;
        // The bundle is unloaded first, so the load below fetches it again.
        AssetBundleManager.Get().Unload(GrowthCard.model, true, true);
        AssetBundleManager.Get().Load(modelStr);

        // As in setHero, this waits for every pending bundle, not only this one.
        while (!AssetBundleManager.Get().IsAllLoad())
        {
            yield return new WaitForEndOfFrame();
        }
        growthmodel = setGrowthModel(config, modelStr);
        if (growthmodel != null)
        {
            // m_animation is shared with the hero panel, so it now refers to the growth model.
            m_animation = growthmodel.gameObject.GetComponent<Animation>();
        }

        GenericHelper.SetLayer(growthmodel, "ngui");

        // Marked as loaded even if setGrowthModel returned null.
        IsModelLoad = true;
    }

    /// <summary>
    /// Builds the growth model under GrowthHeropivot in the same way as the hero panel model. It
    /// returns null if there is no card, no pivot, or creation fails; any old model is destroyed
    /// first.
    /// </summary>
    private GameObject setGrowthModel(Card2pb.Card config, string modelStr)
    {
        // Both the card and the pivot are needed; without either, nothing is built.
        if (config == null || GrowthHeropivot == null)
        {
            return null;
        }
        if (growthmodel != null)
        {
            GameObject.Destroy(growthmodel);
            growthmodel = null;
        }
        // Placed at the pivot's world position, turned 180 degrees about Y, then parented and
        // reset to a local origin.
        growthmodel = BasePlayer.CreateAnimatedModel(modelStr, GrowthHeropivot.transform.position, new Vector3(0, 180, 0));

        if (growthmodel == null)
        {
            return null;
        }

        float scale = growthmodel.transform.localScale.x;
        growthmodel.transform.parent = GrowthHeropivot.transform;
        growthmodel.transform.localPosition = new Vector3();
        growthmodel.transform.localScale = new Vector3(scale, scale, scale);
        GenericHelper.SetLayer(growthmodel, "ngui");
        growthmodel.name = "player_model";
        BoxCollider box = growthmodel.AddComponent<BoxCollider>();
        box.size = new Vector3(1.0f, 2.0f, 1.0f);
        box.center = new Vector3(0.0f, 1.0f, 0.0f);
        GameObject smoke = GenericHelper.FindChildByName(growthmodel, "run_smoke");
        if (smoke != null)
        {
            smoke.SetActive(false);
        }
        GameObject stat_effect = GenericHelper.FindChildByName(growthmodel, "Bip01");
        if (stat_effect != null)
        {
            stat_effect.SetActive(false);
            stat_effect.SetActive(true);
        }

        return growthmodel;
    }

    /// <summary>
    /// Clears the popup flag and drops the reward popup reference; closing the popup object itself
    /// is left to the popup.
    /// </summary>
    private void popUpClose()
    {
        isPopUp = false;
        if (mRewardShow != null)
        {
            mRewardShow = null;
        }
    }

    #region override base function

    /// <summary>
    /// Back key routing: with no popup open, leaves the screen from the grid or returns to the grid
    /// from a detail view. With a popup open, it closes the growth helper first, otherwise the
    /// growth reward popup.
    /// </summary>
    public override void OnBackKey(Action leftAction = null, Action rightAction = null)
    {
        // The active back button shows which view is open, because only one of btn_back and
        // btn_goto_main_panel is shown at a time.
        if (!isPopUp)
        {
            if (ui.btn_back.gameObject.activeSelf)
            {
                OnBtnBack(null);
            }
            else if (ui.btn_goto_main_panel.gameObject.activeSelf)
            {
                OnBtnGotoMainPanel(null);
            }
        }
        else
        {
            // The growth helper is checked before the reward popup; a tip popup alone is not
            // closed here.
            if (ui.pgo_fail_panel.activeSelf)
            {
                OnBtnCloseGrowHelper(null);
            }
            else if (mRewardShow != null)
            {
                mRewardShow.OnBtnMask(null);
            }
        }
    }

    /// <summary>
    /// Order matters: share is set first, the UI is created, and InitUI then reads it.
    /// </summary>
    public override void OnEnter()
    {
        mShare = this;
        // CreateUI must come before InitUI, which reads ui widgets.
        CreateUI();
        InitUI();
    }

    /// <summary>
    /// Finishes the claim guide while ui is still set, lets the base state leave, then drops the UI
    /// and destroys the tip.
    /// </summary>
    public override void OnLeave()
    {
        // EndGuide reads a button transform from ui, so it runs before ui is cleared.
        ToLeave();
        base.OnLeave();
        // After this, handlers that read ui would find it null.
        ui = null;
        if (mTip != null)
        {
            GameObject.Destroy(mTip.gameObject);
            mTip = null;
        }
    }

    /// <summary>
    /// Instance set by the latest OnEnter; it is not cleared on leave.
    /// </summary>
    public static StateSevenDaysTarget share
    {
        get
        {
            return mShare;
        }
    }

    /// <summary>
    /// Creates the root from the ui_new/ui_7days_mission prefab and takes its view component.
    /// </summary>
    protected void CreateUI()
    {
        CreateUIRoot("ui_new/ui_7days_mission");
        ui = uiroot.GetComponent<ui_7days_mission>();
    }

    #endregion
}
