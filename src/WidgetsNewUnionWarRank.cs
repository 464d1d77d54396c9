/*
 * Singleton ranking widget with four tabs: personal score, personal kills, guild score and guild
 * combo. Each tab has its own cached response; its HTTP method fetches only while that cache is
 * null and otherwise rebuilds from the cache. The Init methods bind the wrap list to a per-row
 * handler and fill the self row, and every row handler reads the cached field, not the parameter
 * it was built from, so the cache must be set before the list is built. OnClose clears all caches
 * and sets closed, and the next Show refetches whichever tab rankType names.
 */
using System;
using System.Linq;
using Object = UnityEngine.Object;
using UnityEngine;
using ArrayList = System.Collections.ArrayList;
using Hashtable = System.Collections.Hashtable;
using Card2pb;


public class WidgetsNewUnionWarRank : WidgetState
{

    /// <summary>
    /// Current tab; it drives the button highlight and which list Show reloads, and it survives a
    /// close.
    /// </summary>
    GuildRankType rankType = GuildRankType.PersonalPoint;
    /// <summary>
    /// The four cached responses; null means not fetched since creation or the last close.
    /// </summary>
    LeadBoardResponse personalScoreResponse;
    LeadBoardResponse personalKillResponse;
    getSociatyBattleRankResponse guildScoreResponse;
    getSociatyBattleRankResponse guildComboResponse;
    /// <summary>
    /// Set by OnClose; Show refetches only while it is set, so the first Show after creation relies
    /// on the fetch started in Init.
    /// </summary>
    bool closed;

    static WidgetsNewUnionWarRank instance;
    public static WidgetsNewUnionWarRank Instance
    {
        get
        {
            // First access creates the widget, and Init starts loading the personal score tab.
            if (instance == null)
            {
                instance = CreateWidget<WidgetsNewUnionWarRank>(null, null);//create winwidget
                instance.Init();
            }
            return instance;
        }
    }

    ui_newunionwar_widgets_ranklist UI
    {
        get;
        set;
    }

    void Init()
    {
        CreateUIRoot("ui_newunionwar/ui_newunionwar_widgets_ranklist");
        UI = uiroot.GetComponent<ui_newunionwar_widgets_ranklist>();
        //init event
        GenericHelper.NGUIOnClickSound(UI.btn_close.gameObject, OnClose);
        GenericHelper.NGUIOnClickSound(UI.btn_1.gameObject, OnRankPersonalPoint);
        GenericHelper.NGUIOnClickSound(UI.btn_2.gameObject, OnRankPersonalKill);
        GenericHelper.NGUIOnClickSound(UI.btn_3.gameObject, OnRankGuildPoint);
        GenericHelper.NGUIOnClickSound(UI.btn_4.gameObject, OnRankGuildCombo);
        // The five preset rows stay hidden until the first list arrives; InitRankList makes them
        // active again.
        UI.widget_ranklistitem_1.SetActive(false);
        UI.widget_ranklistitem_2.SetActive(false);
        UI.widget_ranklistitem_3.SetActive(false);
        UI.widget_ranklistitem_4.SetActive(false);
        UI.widget_ranklistitem_5.SetActive(false);
        // On a fresh instance the cache is null, so the self row is hidden and the personal score
        // fetch starts.
        if (personalScoreResponse == null)
        {
            ShowSelfInfo(null, string.Empty, string.Empty);
            HTTPGetGuildRankInfoPersonalPoint();
        }
    }

    /// <summary>
    /// Sprite names for the selected and unselected tab buttons.
    /// </summary>
    string StrLightButName = "new_all_ann1";
    string StrDarkButName = "new_all_ann2";

