/*
 * Holds references for a screen and, in Awake, fills its mltext_ labels with strings looked up by
 * fixed keys through edStr.Inst.GetStr. Unity calls Awake once when the object is first activated,
 * so the label texts are replaced before any Start method runs. Every other field is only a
 * serialized reference that this class never touches. LinkUI has an empty body.
 */
using UnityEngine;

public class ui_scene_goods : MonoBehaviour
{
    public BoxCollider btn_advanced;
    public BoxCollider btn_back;
    public BoxCollider btn_close_help;
    public BoxCollider btn_hero;
    public BoxCollider btn_info;
    public BoxCollider btn_reborn;
    public BoxCollider btn_upgrade;
    /// <summary>
    /// button_selectcard has a different prefix from the btn_ fields but is the same kind of
    /// collider reference.
    /// </summary>
    public BoxCollider button_selectcard;
    public GameObject fx_bg_light;
    public GameObject fx_bg_star;
    public GameObject pgo_helpwindow;
    public GameObject pgo_hero_item;
    public GameObject pgo_panel_mask;
    public GameObject pgo_pivot;
    /// <summary>
    /// These are six rank objects, and nothing in this class shows or hides them.
    /// </summary>
    public GameObject pgo_rank_a;
    public GameObject pgo_rank_b;
    public GameObject pgo_rank_c;
    public GameObject pgo_rank_s;
    public GameObject pgo_rank_splus;
    public GameObject pgo_rank_ss;
    public GameObject pgo_right_pos;
    public UIGrid grid_hero;
    public UILabel label_heroname;
    public UILabel label_prefix;
    public UILabel label_shangzhen;
    public UILabel mltext_advanced;
    public UILabel mltext_advanced1;
    public UILabel mltext_goods_title;
    public UILabel mltext_goodshelp;
    public UILabel mltext_goodshelptitle;
    public UILabel mltext_goodsinfo;
    public UILabel mltext_goodsinfo1;
    public UILabel mltext_hero;
    public UILabel mltext_on;
    public UILabel mltext_reborn;
    public UILabel mltext_reborn1;
    public UILabel mltext_shangzhen;
    public UILabel mltext_tibu;
    public UILabel mltext_upgrade;
    public UILabel mltext_upgrade1;
    public UILabel mltext_zhenrong;
    public UISprite sprite_bak;
    public UISprite sprite_checkmarkadvanced;
    public UISprite sprite_checkmarkinfo;
    public UISprite sprite_checkmarkreborn;
    public UISprite sprite_checkmarkupgrade;
    /// <summary>
    /// These are four hint sprites numbered 1 to 4, and this class never reads or sets them.
    /// </summary>
    public UISprite sprite_hint1;
    public UISprite sprite_hint2;
    public UISprite sprite_hint3;
    public UISprite sprite_hint4;
    public UISprite sprite_mask;
    public UITexture texture_cardstar;
    public UITexture texture_hero;

    /// <summary>
    /// If edStr.Inst is null, the method returns at once and every label keeps its serialized text.
    /// Awake is not called again for this instance, so those labels stay unset.
    /// </summary>
    private void Awake()
    {
        if (edStr.Inst == null)
        {
            return;
        }
        // Each check uses Unity's object truth test, which is false for an unassigned or destroyed
        // label, so a missing reference is skipped instead of throwing.
        if (mltext_advanced)
            mltext_advanced.text = edStr.Inst.GetStr("ui_scene_goods_mltext_advanced");
        if (mltext_advanced1)
            mltext_advanced1.text = edStr.Inst.GetStr("ui_scene_goods_mltext_advanced1");
        if (mltext_goods_title)
            mltext_goods_title.text = edStr.Inst.GetStr("ui_scene_goods_mltext_goods_title");
        // Key casing does not follow the field name: mltext_goodshelp reads
        // ui_scene_goods_mltext_GoodsHelp. A renamed field therefore keeps its old key unless the
        // string here is changed too.
        if (mltext_goodshelp)
            mltext_goodshelp.text = edStr.Inst.GetStr("ui_scene_goods_mltext_GoodsHelp");
        if (mltext_goodshelptitle)
            mltext_goodshelptitle.text = edStr.Inst.GetStr("ui_scene_goods_mltext_GoodsHelpTitle");
        if (mltext_goodsinfo)
            mltext_goodsinfo.text = edStr.Inst.GetStr("ui_scene_goods_mltext_GoodsInfo");
        if (mltext_goodsinfo1)
            mltext_goodsinfo1.text = edStr.Inst.GetStr("ui_scene_goods_mltext_GoodsInfo1");
        if (mltext_hero)
            mltext_hero.text = edStr.Inst.GetStr("ui_scene_goods_mltext_hero");
        if (mltext_on)
            mltext_on.text = edStr.Inst.GetStr("ui_scene_goods_mltext_On");
        if (mltext_reborn)
            mltext_reborn.text = edStr.Inst.GetStr("ui_scene_goods_mltext_reborn");
        if (mltext_reborn1)
            mltext_reborn1.text = edStr.Inst.GetStr("ui_scene_goods_mltext_reborn1");
        // Only mltext_shangzhen is filled here, and the separate label_shangzhen field is left
        // untouched.
        if (mltext_shangzhen)
            mltext_shangzhen.text = edStr.Inst.GetStr("ui_scene_goods_mltext_ShangZhen");
        if (mltext_tibu)
            mltext_tibu.text = edStr.Inst.GetStr("ui_scene_goods_mltext_TiBu");
        if (mltext_upgrade)
            mltext_upgrade.text = edStr.Inst.GetStr("ui_scene_goods_mltext_Upgrade");
        if (mltext_upgrade1)
            mltext_upgrade1.text = edStr.Inst.GetStr("ui_scene_goods_mltext_Upgrade1");
        if (mltext_zhenrong)
            mltext_zhenrong.text = edStr.Inst.GetStr("ui_scene_goods_mltext_ZhenRong");
    }

    public void LinkUI()
    {
    }

}
