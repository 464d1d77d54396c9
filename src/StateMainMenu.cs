/*
 * Acts as the main-menu container state. It owns a set of child states and switches between them
 * with ChangeState. OnEnter publishes the shared instance and builds the 3D background scene. It
 * then creates every child in AddStates, which finally calls ToState to open the child picked by
 * mainMenuType. Callers set that value with SetMainMenuType before entering. The background
 * helpers show or hide scene3d and its law/chaos, union-boss and "denglu_007" children. OnLeave
 * destroys the scene and unloads asset bundles.
 */
using UnityEngine;

public class StateMainMenu : SceneState
{
    /// <summary>
    /// Chooses which child ToState opens. Pray opens nothing, and MainStage falls to the default
    /// branch, which opens the main stage.
    /// </summary>
    public enum MainMenuType
    {
        MainStage           = 0,
        Hero                = 1,
        DrawCard            = 2,
        LineUp              = 3,
        Backpack            = 4,
        AdventureStageInfo  = 5,
        Train               = 6,
        Equip               = 7,
        Pray                = 8,
        UnionLobby          = 9,
        SevenTarget         = 10,
        ScoreRing           = 11,
        WorldBoss           = 12,
        BossDream           = 13,
        EquipCombine        = 14,
        MineBattle          = 15,
    }

    /// <summary>
    /// Read both by CreateScene and by ToState, then reset to MainStage, so each entry uses the
    /// value set just before it.
    /// </summary>
    private MainMenuType mainMenuType;

    public void SetMainMenuType(MainMenuType type)
    {
        mainMenuType = type;
    }

    public MainMenuType GetMainMenuType()
    {
        return mainMenuType;
    }

    /// <summary>
    /// Instantiated in CreateScene under the NGUI 3D root and destroyed in OnLeave.
    /// </summary>
    public GameObject scene3d;
    protected Camera sceneCamera;
    public Camera SceneCamera
    {
        get
        {
            return sceneCamera;
        }
    }

    /// <summary>
    /// Goes through share, which OnEnter sets, to reactivate scene3d. It clears the shared NGUI 3D
    /// camera to solid black and passes menuType on to the main-stage child before switching to it.
    /// </summary>
    public void ToMainStage(StateMainStage.MenuType menuType)
    {
        share.ResetBackground();
        StateManager.share.ngui_3d_camera.clearFlags = CameraClearFlags.SolidColor;
        StateManager.share.ngui_3d_camera.backgroundColor = Color.black;

        mStateMainStage.SetMainMenuType(menuType);
        ChangeState(mStateMainStage);
    }

    // bg
    private GameObject m_go_bg;
    /// <summary>
    /// Holds either the law or the chaos effect object, whichever CreateScene activated.
    /// </summary>
    private GameObject bgObjDefault;
    private GameObject bgObjUnionBoss;
    public GameObject prefabOfHeroUI;

    /// <summary>
    /// Unlike ChangeBackgroundUnionBoss, this does not call ResetBackground, so scene3d keeps
    /// whatever active state it had. Unity null checks skip missing objects.
    /// </summary>
    public void ChangeBackgroundDefault()
    {
        if (bgObjDefault)
            bgObjDefault.gameObject.SetActive(true);

        if (bgObjUnionBoss)
            bgObjUnionBoss.gameObject.SetActive(false);
    }

    /// <summary>
    /// Reactivates the whole scene first, then swaps the law/chaos effect for the union-boss
    /// object.
    /// </summary>
    public void ChangeBackgroundUnionBoss()
    {
        ResetBackground();
        if (bgObjDefault)
            bgObjDefault.gameObject.SetActive(false);

        if (bgObjUnionBoss)
            bgObjUnionBoss.gameObject.SetActive(true);
    }


    // new logic for team
    public void ToLineup(BattleType bt = BattleType.None, StateFormat.PrepareFrom from = StateFormat.PrepareFrom.from_mainmenu, FormationLimitType limitType = FormationLimitType.Null)
    {
        mStateTeam.groupType = GroupType.group_chuangguan;
        ChangeState(mStateTeam);
        ChangeBackground();
    }

    /// <summary>
    /// Stores the group type and origin on the team child before the parameterless ToTeam switches
    /// to it, then hides the 3D scene.
    /// </summary>
    public void ToTeam(GroupType type = GroupType.group_chuangguan, FromWhere aFrom = FromWhere.from_mainmenu)
    {
        mStateTeam.groupType = type;
        mStateTeam.mFrom = aFrom;
        ToTeam();
        ChangeBackground();
    }

