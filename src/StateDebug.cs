using UnityEngine;

/// <summary>
/// Checks of the hero screens: a failed one is logged as an error, and play goes on.
/// </summary>
public static class StateDebug
{
    public static void Assert(bool condition, string message)
    {
        if (!condition)
        {
            Debug.LogError("Assert failed: " + message);
        }
    }
}
