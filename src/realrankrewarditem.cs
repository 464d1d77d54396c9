/*
 * Holds labels, a sprite and textures for one ranking reward row; LinkUI does nothing.
 */
using UnityEngine;

public class realrankrewarditem : MonoBehaviour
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
