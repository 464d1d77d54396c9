/*
 * Holds inspector-assigned references for a soul fusion panel: ten button colliders, effect, bag,
 * help, info and amount objects, labels, sprites and textures. Awake fills the six mltext_ labels
 * with strings from edStr.Inst.GetStr when that instance exists; other labels, sprites and
 * textures are not set here. LinkUI has an empty body.
 */
using UnityEngine;
using DG.Tweening;

public class ui_panel_soul_fusion : MonoBehaviour
{
	//soul button
	public BoxCollider btn_1;
	public BoxCollider btn_back;
	public BoxCollider btn_confirm;
	public BoxCollider btn_help;
	public BoxCollider btn_help_close;
	public BoxCollider btn_increase;
	public BoxCollider btn_max;
	public BoxCollider btn_reduce;
	/// <summary>
	/// These two use a but_ prefix instead of btn_; renaming a serialized field in Unity drops its
	/// inspector assignment unless FormerlySerializedAs keeps the old name.
	/// </summary>
	public BoxCollider but_onekeyupgradestar;
	public BoxCollider but_upgradestar;

	public GameObject fx_kuang;
	public GameObject fx_kuang_round1;
	public GameObject fx_kuang01;
	public GameObject pgo_backpack_item;
	public GameObject pgo_bag;
	public GameObject pgo_bag_table;
	public GameObject pgo_fx_ui_equip_combine;
	public GameObject pgo_help;
	public GameObject pgo_info;
	public GameObject pgo_info_icon;
	public GameObject pgo_info_item_icon;
	public GameObject pgo_info_soul_icon;
	public GameObject pgo_item_info;
	public GameObject pgo_item_scroll_view;
	public GameObject pgo_material_soul;
	public GameObject pgo_panel_amount;
	public GameObject pgo_panel_collider;
	public GameObject widget_soul_stone_1;

	public UILabel label_info_item_name;
	public UILabel label_lianhua;
	public UILabel label_money;
	public UILabel label_num;
	public UILabel label_number_level;
	public UILabel label_number_normal;
	public UILabel label_soul_growth;
	public UILabel label_soul_name;
	public UILabel label_soul_prefix;
	public UILabel label_tip;
	public UILabel label_title;
	public UILabel mltext_help;
	public UILabel mltext_help_title;
	public UILabel mltext_hunjingshangdian;
	public UILabel mltext_hunshiliebiao;
	public UILabel mltext_lianhua;
	public UILabel mltext_yijiantianjia;

	public UISprite sprite_bg_normal;
	public UISprite sprite_image_normal;
	public UISprite sprite_rim_normal;
	public UISprite sprite_star_normal;
	public UITexture texture_image_normal;
	public UITexture texture_soul;

	void Awake()
	{
		// If edStr.Inst is null, Awake stops here and the six labels keep their authored text.
		if(edStr.Inst==null)
		{
			return;
		}
		if(mltext_help)
		{
			mltext_help.text = edStr.Inst.GetStr("ui_panel_soul_fusion_mltext_help");
		}
		if(mltext_help_title)
		{
			mltext_help_title.text = edStr.Inst.GetStr("ui_panel_soul_fusion_mltext_help_title");
		}
		if(mltext_hunjingshangdian)
		{
			// From here on, the keys capitalise their last part (Hunjingshangdian, HunShiLieBiao,
			// Lianhua, YiJianTianJia), unlike the lowercase fields, so copy each key exactly
			// rather than deriving it.
			mltext_hunjingshangdian.text = edStr.Inst.GetStr("ui_panel_soul_fusion_mltext_Hunjingshangdian");
		}
		if(mltext_hunshiliebiao)
		{
			mltext_hunshiliebiao.text = edStr.Inst.GetStr("ui_panel_soul_fusion_mltext_HunShiLieBiao");
		}
		if(mltext_lianhua)
		{
			mltext_lianhua.text = edStr.Inst.GetStr("ui_panel_soul_fusion_mltext_Lianhua");
		}
		if(mltext_yijiantianjia)
		{
			mltext_yijiantianjia.text = edStr.Inst.GetStr("ui_panel_soul_fusion_mltext_YiJianTianJia");
		}
	}

	public void LinkUI()
	{
	}
}
