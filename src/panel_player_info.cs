using UnityEngine;

/// <summary>
/// Awake fills six mltext labels from edStr.Inst.GetStr, with keys built from
/// panel_player_info_mltext_ plus a suffix. It skips unassigned labels and leaves all text alone
/// when edStr.Inst is null. The collider buttons, Gadget fields, value labels and textures are only
/// held for other code.
/// </summary>
public class panel_player_info : MonoBehaviour
{
    public BoxCollider btn_add;
    public BoxCollider btn_add_to_union;
    public BoxCollider btn_chat;
    public BoxCollider btn_close;
    public Gadget gadget_hero_icon;
    public Gadget gadget_minion_icon;
    public UILabel label_fp;
    public UILabel label_level;
    public UILabel label_name;
    public UILabel label_rank;
    public UILabel label_union;
    public UILabel label_vip;
    public UILabel mltext_gonghui;
    public UILabel mltext_paiming1;
    public UILabel mltext_siliao;
    public UILabel mltext_tianjiahaoyou;
    public UILabel mltext_union;
    public UILabel mltext_wanjiaxinxi;
    public UITexture texture_icon;
    public UITexture texture_pvp_dan;

    /// <summary>
    /// Runs once when the object loads, and this class sets the labels only here.
    /// </summary>
    private void Awake()
    {
        if (edStr.Inst != null)
        {
            // Each label is tested on its own, so a prefab lacking one still gets the rest.
            if (mltext_gonghui)
            {
                mltext_gonghui.text = edStr.Inst.GetStr("panel_player_info_mltext_GongHui");
            }
            if (mltext_paiming1)
            {
                // The key keeps the trailing digit, giving panel_player_info_mltext_PaiMing1.
                mltext_paiming1.text = edStr.Inst.GetStr("panel_player_info_mltext_PaiMing1");
            }
            if (mltext_siliao)
            {
                mltext_siliao.text = edStr.Inst.GetStr("panel_player_info_mltext_SiLiao");
            }
            if (mltext_tianjiahaoyou)
            {
                mltext_tianjiahaoyou.text = edStr.Inst.GetStr("panel_player_info_mltext_TianJiaHaoYou");
            }
            // mltext_union and mltext_gonghui use separate keys ending in union and GongHui, so
            // their texts can differ.
            if (mltext_union)
            {
                mltext_union.text = edStr.Inst.GetStr("panel_player_info_mltext_union");
            }
            if (mltext_wanjiaxinxi)
            {
                mltext_wanjiaxinxi.text = edStr.Inst.GetStr("panel_player_info_mltext_WanJiaXinXi");
            }
        }
    }

    public void LinkUI()
    {
    }
}
