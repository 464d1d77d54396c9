/*
 * Holds one serialized effect object reference, and its LinkUI has an empty body.
 */
using UnityEngine;

public class newstageicon : MonoBehaviour
{
    public GameObject fx_wanted;

    public void LinkUI()
    {
    }
}
