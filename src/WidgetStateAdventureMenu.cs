/*
 * Drives the adventure menu. On entry it builds the UI from a prefab, wires each activity button
 * to a handler and takes a snapshot of money, gems and action points. Each frame, OnUpdate steps
 * the three counters through NumberRefresher and runs setIcons, which uses setIcon to recompute
 * every activity icon's lock and countdown against server time. Button handlers check the unlock
 * state and the activity's start and end times. They then show a tip, fetch missing data from the
 * server first, or hide or destroy the menu and hand control to another state. The static share
 * field and isPopUp let outside code and the back key act on the instance that is currently open.
 */
using UnityEngine;
using Color = UnityEngine.Color;
using System;
using Card2pb;

public class WidgetStateAdventureMenu : WidgetState
{
    #region UI Variables...
    /// <summary>
    /// Found by name in OnEnter. UpdateUI checks each label for null, so a prefab without one of
    /// these children simply shows nothing for it.
    /// </summary>
    private UILabel label_gem_n;
    private UILabel label_money_n;
    private UILabel label_tili_n;
    /// <summary>
    /// Each refresher gets its old* value by ref and its now* target. A true result from any of
    /// them makes OnUpdate redraw the labels.
    /// </summary>
    private NumberRefresher moneyRefresher = new NumberRefresher();
    private NumberRefresher gemRefresher = new NumberRefresher();
    private NumberRefresher tiliRefresher = new NumberRefresher();
    /// <summary>
    /// The old* values are what the labels currently show. The now* values below are the latest
    /// figures read from GameRuntimeData in UpdateUI.
    /// </summary>
    private long oldGem;
    private long oldMoney;
    private long oldTili;
    private long nowGem;
    private long nowMoney;
    private long nowTili;
    /// <summary>
    /// Comes from the user-level table. If the level lookup finds nothing, the previous value
    /// stays, which is 0 before the first successful lookup.
    /// </summary>
    private long maxTili;
    private long nowyuanshi;
    /// <summary>
    /// Set by Create to the newly created widget. The static SetActive reaches the menu through it.
    /// </summary>
    public static WidgetStateAdventureMenu share = null;
    #endregion

    /// <summary>
    /// Assigned in OnEnter and set to null in OnLeave. Most handlers and setIcons dereference it
    /// without a check, so they rely on being called only between those two points.
    /// </summary>
    private ui_widget_adventure_battle_menu ui;

    public WidgetStateAdventureMenu()
    {
    }

    /// <summary>
    /// setAnimation reads ui right after CreateWidget returns, so ui must already be assigned by
    /// then. OnBackKey is registered on the widget's own game object.
    /// </summary>
    public static WidgetStateAdventureMenu Create(SceneState state_parent, GameObject ui_parent, bool mask_exsit = false, object data = null, System.Action<int> action_destroy_me = null, string animation = null)
    {
        share = CreateWidget<WidgetStateAdventureMenu>(state_parent, ui_parent, data, action_destroy_me);
        share.setAnimation(animation);
        WidgetStateBackKey.Attach(share.gameObject, share.OnBackKey);
		return share;
    }

    /// <summary>
    /// Stops any playback and then plays the named state. If the UI root has no Animator, nothing
    /// happens.
    /// </summary>
    private void setAnimation(string animation)
    {
        Animator animator = ui.gameObject.GetComponent<Animator>();
        if (animator != null)
        {
            animator.StopPlayback();
            animator.Play(animation);
        }
    }

    /// <summary>
    /// Toggles only the UI root, not the widget's own game object, unlike hideAdventrueMenu. Does
    /// nothing when no instance or UI exists.
    /// </summary>
    public static void SetActive(bool _active)
    {
        if (null != share && null != share.ui)
        {
            share.ui.gameObject.SetActive(_active);
        }
    }

