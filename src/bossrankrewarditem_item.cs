/*
 * Holds the rank number texture of a bossrankrewarditem_item row.
 */
using UnityEngine;

public class bossrankrewarditem_item : MonoBehaviour
{
    public UITexture texture_ranknum;
}
