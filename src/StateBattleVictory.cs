/*
 * Runs the victory phase after a battle. On entry it marks the player finished, plays the win
 * sound, routes the back key, creates one child state per victory screen, and then picks the first
 * child from BattleStatus.battleType. Each battle mode has an Init child, which reaches this
 * instance through the static share and calls the To... methods to move on, usually to the
 * matching Show child. The ToShow... methods copy result values onto a Show child before switching
 * to it. OnUpdate keeps the battle camera and manager ticking under the active child, and OnLeave
 * resets BattleStatus.NopairKillMonsters.
 */
using System;
using UnityEngine;
using Card2pb;

public class StateBattleVictory : SceneState
{
	/// <summary>
	/// Static handle set in OnEnter and InitForJB. It is null until one of them has run, and it
	/// keeps pointing at the last instance, since nothing here clears it.
	/// </summary>
	protected static StateBattleVictory mShare = null;

	/// <summary>
	/// Child states, one per screen. AddStates assigns them (and InitForJB assigns the JB show
	/// child), so before that the To... methods hand ChangeState a null state.
	/// </summary>
	protected VictoryInitUnionWar mVictoryInitUnionWar;
	protected VictoryShowUnionWar mVictoryShowUnionWar;
	protected VictoryInitPvP mVictoryInitPvP;
	protected VictoryShowPvP mVictoryShowPvP;
    protected VictoryInitFriend mVictoryInitFriend = null;
	protected VictoryInitRT mVictoryInitRT;
	protected VictoryShowRT mVictoryShowRT;
	protected VictoryInitCrusade mVictoryInitCrusade;
    protected VictoryInitPvE mVictoryInitPvE;//pve
    protected VictoryShowPvE mVictoryShowPvE;//pve
    protected VictoryInitLawChaos mVictoryInitLawChaos;
    protected VictoryShowLawChaos mVictoryShowLawChaos;
    protected VictoryInitJB mVictoryInitJB;
    protected VictoryShowJB mVictoryShowJB;
    protected VictoryInitUnionBoss mVictoryInitUnionBoss ;//联盟BOSS
    protected VictoryShowUnionBoss mVictoryShowUnionBoss ;//联盟BOSS
    protected VictoryInitMine mVictoryInitMine;
    protected VictoryShowMine mVictoryShowMine;
	protected VictoryInitScore mVictoryInitScore;
	protected VictoryShowScore mVictoryShowScore;
	protected VictoryInitWorldBoss mVictoryInitWorldBoss;
	protected VictoryShowWorldBoss mVictoryShowWorldBoss;
	protected VictoryInitDreamBoss mVictoryInitDreamBoss;
	protected VictoryShowDreamBoss mVictoryShowDreamBoss;

	protected VictoryInitRob mVictoryInitRob;
	protected VictoryShowRob mVictoryShowRob;
    protected VictoryInitTower mVictoryInitTower;
    protected VictoryShowMissionReward mVictoryShowMissionReward;

	public StateBattleVictory() { }

	public override void OnEnter()
	{
		// Set before AddStates so anything the first child does can already reach this instance
		// through share.
		mShare = this;

		BattleManager.share.SetPlayerStateFinish();

		SoundPlayer2D.share.Stop();
		SoundPlayer2D.share.PlayEffect("win");

		// Back key presses on this object go to OnBackKey, which hands them to the active child.
		WidgetStateBackKey.Attach(gameObject, OnBackKey);

		// Creating the children also selects the first one, so this call stays last.
		AddStates();
	}

    /// <summary>
    /// Lighter setup that sets share and creates only the JB show child, with no sound, back key or
    /// other children. Afterwards ToShowGoldRush and ToVictoryShowJB are the usable entry points.
    /// </summary>
    public void InitForJB()
    {
        mShare = this;
        mVictoryShowJB = AddChild<VictoryShowJB>();
    }

	public override void OnUpdate()
	{
		// The battle camera and manager keep updating during the victory screens, ahead of the
		// active child's update.
		BattleCamera.share.OnUpdate();
		BattleManager.share.OnUpdate();
        if (current != null) { current.OnUpdate(); }
	}

