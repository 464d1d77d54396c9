/*
 * Runs the hero screen: a hero list, the selected hero's portrait and stats, and five tabs that
 * each open a child sub-state through ChangeState. OnEnter builds the UI, wires the buttons,
 * initialises the list and portrait, then creates the sub-states and calls ToState, in that order.
 * The selected hero lives in GameRuntimeData.currentUserCardData, and list clicks overwrite it
 * before refreshing the panels and the open sub-state. Choosing a tab slides the portrait pivot
 * left and opens the sub-state once the slide time has passed. Heroes with fake data show a
 * silhouette, with the tabs hidden, under the unacquire sub-state. OnUpdate forwards ticks,
 * refreshes on data changes and chains tutorial guide steps, and OnLeave tears everything down.
 */
using UnityEngine;
using Color = UnityEngine.Color;
using System.Collections;
using Card2pb;
using System.Collections.Generic;
using DG.Tweening;

/// <summary>
/// The static share property returns the instance that last ran OnEnter, so other screens can reach
/// the hero screen through StateHero.share.
/// </summary>
public class StateHero : SceneState
{
    /// <summary>
    /// OnTab passes the clicked toggle's GameObject name, and ToTab compares it with these
    /// constants, so each value must equal the name of a toggle object in the prefab.
    /// </summary>
    public const string TAB_TRANING = "Toggle_1";
    public const string TAB_SKILL = "Toggle_2";
    public const string TAB_RUNE = "Toggle_3";
    public const string TAB_UPGRADE = "Toggle_4";
    public const string TAB_REBORN = "Toggle_5";

    /// <summary>
    /// 角色窗口默认位置向右
    /// </summary>
    public static Vector3 PositionRight = new Vector3(160f, 30f, 0f);
    /// <summary>
    /// 角色窗口点击角色后向左滑动位置，方便查看角色功能按钮
    /// </summary>
    public static Vector3 PositionLeft = new Vector3(-230f, 30f, 0f);

    /// <summary>
    /// 角色位置
    /// </summary>
    private const float MODEL_TO_LEFT_X = -350f;
    /// <summary>
    /// MoveToLeftByModel and MoveToCenterByModel tween the portrait pivot's local x to these
    /// values. MODEL_MOVE_SECONDS is both the tween time and the wait in ToTabDelay and
    /// ToHeroInfoDelay, so a sub-state opens only after the slide has finished.
    /// </summary>
    private const float MODEL_TO_CENTER_X = 30f;
    private const float MODEL_MOVE_SECONDS = 0.2f;

    /// <summary>
    /// Passed to SetDepth while the current hero is a silhouette; ReloadHeroModel calls ResetDepth
    /// for real heroes.
    /// </summary>
    private const int HERO_IMAGE_DEPTH_SILHOUETTE = -5;

    /// <summary>
    /// Assigned in InitUI from pgo_panel_mask. ShowMask uses it without a null check, so it must
    /// run after InitUI; HideMask checks first.
    /// </summary>
    private GameObject maskObj = null;

    public enum HeroFrom
    {
        from_none,
        from_crusade,
    }

    /// <summary>
    /// Read by OnButReturn when there is no back state. When it is from_crusade, it is reset to
    /// from_none before the crusade screen opens, so it affects only one return.
    /// </summary>
    public static HeroFrom mherofrom = HeroFrom.from_none;

    /// <summary>
    /// 角色显示方式
    /// </summary>
    public enum HeroViewType
    {
        View3D = 1,
        View2D = 2
    }

    /// <summary>
    /// Last fight point shown. UpdateFightPoint compares against it and restarts the power label
    /// effect only when the value changes.
    /// </summary>
    public int fightpoints = 0;

    //临时战斗标记
    public bool m_bIsInChuangGuan = false;

    /// <summary>
    /// Set in OnEnter and read through the share property.
    /// </summary>
    protected static StateHero mShare = null;
    public GameObject mUIRoot3D;

    private Vector3 TAG_HANG_POS = new Vector3(75, 500, 0);
    private Vector3 TAG_DOWN_POS = new Vector3(75, 120, 0);

    /// <summary>
    /// Name of the tab whose sub-state was last opened through ToTab. An empty value means the
    /// default view with no tab, which ToDefaultState and OnLeave restore.
    /// </summary>
    private string currentTab = string.Empty;
    /// <summary>
    /// Tab requested through InitializeTab before entering. Init applies it once, and OnLeave
    /// clears it.
    /// </summary>
    private string initTab = string.Empty;

    public GameObject mHeroName;

    /// <summary>
    /// Passed by ref to GameRuntimeData.CheckValueChanged each frame, which keeps the last seen
    /// change marker here; when it reports a change, OnUpdate calls UpdateUI.
    /// </summary>
    private int refUpdateCnt = -1;

    private CommonTip mTip;
    private HeroList mHeroList;

    private HeroModel mHeroModel;

    private HeroImage mHeroImage;
    /// <summary>
    /// Init resets this to View2D. ReloadHeroModel rebuilds the portrait image only in 2D view or
    /// for a silhouette, and OnBtnSwitch flips it.
    /// </summary>
    private HeroViewType heroViewType = HeroViewType.View2D;
    private GameObject mFxLight;

    public UIToggle toggleTrain = null;
    public UIToggle toggleskill = null;
    public UIToggle toggleWakeup = null;
    public UIToggle toggleupgrade = null;
    public UIToggle togglereborn = null;

    /// <summary>
    /// GetRebornInfo and UpdateRebornInfo null this before each request and fill it in the callback
    /// before opening or refreshing the reborn sub-state, so it reads null while a request is
    /// pending.
    /// </summary>
    public SuperDrawCardResponse mRebornResourceResponse;

    public static StateHero share
    {
        get
        {
            return StateHero.mShare;
        }
    }

    private TopbarPanel m_topbar = null;
    private WidgetStateTopbar m_widget_topbar = null;

    protected StateHeroTrainInfo mStateHeroTrainInfo;
    protected StateHeroUpgrade mStateHeroUpgrade;
    protected StateHeroReborn mStateHeroReborn;
    protected StateHeroInfo mStateHeroInfo;
    protected StateHeroSkill mStateHeroSkill;
    protected StateHeroRune mStateHeroRune;
    protected StateHeroUnacquire mStateHeroUnacquire;

    protected ui_scene_hero ui;
    private int voiceID = -1;

    /// <summary>
    /// A null reward is ignored. The tip is created on first use, reused after that, and destroyed
    /// in OnLeave.
    /// </summary>
    public void ShowTip(RewardInfo rewardInfo)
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

