/*
 * Builds the win report from the enemy id, area and attack type held in BattleStatus. It posts the
 * report through the secured request and, on the answer, stores the response in BattleStatus
 * before switching to the score screen.
 */
using Card2pb;

/// <summary>
/// Reports a score ring win (ChallengeMatch/scorePvpBattle, victory 1) and shows the score gained.
/// </summary>
public class VictoryInitScore : VictoryInitReport
{
    protected override void Report()
    {
        ScorePvpBattleRequest request = new ScorePvpBattleRequest();
        request.enemyid = BattleStatus.ScoreRingEnemy.id;
        request.area = BattleStatus.ScoreRingEnemy.area;
        request.battle_type = BattleStatus.ScoreRingAttackType;
        request.victory = 1;
        WWWRequestHelper.SendSecurityRequest<ScorePvpBattleRequest, ScorePvpBattleResponse>(WWWURL.scorePvpBattle, request, r =>
        {
            BattleStatus.scorePvpResponse = r;
            StateBattleVictory.share.ToVictoryShowScore();
        }, "1");
    }
}
