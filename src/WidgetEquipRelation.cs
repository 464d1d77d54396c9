/*
 * Builds a tabbed popup of the current hero's equipment set bonuses. Each tab feeds one bonus type
 * to two EquipRelationInfo panels: the left one with false and the right one with true. It closes
 * through DestroyMe from the close button or the back key.
 */
using System;
using UnityEngine;

/// <summary>
/// The equipment set bonuses of the current hero (prefab ui_heroes/equip_relation): a tab per kind
/// of bonus (strengthen, quality, star, gem, all) with the bonus reached on the left and the next
/// one on the right.
/// </summary>
public class WidgetEquipRelation : WidgetState
{
    private equip_relation ui;

    public static WidgetEquipRelation Create(SceneState state_parent, GameObject ui_parent, bool mask_exsit = false, object data = null, Action<int> action_destroy_me = null)
    {
        WidgetEquipRelation widget = CreateWidget<WidgetEquipRelation>(state_parent, ui_parent, data, action_destroy_me);
        // The back key is wired here in Create, not in OnEnter.
        WidgetStateBackKey.Attach(widget.gameObject, widget.OnBackKey);
        return widget;
    }

    public override void OnEnter()
    {
        CreateUIRoot(ResNameUI.ui_widget_equip_relation);
        ui = mUIRoot.GetComponent<equip_relation>();
        GenericHelper.NGUIOnClickSound(ui.button_close.gameObject, go => DestroyMe());
        // Toggles and types are paired by index, so reordering one array means reordering the
        // other.
        UIToggle[] toggles = { ui.toggle_1, ui.toggle_2, ui.toggle_3, ui.toggle_4, ui.toggle_5 };
        EquipRelationType[] types = { EquipRelationType.STRENGTHEN, EquipRelationType.QUALITY, EquipRelationType.STAR, EquipRelationType.JEWEL, EquipRelationType.ALL };
        for (int i = 0; i < toggles.Length; i++)
        {
            // A copy is taken on each pass so that each click lambda captures its own type rather
            // than the shared loop index.
            EquipRelationType type = types[i];
            GenericHelper.NGUIOnClickSound(toggles[i].gameObject, go => ShowRelation(type));
        }
        // Setting the toggle does not go through the click handler, so the first tab's content is
        // shown directly.
        ui.toggle_1.value = true;
        ShowRelation(EquipRelationType.STRENGTHEN);
    }

    public override void OnBackKey(Action leftAction = null, Action rightAction = null)
    {
        DestroyMe();
    }

    private void ShowRelation(EquipRelationType type)
    {
        Info(ui.widget_relationinfo_left).Init((int)type, false);
        Info(ui.widget_relationinfo_right).Init((int)type, true);
    }

    private static EquipRelationInfo Info(GameObject go)
    {
        // The same component is reused each time the tab changes.
        EquipRelationInfo info = go.GetComponent<EquipRelationInfo>();
        if (info == null)
        {
            info = go.AddComponent<EquipRelationInfo>();
        }
        return info;
    }
}
