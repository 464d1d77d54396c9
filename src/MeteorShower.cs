using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// "Soldiers from the sky": an unseen caster of the stage. Whenever one of its skills is ready it
/// picks a random living unit of the other side in the current zone and starts a meteor shower
/// there (DoMeteorShower: warning shadow, then strikes at the skill's intervals). It is not an
/// enemy to beat.
/// </summary>
public class MeteorShower : BattlePlayer
{
    private List<DoMeteorShower> mShowers = new List<DoMeteorShower>();

    protected override void Setup()
    {
        base.Setup();
        if (modelMain != null)
        {
            modelMain.gameObject.SetActive(false);
        }
    }

    public override bool IsNormalEnemy()
    {
        return false;
    }

    public override void AILoop()
    {
        for (int i = mShowers.Count - 1; i >= 0; i--)
        {
            mShowers[i].Update();
            if (mShowers[i].Finish)
            {
                mShowers.RemoveAt(i);
            }
        }
        if (!BattleStatus.AiEnable || !IsLive())
        {
            return;
        }
        foreach (SkillData skill in runtimeData.skillList)
        {
            if (skill.getCTTimer > 0 || skill.skill == null || string.IsNullOrEmpty(skill.skill.batter_interval))
            {
                continue;
            }
            BattlePlayer target = PickTarget();
            if (target == null)
            {
                return;
            }
            DoMeteorShower shower = new DoMeteorShower();
            shower.Init(skill, target.get_transform.position, this);
            mShowers.Add(shower);
            skill.Reset();
        }
    }

    private BattlePlayer PickTarget()
    {
        List<BattlePlayer> list = new List<BattlePlayer>();
        foreach (BattlePlayer p in GetEnemyList())
        {
            if (p != null && p.IsLive() && !p.IsRelive() && p.czoneid == BattleDataHelper.Instance.zoneID)
            {
                list.Add(p);
            }
        }
        if (list.Count == 0)
        {
            return null;
        }
        return list[BattleStatus.rand.Next(list.Count)];
    }
}
