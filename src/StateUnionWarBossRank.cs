/*
 * Builds the union boss damage ranking screen with two views: the boss ranking together with the
 * local player's own row, and a rank reward table. InitRank sets the title, starts the leaderboard
 * request through GetRankList and hides the two view buttons, so InitRank leaves the ranking view
 * as the one in use. The request callback stores the users, picks out the local user's entry as
 * mycontainer and calls UpdateUI only while ui is still set. isPopUp records whether a player info
 * popup opened from this screen is up, and OnBackKey uses it with TStatePlayerInfo.share to decide
 * whether the back key closes the screen.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class StateUnionWarBossRank : SceneState
{
    public UnionWarRankType mtype = UnionWarRankType.bossrank;

    /// <summary>
    /// Loaded in GetRankList before the request is sent, so it is set by the time the reward view
    /// can be drawn.
    /// </summary>
    private Card2pb.RewardArena[] SociatyRankReward;
    /// <summary>
    /// The local user's leaderboard entry; while it is null the own-rank row is hidden and a head
    /// click does nothing.
    /// </summary>
    private Card2pb.LeadBoardUser mycontainer;

    private CommonTip mTip;
    /// <summary>
    /// True while a player info popup started from this screen is open; it blocks the back key from
    /// closing the screen.
    /// </summary>
    public bool isPopUp = false;

    protected static StateUnionWarBossRank mShare;

    protected ui_unionwar_boss_rank ui;

    private List<Card2pb.LeadBoardUser> munionrankiteminfolist = new List<Card2pb.LeadBoardUser>();

    public override void OnEnter()
    {
        mShare = this;
        CreateUI();
        InitRank();
    }

    public override void OnLeave()
    {
        base.OnLeave();
        // Clearing ui makes a leaderboard response that arrives after leaving skip UpdateUI.
        ui = null;
    }

    public override void OnUpdate()
    {
        if (current)
        {
            current.OnUpdate();
        }
    }

    /// <summary>
    /// Clears the old list and mycontainer, then refills both from the leaderboard response.
    /// </summary>
    private void GetRankList()
    {
        SociatyRankReward = GameInfoDatabase.FindArenaRewardsByType(Card2pb.RewardArena.ArenaType.SociatyBossRank);
        munionrankiteminfolist.Clear();
        mycontainer = null;
        WWWRequest request = WWWRequestHelper.SendRequest2<Card2pb.LeadBoardResponse>(
            WWWURL.game_url + "LeadBoard/getSociatyBossAttackRank",
            (r)=>{
                // The response's list replaces the local one instead of being copied into it.
                munionrankiteminfolist = r.users;
                if (munionrankiteminfolist != null && munionrankiteminfolist.Count > 0)
                {
                    foreach (Card2pb.LeadBoardUser iteminfo in munionrankiteminfolist)
                    {
                        // If the local user's id appears more than once, the last match becomes
                        // mycontainer.
                        if (iteminfo.user_id.CompareTo(GameRuntimeData.userinfo.id) == 0)
                        {
                            mycontainer = iteminfo;
                        }
                    }
                }
                // The ranking is drawn only from this callback, once the data has arrived, and
                // only while the screen is still shown.
                if (ui != null)
                {
                    UpdateUI();
                }
            });
    }

    /// <summary>
    /// The two view buttons get handlers but are then hidden, so switching views is left to callers
    /// of UpdateUI.
    /// </summary>
    private void InitRank()
    {
        ui.label_title.text = MLString.Text_BossRank;
        mtype = UnionWarRankType.bossrank;
        GetRankList();
        ui.sprite_di.gameObject.SetActive(false);
        GenericHelper.NGUIOnClickSound(ui.btn_rank.gameObject, OnBtnBossRank, string.Empty);
        ui.btn_rank.gameObject.SetActive(false);
        GenericHelper.NGUIOnClickSound(ui.btn_rankreward.gameObject, OnBtnBossRewardRank, string.Empty);
        ui.btn_rankreward.gameObject.SetActive(false);
        GenericHelper.NGUIOnClickSound(ui.btn_close.gameObject, OnBtnBack, string.Empty);
    }

    public void UpdateUI()
    {
        switch (mtype)
        {
            case UnionWarRankType.bossrank:
                ui.label_title.text = MLString.Text_BossRank;
                ui.label_mymark.gameObject.SetActive(false);
                ui.sprite_di.gameObject.SetActive(false);
                ui.pgo_ranklist.SetActive(true);
                ui.pgo_rewardranklist.SetActive(false);
                InitBossRankItem();
                InitMyRankItem();
                break;
            case UnionWarRankType.bossreward:
                ui.label_title.text = MLString.Text_BossRankReward;
                ui.label_mymark.text = MLString.TextGongHuiZhanJishu;
                ui.label_mymark.gameObject.SetActive(true);
                ui.sprite_di.gameObject.SetActive(true);
                ui.pgo_ranklist.SetActive(false);
                ui.pgo_rewardranklist.SetActive(true);
                InitRankRewardItem();
                HideMyRankItem();
                break;
        }
    }


    private void OnBtnBossRank(GameObject go)
    {
        mtype = UnionWarRankType.bossrank;
        UpdateUI();
    }

    /// <summary>
    /// Fills the own row from the local user info. The rank label starts from worldboss_rank, or a
    /// no-rank text when that is 0, and is then replaced by mycontainer's rank. Ranks 1 to 3 show a
    /// texture instead of the number; without mycontainer the whole panel is hidden.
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
        UILabel label = GenericHelper.FindChildWidgetByName<UILabel>(ui.pgo_panel_myrank, "jj_name");
        label.text = MLString.alldamage;
        ui.label_vip_name.text = string.Format("VIP {0}", GameRuntimeData.userinfo.vip);
        ui.label_level.text = GameRuntimeData.userinfo.level.ToString();
        UILabel label_mlText_mc = GenericHelper.FindChildWidgetByName<UILabel>(ui.pgo_panel_myrank, "my_mltext_mc");
        label_mlText_mc.text = (GameRuntimeData.userinfo.worldboss_rank == 0) ? MLString.zanwupaiming : GameRuntimeData.userinfo.worldboss_rank.ToString();
        ui.texture_ranknum.gameObject.SetActive(false);
        UITexture texture_head = GenericHelper.FindChildWidgetByName<UITexture>(ui.pgo_panel_myrank, "icon");
        texture_head.mainTexture = ResManager.LoadTexture(GameRuntimeData.userinfo.head);
        if (mycontainer != null)
        {
            ui.label_jj_paimin.text = mycontainer.damage.ToString();

            if (mycontainer.rank == 1)
            {
                ui.texture_ranknum.gameObject.SetActive(true);
                label_mlText_mc.gameObject.SetActive(false);
                ui.texture_ranknum.mainTexture = ResManager.LoadTexture("diyiming");
            }
            else if (mycontainer.rank == 2)
            {
                ui.texture_ranknum.gameObject.SetActive(true);
                label_mlText_mc.gameObject.SetActive(false);
                ui.texture_ranknum.mainTexture = ResManager.LoadTexture("dierming");
            }
            else if (mycontainer.rank == 3)
            {
                ui.texture_ranknum.gameObject.SetActive(true);
                label_mlText_mc.gameObject.SetActive(false);
                ui.texture_ranknum.mainTexture = ResManager.LoadTexture("disanming");
            }
            else
            {
                ui.texture_ranknum.gameObject.SetActive(false);
                label_mlText_mc.gameObject.SetActive(true);
                label_mlText_mc.text = mycontainer.rank.ToString();
            }
        }
        else
        {
            ui.pgo_panel_myrank.gameObject.SetActive(false);
        }
        // The head click is added again on every call, including when the panel has just been
        // hidden.
        GenericHelper.NGUIOnClickSound(texture_head.gameObject, OnHeadClick, string.Empty);
    }

    private void HideMyRankItem()
    {
        ui.pgo_panel_myrank.gameObject.SetActive(false);
    }

    private void OnBtnBossRewardRank(GameObject go)
    {
        mtype = UnionWarRankType.bossreward;
        UpdateUI();
    }

    /// <summary>
    /// Sets isPopUp before sending the request, so the back key cannot close the screen while the
    /// lineup is loading; the popup is given closePopUp to clear the flag when it closes.
    /// </summary>
    private void OnHeadClick(UnityEngine.GameObject go)
    {
        if (mycontainer != null)
        {
            isPopUp = true;
            Card2pb.LeadBoardLineupRequest request = new Card2pb.LeadBoardLineupRequest();
            request.user_id = mycontainer.user_id;
            request.kind = Card2pb.UserLineup.LineupKind.normal;
            WWWRequest sendRequest = WWWRequestHelper.SendRequest2<Card2pb.LeadBoardLineupRequest, Card2pb.LeadBoardLineupResponse>(WWWURL.getLineup, request, (response) =>
            {
                TStatePlayerInfo player = TStatePlayerInfo.Create(StateManager.share.ngui_2d_root, this, response, -1, 1, false, false, closePopUp);
                player.DisableChat();
            });
        }
    }

    private void OnBtnBack(GameObject go)
    {
        if (StateUnionwar.share.IsGoBackToBattlePanel)
        {
            StateUnionwar.share.ToUnionBattleMain();
            StateUnionBattleMain.share.ToUnionWarBattle();
        }
        else
        {
            StateUnionwar.share.ToUnionBattleMain();
        }
    }

    private void OnInitializeRankItem(GameObject go, int wrapIndex, int realIndex)
    {
        UnionWarBossRankItem mb = go.GetComponent<UnionWarBossRankItem>();
        if (mb == null)
        {
            mb = go.AddComponent<UnionWarBossRankItem>();
        }
        // The wrap list hands out 0, -1, -2 and so on, and negating gives list positions; slots
        // outside the list are hidden.
        realIndex = -realIndex;
        int listcount = munionrankiteminfolist.Count;
        if (realIndex < 0 || realIndex >= listcount)
        {
            go.SetActive(false);
            return;
        }
        go.SetActive(true);
		// Each row gets startPopup and closePopUp so popups opened from a row also hold the back
		// key.
		mb.InitItem(munionrankiteminfolist[realIndex], new Action(startPopup), new Action(closePopUp));
    }

    private void InitBossRankItem()
    {
        ui.wrap_weeklist_item.onInitializeItem = OnInitializeRankItem;
        // One slot per ranked user, from 1 minus the count up to 0.
        ui.wrap_weeklist_item.minIndex = -munionrankiteminfolist.Count + 1;
        ui.wrap_weeklist_item.maxIndex = 0;
        ui.wrap_weeklist_item.gameObject.SetActive(true);
        ui.wrap_weeklist_item.ResetScrollView();
    }

    private void OnInitializeRewardItem(GameObject go, int wrapIndex, int realIndex)
    {
        UnionWarBossRewardItem mb = go.GetComponent<UnionWarBossRewardItem>();
        if (mb == null)
        {
            mb = go.AddComponent<UnionWarBossRewardItem>();
        }
        // Same negated-index scheme, showing reward entries with rank realIndex + 1.
        realIndex = -realIndex;
        int listcount = SociatyRankReward.Length;
        if (realIndex < 0 || realIndex >= listcount)
        {
            go.SetActive(false);
            return;
        }
        go.SetActive(true);
        mb.InitItem(SociatyRankReward[realIndex], realIndex + 1);
    }

    private void InitRankRewardItem()
    {
        ui.wrap_rewardlist_item.onInitializeItem = OnInitializeRewardItem;
        ui.wrap_rewardlist_item.minIndex = -SociatyRankReward.Length + 1;
        ui.wrap_rewardlist_item.maxIndex = 0;
        ui.wrap_rewardlist_item.gameObject.SetActive(true);
        ui.wrap_rewardlist_item.ResetScrollView();
    }

    /// <summary>
    /// A null reward is ignored; the tip is created once and then reused.
    /// </summary>
    public void ShowTip(RewardInfo rewardInfo)
    {
        if (rewardInfo == null)
            return;

        if (mTip == null)
            mTip = CommonTip.Create();

        mTip.gameObject.SetActive(true);
        mTip.UpdateUI(rewardInfo);
    }

    public void HideTip()
    {
        if (mTip != null)
            mTip.gameObject.SetActive(false);
    }

    public enum UnionWarRankType
    {
        bossrank = 1,
        bossreward = 2,
    }

    public void startPopup()
    {
        isPopUp = true;
    }
    public void closePopUp()
    {
        isPopUp = false;
    }

	/// <summary>
	/// An open player info popup takes the back key first; otherwise the screen closes only when no
	/// popup is marked as open.
	/// </summary>
	public override void OnBackKey(Action leftAction = null, Action rightAction = null)
    {
		if (TStatePlayerInfo.share != null) {
			TStatePlayerInfo.share.OnBackKey(leftAction, rightAction);
		} else {
            if (!isPopUp)
            {
                OnBtnBack(null);
            }
        }
    }

	public static StateUnionWarBossRank share {
        get { return mShare; }
    }

    /// <summary>
    /// Must run before InitRank, which reads ui and its widgets.
    /// </summary>
    protected void CreateUI()
    {
        CreateUIRoot("ui_unionwar_boss_rank");
		ui = uiroot.GetComponent<ui_unionwar_boss_rank> ();
    }

}
