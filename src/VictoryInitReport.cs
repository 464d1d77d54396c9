using System.Collections;
using UnityEngine;

/// <summary>
/// A win that is reported to the server before its result shows: the win effect plays and half a
/// second later Report sends the report, whose answer moves on to the result.
/// </summary>
public abstract class VictoryInitReport : SceneState
{
    public override void OnEnter()
    {
        GenericHelper.CreateUIEffects("uistatus_zdsl", 3f);
        StartCoroutine(ReportLater());
    }

    private IEnumerator ReportLater()
    {
        yield return new WaitForSeconds(0.5f);
        Report();
    }

    protected abstract void Report();
}
