/*
 * Shows one adventure mode at a time and opens it when it is unlocked. OnEnter builds mEntries
 * from GameRuntimeData.adeventuretype, each entry pairing a text key and AdventureType with the
 * action that opens it. The left and right buttons move mIndex around the list, and UpdateUI
 * redraws the name, the lock message and the buttons. Enter checks the lock again, destroys the
 * widget and runs the entry's action. IsHint is static and tells, without an instance, whether the
 * PvP or PvE side still has attempts left.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The adventure hub (ui_new/ui_widget_adventure) of the main stage: it pages through the PvE
/// modes (GameRuntimeData.adeventuretype 1) or the PvP modes (2); Enter opens the shown mode when
/// it is unlocked.
/// </summary>
public class WidgetStateAdventure : WidgetState
{
    /// <summary>
    /// One pageable mode: nameKey is looked up through edStr, type goes to
    /// UnlockHelper.AdventureUnlock, and enter runs after the widget is destroyed.
    /// </summary>
    private class Entry
    {
        public string nameKey;
        public AdventureType type;
        public Action enter;

        public Entry(string nameKey, AdventureType type, Action enter)
        {
            this.nameKey = nameKey;
            this.type = type;
            this.enter = enter;
        }
    }

    protected ui_widget_adventure ui;
    private readonly List<Entry> mEntries = new List<Entry>();
    /// <summary>
    /// Index into mEntries of the mode on screen; reset to 0 in OnEnter.
    /// </summary>
    private int mIndex;

    public static WidgetStateAdventure Create(SceneState state_parent, GameObject ui_parent, bool instant = false, object data = null, Action<int> action_destroy_me = null)
    {
        WidgetStateAdventure widget = CreateWidget<WidgetStateAdventure>(state_parent, ui_parent, data, action_destroy_me);
        WidgetStateBackKey.Attach(widget.gameObject, widget.OnBackKey);
        return widget;
    }

    /// <summary>
    /// PvP is marked while arena challenges are left, PvE while boss dream attempts are left.
    /// </summary>
    public static bool IsHint(QiyuGonfigType type)
    {
        if (GameRuntimeData.userinfo == null)
        {
            return false;
        }
        bool unlock;
        string message;
        // All tests both sides and returns true as soon as either one has something left.
        if (type == QiyuGonfigType.AdvPVP || type == QiyuGonfigType.All)
        {
            UnlockHelper.AdventureUnlock(AdventureType.AdvRanking, out unlock, out message);
            if (unlock && GameRuntimeData.userinfo.arena_less_num > 0)
            {
                return true;
            }
        }
        if (type == QiyuGonfigType.AdvPVE || type == QiyuGonfigType.All)
        {
            UnlockHelper.AdventureUnlock(AdventureType.AdvBossDream, out unlock, out message);
            // Remaining boss dream attempts are the configured count minus those used plus those
            // bought, e.g. 5 - 3 + 1 = 3.
            int left = GameInfoDatabase.gameinfoConfig.bossDreamTime - GameRuntimeData.userinfo.boss_dream_num + GameRuntimeData.userinfo.boss_dream_buy_num;
            if (unlock && left > 0)
            {
                return true;
            }
        }
        return false;
    }

    public override void OnEnter()
    {
        CreateUIRoot("ui_new/ui_widget_adventure");
        ui = mUIRoot.GetComponent<ui_widget_adventure>();
        // Any value other than AdvPVP builds the PvE list.
        if (GameRuntimeData.adeventuretype == (int)QiyuGonfigType.AdvPVP)
        {
            mEntries.Add(new Entry("ui_widget_adventure_battle_menu_mltext_adventure_menu_arena", AdventureType.AdvRanking,
                () => StateManager.share.ToArena(StateArena.ArenaMenuType.ArenaMenuRanking)));
            mEntries.Add(new Entry("ui_widget_adventure_battle_menu_mltext_adventure_menu_pvp", AdventureType.AdvMatching,
                () => WidgetStatePvpMode.Create(StateMainMenu.share, StateManager.share.ngui_2d_root)));
            mEntries.Add(new Entry("ui_widget_adventure_battle_menu_mltext_adventure_lawchaos_battle", AdventureType.AdvLawChaosBattle,
                () => StateMainMenu.share.ToLawChaosBattle()));
        }
        else
        {
            mEntries.Add(new Entry("ui_widget_adventure_battle_menu_mltext_adventure_menu_trial", AdventureType.AdvTrial,
                () => StateMainStage.share.ToEventStory()));
            mEntries.Add(new Entry("ui_widget_trial_boss_mltext_BossMengJing", AdventureType.AdvBossDream,
                () => StateManager.share.ToMainMenu(StateMainMenu.MainMenuType.BossDream)));
            // The crusade and treasure entries send a request first and change state only in the
            // response callback.
            mEntries.Add(new Entry("ui_widget_adventure_battle_menu_mltext_adventure_menu_12palace", AdventureType.AdvCrusade,
                () => WWWRequestHelper.SendRequest2<Card2pb.PublicResponse>(WWWURL.getChallenge, r => StateManager.share.ToCrusade())));
            mEntries.Add(new Entry("ui_widget_adventure_battle_menu_mltext_adventure_menu_raid", AdventureType.AdvWorldBoss,
                () => StateManager.share.ToMainMenu(StateMainMenu.MainMenuType.WorldBoss)));
            mEntries.Add(new Entry("ui_widget_adventure_battle_menu_mltext_adventure_menu_relayChallenge", AdventureType.AdvGeocaching,
                () => WWWRequestHelper.SendRequest2<Card2pb.PublicResponse>(WWWURL.getGoldRush, r => StateManager.share.ToArena(StateArena.ArenaMenuType.ArenaTreause))));
        }
        GenericHelper.NGUIOnClickSound(ui.btn_enter.gameObject, OnEnterButton);
        GenericHelper.NGUIOnClickSound(ui.btn_left.gameObject, go => Page(-1));
        GenericHelper.NGUIOnClickSound(ui.btn_right.gameObject, go => Page(1));
        GenericHelper.NGUIOnClickSound(ui.btn_mask.gameObject, OnMaskClick);
        mIndex = 0;
        // UpdateUI reads mEntries[mIndex], so the list must not be empty; both branches add at
        // least three entries.
        UpdateUI();
    }

    public override void OnLeave()
    {
        base.OnLeave();
        // Leaving shows the main stage hero again, but only when the main stage exists.
        if (StateMainStage.share != null)
        {
            StateMainStage.share.ShowHero();
        }
    }

    public override void OnBackKey(Action leftAction = null, Action rightAction = null)
    {
        DestroyMe();
    }

    private void Page(int step)
    {
        // Adding Count keeps the dividend non-negative, because C# % keeps the sign of the
        // dividend; with 3 entries, index 0 and step -1 give (0 - 1 + 3) % 3 = 2, the last mode.
        mIndex = (mIndex + step + mEntries.Count) % mEntries.Count;
        UpdateUI();
    }

    private void UpdateUI()
    {
        Entry entry = mEntries[mIndex];
        // Without an edStr instance the raw key is shown.
        ui.label_adv_name.text = edStr.Inst != null ? edStr.Inst.GetStr(entry.nameKey) : entry.nameKey;
        bool unlock;
        string message;
        UnlockHelper.AdventureUnlock(entry.type, out unlock, out message);
        ui.label_no_open.gameObject.SetActive(!unlock);
        // The message is set even when the mode is unlocked, while its label is hidden.
        ui.label_no_open.text = message;
        ui.btn_enter.gameObject.SetActive(unlock);
        // Paging buttons are hidden when there is a single mode.
        ui.btn_left.gameObject.SetActive(mEntries.Count > 1);
        ui.btn_right.gameObject.SetActive(mEntries.Count > 1);
    }

    private void OnEnterButton(GameObject go)
    {
        Entry entry = mEntries[mIndex];
        bool unlock;
        string message;
        // The lock is checked again at click time instead of relying on the state UpdateUI drew.
        UnlockHelper.AdventureUnlock(entry.type, out unlock, out message);
        if (!unlock)
        {
            MessageBoxMgr.instance.PopTip(string.Empty, message);
            return;
        }
        // The hub is destroyed before the action runs, so the target screen opens with the hub
        // already closed.
        DestroyMe();
        entry.enter();
    }
}
