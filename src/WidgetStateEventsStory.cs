/*
 * Builds a scrollable list of event story chapters and provides static helpers that other screens
 * call to count remaining event attempts and to show a one-time prompt for an open activity
 * chapter. Create stores the instance in the static share and hooks the back key. OnEnter calls
 * CreateUI, which clones one template row into the chapter grid for each chapter it shows and
 * gives each row ShowStages as its click callback. ShowStages closes this widget and hands the
 * chapter's first stage to StateMainStage. OnLeave destroys the UI and the widget object, clears
 * share and calls ResManager.ClearUp.
 */
using System;
using System.IO;
using System.Collections.Generic;
using UnityEngine;

public class WidgetStateEventsStory : WidgetState
{
    /// <summary>
    /// Component on the loaded prefab root. CreateUI assigns it and the help button handlers read
    /// it, so those handlers depend on CreateUI having run first.
    /// </summary>
    private ui_widget_events_story ui_self = null;

    /// <summary>
    /// Holds the live instance or null. Both Create and Awake set it, and OnLeave clears it.
    /// </summary>
    public static WidgetStateEventsStory share = null;

    private List<EventsStageItem> m_stageList = new List<EventsStageItem>();

    public static WidgetStateEventsStory Create(SceneState state_parent, GameObject ui_parent, bool mask_exsit = false, object data = null, Action<int> action_destroy_me = null)
    {
        // share is assigned before the back key is attached because the handler being attached is
        // share's own OnBackKey.
        share = CreateWidget<WidgetStateEventsStory>(state_parent, ui_parent, data, action_destroy_me);

        WidgetStateBackKey.Attach(share.gameObject, share.OnBackKey);

        return share;
    }

    void Awake()
    {
        // Awake runs as soon as Unity adds the component, so share is already set while the widget
        // is still being built.
        share = this;
    }

    public override void OnEnter()
    {
        this.CreateUI();
    }

    public override void OnLeave()
    {
        // Both the UI root and this GameObject are destroyed, then the static handle is cleared so
        // callers checking share see null.
        if (mUIRoot != null)
        {
            Destroy(mUIRoot);
        }
        if (this.gameObject != null)
        {
            Destroy(this.gameObject);
        }

        if (share != null)
        {
            share = null;
        }

        ResManager.ClearUp();
    }

    void OnBtnHelp(GameObject go)
    {
        ui_self.pgo_helpwindow.SetActive(true);
    }

    void OnBtnCloseHelp(GameObject go)
    {
        ui_self.pgo_helpwindow.SetActive(false);
    }

    /// <summary>
    /// Used by the back key and by ShowStages. Unlike OnBackMain, it only closes the widget and
    /// does not touch the main menu or the stage.
    /// </summary>
    void OnBtnBack()
    {
        DestroyMe();
    }

    void OnBackMain(GameObject go)
    {
        // Hooked to the on-screen back button. It closes first. If the main menu's current state
        // is a StateTeam, it then returns to the main menu; otherwise, if a main stage exists, it
        // shows its hero; if neither applies, only the close happens.
        DestroyMe();
        //MainMenu
        if (StateMainMenu.share.current as StateTeam)
        {
            StateManager.share.ToMainMenu();
        }
        //Stage
        else if (StateMainStage.share != null)
        {
            StateMainStage.share.ShowHero();
        }
    }

    public override void OnUpdate()
    {

    }

