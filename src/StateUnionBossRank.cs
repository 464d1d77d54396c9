/*
 * Shows the guild boss leaderboard screen, with four tabs: personal damage ranking, guild ranking,
 * and a reward table for each. InitUI copies the player's personal_rank entries from
 * GameRuntimeData into two row lists. It pads the personal list with zero-damage rows for unranked
 * guild members, and pads the reward list with blank rows up to the number of type-7 reward tiers.
 * Each tab click sets currentunionrankType, switches between the rank and reward scroll views, and
 * calls UpdateUI to rebind the matching UIWrapContent. NGUI then calls OnInitializeItem or
 * OnInitRewardializeItem for each visible row, and these read the same type and lists to fill the
 * row components.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Card2pb;

public class StateUnionBossRank : SceneState
{
    /// <summary>
    /// Selected tab; the four values match buttons btn_1 to btn_4. UpdateUI, both row callbacks and
    /// both count setups switch on it, so a new tab needs a case in each.
    /// </summary>
    public enum unionrankType
    {
        personalrank = 0,//个人榜
        unionrank = 1,//军团榜
        personalreward = 2,//个人奖励
        nunionreward = 3,//军团奖励
    }
    private unionrankType currentunionrankType;
    /// <summary>
    /// Rows for the personal ranking tab: the server's personal_rank entries in their given order,
    /// then noRankList. OnInitializeItem reads it at indexes 0 to sociatyLeaguerInfo.Count - 1.
    /// </summary>
    List<UserSociatyBossPersonalRank> personalRankList = new List<UserSociatyBossPersonalRank>();
    List<UserSociatyBossPersonalRank> noRankList = new List<UserSociatyBossPersonalRank>();
    /// <summary>
    /// Rows for the personal reward tab: the personal_rank entries, then norewardRankList.
    /// OnInitRewardializeItem reads one index per type-7 reward tier.
    /// </summary>
    List<UserSociatyBossPersonalRank> personalrewardRankList = new List<UserSociatyBossPersonalRank>();
    /// <summary>
    /// Blank placeholder rows with user_id 0 for reward tiers nobody holds; user_id 0 also stops
    /// the head button in UnionBossRankItem from sending a request.
    /// </summary>
    List<UserSociatyBossPersonalRank> norewardRankList = new List<UserSociatyBossPersonalRank>();
    /// <summary>
    /// Holds the last detail list found by FindReward; because it is a field, a lookup that finds
    /// nothing returns the previous result.
    /// </summary>
    List<RandRewardDetail> detaillist = new List<RandRewardDetail>();
    
    GameObject btnpersonalrank;
    GameObject btnunionrank;
    GameObject btnpersonalreward;
    GameObject btnunionreward;
    public UIWrapContent wrap_list_item;
    public UIWrapContent wrap_list_reward;
    UILabel Label_leavetime;
    GameObject checkmark1;
    GameObject checkmark2;
    GameObject checkmark3;
    GameObject checkmark4;
    
    protected static new StateUnionBossRank mShare;
    protected ui_union_boss_rank ui;
    public StateUnionBossRank()
	{ }

	/// <summary>
	/// InitUI looks up its widgets under the root built here, so CreateUI must run first.
	/// </summary>
	public override void OnEnter()
    {
        mShare = this;
        this.CreateUI();
        InitUI();
    }

    public override void OnLeave()
    {
        base.OnLeave();
        ui = null;
    }

    public override void OnUpdate()
    {
        
    }
    /// <summary>
    /// Resets to the personal ranking tab and rebuilds all four row lists from current data;
    /// clearing first stops a second entry from appending the same rows twice. The ranked entries
    /// are copied in before InitHitList and InitRewardList run, because both append their padding
    /// after them. Example: 3 ranked players in a 5-member guild give 3 ranked rows followed by 2
    /// unranked rows. UpdateUI needs the wrap lists and checkmarks found above, so it runs after
    /// them.
    /// </summary>
    public void InitUI()
    {
        this.currentunionrankType = unionrankType.personalrank;
        this.personalRankList.Clear();
        this.noRankList.Clear();
        this.personalrewardRankList.Clear();
        this.norewardRankList.Clear();
        if (GameRuntimeData.GameUserInfo.userSociatyBoss.personal_rank != null && GameRuntimeData.GameUserInfo.userSociatyBoss.personal_rank.Count > 0)
        {
            this.personalRankList.AddRange(GameRuntimeData.GameUserInfo.userSociatyBoss.personal_rank.ToArray());
            this.personalrewardRankList.AddRange(GameRuntimeData.GameUserInfo.userSociatyBoss.personal_rank.ToArray());
        }
      
        Label_leavetime = GenericHelper.FindChildWidgetByName<UILabel>(this.mUIRoot, "Label_leavetime");
        wrap_list_item = GenericHelper.FindChildByName(this.mUIRoot, "wrap_list_item_atkboss").GetComponent<UIWrapContent>();
        wrap_list_reward = GenericHelper.FindChildByName(this.mUIRoot, "wrap_list_item_bossreward").GetComponent<UIWrapContent>();
        this.btnpersonalrank = GenericHelper.FindChildByName(this.mUIRoot, "btn_1", false);
        this.btnunionrank = GenericHelper.FindChildByName(this.mUIRoot, "btn_2", false);
        this.btnpersonalreward = GenericHelper.FindChildByName(this.mUIRoot, "btn_3", false);
        this.btnunionreward= GenericHelper.FindChildByName(this.mUIRoot, "btn_4", false);
        GameObject btn_close_go = GenericHelper.FindChildByName(this.mUIRoot, "btn_close", false);
        GenericHelper.NGUIOnClickSound(btn_close_go, this.OnBtnClose, string.Empty);
        InitHitList();
        InitRewardList();

        checkmark1 = GenericHelper.FindChildByName(this.btnpersonalrank, "checkmark");
        checkmark2 = GenericHelper.FindChildByName(this.btnunionrank, "checkmark");
        checkmark3 = GenericHelper.FindChildByName(this.btnpersonalreward, "checkmark");
        checkmark4 = GenericHelper.FindChildByName(this.btnunionreward, "checkmark");
        checkmark1.SetActive(true);
        checkmark2.SetActive(false);
        checkmark3.SetActive(false);
        checkmark4.SetActive(false);
        UpdateUI();
        GenericHelper.NGUIOnClickSound(btnpersonalrank, Onbtnpersonalrank, string.Empty);
        GenericHelper.NGUIOnClickSound(btnunionrank, Onbtnunionrank, string.Empty);
        GenericHelper.NGUIOnClickSound(btnpersonalreward, Onbtnpersonalreward, string.Empty);
        GenericHelper.NGUIOnClickSound(btnunionreward, Onbtnunionreward, string.Empty);
    }

    /// <summary>
    /// Every tab handler follows one pattern: set the type, show either the rank or the reward
    /// scroll view and hide the other, then call UpdateUI to rebuild the active list.
    /// </summary>
    private void Onbtnunionrank(GameObject go)
    {
        this.currentunionrankType = unionrankType.unionrank;
        wrap_list_item.gameObject.SetActive(true);
        ui.pgo_scrollview_01.gameObject.SetActive(true);
        ui.pgo_rewardscrollview_02.gameObject.SetActive(false);
        wrap_list_reward.gameObject.SetActive(false);
        UpdateUI();
    }

    private void Onbtnpersonalreward(GameObject go)
    {
        this.currentunionrankType = unionrankType.personalreward;
        wrap_list_item.gameObject.SetActive(false);
        wrap_list_reward.gameObject.SetActive(true);
        ui.pgo_scrollview_01.gameObject.SetActive(false);
        ui.pgo_rewardscrollview_02.gameObject.SetActive(true);
        UpdateUI();
    }
    private void Onbtnunionreward(GameObject go)
    {
        this.currentunionrankType = unionrankType.nunionreward;
        wrap_list_item.gameObject.SetActive(false);
        wrap_list_reward.gameObject.SetActive(true);
        ui.pgo_scrollview_01.gameObject.SetActive(false);
        ui.pgo_rewardscrollview_02.gameObject.SetActive(true);
        UpdateUI();
    }
    private void Onbtnpersonalrank(GameObject go)
    {
        this.currentunionrankType = unionrankType.personalrank;
        wrap_list_item.gameObject.SetActive(true);
        wrap_list_reward.gameObject.SetActive(false);
        ui.pgo_scrollview_01.gameObject.SetActive(true);
        ui.pgo_rewardscrollview_02.gameObject.SetActive(false);
        UpdateUI();
    }
    /// <summary>
    /// Formats the time left until the guild reward as days, hours and minutes, using the server
    /// time and send_reward_hour. DayOfWeek runs from 0 (Sunday) to 6. Example: Wednesday 14:20
    /// with reward hour 22 gives 7 - 3 = 4 days, 22 - 14 - 1 = 7 hours and 60 - 20 = 40 minutes. At
    /// 23:20 the hours come to -2, which wraps to 22.
    /// </summary>
    private string Getuniontime()
    {
        DateTime leafT = MyTime.ConvertUnixTimeToDateTime(GameRuntimeData.userinfo.now_server_time);
        int day = 7;
        int daylast = day - (int)leafT.DayOfWeek;
        if (daylast < 0)
        {
            daylast = 0;
        }
        int hourleft = GameInfoDatabase.gameinfoConfig.sociatyBossConfig.send_reward_hour - leafT.Hour - 1;
        if (hourleft < 0)
        {
            hourleft = hourleft + 24;
        }
        // Minutes count up to the next full hour, which is why one hour was taken off above; at
        // minute 0 this gives 60.
        int minl = 60 - leafT.Minute;

        string leftstr;
        leftstr = string.Format(MLString.unionbosslefttime, daylast, hourleft, minl);
        return leftstr;
    }
    /// <summary>
    /// Uses the same hour and minute count as Getuniontime, but always passes 0 days to the format
    /// string.
    /// </summary>
    private string GetPersonaltime()
    {
        DateTime leafT = MyTime.ConvertUnixTimeToDateTime(GameRuntimeData.userinfo.now_server_time);
        string leftstr = "";

        int hourleft = GameInfoDatabase.gameinfoConfig.sociatyBossConfig.send_reward_hour - leafT.Hour - 1;
        if (hourleft < 0)
        {
            // Same wrap as the guild countdown: the count runs on to the next day's reward hour.
            hourleft = hourleft + 24;
        }
        int minl = 60 - leafT.Minute;

        leftstr = string.Format(MLString.unionbosslefttime, 0, hourleft, minl);
        return leftstr;
    }
    /// <summary>
    /// Applies the current tab: personal tabs show unionrankrewardtime and guild tabs show
    /// unionrankrewardtimeunion. It then rebuilds the rank or reward list and turns on only that
    /// tab's checkmark.
    /// </summary>
    void UpdateUI()
    {        
        switch(this.currentunionrankType)
        {
            case unionrankType.personalrank:
                Label_leavetime.text = MLString.unionrankrewardtime;
                InitRankItem();  
                this.checkmark1.SetActive(true);
                this.checkmark2.SetActive(false);
                this.checkmark3.SetActive(false);
                this.checkmark4.SetActive(false);
                break;
            case unionrankType.unionrank:
                Label_leavetime.text = MLString.unionrankrewardtimeunion;
                InitRankItem();
                this.checkmark1.SetActive(false);
                this.checkmark2.SetActive(true);
                this.checkmark3.SetActive(false);
                this.checkmark4.SetActive(false);

                break;
            case unionrankType.personalreward:
                Label_leavetime.text = MLString.unionrankrewardtime;
                InitRankRewardItem();
                this.checkmark1.SetActive(false);
                this.checkmark2.SetActive(false);
                this.checkmark3.SetActive(true);
                this.checkmark4.SetActive(false);
                break;
            case unionrankType.nunionreward:
                Label_leavetime.text = MLString.unionrankrewardtimeunion;
                InitRankRewardItem();
                this.checkmark1.SetActive(false);
                this.checkmark2.SetActive(false);
                this.checkmark3.SetActive(false);
                this.checkmark4.SetActive(true);
                break;
        }        
    }

    /// <summary>
    /// Adds a zero-damage row for each member in sociatyLeaguerInfo whose user_id has no
    /// personal_rank entry, copying head, job, name, vip and level from the member record. These
    /// rows are sorted by level, highest first, and appended after the ranked rows. Example:
    /// unranked members at levels 30, 45 and 12 appear in the order 45, 30, 12.
    /// </summary>
    private void InitHitList()
    {
        foreach (var info in GameRuntimeData.GameUserInfo.sociatyLeaguerInfo.Values)
        {
            // A null personal_rank counts every member as unranked, as InitUI allows.
            UserSociatyBossPersonalRank user = GameRuntimeData.GameUserInfo.userSociatyBoss.personal_rank != null ? GameRuntimeData.GameUserInfo.userSociatyBoss.personal_rank.Find(x => x.user_id == info.user_id) : null;

            if (user == null)
            {             
                UserSociatyBossPersonalRank data = new UserSociatyBossPersonalRank();
                data.user_id = info.user_id;
                data.damage = 0;
                data.head = info.head;
                data.job = info.job;
                data.nickname = info.nickname;
                data.vip = info.vip;
                data.level = info.level;
                this.noRankList.Add(data);
            }
        }
        this.noRankList.Sort(delegate(UserSociatyBossPersonalRank x, UserSociatyBossPersonalRank y)
        {
            return y.level.CompareTo(x.level);
        });
        this.personalRankList.AddRange(noRankList.ToArray());
    }
    /// <summary>
    /// Pads the personal reward rows with blank placeholders so there is one row per type-7 reward
    /// tier. Example: 10 tiers and 4 ranked players add 6 placeholders, for 10 rows. Nothing is
    /// added when personal_rank is null or already has at least as many entries as there are tiers.
    /// </summary>
    private void InitRewardList()
    { 
        if (GameRuntimeData.GameUserInfo.userSociatyBoss.personal_rank != null && GameInfoDatabase.FindArenaRewardsByType(7).Length > GameRuntimeData.GameUserInfo.userSociatyBoss.personal_rank.Count)
        {
            for (int i = 0; i < (GameInfoDatabase.FindArenaRewardsByType(7).Length - GameRuntimeData.GameUserInfo.userSociatyBoss.personal_rank.Count); i++)
            {               
                UserSociatyBossPersonalRank data = new UserSociatyBossPersonalRank();
                data.user_id = 0;
                data.damage = 0;
                data.head = "man01";
                data.job = 0;
                data.nickname = string.Empty;
                data.vip = 0;
                data.level = 0;
                this.norewardRankList.Add(data);
            }
        }
        this.norewardRankList.Sort(delegate(UserSociatyBossPersonalRank x, UserSociatyBossPersonalRank y)
        {
            return y.level.CompareTo(x.level);
        });
        this.personalrewardRankList.AddRange(norewardRankList.ToArray());
    }
    /// <summary>
    /// NGUI callback for each rank row that scrolls into view. InitRankItem sets maxIndex 0 and a
    /// negative minIndex, so realIndex runs 0, -1, -2 and so on. Negating it gives a zero-based
    /// row: realIndex -3 becomes row 3, shown as rank 4. Rows outside the current tab's count are
    /// hidden.
    /// </summary>
    private void OnInitializeItem(GameObject go, int wrapIndex, int realIndex)
    {
        // Wrapped row objects are reused, so the component is added only the first time a row is
        // seen.
        UnionBossRankItem item = go.GetComponent<UnionBossRankItem>();
        if (item == null)
        {
            item = go.AddComponent<UnionBossRankItem>();
        }

        realIndex = -realIndex;
        int rowCount = 0;
        switch(this.currentunionrankType)
        {
            case unionrankType.personalrank:
                rowCount = GameRuntimeData.GameUserInfo.sociatyLeaguerInfo.Count;
                break;
            case unionrankType.unionrank:
                // The guild tab always shows at least 10 rows. Rows past the end of sociaty_rank
                // get null and show the placeholder text set in UnionBossRankItem.
                rowCount = GameRuntimeData.GameUserInfo.userSociatyBoss.sociaty_rank.Count;
                if (rowCount < 10)
                    rowCount = 10;
                break;
        }
        if (realIndex < 0 || realIndex >= rowCount)
        {
            go.SetActive(false);
            return;
        }
        else
        {
            go.SetActive(true);
        }
        
        switch (this.currentunionrankType)
        {
            case unionrankType.personalrank:
                item.InitItem(personalRankList[realIndex], null,realIndex+1);
                break;
            case unionrankType.unionrank:
                if (GameRuntimeData.GameUserInfo.userSociatyBoss.sociaty_rank.Count <= realIndex)
                {
                    item.InitItem(null, null, realIndex + 1);
                }
                else
                {
                    item.InitItem(null, GameRuntimeData.GameUserInfo.userSociatyBoss.sociaty_rank[realIndex], realIndex + 1);
                }
                break;
        }
    }

    /// <summary>
    /// Sets the rank list's index range for the current tab and resets the scroll view; a null
    /// source list hides the list and leaves it unbound. minIndex is -(count - 1) with maxIndex 0,
    /// so 10 guild rows span -9 to 0, which matches the negation in OnInitializeItem. The guild
    /// count is raised to 10 here too, so both places agree.
    /// </summary>
    private void InitRankItem()
    {
        int personalcount = 0;
        int unionrankcount = 0;
        switch (this.currentunionrankType)
        {
            case unionrankType.personalrank:
                if (GameRuntimeData.GameUserInfo.userSociatyBoss.personal_rank == null)
                {
                    this.wrap_list_item.gameObject.SetActive(false);
                    return;
                }
                personalcount = GameRuntimeData.GameUserInfo.sociatyLeaguerInfo.Count;
                break;
            case unionrankType.unionrank:
                if (GameRuntimeData.GameUserInfo.userSociatyBoss.sociaty_rank == null)
                {
                    this.wrap_list_item.gameObject.SetActive(false);
                    return;
                }
                unionrankcount = GameRuntimeData.GameUserInfo.userSociatyBoss.sociaty_rank.Count;
                if (unionrankcount < 10)
                {
                    unionrankcount = 10;
                }
                break;
        }
        wrap_list_item.onInitializeItem = OnInitializeItem;
        wrap_list_item.minIndex = -((currentunionrankType == unionrankType.unionrank ? unionrankcount : personalcount) - 1);
        wrap_list_item.maxIndex = 0;
        wrap_list_item.gameObject.SetActive(true);
        wrap_list_item.ResetScrollView();
    }
    /// <summary>
    /// Does the same setup for the reward list. Personal rows number the type-7 reward tiers, and
    /// guild rows number the sociaty_rank entries, raised to at least 10.
    /// </summary>
    private void InitRankRewardItem()
    {
        int personalrankcount = 0;
        int unionrankcount = 0;

        switch (this.currentunionrankType)
        {
            case unionrankType.personalreward:
                if (GameRuntimeData.GameUserInfo.userSociatyBoss.personal_rank == null)
                {
                    this.wrap_list_reward.gameObject.SetActive(false);
                    return;
                }
                personalrankcount = GameInfoDatabase.FindArenaRewardsByType(7).Length;
                break;
            case unionrankType.nunionreward:
                if (GameRuntimeData.GameUserInfo.userSociatyBoss.sociaty_rank == null)
                {
                    this.wrap_list_reward.gameObject.SetActive(false);
                    return;
                }
                unionrankcount = GameRuntimeData.GameUserInfo.userSociatyBoss.sociaty_rank.Count;
                if (unionrankcount < 10)
                {
                    unionrankcount = 10;
                }
                break;
        }
        wrap_list_reward.onInitializeItem = OnInitRewardializeItem;
        wrap_list_reward.minIndex = -((currentunionrankType == unionrankType.nunionreward ? unionrankcount : personalrankcount) - 1);
        wrap_list_reward.maxIndex = 0;
        wrap_list_reward.gameObject.SetActive(true);
        wrap_list_reward.ResetScrollView();
    }

    /// <summary>
    /// Fills a reward row using the same negated index as OnInitializeItem. Personal rows pair the
    /// type-7 reward for rank realIndex + 1 with the entry at that index. Guild rows use type-6
    /// rewards and the sociaty_rank entry, or null past its end. Example: realIndex -2 is rank 3
    /// and gets FindReward(7, 3).
    /// </summary>
    private void OnInitRewardializeItem(GameObject go, int wrapIndex, int realIndex)
    {
        UnionBossRewardRankItem item = go.GetComponent<UnionBossRewardRankItem>();
        if (item == null)
        {
            item = go.AddComponent<UnionBossRewardRankItem>();
        }

        realIndex = -realIndex;
        int rowCount = 0;
        switch (this.currentunionrankType)
        {
            case unionrankType.personalreward:
                rowCount = GameInfoDatabase.FindArenaRewardsByType(7).Length;             
                break;
            case unionrankType.nunionreward:
                rowCount = GameRuntimeData.GameUserInfo.userSociatyBoss.sociaty_rank.Count;
                if (rowCount < 10)
                    rowCount = 10;
                break;
        }
        if (realIndex < 0 || realIndex >= rowCount)
        {
            go.SetActive(false);
            return;
        }
        else
        {
            go.SetActive(true);
        }

        switch (this.currentunionrankType)
        {
            case unionrankType.personalreward:
                item.InitItem(FindReward(7, (realIndex + 1)), realIndex + 1, personalrewardRankList[realIndex], null);
                break;
            case unionrankType.nunionreward:
                if (GameRuntimeData.GameUserInfo.userSociatyBoss.sociaty_rank.Count <= realIndex)
                {
                    item.InitItem(FindReward(6, realIndex + 1), realIndex + 1, null, null);
                }
                else
                {
                    item.InitItem(FindReward(6, realIndex + 1), realIndex + 1, null, GameRuntimeData.GameUserInfo.userSociatyBoss.sociaty_rank[realIndex]);
                }
                break;
        }
    }
    /// <summary>
    /// Finds the arena reward row for a type and rank, then its reward details by reward_id. When
    /// no row matches, detaillist is returned unchanged.
    /// </summary>
    private List<RandRewardDetail> FindReward(int type,int rank)
    {
        RewardArena arena = GameInfoDatabase.FindArenaReward(type, rank, 0);
        if (arena != null)
        {
            detaillist = GameInfoDatabase.FindReward(arena.reward_id);
        }
        return detaillist;
    }
    private void OnBtnClose(GameObject go)
    {
        base.OnLeave();
    }
    /// <summary>
    /// While a TStatePlayerInfo view is open (opened from a row's head button), the back key is
    /// passed to it; otherwise the screen closes.
    /// </summary>
    public override void OnBackKey(Action leftAction = null, Action rightAction = null)
    {
        if (TStatePlayerInfo.share != null)
        {
            TStatePlayerInfo.share.OnBackKey(leftAction, rightAction);
        }
        else
        {
            this.OnBtnClose(null);
        }
    }
    /// <summary>
    /// Returns the instance that last ran OnEnter.
    /// </summary>
    public static StateUnionBossRank share
    {
        get
        {
            return mShare;
        }
    }

    protected void CreateUI()
    {
        CreateUIRoot("ui_union_boss_rank");
        ui = uiroot.GetComponent<ui_union_boss_rank>();
    }
}
