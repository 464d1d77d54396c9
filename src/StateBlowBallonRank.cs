/*
 * Runs the balloon leaderboard scene state with two tabs: the weekly player ranking fetched from
 * the server and the reward brackets read from game data. OnEnter publishes the instance through
 * share, builds the UI and sends the request. The response callback stores the user list and the
 * player's own entry and then redraws, so in this class nothing is filled until that response
 * arrives or a tab is clicked. Both lists use wrap-content scroll views whose item callbacks turn
 * negative wrap indices into list positions and fill reused rows. Reward rows and the lineup
 * callback reach this state through share, for tips and as the parent of the player view.
 */
using UnityEngine;
using System.Collections.Generic;
using Card2pb;
using System;
public class StateBlowBallonRank : SceneState 
{
    private LeadBoardUser mycontainer = null;
    private RewardArena[] RewardRankList = null;
    private List<LeadBoardUser> playercontainer = new List<LeadBoardUser>();

    //排名种类
    public enum BlowballonRankType
    {
        NormalRank,  //普通排行榜
        RewardRank,  //奖励排行榜
    }
    /// <summary>
    /// Static, so the chosen tab survives leaving and re-entering the state. UpdateUI reads it to
    /// choose the title, panels and toggle states.
    /// </summary>
    public static BlowballonRankType blowballonRankType = BlowballonRankType.NormalRank;
    private CommonTip mTip = null;

    public override void OnEnter()
    {
        // Set first so that reward rows and the cached lineup callback, which reach this state
        // through share, find the current instance.
        mShare = this;

        CreateUI();
        Init();
    }

    private void Init()
    {
        // This only sends the request; the result arrives later in LeadBoardCallback. The reward
        // brackets on the next line are read at once, so RewardRankList is ready before any
        // redraw.
        GetRankInfo();
        RewardRankList =  GameInfoDatabase.FindArenaRewardsByType(18);
        //寻找系统奖励
        GenericHelper.NGUIOnClickSound(ui.btn_close.gameObject, OnBtnCloseRank);
        GenericHelper.NGUIOnClickSound(ui.btn_rank.gameObject, OnBtnNormalRank);
        GenericHelper.NGUIOnClickSound(ui.btn_rankreward.gameObject, OnBtnRewardRank);
    }
    private void OnBtnCloseRank(GameObject go)
    {
        StateBlowBallon.share.ToState();
    }
    private void OnBtnNormalRank(GameObject go)
    {
        blowballonRankType = BlowballonRankType.NormalRank;
        UpdateUI();
    }
    private void OnBtnRewardRank(GameObject go)
    {
        blowballonRankType = BlowballonRankType.RewardRank;
        UpdateUI();
    }

    private void UpdateUI()
    {
        switch (blowballonRankType)
        {
            case BlowballonRankType.NormalRank:
                ui.label_title.text = MLString.TextPaiHangBang;
                InitNormalRankItem();
                InitMyWeekRank();
                break;
            case BlowballonRankType.RewardRank:
                ui.label_title.text = MLString.TextJiangLiPaiHangBang;
                InitRewardRankItem(); 
                break;
        }
        ui.label_mymark.text = MLString.TextWeekRankTitle;
        // The week-rank title and its backdrop appear only on the reward tab.
        ui.sprite_di.gameObject.SetActive(blowballonRankType == BlowballonRankType.RewardRank);
        ui.label_mymark.gameObject.SetActive(blowballonRankType == BlowballonRankType.RewardRank);

        // The player's own panel needs the normal tab plus an own entry whose rank is not 0.
        // InitMyWeekRank still fills the panel whenever an entry exists.
        ui.pgo_ballon_myrank.SetActive(blowballonRankType == BlowballonRankType.NormalRank && mycontainer != null && mycontainer.rank != 0);
        ui.pgo_ranklist.SetActive(blowballonRankType == BlowballonRankType.NormalRank);
        ui.pgo_rewardranklist.SetActive(blowballonRankType == BlowballonRankType.RewardRank);
        ui.btn_rank.GetComponent<UIToggle>().value = blowballonRankType == BlowballonRankType.NormalRank;
        ui.btn_rankreward.GetComponent<UIToggle>().value = blowballonRankType == BlowballonRankType.RewardRank;
    }

