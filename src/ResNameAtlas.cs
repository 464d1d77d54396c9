/*
 * Holds resource names as compile-time string constants, so callers refer to a name through an
 * identifier the compiler checks instead of retyping the literal. Nothing here runs: there are no
 * methods, no state and no call order, only name-to-value pairs. Most values match their
 * identifiers exactly, but C# identifiers cannot contain hyphens, start with a digit or be a
 * keyword. Where a value needs one of those, the identifier is changed and the value keeps the
 * spelling it has as a resource name. The entries are listed in name order.
 */
using UnityEngine;

/// <summary>
/// Every member is a const, so each is static and read as ResNameAtlas.bag with no instance. The
/// compiler copies a const's value into every place that uses it, so code compiled against an old
/// value keeps that value until it is rebuilt. Renaming a constant changes only the C# side;
/// changing a value changes which resource every caller names.
/// </summary>
public class ResNameAtlas
{
    
	/// <summary>
	/// The value starts with a digit, which an identifier cannot, so the identifier gets an atlas_
	/// prefix and the value stays "7day".
	/// </summary>
	public const string atlas_7day = "7day";
	/// <summary>
	/// Both identifiers take an atlas_ prefix for the leading digit and replace the value's hyphens
	/// with underscores, so the value is not the identifier minus its prefix.
	/// </summary>
	public const string atlas_9gong_small_lingjiang = "9gong-small-lingjiang";
	public const string atlas_9gong_small_lingjiangliang01 = "9gong-small-lingjiangliang01";
 	/// <summary>
 	/// all_bg6 stands alone; it is a separate value from the bg_ series below, not part of it.
 	/// </summary>
 	public const string all_bg6 = "all_bg6";
 	/// <summary>
 	/// arrow and arrow_green are two distinct values; the suffix is part of the name and is not
 	/// added at run time by anything in this class.
 	/// </summary>
 	public const string arrow = "arrow";
 	public const string arrow_green = "arrow_green";
 	public const string bag = "bag";
 	public const string banner_1 = "banner_1";
 	/// <summary>
 	/// baoshi and baoshi2 are separate names; the bare form has no "1" suffix, so code that builds
 	/// names by adding a number would have to treat the unnumbered one as the first.
 	/// </summary>
 	public const string baoshi = "baoshi";
 	public const string baoshi2 = "baoshi2";
 	/// <summary>
 	/// The bar_ series pads its numbers to two digits ("bar_01"), unlike bg_ and others that use
 	/// one, so "bar_1" would not match.
 	/// </summary>
 	public const string bar_01 = "bar_01";
 	public const string bar_02 = "bar_02";
 	public const string bar_03 = "bar_03";
 	public const string bar_04 = "bar_04";
 	public const string base4 = "base4";
 	public const string bevel_frame = "bevel_frame";
 	/// <summary>
 	/// Numbers compare one character at a time in this list, so bg_10 to bg_15 sit between bg_1 and
 	/// bg_2. Keep new entries in the same order so the list stays searchable by eye.
 	/// </summary>
 	public const string bg_1 = "bg_1";
 	public const string bg_10 = "bg_10";
 	public const string bg_11 = "bg_11";
 	public const string bg_12 = "bg_12";
 	public const string bg_13 = "bg_13";
 	public const string bg_14 = "bg_14";
 	public const string bg_15 = "bg_15";
 	public const string bg_2 = "bg_2";
 	public const string bg_3 = "bg_3";
 	public const string bg_4 = "bg_4";
 	public const string bg_5 = "bg_5";
 	public const string bg_6 = "bg_6";
 	public const string bg_7 = "bg_7";
 	public const string bg_8 = "bg_8";
 	public const string bg_9 = "bg_9";
 	/// <summary>
 	/// bg_back_cd is its own value and not bg_back with a suffix applied in code.
 	/// </summary>
 	public const string bg_back = "bg_back";
 	public const string bg_back_cd = "bg_back_cd";
 	public const string bg_gradient = "bg_gradient";
 	public const string bg_highlight = "bg_highlight";
 	public const string bg_paper = "bg_paper";
 	public const string bg_s = "bg_s";
 	/// <summary>
 	/// The values use a hyphen ("bg-light", "bg-y"), which an identifier cannot hold, so the
 	/// identifiers use an underscore; writing "bg_light" as a literal would name something else.
 	/// </summary>
 	public const string bg_light = "bg-light";
 	public const string bg_y = "bg-y";
 	public const string biggold_icon = "biggold_icon";
 	public const string black_bg = "black_bg";
 	public const string bomb = "bomb";
 	public const string boss_hp_bg = "boss_hp_bg";
 	public const string boss_hp_bg1 = "boss_hp_bg1";
 	/// <summary>
 	/// box and box_2 are separate values, and the box_icon entries below are a third, unrelated
 	/// group despite the shared start.
 	/// </summary>
 	public const string box = "box";
 	public const string box_2 = "box_2";
 	/// <summary>
 	/// box_icon1 to box_icon4 each have a matching _open value, giving four pairs. A caller that
 	/// picks a pair by number must stay within 1 to 4, as no box_icon0 or box_icon5 exists here.
 	/// </summary>
 	public const string box_icon1 = "box_icon1";
 	public const string box_icon1_open = "box_icon1_open";
 	public const string box_icon2 = "box_icon2";
 	public const string box_icon2_open = "box_icon2_open";
 	public const string box_icon3 = "box_icon3";
 	public const string box_icon3_open = "box_icon3_open";
 	public const string box_icon4 = "box_icon4";
 	public const string box_icon4_open = "box_icon4_open";
 	/// <summary>
 	/// The btn_ and button_ prefixes are distinct, so a search for one misses the other.
 	/// </summary>
 	public const string btn_black = "btn_black";
 	public const string btn_light = "btn_light";
 	/// <summary>
 	/// btn_light_dis pairs with btn_light the same way btn_upgrade_dis pairs with btn_upgrade
 	/// below; btn_light1 is a separate value again.
 	/// </summary>
 	public const string btn_light_dis = "btn_light_dis";
 	public const string btn_light1 = "btn_light1";
 	public const string btn_round = "btn_round";
 	public const string btn_upgrade = "btn_upgrade";
 	public const string btn_upgrade_dis = "btn_upgrade_dis";
 	/// <summary>
 	/// The value is "btn-lj" with a hyphen; the identifier swaps it for an underscore.
 	/// </summary>
 	public const string btn_lj = "btn-lj";
 	/// <summary>
 	/// button_new_1 to button_new_3 are three values numbered from 1.
 	/// </summary>
 	public const string button_new_1 = "button_new_1";
 	public const string button_new_2 = "button_new_2";
 	public const string button_new_3 = "button_new_3";
 	public const string card_01 = "card_01";
 	public const string card_02 = "card_02";
 	public const string casino_light = "casino_light";
 	public const string casino_light2 = "casino_light2";
 	public const string chat_bubble = "chat_bubble";
 	public const string chat_bubble_02 = "chat_bubble_02";
 	public const string chat_bubble_03 = "chat_bubble_03";
 	public const string chongzhi = "chongzhi";
 	public const string chuiqiqiu = "chuiqiqiu";
 	/// <summary>
 	/// crown_1 to crown_4 form a four-value series numbered from 1, with no crown_0.
 	/// </summary>
 	public const string crown_1 = "crown_1";
 	public const string crown_2 = "crown_2";
 	public const string crown_3 = "crown_3";
 	public const string crown_4 = "crown_4";
 	public const string dalaba = "dalaba";
 	public const string dark_green = "dark_green";
 	public const string dark_star = "dark_star";
 	public const string di = "di";
 	public const string duihuakuang_bg2 = "duihuakuang_bg2";
 	/// <summary>
 	/// element_bg_1 to element_bg_4 form a four-value series numbered from 1.
 	/// </summary>
 	public const string element_bg_1 = "element_bg_1";
 	public const string element_bg_2 = "element_bg_2";
 	public const string element_bg_3 = "element_bg_3";
 	public const string element_bg_4 = "element_bg_4";
 	/// <summary>
 	/// The value is the five-letter word "empty", not an empty string, so string.IsNullOrEmpty on
 	/// this constant returns false.
 	/// </summary>
 	public const string empty = "empty";
 	/// <summary>
 	/// equip_color_12 and the equip_color_g_1 to _3 group are separate names; the g_ form is not
 	/// derived from the numbered one.
 	/// </summary>
 	public const string equip_color_12 = "equip_color_12";
 	public const string equip_color_g_1 = "equip_color_g_1";
 	public const string equip_color_g_2 = "equip_color_g_2";
 	public const string equip_color_g_3 = "equip_color_g_3";
 	public const string equip_combine_bg = "equip_combine_bg";
 	public const string equip_upgrade_bg = "equip_upgrade_bg";
 	public const string exp = "exp";
 	public const string fengexian = "fengexian";
 	public const string frame_01 = "frame_01";
 	public const string gantan = "gantan";
 	public const string gaoguang = "gaoguang";
 	public const string gem_004 = "gem_004";
 	/// <summary>
 	/// The value is "gezi-wenhao" with a hyphen, so the identifier uses an underscore in its place.
 	/// </summary>
 	public const string gezi_wenhao = "gezi-wenhao";
 	public const string gold_huabian = "gold_huabian";
 	public const string gou = "gou";
 	public const string greenarrowjinjie = "greenarrowjinjie";
 	public const string hand = "hand";
 	/// <summary>
 	/// hand is one value; hand_point is unnumbered and is followed by hand_point2 to hand_point4,
 	/// so there is no hand_point1.
 	/// </summary>
 	public const string hand_point = "hand_point";
 	public const string hand_point2 = "hand_point2";
 	public const string hand_point3 = "hand_point3";
 	public const string hand_point4 = "hand_point4";
 	public const string haoyou = "haoyou";
 	public const string hero_bg = "hero_bg";
 	public const string hero_bg_small = "hero_bg_small";
 	public const string hero_bottom_bg = "hero_bottom_bg";
 	public const string hero_fade_bg = "hero_fade_bg";
 	public const string hero_list_frame_bg = "hero_list_frame_bg";
 	public const string heros_frame = "heros_frame";
 	public const string hp_head_s_bg = "hp_head_s_bg";
 	public const string hp_head_s_bg2 = "hp_head_s_bg2";
 	public const string huabian = "huabian";
 	public const string huangguan = "huangguan";
 	public const string huodong = "huodong";
 	/// <summary>
 	/// Both "ico_" and "icon_" prefixes appear as they stand in the values, so a search by one
 	/// prefix does not find names with the other.
 	/// </summary>
 	public const string ico_chuangguan = "ico_chuangguan";
 	public const string ico_gonghui = "ico_gonghui";
 	public const string ico_gonghui_red = "ico_gonghui_red";
 	public const string ico_tiaozhan = "ico_tiaozhan";
 	public const string ico_yinxiong = "ico_yinxiong";
 	public const string ico_zhaomu = "ico_zhaomu";
 	public const string icon_chibang = "icon_chibang";
 	public const string icon_equip = "icon_equip";
 	public const string icon_heart = "icon_heart";
 	/// <summary>
 	/// The four icon_pvp_ values differ only in their last part and are listed in name order.
 	/// </summary>
 	public const string icon_pvp_ckgz = "icon_pvp_ckgz";
 	public const string icon_pvp_dzjl = "icon_pvp_dzjl";
 	public const string icon_pvp_jp = "icon_pvp_jp";
 	public const string icon_pvp_phb = "icon_pvp_phb";
 	public const string icon_shouchong = "icon_shouchong";
 	public const string icon_sword = "icon_sword";
 	public const string icon_zhaohuan = "icon_zhaohuan";
 	public const string jiahao2 = "jiahao2";
 	public const string jianshedu = "jianshedu";
 	public const string jiao = "jiao";
 	public const string jiesuan_xx = "jiesuan_xx";
 	public const string jiesuan_xx02 = "jiesuan_xx02";
 	public const string jifen = "jifen";
 	public const string jingli = "jingli";
 	public const string jinjielight = "jinjielight";
 	public const string jinsekuang = "jinsekuang";
 	/// <summary>
 	/// jnk, jnk1 and jnk2 are three values, with the bare name in front of the numbered ones.
 	/// </summary>
 	public const string jnk = "jnk";
 	public const string jnk1 = "jnk1";
 	public const string jnk2 = "jnk2";
 	public const string juan_zhou = "juan_zhou";
 	public const string juexingtouxiangdi = "juexingtouxiangdi";
 	public const string junxushangdian = "junxushangdian";
 	public const string kapai_fgx = "kapai_fgx";
 	public const string kapai_zs = "kapai_zs";
 	/// <summary>
 	/// label_01 and label_1 are different strings, as are label_02 and label_2. The b-suffixed
 	/// forms (label_1b, label_2b) are separate values again.
 	/// </summary>
 	public const string label_01 = "label_01";
 	public const string label_02 = "label_02";
 	public const string label_1 = "label_1";
 	public const string label_1b = "label_1b";
 	public const string label_2 = "label_2";
 	public const string label_2b = "label_2b";
 	public const string label_3 = "label_3";
 	public const string label_4 = "label_4";
 	public const string lentan = "lentan";
 	public const string libaoma = "libaoma";
 	public const string life_bar = "life_bar";
 	public const string lingjiang = "lingjiang";
 	/// <summary>
 	/// lock is a C# keyword and cannot be an identifier, so this constant is named atlas_lock while
 	/// its value is "lock"; lock_2 keeps the plain form.
 	/// </summary>
 	public const string atlas_lock = "lock";
 	public const string lock_2 = "lock_2";
 	public const string magic_box_new = "magic_box_new";
 	public const string mail = "mail";
 	/// <summary>
 	/// The main_ group splits into main_ht_ and main_icon_ names, each taken as written.
 	/// </summary>
 	public const string main_ht_jh = "main_ht_jh";
 	public const string main_icon_jq = "main_icon_jq";
 	public const string main_icon_tl = "main_icon_tl";
 	public const string main_icon_tzb = "main_icon_tzb";
 	public const string main_icon_xc = "main_icon_xc";
 	public const string main_icon_zs = "main_icon_zs";
 	public const string maoxianguangxiao = "maoxianguangxiao";
 	public const string maoxianguangxiao2 = "maoxianguangxiao2";
 	public const string meiriwanfa = "meiriwanfa";
 	public const string morale_blue = "morale_blue";
 	public const string morale_red = "morale_red";
 	/// <summary>
 	/// The new_all_ block is the largest group. Within it, names with an underscore after the stem
 	/// (new_all_ann_gb) come before digit-suffixed ones (new_all_ann1).
 	/// </summary>
 	public const string new_all_ann_gb = "new_all_ann_gb";
 	public const string new_all_ann_jn = "new_all_ann_jn";
 	public const string new_all_ann_jn2 = "new_all_ann_jn2";
 	public const string new_all_ann_jn3 = "new_all_ann_jn3";
 	public const string new_all_ann_zc1 = "new_all_ann_zc1";
 	public const string new_all_ann_zc2 = "new_all_ann_zc2";
 	public const string new_all_ann_zc3 = "new_all_ann_zc3";
 	public const string new_all_ann_zc4 = "new_all_ann_zc4";
 	/// <summary>
 	/// new_all_ann1 to new_all_ann4 are numbered from 1 and separate from the new_all_ann_jn and
 	/// new_all_ann_zc groups above.
 	/// </summary>
 	public const string new_all_ann1 = "new_all_ann1";
 	public const string new_all_ann2 = "new_all_ann2";
 	public const string new_all_ann3 = "new_all_ann3";
 	public const string new_all_ann4 = "new_all_ann4";
 	public const string new_all_aocao = "new_all_aocao";
 	public const string new_all_back = "new_all_back";
 	public const string new_all_bk_di = "new_all_bk_di";
 	/// <summary>
 	/// The new_all_bk_di_ names nest several suffixes (jx_you, jx_you_1, jx_you_btn). Each full
 	/// string is its own value, not one assembled from parts.
 	/// </summary>
 	public const string new_all_bk_di_da = "new_all_bk_di_da";
 	public const string new_all_bk_di_jx_you = "new_all_bk_di_jx_you";
 	public const string new_all_bk_di_jx_you_1 = "new_all_bk_di_jx_you_1";
 	public const string new_all_bk_di_jx_you_btn = "new_all_bk_di_jx_you_btn";
 	public const string new_all_bk_di_jx_zuo = "new_all_bk_di_jx_zuo";
 	public const string new_all_bk_di_xiao = "new_all_bk_di_xiao";
 	public const string new_all_bk_di_yf_you1 = "new_all_bk_di_yf_you1";
 	public const string new_all_bk_di_yf_you2 = "new_all_bk_di_yf_you2";
 	public const string new_all_bk_di_yf_zuo = "new_all_bk_di_yf_zuo";
 	/// <summary>
 	/// new_all_bk1_2 to new_all_bk1_6 are different strings from new_all_bk2 and the other bkN
 	/// entries below, though the numbers look alike.
 	/// </summary>
 	public const string new_all_bk1 = "new_all_bk1";
 	public const string new_all_bk1_2 = "new_all_bk1_2";
 	public const string new_all_bk1_3 = "new_all_bk1_3";
 	public const string new_all_bk1_4 = "new_all_bk1_4";
 	public const string new_all_bk1_5 = "new_all_bk1_5";
 	public const string new_all_bk1_6 = "new_all_bk1_6";
 	public const string new_all_bk2 = "new_all_bk2";
 	public const string new_all_bk5_da = "new_all_bk5_da";
 	public const string new_all_bk6_jx = "new_all_bk6_jx";
 	public const string new_all_bk6_xiao = "new_all_bk6_xiao";
 	public const string new_all_bk7_zs = "new_all_bk7_zs";
 	public const string new_all_bk8 = "new_all_bk8";
 	public const string new_all_bq1 = "new_all_bq1";
 	public const string new_all_bq2 = "new_all_bq2";
 	public const string new_all_cz_bg1 = "new_all_cz_bg1";
 	public const string new_all_cz_hp = "new_all_cz_hp";
 	public const string new_all_cz_jt = "new_all_cz_jt";
 	public const string new_all_cz_jt2 = "new_all_cz_jt2";
 	public const string new_all_cz_zs = "new_all_cz_zs";
 	public const string new_all_cz_zs2 = "new_all_cz_zs2";
 	public const string new_all_hdgk_zs = "new_all_hdgk_zs";
 	public const string new_all_hdgk_zs2 = "new_all_hdgk_zs2";
 	public const string new_all_hdgk_zs3 = "new_all_hdgk_zs3";
 	public const string new_all_hdgk_zs4 = "new_all_hdgk_zs4";
 	/// <summary>
 	/// new_all_hp1 to new_all_hp6 form a six-value series numbered from 1.
 	/// </summary>
 	public const string new_all_hp1 = "new_all_hp1";
 	public const string new_all_hp2 = "new_all_hp2";
 	public const string new_all_hp3 = "new_all_hp3";
 	public const string new_all_hp4 = "new_all_hp4";
 	public const string new_all_hp5 = "new_all_hp5";
 	public const string new_all_hp6 = "new_all_hp6";
 	public const string new_all_jt1 = "new_all_jt1";
 	public const string new_all_jt2 = "new_all_jt2";
 	/// <summary>
 	/// new_all_jt2b sits between jt2 and jt3 as its own value; the b is part of the name.
 	/// </summary>
 	public const string new_all_jt2b = "new_all_jt2b";
 	public const string new_all_jt3 = "new_all_jt3";
 	public const string new_all_pvp_bg1 = "new_all_pvp_bg1";
 	public const string new_all_pvp_zs = "new_all_pvp_zs";
 	public const string new_all_tck_di = "new_all_tck_di";
 	public const string new_all_title_di = "new_all_title_di";
 	public const string new_all_title_di2 = "new_all_title_di2";
 	public const string new_all_wd = "new_all_wd";
 	public const string new_all_xr_bg1 = "new_all_xr_bg1";
 	public const string new_all_yd = "new_all_yd";
 	public const string new_all_yx_bg = "new_all_yx_bg";
 	public const string new_all_yx_di = "new_all_yx_di";
 	public const string new_all_yx_lz = "new_all_yx_lz";
 	public const string new_all_yx_lz2 = "new_all_yx_lz2";
 	public const string new_all_yx_lz3 = "new_all_yx_lz3";
 	public const string new_all_zandou_bg = "new_all_zandou_bg";
 	public const string new_all_zc_di = "new_all_zc_di";
 	public const string new_all_zc_zs = "new_all_zc_zs";
 	public const string new_all_zjm_bg1 = "new_all_zjm_bg1";
 	public const string new_all_zjm_bg2 = "new_all_zjm_bg2";
 	public const string new_all_zqzb1 = "new_all_zqzb1";
 	public const string new_all_zqzb2 = "new_all_zqzb2";
 	public const string new_all_zqzb3 = "new_all_zqzb3";
 	public const string new_all_zqzb4 = "new_all_zqzb4";
 	public const string new_all_zqzb6 = "new_all_zqzb6";
 	public const string new_all_zqzb7 = "new_all_zqzb7";
 	/// <summary>
 	/// The new_all_zr_ subgroup has its own ann, bg, bq and di series, each numbered independently.
 	/// </summary>
 	public const string new_all_zr_ann1 = "new_all_zr_ann1";
 	public const string new_all_zr_ann2 = "new_all_zr_ann2";
 	public const string new_all_zr_ann3 = "new_all_zr_ann3";
 	public const string new_all_zr_ann4 = "new_all_zr_ann4";
 	public const string new_all_zr_ann5 = "new_all_zr_ann5";
 	public const string new_all_zr_ann6 = "new_all_zr_ann6";
 	public const string new_all_zr_bg = "new_all_zr_bg";
 	public const string new_all_zr_bg1 = "new_all_zr_bg1";
 	public const string new_all_zr_bg2 = "new_all_zr_bg2";
 	/// <summary>
 	/// new_all_zr_bq starts at 0 while the zr_ann and zr_di series start at 1, so an index shared
 	/// across them would be off by one for one of them.
 	/// </summary>
 	public const string new_all_zr_bq0 = "new_all_zr_bq0";
 	public const string new_all_zr_bq1 = "new_all_zr_bq1";
 	public const string new_all_zr_bq2 = "new_all_zr_bq2";
 	public const string new_all_zr_bq3 = "new_all_zr_bq3";
 	public const string new_all_zr_di = "new_all_zr_di";
 	public const string new_all_zr_di2 = "new_all_zr_di2";
 	public const string new_all_zr_di3 = "new_all_zr_di3";
 	public const string new_all_zr_di4 = "new_all_zr_di4";
 	public const string new_all_zr_di5 = "new_all_zr_di5";
 	public const string new_all_zs = "new_all_zs";
 	public const string new_all_zs1 = "new_all_zs1";
 	public const string new_all_zs2 = "new_all_zs2";
 	/// <summary>
 	/// new_hp_bg6 and new_hp_bg7 are the only entries under that stem here.
 	/// </summary>
 	public const string new_hp_bg6 = "new_hp_bg6";
 	public const string new_hp_bg7 = "new_hp_bg7";
 	public const string new_stage = "new_stage";
 	public const string new_xing_bg1 = "new_xing_bg1";
 	public const string new_xing_bg2 = "new_xing_bg2";
 	public const string new_zy_bg1 = "new_zy_bg1";
 	public const string new_zy_bg2 = "new_zy_bg2";
 	public const string new_zy_bg3 = "new_zy_bg3";
 	public const string new_zy_bg4 = "new_zy_bg4";
 	public const string nongchang_sx_bg2 = "nongchang_sx_bg2";
 	public const string normalgold_icon = "normalgold_icon";
 	public const string nwe2_gg_bg1 = "nwe2_gg_bg1";
 	public const string paihang = "paihang";
 	public const string paihang_t01 = "paihang_t01";
 	public const string paihangbang = "paihangbang";
 	public const string panel_type1 = "panel_type1";
 	public const string panel_type2 = "panel_type2";
 	public const string panel_white = "panel_white";
 	public const string pao_ma_deng_bg = "pao_ma_deng_bg";
 	public const string pick = "pick";
 	public const string pipei_anniu_bg = "pipei_anniu_bg";
 	public const string puzzle = "puzzle";
 	public const string pvp_dan_1 = "pvp_dan_1";
 	/// <summary>
 	/// The value keeps its capitals ("PVPdi"), and the identifier does the same.
 	/// </summary>
 	public const string PVPdi = "PVPdi";
 	public const string qinadao = "qinadao";
 	public const string qiyuan_anniu1 = "qiyuan_anniu1";
 	public const string qiyuan_anniu2 = "qiyuan_anniu2";
 	public const string qiyuan_anniu3 = "qiyuan_anniu3";
 	/// <summary>
 	/// qm_01 to qm_04 pad to two digits like bar_.
 	/// </summary>
 	public const string qm_01 = "qm_01";
 	public const string qm_02 = "qm_02";
 	public const string qm_03 = "qm_03";
 	public const string qm_04 = "qm_04";
 	public const string quanniu = "quanniu";
 	/// <summary>
 	/// rankmark_a, _b, _c and _s carry the "rankmark_" prefix in their values.
 	/// </summary>
 	public const string rankmark_a = "rankmark_a";
 	public const string rankmark_b = "rankmark_b";
 	public const string rankmark_c = "rankmark_c";
 	public const string rankmark_s = "rankmark_s";
 	/// <summary>
 	/// Unlike the rankmark_ entries above, these two values have no prefix: rankmark_splus is "s"
 	/// and rankmark_ss is "ss". Prepending "rankmark_" to a grade letter therefore matches neither.
 	/// </summary>
 	public const string rankmark_splus = "s";
 	public const string rankmark_ss = "ss";
 	public const string rare_01 = "rare_01";
 	public const string red_ribbon = "red_ribbon";
 	public const string renwu = "renwu";
 	public const string salou = "salou";
 	public const string select_kuan = "select_kuan";
 	public const string setup = "setup";
 	public const string shaizi = "shaizi";
 	public const string shaizi2 = "shaizi2";
 	public const string shengji = "shengji";
 	public const string shenshu = "shenshu";
 	public const string shizhuang01 = "shizhuang01";
 	public const string shop = "shop";
 	/// <summary>
 	/// Both values use hyphens ("shouchong-bg", "shouchong-lian"), which the identifiers swap for
 	/// underscores.
 	/// </summary>
 	public const string shouchong_bg = "shouchong-bg";
 	public const string shouchong_lian = "shouchong-lian";
 	public const string small_question_mark = "small_question_mark";
 	public const string ss_bg = "ss_bg";
 	/// <summary>
 	/// star, star_01 and star_big are separate from the star0 to star10 series. In that series
 	/// star10 follows star1 because numbers compare a character at a time, so the eleven values run
 	/// from 0 to 10.
 	/// </summary>
 	public const string star = "star";
 	public const string star_01 = "star_01";
 	public const string star_big = "star_big";
 	public const string star0 = "star0";
 	public const string star1 = "star1";
 	public const string star10 = "star10";
 	public const string star2 = "star2";
 	public const string star3 = "star3";
 	public const string star4 = "star4";
 	public const string star5 = "star5";
 	public const string star6 = "star6";
 	public const string star7 = "star7";
 	public const string star8 = "star8";
 	public const string star9 = "star9";
 	public const string starframe_01 = "starframe_01";
 	public const string tab_bg = "tab_bg";
 	public const string talk_new1 = "talk_new1";
 	/// <summary>
 	/// The value is "tiao-light" with a hyphen.
 	/// </summary>
 	public const string tiao_light = "tiao-light";
 	public const string tip_frame_01 = "tip_frame_01";
 	public const string tip_frame_02 = "tip_frame_02";
 	public const string tishikuang = "tishikuang";
 	public const string title_frame_big = "title_frame_big";
 	/// <summary>
 	/// token_1 to token_8 form an eight-value series numbered from 1.
 	/// </summary>
 	public const string token_1 = "token_1";
 	public const string token_2 = "token_2";
 	public const string token_3 = "token_3";
 	public const string token_4 = "token_4";
 	public const string token_5 = "token_5";
 	public const string token_6 = "token_6";
 	public const string token_7 = "token_7";
 	public const string token_8 = "token_8";
 	public const string touxiangkuang = "touxiangkuang";
 	public const string tresurepk = "tresurepk";
 	public const string tsk_bg = "tsk_bg";
 	/// <summary>
 	/// VIPdi keeps its capitals in both the identifier and the value, like PVPdi above.
 	/// </summary>
 	public const string VIPdi = "VIPdi";
 	/// <summary>
 	/// vocation_bg_1 to vocation_bg_4 form a four-value series numbered from 1.
 	/// </summary>
 	public const string vocation_bg_1 = "vocation_bg_1";
 	public const string vocation_bg_2 = "vocation_bg_2";
 	public const string vocation_bg_3 = "vocation_bg_3";
 	public const string vocation_bg_4 = "vocation_bg_4";
 	/// <summary>
 	/// white_arrow is unnumbered and is followed by white_arrow1 and white_arrow2, so here the 1
 	/// suffix does exist.
 	/// </summary>
 	public const string white_arrow = "white_arrow";
 	public const string white_arrow1 = "white_arrow1";
 	public const string white_arrow2 = "white_arrow2";
 	public const string white_ribbon = "white_ribbon";
 	public const string word_new = "word_new";
 	public const string xianzhongqudi = "xianzhongqudi";
 	public const string xiaobiaotidi = "xiaobiaotidi";
 	/// <summary>
 	/// The xingtu_ names share the prefix, and xingtu_dian_1 is the only numbered one among them.
 	/// </summary>
 	public const string xingtu_baiyang = "xingtu_baiyang";
 	public const string xingtu_chunv = "xingtu_chunv";
 	public const string xingtu_dian_1 = "xingtu_dian_1";
 	public const string xingtu_jinniu = "xingtu_jinniu";
 	public const string xingtu_juxie = "xingtu_juxie";
 	public const string xingtu_mojie = "xingtu_mojie";
 	public const string xingtu_sheshou = "xingtu_sheshou";
 	public const string xingtu_shizi = "xingtu_shizi";
 	public const string xingtu_shuangyu = "xingtu_shuangyu";
 	public const string xingtu_shuangzi = "xingtu_shuangzi";
 	public const string xingtu_shuiping = "xingtu_shuiping";
 	public const string xingtu_tiancheng = "xingtu_tiancheng";
 	public const string xingtu_tianxie = "xingtu_tianxie";
 	public const string xuan_zhongxiaoguo = "xuan_zhongxiaoguo";
 	public const string xuanqudaditou = "xuanqudaditou";
 	public const string xuanqudaditou2 = "xuanqudaditou2";
 	/// <summary>
 	/// Both xunbao values use hyphens throughout ("xunbao-kuang-di"), so every hyphen becomes an
 	/// underscore in the identifiers.
 	/// </summary>
 	public const string xunbao_kuang = "xunbao-kuang";
 	public const string xunbao_kuang_di = "xunbao-kuang-di";
 	public const string yanjiu = "yanjiu";
 	public const string zhandou_qi = "zhandou_qi";
 	public const string zhanli = "zhanli";
 	public const string zhanli_exp = "zhanli_exp";
 	public const string zhanlidi = "zhanlidi";
 	/// <summary>
 	/// zhanting_bg1 to zhanting_bg4 form a four-value series numbered from 1 with no separator
 	/// before the digit.
 	/// </summary>
 	public const string zhanting_bg1 = "zhanting_bg1";
 	public const string zhanting_bg2 = "zhanting_bg2";
 	public const string zhanting_bg3 = "zhanting_bg3";
 	public const string zhanting_bg4 = "zhanting_bg4";
 	public const string zhengrong = "zhengrong";
 	public const string zhuanyishijiao = "zhuanyishijiao";

}
