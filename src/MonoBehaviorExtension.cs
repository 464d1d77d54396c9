/*
 * Delays a delegate through Unity's name-based Invoke, so its method must exist on mb's type.
 */
using UnityEngine;

public static class MonoBehaviorExtension
{
    public static void Invoke(this MonoBehaviour mb, DelegateManager.VoidDelegate vd, float time)
    {
        mb.Invoke(vd.Method.Name, time);
    }
}
