using UnityEngine;
#if UNITY_5_3_5 || UNITY_5_3_4
using UnityEngine.SceneManagement;
#endif
using System.Collections;
using System.Collections.Generic;
using System.Text;
using Card2pb;

public class BattleManager : MonoBehaviour
{
	public GameObject get_gameobject;
	private Card2pb.StoryScene reserveOpenShowStoryscene;
	private GameObject reserveOpenShowPrefab;
	private BattlePlayer reserveOpenShowBoss;
	public UserLevelInfo userLevelInfo;
	private bool isTimeout;
	public bool allowAttackTreasure;
	protected BattlePlayer mControlledPlayer;
	public BattlePlayer ownTeamPlayer;
	public BattlePlayer enemyTeamPlayer;
	
    protected static BattleManager mShare = null;
	public static Dictionary<int, StoryScene> senesinfo = new Dictionary<int, StoryScene>();
    public static BattleManager share
    {
        get
        {
            if(mShare != null)
            {
                return mShare;
            }

            GameObject o = new GameObject();
            o.name = "BattleManager";
            mShare = o.AddComponent<BattleManager>();
			mShare.get_gameobject = mShare.gameObject;
            mShare.mWayIndicator = FXFactory.CreateSimpleFX(Vector3.zero, Vector3.zero, "select/fx_go").transform;
            mShare.mWayIndicator.gameObject.SetActive(false);
            mShare.mWayIndicator.parent = mShare.transform;

            return mShare;
        }
    }
	
	public static bool autoBattle = true;
	public static bool autoBattle2 = false;
	public static bool showcutin = true;
	public static int TimeScaleModeCount = 3;
	private static int timeScaleMode = 0;
	public static bool autoBattleHalf = false;


	public List<BattlePlayer> playerlist
    {
        get { return mPlayerlist; }
    }

    public List<BattlePlayer> enemylist
    {
        get { return mEnemylist; }
    }

    [SerializeField]
    protected List<BattlePlayer> mPlayerlist = new List<BattlePlayer>();
    [SerializeField]
    protected List<BattlePlayer> mEnemylist = new List<BattlePlayer>();

    public List<PlayerProperty> pvpList = new List<PlayerProperty>();

	public List<LawChaosPlayer> LawChaosPlayerList = new List<LawChaosPlayer>();
	public List<RelayPlayer> RelayPlayerList = new List<RelayPlayer>();
	public class LawChaosPlayer
	{
		public PlayerProperty Property;
		public BattlePlayer p;
		public UISlider hp;
		public GameObject dead;
	}

	public class RelayPlayer
	{
		public PlayerProperty Property;
		public BattlePlayer p;
		public RelayPlayerState state;
        public int position;
        public GameObject icon;
        public UISlider hpslider;
		public float RecoverTime;
		public GameObject fx;
		public GameObject fx_fight;
		public GameObject dead;
	}

	public enum RelayPlayerState
	{
		idel = 0,
		fight = 1,
		dead = 2,
	}
	
	public Dictionary<int, BattleCardData> myServant = new Dictionary<int, BattleCardData>();

	public Dictionary<int, BattleCardData> playerServant = new Dictionary<int, BattleCardData>();

	protected int m_nAutoBattleFlag = -1;

	public List<RandRewardDetail> getRewardDetails = new List<RandRewardDetail>();
	public RandReward getReward = new RandReward();
	public List<RandRewardDetail> normalreward = new List<RandRewardDetail>();
	public List<RandRewardDetail> bossReward = new List<RandRewardDetail>();
	public List<RandRewardDetail> chestReward = new List<RandRewardDetail>();
	public List<TreasureDelegate> treasureBox = new List<TreasureDelegate>();
	

    public List<BattleCardData> myPlayerData
    {
        get;
        set;
    }
	public Queue<BattleCardData> otherPlayerList
	{
		get;
		set;
	}

	public Queue<BattleCardData> backupPVPEnemies
	{
		get;
		set;
	}

    //--------------------------------
    public BattlePlayer controllerPlayer
    {
        get { return mControlledPlayer; }
    }
	
	

    public BattlePlayer GetPlayer(int position)
    {
        BattlePlayer ret = playerlist.Find(delegate(BattlePlayer x)
        {
            return x.runtimeData.position==position && !x.runtimeData.isTotem && x.runtimeData.owner == null
				&& x.runtimeData.user_id == GameRuntimeData.userinfo.id;
        });
        return ret;
    }

	public BattlePlayer GetReplayPlayer(int position)
	{
		RelayPlayer ret = RelayPlayerList.Find(delegate (RelayPlayer x) {
			return x.position==position && !x.p.runtimeData.isTotem && x.p.runtimeData.owner==null;
		});
		return ret != null ? ret.p : null;
	}
	
	public BattlePlayer GetPlayerX(int position)
	{
		BattlePlayer ret = playerlist.Find(delegate (BattlePlayer x)
		                                   {
			return x.CARD_NOT_MODIFIED.position==position && !x.runtimeData.isTotem && x.runtimeData.owner==null
				&& x.runtimeData.user_id == GameRuntimeData.userinfo.id;
		});
		return ret;
	}

    private readonly int[] sorted_site = new int[]{2,3,1,5,6,4,8,9,7};
    StringBuilder sb = new StringBuilder();
    public BattlePlayer GetPlayer2(int position)
    {
        int curpos = 0;
        for (int i = 0; i < sorted_site.Length; ++i)
        {
            int site = sorted_site[i];
            BattlePlayer p = share.playerlist.Find(x => x.runtimeData.site == site && !x.runtimeData.isTotem && x.runtimeData.owner == null);
            if (p != null)
            {
                curpos++;
                if (curpos == position)
                    return p;
            }
        }
        return null;
    }

	public BattleCardData GetPlayerInfo(int position)
	{
		BattleCardData ret = myPlayerData.Find(delegate (BattleCardData x)
		                                       {
			return x.position==position && !x.isTotem && x.owner==null;
		});
		return ret;
	}

	public BattleCardData GetPlayerInfo(BattlePlayer p)
	{
		BattleCardData ret = myPlayerData.Find(delegate (BattleCardData x) {
			return x.position==p.runtimeData.position && !x.isTotem && x.owner==null;
		});
		return ret;
	}

	public BattleCardData GetPlayerInfoX(BattlePlayer p)
	{
		BattleCardData ret = myPlayerData.Find(delegate (BattleCardData x) {
			return x.position==p.CARD_NOT_MODIFIED.position && !x.isTotem && x.owner==null
				&& x.user_id == GameRuntimeData.userinfo.id;
		});
		return ret;
	}

	public bool pauseGame
	{
		get { return m_pasueGame; }
		set { m_pasueGame = value;}
	}
	protected bool m_pasueGame = false;

	public BattlePlayer enemyBoss = null;
	protected bool _showBoss = false;
	
	public bool showBoss { get {
		return _showBoss;
	}}
	public void ShowBoss() {
		_showBoss = true;
	}
	
	public GameObject ShowBossGo = null;
	private Animation mShowBoassAnimation = null;
	private GameObject skipopenshowroot;
	private GameObject smoke = null;

	public int get_liveEnemies
    {
        get
        {
            int count = backupPVPEnemies.Count;
            foreach (BattlePlayer p in mEnemylist)
            {
                if (p == null)
                {
                    continue;
                }
                if (!p.IsLive())
                {
                    continue;
                }
                if(p is Trap)
                {
                    continue;
                }
                else if (p is MeteorShower)
                {
                    continue;  // 天降神兵不是关卡终止条件
                }

                if(p.isPlayer || p.runtimeData.get_ai_type() == EnemyAIType.Default || p.runtimeData.isTreasure)
                {
                    count++;
                }
                else if(p.runtimeData.get_ai_type() == EnemyAIType.ConsumerCoin
                    && BattleStatus.battleType != BattleType.RealTime1v1
                    && BattleStatus.battleType != BattleType.RealTime3v3
                    && BattleStatus.battleType != BattleType.RealTime3v3_Strength
                    && BattleStatus.battleType != BattleType.ScoreRing)
                {
                    count++;
                }
            }
            return count;
        }
    }

    public int get_liveEnemiesWithoutTreasure
    {
        get
        {
            int count = backupPVPEnemies.Count;
            foreach (BattlePlayer p in mEnemylist)
            {
                if (p == null)
                {
                    continue;
                }
                if (!p.IsLive())
                {
                    continue;
                }
                if (p is Trap)
                {
                    continue;
                }
                else if (p is MeteorShower)
                {
                    continue;  // 天降神兵不是关卡终止条件
                }
                if (p.runtimeData.isTreasure)
                {
                    continue;
                }

                if (p.isPlayer || p.runtimeData.get_ai_type() == EnemyAIType.Default)
                {
                    count++;
                }
                else if(p.runtimeData.get_ai_type() == EnemyAIType.ConsumerCoin
                    && BattleStatus.battleType != BattleType.RealTime1v1
                    && BattleStatus.battleType != BattleType.RealTime3v3
                    && BattleStatus.battleType != BattleType.RealTime3v3_Strength
                    && BattleStatus.battleType != BattleType.ScoreRing)
                {
                    count++;
                }
            }
            return count;
        }
    }

	public int get_TreasureHoleliveEnemies
	{
        get
        {
            int count = backupPVPEnemies.Count;
            foreach (BattlePlayer p in mEnemylist)
            {
                if (p == null)
                {
                    continue;
                }
                if (!p.IsLive())
                {
                    continue;
                }
                count++;
            }
            return count;
        }
	}

    public bool IsClearAllEnemies
    {
        get
        {
            if (backupPVPEnemies.Count > 0)
            {
                return false;
            }
            foreach (BattlePlayer p in mEnemylist)
            {
                if (p == null)
                {
                    continue;
                }
                if (p.isPlayer || p.runtimeData.get_ai_type() == EnemyAIType.Default)
                {
                    return false;
                }
            }
            return true;
        }
    }
	public int get_livePlayers
	{
		get
		{
			int count = otherPlayerList.Count;
			foreach(BattlePlayer p in mPlayerlist)
			{
				if(p is Tower)
				{
					continue;
				}
				if(p != null && p.IsLive() && !p.isFriend && p.runtimeData.owner == null)
				{
					count ++;
				}
			}

			if(BattleStatus.battleType == BattleType.Relay)
			{
				foreach(RelayPlayer pl in RelayPlayerList)
				{
					if(pl.state == RelayPlayerState.idel)
						count ++;
				}
			}

            return count;
		}
	}

    public void CreateIndicator(Vector3 pos)
    {
    }

    public void DestroyIndicator()
    {
    }

    // 用于指示智能施法英雄跟随移动时的方向
    public void ShowWayHint(Vector3 playerpos,Vector3 targetpos)
    {
        if(controllerPlayer == null)
        {
            return;
        }
        if(mWayHint == null)
        {
            GameObject prefab = ResManager.LoadFXRes("box01/zhixiang_prefab", true);
            GameObject o = GameObject.Instantiate(prefab, playerpos, Quaternion.identity);
            mWayHint = o.transform;
        }

        playerpos.y = playerpos.y + 0.7f;
        mWayHint.position = playerpos;
        mWayHint.localScale = new Vector3(2.0f,2.0f,2.0f);
        mWayHint.LookAt(targetpos);
        Vector3 ea = mWayHint.transform.eulerAngles;
        ea.x = 0;
        ea.z = 0;
        mWayHint.transform.eulerAngles = ea;
        mWayHint.Translate(0, 0, 3.5f);
        mWayHint.gameObject.SetActive(true);
    }

    public void HideWayHint()
    {
        if(mWayHint != null)
        {
            mWayHint.gameObject.SetActive(false);
        }
    }

	private Card2pb.BattleCardsPropertyResponse mBattleConfig;
    public BattleSkillManager BattleSkillMgr
    {
        get
        {
            return battleSkillMgr;
        }
    }
    protected BattleSkillManager battleSkillMgr;
    public Card2pb.BattleCardsPropertyResponse battleConfig
    {
		get { return mBattleConfig; }
	}

	protected float mSpawnEnemyTimer = 0;
	protected int mSpawnEnemies;
	
	public float changePlayerTimer = 0.0f;

	public bool battleStart = false;

	public enum NPC_AI
	{
		Follow = 0,
		Fight = 1,
	}
	
	public NPC_AI npc_ai;

	public enum Winner
	{
		Self = 1,
		Enemy = -1,
		Peace = 2,
		NoResult = 0,
	}

	protected Winner m_winner = Winner.NoResult;
    public Winner winner
    {
        get { return m_winner; }
    }

    protected int mWinCondition = 0;

	protected Transform mWayIndicator = null;		// 目标箭头
	protected Transform mWayHint = null;			// 智能模式底下的小圆箭头
	GameObject _changePlayerIndicator;

	public float waveTimer = 0f;
	public int totalEnemyInWave;

	private bool _clickUI;
	private bool _isControlPlayer;
	private BattlePlayer m_curSkillSelectTargetPlayer;
	private System.DateTime recordTime;
	private System.TimeSpan spanTime;
	private int recordFramecount;
	private int frameCount;
	private int fpsCounter;
	private System.DateTime fpsTime;
	private bool isHacked;
	public int rewardCount;
	public int moneyCount;
	public GameObject uiLifeBarPanel;
	private bool debugMode;
	private int goldRushAdjustLevel;
	private int goldRushAdjustWave;
	public StarConditionHelper starConditionHelper;
	private bool nopairdelayflag;
	private float nopairdelay;
	private int nopairtocreatenum;
	private int nopairtocreateid;
	private float nopairtocreatestrength;
	public int firstblood;
	private GameObject mpSkill1but;
	public Tower OurTower;

	public static void SetAutoType2UserSetting(int nType)
	{
		UserSetting kUserSetting = UserSetting.getCurUserSetting();
		if(kUserSetting == null) return;
		string strAreainfoid = "AutoType_" + GameRuntimeData.AreaInfoId.ToString();
		kUserSetting.SetInt(strAreainfoid, nType);
	}

	public static void ReadUserSettingAutoType()
	{
		autoBattle = true;
		autoBattle2 = false;
		UserSetting kUserSetting = UserSetting.getCurUserSetting();
		if(kUserSetting == null) return;
		string strAreainfoid = "AutoType_" + GameRuntimeData.AreaInfoId.ToString();
		var nType = kUserSetting.GetInt(strAreainfoid, 0);
		if(nType == 2)
		{
			autoBattle = true;		
			autoBattle2 = true;
		}
		else if(nType == 1)
		{
			autoBattle = true;	
			autoBattle2 = false;
		}
	}	
	
	public static void SetShowcutin2UserSetting(int status)
	{
		UserSetting kUserSetting = UserSetting.getCurUserSetting();
		if(kUserSetting == null) return;
		string strAreainfoid = "Showcutin_" + GameRuntimeData.AreaInfoId.ToString();
		kUserSetting.SetInt(strAreainfoid, status);
	}

	public static void ReadUserSettingShowcutin()
	{
		showcutin = true;
		UserSetting kUserSetting = UserSetting.getCurUserSetting();
		if(kUserSetting == null) return;
		string strAreainfoid = "Showcutin_" + GameRuntimeData.AreaInfoId.ToString();
		var status = kUserSetting.GetInt(strAreainfoid, 0);
		if(status == 1)
		{
			showcutin = true;
		}
		else if(status == 2)
		{
			showcutin = false;
		}
	}	
	
	public static void SetTimeScaleMode2UserSetting(int nType)
	{
		UserSetting kUserSetting = UserSetting.getCurUserSetting();
		if(kUserSetting == null) return;
		string strAreainfoid = "TimeScaleMode_" + GameRuntimeData.AreaInfoId.ToString();
		kUserSetting.SetInt(strAreainfoid, nType);
	}
	
	public static void UpdateTimeScaleMode2UserSetting(int offset_)
	{
		TimeScaleMode += offset_;
		if (GameRuntimeData.userinfo.level >= 25 ||
		    GameRuntimeData.userinfo.month_ticket > 0 ||
		    GameRuntimeData.userinfo.lifelong_ticket > 0 ||
		    GameRuntimeData.userinfo.question_id > 0)
        {
            TimeScaleModeCount = 3;
        }
        else
        {
            TimeScaleModeCount = 2;
        }
        while (TimeScaleMode < 0)
		{
			TimeScaleMode += TimeScaleModeCount;
		}
        while (TimeScaleMode >= TimeScaleModeCount)
        {
            TimeScaleMode -= TimeScaleModeCount;
            if (TimeScaleModeCount == 2)
            {
                FloatTextBox.Create(StateManager.share.ngui_2d_root, MLString.Speed3Need1);
            }
        }
		SetTimeScaleMode2UserSetting(TimeScaleMode);
	}
	
	public static int TimeScaleMode
	{
		get
		{
			return timeScaleMode;
		}
		private set
		{
			timeScaleMode = value;
		}
	}

	public static void ReadUserSettingTimeScaleMode()
	{
		UserSetting kUserSetting = UserSetting.getCurUserSetting();
		if(kUserSetting == null) return;
		string strAreainfoid = "TimeScaleMode_" + GameRuntimeData.AreaInfoId.ToString();
		var nType = kUserSetting.GetInt(strAreainfoid, 0);
		TimeScaleMode = nType;
	}

	public bool clickUI
	{
		get { return _clickUI; }
	}

	public bool isControlling
	{
		get { return _isControlPlayer; }
	}

	public BattlePlayer CurSkillSelectTargetPlayer
	{
		get { return m_curSkillSelectTargetPlayer; }
		set { m_curSkillSelectTargetPlayer = value; }
	}

	public System.TimeSpan getPlayTime
	{
		get { return spanTime; }
	}

	public void StartRecordTime()
	{
		recordTime = System.DateTime.Now;
		fpsTime = System.DateTime.Now;
		recordFramecount = Time.frameCount;
	}

	public void EndRecordPlayTime()
	{
		System.DateTime now = System.DateTime.Now;
		spanTime = now.Subtract(recordTime);
		frameCount = Time.frameCount - recordFramecount;
	}

	public void FPSUpdate()
	{
		fpsCounter++;
		System.TimeSpan span = System.DateTime.Now.Subtract(fpsTime);
		if (span.TotalMilliseconds >= 1000d)
		{
			if (fpsCounter > 90)
			{
				isHacked = true;
			}
			fpsCounter = 0;
			fpsTime = System.DateTime.Now;
		}
	}

	private void InitializeBasicData()
	{
		battleStart = false;
		if(autoBattleHalf)
		{
			autoBattle = true;
			autoBattleHalf = false;
		}
        if (BattleStatus.battleType == BattleType.Arena)
        {
            m_nAutoBattleFlag = 0;
            m_nAutoBattleFlag |= autoBattle ? 1 << 1 : 0;
            m_nAutoBattleFlag |= autoBattle2 ? 1 << 2 : 0;
            autoBattle = true;// 设置默认为AI控制
            autoBattle2 = true;// 设置默认为AI控制
        }
		BattleStatus.InitDataForBattle();
		otherPlayerList = new Queue<BattleCardData>();
		backupPVPEnemies = new Queue<BattleCardData>();
		battleSkillMgr = new BattleSkillManager(this);
	}

	public List<int> KilledNeutralEnemies = new List<int>();

