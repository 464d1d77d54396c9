using UnityEngine;

/// <summary>
/// Win screen of a crystal mine battle (prefab uiroot_win_pve_2d): the mine is taken; OK goes on
/// to the battle's analysis.
/// </summary>
public class VictoryShowMine : VictoryShowWin
{
    protected override void Show()
    {
        VictoryShowLawChaos.ShowDrops(ui, null);
        ShowOk(go => StateBattleManager.share.ToBattleAnalyzing());
    }
}
