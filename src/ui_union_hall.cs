/*
 * Sets the text of all 71 mltext_ labels from keyed strings fetched through edStr.Inst when the
 * component wakes, and otherwise only holds inspector-assigned references to 32 button colliders,
 * member-row objects, two text inputs, many labels, sprites, nine emblem textures plus an icon
 * texture, five toggles and one wrap-content list. The lookups run in the order the fields are
 * declared, each guarded on its own, so an unassigned label is skipped without affecting the rest.
 * Nothing here reads the inputs, toggles or other labels, and nothing is written except label
 * text.
 */
using UnityEngine;

public class ui_union_hall : MonoBehaviour
{
	/// <summary>
	/// Each button is a BoxCollider assigned in the inspector; this class attaches no click
	/// handling to any of them.
	/// </summary>
	public UnityEngine.BoxCollider btn_back;
	public UnityEngine.BoxCollider btn_changecancel;
	public UnityEngine.BoxCollider btn_changecon;
	public UnityEngine.BoxCollider btn_changeconcancel;
	public UnityEngine.BoxCollider btn_changeconok;
	public UnityEngine.BoxCollider btn_changedec;
	public UnityEngine.BoxCollider btn_changeicon;
	public UnityEngine.BoxCollider btn_changeiconcancel;
	public UnityEngine.BoxCollider btn_changmark;
	public UnityEngine.BoxCollider btn_confirm_upgradeinfo;
	public UnityEngine.BoxCollider btn_declaration;
	public UnityEngine.BoxCollider btn_head;
	public UnityEngine.BoxCollider btn_icondownleft;
	public UnityEngine.BoxCollider btn_icondownright;
	public UnityEngine.BoxCollider btn_iconupleft;
	public UnityEngine.BoxCollider btn_iconupright;
	public UnityEngine.BoxCollider btn_incconlevel;
	public UnityEngine.BoxCollider btn_mail_to_all;
	public UnityEngine.BoxCollider btn_mailcancel;
	public UnityEngine.BoxCollider btn_mailok;
	/// <summary>
	/// The seven btn_position_ colliders are separate fields rather than an array, so adding
	/// another one means a new field and a new inspector assignment.
	/// </summary>
	public UnityEngine.BoxCollider btn_position_chairman;
	public UnityEngine.BoxCollider btn_position_change;
	public UnityEngine.BoxCollider btn_position_elite;
	public UnityEngine.BoxCollider btn_position_fire;
	public UnityEngine.BoxCollider btn_position_leader;
	public UnityEngine.BoxCollider btn_position_normal;
	public UnityEngine.BoxCollider btn_position_vicechairman;
	public UnityEngine.BoxCollider btn_quitunion;
	public UnityEngine.BoxCollider btn_request;
	public UnityEngine.BoxCollider btn_subconlevel;
	public UnityEngine.BoxCollider btn_upgradecancel;
	public UnityEngine.BoxCollider btn_upgradeok;
	/// <summary>
	/// Nothing here shows or hides pgo_upgrade_info, so its active state is left as the scene holds
	/// it.
	/// </summary>
	public UnityEngine.GameObject pgo_upgrade_info;
	/// <summary>
	/// There are seven numbered member rows plus a separate widget_member_item_my, against six
	/// widget_memberpar_ entries, so the two numbered groups do not pair one to one.
	/// </summary>
	public UnityEngine.GameObject widget_member_item_1;
	public UnityEngine.GameObject widget_member_item_2;
	public UnityEngine.GameObject widget_member_item_3;
	public UnityEngine.GameObject widget_member_item_4;
	public UnityEngine.GameObject widget_member_item_5;
	public UnityEngine.GameObject widget_member_item_6;
	public UnityEngine.GameObject widget_member_item_7;
	public UnityEngine.GameObject widget_member_item_my;
	public UnityEngine.GameObject widget_memberpar_1;
	public UnityEngine.GameObject widget_memberpar_2;
	public UnityEngine.GameObject widget_memberpar_3;
	public UnityEngine.GameObject widget_memberpar_4;
	public UnityEngine.GameObject widget_memberpar_5;
	public UnityEngine.GameObject widget_memberpar_6;
	/// <summary>
	/// Nothing in this class reads the text of either UIInput field or sets any limit on it.
	/// </summary>
	public UIInput input_change_declaration;
	public UIInput input_mailcontent;
	/// <summary>
	/// None of the label_ labels gets text from Awake, so this class leaves them at their
	/// serialized text.
	/// </summary>
	public UILabel label_ask;
	public UILabel label_askicon;
	public UILabel label_changetitle;
	public UILabel label_cost;
	public UILabel label_curjobcolonel;
	public UILabel label_curjobcreamnum;
	public UILabel label_curvicechairmannum;
	public UILabel label_input;
	public UILabel label_input_content;
	/// <summary>
	/// Four label_itemN_value_before and _after pairs, together with label_level_before and _after,
	/// are plain labels; this class puts no values in them.
	/// </summary>
	public UILabel label_item1_value_after;
	public UILabel label_item1_value_before;
	public UILabel label_item2_value_after;
	public UILabel label_item2_value_before;
	public UILabel label_item3_value_after;
	public UILabel label_item3_value_before;
	public UILabel label_item4_value_after;
	public UILabel label_item4_value_before;
	public UILabel label_leftwords;
	public UILabel label_level_after;
	public UILabel label_level_before;
	public UILabel label_maxjobcolonel;
	public UILabel label_maxjobcreamnum;
	public UILabel label_maxvicechairmannum;
	public UILabel label_member_online;
	public UILabel label_please;
	public UILabel label_recruit_level_limit;
	public UILabel label_union_build;
	public UILabel label_union_declaration;
	public UILabel label_union_force;
	public UILabel label_union_leader;
	public UILabel label_union_level;
	public UILabel label_union_members;
	public UILabel label_union_name;
	public UILabel label_union_rank;
	public UILabel label_unionconstruct;
	public UILabel label_upgrade_item1;
	public UILabel label_upgrade_item2;
	public UILabel label_upgrade_item3;
	public UILabel label_upgrade_item4;
	public UILabel label_upgradecon;
	public UILabel label_upgradestr;
	public UILabel label_upgredeinfotitle;
	/// <summary>
	/// Numbered variants such as mltext_chengyuan1 to mltext_chengyuan3 are distinct labels with
	/// distinct keys, so changing the text behind one key does not change the others.
	/// </summary>
	public UILabel mltext_chengyuan;
	public UILabel mltext_chengyuan1;
	public UILabel mltext_chengyuan2;
	public UILabel mltext_chengyuan3;
	public UILabel mltext_ci;
	public UILabel mltext_dengji;
	public UILabel mltext_dengji1;
	public UILabel mltext_dengji2;
	public UILabel mltext_dikuang;
	public UILabel mltext_fasong;
	public UILabel mltext_fuhuichang;
	public UILabel mltext_fuhuichang1;
	public UILabel mltext_gonggao;
	public UILabel mltext_gonghuichengyuan;
	public UILabel mltext_gonghuichengyuan1;
	public UILabel mltext_gonghuidating;
	public UILabel mltext_gonghuidengji;
	public UILabel mltext_gonghuihuichang;
	public UILabel mltext_gonghuijianshe;
	public UILabel mltext_gonghuijianshezhi;
	public UILabel mltext_gonghuipaiming;
	public UILabel mltext_gonghuirenshu;
	public UILabel mltext_gonghuizhanli;
	public UILabel mltext_huichang;
	public UILabel mltext_jianzhu;
	public UILabel mltext_jianzhu1;
	public UILabel mltext_jieshou;
	public UILabel mltext_jingying;
	public UILabel mltext_jingying1;
	public UILabel mltext_jinrigongxian;
	public UILabel mltext_jinrigongxian1;
	public UILabel mltext_jujue;
	public UILabel mltext_leijigongxian;
	public UILabel mltext_lixianshijian;
	public UILabel mltext_mailtitle;
	public UILabel mltext_qsryjnr;
	public UILabel mltext_queding1;
	public UILabel mltext_queding2;
	public UILabel mltext_queren;
	public UILabel mltext_queren3;
	public UILabel mltext_queren4;
	public UILabel mltext_qunfayoujian;
	public UILabel mltext_quxiao;
	public UILabel mltext_quxiao1;
	public UILabel mltext_quxiao3;
	public UILabel mltext_quxiao4;
	public UILabel mltext_shenqingjiaru;
	public UILabel mltext_shifouhuafei;
	public UILabel mltext_shijian;
	public UILabel mltext_shijian1;
	public UILabel mltext_tichugonghui;
	public UILabel mltext_tuanchang;
	public UILabel mltext_tuanchang1;
	public UILabel mltext_tuichugonghui;
	public UILabel mltext_wenyang;
	public UILabel mltext_xgghhz;
	public UILabel mltext_xinxi;
	public UILabel mltext_xinxi1;
	public UILabel mltext_zhanli;
	public UILabel mltext_zhaoshou;
	public UILabel mltext_zhaoshou1;
	public UILabel mltext_zhaoshoushezhi;
	public UILabel mltext_zhaoshoushezhi1;
	public UILabel mltext_zhaoshouxuanze;
	public UILabel mltext_zhiwei;
	public UILabel mltext_zhiwei1;
	public UILabel mltext_zhiweigenggaiwei;
	public UILabel mltext_zhiweirenmian;
	public UILabel mltext_zidongpizhunruhui;
	public UILabel mltext_zjsgdjys;
	public UILabel mltext_zuorigongxian;
	/// <summary>
	/// Sprites are held by reference only; the hint sprites are numbered 1, 3, 4 and 5, and this
	/// class changes the visibility of none of them.
	/// </summary>
	public UISprite sprite_1;
	public UISprite sprite_hint1;
	public UISprite sprite_hint3;
	public UISprite sprite_hint4;
	public UISprite sprite_hint5;
	/// <summary>
	/// Nine emblem textures in three groups of three, plus texture_icon; this class assigns no
	/// texture to any of them.
	/// </summary>
	public UITexture texture_emblem1;
	public UITexture texture_emblem2;
	public UITexture texture_icon;
	public UITexture texture_union_emblem0;
	public UITexture texture_union_emblem1;
	public UITexture texture_union_emblem2;
	public UITexture texture_unioninfo_emblem0;
	public UITexture texture_unioninfo_emblem1;
	public UITexture texture_unioninfo_emblem2;
	/// <summary>
	/// Five toggles are held by reference only; no group or checked state is set here.
	/// </summary>
	public UIToggle toggle_1;
	public UIToggle toggle_2;
	public UIToggle toggle_3;
	public UIToggle toggle_4;
	public UIToggle toggle_5;
	/// <summary>
	/// A single wrap-content list, which repositions a fixed pool of children during scrolling
	/// rather than creating one per entry; this class does not link the widget_member_item_ rows to
	/// it.
	/// </summary>
	public UIWrapContent wrap_list_item;
	