    /// <summary>
    /// Self row for the personal tabs: a null user hides it; otherwise a RankinglistItem is
    /// ensured, filled, and given the tab's caption and value.
    /// </summary>
    void ShowSelfInfo(LeadBoardUser user, string display, string displayvalue)
    {
        if (user == null)
        {
            UI.widget_ranklistitem_self.SetActive(false);
        }
        else
        {
            UI.widget_ranklistitem_self.SetActive(true);
            var ranklistitem = UI.widget_ranklistitem_self.GetComponent<RankinglistItem>();
            if (ranklistitem == null)
                ranklistitem = UI.widget_ranklistitem_self.AddComponent<RankinglistItem>();
            ranklistitem.InitUserData(user, null, null);

            ranklistitem.GetComponent<ranklistitem>().label_decorate.text = display;
            ranklistitem.GetComponent<ranklistitem>().label_rankdependence.text = displayvalue;
        }
    }
    /// <summary>
    /// Self row for the guild tabs; hidden when info is null, the user has no union data, or
    /// sociaty_id is 0.
    /// </summary>
    void ShowSelfInfo2(SociatyInfo info, int realIndex, string rankname)
    {
        GameObject item = UI.widget_ranklistitem_self;
		if (info == null || GameRuntimeData.GameUserInfo.userSociaty == null || GameRuntimeData.userinfo.sociaty_id == 0)
        {
            item.SetActive(false);
        }
        else
        {
            item.SetActive(true);
            var ranklistitem = item.GetComponent<RankinglistItem>();
            if (ranklistitem == null)
                ranklistitem = item.AddComponent<RankinglistItem>();
            // realIndex is the zero-based position found in the list, so index 2 is shown as rank
            // 3.
            realIndex = Mathf.Abs(realIndex);
            ranklistitem.InitUserData(info, realIndex + 1);

            ranklistitem.GetComponent<ranklistitem>().label_decorate.text = rankname;
        }
    }


    /// <summary>
    /// Only the button matching rankType gets the light sprite; the other three get the dark one.
    /// </summary>
    void UpdateButton()
    {

        UI.sprite_1.spriteName = rankType == GuildRankType.PersonalPoint ? StrLightButName : StrDarkButName;
        UI.sprite_2.spriteName = rankType == GuildRankType.PersonalKill ? StrLightButName : StrDarkButName;
        UI.sprite_3.spriteName = rankType == GuildRankType.GuildPoint ? StrLightButName : StrDarkButName;
        UI.sprite_4.spriteName = rankType == GuildRankType.GuildCombo ? StrLightButName : StrDarkButName;
    }

    void HTTPGetGuildRankInfoPersonalPoint()
    {
        if (personalScoreResponse == null)
        {
            var request = new LeadBoardRequest();
            // The kind value selects which leaderboard the server returns; the kill tab uses 20.
            request.kind = 19;

            WWWRequest www = WWWRequestHelper.SendRequest2<LeadBoardRequest, LeadBoardResponse>(WWWURL.getRankinglist, request, (response) =>
            {
                // 显示排行界面
                personalScoreResponse = response;
                InitRankList(response);

            }, true);
        }
        else
        {
            InitRankList(personalScoreResponse);
        }
    }
    void HTTPGetGuildRankPersonalKill()
    {
        if (personalKillResponse == null)
        {
            var request = new LeadBoardRequest();
            request.kind = 20;

            WWWRequest www = WWWRequestHelper.SendRequest2<LeadBoardRequest, LeadBoardResponse>(WWWURL.getRankinglist, request, (response) =>
            {
                // 显示排行界面
                personalKillResponse = response;
                // Logs every user's kill_num on each fresh fetch.
                for (int i = 0; i < personalKillResponse.users.Count; i++)
                {
                    Debug.Log(personalKillResponse.users[i].kill_num);
                }
                InitKillRankList(response);

            }, true);
        }
        else
        {
            InitKillRankList(personalKillResponse);
        }
    }

    void HTTPGetGuildRankGuildPoint()
    {
        if (guildScoreResponse == null)
        {
			var request = new getSociatyBattleRankRequest();
			// The type value selects the guild list; the combo tab uses 2.
			request.type = 1;

			WWWRequest www = WWWRequestHelper.SendRequest2<getSociatyBattleRankRequest, getSociatyBattleRankResponse>(WWWURL.getSociatyBattleRank, request, (response) =>
            {
                // 显示排行界面
                guildScoreResponse = response;
                InitGuildWarScoreList(response);

            }, true);
        }
        else
        {
            InitGuildWarScoreList(guildScoreResponse);
        }	
    }

