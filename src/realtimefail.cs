/*
 * Holds references for a result screen: a mask button, effect objects, a degree-change group,
 * score and change labels, a drop item holder and an image. No code here shows, hides or fills
 * them.
 */
using UnityEngine;

public class realtimefail : MonoBehaviour
{
    public UnityEngine.BoxCollider btn_mask;
    public UnityEngine.GameObject fx_huodong_square1;
    public UnityEngine.GameObject fx_start_word01;
    public UnityEngine.GameObject fx_start_word02;
    public UnityEngine.GameObject fx_start_word03;
    public UnityEngine.GameObject pgo_degree_change;
    public UnityEngine.GameObject pgo_dropitem;
    public UILabel label_degree_change;
    public UILabel label_real_change;
    public UILabel label_real_score;
    public UISprite sprite_image;
    public UITexture texture_image;

    public void LinkUI()
    {
    }
}
