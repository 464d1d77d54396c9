/*
 * Holds references for one personal ranking row: a head button, name, area, level, VIP, rank and
 * score labels, and icon textures. Nothing here fills them.
 */
using UnityEngine;

public class perrankitem : MonoBehaviour
{
    public UnityEngine.BoxCollider btn_head;
    public UILabel label_area;
    public UILabel label_level;
    public UILabel label_playername;
    public UILabel label_rank;
    public UILabel label_totalscore;
    public UILabel label_vip;
    public UITexture texture_icon;
    public UITexture texture_ranknum;

    public void LinkUI()
    {
    }
}