    void HTTPGetGuildRankGuildCombo()
    {
        if (guildComboResponse == null)
        {
			var request = new getSociatyBattleRankRequest();
			request.type = 2;

			WWWRequest www = WWWRequestHelper.SendRequest2<getSociatyBattleRankRequest, getSociatyBattleRankResponse>(WWWURL.getSociatyBattleRank, request, (response) =>
            {
                // 显示排行界面
                guildComboResponse = response;
                InitGuildWarComboList(response);

            }, true);
        }
        else
        {
            InitGuildWarComboList(guildComboResponse);
        }
    }

    void InitRankList(LeadBoardResponse response)
    {
        // Only this list makes the five preset rows active again; the other Init methods leave
        // them as they are.
        UI.widget_ranklistitem_1.SetActive(true);
        UI.widget_ranklistitem_2.SetActive(true);
        UI.widget_ranklistitem_3.SetActive(true);
        UI.widget_ranklistitem_4.SetActive(true);
        UI.widget_ranklistitem_5.SetActive(true);
        UI.wrap_list_item.onInitializeItem = OnRankListItem;
        // Same index scheme as every list here: -(Count-1) up to 0, with Abs in the row handler
        // giving the zero-based position.
        UI.wrap_list_item.minIndex = -response.users.Count + 1;
        UI.wrap_list_item.maxIndex = 0;
        UI.wrap_list_item.gameObject.SetActive(true);
        UI.wrap_list_item.ResetScrollView();
        UpdateButton();
        // A response without an own entry passes null, so ShowSelfInfo hides the row.
        ShowSelfInfo(response.own, MLString.guild_text_rank_personal_credits, response.own == null ? string.Empty : response.own.sociaty_score.ToString());
    }

    /// <summary>
    /// Reads the cached personalScoreResponse, so it needs that cache set, which the fetch callback
    /// does before the list is bound.
    /// </summary>
    void OnRankListItem(GameObject go, int wrapIndex, int realIndex)
    {
        var ranklistitem = go.GetComponent<RankinglistItem>();
        if (ranklistitem == null)
            ranklistitem = go.AddComponent<RankinglistItem>();
        // After Abs the index is never negative, so only the upper bound matters; wrap rows beyond
        // the user count are hidden.
        realIndex = Mathf.Abs(realIndex);
        int count = personalScoreResponse.users.Count;
        if (realIndex < 0 || realIndex >= count)
        {
            go.SetActive(false);
            return;
        }
        go.SetActive(true);
        ranklistitem.InitUserData(personalScoreResponse.users[realIndex], null, null);

        ranklistitem.GetComponent<ranklistitem>().label_decorate.text = MLString.guild_text_rank_personal_credits;
        // The value column shows sociaty_score; the kill list shows sociaty_kill_num instead.
        ranklistitem.GetComponent<ranklistitem>().label_rankdependence.text = personalScoreResponse.users[realIndex].sociaty_score.ToString();

    }



    /// <summary>
    /// Same flow as InitRankList but bound to the kill handler, with kill numbers shown in the self
    /// row.
    /// </summary>
    void InitKillRankList(LeadBoardResponse response)
    {
        UI.wrap_list_item.onInitializeItem = OnKillRankListItem;
        UI.wrap_list_item.minIndex = -response.users.Count + 1;
        UI.wrap_list_item.maxIndex = 0;
        UI.wrap_list_item.gameObject.SetActive(true);
        UI.wrap_list_item.ResetScrollView();
        UpdateButton();
        ShowSelfInfo(response.own, MLString.guild_text_rank_kill, response.own == null ? string.Empty : response.own.sociaty_kill_num.ToString());
    }

