/*
 * Shows a rob-star rank panel with two tabs: a rank list fetched from the server and a reward
 * table read from local game data. Create loads the prefab under the top NGUI panel, keeps its
 * root and view in static fields and attaches this component. Init must be called next to fill the
 * labels, wire the buttons and send the request. When the response carries a rank list, the first
 * tab is selected. Selecting a tab switches which list container is shown and sets up a wrap
 * content with a non-positive index range, so the item callbacks negate realIndex to get a list
 * position. One static tip, shared by all instances, is created on demand by ShowTip and destroyed
 * when the panel closes.
 */
using UnityEngine;
using System.Collections.Generic;
using Card2pb;

public class StateRobStarRank : MonoBehaviour
{
    private static GameObject uiroot;
    /// <summary>
    /// Set only by Create and read by every instance method, so a second Create replaces the view
    /// that earlier instances draw on.
    /// </summary>
    private static ui_robstar_ranklist ui;
    private Card2pb.RewardArena[] mRewardList;
    /// <summary>
    /// Shared tip: created by ShowTip, hidden by HideTip and destroyed by OnLeave.
    /// </summary>
    private static CommonTip mTip;
    /// <summary>
    /// Sprite names for the tab buttons: SelectCondition gives the selected tab ann1 and the other
    /// tab ann2.
    /// </summary>
    private string new_all_zr_ann1 = "new_all_zr_ann1";
    private string new_all_zr_ann2 = "new_all_zr_ann2";
    public enum RankType
    {
        Rank_1 = 1,
        Rank_2 = 2,
    }
    /// <summary>
    /// Last selected tab, written by OnBtnRankType before the tab content is built.
    /// </summary>
    public static RankType mranktype=RankType.Rank_1;
    List<Card2pb.RobRank> mRobRankList = new List<Card2pb.RobRank>();
    List<Card2pb.PlayerContainer> mcontainerlist = new List<Card2pb.PlayerContainer>();

    public StateRobStarRank()
    {
    }
    /// <summary>
    /// Instantiates the prefab under the top NGUI panel, caches the view statically and returns the
    /// newly added component; Init still has to be called by the caller.
    /// </summary>
    public static StateRobStarRank Create(GameObject parent)
    {
        GameObject prefab = ResManager.LoadNGUIRes("ui_robstar_ranklist");
        uiroot = NGUITools.AddChild(StateManager.share.ngui_top_panel, prefab);
        ui = uiroot.GetComponent<ui_robstar_ranklist>();
        StateRobStarRank mstate = uiroot.AddComponent<StateRobStarRank>();
        return mstate;
    }
    /// <summary>
    /// Depends on the static view set by Create, so it must not run before Create.
    /// </summary>
    public void Init()
    {
        CreateUI();
    }

    private void CreateUI()
    {
        // The title stays empty until a tab is selected, which only happens once the rank response
        // arrives.
        ui.label_title.text = string.Empty;
        ui.label_ranktitle.text = MLString.MineWarRankTitle;
        ui.label_uniontitle.text = MLString.MineWarUnionTitle;
        ui.label_leveltitle.text = MLString.MineWarLevelTitle;
        ui.label_scoretitle.text =MLString.RobRankStar;
        ui.label_rank1.text = MLString.TextRankTitle;//个人排行
        ui.label_rank2.text = MLString.TextRankRewardTitle;//排行奖励
        GenericHelper.NGUIOnClickSound(ui.btn_close.gameObject, OnLeave);
        GenericHelper.NGUIOnClickSound(ui.btn_rank1.gameObject, (go) => { OnBtnRankType(RankType.Rank_1); });
        GenericHelper.NGUIOnClickSound(ui.btn_rank2.gameObject, (go) => { OnBtnRankType(RankType.Rank_2); });
        
        // The request is asynchronous, so the panel shows no selected tab until the callback runs.
        GetRankList();
        return;
    }
    private void SelectCondition(RankType selecttype)
    {
        ui.btn_rank1.GetComponent<UISprite>().spriteName = (selecttype == RankType.Rank_1) ? new_all_zr_ann1: new_all_zr_ann2;
        ui.btn_rank2.GetComponent<UISprite>().spriteName = (selecttype == RankType.Rank_2) ? new_all_zr_ann1 : new_all_zr_ann2;
    }
    private void GetRankList()
    {
        if (mRobRankList.Count > 0)
        {
            mRobRankList.Clear();
        }

        // The callback selects the rank tab only when the response has a non-null rank list;
        // otherwise the panel keeps its empty title and no tab is selected.
        WWWRequest wr2 = WWWRequestHelper.SendRequest2<Card2pb.GetRobRankResponse>(WWWURL.game_url + "SociatyRobStar/getRobRank", r =>
        {
            if (r.rank != null)
            {
                // Replaces the cleared list with the response's list rather than copying entries
                // into it.
                mRobRankList = r.rank;
                OnBtnRankType(RankType.Rank_1);
            }
        }, true, true, 100f);
    }