    void GetRankInfo()
    {
        LeadBoardRequest request = new LeadBoardRequest();
        request.kind = 14;
        WWWRequest www = WWWRequestHelper.SendRequest2<LeadBoardRequest, LeadBoardResponse>(WWWURL.ballonRank, request, LeadBoardCallback);
    }
    void LeadBoardCallback(LeadBoardResponse response)
    {
        if(response ==null)
        {
            Debug.LogError("response is null");
            return;
        }
        playercontainer = response.users;
        mycontainer = response.own;
        // OnLeave clears ui, so a response arriving after the state is left only stores the data
        // and skips the redraw.
        if (ui == null)
        {
            return;
        }
        UpdateUI();
    }

    void InitMyWeekRank()
    {
        if (mycontainer == null)
        {
            return;
        }
        UILabel rankinnum_label = GenericHelper.FindChildWidgetByName<UILabel>(ui.pgo_ballon_myrank, "my_mltext_mc", true);
        UILabel gas_num = GenericHelper.FindChildWidgetByName<UILabel>(ui.pgo_ballon_myrank, "jj_name", true);
        UISprite btn_head = GenericHelper.FindChildWidgetByName<UISprite>(ui.pgo_ballon_myrank, "kuang_head", true);
        UITexture icon_texture = GenericHelper.FindChildWidgetByName<UITexture>(ui.pgo_ballon_myrank, "icon", true);

        gas_num.text = string.Format(MLString.TextBallonGas, mycontainer.gold_rush_week_wave);
        ui.label_name.text = mycontainer.name;
        ui.label_level.text = mycontainer.level.ToString();

        HttpIconManager.Get().LoadIcon(icon_texture,mycontainer.head);
        ui.label_vip_name.text = string.Format("VIP:{0}",mycontainer.vip);
        ui.label_score.text = mycontainer.sociaty_name;
        ui.label_jj_paimin.gameObject.SetActive(false);
        //if vip is not exsit,hide it
        if (GameInfoDatabase.gameinfoConfig.baseConfig.enable_vip == 0)
        {
            ui.label_vip_name.text = string.Empty;
        }
        // Ranks 1 to 3 show a medal texture in place of the number label. Any other rank,
        // including 0, shows the number.
        if (mycontainer.rank == 1)
        {
            ui.texture_ranknum.gameObject.SetActive(true);
            rankinnum_label.gameObject.SetActive(false);
            ui.texture_ranknum.mainTexture=ResManager.LoadTexture("diyiming");
        }
        else if (mycontainer.rank == 2)
        {
            ui.texture_ranknum.gameObject.SetActive(true);
            rankinnum_label.gameObject.SetActive(false);
            ui.texture_ranknum.mainTexture=ResManager.LoadTexture("dierming");
        }
        else if (mycontainer.rank == 3)
        {
            ui.texture_ranknum.gameObject.SetActive(true);
            rankinnum_label.gameObject.SetActive(false);
            ui.texture_ranknum.mainTexture = ResManager.LoadTexture("disanming");
        }
        else
        {
            ui.texture_ranknum.gameObject.SetActive(false);
            rankinnum_label.gameObject.SetActive(true);
            rankinnum_label.text = mycontainer.rank.ToString();
        }

        GenericHelper.NGUIOnClickSound(btn_head.gameObject, OnHeadClick);
    }

