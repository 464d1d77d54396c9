/*
 * Resolves incoming hits on a battle unit and the follow-up effects of kills, and also holds
 * skill-pool, respawn and network-sync helpers. Damage runs a fixed pipeline. First come early
 * exits for reliving, a finished battle, invulnerability and immunity. Then come reduction, buff
 * and shield adjustments and trigger skills. Last, life is lost locally (outside realtime battles,
 * or for totems), or the hit is sent through BattleNetView. A local kill calls the attacker's
 * OnKillOne, which applies kill buffs and triggers and ends in ShowKillCount; RemoteDamage and
 * RemoteDeath replay hits and deaths from the network without the local pipeline. Trigger skills
 * go through TriggerTriggerSkill, which builds a behavior tree from a file name made of a prefix,
 * the skill id and a postfix.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using BehaviorDesigner.Runtime;
using ProtoBuf;
using Pathfinding;

public partial class BattlePlayer : BasePlayer
{
    /// <summary>
    /// Runs on the killer after a victim dies. It heals from Kill buffs, counts KillAddAttribute
    /// buffs, drops OnKillOneRemove buffs only when the victim is an NPC or enemy, rolls KillOne
    /// triggers, runs the killing skill's KillOne tree, and then updates the kill streak. line may
    /// be null, as it is from RemoteDeath, and then nothing is logged.
    /// </summary>
    private void OnKillOne(BattlePlayer dead, SkillData skill, BattleLine line = null)
    {
        // For Buff
        foreach(BuffData buff in runtimeData.buffList)
        {
            if (buff.effect_type == SkillEffectType.Kill)
            {
                // The heal is a percentage of this unit's max life. Example: life_max 2000,
                // m_gravity 5 and value1 10 give 2000 * 15 / 100 = 300 before SetRecover; the
                // value SetRecover returns is what gets logged.
                int value = (int)(runtimeData.get_life_max() * (m_gravity + buff.value1) / 100f);
                value = SetRecover(value);

                if (line != null)
                {
                    line.AddValueInfo(BattleLine.VALUE_TYPE.KILL_ONE_CURE, value);
                }
            }

            if (buff.effect_type == SkillEffectType.KillAddAttribute)
            {
                // Each kill adds one to the count of every matching buff.
                buff.AddCount(1);
            }
        }

        if (dead is BattleNPC || dead is BattleEnemy)
        {
            // Matches are collected first and removed after the loop, so buffList is not changed
            // while it is being enumerated.
            List<BuffData> removeList = new List<BuffData>();
            foreach(BuffData buff in runtimeData.buffList)
            {
                if (buff.trigger_type == BuffTriggerType.OnKillOneRemove)
                {
                    removeList.Add(buff);
                }
            }
            foreach(BuffData buff in removeList)
            {
                runtimeData.RemoveBuff(buff);
            }
        }

        // Trigger rolls run always outside realtime battles, and in realtime battles only for a
        // non-remote player; isUpdateToRTS then decides whether the trigger is broadcast.
        if(!BattleStatus.isRealtime || !isRemotePlayer)
        {
            List<SkillData> list = SkillTrigger(AiTriggerType.KillOne);
            if (list != null)
            {
                foreach (SkillData skill2 in list)
                {
                    float skillRate = skill2.skill_rate;
                    // Random.value lies in [0,1], so a skill_rate of 0.25 fires on about one kill
                    // in four, and a rate of 0 never fires.
                    if (UnityEngine.Random.value < skillRate)
                    {
                        string fileName = BattleSkillManager.SkillBTreePrefix + skill2.id + BattleSkillManager.SkillBTreePost_Trigger;
                        TriggerTriggerSkill(dead, skill2, fileName, isUpdateToRTS);
                    }
                }
            }
        }

        // 攻击技能触发
        if(skill != null)
        {
            // The killing skill's own KillOne tree runs with no chance roll, no network broadcast
            // and no reset of the skill (bNeedReset false).
            string fileName = BattleSkillManager.SkillBTreePrefix + skill.id + BattleSkillManager.SkillBTreePost_KillOne;
            TriggerTriggerSkill(dead, skill, fileName, false, false);
        }

        ShowKillCount(dead);
    }

    public void ShowKillCount(BattlePlayer dead)
    {
        if (dead == null) return;

        bool needShowNotice = BattleStatus.battleType == BattleType.RealTime1v1 ||
                BattleStatus.battleType == BattleType.RealTime3v3 ||
                BattleStatus.battleType == BattleType.RealTime3v3_Strength ||
                BattleStatus.battleType == BattleType.ScoreRing ||
                BattleStatus.battleType == BattleType.Arena;

        // firstblood is a battle-wide kill counter. It rises on every kill, even when no notice
        // follows or no player is credited below.
        BattleManager.share.firstblood++;

        BattlePlayer currPlayer = null;
        // A summoned unit credits its kills to its owner. A summon without an owner credits
        // nobody, and the method stops after the counter bump.
        if (IsSummon(this))
        {
            if (null != runtimeData.owner)
            {
                currPlayer = runtimeData.owner;
            }
        }
        else
        {
            currPlayer = this;
        }

        if (currPlayer == null) return;

        // The streak before this kill picks the notice and sound entries, so index 0 belongs to a
        // first kill.
        int lastKillNumber = currPlayer.KillNumber;
        currPlayer.KillNumber++;
        // KillMagicNumber stores the battle-wide order number of this player's latest kill.
        currPlayer.KillMagicNumber = BattleManager.share.firstblood;

        if (!needShowNotice) return;
        // A player's first kill shows a notice only if it is also the battle's first kill; if the
        // fifth kill of the battle is someone's first, nothing is shown.
        if (currPlayer.KillNumber == 1 && BattleManager.share.firstblood != 1) return;

        string killSound = string.Empty;
        // A streak past the end of the table reuses the last entry. Example: with length 5 and
        // lastKillNumber 7, index 4 is used.
        if (lastKillNumber < 0 || lastKillNumber >= m_killSound.Length)
        {
            killSound = m_killSound[m_killSound.Length - 1];
        }
        else
        {
            killSound = m_killSound[lastKillNumber];
        }

        string killNotice = string.Empty;

        // The notice table follows the configured language. m_killNotice serves every language
        // other than tc and en.
        if (Config.Get().Language == LanguageType.tc)
        {
            if (lastKillNumber >= 0 && lastKillNumber < m_killNotice_tw.Length)
            {
                killNotice = m_killNotice_tw[lastKillNumber];
            }
            else
            {
                killNotice = m_killNotice_tw[m_killNotice_tw.Length - 1];
            }
        }
        else if (Config.Get().Language == LanguageType.en)
        {
            if (lastKillNumber >= 0 && lastKillNumber < m_killNotice_en.Length)
            {
                killNotice = m_killNotice_en[lastKillNumber];
            }
            else
            {
                killNotice = m_killNotice_en[m_killNotice_en.Length - 1];
            }
        }
        else
        {
            if (lastKillNumber >= 0 && lastKillNumber < m_killNotice.Length)
            {
                killNotice = m_killNotice[lastKillNumber];
            }
            else
            {
                killNotice = m_killNotice[m_killNotice.Length - 1];
            }
        }

        // An empty entry suppresses only its own notice or sound.
        if(!string.IsNullOrEmpty(killNotice))
        {
            StateBattleMain.share.SetMultiKillNotice(currPlayer, killNotice, string.Empty);
        }
        
        // Sound
        if(!string.IsNullOrEmpty(killSound))
        {
            SoundPlayer2D.share.PlayEffect(killSound);
        }
    }

    /// <summary>
    /// Returns false when the unit's card_id matches any card in the game's card table, and true
    /// otherwise, so any unit whose card is absent from that table counts as a summon. dead and its
    /// card must be non-null, and the whole table is scanned on each call.
    /// </summary>
    public static bool IsSummon(BattlePlayer dead)
    {
        foreach (var card in GameInfoDatabase.info.card)
        {
            if (dead.card.card_id == card.id) return false;
        }

        return true;
    }

    IEnumerator guide_slaveskill_delay(float delay)
    {
        // Started from Damage. After the delay it tries to open the slave-skill guide and, if that
        // succeeds, sets the guide notice delay to 3.
        yield return new WaitForSeconds(delay);
        if(GuideManager.Share.InitData(StateBattleMain.share.uiroot.transform,GuideType.Guide_slaveskill_notice))
        {
            StateBattleMain.share.GuideNoticeDelayTime = 3;
        }
    }

    #region Damage

    /// <summary>
    /// Damage
    /// </summary>
    /// <param name="attacker"></param>
    /// <param name="attackerdata"></param>
    /// <param name="skill"></param>
    /// <param name="damage"></param>
    /// <param name="iscrit"></param>
    /// <returns></returns>
    public virtual int Damage(BattlePlayer attacker, BattleCardData attackerdata, SkillData skill, int damage, bool iscrit, bool isremote = false,BattleLine line = null)
    {
        // Returns the damage finally applied, after reduction, sharing and shields, or 0 on any
        // early exit. A unit that is reliving takes nothing.
        if (IsRelive()) return 0;

        if (attacker != null)
        {
            // The attacker's data is checked before its runtimeData is read below.
            attacker.CheckData();
        }

        // 战斗结束
        if (BattleManager.share.winner != WinnerSide.None) return 0;

        // Buffs that end on being hit are updated before the invulnerability and immunity checks,
        // so they are used up even when the hit is then blocked.
        UpdateBuffWithEndCondition(BuffData.EndCondition.Def, line);

        AttackType attackType = AttackType.None;

        if (attackerdata != null)
        {
            attackType = attackerdata.attackType;
        }

        // A skill's attack type overrides the attacker's base type. With neither, it stays None,
        // and only ImmunityType.All blocks the hit.
        if (skill != null)
        {
            attackType = skill.attack_type;
        }

        // 寂静、冻结、禁锢、冰冻、鬼影（无敌）等
        if (runtimeData.HasBuffGod() != null)
        {
            // Any god-type buff blocks the whole hit and shows the immune sprite at the status
            // tag.
            SpriteNumberObject.CreateForSprite(BattleManager.share.uiLifeBarPanel, "uistatus_mianyi",
                stTag.position, BattleCamera.share.battleCamera.transform.eulerAngles, 3f);
            return 0;
        }

        // 免物理、魔法伤害
        ImmunityType immunityType = runtimeData.get_immunity_type();

        // All blocks every hit. Physic blocks only physical hits. Magic immunity, or a
        // magic-immunity buff, blocks only magic hits.
        if (immunityType == ImmunityType.All ||
            (immunityType == ImmunityType.Physic && attackType == AttackType.Physic) ||
            ((immunityType == ImmunityType.Magic || runtimeData.HasBuffMagicImmunity() != null) && attackType == AttackType.Magic))
        {
            string effectName = string.Empty;
            // Under All immunity with attack type None, effectName stays empty.
            if(attackType == AttackType.Physic)
            {
                effectName = "uistatus_phyharmzero";
            }
            else if (attackType == AttackType.Magic)
            {
                effectName = "uistatus_spellharmzero";
            }
            SpriteNumberObject.CreateForSprite(BattleManager.share.uiLifeBarPanel, effectName,
                stTag.position, BattleCamera.share.battleCamera.transform.eulerAngles, 3f);
            return 0;
        }

        if (side == WhichSide.Self)
        {
            // On the Self side, the first attacker is replaced only once the stored one is
            // missing, dead or reliving.
            if (m_firstAttacker == null || m_firstAttacker.IsLive() == false || m_firstAttacker.IsRelive())
            {
                if (attacker != null && 
                    attacker.IsNormalEnemy() && 
                    attacker.IsLive() && 
                    !attacker.IsRelive())
                {
                    // Only a living, non-reliving normal enemy that is a BattleEnemy or a player
                    // is stored.
                    if (attacker is BattleEnemy || attacker.isPlayer)
                        m_firstAttacker = attacker;
                }
            }
        }
 
		float rate = 1.0f;

        // 吸收伤害比例
        if(attacker != null)
        {
            // The reduction rate depends on the attack type and both units' data. With no
            // attacker, as for reflected or shared hits, the rate stays 1.0. Example: 200 at rate
            // 0.75 gives 150, truncated toward zero.
            rate = runtimeData.get_harm_reduce(attackType, attacker.runtimeData);
        }

        damage = (int)(damage * rate);

        if (BattleStatus.IsPVPMode())
        {
            // 数值收到1%的伤害
            BuffData buffData = runtimeData.HasBuffDamageWithControl();
            // In PVP, a controlled unit holding this buff takes extra damage: harm 0.2 on 150 adds
            // 30, for 180.
            if (buffData != null && runtimeData.HasControlBuff())
            {
                int value = (int)(buffData.harm * damage);
                damage = damage + value;
            }

            buffData = runtimeData.HasBuffDamageMoreThanHarm();
            // Hits below a share of max life are cut to 1. Example: life_max 10000 and harm 0.05
            // give 500, so a hit of 300 becomes 1 while 600 passes. Towers as attackers bypass
            // this.
            if (buffData != null && !(attacker is Tower))
            {
                // 伤害值小于百分比则修正为1
                int minDamage = (int)(runtimeData.get_life_max() * buffData.harm);
                if (damage < minDamage)
                {
                    damage = 1;
                }
            }
        }

        // 伤害无效百分比
        BuffData buff = runtimeData.HasBuffImmortal();
        // The immortal buff turns harm times damage into healing and returns 0 before CollectHarm
        // counts the hit. Example: harm 0.5 on 400 heals 200; if the product truncates to 0,
        // nothing is healed.
        if (buff != null)
        {
            float rateImmortal = buff.harm;
            int value = (int)(rateImmortal * damage);

            if (value > 0)
            {
                value = SetRecover(value);

                if (line != null)
                {
                    line.AddValueInfo(BattleLine.VALUE_TYPE.DAMAGE_CURE, value);
                }
            }

            return 0;
        }

        // 伤害统计
        runtimeData.CollectHarm(damage);

        // 攻击无伤
        BuffData suckDamgeImmotal = runtimeData.SuckDamageImmortal();
        // The hit has already been counted by CollectHarm; this buff then cancels it with 0.
        if (suckDamgeImmotal != null)
        {
            return 0;
        }

        // 吸血
        if (attacker != null && 
            attacker.IsLive() && 
            !(this is Tower))
        {
            // Life steal applies to normal attacks only (skill null). Skill hits leave rateSuck at
            // 0, and a tower as victim gives no steal.
            float rateSuck = 0.0f;

            // 如果是普通攻击吸血
            if (skill == null)
            {
                rateSuck += attacker.runtimeData.get_suck_level();
            }

            if (rateSuck > 0.0f)
            {
                int suckValue = (int)(damage * rateSuck);

                // 修正远古的冲击波
                if (BattleStatus.battleType == BattleType.WorldBoss && attacker.side == WhichSide.Self)
                {
                    // In WorldBoss battles the Self side's steal is divided by WorldBossAttackType
                    // using integer division, so 90 / 4 gives 22.
                    suckValue = suckValue / BattleStatus.WorldBossAttackType;
                }

                suckValue = attacker.SetRecover(suckValue);

                if (line != null)
                {
                    line.AddValueInfo(BattleLine.VALUE_TYPE.DAMAGE_STEAL_LIFE, suckValue);
                }
            }
        }

        // 反伤
        if (attacker != null && 
            attacker.IsLive() && 
            attacker.runtimeData.isBuilding == false && 
            attacker.runtimeData.isTotem == false)
        {
            // Reflection uses the damage after reduction and PVP adjustments, before shield mark
            // and shields. Buildings and totems never receive it.
            float rateReflect = runtimeData.get_atk_reflection();

            if (rateReflect > 0.0f)
            {
                // Reflection is capped at half the damage. The reflected hit runs through the
                // attacker's full Damage with a null attacker, so it gets no reduction, steal or
                // further reflection, and the recursion ends after one step.
                if(rateReflect > 0.5f)
                {
                    rateReflect = 0.5f;
                }

                // Example: a rate of 0.8 is capped to 0.5, so 300 sends 150. The log records both
                // the sent value and what the attacker actually took.
                int value                       = (int)(rateReflect * damage);
                int actualReflectDamage         = attacker.Damage(null, null, null, value, false, false,line);

                if (line != null)
                {
                    line.AddValueInfo(BattleLine.VALUE_TYPE.DAMAGE_DAMAGE_SOURCE, value);
                    line.AddValueInfo(BattleLine.VALUE_TYPE.DAMAGE_DAMAGE_REAL, actualReflectDamage);
                }
            }
        }

        // 消耗能量
        if (attacker != null && attacker.IsLive() && skill == null)
        {
            // Normal attacks drain the victim's energy by the attacker's configured amount.
            int energy = attacker.runtimeData.get_reduce_energy();

            if (energy > 0)
            {
                runtimeData.SubEnergy(energy);

                if (line != null)
                {
                    line.AddValueInfo(BattleLine.VALUE_TYPE.NORMAL_ATTACK_SUB_ENERGY, energy);
                }
            }
        }

        // 分摊伤害
        BuffData buff_sm = runtimeData.HasShieldMark();
        // The shield mark shares the hit with a living buff owner other than this unit, and only
        // when damage exceeds 1. Example: harm 0.3 on 100 sends 30 to the owner as a hit with no
        // attacker and leaves 70 here.
        if (buff_sm != null && buff_sm.owner != null && buff_sm.owner.IsLive() && buff_sm.owner != this && damage > 1)
        {
            int dmg_save = (int)(damage * buff_sm.harm);
            int ret_save = buff_sm.owner.Damage(null, null, null, dmg_save, false, false,line);
            damage -= dmg_save;

            if (line != null)
            {
                line.AddValueInfo(BattleLine.VALUE_TYPE.FRIEND_SOURCE_DAMAGE, dmg_save);
                line.AddValueInfo(BattleLine.VALUE_TYPE.FRIEND_REAL_DAMAGE, ret_save);
            }
        }

        if (skill == null && attacker != null)
        {
            if (!BattleStatus.isRealtime || !attacker.isRemotePlayer)
            {
                //龙魂板砖技
                List<SkillData> skillTriggerList = attacker.SkillTrigger(AiTriggerType.normalAttack);
                // Each normal-attack trigger on the attacker rolls separately against this unit.
                if (null != skillTriggerList)
                {
                    foreach (var skillData in skillTriggerList)
                    {
                        float ratio = skillData.skill_rate;

                        if (UnityEngine.Random.value < ratio)
                        {
                            //判断技能类型输入相应特效   
                            string fileName = BattleSkillManager.SkillBTreePrefix + skillData.id + BattleSkillManager.SkillBTreePost_Trigger;
                            attacker.TriggerTriggerSkill(this, skillData, fileName, attacker.isUpdateToRTS);

                            // The guide coroutine starts only for this one skill id on this one
                            // stage while that guide is unfinished.
                            if(skillData.id == 9070091 && GameRuntimeData.currentStage == 1106
                                && !GuideManager.Share.IsGuideEnd(GuideType.Guide_slaveskill_notice))
                            {
                                StartCoroutine(guide_slaveskill_delay(0.5f));
                            }
                            
                        }
                    }
                }
            }

            // A running normal-attack skill runs its Running tree on every hit, with no roll and
            // no broadcast.
            SkillData triggerRunningSkill = attacker.GetTriggerRunningSkill(AiTriggerType.normalAttack);
            if (triggerRunningSkill != null)
            {
                string fileName = BattleSkillManager.SkillBTreePrefix + triggerRunningSkill.id + BattleSkillManager.SkillBTreePost_Running;
                attacker.TriggerTriggerSkill(this, triggerRunningSkill, fileName, false, false);
            }
        }

        // 统计受击特效
        GetHitEffect(attacker, skill);

        //受击触发
        if (skill == null && attacker != null && attacker.runtimeData.attack_range < 3f)
        {
            // Trigger Skill
            if (!BattleStatus.isRealtime || !isRemotePlayer)
            {
                // Melee-hit triggers count only normal attacks from attackers whose attack_range
                // is below 3. Each matching skill whose second condition passes rolls with <=
                // skill_rate. A trigger_cond_1 of 0 sets it as this unit's skill; any other value
                // runs its Trigger tree against the attacker.
                foreach (SkillData skillData in runtimeData.skillList)
                {
                    if (skillData.trigger_type_1 == AiTriggerType.meleeNormalHit && AiTrigger(skillData, skillData.trigger_type_2, skillData.trigger_cond_list_2))
                    {
                        float rates = UnityEngine.Random.value;
                        if (rates <= skillData.skill_rate)
                        {
                            if (skillData.trigger_cond_1 == 0)
                            {
                                SetSkill(skillData);
                            }
                            else
                            {
                                string fileName = BattleSkillManager.SkillBTreePrefix + skillData.id + BattleSkillManager.SkillBTreePost_Trigger;
                                TriggerTriggerSkill(attacker, skillData, fileName, isUpdateToRTS);
                            }
                        }
                    }
                }
            }

            // A running melee-hit skill runs its Running tree against the attacker with no roll.
            SkillData skilldata = GetTriggerRunningSkill(AiTriggerType.meleeNormalHit);
            if (skilldata != null)
            {
                string fileName = BattleSkillManager.SkillBTreePrefix + skilldata.id + BattleSkillManager.SkillBTreePost_Running;
                TriggerTriggerSkill(attacker, skilldata, fileName, false, false);
            }
        }

        // 护盾触发
        if (runtimeData.HadShield())
        {
            // If any ShieldBreak trigger on the attacker fires, the shield is left untouched for
            // this hit and the full damage goes through.
            bool shieldBreak = false;

            // 触发技
            if (null != attacker)
            {
                if (!BattleStatus.isRealtime || !attacker.isRemotePlayer)
                {
                    List<SkillData> skillTriggerList = attacker.SkillTrigger(AiTriggerType.ShieldBreak);
                    if (null != skillTriggerList)
                    {
                        foreach (var skillData in skillTriggerList)
                        {
                            float ratio = skillData.skill_rate;

                            if (UnityEngine.Random.value < ratio)
                            {
                                string fileName = BattleSkillManager.SkillBTreePrefix + skillData.id + BattleSkillManager.SkillBTreePost_Trigger;
                                attacker.TriggerTriggerSkill(this, skillData, fileName, attacker.isUpdateToRTS);
                                shieldBreak = true;
                            }
                        }
                    }
                }
            }

            if (!shieldBreak)
            {
                int last_damage = damage;
                // UpdateShield lowers damage by the absorbed amount. Going from a positive value
                // to 0 shows the absorb sprite, and the log records before and after only when
                // they differ.
                runtimeData.UpdateShield(ref damage, line);
                if (last_damage > 0 && damage == 0)
                {
                    SpriteNumberObject.CreateForSprite(BattleManager.share.uiLifeBarPanel, "uistatus_xishou",
                        stTag.position, BattleCamera.share.battleCamera.transform.eulerAngles, 3f);

                }

                if (line != null)
                {
                    if (last_damage != damage)
                    {
                        line.AddValueInfo(BattleLine.VALUE_TYPE.SHIELD_SOURCE_DAMAGE, last_damage);
                        line.AddValueInfo(BattleLine.VALUE_TYPE.SHIELD_LAST_DAMAGE, damage);
                    }
                }
            }
        }

        // Any hit that gets this far restarts the recover helper's safe timer.
        m_recoverHelper.ResetSafeTimer();

        if (skill != null && isControl)
        {
            // A skill hit on the controlled unit is reported to the NotHitSkill star condition
            // with the skill id.
            BattleManager.share.starConditionHelper.Check(StarConditionType.NotHitSkill, skill.id);
        }

        // 这次伤害的攻击者
        if (null != attacker)
        {
            // The attacker is told the damage after shields but before the fatal save and the life
            // loss.
            attacker.OnDoDamageTrigger(this, damage);
        }

        // Life is applied here only outside realtime battles or for totems. Otherwise only the
        // network branches at the end of this chain run.
        if (!BattleStatus.isRealtime || this is Totem)
        {
            // 保存扣减血量之前的生命值
            int life_before_dmg = mRuntimeCard.LIFE;

            // 免死判断 [主动技]
            if (runtimeData.LIFE <= damage)
            {
                // Fatal save: when the hit would kill and any FatalAttack trigger exists, damage
                // becomes 0 whether or not a roll fires. Firing skills are reset and run against
                // the attacker.
                List<SkillData> skillTriggerList = SkillTrigger(AiTriggerType.FatalAttack);
                if (null != skillTriggerList && skillTriggerList.Count > 0)
                {
                    foreach (var skillData in skillTriggerList)
                    {
                        float ratio = skillData.skill_rate;

                        if (UnityEngine.Random.value < ratio)
                        {
                            skillData.Reset();
                            string fileName = BattleSkillManager.SkillBTreePrefix + skillData.id + BattleSkillManager.SkillBTreePost_Trigger;
                            TriggerTriggerSkill(attacker, skillData, fileName, isUpdateToRTS);
                        }
                    }

                    damage = 0; //免死判断之后不再减血
                }
            }
            OnDamageTrigger(attacker, damage);

            // SimpleDamage applies the loss, and the dying check below reads the result.
            SimpleDamage(damage);

            if (attackerdata != null)
            {
                BattleStatistic.Get.GetDamage(runtimeData, attackerdata.card_id, damage);
            }

            if (mRuntimeCard.LIFE <= 0)
            {
                // A dying trigger sets life back to 1 and sends the unit into relive with the
                // first such skill; only that skill is reset.
                List<SkillData> skillTriggerList = SkillTrigger(AiTriggerType.dying);
                if (skillTriggerList != null && skillTriggerList.Count > 0)
                {
                    mRuntimeCard.SetLife(1);
                    skillTriggerList[0].Reset();

                    ToStateRelive(skillTriggerList[0]);
                }
            }

            if (null != callWhenDamage)
            {
                // callWhenDamage receives this unit's life as it was before this hit.
                callWhenDamage(attacker, this, life_before_dmg);
            }

            //自己持有生命连接技能
            foreach (var var in runtimeData.buffList)
            {
                // LifeChain heals the buff owner in proportion to the share of max life lost here.
                // Example: 200 of 1000 is 0.2, so an owner with 5000 max is healed 1000 before
                // SetRecover.
                if (var.effect_type == SkillEffectType.LifeChain)
                {
                    float ratio = (float)damage / (float)this.runtimeData.get_life_max();
                    if (var.owner)
                    {
                        int hpValue = (int)(var.owner.runtimeData.get_life_max() * ratio);
                        hpValue = var.owner.SetRecover(hpValue);

                        if (line != null)
                        {
                            line.AddValueInfo(BattleLine.VALUE_TYPE.LIFE_CHAIN_CURE, hpValue);
                        }
                    }
                }
            }

            if (!BattleStatus.isRealtime || !isRemotePlayer)
            {
                //血量值小于设定值时触发相应action
                List<SkillData> list = SkillTriggerAll(AiTriggerType.OnHpPercentLess);
                // Each listed skill rolls, and the winners are reset before their Trigger tree
                // runs against the attacker.
                if (list != null)
                {
                    foreach (SkillData skill2 in list)
                    {
                        float skillRate = skill2.skill_rate;
                        if (UnityEngine.Random.value < skillRate)
                        {
                            skill2.Reset();
                            string fileName = BattleSkillManager.SkillBTreePrefix + skill2.id + BattleSkillManager.SkillBTreePost_Trigger;
                            TriggerTriggerSkill(attacker, skill2, fileName, isUpdateToRTS);
                        }
                    }
                }
            }

            if (null != attacker && attacker.IsLive())
            {
                if (!BattleStatus.isRealtime || !attacker.isRemotePlayer)
                {
                    foreach (SkillData skillData in attacker.runtimeData.skillList)
                    {
                        // Only the first HpLessThanTarget skill whose second condition passes is
                        // considered, and only while the attacker has less life than this unit. It
                        // is reset even if its roll fails, and then the loop breaks.
                        if (skillData.trigger_type_1 != AiTriggerType.HpLessThanTarget) continue;
                        if (attacker.runtimeData.LIFE >= this.runtimeData.LIFE) continue;

                        if (AiTrigger(skillData, skillData.trigger_type_2, skillData.trigger_cond_list_2))
                        {
                            skillData.Reset();

                            float rates = skillData.skill_rate;

                            if (UnityEngine.Random.value < rates)
                            {
                                string fileName = BattleSkillManager.SkillBTreePrefix + skillData.id + BattleSkillManager.SkillBTreePost_Trigger;
                                attacker.TriggerTriggerSkill(this, skillData, fileName, attacker.isUpdateToRTS);
                            }

                            break;
                        }
                    }

                    // 暴击
                    if (iscrit)
                    {
                        // Crit triggers on the attacker roll per skill after the hit has landed.
                        List<SkillData> skillTriggerList = attacker.SkillTrigger(AiTriggerType.critToEffect);
                        if (null != skillTriggerList)
                        {
                            foreach (var skillData in skillTriggerList)
                            {
                                float ratio = skillData.skill_rate;

                                if (UnityEngine.Random.value < ratio)
                                {
                                    skillData.Reset();
                                    string fileName = BattleSkillManager.SkillBTreePrefix + skillData.id + BattleSkillManager.SkillBTreePost_Trigger;
                                    attacker.TriggerTriggerSkill(this, skillData, fileName, attacker.isUpdateToRTS);
                                }
                            }
                        }
                    }
                }
            }

            // Death path: the unit enters the death state, then the kill is credited to the
            // attacker.
            if (!IsLive())
            {
                ToStateDeath();

                // In PVP, the death of a hero that is not a summon is announced to every unit on
                // both lists.
                if (BattleStatus.IsPVPMode() && runtimeData.owner == null)
                {
                    foreach (BattlePlayer p in BattleManager.share.playerlist)
                    {
                        p.OnAnyHeroDeath(this);
                    }
                    foreach (BattlePlayer p in BattleManager.share.enemylist)
                    {
                        p.OnAnyHeroDeath(this);
                    }
                }
                
                if (attacker != null)
                {
                    attacker.OnKillOne(this, skill, line);

                    if (this is BattleNPC || this is BattleEnemy)
                    {
                        // An NPC or enemy victim turns to face its killer, keeping only the yaw.
                        get_transform.LookAt(attacker.get_transform);
                        Vector3 angle = get_transform.eulerAngles;
                        angle.x = 0;
                        angle.z = 0;
                        get_transform.eulerAngles = angle;
                    }
                }
            }
            else if (!(currentState is PlayerStateSkill) &&
                !(currentState is PlayerStateSkill2) &&
                    m_selectTargetHelper.lockedTarget == null &&
                    !CheckLockTarget)
            {
                // A surviving unit that is not casting and has no locked target retargets to the
                // closest enemy.
                m_selectTargetHelper.FindClosestTarget(this, mEnemylist, false);
            }
        }
        else if (attacker != null && attacker.isUpdateToRTS)
        {
            // In realtime battles the attacker broadcasts the hit when it syncs. With no attacker,
            // this unit broadcasts if it syncs.
            BattleNetView.UpdateDamage(attacker, this, damage, iscrit, skill, isremote);
        }
        else if (attacker == null && isUpdateToRTS)
        {
            BattleNetView.UpdateDamage(attacker, this, damage, iscrit, skill, isremote);
        }

        // The hit count rises for every hit that gets here, including hits brought to zero by
        // shields or the fatal save.
        runtimeData.AddDamageCount(1);

        float rateEnergy = 1.0f;

        if (BattleStatus.battleType == BattleType.RealTime1v1 ||
            BattleStatus.battleType == BattleType.RealTime3v3 ||
            BattleStatus.battleType == BattleType.RealTime3v3_Strength ||
            BattleStatus.battleType == BattleType.Arena ||
            BattleStatus.battleType == BattleType.Friend ||
            BattleStatus.battleType == BattleType.Mine1 ||
            BattleStatus.battleType == BattleType.Mine2 ||
            BattleStatus.battleType == BattleType.Mine3 ||
            BattleStatus.battleType == BattleType.UnionWar ||
            BattleStatus.battleType == BattleType.ScoreRing ||
            BattleStatus.battleType == BattleType.UnionRobStar)
        {
            // Config rates are in ten-thousandths, so 15000 gives 1.5. Battle types in neither
            // list keep 1.0.
            rateEnergy = GameInfoDatabase.gameinfoConfig.baseConfig.pvp_energy_double / 10000.0f;
        }
        else if (BattleStatus.battleType == BattleType.Crusade ||
                    BattleStatus.battleType == BattleType.UnionBoss ||
                    BattleStatus.battleType == BattleType.Relay ||
                    BattleStatus.battleType == BattleType.WorldBoss)
        {
            rateEnergy = GameInfoDatabase.gameinfoConfig.baseConfig.pve_energy_double / 10000.0f;
        }

        if (attacker != null)
        {
            int energy = 0;

            if (runtimeData.LIFE <= 0)
            {
                // Kill energy of 75 goes to the attacker only when the dead unit is not on the
                // Enemy side. The logged value is then what AddEnergy returned; otherwise it is
                // the raw 75.
                energy = 75;

                if (side == WhichSide.Enemy)
                {
                }
                else
                {
                    energy = attacker.AddEnergy(energy);
                }

                if (line != null)
                {
                    line.AddValueInfo(BattleLine.VALUE_TYPE.KILL_ONE_ADD_ENERGY, energy);
                }
            }

            if (skill == null)
            {
                // Normal attacks grant the attacker 50 energy scaled by rateEnergy, for example 75
                // at 1.5, on both branches of iscrit.
                if (iscrit)
                {
                    attacker.AddEnergy((int)(50f * rateEnergy));
                }
                else
                {
                    attacker.AddEnergy((int)(50f * rateEnergy));
                }
            }

            // The victim gains energy derived from the damage relative to its own max life, scaled
            // by rateEnergy.
            energy = EnergyHelper.GetDamageEnergy(damage, runtimeData.get_life_max());
            this.AddEnergy((int)(energy * rateEnergy));
        }

        // 飘血
        if (damage > 0)
        {
            // A crit uses the crit prefab. Otherwise the prefab follows the side, and it stays
            // empty for any other side. The number is shown negated.
            string prefab = string.Empty;
            if (iscrit)
            {
                prefab = "shuzi_baoji";
            }
            else
            {
                // 敌人
                if (side == WhichSide.Enemy)
                {
                    prefab = "shuzi_enemy";
                }

                // 英雄
                else if (side == WhichSide.Self)
                {
                    prefab = "shuzi_hero";
                }
            }

            Vector3 v3 = stTag != null ? stTag.position : this.transform.position;

            // With a status tag, y becomes half the tag's height above the root plus 1.0; a tag at
            // 3.0 and a root at 0.0 give 2.5. Without a tag, the root's y plus 1.0 is used.
            float halfY = v3.y;
            if(stTag != null)
            {
                halfY = (v3.y - transform.position.y) / 2f;
            }

            v3.y = halfY;
            v3.y = v3.y + 1.0f;  // Y轴上加点偏移

            SpriteNumberObject.CreateLableNumber(prefab, -damage, v3,
                BattleCamera.share.battleCamera.transform.eulerAngles, 0.8f);
        }

        //普通攻击造成伤害时特定类型buff
        if (skill == null && attacker != null)
        {
            // Normal-attack hits use up the attacker's one-attack buffs after everything else on
            // this hit.
            attacker.RemoveOneAttackBuffs(line);
        }

        //执行被攻击时反馈逻辑
        if (null != attacker && attacker.IsLive()) TellFoundEnemies(attacker);

        // The returned damage already has the shared portion subtracted; the reflected amount does
        // not change it.
        return damage;
    }

    /// <summary>
    /// 这个伤害是同步的，不会进行状态的改变
    /// </summary>
    /// <param name="attackercardid"></param>
    /// <param name="userid"></param>
    /// <param name="damage"></param>
    public void RemoteDamage(long attackercardid, long userid, int damage, int skillid, bool is_crit)
    {
        // 保存扣减血量之前的生命值
        int life_before_dmg = mRuntimeCard.LIFE;

        // 当前HP < 伤害值，模拟服务器操作
        int src_dmg = damage;
        // Remote hits are clamped to LIFE - 1 for non-towers, so 150 against LIFE 100 becomes 99
        // and this path does not kill. RemoteDeath handles the death state. src_dmg keeps the
        // unclamped value for the check log.
        if (mRuntimeCard.LIFE <= damage && !(this is Tower))
        {
            damage = mRuntimeCard.LIFE - 1;
        }

        SimpleDamage(damage);

        // A non-positive damage is negated after SimpleDamage has used the signed value, so
        // statistics and triggers below get its magnitude.
        if(damage <= 0)
        {
            damage = -damage;
        }

        // The attacker is looked up among this unit's enemies by card id and user id. It can be
        // null, and the later steps then receive null.
        BattlePlayer attacker = mEnemylist.Find(x => x.card.card_id == attackercardid && x.runtimeData.user_id == userid);
        SkillData attacker_skill = null;
        if (null != attacker)
        {
            attacker.CheckData();
            // The attacker's skill is resolved from skillid only when the attacker is found.
            attacker_skill = attacker.runtimeData.FindSkillData(skillid);
        }
        else
        {
            Debug.LogWarning("remote damage attacker is null, id is " + attackercardid + " user id is " + userid);
        }

        BattleStatistic.Get.GetDamage(runtimeData, attackercardid, damage);
        OnDamageTrigger(attacker, damage);

        BattleLine line = null;
        if(BattleCheck.Share().NeedCheck)
        {
            // A check line exists only when BattleCheck needs one, and it logs the unclamped
            // damage.
            line = BattleCheck.Share().AddRemoteDamageLine(attacker, this, src_dmg);
        }
        // 复活相关的触发
        callWhenDamage(attacker, this, life_before_dmg);

        //自己持有生命连接技能
        foreach (var var in runtimeData.buffList)
        {
            if (var.effect_type == SkillEffectType.LifeChain)
            {
                // Same LifeChain proportion as in Damage, using the clamped and made-positive
                // damage.
                float ratio = (float)damage / (float)this.runtimeData.get_life_max();
                if (var.owner)
                {
                    int hpValue = (int)(var.owner.runtimeData.get_life_max() * ratio);
                    var.owner.SetRecover(hpValue);

                    if (line != null)
                    {
                        line.AddValueInfo(BattleLine.VALUE_TYPE.LIFE_CHAIN_CURE, hpValue);
                    }
                }
            }
        }


        // Only a local unit rolls its OnHpPercentLess triggers.
        if (!isRemotePlayer)
        {
            //血量值小于设定值时触发相应action
            List<SkillData> list = SkillTriggerAll(AiTriggerType.OnHpPercentLess);
            if (list != null)
            {
                foreach (SkillData skillData in list)
                {
                    float num = skillData.skill_rate;
                    if (UnityEngine.Random.value < num)
                    {
                        string fileName = BattleSkillManager.SkillBTreePrefix + skillData.id + BattleSkillManager.SkillBTreePost_Trigger;
                        TriggerTriggerSkill(attacker, skillData, fileName, isUpdateToRTS);
                    }
                }
            }
        }

        // The attacker-side triggers mirror Damage: first the one passing HpLessThanTarget skill,
        // then crit triggers, only for a living attacker that is not remote.
        if (null != attacker && attacker.IsLive() && !attacker.isRemotePlayer)
        {
            foreach (SkillData skillData in attacker.runtimeData.skillList)
            {
                if (skillData.trigger_type_1 != AiTriggerType.HpLessThanTarget) continue;
                if (attacker.runtimeData.LIFE >= this.runtimeData.LIFE) continue;

                if (AiTrigger(skillData, skillData.trigger_type_2, skillData.trigger_cond_list_2))
                {
                    skillData.Reset();

                    float rates = skillData.skill_rate;

                    if (UnityEngine.Random.value < rates)
                    {
                        string fileName = BattleSkillManager.SkillBTreePrefix + skillData.id + BattleSkillManager.SkillBTreePost_Trigger;
                        attacker.TriggerTriggerSkill(this, skillData, fileName, attacker.isUpdateToRTS);
                    }

                    break;
                }
            }
            
            if (is_crit)
            {
                System.Collections.Generic.List<SkillData> skillTriggerList = attacker.SkillTrigger(AiTriggerType.critToEffect);
                if (null != skillTriggerList)
                {
                    foreach (var skillData in skillTriggerList)
                    {
                        float ratio = skillData.skill_rate;

                        if (UnityEngine.Random.value < ratio)
                        {
                            skillData.Reset();
                            string fileName = BattleSkillManager.SkillBTreePrefix + skillData.id + BattleSkillManager.SkillBTreePost_Trigger;
                            attacker.TriggerTriggerSkill(this, skillData, fileName, attacker.isUpdateToRTS);
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// 这个死亡是同步的，不会进行状态的改变
    /// </summary>
    /// <param name="attackercardid"></param>
    /// <param name="userid"></param>
    public void RemoteDeath(long attackercardid, long userid, int damage, int skillid)
    {
        // Remote death hides the life bar and enters the death state directly, without the life or
        // energy handling of Damage.
        ShowLifebar(false);
        ToStateDeath();

        BattlePlayer attacker = mEnemylist.Find(x => x.card.card_id == attackercardid && x.runtimeData.user_id == userid);
        
        if(attacker != null)
        {
            // The kill is credited with the skill resolved from skillid, and without a log line.
            SkillData attacker_skill = attacker.runtimeData.FindSkillData(skillid);
            attacker.OnKillOne(this, attacker_skill);
        }
    }

    #endregion

    #region SkillPool
    /// <summary>
    /// Determine whether this skill could be run.
    /// </summary>
    /// <param name="skillGroupID"></param>
    /// <returns></returns>
    public bool InPool(int skillGroupID)
    {
        // 常规的直接走
        if (BattleStatus.battleType != BattleType.RealTime3v3 &&
            BattleStatus.battleType != BattleType.RealTime3v3_Strength)
        {
            // Outside the two realtime 3v3 modes every skill group may run.
            return true;
        }

        // In those modes only groups currently in skillPool may run.
        return skillPool.Contains(skillGroupID);
    }

    /// <summary>
    /// Reset the skill pool and count.
    /// </summary>
    private void ResetSkillPool()
    {
        // The pool starts with only the first skill unlocked.
        skillCount = 1;
        UpdateSkillPool();
    }

    /// <summary>
    /// Expand the count of skill pool.
    /// </summary>
    public void ExpandSkillPool()
    {
        // Only raises the count; skillPool itself changes on the next UpdateSkillPool call.
        ++skillCount;
    }

    /// <summary>
    /// Update the skill pool
    /// </summary>
    public void UpdateSkillPool()
    {
        if (runtimeData == null) return;

        if (runtimeData.playerCard == null)
        {
            // Units without a player card add every skill id from skillList, without clearing the
            // pool first.
            foreach (var skillData in runtimeData.skillList)
            {
                skillPool.Add(skillData.id);
            }
            return;
        }

        skillPool.Clear();

        Card2pb.Card card = runtimeData.playerCard;

        // With a card, the pool holds skill_id_1, plus skill_id_2 at count 2 and skill_id_3 at
        // count 3 or more.
        skillPool.Add(card.skill_id_1);

        if (skillCount >= 2)
        {
            skillPool.Add(card.skill_id_2);
        }

        if (skillCount >= 3)
        {
            skillPool.Add(runtimeData.playerCard.skill_id_3);
        }
    }

    public void RemoteLetOneGoHome()
    {
        RemoveLockEffect();

        // Only the controlled player with fewer than 3 unlocked skills gets a new unlock. Any
        // running unlock coroutine is stopped before the panel unlocks for the new count.
        if (skillCount < 3 && BattleManager.share.controllerPlayer == this)
        {
            //技能解锁
            SkillPanel.share.StopUnlockCoroutine();
            ExpandSkillPool();
            //基于准确技能池的技能解锁
            StartCoroutine(SkillPanel.share.Unlock(skillCount));
        }
    }

    public void RemoteGoHome()
    {
        // Going home sets life to 0 and resets the kill streak that ShowKillCount reads.
        runtimeData.SetLife(0);
        KillNumber = 0;

        RemoveLockEffect();

        ToStateGoHome();
    }
    #endregion

    public void Reborn()
    {
        // Without a spawn point the unit is not moved.
        if (mSpawn == null)
        {
            return;
        }

        // The object is disabled during the move and enabled again after it.
        this.gameObject.SetActive(false);
        
        Vector3 euler = mSpawn.getTransform.eulerAngles;
        euler.x = 0f;
        euler.z = 0f;
        // The unit takes only the spawn's yaw.
        get_transform.eulerAngles = euler;

        // The unit is placed at its site offset from the spawn position, with 2.0 passed as the
        // spacing argument.
        Vector3 ToPos = BattlePlayer.GetSitePosition(get_transform, runtimeData.site,
            mSpawn.getTransform.position, 2.0f);

        get_transform.position = ToPos;

        // 死亡待机特效
        FXFactory.CreateSimpleFX(ToPos, Vector3.zero, "common/fx_transmit_once");

        this.gameObject.SetActive(true);

        CrossFadeAnimation("idle_A");
    }

    #region RemoteSynChanges
    public void RemoteLifeChange(long cardID, long userID, int change, int skillID)
    {
        // Only the life change is applied; the card, user and skill ids are not used.
        runtimeData.AddLife(change);
    }
    #endregion

    public bool TriggerTriggerSkill(BattlePlayer target, SkillData skill, string fileName, bool bToNet, bool bNeedReset = true)
    {
        // Returns false for a null skill or target, an empty file name, or when no tree is
        // created; otherwise returns true.
        if (skill == null || null == target || string.IsNullOrEmpty(fileName)) return false;

        BehaviorDesigner.Runtime.BehaviorTree tree = CreateSkillBTree(skill, fileName, true);
        if (null != tree)
        {
            if (bNeedReset)
            {
                // The reset happens only after a tree exists, so a failed creation leaves the
                // skill untouched.
                skill.Reset();
            }

            BTSkillVariables btSkillVariables = BTreeVars(tree);

            if (btSkillVariables != null)
            {
                // The tree's Target is the unit passed in, which is either the victim or the
                // attacker depending on the caller.
                btSkillVariables.Target = target;
            }

            if (bToNet)
            {
                // With bToNet, the skill id and file name are also sent through BattleNetView.
                BattleNetView.UpdateTriggerSkill(this, target, skill.id, fileName);
            }

            return true;
        }

        return false;
    }
}
