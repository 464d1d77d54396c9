/*
 * Shows a ranking popup with two tabs. One tab lists players fetched from the server, the other a
 * fixed reward table loaded from game data. Create keeps the newest instance in a static field,
 * read through share. OnEnter builds the UI, then Init hides some elements, sends the rank
 * request, loads the reward table and wires the buttons. A successful response replaces the player
 * list and calls UpdateUI, which fills the list for the selected tab and toggles the panels. Both
 * lists run on negative wrap indexes from minIndex up to 0, which the item callbacks negate into
 * array positions.
 */
using System;
using System.Collections.Generic;
using Card2pb;
using UnityEngine;

public class WidgetStateLawchaosRank : WidgetState
{
    /// <summary>
    /// Chooses which tab UpdateUI renders. The field is never initialised, so the popup opens on
    /// NormalRank.
    /// </summary>
    public enum LawChaosRankType
    {
        NormalRank,
        RewardRank
    }

    /// <summary>
    /// Cast from the widget data in Init. Its score and rank fill the player's own row, and a rank
    /// of 0 means the player is unranked.
    /// </summary>
    private LawChaosData lawchaosData;

    private static WidgetStateLawchaosRank mShare;

    /// <summary>
    /// Set and cleared only through startPopUp and endPopUp, which are handed to every normal-list
    /// row.
    /// </summary>
    public bool isPopUp;

    /// <summary>
    /// Replaced by the response's list on every successful request, not merged into it.
    /// </summary>
    private List<PlayerContainer> ListPlayercontainer = new List<PlayerContainer>();

    private RewardPvpScoreArena[] RewardRankList;

    private LawChaosRankType lawchaosRankType;

    private ui_unionwar_ranklist ui;

    /// <summary>
    /// The instance is stored in mShare before the back key is attached, because Attach reads it
    /// back through share.
    /// </summary>
    public static WidgetStateLawchaosRank Create(SceneState state_parent, GameObject ui_parent, bool mask_exsit = false, object data = null, Action<int> action_destroy_me = null, bool isBackKey = false)
    {
        mShare = CreateWidget<WidgetStateLawchaosRank>(state_parent, ui_parent, data, action_destroy_me);
        if (isBackKey)
        {
            WidgetStateBackKey.Attach(share.gameObject, share.OnBackKey);
        }
        return mShare;
    }

    public static WidgetStateLawchaosRank share
    {
        get
        {
            return mShare;
        }
    }

    public override void OnEnter()
    {
        CreateUI();
        Init();
    }

    private void Init()
    {
        // m_data must be a LawChaosData, or the cast throws. A null value only fails later, when
        // InitMyRankItem reads score.
        lawchaosData = (LawChaosData)m_data;
        // The mark button is never shown again in this class. The other two become visible only on
        // the reward tab, through UpdateUI.
        ui.btn_markreward.gameObject.SetActive(false);
        ui.sprite_di.gameObject.SetActive(false);
        ui.label_mymark.gameObject.SetActive(false);
        // The title is set below as well, because UpdateUI only runs after a successful response.
        // Without this, a failed request would leave the title empty.
        GetRankInfo();
        switch (lawchaosRankType)
        {
            case LawChaosRankType.NormalRank:
                ui.label_title.text = MLString.TextPaiHangBang;
                break;
            case LawChaosRankType.RewardRank:
                ui.label_title.text = MLString.TextJiangLiPaiHangBang;
                break;
        }
        // This must be loaded before the reward tab can open, because InitRewardRankItem reads
        // RewardRankList.Length.
        RewardRankList = GameInfoDatabase.FindRewardLawchaosByType(10);
        UILabel markRewardCaption1 = GenericHelper.FindChildWidgetByName<UILabel>(ui.btn_markreward.gameObject, "mltext_LianShengJiang1");
        UILabel markRewardCaption = GenericHelper.FindChildWidgetByName<UILabel>(ui.btn_markreward.gameObject, "mltext_LianShengJiang");
        markRewardCaption.text = MLString.TextJiFenJiangLi;
        markRewardCaption1.text = MLString.TextJiFenJiangLi;
        GenericHelper.NGUIOnClickSound(ui.btn_close.gameObject, OnBtnCloseRank, string.Empty);
        GenericHelper.NGUIOnClickSound(ui.btn_rank.gameObject, OnBtnNormalRank, string.Empty);
        GenericHelper.NGUIOnClickSound(ui.btn_rankreward.gameObject, OnBtnRewardRank, string.Empty);
    }

