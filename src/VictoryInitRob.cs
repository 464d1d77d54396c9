using System.Collections;
using Card2pb;
using UnityEngine;

/// <summary>
/// Reports a rob-star win (SociatyRobStar/robPvpBattle, victory 1) and shows the stars robbed.
/// </summary>
public class VictoryInitRob : SceneState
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
        RobPvpBattleRequest request = new RobPvpBattleRequest();
        request.player_id = (int)GameRuntimeData.RobStarEnemyId;
        request.victory = 1;
        WWWRequestHelper.SendSecurityRequest<RobPvpBattleRequest, RobPvpBattleResponse>(WWWURL.game_url + "SociatyRobStar/robPvpBattle", request, r =>
        {
            BattleStatus.RobPvpBattleResponse = r;
            StateBattleVictory.share.ToVictoryShowRob();
        }, "1");
    }
}
