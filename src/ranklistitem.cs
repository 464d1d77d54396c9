/*
 * Holds references for one ranking list row: a head button, player name, area, level, VIP, member
 * and rank labels, a rank sprite, textures, and a decoration label and sprite. LinkUI leaves them
 * as assigned.
 */
using UnityEngine;

public class ranklistitem : MonoBehaviour
{
    public UnityEngine.BoxCollider btn_head;
    public UILabel label_area;
    public UILabel label_decorate;
    public UILabel label_level;
    public UILabel label_member;
    public UILabel label_playername;
    public UILabel label_rankdependence;
    public UILabel label_ranknum;
    public UILabel label_vip;
    public UISprite sprite_bg;
    public UISprite sprite_decorate;
    public UISprite sprite_rank;
    public UITexture texture_icon;
    public UITexture texture_ranknum;

    public void LinkUI()
    {
    }
}
