/*
 * Drives the level-select scene as a state that owns a group of child states. OnEnter sets the
 * static share, builds a model and a view, and hands both to a LevelSelectManager. It then runs
 * Init to pick the chapter and its scene name, and only after that calls the manager's OnEnter.
 * CreateUI must run before any child state is used, because AddStates fills every child-state
 * field and finally switches to the stage-select child. Navigation either swaps the active child
 * through ChangeState or passes a callback to mManager.ToOtherScene. Each frame, OnUpdate also
 * keeps an optional follow object pinned above a stage.
 */
using UnityEngine;

/// <summary>
/// Every child-state field and store property is null until CreateUI has run.
/// </summary>
public class StateLevelSelectScene : SceneState
{
    #region
    /// <summary>
    /// Created in OnEnter and set to null in OnLeave, together with mModel and mView.
    /// </summary>
    private LevelSelectManager mManager;
    private LevelSelectModel mModel;
    private LevelSelectView mView;
    /// <summary>
    /// Found lazily by ShowStage and then cached.
    /// </summary>
    private StageParams stageGO;
    /// <summary>
    /// 目标跟随对象
    /// </summary>
    private GameObject fallowobj;
    /// <summary>
    /// Placed at the stage's own projected point, without the vertical offset the follow object
    /// gets.
    /// </summary>
    private GameObject fallowmaskobj;
    /// <summary>
    /// A value of zero turns following off, as does a null fallowobj.
    /// </summary>
    private int fallowstageid;
    #endregion
    private bool isPopUp=false;
    /// <summary>
    /// 返回界面
    /// </summary>
    /// <returns></returns>
    public LevelSelectView GetView()
    {
        return mView;
    }

    public override void OnEnter()
    {
        // Set first, so code reached during the rest of OnEnter can find this instance through
        // share.
        mShare = this;
        mModel = new LevelSelectModel();
        mView = new LevelSelectView();
        // The manager receives the model and view before Init fills the model's chapter and scene
        // name, and mManager.OnEnter runs only after Init.
        mManager = LevelSelectManager.Create(transform);
        mManager.Init(mModel, mView);
        Init();
        mManager.OnEnter();
        // The notice is shown only when the boss state is 1, the call flag is 0 and the union boss
        // state is not 3. Setting IscallBOSS to 1 stops later entries from showing it again until
        // something resets the flag.
        if (
            GameRuntimeData.GameUserInfo != null &&
            GameRuntimeData.GameUserInfo.userSociatyBoss != null &&
            GameRuntimeData.GameUserInfo.userSociatyBoss.boss != null &&
            GameRuntimeData.GameUserInfo.userSociatyBoss.boss.boss_state == 1 &&
            GameRuntimeData.IscallBOSS == 0 &&
            StateUnionBoss.CurrentState != 3)
        {
            FloatTextBox.Create(StateManager.share.ngui_2d_root, MLString.AlreadyCallBossPleaseComeon);
            GameRuntimeData.IscallBOSS = 1;
        }
    }

    public void Init()
    {
        // Any exception is logged and swallowed, so OnEnter goes on with a model that may be only
        // partly filled.
        try
        {
            GuideType guide = GuideManager.Share.GetCurrentGuide();
            if (guide == GuideType.Guide_bigmap_clickchap2)
            {
                GuideManager.Share.FinishCurrentGuide();
            }
            // ResetUnlock in OnLeave undoes this check.
            UserRuntimeData.Share.UnlockCheck();

            // The default of 1 is always overwritten by one of the two branches below.
            int chapterId = 1;

            // When the stage property is 0, the runtime's current chapter is used. Otherwise the
            // chapter last chosen in WidgetStateLevelSelect is used.
            if (GameRuntimeData.currentStageProperty == 0)
            {
                chapterId = GameRuntimeData.currentChapter;
            }
            else
            {
                chapterId = WidgetStateLevelSelect.LastSelectChapter;
            }
            Debug.Log(GameRuntimeData.currentStageProperty + "/" + GameRuntimeData.currentChapter + "/" + chapterId);
            mModel.SetChapterID(chapterId);
            mModel.ChapterInfo.CheckStars();

            // This reads mModel.ChapterID, so it has to come after SetChapterID.
            mModel.SortedStoryStages = GameInfoDatabase.FindStoriesWithChapterId(mModel.ChapterID);
            // 精英神殿
            if (chapterId > 200)
            {
                int showId = chapterId - 200 ;
                mModel.SceneName = string.Format("stage_{0:D2}", showId); ;
            }
            // 英雄神殿
            else if (chapterId > 100)
            {
                int showId = chapterId - 100;
                mModel.SceneName = string.Format("stage_{0:D2}", showId);
            }
            else
            {
                mModel.SceneName = string.Format("stage_{0:D2}", chapterId); ;
            }

            UserRuntimeData.Share.FindNewestStage();
        }
        catch (System.Exception e)
        {
            Debug.LogException(e);
        }
    }


  

