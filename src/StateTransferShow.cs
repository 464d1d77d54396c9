using System;
using UnityEngine;

/// <summary>
/// Result of a hero transfer (prefab ui_new/ui_transfershow): the target hero before and after
/// the transfer of quality or stars. The target's "before" look is kept when the transfer is
/// sent (GetSourceRewardInfo).
/// </summary>
public class StateTransferShow : TempState
{
    private static RewardInfo sSourceInfo;

    private ui_transfershow ui;

    public static void GetSourceRewardInfo(UserCardData target)
    {
        sSourceInfo = target != null ? new RewardInfo(target) : null;
    }

    public static StateTransferShow Create(SceneState parent, HeroTransferData data, Action<int> callback)
    {
        return CreateTempState<StateTransferShow>(parent, data, callback);
    }

    public override void OnEnter()
    {
        HeroTransferData transfer = (HeroTransferData)data;
        CreateUIRoot("ui_new/ui_transfershow");
        ui = mUIRoot.GetComponent<ui_transfershow>();
        if (sSourceInfo != null)
        {
            Icons.Get(ui.pgo_herofrom).Init(sSourceInfo);
        }
        UserCardData target = GameRuntimeData.FindUserCard(transfer.target_ucd.id);
        Icons.Get(ui.pgo_heroto).Init(new RewardInfo(target ?? transfer.target_ucd));
        // Transfer type 1 moves quality, 2 moves stars.
        bool quality = transfer.transfertype == 1;
        ui.label_transfersuccess.text = quality ? MLString.TranferQualitySuccess : MLString.TranferStarSuccess;
        ui.label_transfersuccess1.text = quality ? MLString.Transfer_QualitySuccess : MLString.Transfer_StarSuccess;
        ui.label_confirm.text = MLString.Text_QueDing;
        GenericHelper.NGUIOnClickSound(ui.btn_confrim.gameObject, go => DestroyMe());
        GenericHelper.NGUIOnClickSound(ui.but_cancel.gameObject, go => DestroyMe());
    }
}
