using System.Collections;
using UnityEngine;

/// <summary>
/// A fight with the guild boss ends: the boss's damage was counted by the guild boss screen's
/// challenge, so the result is shown straight away.
/// </summary>
public class VictoryInitUnionBoss : SceneState
{
    public override void OnEnter()
    {
        GenericHelper.CreateUIEffects("uistatus_zdsl", 3f);
        StartCoroutine(Show());
    }

    public override void OnUpdate()
    {
    }

    private IEnumerator Show()
    {
        yield return new WaitForSeconds(0.5f);
        StateBattleVictory.share.ToVictoryShowUnionBoss();
    }
}
