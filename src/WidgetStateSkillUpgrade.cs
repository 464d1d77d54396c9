/*
 * Shows the result of a skill upgrade from the HeroSkillUpgradeData passed as widget data. OnEnter
 * reads the card again from runtime data and shows the skill level before and after, the stored
 * fight point from before the upgrade and the card's fight point now, plus the skill's name. The
 * close button and the back key both destroy the widget.
 */
using System;
using UnityEngine;

/// <summary>
/// Result of a skill upgrade (prefab uiroot_skill_upgrade): the skill's level and the hero's fight
/// point before and after.
/// </summary>
public class WidgetStateSkillUpgrade : WidgetState
{
    private uiroot_skill_upgrade ui;

    public static WidgetStateSkillUpgrade Create(SceneState state_parent, GameObject ui_parent, bool mask_exsit, HeroSkillUpgradeData data, Action<int> action_destroy_me)
    {
        WidgetStateSkillUpgrade widget = CreateWidget<WidgetStateSkillUpgrade>(state_parent, ui_parent, data, action_destroy_me);
        WidgetStateBackKey.Attach(widget.gameObject, widget.OnBackKey);
        return widget;
    }

    public override void OnEnter()
    {
        HeroSkillUpgradeData before = (HeroSkillUpgradeData)m_data;
        CreateUIRoot("uiroot_skill_upgrade");
        ui = mUIRoot.GetComponent<uiroot_skill_upgrade>();
        // The card in runtime data carries the upgraded values; the copy in the data is only the
        // fallback.
        UserCardData card = GameRuntimeData.FindUserCard(before.ucd.id) ?? before.ucd;
        int level = card.GetSkillLevelByIndex(before.idx);
        // The old level is taken as one below the current one, e.g. level 5 shows 4 to 5.
        ui.label_level_now.text = (level - 1).ToString();
        ui.label_level_upgrade.text = level.ToString();
        ui.label_fight_point_now.text = before.fpBefore.ToString();
        ui.label_fight_point_upgrade.text = card.FightPoint.ToString();
        SkillDataInfo info = SkillConfigInfo.Share().GetSkillDataInfo(card.GetSkillIdByIndex(before.idx));
        ui.label_skill_desc.text = info != null ? info.name : string.Empty;
        GenericHelper.NGUIOnClickSound(ui.btn_close.gameObject, go => DestroyMe());
    }

    public override void OnBackKey(Action leftAction = null, Action rightAction = null)
    {
        DestroyMe();
    }
}
