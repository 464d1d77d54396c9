/*
 * Holds a battle unit's shared fields and drives its state machine. AddStates attaches one
 * component per state and enters the init state. Each ToState helper checks that its state exists,
 * sets that state's parameters and goes through ChangePlayerState, which applies the victory,
 * death and relive rules before calling OnLeave on the old state and OnEnter on the new one.
 * Skills choose between the rush, plain skill and behavior-tree skill states, and some transitions
 * report to BattleNetView in realtime battles. On death, a death-triggered skill runs in place of
 * the death state; otherwise story events for the current stage may spawn more enemies.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using BT = BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime;
using Pathfinding.RVO;
using Pathfinding;


public partial class BattlePlayer : BasePlayer
{
    #region state property

    /// <summary>
    /// Active state. Every transition except SetPlayerState goes through ChangePlayerState, which
    /// pairs OnLeave on the old value with OnEnter on the new one.
    /// </summary>
    [SerializeField]
    protected PlayerState mCurrent;

    // player state
    protected PlayerStateInit mStateInit = null;
    public PlayerStateIdle mStateIdle = null;
    protected PlayerStateAttack mStateAttack = null;
    protected PlayerStateMoveForward mStateMoveForward = null;
    protected PlayerStateDeath mStateDeath = null;
    protected PlayerStateRelive mStateRelive = null;
    protected PlayerStateSkill mStateSkill = null;
    /// <summary>
    /// Attached only in the two realtime 3v3 battle types, so it is null elsewhere and
    /// ToStateGoHome falls back to idle.
    /// </summary>
    public  PlayerStateGoHome mStateGoHome = null;
    protected PlayerStateVictory mStateVictory = null;
    protected PlayerStateShowTime mStateShowtime = null;
    protected PlayerStateFreeze mStateFreeze = null;
    protected PlayerStateFear mStateFear = null;
    protected PlayerStateRush mStateRush = null;
    protected PlayerStateStrikeMove mStateStrikeMove = null;
    protected PlayerStateJumpRush mStateJumpRush = null;
    protected PlayerStateSkill2 mStateSkill2 = null;

    #endregion

    #region	Property
    public long RelayChange2Cardid = -1;

    protected PlayerRecoverHelper m_recoverHelper = null;
    protected PlayerSelectTargetHelper m_selectTargetHelper = null;
    [SerializeField]
    protected PlayerNetworkInfo m_networkInfo = new PlayerNetworkInfo();

    protected Transform mModelMain;
    protected GameObject _shadow = null;

    public PlayerState currentState
    {
        get { return mCurrent; }
    }

    protected string mCurrentAniName = string.Empty;
    protected Animation mAnimation;

    protected Transform modelTagHit;    //受击点
    protected Transform modelTagST;     //ShowTime
    protected Transform modelTagAtk;    //攻击点
    protected Transform modelTagWL, modelTagWR;   //持续受击作用点

    #region Feature test: Blend hit animation on the fly
    protected bool _isBlendHit = false;
    #endregion

    //血条
    protected Transform mUILifebar;
    protected UIProgressBar mLifebar;
    protected bool mShowLifebar;
    /// <summary>
    /// Starts at UpdateLifebarTime, 2.5 seconds.
    /// </summary>
    protected float mShowLifeTimer = UpdateLifebarTime;   //单位秒，显示血条计时器
    protected const float UpdateLifebarTime = 2.5f;
    //用于NPC队伍表示
    protected GameObject mPlayerTag;
    protected Transform mPlayerNameTransform;

    //头像
    protected Texture m_icon = null;
    protected Dictionary<int, Texture> m_skillIcon = new Dictionary<int, Texture>();
    protected Dictionary<int, string> m_skillDesc = new Dictionary<int, string>();

    //指示锁敌特效
    protected LockTargetEffect LockEffectObj = null;

    protected GameObject AttackedEffect = null;
    protected ParticleSystem[] mhitParticles = null;

    protected GameObject SkillAttackedEffect = null;
    protected ParticleSystem[] mSkillhitParticles = null;
    protected GameObject CritAttackedEffect = null;
    protected ParticleSystem[] mCritParticles = null;

    protected GameObject DamageNumber = null;
    protected GameObject RecoverNumber = null;

    //Attack ability effect
    private GameObject mFXAttack = null;
    private ParticleSystem[] mFXAttackParticles = null;
    private Animation[] mFxAnimations = null;

    private GameObject mFXAttack_A = null;
    private ParticleSystem[] mFXAttackParticles_A = null;
    private Animation[] mFxAnimations_A = null;
    //锁定目标
    public BattlePlayer LockTarget = null;
    public bool hasGroupTarget = false;

    //被召唤的BOSS专属目标
    public BattlePlayer SpecialTarget = null;

    #endregion

    #region Movement
    [SerializeField]
    protected Vector3 m_destination = Vector3.zero;      //重新设置移动目标点，即目的坐标，TargetPosition并不代表实际到达的坐标
    protected int m_nodeCount = 0;

    protected UnityEngine.AI.NavMeshAgent mAgent;
    protected UnityEngine.AI.NavMeshPath mPath;
    protected const float m_gravity = 10.0f;

    //指挥官指派的目标点（现在应用于召唤boss后需要附近找怪且到怪点处移动时候使用）
    protected Vector3 _strategyTargetPos = Vector3.zero;
    protected bool _hasStrategyTarget = false;
    protected float iniAngle = 0;

    #endregion

    protected Spawn mSpawn;
    public Spawn spawn { get { return mSpawn; } }

    protected float _attackTimer = 0;
    protected float summonTimer = 0;
    public float summon_time;

	public DelegateManager.PlayerDeathDelegate callWhenDeath;
	public DelegateManager.PlayerDamageDelegate callWhenDamage;

    public int buid;
	public int czoneid;
	
	protected PathAgentComponent mPathAgent = null;
	protected SteeringAgentComponent mSteeringAgent = null;
	protected NavigationAgentComponent mNavigationAgent = null;
    protected MoveAgentComponent mMoveAgent = null;
    //==============================兵士瞬移

    protected Vector3 m_nodeDestination = Vector3.zero;

    [SerializeField]
    protected int mWayIndex = -1;       //当前所要达到的路点索引

    protected float mWayCloseDistance = 0.5f;   //达到目标点距离

    protected bool mAutoUpdatePath = true;    //自动更新路径
    protected Vector3 mPathPositionCache = new Vector3();
    protected float mPathDistCache = 0.1f;

    //==============================
    protected bool m_useGravity = true;


    // 兵士移动
    private int m_attack_ab_counter = 0;
    protected float _updateMovmentTime = 0.5f;
    private float _movmentTimer = 0.5f;
    protected bool m_isblock = true;
    //==============================

    // ========  anglebar
    private UISprite m_lifebar_fade;

    // ======= summon
    private bool summonToDeath = false;

    //EX. 是否进行瞬移
    private bool statusGoto = false;
    private Vector3 gotoPos = Vector3.zero;
    private float gotoSpeed = 0;
    private int m_killNumber = 0;

	//首刀统计
    protected BattlePlayer m_firstAttacker = null;

    private int runaway = 0;
    private float goto_time = -1;
    internal bool transporting = false;
    //返还次数
    public int ReliveCount = 0;
    public int BackupCureCount = 0;

    #region 怪物图片
    private Transform mRawModel = null;

    protected SpriteNumberObject m_spriteDialog = null;

    #endregion

    public int KillMagicNumber = 0;

    #region Skill pool

    private int _attackVoiceCounter = -1;

    private List<int> skillPool = new List<int>();
    private int skillCount = 1;

    #endregion

    #region Predicate SkillEffectInfo
    /// <summary>
    /// Matches skill effects that start at once (startTime at or below zero) and attach to the lock
    /// tag. bas below makes the same test for the skill tag. Both are static, so every player
    /// shares one delegate instance.
    /// </summary>
    private static Predicate<SkillEffectInfo> bar = delegate (SkillEffectInfo sp)
	{
		return sp.startTime <= 0.0f && sp.effectFrom == "LockTagObj";
	};

    private static Predicate<SkillEffectInfo> bas = delegate (SkillEffectInfo sp)
    {
        return sp.startTime <= 0.0f && sp.effectFrom == "skillTagObj";
    };

    /// <summary>
    /// Matches a fear-hint buff that currently has at least one attachment.
    /// </summary>
    private static Predicate<BuffData> bat = delegate(BuffData buff)
    {
        return buff.HintTypeValue == BuffHintStateType.Fear && buff.AttachCount > 0;
    };
    #endregion




    private float longRangeStrategyTimer = 10.0f;
    protected List<CheckPlayer> m_checkList = new List<CheckPlayer>();
    private List<SkillData> m_autoList = new List<SkillData>();
    protected Dictionary<BT.BehaviorTree, BTSkillVariables> m_mapBTree = new Dictionary<BT.BehaviorTree, BTSkillVariables>();
    protected List<BT.BehaviorTree> m_listBTreeRemove = new List<BT.BehaviorTree>();
    private float moveSpeedUp = 1.0f;
    public BattlePlayer()
    {

    }

    #region 技能2

    public PlayerStateSkill2 stateskill2
    {
        get { return mStateSkill2; }
    }

    /// <summary>
    /// Writes straight into mStateSkill2, so AddStates must have run first; the two methods below
    /// have the same requirement.
    /// </summary>
    public void SetNetSkillTarget(BattlePlayer p)
    {
        mStateSkill2.NetSkillTarget = p;
    }

    public void SetSkillArea(Vector3 pos)
    {
        mStateSkill2.SkillArea = pos;
    }
    public Vector3 skill_area()
    {
        return mStateSkill2.SkillArea;
    }
    #endregion
    #region Skill State

    /// <summary>
    /// Attaches every state component to this player's game object. It must run before any ToState
    /// helper, because those helpers test these fields for null.
    /// </summary>
    public virtual void AddStates()
    {
        mStateInit = PlayerState.AttachPlayerState<PlayerStateInit>(get_gameobject, this);
        mStateIdle = PlayerState.AttachPlayerState<PlayerStateIdle>(get_gameobject, this);
        mStateAttack = PlayerState.AttachPlayerState<PlayerStateAttack>(get_gameobject, this);
        mStateMoveForward = PlayerState.AttachPlayerState<PlayerStateMoveForward>(get_gameobject, this);
        mStateDeath = PlayerState.AttachPlayerState<PlayerStateDeath>(get_gameobject, this);
        mStateRelive = PlayerState.AttachPlayerState<PlayerStateRelive>(get_gameobject, this);
        mStateSkill = PlayerState.AttachPlayerState<PlayerStateSkill>(get_gameobject, this);
        mStateVictory = PlayerState.AttachPlayerState<PlayerStateVictory>(get_gameobject, this);
        mStateFreeze = PlayerState.AttachPlayerState<PlayerStateFreeze>(get_gameobject, this);
        mStateFear = PlayerState.AttachPlayerState<PlayerStateFear>(get_gameobject, this);
        mStateRush = PlayerState.AttachPlayerState<PlayerStateRush>(get_gameobject, this);
        mStateStrikeMove = PlayerState.AttachPlayerState<PlayerStateStrikeMove>(get_gameobject, this);
        mStateJumpRush = PlayerState.AttachPlayerState<PlayerStateJumpRush>(get_gameobject, this);
        mStateShowtime = PlayerState.AttachPlayerState<PlayerStateShowTime>(get_gameobject, this);
        mStateSkill2 = PlayerState.AttachPlayerState<PlayerStateSkill2>(get_gameobject, this);
        if (BattleStatus.battleType == BattleType.RealTime3v3 || BattleStatus.battleType == BattleType.RealTime3v3_Strength)
        {
            mStateGoHome = PlayerState.AttachPlayerState<PlayerStateGoHome>(get_gameobject, this);
        }
        // mCurrent is still null here, so the init state is entered without an OnLeave call.
        ChangePlayerState(mStateInit);
    }

    /// <summary>
    /// Central transition. A null state is ignored, and victory, death and relive can each veto the
    /// change. When the change is accepted, OnLeave runs on the old state and OnEnter on the new
    /// one.
    /// </summary>
    public virtual void ChangePlayerState(PlayerState state)
    {
        if (state == null)
            return;

        // Victory is final. Once it is entered, every later request, including another victory, is
        // ignored.
        if (mCurrent is PlayerStateVictory)
        {
            return;
        }

        //已经死亡的人不响应技能,除非是复活状态
        if (!IsLive())
        {
            // A dead player in the death state only leaves it when that state reports isRelive.
            if (mCurrent is PlayerStateDeath)
            {
                PlayerStateDeath statedeath = mCurrent as PlayerStateDeath;
                if (statedeath.isRelive == false)
                    return;
            }
            else
            {
                // The player is dead but not in the death state, for example after ToStateDeath
                // has set mCurrent to null. Only death, relive and go-home are accepted here, plus
                // a skill state whose current skill is death-triggered.
                bool bchange = false;
                if ((state is PlayerStateDeath || state is PlayerStateRelive || state is PlayerStateGoHome))
                    bchange = true;
                else if (state is PlayerStateSkill || state is PlayerStateSkill2)
                    bchange = currentSkill != null && currentSkill.trigger_type_1 == AiTriggerType.Death;
                else
                    bchange = false;

                if (bchange == false)
                    return;
            }

        }


        // While reviving, the relive state holds the player until it sets CanChangeState. Only a
        // switch to victory gets through earlier.
        if (mCurrent != null && mCurrent == mStateRelive && !(state is PlayerStateVictory) && mStateRelive.CanChangeState == false)
            return;


        // There is no same-state guard here. Passing the current state runs OnLeave and then
        // OnEnter on the same object, which is why most helpers compare mCurrent first.
        if (mCurrent != null)
            mCurrent.OnLeave();

        mCurrent = state;
        mCurrent.OnEnter();
    }

    /// <summary>
    /// 尽快改变state
    /// 由于发送到远端是在updateActions起作用，所以state必须马上改变
    /// </summary>
    public virtual void SetPlayerState(PlayerState state)
    {
        // Unlike ChangePlayerState, this checks no victory, death or relive rule and does not
        // null-check the state, so the state passed in must be attached.
        if (mCurrent != null)
            mCurrent.OnLeave();

        mCurrent = state;
        mCurrent.OnEnter();
    }

    public void ToStateIdle()
    {
        if (null == mStateIdle)
        {
            Debug.Log("ToStateIdle mStateIdle is null, name is" + name);
            return;
        }
        // StopMovement runs only on a real change, so calling this while already idle has no
        // effect.
        if (mCurrent != mStateIdle)
        {
            StopMovement();
            ChangePlayerState(mStateIdle);
        }
    }

    public void ToStateMoveForward(bool update_remote = true, bool update_local = false)
    {
        if (null == mStateMoveForward)
        {
            Debug.Log("ToStateMoveForward mStateMoveForward is null, name is" + name);
            return;
        }
        if (mCurrent != mStateMoveForward)
        {
            // Offline battles always switch. In realtime the local switch happens only when
            // update_local is set.
            if (!BattleStatus.isRealtime || update_local)
                ChangePlayerState(mStateMoveForward);
        }
    }

    public void ToStateAttack(bool updatenetwork = true)
    {
        if (null == mStateAttack)
        {
            Debug.Log("ToStateAttack mStateAttack is null, name is" + name);
            return;
        }
        // There is no same-state guard. Repeated calls re-run OnLeave and OnEnter on the attack
        // state, and the network update is sent even if ChangePlayerState refused the change.
        StopMovement();
        ChangePlayerState(mStateAttack);
        if (updatenetwork)
            BattleNetView.UpdateAttack(this);
    }

    public void ToStateGoHome()
    {
        // The skill queue is cleared before the null check, so it is emptied even when the player
        // falls back to idle.
        runtimeData.ClearSkillQueue();
        if (null == mStateGoHome)
        {
            Debug.Log("ToStateGoHome mStateGoHome is null, name is" + name);
            ToStateIdle();
            return;
        }
        if (mCurrent != mStateGoHome)
        {
            ChangePlayerState(mStateGoHome);
        }
    }

    public void ToStateRelive(SkillData skillData)
    {
        runtimeData.ClearSkillQueue();
        if (null == mStateRelive)
        {
            Debug.Log("ToStateRelive mStateRelive is null, name is" + name);
            return;
        }
        if (mCurrent != mStateRelive)
        {
            // The skill data is handed over first, so it is already in place when the relive
            // state's OnEnter runs.
            mStateRelive.SetSkillData(skillData);
            ChangePlayerState(mStateRelive);
        }
    }

    public void ToStateDeath()
    {
        // Movement and queued skills are cleared first. A death-triggered skill, if there is one,
        // then takes over in place of the death state; otherwise the death state is entered and
        // stage death events are checked.
        StopMovement();
        runtimeData.ClearSkillQueue();

        //如果是召召塔则进入战败状态
        if (!BattleStatus.isRealtime && runtimeData.get_ai_type() == EnemyAIType.OurBuilding)
        {
            BattleManager.share.SetBattleLose();
        }

        // on death triger
        var onDeath = SkillTrigger(AiTriggerType.Death);
        if (onDeath != null && onDeath.Count > 0)
        {
            // A running skill state is left by hand and mCurrent is set to null. ChangePlayerState
            // then does not call OnLeave a second time, and it accepts the skill state because the
            // player is dead, not in the death state, and the current skill's trigger is Death.
            var stateskill = mCurrent as PlayerStateSkill;
            if (stateskill != null)
            {
                stateskill.OnLeave();
                mCurrent = null;
            }

            var stateskill2 = mCurrent as PlayerStateSkill2;
            if (stateskill2 != null)
            {
                stateskill2.OnLeave();
                mCurrent = null;
            }

            // Only the first death-triggered skill is used; it is reset and made current.
            // Returning here skips both the death state and CheckDeathEvent.
            onDeath[0].Reset();
            runtimeData.SetSkill(onDeath[0], false);
            ToStateSkill(true);
            return;
        }




        if (mCurrent != mStateDeath)
        {
            if (null != mStateDeath)
            {
                ChangePlayerState(mStateDeath);
            }
            else
            {
                Debug.Log("ToStateDeath mStateDeath is null, name is" + name);
            }
        }

        // Runs whether or not ChangePlayerState accepted the death state.
        CheckDeathEvent();
    }
    /// <summary>
    /// 死亡事件判定
    /// </summary>
    protected void CheckDeathEvent()
    {
        // Only deaths on the enemy side fire story events.
        if (this.runtimeData.side != BasePlayer.WhichSide.Enemy)
            return;

        Card2pb.StoryStage stageData = GameInfoDatabase.FindStage(GameRuntimeData.currentStage);
        if (stageData == null)
            return;
        //处理怪物死亡后的事件
        string eventId = stageData.event_id;
        // The stage's event_id is a comma-separated list of event ids. An entry that fails to
        // parse is looked up as 0.
        string[] array = eventId.Split(new char[] { ',' });
        for (int i = 0; i < array.Length; i++)
        {
            int evenID = 0;
            int.TryParse(array[i], out evenID);
            Card2pb.StoryEvent story_event = GameInfoDatabase.FindStoryEvent(evenID);
            if (story_event == null) continue;

            //已经执行过或者不是前提死亡事件，则跳出
            if (story_event.temp > 0)
                continue;

            // temp is the fired flag: it is set to 1 once an event has been handled, and fired
            // events are skipped on later deaths. The do/while(false) wrapper lets each break drop
            // the current event without setting temp, so the event stays armed for a later death
            // while the for loop moves on.
            int zoneID = BattleDataHelper.Instance.zoneID;
            do
            {
                // Type 2 fires in the matching zone when this enemy's card id equals
                // trigger_value.
                if (story_event.type == 2 && story_event.map == zoneID)
                {
                    //转换当前怪物的card_id，存起来后与数据库的怪物card_id进行比较，找到我们想要的事件内容
                    int cardId = this.runtimeData.enemyCard.id;
                    if (story_event.trigger_value != cardId) break;

                    //以下均是要执行的内容 
                    //生成出普通怪物，怪物数量，具体类型，出现的位置等等
                    int count = story_event.object_number;
                    int eventEnemyId = story_event.object_id;
                    Card2pb.EnemyProperty eventEnemy = null;
                    // Finds the spawn template among the battle's event enemies by object_id. If
                    // none matches, nothing spawns, but the event is still marked as fired.
                    for (int k = 0; k < BattleStatus.battleInfo.storyProperty.eventEnemyProperty.Count; k++)
                    {
                        if (BattleStatus.battleInfo.storyProperty.eventEnemyProperty[k].enemy_id == eventEnemyId)
                        {
                            eventEnemy = BattleStatus.battleInfo.storyProperty.eventEnemyProperty[k];
                            break;
                        }
                    }
                    if (eventEnemy != null)
                    {
                        for (int j = 0; j < count; ++j)
                        {
                            var createCard = new Card2pb.EnemyProperty();
                            EnemyPropertyExtension.Copy(createCard, eventEnemy);
                            // The template's rewards move to the first copy and the template list
                            // is then emptied. Across all spawns from this template, only one
                            // enemy carries rewards.
                            if (eventEnemy.rewards.Count > 0) //奖励不给赋值，一赋值就出错，给前端造成假象
                            {
                                createCard.rewards.AddRange(eventEnemy.rewards);
                                eventEnemy.rewards.Clear();
                            }
                            createCard.name = story_event.name();
                            createCard.scene = zoneID;
                            createCard.point = story_event.spawn;
                            createCard.group = story_event.group;

                            // Counts each scheduled spawn before ICreateTmpEnemy is called.
                            BattleStatus.tocreateenemy++;
                            // Spawns are staggered 0.1 s apart. A template delay of 1.0 with
                            // object_number 3 gives delays of 1.0, 1.1 and 1.2.
                            float delay = createCard.delay + j * 0.1f;
                            BattleManager.share.ICreateTmpEnemy(delay, createCard, j);
                        }
                    }
                    story_event.temp = 1;
                }
                else if (story_event.type == 3 && story_event.map == zoneID)
                {
                    // Type 3 fires in the matching zone only after no live enemies remain. While
                    // any remain, the break leaves temp unset, so a later death tries again.
                    if (BattleManager.share.get_liveEnemies > 0) break;

                    int count = story_event.object_number;
                    int eventEnemyId = story_event.object_id;
                    Card2pb.EnemyProperty eventEnemy = null;
                    for (int k = 0; k < BattleStatus.battleInfo.storyProperty.eventEnemyProperty.Count; k++)
                    {
                        if (BattleStatus.battleInfo.storyProperty.eventEnemyProperty[k].enemy_id == eventEnemyId)
                        {
                            eventEnemy = BattleStatus.battleInfo.storyProperty.eventEnemyProperty[k];
                            break;
                        }
                    }
                    if (eventEnemy != null)
                    {
                        Card2pb.StoryScene story_scene = GameInfoDatabase.FindStoryScene(GameRuntimeData.currentStage);

                        for (int j = 0; j < count; ++j)
                        {
                            var createCard = new Card2pb.EnemyProperty();
                            EnemyPropertyExtension.Copy(createCard, eventEnemy);
                            if (eventEnemy.rewards.Count > 0)
                            {
                                createCard.rewards.AddRange(eventEnemy.rewards);
                                eventEnemy.rewards.Clear();
                            }
                            createCard.name = story_event.name();
                            createCard.scene = zoneID;
                            createCard.point = story_event.spawn;
                            createCard.group = story_event.group;

                            BattleStatus.tocreateenemy++;
                            float delay = createCard.delay + j * 0.1f;
                            BattleManager.share.ICreateTmpEnemy(delay, createCard, j);
                        }
                    }
                    story_event.temp = 1;
                }
                else if (5 == story_event.type)
                {
                    //以下判断怪物死亡触发怪物事件，加上第几个
                    int cardId1 = this.runtimeData.enemyCard.id;
                    int index1 = this.runtimeData.enemyIndex;
                    if (story_event.trigger_value != cardId1 || story_event.enemy_num != index1)
                        break;

                    int count = story_event.object_number;
                    int eventEnemyId = story_event.object_id;
                    Card2pb.EnemyProperty eventEnemy = null;
                    for (int k = 0; k < BattleStatus.battleInfo.storyProperty.eventEnemyProperty.Count; k++)
                    {
                        if (BattleStatus.battleInfo.storyProperty.eventEnemyProperty[k].enemy_id == eventEnemyId)
                        {
                            eventEnemy = BattleStatus.battleInfo.storyProperty.eventEnemyProperty[k];
                            break;
                        }
                    }
                    if (eventEnemy != null)
                    {
                        for (int j = 0; j < count; ++j)
                        {
                            var createCard = new Card2pb.EnemyProperty();
                            EnemyPropertyExtension.Copy(createCard, eventEnemy);
                            if (eventEnemy.rewards.Count > 0)
                            {
                                createCard.rewards.AddRange(eventEnemy.rewards);
                                eventEnemy.rewards.Clear();
                            }
                            createCard.name = story_event.name();
                            createCard.scene = zoneID;
                            createCard.point = story_event.spawn;
                            createCard.group = story_event.group;

                            BattleStatus.tocreateenemy++;
                            float delay = createCard.delay + j * 0.1f;
                            BattleManager.share.ICreateTmpEnemy(delay, createCard, j);
                        }
                    }
                    story_event.temp = 1;
                }
                else if (6 == story_event.type)
                {
                    //转换当前怪物的card_id，存起来后与数据库的怪物card_id进行比较，找到我们想要的事件内容
                    int cardId = this.runtimeData.enemyCard.id;
                    if (story_event.trigger_value != cardId) break;

                    //以下均是要执行的内容 
                    //生成出普通怪物，怪物数量，具体类型，出现的位置等等
                    int count = story_event.object_number;
                    int eventEnemyId = story_event.object_id;
                    Card2pb.EnemyProperty eventEnemy = null;
                    for (int k = 0; k < BattleStatus.battleInfo.storyProperty.eventEnemyProperty.Count; k++)
                    {
                        if (BattleStatus.battleInfo.storyProperty.eventEnemyProperty[k].enemy_id == eventEnemyId)
                        {
                            eventEnemy = BattleStatus.battleInfo.storyProperty.eventEnemyProperty[k];
                            break;
                        }
                    }
                    if (eventEnemy != null)
                    {
                        //----------获取空余位置队列
                        List<Vector3> freePos = new List<Vector3>();
                        GridArea area = 
                            GridManager.Get.GetArea(BattleDataHelper.Instance.zoneID);
                        // Asks for up to count free positions, and the first loop places one spawn
                        // on each position found.
                        freePos = PathFinder.FindFreeBlocks(transform.position, 3,
                            area.map, count);

                        for (int j = 0; j < freePos.Count; ++j)
                        {
                            var createCard = new Card2pb.EnemyProperty();
                            EnemyPropertyExtension.Copy(createCard, eventEnemy);
                            if (eventEnemy.rewards.Count > 0)
                            {
                                createCard.rewards.AddRange(eventEnemy.rewards);
                                eventEnemy.rewards.Clear();
                            }
                            createCard.name = story_event.name();
                            createCard.scene = zoneID;
                            createCard.point = story_event.spawn;
                            createCard.group = story_event.group;

                            BattleStatus.tocreateenemy++;

                            //生成怪物
                            float delay = createCard.delay + j * 0.1f;
                            string pos = freePos[j].ToString();
                            BattleManager.share.ICreateTmpEnemy(delay, createCard, j, pos);
                        }
                        //若队列数量不够，则选取队列第一个位置生成
                        for (int j = freePos.Count; j < count; j++)
                        {
                            // Spawns beyond the free positions found all share the first one, or
                            // get a null position when none was found. For example, count 4 with 2
                            // free blocks puts j = 2 and j = 3 on freePos[0].
                            var createCard = new Card2pb.EnemyProperty();
                            EnemyPropertyExtension.Copy(createCard, eventEnemy);
                            if (eventEnemy.rewards.Count > 0)
                            {
                                createCard.rewards.AddRange(eventEnemy.rewards);
                                eventEnemy.rewards.Clear();
                            }
                            createCard.name = story_event.name();
                            createCard.scene = zoneID;
                            createCard.point = story_event.spawn;
                            createCard.group = story_event.group;

                            BattleStatus.tocreateenemy++;
                            //生成怪物
                            float delay = createCard.delay + j * 0.1f;
                            string specialPos = freePos.Count > 0 ? freePos[0].ToString() : null;
                            BattleManager.share.ICreateTmpEnemy(delay, createCard, j, specialPos);
                        }
                    }
                    story_event.temp = 1;
                }
            } while (false);
        }
    }


    public void ToStateSkill(bool updatenetwork = true)
    {
        // The skill state is chosen from the current skill. If no behavior tree is registered
        // under SkillBTreePrefix plus the skill id, the rush, jump-rush or plain skill state is
        // used; otherwise the behavior-tree state is used. Nothing changes when there is no
        // current skill or the player is already in either skill state.
        if (currentSkill == null)
            return;

        // The safe timer is reset and movement stops before the state is chosen, even when no
        // state change follows.
        m_recoverHelper.ResetSafeTimer();
        StopMovement();

        string btName = BattleSkillManager.SkillBTreePrefix + currentSkill.id;
        BehaviorDesigner.Runtime.ExternalBehaviorTree tree;
        BattleSkillManager.share.SkillBTrees.TryGetValue(btName, out tree);
        if (null == tree)
        {
            if (mCurrent != mStateSkill && mCurrent != mStateSkill2)
            {
                // The network update is sent before the state change is requested.
                if (updatenetwork)
                    BattleNetView.UpdateSkill(this);

                //触发冲锋技能条件
                if (currentSkill.run > 0)
                {
                    if (currentSkill.condition == ConditionType.JumpRush)
                    {
                        if (null == mStateJumpRush)
                        {
                            Debug.Log("ToStateSkill mStateJumpRush is null, name is" + name);
                            return;
                        }
                        ChangePlayerState(mStateJumpRush);
                    }

                    else
                    {
                        if (null == mStateRush)
                        {
                            Debug.Log("ToStateSkill mStateRush is null, name is" + name);
                            return;
                        }
                        ChangePlayerState(mStateRush);
                    }

                }

                else
                {
                    if (null == mStateSkill)
                    {
                        Debug.Log("ToStateSkill mStateSkill is null, name is" + name);
                        return;
                    }
                    ChangePlayerState(mStateSkill);
                }
            }
        }
        else
        {
            if (mCurrent != mStateSkill2 && mCurrent != mStateSkill)
            {
                // UpdateNetWork is taken from the caller's flag. If the skill was already
                // released, it is reset and reported right here, and UpdateNetWork is then cleared
                // so the skill state is not asked to report it again.
                mStateSkill2.UpdateNetWork = updatenetwork;
                if (currentSkill.released)
                {
                    currentSkill.Reset();
                    if (updatenetwork)
                    {
                        BattleNetView.UpdateSkill(this);
                        mStateSkill2.UpdateNetWork = false;
                    }
                }
                if (null == mStateSkill2)
                {
                    Debug.Log("ToStateSkill mStateSkill2 is null, name is" + name);
                    return;
                }
                // IsNetUpdate false marks a locally started skill; NetToStateSkill sets it to
                // true.
                mStateSkill2.IsNetUpdate = false;
                ChangePlayerState(mStateSkill2);
            }
        }
    }

    public void NetToStateSkill()
    {
        // Entry point for skills started by the remote side. It needs mStateSkill2 and a behavior
        // tree for the skill, and it never reports back, because UpdateNetWork is false. It has no
        // rush or plain-skill fallback, and a missing tree is logged as an error.
        if (currentSkill == null)
            return;

        if (null == mStateSkill2)
        {
            Debug.Log("ToStateSkill mStateSkill2 is null, name is" + name);
            return;
        }

        m_recoverHelper.ResetSafeTimer();
        StopMovement();

        string btName = BattleSkillManager.SkillBTreePrefix + currentSkill.id;
        BehaviorDesigner.Runtime.ExternalBehaviorTree tree;
        BattleSkillManager.share.SkillBTrees.TryGetValue(btName, out tree);
        if (null != tree)
        {
            if (mCurrent != mStateSkill2 && mCurrent != mStateSkill)
            {
                mStateSkill2.IsNetUpdate = true;
                mStateSkill2.UpdateNetWork = false;
                if (currentSkill.released)
                {
                    currentSkill.Reset();
                }
                ChangePlayerState(mStateSkill2);
            }
        }
        else
        {
            Debug.LogError("Can not find behavior tree for skill " + btName);
        }
    }

    public void ToStateSkillRush()
    {
        if (null == mStateRush)
        {
            Debug.Log("ToStateSkillRush mStateRush is null, name is" + name);
            return;
        }
        if (mCurrent != mStateRush)
        {
            ChangePlayerState(mStateRush);
        }
    }

    public void ToStateVictory()
    {
        // Movement stops before the liveness check, so a dead player is still halted even though
        // it never enters victory.
        StopMovement();
        if (!IsLive())
            return;

        if (null == mStateVictory)
        {
            Debug.Log("ToStateVictory mStateVictory is null, name is" + name);
            return;
        }
        if (mCurrent != mStateVictory)
        {
            ChangePlayerState(mStateVictory);
        }
    }

    public void ToStateShowTime(bool bAutoFinish)
    {
        StopMovement();
        if (!IsLive())
            return;

        if (null == mStateShowtime)
        {
            Debug.Log("ToStateShowTime mStateShowtime is null, name is" + name);
            return;
        }
        if (mCurrent != mStateShowtime)
        {
            // Set only on entry. A call made while already in show time leaves AutoFinish
            // unchanged.
            mStateShowtime.AutoFinish = bAutoFinish;
            ChangePlayerState(mStateShowtime);
        }
    }

    /// <summary>
    /// 突进冲击
    /// </summary>
    /// <param name="targetPos">目标点</param>
    /// <param name="achieveTime">到达时间</param>
    /// <param name="bAlwaysMove">是否当目标点静止也需要移动过去</param>
    /// <param name="attacker">施放者</param>
    /// <param name="skill">技能信息</param>
    public void ToStateStrikeMove(Vector3 targetPos, float achieveTime = 0.2f, bool bAlwaysMove = false, BattlePlayer attacker = null, SkillData skill = null)
    {
        if (!IsLive())
            return;

        if (null == mStateStrikeMove)
        {
            Debug.Log("ToStateStrikeMove mStateStrikeMove is null, name is" + name);
            return;
        }

        // The target is pulled 0.5 units back toward the player: moving from (0,0,0) toward
        // (4,0,0), the state receives (3.5,0,0). If the target and the position coincide, the zero
        // direction normalizes to zero and the target is kept as given.
        mStateStrikeMove.mTargetPos = targetPos - (targetPos - get_transform.position).normalized * 0.5f;
        mStateStrikeMove.MoveTime = achieveTime;
        mStateStrikeMove.m_attacker = attacker;
        mStateStrikeMove.m_bAlwaysMove = bAlwaysMove;
        mStateStrikeMove.m_skill = skill;
        // There is no same-state guard, so a new strike move re-enters the state with the new
        // parameters.
        ChangePlayerState(mStateStrikeMove);
    }

    public void ToStateFreeze(FreezeType type, float fly_speed = 1.0f, float add_speed = 3.0f)
    {
        StopMovement();
        if (!IsLive())
            return;

        if (null == mStateFreeze)
        {
            Debug.Log("ToStateFreeze mStateFreeze is null, name is" + name);
            return;
        }
        // The parameters are written and the change is requested on every call, even while the
        // player is already frozen.
        mStateFreeze.m_freezeType = type;
        mStateFreeze.fly_speed = fly_speed;
        mStateFreeze.add_speed = add_speed;
        ChangePlayerState(mStateFreeze);
    }

    public void ToStateFear(float feartime)
    {
        StopMovement();
        if (!IsLive())
            return;

        if (null == mStateFear)
        {
            Debug.Log("ToStateFear mStateFear is null, name is" + name);
            return;
        }
        // fearTime is overwritten before the guard, so a call made during fear updates the value
        // without re-entering the state.
        mStateFear.fearTime = feartime;

        if (mCurrent != mStateFear)
        {
            ChangePlayerState(mStateFear);
        }
    }



    #endregion

    #region Movement
    public PlayerSelectTargetHelper selectTargetHelper
    {
        get { return m_selectTargetHelper; }
    }

    public PlayerNetworkInfo networkInfo
    {
        get { return m_networkInfo; }
    }

    public bool isRemotePlayer
    {
        get
        {
            // Offline battles have no remote players. In realtime, a player is remote when
            // BattleNetView does not find it valid, which is the inverse of isUpdateToRTS.
            if (!BattleStatus.isRealtime)
                return false;
            return !BattleNetView.CheckValid(this);
        }
    }
    public bool isUpdateToRTS
    {
        get
        {
            // Unlike isRemotePlayer, this is not gated on realtime.
            return BattleNetView.CheckValid(this);
        }
    }

    #endregion
  #region Get Body  tag position
    public Transform modelMain
    {
        get { return mModelMain; }
    }

    public Animation ani
    {
        get { return mAnimation; }
    }


    public Vector3 hitPos_
    {
        // The tag getters have no fallback, so the tag transforms must be assigned before these
        // are read; rootPos_ is the only exception.
        get { return modelTagHit.position; }
    }

    public Vector3 atkPos_
    {
        get { return modelTagAtk.position; }
    }

    public Vector3 stPos_
    {
        get { return modelTagST.position; }
    }

    public Vector3 wlPos_
    {
        get { return modelTagWL.position; }
    }

    public Vector3 wrPos_
    {
        get { return modelTagWR.position; }
    }

    public Vector3 rootPos_
    {
        get
        {
            // Falls back to the root transform when no main model is set.
            if (modelMain == null)
            {
                return get_transform.position;
            }
            return modelMain.position;
        }
    }

    public Transform hitTag
    {
        get { return modelTagHit; }
    }

    public Transform atkTag
    {
        get { return modelTagAtk; }
    }

    public Transform stTag
    {
        get { return modelTagST; }
    }

    public Transform wlTag
    {
        get { return modelTagWL; }
    }

    public Transform wrTag
    {
        get { return modelTagWR; }
    }

    public Transform rootTag
    {
        get { return modelMain; }
    }

    #region Exposed public properties
    public string currentAniName
    {
        get { return mCurrentAniName; }
    }
    public Texture Icon
    {
        get { return m_icon; }
    }

    public Dictionary<int, Texture> SkillIcons
    {
        get
        {
            // Returns the live dictionary, so any change a caller makes affects this player's
            // stored skill icons.
            return m_skillIcon;
        }
    }
    public Dictionary<int, string> SkillDesc
    {
        get
        {
            return m_skillDesc;
        }
    }
    #endregion
    #endregion
}
