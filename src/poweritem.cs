/*
 * Holds references for a power-list entry. PowerStrongItem sets texture_powertype and hides
 * pgo_selectedhilight.
 */
using UnityEngine;

public class poweritem : MonoBehaviour
{
    public UnityEngine.GameObject pgo_selectedhilight;
    public UILabel label_strongtype;
    public UISprite sprite_arrow;
    public UISprite sprite_bg;
    public UITexture texture_powertype;

    public void LinkUI()
    {
    }
}
