/*
 * Lets the player pick a PvP mode. It fills the mode panel, locks each 3v3 button behind its
 * unlock check, and picks today's time window for each 3v3 mode from the pvp config.
 * UpDateLimitTime runs once on enter and stores those windows. Update then compares server time
 * against them every frame and sets the open flags that the click handlers test. Entering a mode
 * writes the static mPvpMode, closes this widget and switches to the arena matching menu. OnLeave
 * destroys the UI and clears the static share and the stored windows.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Card2pb;

public class WidgetStatePvpMode : WidgetState
{
    /// <summary>
    /// Static, so the chosen mode outlives this widget after it destroys itself; it holds None
    /// until a mode is picked, then the last choice.
    /// </summary>
    public static PvpMode mPvpMode = PvpMode.None;
    public enum PvpMode
    {
        None,
        Strength5v5,            //5v5强度
        Fair3v3,                //3v3秀场
        Strength3v3,            //3v3强度
    }

    /// <summary>
    /// Sprite for a 3v3 button that can be entered; new_all_zr_ann2 is used while the button is
    /// locked or outside its window.
    /// </summary>
    string new_all_zr_ann1 = "new_all_zr_ann1";
    string new_all_zr_ann2 = "new_all_zr_ann2";

    List<PvpOnlineTime> fair_3v3_limit = new List<PvpOnlineTime>();
    List<PvpOnlineTime> strength_3v3_limit = new List<PvpOnlineTime>();

    /// <summary>
    /// Window picked for today by UpDateLimitTime; it stays null when no config entry matches
    /// today's weekday, and Update then leaves that button as OnEnter set it.
    /// </summary>
    PvpOnlineTime pvp_3v3_fair_time;
    PvpOnlineTime pvp_3v3_strength_time;

    /// <summary>
    /// Set only by Update; the 3v3 click handlers do nothing until it is true, so a click before
    /// Update has run cannot enter.
    /// </summary>
    bool open3v3mode;
    bool open3v3strengthmode;

    public static WidgetStatePvpMode share = null;
    ui_widget_pvp_mode ui = null;

    /// <summary>
    /// The static share is set here and again in Awake; the back key is routed to OnBackKey, which
    /// closes the widget.
    /// </summary>
    public static WidgetStatePvpMode Create(SceneState state_parent,
        GameObject ui_parent,
        bool mask_exsit = false,
        object data = null,
        Action<int> action_destroy_me = null)
    {
        share = CreateWidget<WidgetStatePvpMode>(state_parent, ui_parent, data, action_destroy_me);
        WidgetStateBackKey.Attach(share.gameObject, share.OnBackKey);
        return share;
    }

    void Awake()
    {
        share = this;
    }

    public override void OnEnter()
    {
        CreateUIRoot("ui_new/ui_widget_pvp_mode");

        ui = mUIRoot.GetComponent<ui_widget_pvp_mode>();

        // Both window lists and ui must be set before UpDateLimitTime, which reads the lists and
        // writes the limit labels.
        fair_3v3_limit = GameInfoDatabase.gameinfoConfig.pvpConfig.thvth_time;

        strength_3v3_limit = GameInfoDatabase.gameinfoConfig.pvpConfig.thvth_fair_time;

        UpDateLimitTime();

        ui.label_3v3_fair_desc.text = MLString.RealModeFair;
        ui.label_3v3_strength_desc.text = MLString.RealModeStrength;

        ui.label_3v3_fair_enter.text = MLString.textCrusadeDiffEnter;
        ui.label_3v3_strength_enter.text = MLString.textCrusadeDiffEnter;
        ui.label_5v5_enter.text = MLString.textCrusadeDiffEnter;

        GenericHelper.NGUIOnClickSound(ui.btn_back.gameObject, (obj) =>
        {
            OnBtnBack();
        });

        //3v3秀场模式开启
        if (UnlockHelper.IsUnlock(1203))
        {
            // Unlocked: the click enters only while Update has found the server time inside
            // today's window. The locked branch instead pops the unlock message and never looks at
            // the window.
            ui.btn_3v3_fair_enter.GetComponent<UISprite>().spriteName = new_all_zr_ann1;
            ui.pgo_3v3_fair_lock.SetActive(false);
            GenericHelper.NGUIOnClickSound(ui.btn_3v3_fair_enter.gameObject, (obj) =>
            {
                if (open3v3mode)
                    OnBtnPvPMode(PvpMode.Fair3v3);
            });
        }
        else
        {
            ui.btn_3v3_fair_enter.GetComponent<UISprite>().spriteName = new_all_zr_ann2;
            ui.pgo_3v3_fair_lock.SetActive(true);
            GenericHelper.NGUIOnClickSound(ui.btn_3v3_fair_enter.gameObject, (obj) =>
            {
                var s = UnlockHelper.GetUnlockMessage(1203);
                MessageBoxMgr.instance.PopTip("", s);
            });
        }
        //3v3强度模式开启
        if (UnlockHelper.IsUnlock(2407))
        {
            // Same two branches as the fair button, keyed on unlock 2407 and the
            // open3v3strengthmode flag.
            ui.pgo_3v3_strength_lock.SetActive(false);
            ui.btn_3v3_strength_enter.GetComponent<UISprite>().spriteName = new_all_zr_ann1;
            GenericHelper.NGUIOnClickSound(ui.btn_3v3_strength_enter.gameObject, (obj) =>
            {
                if (open3v3strengthmode)
                    OnBtnPvPMode(PvpMode.Strength3v3);
            });
        }
        else
        {
            ui.pgo_3v3_strength_lock.SetActive(true);
            ui.btn_3v3_strength_enter.GetComponent<UISprite>().spriteName = new_all_zr_ann2;
            GenericHelper.NGUIOnClickSound(ui.btn_3v3_strength_enter.gameObject, (obj) =>
            {
                var s = UnlockHelper.GetUnlockMessage(2407);
                MessageBoxMgr.instance.PopTip("", s);
            });
        }

        Guide();

    }

    void Guide()
    {
        if (GuideManager.Share.InitData(ui.btn_3v3_fair_enter.transform, GuideType.Guide_Fair3v3_Enter))
        { return;}

    }

    void OnBtnPvPMode(PvpMode mode)
    {
        // Every case below closes and opens arena matching in the same way, so the chosen mode is
        // kept only in this static field.
        mPvpMode = mode;
        switch (mPvpMode)
        {
            case PvpMode.None:
                // OnBtnBack destroys this widget before the switch to the arena.
                OnBtnBack();
                StateManager.share.ToArena(StateArena.ArenaMenuType.ArenaMenuMatching);
                break;

            case PvpMode.Strength5v5:
                OnBtnBack();
                StateManager.share.ToArena(StateArena.ArenaMenuType.ArenaMenuMatching);
                break;

            case PvpMode.Fair3v3:
                OnBtnBack();
                StateManager.share.ToArena(StateArena.ArenaMenuType.ArenaMenuMatching);
                break;

            case PvpMode.Strength3v3:
                OnBtnBack();
                StateManager.share.ToArena(StateArena.ArenaMenuType.ArenaMenuMatching);
                break;
        }

    }

    void OnBtnBack()
    {
        DestroyMe();
    }

    /// <summary>
    /// For each 3v3 mode, picks the first config entry for today's weekday that has not yet ended,
    /// and falls back to the first entry for today if every one has ended. Times compare as
    /// hh:mm:ss strings, and fixed-width zero padding makes string order match clock order, as long
    /// as the config uses the same format. Example: at 14:30:00, with today's entries
    /// 12:00:00–13:00:00 and 20:00:00–21:00:00, the first fails both tests. The second is chosen
    /// because 14:30:00 sorts before 20:00:00.
    /// </summary>
    void UpDateLimitTime()
    {
        int now_time = GameRuntimeData.userinfo.now_server_time;
        DateTime time = MyTime.ConvertUnixTimeToDateTime(now_time);
        string currentTime = string.Format("{0:hh\\:mm\\:ss}", time.TimeOfDay);
        // DayOfWeek gives 0 for Sunday through 6 for Saturday; the day tests below also accept a
        // config start_day of 7 as Sunday.
        int dayInWeek = (int)time.DayOfWeek;

        foreach (var item in fair_3v3_limit)
        {
            if (dayInWeek == item.start_day || ((dayInWeek == 0 && item.start_day == 7)|| (dayInWeek == 7 && item.start_day == 0)))
            {
                // With start_time before end_time, this is true whenever now is not after
                // end_time, so a running window and a later one both match.
                if (currentTime.CompareTo(item.start_time) <= 0 || currentTime.CompareTo(item.end_time) <= 0)
                {
                    pvp_3v3_fair_time = item;
                    ui.label_3v3_fair_limit.text = string.Format(MLString.RealTimeModeTimeLimit, item.start_time, item.end_time);
                    // break keeps the first match in list order.
                    break;
                }
            }
        }

        foreach (var item in strength_3v3_limit)
        {
            if (dayInWeek == item.start_day || ((dayInWeek == 0 && item.start_day == 7) || (dayInWeek == 7 && item.start_day == 0)))
            {
                if (currentTime.CompareTo(item.start_time) <= 0 || currentTime.CompareTo(item.end_time) <= 0)
                {
                    pvp_3v3_strength_time = item;
                    ui.label_3v3_strength_limit.text = string.Format(MLString.RealTimeModeTimeLimit, item.start_time, item.end_time);
                    break;
                }
            }
        }

        // Fallback when no unfinished window is left today: show the first of today's entries so
        // the label still has hours. Update keeps the button closed because now is already past
        // that window's end.
        if (pvp_3v3_fair_time == null)
        {
            foreach (var item in fair_3v3_limit)
            {
                if (dayInWeek == item.start_day || ((dayInWeek == 0 && item.start_day == 7) || (dayInWeek == 7 && item.start_day == 0)))
                {
                    pvp_3v3_fair_time = item;
                    ui.label_3v3_fair_limit.text = string.Format(MLString.RealTimeModeTimeLimit, item.start_time, item.end_time);
                    break;
                }
            }
        }

        if (pvp_3v3_strength_time == null)
        {
            foreach (var item in strength_3v3_limit)
            {
                if (dayInWeek == item.start_day || ((dayInWeek == 0 && item.start_day == 7) || (dayInWeek == 7 && item.start_day == 0)))
                {
                    pvp_3v3_strength_time = item;
                    ui.label_3v3_strength_limit.text = string.Format(MLString.RealTimeModeTimeLimit, item.start_time, item.end_time);
                    break;
                }
            }
        }

    }

    public override void OnUpdate()
    {
    }

    void Update()
    {
        // Built the same way as in UpDateLimitTime so the string comparisons line up.
        int now_time = GameRuntimeData.userinfo.now_server_time;
        DateTime time = MyTime.ConvertUnixTimeToDateTime(now_time);
        string currentTime = string.Format("{0:hh\\:mm\\:ss}", time.TimeOfDay);

        if (pvp_3v3_fair_time != null)
        {
            // Open only when start_time <= now <= end_time, with both ends inclusive: at exactly
            // 20:00:00 or 21:00:00 a 20:00:00–21:00:00 window counts as open.
            if (currentTime.CompareTo(pvp_3v3_fair_time.start_time) >= 0 && currentTime.CompareTo(pvp_3v3_fair_time.end_time) <= 0)
            {
                ui.btn_3v3_fair_enter.GetComponent<UISprite>().spriteName = new_all_zr_ann1;
                open3v3mode = true;
            }
            else
            {
                ui.btn_3v3_fair_enter.GetComponent<UISprite>().spriteName = new_all_zr_ann2;
                open3v3mode = false;
            }
        }

        // The strength button is refreshed only when unlocked, so a locked one keeps its locked
        // sprite; the fair check above has no unlock test.
        if (UnlockHelper.IsUnlock(2407) && pvp_3v3_strength_time!=null)
        {
            if (currentTime.CompareTo(pvp_3v3_strength_time.start_time) >= 0 && currentTime.CompareTo(pvp_3v3_strength_time.end_time) <= 0)
            {
                ui.btn_3v3_strength_enter.GetComponent<UISprite>().spriteName = new_all_zr_ann1;
                open3v3strengthmode = true;
            }
            else
            {
                ui.btn_3v3_strength_enter.GetComponent<UISprite>().spriteName = new_all_zr_ann2;
                open3v3strengthmode = false;
            }
        }
    }

    /// <summary>
    /// Releases the UI root and the widget object, drops the static share and forgets both windows,
    /// so a new instance picks them again; ResManager.ClearUp runs last.
    /// </summary>
    public override void OnLeave()
    {
        if (mUIRoot != null)
        {
            GameObject.Destroy(mUIRoot);
        }
        if (gameObject != null)
        {
            GameObject.Destroy(gameObject);
        }
        if (share != null)
        {
            share = null;
        }
        if (pvp_3v3_fair_time != null)
        {
            pvp_3v3_fair_time = null;
        }
        if (pvp_3v3_strength_time != null)
        {
            pvp_3v3_strength_time = null;
        }
        ResManager.ClearUp();
    }

    /// <summary>
    /// The left and right actions are ignored; the back key just closes the widget.
    /// </summary>
    public override void OnBackKey(Action leftAction = null, Action rightAction = null)
    {
        OnBtnBack();
    }
}
