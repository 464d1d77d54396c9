using Card2pb;

/// <summary>
/// Reports the damage dealt to a world boss (WorldBoss/worldBossBattle) and shows the score gained.
/// </summary>
public class VictoryInitWorldBoss : VictoryInitReport
{
    protected override void Report()
    {
        WorldBossBattleRequest request = new WorldBossBattleRequest();
        request.attack = StateWorldBossMainPanel.BossDamage;
        request.player_id = StateWorldBossMainPanel.WorldBossInfoCurrentBoss.user_id;
        request.type = BattleStatus.WorldBossAttackType;
        WWWRequestHelper.SendSecurityRequest<WorldBossBattleRequest, WorldBossBattleResponse>(WWWURL.WorldBossBattle, request, r =>
        {
            BattleStatus.worldBossResponse = r;
            StateBattleVictory.share.ToVictoryShowWorldBoss();
        }, "1");
    }
}