    // new logic for team
    public void Tolineup()
    {
        mStateBattlePrepare.mBattleType = BattleType.RewardMission;
        mStateBattlePrepare.SetFrom(StateFormat.PrepareFrom.from_mainmenu, FormationLimitType.Null);
        ChangeState(mStateBattlePrepare);
    }

    //show get_card page
    public void ToGetCard(Card2pb.Card card, bool _isConvertCrystal = true)
    {
        // The card and the crystal flag are handed to the get-card child before it becomes
        // current, so it can read them on entry.
        mStateGetCard.SetCard(card, _isConvertCrystal);
        ChangeState(mStateGetCard);
    }

    /// <summary>
    /// show reward by state_draw_card reward
    /// </summary>
    /// <param name="reward">reward info from state_draw_card reward</param>
    /// <param name="dropId"></param>
    public void ToGetCardByReward(Card2pb.RandReward reward, int dropId)
    {
        // set reward and dropid
        // clear tip
        mStateGetCard.SetReward(reward);
        mStateGetCard.SetTabDropId(dropId);
        mStateGetCard.SetDrawTip(string.Empty);
        ChangeState(mStateGetCard, true, null, true);
    }

    private void Init()
    {
        CreateScene();
    }

    /// <summary>
    /// Maps mainMenuType to a child. Example: after SetMainMenuType(WorldBoss), CreateScene skips
    /// LoadingUI.Clear and this opens ToMoshenLeaving. LineUp goes through ToLineup with default
    /// arguments, which hides the scene. AdventureStageInfo and the default branch also reset the
    /// camera through ToMainStage.
    /// </summary>
    private void ToState()
    {
        Debug.Log("StateMainMenu::ToState()");
        switch (mainMenuType)
        {
            case MainMenuType.Hero:
                ToHero();
                break;
            case MainMenuType.DrawCard:
                ToDrawCard();
                break;
            case MainMenuType.LineUp:
                ToLineup();
                break;
            case MainMenuType.Backpack:
                ToBackpack();
                break;
            case MainMenuType.AdventureStageInfo:
                ToMainStage(StateMainStage.MenuType.AdventureStageInfo);
                break;
            case MainMenuType.Train:
                ToTrainHero();
                break;
            case MainMenuType.Equip:
                ToEquipNew();
                break;
            case MainMenuType.Pray:
                break;
            case MainMenuType.UnionLobby:
                ToUnionLobby();
                break;
            case MainMenuType.SevenTarget:
                ToSevenDaysTarget();
                break;
            case MainMenuType.ScoreRing:
                ToScoreRing();
                break;
            case MainMenuType.WorldBoss:
                ToMoshenLeaving();
                break;
            case MainMenuType.BossDream:
                ToBossDream();
                break;
            case MainMenuType.EquipCombine:
                ToEquipCombine();
                break;
            case MainMenuType.MineBattle:
                ToMineBattle();
                break;
            default:
                ToMainStage(StateMainStage.MenuType.MainStage);
                break;
        }
        // Resetting here means the next entry opens the main stage unless SetMainMenuType is
        // called again.
        mainMenuType = MainMenuType.MainStage;
    }

    /// <summary>
    /// Stops coroutines before destroying scene3d and unloading every asset bundle. The cached
    /// prefab and background references are then dropped, so CreateScene reloads them on the next
    /// entry.
    /// </summary>
    public override void OnLeave()
    {
        base.OnLeave();

        StopAllCoroutines();

        if (scene3d != null)
        {
            Destroy(scene3d);
        }

        AssetBundleManager.Get().UnloadAll();
        prefabOfHeroUI = null;
        bgObjDefault = null;
        bgObjUnionBoss = null;
    }

    /// <summary>
    /// Only the current child is updated; with no child current, nothing runs.
    /// </summary>
    public override void OnUpdate()
    {
        if (mCurrent != null)
        {
            mCurrent.OnUpdate();
        }
    }

