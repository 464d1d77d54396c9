/*
 * Awake fills three mltext labels from edStr.Inst.GetStr with keys built from
 * panel_friend_info_mltext_ plus a suffix. Each label is skipped if unassigned, and nothing
 * happens without edStr.Inst. The two Gadget fields, the colliders and the other labels are only
 * held here.
 */
using UnityEngine;

public class panel_friend_info : MonoBehaviour
{
    public BoxCollider btn_chat;
    public BoxCollider btn_close;
    public BoxCollider btn_delete;
    public Gadget gadget_hero_icon;
    public Gadget gadget_minion_icon;
    public UILabel label_fp;
    public UILabel label_intimacy;
    public UILabel mltext_shanchu;
    public UILabel mltext_siliao;
    public UILabel mltext_wanjiaxinxi0;

    private void Awake()
    {
        if (edStr.Inst != null)
        {
            if (mltext_shanchu)
            {
                mltext_shanchu.text = edStr.Inst.GetStr("panel_friend_info_mltext_ShanChu");
            }
            if (mltext_siliao)
            {
                mltext_siliao.text = edStr.Inst.GetStr("panel_friend_info_mltext_SiLiao");
            }
            if (mltext_wanjiaxinxi0)
            {
                // This reads key panel_friend_info_mltext_WanJiaXinXi0, trailing digit included.
                mltext_wanjiaxinxi0.text = edStr.Inst.GetStr("panel_friend_info_mltext_WanJiaXinXi0");
            }
        }
    }

    public void LinkUI()
    {
    }
}