	public void Init(GameObject lifebarPanel)
    {
        uiLifeBarPanel = lifebarPanel;
        uiLifeBarPanel.layer = LayerMask.NameToLayer("fx_first");
			
		LevelTransporterImpl.current = null;

        NumberManager.Attach(uiLifeBarPanel);
        isTimeout = false;

        goldRushAdjustLevel = 0;
        goldRushAdjustWave = 0;
        if (BattleStatus.battleType == BattleType.Relay)
        {
            var origin = GameInfoDatabase.gameinfoConfig.baseConfig.gold_rush_enemy_original_level;
            var next = GameInfoDatabase.gameinfoConfig.baseConfig.gold_rush_next_wave_level_add;
            var adjust = origin + BattleStatus.goldrushwave + next;

            foreach (var kvp in GameInfoDatabase.gameinfoConfig.baseConfig.gold_rush)
            {
                if (adjust <= kvp.max_level && adjust >= kvp.min_level)
                {
                    goldRushAdjustLevel = kvp.virtue_level;
                    goldRushAdjustWave = kvp.batch;
                    break;
                }
            }
        }
    }

    public int SiteIndex(int site)// from middle right to middle left
    {
        for (int i = 0; i < sorted_site.Length; ++i)
        {
            if (site == sorted_site[i])
                return i;
        }
        return 0;
    }

    public int GetPositionFromSiteIndex()
    {
        int find_site = 0;
        int find_pos = 0;
        for (int i = 0; i < share.playerlist.Count; ++i)
        {
            BattlePlayer p = share.playerlist[i];
            if (p != null && p.IsLive() && !p.isFriend && !p.isControl && p.isPlayer)
            {
                if (GameRuntimeData.IsServant(p.runtimeData.position))
                    continue;
                int site_index = share.SiteIndex(share.playerlist[i].runtimeData.site);
                if (find_site == 0 || site_index < find_site)
                {
                    find_site = site_index;
                    find_pos = share.playerlist[i].runtimeData.position;
                    if (find_pos != 0)
                        find_site = site_index;// 非伙伴优先
                }
            }
        }
        return find_pos;
    }

	public IEnumerator InitBattleData(BattleCardsPropertyResponse response)
	{
		mBattleConfig = response;

		BattleCheck2.Instance.HashBattleInfo(response);

		if (debugMode) Logger.Out("InitBattleData Step 1");
		if(BattleStatus.battleType == BattleType.RealTime3v3 || BattleStatus.battleType == BattleType.ScoreRing)
		{
			BattleStatus.PvPUserCardDataList = new List<UserCardData>();

			foreach(Card2pb.UserCard card in GameRuntimeData.userinfo.pvp_user_card)
			{
				UserCardData ucd = new UserCardData();
				ucd.CopyFrom(card);
				BattleStatus.PvPUserCardDataList.Add(ucd);
			}
		}
		
		if (debugMode) Logger.Out("InitBattleData Step 2");
		InitializeBasicData();

        userLevelInfo = new UserLevelInfo();
        userLevelInfo.oldLevel = GameRuntimeData.userinfo.level;
        userLevelInfo.oldExp = GameRuntimeData.userinfo.exp;
        userLevelInfo.oldActionPoint = GameRuntimeData.userinfo.action_point;

        BattleStatus.IsFighting = false;
        BattleStatus.mPullCamera = 1.0f;
        BattleStatus.ToShowBoss = null;
        BattleStatus.mRoteCamera = 0;
        BattleStatus.mRoteCamera1 = 0;
        BattleStatus.mRoteCamera2 = 0;
		StartRecordTime();
        BattleCheck.Share().NeedCheck = response.need_battle_check;

		if (debugMode) Logger.Out("InitBattleData Step 3");
		BattleDataHelper.Instance.ParseScene(response);
		switch(BattleStatus.battleType)
		{
		case BattleType.Crusade:
			if (debugMode) Logger.Out("InitBattleData Step 4");
			CrusadeDataHelper.InitBattle(response.myProperty == null ? null : response.myProperty,
                response.playerProperty == null ? null : response.playerProperty);
			break;

		case BattleType.Relay:
			if (debugMode) Logger.Out("InitBattleData Step 5");
			RelayPlayerList.Clear();
			foreach (var player in response.myProperty)
			{
				if (player.position<=5)
				{
					RelayPlayer relayPlayer = new RelayPlayer();
					relayPlayer.Property = player;
					relayPlayer.p = null;
					relayPlayer.state = RelayPlayerState.idel;
					relayPlayer.position = player.position;
					relayPlayer.icon = null;
					relayPlayer.hpslider = null;
					RelayPlayerList.Add(relayPlayer);
				}
			}
			break;
			
		case BattleType.LawChaosBattle:
			LawChaosPlayerList.Clear();
			foreach (var player in response.playerProperty)
			{
				if (!GameRuntimeData.IsServant(player.position))
				{
					LawChaosPlayer lawChaosPlayer = new LawChaosPlayer();
					lawChaosPlayer.Property = player;
					lawChaosPlayer.p = null;
					lawChaosPlayer.hp = null;
					LawChaosPlayerList.Add(lawChaosPlayer);
				}
			}
			break;

        case BattleType.NewUnionWar:
            NewUnionWarBattleDataHelper.InitBattle(response.myProperty);
		    break;
		case BattleType.Tower:
	        break;
		default: break;
		}

		if (debugMode) Logger.Out("InitBattleData Step 6");
		StopWatch.ResetAll();
		myServant.Clear();
		foreach (var player in response.myProperty)
		{
			if (GameRuntimeData.IsServant(player.position))
			{
			    if (!myServant.ContainsKey(player.position))
			    {
				    var data = new BattleCardData();
				    data.CopyFrom(player);
				    myServant[player.position] = data;
			    }
			    else
			    {
			        UnityEngine.Debug.LogError("myProperty has same position servant, position is " + player.position);
			    }
			}
            else
            {
                BattleStatistic.Get.SetPlayerProperty(GameRuntimeData.userinfo.id, GameRuntimeData.userinfo.nickname,
                    player);
            }
		}

		if (debugMode) Logger.Out(StopWatch.PrintAll());
		if (debugMode) Logger.Out("InitBattleData Step 7");
		StopWatch.ResetAll();

		playerServant.Clear();
		foreach (var player in response.playerProperty)
		{
			pvpList.Add(player);
			if (GameRuntimeData.IsServant(player.position))
			{
			    if (!playerServant.ContainsKey(player.position))
			    {
				    var data = new BattleCardData();
				    data.CopyFrom(player);
				    playerServant[player.position] = data;
			    }
			    else
			    {
			        UnityEngine.Debug.LogError("playerProperty has same position servant, position is " + player.position);
			    }
			}
            else
            {
                BattleStatistic.Get.SetEnemyPlayerProperty(response.enemy_id, response.enemy_name, player);
            }
		}

		if (debugMode) Logger.Out(StopWatch.PrintAll());
		
		if (debugMode) Logger.Out("InitBattleData Step 8");
		LoadAssetBundle(response);
		
		while(!AssetBundleManager.Get().IsAllLoad())
		{
			yield return new WaitForEndOfFrame();
		}

		if (debugMode) Logger.Out("InitBattleData Step 9");
		PlayerProperty property = null;
		int leaderPos = 1;
		if(BattleStatus.battleType == BattleType.RealTime3v3 || BattleStatus.battleType == BattleType.RealTime3v3_Strength)
		{
			leaderPos = TeamSyncDataHandler.GetTeamPos(GameRuntimeData.userinfo.id);
			property = response.myProperty.Find((Card2pb.PlayerProperty x)=> { return x.position == leaderPos;});
		}
		else
		{
			int frontSite = 0;
			for(int i = 0; i < response.myProperty.Count; i++)
			{
				if(GameRuntimeData.IsServant(response.myProperty[i].position))
					continue;

				int siteIndex = SiteIndex(response.myProperty[i].site);
				if (property == null || siteIndex < frontSite)
				{
					property = response.myProperty[i];
					frontSite = siteIndex;
				}
			}
		}
		
		myPlayerData = new List<BattleCardData>();
		if (debugMode) Logger.Out("InitBattleData Step 10");
		BattleCardData mycard = new BattleCardData();
		if (property == null)
		{
			Debug.LogError("server sent empty player property");
			yield break;
		}
		mycard.CopyFrom(property);
		myPlayerData.Add(mycard);
		BattlePlayer p = null;
		p = BattlePlayer.Create<BattleNPC>(mycard);
		// 注册玩家死亡消息
		p.callWhenDeath += OnPlayerDeath;
		p.callWhenDamage += OnPlayerDamage;

        mControlledPlayer = p;
		p.CacheIconRes();
        mPlayerlist.Add(p);
        BattleCheck.Share().AddPlayer(p);

		if(BattleStatus.battleType == BattleType.Relay)
		{
			if (debugMode) Logger.Out("InitBattleData Step 11a");
			foreach(RelayPlayer rp in RelayPlayerList)
			{
			    if (rp.Property == property)
			    {
				    rp.state = RelayPlayerState.fight;
				    rp.p = p;
			    }
			    else
			    {
				    BattleCardData relayData = new BattleCardData();
				    relayData.CopyFrom(rp.Property);
				    myPlayerData.Add(relayData);
				    BattlePlayer relayNpc = null;
				    relayNpc = BattlePlayer.Create<BattleNPC>(relayData);
				    relayNpc.callWhenDeath += OnPlayerDeath;
				    relayNpc.callWhenDamage += OnPlayerDamage;
				    relayNpc.CacheIconRes();
				    rp.p = relayNpc;
			    }
			}
		}
		else 
		{
			if (debugMode) Logger.Out("InitBattleData Step 11b");
			StopWatch.ResetAll();
			CreateAllPlayers();
			CreateTeamPlayer();
			if (debugMode) Logger.Out(StopWatch.PrintAll());
			if (debugMode) Logger.Out("InitBattleData Step 11c");
			DeliverRewards(response);
		}
		
		
		if (debugMode) Logger.Out("InitBattleData Step 12");
		StopWatch.ResetAll();
		CreateAllEnemies();
		if (debugMode) Logger.Out(StopWatch.PrintAll());
		
		if (BattleStatus.battleType == BattleType.UnionBoss)
		{
			if (debugMode) Logger.Out("InitBattleData Step 13");
			var sa_boss = GameRuntimeData.GameUserInfo.userSociatyBoss.boss;
			for (int j = sa_boss.super_card.Count, i = 0; i < j; ++i)
			{
				foreach (var p_ in mPlayerlist)
				{
					if (p_.runtimeData.card_id == sa_boss.super_card[i] && sa_boss.super_card_plus[i] > 0)
					{
						p_.runtimeData.RealDamageRate = sa_boss.super_card_plus[i];
						break;
					}
				}
			}
			
			if (StateUnionBoss.InspireRate > 0)
			{
				foreach (var p_ in mPlayerlist)
				{
					p_.runtimeData.RealDamageRate *= StateUnionBoss.InspireRate + 1;
				}
			}
			
			StateUnionBoss.BossLevel = 0; // 公会boss等级计算方法变更, 放在这里初始化
			if (mEnemylist.Count == 1)
				StateUnionBoss.BossLevel = mEnemylist[0].runtimeData.level;
		}
		
		if (BattleStatus.battleType == BattleType.WorldBoss)
		{
			var globallst = GameInfoDatabase.FindListRewardPvpScoresByType(6);
			for (int j = globallst.Count, i = 0; i < j; ++i)
			{
				foreach (var p_ in mPlayerlist)
				{
					if (p_.runtimeData.card_id == globallst[i].reward_id)
					{
						p_.runtimeData.RealDamageRate = globallst[i].dan;
						break;
					}
				}
			}
		}
		
		if (debugMode) Logger.Out("InitBattleData Step 14");
		
		if (debugMode) Logger.Out("InitBattleData Step 15");
		// create preloadfx
		ResManager.CreateCachedFXObjects(BattleStatus.battleInfo);
        _CacheSkillExFx();
		
		if (debugMode) Logger.Out("InitBattleData Step 16");
		starConditionHelper = new StarConditionHelper();
	    var curStage = GameRuntimeData.currentStage;
		var stage = GameInfoDatabase.FindStage(curStage);
		
		if (stage != null)
			starConditionHelper.Set(stage.diff_grow_star_1, stage.diff_grow_star_2, stage.diff_grow_star_3);
		starConditionHelper.Check(response);
		BattleCheck.Share().BattleBegin();
		
		if (debugMode) Logger.Out("InitBattleData Step 17");
		LevelTransporter spawn = LevelManager.share.FindTransporter(BattleDataHelper.Instance.zoneID, BattleDataHelper.Instance.playerSpawnID);
		LevelTransporterImpl transporter = null;
		List<LevelTransporterImpl> porters = LevelManager.share.FindTransporters(BattleDataHelper.Instance.zoneID);
		foreach (var porter in porters)
		{
			if (porter != null && porter.next_zone_id > 0)
			{
				transporter = porter;
				break;
			}
		}
		Vector3 bosspos = Vector3.zero;
		BattlePlayer boss = BattleManager.share.enemylist.Find(delegate(BattlePlayer x) {
			return x.runtimeData.isBoss;
		});
		if(boss)
		{
            bosspos = boss.get_transform.position;
		}
		Vector3 spawnpos = spawn.getTransform.position;
		Vector3 transportpos = Vector3.zero;
		if (transporter != null)
		{
            transportpos = transporter.getTransform.position;
		}
		else if (boss != null)
		{
			transportpos = bosspos;
		}
        else
		{
            transportpos = spawnpos;
		}
		
		BattleStatus.scenecenter = (spawnpos + transportpos) / 2;

        ClearReservedOpenShow();

		if (debugMode) Logger.Out("InitBattleData finish");
	}

    private void _CacheSkillExFx()
    {
        ResManager.LoadFXRes(PlayerStateSkill2.SkillFlash, true);
        ResManager.LoadFXRes(PlayerStateSkill2.OutsideRound, true);
        ResManager.LoadFXRes(PlayerStateSkill2.InsideTarget, true);
        ResManager.LoadFXRes(PlayerStateSkill2.InsideLine, true);
        ResManager.LoadFXRes(PlayerStateSkill2.InsideRound, true);
        ResManager.LoadFXRes(PlayerStateSkill2.InsideSector, true);
        ResManager.LoadFXRes(PlayerStateSkill2.InsideRect, true);
    }

	public void UpdateLawchaos()
	{
		foreach(LawChaosPlayer p in LawChaosPlayerList)
		{
			if(!p.p.IsLive())
			{
				p.p.runtimeData.SetLife(0);
				p.dead.SetActive(true);
			}
		}
	}

	public bool ChangeRelayPlayer(long cardid)
	{
		foreach(RelayPlayer p in RelayPlayerList)
		{
			if(p.p.IsLive())
			{
				p.state = RelayPlayerState.idel;
				p.RecoverTime = 1;				
				if(p.p.runtimeData.LIFE < p.p.runtimeData.get_life_max())
				{
					p.fx.SetActive(false);
					p.fx.SetActive(true);
				}
			}
			else
			{
				p.state = RelayPlayerState.dead;
				p.p.runtimeData.SetLife(0);
				p.fx.SetActive(false);
				p.dead.SetActive(true);
			}
		}
		RelayPlayer tochangerp = null;
		if(cardid > 0)//server
		{	//manual
            if (mControlledPlayer.card.card_id == cardid)
            {
                return true;
            }
			foreach(RelayPlayer r in RelayPlayerList)
			{
				if(r.state == RelayPlayerState.dead)
					continue;
				if(r.p.card.card_id == cardid)
				{
					tochangerp = r;
					break;
				}
			}
		}
	    else//Auto
		{
			float minhp = 0f;
			foreach(RelayPlayer r in RelayPlayerList)
			{
				if(r.state == RelayPlayerState.dead)
					continue;
				if (r.p != mControlledPlayer)
				{
					if(tochangerp == null || r.p.runtimeData.LIFE > tochangerp.p.runtimeData.LIFE)
					{
						tochangerp = r;
					}
				}
			}
			
			if(tochangerp != null && mControlledPlayer.IsLive() && mControlledPlayer.runtimeData.LIFE > tochangerp.p.runtimeData.LIFE)
			{
				return false;
			}
		}

		if(tochangerp == null)
			return false;
		
		BattlePlayer tochange = tochangerp.p;

		tochangerp.state = RelayPlayerState.fight;
		tochangerp.fx.SetActive(false);
		tochangerp.fx_fight.SetActive(false);
		tochangerp.fx_fight.SetActive(true);

		foreach(RelayPlayer pl in RelayPlayerList)
		{
			if (pl.p == mControlledPlayer)
			{
				pl.fx_fight.SetActive(false);
				break;
			}
		}

		if (mControlledPlayer.IsLive())
		{
			mPlayerlist.Remove(mControlledPlayer);
            BattleCheck.Share().DelPlayer(mControlledPlayer);
		}
		mPlayerlist.Add(tochange);
        BattleCheck.Share().AddPlayer(tochange);

        ManaulSkillIndicator.share.Reset();//切换主控玩家时因为清除了unity gameobject上面的协程监听委托, 因此技能动画失效要先数字位置处理
		//下面两句换位置不影响结果
		int tmppos = mControlledPlayer.runtimeData.position;
		mControlledPlayer.runtimeData.position = tochange.runtimeData.position;
		tochange.runtimeData.position = tmppos;
		
		var p_ = tochange.get_transform.position;
		p_.x -= 10000;
		var controlledTransform = mControlledPlayer.get_transform;
		if (controlledTransform != null)
			p_ = mControlledPlayer.get_transform.position;
		
		var tmp = mControlledPlayer;
		mControlledPlayer = tochange;
		mControlledPlayer.get_transform.position = new Vector3(p_.x, p_.y, p_.z);
		if (tmp.IsLive())
			tmp.get_transform.position = new Vector3(p_.x + 10000, p_.y, p_.z);//玩家死亡的话, 只创建对象不放到玩家位置, 防止出现异常
		
		mControlledPlayer.ToStateIdle();
		foreach (var p in enemylist)
		{
			if (mControlledPlayer.selectTargetHelper.IsValidTarget(p))
				p.SetLockTarget(mControlledPlayer, false);
		}
		
		BattleCamera.share.LOCK = false;
		
		SkillPanel.share.UpdateUI();
		
		tochange.ShowUP(true);
		return true;
	}

	void OnDisable()
	{
        if (BattleStatus.battleType == BattleType.Arena && m_nAutoBattleFlag >= 0)
        {
            autoBattle = (m_nAutoBattleFlag >> 1 & 0x01) == 1;
            autoBattle2 = (m_nAutoBattleFlag >> 2 & 0x01) == 1;
            m_nAutoBattleFlag = -1;
        }
	}
	
	
	private bool debugDeliver;