    /// <summary>
    /// Loads and instantiates the main 3D scene under the NGUI 3D root at a fixed local offset. It
    /// then picks law or chaos from userinfo.IsLaw(): that branch's material gets its background
    /// texture, its effect object is activated and recorded as bgObjDefault, and the material is
    /// put on the "san" mesh.
    /// </summary>
    private void CreateScene()
    {
        GameObject go = ResManager.LoadRes<GameObject>("ui_new/ui_scene_main_3d");
        scene3d = Instantiate(go);
        scene3d.transform.parent = StateManager.share.ngui_3d_root.transform;
        scene3d.transform.localPosition = new Vector3(0, -5.431519f, 35.14941f);

        GameObject bgEffLaw = GenericHelper.FindChildByName(scene3d, "bg_eff_law", true);
        GameObject bgEffChaos = GenericHelper.FindChildByName(scene3d, "bg_eff_chaos", true);

        sceneCamera = StateManager.share.ngui_3d_camera;

        if (GameRuntimeData.userinfo == null)
            Logger.Out("userinfo is null!", LogLevel.DEBUG, null);

        Material mat;
        if (GameRuntimeData.userinfo.IsLaw())
        {
            mat = Resources.Load<Material>("bg_law");
            mat.mainTexture = ResManager.LoadTexture("image/background_law");

            bgEffLaw.SetActive(true);
            bgObjDefault = bgEffLaw;
        }
        else
        {
            mat = Resources.Load<Material>("bg_chaos");
            mat.mainTexture = ResManager.LoadTexture("image/background_chaos");

            bgEffChaos.SetActive(true);
            bgObjDefault = bgEffChaos;
        }
        
        GameObject sanObj = GenericHelper.FindChildByName(scene3d, "san", false);
        sanObj.GetComponent<MeshRenderer>().material = mat;

        // The union-boss object is looked up but not activated here; ChangeBackgroundUnionBoss
        // turns it on.
        bgObjUnionBoss = GenericHelper.FindChildByName(scene3d, "union_boss", true);

        m_go_bg = GenericHelper.FindChildByName(scene3d, "denglu_007", false);

        // Attaches the camera effects to the shared NGUI 3D camera, which is also stored as
        // sceneCamera.
        FXFactory.AttachCameraEffects(sceneCamera.gameObject);

        // The prefab is loaded only when it is not already held. OnLeave nulls it, so it loads
        // again on each entry.
        if (prefabOfHeroUI == null)
            prefabOfHeroUI = ResManager.LoadRes<GameObject>("ui_new/ui_scene_hero");

        // mainMenuType still holds the requested value here, because ToState runs later. Only a
        // WorldBoss target keeps the loading UI.
        if (mainMenuType != MainMenuType.WorldBoss)
            LoadingUI.Clear();
    }

    /// <summary>
    /// Hides or shows the whole 3D scene. The Unity object check skips a destroyed or missing
    /// scene.
    /// </summary>
    public void ChangeBackground()
    {
        if (scene3d)
        {
            scene3d.SetActive(false);
        }
    }

    public void ResetBackground()
    {
        if (scene3d)
        {
            scene3d.SetActive(true);
        }
    }

    /// <summary>
    /// Toggles only the "denglu_007" child; it cannot appear while scene3d itself is inactive.
    /// </summary>
    public void ShowBg()
    {
        if (m_go_bg != null)
        {
            m_go_bg.SetActive(true);
        }
    }

    public void HideBg()
    {
        if (m_go_bg != null)
        {
            m_go_bg.SetActive(false);
        }
    }


    // new logic for drawcard
    public void ToDrawCard(int tabDropId = -1)
    {
        if (tabDropId >= 0)
        {
            mStateDrawCard.SetInitializeTabDropId(tabDropId);
        }
        ChangeState(mStateDrawCard);
    }

    /// <summary>
    /// These overloads pass a back state so returning from the child goes there.
    /// </summary>
    public void ToEquipNew(SceneState backState)
    {
        ChangeState(mStateEquipNew, true, backState);
    }

    public void ToHero(SceneState backState)
    {
        ChangeState(mStateHero, true, backState);
    }

    /// <summary>
    /// Reactivates the scene, makes the union lobby current, and then asks it to move to its boss
    /// view.
    /// </summary>
    public void ToUnionBoss()
    {
        ResetBackground();
        ChangeState(mStateUnionLobby);
        mStateUnionLobby.ToUnionBoss();
    }

    /// <summary>
    /// Delegates to the main-stage child without making it current; the Unity check skips this when
    /// that child is absent.
    /// </summary>
    public void ToTrial()
    {
        if (mStateMainStage)
            mStateMainStage.ToTrial();
    }

