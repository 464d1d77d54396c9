/*
 * Holds references for a win result view: an effect, five anchor objects, a drop item holder,
 * current and needed count labels, and an image. LinkUI is empty.
 */
using UnityEngine;

public class realtimewin : MonoBehaviour
{
    public UnityEngine.GameObject fx_huodong_square1;
    public UnityEngine.GameObject pgo_anchor_1;
    public UnityEngine.GameObject pgo_anchor_2;
    public UnityEngine.GameObject pgo_anchor_3;
    public UnityEngine.GameObject pgo_anchor_4;
    public UnityEngine.GameObject pgo_anchor_5;
    public UnityEngine.GameObject pgo_dropitem;
    public UILabel label_curtimes;
    public UILabel label_needtimes;
    public UISprite sprite_image;
    public UITexture texture_image;

    public void LinkUI()
    {
    }
}