    private void CreateUI()
    {
        // The prefab must contain the children looked up below by name. Each cloned row is
        // switched active explicitly, so the template's own active state does not carry over to
        // the rows.
        this.CreateUIRoot("ui_new/ui_widget_events_story");

        BindTopBar(uiroot);

        ui_self = mUIRoot.GetComponent<ui_widget_events_story>();
        ui_self.label_trial_text.text = edStr.Inst.GetStr("ui_widget_adventure_battle_menu_mltext_adventure_menu_trial");
        
        GenericHelper.NGUIOnClickSound(ui_self.btn_help.gameObject, OnBtnHelp);
        GenericHelper.NGUIOnClickSound(ui_self.btn_close_help.gameObject, OnBtnCloseHelp);

        GameObject btn_back = GenericHelper.FindChildByName(mUIRoot, "btn_back", true);
        GenericHelper.NGUIOnClickSound(btn_back, OnBackMain);

        GameObject item_src = GenericHelper.FindChildByName(mUIRoot, "ui_proving_trial_scrollitem", true);

        GameObject grid_parent = GenericHelper.FindChildByName(mUIRoot, "chapter_grid", false);

        // First pass over the user's activity entries, taking type 2 entries in list order. An
        // entry is skipped when StoryInfo has no chapter for its id or when its time window has
        // passed.
        foreach (var item in GameRuntimeData.userinfo.activitystage)
        {
            if (item.type == 2)
            {
                ChapterInfo chapter = GameRuntimeData.StoryInfo.GetChapterInfo(item.id);
                if (chapter == null)
                {
                    continue;
                }

                // The expiry check is strict. With startdate 1000 and duration 3600, the row still
                // appears at server time 4600 and is dropped at 4601.
                if (GameRuntimeData.userinfo.now_server_time > item.startdate + chapter.StoryChapter.duration)
                {
                    continue;
                }

                GameObject trialStoryItem = NGUITools.AddChild(grid_parent, item_src);
                trialStoryItem.SetActive(true);

                EventsChapterItem.Get(trialStoryItem).Init(chapter, ShowStages);

                UILabel label_remain_times = GenericHelper.FindChildWidgetByName<UILabel>(trialStoryItem, "label_remain_times", false);

                // Type 2 rows show the remaining count through the TextTodayLeftTimes format
                // string.
                label_remain_times.text = string.Format(MLString.TextTodayLeftTimes, item.lavetime);
            }
        }
        // Second pass over the same list for type 1 entries, using the same filtering. As a
        // result, every type 2 row comes before every type 1 row in the grid.
        foreach (var item in GameRuntimeData.userinfo.activitystage)
        {
            if (item.type == 1)
            {
                ChapterInfo chapter = GameRuntimeData.StoryInfo.GetChapterInfo(item.id);
                if (chapter == null)
                {
                    continue;
                }
                if (GameRuntimeData.userinfo.now_server_time > item.startdate + chapter.StoryChapter.duration)
                {
                    continue;
                }

                GameObject trialStoryItem = NGUITools.AddChild(grid_parent, item_src);
                trialStoryItem.SetActive(true);
                EventsChapterItem.Get(trialStoryItem).Init(chapter, ShowStages);
                UILabel label_remain_times = GenericHelper.FindChildWidgetByName<UILabel>(trialStoryItem, "label_remain_times", false);

                // Type 1 rows show the bare remaining count with no format text.
                label_remain_times.text = item.lavetime.ToString();
            }
        }

        // Third pass walks configured chapter ids from 2001 up to and including EventsChapterMax,
        // keeping chapters whose StoryChapter.type is 0. These rows are added after all activity
        // rows, and a row is created for each kept chapter even when no stages are found for it.
        for (int i = 2001; i <= StoryInfo.EventsChapterMax; ++i)
        {
            ChapterInfo chapter = GameRuntimeData.StoryInfo.GetChapterInfo(i);
            if (chapter == null)
            {
                continue;
            }
            if (chapter.StoryChapter.type != 0)
            {
                continue;
            }
            Card2pb.StoryStage[] stageIds = GameInfoDatabase.FindStories(chapter.StoryChapter.id, 1);
            {
                GameObject eventItem = NGUITools.AddChild(grid_parent, item_src);
                eventItem.SetActive(true);
                // The label lookup searches the whole row. If no label is found, the row skips the
                // count and lock setup but still gets its click callback.
                UILabel label_remain_times = GenericHelper.FindChildWidgetByName<UILabel>(eventItem, "label_remain_times", true);
                if (label_remain_times != null)
                {
                    // With no matching activity entry, the count is hidden and the lock is shown.
                    // Otherwise the lock shows only while the player level is below locklevel.
                    var activitystage = GameRuntimeData.FindActivitystage(chapter.StoryChapter.id);
                    GameObject lockObj = GenericHelper.FindChildByName(eventItem, "lock", true);
                    if (activitystage != null)
                    {
                        label_remain_times.gameObject.SetActive(true);
                        int roundTime = 0;
                        if (stageIds != null && stageIds.Length > 0 && stageIds[0] != null)
                        {
                            // Remaining count is lavetime minus the times recorded for the
                            // chapter's first stage. Example: lavetime 5 with 2 recorded times
                            // shows 3; with no stages or no record, the full 5 is shown. The
                            // difference is not clamped here, unlike in GetGoachasingNumber.
                            var zxTime = GameRuntimeData.FindUserZhiXian(chapter.StoryChapter.id, stageIds[0].stage_id);
                            if (zxTime != null)
                            {
                                roundTime = zxTime.times;
                            }
                        }

                        int time = (activitystage.lavetime - roundTime);
                        label_remain_times.text = string.Format(MLString.TextTodayLeftTimes, time);

                        if (GameRuntimeData.userinfo.level < chapter.StoryChapter.locklevel)
                        {
                            lockObj.SetActive(true);
                        }
                        else
                        {
                            lockObj.SetActive(false);
                        }
                    }
                    else
                    {
                        label_remain_times.gameObject.SetActive(false);
                        lockObj.SetActive(true);
                    }
                }

                // Init runs after the lock setup and binds ShowStages as the row's click action.
                EventsChapterItem.Get(eventItem).Init(chapter, ShowStages);
            }
        }

        this.guide();
    }

