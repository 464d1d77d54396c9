/*
 * Shows the reborn box for the current hero card. It draws a before icon, an after icon with level
 * and color set to 1, and a diamond cost and reward preview taken from
 * StateHero.share.mRebornResourceResponse. OnEnter sets the static share, builds the UI root,
 * wires the reborn button and fills the panel. On a press the button checks, in order, that the
 * card is above base values, that a preview is loaded and that the player has enough gems, and
 * only then sends CardColorUpgradeRequest. On success it shows the previewed reward, clears the
 * preview and redraws, so another press sends nothing until a new preview arrives.
 */
using System.Collections.Generic;
using UnityEngine;
using Card2pb;
using System;

public class StateHeroReborn : SceneState
{
    //变身前后的UI
    //消耗的钻石数量
    //变化成功后 英雄的变化
    protected static StateHeroReborn mShare;
    protected reborn_box ui;
    /// <summary>
    /// Card shown on the panel. UpdateInfo reloads it from GameRuntimeData.currentUserCardData each
    /// time, and OnBtnReborn checks it.
    /// </summary>
    private UserCardData m_ucd = null;
    public StateHeroReborn() : base()
    {
    }

    #region 私有变量

    /// <summary>
    /// Reward items cloned into the grid. Each UpdateInfo destroys and clears them first, so
    /// repeated refreshes do not pile up items.
    /// </summary>
    private List<GameObject> m_rewardlist = new List<GameObject>();


    #endregion

    #region 打开界面

    public void Init()
    {

    }

    public override void OnUpdate()
    {

    }

    public void Hide()
    {
        if (mUIRoot != null)
        {
            mUIRoot.SetActive(false);
        }
    }

    public void Show()
    {
        if (mUIRoot != null)
        {
            mUIRoot.SetActive(true);
        }
    }

    #endregion

    #region 关闭界面

    public override void OnLeave()
    {
        base.OnLeave();
        mCurrent = null;
        ui = null;
    }

    #endregion

	#region UI

    public void UpdateUI()
    {
        //英雄信息
        m_ucd = GameRuntimeData.currentUserCardData;
        //按钮
        GenericHelper.NGUIOnClickSound(ui.btn_reborn.gameObject, OnBtnReborn);

        UpdateInfo();
    }
       
    void UpdateInfo()
    {
        m_ucd = GameRuntimeData.currentUserCardData;

        //变身前icon
        GameObject hero_icon_before = GenericHelper.FindChildByName(mUIRoot, "hero_icon_before", false);
        StateDebug.Assert(hero_icon_before != null, "hero_icon_before not found.");
        RewardInfo rewardInfo1 = new RewardInfo(m_ucd);
        Icons.Get(hero_icon_before).Init(rewardInfo1);
        //变身后icon
        GameObject hero_icon_after = GenericHelper.FindChildByName(mUIRoot, "hero_icon_after");
        StateDebug.Assert(hero_icon_after != null, "hero_icon_after not found.");
        GameObject sprite_arrow = GenericHelper.FindChildByName(mUIRoot, "sprite_arrow");
        StateDebug.Assert(sprite_arrow != null, "sprite_arrow not found !");
        // The after state is a new UserCardData that copies id, card, position and upgrade but has
        // level and color forced to 1. Its other fields keep their UserCardData defaults.
        UserCardData ucd = new UserCardData();
        ucd.userid = m_ucd.user_id;
        ucd.card_id = m_ucd.card_id;
        ucd.position = m_ucd.position;
        ucd.upgrade = m_ucd.upgrade;
        ucd.level = 1;
        ucd.color = 1;
        RewardInfo rewardInfo2 = new RewardInfo(ucd);
        Icons.Get(hero_icon_after).Init(rewardInfo2);

        sprite_arrow.SetActive(true);
        hero_icon_after.SetActive(true);

        //清理下保存的Item
        for (int i=0;i<m_rewardlist.Count;i++)
        {
            GameObject.Destroy(m_rewardlist[i]);
        }
        m_rewardlist.Clear();

        //如果没有预览的话，
        if (StateHero.share.mRebornResourceResponse == null)
        {
            // With no preview loaded the cost reads "0" and the grid stays empty, because it was
            // already cleared above.
            ui.label_diamonnum.text = "0";
            return;
        }
        //变身预览
        ui.label_diamonnum.text = StateHero.share.mRebornResourceResponse.position[0].ToString();

        RandReward rr = StateHero.share.mRebornResourceResponse.reward[0];
        List<RandRewardDetail> contents = RewardUtils.Convert(rr);
        for (int i = 0; i < contents.Count; i++)
        {
            GameObject obj = NGUITools.AddChild(ui.pgo_item_grid, ui.pgo_item);
            obj.SetActive(true);
            m_rewardlist.Add(obj);
            Icons ir = Icons.Get(obj);
            ir.Init(contents[i]);
            ir.ShowObjectNum();
        }
        UIGrid grid = (UIGrid)ui.pgo_item_grid.GetComponent(typeof(UIGrid));
        // The grid is repositioned after the new children are added so the items lay out together.
        grid.repositionNow = true;
    }