    private void CreateUI()
    {
        CreateUIRoot("ui_unionwar_ranklist");
        ui = uiroot.GetComponent<ui_unionwar_ranklist>();
    }

    /// <summary>
    /// Fills the player's own row from the user info and lawchaosData. label_score shows the guild
    /// name, or stays empty without a guild, while label_jj_paimin shows the score.
    /// </summary>
    private void InitMyRankItem()
    {
        ui.pgo_panel_myrank.gameObject.SetActive(true);
        ui.label_name.text = GameRuntimeData.userinfo.nickname;
        ui.label_score.text = string.Empty;
        if (GameRuntimeData.GameUserInfo.userSociaty != null)
        {
            ui.label_score.text = GameRuntimeData.GameUserInfo.userSociaty.name;
        }
        UILabel totalScoreCaption = GenericHelper.FindChildWidgetByName<UILabel>(ui.pgo_panel_myrank, "jj_name", true);
        totalScoreCaption.text = MLString.myTotalScore;
        ui.label_jj_paimin.text = lawchaosData.score.ToString();
        ui.label_vip_name.text = $"VIP {GameRuntimeData.userinfo.vip}";
        ui.label_level.text = GameRuntimeData.userinfo.level.ToString();
        UILabel myRankLabel = GenericHelper.FindChildWidgetByName<UILabel>(ui.pgo_panel_myrank, "my_mltext_mc", true);
        // Rank 5 shows "5". Rank 0 shows the no-rank text instead.
        myRankLabel.text = ((lawchaosData.rank != 0) ? lawchaosData.rank.ToString() : MLString.zanwupaiming);
        ui.texture_ranknum.gameObject.SetActive(false);
        UITexture headTexture = GenericHelper.FindChildWidgetByName<UITexture>(ui.pgo_panel_myrank, "icon", true);
        headTexture.mainTexture = ResManager.LoadTexture(GameRuntimeData.userinfo.head);
    }

    private void HideMyRankItem()
    {
        ui.pgo_panel_myrank.gameObject.SetActive(false);
    }

    private void OnBtnCloseRank(GameObject go)
    {
        DestroyMe();
    }

    private void GetRankInfo()
    {
        // When status is false, nothing changes: the list stays as it was, which is empty on first
        // open, and UpdateUI is not called.
        WWWRequestHelper.SendRequest2<scorePvpGroupRankResponse>(WWWURL.LawchaosRank, delegate (scorePvpGroupRankResponse r)
        {
            if (r.status)
            {
                ListPlayercontainer.Clear();
                ListPlayercontainer = r.scorepvprankdata;
                UpdateUI();
            }
        }, true, true, 100f);
    }

    private void OnBtnNormalRank(GameObject go)
    {
        lawchaosRankType = LawChaosRankType.NormalRank;
        UpdateUI();
    }

    private void OnBtnRewardRank(GameObject go)
    {
        lawchaosRankType = LawChaosRankType.RewardRank;
        UpdateUI();
    }

