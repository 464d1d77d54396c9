using System;
using UnityEngine;

/// <summary>
/// Result of the treasure hunt (relay): the wave reached against the best one, and the gold and
/// experience won; the values are set before entering. After a battle OK leaves it; after a sweep
/// from the treasure entry (isSaodang) OK closes the result, runs closeAction and shows the entry
/// again (StateTreasureEntry.showSdFinish).
/// </summary>
public class VictoryShowJB : VictoryShowWin
{
    public int hiswaves;
    public int curwaves;
    public int golds;
    public int exps;
    public bool isSaodang;
    public Action closeAction;

    protected override void Show()
    {
        ui.widget_arenawin_1.SetActive(false);
        chuangguanwin win = VictoryShowLawChaos.ShowBlock(ui);
        VictoryShowLawChaos.ShowLabel(win.label_playername, GameRuntimeData.userinfo.nickname);
        VictoryShowLawChaos.ShowLabel(win.label_level, string.Format("{0}/{1}", curwaves, Math.Max(curwaves, hiswaves)));
        VictoryShowLawChaos.ShowLabel(win.label_money, golds.ToString());
        VictoryShowLawChaos.ShowLabel(win.label_exp, exps.ToString());
        ShowOk(OnOk);
    }

    private void OnOk(GameObject go)
    {
        if (isSaodang)
        {
            Action close = closeAction;
            closeAction = null;
            StateBattleVictory.share.ToNull();
            if (close != null)
            {
                close();
            }
            if (StateTreasureEntry.share != null)
            {
                StateTreasureEntry.share.showSdFinish();
            }
        }
        else
        {
            QuitBattle(go);
        }
    }
}
