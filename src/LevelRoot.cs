using UnityEngine;

/// <summary>
/// Marks the root of the battle map scene (share); the battle builds its world under it.
/// </summary>
public class LevelRoot : MonoBehaviour
{
    private static LevelRoot mShare;

    /// <summary>
    /// The root of the first map scene loaded (AsyncSceneLoader.levelroot) carries it; a blank
    /// scene of the engine stand-in adds it when asked.
    /// </summary>
    public static LevelRoot share
    {
        get
        {
            if (mShare == null && AsyncSceneLoader.Get.levelroot != null)
            {
                AsyncSceneLoader.Get.levelroot.GetComponent<LevelRoot>();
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
