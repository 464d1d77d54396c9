using System.Collections.Generic;
using Card2pb;
using UnityEngine;

/// <summary>
/// Win screen of the law-versus-chaos battle (prefab uiroot_win_pve_2d): the rewards the report
/// of the win brought (VictoryInitLawChaos). OK leaves the battle.
/// </summary>
public class VictoryShowLawChaos : VictoryShowWin
{
    protected override void Show()
    {
        List<RandRewardDetail> rewards = VictoryInitLawChaos.share != null ? VictoryInitLawChaos.share.lawchaosrewardlist : null;
        ShowDrops(ui, rewards);
        ShowOk(QuitBattle);
    }

    /// <summary>
    /// Fills the six drop slots of the win screen's reward block, each with its count (up to six
    /// rewards), on the bare block (ShowBlock); the block is hidden when there is nothing to show.
    /// The other win screens use it too.
    /// </summary>
    public static void ShowDrops(uiroot_win_pve_2d ui, List<RandRewardDetail> rewards)
    {
        if (rewards == null || rewards.Count == 0)
        {
            ui.widget_chuangguanwin_1.SetActive(false);
            return;
        }
        chuangguanwin win = ShowBlock(ui);
        GameObject[] slots = { win.widget_dropitem_01, win.widget_dropitem_02, win.widget_dropitem_03, win.widget_dropitem_04, win.widget_dropitem_05, win.widget_dropitem_06 };
        for (int i = 0; i < slots.Length && i < rewards.Count; i++)
        {
            slots[i].SetActive(true);
            Icons icon = Icons.Get(slots[i].GetComponent<dropitem>().pgo_icon);
            icon.Init(rewards[i]);
            icon.ShowObjectNum();
        }
    }

    /// <summary>
    /// Shows the stage-clear block with nothing in it, as the bounty win does: the story win's
    /// buttons (their handlers are its own), stars, hero slots, drop slots (with their double and
    /// trial marks) and the player's labels are hidden; a win shows the labels it fills (ShowLabel)
    /// and its drops.
    /// </summary>
    public static chuangguanwin ShowBlock(uiroot_win_pve_2d ui)
    {
        ui.widget_chuangguanwin_1.SetActive(true);
        chuangguanwin win = ui.widget_chuangguanwin_1.GetComponent<chuangguanwin>();
        string[] names = { "btn_leave", "btn_replay", "btn_next", "btn_maincity", "star", "double", "dian" };
        foreach (Transform t in ui.widget_chuangguanwin_1.GetComponentsInChildren<Transform>(true))
        {
            if (System.Array.IndexOf(names, t.name) >= 0)
            {
                t.gameObject.SetActive(false);
            }
        }
        GameObject[] hidden =
        {
            win.pgo_hero, win.fx_start_word01, win.fx_start_word02, win.fx_start_word03,
            win.widget_lvuphero_1, win.widget_lvuphero_2, win.widget_lvuphero_3, win.widget_lvuphero_4, win.widget_lvuphero_5,
            win.widget_dropitem_01, win.widget_dropitem_02, win.widget_dropitem_03, win.widget_dropitem_04, win.widget_dropitem_05, win.widget_dropitem_06,
            win.label_exp.gameObject, win.label_level.gameObject, win.label_money.gameObject, win.label_playername.gameObject, win.texture_player.gameObject
        };
        foreach (GameObject go in hidden)
        {
            go.SetActive(false);
        }
        return win;
    }

    public static void ShowLabel(UILabel label, string text)
    {
        label.gameObject.SetActive(true);
        label.text = text;
    }
}
