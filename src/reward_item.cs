/*
 * Holds the same label, sprite and texture fields as realrankrewarditem; LinkUI does nothing.
 */
using UnityEngine;

public class reward_item : MonoBehaviour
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