    /// <summary>
    /// Called at the end of AddStates, so stage select becomes the first active child.
    /// </summary>
    private void ToState()
    {

        ToMainUI();
       
        
    }
    /// <summary>
    /// The active child updates first, then the manager, then the follow object's position.
    /// </summary>
    public override void OnUpdate()
    {
        if (current != null)
        {
            current.OnUpdate();
        }
        mManager.OnUpdate();
        UpdateObjectFallowStage();
    }

    /// <summary>
    /// The base state leaves first. The manager is then told to leave before the references are
    /// dropped. All asset bundles are unloaded and the unlock state from Init is reset.
    /// </summary>
    public override void OnLeave()
    {
        base.OnLeave();
        mManager.OnLeave();
        mManager = null;
        mModel = null;
        mView = null;
        AssetBundleManager.Get().UnloadAll();
        UserRuntimeData.Share.ResetUnlock();
    }

    /// <summary>
    /// Has to run before ToTeam, ToStageSelect or any other child switch, or ChangeState receives a
    /// null field.
    /// </summary>
    public void CreateUI()
    {
        AddStates();
    }
    /// <summary>
    /// 更新悬赏任务显示
    /// </summary>
    public void UpdateBountyTask()
    {
        // Refreshes every stage object currently held in the view's dictionary.
        foreach (StageObject stage in mView.StageObjectDic.Values)
        {
            stage.UpdateBountyTask();
        }
    }
	/// <summary>
	/// 更新关卡格子表现
	/// </summary>
    public void UpdateDiffculty()
    {
        foreach (StageObject stage in mView.StageObjectDic.Values)
        {
            stage.UpdateHardDiffStageObj();
        }
    }
    /// <summary>
    /// 显示关卡 对象
    /// </summary>
    public void ShowStageObjects(bool state = true)
    {
        try
        {
			// 访问对象前，需要检查是否为空
			if (mView.StagesTransfrom != null)
            {
                mView.StagesTransfrom.gameObject.SetActive(state);
            }
            
        }
        catch  (System.Exception e)
        {
            Debug.LogException(e);
        }
       
    }

    //显示关卡
    public void ShowStage(bool state)
    {
        // If no StageParams exists in the scene, stageGO stays null and the next line throws.
        if (stageGO == null)
        {
            //场景中应自动挂上关卡结点
            stageGO = FindObjectOfType<StageParams>();
        }
        stageGO.gameObject.SetActive(state);
       
        // With the stage shown, the 3D UI camera clears only depth, so it draws over what is
        // already rendered. With the stage hidden, it clears to a solid color.
        if (state)
        {
           
            StateManager.share.ngui_3d_camera.clearFlags=CameraClearFlags.Depth;
        }
        else
        {

            StateManager.share.ngui_3d_camera.clearFlags = CameraClearFlags.SolidColor;
        }
      

    }

    public void HideArrow()
    {
        mView.StageArrow.SetActive(false);
    }

    /// <summary>
    /// The chapter id and info are handed to the stage-select child before it becomes active.
    /// </summary>
    private void ToMainUI()
    {
        mStateStageSelect.SetChapterInfo(mModel.ChapterID, mModel.ChapterInfo);
        ChangeState(mStateStageSelect);
    }

    public void ToGetCard(Card2pb.Card card)
    {
        mStateGetCard.SetCard(card);
        ChangeState(mStateGetCard);
    }
    /// <summary>
    /// Re-shows the stage and its objects but does not pass chapter info again, unlike ToMainUI.
    /// </summary>
    public void ToSelectStage(bool checkguide = true)
    {
        ShowStage(true);
        ShowStageObjects();
        ChangeState(mStateStageSelect);
    }

    public void ToContellationField()
    {
        ShowStageObjects(false);
        ChangeState(mStateConstellationField);
    }

    /// <summary>
    /// Hides both the stage objects and the stage, and tags the team state with its group type and
    /// its origin before switching to it.
    /// </summary>
    public void ToBattlePerpare()
    {
        ShowStageObjects(false);
        ShowStage(false);
        mStateTeam.groupType = GroupType.group_chuangguan;
        mStateTeam.mFrom = FromWhere.from_selectscene;
        ToTeam();
    }

