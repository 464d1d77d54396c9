/// <summary>
/// Win screen of a guild war fight (prefab uiroot_win_pve_2d): the morale (score) and guild
/// contribution (construct) the win brought, set before entering. OK leaves the battle.
/// </summary>
public class VictoryShowUnionWar : VictoryShowWin
{
    public int construct;
    public int score;

    protected override void Show()
    {
        arenawin win = ShowFirstLine(MLString.HuoDeShiQi, score.ToString());
        win.label_title_2.text = MLString.HuoDeGongHuiGongXian;
        win.label_2a.text = construct.ToString();
        win.label_2b.text = string.Empty;
        ShowOk(QuitBattle);
    }
}
