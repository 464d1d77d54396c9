/*
 * Holds the rank number texture of a ballonrankrewarditem row.
 */
using UnityEngine;

public class ballonrankrewarditem : MonoBehaviour
{
    public UITexture texture_ranknum;
}