    private void DeliverRewards(BattleCardsPropertyResponse response)
    {
		if (response.storyProperty == null) return;
		debugDeliver = Config.Get().DebugDeliver;
        sb.Length = 0;
        normalreward = RewardUtils.Convert(response.storyProperty.normalReward);
        bossReward = RewardUtils.Convert(response.storyProperty.bossReward);
        chestReward = RewardUtils.Convert(response.storyProperty.chestReward);
        getRewardDetails = RewardUtils.Convert(response.storyProperty.reward);
        if (debugDeliver)
        {
            if(response.storyProperty.normalReward != null)
                sb.AppendLine("normal reward: " + LitJson.JsonMapper.ToJson(response.storyProperty.normalReward));
            if (response.storyProperty.bossReward != null)
                sb.AppendLine("boss reward: " + LitJson.JsonMapper.ToJson(response.storyProperty.bossReward));
            if (response.storyProperty.chestReward != null)
                sb.AppendLine("chest reward: " + LitJson.JsonMapper.ToJson(response.storyProperty.chestReward));
            if (response.storyProperty.reward != null)
                sb.AppendLine("story reward: " + LitJson.JsonMapper.ToJson(response.storyProperty.reward));
        }

        var enemyList = BattleDataHelper.Instance.enemyPropertyList;
        foreach (var enemy in enemyList)
        {
            if (enemy.rewards == null)
                enemy.rewards = new List<RandRewardDetail>();
        }
        var treasureBoxList = enemyList.FindAll(x => IsTreasure((EnemyAIType)x.ai_type) && x.ai_type != (int)EnemyAIType.Tub);
        var hiddenPointList = enemyList.FindAll(x => x.ai_type == (int)EnemyAIType.ConsumerCoin);
        var tubList = enemyList.FindAll(x => x.ai_type == (int)EnemyAIType.Tub);
        var eliteList = enemyList.FindAll(x => x.is_boss == 1);
        var bossList = enemyList.FindAll(x => x.is_boss == 2);
        var normalEnemyList = enemyList.FindAll(x => x.ai_type == (int)EnemyAIType.Default && !(x.is_boss == 1));
        if (debugDeliver) sb.AppendLine("deliver to boss 2 item, boss reward count: " + bossReward.Count);
		if(GameRuntimeData.currentStage == 1103)
		{
            BattleStatus.extRewardList = new List<RandRewardDetail>();
			for(int i=0; i<bossReward.Count; ++i)
			{
				if(bossReward[i].type == (int)RewardType.Recipe)
					BattleStatus.extRewardList.Add(bossReward[i]);
			}
			for(int i=0; i<chestReward.Count; ++i)
			{
				if(chestReward[i].type == (int)RewardType.Recipe)
					BattleStatus.extRewardList.Add(chestReward[i]);
			}
			for(int i=0; i<normalreward.Count; ++i)
			{
				if(normalreward[i].type == (int)RewardType.Recipe)
					BattleStatus.extRewardList.Add(normalreward[i]);
			}
		}

        if (GameRuntimeData.currentStage == 1201)
        {
            BattleStatus.extRewardList = new List<RandRewardDetail>();
            for (int i = 0; i < bossReward.Count; ++i)
            {
                if (bossReward[i].type == (int)RewardType.PeakLadder)
                    BattleStatus.extRewardList.Add(bossReward[i]);
            }
            for (int i = 0; i < chestReward.Count; ++i)
            {
                if (chestReward[i].type == (int)RewardType.PeakLadder)
                    BattleStatus.extRewardList.Add(chestReward[i]);
            }
            for (int i = 0; i < normalreward.Count; ++i)
            {
                if (normalreward[i].type == (int)RewardType.PeakLadder)
                    BattleStatus.extRewardList.Add(normalreward[i]);
            }
        }
		{
			List<EnemyProperty> sameList = new List<EnemyProperty>();
			sameList.AddRange(eliteList);
			Deliver1to1(bossReward, sameList);
			sameList.Clear();
			sameList.AddRange(eliteList);
			Deliver1to1(bossReward, sameList);
		}
        if (debugDeliver) sb.AppendLine("deliver to elite 1 item, boss reward count: " + bossReward.Count);
		Deliver1to1(bossReward, bossList);
        if (debugDeliver) sb.AppendLine("deliver to boss all rest, boss reward count: " + bossReward.Count);
        DeliverRewards(bossReward, eliteList);
        if (debugDeliver) sb.AppendLine("deliver to chest, hiding point, chest reward count: " + chestReward.Count);
        Deliver1to1(chestReward, treasureBoxList);
        if(treasureBoxList.Count > 0)
            Debug.LogWarning("TreasureBox: not enough chest rewards at stage " + GameRuntimeData.currentStage);
        if (debugDeliver) sb.AppendLine("deliver to tube, chest reward count: " + chestReward.Count);
        Deliver1to1(chestReward, tubList);
        if (debugDeliver) sb.AppendLine("deliver to Coin, normal reward count: " + normalreward.Count);
        DeliverCoins(normalreward, hiddenPointList);
        normalEnemyList.AddRange(tubList);
        if (debugDeliver) sb.AppendLine("deliver to enemies, normal reward count: " + normalreward.Count);
        DeliverRewards(normalreward, normalEnemyList);

        {
            int allCointCount = 0;
            sb.AppendLine("----- stats -----");
            foreach (var enemy in normalEnemyList)
            {
                var thereward = enemy.rewards.Find(x=>x.type==(int)RewardType.Gold);
                if (thereward != null)
                {
                    allCointCount += thereward.object_num;
                    sb.AppendLine(string.Format("deliver {0} gold to {1}", thereward.object_num, enemy.name));
                }
            }
            sb.AppendLine("total: " + allCointCount);
            if (debugDeliver) Logger.Out(sb.ToString());
        }
    }

    void Deliver1to1(List<RandRewardDetail> reward, List<EnemyProperty> treasureBoxList)
    {
        if (treasureBoxList == null || treasureBoxList.Count == 0)
            return;
        var sum = RewardUtils.GetRewardCount(reward);
        var enemyCount = treasureBoxList.Count;
        while (sum > 0 && enemyCount > 0)
        {
            int value = UnityEngine.Random.Range(0, sum);
            int enemy = UnityEngine.Random.Range(0, enemyCount);
            var enemyRewards = treasureBoxList[enemy];
            foreach (var detail in reward)
            {
                if (value < detail.object_num)
                {
                    enemyRewards.Add(detail.type, detail.object_id, 1);
                    --detail.object_num;
                    if (detail.object_num == 0)
                    {
                        reward.Remove(detail);
                    }
                    --sum;
                    treasureBoxList.RemoveAt(enemy);
                    --enemyCount;
                    if (debugDeliver) sb.AppendFormat("{0}(id: {1}) get object (id: {2}, type: {3}({4}))\n", enemyRewards.name, enemyRewards.enemy_id, detail.object_id, (RewardType)detail.type, detail.type);
                    break;
                }
                value -= detail.object_num;
            }
        }
    }

    void DeliverCoins(List<RandRewardDetail> reward, List<EnemyProperty> consumeritems)
    {
        if (reward == null || reward.Count == 0 || consumeritems == null)
            return;
        var value = reward[0].object_num;// coin
        for (int i = 0; i < consumeritems.Count; ++i)
        {
            var index = reward.Count;
            var reward_index = (int)(UnityEngine.Random.value * index);
            if (reward_index >= reward.Count)
                reward_index = reward.Count - 1;

            value = (int)(GameRuntimeData.userinfo.level * reward[0].object_num + UnityEngine.Random.value * reward[0].object_num);

            consumeritems[i].Add(reward[0].type, reward[0].object_id, value);

            if (debugDeliver) sb.AppendFormat("{0}(id: {1}) get object (id: {2}, type: {3}({4}), num: {5})\n", consumeritems[i].name, consumeritems[i].enemy_id, reward[0].object_id, (RewardType)reward[0].type, reward[0].type, value);
        }
    }

    void DeliverRewards(List<RandRewardDetail> reward, List<EnemyProperty> enemies)
    {
        if (enemies == null || enemies.Count == 0)
            return;

        int sum = 0;
        foreach (var detail in reward)
            sum += detail.object_num;
        if (sum == 0)
            return;

        // randomly select a enemy who deserves this reward
        int enemyCount = enemies.Count;
        while (sum > 0)
        {
            var index = UnityEngine.Random.Range(0, enemyCount);
            var thisenemy = enemies[index];
            var detail = reward[0];
            
            --sum;
            --detail.object_num;
            thisenemy.Add(detail.type, detail.object_id, 1);
            if (detail.object_num == 0)
            {
                reward.Remove(detail);
            }
            if (debugDeliver) sb.AppendFormat("{0}(id: {1}) get object (id: {2}, type: {3}({4}))\n", thisenemy.name, thisenemy.enemy_id, detail.object_id, (RewardType)detail.type, detail.type);
        }
    }
	
	int GetSummonId(PlayerProperty playerProperty)
	{
		foreach (var ski in playerProperty.skills)
		{
			var skillGroup = SkillConfigInfo.Share().GetSkillGroup(ski.skill.id);
			if (skillGroup == null) continue;
			foreach (var id in skillGroup.m_listSkill)
			{
				var skillData = SkillConfigInfo.Share().GetSkillDataInfo(id);
				if (skillData == null) continue;
				if (skillData.summon > 0)
				{
					return skillData.summon;
				}
			}
		}
		return 0;
	}

    private static void LoadAssetBundle(Card2pb.BattleCardsPropertyResponse response)
    {
        foreach (var playerProperty in response.myProperty)
        {
            if (GameRuntimeData.IsServant(playerProperty.position))
                continue;
            var card = GameInfoDatabase.FindCard(playerProperty.card_id);
            if (card == null)
                continue;
            var model = card.model;
            var skillId1 = card.skill_id_1;
            var skillId2 = card.skill_id_2;
            var skillId3 = card.skill_id_3;
            var skillId4 = card.skill_id_4;
            AssetBundleManager.Get().Load(model);
            LoadSkillModel(skillId1);
            LoadSkillModel(skillId2);
            LoadSkillModel(skillId3);
            LoadSkillModel(skillId4);
        }
        foreach (var playerProperty in response.playerProperty)
        {
            if (GameRuntimeData.IsServant(playerProperty.position))
                continue;
            var card = GameInfoDatabase.FindCard(playerProperty.card_id);
            if (card == null)
                continue;
            var model = card.model;
            var skillId1 = card.skill_id_1;
            var skillId2 = card.skill_id_2;
            var skillId3 = card.skill_id_3;
            var skillId4 = card.skill_id_4;
            AssetBundleManager.Get().Load(model);
            LoadSkillModel(skillId1);
            LoadSkillModel(skillId2);
            LoadSkillModel(skillId3);
            LoadSkillModel(skillId4);
        }
        if (response.storyProperty != null && response.storyProperty.friendProperty != null)
        {
            var card = GameInfoDatabase.FindCard(response.storyProperty.friendProperty.card_id);
            if (card != null)
            {
                AssetBundleManager.Get().Load(card.model);
                LoadSkillModel(card.skill_id_1);
                LoadSkillModel(card.skill_id_2);
                LoadSkillModel(card.skill_id_3);
                LoadSkillModel(card.skill_id_4);
            }
        }

        foreach (var response_enemy in BattleDataHelper.Instance.enemyPropertyList)
        {
            var enemyInfo = GameInfoDatabase.FindEnemy(response_enemy.enemy_id);
            if (enemyInfo == null)
                continue;
            AssetBundleManager.Get().Load(enemyInfo.model);
            var skillInfoList = response_enemy.skills;
            foreach (var skillInfo in skillInfoList)
            {
                if (skillInfo != null && skillInfo.skill != null)
                    LoadSkillModel(skillInfo.skill.id);
            }
        }
		if (BattleStatus.battleInfo != null && BattleStatus.battleInfo.storyProperty != null)
		{
			foreach (var response_enemy in BattleStatus.battleInfo.storyProperty.eventEnemyProperty)
			{
				var enemyInfo = GameInfoDatabase.FindEnemy(response_enemy.enemy_id);
				if (enemyInfo == null)
					continue;
				AssetBundleManager.Get().Load(enemyInfo.model);
				var skillInfoList = response_enemy.skills;
				foreach (var skillInfo in skillInfoList)
				{
					LoadSkillModel(skillInfo.skill.id);
				}
			}
		}
        if (BattleStatus.battleType == BattleType.RealTime3v3 || BattleStatus.battleType == BattleType.RealTime3v3_Strength)
        {
            var enemyInfo = GameInfoDatabase.FindEnemy(BattleStatus.Team1TowerID);
            if (enemyInfo != null)
            {
                AssetBundleManager.Get().Load(enemyInfo.model);
            }
            enemyInfo = GameInfoDatabase.FindEnemy(BattleStatus.Team2TowerID);
            if (enemyInfo != null)
            {
                AssetBundleManager.Get().Load(enemyInfo.model);
            }
        }
    }
	
	public static void LoadSkillModel(int skillId)
	{
		LoadSummon(skillId);
		LoadTransformer(skillId);
	}

	static void LoadSummon(int skillId)
	{
		var skillGroup = SkillConfigInfo.Share().GetSkillGroup(skillId);
		if (skillGroup == null) return;
		foreach (var id in skillGroup.m_listSkill)
		{
			var skillData = SkillConfigInfo.Share().GetSkillDataInfo(id);
			if (skillData == null) continue;
			if (skillData.summon == 0) continue;
			var modelId = skillData.summon;
			if (modelId == 7007)
				modelId = 7008;
			var summonEnemyCard = GameInfoDatabase.FindEnemy(modelId);
			if (summonEnemyCard == null) return;
			AssetBundleManager.Get().Load(summonEnemyCard.model);
		}
	}
	
	static void LoadTransformer(int skillId)
	{
		var skillGroup = SkillConfigInfo.Share().GetSkillGroup(skillId);
		if (skillGroup == null) return;
		foreach (var id in skillGroup.m_listSkill)
		{
			var skillData = SkillConfigInfo.Share().GetSkillDataInfo(id);
			if (skillData == null) return;
			var modelname = skillData.transformer;
			if (string.IsNullOrEmpty(modelname)) return;
			AssetBundleManager.Get().Load(modelname);
		}
	}

    public void DestroyAllAssets()
	{
		foreach(BattlePlayer p in mPlayerlist)
		{
			if (p != null)
			{
				p.DestroyMe();
			}
		}
		foreach(BattlePlayer p in mEnemylist)
		{
			if (p != null)
			{
				p.DestroyMe();
			}
		}
		if(mWayHint != null)
		{
			Destroy(mWayHint.gameObject);
		}
		if(mWayIndicator != null)
		{
			Destroy(mWayIndicator.gameObject);
		}

		mPlayerlist.Clear();
		mEnemylist.Clear();

        Destroy(get_gameobject);
	}

    public void CreateAllPlayers()
    {
        foreach (var player in mBattleConfig.myProperty)
        {
            if (player.position == controllerPlayer.runtimeData.position)// 玩家可能不排在第一个
                continue;

			if(GameRuntimeData.IsServant(player.position))
				continue;

            BattleCardData mycard = new BattleCardData();
            mycard.CopyFrom(player);
            myPlayerData.Add(mycard);

            if (mycard.position >= 6 && BattleStatus.battleType != BattleType.Arena)
            {
				if (BattleStatus.battleType == BattleType.Crusade
					|| BattleStatus.battleType == BattleType.RealTime1v1
					|| BattleStatus.battleType == BattleType.RealTime3v3
					|| BattleStatus.battleType == BattleType.RealTime3v3_Strength
					|| BattleStatus.battleType == BattleType.ScoreRing
					|| BattleStatus.battleType == BattleType.Friend)
					continue;
				if(otherPlayerList == null)
					otherPlayerList = new Queue<BattleCardData>();
                otherPlayerList.Enqueue(mycard);
                continue;// 除竞技场外, 其他战斗类型的位置6-9代表小助手
            }

            BattlePlayer p = null;
            p = BattlePlayer.Create<BattleNPC>(mycard);
            // 注册玩家死亡消息
            p.callWhenDeath += OnPlayerDeath;
            p.callWhenDamage += OnPlayerDamage;
            p.CacheIconRes();

            p.ToStateIdle();

            mPlayerlist.Add(p);
            BattleCheck.Share().AddPlayer(p);
        }
    }

	BattlePlayer CreateBackupPlayer()
	{
		if(otherPlayerList == null || otherPlayerList.Count == 0)
		{
			return null;
		}

        BattleCardData data = otherPlayerList.Dequeue();
        data.isBackup = true;
        BattlePlayer p = BattlePlayer.Create<BattleNPC>(data);
        p.callWhenDeath += OnPlayerDeath;
		p.callWhenDamage += OnPlayerDamage;

		p.ToStateIdle();

		ResManager.InstantiateCached("common/fx_tibu_appear", p.get_transform.position, p.get_transform.eulerAngles, Vector3.zero);
		
		SpriteNumberObject.CreateForSprite(share.uiLifeBarPanel, "uistatus_change", p.stTag.position, BattleCamera.share.battleCamera.transform.eulerAngles);

		return p;
	}

	public bool HasBackupPlayer()
	{
		if(otherPlayerList == null || otherPlayerList.Count == 0)
		{
			return false;
		}

		return true;
	}

    public void CreateAllEnemies()
    {
        CreateStoryEnemies();

        // create event enemies
        CreateEventEnemies();

        if(!BattleStatus.IsPVPMode())
        {
            return;
        }

        for(int i=1; i<pvpList.Count; ++i)
        {
            if (BattleStatus.battleType == BattleType.Crusade)
            {
                var userchallenge = CrusadeDataHelper.GetCurCrusadeUserChallenge();
                if (userchallenge == null) continue;
                var pid_ = pvpList[0].card_id;
                var tmpenemycard = userchallenge.enemy_cards.Find(x => x.id == pid_);
                if (tmpenemycard != null && tmpenemycard.hp == 0)
                    continue;
            }

			if(pvpList[i].position < pvpList[0].position)
			{
				PlayerProperty prop_tmp = pvpList[0];
				pvpList[0] = pvpList[i];
				pvpList[i] = prop_tmp;
			}
        }
        backupPVPEnemies = new Queue<BattleCardData>();
        for(int i=0; i<pvpList.Count; ++i)
        {
            var pp = pvpList[i];
            if (BattleStatus.battleType == BattleType.Crusade)
            {
                var userchallenge = CrusadeDataHelper.GetCurCrusadeUserChallenge();
                if (userchallenge == null) continue;
                var pid_ = pp.card_id;
                var tmpenemycard = userchallenge.enemy_cards.Find(x => x.id == pid_);
                if (tmpenemycard != null && tmpenemycard.hp == 0)
                    continue;
            }
			if(GameRuntimeData.IsServant(pp.position))
				continue;
            BattleCardData data = new BattleCardData();
            data.CopyFrom(pp, false, true);
            if(BattleStatus.IsPVPMode())
            {
                data.scene = 1;
                data.point = BattleDataHelper.Instance.enemyPVPSpawnID;
                data.group = 1;
			}
            CreateEnemyFromData(data, true);
        }

		if(BattleStatus.battleType == BattleType.RealTime3v3 || BattleStatus.battleType == BattleType.RealTime3v3_Strength)
		{
			int level = BattleStatus.TowerLevel;
			int teamTower_own = BattleStatus.TeamNo==1 ? BattleStatus.Team1TowerID : BattleStatus.Team2TowerID;
			int teamTowerSpawnPoint_Own = BattleStatus.TeamNo==1 ? 999 : 998;
			Enemy def_enemycard_own = GameInfoDatabase.FindEnemy(teamTower_own);
			BattleCardData data_own = new BattleCardData();
			data_own.CopyFrom(def_enemycard_own, teamTower_own, level);
			data_own.side = BasePlayer.WhichSide.Self;
			data_own.ai_type = (int)EnemyAIType.OurBuilding;
			data_own.user_id = TeamSyncDataHandler.MyTeamLeaderID();
			data_own.position = 5;
			data_own.scene = 1;
			data_own.point = teamTowerSpawnPoint_Own;
			data_own.group = 0;
			
			long accountId = GameRuntimeData.userinfo.id;
			bool bLeader = TeamSyncDataHandler.IsCaptain(accountId);
			if(bLeader)
			{
				data_own.ControllerID = accountId;
			}
			myPlayerData.Add(data_own);
			BattlePlayer ownTower = null;
			
			ownTeamPlayer = null;
			ownTower = BattlePlayer.Create<Tower>(data_own);
			ownTower.isPlayer = false;
			ownTower.callWhenDeath += OnPlayerDeath;
			ownTower.callWhenDamage += OnPlayerDamage;
			ownTower.ToStateIdle();
			mPlayerlist.Add(ownTower);
			BattleCheck.Share().AddPlayer(ownTower);
			
			ownTeamPlayer = ownTower;

			int teamTower_enemy = BattleStatus.TeamNo==2 ? BattleStatus.Team1TowerID : BattleStatus.Team2TowerID;
			int towerSpawnPoint_Enemy = BattleStatus.TeamNo==2 ? 999 : 998;
			Enemy def_enemycard_enemy = GameInfoDatabase.FindEnemy(teamTower_enemy);
			BattleCardData data_enemy = new BattleCardData();
			data_enemy.CopyFrom(def_enemycard_enemy, teamTower_enemy, level);
			data_enemy.side = BasePlayer.WhichSide.Enemy;
			data_enemy.ai_type = (int)EnemyAIType.Building;
			data_enemy.user_id = TeamSyncDataHandler.EnemyTeamLeaderID();
			data_enemy.position = 5;
			data_enemy.scene = 1;
			data_enemy.point = towerSpawnPoint_Enemy;
			data_enemy.group = 1;
			
			if(TeamSyncDataHandler.EnemyIsRobot())
			{
				if(bLeader)
				{
					data_enemy.ControllerID = accountId;
				}
			}
			
			BattlePlayer enemyTower = null;
			enemyTeamPlayer	= null;
			enemyTower = BattlePlayer.Create<Tower>(data_enemy);
			enemyTower.isPlayer = false;
			enemyTower.callWhenDeath += OnPlayerDeath;
			enemyTower.callWhenDamage += OnPlayerDamage;
			enemyTower.ToStateIdle();
			mEnemylist.Add(enemyTower);
			enemyTeamPlayer = enemyTower;
			BattleCheck.Share().AddEnemy(enemyTower);
		}
    }
	
