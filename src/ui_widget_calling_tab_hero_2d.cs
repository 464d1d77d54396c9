/*
 * Holds a summoning tab's references and no logic: eight BoxColliders as NGUI click targets, six
 * GameObjects, sixteen UILabels, nine UISprites and five UITextures. Every public field is
 * serialized by Unity and set on the prefab; a field left empty stays null.
 */
using UnityEngine;

public class ui_widget_calling_tab_hero_2d : MonoBehaviour
{
    public BoxCollider btn_add_diamond;
    public BoxCollider btn_arrow_left;
    public BoxCollider btn_arrow_right;
    public BoxCollider btn_close_5starpraise;
    public BoxCollider btn_lineup;
    public BoxCollider btn_notice;
    public BoxCollider btn_usestoneany;
    public BoxCollider btn_usestoneonce;
    /// <summary>
    /// pgo_add_diamond shares its name with btn_add_diamond, and pgo_price1 and pgo_price2 hold the
    /// two price groups.
    /// </summary>
    public GameObject pgo_add_diamond;
    public GameObject pgo_pivot;
    public GameObject pgo_price1;
    public GameObject pgo_price2;
    /// <summary>
    /// Each disable object matches one button by name, btn_usestoneany and btn_usestoneonce.
    /// </summary>
    public GameObject pgo_usestoneany_disable;
    public GameObject pgo_usestoneonce_disable;
    /// <summary>
    /// The labels come in one-and-any pairs for diamonds, free and stone prices, plus extra any
    /// variants suffixed 01 and 1.
    /// </summary>
    public UILabel label_diamond_real_any;
    public UILabel label_diamond_real_num;
    public UILabel label_diamond_real_one;
    public UILabel label_free_price_any;
    public UILabel label_free_price_one;
    public UILabel label_herocrass;
    public UILabel label_heroname_pickup;
    public UILabel label_herotype;
    public UILabel label_stone_any_percent;
    public UILabel label_stone_price_any;
    public UILabel label_stone_price_any01;
    public UILabel label_stone_price_any1;
    public UILabel label_stone_price_one;
    public UILabel label_ticket;
    public UILabel label_ticketname;
    public UILabel mltext_schedule;
    /// <summary>
    /// UISprites draw from an NGUI atlas, while the UITextures below draw a standalone Texture
    /// each.
    /// </summary>
    public UISprite sprite_base_ticket;
    public UISprite sprite_diamond_any;
    public UISprite sprite_diamond_any1;
    public UISprite sprite_diamond_one;
    public UISprite sprite_herocrass;
    public UISprite sprite_heroelm;
    public UISprite sprite_money_any;
    public UISprite sprite_money_one;
    public UISprite sprite_sale_appeal_1;
    public UITexture texture_5starpraise;
    public UITexture texture_banner;
    public UITexture texture_ticket;
    public UITexture texture_ticket_any;
    public UITexture texture_ticket_one;
}