    /// <summary>
    /// Order matters here. The UI root must exist before any child lookups. The counters are
    /// snapshotted before UpdateUI so the labels have values to show. Guide runs last because it
    /// anchors guides to buttons that are fully set up by then.
    /// </summary>
    public override void OnEnter()
    {
        CreateUIRoot("ui_new/ui_widget_adventure_battle_menu");
        ui = mUIRoot.GetComponent<ui_widget_adventure_battle_menu>(); 

        GenericHelper.NGUIOnClickSound(ui.btn_close.gameObject,         OnCloseButton);
        GenericHelper.NGUIOnClickSound(ui.btn_quest.gameObject,         OnQuestButton);
        GenericHelper.NGUIOnClickSound(ui.btn_raid.gameObject,          OnRaidButton);
        GenericHelper.NGUIOnClickSound(ui.btn_ranking.gameObject,       OnRankingButton);
        GenericHelper.NGUIOnClickSound(ui.btn_guild.gameObject,         OnGuildButton);
        GenericHelper.NGUIOnClickSound(ui.btn_12palace.gameObject,      On12PalaceButton);
        GenericHelper.NGUIOnClickSound(ui.btn_pvp.gameObject,           OnPvpButton);
        GenericHelper.NGUIOnClickSound(ui.btn_union_boss.gameObject,    OnUnionBoss);
        GenericHelper.NGUIOnClickSound(ui.btn_union_war.gameObject,     OnUnionWar);

        GenericHelper.NGUIOnClickSound(ui.btn_relaychallenge.gameObject, OnRelayChallengeButton);
        GenericHelper.NGUIOnClickSound(ui.btn_trial.gameObject, OnTrialButton);

        GenericHelper.NGUIOnClickSound(ui.btn_lawchaos_battle.gameObject, OnBtnLawchaosBattle);
        // The law-chaos button starts hidden. setIcon only toggles the button's lock and time
        // children, never the button itself, so it stays hidden.
        ui.btn_lawchaos_battle.gameObject.SetActive(false);
        // FindChildByName is tested through Unity's object-to-bool conversion, so a prefab without
        // this child is skipped.
        GameObject comingsoon = GenericHelper.FindChildByName(ui.btn_12palace.gameObject, "comingsoon");
        if (comingsoon)
        {
            comingsoon.SetActive(false);
        }            

        ui.label_bravely.text = MLString.adventureMenuTip; 
        ui.label_raid.text = MLString.WorldbossAppear; 
        ui.label_adventure_maintitle.text = MLString.AdventureMainTitle;

        label_money_n = GenericHelper.FindChildWidgetByName<UILabel>(mUIRoot, "GoldCountLab");
        label_gem_n = GenericHelper.FindChildWidgetByName<UILabel>(mUIRoot, "StoneCountLab");
        label_tili_n = GenericHelper.FindChildWidgetByName<UILabel>(mUIRoot, "BodyPointLab");

        GameObject btn_add_tili = GenericHelper.FindChildByName(mUIRoot, "add_bodyPoint");
        GenericHelper.NGUIOnClickSound(btn_add_tili, OnAddActionPoint);

        GameObject btn_add_gem = GenericHelper.FindChildByName(mUIRoot, "add_gem");
        GenericHelper.NGUIOnClickSound(btn_add_gem, OnBtnRecharge);

        GameObject btn_add_money = GenericHelper.FindChildByName(mUIRoot, "add_money");
        GenericHelper.NGUIOnClickSound(btn_add_money, OnBtnAlchemy);

        // Both copies start equal, so the labels open on the current values and not partway
        // through a count.
        oldMoney = nowMoney = GameRuntimeData.userinfo.money;
        oldGem = nowGem = GameRuntimeData.userinfo.gem;
        oldTili = nowTili = GameRuntimeData.userinfo.action_point;

        CheckRaid();
        setIcons();
        UpdateUI();

        Guide();
    }

    /// <summary>
    /// Once ui is null, the static SetActive and setAnim skip their work.
    /// </summary>
    public override void OnLeave()
    {
        base.OnLeave();

        if (null != ui)
        {
            ui = null;
        }
    }

    //是否高亮raid
    public void CheckRaid()
    {
        // Both children are used without a null check, so the prefab must contain them.
        // StateMainStage.share must also exist. showAdventrueMenu calls this again when the menu
        // returns.
        GameObject raidon = GenericHelper.FindChildByName(mUIRoot, "raidon");
        GameObject raidoff = GenericHelper.FindChildByName(mUIRoot, "raidoff");
        if (StateMainStage.share.isRaid)
        {
            raidon.SetActive(true);
            raidoff.SetActive(false);
        }
        else
        {
            raidon.SetActive(false);
            raidoff.SetActive(true);
        }
    }

    /// <summary>
    /// Called from OnEnter and again on every frame from OnUpdate, so countdowns and lock icons
    /// follow server time. Always-open activities pass -1 for both times. The world boss passes
    /// empty child names and relies on the default unlock of true. Unlock messages are discarded
    /// here.
    /// </summary>
    private void setIcons()
    {
        bool unlock;

        string message;
        //竞技场icon
        UnlockHelper.AdventureUnlock(AdventureType.AdvRanking, out unlock, out message);
        setIcon(ui.btn_ranking.gameObject, GameRuntimeData.userinfo.arena_start_time, GameRuntimeData.userinfo.arena_end_time, "label_ranking_limit", "lock", unlock);
        //世界boss
        setIcon(ui.btn_raid.gameObject, GameRuntimeData.userinfo.worldboss_start_time, GameRuntimeData.userinfo.worldboss_end_time, "", "");
        //12试炼
        UnlockHelper.AdventureUnlock(AdventureType.AdvCrusade, out unlock, out message);
        setIcon(ui.btn_12palace.gameObject, GameRuntimeData.userinfo.challenge_start_time, GameRuntimeData.userinfo.challenge_end_time, "label_12palace_limit", "lock", unlock);
        //藏宝icon
        UnlockHelper.AdventureUnlock(AdventureType.AdvGeocaching, out unlock, out message);
        setIcon(ui.btn_relaychallenge.gameObject, GameRuntimeData.userinfo.gold_rush_start_time, GameRuntimeData.userinfo.gold_rush_end_time, "label_relauChallenge_limit", "lock", unlock);
        //试炼
        UnlockHelper.AdventureUnlock(AdventureType.AdvTrial, out unlock, out message);
        setIcon(ui.btn_trial.gameObject, -1, -1, "", "lock", unlock);
        //工会战icon
        setIcon(ui.btn_union_war.gameObject, GameRuntimeData.GameUserInfo.userSociatyBattle.start_time, GameRuntimeData.GameUserInfo.userSociatyBattle.end_time, "label_union_war_limit", "lock", isUnionWar(out message));
        //公会boss
        setIcon(ui.btn_union_boss.gameObject, GameRuntimeData.GameUserInfo.userSociatyBoss.start_time, GameRuntimeData.GameUserInfo.userSociatyBoss.end_time, "label_union_boss_limit", "lock", UnlockHelper.UnionUnlock());
        //公会战
        setIcon(ui.btn_guild.gameObject, -1, -1, "", "lock", UnlockHelper.UnionUnlock());
        //极冥战
        UnlockHelper.AdventureUnlock(AdventureType.AdvLawChaosBattle, out unlock, out message);
        setIcon(ui.btn_lawchaos_battle.gameObject, -1, -1, "", "lock", unlock);
    }