	public void CreateTeamPlayer()
	{
		if(BattleStatus.battleType != BattleType.LawChaosBattle)
		{
			return;
		}
		
		foreach(PlayerProperty p in mBattleConfig.playerProperty)
		{
			BattleCardData mycard = new BattleCardData();
			mycard.CopyFrom(p);
			myPlayerData.Add(mycard);
			
			if(mycard.position >= 6)
			{
				continue;// 6-9位是随从
			}
			BattlePlayer cp = null;
			cp = BattlePlayer.Create<BattleNPC>(mycard);
			// 注册玩家死亡消息
			cp.callWhenDeath += OnPlayerDeath;
			cp.callWhenDamage += OnPlayerDamage;
			cp.CacheIconRes();
			cp.ToStateIdle();
			mPlayerlist.Add(cp);
			BattleCheck.Share().AddPlayer(cp);

			foreach(LawChaosPlayer lp in LawChaosPlayerList)
			{
				if(lp.Property.user_id == p.user_id && lp.Property.userCard_id == p.userCard_id)
				{
					lp.p = cp;
				}
			}
		}
	}

    public void ClearAllEnemies()
    {
        foreach(BattlePlayer p in mEnemylist)
        {
            if(p != null)
            {
                p.DestroyMe();
            }
        }
        mEnemylist.Clear();
    }

	public void CreateStoryEnemies()
	{
		var battle_skill = false;
		var curStage = GameRuntimeData.currentStage;
		var stage = GameInfoDatabase.FindStage(curStage);
		if (stage != null && stage.battle_type == 2)
            battle_skill = true;

		var currentZone = BattleDataHelper.Instance.zoneID;
		for (var i = 0; i < BattleDataHelper.Instance.enemyPropertyList.Count; i++)
		{
			var response_enemy = BattleDataHelper.Instance.enemyPropertyList[i];
			if (battle_skill)
            {
                if (response_enemy.ai_type != (int)EnemyAIType.Model
					&& response_enemy.ai_type != (int)EnemyAIType.OurBuilding
					&& response_enemy.ai_type != (int)EnemyAIType.MeteorShower
					&& response_enemy.ai_type != (int)EnemyAIType.Friend
					&& response_enemy.ai_type != (int)EnemyAIType.BuffItem)
                {
                    if (response_enemy.skills.Count > 0 && BattleSkillManager.share != null)
                    {
                        foreach(var skill in response_enemy.skills)
                        {
                            var skillData = SkillConfigInfo.Share().GetSkillLevelUpList(skill.skill.id, skill.summon_skill_level);
							if (skillData != null && skillData.Count > 0)
							{
								foreach (var sid in skillData)
								{
									BattleSkillManager.share.LoadSkillBehaviorTreeSource(sid.id);
								}

								if(!BattleSkillManager.share.SkillCache.ContainsKey(response_enemy.skills))
									BattleSkillManager.share.SkillCache[response_enemy.skills] = new Dictionary<int, List<SkillData>>();
								BattleSkillManager.share.SkillCache[response_enemy.skills][skill.skill.id] = skillData;
							}
                        }
                    }

                    continue;
                }
            }
            else if (BattleDataHelper.Instance.maxWave > 0)
                continue;// world boss
            if(response_enemy.scene != currentZone)
            {
                continue;
            }

            BattleCardData data = new BattleCardData();
            data.CopyFrom(response_enemy);
            BattleDataHelper.Instance.enemyPropertyList.RemoveAt(i);
            --i;
            BattlePlayer enemy = null;
			if (data.get_ai_type() == (int)EnemyAIType.Default
				|| data.get_ai_type() == EnemyAIType.NeutralEnemy)
			{
				enemy = CreateEnemyFromData(data, false);
				if(response_enemy.is_boss == 1)
				{
					enemyBoss = enemy;
				}
			}
			else if(data.get_ai_type() == EnemyAIType.TreasureBox || data.get_ai_type() == EnemyAIType.Tub)
			{
				enemy = BattlePlayer.Create<TreasureBox>(data);
                ((TreasureBox)enemy).OnDeath += OnPlayerDeath;
				mEnemylist.Add(enemy);
				BattleCheck.Share().AddEnemy(enemy);
			}
			else if(data.get_ai_type() == EnemyAIType.TubTrap)
			{
				enemy = BattlePlayer.Create<TubTrap>(data);
				mEnemylist.Add(enemy);
				BattleCheck.Share().AddEnemy(enemy);
			}
			else if(data.get_ai_type() == EnemyAIType.HideTreasure)
			{}
			else if(data.get_ai_type() == EnemyAIType.BuffItem)
			{
				// 操控泡泡
				data.side = BasePlayer.WhichSide.Self;
                enemy = BattlePlayer.Create<BuffItem>(data);
			}
			else if(data.get_ai_type() == EnemyAIType.NPC)
			{
				enemy = BattlePlayer.Create<NPC>(data);
			}
			else if(data.get_ai_type() == EnemyAIType.Building)
			{
				// 新建一个tag是building的类来处理
				enemy = BattlePlayer.Create<Tower>(data);
				enemy.isPlayer = false;
				enemy.callWhenDeath += OnPlayerDeath;
				enemy.callWhenDamage += OnPlayerDamage;
				enemy.ToStateIdle();
				mEnemylist.Add(enemy);
				BattleCheck.Share().AddEnemy(enemy);
			}
			else if (data.get_ai_type() == EnemyAIType.OurBuilding)
			{
				data.side = BasePlayer.WhichSide.Self;
                enemy = BattlePlayer.Create<Tower>(data);
				enemy.isPlayer = false;
				enemy.callWhenDeath += OnPlayerDeath;
				enemy.callWhenDamage += OnPlayerDamage;
				enemy.ToStateIdle();
                mPlayerlist.Add(enemy);
                BattleCheck.Share().AddPlayer(enemy);
				OurTower = enemy as Tower;
			}
			else if(data.get_ai_type() == EnemyAIType.MeteorShower)
			{
				enemy = BattlePlayer.Create<MeteorShower>(data);
				enemy.isPlayer = false;
				mEnemylist.Add(enemy);
				BattleCheck.Share().AddEnemy(enemy);
			}
			else if(data.get_ai_type() == EnemyAIType.Trap)
			{
				enemy = BattlePlayer.Create<Trap>(data);
				enemy.isPlayer = false;
				enemylist.Add(enemy);
				BattleCheck.Share().AddEnemy(enemy);
            }
			else if (data.get_ai_type() == EnemyAIType.JiGuan)
			{
				enemy = BattlePlayer.Create<JiGuan>(data);
				enemy.isPlayer = false;
				enemylist.Add(enemy);
				BattleCheck.Share().AddEnemy(enemy);
			}
			else if(data.get_ai_type() == EnemyAIType.Model)
			{
				GameObject o = CreateModel(data);
			}
			else if(data.get_ai_type() == EnemyAIType.Friend)
			{
				data.isFriend = true;
				data.side = BasePlayer.WhichSide.Self;
				enemy = BattlePlayer.Create<BattleNPC>(data);
				enemy.callWhenDeath += OnPlayerDeath;
				enemy.callWhenDamage += OnPlayerDamage;
				enemy.ToStateIdle();
				mPlayerlist.Add(enemy);
				BattleCheck.Share().AddPlayer(enemy);
			}
			else if (data.get_ai_type() == EnemyAIType.ConsumerCoin)
			{
				data.side = BasePlayer.WhichSide.Enemy;
				enemy = BattlePlayer.Create<ConsumerItem>(data);
				enemy.callWhenDeath += OnPlayerDeath;
				enemy.ToStateIdle();
				enemylist.Add(enemy);
				BattleCheck.Share().AddEnemy(enemy);
			}
			else if (data.get_ai_type() == EnemyAIType.ConsumerSpeed)
			{
				data.side = BasePlayer.WhichSide.Enemy;
				enemy = BattlePlayer.Create<ConsumerItem>(data);
				enemy.callWhenDeath += OnPlayerDeath;
				enemy.ToStateIdle();
				(enemy as ConsumerItem).ctype = ConsumerItem.ConsumerType.SpeedUP;
				enemylist.Add(enemy);
			}
			else if (data.get_ai_type() == EnemyAIType.ConsumerTime)
			{
				data.side = BasePlayer.WhichSide.Enemy;
				enemy = BattlePlayer.Create<ConsumerItem>(data);
				enemy.callWhenDeath += OnPlayerDeath;
				enemy.ToStateIdle();
				(enemy as ConsumerItem).ctype = ConsumerItem.ConsumerType.TimeUp;
				enemylist.Add(enemy);
			}
		}
	}

	void CreateEventEnemies()
	{
		var stage = GameInfoDatabase.FindStage(GameRuntimeData.currentStage);
		if (stage == null)
			return;
		
		var events = stage.event_id;
		var eventList = events.Split(',');
		for (var i=0; i<eventList.Length; ++i)
        {
            int iEvent = 0;
            int.TryParse(eventList[i], out iEvent);
            if (iEvent == 0)
            continue;
            var storyEvent = GameInfoDatabase.FindStoryEvent(iEvent);
            if (storyEvent == null)
			{
				Debug.LogError("event not found: " + iEvent);
			}
			else
			{
				if (storyEvent.temp > 0)
					continue;
				var currentZone = BattleDataHelper.Instance.zoneID;
				if (storyEvent.type == 4 && storyEvent.map == currentZone)
				{
					// 狗头人boss被杀事件
					var neutralid = storyEvent.trigger_value;
					if(KilledNeutralEnemies.Contains(neutralid))
					{
						var effectid = 0;
						var ni = SkillConfigInfo.Share().GetSkillEffectInfo(effectid);
						if(ni != null)
							ActionProfile.CreateBuff(enemyBoss, enemyBoss, null, ni, null);
					}
					else
					{
						int tocreate = 1;
						int targetid = storyEvent.object_id;
						EnemyProperty ep = null;
						for (int j=0; j<BattleStatus.battleInfo.storyProperty.eventEnemyProperty.Count; ++j)
                        {
                            if (BattleStatus.battleInfo.storyProperty.eventEnemyProperty[j].enemy_id == targetid)
							{
								ep = BattleStatus.battleInfo.storyProperty.eventEnemyProperty[j];
								ep.group = storyEvent.group;
								BattleStatus.battleInfo.storyProperty.eventEnemyProperty.RemoveAt(j);
								break;
							}
						}
						if (ep != null)
						{
							for (int j=0; j<tocreate; ++j)
							{
								var newep = new EnemyProperty();
								EnemyPropertyExtension.Copy(newep, ep);
								if (ep.rewards.Count > 0) { newep.rewards.AddRange(ep.rewards); ep.rewards.Clear();}//任务怪互动掉落的就是宝箱物品分配时候再处理
								newep.name = storyEvent.name();
								newep.scene = currentZone;
								newep.point = storyEvent.spawn;
								newep.group = storyEvent.group;
								BattleStatus.tocreateenemy++;
								float delay = newep.delay + j * 0.1f;
								StartCoroutine(share.CreateTmpEnemy(delay, newep, j));
							}
						}
					}
					storyEvent.temp = 1;
				}
			}
        }
	}
	
	public GameObject CreateModel(BattleCardData mycard)
	{
		EnemySpawn spawn = LevelManager.share.FindEnemySpawn(mycard.scene, mycard.point);
		if(spawn == null)
		{
			Debug.LogError("CreateNeutralNpc: Can not find spawn from Zone:" + mycard.scene + ",EnemySpawnID:" + mycard.point);
			return null;
		}
		
		int group = spawn.group;
		
		Vector3 pos = spawn.getTransform.position;
		Vector3 eur = spawn.getTransform.eulerAngles;
		eur.x = 0;
		eur.z = 0;
		string model = mycard.enemyCard.model;
		var o = BasePlayer.CreateAnimatedModel(model, string.Empty, pos, eur, 0, BasePlayer.WhichSide.Enemy);
		GenericHelper.SetLayer(o, "Default");
		o.name = "model." + mycard.card_id;
		o.transform.parent = BattlePlayer.root.transform;
		// debug start
		if (model == "npc019" || mycard.card_id == 52017)
		{
			return o;
		}
		// debug end
		GridArea ga = GridManager.Get.GetArea(spawn.zone_id);
		for (int i=0; i<4; ++i)
        {
            Vector3 p = pos;
            if(i==0)
            {
                p.x -= 0.5f;
                p.z -= 0.5f;
            }
            else if(i==1)
            {
                p.x += 0.5f;
                p.z += 0.5f;
            }
            else if(i==3)
            {
                p.x -= 0.5f;
                p.z += 0.5f;
            }
            else if (i == 2)
            {
                p.x += 0.5f;
                p.z -= 0.5f;
            }

            ga.map.SetBlock(p, 0, 0);
        }

        return o;
    }

    private  IEnumerator CreateBackupPVPEnemy(BattlePlayer deadplayer)
    {
        yield return new WaitForEndOfFrame();
        if (BattleEnemyPanel.share != null)
        {
            BattleEnemyPanel.share.UpdateData();
        }
    }

	public void DoBackupSkill(BattlePlayer p)
	{

	}
	
	BattlePlayer CreateEnemyFromData(BattleCardData data, bool isplayer)
    {
        BattlePlayer ret = null;

        if(data.isNeutralEnemy)
        {
            ret = BattlePlayer.Create<NeutralEnemy>(data);
        }
        else
        {
            ret = BattlePlayer.Create<BattleEnemy>(data);
        }
		
		ret.isPlayer = isplayer;
        // 注册玩家死亡消息
        ret.callWhenDeath += OnPlayerDeath;
		ret.callWhenDamage += OnPlayerDamage;
		
		if(null != ret.modelMain)
		{
			Transform childfind	= ret.modelMain.Find("run_smoke");
			if(null != childfind)
			{
				smoke = childfind.gameObject;
			}
			if(smoke != null)
			{
				smoke.SetActive(false);
			}
		}
        ret.ToStateIdle();

        mEnemylist.Add(ret);
        BattleCheck.Share().AddEnemy(ret);

        BattleSkillManager.share.OnPlayerAdded(ret);

		return ret;
    }

    public void UpdateTDEnemies()
	{
		var curStage = GameRuntimeData.currentStage;
		var stage = GameInfoDatabase.FindStage(curStage);

		if (nopairdelayflag)
        {
            nopairdelay -= Time.deltaTime;
            if (nopairdelay > 0)
                return;// didn't start for the first time
            nopairdelayflag = false;
        }
		waveTimer += Time.deltaTime;
		
		if (get_liveEnemies == 0)
		{
			if(BattleDataHelper.Instance.realWave
			 <= BattleDataHelper.Instance.maxWave
			 || (stage != null
			 && stage.battle_type == 2))
			{
				if(totalEnemyInWave == 0)
				{
					int currentZone = BattleDataHelper.Instance.zoneID;
					if (nopairtocreatenum == 0)
					{
						BattleDataHelper.Instance.IncreaseWave();
					}
					if(BattleDataHelper.Instance.realWave > BattleDataHelper.Instance.maxWave)
						return;
                    if (BattleDataHelper.Instance.wave > 1)
                    {
						if(stage != null && stage.battle_type == 2 && stage.is_challenge == (int)ChallengeType.Relay)
						{
							// 不显示波次
						}
						else
						{
							StateBattleMain.share.ShowWaveChange(BattleDataHelper.Instance.wave);
						}
                    }
                    else
                    {
                        BattleStatus.NopairKillMonsters = 0;
					}

					int gold_rush_sep = 0;
					int gold_rush_sep_index = 0;
					List<EnemyProperty> enemyPropertyList = null;
					if(stage != null && stage.battle_type == 2 && stage.is_challenge == (int)ChallengeType.Relay)
					{					
						var original_level = GameInfoDatabase.gameinfoConfig.baseConfig.gold_rush_enemy_original_level;
						var next = GameInfoDatabase.gameinfoConfig.baseConfig.gold_rush_next_wave_level_add;
						var next1 = GameInfoDatabase.gameinfoConfig.baseConfig.gold_rush_next_wave_level_add1;
						var enemyProperty = GameInfoDatabase.enemyProperty;
						enemyPropertyList = enemyProperty.enemy;

						var last = enemyPropertyList[enemyPropertyList.Count-1];
						int realLevel = last.level;
						int adjust = 0;
						if(BattleStatus.goldrushwave > goldRushAdjustWave)
                        {
							adjust = original_level + goldRushAdjustWave * next + (BattleStatus.goldrushwave - goldRushAdjustWave) * next1 - goldRushAdjustLevel;
						}
                        else
                        {
							adjust = original_level + BattleStatus.goldrushwave * next - goldRushAdjustLevel;
						}
						if(adjust > realLevel)
							adjust = realLevel;
						gold_rush_sep = enemyPropertyList.Count / realLevel;
						gold_rush_sep_index = gold_rush_sep * (adjust - 1);
					}

					int gkcount = 0;
					for (int i = 0; i < BattleDataHelper.Instance.enemyPropertyList.Count; i++)
					{
						EnemyProperty q = BattleDataHelper.Instance.enemyPropertyList[i];
						if(q.scene != currentZone)
						{
							continue;
						}
						if(stage != null && stage.battle_type == 2 && stage.is_challenge == (int)ChallengeType.Relay)
						{
							if(q.wave != BattleDataHelper.Instance.wave)
							{
								continue;
							}
						}
						else
						{
							if(q.wave != BattleDataHelper.Instance.wave)
							{
								continue;
							}
						}

						EnemyProperty np = null;
						if(stage != null && stage.battle_type == 2 && stage.is_challenge == (int)ChallengeType.Relay)
						{
							for(int j=gold_rush_sep_index; j<gold_rush_sep_index+gold_rush_sep; j++)
							{
								if(enemyPropertyList[j].enemy_id == q.enemy_id)
								{
									np = q;
									q = enemyPropertyList[j];
									break;
								}
							}
						}

						EnemyProperty enemyData = new EnemyProperty();
						EnemyPropertyExtension.Copy(enemyData, q);
						if (q.rewards.Count > 0)
						{
							enemyData.rewards.AddRange(q.rewards);
							q.rewards.Clear();
						}

						if(np != null)
						{
							enemyData.scene = np.scene;
							enemyData.point = np.point;
							enemyData.delay = np.delay;
						}

						if (enemyData.ai_type == (int)EnemyAIType.Default
							|| enemyData.ai_type == (int)EnemyAIType.ConsumerCoin
							|| enemyData.ai_type == (int)EnemyAIType.ConsumerTime
							|| enemyData.ai_type == (int)EnemyAIType.ConsumerSpeed)
						{
							totalEnemyInWave++;
						}

						StartCoroutine(CreateTDEnemy(enemyData.delay, enemyData));
						++gkcount;
					}

					if(stage != null && stage.battle_type == 2 && stage.is_challenge == (int)ChallengeType.Relay)
					{
						if(gkcount > 0)
						{
							BattleStatus.goldrushwave++;
							StateBattleMain.share.ShowWaveChange(BattleStatus.goldrushwave);
						}
					}
					
					BattleUIMain.share.NextWave();
					waveTimer = 0;
				}
			}
		}
	}
	
