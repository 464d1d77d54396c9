/*
 * A guild-war reward window with four tabs (daily kills, daily kill combo, daily victory and guild
 * win streak) whose claim states all come from one stored server reply. Init fills three reward
 * lists from the game's reward table by type and sends a query request; its reply is stored in
 * serverResponse and opens the daily-kill tab. Each tab handler sets rewardType, calls
 * UpdateButton to redraw the tab and hint sprites, and for list tabs binds a wrap list whose row
 * callbacks compute each row's status. A claim button sends a typed request, replaces
 * serverResponse with the reply, shows the reward popup and rebuilds the same tab. Closing reports
 * to the caller whether anything is still claimable.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Card2pb;

using Debug = UnityEngine.Debug;

public class WidgetsNewUnionWarReward : WidgetState
{
    /// <summary>
    /// Creates the widget through CreateWidget on first access and caches it in the static instance
    /// field, so later reads return the same object.
    /// </summary>
    public static WidgetsNewUnionWarReward Instance
    {
        get
        {
            if(instance == null)
            {
                instance = CreateWidget<WidgetsNewUnionWarReward>();
            }
            return instance;
        }
    }

    /// <summary>
    /// These values are cast to int for UpdateGetButton, which treats any positive value as claimed
    /// and -1 as claimable, so Rewarded must stay positive and HasReward must stay -1.
    /// </summary>
    enum RewardStatus
    {
        NotFinish = 0,
        Rewarded = 1,
        HasReward = -1,
    }
    ui_newunionwar_widgets_reward UI { get; set; }

    /// <summary>
    /// Selects which tab RefreshReward and UpdateButton act on; every tab handler sets it before
    /// redrawing. It starts on DayKill, the tab Init opens.
    /// </summary>
    private GuildRewardType rewardType = GuildRewardType.DayKill;

    /// <summary>
    /// The active tab gets the light sprite name and the others the dark one; OnRewardDayvictory
    /// reuses the same names for its claim button states.
    /// </summary>
    private string StrLightButName = "new_all_ann1";
    private string StrDarkButName = "new_all_ann2";
    /// <summary>
    /// Defaults that UpdateGetButton uses for claimable and claimed buttons when its work or
    /// notwork argument is empty.
    /// </summary>
    private string StrWorkButName = "new_all_ann1";
    private string StrNotworkButName2 = "new_all_ann2";

    static WidgetsNewUnionWarReward instance = null;

    /// <summary>
    /// Filled by Init from rewardArena by type and kept in table order; list positions double as
    /// row indexes in the wrap lists.
    /// </summary>
    private List<RewardArena> dayKillRewards;
    private List<RewardArena> dayKillComboRewards;
    private List<RewardArena> guildWinRewards;

    /// <summary>
    /// Built by OnGuildWin with one entry per rank, so a tier covering ranks 2 to 4 appears three
    /// times and row index + 1 equals the rank.
    /// </summary>
    private List<RewardArena> guildWIndRewardsPerDay;

    /// <summary>
    /// Null until Init's first reply arrives; each claim reply replaces it, so status checks read
    /// the latest server state. Current counts (killNum, serialKillNum, is_win and others) sit at
    /// top level, while claim markers sit under data.
    /// </summary>
    private getSociatyBattleRewardResponse serverResponse;

    /// <summary>
    /// Set by Show and read only by OnClose.
    /// </summary>
    private Action<bool> showHintcallback = null;

    /// <summary>
    /// Reports false to the callback at once, without reading serverResponse or any reward list.
    /// </summary>
    public void HasReward(Action<bool> callback)
    {
        callback(false);
    }

    /// <summary>
    /// Redraws the current tab by calling its handler; the handlers ignore their GameObject
    /// argument, so null is passed.
    /// </summary>
    public void RefreshReward()
    {
        if (rewardType == GuildRewardType.DayKill)
            OnRewardDayKill(null);
        else if (rewardType == GuildRewardType.DayKillCombo)
            OnRewardDayKillCombo(null);
        else if (rewardType == GuildRewardType.DayVictory)
            OnRewardDayvictory(null);
        else if (rewardType == GuildRewardType.GuildWin)
            OnGuildWin(null);
    }

    /// <summary>
    /// Scans the tiers in order and stops at the first claimable one; claimed and unfinished tiers
    /// are not reported, so the result is only HasReward or NotFinish.
    /// </summary>
    RewardStatus HasDayKillReward()
    {
        for (int i = 0; i < dayKillRewards.Count; i++)
        {
            var rs = HasDayKillReward_(i);
            if (rs == RewardStatus.HasReward)
                return rs;
        }
        return RewardStatus.NotFinish;
    }

    /// <summary>
    /// A tier counts as claimed when its dan appears in data.killNum. List&lt;int&gt;.Find returns
    /// the match or 0 when nothing matches, so a result of 0 counts as unclaimed, and the tier
    /// becomes claimable once killNum reaches dan. Example: killNum 12, dan 10 and data.killNum {5}
    /// give HasReward; data.killNum {5, 10} gives Rewarded.
    /// </summary>
    RewardStatus HasDayKillReward_(int i)
    {
        if (serverResponse.data != null && serverResponse.data.killNum != null)
        {
            int targetReward = serverResponse.data.killNum.Find(x => x == dayKillRewards[i].dan);
            if (targetReward <= 0)
            {
                if (serverResponse.killNum >= dayKillRewards[i].dan)
                    return RewardStatus.HasReward;
                return RewardStatus.NotFinish;
            }
            return RewardStatus.Rewarded;   
        }
        // Without claim data no tier is marked claimed, so only the kill count decides.
        if (serverResponse.killNum >= dayKillRewards[i].dan)
            return RewardStatus.HasReward;
        return RewardStatus.NotFinish;
    }

    RewardStatus HasDayComboReward()
    {
        for (int i = 0; i < dayKillComboRewards.Count; i++)
        {
            var rs = HasDayComboReward_(i);
            if (rs == RewardStatus.HasReward)
                return rs;
        } 
        return RewardStatus.NotFinish;
    }

    /// <summary>
    /// Same rule as HasDayKillReward_, but it reads serialKillNum and the data.serialKillNum claim
    /// list against the combo tiers.
    /// </summary>
    RewardStatus HasDayComboReward_(int i)
    {
        if (serverResponse.data != null && serverResponse.data.serialKillNum != null)
        {
            int targetReward = serverResponse.data.serialKillNum.Find(x => x == dayKillComboRewards[i].dan);
            if (targetReward <= 0)
            {
                if (serverResponse.serialKillNum >= dayKillComboRewards[i].dan)
                    return RewardStatus.HasReward;
                return RewardStatus.NotFinish;
            }
            return RewardStatus.Rewarded;
        }

        if (serverResponse.serialKillNum >= dayKillComboRewards[i].dan)
            return RewardStatus.HasReward;
        return RewardStatus.NotFinish;
    }

    /// <summary>
    /// Claimable when the top-level is_win is 1 and data.is_win is not 1; data.is_win equal to 1
    /// marks it claimed.
    /// </summary>
    RewardStatus HasGuildDayReward()
    {
        if (serverResponse.is_win == 1)
        {
            if (serverResponse.data != null && serverResponse.data.is_win == 1)
            {
                return RewardStatus.Rewarded;
            }
            else return RewardStatus.HasReward;
        }
        return RewardStatus.NotFinish;
    }

    /// <summary>
    /// Any positive is_serial_win opens this reward, while only data.is_serial_win equal to 1 marks
    /// it claimed.
    /// </summary>
    RewardStatus HasGuildWinReward()
    {
        if (serverResponse.is_serial_win > 0)
        {
            if (serverResponse.data != null && serverResponse.data.is_serial_win == 1)
            {
                return RewardStatus.Rewarded;
            }
            else return RewardStatus.HasReward;
        }
        return RewardStatus.NotFinish;
    }

    /// <summary>
    /// Must run before any tab handler, because they all use UI and the reward lists; Show calls it
    /// the first time.
    /// </summary>
    void Init()
    {
        CreateUIRoot("ui_newunionwar/ui_newunionwar_widgets_reward");
        UI = this.uiroot.GetComponent<ui_newunionwar_widgets_reward>();
        UI.texture_title.mainTexture = ResManager.LoadTexture("image/zi");
        GenericHelper.NGUIOnClickSound(UI.btn_close.gameObject, OnClose);
        GenericHelper.NGUIOnClickSound(UI.btn_1.gameObject, OnRewardDayKill);
        GenericHelper.NGUIOnClickSound(UI.btn_2.gameObject, OnRewardDayKillCombo);
        GenericHelper.NGUIOnClickSound(UI.btn_3.gameObject, OnRewardDayvictory);
        GenericHelper.NGUIOnClickSound(UI.btn_4.gameObject, OnGuildWin);

        dayKillRewards = GameInfoDatabase.info.rewardArena.FindAll(x => x.type == (int)RewardArenaType.guild_day_kill);
        dayKillComboRewards = GameInfoDatabase.info.rewardArena.FindAll(x => x.type == (int)RewardArenaType.guild_everyday_seria);
        guildWinRewards = GameInfoDatabase.info.rewardArena.FindAll(x => x.type == (int)RewardArenaType.guild_serial_win);

        // With dan 0 and type 0 the request names no reward; its reply supplies the initial state
        // the tabs read.
        var request = new getSociatyBattleRewardRequest();
        request.dan = 0;
        request.type = 0;
        WWWRequestHelper.SendRequest2<getSociatyBattleRewardRequest, getSociatyBattleRewardResponse>(
            WWWURL.getSociatyBattleReward,
            request,
            (res) =>
            {
                if (this != null)
                {
                    // The reply is stored before OnRewardDayKill runs because UpdateButton, called
                    // inside it, reads serverResponse.
                    serverResponse = res;
                    OnRewardDayKill(null);
                }

            },
            true, true, 100f);
    }
    /// <summary>
    /// On first show the hint sprites start hidden because no reply exists yet; later shows redraw
    /// from the stored reply. The callback passed in replaces any earlier one.
    /// </summary>
    public WidgetsNewUnionWarReward Show(Action<bool> showhintcallback_)
    {
        if(UI == null)
        {
            instance.Init();
            UI.sprite_hint1.gameObject.SetActive(false);
            UI.sprite_hint2.gameObject.SetActive(false);
            UI.sprite_hint3.gameObject.SetActive(false);
            UI.sprite_hint4.gameObject.SetActive(false);
            this.uiroot.SetActive(true);
        }
        else
        {
            uiroot.SetActive(true);
            // UpdateButton reads serverResponse, so it only runs once the first reply has arrived.
            if (serverResponse != null)
                UpdateButton(true);
        }
        this.showHintcallback = showhintcallback_;
        return this;
    }

    /// <summary>
    /// Tells the caller whether any reward is still claimable so it can show or hide its own hint;
    /// before the first server reply it is not told.
    /// </summary>
    void OnClose(GameObject go)
    {
        if (showHintcallback != null && serverResponse != null)
        {
            var r1 = this.HasDayKillReward();
            var r2 = this.HasDayComboReward();
            var r3 = this.HasGuildDayReward();
            var r4 = this.HasGuildWinReward();
            // Rewarded and NotFinish both count as nothing pending; a single HasReward in any of
            // the four categories sends true.
            showHintcallback( r1 == RewardStatus.HasReward ||
                r2 == RewardStatus.HasReward ||
                r3 == RewardStatus.HasReward ||
                r4 == RewardStatus.HasReward );
        }

        uiroot.SetActive(false);
    }

    public override void OnEnter()
    {
    }

    public override void OnUpdate()
    {
    }

    /// <summary>
    /// Redraws in three passes: tab sprites, then content panels (all hidden, then the active one
    /// shown when isshow is true), then the four hint sprites, each reset before its category check
    /// turns it back on. It needs serverResponse, because the Has checks read it.
    /// </summary>
    void UpdateButton(bool isshow = true)
    {
        UI.sprite_1.spriteName = rewardType == GuildRewardType.DayKill ? StrLightButName : StrDarkButName;
        UI.sprite_2.spriteName = rewardType == GuildRewardType.DayKillCombo ? StrLightButName : StrDarkButName;
        UI.sprite_3.spriteName = rewardType == GuildRewardType.DayVictory ? StrLightButName : StrDarkButName;
        UI.sprite_4.spriteName = rewardType == GuildRewardType.GuildWin ? StrLightButName : StrDarkButName;
        UI.pgo_daykill.SetActive(false);
        UI.pgo_daykillcombo.SetActive(false);
        UI.pgo_dayvictory.SetActive(false);
        UI.pgo_guildwin.SetActive(false);

        if(isshow)
        {
            if (rewardType == GuildRewardType.DayKill)
                UI.pgo_daykill.SetActive(true);
            if (rewardType == GuildRewardType.DayKillCombo)
                UI.pgo_daykillcombo.SetActive(true);
            if (rewardType == GuildRewardType.DayVictory)
                UI.pgo_dayvictory.SetActive(true);
            if (rewardType == GuildRewardType.GuildWin)
                UI.pgo_guildwin.SetActive(true);
        }

        UI.sprite_hint1.gameObject.SetActive(false);
        UI.sprite_hint2.gameObject.SetActive(false);
        UI.sprite_hint3.gameObject.SetActive(false);
        UI.sprite_hint4.gameObject.SetActive(false);

        if (HasDayKillReward() == RewardStatus.HasReward)
        {
            UI.sprite_hint1.gameObject.SetActive(true);
            ShowHideHint hint = ShowHideHint.Attach(
                UI.sprite_hint1.gameObject);
            hint.Apply();
        }
        if (HasDayComboReward() == RewardStatus.HasReward)
        {
            UI.sprite_hint2.gameObject.SetActive(true);
            ShowHideHint hint =
                ShowHideHint.Attach(UI.sprite_hint2.gameObject);
            hint.Apply();
        }
        if (HasGuildDayReward() == RewardStatus.HasReward)
        {
            UI.sprite_hint3.gameObject.SetActive(true);
            ShowHideHint hint = ShowHideHint.Attach(UI.sprite_hint3.gameObject);
            hint.Apply();
        }
        if (HasGuildWinReward() == RewardStatus.HasReward)
        {
            UI.sprite_hint4.gameObject.SetActive(true);
            ShowHideHint hint = ShowHideHint.Attach(UI.sprite_hint4.gameObject);
            hint.Apply();
        }
    }

    /// <summary>
    /// Returns early when UI is null, so RefreshReward before Init does nothing for this tab.
    /// </summary>
    void OnRewardDayKill(GameObject go)
    {
        if(UI == null)
        {
            return;
        }

        rewardType = GuildRewardType.DayKill;
        UI.wrap_list_item.onInitializeItem = OnRewardDayKillItem;
        // Wrap indexes run from 0 down to -(Count-1), and row callbacks take the absolute value to
        // reach list positions. Example: 5 tiers give minIndex -4, and realIndex -3 maps to
        // dayKillRewards[3].
        UI.wrap_list_item.minIndex = -dayKillRewards.Count + 1;
        UI.wrap_list_item.maxIndex = 0;
        UI.wrap_list_item.gameObject.SetActive(true);
        UI.wrap_list_item.ResetScrollView();

        UI.mltext_daykill_hint.text = string.Format(MLString.guild_reward_everyday_hint, "24", "00");
        UpdateButton(true);
    }

    /// <summary>
    /// Fills one row with reward icons, progress text and a claim button whose status comes from
    /// HasDayKillReward_ for this tier.
    /// </summary>
    void OnRewardDayKillItem(GameObject go, int wrapIndex, int realIndex)
    {
        realIndex = Mathf.Abs(realIndex);
        // Rows outside the list are hidden so no stale item stays visible.
        if (realIndex >= dayKillRewards.Count || realIndex < 0)
        {
            Debug.Log(realIndex + "/" + dayKillRewards.Count);
            go.SetActive(false);
            return;
        }
        var r = dayKillRewards[realIndex];
        // Exp, UserExp and Gold entries are left out of the icons, and icon slots beyond the
        // remaining entries are hidden. Example: 4 entries, one of them Gold, fill exactly 3
        // slots.
        var icons = GameInfoDatabase.rewards.randRewardDetail.FindAll(x => x.reward_id == r.reward_id);
        var rwinfos = new List<RewardInfo>();
        for (int j = 0; j < icons.Count; j++)
        {
            var rw = new RewardInfo(icons[j]);
            if (rw.ObjectType != RewardType.Exp &&
                rw.ObjectType != RewardType.UserExp &&
                rw.ObjectType != RewardType.Gold)
                rwinfos.Add(rw);
        }

        var gos = go.GetComponentsInChildren<gadget_icon>();
        for (int j = 0; j < gos.Length; ++j)
        {
            if (j >= rwinfos.Count)
            {
                gos[j].gameObject.SetActive(false);
                continue;
            }
            gos[j].gameObject.SetActive(true);

            var icon = Icons.Get(gos[j].gameObject);
            icon.Init(rwinfos[j]);
            icon.ShowObjectNum();
        }

        UILabel playerName = GenericHelper.FindChildWidgetByName<UILabel>(go, "Label_PlayerName", true);
        var lingqu = GenericHelper.FindChildWidgetByName<UILabel>(go, "label_lingqu", true);
        var button = GenericHelper.FindChildWidgetByName<UISprite>(go, "sprite_lingqu", true);
        var ret = HasDayKillReward_(realIndex);

        string color = string.Empty;
        // Claimed and claimable tiers share one color tag and unfinished tiers get another; the
        // tag prefixes the current kill count in the text.
        if (ret != RewardStatus.NotFinish)
            color = "[3CB371]";
        else
            color = "[FF0000]";
        playerName.text = string.Format(MLString.guild_reward_everyday_kill_desc, 
                                        color + (serverResponse == null ? 0 : serverResponse.killNum),
                                        r.dan);

        UpdateGetButton(button, lingqu, (int)ret, String.Empty, String.Empty, false);
        var btn = GenericHelper.FindChildByName(go, "btn_killlingqu", true);
        // ret is captured when the row is built, so a click acts on the status from that time, and
        // any status other than HasReward ignores the click. The reply replaces serverResponse,
        // pops up the received rewards and rebuilds the tab so rows show the new state.
        GenericHelper.NGUIOnClickSound(btn, (g) =>
        {
            if (ret != RewardStatus.HasReward)
                return;
            var request = new getSociatyBattleRewardRequest();
            request.type = (int)RewardArenaType.guild_day_kill;
            request.dan = r.dan;
            WWWRequestHelper.SendRequest2<getSociatyBattleRewardRequest, getSociatyBattleRewardResponse>(
                WWWURL.getSociatyBattleReward,
                request,
                (res) =>
                {
                    if (this != null)
                    {
                        this.serverResponse = res;
                        var show = RewardShow.Create();

                        show.Init(res.reward, () => { });
                        OnRewardDayKill(null);
                    }

                },
                true, true, 100f);
        });
    
}

    /// <summary>
    /// Maps the int status to label and sprite: a positive value means claimed (claimed text,
    /// notwork sprite), -1 means claimable (claim text, work sprite), and anything else means
    /// unfinished, where the sprite is also disabled unless always_show_button is set.
    /// button.enabled is reset to true first, so a reused row that was unfinished becomes visible
    /// again.
    /// </summary>
    void UpdateGetButton(UISprite button, UILabel lingqu, int result, string notwork = "", string work = "", bool always_show_button = false)
    {
        button.enabled = true;
        if (result > 0)
        {
            lingqu.text = MLString.Text_YiLingQu;
            lingqu.effectStyle = UILabel.Effect.Outline;
            button.spriteName = String.IsNullOrEmpty(notwork) ? StrNotworkButName2 : notwork;
        }
        else if (result == -1)
        {
            lingqu.text = MLString.Text_LingQu;
            lingqu.effectStyle = UILabel.Effect.Outline;
            button.spriteName = String.IsNullOrEmpty(work) ? StrWorkButName : work;
        }
        else
        {
            lingqu.text = "[363636]" + MLString.Text00034 + "[ffffff]";
            lingqu.effectStyle = UILabel.Effect.None;
            if (!always_show_button)
                button.enabled = false;
        }
    }

    /// <summary>
    /// Mirrors OnRewardDayKill for the combo list, but calls UpdateButton before binding the list.
    /// </summary>
    void OnRewardDayKillCombo(GameObject go)
    {
        rewardType = GuildRewardType.DayKillCombo;
        UpdateButton(true);
        UI.wrap_list_item2.onInitializeItem = OnRewardDayKillComboItem;
        UI.wrap_list_item2.minIndex = -dayKillComboRewards.Count + 1;
        UI.wrap_list_item2.maxIndex = 0;
        UI.wrap_list_item2.gameObject.SetActive(true);
        UI.wrap_list_item2.ResetScrollView();

        UI.mltext_daykillcombo_hint.text = string.Format(MLString.guild_reward_everyday_kill_hint, "24", "00");
    }

    void OnRewardDayKillComboItem(GameObject go, int wrapIndex, int realIndex)
    {
        realIndex = Mathf.Abs(realIndex);

        // Unlike the other row callbacks, this one leaves out-of-range rows active.
        if (realIndex >= dayKillComboRewards.Count || realIndex < 0)
        {
            Debug.Log(realIndex + "/" + dayKillComboRewards.Count);
            return;
        }
        var r = dayKillComboRewards[realIndex];
        var icons = GameInfoDatabase.rewards.randRewardDetail.FindAll(x => x.reward_id == r.reward_id);
        var rwinfos = new List<RewardInfo>();
        for (int j = 0; j < icons.Count; j++)
        {
            var rw = new RewardInfo(icons[j]);
            if (rw.ObjectType != RewardType.Exp &&
                rw.ObjectType != RewardType.UserExp &&
                rw.ObjectType != RewardType.Gold)
                rwinfos.Add(rw);
        }

        var gos = go.GetComponentsInChildren<gadget_icon>();
        for (int j = 0; j < gos.Length; ++j)
        {
            if (j >= rwinfos.Count)
            {
                gos[j].gameObject.SetActive(false);
                continue;
            }
            gos[j].gameObject.SetActive(true);
            var icon = Icons.Get(gos[j].gameObject);
            icon.Init(rwinfos[j]);
            icon.ShowObjectNum();
        }

        UILabel nameLabel = GenericHelper.FindChildWidgetByName<UILabel>(go, "Label_PlayerName", true);
        var lingqu = GenericHelper.FindChildWidgetByName<UILabel>(go, "label_lingqu", true);
        var button = GenericHelper.FindChildWidgetByName<UISprite>(go, "sprite_lingqu", true);
        var ret = HasDayComboReward_(realIndex);

        string color = string.Empty;
        if (ret != RewardStatus.NotFinish)
            color = "[3CB371]";
        else if (ret == RewardStatus.NotFinish)
            color = "[FF0000]";

        nameLabel.text = string.Format(MLString.guild_kill_combo_desc,
                                        color + (serverResponse == null ? 0 : serverResponse.serialKillNum),
                                        r.dan);

        UpdateGetButton(button, lingqu, (int)ret, String.Empty, String.Empty, false);
        var btn = GenericHelper.FindChildByName(go, "btn_killlingqu", true);
        GenericHelper.NGUIOnClickSound(btn, (g) =>
        {
            if (ret != RewardStatus.HasReward)
                return;
            var request = new getSociatyBattleRewardRequest();
            // The claim sends the combo type with this tier's dan, and the reply rebuilds the
            // combo tab.
            request.type = (int)RewardArenaType.guild_everyday_seria;
            request.dan = r.dan;
            WWWRequestHelper.SendRequest2<getSociatyBattleRewardRequest, getSociatyBattleRewardResponse>(
                WWWURL.getSociatyBattleReward,
                request,
                (res) =>
                {
                    if (this != null)
                    {
                        this.serverResponse = res;
                        var show = RewardShow.Create();

                        show.Init(res.reward, () => { });
                        OnRewardDayKillCombo(null);
                    }

                },
                true, true, 100f);
        });
    }
    /// <summary>
    /// A single fixed panel, not a list. All icons are hidden first, then refilled from the one
    /// reward entry of type guild_day_serial_win, up to the number of icon slots. No reward type is
    /// filtered out here, and each icon gets its collider enabled.
    /// </summary>
    void OnRewardDayvictory(GameObject go)
    {
        rewardType = GuildRewardType.DayVictory;
        UpdateButton(true);
        var icons = UI.pgo_dayvictory.GetComponentsInChildren<gadget_icon>(true);
        for (int i = 0; i < icons.Length; i++)
            icons[i].gameObject.SetActive(false);

        var r = GameInfoDatabase.info.rewardArena.Find(x => x.type == (int)RewardArenaType.guild_day_serial_win);

        var rwinfosT1 = GameInfoDatabase.rewards.randRewardDetail.FindAll(x => x.reward_id == r.reward_id);
        var rwinfos = new List<RewardInfo>();
        for (int j = 0; j < rwinfosT1.Count && j < icons.Length; j++)
        {
            var rw = new RewardInfo(rwinfosT1[j]);
            rwinfos.Add(rw);
        }

        for (int i = 0; i < rwinfos.Count; ++i)
        {
            icons[i].gameObject.SetActive(true);

            var icon = Icons.Get(icons[i].gameObject);
            icon.Init(rwinfos[i]);
            icon.EnableCollider();
            icon.ShowObjectNum();
        }

        var lingqu = GenericHelper.FindChildWidgetByName<UILabel>(UI.pgo_dayvictory, "label_lingqu", true);
        var button = GenericHelper.FindChildWidgetByName<UISprite>(UI.pgo_dayvictory, "sprite_lingqu", true);
        var btn = GenericHelper.FindChildByName(UI.pgo_dayvictory, ("btn_lingqu"), true);
        // The same decision as HasGuildDayReward, computed inline.
        RewardStatus result = RewardStatus.NotFinish;
        if (serverResponse.is_win == 1)
        {
            if (serverResponse.data != null && serverResponse.data.is_win == 1)
            {
                result = RewardStatus.Rewarded;
            }
            else result = RewardStatus.HasReward;
        }
        Debug.Log(result);

        // The collider is switched back on first because an earlier unfinished draw may have
        // disabled it.
        btn.GetComponent<BoxCollider>().enabled = true;
        if (result == RewardStatus.Rewarded)
        {
            lingqu.text = MLString.Text_YiLingQu;
            lingqu.effectStyle = UILabel.Effect.Outline;
            button.spriteName = StrDarkButName;
        }
        else if (result == RewardStatus.HasReward)
        {
            lingqu.text = MLString.Text_LingQu;
            lingqu.effectStyle = UILabel.Effect.Outline;
            button.spriteName = StrLightButName;
        }
        else
        {
            lingqu.text = MLString.Text00034;
            lingqu.effectStyle = UILabel.Effect.Outline;
            btn.GetComponent<BoxCollider>().enabled = false;
            button.spriteName = StrDarkButName;
        }

        // Each redraw registers the click on the same button again, with result captured for that
        // draw. The claim request carries only the type and no dan.
        GenericHelper.NGUIOnClickSound(btn, (g) =>
        {
            if (result != RewardStatus.HasReward)
                return;
            var request = new getSociatyBattleRewardRequest();
            request.type = (int)RewardArenaType.guild_day_serial_win;
            WWWRequestHelper.SendRequest2<getSociatyBattleRewardRequest, getSociatyBattleRewardResponse>(
                WWWURL.getSociatyBattleReward,
                request,
                (res) =>
                {

                    serverResponse = res;
                    var show = RewardShow.Create();

                    show.Init(res.reward, () => { });
                    OnRewardDayvictory(null);
                },
                true, true, 100f);
        });
    }

    /// <summary>
    /// Picks the tiers whose dan equals win_time, with 0 treated as day 1, and expands each into
    /// one row per rank from min_rank to max_rank.
    /// </summary>
    void OnGuildWin(GameObject go)
    {
        rewardType = GuildRewardType.GuildWin;
        UpdateButton(true);
        if(guildWIndRewardsPerDay == null)
        {
            guildWIndRewardsPerDay = new List<RewardArena>(40);
        }
        guildWIndRewardsPerDay.Clear();
        for (int i = 0; i < guildWinRewards.Count; i++)
        {
            if (guildWinRewards[i].dan == ( serverResponse.win_time != 0 ? serverResponse.win_time : 1 ))
            {
                for (int j = guildWinRewards[i].min_rank; j <= guildWinRewards[i].max_rank; j++)
                {
                    guildWIndRewardsPerDay.Add(guildWinRewards[i]);
                }
            }
        }

        UI.wrap_list_item4.onInitializeItem = OnGuildWarItem;
        UI.wrap_list_item4.minIndex = -guildWIndRewardsPerDay.Count + 1;
        UI.wrap_list_item4.maxIndex = 0;
        UI.wrap_list_item4.gameObject.SetActive(true);
        UI.wrap_list_item4.ResetScrollView();

        // Days up to index get the reached sprite and the rest the other one. Example: win_time 3
        // marks days 1 to 3 of the seven.
        int index = (serverResponse.win_time != 0 ? serverResponse.win_time : 1);
        // The seven day sprites are gathered once and reused on later redraws.
        if (uidays == null)
        {
            uidays = new List<UISprite>();
            uidays.Add(UI.sprite_day1);
            uidays.Add(UI.sprite_day2);
            uidays.Add(UI.sprite_day3);
            uidays.Add(UI.sprite_day4);
            uidays.Add(UI.sprite_day5);
            uidays.Add(UI.sprite_day6);
            uidays.Add(UI.sprite_day7);
        }
        for (int i = 0; i < uidays.Count; ++i)
        {
            if (index >= (i + 1))
            {
                uidays[i].spriteName = "gacaha_change";
            }
            else
            {
                uidays[i].spriteName = "ui_main_userlv_01";
            }
        }
        UI.mltext_guilwin_hint.text = string.Format(MLString.guild_reward_text_rank_hint, "24", "00");
    }
    List<UISprite> uidays;

    /// <summary>
    /// Row realIndex stands for rank realIndex + 1; it shows the tier's icons, the lineup entry at
    /// that position, and a claim button only for the user's own rank.
    /// </summary>
    void OnGuildWarItem(GameObject go, int wrapIndex, int realIndex)
    {
        realIndex = Mathf.Abs(realIndex);

        if (realIndex >= guildWIndRewardsPerDay.Count || realIndex < 0)
        {
            Debug.Log(realIndex + "/" + guildWIndRewardsPerDay.Count);
            go.SetActive(false);
            return;
        }
        var r = guildWIndRewardsPerDay[realIndex];

        var icons = GameInfoDatabase.rewards.randRewardDetail.FindAll(x => x.reward_id == r.reward_id);
        var rwinfos = new List<RewardInfo>();
        for (int j = 0; j < icons.Count; j++)
        {
            var rw = new RewardInfo(icons[j]);
            if (rw.ObjectType != RewardType.Exp &&
                rw.ObjectType != RewardType.UserExp &&
                rw.ObjectType != RewardType.Gold)
                rwinfos.Add(rw);
        }


        var gos = go.GetComponentsInChildren<gadget_icon>();
        for (int j = 0; j < gos.Length; ++j)
        {
            if (j >= rwinfos.Count)
            {
                gos[j].gameObject.SetActive(false);
                continue;
            }
            gos[j].gameObject.SetActive(true);

            var icon = Icons.Get(gos[j].gameObject);
            icon.Init(rwinfos[j]);
            icon.ShowObjectNum();
        }

        var lingqu = GenericHelper.FindChildWidgetByName<UILabel>(go, "label_lingqu", true);
        var button = GenericHelper.FindChildWidgetByName<UISprite>(go, "sprite_lingqu", true);
        var btn = GenericHelper.FindChildByName(go, ("btn_killlingqu"), true);
        UITexture textureRankNum = GenericHelper.FindChildWidgetByName<UITexture>(go, "texture_RankNum", true);
        UILabel labelRankNum = GenericHelper.FindChildWidgetByName<UILabel>(go, ("Label_RankNum"), true);
        // Rank 1 shows the texture, while every other rank prints its number.
        if (realIndex == 0)
        {
            textureRankNum.gameObject.SetActive(true);
            labelRankNum.gameObject.SetActive(false);
        }
        else
        {
            textureRankNum.gameObject.SetActive(false);
            labelRankNum.gameObject.SetActive(true);
            labelRankNum.text = (realIndex + 1).ToString();
        }

        UILabel labelNorank = GenericHelper.FindChildWidgetByName<UILabel>(go, ("label_norank"), true);
        var labelPlayerName = GenericHelper.FindChildWidgetByName<UILabel>(go, "label_playername", true);

        labelNorank.gameObject.SetActive(false);
        labelPlayerName.gameObject.SetActive(false);
        RewardStatus result = RewardStatus.NotFinish;
        // A row is claimable only at the user's own rank: user_rank must lie in the tier's range
        // and equal this row's rank. Example: user_rank 2 in a tier covering 1 to 3 makes only row
        // index 1 claimable.
        if (serverResponse.is_serial_win > 0 &&
            serverResponse.user_rank >= r.min_rank &&
            serverResponse.user_rank <= r.max_rank &&
            serverResponse.user_rank == (realIndex + 1))
        {
            if (serverResponse.data != null && serverResponse.data.is_serial_win == 1)
            {
                result = RewardStatus.Rewarded;
            }
            else result = RewardStatus.HasReward;
        }

        // lineup is read by row index, and rows past its end show the not-yet text.
        if(serverResponse.lineup != null && serverResponse.lineup.Count > realIndex)
        {
            labelPlayerName.gameObject.SetActive(true);
            labelPlayerName.text = string.Format(MLString.guild_text_credits_format, 
                                                 serverResponse.lineup[realIndex].name, 
                                                 serverResponse.lineup[realIndex].score);
        }
        else
        {
            labelNorank.gameObject.SetActive(true);
            labelNorank.text = string.Format(MLString.guild_reward_day_not_yet);
        }

        GenericHelper.NGUIOnClickSound(btn, (g) =>
        {
            if (result != RewardStatus.HasReward)
                return;
            var request = new getSociatyBattleRewardRequest();
            request.type = (int)RewardArenaType.guild_serial_win;
            WWWRequestHelper.SendRequest2<getSociatyBattleRewardRequest, getSociatyBattleRewardResponse>(
                WWWURL.getSociatyBattleReward,
                request,
                (res) =>
                {
                    if (this != null)
                    {
                        serverResponse = res;
                        var show = RewardShow.Create();

                        show.Init(res.reward, () => { });
                        OnGuildWin(null);
                    }
                },
                true, true, 100f);
        });
        // The button is shown for claimable or claimed rows and hidden for all other rows.
        if (result == RewardStatus.HasReward)
        {
            btn.SetActive(true);
            UpdateGetButton(button, lingqu, (int)result, String.Empty, String.Empty, false);
        }
        else if(result == RewardStatus.Rewarded)
        {
            btn.SetActive(true);
            UpdateGetButton(button, lingqu, (int)result, String.Empty, String.Empty, false);
        }
        else
        {
            btn.SetActive(false);
        }
    }
}
