/*
 * Holds the balloon screen's buttons, effects, labels, sprites and textures, and on Awake
 * localizes seven fixed labels. It then looks up five textures by child path and swaps their
 * images for the current language. The texture step comes after the edStr.Inst check, so when
 * strings are not loaded the five texture fields keep their serialized values and no image is
 * changed. For each texture, Japanese and simplified Chinese keep the existing image, English
 * loads the variant ending in _en, and every other language loads the base image from the
 * main_language resource folder.
 */
using UnityEngine;

public class ui_scene_blowballon : MonoBehaviour
{
    //public
    public BoxCollider btn_back;
    public BoxCollider btn_blowballon;
    public BoxCollider btn_center;
    public BoxCollider btn_collectballon;
    public BoxCollider btn_getballon;
    public BoxCollider btn_help;
    public BoxCollider btn_item1;
    public BoxCollider btn_item2;
    public BoxCollider btn_item3;
    public BoxCollider btn_item4;
    public BoxCollider btn_item5;
    public BoxCollider btn_rank;
    public BoxCollider btn_safeblow;
    public BoxCollider btn_shop;
    public BoxCollider button_close_record;
    public Gadget gadget_icon;
    public GameObject fx_fail;
    public GameObject fx_fireflower_final;
    public GameObject fx_get_shua;
    public GameObject fx_get_shua2;
    public GameObject fx_get_shua3;
    public GameObject fx_get_shua4;
    public GameObject fx_get_shua5;
    public GameObject fx_success;
    public GameObject pgo_allitem;
    public GameObject pgo_balloon;
    public GameObject pgo_chat;
    public GameObject pgo_getballon;
    public UILabel label_ballonlevel;
    public UILabel label_blowballon;
    public UILabel label_call1;
    public UILabel label_call10;
    public UILabel label_call3;
    public UILabel label_call5;
    public UILabel label_center;
    public UILabel label_collect;
    public UILabel label_desc;
    public UILabel label_finish1;
    public UILabel label_finish10;
    public UILabel label_finish3;
    public UILabel label_finish5;
    public UILabel label_gem;
    public UILabel label_gemnum;
    public UILabel label_item1;
    public UILabel label_item2;
    public UILabel label_item3;
    public UILabel label_item4;
    public UILabel label_item5;
    public UILabel label_leftballon;
    public UILabel label_multi1;
    public UILabel label_multi10;
    public UILabel label_multi3;
    public UILabel label_multi5;
    public UILabel label_ownballon;
    public UILabel label_percent;
    public UILabel label_percentnum;
    public UILabel label_rank;
    public UILabel label_refresh;
    public UILabel label_safe;
    public UILabel label_safetips;
    public UILabel label_shop;
    public UILabel label_times;
    public UILabel label_tip;
    public UILabel label_title;
    public UILabel mltext_gettip;
    public UILabel mltext_huoquqiqiu;
    public UILabel mltext_reward1;
    public UILabel mltext_reward10;
    public UILabel mltext_reward3;
    public UILabel mltext_reward5;
    public UILabel mltext_xiajiejiangli;
    public UISprite sprite_bak;
    public UISprite sprite_desc;
    public UISprite sprite_received1;
    public UISprite sprite_received10;
    public UISprite sprite_received3;
    public UISprite sprite_received5;
    public UITexture texture_fail;
    public UITexture texture_guide;
    public UITexture texture_multi;
    public UITexture texture_num;
    public UITexture texture_reward;
    public UITexture texture_success;
    public UITexture texture_top;
    public UITexture texture_top_end;
    /// <summary>
    /// Awake overwrites these five fields through transform lookups, so whenever strings are
    /// loaded, any values assigned to them in the inspector are replaced.
    /// </summary>
    public UITexture chenggong0;
    public UITexture shibai1;
    public UITexture chenggong2;
    public UITexture jidaodingjie3;
    public UITexture jidaodingjie4;

    public void LinkUI()
    {
    }

