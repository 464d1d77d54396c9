/*
 * Keeps editor-assigned references to the effect objects, rank objects, labels, star sprites and
 * texture of one page. In Awake it sets the text of its twelve mltext labels from edStr.Inst,
 * using keys made of the class name, "_mltext_" and a suffix. The star and empty-star sprites come
 * in five numbered pairs (0 to 4) and the rank objects number six, but the class itself never
 * toggles them. LinkUI has no body.
 */
using LuaInterface;
using UnityEngine;
public class ui_scene_constellation_page : MonoBehaviour
{
    public GameObject fx_kuang;
    public GameObject fx_kuang_round1;
    public GameObject fx_kuang01;
    public GameObject fx_shan;
    public GameObject fx_skill_kuang1;
    public GameObject fx_star_1;
    public GameObject pgo_pivot;
    public GameObject pgo_prefix;
    public GameObject pgo_rank_a;
    public GameObject pgo_rank_b;
    public GameObject pgo_rank_c;
    public GameObject pgo_rank_s;
    public GameObject pgo_rank_splus;
    public GameObject pgo_rank_ss;
    public UILabel label_casting_voice;
    public UILabel label_growth;
    public UILabel mltext_busi;
    public UILabel mltext_busi1;
    public UILabel mltext_jingling;
    public UILabel mltext_jingling1;
    public UILabel mltext_renlei;
    public UILabel mltext_renlei1;
    public UILabel mltext_shouzu;
    public UILabel mltext_shouzu1;
    public UILabel mltext_yingxiongjieshao;
    public UILabel mltext_zhudongjineng;
    public UILabel mltext_zonglan;
    public UILabel mltext_zonglan1;
    /// <summary>
    /// These filled-star sprites are indexed 0 to 4, and with the empty-star set below they give
    /// five positions. Nothing in this class sets their visibility.
    /// </summary>
    public UISprite sprite_star_0;
    public UISprite sprite_star_1;
    public UISprite sprite_star_2;
    public UISprite sprite_star_3;
    public UISprite sprite_star_4;
    public UISprite sprite_star_empty_0;
    public UISprite sprite_star_empty_1;
    public UISprite sprite_star_empty_2;
    public UISprite sprite_star_empty_3;
    public UISprite sprite_star_empty_4;
    public UITexture texture_hero;

    /// <summary>
    /// Runs once when the component first becomes active and writes the labels in the order listed.
    /// A missing label is skipped without affecting the rest.
    /// </summary>
    void Awake()
    {
        // Without edStr.Inst every mltext label keeps its prefab text, since Awake is not invoked
        // again for this instance.
        if (edStr.Inst == null)
        {
            return;
        }
        if (mltext_busi)
        {
            this.mltext_busi.text = edStr.Inst.GetStr("ui_scene_constellation_page_mltext_BuSi");
        }
        if (mltext_busi1)
        {
            this.mltext_busi1.text = edStr.Inst.GetStr("ui_scene_constellation_page_mltext_BuSi1");
        }
        if (mltext_jingling)
        {
            this.mltext_jingling.text = edStr.Inst.GetStr("ui_scene_constellation_page_mltext_JingLing");
        }
        if (mltext_jingling1)
        {
            this.mltext_jingling1.text = edStr.Inst.GetStr("ui_scene_constellation_page_mltext_JingLing1");
        }
        if (mltext_renlei)
        {
            this.mltext_renlei.text = edStr.Inst.GetStr("ui_scene_constellation_page_mltext_Renlei");
        }
        if (mltext_renlei1)
        {
            this.mltext_renlei1.text = edStr.Inst.GetStr("ui_scene_constellation_page_mltext_Renlei1");
        }
        if (mltext_shouzu)
        {
            this.mltext_shouzu.text = edStr.Inst.GetStr("ui_scene_constellation_page_mltext_ShouZu");
        }
        if (mltext_shouzu1)
        {
            this.mltext_shouzu1.text = edStr.Inst.GetStr("ui_scene_constellation_page_mltext_ShouZu1");
        }
        // Each key is a separate literal, so adding a label needs both a new field and its own
        // guarded lookup here; the method does not walk over the fields.
        if (mltext_yingxiongjieshao)
        {
            this.mltext_yingxiongjieshao.text = edStr.Inst.GetStr("ui_scene_constellation_page_mltext_YingXiongJieShao");
        }
        if (mltext_zhudongjineng)
        {
            this.mltext_zhudongjineng.text = edStr.Inst.GetStr("ui_scene_constellation_page_mltext_ZhuDongJiNeng");
        }
        if (mltext_zonglan)
        {
            this.mltext_zonglan.text = edStr.Inst.GetStr("ui_scene_constellation_page_mltext_ZongLan");
        }
        if (mltext_zonglan1)
        {
            this.mltext_zonglan1.text = edStr.Inst.GetStr("ui_scene_constellation_page_mltext_ZongLan1");
        }
    }

    public void LinkUI()
    {
    }
}