    public void guide()
    {
        GameObject grid_parent = GenericHelper.FindChildByName(mUIRoot, "chapter_grid", false);
        if (grid_parent == null)
        {
            return;
        }
    }

    /// <summary>
    /// True while the gold rush allowance exceeds the times already used. An allowance of 3 with 2
    /// used gives true; with 3 used, or any larger number, it gives false.
    /// </summary>
    public static bool CheckGoldMatchUseable()
    {
        bool useable = false;

        int hasTimes = GameRuntimeData.GameUserInfo.userInfo.gold_rush_times - GameRuntimeData.GameUserInfo.userGoldRush.times;
        if (hasTimes > 0)
        {
            useable = true;
        }
        
        return useable;
    }

    /// <summary>
    /// True if any type 0 event chapter with at least one stage has an activity entry whose
    /// lavetime is above zero. Recorded stage times are not subtracted, so with lavetime 2 and 2
    /// recorded times this returns true while GetGoachasingNumber adds nothing for that chapter.
    /// </summary>
    public static bool CheckEventStoryUseable()
    {
        bool useable = false;

        for (int i = 2001; i <= StoryInfo.EventsChapterMax; ++i)
        {
            ChapterInfo chapter = GameRuntimeData.StoryInfo.GetChapterInfo(i);
            if (chapter == null)
            {
                continue;
            }
            if (chapter.StoryChapter.type != 0)
            {
                continue;
            }
            Card2pb.StoryStage[] stageIds = GameInfoDatabase.FindStories(chapter.StoryChapter.id, 1);
            if (stageIds != null && stageIds.Length > 0)
            {
                var activitystage = GameRuntimeData.FindActivitystage(chapter.StoryChapter.id);

                if (activitystage != null && activitystage.lavetime > 0)
                {
                    useable = true;
                }
            }
        }

        return useable;
    }

    /// <summary>
    /// 所有剩余次数
    /// </summary>
    /// <returns></returns>
    public static int GetEventStoryTimesAll()
    {
        // Sums lavetime over type 0 chapters in the 2001 to EventsChapterMax range, counting only
        // positive values. It does not check for stages or subtract recorded times. Example:
        // entries with 3, 0 and 4 give 7.
        int count = 0;

        for (int i = 2001; i <= StoryInfo.EventsChapterMax; ++i)
        {
            ChapterInfo chapter = GameRuntimeData.StoryInfo.GetChapterInfo(i);
            if (chapter == null)
            {
                continue;
            }
            if (chapter.StoryChapter.type != 0)
            {
                continue;
            }
            {
                var activitystage = GameRuntimeData.FindActivitystage(chapter.StoryChapter.id);

                if (activitystage != null && activitystage.lavetime > 0)
                {
                    count += activitystage.lavetime;
                }
            }
        }

        return count;
    }

    /// <summary>
    /// Totals the attempts left across type 0 event chapters after subtracting the times recorded
    /// on each chapter's first stage. Chapters without an activity entry, and those whose first
    /// stage is a HIGHER_LEVEL_CHALLENGE, are skipped. Only positive remainders count: lavetime 5
    /// with 2 used adds 3, while lavetime 1 with 4 used adds nothing.
    /// </summary>
    public static int GetGoachasingNumber()
    {
        int count = 0;

        for (int i = 2001; i <= StoryInfo.EventsChapterMax; ++i)
        {
            ChapterInfo chapter = GameRuntimeData.StoryInfo.GetChapterInfo(i);
            if (chapter == null)
            {
                continue;
            }
            if (chapter.StoryChapter.type != 0)
            {
                continue;
            }
            Card2pb.StoryStage[] stageIds = GameInfoDatabase.FindStories(chapter.StoryChapter.id, 1);
            if (stageIds != null && stageIds.Length > 0 && stageIds[0].is_challenge == (int)Card2pb.StageChallenge.HIGHER_LEVEL_CHALLENGE)
                continue;

            var activitystage = GameRuntimeData.FindActivitystage(chapter.StoryChapter.id);

            if (activitystage != null)
            {

                int roundTime = 0;
                if (stageIds != null && stageIds.Length > 0 && stageIds[0] != null)
                {
                    var zxTime = GameRuntimeData.FindUserZhiXian(chapter.StoryChapter.id, stageIds[0].stage_id);
                    if (zxTime != null)
                    {
                        roundTime = zxTime.times;
                    }
                }

                int time = (activitystage.lavetime - roundTime);
                if (time > 0)
                {
                    count += time;
                }
            }
        }

        return count;
    }
    
