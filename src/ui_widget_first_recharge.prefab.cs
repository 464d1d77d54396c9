/*
 * Sets NGUI label text and one texture when the component wakes; every other field is a reference
 * that nothing here changes. Awake needs the edStr.Inst instance and returns at once when it is
 * null. Otherwise each assigned mltext label gets the string GetStr returns for its own fixed key.
 * After that, shouchong0 is looked up again in the hierarchy, and its texture is replaced from
 * Resources unless the configured language is ja or sc.
 */
using UnityEngine;

public class ui_widget_first_recharge : MonoBehaviour {

	public UILabel label_charge;
	public UILabel label_charge_gift;
	public UILabel label_currentopttitle;
	public UILabel label_currentopttitleshadow;
	public UILabel label_gift_left_times;
	public UILabel label_gift_original_price;
	public UILabel label_heroname;
	public UILabel label_intro1;
	public UILabel label_intro2;
	public UILabel label_lastitemname;
	public UILabel label_left_tme;
	public UILabel label_nextitemname;
	public UILabel label_num1;
	public UILabel label_num2;
	public UILabel label_num3;
	public UILabel label_num4;
	public UILabel label_sale_price;
	public UILabel label_timelimitedgiftdesc;
	public UILabel label_timelimitedgiftdesc2;
	public UILabel mltext_chaozhifanli;
	public UILabel mltext_chongzhirenyi;
	public UILabel mltext_goumai;
	public UILabel mltext_original;
	public UILabel mltext_pimi;
	public UILabel mltext_sygmsl;
	public UILabel mltext_xianjia;
	public UISprite sprite_gem;
	public UISprite sprite_gem2;
	public UITexture texture_chengsezhuangbei;
	public UITexture texture_firstrecharge_bg;
	public UITexture texture_lastitemtex;
	public UITexture texture_sanxingkate;
	public UITexture texture_show;
	public UITexture texture_suoxiangpimi;
	public UITexture texture_timelimitedgiftbackground;
	public UnityEngine.BoxCollider btn_back;
	public UnityEngine.BoxCollider btn_charge;
	public UnityEngine.BoxCollider btn_charge_gift;
	public UnityEngine.BoxCollider btn_close_gift;
	public UnityEngine.BoxCollider btn_lastitem;
	public UnityEngine.BoxCollider btn_mask;
	public UnityEngine.BoxCollider btn_nextitem;
	public UnityEngine.BoxCollider btn_skill1;
	public UnityEngine.BoxCollider btn_skill2;
	public UnityEngine.BoxCollider btn_skill3;
	public UnityEngine.BoxCollider btn_skill4;
	public UnityEngine.GameObject pgo_gift_panel;
	public UnityEngine.GameObject pgo_giftrewardpanel;
	public UnityEngine.GameObject pgo_heropanel;
	public UnityEngine.GameObject pgo_main_panel;
	public UnityEngine.GameObject pgo_prefix;
	public UnityEngine.GameObject pgo_reward_1;
	public UnityEngine.GameObject pgo_reward_2;
	public UnityEngine.GameObject pgo_reward_3;
	public UnityEngine.GameObject pgo_reward_4;
	public UnityEngine.GameObject pgo_star_panel;
	public UnityEngine.GameObject widget_starinfirstrecharge;
	public UITexture shouchong0;

	/// <summary>
	/// Unity calls Awake once, when the object is loaded. The early return on a null edStr.Inst
	/// also skips the shouchong0 lookup and the texture change, so both labels and texture keep
	/// their serialized prefab values.
	/// </summary>
	void Awake() {
	    if (edStr.Inst == null) return;

	    // Each check uses UnityEngine.Object's bool conversion, which is false for an unassigned
	    // or destroyed label, so a missing reference is skipped instead of throwing.
	    if (mltext_chaozhifanli) {
	        mltext_chaozhifanli.text = edStr.Inst.GetStr("ui_widget_first_recharge_mltext_ChaoZhiFanLi");
	    }
	    if (mltext_chongzhirenyi) {
	        mltext_chongzhirenyi.text = edStr.Inst.GetStr("ui_widget_first_recharge_mltext_chongzhirenyi");
	    }
	    if (mltext_goumai) {
	        mltext_goumai.text = edStr.Inst.GetStr("ui_widget_first_recharge_mltext_GouMai");
	    }
	    if (mltext_original) {
	        mltext_original.text = edStr.Inst.GetStr("ui_widget_first_recharge_mltext_original");
	    }
	    if (mltext_pimi) {
	        mltext_pimi.text = edStr.Inst.GetStr("ui_widget_first_recharge_Mltext_pimi");
	    }
	    if (mltext_sygmsl) {
	        mltext_sygmsl.text = edStr.Inst.GetStr("ui_widget_first_recharge_mltext_SYGMSL");
	    }
	    if (mltext_xianjia) {
	        mltext_xianjia.text = edStr.Inst.GetStr("ui_widget_first_recharge_mltext_XianJia");
	    }

        // This overwrites any serialized value of shouchong0. The child path must exist under this
        // transform: Find returns null for a missing path, and the GetComponent call would then
        // throw.
        shouchong0 = transform.Find("Anchor_Center/Main/Texture_show").GetComponent<UITexture>();
        // Worked cases: for en the texture becomes main_language/shouchong_en, and for any
        // language other than ja, sc or en it becomes main_language/shouchong. For ja or sc the
        // prefab's texture is kept. Config.Get() is called again for each comparison.
        if (Config.Get().Language != LanguageType.ja
         && Config.Get().Language != LanguageType.sc)
        {
            // Resources.Load only finds assets under a Resources folder and returns null for a
            // missing path, which would leave mainTexture null.
            shouchong0.mainTexture = Config.Get().Language ==LanguageType.en ? 
                Resources.Load<Texture>("main_language/shouchong_en") : Resources.Load<Texture>("main_language/shouchong");
        }
	}
	public void LinkUI() {
	}

}
