using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Skill side of a battle, made by BattleManager (one per battle, reachable as share). It loads the
/// behaviour trees of skills (main, trigger, running and kill-one trees, keyed by file name), keeps
/// the skill lists built for enemy skill properties, and spreads the team-wide passive skills:
/// permanent buffs and passive triggers at the start, to units added later, and their removal when
/// the owner dies.
/// </summary>
public class BattleSkillManager
{
    public const string SkillBTreePath = "skillbtree/";
    public const string SkillBTreePrefix = "skill_";
    public const string SkillBTreePost_Trigger = "_trigger";
    public const string SkillBTreePost_Running = "_running";
    public const string SkillBTreePost_KillOne = "_killone";

    private static readonly string[] TreePosts = { string.Empty, SkillBTreePost_Trigger, SkillBTreePost_Running, SkillBTreePost_KillOne };

    public static BattleSkillManager share;

    public Dictionary<string, BehaviorDesigner.Runtime.ExternalBehaviorTree> SkillBTrees = new Dictionary<string, BehaviorDesigner.Runtime.ExternalBehaviorTree>();
    public Dictionary<List<Card2pb.SkillProperty>, Dictionary<int, List<SkillData>>> SkillCache = new Dictionary<List<Card2pb.SkillProperty>, Dictionary<int, List<SkillData>>>();

    private BattleManager mManager;
    private bool mStarted;
    private HashSet<int> mLoaded = new HashSet<int>();

    public BattleSkillManager(BattleManager manager)
    {
        mManager = manager;
        share = this;
    }

    /// <summary>
    /// Loads every tree a skill may have; a tree that does not exist is simply not there, and the
    /// skill then runs without one.
    /// </summary>
    public void LoadSkillBehaviorTreeSource(int skillId)
    {
        if (!mLoaded.Add(skillId))
        {
            return;
        }
        foreach (string post in TreePosts)
        {
            string name = SkillBTreePrefix + skillId + post;
            BehaviorDesigner.Runtime.ExternalBehaviorTree tree = ResManager.LoadSkillAsset(name);
            if (tree != null)
            {
                SkillBTrees[name] = tree;
            }
        }
    }

    public void InitAllPlayerPermanentBuff()
    {
        mStarted = true;
        foreach (BattlePlayer owner in mManager.playerlist)
        {
            if (owner == null || !owner.IsLive())
            {
                continue;
            }
            foreach (BattlePlayer p in mManager.playerlist)
            {
                if (p != null && p.IsLive())
                {
                    p.AddPlayerPermanentBuff(owner);
                }
            }
        }
    }

    public void InitAllPlayerPassiveTrigger()
    {
        foreach (BattlePlayer p in mManager.playerlist)
        {
            if (p != null)
            {
                AddPassiveTriggers(p);
            }
        }
    }

    /// <summary>
    /// Shows the effect of each hero's passive (PlayerEffects2) skills on the hero.
    /// </summary>
    public void PlayAllPlayerPassive2FXEffect()
    {
        foreach (BattlePlayer p in mManager.playerlist)
        {
            if (p == null || !p.IsLive())
            {
                continue;
            }
            foreach (SkillData skill in p.runtimeData.passiveSkillList)
            {
                if (skill.condition == ConditionType.PlayerEffects2 && !string.IsNullOrEmpty(skill.fx))
                {
                    FXFactory.CreateSimpleFX(p.get_transform.position, Vector3.zero, skill.fx, p.get_transform, 3f);
                }
            }
        }
    }

    /// <summary>
    /// A unit that joins after the start gets the team's permanent buffs and its passive triggers.
    /// </summary>
    public void OnPlayerAdded(BattlePlayer player)
    {
        if (!mStarted || player == null)
        {
            return;
        }
        foreach (BattlePlayer owner in player.GetSelfList())
        {
            if (owner != null && owner.IsLive())
            {
                player.AddPlayerPermanentBuff(owner);
            }
        }
        AddPassiveTriggers(player);
    }

    /// <summary>
    /// The dead unit's permanent buffs leave its team, and buffs that end with it leave everyone.
    /// </summary>
    public void OnPlayerDeath(BattlePlayer dead)
    {
        if (dead == null)
        {
            return;
        }
        foreach (BattlePlayer p in dead.GetSelfList())
        {
            if (p != null && p != dead)
            {
                p.RemovePlayerPermanentBuff(dead);
            }
        }
        RemoveBuffsOf(mManager.playerlist, dead);
        RemoveBuffsOf(mManager.enemylist, dead);
    }

    private static void RemoveBuffsOf(List<BattlePlayer> list, BattlePlayer dead)
    {
        foreach (BattlePlayer p in list)
        {
            if (p != null && p != dead)
            {
                p.RemoveBuffs(dead);
            }
        }
    }

    private static void AddPassiveTriggers(BattlePlayer player)
    {
        foreach (SkillData skill in player.runtimeData.passiveSkillList)
        {
            if (skill.condition != ConditionType.PassiveTrigger || skill.skillEffect == null)
            {
                continue;
            }
            foreach (SkillEffectInfo effect in skill.skillEffect)
            {
                player.runtimeData.AddPassiveTriggerSkillEffect(effect);
            }
        }
    }
}
