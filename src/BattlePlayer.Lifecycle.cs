/*
 * Builds and runs one battle unit. Create puts a new object under a shared root, adds the
 * component, then calls Init (which makes the target and recovery helpers) and Setup (zone, id,
 * position, model, trigger collider, path finder, states, skills, layer and life bar), in that
 * order. Each frame OnUpdate does nothing until mIsInit is set; after that it ticks timers,
 * skills, buffs, recovery, gravity, the current state and the life bar. Locking a target goes
 * through the select-target helper, which holds a forced target that automatic locks cannot
 * replace. SetDamage shows a hit and passes it to Damage, and DestroyMe removes the unit's mark,
 * bar and object.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Core of a battle unit: creation (Create, Init, Setup with its place, model, path finder and
/// states), the per-frame update that runs timers, skills, buffs and the current state, target
/// locking, taking a hit (SetDamage), the life bar and removal.
/// </summary>
public partial class BattlePlayer : BasePlayer
{
    /// <summary>
    /// Made in Setup by ASPathFinder.Create on this unit's object. It stays null before that, so
    /// OnUpdate checks it before ticking.
    /// </summary>
    public ASPathFinder asfiner;
    public bool isDraged;

    /// <summary>
    /// Places set by SetOtherLocalPosition, in this unit's local space and keyed by the follower.
    /// followPos turns them back into world points. Nothing here removes an entry.
    /// </summary>
    private Dictionary<BattlePlayer, Vector3> m_otherLocalPos = new Dictionary<BattlePlayer, Vector3>();

    /// <summary>
    /// The shared parent of every unit made by Create. It is made on first use, and made again if
    /// it is gone, because Unity's == treats a destroyed object as null.
    /// </summary>
    public static GameObject root
    {
        get
        {
            if (_root == null)
            {
                _root = new GameObject("battle players");
            }
            return _root;
        }
    }

    /// <summary>
    /// For card 7 the object is first named with the type name, such as "BattlePlayer.7". Setup
    /// later renames it "player.7" or "enemy.7".
    /// </summary>
    public static T Create<T>(BattleCardData data) where T : BattlePlayer
    {
        GameObject go = new GameObject(typeof(T).Name + "." + data.card_id);
        go.transform.parent = root.transform;
        T p = go.AddComponent<T>();
        p.Init(data);
        p.Setup();
        return p;
    }

    public override void Init(BattleCardData C)
    {
        base.Init(C);
        // Both helpers are made here only. OnUpdate calls the recovery helper and SetLockTarget
        // calls the target helper without null checks, so Init must run before either.
        m_selectTargetHelper = new PlayerSelectTargetHelper(this);
        m_recoverHelper = new PlayerRecoverHelper(this);
    }

    /// <summary>
    /// Places the unit, builds its model, path finder, states and skills and its life bar.
    /// </summary>
    protected virtual void Setup()
    {
        // Our units take the battle's zone and other units take the scene in their data. A summon
        // then takes its owner's zone instead. CheckLockTarget compares these zones.
        czoneid = side == WhichSide.Self ? BattleDataHelper.Instance.zoneID : runtimeData.scene;
        if (runtimeData.owner != null)
        {
            czoneid = runtimeData.owner.czoneid;
        }
        buid = BattleManager.share.GetBUID();
        // Position comes before CreateModel because the model is made at the transform's current
        // position and facing.
        SetupPositionFromSpawn();
        CreateModel();
        // A trigger box 1 wide, 2 high and 1 deep, centred 1 up, so it spans from the feet to a
        // height of 2.
        BoxCollider box = get_gameobject.AddComponent<BoxCollider>();
        box.isTrigger = true;
        box.center = new Vector3(0f, 1f, 0f);
        box.size = new Vector3(1f, 2f, 1f);
        asfiner = ASPathFinder.Create(get_gameobject);
        AddStates();
        InitSkill();
        GenericHelper.SetLayer(get_gameobject, "player", false);
        CreateLifebar();
        name = (side == WhichSide.Self ? "player." : "enemy.") + card.card_id;
    }

    /// <summary>
    /// Heroes stand at their site around the zone's start point, summons by their owner, enemies
    /// and our buildings at their spawn point; a unit given a position keeps it.
    /// </summary>
    protected virtual void SetupPositionFromSpawn()
    {
        // Starts at the origin, so a unit whose spawn lookup finds nothing stands at zero unless
        // no_spawn gives it a place.
        Vector3 pos = Vector3.zero;
        Vector3 euler = Vector3.zero;
        if (runtimeData.owner != null)
        {
            BattlePlayer owner = runtimeData.owner;
            mSpawn = owner.spawn;
            // A summon stands one unit to its owner's right and faces the same way.
            pos = owner.get_transform.position + owner.get_transform.right;
            euler = owner.get_transform.eulerAngles;
        }
        else if (side == WhichSide.Self && runtimeData.get_ai_type() != EnemyAIType.OurBuilding)
        {
            mSpawn = LevelManager.share.FindTransporter(BattleDataHelper.Instance.zoneID, BattleDataHelper.Instance.playerSpawnID);
            if (mSpawn != null)
            {
                euler = mSpawn.getTransform.eulerAngles;
                // The zone's start point is the line-up centre, with sites 2 apart sideways.
                pos = GetSitePosition(mSpawn.getTransform, runtimeData.site, mSpawn.getTransform.position, 2f);
            }
        }
        else
        {
            EnemySpawn enemySpawn = LevelManager.share.FindEnemySpawn(runtimeData.scene, runtimeData.point);
            mSpawn = enemySpawn;
            if (enemySpawn != null)
            {
                runtimeData.group = enemySpawn.group;
                pos = enemySpawn.getTransform.position;
                euler = enemySpawn.getTransform.eulerAngles;
            }
        }
        // no_spawn replaces only the position. The facing from the spawn or owner is kept.
        if (runtimeData.no_spawn)
        {
            pos = runtimeData.spawn_pos;
        }
        // Only the yaw is kept. iniAngle records it, and the unit is then snapped to the ground.
        euler.x = 0f;
        euler.z = 0f;
        get_transform.position = pos;
        get_transform.eulerAngles = euler;
        iniAngle = euler.y;
        UpdateGravity();
    }

    protected virtual void CreateModel()
    {
        string modelname = GetModelName();
        GameObject model = BasePlayer.CreateAnimatedModel(modelname, GetAniModelName(), get_transform.position, get_transform.eulerAngles, runtimeData.skillList.Count, side, this);
        // When no animated model can be made, an empty object stands in, so mModelMain is never
        // null after this. mAnimation is then null, and CrossFadeAnimation skips playing.
        if (model == null)
        {
            model = new GameObject(modelname);
            model.transform.position = get_transform.position;
        }
        mModelMain = model.transform;
        mModelMain.name = modelname;
        mModelMain.parent = get_transform;
        mAnimation = model.GetComponent<Animation>();
        modelTagHit = ModelTag("hit_");
        modelTagST = ModelTag("st_");
        modelTagAtk = ModelTag("atk_");
        modelTagWL = ModelTag("wl_");
        modelTagWR = ModelTag("wr_");
    }

    /// <summary>
    /// Tries GenericHelper's search by name, then a direct child named tag, and falls back to the
    /// model root, so the tag fields are never null.
    /// </summary>
    private Transform ModelTag(string tag)
    {
        Transform t = GenericHelper.FindChildByName(mModelMain, tag);
        if (t == null)
        {
            t = mModelMain.Find(tag);
        }
        return t != null ? t : mModelMain;
    }

    /// <summary>
    /// The model name comes from the player card first, then the enemy card, then the unit's own
    /// name.
    /// </summary>
    public string GetModelName()
    {
        if (runtimeData.playerCard != null)
        {
            return runtimeData.playerCard.model;
        }
        if (runtimeData.enemyCard != null)
        {
            return runtimeData.enemyCard.model;
        }
        return runtimeData.name;
    }

    public string GetAniModelName()
    {
        return GetModelName();
    }

    public virtual void OnUpdate()
    {
        if (!mIsInit)
        {
            return;
        }
        float dt = Time.deltaTime;
        // The attack timer stops once it reaches or passes zero. The movement timer keeps falling
        // until ResetMovementTimer sets it back to _updateMovmentTime.
        if (_attackTimer > 0f)
        {
            _attackTimer -= dt;
        }
        _movmentTimer -= dt;
        if (asfiner != null)
        {
            asfiner.UpdateTime();
        }
        UpdateSkill();
        UpdateBuff();
        OnRemoveBTree();
        m_recoverHelper.OnUpdate();
        UpdateRemotePlayer();
        // Gravity runs before the state update, so the state sees a grounded position this frame.
        UpdateGravity();
        if (mCurrent != null)
        {
            mCurrent.OnUpdate();
        }
        // The life bar goes last, so it shows the life and position left after this frame's
        // skills, buffs and state.
        UpdateLifebar(dt);
    }

    public float AttackTimer
    {
        get { return _attackTimer; }
        set { _attackTimer = value; }
    }

    public void ResetMovementTimer()
    {
        _movmentTimer = _updateMovmentTime;
    }

    public bool HasStrategyTarget
    {
        get { return _hasStrategyTarget; }
        set { _hasStrategyTarget = value; }
    }

    public int KillNumber
    {
        get { return m_killNumber; }
        set { m_killNumber = value; }
    }

    /// <summary>
    /// Keeps the unit on the ground under it.
    /// </summary>
    protected void UpdateGravity()
    {
        if (!m_useGravity)
        {
            return;
        }
        Vector3 pos = get_transform.position;
        RaycastHit hit;
        // The ray starts 5 above the unit and is 20 long, so ground from 5 above to 15 below is
        // found. For a unit at y=10 it checks from 15 down to -5. With no hit the position is left
        // unchanged.
        if (Physics.Raycast(new Ray(pos + Vector3.up * 5f, Vector3.down), out hit, 20f, GenericHelper.GetLayerMask("ground")))
        {
            pos.y = hit.point.y;
            get_transform.position = pos;
        }
    }

    public void CrossFadeAnimation(string aniName)
    {
        // The name is recorded even when the model has no such clip.
        mCurrentAniName = aniName;
        if (mAnimation != null && mAnimation.GetClip(aniName) != null)
        {
            mAnimation.CrossFade(aniName);
        }
    }

    #region target

    /// <summary>
    /// A valid, living target of this unit's zone.
    /// </summary>
    public bool CheckLockTarget
    {
        get
        {
            // Reading this property has a side effect: an invalid target is cleared and its mark
            // hidden.
            if (LockTarget == null)
            {
                return false;
            }
            // A target that is dead, reviving or in another zone counts as lost.
            if (!LockTarget.IsLive() || LockTarget.IsRelive() || LockTarget.czoneid != czoneid)
            {
                LockTarget = null;
                if (LockEffectObj != null)
                {
                    LockEffectObj.Hide();
                }
                return false;
            }
            return true;
        }
    }

    /// <summary>
    /// Locks a target. force is the player's (or a taunt's) order, which later automatic picks do
    /// not override; showEffect marks the target. False when the target cannot be taken.
    /// </summary>
    public bool SetLockTarget(BattlePlayer target, bool force, bool showEffect = false)
    {
        // A dead or reviving target, or this unit itself, is refused even when force is set.
        if (target == null || !target.IsLive() || target.IsRelive() || target == this)
        {
            return false;
        }
        if (!force && !m_selectTargetHelper.IsValidTarget(target))
        {
            return false;
        }
        BattlePlayer ordered = m_selectTargetHelper.lockedTarget;
        // An automatic pick cannot replace a different ordered target. Picking the same target
        // again is allowed.
        if (!force && ordered != null && ordered != target)
        {
            return false;
        }
        LockTarget = target;
        if (force)
        {
            // Only forced locks are stored in the helper. They keep blocking other automatic picks
            // until RemoveLockEffect clears them.
            m_selectTargetHelper.SetLockedTarget(target);
        }
        if (showEffect)
        {
            // One mark object is made and then moved from target to target.
            if (LockEffectObj == null)
            {
                LockEffectObj = LockTargetEffect.Create(target);
            }
            else
            {
                LockEffectObj.SetTarget(target);
            }
        }
        return true;
    }

    /// <summary>
    /// Drops the target and its mark (a move order, a hero change, going home).
    /// </summary>
    public void RemoveLockEffect()
    {
        if (LockEffectObj != null)
        {
            LockEffectObj.Hide();
        }
        LockTarget = null;
        if (m_selectTargetHelper != null)
        {
            m_selectTargetHelper.SetLockedTarget(null);
        }
    }

    #endregion

    #region formation

    /// <summary>
    /// One of nine places of a line-up around center, on the facing of t: sites 1-3 the front row,
    /// 4-6 the middle, 7-9 the back, left to right, dist apart sideways and height apart in depth.
    /// </summary>
    public static Vector3 GetSitePosition(Transform t, int site, Vector3 center, float dist, int height = 2)
    {
        // Site 5 gives index 4, row 1, col 1, which is the centre itself. Site 1 gives row 0, col
        // 0: centre minus right*dist plus forward*height, so the front row stands ahead. Site 9
        // gives centre plus right*dist minus forward*height. Out-of-range sites clamp, so 0 acts
        // as 1 and 12 as 9.
        int index = Mathf.Clamp(site, 1, 9) - 1;
        int row = index / 3;
        int col = index % 3;
        return center + t.right * ((col - 1) * dist) - t.forward * ((row - 1) * height);
    }

    public void SetOtherLocalPosition(BattlePlayer other, Vector3 localPos)
    {
        // Setting a place again for the same follower replaces the old one.
        m_otherLocalPos[other] = localPos;
    }

    /// <summary>
    /// Where a follower of this unit stands: its recorded place in the line-up, else its site.
    /// </summary>
    public Vector3 followPos(BattlePlayer follower, float dist)
    {
        Vector3 local;
        if (m_otherLocalPos.TryGetValue(follower, out local))
        {
            return get_transform.TransformPoint(local);
        }
        // With no recorded place, the follower takes its site around this unit, spaced dist+1
        // apart.
        return GetSitePosition(get_transform, follower.runtimeData.site, get_transform.position, dist + 1f);
    }

    #endregion

    #region hits

    /// <summary>
    /// A hit lands: its effect, a hit flinch, the life bar shown, then the damage.
    /// </summary>
    public virtual void SetDamage(BattlePlayer attacker, BattleCardData attackerdata, int damage, bool iscrit, SkillData isskill,
        bool isRemote, BattleLine line = null)
    {
        // Dead or reviving units ignore the hit completely: no effect, flinch or damage.
        if (!IsLive() || IsRelive())
        {
            return;
        }
        AttackData data = new AttackData();
        data.attacker = attacker;
        data.attackedata = attackerdata;
        data.isskill = isskill;
        data.iscrit = iscrit;
        data.isRemote = isRemote;
        StartCoroutine(ShowAttackedEffect(data));
        // The flinch plays only while idle or moving forward, and not while a flinch is already
        // blending.
        if (!_isBlendHit && (mCurrent is PlayerStateIdle || mCurrent is PlayerStateMoveForward))
        {
            StartCoroutine(BlendHitAnimation());
        }
        // Each hit restarts the timer that keeps an enemy's bar visible.
        mShowLifeTimer = UpdateLifebarTime;
        Damage(attacker, attackerdata, isskill, damage, iscrit, isRemote, line);
    }

    /// <summary>
    /// Buffs that end on the given event leave.
    /// </summary>
    protected void UpdateBuffWithEndCondition(BuffData.EndCondition condition, BattleLine line = null)
    {
        // FindAll returns a new list, so removing buffs from buffList inside the loop is allowed.
        List<BuffData> ended = runtimeData.buffList.FindAll(b => b.skillEffect != null && b.skillEffect.end_conditions == (int)condition);
        foreach (BuffData buff in ended)
        {
            buff.DestroyMe();
            runtimeData.buffList.Remove(buff);
            if (line != null)
            {
                line.AddValueInfo(BattleLine.VALUE_TYPE.BUFF_REMOVE_CONDITION, buff.id);
            }
        }
    }

    public void OnDodge()
    {
        if (stTag != null && BattleManager.share != null && BattleCamera.share != null)
        {
            SpriteNumberObject.CreateForSprite(BattleManager.share.uiLifeBarPanel, "uistatus_shanbi",
                stTag.position, BattleCamera.share.battleCamera.transform.eulerAngles, 1.5f);
        }
    }

    /// <summary>
    /// The controlled hero's critical hits shake the camera a little.
    /// </summary>
    public void OnCritHit()
    {
        if (isControl && BattleCamera.share != null)
        {
            BattleCamera.share.Shake(0, 0.2f);
        }
    }

    /// <summary>
    /// PvP: a hero of the other side fell; this unit's enemy-death skills may fire.
    /// </summary>
    public void OnAnyHeroDeath(BattlePlayer dead)
    {
        // Only the death of a unit on the other side counts, and only while this unit is alive.
        if (dead == null || dead == this || dead.side == side || !IsLive())
        {
            return;
        }
        if (BattleStatus.isRealtime && isRemotePlayer)
        {
            return;
        }
        List<SkillData> list = SkillTrigger(AiTriggerType.enemyDeath);
        if (list == null)
        {
            return;
        }
        foreach (SkillData skill in list)
        {
            // Each skill rolls on its own. A skill_rate of 0.3 fires on about 30% of deaths, since
            // Random.value lies between 0 and 1.
            if (Random.value < skill.skill_rate)
            {
                // For skill 12 this gives "skill_12_trigger", the trigger tree name that
                // BattleSkillManager loads.
                string fileName = BattleSkillManager.SkillBTreePrefix + skill.id + BattleSkillManager.SkillBTreePost_Trigger;
                TriggerTriggerSkill(dead, skill, fileName, isUpdateToRTS);
            }
        }
    }

    #endregion

    #region show

    public virtual void ShowUP(bool flag)
    {
        if (mModelMain != null)
        {
            mModelMain.gameObject.SetActive(flag);
        }
        // Showing the unit shows its bar only while it is alive.
        ShowLifebar(flag && IsLive());
    }

    public void ShowLifebar(bool flag)
    {
        // The flag is kept so that UpdateLifebar respects it every frame.
        mShowLifebar = flag;
        if (mUILifebar != null)
        {
            mUILifebar.gameObject.SetActive(flag);
        }
    }

    public void ShowAppearFx(bool isBoss)
    {
        FXFactory.CreateSimpleFX(get_transform.position, Vector3.zero, isBoss ? "common/fx_appear_boss" : "common/fx_appear", null, 3f);
    }

    private void CreateLifebar()
    {
        // Without a manager, a panel or a prefab there is no bar, and UpdateLifebar then returns
        // at once.
        if (BattleManager.share == null || BattleManager.share.uiLifeBarPanel == null)
        {
            return;
        }
        GameObject prefab = ResManager.LoadNGUIRes(side == WhichSide.Self ? "lifebar_self" : "lifebar_enemy");
        if (prefab == null)
        {
            return;
        }
        GameObject bar = NGUITools.AddChild(BattleManager.share.uiLifeBarPanel, prefab);
        mUILifebar = bar.transform;
        mLifebar = bar.GetComponentInChildren<UIProgressBar>();
        mShowLifebar = true;
    }

    /// <summary>
    /// Heroes' bars always show; an enemy's shows for a while after each hit.
    /// </summary>
    private void UpdateLifebar(float dt)
    {
        if (mUILifebar == null)
        {
            return;
        }
        mShowLifeTimer -= dt;
        // Our units' bars show whenever they are alive and allowed. An enemy's bar shows only
        // while the timer set by SetDamage is above zero.
        bool show = mShowLifebar && IsLive() && (side == WhichSide.Self || mShowLifeTimer > 0f);
        mUILifebar.gameObject.SetActive(show);
        if (!show)
        {
            return;
        }
        Vector3 pos = stTag != null ? stTag.position : get_transform.position;
        // The bar sits half a unit above the status tag, or above the feet when there is no tag.
        pos.y += 0.5f;
        mUILifebar.position = pos;
        if (BattleCamera.share != null)
        {
            // The bar copies the camera's rotation so it faces the view.
            mUILifebar.eulerAngles = BattleCamera.share.get_transform.eulerAngles;
        }
        if (mLifebar != null)
        {
            int max = runtimeData.get_life_max();
            // With LIFE 300 and a max of 1200 the bar is at 0.25. Life above max stays at 1, and a
            // max of 0 shows an empty bar.
            mLifebar.value = max > 0 ? Mathf.Clamp01((float)runtimeData.LIFE / max) : 0f;
        }
    }

    /// <summary>
    /// Removes the unit from the field, with a vanishing effect unless showFx is off.
    /// </summary>
    public void DestroyMe(bool showFx = true)
    {
        StopMovement();
        if (LockEffectObj != null)
        {
            // The bar is a child of the UI panel, not of this unit, so it must be destroyed on its
            // own.
            Destroy(LockEffectObj.gameObject);
        }
        if (mUILifebar != null)
        {
            Destroy(mUILifebar.gameObject);
        }
        // The vanishing effect plays only when the model is visible.
        if (showFx && mModelMain != null && mModelMain.gameObject.activeInHierarchy)
        {
            FXFactory.CreateSimpleFX(get_transform.position, Vector3.zero, "common/fx_disappear", null, 2f);
        }
        Destroy(gameObject);
    }

    #endregion
}