    /// <summary>
    /// Works as a decision table on the start time p1, the end time p2, the current server time and
    /// unlock. If p1 and p2 are both -1 and the activity is unlocked, both children are hidden. If
    /// a time is 0 or the activity is locked, the lock is shown. Once past p2, the lock is shown
    /// and a one-off time refresh is sent. Strictly between p1 and p2, a countdown is shown.
    /// Otherwise, the lock and a countdown to p2 are both shown.
    /// </summary>
    public static void setIcon(GameObject gameObject, long p1, long p2, string time_label, string lock_object, bool unlock = true)
    {
        GameObject lock_instance = GenericHelper.FindChildByName(gameObject, lock_object);
        GameObject time_instance = GenericHelper.FindChildByName(gameObject, time_label);
        // A -1/-1 pair with unlock false does not match here. It falls to the next branch and
        // shows the lock.
        if (p1 == -1 && p2 == -1 && unlock == true)
        {
            if (lock_instance)
            {
                lock_instance.SetActive(false);
            }
            if (time_instance)
            {
                time_instance.SetActive(false);
            }
        }
        else if (p1 == 0 || p2 == 0 || unlock == false)
        {
            if (lock_instance)
            {
                lock_instance.SetActive(true);
            }
            if (time_instance)
            {
                time_instance.SetActive(false);
            }
        }
        else if (GameRuntimeData.userinfo.now_server_time - p2 > 0)
        {       
            if (lock_instance)
            {
                lock_instance.SetActive(true);
            }
            if (time_instance)
            {
                time_instance.SetActive(false);
            }
            // The flag is static. Only the first expired icon in the whole process sends
            // UpdateUserTimeAll, and nothing in this class resets the flag. The response is
            // ignored.
            if (!isUpdateUserTimeAllAction)
            {
                var url = WWWURL.UpdateUserTimeAll;
                WWWRequest _request = WWWRequestHelper.SendRequest2<PublicResponse>(url, (response) =>
                {
                    if (response.status)
                    {
                    }
                });
                isUpdateUserTimeAllAction = true;
            }        
        }
        else
        {
            // Both comparisons are strict. With p1=500 and p2=1000, a server time of exactly 500
            // lands in the else branch below.
            if (GameRuntimeData.userinfo.now_server_time - p1 > 0 && GameRuntimeData.userinfo.now_server_time - p2 < 0)
            {
                if (lock_instance)
                {
                    lock_instance.SetActive(false);
                }
                if (time_instance)
                {
                    time_instance.SetActive(true);
                }
                // Subtracting two DateTimes gives a TimeSpan, so Days is whole days and Hours runs
                // from 0 to 23.
                var time = MyTime.ConvertUnixTimeToDateTime(p2) - MyTime.ConvertUnixTimeToDateTime(GameRuntimeData.userinfo.now_server_time);
                if (time_instance)
                {
                    UILabel label = time_instance.GetComponent<UILabel>();
                    label.text = MLString.AdventureRemain;
                    // Example: 90061 seconds left gives Days=1 and 01:01:01, so the label reads
                    // remaining, 1, day, then 01:01:01, drawn in black.
                    if (time.Days > 0)
                    {
                        label.text += time.Days + MLString.AdventureDay; 
                    }
                    label.text += time.Hours.ToString("d2") + ":" + time.Minutes.ToString("d2") + ":" + time.Seconds.ToString("d2");
                    // Less than ten hours left with no whole day, for example 09:00:00, turns the
                    // countdown red.
                    if(time.Days <= 0 && time.Hours < 10)
                        label.color = Color.red;
                    else
                        label.color = Color.black;
                }
            }
            else
            {
                if (lock_instance)
                {
                    lock_instance.SetActive(true);
                }
                if (time_instance)
                {
                    time_instance.SetActive(true);
                }
                // This branch covers the time before p1 and the exact boundary instants. It still
                // measures the span to p2, not to p1.
                var time = MyTime.ConvertUnixTimeToDateTime(p2) - MyTime.ConvertUnixTimeToDateTime(GameRuntimeData.userinfo.now_server_time);
                if (time_instance)
                {
                    UILabel label = time_instance.GetComponent<UILabel>();
                    label.text = MLString.AdventureDayUntil;
                    if (time.Days > 0)
                    {
                        label.text += time.Days + MLString.AdventureDay; 
                    }
                    label.text += time.Hours.ToString("d2") + ":" + time.Minutes.ToString("d2") + ":" + time.Seconds.ToString("d2");
                }
            }
        }
    }

    /// <summary>
    /// Initialised once, when the class is first used. Every handler below shows it when an
    /// activity window is unset or closed.
    /// </summary>
    public static string nonReminders = MLString.AdventureNonReminders;
    private static bool isUpdateUserTimeAllAction = false;

