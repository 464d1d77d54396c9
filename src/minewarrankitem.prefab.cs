/*
 * Holds serialized references for one item: a head button collider, six labels and two textures,
 * none of which this class assigns or reads.
 */
using UnityEngine;

public class minewarrankitem : MonoBehaviour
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

    public void LinkUI()
    {
    }
}
