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
        GenericHelper.NGUIOnClickSound(ui.btn_ok.gameObject, QuitBattle);
    }

    /// <summary>
    /// Fills the six drop slots of the win screen's reward block (up to six rewards); the block is
    /// hidden when there is nothing to show. The other win screens use it too.
    /// </summary>
    public static void ShowDrops(uiroot_win_pve_2d ui, List<RandRewardDetail> rewards)
    {
        chuangguanwin win = ui.widget_chuangguanwin_1.GetComponent<chuangguanwin>();
        bool any = rewards != null && rewards.Count > 0;
        ui.widget_chuangguanwin_1.SetActive(any);
        if (!any)
        {
            return;
        }
        win.pgo_hero.SetActive(false);
        GameObject[] slots = { win.widget_dropitem_01, win.widget_dropitem_02, win.widget_dropitem_03, win.widget_dropitem_04, win.widget_dropitem_05, win.widget_dropitem_06 };
        for (int i = 0; i < slots.Length; i++)
        {
            bool has = i < rewards.Count;
            slots[i].SetActive(has);
            if (has)
            {
                Icons.Get(slots[i]).Init(rewards[i]);
            }
        }
    }
}
