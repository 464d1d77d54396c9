using UnityEngine;

/// <summary>
/// A win screen on the prefab uiroot_win_pve_2d: the root is made on entering, then Show fills it.
/// </summary>
public abstract class VictoryShowWin : SceneState
{
    protected uiroot_win_pve_2d ui;

    public override void OnEnter()
    {
        CreateUIRoot("uiroot_win_pve_2d");
        ui = uiroot.GetComponent<uiroot_win_pve_2d>();
        Show();
    }

    public override void OnLeave()
    {
        base.OnLeave();
        ui = null;
    }

    protected abstract void Show();

    /// <summary>
    /// No drops; the arena block shows its first line and hides the third. The second is the
    /// caller's.
    /// </summary>
    protected arenawin ShowFirstLine(string title, string value)
    {
        VictoryShowLawChaos.ShowDrops(ui, null);
        ui.widget_arenawin_1.SetActive(true);
        arenawin win = ui.widget_arenawin_1.GetComponent<arenawin>();
        win.label_title_1.text = title;
        win.label_1a.text = value;
        win.label_title_3.gameObject.SetActive(false);
        return win;
    }

    /// <summary>
    /// Shows the root OK, which the prefab starts hidden (the stage-clear win has its own buttons),
    /// and binds it to onOk.
    /// </summary>
    protected void ShowOk(UIEventListener.VoidDelegate onOk)
    {
        ui.btn_ok.gameObject.SetActive(true);
        GenericHelper.NGUIOnClickSound(ui.btn_ok.gameObject, onOk);
    }

    protected static void QuitBattle(GameObject go)
    {
        StateBattleManager.share.QuitBattle(StateBattleManager.SceneAfterQuit.DefaultScene);
    }
}
