/*
 * Holds the rank number texture of a scorerankrewarditem row.
 */
using UnityEngine;

public class scorerankrewarditem : MonoBehaviour
{
    public UITexture texture_ranknum;
}
