/*
 * Runs a skill as a timed series of strikes on one position, advanced by repeated Update calls
 * until Finish is true.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class DoMeteorShower
{
    private bool firstAct;
    public float m_attack_timer;
    private Queue<float> m_attack_times;
    private float m_attack_total_time;
    private GameObject m_skill_range;
    private BattlePlayer owner;
    private SkillData skill;
    private Vector3 targetPos;
    private bool finish;

    public bool Finish
    {
        get { return this.finish; }
    }

    public void Init(SkillData skill, Vector3 targetPos, BattlePlayer owner)
    {
        this.targetPos = targetPos;
        this.skill = skill;
        this.owner = owner;

        // batter_interval is read as times since the start; the first entry is the delay before
        // the first strike, and the warning shadow shows until then.
        m_attack_times = GenericHelper.ParseStringToNumberArray(skill.skill.batter_interval);
        m_attack_timer = m_attack_times.Dequeue();
        m_attack_total_time = m_attack_timer;

        m_skill_range = FXFactory.CreateSimpleFX(targetPos, Vector3.zero, "common/fx_yujing_shadow");
        m_skill_range.transform.position = targetPos;
        m_skill_range.SetActive(true);
        m_skill_range.transform.localScale = Vector3.one;

        firstAct = true;
        finish = false;
    }

    public void Update()
    {
        if (finish)
        {
            return;
        }

        m_attack_timer -= Time.deltaTime;

        if (m_attack_timer < 0f)
        {
            // The skill effect and sound play only on the first strike, when the warning shadow is
            // hidden.
            if (firstAct)
            {
                firstAct = false;
                m_skill_range.SetActive(false);
                if (!string.IsNullOrEmpty(skill.fx))
                {
                    FXFactory.Share.CreateCachedFX(targetPos, this.skill.fx, skill.soundname, 0f, 0f);
                }
            }
			ActionProfile.Create(owner, null, targetPos, skill,true, 0f);
            

            if (m_attack_times.Count > 0)
            {
                float attrelteaval = m_attack_times.Dequeue();

                // Each later entry becomes a wait after the previous strike: times 0.5, 1.2 and 2
                // give waits of 0.5, 0.7 and 0.8.
                m_attack_timer = attrelteaval - m_attack_total_time;
                m_attack_total_time = attrelteaval;
            }
            else
            {
                finish = true;
                m_skill_range.SetActive(false);
            }
        }
    }
}