    void InitNormalRankItem()
    {
        ui.wrap_weeklist_item.onInitializeItem = OnInitializeNormalItem;
        // The wrap content counts downward: with 5 players minIndex is -4 and maxIndex is 0, and
        // OnInitializeNormalItem negates realIndex to reach positions 0 to 4.
        ui.wrap_weeklist_item.minIndex = -playercontainer.Count +1;
        ui.wrap_weeklist_item.maxIndex = 0;
        ui.wrap_weeklist_item.gameObject.SetActive(true);
        ui.wrap_weeklist_item.ResetScrollView();
    }
    void OnInitializeNormalItem(GameObject go,int wrapIndex,int realIndex)
    {
        BlowBallonRankItem lddownitem = go.GetComponent<BlowBallonRankItem>();
        if(lddownitem == null)
        {
           lddownitem = go.AddComponent<BlowBallonRankItem>();
        }
        // Negating turns the downward wrap index into a list position. Rows outside 0 to Count-1
        // are hidden instead of filled, which also covers an empty list.
        realIndex = -realIndex;
        int containerCount = playercontainer.Count;
        if(realIndex <0 || realIndex >= containerCount)
        {
            go.SetActive(false);
            return;
        }
        else
        {
            go.SetActive(true);
        }
        lddownitem.InitItem(playercontainer[realIndex]);
    }
    void InitRewardRankItem()
    {
        ui.wrap_rewardlist_item.onInitializeItem = OnInitializeRewardItem;
        // Same downward indexing as the player list, sized by the number of reward brackets.
        ui.wrap_rewardlist_item.minIndex = -RewardRankList.Length +1;
        ui.wrap_rewardlist_item.maxIndex = 0;
        ui.wrap_rewardlist_item.gameObject.SetActive(true);
        ui.wrap_rewardlist_item.ResetScrollView();
    }
    void OnInitializeRewardItem(GameObject go,int wrapIndex,int realIndex)
    {
        BlowBallonRewardItem rewarditem = go.GetComponent<BlowBallonRewardItem>();
        if(rewarditem == null)
        {
            rewarditem = go.AddComponent<BlowBallonRewardItem>();
        }
        realIndex = -realIndex;
        int containerCount = RewardRankList.Length;
        if(realIndex <0 || realIndex >= containerCount)
        {
            go.SetActive(false);
            return;
        }
        else
        {
            go.SetActive(true);
        }
        // realIndex+1 is passed as the rank, so the first bracket counts as rank 1 when
        // BlowBallonRewardItem compares it with the bracket's min and max.
        rewarditem.InitItem(RewardRankList[realIndex],realIndex+1);
    }
    public void ShowTip(RewardInfo rewardInfo)
    {
        // A null info shows nothing and leaves any open tip as it is.
        if(rewardInfo == null)
        {
            return;
        }
        if(mTip == null)
        {
            // The tip is created on first use and is afterwards only shown, hidden and refreshed.
            mTip = CommonTip.Create();
        }
        mTip.gameObject.SetActive(true);
        mTip.UpdateUI(rewardInfo);
    }
    public void HideTip()
    {
        if(mTip != null)
        {
            mTip.gameObject.SetActive(false);
        }
    }
    void OnHeadClick(GameObject go)
    {
        if(mycontainer == null)
        {
            return;
        }
        Card2pb.LeadBoardLineupRequest request = new Card2pb.LeadBoardLineupRequest();
        request.user_id = mycontainer.user_id;
        request.kind = 13; 
        // The callback lives in a static field and is built once. It reads share when it runs, so
        // it targets whichever instance is current, not the one that built it.
        if (cuz == null)
        {
            cuz = (response) =>
            {
                // The player info view is opened with StateBlowBallonRank.share as its parent
                // state.
                TStatePlayerInfo info = TStatePlayerInfo.Create(StateManager.share.ngui_2d_root, StateBlowBallonRank.share, response, -1, 1, false, false, null);
                info.DisableChat();
            };
        }
        WWWRequest www = WWWRequestHelper.SendRequest2<LeadBoardLineupRequest, LeadBoardLineupResponse>(WWWURL.getLineup, request, cuz);
    }
    private static Action<LeadBoardLineupResponse> cuz;

    public override void OnLeave()
    {
        base.OnLeave();
        // Clearing ui marks the state as left; LeadBoardCallback checks this before redrawing.
        ui = null;
    }

    // Update is called once per frame
    public override void OnUpdate()
    {
        if (current)
        {
            current.OnUpdate();
        }
    }

    protected static StateBlowBallonRank mShare;
    protected ui_blowballon_ranklist ui;

    /// <summary>
    /// Returns the instance set by the latest OnEnter; OnLeave does not clear it.
    /// </summary>
    public static StateBlowBallonRank share
    {
        get
        {
            return mShare;
        }
    }

    protected void CreateUI()
    {
        // Must run before Init, which wires the button handlers on the ui components fetched here.
        CreateUIRoot("ui_blowballon_ranklist");
        ui = uiroot.GetComponent<ui_blowballon_ranklist>();
    }
}
