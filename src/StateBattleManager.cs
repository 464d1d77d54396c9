/*
 * Runs a battle as a scene state, from map loading to the return to a menu. OnEnter stores the
 * instance in share and calls Init, which queues the maps for the current battle type and starts
 * an async load. OnUpdate moves the status field from LoadScene to LoadAssets to LoadComplete:
 * InitForBattle builds the camera, UI and battle data, then adds the child states and opens the
 * cut scene. After that each frame is passed to the active child state. QuitBattle picks a
 * destination and queues the "entry" scene; once the loader is done, IELoadNextLevel opens the
 * chosen menu, and OnLeave tears everything down.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using Card2pb;

public class StateBattleManager : SceneState 
{
    /// <summary>
    /// Values of the status field that OnUpdate branches on: Init sets LoadScene, OnUpdate sets
    /// LoadAssets and LoadingNextLevel, InitForBattle sets LoadComplete and QuitBattle sets
    /// QuitBattle; OnUpdate has no branch for LoadingNextLevel.
    /// </summary>
    public enum Status
    {
        LoadScene = 1,
        LoadAssets = 2,
        LoadComplete = 3,
        QuitBattle = 4,
        LoadingNextLevel = 5,
    }

    /// <summary>
    /// 离开战斗后, 场景状态
    /// </summary>
    public enum SceneAfterQuit
    {
        /// <summary>
        /// Means "not chosen yet": QuitBattle swaps it for a destination based on the battle type,
        /// and IELoadNextLevel resets the field to it after routing; DefaultScene, LevelSelect and
        /// QuitMax have no case in IELoadNextLevel and end up in its default branch.
        /// </summary>
        DefaultScene, 
        MainMenu,
        DrawCard,
        Hero,
        LineUp,
        LevelSelect,
        RealtimePVP,
        ScoreRing,
        Treasure,
        NoPair,
        AdventureStageInfo,
        UnionBoss,
        QuitMax,
        UnionWar,
        Mine,
        Friend,
        WorldBoss,
        Crusade,
        BossDream,
        RobStar,
        EventsStory,//活动副本
        GuildWar,//公会战
        RewardMission,
        Tower,
        LawChaosBattle,
    }

    /// <summary>
    /// 离开战斗后, 场景状态
    /// </summary>
    public SceneAfterQuit sceneAfterQuit;

    private Thread thread;

    private GameObject mScene;
    private GameObject mUIRoot3D;

    private Status status = Status.LoadScene;
    private float estimateTotalTime = 1;

    private DeltaTimer deltaTimer = new DeltaTimer();
    private bool _toMainMenu = false;
    
    /// <summary>
    /// Latch that lets OnNetworkLost act at most once; Init clears it for realtime battles and
    /// OnLeave sets it, so a loss event that arrives late is ignored.
    /// </summary>
    private bool m_islost = false;

    /// <summary>
    /// Calls OnLeave and then OnEnter, so the scene, assets and child states are destroyed and a
    /// fresh load starts with the current BattleStatus settings.
    /// </summary>
    public void Reset()
    {
        this.OnLeave();
        this.OnEnter();
    }
    /// <summary>
    /// Called from OnEnter; it prepares one battle load and ends by starting the download that
    /// OnUpdate polls while status is LoadScene.
    /// </summary>
    public void Init()
    {
        DialogManager.answer = 0;
        if (debugMode)
            Logger.Out("enter battle manager", LogLevel.DEBUG);

        // Stays true until OnLeave clears it.
        BattleStatus.IsInBattle = true;

        if (BattleStatus.isRealtime)
        {
            // The latch is cleared before the handler is registered, so the first loss during this
            // battle is acted on.
            m_islost = false;
            ClientManager.Get.AddLostEvent(OnNetworkLost);           
        }

        deltaTimer.Seconds = 0;

        BattleStatus.NopairBuff = 0;
        status = Status.LoadScene;

        if ( debugMode )
            Logger.Out("create LoadingUI", LogLevel.DEBUG);
        // The loading screen is created here; OnUpdate feeds it progress and InitForBattle clears
        // it once the states are added.
        LoadingUI.Create(false);
        timer = 0;
        if ( debugMode )
            Logger.Out("AsyncSceneLoader Init", LogLevel.DEBUG);
        // The loader is reinitialised before any scene is queued; StartDownload at the end of Init
        // begins loading everything queued below.
        AsyncSceneLoader.Get.Init();

        // Maps a 1-based scene number to its story scene and is rebuilt for every battle; types
        // that use a fixed map and UnionBoss leave it empty.
        BattleManager.senesinfo = new Dictionary<int, StoryScene>();

        // Story-based types queue every map listed for the current stage, in stage order.
        if (BattleStatus.battleType == BattleType.ChuangGuan
            || BattleStatus.battleType == BattleType.trap
            || BattleStatus.battleType == BattleType.DreamBoss
            || BattleStatus.battleType == BattleType.RewardMission 
            || BattleStatus.battleType == BattleType.Tower)
        {

            List<StoryScene> mystory = GameInfoDatabase.EchoStoryScene(GameRuntimeData.currentStage);
            // Keys count up from 1, so a stage with three scenes gets keys 1, 2 and 3, matching
            // the order in which the maps are queued.
            int t = 1;
            foreach (StoryScene i in mystory)
            {
                AsyncSceneLoader.Get.AddScene(i.map);
                BattleManager.senesinfo.Add(t,i);
                t++;
            }
        }

        else if (BattleStatus.battleType == BattleType.Arena)
        {
            // Arena and LawChaosBattle both load the same fixed map.
            AsyncSceneLoader.Get.AddScene("batmap17_1");
        }
        else if (BattleStatus.battleType == BattleType.LawChaosBattle)
        {
            AsyncSceneLoader.Get.AddScene("batmap17_1");
        }
        else if (BattleStatus.battleType == BattleType.RealTime1v1
            || BattleStatus.battleType == BattleType.RealTime3v3
            || BattleStatus.battleType == BattleType.RealTime3v3_Strength)
        {
            AsyncSceneLoader.Get.AddScene("arena3");
        }
        else if (BattleStatus.battleType == BattleType.Crusade )
        {
            AsyncSceneLoader.Get.AddScene("batmap18_1");
        }
        else if (BattleStatus.battleType == BattleType.UnionWar || BattleStatus.battleType == BattleType.NewUnionWar)
        {
            AsyncSceneLoader.Get.AddScene("arena1");
        }
        // 世界Boss
        else if (BattleStatus.battleType == BattleType.WorldBoss)
        {
            // World boss maps come from the story of the current boss (its story_id), not from the
            // current stage.
            List<StoryScene> mystory = GameInfoDatabase.EchoStoryScene(GameInfoDatabase.FindWorldBoss(StateWorldBossMainPanel.WorldBossInfoCurrentBoss.id).story_id);
            int t = 1;
            foreach (StoryScene i in mystory)
            {
                AsyncSceneLoader.Get.AddScene(i.map);
                BattleManager.senesinfo.Add(t, i);
                t++;
            }
        }
        else if (BattleStatus.battleType == BattleType.Mine1
             || BattleStatus.battleType == BattleType.Mine2
             || BattleStatus.battleType == BattleType.Mine3
             || BattleStatus.battleType == BattleType.ScoreRing 
             || BattleStatus.battleType == BattleType.Friend 
             || BattleStatus.battleType == BattleType.UnionRobStar)
        {
            // Mine, ScoreRing, Friend and UnionRobStar battles all share one fixed map.
            AsyncSceneLoader.Get.AddScene("batmap16_7");
        }
        else if (BattleStatus.battleType == BattleType.Relay)
        {
            List<StoryScene> storyScene = GameInfoDatabase.EchoStoryScene(GameRuntimeData.currentStage);
            bool isRandomMap = false;
            // The random first map applies only when the flag is set and the current stage is a
            // Relay stage of type TRIAL; otherwise the ordered path below runs.
            if(BattleStatus.FirstZoneRandom)
            {
                StoryStage sage = GameInfoDatabase.FindStage(GameRuntimeData.currentStage);
                if (sage != null && sage.battle_type == (int)BattleType.Relay && sage.is_challenge == (int)StageType.TRIAL)
                {
                    isRandomMap = true;
                    // Removes repeated map names but keeps the index of each name's first scene;
                    // maps [A, A, B] give list [A, B] and indexList [0, 2].
                    List<string> list =  new List<string>();
                    List<int> indexList = new List<int>();
                    for (int i = 0; i < storyScene.Count; i++){
                        if (!list.Contains(storyScene[i].map))
                        {
                            list.Add(storyScene[i].map);
                            indexList.Add(i);
                        }
                    }
                    // The integer Random.Range excludes its upper bound, so useIndex lies between
                    // 0 and list.Count - 1.
                    int useIndex = Random.Range(0, list.Count);
                    // The chosen map is queued first but keeps its own number useIndex + 1; with
                    // [A, B] and useIndex 1, B is queued first as 2, and then A as 1.
                    AsyncSceneLoader.Get.AddScene(list[useIndex], useIndex + 1);
                    BattleManager.senesinfo.Add(useIndex + 1, storyScene[indexList[useIndex]]);
                    // The other maps follow in list order, skipping the one already queued, so
                    // each key appears once.
                    for (int i = 0;i<list.Count;i++){
                        if (i == useIndex)
                            continue;
                        AsyncSceneLoader.Get.AddScene(list[i], i + 1);
                        BattleManager.senesinfo.Add(i + 1, storyScene[indexList[i]]);
                    }
                }
            }
            // Without the random choice, Relay loads its stage maps in order, like the story
            // types.
            if (!isRandomMap)
            {
                int t = 1;
                foreach (StoryScene i in storyScene)
                {
                    AsyncSceneLoader.Get.AddScene(i.map);
                    BattleManager.senesinfo.Add(t, i);
                    t++;
                }
            }
        }
        else if (BattleStatus.battleType == BattleType.UnionBoss)
        {
            List<StoryScene> storyScene = GameInfoDatabase.EchoStoryScene(GameRuntimeData.currentStage);

            // Union boss needs exactly one story scene; returning here also skips the event reset
            // and StartDownload below.
            if (storyScene.Count <= 0 || storyScene.Count > 1)
            {
                UnityEngine.Debug.LogError("the union boss stroy scene count is invalid");
                return;
            }

            StoryScene s = storyScene[0];

            if (s == null)
            {
                UnityEngine.Debug.LogError("the union boss stroy scene is null");
                return;
            }

            // This map is queued without an entry in senesinfo.
            AsyncSceneLoader.Get.AddScene(s.map);
        }
        // For every battle type, each story event listed in the stage's comma-separated event_id
        // has temp reset to 0; "3,7" resets events 3 and 7.
        var ss = GameInfoDatabase.FindStage(GameRuntimeData.currentStage);
        if (ss != null)
        {
            string[] strVals = ss.event_id.Split(',');
            foreach (string each in strVals)
            {
                int enumIndex = -1;
                // A failed TryParse sets enumIndex to 0, overwriting the -1, so an entry that is
                // not a number looks up event 0; events that are not found are skipped by the null
                // check.
                int.TryParse(each, out enumIndex);
                var x = GameInfoDatabase.FindStoryEvent(enumIndex);
                if (x != null)
                    x.temp = 0;
            }
        }
        if (debugMode)
            Logger.Out("AsyncSceneLoader start load", LogLevel.DEBUG);
        AsyncSceneLoader.Get.StartDownload(true);
    }
    /// <summary>
    /// Teardown order: base first, then the level root, battle flag and network handler, cached UI
    /// objects, battle assets, resources and bundles, child states, camera and battle manager, and
    /// last the waiting dialog.
    /// </summary>
    public override void OnLeave()
    {
        base.OnLeave();
        if (mScene != null)
        {
            // mScene is LevelRoot.share's game object, set in CreateScene, so this destroys the
            // level root itself.
            GameObject.Destroy(mScene);
            mScene = null;
        }

        BattleStatus.IsInBattle = false;

        if (BattleStatus.isRealtime)
        {
            ClientManager.Get.RemoveLostEvent(OnNetworkLost);
            
            // Set so a loss event that arrives after leaving returns at once in OnNetworkLost.
            m_islost = true;
        }

        // Clears the UI objects that CreateScene cached on these two roots.
        NGUITools.ClearCacheUIObject(StateManager.share.ngui_2d_root);
        NGUITools.ClearCacheUIObject(StateManager.share.ngui_3d_root);
        BattleManager.share.DestroyAllAssets();

        ResManager.UnloadAllAssets();

        AssetBundleManager.Get().UnloadAll();

        // Removes the child states made by AddStates; they are created again on the next load.
        RemoveChildren();

        BattleCamera.share.DestroyMe();
        BattleManager.share.DestroyMe();
        if (wait != null)
        {
            wait.DestroyMe();
            wait = null;
        }
    }

    /// <summary>
    /// 计时器
    /// </summary>
    float timer = 0;
    /// <summary>
    /// 当前进度
    /// </summary>
    float totalProgress = 0;
    /// <summary>
    /// 目标进度
    /// </summary>
    float targetProgress = 0;

    /// <summary>
    /// Polls the status each frame; every transition sets the new status in the same frame it
    /// starts its coroutine, so each coroutine starts only once.
    /// </summary>
    public override void OnUpdate()
    {
        if (status == Status.LoadScene)
        {
            // When the maps are loaded, InitForBattle builds the battle while this branch is no
            // longer polled.
            if (AsyncSceneLoader.Get.isDone)
            {
                status = Status.LoadAssets;
                this.StartCoroutine(InitForBattle());
            }
        }
        else if (status == Status.LoadAssets)
        {
            if (totalProgress < targetProgress )
            {
                // The cast truncates each step: at 60 fps, 60 * 0.0167 gives 1 point per frame; at
                // 20 fps it gives 3; at 120 fps, 0.5 truncates to 0 and the bar does not advance.
                totalProgress += (int)(60 * Time.deltaTime);

                // Clamped so the bar never passes the target set by InitForBattle.
                if (totalProgress > targetProgress)
                    totalProgress = targetProgress;
            }

            // InitForBattle also writes totalProgress directly (50, 60, then 100), so the bar can
            // jump as well as ease.
            LoadingUI.SetProgress((int)totalProgress);
        }
        else if (status == Status.LoadComplete)
        {
            // Child states get updates only after loading completes, when AddStates has created
            // them.
            if (mCurrent != null)
                mCurrent.OnUpdate();
        }
        else if (status == Status.QuitBattle)
        {
            float p = AsyncSceneLoader.Get.progress;

            // Loader progress runs from 0 to 1 and is shown as a percent; 0.45 shows 45.
            LoadingUI.SetProgress((int)(p * 100));

            if (AsyncSceneLoader.Get.isDone)
            {
                this.StartCoroutine(IELoadNextLevel());
                status = Status.LoadingNextLevel;
            }
        }

        // For realtime battles this runs in every status and starts a new end-of-frame coroutine
        // each frame.
        if (BattleStatus.isRealtime)
        {
            this.StartCoroutine(EndNetworkView());
        }
    }

    /// <summary>
    /// Waits for the end of the current frame and then calls BattleNetView.End.
    /// </summary>
    IEnumerator EndNetworkView()
    {
        yield return new WaitForEndOfFrame();
        BattleNetView.End();
    }

    /// <summary>
    /// Waits half a second, opens the menu for sceneAfterQuit, then resets the field so the next
    /// QuitBattle chooses again.
    /// </summary>
    IEnumerator IELoadNextLevel()
    {
        yield return new WaitForSeconds(0.5f);
        switch (sceneAfterQuit)
        {
            case SceneAfterQuit.GuildWar:
                {
                    if (null != StateUnionLobby.share)
                    {
                        // After a won guild war the menu switch runs in the RequestBattle
                        // callback; after a loss it runs at once and also moves the union war
                        // manager to its battlefield state.
                        if (BattleStatus.IsNewUnionWarWin)
                        {
                            NewUnionWarHelper.RequestBattle(StateUnionWarManager.Instance, () =>
                            {
                                StateManager.share.ToMainMenu(StateMainMenu.MainMenuType.UnionLobby);
                                StateUnionLobby.share.ToNewUnionWar();
                            });
                        }
                        else
                        {
                            StateManager.share.ToMainMenu(StateMainMenu.MainMenuType.UnionLobby);
                            StateUnionLobby.share.ToNewUnionWar();
                            StateUnionWarManager.Instance.ChangeState2<StateUnionWarBattleField>();
                        }
                    }
                }
                break;
            case SceneAfterQuit.MainMenu:
                {
                    StateManager.share.ToMainMenu(StateMainMenu.MainMenuType.MainStage);
                }
                break;
            case SceneAfterQuit.WorldBoss:
                {
                    StateManager.share.ToMainMenu(StateMainMenu.MainMenuType.WorldBoss);
                }
                break;
            case SceneAfterQuit.UnionBoss:
                {
                    StateManager.share.ToMainMenu(StateMainMenu.MainMenuType.UnionLobby);

                    // battleType is reset to None only when the union lobby exists.
                    if (null != StateUnionLobby.share)
                    {
                        StateUnionLobby.share.ToUnionBoss();
                        BattleStatus.battleType = BattleType.None;
                    }
                }
                break;
            case SceneAfterQuit.Treasure:
                {
                    StateManager.share.ToArena(StateArena.ArenaMenuType.ArenaTreause);
                }
                break;
            case SceneAfterQuit.NoPair:
                {
                    StateManager.share.ToArena(StateArena.ArenaMenuType.ArenaNoPair);
                }
                break;
            case SceneAfterQuit.AdventureStageInfo:
                {
                    StateManager.share.ToMainMenu(StateMainMenu.MainMenuType.AdventureStageInfo);
                }
                break;
            case SceneAfterQuit.RealtimePVP:
                {
                    StateManager.share.ToArena(StateArena.ArenaMenuType.ArenaMenuMatching);
                }
                break;
            case SceneAfterQuit.ScoreRing:
                {
                    // The flag is set before the menu switch so that it is already in place when
                    // ScoreRing opens.
                    BattleStatus.back2scorering2 = true;
                    StateManager.share.ToMainMenu(StateMainMenu.MainMenuType.ScoreRing);
                }
                break;
            case SceneAfterQuit.DrawCard:
                {
                    StateManager.share.ToMainMenu(StateMainMenu.MainMenuType.DrawCard);
                }
                break;
            case SceneAfterQuit.Hero:
                {
                    StateManager.share.ToMainMenu(StateMainMenu.MainMenuType.Hero);
                }
                break;
            case SceneAfterQuit.LineUp:
                {
                    StateManager.share.ToMainMenu(StateMainMenu.MainMenuType.LineUp);
                    // Arena-like battle types go on to the arena prepare menu; other types call
                    // the LineUp menu a second time.
                    if (BattleStatus.battleType == BattleType.Arena
                        || BattleStatus.battleType == BattleType.Crusade
                        || BattleStatus.battleType == BattleType.RealTime1v1
                        || BattleStatus.battleType == BattleType.RealTime3v3
                        || BattleStatus.battleType == BattleType.RealTime3v3_Strength
                        || BattleStatus.battleType == BattleType.ScoreRing)
                    {
                        StateManager.share.ToArena(StateArena.ArenaMenuType.ArenaMenuPrepare);
                    }
                    else
                    {
                        StateManager.share.ToMainMenu(StateMainMenu.MainMenuType.LineUp);
                    }
                }
                break;
            case SceneAfterQuit.Friend:
                {
                    StateManager.share.ToMainMenu(StateMainMenu.MainMenuType.MainStage);
                    StateMainMenu.share.ToFriend();
                }
                break;
            case SceneAfterQuit.Mine:
                {
                    StateManager.share.ToMainMenu();
                    StateMainMenu.share.ToMineBattle();
                }
                break;
            case SceneAfterQuit.UnionWar:
                {
                    StateManager.share.ToMainMenu(StateMainMenu.MainMenuType.UnionLobby);
                    if (null != StateUnionLobby.share)
                    {
                        StateUnionLobby.share.ToUnionwar();
                    }
                }
                break;
            case SceneAfterQuit.Crusade:
                {
                    if (null != StateCrusade.share)
                    {
                        // The stored difficulty index is cast back to the crusade enum before
                        // ToCrusade.
                        StateCrusade.share.SetDifficultyType((StateCrusade.DifficultyType)BattleStatus.CrusadeDifficultyIndex);
                    }
                    StateManager.share.ToCrusade();
                }
                break;
            case SceneAfterQuit.BossDream:
                {
                    StateManager.share.ToMainMenu(StateMainMenu.MainMenuType.BossDream);
                }
                break;
            case SceneAfterQuit.RobStar:
                {
                    StateManager.share.ToMainMenu(StateMainMenu.MainMenuType.UnionLobby);
                    if (null != StateUnionLobby.share)
                    {
                        StateUnionLobby.share.Hide();
                        StateUnionLobby.share.ToUnionRobStar();

                        // The star robbing list is fetched again only when a current union config
                        // is set, asking for the current page with the enter-scene operation.
                        if (UnionRobStar.share != null && UnionRobStar.share.mCurUnionConfig != null)
                        {
                            UnionRobStar.share.GetAllUnionInfos(UnionRobStar.share.mCurPage, (int)RLStarOperationType.RQS_EnterScene);
                        }
                    }
                }
                break;
            case SceneAfterQuit.EventsStory:
                {
                    StateManager.share.ToMainMenu(StateMainMenu.MainMenuType.MainStage);
                    StateMainStage.share.ToEventStory(true);
                }
                break;
            case SceneAfterQuit.RewardMission: 
                {
                    StateManager.share.ToMainMenu(StateMainMenu.MainMenuType.MainStage);
                    StateMainStage.share.ToDailyQuest(WidgetStateMission.MissionType.RewardMission);
                }
                break;
            case SceneAfterQuit.Tower:
                {
                    StateManager.share.ToMainMenu(StateMainMenu.MainMenuType.MainStage);
                    StateMainStage.share.OnTower(null);
                }
                break;
            case SceneAfterQuit.LawChaosBattle:
                {
                    StateManager.share.ToMainMenu(StateMainMenu.MainMenuType.MainStage);
                    StateMainMenu.share.ToLawChaosBattle();
                }
                break;
            default:
                // Arena battles reach this branch because QuitBattle leaves DefaultScene for them;
                // every other unmatched case opens the level select through a cloud loading
                // transition.
                if (BattleStatus.battleType == BattleType.Arena)
                {
                    StateManager.share.ToArena(StateArena.ArenaMenuType.ArenaMenuRanking);
                }
                else
                    LoadingUI_Cloud.Create(StateManager.share.ToLevelSelectSceneWithCamera);
                break;
        }
        sceneAfterQuit = SceneAfterQuit.DefaultScene;
    }

    /// <summary>
    /// Child states created by AddStates; they stay null until loading finishes, so the To* methods
    /// before then pass null to ChangeState.
    /// </summary>
    protected StateBattleCutScene mStateBattleCutScene;
    protected StateBattleMain mStateBattleMain;
    protected StateBattleVictory mStateBattleVictory;
    protected StateBattleFail mStateBattleFail;
    protected StateBattleAnalyzing mStateBattleAnalyzing;
    protected StateRealTimeAnalyzing mStateRealTimeAnalyzing;

    /// <summary>
    /// Stages the loading bar around CreateScene: set to 50 with target 60, then 60 with target 80,
    /// then 100; each 0.1 s wait gives OnUpdate frames in which to draw the bar.
    /// </summary>
    private IEnumerator InitForBattle()
    {
        totalProgress = 50;
        targetProgress = 60;
        yield return new WaitForSeconds(0.1f);
        
        yield return StartCoroutine(CreateScene());
        totalProgress = 60;
        targetProgress = 80;
        yield return new WaitForSeconds(0.1f);

        totalProgress = 100;
        yield return new WaitForSeconds(0.1f);
        if ( debugMode )
            Logger.Out("AddStates", LogLevel.DEBUG);

        // AddStates ends by switching to the cut scene, so the cut scene is the first child state
        // to run.
        AddStates();

        // Set only after the states exist, so the LoadComplete branch in OnUpdate has a current
        // child to forward to.
        status = Status.LoadComplete;
        if ( debugMode )
            Logger.Out("LoadingUI.Clear", LogLevel.DEBUG);
        LoadingUI.Clear();

        // 战斗开门
        if (BattleStatus.battleType == BattleType.ScoreRing && LoadingUI_Door.Instance != null)
            LoadingUI_Door.Instance.DoorOpen();
    }

    /// <summary>
    /// Builds the battle in a fixed order: level root, 3D UI root, camera, battle manager, cached
    /// UI and effects, level manager, battle data, then camera settings from the zone.
    /// </summary>
    private IEnumerator CreateScene()
    {
        if ( debugMode )
            Logger.Out("create scene", LogLevel.DEBUG);
        mScene = LevelRoot.share.gameObject;

        CreateUIRoot("battle/root_battle3d");

        if ( debugMode )
            Logger.Out("create camera", LogLevel.DEBUG);
        //战斗相机
        
        Vector3 pos = new Vector3();

        //主场景点击用相机
        BattleCamera.Create(mScene, pos);

        if ( debugMode )
            Logger.Out("bm init", LogLevel.DEBUG);

        // The UI root is created above, before this look-up of the panel_lifebar object that
        // BattleManager.Init receives.
        GameObject go = GenericHelper.FindChildByName(mUIRoot, "panel_lifebar");

        BattleManager.share.Init(go);

        yield return new WaitForSeconds(0.1f);

        if ( debugMode )
            Logger.Out("cache fx", LogLevel.DEBUG);
        NGUITools.CacheUIObject(StateManager.share.ngui_2d_root, "uiroot_win_pve_2d");
        NGUITools.CacheUIObject(StateManager.share.ngui_3d_root, "uiroot_win_pve_3d");

        NGUITools.CacheUIObject(StateManager.share.ngui_2d_root, "ui_skip_skill_closeup");

        ResManager.LoadFXRes("status/fx_level_up", true);
        ResManager.LoadFXRes("ui_new/boss_finish", true);
        ResManager.LoadFXRes("ui_skill", true);

        ResManager.LoadFXRes("UI_camera_black2", true);
        ResManager.LoadFXRes("UI_camera_black3", true);
        ResManager.LoadFXRes("jingbi", true);
        // 宝箱特效
        ResManager.LoadFXRes("box01/treasurebox", true);
        if ( debugMode )
            Logger.Out("level manager init", LogLevel.DEBUG);
        LevelManager.share.Init();

        // The game is paused before battle data is built; this class does not unpause it.
        BattleManager.share.pauseGame = true;
        
        if ( debugMode )
            Logger.Out("BattleManager.InitBattleData", LogLevel.DEBUG);
        yield return StartCoroutine(BattleManager.share.InitBattleData(BattleStatus.battleInfo));
        if ( debugMode )
            Logger.Out("BattleManager.InitBattleData finish", LogLevel.DEBUG);
        //setting camera config
        Zone curzone = LevelManager.share.FindZone(BattleDataHelper.Instance.zoneID);
        // The camera takes its angle, offset, FOV and flag from the zone; one zone distance feeds
        // the main, target and close distances alike.
        BattleCamera.share.degree_to_target = curzone.cameraAngle;
        BattleCamera.share.degree_main = curzone.cameraAngle;
        BattleCamera.share.transform.eulerAngles = curzone.cameraAngle;
        BattleCamera.share.distance_offset = curzone.cameraOffset;
        BattleCamera.share.distance_to_main = curzone.dist;
        BattleCamera.share.distance_to_target = curzone.dist;
        BattleCamera.share.distance_close = curzone.dist;
        BattleCamera.share.FOV = curzone.FOV;
        BattleCamera.share.configged = curzone.configged;
        if ( debugMode )
            Logger.Out("CreateScene finish", LogLevel.DEBUG);
    }

    /// <summary>
    /// Turns on Camera_3d, works out the destination, queues the "entry" scene, sets the status to
    /// QuitBattle and clears the player properties; OnUpdate then waits for the loader.
    /// </summary>
    public void QuitBattle(SceneAfterQuit scene = SceneAfterQuit.DefaultScene)
    {
        camera3d = GenericHelper.FindChildByName(uiroot.transform.root.gameObject, "Camera_3d", true);

        if (camera3d != null)
        {
            camera3d.SetActive(true);
        }

        sceneAfterQuit = scene;
        // A destination is chosen here only when the caller passes none; an explicit scene is used
        // as given and BattleStatus.from is left unchanged.
        if (sceneAfterQuit == SceneAfterQuit.DefaultScene)
        {
            switch (BattleStatus.battleType)
            {
                case BattleType.ChuangGuan:
                    // For ChuangGuan the destination depends on where the battle was entered from;
                    // sources not listed go to the main menu.
                    if (BattleStatus.from == BattleFromType.Default
                        || BattleStatus.from == BattleFromType.ChuangGuan)
                    {
                        sceneAfterQuit = SceneAfterQuit.LevelSelect;    // BUGFIX: 过关斩将在主菜单，经过战斗退回主菜单则回到关卡界面
                    }
                    else if (BattleStatus.from == BattleFromType.AdventureStageInfo)
                    {
                        sceneAfterQuit = SceneAfterQuit.AdventureStageInfo;
                    }
                    else if (BattleStatus.from == BattleFromType.Hero)
                    {
                        sceneAfterQuit = SceneAfterQuit.Hero;
                    }
                    else if (BattleStatus.from == BattleFromType.EventsStory)
                    {
                        sceneAfterQuit = SceneAfterQuit.EventsStory;    //活动副本
                    }
                    else
                    {
                        sceneAfterQuit = SceneAfterQuit.MainMenu;
                    }
                    break;
                case BattleType.Relay:
                    sceneAfterQuit = SceneAfterQuit.Treasure;
                    break;
                case BattleType.WorldBoss:
                    sceneAfterQuit = SceneAfterQuit.WorldBoss;
                    break;
                case BattleType.Mine1:
                case BattleType.Mine2:
                case BattleType.Mine3:
                    sceneAfterQuit = SceneAfterQuit.Mine;
                    break;
                case BattleType.RealTime1v1:
                case BattleType.RealTime3v3:
                case BattleType.RealTime3v3_Strength:
                    // Realtime and arena battles both turn off the loading door before returning
                    // to the arena.
                    StateArena.IsShowLoadingDoor = false;
                    sceneAfterQuit = SceneAfterQuit.RealtimePVP;
                    break;
                case BattleType.ScoreRing:
                    sceneAfterQuit = SceneAfterQuit.ScoreRing;
                    break;
                case BattleType.Arena:
                    StateArena.IsShowLoadingDoor = false;
                    // Arena keeps DefaultScene, which the default branch of IELoadNextLevel sends
                    // to the arena ranking menu.
                    sceneAfterQuit = SceneAfterQuit.DefaultScene;
                    break;
                case BattleType.Crusade:
                    sceneAfterQuit = SceneAfterQuit.Crusade;
                    break;
                case BattleType.UnionBoss:
                    sceneAfterQuit = SceneAfterQuit.UnionBoss;
                    break;
                case BattleType.UnionWar:
                    sceneAfterQuit = SceneAfterQuit.UnionWar;
                    break;
                case BattleType.Friend:
                    sceneAfterQuit = SceneAfterQuit.Friend;
                    break;
                case BattleType.DreamBoss:
                    sceneAfterQuit = SceneAfterQuit.BossDream;
                    break;
                case BattleType.UnionRobStar:
                    sceneAfterQuit = SceneAfterQuit.RobStar;
                    break;
                case BattleType.NewUnionWar:
                    sceneAfterQuit = SceneAfterQuit.GuildWar;
                    break;
                case BattleType.RewardMission:
                    sceneAfterQuit = SceneAfterQuit.RewardMission;
                    break;
                case BattleType.Tower:
                    sceneAfterQuit = SceneAfterQuit.Tower;
                    break;
                case BattleType.LawChaosBattle:
                    sceneAfterQuit = SceneAfterQuit.LawChaosBattle;
                    break;
            }
            // The entry source is cleared only when the destination was chosen here.
            BattleStatus.from = BattleFromType.Default;
        }

        // LevelSelect queues no "entry" scene and shows no loading screen, but the status still
        // becomes QuitBattle, so OnUpdate still waits on the loader's isDone.
        if (sceneAfterQuit != SceneAfterQuit.LevelSelect)
        {
            LoadingUI.Create(false);

            AsyncSceneLoader.Get.Init();
            AsyncSceneLoader.Get.AddScene("entry",0);
            AsyncSceneLoader.Get.StartDownload(false);
        }
        
        status = Status.QuitBattle;
        // The player properties are cleared at the moment of quitting, before the next menu loads.
        BattleStatus.battleInfo.playerProperty = null;
        BattleStatus.pvpPlayerProperties = null;
        AudioListenerObject.Get.SetParent(null);
    }

    /// <summary>
    /// Starts the main battle state; realtime battles first show a waiting dialog and send a ready
    /// request, and GC.Collect runs right after the request is sent, not after the reply.
    /// </summary>
    public void ToBattle()
    {
        StateManager.share.UpdateChatNoticeBeforBattle();
        StateManager.share.ShowChatNotice();
        if (BattleStatus.isRealtime)
        {
            wait = TStateNetworkWaiting.Create(MLString.TextWaitAnotherPlayer);
            TCPRequestHelper.PVPReadyRequest((result) =>
            {
                // A positive result enters the battle; any other result is handled as a lost
                // connection, which the checks in OnNetworkLost may still ignore.
                if (result > 0)
                    ChangeState(mStateBattleMain, true, null, false);
                else
                    OnNetworkLost(NetworkEvent.Lost);
                
                if (wait != null)
                {
                    wait.DestroyMe();
                    wait = null;
                }
            });
        }
        else
            ChangeState(mStateBattleMain, true, null, false);

        System.GC.Collect();
    }

    /// <summary>
    /// Waiting dialog for realtime battles; ToBattle and OnNetworkLost destroy it and clear the
    /// field, and OnLeave does the same.
    /// </summary>
    private TStateNetworkWaiting wait;
    
    /// <summary>
    /// The latch is set before the other checks, so after the first event every later one is
    /// ignored, even when that first one returned early because a winner exists.
    /// </summary>
    private void OnNetworkLost(NetworkEvent e)
    {
        if (m_islost)
            return;
        m_islost = true;
        
        if (BattleManager.share.winner != BattleManager.Winner.NoResult)
            return;
        
        if (!BattleStatus.isRealtime)
            return;
        
        if (current is StateBattleMain)
        {
            mStateBattleMain.OnNetworkLost();
        }
        // Turns off the NGUI objects under the battle UI root while the tip is open.
        GenericHelper.SetEnableNGUIObjs(mUIRoot, false);
        
        if (wait != null)
        {
            wait.DestroyMe();
            wait = null;
        }
        
        // Lost, Timeout and ConnectFailed each have a message; any other event shows an empty tip
        // with the same caption.
        string tip = string.Empty;
        string caption = MLString.Text00050;
        if (e == NetworkEvent.Lost)
            tip = MLString.Text00049;
        else if (e == NetworkEvent.Timeout)
            tip = MLString.Text00051;
        else if (e == NetworkEvent.ConnectFailed)
            tip = MLString.Text00052;
        MessageBoxMgr.instance.PopTip(tip, caption, () =>
        {
            // Closing the tip quits through the static instance with the default destination.
            share.QuitBattle();
        });
        Debug.LogError("Quit");
    }

    #region 退出键
    /// <summary>
    /// An open dialog takes the back key first: it skips when its skip button is active, and
    /// otherwise goes to the base handler.
    /// </summary>
    public override void OnBackKey(System.Action leftAction = null, System.Action rightAction = null)
    {
        DialogBase db = DialogManager.share.GetDialog();
        
        if (db != null)
        {
            if (db.btn_skip.activeSelf)
            {
                db.OnSkip(null);
            }
            else
            {
                base.OnBackKey(leftAction, rightAction);
            }

        }
        else if (mCurrent != null)
        {

            // The checks use exact types, so subclasses do not match; victory and analyzing states
            // ignore the key, and the fail state treats it as its next button.
            if (mCurrent.GetType() == typeof(StateBattleCutScene))
            {
                StateBattleCutScene s = mCurrent as StateBattleCutScene;
                s.OnBackKey(leftAction, rightAction);
            }
            else if (mCurrent.GetType() == typeof(StateBattleMain))
            {
                StateBattleMain s = mCurrent as StateBattleMain;
                s.OnBackKey(leftAction, rightAction);
            }
            else if (mCurrent.GetType() == typeof(StateBattleFail))
            {
                StateBattleFail s = mCurrent as StateBattleFail;
                s.OnButNext(null);
            }
        }
        Debug.Log("mCurrent:" + (mCurrent != null ? mCurrent.name : "null"));
    }
    #endregion

    public override void OnEnter()
    {
        // share is set before Init, so code that runs during loading and reads the static instance
        // gets this object.
        mShare = this;     
        Init();
    }
    
   
    #region 获取实例
    protected static StateBattleManager mShare;
    public static StateBattleManager share { get { return mShare; } }
    #endregion

    /// <summary>
    /// Does the same as ToBattleCutScene; AddStates uses it to open the first child state.
    /// </summary>
    private void ToState()
    {
        this.ChangeState(mStateBattleCutScene);
    }

    public void ToBattleCutScene()
    {
        this.ChangeState(mStateBattleCutScene);
    }

    public void ToBattleMain()
    {
        this.ChangeState(mStateBattleMain);
    }

    public void ToBattleVictory()
    {
        this.ChangeState(mStateBattleVictory);
    }

    public void ToBattleFail()
    {
        this.ChangeState(mStateBattleFail);
    }

    public void ToBattleAnalyzing()
    {
        this.ChangeState(mStateBattleAnalyzing);
    }

    public void ToRealTimeAnalyzing()
    {
        this.ChangeState(mStateRealTimeAnalyzing);
    }

    public void ToNull()
    {
        this.ChangeState(null);
    }

    /// <summary>
    /// Creates the six child states each time loading completes; OnLeave removes them through
    /// RemoveChildren.
    /// </summary>
    protected void AddStates()
    {

        mStateBattleCutScene = this.AddChild<StateBattleCutScene>();

        mStateBattleMain = this.AddChild<StateBattleMain>();

        mStateBattleVictory = this.AddChild<StateBattleVictory>();

        mStateBattleFail = this.AddChild<StateBattleFail>();

        mStateBattleAnalyzing = this.AddChild<StateBattleAnalyzing>();

        mStateRealTimeAnalyzing = this.AddChild<StateRealTimeAnalyzing>();

        ToState();
    }
    /// <summary>
    /// Set by QuitBattle from the child named Camera_3d under the root of uiroot, and turned on
    /// when found.
    /// </summary>
    public GameObject camera3d;

    #region debug
    /// <summary>
    /// False here, so every Logger.Out call guarded by it is skipped.
    /// </summary>
    private bool debugMode = false;
    #endregion

}
