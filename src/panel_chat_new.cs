using UnityEngine;

/// <summary>
/// Gathers one panel's widget references: buttons, channel containers, grids, inputs, a popup list,
/// scroll views and item objects. On Awake it writes strings from edStr.Inst.GetStr into its eight
/// mltext labels, with keys built from panel_chat_new_mltext_ plus a mixed-case suffix. Every field
/// except those labels is only stored for other code, and LinkUI is empty.
/// </summary>
public class panel_chat_new : MonoBehaviour
{
    public BoxCollider btn_1;
    public BoxCollider btn_2;
    public BoxCollider btn_3;
    public BoxCollider btn_4;
    public BoxCollider btn_close_emo;
    public BoxCollider btn_emoticon;
    public BoxCollider btn_emoticon_bg;
    public BoxCollider button_close;
    public BoxCollider button_send;
    public GameObject pgo_channel_private;
    public GameObject pgo_channel_world;
    public GameObject pgo_emoticon;
    public GameObject pgo_main;
    public UIGrid grid_chat;
    public UIGrid grid_faces;
    public UIGrid grid_heros;
    public UIInput input_private;
    public UIInput input_world;
    public UILabel label_count;
    public UILabel label_emo_title;
    public UILabel mltext_fasong;
    public UILabel mltext_gonghui;
    public UILabel mltext_qsrltnr;
    public UILabel mltext_qsrltnr1;
    public UILabel mltext_quanbu;
    public UILabel mltext_siliao;
    public UILabel mltext_xitong;
    public UILabel mltext_xuanzesiliaoduixiang;
    /// <summary>
    /// A popup list reference whose options are not set by this class.
    /// </summary>
    public UIPopupList popup_chat;
    public UIScrollView scrollview_chat;
    public UIScrollView scrollview_faces;
    public UIScrollView scrollview_heros;
    public UISprite sprite_1;
    public UISprite sprite_2;
    public UISprite sprite_3;
    public UISprite sprite_4;
    public UISprite sprite_hint1;
    public UISprite sprite_hint3;
    public UISprite sprite_hint4;
    public UISprite sprite_mask;
    /// <summary>
    /// Three item objects that this class holds but never instantiates or reads.
    /// </summary>
    public GameObject widget_chatlistitem_1;
    public GameObject widget_chatlistitem_2;
    public GameObject widget_emoticon_item_prefab;

    /// <summary>
    /// Awake runs once per instance when it loads, so the strings reflect the language active at
    /// that moment, and this class does not update them later.
    /// </summary>
    private void Awake()
    {
        // If edStr.Inst is null, no label is touched.
        if (edStr.Inst != null)
        {
            // Unassigned or destroyed labels evaluate false and are skipped.
            if (mltext_fasong)
            {
                mltext_fasong.text = edStr.Inst.GetStr("panel_chat_new_mltext_FaSong");
            }
            if (mltext_gonghui)
            {
                mltext_gonghui.text = edStr.Inst.GetStr("panel_chat_new_mltext_GongHui");
            }
            if (mltext_qsrltnr)
            {
                mltext_qsrltnr.text = edStr.Inst.GetStr("panel_chat_new_mltext_QSRLTNR");
            }
            // mltext_qsrltnr and mltext_qsrltnr1 use separate keys, so the two labels can show
            // different text.
            if (mltext_qsrltnr1)
            {
                mltext_qsrltnr1.text = edStr.Inst.GetStr("panel_chat_new_mltext_QSRLTNR1");
            }
            if (mltext_quanbu)
            {
                mltext_quanbu.text = edStr.Inst.GetStr("panel_chat_new_mltext_QuanBu");
            }
            if (mltext_siliao)
            {
                mltext_siliao.text = edStr.Inst.GetStr("panel_chat_new_mltext_SiLiao");
            }
            if (mltext_xitong)
            {
                mltext_xitong.text = edStr.Inst.GetStr("panel_chat_new_mltext_XiTong");
            }
            if (mltext_xuanzesiliaoduixiang)
            {
                // The key suffix here is XuanZeSiLiaoDuiXiang, with the same mixed case as the
                // other keys.
                mltext_xuanzesiliaoduixiang.text = edStr.Inst.GetStr("panel_chat_new_mltext_XuanZeSiLiaoDuiXiang");
            }
        }
    }

    public void LinkUI()
    {
    }
}
