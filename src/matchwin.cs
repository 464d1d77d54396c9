/*
 * Holds one view's widget references: effect objects, labels, sprites and a texture. They are
 * public fields that Unity serializes, and this class never assigns or reads them.
 */
using UnityEngine;

public class matchwin : MonoBehaviour
{
    public GameObject fx_huodong_square1;
    public GameObject fx_start_word01;
    public GameObject fx_start_word02;
    public GameObject fx_start_word03;
    public UILabel label_1a;
    public UILabel label_1b;
    public UILabel label_curtimes;
    public UILabel label_lianshengtimes;
    public UILabel label_needtimes;
    public UILabel label_title_1;
    public GameObject pgo_dropitem;
    public GameObject pgo_fx_panel;
    public GameObject pgo_liansheng_dropitem;
    public UISprite sprite_image;
    public UISprite sprite_puzzle;
    public UITexture texture_image;

    /// <summary>
    /// LinkUI has an empty body, so calling it changes nothing.
    /// </summary>
    public void LinkUI()
    {
    }
}