	public IEnumerator CreateTDEnemy(float ts, EnemyProperty property)
	{
		yield return new WaitForSeconds(ts);
		if(property.scene != BattleDataHelper.Instance.zoneID)
		{
			yield break;//1143,等待刷怪时玩家传送. 导致Zone为0里面刷怪的问题
		}
		CreateTDEnemyImp(property);
	}

	public void CreateTDEnemyImp(EnemyProperty property)
	{
		var stage = GameInfoDatabase.FindStage(GameRuntimeData.currentStage);

		BattlePlayer enemy = null;
		BattleCardData data = new BattleCardData();
		data.CopyFrom(property);
		if (data.get_ai_type() == (int)EnemyAIType.Default
			|| data.get_ai_type() == EnemyAIType.NeutralEnemy)
		{
			enemy = CreateEnemyFromData(data, false);
			
			if(stage != null && stage.battle_type == 2 && stage.is_challenge == (int)ChallengeType.Relay)
			{
				enemy.ShowAppearFx(enemy.runtimeData.isBoss);
			}
			
			if(enemy.runtimeData.isBoss == true)
			{
				enemyBoss = enemy;
				BattleCamera.share.ToStateShowBoss(enemy);
				BattleStatus.ToShowBoss = enemyBoss;
			}
		}
		else if (data.get_ai_type() == EnemyAIType.TreasureBox)
		{
			enemy = BattlePlayer.Create<TreasureBox>(data);
            ((TreasureBox)enemy).OnDeath += OnPlayerDeath;
			mEnemylist.Add(enemy);
			BattleCheck.Share().AddEnemy(enemy);
		}
		else if (data.get_ai_type() == EnemyAIType.Building)
		{
			enemy = BattlePlayer.Create<Tower>(data);
			enemy.isPlayer = false;
			enemy.callWhenDeath += OnPlayerDeath;
			enemy.callWhenDamage += OnPlayerDamage;
			enemy.ToStateIdle();
			mEnemylist.Add(enemy);
			BattleCheck.Share().AddEnemy(enemy);
		}
		else if (data.get_ai_type() == EnemyAIType.MeteorShower)
		{
			enemy = BattlePlayer.Create<MeteorShower>(data);
			enemy.isPlayer = false;
			mEnemylist.Add(enemy);
			BattleCheck.Share().AddEnemy(enemy);
		}
		else if (data.get_ai_type() == EnemyAIType.Model)
		{
			GameObject o = CreateModel(data);
		}
		else if (data.get_ai_type() == EnemyAIType.Friend)
		{
			data.isFriend = true;
			data.side = BasePlayer.WhichSide.Self;
			enemy = BattlePlayer.Create<BattleNPC>(data);
			enemy.callWhenDeath += OnPlayerDeath;
			enemy.callWhenDamage += OnPlayerDamage;
			enemy.ToStateIdle();
			mPlayerlist.Add(enemy);
			BattleCheck.Share().AddPlayer(enemy);
		}
		else if (data.get_ai_type() == EnemyAIType.ConsumerCoin)
		{
			data.side = BasePlayer.WhichSide.Enemy;
			enemy = BattlePlayer.Create<ConsumerItem>(data);
			enemy.callWhenDeath += OnPlayerDeath;
			enemy.ToStateIdle();
			enemylist.Add(enemy);
            if (stage != null && stage.battle_type == 2 && stage.is_challenge == (int)ChallengeType.Relay)
            {
                enemy.ShowAppearFx(enemy.runtimeData.isBoss);
            }
            BattleCheck.Share().AddEnemy(enemy);
		}
		else if (data.get_ai_type() == EnemyAIType.ConsumerSpeed)
		{
			data.side = BasePlayer.WhichSide.Enemy;
			enemy = BattlePlayer.Create<ConsumerItem>(data);
			enemy.callWhenDeath += OnPlayerDeath;
			enemy.ToStateIdle();
			(enemy as ConsumerItem).ctype = ConsumerItem.ConsumerType.SpeedUP;
			enemylist.Add(enemy);
            BattleCheck.Share().AddEnemy(enemy);
        }
		else if (data.get_ai_type() == EnemyAIType.ConsumerTime)
		{
			data.side = BasePlayer.WhichSide.Enemy;
			enemy = BattlePlayer.Create<ConsumerItem>(data);
			enemy.callWhenDeath += OnPlayerDeath;
			enemy.ToStateIdle();
			(enemy as ConsumerItem).ctype = ConsumerItem.ConsumerType.TimeUp;
			enemylist.Add(enemy);
            BattleCheck.Share().AddEnemy(enemy);
        }
		else if (data.get_ai_type() == EnemyAIType.ConsumerRandBuff)
		{
			data.side = BasePlayer.WhichSide.Enemy;
			enemy = BattlePlayer.Create<ConsumerItem>(data);
			enemy.callWhenDeath += OnPlayerDeath;
			enemy.ToStateIdle();
			(enemy as ConsumerItem).ctype = ConsumerItem.ConsumerType.RandBuff;
			enemylist.Add(enemy);
            BattleCheck.Share().AddEnemy(enemy);
        }
	}

	public void ICreateTmpEnemy(float ts, EnemyProperty property, int index, string center = null)
	{
		StartCoroutine(CreateTmpEnemy(ts, property, index, center));
    }

    public IEnumerator CreateTmpEnemy(float ts, EnemyProperty property, int index, string center = null)
    {
        yield return new WaitForSeconds(ts);

        BattlePlayer enemy = null;
        BattleCardData mycard = new BattleCardData();
        mycard.CopyFrom(property);
        if (mycard.get_ai_type() == (int)EnemyAIType.Default
			|| mycard.get_ai_type() == EnemyAIType.NeutralEnemy)
        {
            enemy = CreateEnemyFromData(mycard, false);

            enemy.ShowAppearFx(enemy.runtimeData.isBoss);

            if (enemy.runtimeData.isBoss)
            {
				enemyBoss = enemy;
				BattleCamera.share.ToStateShowBoss(enemy);
            }
			if (BattleStatus.tocreateenemy > 0)
            {
				BattleStatus.tocreateenemy --;
            }
        }
		else if (mycard.get_ai_type() == EnemyAIType.TreasureBox)
		{
			enemy = BattlePlayer.Create<TreasureBox>(mycard);
            ((TreasureBox)enemy).OnDeath += OnPlayerDeath;
			mEnemylist.Add(enemy);
			BattleCheck.Share().AddEnemy(enemy);
			if (BattleStatus.tocreateenemy > 0)
            {
				BattleStatus.tocreateenemy --;
            }
		}
		else if (mycard.get_ai_type() == EnemyAIType.Friend)
		{
			mycard.isFriend = true;
			mycard.side = BasePlayer.WhichSide.Self;
			enemy = BattlePlayer.Create<BattleNPC>(mycard);
			enemy.callWhenDeath += OnPlayerDeath;
			enemy.callWhenDamage += OnPlayerDamage;
			enemy.ToStateIdle();
			mPlayerlist.Add(enemy);
			BattleCheck.Share().AddPlayer(enemy);
			if (BattleStatus.tocreateenemy > 0)
			{
				BattleStatus.tocreateenemy --;
			}
		}
		else if (mycard.get_ai_type() == EnemyAIType.ConsumerCoin)
		{
			if (center != null)
			{
				var ss = center.Substring(1, center.Length - 2).Split(',');
				Vector3 targetPos = new Vector3(float.Parse(ss[0]), float.Parse(ss[1]), float.Parse(ss[2]));
				mycard.SetSpawnPos(targetPos);
			}
			mycard.side = BasePlayer.WhichSide.Enemy;
			enemy = BattlePlayer.Create<ConsumerItem>(mycard);
			enemy.callWhenDeath += OnPlayerDeath;
			enemy.ToStateIdle();
			enemylist.Add(enemy);
			enemy.ShowAppearFx(enemy.runtimeData.isBoss);
			BattleCheck.Share().AddEnemy(enemy);
			if (BattleStatus.tocreateenemy > 0)
			{
				BattleStatus.tocreateenemy --;
			}
		}
		else if (mycard.get_ai_type() == EnemyAIType.ConsumerSpeed)
		{
			mycard.side = BasePlayer.WhichSide.Enemy;
			enemy = BattlePlayer.Create<ConsumerItem>(mycard);
			enemy.ShowAppearFx(enemy.runtimeData.isBoss);
			enemy.callWhenDeath += OnPlayerDeath;
			enemy.ToStateIdle();
			(enemy as ConsumerItem).ctype = ConsumerItem.ConsumerType.SpeedUP;
			enemylist.Add(enemy);
			BattleCheck.Share().AddEnemy(enemy);
			if (BattleStatus.tocreateenemy > 0)
			{
				BattleStatus.tocreateenemy --;
			}
		}
		else if (mycard.get_ai_type() == EnemyAIType.ConsumerTime)
		{
			mycard.side = BasePlayer.WhichSide.Enemy;
			enemy = BattlePlayer.Create<ConsumerItem>(mycard);
			enemy.ShowAppearFx(enemy.runtimeData.isBoss);
			enemy.callWhenDeath += OnPlayerDeath;
			enemy.ToStateIdle();
			(enemy as ConsumerItem).ctype = ConsumerItem.ConsumerType.TimeUp;
			enemylist.Add(enemy);
			BattleCheck.Share().AddEnemy(enemy);
			if (BattleStatus.tocreateenemy > 0)
			{
				BattleStatus.tocreateenemy --;
			}
		}
		else if (mycard.get_ai_type() == EnemyAIType.ConsumerRandBuff || mycard.get_ai_type() == EnemyAIType.ConsumerRandBuff_Pvp)
		{
			var ct = ConsumerItem.ConsumerType.RandBuff;
			if (mycard.get_ai_type() == EnemyAIType.ConsumerRandBuff_Pvp)
				ct = ConsumerItem.ConsumerType.RandBuff_Pvp;
			if (center != null)
			{
				var ss = center.Substring(1, center.Length - 2);
				var firstComma = ss.IndexOf(",");
				var sx = ss.Substring(0, firstComma);
				var aa = ss.Substring(firstComma + 1);
				firstComma = aa.IndexOf(",");
				var sy = aa.Substring(0, firstComma);
				var sz = aa.Substring(firstComma + 1);
				Vector3 targetPos = new Vector3(float.Parse(sx), float.Parse(sy), float.Parse(sz));
				mycard.SetSpawnPos(targetPos);
			}
			mycard.side = BasePlayer.WhichSide.Enemy;
			enemy = BattlePlayer.Create<ConsumerItem>(mycard);
			enemy.ShowAppearFx(enemy.runtimeData.isBoss);
			enemy.callWhenDeath += OnPlayerDeath;
			enemy.ToStateIdle();
			(enemy as ConsumerItem).ctype = ct;
			enemylist.Add(enemy);
			BattleCheck.Share().AddEnemy(enemy);
			if (BattleStatus.tocreateenemy > 0)
			{
				BattleStatus.tocreateenemy --;
			}
		}
		if (enemy != null)
			enemy.runtimeData.enemyIndex = index;
    }
	
	public BattlePlayer Summon(int enemyid, BattlePlayer owner, Spawn spawn, bool isFriend, SkillData skillData)
	{
		var enemyCard = GameInfoDatabase.FindEnemy(enemyid);
		if (enemyCard == null)
		{
			Logger.Out(GetType(), LogLevel.ERROR, "Can not find summon enemy : " + enemyid);
			return null;
		}
		
		BattleCardData data = new BattleCardData();
		data.CopyFrom(enemyCard, enemyid, owner.runtimeData.level);
		
		if(owner != null)
        {
            data.owner = owner;
            data.user_id = owner.runtimeData.user_id;
        }
		data.scene = spawn.zone_id;
		data.point = spawn.id;
		data.hit_rate = 5000;
		data.crit_hurt = 7500;
		{
			data.RealDamageRate = owner.runtimeData.RealDamageRate;
		}
        if (skillData != null && !string.IsNullOrEmpty(skillData.skill.summon_skills))
        {
            data.m_listSkillGroup.Clear();
            var skilllist = GenericHelper.ParseStringToIntList(skillData.skill.summon_skills);
            foreach (var skillid in skilllist)
            {
                data.AddEnemySkill(skillid, skillData.level);
            }
            data.SetLife(data.get_life_max());
        }
		//设置位置

		if (owner != null && data.position == 0)
		{
			data.position = 2 + owner.runtimeData.summon_count();
		}
        if (isFriend)
        {
			data.isPlayer = false;
            data.isFriend = true;
			data.side = BasePlayer.WhichSide.Self;
        }
		
        BattlePlayer p = null;
		if (data.ai_type == (int)EnemyAIType.Totem)
		{
			p = BattlePlayer.Create<Totem>(data);
		}
		else if(data.ai_type == (int)EnemyAIType.SummonTrap)
		{
			p = BattlePlayer.Create<SummonTrap>(data);
		}
        else if (isFriend)
        {
            p = BattlePlayer.Create<BattleNPC>(data);
        }
        else
        {
            p = BattlePlayer.Create<BattleEnemy>(data);
        }
		if(owner != null)
			owner.runtimeData.AddSummon(p);
        // 注册玩家死亡消息
        p.callWhenDeath += OnPlayerDeath;
        p.callWhenDamage += OnPlayerDamage;
        p.ToStateIdle();
		
		if(isFriend == false)
		{
        	mEnemylist.Add(p);
        	BattleCheck.Share().AddEnemy(p);
		}
		else
		{
            mPlayerlist.Add(p);
            BattleCheck.Share().AddPlayer(p);
		}
		p.runtimeData.ControllerID = owner.runtimeData.ControllerID;
		return p;
	}

	public void ShowAllPlayers(bool flag)
	{
		foreach(BattlePlayer p in mPlayerlist)
		{
			if(p != null)
				p.ShowUP(flag);
		}
		foreach(BattlePlayer p in mEnemylist)
		{
			if(p != null)
				p.ShowUP(flag);
		}
	}

    public BattlePlayer FindPlayer(int usercardid)
    {
        return mPlayerlist.Find(x=>x.card.userCard_id == usercardid);
    }

	private void DropItem(BattlePlayer player, Card2pb.RandRewardDetail detail, float delaytime)
	{
		EnemyAIType aitype = player.runtimeData.get_ai_type();
		bool isTreasureBox = IsTreasure(aitype);
        if (detail.type == (int)RewardType.Gold)
        {
            FXFactory.CreateSimpleFX(player.get_transform.position, Vector3.zero, "common/icon_many", null, 2f);
            TreasureDelegate.CreateDelay(player.get_transform.position, detail, delaytime);
        }
		else if (isTreasureBox)
		{
			TreasureDelegate2.CreateDelay(player.get_transform.position, detail, delaytime);
		}
		else
		{
			TreasureDelegate.CreateDelay(player.get_transform.position, detail, delaytime);
		}
    }

    public void OnPlayerDeath(BattlePlayer player)
    {
        battleSkillMgr.OnPlayerDeath(player);
        if(dragTargetPlayer == player)
        {
            LeaveDragMode();
        }
		if(player.side == BasePlayer.WhichSide.Enemy)
        {
            if (BattleUIMain.share != null)
                BattleUIMain.share.KillOne();

            if (GameRuntimeData.currentStage == 1101)
            {
                checkskillguide();
            }
			if(player.runtimeData.LIFE <= 0)
			{			
				CheckStarCondition(player);
			}
			if(player.runtimeData.isBoss
				&& (BattleStatus.battleType == BattleType.ChuangGuan || BattleStatus.battleType == BattleType.WorldBoss))
			{
			    if (enemylist.Find(s => s != null && s.runtimeData.isBoss && s.runtimeData.LIFE > 0) == null)
                {
                    foreach (var s in enemylist)
                    {
                        if (s == null || !s.IsLive()) continue;
                        s.ToStateDeath();
                        s.runtimeData.SetLife(0);
                    }
                    m_winner = Winner.Self;
                }
			}
			else if(player.runtimeData.owner == null)
			{
				if(backupPVPEnemies.Count > 0)
				{
					StartCoroutine(CreateBackupPVPEnemy(player));
				}
                else if (BattleEnemyPanel.share != null)
                {
                    BattleEnemyPanel.share.UpdateData();
                }
            }

		    var curStage = GameRuntimeData.currentStage;
            var stage = GameInfoDatabase.FindStage(curStage);
			if (stage != null && stage.battle_type == 2)
			{
				totalEnemyInWave --;
			}
            else if (BattleDataHelper.Instance.maxWave > 0)
            {
                totalEnemyInWave--;
            }
            if(totalEnemyInWave < 0)
                totalEnemyInWave = 0;

            EnemyAIType aitype = player.runtimeData.get_ai_type();
            bool isTreasureBox = IsTreasure(aitype);
            float timegap = 0.1f;
            int delaycount = 0;
            if(player.runtimeData.rewards != null)
            {
                foreach (var v in player.runtimeData.rewards)
                {
                    RewardUtils.AddReward(getRewardDetails, v);

                    DropItem(player, v, delaycount * timegap);

                    delaycount++;
                }
            }
            if(aitype == EnemyAIType.NeutralEnemy)
            {
                KilledNeutralEnemies.Add(player.runtimeData.enemyCard.id);
            }

            if (BattleStatus.battleType == BattleType.Arena)
            {
                SoundPlayer2D.share.PlayEffect("arena_enemiykill");
            }
        }
		else
		{
			if(!player.isFriend && player.runtimeData.owner == null)
			{
				BattleDataHelper.Instance.IncreaseDeadPlayer();
			}

            if (!HasBackupPlayer())
            {
                if (!player.isFriend && player.runtimeData.owner == null)
                {
                    SkillPanel.share.OnPlayeDeath(player.runtimeData.position);
                }
                if (player.isControl && BattleStatus.battleType != BattleType.RealTime3v3 && BattleStatus.battleType != BattleType.RealTime3v3_Strength)
				{
                    var index = GetPositionFromSiteIndex();
                    ChangePlayer(index, true);
                }
                if (null != SkillPanel.share)
                {
                    SkillPanel.share.UpdateUI();
                }
            }
            else if(!player.isFriend && player.runtimeData.owner == null)
            {
            }

			if(player.runtimeData.playerCard != null)
			{
				if(BattleStatus.battleType == BattleType.Relay)
				{
					ChangeRelayPlayer(0);
				}
				
				if(BattleStatus.battleType == BattleType.LawChaosBattle)
				{
					UpdateLawchaos();
				}
			}

            if (BattleStatus.battleType == BattleType.Arena)
            {
                SoundPlayer2D.share.PlayEffect("arena_allydown");
            }
		}
		
		ManaulSkillIndicator.share.Reset();
	}

private void checkskillguide()
{
	var skillpnl = SkillPanel.share;
	if(skillpnl == null)
		return;
	
	if(mpSkill1but == null)
	{
		mpSkill1but = skillpnl.GetMainPlayerSkillButton(1);
		if(mpSkill1but == null)
            return;
	}
	
	ButSkill bsk = ButSkill.Get(mpSkill1but);
	if(bsk == null)
		return;

	if(GuideManager.Share.CheckGuide(GuideType.Guide_useskill2))
	{

		bsk.skill.AddEnergy(200);
        if (GuideManager.Share.InitData(mpSkill1but.transform, GuideType.Guide_useskill2))
        {
            GuideManager.Share.FinishCurrentGuide();
            return;
        }
    }
}