	/// <summary>
	/// Unity calls Awake once for this component when it is loaded, before Start, so the localized
	/// label text is in place before Start runs on this object.
	/// </summary>
	void Awake()
	{
		// A null edStr.Inst ends Awake at once, and every mltext_ label then keeps its serialized
		// text; since Awake does not run again for this instance, a string source that appears
		// later is not applied here.
		if (edStr.Inst == null) {
			return;
		}
		// The (bool) cast is UnityEngine.Object's truth test, which is false both for an empty
		// slot and for a destroyed label, so missing labels are skipped rather than causing an
		// exception.
		if ((bool)mltext_chengyuan) {
			// Each key is ui_union_hall_mltext_ followed by the field's suffix in its own letter
			// case, here Chengyuan; the key is a literal, so renaming the field leaves the key
			// unchanged.
			mltext_chengyuan.text = edStr.Inst.GetStr("ui_union_hall_mltext_Chengyuan");
		}
		if ((bool)mltext_chengyuan1) {
			// Letter case differs between related keys, Chengyuan above and ChengYuan1 here, and
			// every key is passed exactly as written.
			mltext_chengyuan1.text = edStr.Inst.GetStr("ui_union_hall_mltext_ChengYuan1");
		}
		if ((bool)mltext_chengyuan2) {
			mltext_chengyuan2.text = edStr.Inst.GetStr("ui_union_hall_mltext_ChengYuan2");
		}
		if ((bool)mltext_chengyuan3) {
			mltext_chengyuan3.text = edStr.Inst.GetStr("ui_union_hall_mltext_ChengYuan3");
		}
		if ((bool)mltext_ci) {
			mltext_ci.text = edStr.Inst.GetStr("ui_union_hall_mltext_Ci");
		}
		if ((bool)mltext_dengji) {
			mltext_dengji.text = edStr.Inst.GetStr("ui_union_hall_mltext_DengJi");
		}
		if ((bool)mltext_dengji1) {
			mltext_dengji1.text = edStr.Inst.GetStr("ui_union_hall_mltext_DengJi1");
		}
		if ((bool)mltext_dengji2) {
			mltext_dengji2.text = edStr.Inst.GetStr("ui_union_hall_mltext_DengJi2");
		}
		if ((bool)mltext_dikuang) {
			mltext_dikuang.text = edStr.Inst.GetStr("ui_union_hall_mltext_DiKuang");
		}
		if ((bool)mltext_fasong) {
			mltext_fasong.text = edStr.Inst.GetStr("ui_union_hall_mltext_FaSong");
		}
		if ((bool)mltext_fuhuichang) {
			mltext_fuhuichang.text = edStr.Inst.GetStr("ui_union_hall_mltext_FuHuiChang");
		}
		if ((bool)mltext_fuhuichang1) {
			mltext_fuhuichang1.text = edStr.Inst.GetStr("ui_union_hall_mltext_FuHuiChang1");
		}
		if ((bool)mltext_gonggao) {
			mltext_gonggao.text = edStr.Inst.GetStr("ui_union_hall_mltext_GongGao");
		}
		if ((bool)mltext_gonghuichengyuan) {
			mltext_gonghuichengyuan.text = edStr.Inst.GetStr("ui_union_hall_mltext_GongHuiChengYuan");
		}
		if ((bool)mltext_gonghuichengyuan1) {
			mltext_gonghuichengyuan1.text = edStr.Inst.GetStr("ui_union_hall_mltext_GongHuiChengYuan1");
		}
		if ((bool)mltext_gonghuidating) {
			mltext_gonghuidating.text = edStr.Inst.GetStr("ui_union_hall_mltext_GongHuiDaTing");
		}
		if ((bool)mltext_gonghuidengji) {
			mltext_gonghuidengji.text = edStr.Inst.GetStr("ui_union_hall_mltext_GongHuiDengJi");
		}
		if ((bool)mltext_gonghuihuichang) {
			mltext_gonghuihuichang.text = edStr.Inst.GetStr("ui_union_hall_mltext_GongHuiHuiChang");
		}
		if ((bool)mltext_gonghuijianshe) {
			mltext_gonghuijianshe.text = edStr.Inst.GetStr("ui_union_hall_mltext_GongHuiJianShe");
		}
		if ((bool)mltext_gonghuijianshezhi) {
			mltext_gonghuijianshezhi.text = edStr.Inst.GetStr("ui_union_hall_mltext_GongHuiJianSheZhi");
		}
		if ((bool)mltext_gonghuipaiming) {
			// This label uses the hall prefix, so it reads a different entry from the boss rank
			// panel's field of the same name, which uses ui_union_boss_rank_mltext_GongHuiPaiMing.
			mltext_gonghuipaiming.text = edStr.Inst.GetStr("ui_union_hall_mltext_GongHuiPaiMing");
		}
		if ((bool)mltext_gonghuirenshu) {
			mltext_gonghuirenshu.text = edStr.Inst.GetStr("ui_union_hall_mltext_GongHuiRenShu");
		}
		if ((bool)mltext_gonghuizhanli) {
			mltext_gonghuizhanli.text = edStr.Inst.GetStr("ui_union_hall_mltext_GongHuiZhanLi");
		}
		if ((bool)mltext_huichang) {
			mltext_huichang.text = edStr.Inst.GetStr("ui_union_hall_mltext_HuiChang");
		}
		if ((bool)mltext_jianzhu) {
			// Jianzhu here and JianZhu1 below, like Shijian and ShiJian1 and Zhaoshou and
			// ZhaoShou1, are the other pairs whose letter case differs between the base key and
			// its numbered variant.
			mltext_jianzhu.text = edStr.Inst.GetStr("ui_union_hall_mltext_Jianzhu");
		}
		if ((bool)mltext_jianzhu1) {
			mltext_jianzhu1.text = edStr.Inst.GetStr("ui_union_hall_mltext_JianZhu1");
		}
		if ((bool)mltext_jieshou) {
			mltext_jieshou.text = edStr.Inst.GetStr("ui_union_hall_mltext_JieShou");
		}
		if ((bool)mltext_jingying) {
			mltext_jingying.text = edStr.Inst.GetStr("ui_union_hall_mltext_JingYing");
		}
		if ((bool)mltext_jingying1) {
			mltext_jingying1.text = edStr.Inst.GetStr("ui_union_hall_mltext_JingYing1");
		}
		if ((bool)mltext_jinrigongxian) {
			mltext_jinrigongxian.text = edStr.Inst.GetStr("ui_union_hall_mltext_JinRiGongXian");
		}
		if ((bool)mltext_jinrigongxian1) {
			mltext_jinrigongxian1.text = edStr.Inst.GetStr("ui_union_hall_mltext_JinRiGongXian1");
		}
		if ((bool)mltext_jujue) {
			mltext_jujue.text = edStr.Inst.GetStr("ui_union_hall_mltext_JuJue");
		}
		if ((bool)mltext_leijigongxian) {
			mltext_leijigongxian.text = edStr.Inst.GetStr("ui_union_hall_mltext_LeiJiGongXian");
		}
		if ((bool)mltext_lixianshijian) {
			mltext_lixianshijian.text = edStr.Inst.GetStr("ui_union_hall_mltext_LiXianShiJian");
		}
		if ((bool)mltext_mailtitle) {
			// The mailtitle suffix is all lowercase in its key, unlike most keys in this method.
			mltext_mailtitle.text = edStr.Inst.GetStr("ui_union_hall_mltext_mailtitle");
		}
		if ((bool)mltext_qsryjnr) {
			// Abbreviated suffixes such as QSRYJNR stay in capitals in the key, matching the
			// field's letters apart from case.
			mltext_qsryjnr.text = edStr.Inst.GetStr("ui_union_hall_mltext_QSRYJNR");
		}
		if ((bool)mltext_queding1) {
			mltext_queding1.text = edStr.Inst.GetStr("ui_union_hall_mltext_QueDing1");
		}
		if ((bool)mltext_queding2) {
			mltext_queding2.text = edStr.Inst.GetStr("ui_union_hall_mltext_QueDing2");
		}
		if ((bool)mltext_queren) {
			mltext_queren.text = edStr.Inst.GetStr("ui_union_hall_mltext_QueRen");
		}
		if ((bool)mltext_queren3) {
			mltext_queren3.text = edStr.Inst.GetStr("ui_union_hall_mltext_QueRen3");
		}
		if ((bool)mltext_queren4) {
			mltext_queren4.text = edStr.Inst.GetStr("ui_union_hall_mltext_QueRen4");
		}
		if ((bool)mltext_qunfayoujian) {
			mltext_qunfayoujian.text = edStr.Inst.GetStr("ui_union_hall_mltext_QunFaYouJian");
		}
		if ((bool)mltext_quxiao) {
			// The numbered suffixes are not contiguous: QuXiao is followed by QuXiao1, QuXiao3 and
			// QuXiao4, just as QueRen is followed by QueRen3 and QueRen4.
			mltext_quxiao.text = edStr.Inst.GetStr("ui_union_hall_mltext_QuXiao");
		}
		if ((bool)mltext_quxiao1) {
			mltext_quxiao1.text = edStr.Inst.GetStr("ui_union_hall_mltext_QuXiao1");
		}
		if ((bool)mltext_quxiao3) {
			mltext_quxiao3.text = edStr.Inst.GetStr("ui_union_hall_mltext_QuXiao3");
		}
		if ((bool)mltext_quxiao4) {
			mltext_quxiao4.text = edStr.Inst.GetStr("ui_union_hall_mltext_QuXiao4");
		}
		if ((bool)mltext_shenqingjiaru) {
			mltext_shenqingjiaru.text = edStr.Inst.GetStr("ui_union_hall_mltext_ShenQingJiaRu");
		}
		if ((bool)mltext_shifouhuafei) {
			mltext_shifouhuafei.text = edStr.Inst.GetStr("ui_union_hall_mltext_ShiFouHuaFei");
		}
		if ((bool)mltext_shijian) {
			mltext_shijian.text = edStr.Inst.GetStr("ui_union_hall_mltext_Shijian");
		}
		if ((bool)mltext_shijian1) {
			mltext_shijian1.text = edStr.Inst.GetStr("ui_union_hall_mltext_ShiJian1");
		}
		if ((bool)mltext_tichugonghui) {
			mltext_tichugonghui.text = edStr.Inst.GetStr("ui_union_hall_mltext_TiChuGongHui");
		}
		if ((bool)mltext_tuanchang) {
			mltext_tuanchang.text = edStr.Inst.GetStr("ui_union_hall_mltext_TuanChang");
		}
		if ((bool)mltext_tuanchang1) {
			mltext_tuanchang1.text = edStr.Inst.GetStr("ui_union_hall_mltext_TuanChang1");
		}
		if ((bool)mltext_tuichugonghui) {
			mltext_tuichugonghui.text = edStr.Inst.GetStr("ui_union_hall_mltext_TuiChuGongHui");
		}
		if ((bool)mltext_wenyang) {
			mltext_wenyang.text = edStr.Inst.GetStr("ui_union_hall_mltext_WenYang");
		}
		if ((bool)mltext_xgghhz) {
			mltext_xgghhz.text = edStr.Inst.GetStr("ui_union_hall_mltext_XGGHHZ");
		}
		if ((bool)mltext_xinxi) {
			mltext_xinxi.text = edStr.Inst.GetStr("ui_union_hall_mltext_XinXi");
		}
		if ((bool)mltext_xinxi1) {
			mltext_xinxi1.text = edStr.Inst.GetStr("ui_union_hall_mltext_XinXi1");
		}
		if ((bool)mltext_zhanli) {
			mltext_zhanli.text = edStr.Inst.GetStr("ui_union_hall_mltext_ZhanLi");
		}
		if ((bool)mltext_zhaoshou) {
			mltext_zhaoshou.text = edStr.Inst.GetStr("ui_union_hall_mltext_Zhaoshou");
		}
		if ((bool)mltext_zhaoshou1) {
			mltext_zhaoshou1.text = edStr.Inst.GetStr("ui_union_hall_mltext_ZhaoShou1");
		}
		if ((bool)mltext_zhaoshoushezhi) {
			mltext_zhaoshoushezhi.text = edStr.Inst.GetStr("ui_union_hall_mltext_ZhaoShouSheZhi");
		}
		if ((bool)mltext_zhaoshoushezhi1) {
			mltext_zhaoshoushezhi1.text = edStr.Inst.GetStr("ui_union_hall_mltext_ZhaoShouSheZhi1");
		}
		if ((bool)mltext_zhaoshouxuanze) {
			mltext_zhaoshouxuanze.text = edStr.Inst.GetStr("ui_union_hall_mltext_ZhaoShouXuanZe");
		}
		if ((bool)mltext_zhiwei) {
			mltext_zhiwei.text = edStr.Inst.GetStr("ui_union_hall_mltext_ZhiWei");
		}
		if ((bool)mltext_zhiwei1) {
			mltext_zhiwei1.text = edStr.Inst.GetStr("ui_union_hall_mltext_ZhiWei1");
		}
		if ((bool)mltext_zhiweigenggaiwei) {
			mltext_zhiweigenggaiwei.text = edStr.Inst.GetStr("ui_union_hall_mltext_ZhiWeiGengGaiWei");
		}
		if ((bool)mltext_zhiweirenmian) {
			mltext_zhiweirenmian.text = edStr.Inst.GetStr("ui_union_hall_mltext_ZhiWeiRenMian");
		}
		if ((bool)mltext_zidongpizhunruhui) {
			mltext_zidongpizhunruhui.text = edStr.Inst.GetStr("ui_union_hall_mltext_ZiDongPiZhunRuHui");
		}
		if ((bool)mltext_zjsgdjys) {
			mltext_zjsgdjys.text = edStr.Inst.GetStr("ui_union_hall_mltext_ZJSGDJYS");
		}
		if ((bool)mltext_zuorigongxian) {
			// This is the last of the 71 guarded assignments. Their order does not change the
			// result, because each one writes a different label. A new mltext_ field needs its own
			// block here, or it keeps its serialized text.
			mltext_zuorigongxian.text = edStr.Inst.GetStr("ui_union_hall_mltext_ZuoRiGongXian");
		}
	}
	
	public void LinkUI()
	{
	}
}
