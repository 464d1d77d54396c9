/*
 * Holds editor-assigned references for a scoreweekrankitem row, with the same fields as
 * ballonweekrankitem.
 */
using UnityEngine;

public class scoreweekrankitem : MonoBehaviour
{
    public BoxCollider btn_head;
    public UILabel label_area;
    public UILabel label_level;
    public UILabel label_playername;
    public UILabel label_rank;
    public UILabel label_totalscore;
    public UILabel label_vip;
    public UITexture texture_icon;
    public UITexture texture_ranknum;
}
