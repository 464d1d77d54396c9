/*
 * Shows the ground indicator for a manually aimed area skill of the controlled player.
 * CreateSkillAreaIndicator sizes and shows it once per aim, UpdateIndicatorPosition moves it and
 * switches to the red version when the point is out of attack range, and Reset hides everything
 * and allows the next aim. It is a plain class, so its owner must call OnUpdate every frame.
 */
using UnityEngine;

public class ManaulSkillIndicator
{
    /// <summary>
    /// Lazily created singleton shared by all callers.
    /// </summary>
    protected static ManaulSkillIndicator m_share;
    public static ManaulSkillIndicator share
    {
        get
        {
            if (m_share == null)
            {
                m_share = new ManaulSkillIndicator();
            }
            return m_share;
        }
    }

    /// <summary>
    /// The normal and red indicators are created once and then reused; Reset only deactivates them.
    /// </summary>
    GameObject m_skill_area_indicator;
    GameObject m_skill_area_indicator_red;
    GameObject m_skill_range;
    /// <summary>
    /// Current and target scale of the range object; OnUpdate grows the first toward the second.
    /// </summary>
    float m_skill_range_scale = 0f;
    /// <summary>
    /// Last aimed point, used as the spawn position when the indicators are first created.
    /// </summary>
    Vector3 m_areaskill_pos;
    bool m_select_area = false;
    bool m_skill_ready = false;
    float m_skill_range_targetscale = 1f;
    
    public bool has_selected_area
    {
        get { return m_select_area; }
    }

    public bool skill_ready
    {
        get { return m_skill_ready; }
    }

    /// <summary>
    /// Returns early while an area is already being selected, until Reset clears the flag, and when
    /// there is no controlled player or current skill. Both indicators are scaled on x and z by the
    /// skill's explode_range, then the normal one is shown and the red one hidden.
    /// </summary>
    public void CreateSkillAreaIndicator()
    {
        if (m_select_area) return;

        var p = BattleManager.share.controllerPlayer;
        if (p == null) return;

        if (p.currentSkill == null)
        {
            return;
        }

        var skilldata = p.currentSkill;

        if (m_skill_area_indicator == null)
        {
            m_skill_area_indicator = FXFactory.CreateSimpleFX(m_areaskill_pos, p.get_transform.eulerAngles, "select/fx_skill_round");
        }

        if (m_skill_area_indicator_red == null)
        {
            m_skill_area_indicator_red = FXFactory.CreateSimpleFX(m_areaskill_pos, p.get_transform.eulerAngles, "select/fx_skill_round_red");
        }
            
        m_skill_area_indicator.transform.localScale = new Vector3(skilldata.skill.explode_range, 1f, skilldata.skill.explode_range);
        m_skill_area_indicator_red.transform.localScale = new Vector3(skilldata.skill.explode_range, 1f, skilldata.skill.explode_range);
        m_skill_area_indicator.SetActive(true);
        if (m_skill_range != null) m_skill_range.SetActive(true);
        m_skill_area_indicator_red.SetActive(false);

        m_select_area = true;
    }

    public void OnUpdate()
    {
        // Grows the range scale at 10 units per second and clamps it at the target: going from 0
        // to a target of 1 takes 0.1 s.
        if (m_skill_ready == true && m_skill_range_scale < m_skill_range_targetscale)
        {
            m_skill_range_scale += Time.deltaTime * 10;
            if (m_skill_range_scale >= m_skill_range_targetscale)
            {
                m_skill_range_scale = m_skill_range_targetscale;
            }
            m_skill_range.transform.localScale = new Vector3(m_skill_range_scale, 1, m_skill_range_scale);
        }
    }

    public void UpdateIndicatorPosition(Vector3 pos)
    {
        // Does nothing until CreateSkillAreaIndicator has made both indicators.
        if (m_skill_area_indicator == null || m_skill_area_indicator_red == null) return;

        var p = BattleManager.share.controllerPlayer;
        if (p == null) return;

        if (p.currentSkill == null)
        {
            return;
        }

        var skilldata = p.currentSkill;
        // Distance is measured in 3D from the player; with attack_range 5, a point 6 away shows
        // the red indicator.
        if(Vector3.Distance(p.get_transform.position, pos) > skilldata.attack_range){
            m_skill_area_indicator_red.SetActive(true);
            m_skill_area_indicator.SetActive(false); 
        }else{
            m_skill_area_indicator_red.SetActive(false);
            m_skill_area_indicator.SetActive(true); 
        }

        m_skill_area_indicator.transform.position = pos;
        m_skill_area_indicator_red.transform.position = pos;
        m_areaskill_pos = pos;
    }

    /// <summary>
    /// Removes the current skill from the player's runtime data and frees it; the indicators are
    /// left for Reset to hide.
    /// </summary>
    public void StopManaulSkill()
    {
        var p = BattleManager.share.controllerPlayer;
        if (p == null) return;

        if (p.currentSkill == null)
        { 
            return;
        }

        var skilldata = p.runtimeData.RemoveSkill();
        if (skilldata != null)
        {
            skilldata.setFreeNow();
        }
    }

    /// <summary>
    /// Hides without destroying, clears the aiming and ready flags, and restarts the range scale at
    /// zero.
    /// </summary>
    public void Reset()
    {
        if (m_skill_area_indicator != null) m_skill_area_indicator.SetActive(false);
        if (m_skill_area_indicator_red != null) m_skill_area_indicator_red.SetActive(false);
        if (m_skill_range != null) m_skill_range.SetActive(false);
        m_select_area = false;
        m_skill_ready = false;
        m_skill_range_scale = 0f;
    }
}