	private void ToState()
	{
		// Maps the battle type to its Init child; for example Mine2 goes to the Mine child and
		// RealTime3v3 to the RT child. Types not named in either switch, such as RewardMission,
		// fall through to the PvE child.
		switch (BattleStatus.battleType)
		{
			case BattleType.UnionWar:
            case BattleType.NewUnionWar:
				ToVictoryInitUnionWar();
				break;
			case BattleType.ScoreRing:
				ToVictoryInitScore();
				break;
			case BattleType.WorldBoss:
				ToVictoryInitWorldBoss();
				break;
			case BattleType.DreamBoss:
				ToVictoryInitDreamBoss();
				break;
			case BattleType.UnionRobStar:
				ToVictoryInitRob();
				break;
            case BattleType.UnionBoss:
                ToVictoryInitUnionBoss();
                break;
            case BattleType.Friend:
                ToVictoryInitFriend();
                break;
            case BattleType.Mine1:
            case BattleType.Mine2:
            case BattleType.Mine3:
                ToVictoryInitMine();
                break;
            case BattleType.Tower:
                ToVictoryInitTower();
                break;
            case BattleType.LawChaosBattle:
                ToVictoryInitLawChaos();
                break;
            default:
				// Second switch on the same value; it only sees types the outer switch did not
				// match.
				switch (BattleStatus.battleType)
				{
					case BattleType.RealTime1v1:
					case BattleType.RealTime3v3_Strength:
					case BattleType.RealTime3v3:
						ToVictoryInitRT();
						break;

					case BattleType.Crusade:
						ToVictoryInitCrusade();
						break;
					case BattleType.Relay:
						ToVictoryInitJB();
						break;
					case BattleType.Arena:
						ToVictoryInitPvP();
						break;
					default:
						ToVictoryInitPvE();
						break;
				}
				break;
		}
	}

    public override void OnLeave()
    {
        base.OnLeave();
        // Cleared on every exit so the next battle starts counting from zero.
        BattleStatus.NopairKillMonsters = 0;
    }

	public void ToShowPvP(int rank, RandReward reward)
	{
		// The previous arena rank and reward are copied onto the PvP show child before the switch,
		// so they are in place when it becomes current.
		mVictoryShowPvP.prevArenaRank = rank;
		mVictoryShowPvP.reward = reward;
		ToVictoryShowPvP();
	}

	public void ToShowUnionWar(int construct, int score)
	{
		// Same pattern for the union war show child: construct and score first, then the switch.
		mVictoryShowUnionWar.construct = construct;
		mVictoryShowUnionWar.score = score;
		ToVictoryShowUnionWar();
	}

    /// <summary>
    /// Fills the JB show child with best wave, current wave, gold and experience, plus the optional
    /// flag and close callback, then switches to it. This also works after InitForJB alone.
    /// </summary>
    public void ToShowGoldRush(int hiswave, int curwave, int golds, int exps,bool isSaodang=false,System.Action closeAction = null)
    {
        mVictoryShowJB.hiswaves = hiswave;
        mVictoryShowJB.curwaves = curwave;
        mVictoryShowJB.golds = golds;
        mVictoryShowJB.exps = exps;
        mVictoryShowJB.isSaodang = isSaodang;
        mVictoryShowJB.closeAction = closeAction;
        ToVictoryShowJB();
    }

    public override void OnBackKey(System.Action leftAction = null, System.Action rightAction = null)
    {
        // With no active child the key press is dropped; otherwise it is logged and forwarded with
        // both callbacks.
        if (mCurrent != null)
        {
            Debug.Log("mCurrent:" + mCurrent.name);
            mCurrent.OnBackKey(leftAction, rightAction);
            return;
        }
    }

	public static StateBattleVictory share { get { return mShare; } }

	public void ToVictoryInitUnionWar()
	{
		ChangeState(mVictoryInitUnionWar);
	}

	public void ToVictoryShowUnionWar()
	{
		ChangeState(mVictoryShowUnionWar);
	}

	public void ToVictoryInitPvP()
	{
		ChangeState(mVictoryInitPvP);
	}

	public void ToVictoryShowPvP()
	{
		ChangeState(mVictoryShowPvP);
	}
    public void ToVictoryInitFriend()
    {
        ChangeState(mVictoryInitFriend);
    }
	public void ToVictoryInitRT()
	{
		ChangeState(mVictoryInitRT);
	}

	public void ToVictoryShowRT()
	{
		ChangeState(mVictoryShowRT);
	}

	public void ToVictoryInitCrusade()
	{
		ChangeState(mVictoryInitCrusade);
	}

    public void ToVictoryInitPvE()
	{
		ChangeState(mVictoryInitPvE);
	}

    public void ToVictoryShowPvE()
	{
		ChangeState(mVictoryShowPvE);
	}