	#endregion



	#region Button Events

    //retore btn event
    void OnBtnReborn(GameObject go)
    {
        
        // A card at level 1, with all four skill levels at 1 and color 1, is already at base
        // values, so only a tip is shown.
        if (m_ucd.level == 1 && m_ucd.skill_level_1 == 1 && m_ucd.skill_level_2 == 1 && m_ucd.skill_level_3 == 1 && m_ucd.skill_level_4 == 1 && m_ucd.color == 1)
        {
            MessageBoxMgr.instance.PopTip(string.Empty, MLString.noneedreborn);
            return;
        }

        // Without a loaded preview the cost is unknown, so no request is sent.
        if (StateHero.share.mRebornResourceResponse == null)
        {
            return;
        }

        // When gems are below the previewed cost, a dialog offers to open the recharge widget, and
        // no request is sent.
        if(GameRuntimeData.userinfo.gem<StateHero.share.mRebornResourceResponse.position[0])
        {   // 钻石不够
            MessageBoxMgr.instance.PopDialog(MLString.zuanshibuzuqingxianbuzuzuanshi, MLString.qubuzuan, () => { WidgetStateRecharge.Create(StateManager.share, StateManager.share.ngui_2d_root, true); });
            return;
        }
        else
        {
            CardColorUpgradeRequest request = new CardColorUpgradeRequest();
            request.card_id = GameRuntimeData.currentUserCardData.id;
            WWWRequest wwwRequest = WWWRequestHelper.SendRequest2< CardColorUpgradeRequest, CardColorUpgradeResponse>(WWWURL.restitution, request, 
                delegate(CardColorUpgradeResponse response)
                {
                    if(response.status)
                    {
                        // The reward box reads reward[0] before the preview is set to null, so
                        // this order must stay.
                        RewardShow.Create(StateManager.share.ngui_2d_root, false,false).Init(StateHero.share.mRebornResourceResponse.reward[0]);
                        StateHero.share.mRebornResourceResponse = null;
                        UpdateInfo();
                    }
                    else
                    {
                        MessageBoxMgr.instance.PopTip(string.Empty, MLString.noneedreborn);
                    }
                });
        }
    }

	#endregion

    #region 切换状态

    /// <summary>
    /// share is set first, and the UI root must exist before UpdateUI reads ui. Init is empty.
    /// </summary>
    public override void OnEnter()
    {
        mShare = this;
        CreateUI();
        UpdateUI();
        Init();
    }

    private void ToState()
    {
        ChangeState(null);
    }

    #endregion

    #region 公共uI

    public static StateHeroReborn share
    {
        get { return StateHeroReborn.mShare; }
    }
    protected void CreateUI()
    {
        CreateUIRoot("ui_heroes/reborn_box");
        ui = uiroot.GetComponent<reborn_box>();
    }
    #endregion
}