    /// <summary>
    /// The now* targets only change inside UpdateUI. New values in GameRuntimeData are therefore
    /// picked up only when a refresher is still moving or when something else calls UpdateUI, such
    /// as the recharge, alchemy and action-point callbacks.
    /// </summary>
    public override void OnUpdate()
    {
        bool refreshed = false;
        if (moneyRefresher.Refresh(ref oldMoney, nowMoney))
        {
            refreshed = true;
        }
        if (gemRefresher.Refresh(ref oldGem, nowGem))
        {
            refreshed = true;
        }
        if (tiliRefresher.Refresh(ref oldTili, nowTili))
        {
            refreshed = true;
        }
        if (refreshed)
        {
            UpdateUI();
        }
        // Runs every frame, whether or not a counter changed, so the countdowns tick each second.
        setIcons();
    }

    /// <summary>
    /// Reads new targets first but displays the old* values. A change in userinfo therefore appears
    /// as the refreshers step old* toward the new now* on later frames.
    /// </summary>
    private void UpdateUI()
    {
        nowMoney = GameRuntimeData.userinfo.money;
        nowGem = GameRuntimeData.userinfo.gem;
        nowTili = GameRuntimeData.userinfo.action_point;

        UserLevel elemUserlevel = GameInfoDatabase.FindUserLevel(GameRuntimeData.userinfo.level);
        if (null != elemUserlevel)
        {
            maxTili = elemUserlevel.max_action_point;
        }

        if (label_gem_n != null)
        {
            label_gem_n.text = oldGem.ToString();
        }
        if (label_money_n != null)
        {
            label_money_n.text = oldMoney.ToString();
        }
        if (label_tili_n != null)
        {
            // Shown as current over maximum, for example 45/120.
            label_tili_n.text = oldTili + "/" + maxTili;
        }
    }

	/// <summary>
	/// A chain of guide attempts in which the first InitData that returns true ends the method.
	/// Stage 1101 not passed tries the first-stage guide. Stage 1121 passed with the draw-card
	/// group finished tries the second one. An unfinished stage-4 group resumes from the map but
	/// does not end the chain. The remaining guides are then tried in a fixed order, each anchored
	/// to its own button.
	/// </summary>
	public void Guide()
	{
        StageInfo stage = GameRuntimeData.StoryInfo.GetStageInfo(1101);
        if (stage == null || !stage.IsPass)
        {
            if (GuideManager.Share.InitData(ui.btn_quest.transform, GuideType.Guide_1stChuangGuan_Go_Menu))
            {
                return;
            }
        }

        StageInfo stage2 = GameRuntimeData.StoryInfo.GetStageInfo(1121);
        if (stage2 != null && stage2.IsPass)
        {
            if (GuideManager.Share.IsGroupFinish(GuideType.Guide_drawcard2_GoDrawCard))
            {
                if (GuideManager.Share.InitData(ui.btn_quest.transform, GuideType.Guide_2thChuangGuan_Go_Menu))
                {
                    return;
                }
            }
        }

        if (!GuideManager.Share.IsGroupFinish(GuideType.Guide_stage4_ClickStage4))
        {
            // Resumes the group already in progress. Only when none is in progress does it fall
            // back to the next forced group. The results of both calls are ignored.
            int group = GuideManager.Share.CurrentUnfinishGroup();
            if (group > 0)
            {
                if (GuideManager.Share.GroupStartFromMap(group))
                {
                }
            }
            else
            {
                int forceGroup = GuideManager.Share.GetNextForceGuideGroup();
                if (forceGroup > 0)
                {
                    if (GuideManager.Share.GroupStartFromMap(forceGroup))
                    {
                    }
                }
            }
        }

        if (GuideManager.Share.InitData(ui.btn_quest.transform, GuideType.Guide_fixchuangguan_stage))
        {
            return;
        }

        if (GuideManager.Share.InitData(ui.btn_quest.transform, GuideType.Guide_Team_End))
        {
            return;
        }

        if (GuideManager.Share.InitData(ui.btn_quest.transform, GuideType.Guide_Gear_End))
        {
            return;
        }

        if (GuideManager.Share.InitData(ui.btn_relaychallenge.transform, GuideType.Guide_goldrush_clickhuodong))
        {
            return;
        }

        if (GuideManager.Share.InitData(ui.btn_ranking.transform, GuideType.Guide_Ranking_ClickHuoDong))
        {
            return;
        }

        if (GuideManager.Share.InitData(ui.btn_trial.transform, GuideType.Guide_Trial_ClickHuoDong))
        {
            return;
        }

        if (GuideManager.Share.InitData(ui.btn_raid.transform, GuideType.Guide_scoreringboss_Go))
        {
            return;
        }

        if (GuideManager.Share.InitData(ui.btn_12palace.transform, GuideType.Guide_Crusade_ClickHuoDong))
        {
            return;
        }
    }

    #region 按钮........
    /// <summary>
    /// The fight-point request is sent with an empty callback, and the menu is destroyed right away
    /// without waiting for it.
    /// </summary>
    private void OnCloseButton(GameObject go)
    {
        WWWRequestHelper.SendRequest2<PublicResponse>(WWWURL.GetFightPoint, (response) =>
        {
        });
        DestroyMe();
    }

