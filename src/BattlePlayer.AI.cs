/*
 * Runs a battle unit's combat behaviour: taking damage and healing, hit effects and hit animation,
 * choosing targets, and picking skills to cast automatically. Damage and healing change
 * mRuntimeCard life and update the star-condition counters and boss damage totals. In realtime
 * battles a local unit sends its healing through BattleNetView and applies nothing itself, while
 * remote values come in through SetRemoteRecover and SetRemoteRelive. Target search goes from
 * FindOneAttackTarget through m_selectTargetHelper according to an ai_mode number, and CallAttack
 * then moves to or attacks the locked target. ChooseSkill walks m_autoList, which
 * GenerateAutoSkillList fills, and hands the first skill that qualifies to SetSkill.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

using System.Linq;


public partial class BattlePlayer : BasePlayer {

	public void SimpleDamage(int damage)
	{
		// With the Battle_NoDamage config flag set, the hit is dropped entirely: no star
		// conditions, no life change, no boss tally.
		if(Config.Get().Battle_NoDamage){
			return;
		}

		// The sign is ignored, so -50 and 50 both deal 50 damage.
		if (damage < 0) {
			damage = -damage;
		}			
		// The lethal test uses LIFE before the hit is applied: with LIFE 30, damage 30 counts as a
		// kill, so the boss, tower-kill and hero-death counters update before life drops.
		if (runtimeData.LIFE <= damage) {
			if (runtimeData.isBoss) {
				BattleManager.share.starConditionHelper.Check(StarConditionType.KillBossOnHp,runtimeData);
			}

			if (runtimeData.get_ai_type() == EnemyAIType.OurBuilding) {
				BattleManager.share.starConditionHelper.AddNum (StarConditionType.TowerKill);
			}

			if (runtimeData.isPlayer && runtimeData.side == WhichSide.Self) {
				BattleManager.share.starConditionHelper.AddNum (StarConditionType.HeroDeath);
			}
		}		
		BattleManager.share.starConditionHelper.Check (StarConditionType.HeroHpLess, runtimeData);
		mRuntimeCard.AddLife(-damage);
		// Overkill is clamped, so LIFE 30 taking 50 ends at 0, not -20.
		if (mRuntimeCard.LIFE < 0) {
			mRuntimeCard.SetLife(0);
		}
		//勾玉承受的伤害
		if (BattleStatus.battleType == BattleType.UnionBoss && side == WhichSide.Enemy) {
			// The union boss total adds up every hit taken by enemy-side units.
			StateUnionBoss.BossDamage += damage;
		}
		if (BattleStatus.battleType == BattleType.WorldBoss && side == WhichSide.Enemy && runtimeData.is_boss == 1) {
			// The world boss value is set to runtimeData.LIFE at this point rather than adding the
			// damage.
			StateWorldBossMainPanel.BossDamage = runtimeData.LIFE;
		}
	}
	
	//被技能所闪躲			
	public void TriggerDodgeSkill(BattlePlayer attacker)
	{
		// Collects the skills whose first trigger is AfterDodge and whose second trigger also
		// passes; null means none qualified.
		var list = SkillTrigger(AiTriggerType.AfterDodge);
		if(list == null){
			return;
		}

		// In realtime battles only non-remote units roll, so a remote player's dodge skills never
		// fire from this side.
		if(!BattleStatus.isRealtime || !isRemotePlayer){
			foreach(var dodge in list){
				float rate = dodge.skill_rate;
				// Random.value lies in [0,1], so a skill_rate of 0.3 fires about 30% of the time;
				// each listed skill rolls on its own and several can fire from one dodge.
				if(UnityEngine.Random.value < rate){
					string skillname = BattleSkillManager.SkillBTreePrefix + dodge.id + BattleSkillManager.SkillBTreePost_Trigger;
					TriggerTriggerSkill(attacker,dodge,skillname,isUpdateToRTS,true);
				}
			}
		}
	}

	private void GetHitEffect(BattlePlayer attacker,SkillData skill)
	{
		if(attacker == null)
			return;
		//技能的持续效果
		var hitLis = GetTriggerRunningSkill(AiTriggerType.hitRate);
		// A hitRate skill that is already running is re-entered with its Running suffix, with no
		// rate roll and false for both flags, before any new trigger is rolled.
		if(hitLis != null){			
			string skillname = BattleSkillManager.SkillBTreePrefix + hitLis.id + BattleSkillManager.SkillBTreePost_Running;
			TriggerTriggerSkill(attacker,hitLis,skillname,false,false);													
		}		
		if(!BattleStatus.isRealtime || !isRemotePlayer)
		{
			// Each triggered hitRate skill rolls against skill_rate and starts with the Trigger
			// suffix; the test here is <=, so a roll exactly equal to the rate still fires.
			var hitList = SkillTrigger(AiTriggerType.hitRate);
			if(hitList != null)
			{
				foreach(var hit in hitList){
					float rate = UnityEngine.Random.value;
					if(rate <= hit.skill_rate){
						string skillname = BattleSkillManager.SkillBTreePrefix + hit.id + BattleSkillManager.SkillBTreePost_Trigger;
						TriggerTriggerSkill(attacker,hit,skillname,isUpdateToRTS,true);
					}
				}			
			}
		}
	}

	#region state method
	///kill
	public void Kill() {
		// Life is zeroed before the state change, so IsLive fails on both of its tests afterwards.
		runtimeData.SetLife(0);
        ToStateDeath();
	}

	/// <summary>
	/// 收集本阵营有敌人可攻击的信息
	/// </summary>
	public void TellFoundEnemies(BattlePlayer target) {
		// Summons have an owner and never pass their target on to allies.
		if (this.runtimeData.owner != null) // summon
			return;
		//尝试改变本阵营其他成员目标
		if (!m_selectTargetHelper.IsValidTarget(target))
			return;

		// Self-side units and players hand the target to every ally that has no lock of its own,
		// is not this unit and is not under control; enemy units only reach allies in the same
		// group.
		if (this.side == BasePlayer.WhichSide.Self || this.isPlayer) {
			foreach (var item in mSelfList){
				if(item.CheckLockTarget) continue;
				if (item == this) continue;
				if (item.isControl) continue;
				item.SetLockTarget(target,false);
			}
				
		} else if (this.side == BasePlayer.WhichSide.Enemy) {
			foreach (var item in mSelfList) {
				if(item.CheckLockTarget) continue;
				if (item == this || item.runtimeData.group != this.runtimeData.group) continue;
				item.SetLockTarget(target,false);
			}
		}
	}

    #endregion

	#region AttackData

	IEnumerator ShowAttackedEffect(AttackData atkdata)
	{		
		// When KillFX reports true, no hit effect spawns at all.
		if(ContentTester.KillFX())
			yield break;

		BattlePlayer attacker = atkdata.attacker;
		BattleCardData attackerdata = atkdata.attackedata;
		SkillData isskill = atkdata.isskill;
		bool iscrit = atkdata.iscrit;
		bool isremote = atkdata.isRemote;

		// Effects spawn at the modelTagHit point, falling back to the unit's root position when
		// the tag is missing.
		Vector3 tagHitPos = this.get_transform.position;
		if (null != modelTagHit) {
			tagHitPos = modelTagHit.position;
		}
		else
		{
			Debug.LogError(string.Format("[{0}] model TagHit is null",name));
		}
		// The offset of the hit point from the root is passed on with the parent transform; it is
		// zero when the tag is missing.
		var hit_offset = tagHitPos - get_transform.position;
		if(isskill != null) {
			string skill_hit = isskill.skill.skill_hit;

			// A skill hit with an empty skill_hit shows nothing and does not fall through to the
			// crit or normal effect.
			if (string.IsNullOrEmpty (skill_hit)) {
				yield break;
			}
			Vector3 ang = Vector3.zero;
			// The integer overload of Random.Range excludes its maximum, so the yaw is 0 to 359
			// degrees.
			ang.y = UnityEngine.Random.Range(0, 360);
			ResManager.InstantiateCached (skill_hit, tagHitPos, ang,hit_offset, get_transform
                , 2f);
			yield break;
		}

		// A crit with no attacker data shows no effect.
		if(iscrit){
			if(attackerdata != null)
			{
 				var critfx = attackerdata.AttackedCritFx;
				ResManager.InstantiateCached (critfx, tagHitPos, Vector3.zero,hit_offset, get_transform
                    , 2f);
			}
			yield break;
		}

		if(isskill == null) {
			string hitfx = string.Empty;
			// Only this fallback, with no attacker data, goes on to the two-second wait below;
			// every other path ends the coroutine right after spawning.
			if(attackerdata == null){
				hitfx = "hit/hit_normal";
				ResManager.InstantiateCached (hitfx, tagHitPos, Vector3.zero,hit_offset, get_transform
                    , 2f);				
			}else{
				hitfx = attackerdata.AttackedFx;
				ResManager.InstantiateCached (hitfx, tagHitPos, Vector3.zero,hit_offset, get_transform, 2f);
				yield break;
			}
		}
		yield return new WaitForSeconds(2f);
	}		

	IEnumerator BlendHitAnimation()
	{		
		if(null == mAnimation)
			yield break;

		// Both the clip lookup and the animation state lookup must succeed before blending.
		if (mAnimation.GetClip ("hit") != null && mAnimation ["hit"] != null) {
			// _isBlendHit stays true for the whole length of the hit clip.
			_isBlendHit = true;
			var oldani = mCurrentAniName;
			mAnimation ["hit"].time = 0;
			mAnimation.Blend ("hit",1f,0.1f);
			// The wait matches the hit clip's length.
			yield return new WaitForSeconds (mAnimation ["hit"].length);
			//伤害,动画时间过长会导致移动瞬停问题
			if (this != null && mCurrentAniName.CompareTo(oldani) == 0 && !string.IsNullOrEmpty(oldani))
				mAnimation.CrossFade(oldani);
			_isBlendHit = false;
		}
		else
		{
			yield return new WaitForSeconds (0);
			Debug.LogError ("player " + name + " has no hit animation");
		}
	}

	#endregion

	#region AI

	public int Recover(int recover) {
		if(!IsLive()){
			return 0;
		}

		// Scales the heal by 1 + life_recover/5000, extra and reduce, then lets buffs adjust it:
		// recover 100 with life_recover 1000, extra 1 and reduce 1 gives 100 × 1.2 = 120.
		float recoverrate = ((float)runtimeData.get_life_recover() / 5000f) + 1f;//血量回复
		float extra = runtimeData.get_recover_extra();
		float ract_reduce = runtimeData.get_recover_reduce();
		recover = (int)(recover * extra * ract_reduce * recoverrate);
		runtimeData.buff_change_recover(ref recover);
		// min_recover is the heal clamped to missing life: with max 500 and LIFE 450 it is 50;
		// with full or excess life it is 0.
		int min_recover = recover;
		int diff = runtimeData.get_life_max() - mRuntimeCard.LIFE;
		if (diff <= 0) {
			min_recover = 0;
		} else if (min_recover > diff) {
			min_recover = diff;
		}
		if(!BattleStatus.isRealtime){
			// Offline, the full amount is added and then clamped to max; if life is already above
			// max it is left unchanged.
			if(mRuntimeCard.LIFE > runtimeData.get_life_max ())
				return recover;
			mRuntimeCard.AddLife(recover);
			if(mRuntimeCard.LIFE > runtimeData.get_life_max()){
				mRuntimeCard.SetLife(runtimeData.get_life_max());
			}
		}else{
			// In realtime battles nothing is applied locally; a local unit sends only the clamped
			// amount, and only when it is positive.
			if(!isRemotePlayer && min_recover > 0) {
				BattleNetView.UpdateRecover(this,min_recover);
			}
		}

		// The unclamped amount is returned in every live case, so callers see 120 even when only
		// 50 was missing.
		return recover;
	}

	public virtual int SetRecover(int recover)
	{
		int spRecover = Recover(recover);
		
		// The floating number uses the returned, unclamped amount, 0.5 units above stPos_, with
		// its angle set from the battle camera.
		Vector3 pos = stPos_;
		pos.y += 0.5f;
		SpriteNumberObject.CreateLableNumber("uistatus_number_cure", spRecover,pos,BattleCamera.share.battleCamera.transform.eulerAngles, 0.8f);
        return spRecover;
	}

    public virtual void SetAutoRecover(int recover,ref Vector3 fxpos)
    {
		// Heals without a floating number and gives stPos_ back through fxpos for the caller's
		// effect.
		Recover(recover);
		fxpos = stPos_;
    }

	public void SetRemoteRecover(int recover)
	{
		// Network heals are applied raw, with no scaling, and are dropped for dead units or units
		// in PlayerStateGoHome.
		if (!IsLive ()) {
			return;
		}
		if (currentState is PlayerStateGoHome) {
			return;
		}
		mRuntimeCard.AddLife (recover);
	}
	public void SetRemoteRelive(int recover){
		// Sets life absolutely, with no live check, so it can bring a dead unit's life back.
		mRuntimeCard.SetLife (recover);
	}
	public bool IsLive() {		
		// A unit needs both positive life and a state other than death; a zero-life unit in
		// another state counts as dead.
		if (mRuntimeCard.LIFE > 0 && !(mCurrent is PlayerStateDeath)) {
			return true;
		}

		return false;
	}

    /// <summary>
    /// 必死敌人为false
    /// </summary>
    /// <returns></returns>
    public virtual bool IsNormalEnemy() {
        return true;
    }

	public bool IsRelive() {
		if (mCurrent == null)
			return false;
		// The target searches here skip units for which this is true.
		return mCurrent is PlayerStateRelive;
	}
	
	/// <summary>
	/// AIs the loop. 每帧更新
	/// </summary>
	public virtual void AILoop() {
		
	}	

    public void UpdateSummonAI()
    {
        // Only summons run this; a unit without an owner does nothing.
        var viewer = runtimeData.owner;
        if (viewer == null)
            return;
        try
        {        
            // When there is no locked target, a new one is searched within the owner's view range,
            // measured from the owner; a target found is then hit with a skill, else a normal
            // attack, else chased.
            if (CheckLockTarget || FindOneAttackTarget(viewer, viewer.runtimeData.view))
            {
                if (CallSkill(false))
                    return;
                if (CallAttack())
                    return;
                this.SetAIDestination(this.LockTarget.get_transform.position, this.runtimeData.get_move_speed(), -1, false,false,true);
				ToStateMoveForward(true,false);
            }
			else
			{
				// && binds tighter than ||, so an owner in PlayerStateMoveForward starts the
				// follow logic whatever the distance; otherwise the owner must be more than 3.5
				// units away.
				if (null != viewer.get_transform && Vector3.Distance(viewer.get_transform.position,get_transform.position) > 3.5f || viewer.currentState is PlayerStateMoveForward)
				{
					if (_movmentTimer < 0)
					{
						// The follow point is one unit to the owner's right in the owner's
						// rotation, set again only each time the movement timer runs out.
						Vector3 dest = viewer.get_transform.position + viewer.get_transform.rotation * Vector3.right * 1f;
						SetAIDestination(dest,runtimeData.get_move_speed(),-1,false,false,true);
						ToStateMoveForward(true,false);
						ResetMovementTimer();
					} 
					else if (!HasPath () && (!(viewer.currentState is PlayerStateMoveForward))) 
					{
						ToStateIdle();
					}
				}
				else
				{
					this.ToStateIdle();
				}
			}
        }
        catch (System.Exception)
        {
            // Any exception from this step is swallowed; only a missing owner runtimeData or state
            // is logged.
            if (viewer.runtimeData == null)
            {
                Debug.LogError("owner runtimeData is null");
            }
            else if (null == viewer.currentState)
            {
                Debug.LogError("owner current state is null");
            }
        }

    }

	public bool IsSkillMove(){
		if(currentSkill == null)
			return false;
		// A skill with a positive move value counts as a moving skill.
		if(currentSkill.skill.move > 0)
			return true;

		return false;
	}

	public bool IsSkillMaunal()
	{
		if(currentSkill == null)
			return false;
		
		// True while a Manual-objective skill is set but not yet released.
		if(currentSkill.objectiv == ObjectivType.Manual
            && !currentSkill.released)
			return true;
		
		return false;
	}

    //检查普攻并打之
    public bool CallAttack() {
        // The script trigger can turn off normal attacks for every unit.
        if (ScriptTrigger.Get != null && !ScriptTrigger.Get.use_attack)
        {
            return false;
        }
		// Returns false when the target is missing or reviving, so the caller moves or idles
		// instead.
		if (!CheckLockTarget || LockTarget.IsRelive ()) {
			return false;
		}		
		if (LockTarget.side == WhichSide.Enemy) {
			// ConsumerCoin enemies are never normal-attacked.
			if (LockTarget.runtimeData.ai_type == (int)EnemyAIType.ConsumerCoin){
				return false;
			}
		}
		if (!IsLive ())
			return false;
		
		{
			//Attack!			
			float dist = IsInRangeFromMe(LockTarget,runtimeData.attack_range,false);
			// A negative distance means out of range; being in range returns true even while
			// AttackTimer counts down, so the caller waits in place rather than moving.
			if (dist >= 0)
			{
				if (AttackTimer > 0)
					return true;
				// In range, SearchCenterPos decides between moving forward and attacking.
				if (SearchCenterPos ()) {
					ToStateMoveForward();	
				} else {
					ToStateAttack ();				
				}				
				return true;
			}
		}
		return false;
	}

    /// <summary>
    /// 找某个范围里的敌人
    /// </summary>
    /// <returns><c>true</c>, if one attack target was found, <c>false</c> otherwise.</returns>
    virtual public bool FindOneAttackTarget(BattlePlayer viewer, float range) {
        // Tries in order: a taunt, the helper's locked target, the first live attacker when the
        // current target is gone, and the rules for each side.
        if (range <= 0){            
            return false;
		}
		if (selectTargetHelper.CheckTaunt ()) {
			return true;
		}

		if (CheckLockTarget && m_selectTargetHelper.lockedTarget == LockTarget) 
			return true;
		
		if (LockTarget == null || !LockTarget.IsLive() || LockTarget.IsRelive()) { 
			//找到的第一个敌人						
			if (m_firstAttacker != null && m_firstAttacker.IsLive() &&
				this.SetLockTarget(this.m_firstAttacker,false)) {
                return true;
            }
        }
		if (this.side == WhichSide.Enemy) {
			// While OurTower exists, enemy units lock onto it if nothing else is locked, and
			// report only whether their locked target is in range.
			if (BattleManager.share.OurTower != null) {
				if (!CheckLockTarget)						
					this.SetLockTarget (BattleManager.share.OurTower,false);
				return IsInRangeFromMe (LockTarget,range,false) >= 0;
			} else {
				// With no tower, enemy buildings and totems take the closest target in the area.
				if (this.runtimeData.isBuilding || this.runtimeData.isTotem) {
					var ls = m_selectTargetHelper.FindInArea (viewer, range, GetEnemyList (),false);
					return m_selectTargetHelper.FindClosestTarget (viewer, ls,false);
				}
			}
		}

		//即使有暗目标，无敌附近的目标也是可攻击的
		if (LockTarget != null && LockTarget.IsRelive ()) {
			LockTarget = null;
		}

		bool isSelf = false;
		if (this.side == WhichSide.Self) {
			isSelf = true;
		}
		List<BattlePlayer> lsEn = m_selectTargetHelper.FindInArea(viewer,
			range, GetEnemyList(),isSelf);//找敌对          
		List<BattlePlayer> targetable = new List<BattlePlayer>();
		// Summon traps and hidden units are removed from the candidates; lsEn is refilled in
		// place.
		foreach (BattlePlayer rb in lsEn) {
			if(rb.runtimeData.isSummonTrap || rb.runtimeData.HasBuff(SkillEffectType.Hidden) != null)
				continue;
			targetable.Add(rb);
		}

		lsEn.Clear();
		lsEn.AddRange(targetable);

		// ai_mode 2 picks top attack, 3 lowest life, 4 backline, and 0 or 1 the closest; any other
		// value, or a failed pick, returns false.
		int aimode = 0;
		if (this.side == WhichSide.Enemy && !(this.runtimeData.isPlayer)) {
			aimode = this.runtimeData.enemyCard.ai_mode;
		} else if (this.side == WhichSide.Self && this.runtimeData.playerCard != null) {
			aimode = this.runtimeData.playerCard.ai_mode;
		}

		if (aimode == 2 && m_selectTargetHelper.FindTopAtkTarget (viewer, lsEn,isSelf))
			return true;
		if (aimode == 3 && m_selectTargetHelper.FindMinLifeTarget (viewer, lsEn,isSelf))
			return true;
		if (aimode == 4 && m_selectTargetHelper.FindBacklineTarget(viewer, lsEn,isSelf))
			return true;
		if (aimode <= 1 && m_selectTargetHelper.FindClosestTarget(viewer, lsEn,isSelf))
			return true;
		return false;
	}

	private bool FindLongRangeStrategyPosition()
	{
		// A found position stays cached until ResetStrategyPosition runs or UpdateStrategyStatus
		// sees the path end.
		if(_hasStrategyTarget)
			return _hasStrategyTarget;
		_hasStrategyTarget = false;
		if(!CheckLockTarget || currentSkill != null)
			return false;
		
		Vector3 sourcePos = this.get_transform.position;			
		Vector3 targetPos = this.LockTarget.get_transform.position;
		targetPos.y = sourcePos.y;
		float dist = Vector3.Distance (sourcePos,targetPos);
		// With attack_range 5 and a target radius of 1, atkDist is 6: up to 6.06 away the search
		// goes on, and closer than 4.8 it tries to back off.
		float atkDist = runtimeData.attack_range + this.LockTarget.runtimeData.attack_radius;
		//防止移动敌人产生频繁移动
		if((dist > atkDist * 1.01f))
			return false;
		
		bool nearPos = false;

		if(dist < atkDist * 0.8f)
		{
			nearPos = true;	
			// The unit's own transform is turned and moved 2 units back from the target to read
			// the point, then restored, so it never really moves here.
			Vector3 qua =get_transform.eulerAngles;
			get_transform.LookAt (LockTarget.get_transform);//转到与TARGET平行线方向
			get_transform.Translate (-Vector3.forward * 2f);
			_strategyTargetPos = this.get_transform.position;	
			GridArea area = GridManager.Get.GetArea(BattleDataHelper.Instance.zoneID);
			if (!area.IsBlocked (_strategyTargetPos.x, _strategyTargetPos.z, 0)) {
				_hasStrategyTarget = true;
			}
			get_transform.position = sourcePos;
			get_transform.eulerAngles = qua;
		} 

		if(!_hasStrategyTarget)//find
		{
			// Enemy-side units, or units that were too close, look next for a point at the same
			// distance around the target, turned m_gravity degrees in a random direction.
			if(side != WhichSide.Self || nearPos)
			{
				float turnrate = 1f;
				double rate = BattleStatus.rand.NextDouble();
				if(rate < 0.5)
					turnrate =-1;
				
				var targetQua = LockTarget.get_transform.eulerAngles;
				var targetPos2 = LockTarget.get_transform.position;
				LockTarget.get_transform.LookAt (this.get_transform);
				LockTarget.get_transform.Rotate(Vector3.up,m_gravity * turnrate);
				LockTarget.get_transform.Translate (Vector3.forward * dist);
				_strategyTargetPos = LockTarget.get_transform.position;
				GridArea area = GridManager.Get.GetArea(BattleDataHelper.Instance.zoneID);
				if (!area.IsBlocked (_strategyTargetPos.x, _strategyTargetPos.z, 0)) {
					_hasStrategyTarget = true;
				}					
				// The target's rotation and position are put back after the sample point is read.
				LockTarget.get_transform.eulerAngles = targetQua;
				LockTarget.get_transform.position = targetPos2;
			}
		}

		if(_hasStrategyTarget){
			// runaway counts each time a free strategy position is found.
			runaway++;
		}
		return _hasStrategyTarget;
	}

	public virtual bool SearchLongPosForTarget()
	{
		return false;
	}
	
	public void ResetStrategyPosition()
	{
		_hasStrategyTarget = false;
	}

	public bool UpdateStrategyStatus()
	{
		if(!this.HasPath())
		{
			// Reaching the end of the path clears the strategy flag.
			_hasStrategyTarget = false;
		}
		return _hasStrategyTarget;
	}
	
    public void GetSearchList(out List<BattlePlayer> list, SkillData skill)
    {
        GetSearchList(out list, skill.target, skill.attack_range);
    }

    public void GetSearchList(out List<BattlePlayer> list, TargetType targetType, float attackRange)
	{
		// A new list is returned on each call; a Self target gives only this unit.
		list = new List<BattlePlayer>();

		if(targetType == TargetType.Self)
		{
			list.Add(this);
			return;
		}
		List<BattlePlayer> searchList = new List<BattlePlayer>();
		if(targetType == TargetType.Enemy)
		{
			searchList.AddRange(mEnemylist);
		}
		else if(targetType == TargetType.Friend)
		{
			searchList.AddRange(mSelfList);
		}
		else
		{
			// Any target type other than Self, Enemy or Friend searches both sides.
			searchList.AddRange(mEnemylist);
			searchList.AddRange(mSelfList);
		}
		
		foreach (BattlePlayer item in searchList) {
			if (item == null || !item.IsLive() || item.IsRelive())
				continue;

			// The range is the attack range plus the candidate's radius; dead or reviving units
			// are skipped.
			float dist = IsInRange(item.get_transform.position,attackRange + item.runtimeData.attack_radius);
			if (dist >= 0)
			{					
				list.Add(item);
			}
		}
	}

	//同阵营
	public List<BattlePlayer> GetSelfList(){
		return mSelfList;
	}


	//敌对阵营
	public List<BattlePlayer> GetEnemyList(){
		// A charmed unit treats its own side as its enemies; the shared list is returned, not a
		// copy.
		if(this.runtimeData.IsCharm())
			return mSelfList;
		return mEnemylist;
	}
	
	//查找这个范围的最最低最低的目标
	public BattlePlayer GetMinLifeTarget<T>(List<BattlePlayer> targetList)where T : BattlePlayer
	{
		// Life is compared as a fraction: 300/1000 = 0.3 beats 400/800 = 0.5; ties keep the
		// earlier unit.
		BattlePlayer minTarget = null;
		float minLife = float.MaxValue;
		foreach (var item in targetList) {
			// Items, summons and units in another zone are skipped; reviving units are not.
			if (item != null && item.IsLive() && item is T ) {
				if (item is ConsumerItem) {
					continue;
				}
				if (item.runtimeData.owner != null){
					continue;
				}
                if (item.czoneid != BattleDataHelper.Instance.zoneID)
                {
                    continue;
                }
				float currentLife = item.runtimeData.LIFE/(float)item.runtimeData.get_life_max();
				if (currentLife < minLife) {
					minLife = currentLife;
					minTarget = item;
				}
			}
		}
		return minTarget;
	}
	
	public BattlePlayer GetMaxIntTarget(List<BattlePlayer> targetList)
	{
		// Gives the same lowest-life-fraction pick as GetMinLifeTarget<BattlePlayer>.
		return this.GetMinLifeTarget<BattlePlayer> (targetList);
	}

	/// <summary>
	/// 目标中生命最大的
	/// </summary>
	/// <returns>The max life target.</returns>
	/// <param name="targetList">Target list.</param>
	public BattlePlayer GetMaxLifeTarget(List<BattlePlayer> targetList)
	{
		// Compares absolute LIFE; towers, items, reviving units and units in other zones are
		// excluded.
		BattlePlayer maxTarget = null;
		float maxLife = -1f;
		foreach (var item in targetList) {
			if (item != null && item.IsLive() && !item.IsRelive()) {
				if (item is ConsumerItem) {
					continue;
				}
				if (item is Tower) {
					continue;
				}
                if (item.czoneid != BattleDataHelper.Instance.zoneID)
                {
                    continue;
                }
				float currentLife = item.runtimeData.LIFE;
				if (currentLife > maxLife) {
					maxLife = currentLife;
					maxTarget = item;
				}
			}
		}
		return maxTarget;
	}

	/// <summary>
	/// 获得播位可选择的第一目标
	/// </summary>
	/// <returns>The control target.</returns>
	/// <param name="targetList">Target list.</param>
	public BattlePlayer GetControlTarget(List<BattlePlayer> targetList)
	{
		BattlePlayer target = null;
		// Position 0 means nothing has been picked yet, so the lowest position value wins.
		int position= 0;
		foreach (var item in targetList) {
			if (item != null && item.IsLive() && !item.IsRelive()) {
				int currentPoint = item.runtimeData.position;
				if (currentPoint < position || position == 0) {
					position = currentPoint;
					target = item;
				}
			}
		}
		return target;
	}

	/// <summary>
	/// 可攻击到的目标中距离最近
	/// </summary>
	/// <returns>The shortest dist target.</returns>
	/// <param name="targetList">Target list.</param>
	public BattlePlayer GetShortestDistTarget(List<BattlePlayer> targetList)
	{
		BattlePlayer target = null;
		// -1 means no distance recorded yet; self, dead units, peaceful neutrals, invalid targets
		// and units in other zones are skipped.
		float distance = -1;
		foreach (var item in targetList) {
			if(!m_selectTargetHelper.IsValidTarget(item))
				continue;
            if (item.czoneid != BattleDataHelper.Instance.zoneID)
            {
                continue;
            }

			if (item != this && item != null && item.IsLive()) {
				var nei = item as NeutralEnemy;
				if(nei != null && nei.Peaceful)
				{
					continue;					
				}
				float currentDist = FastDistance(get_transform.position,item.get_transform.position);
				if (distance < 0 || currentDist < distance) {
					distance = currentDist;
					target = item;
				}
			}
		}
		return target;
	}

	/// <summary>
	/// 查找指定类型里的魔法攻击最高的
	/// </summary>
	/// <returns>The max mag atk target.</returns>
	public BattlePlayer GetMaxMagAtkTarget<T>(List<BattlePlayer> targetList)where T : BattlePlayer{
		BattlePlayer maxTarget = null;
		// The starting value of 1 means only a magic attack above 1 can win; otherwise null is
		// returned.
		float maxAtkValue = 1;
		foreach (var item in targetList) {
			if (item != null && item.IsLive() && item is T) {
                if (item.czoneid != BattleDataHelper.Instance.zoneID)
                {
                    continue;
                }
				float currentAtkValue = item.runtimeData.get_magic_atk();
				if (currentAtkValue > maxAtkValue) {
					maxAtkValue = currentAtkValue;
					maxTarget = item;
				}
			}
		}
		return maxTarget;
	}

	/// <summary>
	/// 查找指定类型里的物理攻击最高的
	/// </summary>
	/// <returns>The max phy atk target.</returns>
	public BattlePlayer GetMaxPhyAtkTarget<T>(List<BattlePlayer> targetList)where T : BattlePlayer{
		BattlePlayer maxTarget = null;
		// As with magic attack, only a physical attack above 1 qualifies.
		float maxAtkValue = 1;
		foreach (var item in targetList) {
			if (item != null && item.IsLive() && item is T) {
                if (item.czoneid != BattleDataHelper.Instance.zoneID)
                {
                    continue;
                }
                float currentDefValue = item.runtimeData.get_physical_atk();
                if (currentDefValue > maxAtkValue) {
                    maxAtkValue = currentDefValue;
                    maxTarget = item;
                }
			}
		}
		return maxTarget;
	}

	/// <summary>
	/// 查找指定类型里的物防最低的
	/// </summary>
	/// <returns>The min physic def target.</returns>
	public BattlePlayer GetMinPhysicDefTarget<T>(List<BattlePlayer> targetList)where T : BattlePlayer{
		BattlePlayer minTarget = null;
		// Starts at float.MaxValue, so any live, non-reviving T in this zone can be returned.
		float minDefValue = float.MaxValue;
		foreach (var item in targetList) {
			if (item == null || !item.IsLive() || item.IsRelive()) {
				continue;
			}
			
			if (item is T) {
                if (item.czoneid != BattleDataHelper.Instance.zoneID)
                {
                    continue;
                }                
                float currentDefValue = item.runtimeData.get_physical_def();
				if (currentDefValue < minDefValue) {
					minDefValue = currentDefValue;
					minTarget = item;
				}
			}
		}
		return minTarget;
	}

	#endregion

	#region skill

	protected void GenerateAutoSkillList() {
		// The list is rebuilt from scratch, and its order is the order ChooseSkill tries skills
		// in.
		m_autoList.Clear();
		if (runtimeData.skillList.Count == 0)
			return;
		
		if (runtimeData.skillList.Count == 1) {
			m_autoList.Add(runtimeData.skillList[0]);
			return;
		}

		// Players with a configured list use that order and skip ids they lack; everyone else
		// tries skillList from last to first.
		List<int> ssalist = SkillConfigInfo.Share().GetSkillAutoList((int)this.runtimeData.card_id);
		if (runtimeData.isPlayer && ssalist != null) {				
			foreach (int id in ssalist)
			{
				SkillData data = runtimeData.skillList.Find(delegate(SkillData x) { return x.id == id; });
				if (data != null) {
					m_autoList.Add(data);
				}
			}
		}else
		{			
			for (int i = runtimeData.skillList.Count - 1; i >= 0; i--) {
				m_autoList.Add(runtimeData.skillList[i]);
			}
		}
	}

	IEnumerator DelayGuide()
	{
		// The guide starts one second later; if it starts, DelayPause sets IsStartDragGuide after
		// another 1.2 seconds.
		yield return new WaitForSeconds(1);
		bool isGuide = GuideManager.Share.InitData(StateBattleMain.share.uiroot.transform, GuideType.Guide_2ndChuangGuan_StartDrag);
		if (isGuide) {
			StartCoroutine("DelayPause");
		}
	}

	IEnumerator DelayPause()
	{
		yield return new WaitForSeconds(1.2f);
		BattleManager.share.IsStartDragGuide = true;
	}     

    protected bool ChooseSkill(){
        // A skill that is already pending counts as chosen.
        if (currentSkill != null)
            return true;
        foreach (var ssa in m_autoList) {
			if(ssa == null)
				continue;
			if(!InPool(ssa.skillGroupID))
				continue;
			if(!runtimeData.m_listSkillGroup.Contains(ssa.id))
				continue;
			// A local hero's skills that IsFirst reports are held back outside Arena and
			// autoBattle2.
			if(side == WhichSide.Self && runtimeData.owner == null && !runtimeData.isFriend && BattleStatus.battleType !=BattleType.Arena && !BattleManager.autoBattle2 && runtimeData.IsFirst(ssa))
				continue;
			
			// Passive, effect, event and passive-buff conditions are never cast from here.
			if(ssa.condition == ConditionType.Passive ||
				ssa.condition == ConditionType.PlayerEffects||
				ssa.condition == ConditionType.PlayerEffects2 ||
				ssa.condition == ConditionType.PlayerEffect3 ||
				ssa.condition == ConditionType.EventTrigger ||
				ssa.condition == ConditionType.PassiveBuff)
				continue;

            //incase that later we have more triggerType
            bool trigger1 = AiTrigger(ssa, ssa.trigger_type_1, ssa.trigger_cond_list_1);
            bool trigger2 = AiTrigger(ssa, ssa.trigger_type_2, ssa.trigger_cond_list_2);
            
            bool trigger = trigger1 && trigger2;
            if (!trigger) continue;
			
			if(ssa.switchOn)continue;
			
			// A summon whose summoned skills include any damaging skill not aimed at self is cast
			// when a live normal ally is below 90% life (899 of 1000); if none deal damage, it is
			// cast when an enemy is within range + radius + 1, restarting the guide coroutine.
			if(ssa.summon > 0)
			{			
				bool isAtk = false;
				List<int> skills = GenericHelper.ParseStringToIntList(ssa.skill.summon_skills);
				foreach(var skid in skills){
					var skill = SkillConfigInfo.Share().GetSkillDataInfo(skid);
					if(skill == null)
						continue;
					if(skill.target == 2)//自己使用的技能
						continue;
					if(skill.attack <= 0f && skill.harm <= 0)
						continue;
					isAtk = true;
					foreach(var friend in mSelfList){
						if(friend == null || !friend.IsLive() || !friend.IsNormalEnemy( ))
							continue;
						if (friend.runtimeData.LIFE < friend.runtimeData.get_life_max() * 0.9f)
						{
							SetSkill(ssa);
							return true;
						}
					}
				}
				
				if(!isAtk)
				{
					foreach(var enemy in mEnemylist){
						if(enemy == null || !enemy.IsLive() || enemy.IsRelive())
							continue;
						float dist = Vector3.Distance(get_transform.position,enemy.get_transform.position);
						if(dist < ssa.attack_range + enemy.runtimeData.attack_radius + 1.0f)
						{
							//召唤后第一击进行一次指引
							StopCoroutine("DelayGuide");
							StartCoroutine("DelayGuide");						
							return SetSkill(ssa);
						}
					}
				}

				continue;
			}

			// Run 0: skills aimed at enemies or all cast at once; damaging support skills need an
			// ally below 90% (ControllerMe needs this unit to be that ally).
			if( ssa.run == 0 ){
				if((ssa.target == TargetType.Enemy || ssa.target == TargetType.All || ssa.summon > 0))
				{
					SetSkill(ssa);
					return true;
				}
				else if(ssa.attack > 0f || ssa.harm > 0)
				{
					foreach(var friend in mSelfList){
						if(friend == null || !friend.IsLive() || friend.IsRelive())
							continue;
						if (friend.runtimeData.LIFE < friend.runtimeData.get_life_max() * 0.9f)
						{
							if(ssa.objectiv == ObjectivType.ControllerMe )
							{
								if(friend == this)
								{
									return SetSkill(ssa);
								}
							}else{
								return SetSkill(ssa);
							}
						}
					}	
				}
				else
				{
					//周围有加血效果
					//有攻击属性的只能有些append 附加效果
					if(ssa.skillEffect != null && ssa.skillEffect.Count > 0){						
						// Effect skills with a cure only cast below 90% own life; other effect
						// skills cast at once; skills without effects need an enemy within range +
						// radius + 1.
						if(null != ssa.skillEffect.Find(delegate(SkillEffectInfo x) { return x.cure > 0f; }))
						{
							if (this.runtimeData.LIFE < this.runtimeData.get_life_max() * 0.9f)
							{
								return SetSkill(ssa);
							}else{
								continue;
							}
						}
						return SetSkill(ssa);
					}
					foreach(var enemy in mEnemylist){
						if(enemy == null || !enemy.IsLive() || enemy.IsRelive())
							continue;
						float dist = Vector3.Distance(get_transform.position,enemy.get_transform.position);
						if(dist < ssa.attack_range + enemy.runtimeData.attack_radius + 1.0f)
						{
							return SetSkill(ssa);
						}
					}
				}
				continue;
			}else if(ssa.run > 0)
			{
				// Positive run: a target is looked for within run if none is locked, and the skill
				// casts only within run plus the target's radius.
				if(!CheckLockTarget)//skill trigger(need check)
					FindOneAttackTarget(this,ssa.run);
				if(CheckLockTarget)//skill trigger
				{					
					float dist = Vector3.Distance(get_transform.position,LockTarget.get_transform.position);
					if(dist <= ssa.run + LockTarget.runtimeData.attack_radius)
					{
						SetSkill(ssa);
						return true;
					}else{
						continue;
					}
				}else{
					continue;
				}
			}

			// Only a negative run reaches this line and casts with no further check.
			return SetSkill(ssa);
        }
        return false;
    }

	#endregion

	public List<SkillData> SkillTrigger(AiTriggerType triggerType){
		// Returns null rather than an empty list when no skill matches; callers check for null.
		List<SkillData> dodge = null;
        foreach (var skill in runtimeData.skillList)
        {
            if(skill.trigger_type_1 != triggerType)
                continue;

			if(AiTrigger(skill, skill.trigger_type_2, skill.trigger_cond_list_2))
			{
				if(dodge == null)
					dodge = new List<SkillData>();
				dodge.Add(skill);
			}
		}			
		return dodge;		
	}
}
