using System.Collections;
using UnityEngine;

/// <summary>
/// A fight with the guild boss ends (it always counts as won): the damage the battle counted is
/// reported (Sociaty/challengeBoss), then the result is shown.
/// </summary>
public class VictoryInitUnionBoss : SceneState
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
        Card2pb.ChallengeBossRequest request = new Card2pb.ChallengeBossRequest();
        request.damage = StateUnionBoss.BossDamage;
        WWWRequestHelper.SendRequest2<Card2pb.ChallengeBossRequest, Card2pb.ChallengeBossResponse>(WWWURL.unionbosschallengeboss, request, r =>
        {
            StateBattleVictory.share.ToVictoryShowUnionBoss();
        });
    }
}
