using System.Collections;
using Card2pb;
using UnityEngine;

/// <summary>
/// Reports the damage dealt to a world boss (WorldBoss/worldBossBattle) and shows the score gained.
/// </summary>
public class VictoryInitWorldBoss : SceneState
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
