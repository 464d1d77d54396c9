/*
 * Holds serialized references to effect objects, labels, sprites and a texture for one view.
 * Nothing here assigns or reads them, and LinkUI has an empty body.
 */
using UnityEngine;

public class matchwinfail : MonoBehaviour
{
    public GameObject fx_huodong_square1;
    public GameObject fx_start_word01;
    public GameObject fx_start_word02;
    public GameObject fx_start_word03;
    public UILabel label_1a;
    public UILabel label_1b;
    public UILabel label_curtimes;
    public UILabel label_needtimes;
    public UILabel label_title_1;
    public GameObject pgo_dropitem;
    public UISprite sprite_image;
    public UITexture texture_image;

    public void LinkUI()
    {
    }
}
