using System.Collections;
using Card2pb;
using UnityEngine;

/// <summary>
/// Reports a score ring win (ChallengeMatch/scorePvpBattle, victory 1) and shows the score gained.
/// </summary>
public class VictoryInitScore : SceneState
{
    public override void OnEnter()
    {
        GenericHelper.CreateUIEffects("uistatus_zdsl", 3f);
        StartCoroutine(Report());
    }

    public override void OnUpdate()
    {
    }

    private IEnumerator Report()
    {
        yield return new WaitForSeconds(0.5f);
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