    /// <summary>
    /// Reads personalKillResponse, which the kill fetch callback caches before this list is bound.
    /// </summary>
    void OnKillRankListItem(GameObject go, int wrapIndex, int realIndex)
    {
        var ranklistitem = go.GetComponent<RankinglistItem>();
        if (ranklistitem == null)
            ranklistitem = go.AddComponent<RankinglistItem>();
        realIndex = Mathf.Abs(realIndex);
        int count = personalKillResponse.users.Count;
        if (realIndex < 0 || realIndex >= count)
        {
            go.SetActive(false);
            return;
        }
        go.SetActive(true);
        ranklistitem.InitUserData(personalKillResponse.users[realIndex], null, null);

        ranklistitem.GetComponent<ranklistitem>().label_decorate.text = MLString.guild_text_rank_kill;
        ranklistitem.GetComponent<ranklistitem>().label_rankdependence.text = personalKillResponse.users[realIndex].sociaty_kill_num.ToString();

    }

    void InitGuildWarScoreList(getSociatyBattleRankResponse response)
    {
        UI.wrap_list_item.onInitializeItem = OnGuildWarScoreItem;
        UI.wrap_list_item.minIndex = -response.rank.Count + 1;
        UI.wrap_list_item.maxIndex = 0;
        UI.wrap_list_item.gameObject.SetActive(true);
        UI.wrap_list_item.ResetScrollView();
        UpdateButton();
		// Without a current union battle entry the self row is hidden.
		if (GameRuntimeData.GameUserInfo.userSociatyBattle.mySociaty != null)
        {
            // i is declared outside the loop so that i == Count afterwards means no match.
            int i = 0;
            for (; i < guildScoreResponse.rank.Count; i++)
            {
                // A guild matches when its id equals mySociaty.id and its current_count equals
                // mySociaty.area.
                if (guildScoreResponse.rank[i].id == GameRuntimeData.GameUserInfo.userSociatyBattle.mySociaty.id &&
                    guildScoreResponse.rank[i].current_count == GameRuntimeData.GameUserInfo.userSociatyBattle.mySociaty.area)
                {

                    // The loop index becomes the displayed rank in ShowSelfInfo2, so i = 0 shows
                    // rank 1.
                    ShowSelfInfo2(guildScoreResponse.rank[i], i, MLString.guild_text_rank_total_credits);
                    break;
                }
            }
            if (i == guildScoreResponse.rank.Count)
            {
                ShowSelfInfo2(null, 0, string.Empty);
            }
        }
        else
        {
            ShowSelfInfo2(null, 0, string.Empty);
        }
    }

    /// <summary>
    /// The row is activated before the range check, but out-of-range rows still end inactive.
    /// </summary>
    void OnGuildWarScoreItem(GameObject go, int wrapIndex, int realIndex)
    {
        go.SetActive(true);
        var ranklistitem = go.GetComponent<RankinglistItem>();
        if (ranklistitem == null)
            ranklistitem = go.AddComponent<RankinglistItem>();
        realIndex = Mathf.Abs(realIndex);
        int count = guildScoreResponse.rank.Count;
        if (realIndex < 0 || realIndex >= count)
        {
            go.SetActive(false);
            return;
        }
        go.SetActive(true);
        // Guild rows pass their one-based rank; personal rows pass none.
        ranklistitem.InitUserData(guildScoreResponse.rank[realIndex], realIndex + 1);

        ranklistitem.GetComponent<ranklistitem>().label_decorate.text = MLString.guild_text_rank_total_credits;
    }

    /// <summary>
    /// Same as the score list but reads guildComboResponse and uses the combo caption.
    /// </summary>
    void InitGuildWarComboList(getSociatyBattleRankResponse response)
    {
        UI.wrap_list_item.onInitializeItem = OnGuildWarComboItem;
        UI.wrap_list_item.minIndex = -response.rank.Count + 1;
        UI.wrap_list_item.maxIndex = 0;
        UI.wrap_list_item.gameObject.SetActive(true);
        UI.wrap_list_item.ResetScrollView();
        UpdateButton();
		if (GameRuntimeData.GameUserInfo.userSociatyBattle.mySociaty != null)
        {
            int i = 0;
            for (; i < guildComboResponse.rank.Count; i++)
            {
                // Null entries are logged with their index and skipped, and the search goes on
                // past them.
                if (guildComboResponse.rank[i] == null)
                {
                    Debug.LogError(MLString.guild_text_combo_empty + i);
                }
                else if (guildComboResponse.rank[i].id == GameRuntimeData.GameUserInfo.userSociatyBattle.mySociaty.id &&
                         guildComboResponse.rank[i].current_count == GameRuntimeData.GameUserInfo.userSociatyBattle.mySociaty.area)
                {

                    ShowSelfInfo2(guildComboResponse.rank[i], i, MLString.guild_text_rank_combo);
                    break;
                }
            }
            if (i == guildComboResponse.rank.Count)
            {
                ShowSelfInfo2(null, 0, string.Empty);
            }
        }
        else
        {
            ShowSelfInfo2(null, 0, string.Empty);
        }
    }

