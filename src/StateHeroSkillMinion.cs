/*
 * Runs the minion skill tab of the hero skill screen. OnEnter binds the skill_box UI, wraps three
 * widgets as MinionSkillItem slots with zero-based indexes 0 to 2, and opens the detail panel for
 * slot 0. OnTip and ShowTip share skillIndex and showTip: OnTip toggles the panel and ShowTip
 * fills it from the current card and the skill config. The static share returns the last entered
 * instance.
 */
using UnityEngine;
using System.Collections.Generic;

public class StateHeroSkillMinion : SceneState
{
    /// <summary>
    /// Set on every OnEnter and not cleared in OnLeave, so share still returns this instance after
    /// leaving, with ui null.
    /// </summary>
    static protected StateHeroSkillMinion mShare = null;
    /// <summary>
    /// Zero-based here (0 to 2), matching the widget order and the index passed to Init.
    /// </summary>
    private int skillIndex = -1;

    protected skill_box ui;
    List<MinionSkillItem> skillItems;

    private bool showTip = false;

    public StateHeroSkillMinion()
        : base()
    {
        
    }
    
    public override void OnEnter()
    {
        mShare = this;

        ui = uiParent.GetComponent<skill_box>();
        ui.pgo_minionskill.SetActive(true);
        ui.pgo_minionskill_info.SetActive(false);

        UserCardData ucd = GameRuntimeData.currentUserCardData;

        skillItems = new List<MinionSkillItem>();
        skillItems.Add(MinionSkillItem.Get(ui.widget_minionskill_1));
        skillItems.Add(MinionSkillItem.Get(ui.widget_minionskill_2));
        skillItems.Add(MinionSkillItem.Get(ui.widget_minionskill_3));

        for (int i = 0; i < 3; ++i)
        {
            skillItems[i].Init(ucd, i);
        }

        // Set just before the check, so entering always highlights and shows slot 0.
        showTip = true;
        skillIndex = 0;
        if (showTip)
        {
            SelectItem();
            ShowTip(skillIndex);
        }
    }

    public void OnTip(int skillIndex)
    {
        // Example: with slot 1 open, tapping slot 1 hides the panel and keeps skillIndex, so slot
        // 1 stays highlighted. Tapping slot 2 moves the selection and shows its detail.
        if (showTip && this.skillIndex == skillIndex)
        {
            showTip = false;
            ui.pgo_minionskill_info.SetActive(false);
        }
        else
        {
            this.skillIndex = skillIndex;
            ShowTip(skillIndex);
        }
        SelectItem();
    }

    private void SelectItem()
    {
        for (int i = 0; i < 3; ++i)
        {
            bool selected = (i == skillIndex);
            skillItems[i].Highlight(selected);
        }
    }

    private void ShowTip(int skillIndex)
    {
        UserCardData ucd = GameRuntimeData.currentUserCardData;
        int skillId = ucd.GetSupportSkillId(skillIndex);
        bool unlock = ucd.SupportSkillUnlock(skillIndex);
        int lockGrade = GameConfig.GetSupportSkillUnlockGrade(skillIndex);

        SkillDataInfo info = SkillConfigInfo.Share().GetSkillDataInfo(skillId);
        // Returns before any label changes and before showTip or the panel are set, so the panel
        // keeps whatever it showed before.
        if (info == null)
            return;

        ui.label_minionskill_type.text = MLString.SkillType_Minion;
        ui.label_minionskill_name.text = info.name;
        string descText = MLString.Skill_MinionTip1 + "\n" + info.desc;
        string skillattrdesc = string.Empty;
        float skillattrvalue = 0.0f;
        ucd.GetServantSkill1AttrString(skillIndex,ref skillattrdesc,ref skillattrvalue);
        if (false == string.IsNullOrEmpty(skillattrdesc))
        {
            // Appends the bonus in NGUI green color markup. The value is cut to an int, so 12.7
            // shows as +12.
            descText = string.Format("{0}([00ff00]{1}+{2}[-])",descText,skillattrdesc,(int)skillattrvalue);
        }
        
        if (unlock)
        {
            ui.sprite_minion_lock.gameObject.SetActive(false);
        }
        else
        {
            // A locked slot adds a line formatted with the configured unlock grade and shows the
            // lock sprite.
            descText = descText + "\n" + string.Format(MLString.Text00696, lockGrade);
            ui.sprite_minion_lock.gameObject.SetActive(true);
        }
        ui.label_minionskill_desc.text = descText;
        ui.texture_minion_icon.mainTexture = ResManager.LoadTexture(info.icon);

        showTip = true;
        ui.pgo_minionskill_info.SetActive(true);
    }

    public override void OnLeave()
    {
        base.OnLeave();
        ui.pgo_minionskill.SetActive(false);
        ui.pgo_minionskill_info.SetActive(false);
        // After this, OnEnter must run again before OnTip or ShowTip can touch the UI.
        ui = null;
    }

    public override void OnUpdate()
    {
        if (current)
        {
            current.OnUpdate();
        }
    }
    static public StateHeroSkillMinion share { get { return mShare; } }
}
