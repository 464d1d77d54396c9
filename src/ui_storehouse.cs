/*
 * Holds references to the storehouse screen's colliders, panels, labels, textures, scroll view,
 * slider and table, and on Awake fills its fixed labels with localized strings and swaps two title
 * textures by language. Awake needs edStr.Inst first: when it is null the method returns before
 * any label or texture is touched, so the scene's own text and images stay. Each label is filled
 * only if its reference is set, while both textures are looked up by child path and must exist.
 */
using UnityEngine;
public class ui_storehouse : MonoBehaviour
{
    /// <summary>
    /// Public fields are filled through Unity serialization from the scene or prefab; Awake writes
    /// the mltext_ labels and replaces the two word_ texture references.
    /// </summary>
    public BoxCollider btn_back;
    public BoxCollider btn_close;
    public BoxCollider btn_close_help;
    public BoxCollider btn_fight;
    public BoxCollider btn_fullscreen;
    public BoxCollider btn_get;
    public BoxCollider btn_help;
    public BoxCollider btn_hero_change;
    public BoxCollider collider_tooltip_mask;
    public GameObject obj_reward_1;
    public GameObject obj_starprocess;
    public GameObject obj_starreward;
    public GameObject pgo_panel_desc;
    public GameObject pgo_panel_guard;
    public GameObject pgo_panel_main;
    public GameObject pgo_panel_reward;
    public GameObject pgo_panel_tooltip;
    public GameObject widget_starrewarditem_1;
    public GameObject widget_starrewarditem_2;
    public GameObject widget_starrewarditem_3;
    public UILabel label_challangetimes;
    public UILabel label_challenge;
    public UILabel label_double;
    public UILabel label_fightpoint;
    public UILabel label_getreward;
    public UILabel label_last_time;
    public UILabel label_name;
    public UILabel label_player_level;
    public UILabel label_starnum;
    public UILabel label_storehouse_text;
    public UILabel mltext_1tzcbyjz;
    public UILabel mltext_bangzhushuoming;
    public UILabel mltext_baoxiang;
    public UILabel mltext_cangbaoyiji;
    public UILabel mltext_cangbaoyiji1;
    public UILabel mltext_jbyjnddr;
    public UILabel mltext_shuaxin;
    public UILabel mltext_tiaozhancishu;
    public UILabel mltext_wofangzhanli;
    public UILabel mltext_yiji;
    public UILabel mltext_yijijiangli;
    public UILabel mltext_zhenrong;
    public UIScrollView scrollview_friend;
    public UISlider slider_star;
    public UISprite sprite_double;
    public UITable table_storehouse;
    public UITexture texture_bg;
    public UITexture texture_playericon;
    public UITexture texture_word_paimingsai;
    public UITexture word_cangbaoyiji0;
    public UITexture word_cangbaoyiji1;

    /// <summary>
    /// Unity calls Awake once when the object loads, before any Start on it, so the strings and
    /// textures are in place before the screen is first drawn.
    /// </summary>
    void Awake()
    {
        if (edStr.Inst == null)
        {
            return;
        }
        // Unity's bool conversion on a UnityEngine.Object is false for null or destroyed
        // references, so an unassigned label is skipped rather than throwing; every key is
        // ui_storehouse_mltext_ plus a name.
        if (mltext_1tzcbyjz) mltext_1tzcbyjz.text = edStr.Inst.GetStr("ui_storehouse_mltext_1TZCBYJZ");
        if (mltext_bangzhushuoming) mltext_bangzhushuoming.text = edStr.Inst.GetStr("ui_storehouse_mltext_BangZhuShuoMing");
        if (mltext_baoxiang) mltext_baoxiang.text = edStr.Inst.GetStr("ui_storehouse_mltext_BaoXiang");
        if (mltext_cangbaoyiji) mltext_cangbaoyiji.text = edStr.Inst.GetStr("ui_storehouse_mltext_CangBaoYiJi");
        if (mltext_cangbaoyiji1) mltext_cangbaoyiji1.text = edStr.Inst.GetStr("ui_storehouse_mltext_CangBaoYiJi1");
        if (mltext_jbyjnddr) mltext_jbyjnddr.text = edStr.Inst.GetStr("ui_storehouse_mltext_JBYJNDDR");
        if (mltext_shuaxin) mltext_shuaxin.text = edStr.Inst.GetStr("ui_storehouse_mltext_SHUAXIN");
        if (mltext_tiaozhancishu) mltext_tiaozhancishu.text = edStr.Inst.GetStr("ui_storehouse_mltext_TiaoZhanCiShu");
        if (mltext_wofangzhanli) mltext_wofangzhanli.text = edStr.Inst.GetStr("ui_storehouse_mltext_WoFangZhanLi");
        if (mltext_yiji) mltext_yiji.text = edStr.Inst.GetStr("ui_storehouse_mltext_YIJI");
        if (mltext_yijijiangli) mltext_yijijiangli.text = edStr.Inst.GetStr("ui_storehouse_mltext_YiJiJiangLi");
        if (mltext_zhenrong) mltext_zhenrong.text = edStr.Inst.GetStr("ui_storehouse_mltext_ZhenRong");
        // Overwrites any inspector value: the path is searched from this transform, and if no
        // child matches, Find returns null and the GetComponent call throws, ending Awake before
        // the second texture.
        word_cangbaoyiji0 = this.transform.Find("Anchor_top/Texture_word_paimingsai").GetComponent<UITexture>();
        // ja and sc keep the texture already on the widget; en loads word_cangbaoyiji_en and every
        // other language loads word_cangbaoyiji. If the load fails or the asset is not a Texture,
        // the as cast yields null and null is assigned.
        if (Config.Get().Language != LanguageType.ja && Config.Get().Language != LanguageType.sc)
        {
            if (Config.Get().Language == LanguageType.en)
            {
                word_cangbaoyiji0.mainTexture = Resources.Load("main_language/word_cangbaoyiji_en") as Texture;
            }
            else word_cangbaoyiji0.mainTexture = Resources.Load("main_language/word_cangbaoyiji") as Texture;
        }
        // Uses the same asset choice as the first texture, so both widgets show one image per
        // language.
        word_cangbaoyiji1 = this.transform.Find("Anchor_Center/pgo_panel_main/Texture").GetComponent<UITexture>();
        if (Config.Get().Language != LanguageType.ja && Config.Get().Language != LanguageType.sc)
        {
            if (Config.Get().Language == LanguageType.en)
            {
                word_cangbaoyiji1.mainTexture = Resources.Load("main_language/word_cangbaoyiji_en") as Texture;
            }
            else word_cangbaoyiji1.mainTexture = Resources.Load("main_language/word_cangbaoyiji") as Texture;
        }
    }


    public void LinkUI()
    {

    }
}