    /// <summary>
    /// Click callback shared by every row. It looks up the chapter's first stage, and only when
    /// StoryInfo knows that stage does it close this widget and open the stage info on the main
    /// stage with the EventsStory battle source.
    /// </summary>
    void ShowStages(ChapterInfo info, Card2pb.Activitystage activity)
    {
        Card2pb.StoryStage[] stageIds = GameInfoDatabase.FindStories(info.StoryChapter.id, 1);
        StageInfo first = null;
        if (stageIds != null && stageIds.Length > 0)
        {
            first = GameRuntimeData.StoryInfo.GetStageInfo(stageIds[0].id);
            if (first != null)
            {
                OnBtnBack();
                StateMainStage.share.ToEventStageInfo(first, BattleFromType.EventsStory);
            }
        }
    }

    /// <summary>
    /// 判断当前活动关卡在活动时间内，如果是，返回true
    /// </summary>
    public static bool IsActivityStageOpen(ChapterInfo info)
    {
        // Open means the server time falls in the half-open window from startdate to startdate
        // plus duration. With startdate 1000 and duration 3600, times 1000 through 4599 count as
        // open and 4600 does not. A chapter with no activity entry counts as closed.
        bool result = false;

        var aStage = GameRuntimeData.FindActivitystage(info.StoryChapter.id);
        if (aStage != null && GameRuntimeData.userinfo.now_server_time >= aStage.startdate && GameRuntimeData.userinfo.now_server_time < aStage.startdate + info.StoryChapter.duration)
        {
            result = true;
        }

        return result;
    }

    /// <summary>
    /// 用户点击了本段关卡多次，返回true
    /// </summary>
    public static bool IsUserCanceledActivityStage(ChapterInfo info)
    {
        // Stores, on the chapter info, the activity start date it last saw. The first call for a
        // given startdate records it and returns false; later calls with the same startdate return
        // true, and a new startdate starts the cycle again. The updated info is written back into
        // ChapterInfos under the chapter id.
        bool result = false;

        var aStage = GameRuntimeData.FindActivitystage(info.StoryChapter.id);
        if (aStage != null)
        {
            if (info.activityStartTime == aStage.startdate)
            {
                result = true;
            }
            else
            {
                info.activityStartTime = aStage.startdate;
                GameRuntimeData.StoryInfo.ChapterInfos[info.StoryChapter.id] = info;
            }
        }

        return result;
    }

    /// <summary>
    /// 返回true，弹出活动提示窗
    /// </summary>
    public static bool QuickEnterActivityStageConfirm(int chapterId, Action callback = null)
    {
        // Unknown chapters return false without showing anything.
        ChapterInfo chapterinfo = GameRuntimeData.StoryInfo.GetChapterInfo(chapterId);
        if (chapterinfo == null)
        {
            return false;
        }
        string confirmTip = string.Empty;
        string cancelTip = string.Empty;
        {
            // Only chapter 2104 assigns the confirm and cancel texts.
            if (chapterId == 2104)
            {
                confirmTip = MLString.Text00518;
                cancelTip = MLString.Text00519;
            }
        }

        // Short-circuit evaluation means IsUserCanceledActivityStage runs only while the stage is
        // open. Its first call records the start date, so within the stored ChapterInfos the box
        // appears at most once per activity start.
        if (WidgetStateEventsStory.IsActivityStageOpen(chapterinfo) && !WidgetStateEventsStory.IsUserCanceledActivityStage(chapterinfo))
        {
            WidgetStateConfirmBox.Create(StateManager.share, StateManager.share.ngui_2d_root, true, new WarningBoxData()
                {
                    head = MLString.Text00003,
                    body = confirmTip
                }, n1 =>
            {
                // Result 1 does nothing. Result 0 opens a second warning box with the cancel text,
                // and callback runs only once that box reports back, whatever its result.
                if (n1 == 1)
                {

                }
                else if (n1 == 0)
                {
                    TStateWarningBox.Create(new WarningBoxData()
                        {
                            head = MLString.Text00003,
                            body = cancelTip,
                        },n2 =>
                    {
                        if (callback != null)
                        {
                            callback();
                        }
                    });
                }
            }, true);
            // true means the confirm box was shown, not that the user accepted.
            return true;
        }
        return false;
    }

    public override void OnBackKey(Action leftAction = null, Action rightAction = null)
    {
        // The back key only closes the widget, unlike the on-screen back button.
        OnBtnBack();
    }
}