    private IEnumerator OnPlayerDeathUIUpdate()
    {
        yield return new WaitForEndOfFrame();
        if(SkillPanel.share != null)
        {
            SkillPanel.share.UpdateUI();
        }
    }

    private void CheckStarCondition(BattlePlayer player)
        {
			if(player.runtimeData.isDogface)
            {
				starConditionHelper.AddNum(StarConditionType.KillEnemies);
                if(BattleDataHelper.Instance.zoneID == BattleDataHelper.Instance.MaxZone)
                {
                    starConditionHelper.AddNum(StarConditionType.KillEnemiesInBossRoom);
                }
            }
			starConditionHelper.Check(StarConditionType.KillEnemy, player.runtimeData);
			starConditionHelper.Check(StarConditionType.NotKillEnemy, player.runtimeData);
        }

		public void OnPlayerDamage(BattlePlayer attacker, BattlePlayer player, int lastlife)
		{
			if(player.side == BasePlayer.WhichSide.Enemy)
			{
                BattleBossUI.Get.OnUpdate(player, lastlife);
			}
			else
			{
				if(GameRuntimeData.currentChapter == 1 && GameRuntimeData.currentStage == 1)
				{
					StateBattleMain.share.PlayDamage();
				}
				if(BattleStatus.battleType == BattleType.Relay)
				{
					if(autoBattle || autoBattle2)
					{
						if((float)player.runtimeData.LIFE/(float)player.runtimeData.get_life_max() <= 0.1f)
						{
							player.RelayChange2Cardid = 0;
						}
					}
				}
				
				if(BattleStatus.battleType == BattleType.LawChaosBattle)
				{
				}
			}
		}

		/// <summary>
		/// 设置玩家状态为结束
		/// </summary>
		public void SetPlayerStateFinish()
		{
			if (winner == Winner.Self)
			{
				string modelname = string.Empty;
				int MagicNumber = 0;
				foreach (var p in mPlayerlist)
				{
					if (MagicNumber < p.KillMagicNumber)
					{
						MagicNumber = p.KillMagicNumber;
						modelname = p.GetModelName();
					}
				}
				if (string.IsNullOrEmpty(modelname))
				{
					modelname = mPlayerlist[0].GetModelName();
				}
				int card_id = 0;
				if (int.TryParse(new System.Text.RegularExpressions.Regex("[^0-9]").Replace(modelname, string.Empty), out card_id))
				{
					SoundPlayer2D.share.PlayVoice(card_id, ResManager.VoiceType.Win);
				}
				foreach (var p in mPlayerlist)
				{
					if (p != null)
					{
						p.ToStateVictory();
					}
				}
				MusicPlayer2D.share.PlayOnce("battle_win01", "battle_win01_bgm");
			}
			else
			{
				foreach (var p in mEnemylist)
				{
					if (p != null)
					{
						p.ToStateVictory();
					}
				}
			}
		}
		
		public void SetPlayerStateIdle()
		{
			foreach(BattlePlayer p in mPlayerlist)
			{
				p.ToStateIdle();
			}
		}

	public void TransportPlayer(int nextzone, int nextspawn)
	{
		if(isTimeout)
		{
			return;
		}

		BattleDataHelper.Instance.UpdateZoneData(nextzone, nextspawn);
		StateBattleMain.share.BeginTransport();
		
		StartCoroutine(UpdateTransport());
	}
	
	IEnumerator UpdateTransport()
	{
		Card2pb.StoryStage stage = GameInfoDatabase.FindStage(GameRuntimeData.currentStage);
		GameObject switchPrefab = ResManager.LoadNGUIRes("uiroot_switch");
		GameObject switchObj = NGUITools.AddChild(StateManager.share.ngui_2d_root, switchPrefab);
		UISprite fade_sprite = switchObj.GetComponentInChildren<UISprite>();
		
		for(float fade_timer = 0; fade_timer < 1; fade_timer += Time.deltaTime * 1.25f)
		{
	        fade_sprite.alpha = fade_timer;
			
	        yield return null;
		}
        fade_sprite.alpha = 1f;
        yield return null;

		if (stage.battle_type == 2 && stage.is_challenge == (int)ChallengeType.Relay)
		{
            foreach (var s in enemylist)
            {
                if (s != null)
                    s.DestroyMe();
            }
		    enemylist.Clear();
		}
		else
		{
            foreach (var s in enemylist)
            {
                if (s is MeteorShower)
                    s.DestroyMe();
            }
            enemylist.RemoveAll(x => x is MeteorShower);
        }
        CreateAllEnemies();

		controllerPlayer.TransportNext();

        foreach (BattlePlayer p in mPlayerlist)
        {
            p.isDraged = false;
			if(p != controllerPlayer)
			{
				if(p.runtimeData.get_ai_type() == EnemyAIType.Friend && !p.runtimeData.FriendFollow)
				{
					p.runtimeData.FriendFollow = true;
					continue;
				}

                p.TransportNext();
			}
        }
		
		if(BattleStatus.battleType == BattleType.Relay)
		{
			Vector3 desPos = controllerPlayer.get_transform.position;
			desPos.x += 10000;
			foreach(RelayPlayer p in RelayPlayerList)
			{
				if (null != p.p && p.p != controllerPlayer)
				{
					p.p.SetAgentPosition(desPos);
					p.p.czoneid = BattleDataHelper.Instance.zoneID;
				}
			}
		}

		BattleUIMain.share.Pass();
		ResManager.ClearUp();

        if (BattleStatus.ToShowBoss)
        {
            StoryScene scene = null;
            scene = GameInfoDatabase.FindBossScene(GameRuntimeData.currentStage);
            Card2pb.StoryStage s = GameInfoDatabase.FindStage(GameRuntimeData.currentStage);
            if (s != null)
            {
                if (ShowBossGo == null)
                {
                    string openshow = s.openshow;
                    if (!string.IsNullOrEmpty(openshow))
                    {
                        string[] openShowArray = openshow.Split('_');
                        if (openShowArray != null && openShowArray.Length >= 2)
                        {
                            string openshow_name = openShowArray[1];
                            string openshow_filename = "openshow";
                            if (openShowArray.Length == 3)
                                openshow_filename = "openshow_gl";
                            var ogo = ResManager.LoadCardModel(openshow_name, openshow_filename);
                            if (ogo != null)
                            {
                                ReserveOpenShow(scene, ogo, BattleStatus.ToShowBoss);
                            }
                        }
                    }
				}
            }

            ResManager.LoadNGUIRes("uiroot_win_pve_2d");
        }

		SoundPlayer2D.share.Stop();
		SoundPlayer2D.share.PlayEffect("battle_areamove");
		
        for(float fade_timer = 1; fade_timer > 0; fade_timer -= Time.deltaTime * 1.25f)
		{
            fade_sprite.alpha = fade_timer;
		
            yield return null;
		}

        fade_sprite.alpha = 0f;
        yield return null;
		Destroy(switchObj);
		StateBattleMain.share.EndTransport();

		System.GC.Collect();
	}

	public bool IsInShowBoss()
	{
		return BattleStatus.ToShowBoss != null || ShowBossGo != null && ShowBossGo.activeSelf || BattleCamera.share.currentState is CameraStateShowBoss;
	}

	public void OnUpdate()
	{
		if(m_pasueGame==false)
		{
			changePlayerTimer -= Time.deltaTime;
			if(changePlayerTimer < 0.0f)
			{
				changePlayerTimer = -1.0f;
			}
		}

		for (int i=0; i<mPlayerlist.Count; ++i)
		{
			BattlePlayer p = mPlayerlist[i];
			if (p != null)
			{
				if(m_pasueGame==false || (p.currentState as PlayerStateSkill) != null || (p.currentState as PlayerStateSkill2) != null)
				{
					p.OnUpdate();
				}
			}
		}
		
		for (int i=0; i<mEnemylist.Count; ++i)
		{
			BattlePlayer enemy = mEnemylist[i];
			if (enemy != null)
			{
				if(m_pasueGame==false || (enemy.currentState as PlayerStateSkill) != null || (enemy.currentState as PlayerStateSkill2) != null)
				{
					enemy.OnUpdate();
				}
			}
            else
            {
                mEnemylist.Remove(enemy);
                i--;
            }
		}

		if (BattleStatus.ToShowBoss != null)
		{
			StoryScene scene = null;
			scene = GameInfoDatabase.FindBossScene(GameRuntimeData.currentStage);
			Card2pb.StoryStage s = GameInfoDatabase.FindStage(GameRuntimeData.currentStage);
			if (s != null)
			{
				if (ShowBossGo == null)
				{
					string openshow = s.openshow;
					if (!string.IsNullOrEmpty(openshow) && !HasReservedOpenShow())
					{
						string[] openShowArray = openshow.Split('_');
						if (openShowArray != null && openShowArray.Length >= 2)
						{
							string openshow_name = openShowArray[1];
							string openshow_filename = "openshow";
							if (openShowArray.Length == 3)
								openshow_filename = "openshow_gl";
							var ogo = ResManager.LoadCardModel(openshow_name, openshow_filename);
							if (ogo)
							{
								ReserveOpenShow(scene, ogo, BattleStatus.ToShowBoss);
							}
						}
					}
				}

				if (ShowBossGo)
				{
					ShowBossGo.SetActive(true);
					string szShowBossName = s.openshow;
					szShowBossName = szShowBossName.Substring(9);
					szShowBossName = szShowBossName.Trim();
					GameObject objShowbossBody = GenericHelper.FindChildByName(ShowBossGo, szShowBossName);
					mShowBoassAnimation = objShowbossBody.GetComponent<Animation>();
					if (mShowBoassAnimation != null)
					{
						mShowBoassAnimation.Play();

						var enemyCard = BattleStatus.ToShowBoss.card.enemyCard;
						if (enemyCard != null)
						{
							MusicPlayer2D.share.Stop();
							SoundPlayer2D.share.Stop();
                            float bossAudioDuration = 0;

                            int card_id = 0;
                            if (enemyCard.model.IndexOf("hero") > -1
                                && int.TryParse(new System.Text.RegularExpressions.Regex("[^0-9]").Replace(enemyCard.model, string.Empty), out card_id))
                            {
                                bossAudioDuration = SoundPlayer2D.share.PlayVoice(card_id, ResManager.VoiceType.Boss);
                            }

							var story_scene = GameInfoDatabase.FindStoryScene(9999);//boss openshow bgm
							if (story_scene != null)
							{
								StartCoroutine(BattleStatus.PlayMusicDelay(story_scene.music, bossAudioDuration));
							}
						}

                        for (int i = 0; i < mEnemylist.Count; ++i)
                        {
                            var player = mEnemylist[i];
                            if (player == null)
                                continue;

                            player.ShowUP(false);
                        }

						for(int i = 0; i < mPlayerlist.Count; ++i)
						{
							BattlePlayer player = mPlayerlist[i];
							if(player == null)
								continue;

							player.ShowUP(false);
						}
					}
					else
					{
						Destroy(ShowBossGo);
						ShowBossGo = null;
					}
				}
			}

			BattleStatus.ToShowBoss = null;
		}
		
		if (ShowBossGo && ShowBossGo.activeSelf)
		{
			bool bEscapeShowBoss = false;
			StageInfo pCurStageInfo = GameRuntimeData.StoryInfo.GetStageInfo(GameRuntimeData.currentStage);
			if (pCurStageInfo.IsPass)
			{
				bEscapeShowBoss = Input.GetMouseButtonDown(0);
			}
			if (!mShowBoassAnimation.isPlaying || bEscapeShowBoss)
			{
				Destroy(ShowBossGo);
				ShowBossGo = null;
				m_pasueGame = false;
				for (int i = 0; i < mEnemylist.Count; ++i)
				{
					BattlePlayer player = mEnemylist[i];
					if (player == null)
						continue;

					player.ShowUP(true);
				}

				for(int i = 0; i < mPlayerlist.Count; ++i)
				{
					BattlePlayer player = mPlayerlist[i];
					if(player == null)
						continue;

					player.ShowUP(true);
				}
				if (BattleStatus.battleType == BattleType.ChuangGuan && GuideManager.Share.CheckGuide(GuideType.Guide_stage2_Gank))
				{
					StopCoroutine ("DelayBossGank");
					StartCoroutine("DelayBossGank");
				}
			}
			else
			{
				m_pasueGame = true;
			}
		}

		if (m_pasueGame)
			return;
		
		if(m_winner != (int)Winner.NoResult)
			return;


		Vector3 tpos = Vector3.zero;
		bool needway = FindClosestEnemy(ref tpos);
		if(needway)
		{
			ShowWayHint(controllerPlayer.get_transform.position, tpos);
		}
		else
		{
			HideWayHint();
		}

		if(m_hitground)
		{
			CreateIndicator(m_hitgroundPos);
		}

        UpdateTDEnemies();
		ManaulSkillIndicator.share.OnUpdate();
		
		var curStage = GameRuntimeData.currentStage;
		var stage = GameInfoDatabase.FindStage(curStage);
		if(stage != null)
		{
			var events = stage.event_id;
			var eventList = events.Split(',');

			for (var i=0; i<eventList.Length; ++i)
            {
                int iEvent = 0;
                int.TryParse(eventList[i], out iEvent);
                var storyEvent = GameInfoDatabase.FindStoryEvent(iEvent);
                if (storyEvent != null)
				{
					if (storyEvent.temp > 0)
						continue;
					var currentZone = BattleDataHelper.Instance.zoneID;
					if (storyEvent.type == 1 && storyEvent.map == currentZone)
					{
						EnemySpawn enemspwn = LevelManager.share.FindEnemySpawn(currentZone, storyEvent.trigger_value);
						if (enemspwn != null)
						{
							Transform center = enemspwn.getTransform;
							
							Vector3 dis = controllerPlayer.get_transform.position - center.position;
							if (dis.magnitude < storyEvent.radius)
							{
								int tocreate = storyEvent.object_number;
								var targetid = storyEvent.object_id;
								EnemyProperty ep = null;
								for (int j=0; j<BattleStatus.battleInfo.storyProperty.eventEnemyProperty.Count; ++j)
                                {
                                    if (BattleStatus.battleInfo.storyProperty.eventEnemyProperty[j].enemy_id == targetid)
									{
										ep = BattleStatus.battleInfo.storyProperty.eventEnemyProperty[j];
										BattleStatus.battleInfo.storyProperty.eventEnemyProperty.RemoveAt(j);
										break;
									}
								}
								if (ep != null)
								{
									for (int j=0; j<tocreate; ++j)
									{
										var newep = new EnemyProperty();
										EnemyPropertyExtension.Copy(newep, ep);
										if(ep.rewards.Count > 0) { newep.rewards.AddRange(ep.rewards); ep.rewards.Clear();}//任务怪互动掉落的就是宝箱物品分配时候再处理
										newep.name = storyEvent.name();
										newep.scene = currentZone;
										newep.point = storyEvent.spawn;
										newep.group = storyEvent.group;
										BattleStatus.tocreateenemy++;
										float delay = newep.delay + j * 0.1f;
										StartCoroutine(share.CreateTmpEnemy(delay, newep, j));
									}
								}
								storyEvent.temp = 1;
							}
						}
					}
				}
            }
		}

		FPSUpdate();
	}

	  private IEnumerator DelayBossGank()
	  {
			yield return new WaitForSeconds (1.0f);
			if (BattleStatus.battleType == BattleType.ChuangGuan) {
				if (GuideManager.Share.InitData (StateBattleMain.share.uiroot.transform, GuideType.Guide_stage2_Gank)) {
					StartCoroutine ("DelayPause");
				}
			}
	  }
	  private IEnumerator DelayPause()
	  {
		yield return new WaitForSeconds (1.2f);
		Vector3 pos = BattleCamera.share.battleCamera.WorldToScreenPoint(enemyBoss.transform.position);
		pos.z = 0;
		Vector3 uiPos = UICamera.currentCamera.ScreenToWorldPoint(pos);
		StateBattleMain.share.ShowhandGuide (uiPos);
		GankTargetPlayer = null;
		IsStartGankGuide = true;
	  }

	public void PlayerSkillGuide(BattlePlayer p)
	{
		if(GameRuntimeData.currentChapter == 1)
		{
			for(int i=0;i<5;i++)
			{
				BattlePlayer pp = BattleManager.share.GetPlayer(i + 1);

				if (pp != p)
					continue;
				
				if(pp != null)
				{
                    StateBattleMain.share.EnemyDamage(i);
				}
			}
		}
	}
	

	public void PlayerUseSkill(int playerid, int skillid)
	{
		foreach(BattlePlayer p in mPlayerlist)
		{
			if(p != null && p.card.card_id == playerid)
			{
				p.ManualExecuteSkill(skillid);
				break;
			}
		}
	}

	public BattlePlayer FindPlayerByPlayerId(int playerid)
	{
		foreach(BattlePlayer p in mPlayerlist)
		{
			if(p != null && p.card.card_id == playerid)
			{
				return p;
			}
		}
		return null;
	}

	public BattlePlayer FindEnemy(int enemyid)
	{
		foreach(BattlePlayer p in mEnemylist)
        {
            if (p != null && p.card.card_id == enemyid)
            {
                return p;
            }
        }
        return null;
	}

	public void EnemyMoveOut()
	{
		foreach(BattlePlayer p in mEnemylist)
		{
			if(p!=null)
			{
				Vector3 pos = p.transform.position;
				p.transform.position = new Vector3(pos.x, pos.y - 10000, pos.z);			
			}
		}
	}