    /// <summary>
    /// Same as OnGuildWarScoreItem, reading guildComboResponse.
    /// </summary>
    void OnGuildWarComboItem(GameObject go, int wrapIndex, int realIndex)
    {
        go.SetActive(true);
        var ranklistitem = go.GetComponent<RankinglistItem>();
        if (ranklistitem == null)
            ranklistitem = go.AddComponent<RankinglistItem>();
        realIndex = Mathf.Abs(realIndex);
        int count = guildComboResponse.rank.Count;
        if (realIndex < 0 || realIndex >= count)
        {
            go.SetActive(false);
            return;
        }
        go.SetActive(true);
        ranklistitem.InitUserData(guildComboResponse.rank[realIndex], realIndex + 1);

        ranklistitem.GetComponent<ranklistitem>().label_decorate.text = MLString.guild_text_rank_combo;
    }

    /// <summary>
    /// Reshows the root; a refetch happens only after a close, when every cache is null.
    /// </summary>
    public WidgetsNewUnionWarRank Show()
    {
        //显示prefab
        uiroot.SetActive(true);
        if (closed)
        {
            closed = false;
            // Hidden until the new response arrives; each Init method shows it again.
            UI.wrap_list_item.gameObject.SetActive(false);
            switch (rankType)
            {
                // Each HTTP method fetches here because OnClose cleared its cache.
                case GuildRankType.PersonalKill: HTTPGetGuildRankPersonalKill(); break;
                case GuildRankType.GuildPoint: HTTPGetGuildRankGuildPoint(); break;
                case GuildRankType.GuildCombo: HTTPGetGuildRankGuildCombo(); break;
                default: HTTPGetGuildRankInfoPersonalPoint(); break;
            }
        }
        return this;
    }

    /// <summary>
    /// Clearing the caches forces fresh data on reopen, while rankType is kept so the same tab
    /// reloads.
    /// </summary>
    void OnClose(GameObject go)
    {
        // 关闭界面，还原排行榜初始状态
        personalScoreResponse = null;
        personalKillResponse = null;
        guildScoreResponse = null;
        guildComboResponse = null;
        closed = true;

        //隐藏prefab
        uiroot.SetActive(false);
    }
    /// <summary>
    /// rankType is set first so UpdateButton highlights the new tab at once, before any response
    /// arrives.
    /// </summary>
    void OnRankPersonalPoint(GameObject go)
    {
        rankType = GuildRankType.PersonalPoint;
        UpdateButton();
        HTTPGetGuildRankInfoPersonalPoint();
    }
    /// <summary>
    /// Uses the cached kill list if present, otherwise fetches it.
    /// </summary>
    void OnRankPersonalKill(GameObject go)
    {
        rankType = GuildRankType.PersonalKill;
        UpdateButton();
        HTTPGetGuildRankPersonalKill();
    }
    /// <summary>
    /// Each tab switch reuses its guild cache until the next close.
    /// </summary>
    void OnRankGuildPoint(GameObject go)
    {
        rankType = GuildRankType.GuildPoint;
        UpdateButton();
        HTTPGetGuildRankGuildPoint();

    }     
    void OnRankGuildCombo(GameObject go)
    {
        rankType = GuildRankType.GuildCombo;
        UpdateButton();
        HTTPGetGuildRankGuildCombo();

    }

    public override void OnEnter()
    {

    }

    public override void OnUpdate()
    {
 
    }
}