    /// <summary>
    /// The current child handles the back key; the base handling runs only when no child is
    /// current.
    /// </summary>
    public override void OnBackKey(System.Action leftAction = null, System.Action rightAction = null)
    {
        if (current != null)
        {
            current.OnBackKey();
        }
        else
        {
            base.OnBackKey();
        }
    }

    /// <summary>
    /// mShare is set first so share is valid while children are created. Init builds scene3d before
    /// AddStates, because ToState may call methods that toggle it.
    /// </summary>
    public override void OnEnter()
    {
        mShare = this;
        Init();
        AddStates();
    }

    protected static StateMainMenu mShare;

    /// <summary>
    /// Each child field is created in AddStates and stays null until OnEnter runs.
    /// </summary>
    protected StateNewCall mStateNewCall;
    protected StateEquipCombine mStateEquipCombine;
    protected StateHeroTransfer mStateHeroTransfer;
    protected StateBossDream mStateBossDream;
    protected StateBattlePrepare mStateBattlePrepare;
    protected StatePowerStrong mStatePowerStrong;
    protected StateGetCard mStateGetCard;
    protected StateBlowBallon mStateBlowBallon;
    protected StateMineBattle mStateMineBattle;
    protected StateDrawCard mStateDrawCard;
    protected StateFriend mStateFriend;
    protected StateEquipNew mStateEquipNew;
    protected StateSevenDaysTarget mStateSevenDaysTarget;
    protected StateMainStage mStateMainStage;
    protected StateScoreRing mStateScoreRing;
    protected StateTower mStateTower;
    protected StateRechargeShop mStateRechargeShop;
    protected StateMystcShop mStateMystcShop;
    protected ChallengeStore mChallengeStore;
    protected StateBackpack mStateBackpack;
    protected PvpStore mPvpStore;
    protected StateHero mStateHero;
    protected StateGoods mStateGoods;
    protected StateTeam mStateTeam;
    protected MineBattleStore mMineBattleStore;
    protected DrawCardStore mDrawCardStore;
    protected UnionStore mUnionStore;
    protected MatchStore mMatchStore;
    protected StateUnionLobby mStateUnionLobby;
    protected StateMoshenLeaving mStateMoshenLeaving;
    protected StateTrainHero mStateTrainHero;
    protected State7day mState7day;
    protected StateConstellationPage mStateConstellationPage;
    protected StateConstellationField mStateConstellationField;
    protected StateUnion mStateUnion;
    protected StateLawChaosBattle mStateLawChaosBattle;


    public StateRechargeShop RechargeShop
    {
        get
        {
            return mStateRechargeShop;
        }
    }

    public StateMystcShop MystcShop
    {
        get
        {
            return mStateMystcShop;
        }
    }

    public static StateMainMenu share
    {
        get { return mShare; }
    }

    /// <summary>
    /// Each parameterless To method below switches the current child to the matching field through
    /// ChangeState.
    /// </summary>
    public void ToNewCall()
    {
        ChangeState(mStateNewCall);
    }

    public void ToEquipCombine()
    {
        ChangeState(mStateEquipCombine);
    }

    public void ToHeroTransfer()
    {
        ChangeState(mStateHeroTransfer);
    }

    public void ToBossDream()
    {
        ChangeState(mStateBossDream);
    }

    public void ToBattlePrepare()
    {
        ChangeState(mStateBattlePrepare);
    }

    public void ToPowerStrong()
    {
        ChangeState(mStatePowerStrong);
    }

    public void ToGetCard()
    {
        ChangeState(mStateGetCard);
    }

    public void ToBlowBallon()
    {
        ChangeState(mStateBlowBallon);
    }

    public void ToMineBattle()
    {
        ChangeState(mStateMineBattle);
    }

    public void ToDrawCard()
    {
        ChangeState(mStateDrawCard);
    }

    public void ToFriend()
    {
        ChangeState(mStateFriend);
    }

    public void ToEquipNew()
    {
        ChangeState(mStateEquipNew);
    }

    public void ToSevenDaysTarget()
    {
        ChangeState(mStateSevenDaysTarget);
    }

    public void ToMainStage()
    {
        ChangeState(mStateMainStage);
    }

    public void ToScoreRing()
    {
        ChangeState(mStateScoreRing);
    }

    public void ToTower()
    {
        ChangeState(mStateTower);
    }

