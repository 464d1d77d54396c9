using UnityEngine;

/// <summary>
/// Settings of a skill effect prefab: which attach point of the unit it sits on (tag: atk_, hit_,
/// st_, wl_, wr_ or Dummy01) and how long it lives (timeToDeath, seconds).
/// </summary>
public class SkillEffectDelay : MonoBehaviour
{
    public new string tag = "st_";
    public float timeToDeath = 2f;
}
