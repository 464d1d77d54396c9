/*
 * Holds the rank number texture of a robstarrankrewarditem row.
 */
using UnityEngine;

public class robstarrankrewarditem : MonoBehaviour
{
    public UITexture texture_ranknum;
}