    public void ToBattlePerpareFromHero()
    {
        ToBattlePerpare();
    }
    /// <summary>
    /// 去关卡出场准备界面
    /// </summary>
    public void ToPrepare(FormationLimitType formationType= FormationLimitType.Null)
    {
        ShowStageObjects(false);
        mStateTeam.groupType = GroupType.group_chuangguan;
        mStateTeam.mFrom = FromWhere.from_selectscene;
        ToTeam();
    }
    /// <summary>
    /// instance casa & raid
    /// </summary>
    /// <param name="battletype"></param>
    /// <param name="from"></param>
    public void ToslPrepare(BattleType battletype, StateFormat.PrepareFrom from, FormationLimitType formationType = FormationLimitType.Null) 
    {
        ShowStageObjects(false);
        mStateTeam.groupType = GroupType.group_chuangguan;
        ToTeam();
    }

    public void ToHero()
    {
       ShowStageObjects(false);
       ToHeroInChuangGuan();
    }

    /// <summary>
    /// The manager decides when this callback runs. The callback picks the main-menu tab to open.
    /// </summary>
    public void Equip()
    {
        mManager.ToOtherScene(() => {
            StateManager.share.ToMainMenu(StateMainMenu.MainMenuType.Equip);
        });
    }

    public void EquipWash()
    {
        mManager.ToOtherScene(() => {
            StateManager.share.ToMainMenu(StateMainMenu.MainMenuType.EquipCombine);
        });
    }

    public void ToPray()
    {
        mManager.ToOtherScene(() => {
            StateManager.share.ToMainMenu(StateMainMenu.MainMenuType.MainStage);
            StateMainStage.share.ToPray();
        });
    }

    public void ToMainMenu(bool isAdventrueMenu=true)
    {
        mManager.ToOtherScene(() =>
        {
            StateManager.share.ToMainMenu(StateMainMenu.MainMenuType.MainStage);
            // The adventure menu opens only if the main stage instance exists and isAdventrueMenu
            // is true.
            if (StateMainStage.share != null)
            {
                if (isAdventrueMenu)
                {
                    StateMainStage.share.showAdventrueMenu();
                }
            }
        });
    }

    public void ToWorldBoss()
    {
        mManager.ToOtherScene(() =>
        {
            StateManager.share.ToMainMenu(StateMainMenu.MainMenuType.WorldBoss);
        });
    }
    public void ToArenaMatch()
    {
        mManager.ToOtherScene(() =>
        {
            StateManager.share.ToArena(StateArena.ArenaMenuType.ArenaMenuMatching);
        });
    }
    public void ToUnionBoss()
    {
        mManager.ToOtherScene(() =>
        {
            StateManager.share.ToMainMenu(StateMainMenu.MainMenuType.UnionLobby);
            // The union boss page opens only if the union lobby instance exists after the switch.
            if (StateUnionLobby.share != null)
            {
                StateUnionLobby.share.ToUnionBoss();
            }
        });
    }

    public void toDrawCard()
    {
        mManager.ToOtherScene(() =>
        {
            StateManager.share.ToMainMenu(StateMainMenu.MainMenuType.MainStage);
            StateMainMenu.share.ToDrawCard();
        });
    }

    public void ToFriend()
    {
        mManager.ToOtherScene(() => {
            StateManager.share.ToMainMenu(StateMainMenu.MainMenuType.MainStage);
            StateMainMenu.share.ToFriend();
        });
    }

    public void Tohero()
    {
        mManager.ToOtherScene(() => {
            StateManager.share.ToMainMenu(StateMainMenu.MainMenuType.MainStage);
            StateMainMenu.share.ToHero();
            if (null != LoadingUI_Cloud.Share)
            {
                LoadingUI_Cloud.Share.CloudOpen();
            }
        });
    }

    /// <summary>
    /// Opens the hero screen, moves to its upgrade page and sets the matching toggle, then opens
    /// the loading cloud if one exists.
    /// </summary>
    public void ToheroUpgrade()
    {
        mManager.ToOtherScene(() => {
            StateManager.share.ToMainMenu(StateMainMenu.MainMenuType.MainStage);
            StateMainMenu.share.ToHero();
            StateHero.share.ToHeroUpgrade();
            StateHero.share.OnToggleUpgrade();
            if (null != LoadingUI_Cloud.Share)
            {
                LoadingUI_Cloud.Share.CloudOpen();
            }
        });
    }

    public void ToheroWakeUp()
    {
        mManager.ToOtherScene(() => {
            StateManager.share.ToMainMenu(StateMainMenu.MainMenuType.MainStage);
            StateMainMenu.share.ToHero();
            StateHero.share.ToHeroRune();
            StateHero.share.OnToggleWakeUp();
            if (null != LoadingUI_Cloud.Share)
            {
                LoadingUI_Cloud.Share.CloudOpen();
            }
        });
    }

