/*
 * Holds two UITexture references, texture_swap_0 and texture_swap_1, filled through Unity
 * serialization.
 */
using UnityEngine;
public class ui_tower_2d_bg : MonoBehaviour
{
    public UITexture texture_swap_0;
    public UITexture texture_swap_1;

    public void LinkUI()
    {

    }
}
