/*
 * Holds editor-assigned references: buttons as colliders, effect and hint objects, six slot
 * widgets, five part widgets, a grid, labels, checkmark and lock sprites, and a texture. Awake
 * writes strings from edStr.Inst into the fourteen mltext labels, each guarded so that a missing
 * label is skipped. The other fields are never touched in this class, and LinkUI is empty, which
 * leaves Awake as the only code with an effect.
 */
using LuaInterface;
using UnityEngine;
public class ui_scene_equip : MonoBehaviour
{
    public BoxCollider btn_album;
    public BoxCollider btn_back;
    public BoxCollider btn_back1;
    public BoxCollider btn_close;
    public BoxCollider btn_combin;
    public BoxCollider btn_equip;
    public BoxCollider btn_help;
    public BoxCollider btn_hero;
    public BoxCollider btn_inlay;
    public BoxCollider btn_left;
    public BoxCollider btn_relation;
    public BoxCollider btn_right;
    public BoxCollider btn_set;
    public BoxCollider btn_star_up;
    public BoxCollider btn_upgrade;
    public BoxCollider btn_wash;
    public Gadget gadget_gear_icon;
    public GameObject fx_1;
    public GameObject fx_2;
    public GameObject fx_3;
    public GameObject fx_bg_glow;
    public GameObject fx_bg_light;
    public GameObject fx_bg_star;
    public GameObject fx_particle;
    public GameObject fx_self3;
    /// <summary>
    /// Five hint objects, numbered 1 to 5; they are only stored, with no show or hide logic in this
    /// class.
    /// </summary>
    public GameObject hint_toggle1;
    public GameObject hint_toggle2;
    public GameObject hint_toggle3;
    public GameObject hint_toggle4;
    public GameObject hint_toggle5;
    public GameObject pgo_equipment;
    public GameObject pgo_hero_item;
    public GameObject pgo_pivot3d;
    public GameObject pgo_selected_equipment;
    public GameObject pgo_set_info;
    /// <summary>
    /// The slot widgets run 1 to 6 while the suit part widgets below run 1 to 5, so code that picks
    /// them by number needs separate bounds.
    /// </summary>
    public GameObject widget_equipslot_1;
    public GameObject widget_equipslot_2;
    public GameObject widget_equipslot_3;
    public GameObject widget_equipslot_4;
    public GameObject widget_equipslot_5;
    public GameObject widget_equipslot_6;
    public GameObject widget_suitpart_1;
    public GameObject widget_suitpart_2;
    public GameObject widget_suitpart_3;
    public GameObject widget_suitpart_4;
    public GameObject widget_suitpart_5;
    public UIGrid grid_hero;
    public UILabel label_equipfightpoint;
    public UILabel label_equiplevel;
    public UILabel label_equipname;
    public UILabel label_gear_type;
    public UILabel label_prefix;
    public UILabel label_set_effect;
    public UILabel label_set_title;
    public UILabel label_shangzhen;
    public UILabel label_title;
    public UILabel label_tujian;
    public UILabel mltext_equiprelation;
    public UILabel mltext_gear_fp;
    public UILabel mltext_gear_level;
    public UILabel mltext_gear_suit;
    public UILabel mltext_hecheng;
    public UILabel mltext_hero;
    public UILabel mltext_on;
    public UILabel mltext_qianghua;
    public UILabel mltext_shangzhen;
    public UILabel mltext_shengxing;
    public UILabel mltext_tibu;
    public UILabel mltext_xiangqian;
    public UILabel mltext_xilian;
    public UILabel mltext_zhuangbei;
    /// <summary>
    /// These are five checkmark sprites and four lock sprites; there is no sprite_lock_1 field, so
    /// the locks are numbered 2 to 5.
    /// </summary>
    public UISprite sprite_checkmark_equip;
    public UISprite sprite_checkmark_inlay;
    public UISprite sprite_checkmark_star_up;
    public UISprite sprite_checkmark_upgrade;
    public UISprite sprite_checkmark_wash;
    public UISprite sprite_combinelock;
    public UISprite sprite_hint;
    public UISprite sprite_lock_2;
    public UISprite sprite_lock_3;
    public UISprite sprite_lock_4;
    public UISprite sprite_lock_5;
    public UITexture texture_hero;

    /// <summary>
    /// Executes once per instance at first activation, before this component's Start, so the labels
    /// already hold their strings by the time Start runs.
    /// </summary>
    void Awake()
    {
        // When edStr.Inst is null the whole method exits before any assignment, so no label is
        // partly updated and all of them keep their prefab text.
        if (edStr.Inst == null)
        {
            return;
        }
        // A null or destroyed label fails Unity's bool conversion and is skipped, so a prefab that
        // lacks this label still loads without an exception.
        if (mltext_equiprelation)
        {
            // The key suffix keeps a mixed case (equipRelation) that the lowercase field name does
            // not, so neither the key nor the field name can be derived from the other.
            this.mltext_equiprelation.text = edStr.Inst.GetStr("ui_scene_equip_mltext_equipRelation");
        }
        if (mltext_gear_fp)
        {
            this.mltext_gear_fp.text = edStr.Inst.GetStr("ui_scene_equip_mltext_gear_fp");
        }
        if (mltext_gear_level)
        {
            this.mltext_gear_level.text = edStr.Inst.GetStr("ui_scene_equip_mltext_gear_level");
        }
        if (mltext_gear_suit)
        {
            this.mltext_gear_suit.text = edStr.Inst.GetStr("ui_scene_equip_mltext_gear_suit");
        }
        if (mltext_hecheng)
        {
            this.mltext_hecheng.text = edStr.Inst.GetStr("ui_scene_equip_mltext_HeCheng");
        }
        if (mltext_hero)
        {
            this.mltext_hero.text = edStr.Inst.GetStr("ui_scene_equip_mltext_hero");
        }
        if (mltext_on)
        {
            this.mltext_on.text = edStr.Inst.GetStr("ui_scene_equip_mltext_On");
        }
        if (mltext_qianghua)
        {
            this.mltext_qianghua.text = edStr.Inst.GetStr("ui_scene_equip_mltext_QiangHua");
        }
        if (mltext_shangzhen)
        {
            this.mltext_shangzhen.text = edStr.Inst.GetStr("ui_scene_equip_mltext_ShangZhen");
        }
        if (mltext_shengxing)
        {
            this.mltext_shengxing.text = edStr.Inst.GetStr("ui_scene_equip_mltext_ShengXing");
        }
        if (mltext_tibu)
        {
            this.mltext_tibu.text = edStr.Inst.GetStr("ui_scene_equip_mltext_TiBu");
        }
        if (mltext_xiangqian)
        {
            this.mltext_xiangqian.text = edStr.Inst.GetStr("ui_scene_equip_mltext_XiangQian");
        }
        if (mltext_xilian)
        {
            this.mltext_xilian.text = edStr.Inst.GetStr("ui_scene_equip_mltext_XiLian");
        }
        if (mltext_zhuangbei)
        {
            // This is the last lookup. Adding a label means adding a field and a guarded block
            // with its own literal key, since the method does not enumerate fields.
            this.mltext_zhuangbei.text = edStr.Inst.GetStr("ui_scene_equip_mltext_ZhuangBei");
        }
    }

    public void LinkUI()
    {
    }
}
