/*
 * Runs a skill panel with three tabs, hero, minion and relation, each backed by a child state
 * built on the panel's UI root. OnEnter creates the UI, adds the three children with none active,
 * and wires the tab buttons while hiding all six skill panels. UpdateUI then sets the hint sprites
 * and opens the remembered tab, or the relation tab when the compose-hero skill-tab guide is
 * current. ToTab records the type, lights only that tab's sprite and switches the child state, and
 * OnUpdate forwards to whichever child is active.
 */
using UnityEngine;

public class StateHeroSkill : SceneState
{
    private enum SkillType
    {
        Hero, Minion, Relation
    }
    protected static StateHeroSkill mShare;
    protected StateHeroSkillNormal mStateHeroSkillNormal;
    protected StateHeroSkillMinion mStateHeroSkillMinion;
    protected StateHeroSkillRelation mStateHeroSkillRelation;
    protected skill_box ui;

    /// <summary>
    /// Starts as Hero, the enum's first value, so the first UpdateUI opens the hero tab. Later
    /// UpdateUI calls reopen the last tab chosen.
    /// </summary>
    private SkillType skillType;

    public StateHeroSkill() : base()
    { }

    #region 初始化
    public void Init()
    {
        GenericHelper.NGUIOnClick(ui.btn_hero_skill.gameObject, ToHeroTab);
        GenericHelper.NGUIOnClick(ui.btn_minion_skill.gameObject, ToMinionTab);
        GenericHelper.NGUIOnClick(ui.btn_relation_skill.gameObject, ToRelationTab);
        // All six panels start hidden before UpdateUI picks a tab.
        ui.pgo_heroskill.SetActive(false);
        ui.pgo_skill_info.SetActive(false);
        ui.pgo_minionskill.SetActive(false);
        ui.pgo_minionskill_info.SetActive(false);
        ui.pgo_relationskill.SetActive(false);
        ui.pgo_relationskill_info.SetActive(false);
        UpdateUI();
    }
    #endregion

    #region 按钮

    public void ToHeroTab(GameObject go)
    {
        // Clicking the tab already open does nothing. UpdateUI calls ToTab directly, so a refresh
        // still switches state even on the same tab.
        if (skillType == SkillType.Hero)
        {
            return;
        }
        ToTab(SkillType.Hero);
    }

    public void ToMinionTab(GameObject go)
    {
        if (skillType == SkillType.Minion)
        {
            return;
        }
        ToTab(SkillType.Minion);
    }

    public void ToRelationTab(GameObject go)
    {
        if (skillType == SkillType.Relation)
        {
            return;
        }
        ToTab(SkillType.Relation);
    }

    private void ToTab(SkillType skillType)
    {
        this.skillType = skillType;

        ui.sprite_hero_skill.enabled = (skillType == SkillType.Hero);
        ui.sprite_minion_skill.enabled = (skillType == SkillType.Minion);
        ui.sprite_relation_skill.enabled = (skillType == SkillType.Relation);

        if (skillType == SkillType.Hero)
        {
            ToHeroSkillNormal();
        }
        else if (skillType == SkillType.Minion)
        {
            ToHeroSkillMinion();
        }
        else if (skillType == SkillType.Relation)
        {
            ToHeroSkillRelation();
        }
    }
    #endregion

    #region UI 显示

    public void UpdateUI()
    {
        long heroId = GameRuntimeData.currentUserCardData.card_id;
        if (HeroRelationHint.Get().HasNewRelation(heroId))
            ui.sprite_relation_hint.gameObject.SetActive(true);
        else
            ui.sprite_relation_hint.gameObject.SetActive(false);
        // The hero tab hint shows when the current card can upgrade any skill.
        ui.sprite_hero_hint.gameObject.SetActive(GameRuntimeData.currentUserCardData.CanAnySkillUpgrade());

        // The compose-hero skill-tab guide forces the relation tab, and that choice is then kept
        // as the remembered tab.
        if(GuideManager.Share.GetCurrentGuide() == GuideType.Guide_composehero_TabSkill)
        {
            skillType = SkillType.Relation;
        }
        ToTab(skillType);



    }

    #endregion

    #region 逻辑

    public override void OnUpdate()
    {
        // Only the active child is updated; with no child active this does nothing.
        if (current)
        {
            current.OnUpdate();
        }
    }

    #endregion

    #region 关闭窗口

    public override void OnLeave()
    {
        base.OnLeave();
        ui = null;
    }

    #endregion

    #region 切换界面

    public override void OnEnter()
    {
        mShare = this;
        CreateUI();
        AddStates();
        Init();
    }

    private void ToState()
    {
        ToNull();
    }

    #endregion

    #region 状态切换

    public static StateHeroSkill share
    {
        get { return StateHeroSkill.mShare; }
    }
    public void ToHeroSkillNormal()
    {
        ChangeState(mStateHeroSkillNormal);
    }

    public void ToHeroSkillMinion()
    {
        ChangeState(mStateHeroSkillMinion);
    }

    public void ToHeroSkillRelation()
    {
        ChangeState(mStateHeroSkillRelation);
    }


    public void ToNull()
    {
        ChangeState(null);
    }



    /// <summary>
    /// All three children share mUIRoot, so this must run after CreateUI. ToState leaves none
    /// active until UpdateUI picks a tab.
    /// </summary>
    protected void AddStates()
    {
        mStateHeroSkillNormal = AddChild<StateHeroSkillNormal>(mUIRoot);
        mStateHeroSkillMinion = AddChild<StateHeroSkillMinion>(mUIRoot);
        mStateHeroSkillRelation = AddChild<StateHeroSkillRelation>(mUIRoot);
        ToState();
    }

    protected void CreateUI()
    {
        CreateUIRoot("ui_heroes/skill_box");
        ui = uiroot.GetComponent<skill_box>();
    }

    #endregion

}