    /// <summary>
    /// If chapter 2 is missing or locked, jump straight into chapter 1 of the kept difficulty (101
    /// hard, 201 very hard, as the map's chapters are numbered) and disable this menu's
    /// colliders so no second tap lands during the change. Otherwise open the level select as a
    /// popup.
    /// </summary>
    private void OnQuestButton(GameObject go)
	{
		// Without a main stage the button does nothing.
		if (StateMainStage.share != null)
		{
            ChapterInfo chapter = GameRuntimeData.StoryInfo.GetChapterInfo(2);
            if (chapter == null || !chapter.IsUnlock())
            {
                GenericHelper.SetEnableBoxCollider(mUIRoot, false);
                // With InHardDiff at 0, this targets chapter 1. The menu's colliders stay off;
                // hideAdventrueMenu is handed over to run later.
                WidgetStateLevelSelect.ToStageSelectDirect(1 + StateStageSelect.InHardDiff * 100, hideAdventrueMenu);
            }
            else
            {
                // Set before the popup opens, so the back key leaves the menu alone until the
                // popup's destroy callback clears the flag.
                isPopUp = true;
                WidgetStateLevelSelect _menu = WidgetStateLevelSelect.Create(this, StateManager.share.ngui_2d_root, true, null, (_r) =>
                {
                    closePopUP();
                });
                if (_menu != null)
                {
                    // The level select receives hideAdventrueMenu so it can hide this menu once a
                    // stage is entered.
                    _menu.UpdateInfo(hideAdventrueMenu);
                }
            }
        }
    }

    private void OnRaidButton(GameObject go)
    {
        Debug.Log("OnRaidButton");

        // Hides instead of destroying, so showAdventrueMenu can bring the menu back later.
        hideAdventrueMenu();
        StateManager.share.ToMainMenu(StateMainMenu.MainMenuType.WorldBoss);
    }

    private void OnTrialButton(GameObject go)
    {
        Debug.Log("OnTrialButton");
        
        string message;
        bool unlock;
        UnlockHelper.AdventureUnlock(AdventureType.AdvTrial, out unlock, out message);
        if (!unlock)    // 项目没有解锁，提醒
        {
            MessageBoxMgr.instance.PopTip("", message);
        }
        else    // 项目已解锁，进入
        {
            // Depends on StateMainStage.share existing, which is not checked here.
            StateMainStage.share.ToEventStory(true);            
        }
    }

    /// <summary>
    /// The window is strict. With start=100 and end=200, server times of 100 or 200 both get the
    /// tip. The cloud loader is created first if needed, because its Share is dereferenced right
    /// after.
    /// </summary>
    void GoRelayChallenge(long startTime, long endTime)
    {
        if (GameRuntimeData.userinfo.now_server_time - startTime > 0 && GameRuntimeData.userinfo.now_server_time - endTime < 0)
        {
            if (LoadingUI_Cloud.Share == null)
            {
                LoadingUI_Cloud.Create(() => { });
            }

            // callbackRelayChallengeButton runs once the cloud opening finishes.
            StartCoroutine(LoadingUI_Cloud.Share.CloudOpen(1, callbackRelayChallengeButton));
        }
        else
        {
            MessageBoxMgr.instance.PopTip("", nonReminders);
        }
    }

    /// <summary>
    /// There are three gates in order: the unlock check, both gold-rush times being non-zero, and,
    /// if no gold-rush record is loaded, a server fetch before entering. The callback reads the
    /// times again when it runs, so values set by the response are the ones used. The response
    /// status is not checked.
    /// </summary>
    private void OnRelayChallengeButton(GameObject go)
    {
        Debug.Log("OnRelayChallengeButton");

        string message;
        bool unlock;
        UnlockHelper.AdventureUnlock(AdventureType.AdvGeocaching, out unlock, out message);
        if (!unlock)    // 项目没有解锁，提醒
        {
            MessageBoxMgr.instance.PopTip("", message);
        }
        else if (GameRuntimeData.userinfo.gold_rush_start_time == 0 || GameRuntimeData.userinfo.gold_rush_end_time == 0)
        {
            MessageBoxMgr.instance.PopTip("", nonReminders);
        }
        else    // 项目已解锁，进入
        {
            if (GameRuntimeData.GameUserInfo.userGoldRush == null || GameRuntimeData.GameUserInfo.userGoldRush.user_id == 0)
            {
                WWWRequest _request = WWWRequestHelper.SendRequest2<PublicResponse>(WWWURL.getGoldRush, (response) =>
                {
                    GoRelayChallenge(GameRuntimeData.userinfo.gold_rush_start_time, GameRuntimeData.userinfo.gold_rush_end_time);
                });
            }
            else
            {
                GoRelayChallenge(GameRuntimeData.userinfo.gold_rush_start_time, GameRuntimeData.userinfo.gold_rush_end_time);
            }
        }
    }

    private void callbackRelayChallengeButton()
    {
        hideAdventrueMenu();
        StateManager.share.ToArena(StateArena.ArenaMenuType.ArenaTreause);
    }

    /// <summary>
    /// The zero check reads userinfo directly, while the window check uses the parameters. Callers
    /// pass those same userinfo fields.
    /// </summary>
    private void Goto12(long startTime, long endTime)
    {
        if (GameRuntimeData.userinfo.challenge_start_time == 0 || GameRuntimeData.userinfo.challenge_end_time == 0)
        {
            MessageBoxMgr.instance.PopTip("", nonReminders);
            return;
        }

        if (GameRuntimeData.userinfo.now_server_time - startTime > 0 && GameRuntimeData.userinfo.now_server_time - endTime < 0)
        {
            hideAdventrueMenu();
            StateManager.share.ToCrusade();
        }
        else
        {
            MessageBoxMgr.instance.PopTip("", nonReminders);
        }
    }

