using UnityEngine;

/// <summary>
/// Win screen of a guild war fight (prefab uiroot_win_pve_2d): the morale (score) and guild
/// contribution (construct) the win brought, set before entering. OK leaves the battle.
/// </summary>
public class VictoryShowUnionWar : SceneState
{
    public int construct;
    public int score;

    protected uiroot_win_pve_2d ui;

    public override void OnEnter()
    {
        CreateUIRoot("uiroot_win_pve_2d");
        ui = uiroot.GetComponent<uiroot_win_pve_2d>();
        VictoryShowLawChaos.ShowDrops(ui, null);
        ui.widget_arenawin_1.SetActive(true);
        arenawin win = ui.widget_arenawin_1.GetComponent<arenawin>();
        win.label_title_1.text = MLString.HuoDeShiQi;
        win.label_1a.text = score.ToString();
        win.label_title_2.text = MLString.HuoDeGongHuiGongXian;
        win.label_2a.text = construct.ToString();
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
