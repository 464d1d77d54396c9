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
        ui.widget_chuangguanwin_1.SetActive(true);
        chuangguanwin win = ui.widget_chuangguanwin_1.GetComponent<chuangguanwin>();
        win.pgo_hero.SetActive(false);
        win.label_playername.text = GameRuntimeData.userinfo.nickname;
        win.label_level.text = string.Format("{0}/{1}", curwaves, Math.Max(curwaves, hiswaves));
        win.label_money.text = golds.ToString();
        win.label_exp.text = exps.ToString();
        GenericHelper.NGUIOnClickSound(ui.btn_ok.gameObject, OnOk);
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