    private void On12PalaceButton(GameObject go)
    {
        Debug.Log("On12PalaceButton");

        string message;
        bool unlock;
        UnlockHelper.AdventureUnlock(AdventureType.AdvCrusade, out unlock, out message);
        if (!unlock)    // 项目没有解锁，提醒
        {
            MessageBoxMgr.instance.PopTip("", message);
        }
        else    // 项目已解锁，进入
        {
            // The challenge list is fetched when it is null or empty. Goto12 then runs in the
            // response callback.
            if ((GameRuntimeData.GameUserInfo.userChallenge == null) || (GameRuntimeData.GameUserInfo.userChallenge.Count == 0))
            {
                WWWRequest _request = WWWRequestHelper.SendRequest2<PublicResponse>(WWWURL.getChallenge, (response) =>
                {
                    Goto12(GameRuntimeData.userinfo.challenge_start_time, GameRuntimeData.userinfo.challenge_end_time);
                });
            }
            else
            {
                Goto12(GameRuntimeData.userinfo.challenge_start_time, GameRuntimeData.userinfo.challenge_end_time);
            }
        }
    }

    /// <summary>
    /// Unlike Goto12, this switches to the arena before hiding the menu.
    /// </summary>
    private void GotoRanking(long startTime, long endTime)
    {
        if (GameRuntimeData.userinfo.arena_start_time == 0 || GameRuntimeData.userinfo.arena_end_time == 0)
        {
            MessageBoxMgr.instance.PopTip("", nonReminders);
            return;
        }

        if (GameRuntimeData.userinfo.now_server_time - startTime > 0 && GameRuntimeData.userinfo.now_server_time - endTime < 0)
        {
            StateManager.share.ToArena(StateArena.ArenaMenuType.ArenaMenuRanking);
            hideAdventrueMenu();
        }
        else
        {
            MessageBoxMgr.instance.PopTip("", nonReminders);
        }
    }

    private void OnRankingButton(GameObject go)
    {
        Debug.Log("OnRankingButton");

        string message;
        bool unlock;
        UnlockHelper.AdventureUnlock(AdventureType.AdvRanking, out unlock, out message);
        if (!unlock)    // 项目没有解锁，提醒
        {
            MessageBoxMgr.instance.PopTip("", message);
        }
        else    // 项目已解锁，进入
        {
            GotoRanking(GameRuntimeData.userinfo.arena_start_time, GameRuntimeData.userinfo.arena_end_time);
        }
    }

    /// <summary>
    /// Non-members are sent to the union screen. For members, an empty member list first triggers a
    /// public-chat request. Otherwise the cloud opens and leads to the union lobby.
    /// </summary>
    private void OnGuildButton(GameObject go)
    {
        Debug.Log("OnGuildButton");
        if (!UnlockHelper.UnionUnlock())
        {
            string message = UnlockHelper.GetUnionUnlockMessage();
            MessageBoxMgr.instance.PopTip("", message);
            return;
        }

        if (GameRuntimeData.GameUserInfo.userInfo.sociaty_id > 0)
        {
            if (LoadingUI_Cloud.Share == null)
            {
                LoadingUI_Cloud.Create(() => { });
            }

            var array = GameRuntimeData.GameUserInfo.sociatyLeaguerInfo;
            if (array == null || array.Count == 0)
            {
                // 最后一条记录
                GetPublicChatRequest request = new GetPublicChatRequest();
                // int.MaxValue asks for the newest chat entries. The reply arrives in
                // getChatCallback.
                request.last_time = int.MaxValue;
                WWWRequestHelper.SendRequest2<GetPublicChatRequest, GetPublicChatResponse>(WWWURL.game_url + "Chat/getPublicChat", request, getChatCallback);
            }
            else
            {
                StartCoroutine(LoadingUI_Cloud.Share.CloudOpen(1, callbackGuildButton));
            }
        }
        else
        {
            DestroyMe();
            StateMainMenu.share.ToUnion();
        }
    }

    private void callbackGuildButton()
    {
        DestroyMe();
        StateMainMenu.share.ToUnionLobby();
    }

    /// <summary>
    /// Shared by the guild, union boss and union war paths. It always continues to
    /// callbackGuildButton, so the boss and war paths that go through chat end in the lobby and not
    /// in their own screen. LoadingUI_Cloud.Share must already exist, which the callers ensure
    /// before sending.
    /// </summary>
    private void getChatCallback(Card2pb.GetPublicChatResponse response)
    {        
        StartCoroutine(LoadingUI_Cloud.Share.CloudOpen(1, callbackGuildButton));
    }

    void OnBtnRecharge(GameObject go)
    {
        Debug.Log("OnBtnRecharge");
        // The main stage hero is hidden before the recharge page opens.
        if (StateMainStage.share != null)
        {
            StateMainStage.share.HideHero();
        }
        ToRechargePage();
    }

    /// <summary>
    /// Opened on the top panel. Its destroy callback calls UpdateUI so the counters pick up a new
    /// gem total.
    /// </summary>
    public void ToRechargePage()
    {
        WidgetStateRecharge _widget = WidgetStateRecharge.Create(StateManager.share, StateManager.share.ngui_top_panel, true, null, (_r) =>
        {
        	UpdateUI();
        }, true);
    }

    void OnBtnAlchemy(GameObject go)
    {
        Debug.Log("OnBtnAlchemy");
        ToAlchemyPage();
    }

