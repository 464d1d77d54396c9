/// <summary>
/// Win screen of a world boss fight (prefab uiroot_win_pve_2d): the damage dealt and the world
/// boss score gained. OK leaves the battle.
/// </summary>
public class VictoryShowWorldBoss : VictoryShowWin
{
    protected override void Show()
    {
        arenawin win = ShowFirstLine(MLString.union_boss_BenCiShangHai, StateWorldBossMainPanel.BossDamage.ToString());
        win.label_title_2.text = MLString.Score;
        win.label_2a.text = BattleStatus.worldBossResponse != null ? "+" + BattleStatus.worldBossResponse.add_score : string.Empty;
        win.label_2b.text = string.Empty;
        ShowOk(QuitBattle);
    }
}
