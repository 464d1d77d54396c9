/*
 * Holds a single wanted effect object; LinkUI is empty.
 */
using UnityEngine;

public class rewardmissionicon : MonoBehaviour
{
    public UnityEngine.GameObject fx_wanted;

    public void LinkUI()
    {
    }
}