    /// <summary>
    /// The unlock check uses the ranking activity's flag. Every outcome sets isPopUp and passes
    /// closePopUP for both the tip's buttons and the mode widget's destroy callback, so the back
    /// key waits until these close.
    /// </summary>
    private void OnPvpButton(GameObject go)
    {
        Debug.Log("OnPvpButton");

        string message;
        bool unlock;
        UnlockHelper.AdventureUnlock(AdventureType.AdvRanking, out unlock, out message);
        if (!unlock)    // 项目没有解锁，提醒
        {
            isPopUp = true;
            MessageBoxMgr.instance.PopTip("", message, closePopUP, closePopUP);
            return;
        }

        if (GameRuntimeData.userinfo.pvp3v3_start_time == 0 || GameRuntimeData.userinfo.pvp3v3_end_time == 0)
        {
            isPopUp = true;
            MessageBoxMgr.instance.PopTip("", nonReminders, closePopUP, closePopUP);
            return;
        }

        // Strict window on the 3v3 start and end times, the same form used by the other
        // activities.
        if (GameRuntimeData.userinfo.now_server_time - GameRuntimeData.userinfo.pvp3v3_start_time > 0 && GameRuntimeData.userinfo.now_server_time - GameRuntimeData.userinfo.pvp3v3_end_time < 0)
        {
            isPopUp = true;
            WidgetStatePvpMode.Create(StateMainMenu.share, StateManager.share.ngui_2d_root, true, null, (_r) =>
            {
                closePopUP();
            });
        }
        else
        {
            isPopUp = true;
            MessageBoxMgr.instance.PopTip("", nonReminders, closePopUP, closePopUP);
        }
    }

    /// <summary>
    /// Its destroy callback calls UpdateUI so the money counter catches up.
    /// </summary>
    public void ToAlchemyPage()
    {
        WidgetStateAlchemy _widget = WidgetStateAlchemy.Create(StateManager.share, StateManager.share.ngui_2d_root, true, null, (_r) =>
        {
        	UpdateUI();
        }, true);
    }

    void OnAddActionPoint(GameObject go)
    {
        // UpdateUI is passed as the callback, so the action-point label moves toward the new value
        // after buying.
        TopbarPanel.BuyActionPoint(UpdateUI);
    }
    #endregion

    #region 工会战........
    /// <summary>
    /// Checks run in order: union unlocked, both boss times non-zero, server time strictly inside
    /// the window, and then membership. Non-members are sent to the union screen even while the
    /// boss is active.
    /// </summary>
    private void OnUnionBoss(GameObject go)
    {
        Debug.Log("OnUnionBoss");

        if(!UnlockHelper.UnionUnlock())
        {
            string message = UnlockHelper.GetUnionUnlockMessage();
            MessageBoxMgr.instance.PopTip("", message);
            return;
        }

        if((GameRuntimeData.GameUserInfo.userSociatyBoss.start_time == 0) || (GameRuntimeData.GameUserInfo.userSociatyBoss.end_time == 0))
        {
            MessageBoxMgr.instance.PopTip("", nonReminders);
            return;
        }

        if(GameRuntimeData.userinfo.now_server_time - GameRuntimeData.GameUserInfo.userSociatyBoss.start_time > 0 && GameRuntimeData.userinfo.now_server_time- GameRuntimeData.GameUserInfo.userSociatyBoss.end_time < 0)
        {
            if(GameRuntimeData.GameUserInfo.userInfo.sociaty_id > 0)
            {
                if (LoadingUI_Cloud.Share == null)
                {
                    LoadingUI_Cloud.Create(() => { });
                }

                var array = GameRuntimeData.GameUserInfo.sociatyLeaguerInfo;
                if (array == null || array.Count == 0)
                {
                    // 最后一条记录
                    GetPublicChatRequest request = new GetPublicChatRequest();
                    request.last_time = int.MaxValue;
                    WWWRequestHelper.SendRequest2<GetPublicChatRequest, GetPublicChatResponse>(WWWURL.game_url + "Chat/getPublicChat", request, getChatCallback);
                }
                else
                {
                    StartCoroutine(LoadingUI_Cloud.Share.CloudOpen(1, callbackUnionBoss));
                }
            }
            else
            {
                DestroyMe();
                StateMainMenu.share.ToUnion();
            }
        }
        else
        {
            MessageBoxMgr.instance.PopTip("", nonReminders);
        }
    }

    /// <summary>
    /// The menu is destroyed before the lobby opens. The boss screen opens only if a lobby instance
    /// exists after the switch.
    /// </summary>
    private void callbackUnionBoss()
    {
        DestroyMe();
        StateMainMenu.share.ToUnionLobby();
        if (StateUnionLobby.share != null)
        {
            StateUnionLobby.share.ToUnionBoss();
        }
    }

