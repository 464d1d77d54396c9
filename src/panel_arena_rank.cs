/*
 * Stores one panel's widget references and, on Awake, writes localized text into its thirteen
 * mltext labels. Each string comes from edStr.Inst.GetStr with a key built from
 * panel_arena_rank_mltext_ plus a suffix. Each assignment is independent, so an unassigned label
 * is skipped without affecting the rest. The buttons, reward item objects, textures and the
 * UIWrapContent are only held for other code, and LinkUI is empty.
 */
using UnityEngine;

public class panel_arena_rank : MonoBehaviour
{
    public BoxCollider btn_all;
    public BoxCollider btn_close;
    public BoxCollider btn_friend;
    public BoxCollider btn_peak;
    public BoxCollider btn_rank;
    public BoxCollider btn_reward;
    public UILabel label_jj_paimin;
    public UILabel label_level;
    public UILabel label_name;
    public UILabel label_prefix;
    public UILabel label_score;
    public UILabel label_vip_name;
    public UILabel mltext_dianfengbang;
    public UILabel mltext_dianfengbang1;
    public UILabel mltext_haoyoubang;
    public UILabel mltext_haoyoubang1;
    public UILabel mltext_mc;
    public UILabel mltext_mr20dtgy;
    public UILabel mltext_paixingbang;
    public UILabel mltext_rank;
    public UILabel mltext_rank1;
    public UILabel mltext_reward;
    public UILabel mltext_reward1;
    public UILabel mltext_tongfubang;
    public UILabel mltext_tongfubang1;
    public UISprite sprite_image;
    public UITexture texture_image;
    public UITexture texture_rankicon;
    public UITexture texture_ranknum;
    /// <summary>
    /// Five fixed reward item objects, which this class holds but never reads.
    /// </summary>
    public GameObject widget_reward_item_1;
    public GameObject widget_reward_item_2;
    public GameObject widget_reward_item_3;
    public GameObject widget_reward_item_4;
    public GameObject widget_reward_item_5;
    /// <summary>
    /// The wrap list for the scrolling items; no code in this class configures it.
    /// </summary>
    public UIWrapContent wrap_list_item;

    /// <summary>
    /// Runs once when Unity loads the object, and this class sets the label text only here, so a
    /// later language change is not reflected by it.
    /// </summary>
    private void Awake()
    {
        // With no edStr.Inst, every label keeps the text stored in the prefab.
        if (edStr.Inst != null)
        {
            // An unassigned or destroyed label tests false and is skipped instead of throwing.
            if (mltext_dianfengbang)
            {
                // For example, mltext_dianfengbang gets the string for key
                // panel_arena_rank_mltext_DianFengBang. The key suffix keeps its mixed case, so
                // keys cannot be rebuilt from the lowercase field names.
                mltext_dianfengbang.text = edStr.Inst.GetStr("panel_arena_rank_mltext_DianFengBang");
            }
            if (mltext_dianfengbang1)
            {
                mltext_dianfengbang1.text = edStr.Inst.GetStr("panel_arena_rank_mltext_DianFengBang1");
            }
            if (mltext_haoyoubang)
            {
                mltext_haoyoubang.text = edStr.Inst.GetStr("panel_arena_rank_mltext_HaoYouBang");
            }
            if (mltext_haoyoubang1)
            {
                mltext_haoyoubang1.text = edStr.Inst.GetStr("panel_arena_rank_mltext_HaoYouBang1");
            }
            if (mltext_mc)
            {
                mltext_mc.text = edStr.Inst.GetStr("panel_arena_rank_mltext_mc");
            }
            if (mltext_mr20dtgy)
            {
                // The key suffix MR20DTGY is all capitals, unlike the field name.
                mltext_mr20dtgy.text = edStr.Inst.GetStr("panel_arena_rank_mltext_MR20DTGY");
            }
            if (mltext_paixingbang)
            {
                mltext_paixingbang.text = edStr.Inst.GetStr("panel_arena_rank_mltext_PaiXingBang");
            }
            if (mltext_rank)
            {
                mltext_rank.text = edStr.Inst.GetStr("panel_arena_rank_mltext_rank");
            }
            if (mltext_rank1)
            {
                mltext_rank1.text = edStr.Inst.GetStr("panel_arena_rank_mltext_rank1");
            }
            if (mltext_reward)
            {
                mltext_reward.text = edStr.Inst.GetStr("panel_arena_rank_mltext_reward");
            }
            if (mltext_reward1)
            {
                mltext_reward1.text = edStr.Inst.GetStr("panel_arena_rank_mltext_reward1");
            }
            if (mltext_tongfubang)
            {
                mltext_tongfubang.text = edStr.Inst.GetStr("panel_arena_rank_mltext_TongFuBang");
            }
            if (mltext_tongfubang1)
            {
                mltext_tongfubang1.text = edStr.Inst.GetStr("panel_arena_rank_mltext_TongFuBang1");
            }
        }
    }

    public void LinkUI()
    {
    }
}
