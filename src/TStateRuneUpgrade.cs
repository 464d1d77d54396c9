using System;
using UnityEngine;

/// <summary>
/// Result of a hero's quality advancement (prefab uiroot_train_new_upgrade): the hero after it and
/// the fight point gained. Closing hands back to the rune screen.
/// </summary>
public class TStateRuneUpgrade : TempState
{
    private uiroot_train_new_upgrade ui;

    public static TStateRuneUpgrade Create(SceneState parent, RuneUpgradeData data, Action<int> callback)
    {
        return CreateTempState<TStateRuneUpgrade>(parent, data, callback);
    }

    public override void OnEnter()
    {
        RuneUpgradeData upgrade = (RuneUpgradeData)data;
        uiParent = StateManager.share.ngui_top_panel;
        CreateUIRoot("uiroot_train_new_upgrade");
        ui = mUIRoot.GetComponent<uiroot_train_new_upgrade>();
        UserCardData after = upgrade.fakeAfterCardData;
        if (after != null)
        {
            Icons.Get(ui.pgo_pivot).Init(new RewardInfo(after));
            ui.label_skill_name.text = after.Card.name();
            ui.label_skill_desc.text = string.Format("{0} -> {1}", upgrade.beforeFightPoint, after.FightPoint);
        }
        GenericHelper.NGUIOnClickSound(ui.btn_close.gameObject, go => DestroyMe());
        GenericHelper.NGUIOnClickSound(ui.but_cancel.gameObject, go => DestroyMe());
    }
}