    public void ToheroSkillUp()
    {
        mManager.ToOtherScene(() => {
            StateManager.share.ToMainMenu(StateMainMenu.MainMenuType.MainStage);
            StateMainMenu.share.ToHero();
            // Each nested step runs only if the state it needs exists.
            if (StateHero.share != null)
            {
                StateHero.share.ToHeroSkill();
                StateHero.share.OnToggleSkill();
                if (StateHeroSkill.share != null)
                {
                    StateHeroSkill.share.ToHeroTab(null);
                }
            }
            if (null != LoadingUI_Cloud.Share)
            {
                LoadingUI_Cloud.Share.CloudOpen();
            }
        });
    }

    /// <summary>
    /// These store accessors return the child fields directly, so they are null before CreateUI.
    /// </summary>
    public StateMystcShop MystcShop
    {
        get
        {
            return mStateMystcShop;
        }
    }

    public ChallengeStore ChallengeStore
    {
        get
        {
            return mChallengeStore;
        }
    }


    public PvpStore PvpStore
    {
        get
        {
            return mPvpStore;
        }
    }

    public UnionStore UnionStore
    {
        get
        {
            return mUnionStore;
        }
    }

    public MatchStore MatchStore
    {
        get
        {
            return mMatchStore;
        }
    }

    /// <summary>
    /// Passing a null object or a stage id of 0 stops UpdateObjectFallowStage from moving anything.
    /// </summary>
    public void SetFallowObj(GameObject fo, GameObject mo,int fsid)
    {
        fallowobj = fo;
        fallowmaskobj = mo;
        fallowstageid = fsid;
    }
    /// <summary>
    /// 返回对应stageobject
    /// </summary>
    /// <param name="stageid"></param>
    /// <returns></returns>
    public StageObject GetStageObject(int stageid)
    {
        // TryGetValue leaves stageobj null when the id is missing, so callers get null rather than
        // an exception.
        StageObject stageobj;
        mView.StageObjectDic.TryGetValue(stageid, out stageobj);
        return stageobj; 
    }
    /// <summary>
    /// 更新关卡的跟随
    /// </summary>
    void UpdateObjectFallowStage()
    {
        if (fallowobj == null || fallowstageid == 0)
        {
            return;
        }
        StageObject stageobj = GetStageObject(fallowstageid);
        if (stageobj != null)
        {
            Vector3 stagepos = stageobj.BaseObj.transform.position;
            GameObject bcamera = GameObject.Find("battle camera");
            Camera battlecamera = bcamera.GetComponent<Camera>();
            // The z value from this projection is the depth in front of the battle camera.
            // ScreenToWorldPoint later reuses it as the depth for the 2D camera.
            Vector3 screenPos = battlecamera.WorldToScreenPoint(stagepos);
            screenPos.y += 130f;
            GameObject ngui2docamera = GameObject.Find("Camera_2d");
            Camera _2dcamera = ngui2docamera.GetComponent<Camera>();
            Vector3 ngui_2Dpos = _2dcamera.ScreenToWorldPoint(screenPos);
            fallowobj.transform.position = ngui_2Dpos;
            if (fallowmaskobj != null)
            {
                // Re-projected so that the mask sits on the stage itself, without the 130-pixel
                // lift.
                screenPos = battlecamera.WorldToScreenPoint(stagepos);
                Vector3 nguimask = _2dcamera.ScreenToWorldPoint(screenPos);
                fallowmaskobj.transform.position = nguimask;
            }
        }
    }


    /// <summary>
    /// Only three child types receive the back key, matched by exact runtime type, so subclasses of
    /// them do not match. Any other active child ignores the key, and only its name is logged.
    /// </summary>
    public override void OnBackKey(System.Action leftAction = null, System.Action rightAction = null)
    {
        if (mCurrent!=null )
        {
            if (mCurrent.GetType() == typeof(StateStageSelect))
            {
                StateStageSelect stateStageSelect = mCurrent as StateStageSelect;
                stateStageSelect.OnBackKey(leftAction, rightAction);
            }
            else if (mCurrent.GetType() == typeof(StateHeroInChuangGuan))
            {
                StateHeroInChuangGuan stateHeroInChuangGuan = mCurrent as StateHeroInChuangGuan;
                stateHeroInChuangGuan.OnBackKey(leftAction, rightAction);
            }
            else if (mCurrent.GetType() == typeof(StateBattlePrepare))
            {
                StateBattlePrepare stateBattlePrepare = mCurrent as StateBattlePrepare;
                stateBattlePrepare.OnBackKey(leftAction, rightAction);
            }
            Debug.Log("mCurrent.name:" + mCurrent.name);
        }


    }