    /// <summary>
    /// Called on each successful response and on each tab click. The normal tab shows the player's
    /// own row and the reward tab hides it. The UIToggle values are set here so the tab buttons
    /// match the state even when it changes in code.
    /// </summary>
    private void UpdateUI()
    {
        switch (lawchaosRankType)
        {
            case LawChaosRankType.NormalRank:
                ui.label_title.text = MLString.TextPaiHangBang;
                InitNormalRankItem();
                InitMyRankItem();
                break;
            case LawChaosRankType.RewardRank:
                ui.label_title.text = MLString.TextJiangLiPaiHangBang;
                InitRewardRankItem();
                HideMyRankItem();
                break;
        }
        ui.label_mymark.text = MLString.TextWeekRankTitle;
        ui.sprite_di.gameObject.SetActive(lawchaosRankType == LawChaosRankType.RewardRank);
        ui.label_mymark.gameObject.SetActive(lawchaosRankType == LawChaosRankType.RewardRank);
        ui.pgo_ranklist.SetActive(lawchaosRankType == LawChaosRankType.NormalRank);
        ui.pgo_rewardranklist.SetActive(lawchaosRankType == LawChaosRankType.RewardRank);
        ui.btn_rank.GetComponent<UIToggle>().value = (lawchaosRankType == LawChaosRankType.NormalRank);
        ui.btn_rankreward.GetComponent<UIToggle>().value = (lawchaosRankType == LawChaosRankType.RewardRank);
        UILabel markRewardCaption1 = GenericHelper.FindChildWidgetByName<UILabel>(ui.btn_markreward.gameObject, "mltext_LianShengJiang1");
        UILabel markRewardCaption = GenericHelper.FindChildWidgetByName<UILabel>(ui.btn_markreward.gameObject, "mltext_LianShengJiang");
        markRewardCaption.text = MLString.TextJiFenJiangLi;
        markRewardCaption1.text = MLString.TextJiFenJiangLi;
    }

    /// <summary>
    /// Each pooled row gets its WorldBossRankItem on first use and reuses it afterwards. realIndex
    /// runs from 0 down to minIndex. With 3 players, minIndex is -2, so realIndex 0, -1, -2 becomes
    /// rows 0, 1, 2. Any other index hides the row.
    /// </summary>
    private void OnInitializeNormalItem(GameObject go, int wrapIndex, int realIndex)
    {
        WorldBossRankItem worldBossRankItem = go.GetComponent<WorldBossRankItem>();
        if (worldBossRankItem == null)
        {
            worldBossRankItem = go.AddComponent<WorldBossRankItem>();
        }
        realIndex = -realIndex;
        int rowCount = ListPlayercontainer.Count;
        if (realIndex < 0 || realIndex >= rowCount)
        {
            go.SetActive(false);
            return;
        }
        go.SetActive(true);
        worldBossRankItem.InitItem(ListPlayercontainer[realIndex], startPopUp, endPopUp);
    }

    private void InitNormalRankItem()
    {
        ui.wrap_weeklist_item.onInitializeItem = OnInitializeNormalItem;
        // With an empty list, minIndex becomes 1. The callback then hides every row, because
        // rowCount is 0.
        ui.wrap_weeklist_item.minIndex = -ListPlayercontainer.Count + 1;
        ui.wrap_weeklist_item.maxIndex = 0;
        ui.wrap_weeklist_item.gameObject.SetActive(true);
        ui.wrap_weeklist_item.ResetScrollView();
    }

    private void InitRewardRankItem()
    {
        ui.wrap_rewardlist_item.onInitializeItem = OnInitializeRewardItem;
        ui.wrap_rewardlist_item.minIndex = -RewardRankList.Length + 1;
        ui.wrap_rewardlist_item.maxIndex = 0;
        ui.wrap_rewardlist_item.gameObject.SetActive(true);
        ui.wrap_rewardlist_item.ResetScrollView();
    }

    private void OnInitializeRewardItem(GameObject go, int wrapIndex, int realIndex)
    {
        WorldBossRewardItem worldBossRewardItem = go.GetComponent<WorldBossRewardItem>();
        if (worldBossRewardItem == null)
        {
            worldBossRewardItem = go.AddComponent<WorldBossRewardItem>();
        }
        // This uses the same negation as the normal list: a realIndex of -4 selects
        // RewardRankList[4].
        realIndex = -realIndex;
        int rowCount = RewardRankList.Length;
        if (realIndex < 0 || realIndex >= rowCount)
        {
            go.SetActive(false);
        }
        else
        {
            go.SetActive(true);
            // The second argument is the 1-based position, so the first entry gets 1.
            worldBossRewardItem.InitItem(RewardRankList[realIndex], realIndex + 1);
        }
    }

    /// <summary>
    /// Passed to every normal-list row through InitItem, which can call it to set isPopUp.
    /// </summary>
    public void startPopUp()
    {
        isPopUp = true;
    }

    public void endPopUp()
    {
        isPopUp = false;
    }

    /// <summary>
    /// There is no per-frame work; everything is event-driven.
    /// </summary>
    public override void OnUpdate()
    {
    }
}
