using UnityEngine;

/// <summary>
/// Marks the root of the battle map scene (share); the battle builds its world under it.
/// </summary>
public class LevelRoot : MonoBehaviour
{
    public static LevelRoot share;

    void Awake()
    {
        share = this;
    }

    void OnDestroy()
    {
        if (share == this)
        {
            share = null;
        }
    }
}
