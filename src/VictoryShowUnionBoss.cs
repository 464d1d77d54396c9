using UnityEngine;

/// <summary>
/// Win screen of a guild boss fight (prefab uiroot_win_pve_2d): the damage dealt to the boss. OK
/// goes back to the guild boss.
/// </summary>
public class VictoryShowUnionBoss : SceneState
{
    protected uiroot_win_pve_2d ui;

    public override void OnEnter()
    {
        CreateUIRoot("uiroot_win_pve_2d");
        ui = uiroot.GetComponent<uiroot_win_pve_2d>();
        VictoryShowLawChaos.ShowDrops(ui, null);
        arenawin win = ui.widget_arenawin_1.GetComponent<arenawin>();
        ui.widget_arenawin_1.SetActive(true);
        win.label_title_1.text = MLString.union_boss_BenCiShangHai;
        win.label_1a.text = StateUnionBoss.BossDamage.ToString();
        win.label_title_2.gameObject.SetActive(false);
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