    #region 状态对象
    /// <summary>
    /// Assigned in OnEnter and not cleared in OnLeave, so share keeps pointing at the last entered
    /// instance.
    /// </summary>
    protected static StateLevelSelectScene mShare;
    public static StateLevelSelectScene share
    {
        get
        {
            return mShare;
        }
    }
    protected StateNewCall mStateNewCall;
    public void ToNewCall()
    {
        ChangeState(mStateNewCall);
    }
    protected StateMystcShop mStateMystcShop;
    public void ToMystcShop()
    {
        ChangeState(mStateMystcShop);
    }
    protected StateStageSelect mStateStageSelect;
    public void ToStageSelect()
    {
        ChangeState(mStateStageSelect);
    }
    protected PvpStore mPvpStore;
    public void ToPvpStore()
    {
        ChangeState(mPvpStore);
    }
    protected StateTeam mStateTeam;
    /// <summary>
    /// 状态阵型  
    /// </summary>
    public void ToTeam()
    {
        ChangeState(mStateTeam);
    }
    protected ChallengeStore mChallengeStore;
    public void ToChallengeStore()
    {
        
        ChangeState(mChallengeStore);
    }
    protected StateHeroInChuangGuan mStateHeroInChuangGuan;
    public void ToHeroInChuangGuan()
    {
       
        ChangeState(mStateHeroInChuangGuan);
    }
    protected UnionStore mUnionStore;
    public void ToUnionStore()
    {
        ChangeState(mUnionStore);
    }
    protected StateTrainHero mStateTrainHero;
    public void ToTrainHero()
    {
        ChangeState(mStateTrainHero);
    }
    protected MatchStore mMatchStore;
    /// <summary>
    /// 竞技场 --匹配
    /// </summary>
    public void ToMatchStore()
    {
        ChangeState(mMatchStore);
    }
    protected StateDrawCard mStateDrawCard;
    /// <summary>
    /// 抽卡
    /// </summary>
    public void ToDrawCard()
    {
        ChangeState(mStateDrawCard);
    }
    protected MineBattleStore mMineBattleStore;
    public void ToMineBattleStore()
    {
        ChangeState(mMineBattleStore);
    }


    protected StateGetCard mStateGetCard;
    public void ToGetCard()
    {
        ChangeState(mStateGetCard);
    }
    protected DrawCardStore mDrawCardStore;
    public void ToDrawCardStore()
    {
        ChangeState(mDrawCardStore);
    }

    protected StateConstellationPage mStateConstellationPage;

    public void ToConstellationPage()
    {
        ChangeState(mStateConstellationPage);
    }

    //星座地图跳转界面
    protected StateConstellationField mStateConstellationField;
    public void ToConstellationField()
    {
        ChangeState(mStateConstellationField);
    }

    /// <summary>
    /// 状态英雄转换
    /// </summary>
    protected StateHeroTransfer mStateHeroTransfer;
    public void ToHeroTransfer()
    {
        ChangeState(mStateHeroTransfer);
    }



    /// <summary>
    /// 切换
    /// </summary>
    public void ToNull()
    {
        // Passes null to ChangeState, so no child is active afterwards.
        ChangeState(null);
    }

    /// <summary>
    /// Creates every child state in turn and stores each in its field, then switches to stage
    /// select with the model's chapter data.
    /// </summary>
    protected void AddStates()
    {
        mStateNewCall = AddChild<StateNewCall>();
        mStateMystcShop = AddChild<StateMystcShop>();
        mStateStageSelect = AddChild<StateStageSelect>();
        mPvpStore = AddChild<PvpStore>();
        mStateTeam = AddChild<StateTeam>();
        mChallengeStore = AddChild<ChallengeStore>();
        mStateHeroInChuangGuan = AddChild<StateHeroInChuangGuan>();
        mUnionStore = AddChild<UnionStore>();
        mStateTrainHero = AddChild<StateTrainHero>();
        mMatchStore = AddChild<MatchStore>();
        mStateDrawCard = AddChild<StateDrawCard>();
        mMineBattleStore = AddChild<MineBattleStore>();
        mStateGetCard = AddChild<StateGetCard>();
        mDrawCardStore = AddChild<DrawCardStore>();
        this.mStateConstellationPage = AddChild<StateConstellationPage>();
        this.mStateConstellationField = AddChild<StateConstellationField>();
        this.mStateHeroTransfer = AddChild<StateHeroTransfer>();

        

        ToState();
    }




    #endregion
}
