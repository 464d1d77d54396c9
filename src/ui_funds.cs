/*
 * Holds Inspector-assigned references for a purchase panel with left and right sub-panels, a sale
 * object and three textures. On Awake it sets seven mltext labels from edStr.Inst strings.
 */
using UnityEngine;

public class ui_funds : MonoBehaviour
{
    public BoxCollider btn_buy_funds;
    public BoxCollider btn_close;
    public BoxCollider btn_mask;
    public BoxCollider btn_reward;
    public GameObject fx_texture_fund_value;
    public GameObject pgo_left_panel;
    public GameObject pgo_right_panel;
    public GameObject pgo_sale;
    public UILabel label_buy;
    public UILabel label_cost;
    public UILabel label_desc;
    public UILabel label_lefttime;
    public UILabel label_name;
    public UILabel label_now;
    public UILabel label_old;
    public UILabel label_progress;
    public UILabel label_reward;
    public UILabel mltext_jijin;
    public UILabel mltext_vipdesc;
    public UILabel mltext_xianjia;
    public UILabel mltext_xianjia1;
    public UILabel mltext_yuanjia;
    public UILabel mltext_yuanjia1;
    public UILabel mltext_zhizunjijin;
    public UISprite sprite_background;
    public UITexture texture_fund_info;
    public UITexture texture_fund_name;
    public UITexture texture_fund_value;

    // Use this for initialization
    void Awake()
    {
        // Guards against a missing edStr instance: without it every GetStr call would throw.
        // Returning keeps the labels' saved text instead.
        if (edStr.Inst == null)
        {
            return;
        }
        if (mltext_jijin)
        {
            mltext_jijin.text = edStr.Inst.GetStr("ui_funds_mltext_JiJin");
        }
        if (mltext_vipdesc)
        {
            // Unlike its neighbours, this key suffix is lower case, matching the field name
            // exactly.
            mltext_vipdesc.text = edStr.Inst.GetStr("ui_funds_mltext_vipdesc");
        }
        // Paired fields such as xianjia and xianjia1 each use their own key with the same numeric
        // suffix, so the two labels can show different strings.
        if (mltext_xianjia)
        {
            mltext_xianjia.text = edStr.Inst.GetStr("ui_funds_mltext_XianJia");
        }
        if (mltext_xianjia1)
        {
            mltext_xianjia1.text = edStr.Inst.GetStr("ui_funds_mltext_XianJia1");
        }
        if (mltext_yuanjia)
        {
            mltext_yuanjia.text = edStr.Inst.GetStr("ui_funds_mltext_YuanJia");
        }
        if (mltext_yuanjia1)
        {
            mltext_yuanjia1.text = edStr.Inst.GetStr("ui_funds_mltext_YuanJia1");
        }
        if (mltext_zhizunjijin)
        {
            mltext_zhizunjijin.text = edStr.Inst.GetStr("ui_funds_mltext_ZhiZunJiJin");
        }
    }

    public void
    LinkUI()
    {
    }
}
