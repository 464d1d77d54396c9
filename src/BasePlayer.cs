/*
 * Abstract Unity component that every battle unit builds on, handling positioning, turning, range
 * checks, hit rolls, damage numbers and model loading. Init must run once before anything else. It
 * takes the ally and enemy lists from BattleManager.share according to the card's side, caches the
 * transform, and keeps two views of the card data: a snapshot copy that is hashed and checked
 * against, and the live runtime object. The hit and damage path is IsHit, which decides dodge,
 * block or crit, and then GetDamage. GetDamage computes a base value, applies the crit and block
 * multipliers, the summed amplification, a battle-mode coefficient and boss-mode rates, and floors
 * the result at 1. The static Create helpers load prefabs through ResManager, instantiate them,
 * set animation wrap modes and register effect objects with CacheMgr.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using Random = UnityEngine.Random;
using Debug = UnityEngine.Debug;

/// <summary>
/// Init casts this to BattlePlayer, so every concrete subclass must be a BattlePlayer, or Init
/// throws InvalidCastException.
/// </summary>
public abstract class BasePlayer : MonoBehaviour
{
    /// <summary>
    /// Init picks the ally and enemy lists from this value, and HasLiveEnemies uses it to decide
    /// which live count to read.
    /// </summary>
    public enum WhichSide
    {
        Self = 1,
        Enemy = -1
    };
    /// <summary>
    /// Cached by Init, so get_transform returns null until Init has run.
    /// </summary>
    protected Transform mTransform;

    public Transform get_transform
    {
        get { return mTransform; }
    }


    protected GameObject mGameObject;

    public GameObject get_gameobject
    {
        get { return mGameObject; }
    }


    /// <summary>
    /// Set by Init to the hash of the snapshot copy. It stays empty before Init.
    /// </summary>
    private string hcard = string.Empty;

    /// <summary>
    /// References to BattleManager's own lists, not copies, so changes BattleManager makes to them
    /// show up here. Both stay null before Init, and also when the side is neither Self nor Enemy.
    /// HasTeammate reads mSelfList.
    /// </summary>
    protected List<BattlePlayer> mSelfList = null;
    protected List<BattlePlayer> mEnemylist = null;

    public bool skillVoicePlayed;
    public bool isPlayer;
    protected bool mIsInit;

    [SerializeField]
    protected Bounds mBounds = new Bounds(Vector3.zero, new Vector3(0, 0, 0));

    /// <summary>
    /// RotateToTarget casts each entry to BattlePlayer while iterating, so anything else stored
    /// here throws InvalidCastException there.
    /// </summary>
    protected ArrayList mTargeList = new ArrayList(); //collects targets that come in the range over time

    /// <summary>
    /// Snapshot copy made in Init. It is the reference for HashBattleCardData and the Compare
    /// checks, and only DuplicateData writes to it afterwards.
    /// </summary>
    BattleCardData mCard = null;

    public BattleCardData CARD_NOT_MODIFIED
    {
        get { return mCard; }
    }

    /// <summary>
    /// The very object passed to Init, not a copy, so battle changes land here. card and
    /// runtimeData both return this same object.
    /// </summary>
    protected BattleCardData mRuntimeCard;

    public BattleCardData card
    {
        get { return mRuntimeCard; }
    }

    public string HCard
    {
        get { return hcard; }
    }

    /// <summary>
    /// Hashes the snapshot mCard, not the runtime card.
    /// </summary>
    public string HashBattleCardData()
    {
        return BattleCheck2.Instance.HashBattleCardData(mCard);
    }

    public BattleCardData runtimeData
    {
        get { return mRuntimeCard; }
    }

    /// <summary>
    /// Compares the runtime card against the snapshot, the same call that CheckData makes.
    /// </summary>
    public void CheckEverything()
    {
        BattleCheck2.Instance.Compare(mRuntimeCard, mCard);
    }

    public void CheckData()
    {
        BattleCheck2.Instance.Compare(mRuntimeCard, mCard);
    }

    /// <summary>
    /// Like side and isFriend, this reads the runtime card, so it throws NullReferenceException if
    /// used before Init.
    /// </summary>
    public SkillData currentSkill
    {
        get { return runtimeData.currentSkill; }
    }

    public WhichSide side
    {
        get { return mRuntimeCard.side; }
    }

    public bool isFriend
    {
        get { return runtimeData.isFriend; }
    }

    /// <summary>
    /// True only for the unit that BattleManager.share currently holds as controllerPlayer.
    /// </summary>
    public bool isControl
    {
        get { return this == BattleManager.share.controllerPlayer; }
    }

    /// <summary>
    /// Gets the bounds of 3D model in the BasePlayer
    /// </summary>
    public Bounds bounds
    {
        get { return mBounds; }
    }

    /// <summary>
    /// ユニットを初期化する。一度だけ実行される。
    /// </summary>
    /// <param name="C">card data</param>

    public virtual void Init(BattleCardData C)
    {
        // Makes Init one-shot. A second call, even with different card data, is ignored.
        if (mIsInit)
            return;
        // For an enemy unit the two lists are swapped, so mSelfList always means the unit's own
        // team and mEnemylist the opposing one.
        if (C.side == WhichSide.Self)
        {
            mSelfList = BattleManager.share.playerlist;
            mEnemylist = BattleManager.share.enemylist;
        }
        else if (C.side == WhichSide.Enemy)
        {
            mSelfList = BattleManager.share.enemylist;
            mEnemylist = BattleManager.share.playerlist;
        }
        isPlayer = C.isPlayer;
        mIsInit = true;

        mTransform = transform;
        mGameObject = gameObject;

        //make a copy of card data
        mCard = new BattleCardData();
        mCard.Copy(C);

        mRuntimeCard = C;


        // Back-link from the card to its unit. IsHit reaches OnDodge and OnCritHit through it, and
        // GetPhysicalAtkPen uses it for HasTeammate.
        mRuntimeCard.player = (BattlePlayer)this;
        // The hash is taken right after the copy, so it matches mCard as first built.
        hcard = HashBattleCardData();

        CheckEverything();
    }

    /// <summary>
    /// Writes summon data into the snapshot mCard, not the runtime card.
    /// </summary>
    protected void DuplicateData(BattleCardData other, int skilllevel)
    {
        mCard.SetSummonData(other, skilllevel);
    }

    #region  CALC EACH OTHER IN RANGE

    /// <summary>
    /// Returns the squared flat distance when the target is in reach, otherwise -1. It also returns
    /// -1 for a null target, a missing transform or a non-positive range. The target's
    /// attack_radius is added first: a range of 2 with a radius of 0.5 tests against 2.5, which is
    /// 6.25 squared.
    /// </summary>
    public float IsInRangeFromMe(BattlePlayer target, float range, bool isskill = false)
    {
        //範囲内判定
        if (target == null)
            return -1;

        if (transform == null)
            return -1;
        if (range <= 0)
        {
            return -1;
        }
        range = range + target.runtimeData.attack_radius;
        return IsInRange(target.get_transform.position, range);
    }

    /// <summary>
    /// Drops height from both points and compares squared distances, which avoids a square root.
    /// For example, me at (0,5,0) and pos at (3,0,4) gives 9+16=25. A range of 6 tests against 36
    /// and returns 25. A range of 5 tests against 25 and returns -1, because the test is strictly
    /// less-than.
    /// </summary>
    public float IsInRange(Vector3 pos, float range)
    {
        Vector3 me = get_transform.position;

        Vector3 him = pos;
        me.y = 0;
        him.y = 0;
        Vector3 c = me - him;
        float diff = c.sqrMagnitude;
        float num = range;
        if (diff < num * num)
            return diff;
        else
            return -1f;
    }

    /// <summary>
    /// Squared distance that includes height, unlike IsInRange.
    /// </summary>
    public static float FastDistance(Vector3 pos1, Vector3 pos2)
    {
        Vector3 c = pos2 - pos1;
        float diff = c.sqrMagnitude;
        return diff;
    }

    public float GetAttackDelay()
    {
        return runtimeData.get_attack_delay();
    }

    /// <summary>
    /// ターゲットが見つからないと、平穏な状態に戻る
    /// </summary>
    /// <returns><c>true</c>, if live enemies was gotten, <c>false</c> otherwise.</returns>
    public virtual bool HasLiveEnemies()
    {
        // A Self unit counts live enemies. Any other side counts live players.
        if (side == WhichSide.Self)
            return BattleManager.share.get_liveEnemies > 0;
        else
            return BattleManager.share.get_livePlayers > 0;
    }



    #endregion

    #region  ROTATE MOVE FORWARD
    public void MoveTo(Vector3 target)
    {
        // Keeps the current height so that movement stays on the horizontal plane.
        target.y = get_transform.position.y;

        {
            // MoveTowards never overshoots, so each frame moves by move_speed times deltaTime or
            // less, stopping exactly on the target.
            Vector3 newPos = Vector3.MoveTowards(transform.position, target, runtimeData.get_move_speed() * Time.deltaTime);
            get_transform.position = newPos;
        }
    }

    public void MoveForward(float movespeed)
    {
        // Moves along the local forward axis at the given speed. MoveBack uses the runtime
        // move_speed instead.
        get_transform.Translate(new Vector3(0, 0, movespeed * Time.deltaTime), Space.Self);
    }

    public void MoveBack()
    {
        get_transform.Translate(new Vector3(0, 0, -runtimeData.get_move_speed() * Time.deltaTime), Space.Self);
    }

    /// <summary>
    /// Adds up the positions of non-null targets other than this unit, divides the sum by the
    /// list's Count and turns one step toward the result. An empty list, or one holding only null
    /// entries or this unit, leaves rotation untouched.
    /// </summary>
    public void RotateToTarget()
    {
        bool foundtarget = false;
        Vector3 targetaverpos = Vector3.zero;
        foreach (BattlePlayer target in mTargeList)
        {
            if (target == null)
                continue;
            if (target == this)
                continue;
            foundtarget = true;
            targetaverpos += target.get_transform.position;
        }
        if (foundtarget)
        {
            targetaverpos /= mTargeList.Count;
            RotateTo(targetaverpos);
        }
    }

    /// <summary>
    /// Hands the turn to iTween at a linear rate, with x and z Euler angles zeroed so the unit only
    /// yaws and stays upright. iTween sends callbackfunction to callbacktarget when the turn
    /// completes.
    /// </summary>
    public void RotateToTarget(Vector3 targetpos, float speed, GameObject callbacktarget, string callbackfunction)
    {
        Vector3 temp = targetpos - get_transform.position;

        Quaternion TempQuaternion = Quaternion.LookRotation(temp);

        Vector3 rotateVec = TempQuaternion.eulerAngles;

        rotateVec.x = 0;
        rotateVec.z = 0;

        iTween.RotateTo(get_gameobject, iTween.Hash("speed", speed, "easetype", iTween.EaseType.linear, "rotation", rotateVec, "oncompletetarget", callbacktarget,
            "oncomplete", callbackfunction));
    }

    /// <summary>
    /// Per-frame turn that returns true once done. rotatespeed is the maximum turn in radians per
    /// second: 10 with a deltaTime of 0.02 allows 0.2 rad, about 11.5 degrees, per frame.
    /// </summary>
    public bool RotateTo(Vector3 target, float rotatespeed = 10f)
    {
        bool finish = false;
        Vector3 mypos = get_transform.position;
        target.y = mypos.y;

        Vector3 d = target - get_transform.position;
        // A target closer than 0.1 units counts as reached, so no rotation is attempted toward a
        // near-zero direction.
        if (d.magnitude < 0.1f)
        {
            return true;
        }
        Vector3 rotate_direction = Vector3.RotateTowards(get_transform.forward, d, rotatespeed * Time.deltaTime, 0.0f);
        Quaternion rotate_rotation = Quaternion.LookRotation(rotate_direction);
        // The angle is measured before this frame's rotation is applied. Under 5 degrees, LookAt
        // snaps to face the target exactly and the method reports finished. Otherwise it applies
        // one step and returns false.
        float a = Vector3.Angle(d, get_transform.forward);
        if (a < 5f)
        {
            finish = true;
            get_transform.LookAt(target);
        }
        else
        {
            get_transform.rotation = rotate_rotation;
        }

        return finish;
    }

    #endregion

    /// <summary>
    /// Swaps only the position fields in the runtime data. Transforms are left where they are.
    /// </summary>
    public static void SwapPositionID(BattlePlayer p1, BattlePlayer p2)
    {
        int PosID = p1.runtimeData.position;
        p1.runtimeData.position = p2.runtimeData.position;
        p2.runtimeData.position = PosID;
    }

    /// <summary>
    /// attack result type
    ///  Miss,
    ///  Dodge,
    ///  Block,
    ///  Critical,
    ///  Hit // normal hit
    /// </summary>
    public enum HitResultType
    {
        Miss,
        Dodge,
        Block,
        Critical,
        Hit, //normal hit
    }

    /// <summary>
    /// Order matters. A treasure target is always hit. A DodgeAll buff dodges before any roll and
    /// consumes one charge through CollectHarm(1). After that come the hit, block and crit rolls,
    /// each drawing a fresh number from BattleStatus.rand, so adding or reordering a roll shifts
    /// every later draw in that sequence.
    /// </summary>
    public static HitResultType IsHit(BattleCardData runtimeCardData1, BattleCardData runtimeCardData2)
    {

        // 宝物は簡単に当たるべ
        if (BattleManager.IsTreasure(runtimeCardData2.get_ai_type()))
        {
            return HitResultType.Hit;
        }

        BuffData dodgebuff = runtimeCardData2.HasBuff(SkillEffectType.DodgeAll);
        if (dodgebuff != null)
        {
            runtimeCardData2.player.OnDodge();
            dodgebuff.CollectHarm(1);
            return HitResultType.Dodge;
        }

        // For example, a hit_level of 4000 and a dodge of 1500 give 0.8 - 0.2 = 0.6, so a roll
        // above 0.6 is a dodge. NextDouble is in [0,1), so a clamped value of 1 never dodges.
        float hit = runtimeCardData1.get_hit_level() / 5000f;
        float dodge = runtimeCardData2.get_dodge() / 7500f;
        hit -= dodge;
        hit = Mathf.Clamp(hit, 0.0f, 1.0f);

        double randHit = BattleStatus.rand.NextDouble();
        if (randHit > hit)
        {
            runtimeCardData2.player.OnDodge();
            return HitResultType.Dodge;
        }

        // Block chance is capped at 80%: a block of 5000 gives 1.0, which clamps to 0.8.
        float block = runtimeCardData2.get_block() / 5000f;
        block = Mathf.Clamp(block, 0f, 0.8f);
        randHit = BattleStatus.rand.NextDouble();
        if (randHit < block)
        {
            return HitResultType.Block;
        }

        // The defender's toughness is subtracted from the attacker's crit before scaling. For
        // example, a crit of 3000 and a toughness of 500 give a 0.5 chance, and any result at or
        // below zero means no crit.
        float crit = runtimeCardData1.get_crit();
        float tough = runtimeCardData2.get_tough();
        float critRate = (crit - tough) / 5000f;
        critRate = Mathf.Clamp(critRate, 0.0f, 0.8f);
        randHit = BattleStatus.rand.NextDouble();
        if (randHit < critRate)
        {
            runtimeCardData1.player.OnCritHit();
            return HitResultType.Critical;
        }

        return HitResultType.Hit;
    }

    /// <summary>
    /// Here is a worked example with a base of 1000. A crit with a crit_hurt of 7500 multiplies by
    /// 1.5, giving 1500. A block halves that to 750. An amplification of 1.2 gives 900. A mode
    /// coefficient of 1 leaves 900. The boss-mode rates then apply if they match, and the result is
    /// floored at 1 and truncated to int.
    /// </summary>
    public static int GetDamage(BattleCardData attacker, BattleCardData defender, SkillData skill, bool crit, bool block)
    {

        // Physic is the default only when there is no attacker. A skill's attack_type always
        // overrides the attacker's type.
        AttackType attackType = AttackType.Physic;
        if (attacker != null)
            attackType = attacker.attackType;

        if (skill != null)
            attackType = skill.attack_type;

        //0 は物理, 1 は魔法, 2 は生命
        bool avaliableType = (attackType == AttackType.Physic || attackType == AttackType.Magic || attackType == AttackType.Life);
        long attackId = 0;
        if (attacker != null)
            attackId = attacker.card_id;
        // The only path that returns 0. Every legal attack type is floored to at least 1 below.
        if (!avaliableType)
        {
            Debug.LogError("illegal attack type: " + (int)attackType + " attackId: " + attackId);
            return 0;
        }

        float damage = 0f;


        if (skill == null)
        {
            damage = get_normal_damage(attacker, defender);
        }
        else
        {
            damage = get_skill_damage(attacker, defender, skill);
        }

        float critRate;
        if (crit)
        {
            critRate = attacker.get_crit_hurt() / 5000.0f;
            damage *= critRate;
        }

        if (block)
        {
            damage *= 0.5f;
        }
        float amp = AmplifyDamage(attacker, defender, skill, attackType);
        damage *= amp;

        damage = MoreDamage(damage);


        // Only Self-side attackers in WorldBoss get the BattleStatus.WorldBossAttackType
        // multiplier. RealDamageRate below applies to any non-null attacker in either boss mode.
        if (BattleStatus.battleType == BattleType.WorldBoss && attacker.side == WhichSide.Self)
            damage *= BattleStatus.WorldBossAttackType;

        if ((BattleStatus.battleType == BattleType.UnionBoss && attacker != null)
            ||
            (BattleStatus.battleType == BattleType.WorldBoss && attacker != null))
        {
            damage *= attacker.RealDamageRate;
        }


        // A negative or tiny result still deals 1 damage.
        if (damage < 1)
            damage = 1;

        // The cast truncates toward zero, so 1.9 becomes 1.
        return (int)damage;
    }
    //ダメージ計算のついて、PVPと難易度でのダメージ増幅値を計算する
    private static float AmplifyDamage(BattleCardData attacker, BattleCardData defender, SkillData skill, AttackType attackType)
    {
        // The bonuses are added to 1, not multiplied together. Race 0.5 plus skill 0.2 gives 1.7,
        // not 1.5 × 1.2 = 1.8.
        float amp = 1.0f;
        amp += AmplifyDamageByRace(attacker, defender, attackType);
        amp += AmplifyDamageBySkill(attacker, defender, skill);
        amp += AmplifyDamageByBuff(attacker, defender);
        return amp;
    }


    /// <summary>
    /// Sums bonuses over all of the attacker's buffs. An AmplifyDamage buff adds its harm and skips
    /// the remaining checks, and each other buff can match at most one branch.
    /// </summary>
    private static float AmplifyDamageByBuff(BattleCardData attacker, BattleCardData defender)
    {
        float amp = 0.0f;
        //限界突破時にダメージが増える
        foreach (BuffData buff in attacker.buffList)
        {
            if (buff.effect_type == SkillEffectType.AmplifyDamage)
            {
                amp += buff.harm;
                continue;
            }
            if (buff.IsVocationKiller(defender))
            {
                amp += buff.harm;
            }
            else if (buff.effect_type == SkillEffectType.AD_KillHero)
            {
                amp += buff.harm * buff.Count;
            }
            else if (buff.effect_type == SkillEffectType.AD_Crit || buff.effect_type == SkillEffectType.AD_Dodge)
            {
                // Stacks are capped: a Count of 7 with a buff_num_max of 5 adds 5 × harm.
                int count = buff.Count;
                if (count > buff.buff_num_max)
                    count = buff.buff_num_max;
                amp += buff.harm * count;
            }
            else if (buff.effect_type == SkillEffectType.AD_Bleed)
            {
                if (defender.HasBuffBleed())
                    amp += buff.harm;
            }
        }
        return amp;
    }

    /// <summary>
    /// Unlike the buff and race sums, each later matching rule here overwrites amp rather than
    /// adding to it, so the last rule that matches decides the bonus.
    /// </summary>
    private static float AmplifyDamageBySkill(BattleCardData attacker, BattleCardData defender, SkillData skill)
    {
        float amp = 0.0f;

        if (skill == null)
            return amp;

        AmplifyDamageType at = skill.add_type;
        // The race is read as add_type minus 100. For example, an add_type value of 103 compares
        // the defender's race against race value 3.
        RaceType ptype = (RaceType)((int)at - 100);
        // Race check
        if (defender.Race == ptype)
        {
            amp = skill.add_rate;
        }

        // HP(%) 25% extra damage
        if (at == AmplifyDamageType.DamageHP25)
        {
            // Requires current life strictly below a quarter of max life.
            if ((defender.LIFE * 1f / (defender.get_life_max() * 1f)) < 0.25f)
            {
                amp = skill.add_rate;
            }
        }

        // increase by (x * add_rate where x is (1-current HP(%)))
        // So if defender has 20% HP, then x will be 0.8
        if (at == AmplifyDamageType.DamageWithLife)
        {
            // For example, an add_rate of 0.5 against a defender at 20% life gives (1 - 0.2) × 0.5
            // = 0.4.
            float damageWithLife = (1.0f - ((float)defender.LIFE / (float)defender.get_life_max())) * skill.add_rate;
            amp = damageWithLife;
        }

        // other damages - from buff
        if ((int)at > 1000)
        {
            BuffData buff = defender.HasBuff((int)at);

            if (buff != null)
            {
                amp = skill.add_rate * buff.buff_num;
            }
        }
        return amp;
    }

    // Damage multiplier.
    private static float AmplifyDamageByRace(BattleCardData attacker, BattleCardData defender, AttackType attackType)
    {
        // Only attackers with isPlayer get buff-based race bonuses and the UnionBoss counter
        // bonus. Other attackers get a bonus only in ChuangGuan when InHardDiff is 2.
        float amp = 0f;

        if (attacker.isPlayer)
        {
            // Because of the else-if, a buff that is both a race killer and a self-race killer
            // adds its harm once.
            foreach (BuffData buff in attacker.buffList)
            {
                if (buff.IsRaceKiller(defender, attackType))
                {
                    amp += buff.harm;
                }
                else if (buff.IsSelfRaceKiller())
                {
                    amp += buff.harm;
                }
            }

            // The counter cycle is Human beats Beast, Beast beats Elf, Elf beats Undead and Undead
            // beats Human. A counter adds a flat 0.5 for Self-side attackers in UnionBoss.
            if ((BattleStatus.battleType == BattleType.UnionBoss) && attacker.side == WhichSide.Self)
            {
                //种族克制0.5
                if ((attacker.Race == RaceType.Human && defender.Race == RaceType.Beast)
                    ||
                    (attacker.Race == RaceType.Beast && defender.Race == RaceType.Elf)
                    ||
                    (attacker.Race == RaceType.Elf && defender.Race == RaceType.Undead)
                    ||
                    (attacker.Race == RaceType.Undead && defender.Race == RaceType.Human)
                    )
                {
                    amp += 0.5f;
                }
            }
        }
        else
        {
            if (BattleStatus.battleType == BattleType.ChuangGuan && StateStageSelect.InHardDiff == 2)
            {
                // The bonus depends on is_boss: 0 gives 0.15, 2 gives 0.25 and 1 gives 0.4. Any
                // other value gives 0, and the bonus applies only on the same counter cycle.
                float t = 0f;
                if (attacker.is_boss == 0)
                {
                    t = 0.15f;
                }
                else if (attacker.is_boss == 2)
                {
                    t = 0.25f;
                }
                else if (attacker.is_boss == 1)
                {
                    t = 0.4f;
                }
                if ((attacker.Race == RaceType.Human && defender.Race == RaceType.Beast)
                    ||
                    (attacker.Race == RaceType.Beast && defender.Race == RaceType.Elf)
                    ||
                    (attacker.Race == RaceType.Elf && defender.Race == RaceType.Undead)
                    ||
                    (attacker.Race == RaceType.Undead && defender.Race == RaceType.Human)
                    )
                {
                    amp += t;
                }
            }
        }

        return amp;
    }

    /// <summary>
    /// Config values are in units of 1/10000: a value of 15000 gives a coefficient of 1.5. A config
    /// value of zero or below leaves the coefficient at 1. Arena and Friend share pvp_hurt_double,
    /// and RealTime1v1 and ScoreRing share pvp3v3_hurt_double.
    /// </summary>
    private static float MoreDamage(float damage)
    {
        float coef = 1.0f;

        var coefficient = 10000.0f;
        var baseConfig = GameInfoDatabase.gameinfoConfig.baseConfig;

        if (BattleStatus.battleType == BattleType.Arena && baseConfig.pvp_hurt_double > 0)
        {
            coef = baseConfig.pvp_hurt_double * 1.0f / coefficient;
        }
        else if (BattleStatus.battleType == BattleType.RealTime1v1 && baseConfig.pvp3v3_hurt_double > 0)
        {
            coef = baseConfig.pvp3v3_hurt_double * 1.0f / coefficient;
        }
        else if (BattleStatus.battleType == BattleType.ScoreRing && baseConfig.pvp3v3_hurt_double > 0)
        {
            coef = baseConfig.pvp3v3_hurt_double * 1.0f / coefficient;
        }
        else if (BattleStatus.battleType == BattleType.Crusade && baseConfig.challenge_hurt_double > 0)
        {
            coef = baseConfig.challenge_hurt_double * 1.0f / coefficient;
        }
        else if (BattleStatus.battleType == BattleType.UnionWar && baseConfig.sociatybattle_hurt_dobule > 0)
        {
            coef = baseConfig.sociatybattle_hurt_dobule * 1.0f / coefficient;
        }
        else if (BattleStatus.battleType == BattleType.Friend && baseConfig.pvp_hurt_double > 0)
        {
            coef = baseConfig.pvp_hurt_double * 1.0f / coefficient;
        }

        damage *= coef;

        return damage;
    }

    /// <summary>
    /// Picks the attack, penetration and defense stats from skill.attack_type, then derives damage
    /// from attack_type_count. For Life, or any type other than Physic and Magic, the three stats
    /// stay 0. Crit is not applied here; GetDamage applies it afterwards.
    /// </summary>
    private static float get_skill_damage(BattleCardData attacker, BattleCardData defender, SkillData skill)
    {
        float damage = 0f;
        float atk_B = 0, def_pen_A = 0, def_B = 0;
        AttackType atkInC1 = skill.attack_type;

        // base stat for damage calc for unit
        if (atkInC1 == AttackType.Physic)
        {
            // atk -> physical
            atk_B = attacker.get_physical_atk();
            // Physical skills go through GetPhysicalAtkPen, so sunder marks raise their
            // penetration. Magic penetration is read directly.
            def_pen_A = GetPhysicalAtkPen(attacker, defender);
            def_B = defender.get_physical_def();
        }
        else if (atkInC1 == AttackType.Magic)
        {
            // atk -> magical
            atk_B = attacker.get_magic_atk();
            def_pen_A = attacker.get_magic_pen();
            def_B = defender.get_magic_def();
        }
        AttackTypeCount atc = skill.attack_type_count;

        switch (atc)
        {
            case AttackTypeCount.Physic:
            case AttackTypeCount.Magic:
                // The base formula output is multiplied by skill.attack and then skill.harm is
                // added as a flat amount. Most of the cases below follow the same pattern.
                damage = normal_damage_formula(defender, def_B, def_pen_A, atk_B);
                damage = (damage * skill.attack + skill.harm);
                break;
            case AttackTypeCount.Life:
                damage = attacker.get_life_max() * skill.attack + skill.harm;
                break;
            case AttackTypeCount.Dodge:
                damage = attacker.get_dodge() / 7500.0f * skill.attack + skill.harm;
                break;

            case AttackTypeCount.MyLostLife:
                float myrate = (attacker.LIFE / attacker.get_life_max());
                damage = myrate * skill.attack + skill.harm;
                break;
            case AttackTypeCount.EnemyLostLife:
                // For example, a defense of 300 and a penetration of 100 give 100/300, so a third
                // of atk_B. skill.attack and skill.harm are not used in this case.
                float rate2 = 100.0f / (def_B - def_pen_A + 100); //大分传奇女忍者适用
                damage = atk_B * rate2;
                if (defender.LIFE <= defender.get_life_max() * 0.3f)
                {
                    //生命上限量×30%以下であれば、追加ダメージの50%
                    damage *= 1.5f;
                }
                break;

            case AttackTypeCount.EnemyLostLife2:
                //HPの差  エネミーの最大HPからエネミーの現在HPを引いて、エネミーの最大HPで割る。
                float rate3 = 1 - defender.LIFE / defender.get_life_max();
                // Caps the lost-life fraction at 0.3, so a defender missing 80% of its life still
                // counts as 0.3.
                if (rate3 > 0.3f)
                {
                    rate3 = 0.3f;
                }
                damage = rate3 * skill.attack + skill.harm;
                break;

            case AttackTypeCount.MyRestLife:
                float myrestlife = attacker.LIFE * skill.attack + skill.harm;
                damage = myrestlife;
                break;
            case AttackTypeCount.EnemyRestLife:
                float enemyrestpercent = (1 - defender.LIFE / defender.get_life_max());

                // Caps the fraction at 0.5.
                if (enemyrestpercent > 0.5f)
                {
                    enemyrestpercent = 0.5f;
                }

                damage = enemyrestpercent * skill.attack + skill.harm;
                break;
            case AttackTypeCount.MagicPene:
            case AttackTypeCount.PhysicPene:
                // Defense and penetration are passed as 0, so the base is the full attack value
                // before the skill multiplier.
                damage = normal_damage_formula(defender, 0, 0, atk_B);
                damage = (damage * skill.attack + skill.harm);
                break;
        }

        // Adds add_rate times the defender's magic attack.
        if (skill.add_type == AmplifyDamageType.DamageWithMagicAtk)
        {
            float magic_base = defender.get_magic_atk();
            damage += skill.add_rate * magic_base;
        }
        return damage;
    }

    /// <summary>
    /// 执行战斗力普通攻击的伤害计算
    /// 当输入技能时 call replaced on get_skill_damage
    /// </summary>
    /// <returns>The normal damage.</returns>
    /// <param name="attacker">Attacker.</param>
    /// <param name="defender">Defender.</param>
    private static float get_normal_damage(BattleCardData attacker, BattleCardData defender)
    {
        // Physic uses the physical stats. Magic replaces that result with the magic formula. Life
        // starts from 0 and adds the magic formula, so it ends up equal to Magic here. Any other
        // attack type returns 0.
        float damage = 0f;
        float atk_B = attacker.get_physical_atk();
        float atk_pen_A = GetPhysicalAtkPen(attacker, defender);
        float def_B = defender.get_physical_def();
        if (attacker.attackType == AttackType.Physic)
        {
            damage = normal_damage_formula(defender, def_B, atk_pen_A, atk_B);
        }
        float atk_magic_B = attacker.get_magic_atk();
        float magic_pen_A = attacker.get_magic_pen();
        float def_magic_B = defender.get_magic_def();
        if (attacker.attackType == AttackType.Magic)
        {
            damage = normal_damage_formula(defender, def_magic_B, magic_pen_A, atk_magic_B);
        }
        else if (attacker.attackType == AttackType.Life)
        {
            damage += normal_damage_formula(defender, def_magic_B, magic_pen_A, atk_magic_B);
        }

        return damage;
    }


    //検査チームメイトにある
    private bool HasTeammate(int cardID)
    {
        // Finds the first unit in the unit's own team with that card id. It counts only if that
        // unit is alive and not reviving. This needs Init to have set mSelfList.
        BattlePlayer player = mSelfList.Find(x => x.runtimeData.card_id == cardID);
        bool flag = (player != null) && player.IsLive() && !player.IsRelive();
        return flag;
    }

    //猛将の物防貫通
    private static float GetPhysicalAtkPen(BattleCardData attacker, BattleCardData defender)
    {
        //物理攻撃の貫通
        float atk_pen_A = attacker.get_physical_pen();

        //猛将の物防貫通
        BuffData defendBuff = defender.HasBuff(SkillEffectType.SunderArmorMark);
        // Sunder bonuses apply only while the defender carries SunderArmorMark, and they scale
        // with its stack count. For example, 3 stacks with a phy_pen of 500 add 3 × 500 / 5000 =
        // 0.3 to the penetration fraction.
        if (defendBuff != null)
        {
            BuffData sunderbuff = attacker.HasBuff(SkillEffectType.SunderArmor);
            if (sunderbuff != null)
            {
                atk_pen_A += defendBuff.buff_num * sunderbuff.phy_pen / 5000f;
            }

            //猛将の外部物防貫通
            BuffData sunderbuff2 = attacker.HasBuff(SkillEffectType.SunderArmorExtra);
            // The extra bonus also needs a live, non-reviving teammate with card id 9009 on the
            // attacker's side.
            if (sunderbuff2 != null && attacker.player.HasTeammate(9009))
            {
                atk_pen_A += defendBuff.buff_num * sunderbuff2.phy_pen / 5000f;
            }
        }

        return atk_pen_A;
    }

    /// <summary>
    /// Returns the larger of 5% of the attack and attack minus defense × (1 - pen). Penetration is
    /// a fraction: 1 ignores defense entirely. For example, an attack of 1000, a defense of 600 and
    /// a pen of 0.25 give 1000 - 450 = 550. With a defense of 2000 and a pen of 0 the result is
    /// -1000, so the 50 floor applies.
    /// </summary>
    private static float normal_damage_formula(BattleCardData defender, float def_B, float atk_pen_A, float atk_A)
    {
        float K = 1.0f;
        float P_a = 1.0f;
        float beta = 0.05f;
        float M_b = atk_A * beta;

        float atk_attr_coef = atk_A * K;
        float atk_pen = -def_B * P_a * (1.0f - atk_pen_A);

        float damage = Math.Max(M_b, atk_attr_coef + atk_pen);

        return damage;
    }

    /// <summary>
    /// Returns null if the prefab cannot be loaded. A model without an Animation component is
    /// returned as placed, with no wrap modes set.
    /// </summary>
    public static GameObject CreateAnimatedModelWithoutUnLoadBundle(string modelName, Vector3 pos,
                                Vector3 euler)
    {
        GameObject prefab = ResManager.LoadCardModel(modelName, string.Empty);
        if (prefab == null)
        {
            Logger.Out("can not create model prefab from model:" + modelName, LogLevel.ERROR);
            return null;
        }
        GameObject model = null;
        model = Instantiate(prefab);
        // Replaces the "(Clone)" suffix Unity adds on Instantiate with the prefab's own name.
        model.name = prefab.name;
        model.transform.localPosition = pos;
        model.transform.localRotation = Quaternion.Euler(euler);


        Animation ani = model.GetComponent<Animation>();
        if (ani == null)
        {
            Debug.LogWarning("no Animation: " + modelName);
            return model;
        }

        // AlwaysAnimate keeps clips playing even when the model is off screen.
        ani.cullingType = AnimationCullingType.AlwaysAnimate;
        AnimationState aniState = null;
        aniState = ani["idle"];
        // A missing clip returns null and is skipped. Idle, run and charge loop; attack, hit and
        // skill clips hold their last frame; death plays once.
        if (aniState)
            aniState.wrapMode = WrapMode.Loop;
        aniState = ani["idle_A"];
        if (aniState)
            aniState.wrapMode = WrapMode.Loop;
        aniState = ani["attack"];
        if (aniState)
            aniState.wrapMode = WrapMode.ClampForever;
        aniState = ani["attack_A"];
        if (aniState)
            aniState.wrapMode = WrapMode.ClampForever;
        aniState = ani["hit"];
        if (aniState)
            aniState.wrapMode = WrapMode.ClampForever;
        aniState = ani["run"];
        if (aniState)
            aniState.wrapMode = WrapMode.Loop;
        aniState = ani["charge"];
        if (aniState)
            aniState.wrapMode = WrapMode.Loop;
        aniState = ani["death"];
        if (aniState)
            aniState.wrapMode = WrapMode.Once;
        aniState = ani["skill_1"];
        if (aniState)
            aniState.wrapMode = WrapMode.ClampForever;
        aniState = ani["skill_2"];
        if (aniState)
            aniState.wrapMode = WrapMode.ClampForever;
        aniState = ani["skill_3"];
        if (aniState)
            aniState.wrapMode = WrapMode.ClampForever;

        // Requests three further variants of the model through ResManager. Their return values are
        // not kept here.
        ResManager.LoadCardModel(modelName, "destroy");
        ResManager.LoadCardModel(modelName, "openshow");
        ResManager.LoadCardModel(modelName, "openshow_gl");

        return model;
    }

    /// <summary>
    /// Returns null, after logging an error, when the image prefab cannot be loaded.
    /// </summary>
    public static GameObject CreateImageWithoutUnLoadBundle(string name)
    {
        GameObject prefab = ResManager.LoadImage(name);
        if (prefab == null)
        {
            Logger.Out("can not create card image prefab:" + name, LogLevel.ERROR);
            return null;
        }
        GameObject card = null;
        card = Instantiate(prefab);
        card.name = prefab.name;
        return card;
    }

    /// <summary>
    /// ゲームのランタイム制作
    /// </summary>
    /// <returns>The animated model.</returns>
    /// <param name="modelName">Model name.</param>
    public static GameObject CreateAnimatedModel(string modelName, Vector3 pos, Vector3 euler)
    {
        GameObject model = CreateAnimatedModelWithoutUnLoadBundle(modelName, pos, euler);

        return model;
    }

    public static GameObject CreateImage(string name, bool needUnload = true)
    {
        GameObject image = CreateImageWithoutUnLoadBundle(name);

        return image;
    }

    /// <summary>
    /// Builds the model with the simpler overload, then registers every non-null entry of
    /// ModelEffect.arrEffect with CacheMgr under its object name. Null entries are logged and
    /// skipped.
    /// </summary>
    public static GameObject CreateAnimatedModel(string modelName, string animodlename, Vector3 pos, Vector3 euler, int skillcount,
        WhichSide isPlayer, BattlePlayer player = null)
    {
        GameObject model = CreateAnimatedModel(modelName, pos, euler);
        if (model == null)
            return null;
        //アニメーションはパートのように考えられる
        //アニメーション直接アタッチする必要が不要。
        ModelEffect effectScript = model.GetComponent<ModelEffect>();
        if (null != effectScript)
        {
            for (int i = 0; i < effectScript.arrEffect.Length; i++)
            {
                GameObject effect = effectScript.arrEffect[i];
                if (effect == null)
                {
                    Debug.LogError(string.Format("[{0}] effect index {1} is null", modelName, i));
                    continue;
                }
                CacheMgr.Inst.AddModelCache(effect.name, effect);
            }
        }

        return model;
    }

    /// <summary>
    /// Can dress an existing preInstantiateModel instead of instantiating a new one. The prefab is
    /// still loaded first for its name and for the failure check.
    /// </summary>
    public static GameObject CreateAnimatedModel(String modelName, String animodlename, String defaultAniName, Vector3 pos,
        Vector3 euler, GameObject preInstantiateModel = null)
    {
        GameObject prefab = ResManager.LoadCardModel(modelName, string.Empty);
        if (prefab == null)
        {
            Logger.Out("can not create model prefab from model:" + modelName, LogLevel.ERROR);
            return null;
        }
        GameObject model = null;
        if (preInstantiateModel != null)
            model = preInstantiateModel;
        else
            model = Instantiate(prefab);

        model.name = prefab.name;

        model.transform.localPosition = pos;
        model.transform.localRotation = Quaternion.Euler(euler);

        Animation ani = model.GetComponent<Animation>();
        // A missing Animation only logs an error. Effect registration still runs.
        if (ani == null)
        {
            Debug.LogError("BasePlayer.CreateAnimatedModel:animation is null");
        }
        else
        {
            // BasedOnRenderers stops animating while the model is not visible, unlike
            // AlwaysAnimate in the other builder. Only idle, run and attack get wrap modes here,
            // and attack loops.
            ani.cullingType = AnimationCullingType.BasedOnRenderers;

            AnimationState aniState = null;
            aniState = ani["idle"];
            if (aniState)
                aniState.wrapMode = WrapMode.Loop;
            aniState = ani["run"];
            if (aniState)
                aniState.wrapMode = WrapMode.Loop;

            aniState = ani["attack"];
            if (aniState)
                aniState.wrapMode = WrapMode.Loop; //DEFAULT BASE ATTACK
        }

        //アニメーションはパートのように考えられる
        //アニメーション直接アタッチする必要が不要。
        ModelEffect effectScript = model.GetComponent<ModelEffect>();
        if (null != effectScript)
        {
            for (int i = 0; i < effectScript.arrEffect.Length; i++)
            {
                GameObject effect = effectScript.arrEffect[i];
                if (effect == null)
                {
                    Debug.LogError(String.Format("[{0}] effect index {1} is null", modelName, i));
                    continue;
                }
                CacheMgr.Inst.AddModelCache(effect.name, effect);
            }
        }

        return model;
    }

    public static void ShowStarEffect(GameObject model, int star)
    {
        StarEffect scripts = model.GetComponent<StarEffect>();
        if (scripts == null)
        {
            return;
        }

        // Only 3 or more stars activates the Star3 objects. Lower values do nothing and deactivate
        // nothing.
        if (star >= 3)
        {
            ShowStarEffect(scripts.Star3);
        }
    }

    /// <summary>
    /// 出征ユニット３枚が画面に出現する
    /// </summary>
    /// <param name="effects">Effects.</param>
    private static void ShowStarEffect(GameObject[] effects)
    {
        // A null array, or null entries inside it, are skipped.
        if (effects == null)
            return;
        foreach (GameObject effect in effects)
        {
            if (effect == null)
                continue;
            effect.SetActive(true);
        }
    }

    public VocationType GetVocationTypeID()
    {
        return runtimeData.VocationType;
    }

    public bool IsLongRanged()
    {
        // Strictly greater than 3.5 counts as long range, so an attack_range of exactly 3.5 counts
        // as melee.
        if (runtimeData.attack_range > 3.5f)
            return true;

        return false;
    }
}