    public void ToVictoryInitLawChaos()
    {
        ChangeState(mVictoryInitLawChaos);
    }

    public void ToVictoryShowLawChaos()
    {
        ChangeState(mVictoryShowLawChaos);
    }

    public void ToVictoryInitJB()
    {
        ChangeState(mVictoryInitJB);
    }

    public void ToVictoryShowJB()
    {
        ChangeState(mVictoryShowJB);
    }

    public void ToVictoryInitUnionBoss()
    {
        ChangeState(mVictoryInitUnionBoss);
    }

    public void ToVictoryShowUnionBoss()
    {
        ChangeState(mVictoryShowUnionBoss);
    }

    public void ToVictoryInitMine()
    {
        ChangeState(mVictoryInitMine);
    }

    public void ToVictoryShowMine()
    {
        ChangeState(mVictoryShowMine);
    }

	public void ToVictoryInitScore()
	{
		ChangeState(mVictoryInitScore);
	}

	public void ToVictoryShowScore()
	{
		ChangeState(mVictoryShowScore);
	}

	public void ToVictoryInitWorldBoss()
	{
		ChangeState(mVictoryInitWorldBoss);
	}

	public void ToVictoryShowWorldBoss()
	{
		ChangeState(mVictoryShowWorldBoss);
	}

	public void ToVictoryInitDreamBoss()
	{
		ChangeState(mVictoryInitDreamBoss);
	}

	public void ToVictoryShowDreamBoss()
	{
		ChangeState(mVictoryShowDreamBoss);
	}

	public void ToVictoryInitRob()
	{
		ChangeState(mVictoryInitRob);
	}

	public void ToVictoryShowRob()
	{
		ChangeState(mVictoryShowRob);
	}

    public void ToVictoryInitTower()
    {
        ChangeState(mVictoryInitTower);
    }

    public void ToVictoryShowMissionReward()
    {
        ChangeState(mVictoryShowMissionReward);
    }

	/// <summary>
	/// Clears the active child without choosing another.
	/// </summary>
	public void ToNull()
	{
		ChangeState(null);
	}

	/// <summary>
	/// Creates every child before ToState runs, so whichever field ToState picks is already
	/// assigned.
	/// </summary>
	protected void AddStates()
	{
		mVictoryInitUnionWar = AddChild<VictoryInitUnionWar>();
		mVictoryShowUnionWar = AddChild<VictoryShowUnionWar>();
		mVictoryInitPvP = AddChild<VictoryInitPvP>();
		mVictoryShowPvP = AddChild<VictoryShowPvP>();
        mVictoryInitFriend = AddChild<VictoryInitFriend>();
		mVictoryInitRT = AddChild<VictoryInitRT>();
		mVictoryShowRT = AddChild<VictoryShowRT>();
		mVictoryInitCrusade = AddChild<VictoryInitCrusade>();
        mVictoryInitPvE = AddChild<VictoryInitPvE>(); //pve
        mVictoryShowPvE = AddChild<VictoryShowPvE>(); //pve
        mVictoryInitLawChaos = AddChild<VictoryInitLawChaos>();
        mVictoryShowLawChaos = AddChild<VictoryShowLawChaos>();
        mVictoryInitJB = AddChild<VictoryInitJB>();
        mVictoryShowJB = AddChild<VictoryShowJB>();
        mVictoryInitUnionBoss = AddChild<VictoryInitUnionBoss>();//联盟BOSS
        mVictoryShowUnionBoss = AddChild<VictoryShowUnionBoss>(); //联盟BOSS
        mVictoryInitMine = AddChild<VictoryInitMine>();
        mVictoryShowMine = AddChild<VictoryShowMine>();
		mVictoryInitScore = AddChild<VictoryInitScore>();
		mVictoryShowScore = AddChild<VictoryShowScore>();
		mVictoryInitWorldBoss = AddChild<VictoryInitWorldBoss>();
		mVictoryShowWorldBoss = AddChild<VictoryShowWorldBoss>();
		mVictoryInitDreamBoss = AddChild<VictoryInitDreamBoss>();
		mVictoryShowDreamBoss = AddChild<VictoryShowDreamBoss>();
		mVictoryInitRob = AddChild<VictoryInitRob>();
		mVictoryShowRob = AddChild<VictoryShowRob>();
        mVictoryInitTower = AddChild<VictoryInitTower>(); 
        mVictoryShowMissionReward = AddChild<VictoryShowMissionReward>(); 
		ToState();
	}
}
