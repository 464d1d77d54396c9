/*
 * OnEnter registers the state as share, builds the UI and fills six rows and two sets of totals
 * from the static mTeamBattleFinish. The highest TotalDamage of all players goes to each row
 * alongside its result. Totals are summed per team and shown from the local player's side, chosen
 * by BattleStatus.TeamNo.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Result of a real-time 3v3 battle (prefab uiroot_realtime3v3_analyzing): each player's hero
/// with damage, kills and score, and both teams' totals. The results come with the battle's end
/// (TeamBattleFinish): the first three are team 1, the next three team 2. OK leaves the battle.
/// </summary>
public class StateRealTimeAnalyzing : SceneState
{
    /// <summary>
    /// Must be set before the state is entered; when it is null, the rows get null results and
    /// every total is 0.
    /// </summary>
    public static TeamBattleFinish mTeamBattleFinish;

    protected static StateRealTimeAnalyzing mShare;
    public static StateRealTimeAnalyzing share
    {
        get { return mShare; }
    }

    protected uiroot_realtime3v3_analyzing ui;
    /// <summary>
    /// Set on the first OK so QuitBattle is called only once, even on repeated taps.
    /// </summary>
    private bool mQuit;

    public override void OnEnter()
    {
        mShare = this;
        mQuit = false;
        CreateUIRoot("uiroot_realtime3v3_analyzing");
        ui = uiroot.GetComponent<uiroot_realtime3v3_analyzing>();
        ui.label_ok.text = MLString.Text_QueDing;
        GenericHelper.NGUIOnClickSound(ui.btn_ok.gameObject, OnOk);
        ShowResults();
    }

    public override void OnLeave()
    {
        base.OnLeave();
        ui = null;
    }

    public override void OnUpdate()
    {
    }

    /// <summary>
    /// Empty, so the back key does nothing here; only OK leaves.
    /// </summary>
    public override void OnBackKey(System.Action leftAction = null, System.Action rightAction = null)
    {
    }

    private void ShowResults()
    {
        GameObject[] rows = { ui.widget_realteamitem_1, ui.widget_realteamitem_2, ui.widget_realteamitem_3, ui.widget_realteamitem_4, ui.widget_realteamitem_5, ui.widget_realteamitem_6 };
        List<TeamBattleResult> results = mTeamBattleFinish != null ? mTeamBattleFinish.Results : new List<TeamBattleResult>();
        // Stays 0 when there are no results.
        int top = 0;
        foreach (TeamBattleResult r in results)
        {
            if (r != null && r.TotalDamage > top)
            {
                top = r.TotalDamage;
            }
        }
        int[] harm = new int[2];
        int[] kills = new int[2];
        int[] score = new int[2];
        for (int i = 0; i < rows.Length; i++)
        {
            // Rows beyond the results get null.
            TeamBattleResult r = i < results.Count ? results[i] : null;
            TealTimeAnalyzeItem.Attach(rows[i]).SetData(r, top, null);
            if (r != null)
            {
                // Indexes 0 to 2 add to team 1's totals and 3 to 5 to team 2's: index 4 counts for
                // team 2.
                int team = i < 3 ? 0 : 1;
                harm[team] += r.TotalDamage;
                kills[team] += r.KillNum;
                score[team] += r.Score;
            }
        }
        // TeamNo 2 shows team 2 as own; any other value shows team 1 as own.
        int own = BattleStatus.TeamNo == 2 ? 1 : 0;
        int enemy = 1 - own;
        ui.label_ownharm.text = harm[own].ToString();
        ui.label_enemyharm.text = harm[enemy].ToString();
        ui.label_ownskillnum.text = kills[own].ToString();
        ui.label_enemyskillnum.text = kills[enemy].ToString();
        ui.label_ownscore.text = score[own].ToString();
        ui.label_enemyscore.text = score[enemy].ToString();
        ui.label_own_skillall.text = MLString.RealAnalyzeKillNum;
        ui.label_enemy_skillall.text = MLString.RealAnalyzeKillNum;
    }

    private void OnOk(GameObject go)
    {
        if (mQuit)
        {
            return;
        }
        mQuit = true;
        StateBattleManager.share.QuitBattle(StateBattleManager.SceneAfterQuit.DefaultScene);
    }
}