    //user function
    void Awake()
    {
		// will not be executed if language is not loaded
		if(edStr.Inst == null) return;
		
        if (this.mltext_gettip) { this.mltext_gettip.text = edStr.Inst.GetStr("ui_scene_blowballon_mltext_gettip"); }
        if (this.mltext_huoquqiqiu) { this.mltext_huoquqiqiu.text = edStr.Inst.GetStr("ui_scene_blowballon_mltext_HuoQuQiQiu"); }
        if (this.mltext_reward1) { this.mltext_reward1.text = edStr.Inst.GetStr("ui_scene_blowballon_mltext_reward1"); }
        if (this.mltext_reward10) { this.mltext_reward10.text = edStr.Inst.GetStr("ui_scene_blowballon_mltext_reward10"); }
        if (this.mltext_reward3) { this.mltext_reward3.text = edStr.Inst.GetStr("ui_scene_blowballon_mltext_reward3"); }
        if (this.mltext_reward5) { this.mltext_reward5.text = edStr.Inst.GetStr("ui_scene_blowballon_mltext_reward5"); }
        if (this.mltext_xiajiejiangli) { this.mltext_xiajiejiangli.text = edStr.Inst.GetStr("ui_scene_blowballon_mltext_XiaJieJiangLi"); }
 		//chenggong0
		chenggong0 = transform.Find("Anchor_Center/Texture_success").GetComponent<UITexture>();
		// The nested checks keep the image for ja and sc. For example, with en the ternary picks
		// chenggong_en, and with any other language it picks chenggong.
		if(Config.Get().Language != LanguageType.ja){
			if(Config.Get().Language != LanguageType.sc){
				// Resources.Load returns null when the asset is not in a Resources folder, and
				// that null is then assigned as the main texture.
				chenggong0.mainTexture = Config.Get().Language!=LanguageType.en ?  UnityEngine.Resources.Load<UnityEngine.Texture>("main_language/chenggong"):UnityEngine.Resources.Load<UnityEngine.Texture>("main_language/chenggong_en");
			}
		}
 		//shibai1
		shibai1 = transform.Find("Anchor_Center/Texture_fail").GetComponent<UITexture>();
		// Same language rule as above, applied to the fail texture: English gets shibai_en, and
		// other languages except ja and sc get shibai.
		if(Config.Get().Language != LanguageType.ja){
			if(Config.Get().Language != LanguageType.sc){
				shibai1.mainTexture = Config.Get().Language!=LanguageType.en ?  UnityEngine.Resources.Load<UnityEngine.Texture>("main_language/shibai"):UnityEngine.Resources.Load<UnityEngine.Texture>("main_language/shibai_en");
			}
		}
 		//chenggong2
		chenggong2 = transform.Find("Anchor_Center/Texture_reward").GetComponent<UITexture>();
		if(Config.Get().Language != LanguageType.ja){
			if(Config.Get().Language != LanguageType.sc){
				chenggong2.mainTexture = Config.Get().Language!=LanguageType.en ?  UnityEngine.Resources.Load<UnityEngine.Texture>("main_language/chenggong"):UnityEngine.Resources.Load<UnityEngine.Texture>("main_language/chenggong_en");
			}
		}
 		//jidaodingjie3
		jidaodingjie3 = transform.Find("Anchor_Center/Texture_top").GetComponent<UITexture>();
		if(Config.Get().Language != LanguageType.ja){
			if(Config.Get().Language != LanguageType.sc){
				jidaodingjie3.mainTexture = Config.Get().Language!=LanguageType.en ?  UnityEngine.Resources.Load<UnityEngine.Texture>("main_language/jidaodingjie"):UnityEngine.Resources.Load<UnityEngine.Texture>("main_language/jidaodingjie_en");
			}
		}
 		//jidaodingjie4
		jidaodingjie4 = transform.Find("Anchor_Center/pgo_balloon/Texture_top_end").GetComponent<UITexture>();
		if(Config.Get().Language != LanguageType.ja){
			if(Config.Get().Language != LanguageType.sc){
				jidaodingjie4.mainTexture = Config.Get().Language!=LanguageType.en ?  UnityEngine.Resources.Load<UnityEngine.Texture>("main_language/jidaodingjie"):UnityEngine.Resources.Load<UnityEngine.Texture>("main_language/jidaodingjie_en");
			}
		}
    }
}
