/*
 * Holds Inspector-assigned references for a hero transfer screen: a selection grid and its
 * buttons, quality and star confirm buttons with their move and success effect objects, and
 * matching from/to display groups for the current and target hero. Awake sets ten mltext labels
 * from edStr.Inst strings. Outside code handles all other labels, sprites, textures and objects.
 */
using UnityEngine;

public class ui_hero_transfer : MonoBehaviour
{
	public BoxCollider btn_allhero;
	public BoxCollider btn_back;
	public BoxCollider btn_buy;
	public BoxCollider btn_magichero;
	public BoxCollider btn_meathero;
	public BoxCollider btn_physichero;
	public BoxCollider btn_quality;
	public BoxCollider btn_qualityconfirm;
	public BoxCollider btn_select;
	public BoxCollider btn_selectback;
	public BoxCollider btn_star;
	public BoxCollider btn_starconfirm;
	public BoxCollider btn_supplyhero;
	public BoxCollider btn_transfer;
	public GameObject fx_quality_move;
	public GameObject fx_self3;
	public GameObject fx_star_move;
	public GameObject pgo_cost;
	public GameObject pgo_from;
	public GameObject pgo_from_change;
	public GameObject pgo_fx_label_power;
	public GameObject pgo_hero_item;
	public GameObject pgo_hero_select;
	public GameObject pgo_pivot3d;
	public GameObject pgo_quality_move;
	public GameObject pgo_quality_success;
	/// <summary>
	/// The four rank objects for the current hero mirror the four pgo_targetrank objects below, one
	/// per letter a, b, c and s.
	/// </summary>
	public GameObject pgo_rank_a;
	public GameObject pgo_rank_b;
	public GameObject pgo_rank_c;
	public GameObject pgo_rank_s;
	public GameObject pgo_star_move;
	public GameObject pgo_targethero;
	public GameObject pgo_targetrank_a;
	public GameObject pgo_targetrank_b;
	public GameObject pgo_targetrank_c;
	public GameObject pgo_targetrank_s;
	public GameObject pgo_to;
	public GameObject pgo_to_base;
	public GameObject pgo_to_change;
	public UIGrid grid_select;
	public UILabel label_costnum;
	public UILabel label_fightpoint;
	/// <summary>
	/// Most current-hero fields have a target counterpart: fromname/targetname,
	/// heroname/targetheroname, fightpoint/targetfightpoint, and the card star and left/right
	/// textures. Keep these pairs in step when adding or removing members.
	/// </summary>
	public UILabel label_fromname1;
	public UILabel label_fromname2;
	public UILabel label_heroname;
	public UILabel label_heroname_before;
	public UILabel label_on;
	public UILabel label_prefix;
	public UILabel label_shangzhen;
	public UILabel label_shangzhen2;
	public UILabel label_targetfightpoint;
	public UILabel label_targetheroname;
	public UILabel label_targetheroname_before;
	public UILabel label_targetname1;
	public UILabel label_targetname2;
	public UILabel label_targetvocation_desc;
	public UILabel label_tibu;
	public UILabel label_transfer;
	public UILabel label_transfertip;
	public UILabel label_transfertype;
	public UILabel label_vocation_desc;
	public UILabel mltext_allhero;
	public UILabel mltext_costtext;
	public UILabel mltext_djxzmbyx;
	public UILabel mltext_magichero;
	public UILabel mltext_meathero;
	public UILabel mltext_physichero;
	public UILabel mltext_pinzhi;
	public UILabel mltext_supplyhero;
	public UILabel mltext_xingji;
	public UILabel mltext_xuanzeyingxiong;
	public UISprite sprite_addmat;
	public UISprite sprite_costkuang;
	public UISprite sprite_mark;
	public UISprite sprite_targetvocation;
	public UISprite sprite_vocation;
	/// <summary>
	/// The _before textures and labels sit beside the current ones, giving each side two versions
	/// of its star texture and hero name.
	/// </summary>
	public UITexture texture_cardstar;
	public UITexture texture_cardstar_before;
	public UITexture texture_costicon;
	public UITexture texture_curleft;
	public UITexture texture_curright;
	public UITexture texture_targetcardstar;
	public UITexture texture_targetcardstar_before;
	public UITexture texture_targetleft;
	public UITexture texture_targetright;

	// Use this for initialization
	void Awake ()
	{
		// Returning here leaves all ten mltext labels with their saved text for the whole life of
		// this instance, since Awake is not called again.
		if (edStr.Inst == null) {
			return;
		}
		// UnityEngine.Object's bool conversion skips an unassigned label, so objects lacking some
		// of these labels still initialize without throwing.
		if (mltext_allhero) {
			mltext_allhero.text = edStr.Inst.GetStr ("ui_hero_transfer_mltext_allhero");
		}
		if (mltext_costtext) {
			mltext_costtext.text = edStr.Inst.GetStr ("ui_hero_transfer_mltext_costtext");
		}
		// Upper-case key suffixes such as DJXZMBYX, PinZhi and XingJi differ from their lower-case
		// field names, so the key strings must stay exactly as written.
		if (mltext_djxzmbyx) {
			mltext_djxzmbyx.text = edStr.Inst.GetStr ("ui_hero_transfer_mltext_DJXZMBYX");
		}
		if (mltext_magichero) {
			mltext_magichero.text = edStr.Inst.GetStr ("ui_hero_transfer_mltext_magichero");
		}
		if (mltext_meathero) {
			mltext_meathero.text = edStr.Inst.GetStr ("ui_hero_transfer_mltext_meathero");
		}
		if (mltext_physichero) {
			mltext_physichero.text = edStr.Inst.GetStr ("ui_hero_transfer_mltext_physichero");
		}
		if (mltext_pinzhi) {
			mltext_pinzhi.text = edStr.Inst.GetStr ("ui_hero_transfer_mltext_PinZhi");
		}
		if (mltext_supplyhero) {
			mltext_supplyhero.text = edStr.Inst.GetStr ("ui_hero_transfer_mltext_supplyhero");
		}
		if (mltext_xingji) {
			mltext_xingji.text = edStr.Inst.GetStr ("ui_hero_transfer_mltext_XingJi");
		}
		if (mltext_xuanzeyingxiong) {
			mltext_xuanzeyingxiong.text = edStr.Inst.GetStr ("ui_hero_transfer_mltext_XuanZeYingXiong");
		}
	}

	public void LinkUI ()
	{
	}
}