    public void HideTip()
    {
        if (mTip != null)
        {
            mTip.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 从指定状态跳转到显示当前状态
    /// </summary>
    public void ToState()
    {
        // Called at the end of AddStates. For a fake-data hero it hides the tabs, slides the
        // portrait left and opens the unacquire sub-state. For a real hero it only shows the tabs
        // and leaves the current sub-state alone.
        bool isFakeData = GameRuntimeData.currentUserCardData.isFakeData;

        setTabState(!isFakeData);
        if (isFakeData)
        {
            MoveToLeftByModel();

            ToHeroUnacquire();
        }
    }

    /// <summary>
    /// 设置背景
    /// </summary>
    protected virtual void SetBg()
    {
        // The local ui shadows the scene field and reads the 3D prefab's component. mUIRoot3D must
        // already exist, which CreateModel ensures by instantiating it just before calling SetBg.
        ui_scene_hero_3d ui = mUIRoot3D.GetComponent<ui_scene_hero_3d>();
        ui.pgo_bg.SetActive(false);
    }

    /// <summary>
    /// Reveals the hero and team buttons 0.3 s after Init hides them. It uses mHeroImage, which
    /// CreateImage, started in the same Init, assigns after one end-of-frame wait.
    /// </summary>
    IEnumerator ShowBtnHero()
    {
        yield return new WaitForSeconds(0.3f);
        ui.btn_hero.gameObject.SetActive(true);
        ui.button_selectcard.gameObject.SetActive(true);
        mHeroImage.Show();
    }

    /// <summary>
    /// Order matters here. The hero list is built before UpdateUI so its items are refreshed. The
    /// toggle fields are assigned before the initTab switch uses them. The selection highlight is
    /// updated last.
    /// </summary>
    public void Init()
    {
        m_bIsInChuangGuan = false;
        heroViewType = HeroViewType.View2D;
        // MoveToLeftByModel and MoveToCenterByModel toggle this object without a null check, so
        // the prefab must contain panel_hero_name.
        mHeroName = GenericHelper.FindChildByName(mUIRoot, "panel_hero_name", false);
        mHeroList = new HeroList(ui, OnHeroSelect, OnHeroUnacquireSelect);
        mHeroList.Init();
        UpdateBtnEquipHint();
        GenericHelper.NGUIOnClickSound(ui.btn_help.gameObject, OnOpenHelpWindow);
        GenericHelper.NGUIOnClickSound(ui.btn_close_help.gameObject, OnCloseHelpWindow);
        ui.texture_hero.gameObject.SetActive(false);

        toggleTrain = ui.toggle_1;
        toggleskill = ui.toggle_2;
        toggleWakeup = ui.toggle_3;
        toggleupgrade = ui.toggle_4;
        togglereborn = ui.toggle_5;

        UpdateUI();

        // The light effect starts hidden; OnBtnSwitch turns it on only in 3D view.
        mFxLight = GenericHelper.FindChildByName(ui.gameObject, "fx_3", true);
        mFxLight.SetActive(false);

        GameObject chara = GenericHelper.FindChildByName(ui.gameObject, "Chara", true);
        UI2DSprite charaSprite = chara.GetComponent<UI2DSprite>();
        // Clears any sprite left on the Chara object, so nothing stale is drawn before the
        // HeroImage shows.
        charaSprite.sprite2D = null;

        ui.label_detail.text = MLString.HeroDetail;
        ui.btn_hero.gameObject.SetActive(false);
        ui.button_selectcard.gameObject.SetActive(false);

        StartCoroutine(CreateImage());
        StartCoroutine(ShowBtnHero());

        // Checks the matching toggle so the tab bar shows the requested tab, then opens its
        // sub-state through the same path as a click. Names that match no case still reach
        // OnTabByName and end in ToNull.
        if (!string.IsNullOrEmpty(initTab))
        {
            switch (initTab)
            {
                case TAB_TRANING:
                    toggleTrain.value = true;
                    break;
                case TAB_SKILL:
                    toggleskill.value = true;
                    break;
                case TAB_RUNE:
                    toggleWakeup.value = true;
                    break;
                case TAB_UPGRADE:
                    toggleupgrade.value = true;
                    break;
                case TAB_REBORN:
                    togglereborn.value = true;
                    break;
            }
            OnTabByName(initTab);
        }

        mHeroList.UpdateSelect();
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

    /// <summary>
    /// 创建英雄模型
    /// </summary>
    /// <returns></returns>
    IEnumerator CreateModel()
    {
        // Waits for the end of the frame, then instantiates the 3D scene prefab under the shared
        // NGUI 3D root and hides its background through SetBg.
        yield return new WaitForEndOfFrame();
        GameObject prefab = ResManager.LoadNGUIRes("ui_new/ui_scene_hero_3d");
        mUIRoot3D = NGUITools.AddChild(StateManager.share.ngui_3d_root, prefab);

        SetBg();
    }

    /// <summary>
    /// 检查是否完成模型加载
    /// </summary>
    /// <returns></returns>
    IEnumerator WaitLoadModel()
    {
        // Waits one slide duration, and ends at once if there is no model. Otherwise it polls each
        // frame until IsDone reports true, then restores the 2D portrait with its silhouette
        // setting and hides the light effect.
        yield return new WaitForSeconds(MODEL_MOVE_SECONDS);
        if (mHeroModel == null)
        {
            yield break;
        }

        while (true)
        {
            yield return null;
            if (mHeroModel.IsDone())
            {
                break;
            }
        }

        mHeroImage.SetEnabledSilhouette(IsSilhouette());
        mHeroImage.Show();
        mFxLight.SetActive(false);
        ui.sprite_2d.gameObject.SetActive(false);
        ui.sprite_3d.gameObject.SetActive(true);
    }

    IEnumerator CreateImage()
    {
        // Fixed at true here, so after Init the portrait always starts with sprite_3d shown and
        // sprite_2d hidden.
        bool isDisp2d = true;

        yield return new WaitForEndOfFrame();
        mHeroImage = gameObject.AddComponent<HeroImage>();

        // ANIMATION is used when the current card's id is found among the player's cards;
        // otherwise, as for fake data, the static HOME_L image is used.
        UserCardData ud = GameRuntimeData.FindUserCard(GameRuntimeData.currentUserCardData.id);
        if (ud != null)
        {
            mHeroImage.type = HeroImage.Type.ANIMATION;
        }
        else
        {
            mHeroImage.type = HeroImage.Type.HOME_L;
        }
        mHeroImage.Init(ui.gameObject, isDisp2d, 1f);
        if (IsSilhouette())
        {
            mHeroImage.SetDepth(HERO_IMAGE_DEPTH_SILHOUETTE);
        }

        if (isDisp2d)
        {
            ui.sprite_2d.gameObject.SetActive(false);
            ui.sprite_3d.gameObject.SetActive(true);
        }
        else
        {
            ui.sprite_2d.gameObject.SetActive(true);
            ui.sprite_3d.gameObject.SetActive(false);
        }

        // The silhouette flag and Show are applied one frame after Init, following a second
        // end-of-frame wait.
        yield return new WaitForEndOfFrame();
        mHeroImage.SetEnabledSilhouette(IsSilhouette());
        mHeroImage.Show();
    }

    /// <summary>
    /// Each OnToggleX method schedules its OnToggletoX partner 0.1 s later. The partner only sets
    /// the matching toggle's value and does not call OnTab itself.
    /// </summary>
    private void OnToggleInfo()
    {
        this.Invoke(OnToggletoInfo, 0.1f);
    }

    private void OnToggletoInfo()
    {
        toggleTrain.value = true;
    }

    public void OnToggleSkill()
    {
        this.Invoke(OnToggletoskill, 0.1f);
    }

    private void OnToggletoskill()
    {
        toggleskill.value = true;
    }

    public void OnToggleWakeUp()
    {
        this.Invoke(OnToggletoWakeup, 0.1f);
    }

    private void OnToggletoWakeup()
    {
        toggleWakeup.value = true;
    }

    public void OnToggleUpgrade()
    {
        this.Invoke(OnToggletoUpgrade, 0.1f);
    }

    private void OnToggletoUpgrade()
    {
        toggleupgrade.value = true;
    }

    public void OnToggleReborn()
    {
        this.Invoke(OnToggletoReborn, 0.1f);
    }

    private void OnToggletoReborn()
    {
        togglereborn.value = true;
    }

    /// <summary>
    /// Every tab toggle is routed to OnTab, which picks the tab by the clicked object's name. Both
    /// back buttons share OnButReturn.
    /// </summary>
    void InitUI()
    {
        GenericHelper.NGUIOnClickSound(ui.btn_back.gameObject, OnButReturn);
        GenericHelper.NGUIOnClickSound(ui.btn_back1.gameObject, OnButReturn);
        GenericHelper.NGUIOnClickSound(ui.button_selectcard.gameObject, OnBtnTeam);

        GenericHelper.NGUIOnClickSound(ui.btn_album.gameObject, OnBtnAlbum);
        ui.label_tujian.text = MLString.TextYingXiongTujian;

        GenericHelper.NGUIOnClickSound(ui.btn_transfer.gameObject, OnBtnTransfer);
        ui.label_transfer.text = MLString.TextTransfer;
        ui.label_switch.text = MLString.TextSwitch;
        GenericHelper.NGUIOnClickSound(ui.btn_detail.gameObject, OnBtnClickHeroInfo);

        GenericHelper.NGUIOnClickSound(ui.toggle_1.gameObject, OnTab);
        GenericHelper.NGUIOnClickSound(ui.toggle_2.gameObject, OnTab);
        GenericHelper.NGUIOnClickSound(ui.toggle_3.gameObject, OnTab);
        GenericHelper.NGUIOnClickSound(ui.toggle_4.gameObject, OnTab);
        GenericHelper.NGUIOnClickSound(ui.toggle_5.gameObject, OnTab);
        GenericHelper.NGUIOnClickSound(ui.btn_hero.gameObject, OnBtnGotoEquip);

        maskObj = ui.pgo_panel_mask;
        GenericHelper.NGUIOnClickSound(ui.btn_xzbd.gameObject, OnBtnConstellation);

        // PositionRight is static, so this overwrites the shared default with the prefab anchor's
        // position for every reader.
        PositionRight = ui.pgo_right_pos.transform.localPosition;

        HeroRelationHint.Get().LoadViewedRelation();

        // Runs after all buttons are wired, so a guide that starts can point at live controls.
        Guide();

        MusicPlayer2D.share.PlayOnHome();
        GameObject bghint = GenericHelper.FindChildByName(ui.button_selectcard.gameObject, "bg01", true);
        // The red dot on the team button follows GameRuntimeData.TeamNeedHint at entry only;
        // UpdateUI does not refresh it.
        bghint.SetActive(GameRuntimeData.TeamNeedHint());
    }

    /// <summary>
    /// Routes to the constellation screen through whichever parent is active: the level select
    /// scene when it is current, otherwise the main menu.
    /// </summary>
    private void OnBtnAlbum(GameObject go)
    {
        if (StateManager.share.current is StateLevelSelectScene)
        {
            StateLevelSelectScene.share.ToConstellationField();
        }
        else
        {
            StateMainMenu.share.ToConstellationField();
        }
    }

    private void OnBtnSwitch(GameObject go)
    {
        if (heroViewType == HeroViewType.View2D)
        {
            mHeroImage.Hide();
            mHeroModel.ShowModel();
            mFxLight.SetActive(true);
            ui.sprite_2d.gameObject.SetActive(true);
            ui.sprite_3d.gameObject.SetActive(false);

            heroViewType = HeroViewType.View3D;
        }
        else
        {
            mHeroImage.Show();
            mHeroModel.HideModel();
            mFxLight.SetActive(false);
            ui.sprite_2d.gameObject.SetActive(false);
            ui.sprite_3d.gameObject.SetActive(true);

            heroViewType = HeroViewType.View2D;
        }
    }

    /// <summary>
    /// 角色转职
    /// </summary>
    /// <param name="go"></param>
    private void OnBtnTransfer(GameObject go)
    {
        UserCardData currentUser = GameRuntimeData.currentUserCardData;
        // A transfer is refused only when both checks fail. For example, upgrade 3 with color 7
        // passes, and upgrade 4 with color 2 passes, but upgrade 3 with color 6 shows the floating
        // message. UpdateHeroUI greys the button under the same condition.
        if (currentUser.upgrade < 4 && currentUser.color < 7)
        {
            FloatTextBox.Create(StateManager.share.ngui_2d_root, MLString.TransferNoSuitable);
            return;
        }

        if (StateManager.share.current is StateLevelSelectScene)
        {
            StateLevelSelectScene.share.ToHeroTransfer();
        }
        else
        {
            StateMainMenu.share.ToHeroTransfer();
        }
    }

    /// <summary>
    /// Shows the tip while the press is held and hides it on release. The text lists both support
    /// skills of the current card, wrapped in NGUI colour markup that opens before the first
    /// description and closes with [-] after the second.
    /// </summary>
    private void OnPressSlaveSkill(GameObject go, bool ispress)
    {
        if (!ispress)
        {
            ui.pgo_slave_skill_tip.SetActive(false);
            return;
        }

        ui.pgo_slave_skill_tip.SetActive(true);
        UserCardData cardData = GameRuntimeData.currentUserCardData;
        int skillID1 = cardData.Card.support_skill_id;
        int skillID2 = cardData.Card.support_skill_id_2;
        SkillDataInfo skill1 = SkillConfigInfo.Share().GetSkillDataInfo(skillID1);
        SkillDataInfo skill2 = SkillConfigInfo.Share().GetSkillDataInfo(skillID2);
        string tipText = MLString.Skill_MinionTip1 + "\n\n";
        tipText += "[00ff00]" + skill1.desc + "\n\n";
        tipText += skill2.desc + "[-]\n";
        ui.label_slave_skill_tip.text = tipText;
    }
    /// <summary>
    /// InitData returns true when it starts a guide, so the first guide that starts ends the chain.
    /// The order of the calls sets their priority.
    /// </summary>
    public void Guide()
    {
        if (GuideManager.Share.InitData(ui.btn_back.transform, GuideType.Guide_rune_back)) return;
        if (GuideManager.Share.InitData(ui.toggle_1.transform, GuideType.Guide_7Day_AddExp)) return;
        if (GuideManager.Share.InitData(ui.toggle_2.transform, GuideType.Guide_composehero_TabSkill)) return;

    }

    /// <summary>
    /// Tries the rune-upgrade guide on the third tab first; only if it does not start is the hero
    /// list asked to run its own guide.
    /// </summary>
    public void GuideHero2()
    {
        if (GuideManager.Share.InitData(ui.toggle_3.transform, GuideType.Guide_Rune_Upgrade)) return;
        if (mHeroList != null)
            mHeroList.Guide();

    }

    public void Guide7DayToTeam()
    {
        GuideManager.Share.InitData(ui.button_selectcard.transform, GuideType.Guide_7Day_Team);
    }


    /// <summary>
    /// Scans the story lineup, skips entries with no matching owned card, and stops at the first
    /// card whose equipment needs attention; the result shows or hides the red dot on btn_hero.
    /// </summary>
    private void UpdateBtnEquipHint()
    {
        bool isHint = false;
        foreach (Lineup story in GameRuntimeData.userinfo.storyline)
        {
            UserCardData card = GameRuntimeData.FindUserCard(story.id);
            if (card == null)
                continue;

            if (card.EquipNeedHint())
            {
                isHint = true;
                break;
            }
        }

        {
            GameObject bghint = GenericHelper.FindChildByName(ui.btn_hero.gameObject, "bg01", true);
            if (isHint)
                bghint.gameObject.SetActive(true);
            else
                bghint.gameObject.SetActive(false);
        }
    }

    protected virtual void OnButConstellationField(GameObject go)
    {
        StateMainMenu.share.ToConstellationField();
    }

    /// <summary>
    /// Ticks the 3D model and the open sub-state, refreshes all panels when game data has changed,
    /// then checks guide hand-offs.
    /// </summary>
    public override void OnUpdate()
    {
        if (mHeroModel != null)
        {
            mHeroModel.OnUpdate();
        }

        if (current != null)
        {
            current.OnUpdate();
        }

        if (GameRuntimeData.CheckValueChanged(ref refUpdateCnt))
        {
            UpdateUI();
        }

        // Each branch chains two guide steps. When the current guide is finished and its follow-up
        // is not, the follow-up starts on the named tab; for example, after Guide_Rune_clickcard
        // ends, Guide_Rune_Train points at the first tab.
        GuideType currentGuide = GuideManager.Share.GetCurrentGuide();
        if (currentGuide == GuideType.Guide_Rune_clickcard)
        {
            if (GuideManager.Share.IsGuideEnd(currentGuide) && !GuideManager.Share.IsGuideEnd(GuideType.Guide_Rune_Train))
            {
                if (GuideManager.Share.InitData(ui.toggle_1.transform, GuideType.Guide_Rune_Train))
                {
                    return;
                }
            }

        }
        else if (currentGuide == GuideType.Guide_7Day_OneKeyConfirm)
        {
            if (GuideManager.Share.IsGuideEnd(currentGuide) && !GuideManager.Share.IsGuideEnd(GuideType.Guide_7Day_Advance))
            {
                if (GuideManager.Share.InitData(ui.toggle_3.transform, GuideType.Guide_7Day_Advance))
                {
                    return;
                }
            }
        }
        else if (currentGuide == GuideType.Guide_HeroStr_SelectHero)
        {
            if (GuideManager.Share.IsGuideEnd(currentGuide) && !GuideManager.Share.IsGuideEnd(GuideType.Guide_HeroStr_StrBtn))
            {
                if (GuideManager.Share.InitData(ui.toggle_1.transform, GuideType.Guide_HeroStr_StrBtn))
                {
                    return;
                }
            }
        }
        else if (currentGuide == GuideType.Guide_HeroUpgrade_SelectHero)
        {
            if (GuideManager.Share.IsGuideEnd(currentGuide) && !GuideManager.Share.IsGuideEnd(GuideType.Guide_HeroUpgrade_UpgradeBtn))
            {
                if (GuideManager.Share.InitData(ui.toggle_4.transform, GuideType.Guide_HeroUpgrade_UpgradeBtn))
                {
                    return;
                }
            }
        }
        else if (currentGuide == GuideType.Guide_HeroSkill_SelectHero)
        {
            if (GuideManager.Share.IsGuideEnd(currentGuide) && !GuideManager.Share.IsGuideEnd(GuideType.Guide_HeroSkill_SkillBtn))
            {
                if (GuideManager.Share.InitData(ui.toggle_2.transform, GuideType.Guide_HeroSkill_SkillBtn))
                {
                    return;
                }
            }
        }
    }

    /// <summary>
    /// Shows or hides all five tabs together. Fake-data heroes get false, since none of the tab
    /// sub-states applies to them.
    /// </summary>
    private void setTabState(bool isShow)
    {
        ui.toggle_1.gameObject.SetActive(isShow);
        ui.toggle_2.gameObject.SetActive(isShow);
        ui.toggle_3.gameObject.SetActive(isShow);
        ui.toggle_4.gameObject.SetActive(isShow);
        ui.toggle_5.gameObject.SetActive(isShow);
    }


    /// <summary>
    /// Full refresh, called from Init and whenever OnUpdate detects a data change. The hero list is
    /// skipped while it is null, as it is after OnLeave.
    /// </summary>
    public void UpdateUI()
    {
        UpdateTopBar();

        if (mHeroList != null)
        {
            mHeroList.UpdateAllItems();
        }

        UpdateHints();
        UpdateHeroUI();
    }

    /// <summary>
    /// Each badge is shown by setting alpha to 1 or 0. Hint1 marks experience, hint2 skill upgrades
    /// or an unseen relation, hint3 rune activation or upgrade, and hint4 a star upgrade; the
    /// reborn tab has no badge.
    /// </summary>
    private void UpdateHints()
    {
        UserCardData ucd = GameRuntimeData.currentUserCardData;

        ui.sprite_hint1.alpha = ucd.HaveExp() ? 1 : 0;

        bool isHint2 = (ucd.CanAnySkillUpgrade() || HeroRelationHint.Get().HasNewRelation(ucd.card_id));
        ui.sprite_hint2.alpha = isHint2 ? 1 : 0;

        ui.sprite_hint3.alpha = (ucd.CanAnyRuneActive() || ucd.CanRuneUpgrade()) ? 1 : 0;
        ui.sprite_hint4.alpha = ucd.CanUpgradeStar() ? 1 : 0;
    }

    private void OnBtnClickHeroInfo(GameObject go)
    {
        StartCoroutine(ToHeroInfoDelay());
    }

    public void OnTab(GameObject go)
    {
        string tabName = go.name;
        OnTabByName(tabName);
    }

    /// <summary>
    /// Repeating the open tab does nothing. Awake and Advance are aliases that check the upgrade or
    /// rune toggle themselves and become TAB_UPGRADE or TAB_RUNE. The alias is resolved after the
    /// repeat check, so Awake opens the upgrade tab again even when it is already current.
    /// </summary>
    private void OnTabByName(string tabName)
    {
        if (tabName == currentTab)
        {
            return;
        }

        if (tabName.CompareTo("Awake") == 0)
        {
            ui.toggle_1.value = false;
            ui.toggle_2.value = false;
            ui.toggle_3.value = false;
            ui.toggle_4.value = true;
            ui.toggle_5.value = false;
            tabName = TAB_UPGRADE;
        }
        if (tabName.CompareTo("Advance") == 0)
        {
            ui.toggle_1.value = false;
            ui.toggle_2.value = false;
            ui.toggle_3.value = true;
            ui.toggle_4.value = false;
            ui.toggle_5.value = false;
            tabName = TAB_RUNE;
        }

        UpdateHints();
        // The badges are refreshed at once, while the sub-state opens only after the portrait
        // slide.
        StartCoroutine(ToTabDelay(tabName));
    }

    /// <summary>
    /// Reborn is the only tab that waits for a server response before opening its sub-state.
    /// currentTab is still set straight away, and any unknown name, including an empty one, closes
    /// the sub-state through ToNull.
    /// </summary>
    public void ToTab(string tabName)
    {
        if (tabName == TAB_TRANING)
        {
            ToHeroTrainInfo();
        }
        else if (tabName == TAB_SKILL)
        {
            ToHeroSkill();
        }
        else if (tabName == TAB_RUNE)
        {
            ToHeroRune();
        }
        else if (tabName == TAB_UPGRADE)
        {
            ToHeroUpgrade();
        }
        else if (tabName == TAB_REBORN)
        {
            GetRebornInfo();
        }
        else
        {
            ToNull();
        }
        currentTab = tabName;
    }

    /// <summary>
    /// Asks the server for the current hero's reborn resources, with the card id carried in the
    /// request's type field. The reborn sub-state opens only in the callback, after the response is
    /// stored.
    /// </summary>
    private void GetRebornInfo()
    {
        //获取转生所需资源
        mRebornResourceResponse = null;
        SuperDrawCardRequest req = new SuperDrawCardRequest();
        req.type = GameRuntimeData.currentUserCardData.id;
        WWWRequestHelper.SendRequest2<SuperDrawCardRequest, SuperDrawCardResponse>(WWWURL.displayResources, req, response =>
        {
            mRebornResourceResponse = response;
            ToHeroReborn();
        });
    }

    /// <summary>
    /// Same request as GetRebornInfo, but the callback refreshes the reborn sub-state that is
    /// already open instead of changing state. It is used when the hero changes while that tab is
    /// open.
    /// </summary>
    private void UpdateRebornInfo()
    {
        mRebornResourceResponse = null;
        SuperDrawCardRequest req = new SuperDrawCardRequest();
        req.type = GameRuntimeData.currentUserCardData.id;
        WWWRequestHelper.SendRequest2<SuperDrawCardRequest, SuperDrawCardResponse>(WWWURL.displayResources, req, response =>
        {
            mRebornResourceResponse = response;
            mStateHeroReborn.UpdateUI();
        });
    }

    /// <summary>
    /// Slides the portrait left, waits the slide time, then opens the tab; ToHeroInfoDelay does the
    /// same for the info sub-state. StopAllCoroutines in OnLeave cancels a pending switch.
    /// </summary>
    IEnumerator ToTabDelay(string tabName)
    {
        MoveToLeftByModel();
        yield return new WaitForSeconds(MODEL_MOVE_SECONDS);
        ToTab(tabName);
    }

    IEnumerator ToHeroInfoDelay()
    {
        MoveToLeftByModel();
        yield return new WaitForSeconds(MODEL_MOVE_SECONDS);
        ToHeroInfo();
    }

    /// <summary>
    /// The silhouette state is read before Select, because Select replaces the current hero. Moving
    /// from a silhouette to a real hero with no tab chosen brings the portrait back to the centre.
    /// The open sub-state is then refreshed for the new hero, or the remembered tab is reopened
    /// when leaving the unacquire view.
    /// </summary>
    public void OnHeroSelect(GameObject go)
    {
        bool isSilhouette = IsSilhouette();
        if (Select(go))
        {
            return;
        }

        if (isSilhouette && string.IsNullOrEmpty(currentTab))
        {
            MoveToCenterByModel();
        }

        if (current == mStateHeroUnacquire)
        {
            ToTab(currentTab);
        }
        else if (current == mStateHeroInfo)
        {
            mStateHeroInfo.UpdateUI();
        }
        else if (current == mStateHeroSkill)
        {
            mStateHeroSkill.UpdateUI();
        }
        else if (current == mStateHeroRune)
        {
            // The rune sub-state has its own inner state cleared before it is refreshed, so
            // nothing from the previous hero stays open.
            mStateHeroRune.ToNull();
            mStateHeroRune.UpdateUI();
        }
        else if (current == mStateHeroUpgrade)
        {
            mStateHeroUpgrade.UpdateUI();
        }
        else if (current == mStateHeroReborn)
        {
            UpdateRebornInfo();
        }
    }

    /// <summary>
    /// Returns true, with no changes, when the clicked hero is already selected. Otherwise it makes
    /// the hero current, refreshes the panels, portrait, tab visibility and list highlight, and
    /// returns false.
    /// </summary>
    private bool Select(GameObject go)
    {
        // The sub-state field is tested as a Unity object, which counts as false when it is null
        // or destroyed.
        if (GuideManager.Share.IsCurrentGuide(GuideType.Guide_Rune_hero2_clickcard) && mStateHeroTrainInfo)
        {
            mStateHeroTrainInfo.ToGuide();
        }

        HeroItem hi = HeroItem.Get(go);
        UserCardData ucd = hi.UserCardData;
        if (GameRuntimeData.currentUserCardData == ucd)
        {
            return true;
        }

        // Fake-data entries become current as they are. Real entries are looked up again by id, so
        // the current card and the list item share the latest record.
        if (ucd.isFakeData)
        {
            GameRuntimeData.currentUserCardData = ucd;
        }
        else
        {
            hi.UserCardData = GameRuntimeData.FindUserCard(ucd.id);
            GameRuntimeData.currentUserCardData = hi.UserCardData;
        }
        UpdateHeroUI();
        UpdateHints();
        ReloadHeroModel();

        setTabState(!ucd.isFakeData);

        mHeroList.UpdateSelect();

        return false;
    }

    /// <summary>
    /// Handles clicks on unacquired heroes. It slides the portrait left only when the previous hero
    /// was real, because a silhouette is already on the left, and it keeps or opens the unacquire
    /// sub-state.
    /// </summary>
    private void OnHeroUnacquireSelect(GameObject go)
    {
        bool isSilhouette = IsSilhouette();
        if (Select(go))
        {
            return;
        }

        if (!isSilhouette)
        {
            MoveToLeftByModel();
        }

        if (current == mStateHeroUnacquire)
        {
            mStateHeroUnacquire.UpdateUI();
        }
        else
        {
            ToHeroUnacquire();
        }
    }

    /// <summary>
    /// Sprite and texture names are built from card values: vocation id 3 gives job_3, and upgrade
    /// 2 gives star2. The transfer button is hidden for fake data and greyed by the same rule
    /// OnBtnTransfer enforces.
    /// </summary>
    public void UpdateHeroUI()
    {
        UserCardData userCard = GameRuntimeData.currentUserCardData;

        ui.sprite_vocation.spriteName = "job_" + userCard.Card.vocation_id;
        ui.label_vocation.text = UserCardData.GetRaceString(userCard.Card.race);
        ui.label_vocation_desc.text = userCard.Card.vocation_des();

        ui.label_heroname.text = userCard.Card.name();

        ui.pgo_rank_a.SetActive(userCard.Card.IsA());
        ui.pgo_rank_b.SetActive(userCard.Card.IsB());
        ui.pgo_rank_c.SetActive(userCard.Card.IsC());
        ui.pgo_rank_s.SetActive(userCard.Card.IsS());
        ui.pgo_rank_splus.SetActive(userCard.Card.IsSS());
        ui.pgo_rank_ss.SetActive(userCard.Card.IsSSS());

        ui.label_desc.text = userCard.Card.desc();

        UpdateFightPoint();

        ui.texture_cardstar.mainTexture = ResManager.LoadTexture("star" + userCard.upgrade);
        ui.label_level.text = "Lv." + userCard.level;

        ui.sprite_star.spriteName = "star" + userCard.upgrade;
        ui.label_name.text = userCard.Card.name() + " " + userCard.ColorPlusString();
        ui.label_name.color = GameConfig.GetQuality(userCard.color);
        ui.label_level_info.text = userCard.level.ToString();
        ui.label_exp.text = string.Format("{0}/{1}", userCard.exp, GameConfig.GetCardLevelEXP(userCard.level));
        // Float division: 150 exp against a 300 requirement gives 0.5. A zero requirement yields
        // Infinity or NaN rather than an exception.
        ui.slider_bar_exp.value = (float)userCard.exp / (float)GameConfig.GetCardLevelEXP(userCard.level);
        if (!userCard.isFakeData)
        {
            ui.btn_transfer.gameObject.SetActive(true);
        }
        else
        {
            ui.btn_transfer.gameObject.SetActive(false);
        }

        if (userCard.upgrade < 4 && userCard.color < 7)
        {
            ui.btn_transfer.GetComponent<UISprite>().color = Color.gray;
            ui.label_transfer.color = Color.gray;
        }
        else 
        {
            ui.btn_transfer.GetComponent<UISprite>().color = Color.white;
            ui.label_transfer.color = Color.white;
        }
        // Only the train-info sub-state has its hero panel refreshed here; the other sub-states
        // are refreshed by OnHeroSelect.
        if (mCurrent is StateHeroTrainInfo)
        {
            StateHeroTrainInfo trainInfo = mCurrent as StateHeroTrainInfo;
            trainInfo.UpdateHeroUI();
        }
    }

    /// <summary>
    /// Team buffs and title bonuses are reapplied only when the current hero has a lineup entry
    /// whose position is not a servant slot. The team buff is looked up by the entry's site.
    /// </summary>
    public void UpdateFightPoint()
    {
        //更新战斗力
        UserCardData uc = GameRuntimeData.currentUserCardData;
        Dictionary<int, PVPFormationSetup.TeamProp> dicTeamBuff = GameInfoDatabase.GetCurrentTeamProp();
        Lineup lineup = GameRuntimeData.userinfo.storyline.Find(s => s.id == uc.id);
        if (lineup != null && !GameRuntimeData.IsServant(lineup.position))
        {
            Debug.Log(lineup.site);
            uc.UpdateTeamData(dicTeamBuff[lineup.site]);
        }

        //更新称号加成
        if (lineup != null && !GameRuntimeData.IsServant(lineup.position))
        {
            // Title bonuses are cleared before every bought title is applied again, so repeated
            // calls do not stack them. Each title adds up to three attribute values, and ids with
            // no title are skipped.
            uc.ClearTitleAddData();
            Debug.Log(lineup.site);
            for (int i = 0; i < GameRuntimeData.userinfo.every_bought_id.Count; i++)
            {
                int boughtID = GameRuntimeData.userinfo.every_bought_id[i];
                Title title = GameInfoDatabase.FindTitle(boughtID);
                if (title == null) continue;
                uc.UpdateTitleAddData(title.attr_1, title.attr_value_1);
                uc.UpdateTitleAddData(title.attr_2, title.attr_value_2);
                uc.UpdateTitleAddData(title.attr_3, title.attr_value_3);
            }
        }

        ui.label_fightpoint.text = string.Format(MLString.Text_ZhanLi0, uc.FightPoint);

        // Deactivating and reactivating the effect object restarts it. Because fightpoints starts
        // at 0, the first nonzero value also plays it.
        if (fightpoints != uc.FightPoint)
        {
            fightpoints = uc.FightPoint;
            ui.pgo_fx_label_power.SetActive(false);
            ui.pgo_fx_label_power.SetActive(true);
        }
    }

    private void PlayTagAnimation()
    {
    }

    /// <summary>
    /// Stopping the coroutines right after ui is nulled keeps delayed tab switches and portrait
    /// coroutines from running against a torn-down screen. After cleanup, the stage select screen,
    /// if present, gets a chance to start its guide.
    /// </summary>
    public override void OnLeave()
    {
        base.OnLeave();

        ui = null;
        initTab = string.Empty;
        currentTab = string.Empty;
        StopAllCoroutines();

        if (m_widget_topbar != null)
        {
            m_widget_topbar.DestroyMe();
            m_widget_topbar = null;
        }

        if (m_topbar != null)
        {
            m_topbar.DestroyMe();
            m_topbar = null;
        }

        if (mHeroList != null)
        {
            mHeroList.Destroy();
        }
        mHeroList = null;

        if (mHeroModel != null)
        {
            mHeroModel.Destroy();
        }
        mHeroModel = null;

        if (mUIRoot3D != null)
        {
            GameObject.Destroy(mUIRoot3D);
            mUIRoot3D = null;
        }

        if (mTip != null)
        {
            GameObject.Destroy(mTip.gameObject);
            mTip = null;
        }

        if (StateStageSelect.share != null)
        {
            StateStageSelect.share.Guide();
        }
    }

    /// <summary>
    /// Closes the sub-state, re-centres the portrait and unchecks every tab. Each toggle is taken
    /// out of its group while it is unchecked, because a grouped NGUI toggle can refuse to clear
    /// the active one. It is then put into group 2, whatever its earlier group was.
    /// </summary>
    private void ToDefaultState()
    {
        ChangeState(null);

        MoveToCenterByModel();

        currentTab = string.Empty;

        int oldGroup = 2;
        if (toggleTrain != null)
        {
            toggleTrain.group = 0;
            toggleTrain.value = false;
            toggleTrain.group = oldGroup;
        }
        if (toggleskill != null)
        {
            toggleskill.group = 0;
            toggleskill.value = false;
            toggleskill.group = oldGroup;
        }
        if (toggleWakeup != null)
        {
            toggleWakeup.group = 0;
            toggleWakeup.value = false;
            toggleWakeup.group = oldGroup;
        }
        if (toggleupgrade != null)
        {
            toggleupgrade.group = 0;
            toggleupgrade.value = false;
            toggleupgrade.group = oldGroup;
        }

        if (togglereborn != null)
        {
            togglereborn.group = 0;
            togglereborn.value = false;
            togglereborn.group = oldGroup;
        }
    }

    protected virtual void OnButReturn(GameObject go)
    {
        // Sends a fight point request with an empty callback before any navigation, so it goes out
        // on every return.
        string path = WWWURL.GetFightPoint;
        System.Action<PublicResponse> action = (PublicResponse response) => { };
        WWWRequestHelper.SendRequest2<PublicResponse>(path, action);

        // With a tab open on a real hero, upgrade and rune sub-states handle the back action
        // themselves and get a callback that leaves for the parent screen. Any other open
        // sub-state just returns to the default hero view.
        if (!IsSilhouette() && mCurrent != null)
        {
            if (mCurrent is StateHeroUpgrade || mCurrent is StateHeroRune)
            {
                mCurrent.OnBackKey(() =>
                {
                    StateMainMenu mm = stateParent as StateMainMenu;
                    if (mm != null)
                    {
                        mm.ToMainStage(StateMainStage.MenuType.MainStage);
                    }

                    StateLevelSelectScene mc = stateParent as StateLevelSelectScene;
                    if (mc != null)
                    {
                        mc.ToSelectStage(true);
                    }
                });
                return;
            }
            ToDefaultState();
        }
        else
        {
            // With no sub-state, or for a silhouette, the back stack is used first. Then come the
            // crusade origin, then the main menu parent, then the level select parent.
            if (CanBackState())
            {
                ExecuteBackState();
            }
            else
            {
                if (mherofrom == HeroFrom.from_crusade)
                {
                    mherofrom = HeroFrom.from_none;
                    StateManager.share.ToCrusade();
                    return;
                }

                StateMainMenu mm = stateParent as StateMainMenu;
                if (mm != null)
                {
                    mm.ToMainStage(StateMainStage.MenuType.MainStage);
                    return;
                }

                StateLevelSelectScene mc = stateParent as StateLevelSelectScene;
                if (mc != null)
                {
                    mc.ToSelectStage(true);
                    return;
                }
            }
        }
    }

    /// <summary>
    /// Opens the team screen from the main menu, or the battle preparation screen from level
    /// select, depending on which parent owns this state.
    /// </summary>
    protected virtual void OnBtnTeam(GameObject go)
    {
        StateMainMenu mm = stateParent as StateMainMenu;
        if (mm != null)
        {
            StateMainMenu.share.ToTeam(GroupType.group_chuangguan, FromWhere.from_mainmenu);
            return;
        }

        StateLevelSelectScene mc = stateParent as StateLevelSelectScene;
        if(mc != null)
        {
            mc.ToBattlePerpare();
            return;
        }
    }

    public virtual void ToGetCard(Card card, bool _isConvertCrystal = true)
    {
        StateMainMenu.share.ToGetCard(card, _isConvertCrystal);
    }

    /// <summary>
    /// Takes effect only when called before OnEnter, because Init reads initTab once; OnLeave
    /// clears it.
    /// </summary>
    public void InitializeTab(string tabName)
    {
        initTab = tabName;
    }

    public virtual void ToTrainHero()
    {
        StateMainMenu.share.ToTrainHero();
    }

    /// <summary>
    /// Alpha is on a 0–255 scale: 100 gives 100/255, about 0.39. Zero or negative values become 1,
    /// about 0.004, and values above 255 give an alpha above 1.
    /// </summary>
    public void ShowMask(int alpha = 100)
    {
        maskObj.SetActive(true);
        float ratio = (alpha > 0 ? alpha : 1) / 255f;
        ui.sprite_mask.alpha = ratio;
    }

    public void HideMask(int alpha = 100)
    {
        if (maskObj != null)
        {
            maskObj.SetActive(false);
            float ratio = (alpha > 0 ? alpha : 1) / 255f;
            ui.sprite_mask.alpha = ratio;
        }
    }

    protected virtual void OnBtnConstellation(GameObject go)
    {
        StateMainMenu.share.ToConstellationField();
    }

    /// <summary>
    /// Creates both top bar parts on mUIRoot. UpdateTopBar does nothing until m_topbar is set.
    /// </summary>
    private void CreateTopBar()
    {
        if (m_widget_topbar != null)
        {
            m_widget_topbar = null;
        }
        m_widget_topbar = WidgetStateTopbar.Create(this, mUIRoot, false);
        m_topbar = TopbarPanel.Attach(mUIRoot);
    }

    public void UpdateTopBar()
    {
        if (m_topbar != null)
        {
            m_topbar.UpdateTopbar();
        }
    }

    /// <summary>
    /// In 2D view or for a silhouette, the image is rebuilt with its type and pivot height matched
    /// to the hero. A silhouette uses HOME_L with the pivot at y -600, and a real hero uses
    /// ANIMATION at y -66. Depth and Show are applied in every case.
    /// </summary>
    public void ReloadHeroModel()
    {
        if (IsSilhouette() || heroViewType == HeroViewType.View2D)
        {
            mHeroImage.SetEnabledSilhouette(IsSilhouette());
            Vector3 pos = ui.pgo_pivot3d.transform.localPosition;
            if (IsSilhouette())
            {
                mHeroImage.type = HeroImage.Type.HOME_L;
                ui.pgo_pivot3d.transform.localPosition = new Vector3(pos.x, -600f, pos.z);
            }
            else
            {
                ui.pgo_pivot3d.transform.localPosition = new Vector3(pos.x, -66f, pos.z);
                mHeroImage.type = HeroImage.Type.ANIMATION;
            }
            mHeroImage.Update(true, 1f);
            mFxLight.SetActive(false);
        }

        if (IsSilhouette())
        {
            mHeroImage.SetDepth(HERO_IMAGE_DEPTH_SILHOUETTE);
        }
        else
        {
            mHeroImage.ResetDepth();
        }

        mHeroImage.Show();
    }

    private void OnOpenHelpWindow(GameObject go)
    {
        if (ui.pgo_helpwindow != null)
        {
            ui.pgo_helpwindow.SetActive(true);
        }
    }

    private void OnCloseHelpWindow(GameObject go)
    {
        if (ui.pgo_helpwindow != null)
        {
            ui.pgo_helpwindow.SetActive(false);
        }
    }

    /// <summary>
    /// 替补情报
    /// </summary>
    /// <param name="go"></param>
    private void OnBtnGotoEquip(GameObject go)
    {
        if (StateManager.share.current is StateLevelSelectScene)
        {
            StateLevelSelectScene.share.Equip();
        }
        else
        {
            StateMainMenu.share.ToEquipNew();
        }
    }

    /// <summary>
    /// Random.value can return exactly 1, giving index 9, so the index is clamped to 8. For
    /// example, 0.5 gives index 4, which is attack. The clip restarts from time 0.
    /// </summary>
    private void OnBtnClickHeroMode(GameObject go)
    {
        Animation ani = mHeroModel.m_animation;

        int attactInst = (int)(9f * UnityEngine.Random.value);
        if (attactInst >= 9)
        {
            attactInst = 8;
        }

        string[] attactAni = new string[9] { "idle", "attack", "attack_A", "attack_A", "attack", "run", "run", "attack", "attack_A" };

        float ds = ani[attactAni[attactInst]].length;
        ani[attactAni[attactInst]].time = 0.0f;
        ani.CrossFade(attactAni[attactInst]);

        // PlayModelDefaultAnimation is stopped and restarted by name, with the clip length as its
        // delay, so only the latest click returns the model to idle.
        StopCoroutine("PlayModelDefaultAnimation");
        StartCoroutine("PlayModelDefaultAnimation", ds);

        if (!GameRuntimeData.currentUserCardData.isFakeData)
        {
            // Random.Range with int bounds excludes the upper one, so the voice index is 0, 1 or
            // 2; fake-data heroes play no voice.
            voiceID = UnityEngine.Random.Range(0, 3);
            SoundPlayer2D.share.PlayVoice(GameRuntimeData.currentUserCardData.GetModel(), (ResManager.VoiceType)voiceID);
        }
    }

    private void OnDragHeroMode(GameObject go, Vector2 delta)
    {
        if (mHeroModel == null)
        {
            return;
        }

        mHeroModel.RotateByDragDelta(delta);
    }

    /// <summary>
    /// Cross-fades back to idle after the given delay, unless the model has no Animation component.
    /// </summary>
    private IEnumerator PlayModelDefaultAnimation(float ds)
    {
        yield return new WaitForSeconds(ds);

        Animation ani = mHeroModel.m_animation;
        if (ani != null)
        {
            ani.CrossFade("idle");
        }
    }

    /// <summary>
    /// Counts held items of type 3 with a positive number and returns false when there are none.
    /// Otherwise it returns true when the hero's level is below the player's; for example, hero 20
    /// and player 25 gives true.
    /// </summary>
    public bool IsHintExp()
    {
        bool isHint = false;
        int expCount = 0;
        foreach (KeyValuePair<int, UserItem> pair in GameRuntimeData.UserItemInfo)
        {
            UserItem useritem = pair.Value;
            if (useritem == null || useritem.number == 0)
                continue;
            Item item = GameInfoDatabase.FindItem(useritem.item_id);
            if (item == null)
                continue;

            if (item.type == 3 && useritem.number > 0)
                expCount += 1;
        }

        if (expCount == 0)
            return isHint;

        isHint = GameRuntimeData.currentUserCardData.level < GameRuntimeData.userinfo.level;
        return isHint;
    }

    /// <summary>
    /// The running tween is stopped first, so a left slide and a center slide never fight over the
    /// pivot. The name and base status panels are hidden to make room for the sub-state, and
    /// MoveToCenterByModel restores them.
    /// </summary>
    private void MoveToLeftByModel()
    {
        GameObject go = ui.pgo_pivot3d;
        iTween.Stop(go);
        iTween.MoveTo(go, iTween.Hash(
            "x", MODEL_TO_LEFT_X,
            "islocal", true,
            "time", MODEL_MOVE_SECONDS
            ));

        ui.pgo_base_status.SetActive(false);

        mHeroName.SetActive(false);
    }


    private void MoveToCenterByModel()
    {
        GameObject go = ui.pgo_pivot3d;
        iTween.Stop(go);
        iTween.MoveTo(go, iTween.Hash(
            "x", MODEL_TO_CENTER_X,
            "islocal", true,
            "time", MODEL_MOVE_SECONDS
            ));

        ui.pgo_base_status.SetActive(true);
        mHeroName.SetActive(true);
    }

    /// <summary>
    /// Both actions are ignored; the device back key follows the same path as the back button.
    /// </summary>
    public override void OnBackKey(System.Action leftAction = null, System.Action rightAction = null)
    {
        OnButReturn(null);
    }

    /// <summary>
    /// share is set first so other code can reach this instance. CreateUI must set ui before InitUI
    /// wires it, Init must set mHeroName and mHeroList before AddStates, and AddStates ends with
    /// ToState, which can slide the portrait.
    /// </summary>
    public override void OnEnter()
    {
        mShare = this;

        CreateUI();
        InitUI();
        Init();
        AddStates();
    }

    public void ToHeroTrainInfo()
    {
        ChangeState(mStateHeroTrainInfo);
    }

    public void ToHeroUpgrade()
    {
        ChangeState(mStateHeroUpgrade);
    }

    public void ToHeroReborn()
    {
        ChangeState(mStateHeroReborn);
    }


    public void ToHeroInfo()
    {
        ChangeState(mStateHeroInfo);
    }

    public void ToHeroSkill()
    {
        ChangeState(mStateHeroSkill);
    }

    public void ToHeroRune()
    {
        ChangeState(mStateHeroRune);
    }

    public void ToHeroUnacquire()
    {
        ChangeState(mStateHeroUnacquire);
    }

    public void ToNull()
    {
        ChangeState(null);
    }

    /// <summary>
    /// Only the train-info sub-state is given mUIRoot; the others are added with null.
    /// </summary>
    protected void AddStates()
    {
        mStateHeroTrainInfo = this.AddChild<StateHeroTrainInfo>(mUIRoot);
        mStateHeroUpgrade = this.AddChild<StateHeroUpgrade>(null);
        mStateHeroReborn = this.AddChild<StateHeroReborn>(null);
        mStateHeroInfo = this.AddChild<StateHeroInfo>(null);
        mStateHeroSkill = this.AddChild<StateHeroSkill>(null);
        mStateHeroRune = this.AddChild<StateHeroRune>(null);
        mStateHeroUnacquire = this.AddChild<StateHeroUnacquire>(null);

        ToState();
    }

    protected void CreateUI()
    {
        CreateUIRoot("ui_new/ui_scene_hero");
        ui = uiroot.GetComponent<ui_scene_hero>();
    }

    /// <summary>
    /// Returns false when there is no current card, so a missing selection is treated as a real
    /// hero.
    /// </summary>
    private bool IsSilhouette()
    {
        return GameRuntimeData.currentUserCardData != null && GameRuntimeData.currentUserCardData.isFakeData;
    }
}
