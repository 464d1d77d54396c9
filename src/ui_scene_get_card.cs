/*
 * Declares two Unity components that only hold references to scene objects: colliders,
 * GameObjects, labels, sprites and a texture. Public fields on a MonoBehaviour are serialized, so
 * they can be assigned in the editor. Neither class sets or reads its fields in its own code. The
 * two classes share no state, and LinkUI has an empty body in both.
 */
using UnityEngine;

public class ui_scene_get_card : MonoBehaviour
{
    public BoxCollider btn_fullscreen;
    public BoxCollider btn_ok;
    public BoxCollider btn_recall;
    public BoxCollider btn_retry;
    public BoxCollider btn_skip;
    public BoxCollider btn_yes;
    /// <summary>
    /// but_skip and btn_skip are two separate fields, so assigning one leaves the other as it was.
    /// </summary>
    public BoxCollider but_skip;
    public GameObject pgo_pivot;
    public GameObject pgo_prefix;
    public GameObject pgo_price1;
    public GameObject pgo_price2;
    /// <summary>
    /// There are six rank objects, pgo_rank_a through pgo_rank_ss, and this class neither chooses
    /// nor toggles any of them.
    /// </summary>
    public GameObject pgo_rank_a;
    public GameObject pgo_rank_b;
    public GameObject pgo_rank_c;
    public GameObject pgo_rank_s;
    public GameObject pgo_rank_splus;
    public GameObject pgo_rank_ss;
    public GameObject pgo_reward_parent;
    public UILabel label_buy;
    public UILabel label_diamond_real_one;
    public UILabel label_draw_tip;
    public UILabel label_free;
    public UILabel label_free_price_one;
    public UILabel label_growth;
    public UILabel label_name;
    public UILabel label_owncard;
    public UILabel label_recall;
    public UILabel label_skip;
    public UILabel label_stone_any_percent;
    public UILabel label_stone_price_one;
    public UILabel label_stone_price_one01;
    public UILabel label_stone_price_one1;
    public UILabel label_type;
    public UILabel label_yes;
    public UISprite sprite_diamond_one;
    public UISprite sprite_money_one;
    public UISprite sprite_rare;
    /// <summary>
    /// Stars come in matched pairs, sprite_star_N and sprite_star_empty_N for N from 0 to 4, which
    /// gives five slots that each have two sprites.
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
    public UITexture texture_ticket_one;

    /// <summary>
    /// Calling this links nothing and leaves every field as serialized.
    /// </summary>
    public void LinkUI()
    {
    }

}

/// <summary>
/// Several field names repeat those of ui_scene_get_card, such as btn_ok, label_name and the star
/// sprites. They are still separate references on a separate component.
/// </summary>
public class ui_scene_get_card_3d : MonoBehaviour
{
    public BoxCollider btn_fullscreen;
    public BoxCollider btn_ok;
    public BoxCollider btn_retry;
    public BoxCollider but_skip;
    /// <summary>
    /// The effect objects are held as plain GameObject references, and this class does not activate
    /// or play them.
    /// </summary>
    public GameObject fx_get_card_10times;
    public GameObject fx_get_card_once;
    public GameObject fx_light_one3;
    public GameObject fx_light_one4;
    public GameObject fx_light_vc_sub1;
    public GameObject fx_light_vc4;
    public GameObject fx_light_vc5;
    public GameObject fx_line_sub1;
    public GameObject fx_line_sub2;
    public GameObject fx_line_sub3;
    public GameObject fx_line_sub4;
    public GameObject fx_line_sub5;
    public GameObject fx_line1;
    public GameObject fx_loop;
    public GameObject fx_once;
    public GameObject fx_star_loop1;
    public GameObject fx_star_loop2;
    public GameObject fx_trail_mo_a1;
    public GameObject fx_trail_mo_a2;
    public GameObject fx_trail_mo0;
    public GameObject fx_trail_mo1;
    public GameObject fx_zuan_sui_mo1;
    public GameObject fx_zuan_sui_mo2;
    public GameObject fx_zuan_sui_mo3;
    public GameObject fx_zuan_sui_mo4;
    public GameObject fx_zuan_sui_mo5;
    public GameObject fx_zuan_sui_mo6;
    public GameObject pgo_camera_showcard;
    public GameObject pgo_cardinfo;
    public GameObject pgo_prefix;
    public GameObject pgo_reward_parent;
    public UILabel label_buy;
    public UILabel label_free;
    public UILabel label_growth;
    public UILabel label_help_tip;
    public UILabel label_name;
    public UILabel label_owncard;
    public UILabel label_type;
    public UISprite sprite_rare;
    /// <summary>
    /// This uses the same five filled and empty star pairs as the other class, indexed 0 to 4.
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

    /// <summary>
    /// This method has an empty body, so calling it changes no field.
    /// </summary>
    public void LinkUI()
    {
    }

}
