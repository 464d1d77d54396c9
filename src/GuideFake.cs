/*
 * If its GameObject is destroyed before the guide for mCurrentType has ended, tears down the
 * current guide and marks that group finished.
 */
using UnityEngine;

public class GuideFake : MonoBehaviour
{
    public GuideType mCurrentType;

    private void OnDestroy()
    {
        if (!GuideManager.Share.IsGuideEnd(mCurrentType))
        {
            GuideManager.Share.Destroy();
            GuideManager.Share.FinishGuideGroup(mCurrentType);
        }
    }
}