    public void ToRechargeShop()
    {
        ChangeState(mStateRechargeShop);
    }

    public void ToMystcShop()
    {
        ChangeState(mStateMystcShop);
    }

    public void ToChallengeStore()
    {
        ChangeState(mChallengeStore);
    }

    public void ToBackpack()
    {
        ChangeState(mStateBackpack);
    }

    public void ToPvpStore()
    {
        ChangeState(mPvpStore);
    }

    public void ToHero()
    {
        ChangeState(mStateHero);
    }

    public void ToGoods()
    {
        ChangeState(mStateGoods);
    }

    public void ToTeam()
    {
        ChangeState(mStateTeam);
    }

    public void ToMineBattleStore()
    {
        ChangeState(mMineBattleStore);
    }

    public void ToDrawCardStore()
    {
        ChangeState(mDrawCardStore);
    }

    public void ToUnionStore()
    {
        ChangeState(mUnionStore);
    }

    public void ToMatchStore()
    {
        ChangeState(mMatchStore);
    }

    public void ToUnionLobby()
    {
        ChangeState(mStateUnionLobby);
    }

    public void ToMoshenLeaving()
    {
        ChangeState(mStateMoshenLeaving);
    }

    public void ToTrainHero()
    {
        ChangeState(mStateTrainHero);
    }

    public void To7day()
    {
        ChangeState(mState7day);
    }

    public void ToConstellationPage()
    {
        ChangeState(mStateConstellationPage);
    }

    public void ToConstellationField()
    {
        ChangeState(mStateConstellationField);
    }

    public void ToUnion()
    {
        ChangeState(mStateUnion);
    }

    public void ToLawChaosBattle()
    {
        ChangeState(mStateLawChaosBattle);
    }

    /// <summary>
    /// Passes null to ChangeState instead of a child.
    /// </summary>
    public void ToNull()
    {
        ChangeState(null);
    }

    #region protected methods
    /// <summary>
    /// Only the train-hero child receives mUIRoot. ToState runs last so every child exists before
    /// one is opened.
    /// </summary>
    protected void AddStates()
    {
        mStateNewCall = AddChild<StateNewCall>();
        mStateEquipCombine = AddChild<StateEquipCombine>();
        mStateHeroTransfer = AddChild<StateHeroTransfer>();
        mStateBossDream = AddChild<StateBossDream>();
        mStateBattlePrepare = AddChild<StateBattlePrepare>();
        mStatePowerStrong = AddChild<StatePowerStrong>();
        mStateGetCard = AddChild<StateGetCard>();
        mStateBlowBallon = AddChild<StateBlowBallon>();
        mStateMineBattle = AddChild<StateMineBattle>();
        mStateDrawCard = AddChild<StateDrawCard>();
        mStateFriend = AddChild<StateFriend>();
        mStateEquipNew = AddChild<StateEquipNew>();
        mStateSevenDaysTarget = AddChild<StateSevenDaysTarget>();
        mStateMainStage = AddChild<StateMainStage>();
        mStateScoreRing = AddChild<StateScoreRing>();
        mStateTower = AddChild<StateTower>();
        mStateMystcShop = AddChild<StateMystcShop>();
        mChallengeStore = AddChild<ChallengeStore>();
        mStateBackpack = AddChild<StateBackpack>();
        mPvpStore = AddChild<PvpStore>();
        mStateHero = AddChild<StateHero>();
        mStateGoods = AddChild<StateGoods>();
        mStateTeam = AddChild<StateTeam>();
        mMineBattleStore = AddChild<MineBattleStore>();
        mDrawCardStore = AddChild<DrawCardStore>();
        mUnionStore = AddChild<UnionStore>();
        mMatchStore = AddChild<MatchStore>();
        mStateUnionLobby = AddChild<StateUnionLobby>();
        mStateMoshenLeaving = AddChild<StateMoshenLeaving>();
        mStateTrainHero = AddChild<StateTrainHero>(mUIRoot);
        mState7day = AddChild<State7day>();
        mStateConstellationPage = AddChild<StateConstellationPage>();
        mStateConstellationField = AddChild<StateConstellationField>();
        mStateUnion = AddChild<StateUnion>();
        mStateLawChaosBattle = AddChild<StateLawChaosBattle>();
        mStateRechargeShop = AddChild<StateRechargeShop>();

        ToState();
    }
    #endregion
}
