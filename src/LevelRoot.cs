using UnityEngine;

/// <summary>
/// Marks the root of the battle map scene (share); the battle builds its world under it.
/// </summary>
public class LevelRoot : MonoBehaviour
{
    private static LevelRoot mShare;

    /// <summary>
    /// The root of the first map scene loaded (AsyncSceneLoader.levelroot) carries it; a scene
    /// without one (a blank scene of the engine stand-in) gets it here.
    /// </summary>
    public static LevelRoot share
    {
        get
        {
            GameObject root = AsyncSceneLoader.Get.levelroot;
            if (mShare == null && root != null && root.GetComponent<LevelRoot>() == null)
            {
                root.AddComponent<LevelRoot>();
            }
            return mShare;
        }
    }

    void Awake()
    {
        mShare = this;
    }

    void OnDestroy()
    {
        if (mShare == this)
        {
            mShare = null;
        }
    }
}
