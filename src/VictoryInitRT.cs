using System.Collections;
using Card2pb;
using UnityEngine;

/// <summary>
/// After a real-time win, fetches the chest count and score change (ChallengeMatch/chestNum) and
/// shows them.
/// </summary>
public class VictoryInitRT : SceneState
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
        WWWRequestHelper.SendRequest2<chestNumResponse>(WWWURL.chestNum, r =>
        {
            BattleStatus.RealTimeResponse = r;
            StateBattleVictory.share.ToVictoryShowRT();
        });
    }
}