	public void EnemyMoveIn()
	{
		foreach(BattlePlayer p in mEnemylist)
		{
			if(p!=null)
			{
				Vector3 pos = p.transform.position;
				p.transform.position = new Vector3(pos.x, pos.y + 10000, pos.z);			
			}
		}
	}

	public void PlayerMoveOut()
	{
		foreach(BattlePlayer p in mPlayerlist)
		{
			if(p!=null)
			{
				Vector3 pos = p.transform.position;
				p.transform.position = new Vector3(pos.x, pos.y - 10000, pos.z);			
			}
		}
	}
	
	public void PlayerMoveIn()
	{
		foreach(BattlePlayer p in mPlayerlist)
		{
			if(p!=null)
			{
				Vector3 pos = p.transform.position;
				p.transform.position = new Vector3(pos.x, pos.y + 10000, pos.z);			
			}
		}
	}
	
	public BattlePlayer GetFirstEnemy()
	{
		if(mEnemylist.Count == 0)
		{
			return null;
		}
		return mEnemylist[0];
	}

	public void ShowEnemyLifeBar(bool flag)
	{
		foreach(BattlePlayer p in mEnemylist)
		{
			if(p != null)
				p.ShowLifebar(flag);
		}
	}

	public void SetBattleTimeout()
	{
		isTimeout = true;
		var curStage = GameRuntimeData.currentStage;
		var stage = GameInfoDatabase.FindStage(curStage);
		if(BattleStatus.battleType == BattleType.trap || BattleStatus.battleType == BattleType.Relay || BattleStatus.battleType == BattleType.UnionBoss
			|| (stage != null && stage.battle_type == 2 && stage.is_challenge == (int)ChallengeType.Relay))
		{
            m_winner = Winner.Self;
        }
		else if (BattleStatus.isRealtimePVPRobot)
		{
			float HPPercent1 = 0f;
			float MaxHP1 = 0f;
			float HPPercent2 = 0f;
			float MaxHP2 = 0f;
			foreach (var a in mPlayerlist)
			{
				HPPercent1 += a.card.LIFE;
				MaxHP1 += a.card.BaseLifeMax;
			}
			foreach (var a in mEnemylist)
			{
				HPPercent2 += a.card.LIFE;
				MaxHP2 += a.card.BaseLifeMax;
			}
			var dis1 = HPPercent1 / MaxHP1;
			var dis2 = HPPercent2 / MaxHP2;
			m_winner = dis1 >= dis2 ? Winner.Self : Winner.Enemy;
		}
		else
		{
			m_winner = Winner.Enemy;
		}
	}
	public void SetBattleWin()
	{
		m_winner = Winner.Self;
	}
	public void SetBattleLose()
	{
		m_winner = Winner.Enemy;
	}

	public Winner WhoIsWin()
	{
		if(m_winner != (int)Winner.NoResult)
		{
		    switch(BattleStatus.battleType)
		    {
				case BattleType.WorldBoss:
					if (m_winner == BattleManager.Winner.Enemy)
						foreach (var p in mEnemylist)
							if (p != null && p.runtimeData.is_boss == 1) {
								StateWorldBossMainPanel.BossDamage = p.runtimeData.LIFE;
								break;
							}
					break;

                case BattleType.DreamBoss: break;
		    case BattleType.UnionRobStar:

				break;
			case BattleType.NewUnionWar:
				NewUnionWarBattleDataHelper.StasticPlayerData(this);
			    break;
		    case BattleType.Crusade:
			    CrusadeDataHelper.StasticPlayerData(this);
			    break;
		    }
			return m_winner;
		}

		if(BattleStatus.isRealtime)
		{
			return m_winner;
		}

	    var curStage = GameRuntimeData.currentStage;
	    var stage = GameInfoDatabase.FindStage(curStage);
        bool battle_skill = false;
        if (stage != null && stage.battle_type == 2 && stage.is_challenge==(int)ChallengeType.Relay)
            battle_skill = true;
		if (get_livePlayers == 0 || BattleUIMain.share.battleTimeout)
		{
			if(BattleStatus.battleType == BattleType.UnionBoss)
			{
				m_winner = Winner.Self;	// 公会boss任务本通关就算胜利
			}
			else if(BattleUIMain.share.battleTimeout && BattleStatus.battleType == BattleType.trap)
            {
				m_winner = Winner.Self;	
            }
			else if (battle_skill)
			{
				m_winner = Winner.Self;
			}
			else
            {
                m_winner = Winner.Enemy;
            }
		}
		else if(get_liveEnemies == 0 && BattleStatus.tocreateenemy == 0)
		{
            allowAttackTreasure = false;

			if(BattleStatus.battleType == BattleType.ChuangGuan || BattleStatus.battleType == BattleType.trap  || BattleStatus.battleType == BattleType.RewardMission)
			{
				if(BattleStatus.IsFighting)
				{
					BattleStatus.IsFighting = false;
				}

                if (stage != null && stage.battle_type == 2)
                {
					if (BattleDataHelper.Instance.realWave > BattleDataHelper.Instance.maxWave || BattleDataHelper.Instance.maxWave == 0)
					{
                        m_winner = Winner.Self;
                    }
                }
                else if (BattleDataHelper.Instance.maxWave > 0)
				{
					if(BattleDataHelper.Instance.realWave > BattleDataHelper.Instance.maxWave)
                    {
                        if (BattleStatus.battleType == BattleType.trap)
                        {
                            m_winner = Winner.NoResult;
                        }
                        else
                        {
                            m_winner = Winner.Self;
                        }
                    }
                }
				else
				{
					List<LevelTransporterImpl> porters = LevelManager.share.FindTransporters(BattleDataHelper.Instance.zoneID);
					bool ishave = false;
					foreach (var porter in porters)
					{
						if (porter != null && porter.next_zone_id > 0)
						{
							porter.SetOn();
							ishave = true;
						}
					}
					if(!ishave)
					{
						if(BattleStatus.battleType == BattleType.trap)
						{
							m_winner = Winner.NoResult;
						}
						else
						{
							m_winner = Winner.Self;
						}
					}
					else
					{
						if(!BattleStatus.IsToPorter)
						{
							BattleStatus.IsStartToPorter = true;
						}
						BattleStatus.IsToPorter = true;
					}
				}
			}
			else if (battle_skill)
			{
			}
			else
            {
                m_winner = Winner.Self;
            }
		}
		else
        {
			if(get_liveEnemiesWithoutTreasure == 0)
            {
                allowAttackTreasure = true;
            }
            m_winner = Winner.NoResult;
			BattleStatus.IsToPorter = false;
			BattleStatus.IsStartToPorter = false;
        }

        if (battle_skill)
        {
                if (get_livePlayers == 0 || BattleUIMain.share.battleTimeout)
                {
                    m_winner = Winner.Self;
                }
                else if (BattleDataHelper.Instance.realWave > BattleDataHelper.Instance.maxWave
                    && get_liveEnemies == 0 && BattleStatus.tocreateenemy == 0)
                {
                    List<LevelTransporterImpl> porters = LevelManager.share.FindTransporters(BattleDataHelper.Instance.zoneID);
                    foreach (var porter in porters)
                    {
                        if (porter != null && porter.next_zone_id > 0)
                        {
                            porter.SetOn();
                        }
                    }
                }
                else
                {
                    m_winner = Winner.NoResult;
                }
            }

		if(m_winner != (int)Winner.NoResult)
		{
			EndRecordPlayTime();
		    switch(BattleStatus.battleType)
		    {
				case BattleType.WorldBoss:
					if (m_winner == BattleManager.Winner.Enemy)
					{
						foreach (var p in mEnemylist)
							if (p != null && p.runtimeData.is_boss == 1) {
								StateWorldBossMainPanel.BossDamage = p.runtimeData.LIFE;
								break;
							}
					}
					else
						StateWorldBossMainPanel.BossDamage = 0;
					break;

                case BattleType.DreamBoss: break;
			    case BattleType.UnionRobStar:
				
				break;
			    case BattleType.NewUnionWar:
				        NewUnionWarBattleDataHelper.StasticPlayerData(this);
			        break;
		        case BattleType.Crusade:
			        CrusadeDataHelper.StasticPlayerData(this);
			        break;
		    }
		}

		return m_winner;
	}

	public bool FindClosestEnemy(ref Vector3 targetpos)
	{
		if(controllerPlayer == null)
		{
			return false;
		}

		BattlePlayer closeEnemy = null;
		float dis = -1;

		Vector3 mypos = new Vector3();
		mypos.x = controllerPlayer.get_transform.position.x;
		mypos.z = controllerPlayer.get_transform.position.z;
		mypos.y = 0;

		foreach(BattlePlayer p in enemylist)
		{
			if((p == null) || !p.IsLive() || p is MeteorShower || p is Trap)
			{
				continue;
			}
			if(p.spawn == null || p.spawn.zone_id != BattleDataHelper.Instance.zoneID)
			{
				continue;
			}


			Vector3 enemyPos = new Vector3();
			enemyPos.x = p.get_transform.position.x;
			enemyPos.z = p.get_transform.position.z;
			enemyPos.y = 0;

			float enemyDis = Vector3.Distance(mypos, enemyPos);
			if(enemyDis < dis || dis < 0)
			{
				dis = enemyDis;
				closeEnemy = p;
			}
		}

		if(dis < 8 && closeEnemy != null)
		{
			return false;
		}

		if(closeEnemy == null)
		{
			LevelTransporterImpl porter = LevelManager.share.FindTransporter(BattleDataHelper.Instance.zoneID, TransporterType.Main);
			if(porter && porter.IsOn)
			{
				targetpos = porter.transform.position;
                return true;
			}
            else
            {
                return false;
            }
		}

		targetpos = closeEnemy.get_transform.position;

		return true;
	}
	
	public	BattlePlayer GetEnemyInTargetRange(float range)
	{
		float leastrange = range;
		BattlePlayer target = null;
		Vector3 mypos = new Vector3();
		mypos.x = controllerPlayer.get_transform.position.x;
		mypos.z = controllerPlayer.get_transform.position.z;
		mypos.y = 0;
		
		foreach(BattlePlayer p in controllerPlayer.GetEnemyList())
		{
			if((p == null) || !p.IsLive() || p is MeteorShower || p is Trap)
			{
				continue;
			}
			if(p.spawn == null || p.spawn.zone_id != BattleDataHelper.Instance.zoneID)
			{
				continue;
			}
			
			Vector3 enemyPos = new Vector3();
			enemyPos.x = p.get_transform.position.x;
			enemyPos.z = p.get_transform.position.z;
			enemyPos.y = 0;
			
			float dis = Vector3.Distance(mypos, enemyPos);
			if(dis < leastrange)
			{
				leastrange = dis;
				target = p;
			}
		}
		
		return target;
	}

	// 摇杆模式
	private float angleOfJoyStick = 0;
	private bool handledJoyStick = true;
	public void OnJoystick(float angle)
	{
		angleOfJoyStick = angle;
		handledJoyStick = false;
	}

    private bool m_hitground = false;
    public bool hitground { get { return m_hitground; } }
	private Vector3 m_hitgroundPos = new Vector3();

    private void UpdateInputSkill()
    {
        var skill = m_curSkillSelectTargetPlayer.currentSkill;
        if (skill == null)
            return;

		var state = m_curSkillSelectTargetPlayer.stateskill2;
        if(state == null)
            return;

        m_hitground = false;
        bool isMouseDown = Input.GetMouseButtonDown(0);
        bool isMouseDrag = Input.GetMouseButton(0);
        bool isMouseUp = Input.GetMouseButtonUp(0);

        if(Input.touchCount > 1)
            return;

        bool isHit = false;
        _clickUI = false;
        _isControlPlayer = false;

        if(isMouseDrag)
        {
			if (StateManager.share.ngui_2d_camera != null)
			{
				Ray uiray = StateManager.share.ngui_2d_camera.ScreenPointToRay(Input.mousePosition);
				LayerMask uimask = 1 << LayerMask.NameToLayer("ngui");
				RaycastHit uiinfo;
				isHit = Physics.Raycast(uiray, out uiinfo, 1000, uimask);
				if (isHit)
				{
					_clickUI = true;
					return;
				}
			}

            RaycastHit info;
            if (skill.objectiv == ObjectivType.Single && skill.triger != TrigerType.NoTraceShot)
            {
                if (skill.target == TargetType.Friend)
                {
                    SetPlayerCollider(true, false);
                }
                else
                {
                    SetPlayerCollider(false, true);
                }
                int mask_player = 1 << LayerMask.NameToLayer("player");
                int mask_controlskill = 1 << LayerMask.NameToLayer("cam_effects");
                int mask = mask_player | mask_controlskill;
                Ray ray = BattleCamera.share.battleCamera.ScreenPointToRay(Input.mousePosition);
                isHit = Physics.Raycast(ray, out info, 1000, mask);
                SetPlayerCollider(true, true);
            }
            else
            {
                isHit = false;
                info = default(RaycastHit);
            }

            if (isHit)
            {
                BattlePlayer target = info.transform.gameObject.GetComponent<BattlePlayer>();
				state.OnClickDown(target, target.get_transform.position);
                return;
            }
            else
            {
                Ray ray = BattleCamera.share.battleCamera.ScreenPointToRay(Input.mousePosition);
                LayerMask mask = 1 << LayerMask.NameToLayer("ground");
                isHit = Physics.Raycast(ray, out info, 1000, mask);
                if(isHit)
                {
					state.OnClickDown(null, info.point);
                }
            }
        }
        if(isMouseUp)
        {
            state.OnClickUp();
        }
    }

    private void ChooseTarget()
    {
        if (Input.touchCount > 1)
            return;

        m_hitground = false;
        bool isMouseDown = Input.GetMouseButtonDown(0);
        bool isMouseDrag = Input.GetMouseButton(0);
        bool isMouseUp = Input.GetMouseButtonUp(0);

        bool isHit = false;
        _clickUI = false;
        _isControlPlayer = false;

        if (isMouseDrag)
        {
			if (StateManager.share.ngui_2d_camera != null)
			{
				Ray uiray = StateManager.share.ngui_2d_camera.ScreenPointToRay(Input.mousePosition);
				LayerMask uimask = 1 << LayerMask.NameToLayer("ngui");
				RaycastHit uiinfo;
				isHit = Physics.Raycast(uiray, out uiinfo, 1000, uimask);
				if (isHit)
				{
					_clickUI = true;
					return;
				}
			}

            Ray ray = BattleCamera.share.battleCamera.ScreenPointToRay(Input.mousePosition);
            LayerMask mask = 1 << LayerMask.NameToLayer("player");
            RaycastHit info;
            isHit = Physics.Raycast(ray, out info, 1000, mask);
            if (isHit)
            {
                BattlePlayer target = info.transform.gameObject.GetComponent<BattlePlayer>();
                if(target.side != controllerPlayer.side || target.runtimeData.isTreasure)
                {
					GankTargetPlayer = target;
                    ConcentrateFire(target);
                }
                else
                {
                    SetDragTarget(target);
                }
            }
            else
            {
                ray = BattleCamera.share.battleCamera.ScreenPointToRay(Input.mousePosition);
                mask = 1 << LayerMask.NameToLayer("ground");
                isHit = Physics.Raycast(ray, out info, 1000, mask);
                if (isHit)
                {
                    m_hitground = true;
                    m_hitgroundPos = info.point;
                }
            }
        }
    }
	public void EndDragGuide()
	{
		if (GuideManager.Share.IsCurrentGuide(GuideType.Guide_2ndChuangGuan_StartDrag))
		{
			Time.timeScale = 1f;
			IsStartDragGuide = false;
			GuideManager.Share.FinishCurrentGuide ();
			if (GuideManager.Share.InitData (null, GuideType.Guide_2ndChuangGuan_EndDrag)) {
				GuideManager.Share.FinishCurrentGuide ();
			}
			if(fxPlayerIndicator!=null)
				Destroy(fxPlayerIndicator);

		}
	}


    private void UpdateInputMove()
    {
		if (IsStartDragGuide) {
			if (fxPlayerIndicator == null) {
				GameObject go = ResManager.LoadFXRes ("common/fx_skill_line_new", true);
				fxPlayerIndicator = GameObject.Instantiate (go);
			}
			if (GuidePlayer == null) {
				GuidePlayer = playerlist.Find ((BattlePlayer s) => {
					return s.card.card_id == 3008;
				});
			}
			if (fxPlayerIndicator != null && GuidePlayer != null && isGuidePlayer == false) {
				fxPlayerIndicator.transform.position = GuidePlayer.transform.position;
				fxPlayerIndicator.transform.localScale = new Vector3 (1, 1, 5);
				fxPlayerIndicator.transform.localRotation = Quaternion.Euler (new Vector3 (0, 100, 0));
				isGuidePlayer = true;
			}
			ChooseTarget ();
			if (dragTargetPlayer != null && dragTargetPlayer.card.card_id == 3008) {
				EndDragGuide ();
			}
		}

		if (IsStartGankGuide) {
			ChooseTarget ();
			if (GankTargetPlayer != null) {
				IsStartGankGuide = false;
				Time.timeScale = 1;
				StateBattleMain.share.HideHandGuide ();
				GuideManager.Share.FinishCurrentGuide ();
			}
		}
		if (Time.timeScale < 0.01f)
			return;
        ChooseTarget();
    }

    BattleNPC dragTargetPlayer;
    GameObject fxDragPlayerIndicator;
    GameObject fxDragEnableIndicator;
    GameObject fxDragDisableIndicator;
    Vector3 dragTargetPos;
	GameObject fxPlayerIndicator;
	private BattlePlayer GuidePlayer = null;
	private bool isGuidePlayer = false;
	private BattlePlayer GankTargetPlayer = null;
	public bool IsStartDragGuide = false;
	public bool IsStartGankGuide = false;

    private void SetDragTarget(BattlePlayer p)
    {
        if (BattleStatus.IsPVPMode())
            return;// pvp can't move character
        dragTargetPlayer = p as BattleNPC;
        if (dragTargetPlayer)
        {
            if (fxDragPlayerIndicator == null)
            {
                GameObject prefab = ResManager.LoadFXRes("select/fx_enemy_j1", true);
                fxDragPlayerIndicator = NGUITools.AddChild(dragTargetPlayer.gameObject, prefab);
                fxDragPlayerIndicator.SetActive(true);
            }
            DestroyIndicator();
        }
    }

    private void ConcentrateFire(BattlePlayer target)
    {
        controllerPlayer.SetLockTarget(target, true, true);
        controllerPlayer.HasStrategyTarget = false;
        controllerPlayer.selectTargetHelper.SetLockedTarget(target);
        foreach (BattlePlayer p in playerlist)
        {
            if (p == null || p == controllerPlayer || !p.IsLive() || p.IsRelive())
            {
                continue;
            }
            p.SetLockTarget(target, false);
            p.selectTargetHelper.SetLockedTarget(target);
        }

        DestroyIndicator();
    }

    private void SetPlayerCollider(bool playerEnable, bool enemyeEnable)
    {
        foreach(BattlePlayer playerHero in playerlist)
        {
            if(playerHero == null)
            {
                continue;
            }
            BoxCollider boxCollider = playerHero.GetComponent<BoxCollider>();
            if (boxCollider != null)
            {
                boxCollider.enabled = playerEnable;
            }
        }
        foreach (BattlePlayer enemyHero in enemylist)
        {
            if (enemyHero == null)
            {
                continue;
            }
            BoxCollider boxCollider = enemyHero.GetComponent<BoxCollider>();
            if (boxCollider != null)
			{
				boxCollider.enabled = enemyeEnable;
			}
        }
    }

