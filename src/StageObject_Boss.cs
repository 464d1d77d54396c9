using System.Collections;
using UnityEngine;

/// <summary>
/// A boss stage on the level select map; its boss model ("model") appears a moment after the
/// stage opens.
/// </summary>
public class StageObject_Boss : StageObject
{
    public IEnumerator ShowModelDelay(float delay)
    {
        SetChild("model", false);
        yield return new WaitForSeconds(delay);
        SetChild("model", true);
    }
}