    /// <summary>
    /// Follows the same steps as OnUnionBoss, but with isUnionWar as the first gate and the war
    /// times as the window.
    /// </summary>
    private void OnUnionWar(GameObject go)
    {
        string message;
        if (!isUnionWar(out message))
        {
            isPopUp = true;
            MessageBoxMgr.instance.PopTip("", message, closePopUP, closePopUP);
            return;
        }

        if ((GameRuntimeData.GameUserInfo.userSociatyBattle.start_time == 0) || (GameRuntimeData.GameUserInfo.userSociatyBattle.end_time == 0))
        {
            isPopUp = true;
            MessageBoxMgr.instance.PopTip("", nonReminders, closePopUP, closePopUP);
            return;
        }

        if (GameRuntimeData.userinfo.now_server_time - GameRuntimeData.GameUserInfo.userSociatyBattle.start_time > 0 && GameRuntimeData.userinfo.now_server_time - GameRuntimeData.GameUserInfo.userSociatyBattle.end_time < 0)
        {
            if (GameRuntimeData.GameUserInfo.userInfo.sociaty_id > 0)
            {
                if (LoadingUI_Cloud.Share == null)
                {
                    LoadingUI_Cloud.Create(() => { });
                }

                var array = GameRuntimeData.GameUserInfo.sociatyLeaguerInfo;
                if (array == null || array.Count == 0)
                {
                    // 最后一条记录
                    GetPublicChatRequest request = new GetPublicChatRequest();
                    request.last_time = int.MaxValue;
                    WWWRequestHelper.SendRequest2<GetPublicChatRequest, GetPublicChatResponse>(WWWURL.game_url + "Chat/getPublicChat", request, getChatCallback);
                }
                else
                {
                    StartCoroutine(LoadingUI_Cloud.Share.CloudOpen(1, callbackUnionWar));
                }
            }
            else
            {
                DestroyMe();
                StateMainMenu.share.ToUnion();
            }
        }
        else
        {
            MessageBoxMgr.instance.PopTip("", nonReminders);
        }
    }

    private void callbackUnionWar()
    {
        DestroyMe();
        StateMainMenu.share.ToUnionLobby();
        if (StateUnionLobby.share != null)
        {
            StateUnionLobby.share.ToUnionwar();
        }
    }

    /// <summary>
    /// Players outside a union pass as soon as unions are unlocked. Members also need the union
    /// level to reach the configured minimum and the member count to reach the configured number.
    /// For example, with a minimum of 3, a level-2 union fails with a message formatted with 3.
    /// setIcons also calls this every frame to drive the war button's lock.
    /// </summary>
    public static bool isUnionWar(out string message)
    {
        if (!UnlockHelper.UnionUnlock())
        {
            message = UnlockHelper.GetUnionUnlockMessage();
            return false;
        }

        if (GameRuntimeData.GameUserInfo.userInfo.sociaty_id > 0)
        {
            if (GameRuntimeData.GameUserInfo.userSociaty.level < GameInfoDatabase.gameinfoConfig.sociatyBattleConfig.min_sociaty_level)
            {
                message = string.Format(MLString.Gonghuizhandengjibuzu, GameInfoDatabase.gameinfoConfig.sociatyBattleConfig.min_sociaty_level);
                return false;
            }
            else if (GameRuntimeData.GameUserInfo.userSociaty.count < GameInfoDatabase.gameinfoConfig.sociatyBattleConfig.personal_number_limit)
            {
                message = MLString.gonghuirenshubuzunounionwar;
                return false;
            }
        }

        message = "";
        return true;
    }
    #endregion

    /// <summary>
    /// The menu is destroyed only after the unlock check passes. Otherwise a tip is shown and
    /// isPopUp holds off the back key.
    /// </summary>
    private void OnBtnLawchaosBattle(GameObject go)
    {
        string message;
        bool unlock;
        UnlockHelper.AdventureUnlock(AdventureType.AdvLawChaosBattle, out unlock, out message);
        if (!unlock)    // 项目没有解锁，提醒
        {
            isPopUp = true;
            MessageBoxMgr.instance.PopTip("", message, closePopUP, closePopUP);
            return;
        }

        DestroyMe();
        StateMainMenu.share.ToLawChaosBattle();
    }

    #region 隐藏冒险菜单........
    /// <summary>
    /// The Animator is disabled first, then the widget's game object is deactivated. The UI root
    /// keeps its own active state.
    /// </summary>
    internal void hideAdventrueMenu()
    {
        setAnim(false);
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Both the UI root and the widget are reactivated, because either may have been turned off, by
    /// the static SetActive or by hideAdventrueMenu. The raid highlight is then refreshed.
    /// </summary>
    internal void showAdventrueMenu()
    {
        ui.gameObject.SetActive(true);
        gameObject.SetActive(true);
        CheckRaid();
    }

    internal void setAnim(bool p)
    {
        if (ui != null)
        {
            Animator animator = ui.gameObject.GetComponent<Animator>();
            if (animator != null)
            {
                animator.enabled = p;
            }
        }
    }
    #endregion

    #region 手机返回键.........
    /// <summary>
    /// True while a tip or popup opened by this menu is showing. Cleared through closePopUP
    /// callbacks.
    /// </summary>
    private bool isPopUp = false;
    public void closePopUP()
    {
        isPopUp = false;
    }

    /// <summary>
    /// Closes the menu only when none of the named overlays is open, no item dialog or popup of
    /// this menu is showing and the UI root is active. If the UI was hidden through SetActive, the
    /// back key is ignored. Both action parameters go unused.
    /// </summary>
    public override void OnBackKey(System.Action leftAction = null, System.Action rightAction = null)
    {
        if(WidgetStateEventsStory.share == null && WidgetStateRecharge.share == null && WidgetStateAlchemy.share == null
            && !TopbarPanel.isPopupUseItemDialog && !isPopUp && ui.gameObject.activeSelf)
        {
            DestroyMe();
        }
    }
    #endregion
}
