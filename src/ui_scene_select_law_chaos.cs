/*
 * Stores Inspector references for four buttons, effect objects, paired rank objects, labels,
 * sprites and a texture. Its only behaviour is in Awake, which sets the title label's text from
 * edStr.Inst.
 */
using UnityEngine;

public class ui_scene_select_law_chaos : MonoBehaviour {

	public BoxCollider btn_chaos;
	public BoxCollider btn_decide;
	public BoxCollider btn_exit;
	public BoxCollider btn_law;
	public GameObject fx_1;
	public GameObject fx_2;
	public GameObject fx_3;
	public GameObject fx_bg_glow;
	public GameObject fx_bg_light;
	public GameObject fx_bg_star;
	public GameObject fx_particle;
	public GameObject fx_self3;
	public GameObject pgo_pivot3d_1;
	public GameObject pgo_pivot3d_2;
	/// <summary>
	/// Rank objects come in pairs, a plain one and a _1 one, and this class neither shows nor hides
	/// any of them.
	/// </summary>
	public GameObject pgo_rank_a;
	public GameObject pgo_rank_a_1;
	public GameObject pgo_rank_b;
	public GameObject pgo_rank_b_1;
	public GameObject pgo_rank_c;
	public GameObject pgo_rank_c_1;
	public GameObject pgo_rank_s;
	public GameObject pgo_rank_s_1;
	public GameObject pgo_rank_splus;
	public GameObject pgo_rank_splus_1;
	public GameObject pgo_rank_ss;
	public GameObject pgo_rank_ss_1;
	public UILabel label_angel_name;
	public UILabel label_angel_select;
	public UILabel label_angel_type;
	public UILabel label_evil_name;
	public UILabel label_evil_select;
	public UILabel label_evil_type;
	/// <summary>
	/// The name, type, selection and description labels are not written here, only the title.
	/// </summary>
	public UILabel label_lawchaos_des;
	public UILabel mltext_lawchaos_title;
	public UISprite sprite_icon;
	public UISprite sprite_icon1;
	public UITexture texture_hero;

	/// <summary>
	/// Skipped entirely when edStr.Inst is null at Awake, so the title then keeps its authored
	/// text.
	/// </summary>
	void Awake() {
		if (edStr.Inst == null) {
			return;
		}
		// A Unity Object tests false when it is unassigned and also when it has been destroyed, so
		// either case is skipped.
		if (mltext_lawchaos_title) {
			mltext_lawchaos_title.text = edStr.Inst.GetStr("ui_scene_select_law_chaos_mltext_lawchaos_title");
		}
	}

	public void LinkUI() {
	}
}
