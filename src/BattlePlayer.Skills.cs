/*
 * Decides which skills a battle unit may fire and puts it into the skill state, and also manages
 * its buffs, its skill behaviour trees and its movement. Firing runs through trigger checks
 * (SkillTriggerAll and AiTrigger), then CallSkill, which after ChooseSkill either enters the skill
 * state at once or hands off to RushEnemies to lock and approach a target. Every buff method works
 * on runtimeData.buffList, and most log additions and removals to BattleCheck when its NeedCheck
 * flag is on. Behaviour trees made by CreateSkillBTree are paired with their variables in
 * m_mapBTree; queued trees are disabled at once but only destroyed and unmapped later in
 * OnRemoveBTree. Movement mostly delegates path building and clearing to asfiner, except in
 * realtime battles, where SetAIDestination sends the destination to BattleNetView instead.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public partial class BattlePlayer : BasePlayer
{
    /// <summary>
    /// 队伍普通攻击触发技能
    /// </summary>
    /// <returns></returns>
    public List<SkillData> SkillTriggerAll(AiTriggerType triggerType)
    {
        // The list is only created when the first skill passes, so the caller gets null rather
        // than an empty list when nothing fires and must check for null.
        List<SkillData> listSkill = null;
        foreach (SkillData skill in runtimeData.skillList)
        {
            if (skill.trigger_type_1 != triggerType)    // 第1种技能触发条件
                continue;
            // Because && short-circuits, the primary check, which for hitRate draws a random
            // number, only runs when the secondary trigger passes. A secondary type of None always
            // passes, so a skill with only a primary trigger still fires.
            if (AiTrigger(skill, skill.trigger_type_2, skill.trigger_cond_list_2)
                && AiTrigger(skill, skill.trigger_type_1, skill.trigger_cond_list_1))   // 第2种触发条件
            {
                if(null==listSkill)
                    listSkill = new List<SkillData>();
                listSkill.Add(skill);
            }
        }
        return listSkill;
    }

    /// <summary>
    /// 正在运行的技能
    /// </summary>
    public SkillData GetTriggerRunningSkill(AiTriggerType type)
    {
        // Returns the first skill whose running trigger matches type and whose first
        // running-condition id equals the id of one of its own effects that this unit currently
        // carries as a buff. Skills with an empty running-condition list are skipped.
        foreach (var skill in runtimeData.skillList)
        {
            if (skill.trigger_type_running != type)
                continue;
            if (skill.trigger_cond_list_running.Count == 0)
                continue;
            var check_id = skill.trigger_cond_list_running[0];
            foreach (var effect in skill.skillEffect)
            {
                if (runtimeData.HasBuff(effect.id) != null && check_id == effect.id)
                {
                    return skill;
                }
            }
        }
        return null;
    }

    /// <summary>
    /// 槽位上的技能可能会触发(特殊情况)
    /// </summary>
    /// <param name="type"></param>
    /// <param name="target"></param>
    public void TriggerSkillEffect(SkillEffectType type, BattlePlayer target=null)
    {
        // With no target given, the effect lands on this unit itself.
        if (null == target)
        {
            target = this;
        }
        // The enum is cast to a number so it can be compared with effect_type; an enum value of 5
        // matches the effects whose effect_type is 5.
        float value = (int)type;
        // Matching effects are collected here and removed after the loop, because removing from
        // SkillEffect_PassiveTrigger inside its foreach would throw. Each matching passive effect
        // therefore fires once and is then consumed.
        List<SkillEffectInfo> remvoelist = new List<SkillEffectInfo>();
        foreach (var effect in runtimeData.SkillEffect_PassiveTrigger)
        {
            if (effect.effect_type == value)
            {
                // The buff is created with no caster and no skill, only the effect info.
                ActionProfile.CreateBuff(null, target, null, effect);
                if (BattleCheck.Share().NeedCheck)
                {
                    BattleCheck.Share().AddAddBuffLine(null, target, effect.id);
                }
                remvoelist.Add(effect);
            }
        }
        foreach (var rem in remvoelist)
        {
            runtimeData.SkillEffect_PassiveTrigger.Remove(rem);
        }
    }

    /// <summary>
    /// 查检条件是否满足
    /// </summary>
    /// <param name="skill"></param>
    /// <returns></returns>
    bool AiTrigger(SkillData skill, AiTriggerType aiTrigger, List<int> conditionList)
    {
        // None marks an unused trigger slot, so it never blocks a skill. This lets SkillTriggerAll
        // require two triggers even when only one is configured.
        if (aiTrigger == AiTriggerType.None)
            return true;

        // This check comes before every other type, so even types that ignore param (Energy, CD,
        // NotFight, Touch) return false when the list is empty.
        if (conditionList.Count == 0)       // 条件没填
            return false;

        int param = conditionList[0];       // 时间触发改回合数

        if (aiTrigger == AiTriggerType.Energy)         // 能量
        {
            // Energy ignores param and compares the skill's stored energy with its own energy
            // condition.
            int aiCondition = skill.GetEnergyCondition();
            return skill.energy >= aiCondition;
        }
        else if (aiTrigger == AiTriggerType.AttackCount) // 攻击后触发
            return skill.atkCount >= param;
        else if (aiTrigger == AiTriggerType.DamageCount) // 受击后触发
            return skill.damageCount >= param;
        else if (aiTrigger == AiTriggerType.CD)        // 回合CD
            return skill.getCTTimer <= 0;
        else if (aiTrigger == AiTriggerType.NotFight)       // 战斗阶段
        {
            // A unit that already has a valid lock target counts as fighting.
            if (CheckLockTarget)
                return false;

            //不处于战斗状态 且附近没有怪时 释放技能
            foreach (BattlePlayer p in GetEnemyList())
            {
                if (p == null || !p.IsLive())
                    continue;
                // Any living enemy within 3 world units blocks the skill. Null or dead entries are
                // skipped, so an empty enemy list lets the skill fire.
                if (Vector3.Distance(get_transform.position, p.get_transform.position) < 3)
                    return false;
            }
            return true;
        }
        else if (aiTrigger == AiTriggerType.Hp)            // 自身血量低于
        {
            return runtimeData.LIFE < param;
        }
        else if (aiTrigger == AiTriggerType.HpPercent || aiTrigger == AiTriggerType.OnHpPercentLess)   // 自身血量百分比
        {
            // The percentage uses integer maths and is truncated: LIFE 45 of max 200 gives
            // 4500/200 = 22, so param 25 passes and param 22 fails. Max life must be non-zero
            // here, since integer division by zero throws.
            int hppercent = runtimeData.LIFE * 100 / runtimeData.get_life_max();
            return hppercent < param;
        }
        else if (aiTrigger == AiTriggerType.TargetHp)      // 目标血量低于
        {
            // Uses the same truncating percentage, but on the locked target; with no lock target
            // the check fails.
            if (null == LockTarget)
                return false;
            BattleCardData data = LockTarget.runtimeData;
            int hppercent = data.LIFE * 100 / data.get_life_max();
            return hppercent < param;
        }
        else if (aiTrigger == AiTriggerType.Time)          // 战斗时间所过
        {
            int time = BattleUIMain.share.GetTimePassed();
            // Elapsed battle time must be strictly greater than param.
            return time > param;
        }
        else if (aiTrigger == AiTriggerType.TimePercent)   // 战斗时间所过
        {
            // Elapsed time as a percent of crosstime: 30 passed of 120 gives 30*100/120 = 25, so
            // param 20 passes and param 25 does not.
            double time = (BattleUIMain.share.GetTimePassed()) * 100 / BattleStatus.crosstime;
            return time > param;
        }
        else if (aiTrigger == AiTriggerType.backupSkill)
        {
            return false;
        }
        else if (aiTrigger == AiTriggerType.hitRate)
        {
            float rate = UnityEngine.Random.value;
            // Random.value lies in [0,1], so scaling it by 100 makes param a percent chance: param
            // 30 fires about three times in ten, param 0 never fires, and a param above 100 always
            // fires.
            if (rate * 100 < param)
                return true;
            return false;
        }
        else if (aiTrigger == AiTriggerType.Touch)
        {
            return true;
        }
        // 其他触发
        return false;
    }

    /// <summary>
    /// 设置此技能(natural, kill现将做康处理)
    /// </summary>
    /// <param name="skill"></param>
    bool SetSkill(SkillData skill)
    {
        // Only skills that don't target enemies get a check here; enemy-targeted skills are always
        // set.
        if (skill.target != TargetType.Enemy)
        {
            // 群体增益，打康判断目标是否存在
            List<BattlePlayer> targetlist = mSelfList;
            if (skill.target == TargetType.Self)
            {
                runtimeData.SetSkill(skill);
                return true;
            }
            else if (skill.target == TargetType.Friend)
            {
                runtimeData.SetSkill(skill);
                return true;
            }
            else
            {
                List<BattlePlayer> enemyList = GetEnemyList();
                // Any other non-enemy target type is set only when some teammate in mSelfList has
                // a lock target. Otherwise the method returns false and sets nothing.
                foreach (BattlePlayer target in targetlist)
                {
                    if (target == null)
                        continue;
                    if (target.LockTarget != null)
                    {
                        runtimeData.SetSkill(skill);
                        return true;
                    }
                }
                return false;
            }
        }

        runtimeData.SetSkill(skill);
        return true;
    }

    /// <summary>
    /// Gates on the battle state, pause and this unit's control effects, lets ChooseSkill pick
    /// currentSkill, and then either enters the skill state now (returning true) or hands off to
    /// RushEnemies. With onlycheckmoveskill set, it stops after the move-skill check, so only a
    /// player-controlled move skill can return true.
    /// </summary>
    public bool CallSkill(bool onlycheckmoveskill=false)
    {
        // Skills can only start in the main battle state while the game is not paused.
        if (!(StateBattleManager.share.current is StateBattleMain) || BattleManager.share.pauseGame)
            return false;
        if (runtimeData.IsSilence())    // 禁止施法，
            return false;
        if (runtimeData.IsCharm())  // 魅惑免控
            return false;
        // IsTaunt returns an object, and a non-null result means a forced attack is active.
        if (runtimeData.IsTaunt() != null)  // 强制攻击
            return false;
        if (!IsLive())
            return false;
        // Everything below reads currentSkill, so this choice has to succeed before any branch
        // runs.
        bool bCanUseSkill = this.ChooseSkill();
        if (!bCanUseSkill)
            return false;

        // AI-driven units don't spend skills on a locked treasure target.
        if (!isControl && CheckLockTarget && LockTarget.runtimeData.isTreasure)
            return false;
        
        //尝试发动技能时候如果ui上有指向性技能 点无效
        if (BattleCamera.share.stateShowskill.m_targetPlayer != null)
            return false;

        // A move skill on a player-controlled unit outside auto battle starts at once, with no
        // range check.
        if (IsSkillMove() && isControl && !BattleManager.autoBattle)
        {
            ToStateSkill(true);
            return true;
        }

        if (onlycheckmoveskill)
        {
            return false;
        }

        // The range is saved before the branches so the final RushEnemies call uses the current
        // skill's range.
        float mAttackRange = currentSkill.attack_range;
        // For summon skills, the skill state is entered at once if a summoned skill (parsed from
        // summon_skills) has a target other than 2 and deals attack or harm. Failing that, it is
        // entered if a living normal enemy is near enough; otherwise the unit rushes.
        if (currentSkill.summon > 0)
        {
            List<int> skillids = GenericHelper.ParseStringToIntList(currentSkill.skill.summon_skills);
            foreach (int id in skillids)
            {
                SkillDataInfo info = SkillConfigInfo.Share().GetSkillDataInfo(id);
                if (info != null && info.target != 2)
                {
                    if (info.attack > 0 || info.harm > 0)
                    {
                        ToStateSkill(true);
                        return true;
                    }
                }
            }
            foreach (BattlePlayer p in GetEnemyList())
            {
                if (p == null || !p.IsLive() || !p.IsNormalEnemy())
                    continue;
                float dist = Vector3.Distance(p.get_transform.position, this.get_transform.position);
                // The range uses the unit's own attack_range plus the enemy's radius, not the
                // skill's range: attack_range 2 and attack_radius 0.5 triggers on any enemy closer
                // than 2.5 units.
                if (dist < runtimeData.attack_range + p.runtimeData.attack_radius)
                {
                    ToStateSkill(true);
                    return true;
                }
            }
            return RushEnemies(currentSkill.attack_range);
        }
        else if (currentSkill.target != TargetType.Enemy)
        {
            // 群体增益，打康判断目标是否存在
            if (side == WhichSide.Self && runtimeData.IsMainSkill(currentSkill))   //我方激活槽位技能
            {
                ToStateSkill(true);
                return true;
            }
            else if(currentSkill.objectiv == ObjectivType.All)
            {
                ToStateSkill(true);
                return true;
            }
            else if (currentSkill.objectiv == ObjectivType.Self)    //自己的技能 寻找攻击技能则去发动 
            {
                // Self skills that deal attack or harm, or that carry a cure effect, wait until
                // life drops below 90% of max; with max 1000, LIFE must be under 900. Self skills
                // with neither fire at once.
                if (currentSkill.attack > 0 || currentSkill.harm > 0)
                {
                    if (runtimeData.LIFE < runtimeData.get_life_max() * 0.9f)
                    {
                        ToStateSkill(true);
                        return true;
                    }
                    else
                        return false;
                }
                else if (currentSkill.skillEffect != null && currentSkill.skillEffect.Count > 0)
                {
                    if (currentSkill.skillEffect.Find((SkillEffectInfo x) =>
                        {
                            return x.cure > 0;
                        }) != null)
                    {
                        if (runtimeData.LIFE < runtimeData.get_life_max() * 0.9f)
                        {
                            ToStateSkill(true);
                            return true;
                        }
                        else
                            return false;
                    }
                    else
                    {
                        ToStateSkill(true);
                        return true;
                    }
                }
                else
                {
                    ToStateSkill(true);
                    return true;
                }
            }
            else
            {
                // Other objective types use the same proximity test as the summon branch before
                // falling back to rushing.
                foreach (BattlePlayer p in GetEnemyList())
                {
                    if (p == null || !p.IsLive() || !p.IsNormalEnemy())
                        continue;
                    float dist = Vector3.Distance(p.get_transform.position, this.get_transform.position);
                    if (dist < runtimeData.attack_range + p.runtimeData.attack_radius)
                    {
                        ToStateSkill(true);
                        return true;
                    }
                }
                return RushEnemies(currentSkill.attack_range);
            }
        }
        else if (side == WhichSide.Self
            && currentSkill.objectiv==ObjectivType.Area 
            && ((isControl && !BattleManager.autoBattle2) || (!isControl && !BattleManager.autoBattle2 && runtimeData.IsMainSkill(currentSkill))))
        {
            ToStateSkill(true);
            return true;
        }

        // With no enemies left at all, the remaining skills fail instead of rushing.
        if (BattleManager.share.enemylist.Count == 0)
            return false;

        return RushEnemies(mAttackRange);
    }

    #region 能量
    /// <summary>
    /// Adds energy through runtimeData and returns its result. The EnergyIsFull check below runs
    /// only for locally simulated units, meaning all units outside realtime battles and non-remote
    /// units inside them.
    /// </summary>
    public int AddEnergy(int energy, bool bAbsolute = false)
    {
        int energyresult = runtimeData._AddEnergy(energy, bAbsolute);
        if (!BattleStatus.isRealtime || !isRemotePlayer)
        {
            //处理ai energy_is_full
            foreach (SkillData checkskill in runtimeData.skillList)
            {
                if (checkskill.trigger_type_1 == AiTriggerType.EnergyIsFull)
                {
                    foreach (SkillData atkskill in runtimeData.skillList)
                    {
                        // A skill with an EnergyIsFull primary trigger names, in trigger_cond_1,
                        // the id of an Energy-triggered skill. Once that skill's energy reaches
                        // its condition and the checker's secondary trigger passes, the checker
                        // may fire.
                        if (atkskill.id == checkskill.trigger_cond_1 && (atkskill.trigger_type_1 == AiTriggerType.Energy)
                            && atkskill.GetEnergyCondition() <= atkskill.energy
                            && AiTrigger(checkskill, checkskill.trigger_type_2, checkskill.trigger_cond_list_2)
                            )
                        {
                            float rate = UnityEngine.Random.value;
                            // skill_rate is a fraction, because Random.value lies between 0 and 1;
                            // 0.25 fires about one time in four.
                            if (rate <= checkskill.skill_rate)
                            {
                                // The behaviour tree key is built from the manager's prefix, the
                                // skill id and the trigger suffix, and has to match a key in
                                // BattleSkillManager.
                                string treepath = BattleSkillManager.SkillBTreePrefix + checkskill.id + BattleSkillManager.SkillBTreePost_Trigger;
                                TriggerTriggerSkill(this, checkskill, treepath, isUpdateToRTS, true);
                            }
                        }
                    }
                }
            }
        }
        return energyresult;
    }
    #endregion

    #region 

    /// <summary>
    /// Picks a lock target with FindOneAttackTarget, passing 24 for realtime and score-ring battles
    /// and 10000 otherwise. It returns false when there is no usable target, when the target is a
    /// treasure or a ConsumerCoin enemy, or when the target is out of atkrange.
    /// </summary>
    protected bool RushEnemies(float atkrange)
    {
        //设置closesttarget 不能离自己太远
        if (BattleStatus.battleType == BattleType.RealTime1v1
            || BattleStatus.battleType == BattleType.RealTime3v3
            ||BattleStatus.battleType == BattleType.RealTime3v3_Strength
            ||BattleStatus.battleType == BattleType.ScoreRing
            )
        {
            this.FindOneAttackTarget(this, 24);
        }
        else
        {
            this.FindOneAttackTarget(this, 10000);
        }
        if (!CheckLockTarget || LockTarget.runtimeData.isTreasure)
            return false;
        if (LockTarget.side == WhichSide.Enemy && LockTarget.runtimeData.ai_type == (int)EnemyAIType.ConsumerCoin)
            return false;
        // A negative result means out of range; zero or above means the skill can start.
        float inrange = IsInRangeFromMe(LockTarget, atkrange, true);
        if (inrange >= 0)
        {
            ToStateSkill(true);
            return true;
        }
        else if((currentSkill.skill.id == 1003 || currentSkill.skill.id == 7001) 
            && runtimeData.move_speed != 8f)         // 移动战士不打怪,瞬移符在远处不移动
        {
            runtimeData.move_speed = 8f;
            this.currentSkill.Reset();
        }

        return false;
    }

    #endregion

    #region 技能

    /// <summary>
    /// 初始化技能 攻击
    /// 初始化状态 (状态做整理)
    /// 清除当前技能，技能列表 仅清除当前技能
    /// </summary>
    public void ResetSkillState()
    {
        // Delegates to runtimeData.RemoveSkill; the skill list itself is untouched.
        runtimeData.RemoveSkill();
    }

    public void ResetAllSkills()
    {
        foreach (SkillData skill in runtimeData.skillList)
        {
            // Unlike ResetSkillState, this resets the state of every skill in the list.
            skill.Reset();//重置时间及使用次数
        }
    }

    /// <summary>
    /// 技能update　
    /// </summary>
    protected void UpdateSkill()
    {
        // Skill timers advance only while the main battle state exists and is in GamePlay, so they
        // stand still in any other status.
        if (StateBattleMain.share == null)
            return;
        if (StateBattleMain.share.get_status != StateBattleMain.Status.GamePlay)
            return;
        foreach (SkillData skill in runtimeData.skillList)
        {
            skill.OnUpdate();//重置时间等待攻击触发
        }

    }

    /// <summary>
    /// 查找技能
    /// </summary>
    public SkillData FindSkill(int skillid)
    {
        // Returns the first skill with a matching id, or null when there is none.
        SkillData skill = runtimeData.skillList.Find(
                (SkillData sd) =>
                {
                    return sd.id == skillid;
                }
                );

        return skill;
    }

    /// <summary>
    /// 手动放技能
    /// </summary>
    public void ManualExecuteSkill(int skillid)
    {
        if (BattleManager.share.pauseGame || StateBattleMain.share.get_status != StateBattleMain.Status.GamePlay)
            return;
        //查找技能
        SkillData skill = FindSkill(skillid);
        if (skill == null)
        {
            Debug.LogWarning("can not find skill " + skillid);
            return;
        }
        //设置技能
        runtimeData.SetSkill(skill);
        // Casting starts at once only from idle, forward movement, rushing or attacking; in other
        // states the selection simply waits.
        if (currentState is PlayerStateIdle
            || currentState is PlayerStateMoveForward
            || currentState is PlayerStateRush
            || currentState is PlayerStateAttack)       // 进入技能演示状态
        {
            this.CallSkill();
        }

    }
    #endregion

    #region Buff接口
    /// <summary>
    /// 添加Buff，玩家技能永久Buff
    /// </summary>
    public virtual void AddPlayerPermanentBuff(BattlePlayer buff_owner)
    {
        // Gives this unit one buff per effect of each PlayerEffects or PlayerEffect3 passive skill
        // on buff_owner. RemovePlayerPermanentBuff undoes this by matching effect ids.
        foreach (SkillData passiveskill in buff_owner.runtimeData.passiveSkillList)
        {
            if (passiveskill.condition == ConditionType.PlayerEffects || passiveskill.condition == ConditionType.PlayerEffect3)
            {
                foreach (SkillEffectInfo skilleffect in passiveskill.skillEffect)
                {
                    BuffData.CreateFrom(null, this, passiveskill, skilleffect, true);
                }
            }
        }
    }

    /// <summary>
    /// 移除Buff，玩家技能永久Buff
    /// </summary>
    public virtual void RemovePlayerPermanentBuff(BattlePlayer buff_owner)
    {
        foreach (SkillData passiveskill in buff_owner.runtimeData.passiveSkillList)
        {
            if (passiveskill.condition == ConditionType.PlayerEffects || passiveskill.condition == ConditionType.PlayerEffect3)
            {
                foreach (SkillEffectInfo skilleffect in passiveskill.skillEffect)
                {
                    // Only the first buff with a matching id is taken, whoever created it, so at
                    // most one buff is removed per effect.
                    BuffData buff = runtimeData.buffList.Find(
                        (BuffData x) =>
                        {
                            return x.id == skilleffect.id;
                        }
                        );
                    //移除BUFF
                    if (null != buff)
                    {
                        runtimeData.buffList.Remove(buff);
                    }
                }
            }
        }
    }

    /// <summary>
    /// 添加BUFF
    /// </summary>
    public virtual void AddBuff(BuffData buff)
    {
        runtimeData.AddBuff(buff);
    }

    public virtual int GetBuffNum(int id)
    {
        // Absent buffs count as 0; otherwise the stack count buff_num is returned.
        BuffData buffData = HasBuff(id);
        if (buffData == null)
        {
            return 0;
        }
        else
            return buffData.buff_num;
    }
    /// <summary>
    /// 是否有某个BUFF
    /// </summary>
    public BuffData HasBuff(int buffid)
    {
        return runtimeData.HasBuff(buffid);
    }

    /// <summary>
    /// 另一套BuffManager
    /// </summary>
    public bool HasBuffFx(string fxname)
    {
        // Matches the fx name exactly. Every buff checked before a match must have a non-null fx,
        // because CompareTo is called on it.
        BuffData buff = runtimeData.buffList.Find(
                (BuffData buff1) =>
                {
                    return buff1.fx.CompareTo(fxname) == 0;
                }
                );
        return (buff == null ? false : true);
    }

    /// <summary>
    /// 移除BUFF
    /// </summary>
    public virtual void RemoveBuff(BuffData buff)
    {
        runtimeData.RemoveBuff(buff);
        // The removal is logged after runtimeData has dropped the buff, using the buff's id.
        if (BattleCheck.Share().NeedCheck)
        {
            BattleCheck.Share().AddBuffRemove(this, buff.id);
        }
    }

    /// <summary>
    /// 移除BUFF
    /// </summary>
    public void RemoveBuff(SkillData skillData)
    {
        runtimeData.RemoveBuff(skillData);
        var buff = runtimeData.buffList.Find((BuffData x) =>
        {
            return x.skilldata == skillData;
        });
        if (null != buff)
        {
            if (BattleCheck.Share().NeedCheck)
            {
                BattleCheck.Share().AddBuffRemove(this, buff.id);
            }
        }

    }

    /// <summary>
    /// 移除所有BUFF
    /// </summary>
    public void RemoveAllBuffs()
    {
        // Each buff is destroyed and logged, and the list is cleared only after the loop so the
        // foreach stays valid.
        foreach (BuffData buff in runtimeData.buffList)
        {
            if (!(currentState is PlayerStateVictory))   // 如果是胜利阶段不触发buff
            {
                // Outside the victory state, lightning and blood marks pass to the teammate
                // GetShortestDistTarget picks from mSelfList. The new buff keeps the same owner,
                // skill and effect.
                if (buff.effect_type == SkillEffectType.LightningMark || buff.effect_type == SkillEffectType.BloodMark)
                {
                    BattlePlayer target = GetShortestDistTarget(mSelfList);
                    if (target != null)
                    {
                        BuffData mBuff = BuffData.CreateFrom(buff.owner, target, buff.skilldata, buff.skillEffect, true);
                        if (BattleCheck.Share().NeedCheck)
                        {
                            BattleCheck.Share().AddAddMoveBuffLine(this, target, buff.owner, buff.id, buff.skilldata.id);
                        }
                    }
                }
            }
            buff.DestroyMe();
            if (BattleCheck.Share().NeedCheck)
            {
                BattleCheck.Share().AddBuffRemove(this, buff.id);
            }
        }
        runtimeData.buffList.Clear();
    }

    /// <summary>
    /// 移除我死亡相关BUFF
    /// </summary>
    public void RemoveBuffs(BattlePlayer dead)
    {
        // Buffs flagged by WillRemove for the dead unit are destroyed and logged, then RemoveAll
        // drops the same set. WillRemove is evaluated twice per buff, so it must give the same
        // answer both times.
        foreach (BuffData buff in runtimeData.buffList)
        {
            if (buff.WillRemove(dead))
            {
                buff.DestroyMe();
                if (BattleCheck.Share().NeedCheck)
                {
                    BattleCheck.Share().AddBuffRemove(this, buff.id);
                }
            }
        }
        runtimeData.buffList.RemoveAll(
                (BuffData x) =>
                {
                    return x.WillRemove(dead);
                }
                );
    }

    /// <summary>
    /// 移除在一次攻击buff
    /// </summary>
    /// <param name="line"></param>
    public void RemoveOneAttackBuffs(BattleLine line=null)
    {
        // Same two-pass pattern for one-attack buffs. When a line is passed, each removal is
        // recorded on it as BUFF_REMOVE_ATTACK_ONE instead of going to BattleCheck.
        foreach (BuffData buff in runtimeData.buffList)
        {
            if (buff.IsOneAttackBuff())
            {
                buff.DestroyMe();
                if (line!=null)
                {
                    line.AddValueInfo(BattleLine.VALUE_TYPE.BUFF_REMOVE_ATTACK_ONE, buff.id);
                }
            }
        }
        runtimeData.buffList.RemoveAll(
                (BuffData x) =>
                {
                    return x.IsOneAttackBuff();
                }
                );
    }

    /// <summary>
    /// 查看此人的BUFF数量
    /// </summary>
    public int CheckBuffCount()
    {
        return runtimeData.buffList.Count;
    }

    public void UpdateBuff()
    {
        List<BuffData> deleteList = new List<BuffData>();
        // Each buff is ticked; false from OnUpdate means it has expired. Count is read on every
        // pass, so any buffs added to the list during a tick are also ticked this frame.
        for (int i = 0; i < runtimeData.buffList.Count; i++)
        {
            BuffData buff = runtimeData.buffList[i];
            if (!buff.OnUpdate(this))
            {
                // The destroy trigger runs before DestroyMe. Removal waits until after the loop so
                // the indices stay valid while ticking.
                buff.TriggerWhenDestroy();
                buff.DestroyMe();
                if (BattleCheck.Share().NeedCheck)
                {
                    BattleCheck.Share().AddBuffRemove(this, buff.id);
                }
                deleteList.Add(buff);
            }
        }
        foreach (BuffData b in deleteList)
        {
            runtimeData.buffList.Remove(b);
        }
        deleteList.Clear();
    }

    /// <summary>
    /// 提示技能cd不符合
    /// </summary>
    public void ShowSkillSkipped()
    {
        // The floating sprite only appears while the unit is in one of the two skill states;
        // otherwise nothing is shown.
        if (currentState is PlayerStateSkill || currentState is PlayerStateSkill2)
        {
            SpriteNumberObject.CreateForSprite(BattleManager.share.uiLifeBarPanel, "daduanshifa",
                stTag.position, BattleCamera.share.battleCamera.transform.eulerAngles);
        }
    }

    #endregion
    #region BTree
    /// <summary>
    /// 创建技能行为树
    /// </summary>
    /// <param name="data">技能信息</param>
    /// <param name="fileName">行为树文件名</param>
    /// <param name="bAutoEnable">是否自动开启行为树</param>
    /// <returns></returns>
    public BehaviorDesigner.Runtime.BehaviorTree CreateSkillBTree(SkillData data, string fileName, bool bAutoEnable = true)
    {
        // Returns null for missing data, an empty name, a missing BattleSkillManager or an unknown
        // name; only a registered but null tree asset is logged as an error.
        if (data == null)
        {
            return null;
        }

        if (string.IsNullOrEmpty(fileName))
        {
            return null;
        }

        if (null == BattleSkillManager.share)
        {
            return null;
        }

        if (!BattleSkillManager.share.SkillBTrees.ContainsKey(fileName))
        {
            return null;
        }

        BehaviorDesigner.Runtime.ExternalBehaviorTree root = BattleSkillManager.share.SkillBTrees[fileName];
        if (null == root)
        {
            Debug.LogError("CreateSkillBTree skill tree source is null, name is " + fileName);
            return null;
        }

        //创建行为的变量
        BTSkillVariables bTSkillVariables = new BTSkillVariables();
        bTSkillVariables.skillData = data;

        //创建行为树
        BehaviorDesigner.Runtime.BehaviorTree bt = gameObject.AddComponent<BehaviorDesigner.Runtime.BehaviorTree>();
        // Each call adds a new BehaviorTree component to this GameObject and registers it with
        // fresh variables. BTreeVars finds the variables through this map.
        m_mapBTree.Add(bt, bTSkillVariables);
        bt.ExternalBehavior = root;
        // Whether the shared tree starts running as soon as the component is enabled is decided by
        // bAutoEnable.
        bt.StartWhenEnabled = bAutoEnable;

        return bt;
    }

    /// <summary>
    /// 插入行为树到移除列表
    /// </summary>
    /// <param name="tree"></param>
    public void InsertSkillBTreeToRemoveList(BehaviorDesigner.Runtime.BehaviorTree tree)
    {
        if (null == tree)
        {
            return;
        }

        // Null trees and trees already queued are ignored, so each tree is disabled and queued
        // only once.
        if (m_listBTreeRemove.Contains(tree))
        {
            return;
        }

        // The tree stops at once, but the component stays alive and mapped until OnRemoveBTree
        // runs.
        tree.DisableBehavior();

        m_listBTreeRemove.Add(tree);
    }

    /// <summary>
    /// 获得行为树的制定变量
    /// </summary>
    /// <param name="tree">技能行为树的key</param>
    /// <returns></returns>
    public BTSkillVariables BTreeVars(BehaviorDesigner.Runtime.BehaviorTree tree)
    {
        if (null == tree)
        {
            return null;
        }

        // Trees not made by CreateSkillBTree, or already removed by OnRemoveBTree, are logged and
        // give null.
        if (!m_mapBTree.ContainsKey(tree))
        {
            Debug.LogError("Can not find skill key " + tree.name);
            return null;
        }

        return m_mapBTree[tree];
    }

    /// <summary>
    /// 获得行为树的变量
    /// </summary>
    /// <param name="skill"></param>
    /// <returns></returns>
    public BTSkillVariables BTreeVars(SkillData skill)
    {
        if (skill == null)
        {
            return null;
        }

        // Linear search for variables holding this skill. If one skill has several trees, the
        // result depends on the map's enumeration order.
        foreach (KeyValuePair<BehaviorDesigner.Runtime.BehaviorTree, BTSkillVariables> pair in m_mapBTree)
        {
            if (pair.Value.skillData == skill)
            {
                return pair.Value;
            }
        }

        return null;
    }

    /// <summary>
    /// 当移除全部行为树时
    /// </summary>
    protected void OnRemoveBTree()
    {
        if (0 == m_listBTreeRemove.Count)
        {
            return;
        }

        // Each queued tree is unmapped first, then its component destroyed; Unity carries out
        // Destroy at the end of the frame.
        foreach (BehaviorDesigner.Runtime.BehaviorTree bt in m_listBTreeRemove)
        {
            m_mapBTree.Remove(bt);

            Destroy(bt);
        }

        m_listBTreeRemove.Clear();
    }

    #endregion
    #region pathfinder

    /// <summary>
    /// 设置寻路目标
    /// </summary>
    public void SetAIDestination(Vector3 targetpos, float movespeed, float stopdist = -1, bool auto = false,
        bool realtime_update_local = false,
        bool center = true,
        bool force = false
        )
    {
        // In realtime battles the destination goes to BattleNetView unless realtime_update_local
        // is set, and no local path is built.
        if (BattleStatus.isRealtime && !realtime_update_local)
        {
            BattleNetView.UpdateMovement(this, targetpos, false);
            return;
        }

        // A non-positive speed cancels the move without touching the stored destination or the
        // path.
        if (movespeed <= 0)
        {
            return;
        }

        m_destination = targetpos;

        asfiner.BuildPath(get_transform.position, targetpos);

    }

    /// <summary>
    /// 检测并设置看向瞬移后的中心点
    /// </summary>
    public bool SearchCenterPos()
    {
        return false;
    }

    /// <summary>
    /// 开始行走
    /// </summary>
    public void OnStartMove()
    {

    }

    public void OnStopMove()
    {

    }

    /// <summary>
    /// 后撤
    /// </summary>
    public void SetStrikeBack(Transform attaker, float rebeldist, float speed = 6, bool bAlwaysMove = false, BattlePlayer atk = null, SkillData skill = null)
    {
        Vector3 mTargetPos = Vector3.zero;
        // With no attacker, the unit is pushed rebeldist along its own backward axis.
        if (attaker == null)
        {
            mTargetPos = this.get_transform.TransformPoint(new Vector3(0, 0, -rebeldist));
        }
        else
        {
            Vector3 dir = attaker.TransformDirection(Vector3.forward);
            // The attacker's forward direction is flattened before normalizing, so the push stays
            // horizontal and keeps its full length. An attacker facing +x with rebeldist 2 pushes
            // the unit 2 units along +x.
            dir.y = 0;
            dir.Normalize();
            mTargetPos = this.get_transform.position + dir * rebeldist;
        }

        // The push always lasts 0.2 seconds; the speed parameter does not change it.
        ToStateStrikeMove(mTargetPos, 0.2f, bAlwaysMove, atk, skill);
    }

    public void SetSuckMove(BattlePlayer attaker, float distance, float time = 0.2f, SkillData skill = null)
    {
        if (attaker == null)
            return;
        // The attacker's bounds depth is used as the offset, so the pulled unit stops short of the
        // attacker's body.
        SetSuckMove(attaker.get_transform.position, attaker.bounds.size.z, distance, time, attaker, skill);
    }

    public void SetSuckMove(Vector3 position, float offset, float distance, float time = 0.2f, BattlePlayer attacker = null, SkillData skill = null)
    {
        // Pulls the unit along the ground toward position by at most distance, stopping offset
        // short. From 6 units away with offset 1 and distance 10, it moves 5; a unit already
        // within offset does not move.
        Vector3 dir = position - this.get_transform.position;
        dir.y = 0;
        float dist = dir.magnitude;
        float realdist = dist - offset;
        if (realdist <= 0)
            return;
        distance = Mathf.Min(distance, realdist);
        dir.Normalize();
        Vector3 mTargetPos = this.get_transform.position + dir * distance;

        ToStateStrikeMove(mTargetPos, time, false, attacker, skill);
    }

    public bool TestCollisionWithBound(Vector3 startpos, ref Vector3 tarpos)
    {
        Vector3 pos1 = startpos;
        // Both ends are raised 0.1 so the line clears the ground. On hitting a wall-layer
        // collider, tarpos is moved to the hit point and true is returned.
        pos1.y += 0.1f;
        Vector3 pos2 = tarpos;
        pos2.y += 0.1f;
        RaycastHit hitinfo;

        bool result = Physics.Linecast(pos1, pos2, out hitinfo, GenericHelper.GetLayerMask("wall"));
        if (result)
        {
            tarpos = hitinfo.point;
            return true;
        }
        return false;
    }

    public void AddMoveEvent(DelegateManager.VoidDelegate OnPathUpdate)
    {
        if (asfiner != null)
        {
            // The callback fires on asfiner's path-node updates; remove it with RemoveMoveEvent
            // using the same delegate.
            asfiner.onPathNodeUpdate += OnPathUpdate;
        }
    }

    public void RemoveMoveEvent(DelegateManager.VoidDelegate OnPathUpdate)
    {
        if (asfiner != null)
        {
            asfiner.onPathNodeUpdate -= OnPathUpdate;
        }
    }

    /// <summary>
    /// Moves one frame toward targetpos, using the runtime move speed when speed is 0. Only yaw is
    /// kept after LookAt, so the unit stays upright.
    /// </summary>
    public bool UpdateMoveDirect(Vector3 targetpos, Vector3 origion, float dist, float speed = 0)
    {
        if (speed == 0)
        {
            speed = runtimeData.get_move_speed();
        }
        get_transform.LookAt(targetpos);
        get_transform.Translate(0f, 0f, speed * Time.deltaTime);
        Vector3 eu = get_transform.eulerAngles;
        eu.x = 0;
        eu.z = 0;
        get_transform.eulerAngles = eu;
        // Snaps to targetpos once the unit is farther than dist minus 0.2 from origion: with dist
        // 5, that happens after 4.8 units.
        if (Vector3.Distance(get_transform.position, origion) > dist - 0.2f)
        {
            get_transform.position = targetpos;
            return true;
        }
        return false;
    }

    public void SetMoveSpeedUp(float up)
    {
        moveSpeedUp = up;
    }

    /// <summary>
    /// 得到路随es到最终到达的距离
    /// </summary>
    public bool UpdateMove()
    {
        asfiner.UpdateMove();

        return true;
    }

    public void SetMoveSpeed(float speed)
    {
    }

    /// <summary>
    /// 停止移动
    /// </summary>
    public void StopMovement()
    {
        if (asfiner != null)
        {
            asfiner.ClearPath();
            // Unlike ClearPath, this also pauses asfiner, so movement doesn't resume until
            // something unpauses it.
            asfiner.pause = true;
        }
    }

    /// <summary>
    /// 完全清除寻路路径
    /// </summary>
    public void ClearPath()
    {
        if (asfiner != null)
        {
            asfiner.ClearPath();
        }
    }

    public void DisableAgent()
    {
        StopMovement();
        // A Collider must exist on this GameObject here, whereas EnableAgent tolerates its
        // absence.
        this.GetComponent<Collider>().enabled = false;
    }

    public void EnableAgent()
    {
        Collider collider = this.GetComponent<Collider>();
        if (collider != null)
        {
            collider.enabled = true;
        }
    }

    public bool HasPath()
    {
        return asfiner.HasPath();
    }

    public void GotoPosition(Vector3 targetpos, float speed)
    {
        statusGoto = true;
        this.gotoSpeed = speed;
        goto_time = 0;

        // The goal is pulled 1 unit back toward the current position, so a target 10 units away
        // along x yields a path to 9. If targetpos equals the current position, the zero vector
        // normalizes to zero and nothing is shortened.
        targetpos -= (targetpos - base.transform.position).normalized * (1f);
        asfiner.BuildPath(base.transform.position, targetpos);
        // gotoPos takes the destination asfiner resolved, but keeps the unit's current height.
        gotoPos = asfiner.destination;
        gotoPos.y = base.transform.position.y;
        if (asfiner != null)
        {
            asfiner.UpdateWalkable(true);
        }
    }

    public void StopGotoPosition()
    {
        statusGoto = false;
    }

    public void SetAgentPosition(Vector3 pos)
    {
        GridArea area = GridManager.Get.GetArea(BattleDataHelper.Instance.zoneID);
        
        // The pathfinder is told about the new position before the transform moves.
        asfiner.WrapPosition(pos);

        get_transform.position = pos;
    }

    public void TransportNext()
    {
        // Unity's overloaded == treats a destroyed object as null, so a destroyed or dead unit
        // does nothing here.
        if (this == null || !IsLive())
        {
            return;
        }
        TransportDelay();
        // The transporting flag is cleared after TransportDelay and before asfiner is told that
        // transport has ended.
        transporting = false;
        if (asfiner != null)
        {
            asfiner.OnTransportingEnd();
        }
    }

    #endregion
}
