/// <summary>
/// Win screen of a guild boss fight (prefab uiroot_win_pve_2d): the damage dealt to the boss. OK
/// goes back to the guild boss.
/// </summary>
public class VictoryShowUnionBoss : VictoryShowWin
{
    protected override void Show()
    {
        arenawin win = ShowFirstLine(MLString.union_boss_BenCiShangHai, StateUnionBoss.BossDamage.ToString());
        win.label_title_2.gameObject.SetActive(false);
        ShowOk(QuitBattle);
    }
}
