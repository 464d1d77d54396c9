/*
 * Holds the union academy screen's buttons, effect objects, labels, experience slider, sprites and
 * table, and on Awake fills seven fixed labels with localized strings. Without edStr.Inst the
 * method returns first and the labels keep their scene text. The other labels and the slider are
 * only referenced here.
 */
using UnityEngine;
public class ui_union_academy : MonoBehaviour
{
    /// <summary>
    /// Set through Unity serialization; Awake writes only the mltext_ labels.
    /// </summary>
    public BoxCollider btn_back;
    public BoxCollider btn_multi_donate;
    public BoxCollider btn_normal_donate;
    public BoxCollider btn_price;
    public BoxCollider btn_rule;
    public GameObject fx_ci;
    public GameObject fx_exp;
    public GameObject fx_star1;
    public GameObject fx_star2;
    public GameObject fx_sui1;
    public GameObject fx_sui2;
    public GameObject pgo_container_border;
    public UILabel label_con1_value;
    public UILabel label_con2_value;
    public UILabel label_cost;
    public UILabel label_current_desc;
    public UILabel label_exp;
    public UILabel label_item_name;
    public UILabel label_level;
    public UILabel label_name;
    public UILabel label_next_desc;
    public UILabel label_plus;
    public UILabel label_reserchtime;
    public UILabel label_unlock;
    public UILabel mltext_dangqiandengji;
    public UILabel mltext_fivebeidonate;
    public UILabel mltext_leijiyanjiushijian;
    public UILabel mltext_xiayidengji;
    public UILabel mltext_yanjiu;
    public UILabel mltext_yanjiu1;
    public UILabel mltext_zhanzhengdiaoxiang;
    public UISlider slider_bar_exp;
    public UISprite sprite_lock;
    public UISprite sprite_union_construct;
    public UISprite sprite_user_construct;
    public UITable table_next_layer;

    /// <summary>
    /// Runs once on load; unlike the storehouse and tower screens it swaps no textures, so it does
    /// no child lookups that could throw.
    /// </summary>
    void Awake()
    {
        if (edStr.Inst == null)
        {
            return;
        }
        // Each key is ui_union_academy_mltext_ plus a name, e.g. mltext_yanjiu1 reads
        // ui_union_academy_mltext_YanJiu1; an unassigned label fails the Unity bool check and is
        // skipped.
        if (mltext_dangqiandengji) mltext_dangqiandengji.text = edStr.Inst.GetStr("ui_union_academy_mltext_DangQianDengJi");
        if (mltext_fivebeidonate) mltext_fivebeidonate.text = edStr.Inst.GetStr("ui_union_academy_mltext_fivebeidonate");
        if (mltext_leijiyanjiushijian) mltext_leijiyanjiushijian.text = edStr.Inst.GetStr("ui_union_academy_mltext_LeiJiYanJiuShiJian");
        if (mltext_xiayidengji) mltext_xiayidengji.text = edStr.Inst.GetStr("ui_union_academy_mltext_XiaYiDengJi");
        if (mltext_yanjiu) mltext_yanjiu.text = edStr.Inst.GetStr("ui_union_academy_mltext_YanJiu");
        if (mltext_yanjiu1) mltext_yanjiu1.text = edStr.Inst.GetStr("ui_union_academy_mltext_YanJiu1");
        if (mltext_zhanzhengdiaoxiang) mltext_zhanzhengdiaoxiang.text = edStr.Inst.GetStr("ui_union_academy_mltext_ZhanZhengDiaoXiang");
    }

    public void LinkUI()
    {

    }
}
