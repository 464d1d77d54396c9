/*
 * Holds serialized references to three labels, a sprite and two textures, and LinkUI has an empty
 * body, so nothing is wired here.
 */
using UnityEngine;

public class minewarrankrewarditem_item : MonoBehaviour
{
    public UILabel label_jj_paimin;
    public UILabel label_mc;
    public UILabel label_prefix;
    public UISprite sprite_image;
    public UITexture texture_image;
    public UITexture texture_ranknum;

    public void LinkUI()
    {
    }
}
