using UnityEngine;

/// <summary>
/// Win screen of a world boss fight (prefab uiroot_win_pve_2d): the damage dealt and the world
/// boss score gained. OK leaves the battle.
/// </summary>
public class VictoryShowWorldBoss : SceneState
{
    protected uiroot_win_pve_2d ui;

    public override void OnEnter()
    {
        CreateUIRoot("uiroot_win_pve_2d");
        ui = uiroot.GetComponent<uiroot_win_pve_2d>();
        VictoryShowLawChaos.ShowDrops(ui, null);
        ui.widget_arenawin_1.SetActive(true);
        arenawin win = ui.widget_arenawin_1.GetComponent<arenawin>();
        win.label_title_1.text = MLString.union_boss_BenCiShangHai;
        win.label_1a.text = StateWorldBossMainPanel.BossDamage.ToString();
        win.label_title_2.text = MLString.Score;
        win.label_2a.text = BattleStatus.worldBossResponse != null ? "+" + BattleStatus.worldBossResponse.add_score : string.Empty;
        win.label_2b.text = string.Empty;
        win.label_title_3.gameObject.SetActive(false);
        GenericHelper.NGUIOnClickSound(ui.btn_ok.gameObject, go => StateBattleManager.share.QuitBattle(StateBattleManager.SceneAfterQuit.DefaultScene));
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