    private void UpdateHeroMove()
    {
        if (winner != (int)Winner.NoResult)
            return;

        bool isMouseDrag = Input.GetMouseButton(0);
        bool isMouseUp = Input.GetMouseButtonUp(0);

        if (!isMouseDrag && !isMouseUp)
        {
            LeaveDragMode();
            return;
        }

        bool isMoveSkill = false;
        bool cannotMove = CannotMove(controllerPlayer, out isMoveSkill);

        bool isHit = false;
        if(isMouseDrag)
        {
            Ray ray = BattleCamera.share.battleCamera.ScreenPointToRay(Input.mousePosition);
            LayerMask mask = 1 << LayerMask.NameToLayer("ground");
            RaycastHit info;
            isHit = Physics.Raycast(ray, out info, 1000, mask);
            if (isHit)
            {
                if(fxDragEnableIndicator == null)
                {
                    GameObject prefab = ResManager.LoadFXRes(PlayerStateSkill2.InsideRect, true);
                    fxDragEnableIndicator = GameObject.Instantiate(prefab);
                }

                if(fxDragDisableIndicator == null)
                {
                    GameObject prefab = ResManager.LoadFXRes("common/fx_skill_line_1", true);
                    fxDragDisableIndicator = GameObject.Instantiate(prefab);
                }

                GameObject displayObject = fxDragEnableIndicator;
                if(cannotMove)
                {
                    displayObject = fxDragDisableIndicator;
                    fxDragEnableIndicator.SetActive(false);
                }
                else
                {
                    displayObject = fxDragEnableIndicator;
                    fxDragDisableIndicator.SetActive(false);
                }
                dragTargetPos = info.point;

                Transform t = dragTargetPlayer.get_transform;
                Vector3 pos = t.position;
                float dist = Vector3.Distance(pos, dragTargetPos);

                float WIDTH = 0.6f;
                Vector3 p = dragTargetPos - pos;
                Quaternion q = Quaternion.LookRotation(p);
                displayObject.transform.localScale = new Vector3(WIDTH, 1, dist);
                displayObject.transform.position = pos;
                displayObject.transform.rotation = q;
                displayObject.SetActive(true);

                if(!cannotMove)
                {
                    float speed = dragTargetPlayer.runtimeData.get_move_speed();
                    if(isMoveSkill)
                    {
                        dragTargetPlayer.SetAIDestination(dragTargetPos, speed, 0, false, false, true);
                    }
                    else
                    {
                        dragTargetPlayer.SetAIDestination(dragTargetPos, speed, 0, false, false, true);
                        dragTargetPlayer.ToStateMoveForward(true);
                        dragTargetPlayer.HasStrategyTarget = true;
                        dragTargetPlayer.RemoveLockEffect();
                    }
                    dragTargetPlayer.RotateTo(dragTargetPos, 300.0f);
                    dragTargetPlayer.isDraged = true;
                }
            }
        }
        else if(isMouseUp)
        {
            if(dragTargetPlayer != null)
            {
				dragTargetPlayer.SetLockTarget (null, false);
				dragTargetPlayer.RemoveLockEffect ();
				
				dragTargetPlayer.ToStateIdle ();
				dragTargetPlayer.isDraged = false;
            }
            LeaveDragMode();
        }
    }

    private void LeaveDragMode()
    {
        if(dragTargetPlayer)
        {
            dragTargetPlayer = null;
        }
        if (fxDragPlayerIndicator)
        {
            Destroy(fxDragPlayerIndicator);
            fxDragPlayerIndicator = null;
        }
        if(fxDragEnableIndicator)
        {
            Destroy(fxDragEnableIndicator);
            fxDragEnableIndicator = null;
        }
        if(fxDragDisableIndicator)
        {
            Destroy(fxDragDisableIndicator);
            fxDragDisableIndicator = null;
        }
    }

    public void OnBattleFinish()
    {
        if(mWayHint != null)
        {
            HideWayHint();
        }
        LeaveDragMode();
    }

    private void UpdateLeaderMove(bool isMouseUp)
    {
        bool isMoveSkill = false;
        if(CannotMove(controllerPlayer, out isMoveSkill))
        {
            return;
        }
        float gap = 1.0f;
        if(isMouseUp)
        {
            gap = 2.0f;
        }

        float dist = 9999.0f;
        BattlePlayer minTarget = null;
        foreach(BattlePlayer p in controllerPlayer.GetEnemyList())
        {
            if(p == null || !p.IsLive() || p.IsRelive())
            {
                continue;
            }
			if (p is ConsumerItem) {
				continue;
			}
            Vector3 pos = m_hitgroundPos;
            float dist_to_mouse_click = Vector3.Distance(p.get_transform.position, pos);
            if(dist_to_mouse_click < dist)
            {
                dist = dist_to_mouse_click;
                minTarget = p;
            }
        }

        if(dist <= gap && minTarget != null)
        {
            controllerPlayer.SetLockTarget(minTarget, false, true);
            return;
        }

        if(isMoveSkill)
        {
            controllerPlayer.SetAIDestination(m_hitgroundPos, controllerPlayer.runtimeData.get_move_speed(), 0, false, false, true);
        }
        else
        {
            controllerPlayer.SetAIDestination(m_hitgroundPos, controllerPlayer.runtimeData.get_move_speed(), 0, false, false, true);
            controllerPlayer.ToStateMoveForward(true);
            controllerPlayer.HasStrategyTarget = true;
            controllerPlayer.RemoveLockEffect();
            if(autoBattle)
            {
                autoBattle = false;
                autoBattleHalf = true;
            }
            _isControlPlayer = true;
        }
        controllerPlayer.RotateTo(m_hitgroundPos, 300.0f);
    }

    private bool CannotMove(BattlePlayer player, out bool moveSkill)
    {
        moveSkill = false;
        if (player == null || !player.IsLive())
        {
            return true;
        }
        if (player.runtimeData.IsCharm())
        {
            return true;
        }
        if (player.currentState is PlayerStateRush
            || player.currentState is PlayerStateJumpRush
            || player.currentState is PlayerStateRelive
            || player.currentState is PlayerStateFreeze
            || player.currentState is PlayerStateFear)
        {
            return true;
        }
        if (controllerPlayer.currentState is PlayerStateSkill || controllerPlayer.currentState is PlayerStateSkill2)
        {
            if (controllerPlayer.IsSkillMove())
            {
                moveSkill = true;
            }
            else
            {
                return true;
            }
        }
        return false;
    }

    public bool IsPlayingSkillShowTimeEffect()
    {
        for(int i=0; i<mPlayerlist.Count; ++i)
        {
            BattlePlayer p = mPlayerlist[i];
            if(p != null)
            {
                PlayerStateSkill2 skill2 = p.currentState as PlayerStateSkill2;
                if((p.currentState as PlayerStateSkill2) != null && skill2.Vars.bShowTimeEffect)
                {
                    return true;
                }
            }
        }
        return false;
    }

	public bool ChangePlayer(int targetposition, bool force=false)
	{
		if(changePlayerTimer > 0 && !force)
		{
			return false;
		}

		bool needUpdateEffector = false;
		if(controllerPlayer == null || !controllerPlayer.IsLive())
		{
			needUpdateEffector = true;
		}

		if(targetposition > 0 && targetposition != controllerPlayer.runtimeData.position)
		{
			    BattlePlayer p = playerlist.Find(delegate (BattlePlayer plyr) { return plyr.runtimeData.position == targetposition; });
			    if(p != null)
			    {
				    ManaulSkillIndicator.share.Reset();

				    mControlledPlayer = p;
					if (!(mControlledPlayer.currentState is PlayerStateSkill) &&
					    !(mControlledPlayer.currentState is PlayerStateSkill2) &&
					    !(mControlledPlayer.currentState is PlayerStateJumpRush) &&		
					    !(mControlledPlayer.currentState is PlayerStateRush))
					{
						mControlledPlayer.runtimeData.RemoveSkill();
						mControlledPlayer.RemoveLockEffect();
					}

					BattleCamera.share.LOCK = false;
					BattleCamera.share.ToStateChangePlayer();
					
                    if(_changePlayerIndicator != null)
                    {
                        Destroy(_changePlayerIndicator);
                    }
                    _changePlayerIndicator = FXFactory.CreateSimpleFX(mControlledPlayer.stTag.position,
                        Vector3.zero, "select/fx_zhishi_red", mControlledPlayer.get_transform, 2);

                    var p_ = mControlledPlayer.stTag.position;
                    p_.y += 1;

				    SkillPanel.share.UpdateUI();
					starConditionHelper.AddNum(StarConditionType.ChangeLeader);
					foreach (var enemyp in enemylist)
					{
						if (enemyp == null || !(enemyp is BattleEnemy) || !enemyp.IsLive() || enemyp.IsRelive())
							continue;
						(enemyp as BattleEnemy).ResetAlert();
					}
			    }
		}

		if(!needUpdateEffector)
			changePlayerTimer = 0.5f;

		return true;
	}

    public void OnChangePlayerFinish()
    {
        BattleCamera.share.ToStateMain();
    }

    int buid = 1;	
    internal int GetBUID()
    {
        return buid++;
    }

    public void UpdateInput()
    {
        if(!BattleStatus.networkReady || !battleStart)
            return;

        if(BattleStatus.battleType == BattleType.Arena)
            return;

        if (BattleCamera.share.currentState is CameraStateShowBoss)
            return;

		if(!(StateBattleManager.share.current is StateBattleMain))
			return;

        if (IsStartDragGuide) {
			Time.timeScale = 0;
		}
		if (IsStartGankGuide) {
			Time.timeScale = 0;
		}
        if (m_curSkillSelectTargetPlayer != null)
        {
            UpdateInputSkill();
        }
        else if(dragTargetPlayer != null)
        {
            UpdateHeroMove();
        }
        else if(!JoyStickOn)
        {
            UpdateInputMove();
        }
    }

    public bool JoyStickOn;
	
    public void UpdateInputJoyStick()
    {
        if(handledJoyStick)
        {
            return;
        }

        bool isMoveSkill = false;
        if(CannotMove(controllerPlayer, out isMoveSkill))
        {
            return;
        }
    }

    public static bool IsTreasure(EnemyAIType aiType)
    {
        return aiType == EnemyAIType.TreasureBox || aiType == EnemyAIType.HideTreasure || aiType == EnemyAIType.Tub;
    }

	public void DestroyMe()
	{
		BattleManager.mShare = null;
	}
	
    private int _SetSitePosition(List<BattlePlayer> list, List<Vector3> listPos, int lineMax, int curLine)
    {
        if (list == null)
            return curLine;
        if (list.Count == 0)
            return curLine;

        var index = lineMax * curLine;
        if (index < 0)
            return curLine;

        if (listPos == null)
            return curLine;
        if (index+2 >= listPos.Count)
            return curLine;

        if (list.Count == 1)
        {
            list[0].transform.position = listPos[index + 1];
        }
        else if (list.Count == 2)
        {
            list[0].transform.position = listPos[index + 0];
            list[1].transform.position = listPos[index + 2];
        }
        else if (list.Count == 3)
        {
            list[0].transform.position = listPos[index + 0];
            list[1].transform.position = listPos[index + 1];
            list[2].transform.position = listPos[index + 2];
        }
        ++curLine;

        return curLine;
    }

    public void SetPlayerSitPosition(List<BattlePlayer> playerList, Transform rootTrans, bool isRecord)
    {
        if (BattleStatus.battleType == BattleType.Arena)
            return; // 竞技场不用做位置摆放, 因为血条显示需要依赖玩家的在场位置
			
		if (BattleStatus.battleType == BattleType.Relay)
            return; // 接力赛不用做位置摆放, 因为血条显示需要依赖玩家的在场位置	

        if (playerList == null)
            return;
        if (null == rootTrans)
            return;


        if (playerList.Count < 2)
            return;
        List<Vector3> listPos = new List<Vector3>();
        var height = 2.0f;
		for (int j = 1; j < 10; j++)
            listPos.Add(BattlePlayer.GetSitePosition(rootTrans, j, rootTrans.position, 2.0f, (int)height));

        int lineMax = 3;
        int curLine = 3;
		
		List<BattlePlayer> front = new List<BattlePlayer>();
        List<BattlePlayer> backup = new List<BattlePlayer>();
        List<BattlePlayer> top = new List<BattlePlayer>();
        List<BattlePlayer> bottom = new List<BattlePlayer>();

        List<BattlePlayer> applyPlayers = new List<BattlePlayer>();
        foreach (var p in playerList)
        {
            if (null == p || null == p.runtimeData.playerCard)
                continue;
			if (GameRuntimeData.IsServant(p.runtimeData.position))
				continue;
            applyPlayers.Add(p);
        }
        if (applyPlayers.Count == 0)
            return;

        applyPlayers.Sort((a, b) => a.runtimeData.site.CompareTo(b.runtimeData.site));
        
        foreach (var p in applyPlayers)
        {
            if (p.runtimeData.site == 0)
            {
			    if (front.Count < lineMax)
			    {
			    	front.Add(p);
			    }
			    else
			    {
			    	backup.Add(p);
			    }
			}
			else if (p.runtimeData.site == 1)
			{
                if (backup.Count < lineMax)
                {
                    backup.Add(p);
                }
                else
                {
                    bottom.Add(p);
                }
			}
			else
			{
				if (bottom.Count < lineMax)
				{
					bottom.Add(p);
				}
				else
				{
					backup.Add(p);
				}
			}

        }

        if (front.Count > 0)
            curLine--;
        if (backup.Count > 0)
            curLine--;
        if (bottom.Count > 0)
            curLine--;
		
		curLine = _SetSitePosition(front, listPos, lineMax, curLine);
        curLine = _SetSitePosition(backup, listPos, lineMax, curLine);
        curLine = _SetSitePosition(bottom, listPos, lineMax, curLine);


        if (isRecord)
        {
            foreach (var p1 in playerList)
            {
                if (null == p1 || null == p1.runtimeData.playerCard)
                    continue;
				if (GameRuntimeData.IsServant(p1.runtimeData.position))
					continue;
                foreach (var p2 in playerList)
                {
                    if (null == p2 || null == p2.runtimeData.playerCard)
                        continue;
					if (GameRuntimeData.IsServant(p2.runtimeData.position))
						continue;

                    if (p1 == p2)
                    {
                        var bak_pos = p1.get_transform.position;
                        p1.get_transform.position = listPos[7];
                        var locPos = p1.get_transform.InverseTransformPoint(bak_pos);
                        p1.SetOtherLocalPosition(p2, locPos);
                        p1.get_transform.position = bak_pos;
                    }
                    else
                    {
                        var otherPos = p2.get_transform.InverseTransformPoint(p1.get_transform.position);
                        p1.SetOtherLocalPosition(p2, otherPos);
                    }

                }
            }
        }
    }

	protected string GetSinglePlayerInfo(BattlePlayer player, string strPrev)
	{
		string strInfo = string.Empty;
		if(null != player)
		{
			if (player.runtimeData != null)
			{
				if (player.runtimeData.playerCard != null)
				{
					strInfo += string.Format("The [{0}] player is NPC, name is {1}, ", strPrev, player.runtimeData.playerCard.name());
				}
				else if (player.runtimeData.enemyCard != null)
				{
					strInfo += string.Format("The [{0}] player is Enemy, name is {1}, ", strPrev, player.runtimeData.enemyCard.name());
				}
				else
				{
					strInfo += string.Format("The [{0}] player runtimedata is not npc and not enemy!!!!!!, ", strPrev);
				}
			}
			else
			{
				strInfo += string.Format("The [{0}] player runtimedata is null, ", strPrev);
			}

			if (null != player.currentState)
			{
				strInfo += string.Format("The [{0}] current state is {1}, ", strPrev, player.currentState.name);
			}
			else
			{
				strInfo += string.Format("The [{0}] current state is null, ", strPrev);
			}

			if (player.currentSkill != null)
			{
				strInfo += string.Format("The [{0}] current skill is {1}, ", strPrev, player.currentSkill.name);
			}
			else
			{
				strInfo += string.Format("The [{0}] current skill is null, ", strPrev);
			}
		}
		else
		{
			strInfo += string.Format("The [{0}] player is null, ", strPrev);
		}
		return strInfo;
	}
	
	public string GetBattlePlayerLogInfo(BattlePlayer player, bool bNeedTeamInfo=false)
	{
		string strInfo = string.Empty;

		strInfo += this.GetSinglePlayerInfo(player, "main");
		strInfo += this.GetSinglePlayerInfo(controllerPlayer, "controller");
		
		if(null != player)
		{
			strInfo += this.GetSinglePlayerInfo(player.LockTarget, "lock target");
		}

		if(null != controllerPlayer)
		{
			strInfo += this.GetSinglePlayerInfo(controllerPlayer.LockTarget, "controller lock target");
		}

		strInfo += string.Format("Current stage id is [{0}], ", GameRuntimeData.currentStage);
		if (bNeedTeamInfo)
		{
			strInfo += "{ player team info: ";
			int id=0;
			foreach (var p in mPlayerlist)
			{
				strInfo += this.GetSinglePlayerInfo(p, id.ToString());
				id++;
			}
			strInfo += " }  ";
			
			strInfo += "{ enemy team info: ";
			id=0;
			foreach (var p in mEnemylist)
			{
				strInfo += this.GetSinglePlayerInfo(p, id.ToString());
				id++;
			}
			strInfo += " }   ";
		}
		
		return strInfo;
	}
	
	public Card2pb.BattleCardsPropertyResponse JsonResponse(Card2pb.BattleCardsPropertyResponse response)
	{
		questionInfo = new List<Card2pb.QuestionInfo>(response.questionInfo);//延时1秒读表的话数据是null
		if (response != null && response.myProperty != null && response.myProperty.Count > 0)
			return response;
		return GameRuntimeData.GameUserInfo.userBattleCardsPropertyResponse;
	}

	public static List<QuestionInfo> questionInfo = new List<QuestionInfo>();

	private void ReserveOpenShow(Card2pb.StoryScene _storyScene, GameObject _reservePrefab, BattlePlayer _reserveBoss)
	{
		reserveOpenShowStoryscene = _storyScene;
		reserveOpenShowPrefab = _reservePrefab;
		reserveOpenShowBoss = _reserveBoss;
	}
	
	public bool HasReservedOpenShow()
	{
		return reserveOpenShowPrefab != null;
	}
	
	public void ExecuteReservedOpenShow()
	{
		if (reserveOpenShowPrefab != null)
		{
			ShowBossGo = Instantiate (reserveOpenShowPrefab);
			ShowBossGo.SetActive(false);
			if (reserveOpenShowStoryscene != null)
			{
				ShowBossGo.transform.localPosition = new Vector3(reserveOpenShowStoryscene.sceneX, reserveOpenShowStoryscene.sceneY, reserveOpenShowStoryscene.sceneZ);
				ShowBossGo.transform.localRotation = Quaternion.Euler(new Vector3(0, reserveOpenShowStoryscene.scenerotationY, 0));
			}
			BattleStatus.ToShowBoss = reserveOpenShowBoss;
			ClearReservedOpenShow();
		}
	}
	
	private void ClearReservedOpenShow()
	{
		reserveOpenShowStoryscene = null;
		reserveOpenShowPrefab = null;
		reserveOpenShowBoss = null;
	}
}
