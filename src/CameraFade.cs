using UnityEngine;

/// <summary>
/// Full-screen fade of the battle camera (Get); Stop ends any fade it is running.
/// </summary>
public class CameraFade : MonoBehaviour
{
    private static CameraFade mInstance;

    public static CameraFade Get
    {
        get
        {
            if (mInstance == null)
            {
                mInstance = new GameObject("CameraFade").AddComponent<CameraFade>();
            }
            return mInstance;
        }
    }

    public void Stop()
    {
        StopAllCoroutines();
    }
}
