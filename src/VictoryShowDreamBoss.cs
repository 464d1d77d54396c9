using Card2pb;

/// <summary>
/// Win screen of a boss dream stage (prefab uiroot_win_pve_2d): the rewards the stage clear brought
/// (BattleStatus.CrossStoryResponse, from VictoryInitDreamBoss). The stage is kept for the boss
/// dream screen, which then selects the stage the win opened; OK leaves the battle for it.
/// </summary>
public class VictoryShowDreamBoss : VictoryShowWin
{
    protected override void Show()
    {
        CrossStoryResponse response = BattleStatus.CrossStoryResponse;
        VictoryShowLawChaos.ShowDrops(ui, response != null && response.reward.Count > 0 ? RewardUtils.Convert(response.reward[0]) : null);
        GameRuntimeData.BossDreamCurrentStoryStageid = GameRuntimeData.currentStage;
        GameRuntimeData.IsBossDreamJumpToNextStage = true;
        ShowOk(QuitBattle);
    }
}
