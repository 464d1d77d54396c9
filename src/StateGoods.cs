/*
 * Runs the equipment-goods screen: a scrollable hero list, the selected hero's model, name, rank
 * badges and stars, and four tabs (info, upgrade, advanced, reborn) that each switch to a child
 * scene state. OnEnter builds the UI, registers the four child states and then wires the list,
 * buttons and two coroutines that set up and refresh the hero image. The selected hero is held in
 * GameRuntimeData.currentUserCardData, and every tab and hint reads it from there. Child states
 * reach this screen through the static share property to refresh the hint markers after the server
 * changes a goods item.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using System;

public class StateGoods : SceneState
{
    private HeroImage mHeroImage;
    private UIScrollView mScrollView;
    private const float MODEL_MOVE_SECONDS = 0.2f;
    private HeroListNew mHeroList;
    private bool bIsGoodsInfo = false;
    /// <summary>
    /// Remembers the open tab so UpdateUI can reopen it after the selected hero changes.
    /// </summary>
    private GoodsStatus currentGoodsStatus;

    /// <summary>
    /// Set on each OnEnter, so share returns the most recently entered instance.
    /// </summary>
    protected static StateGoods mShare;

    protected StateGoodsInfo mStateGoodsInfo;
    protected StateGoodsUpgrade mStateGoodsUpgrade;
    protected StateGoodsAdvanced mStateGoodsAdvanced;
    protected StateGoodsReborn mStateGoodsReborn;
    
    protected ui_scene_goods ui;
    
    /// <summary>
    /// CreateUI must come first: AddStates and Init both use the UI root, and Init reads buttons
    /// from ui.
    /// </summary>
    public override void OnEnter()
    {
        mShare = this;

        CreateUI();
        AddStates();

        Init();
    }

    void Init()
    {
        GameObject scrollView = GenericHelper.FindChildByName(mUIRoot, "Scroll View");
        mScrollView = scrollView.GetComponent<UIScrollView>();
        // The hero list calls OnHeroSelect with the tapped item's GameObject.
        mHeroList = new HeroListNew(scrollView, OnHeroSelect, false, GroupType.group_chuangguan);
        mHeroList.Init();

        // CreateImage waits for the end of the frame and WaitLoadModel waits 0.2 s, so the
        // HeroImage component normally exists by the time UpdateCard first uses it.
        StartCoroutine(CreateImage());
        StartCoroutine(WaitLoadModel());
        
        GenericHelper.NGUIOnClickSound(ui.btn_back.gameObject, OnReturn);
        GenericHelper.NGUIOnClickSound(ui.btn_info.gameObject, OnBtnInfo);
        GenericHelper.NGUIOnClickSound(ui.btn_upgrade.gameObject, OnBtnUpgrade);
        GenericHelper.NGUIOnClickSound(ui.btn_advanced.gameObject, OnBtnAdvanced);
        GenericHelper.NGUIOnClickSound(ui.btn_reborn.gameObject, OnBtnReborn);
        // Starts on the info tab; UpdateUI then opens it through OnBtnInfo.
        currentGoodsStatus = GoodsStatus.Info;
        UpdateUI();
    }
    
    /// <summary>
    /// Each of the three hint sprites is shown only when its GoodsData check passes for the
    /// selected hero, and the list's own markers are refreshed too; with no selected hero only the
    /// list is updated.
    /// </summary>
    public void UpdateHint()
    {
        var data = GameRuntimeData.currentUserCardData;
        if (data != null)
        {
            ui.sprite_hint1.gameObject.SetActive(GoodsData.HasBetterGoods(data));
            ui.sprite_hint2.gameObject.SetActive(GoodsData.CanUpgrade(data));
            ui.sprite_hint3.gameObject.SetActive(GoodsData.CanAdvanced(data));
        }

        if (mHeroList != null)
        {
            mHeroList.UpdateHints();
        }
    }

    /// <summary>
    /// Reapplies the current tab for the newly selected hero. A hero without goods (goods &lt;= 0)
    /// is forced back to the info tab, because the upgrade and advanced handlers refuse such a
    /// hero. With no hero selected, no tab is reopened and only the hints refresh.
    /// </summary>
    public void UpdateUI()
    {
        var data = GameRuntimeData.currentUserCardData;
        if (data != null && data.goods > 0)
        {
            switch(currentGoodsStatus)
            {
                case GoodsStatus.Info:      OnBtnInfo(null); break;
                case GoodsStatus.Upgrade:   OnBtnUpgrade(null); break;
                case GoodsStatus.Advanced:  OnBtnAdvanced(null); break;
                // The reborn tab is left as it is when the hero changes.
                case GoodsStatus.Reborn:    break;
            }
        }
        else if (data != null && data.goods <= 0)
        {
            OnBtnInfo(null);
        }
        UpdateHint();
    }

    void OnHeroSelect(GameObject go)
    {
        // Tapping the hero that is already selected changes nothing, so the refresh is skipped.
        if (Select(go))
            return;

        UpdateUI();
        UpdateCard();
    }

    /// <summary>
    /// Returns true when the tapped item holds the card that is already current; otherwise stores
    /// the new card as current, updates the list highlight and returns false.
    /// </summary>
    bool Select(GameObject go)
    {
        var collider = HeroItem4Equip.Get(go);
        var userCard = collider.UserCardData;

        if (GameRuntimeData.currentUserCardData == userCard)
            return true;

        GameRuntimeData.currentUserCardData = userCard;
        mHeroList.UpdateSelect();
        return false;
    }

    void OnReturn(GameObject go)
    {
        StateManager.share.ToMainMenu();
    }

    /// <summary>
    /// Reuses a HeroImage already on this GameObject or adds one, then sets it to animation mode on
    /// the screen's UI.
    /// </summary>
    IEnumerator CreateImage()
    {
        yield return new WaitForEndOfFrame();

        mHeroImage = this.GetComponent<HeroImage>();
        if (mHeroImage == null)
        {
            mHeroImage = this.gameObject.AddComponent<HeroImage>();
        }

        mHeroImage.type = HeroImage.Type.ANIMATION;
        mHeroImage.Init(ui.gameObject, false);
    }

    private IEnumerator WaitLoadModel()
    {
        yield return new WaitForSeconds(MODEL_MOVE_SECONDS);
        UpdateCard();
    }

    /// <summary>
    /// The model is refreshed even with no hero selected; the labels and badges are only set when a
    /// hero exists.
    /// </summary>
    void UpdateCard()
    {
        mHeroImage.Update(true);

        var userCard = GameRuntimeData.currentUserCardData;
        if (userCard == null)
            return;
        ui.label_heroname.text = userCard.Card.name();
        // Each rank badge shows only when its matching check on the card passes.
        ui.pgo_rank_a.SetActive(userCard.Card.IsA());
        ui.pgo_rank_b.SetActive(userCard.Card.IsB());
        ui.pgo_rank_c.SetActive(userCard.Card.IsC());
        ui.pgo_rank_s.SetActive(userCard.Card.IsS());
        ui.pgo_rank_splus.SetActive(userCard.Card.IsSS());
        ui.pgo_rank_ss.SetActive(userCard.Card.IsSSS());

        // The star texture is chosen by the upgrade count, e.g. upgrade 3 loads "star3".
        ui.texture_cardstar.mainTexture = ResManager.LoadTexture("star" + userCard.upgrade);
    }

    #region 切换装备栏面板
    /// <summary>
    /// Each tab handler stores its status, shows only its own checkmark and then switches to the
    /// matching child state.
    /// </summary>
    void OnBtnInfo(GameObject go)
    {
        currentGoodsStatus = GoodsStatus.Info;
        ui.sprite_checkmarkinfo.gameObject.SetActive(true);
        ui.sprite_checkmarkupgrade.gameObject.SetActive(false);
        ui.sprite_checkmarkadvanced.gameObject.SetActive(false);
        ui.sprite_checkmarkreborn.gameObject.SetActive(false);
        ToGoodsInfo();
    }

    /// <summary>
    /// Returns false silently when no hero is selected, and with a floating message when the hero
    /// has no goods (goods &lt;= 0).
    /// </summary>
    bool CheckUserData()
    {
        var userCardData = GameRuntimeData.currentUserCardData;
        if (userCardData == null)
            return false;

        if (userCardData != null && userCardData.goods <= 0)
        {
            FloatTextBox.Create(StateManager.share.ngui_2d_root, MLString.GoodsIsNoBeHaved);
            return false;
        }
            
        return true;
    }

    void OnBtnUpgrade(GameObject go)
    {
        if(!CheckUserData())
            return;

        currentGoodsStatus = GoodsStatus.Upgrade;
        ui.sprite_checkmarkinfo.gameObject.SetActive(false);
        ui.sprite_checkmarkupgrade.gameObject.SetActive(true);
        ui.sprite_checkmarkadvanced.gameObject.SetActive(false);
        ui.sprite_checkmarkreborn.gameObject.SetActive(false);
        ToGoodsUpgrade();
    }

    void OnBtnAdvanced(GameObject go)
    {
        if(!CheckUserData())
            return;

        currentGoodsStatus = GoodsStatus.Advanced;
        ui.sprite_checkmarkinfo.gameObject.SetActive(false);
        ui.sprite_checkmarkupgrade.gameObject.SetActive(false);
        ui.sprite_checkmarkadvanced.gameObject.SetActive(true);
        ui.sprite_checkmarkreborn.gameObject.SetActive(false);
        ToGoodsAdvanced();
    }

    /// <summary>
    /// Unlike upgrade and advanced, this tab opens whether or not the selected hero has goods.
    /// </summary>
    void OnBtnReborn(GameObject go)
    {
        currentGoodsStatus = GoodsStatus.Reborn;
        ui.sprite_checkmarkinfo.gameObject.SetActive(false);
        ui.sprite_checkmarkupgrade.gameObject.SetActive(false);
        ui.sprite_checkmarkadvanced.gameObject.SetActive(false);
        ui.sprite_checkmarkreborn.gameObject.SetActive(true);
        ToGoodsReborn();
    }

    void OnBtnHelp(GameObject go)
    {
        WidgetStateHelp.Create(this, MLString.help_text_euqip_goods);
    }
    #endregion
    
    public override void OnLeave()
    {
        base.OnLeave();
        ui = null;
    }

    /// <summary>
    /// Forwards the per-frame update to the active child state, if there is one.
    /// </summary>
    public override void OnUpdate()
    {
        if (current)
            current.OnUpdate();
    }

    protected void ToState()
    {

    }

    public static StateGoods share
    {
        get { return mShare; }
    }

    public void ToGoodsInfo()
    {
        ChangeState(mStateGoodsInfo);
    }

    public void ToGoodsUpgrade()
    {
        ChangeState(mStateGoodsUpgrade);
    }

    public void ToGoodsAdvanced()
    {
        ChangeState(mStateGoodsAdvanced);
    }

    public void ToGoodsReborn()
    {
        ChangeState(mStateGoodsReborn);
    }

    public void ToNull()
    {
        ChangeState(null);
    }

    /// <summary>
    /// Only the info state is given the UI root as an argument; the other three are added without
    /// one.
    /// </summary>
    protected void AddStates()
    {
        mStateGoodsInfo = AddChild<StateGoodsInfo>(mUIRoot);
        mStateGoodsUpgrade = AddChild<StateGoodsUpgrade>();
        mStateGoodsAdvanced = AddChild<StateGoodsAdvanced>();
        mStateGoodsReborn = AddChild<StateGoodsReborn>();

        ToState();
    }

    protected void CreateUI()
    {
        CreateUIRoot("ui_new/ui_scene_goods");
        ui = uiroot.GetComponent<ui_scene_goods>();
    }
}
