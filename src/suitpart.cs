/*
 * Holds the frame, mask and icon of a suitpart, set in the editor.
 */
using UnityEngine;

public class suitpart : MonoBehaviour
{
    public UISprite sprite_equip_kuang;
    public UISprite sprite_mask;
    public UITexture texture_equip_icon;
}