    /// <summary>
    /// 排行类型切换
    /// </summary>
    /// <param name="selecttype"></param>
    private void OnBtnRankType(RankType selecttype)
    {

        SelectCondition(selecttype);
        mranktype = selecttype;
        switch (selecttype)
        {
            case RankType.Rank_1://个人排行
                ui.label_title.text = MLString.TextPaiHangBang;
                OnBtnRank();
                break;
            case RankType.Rank_2://排行奖励
                ui.label_title.text = MLString.TextJiangLiPaiHangBang;
                OnBtnRewardRank();
                break;
        }
    }
    /// <summary>
    /// An empty list hides the rank container. Otherwise the range runs from 1 - count up to 0; for
    /// example, 3 entries give minIndex -2, and realIndex 0, -1 and -2 map to list positions 0, 1
    /// and 2.
    /// </summary>
    private void InitRankItem()
    {
        if (mRobRankList == null || mRobRankList.Count <= 0)
        {
            ui.pgo_unionranklist.gameObject.SetActive(false);
            return;
        }
        // The callback is assigned before the range is set and the view is reset, so items are
        // built with this list's handler.
        ui.wrap_unionranklist_item.onInitializeItem = OnInitializeRankItem;
        ui.wrap_unionranklist_item.minIndex = 1 - mRobRankList.Count;
        ui.wrap_unionranklist_item.maxIndex = 0;
        ui.wrap_unionranklist_item.gameObject.SetActive(true);
        ui.wrap_unionranklist_item.ResetScrollView();
    }
    private void OnBtnRewardRank()//排行奖励列表
    {
        if (mRewardList != null)
        {
            mRewardList = null;
        }
        // The reward table is looked up again on every switch to the reward tab.
        mRewardList = GameInfoDatabase.FindArenaRewardsByType(22);
        ui.pgo_unionranklist.gameObject.SetActive(false);
        ui.pgo_rewardranklist.gameObject.SetActive(true);
        // The third container is hidden on both tabs.
        ui.pgo_ranklist.gameObject.SetActive(false);
        InitRewardRankItem();
        ui.label_notice.text = MLString.TextRobStarRewardTitle;
        ui.sprite_noticebg.gameObject.SetActive(true);
    }
    private void OnBtnRank()//排行列表
    {
        ui.pgo_unionranklist.gameObject.SetActive(true);
        ui.pgo_rewardranklist.gameObject.SetActive(false);
        ui.pgo_ranklist.gameObject.SetActive(false);
        InitRankItem();
        SociatyRobStarConfig tmpSociatyRobStarConfig = GameInfoDatabase.gameinfoConfig.sociatyRobStarConfig;
        // The notice inserts the configured star limit into the localized format string.
        ui.label_notice.text = string.Format(MLString.RobRankLimitTitle,tmpSociatyRobStarConfig.starLimit);
        ui.sprite_noticebg.gameObject.SetActive(true);
    }

    private void InitRewardRankItem()
    {
        // A null or empty reward list returns early, leaving the wrap with whatever callback and
        // range it had before.
        if (mRewardList == null)
        {
            return;
        }
        if (mRewardList.Length == 0)
        {
            return;
        }
        ui.wrap_rewardlist_item.onInitializeItem = OnInitializeRewardItem;
        ui.wrap_rewardlist_item.minIndex = 1 - mRewardList.Length;
        ui.wrap_rewardlist_item.maxIndex = 0;
        ui.wrap_rewardlist_item.gameObject.SetActive(true);
        ui.wrap_rewardlist_item.ResetScrollView();
    }
    #region init rewards list item
    void OnInitializeRewardItem(GameObject go, int wrapIndex, int realIndex)
    {
        RobStarRankRewardItem item = go.GetComponent<RobStarRankRewardItem>();
        if (item == null)
        {
            item = go.AddComponent<RobStarRankRewardItem>();
        }

        // The wrap passes non-positive indexes, so negating gives the array position; any position
        // outside the array hides the row.
        realIndex = -realIndex;
        int tCont = mRewardList.Length;
        if (realIndex < 0 || realIndex >= tCont)
        {
            go.SetActive(false);
            return;
        }

        go.SetActive(true);
        // The displayed rank is one-based: position 0 is shown as rank 1.
        item.InitItem(mRewardList[realIndex], realIndex + 1);
    }
    #endregion
    #region 初始化排行列表
    void OnInitializeRankItem(GameObject go, int wrapIndex, int realIndex)
    {
        RobStarRankItem item = go.GetComponent<RobStarRankItem>();
        if (item == null)
        {
            item = go.AddComponent<RobStarRankItem>();
        }

        // Same mapping as the reward rows: negate, then hide rows past the end of the rank list.
        realIndex = -realIndex;
        int tCont = mRobRankList.Count;
        if (realIndex < 0 || realIndex >= tCont)
        {
            go.SetActive(false);
            return;
        }

        go.SetActive(true);
        item.InitItem(mRobRankList[realIndex]);
    }
    #endregion

    /// <summary>
    /// Destroys the object this component was added to, which Create made the panel root, then
    /// clears the static view and destroys the shared tip.
    /// </summary>
    private void OnLeave(GameObject go)
    {
        Destroy(gameObject);
        ui = null;
        if (mTip != null)
        {
            Destroy(mTip.gameObject);
            mTip = null;
        }
    }

    /// <summary>
    /// Ignores null rewards. It creates the tip only once and reactivates it on later calls,
    /// because HideTip only deactivates it.
    /// </summary>
    public static void ShowTip(RewardInfo rewardInfo)
    {

        if (rewardInfo == null)
        {
            return;
        }
        if (mTip == null)
        {
            mTip = CommonTip.Create();
        }
        mTip.gameObject.SetActive(true);
        mTip.UpdateUI(rewardInfo);
    }
    //物品tip
    public static void HideTip()
    {
        if (mTip != null)
        {
            mTip.gameObject.SetActive(false);
        }
    }

}
