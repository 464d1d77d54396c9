using UnityEngine;

/// <summary>
/// Win screen of a crystal mine battle (prefab uiroot_win_pve_2d): the mine is taken; OK goes on
/// to the battle's analysis.
/// </summary>
public class VictoryShowMine : SceneState
{
    protected uiroot_win_pve_2d ui;

    public override void OnEnter()
    {
        CreateUIRoot("uiroot_win_pve_2d");
        ui = uiroot.GetComponent<uiroot_win_pve_2d>();
        VictoryShowLawChaos.ShowDrops(ui, null);
        GenericHelper.NGUIOnClickSound(ui.btn_ok.gameObject, go => StateBattleManager.share.ToBattleAnalyzing());
    }

    public override void OnLeave()
    {
        base.OnLeave();
        ui = null;
    }

    public override void OnUpdate()
    {
    }
}
