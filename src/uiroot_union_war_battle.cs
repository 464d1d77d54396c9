/*
 * Writes localized captions into this battle screen's labels once, in Awake. It returns early when
 * edStr.Inst is absent. Otherwise each assigned label gets the string that GetStr returns for
 * uiroot_union_war_battle_mltext_ plus a suffix, and each unassigned or destroyed label is
 * skipped. The labels do not depend on each other, so their order does not matter.
 */
using UnityEngine;

public partial class uiroot_union_war_battle : MonoBehaviour {
	void Awake(){
		// Every assignment below reads through edStr.Inst, so this check must come first; if it
		// fails, no label is changed.
		if (edStr.Inst == null) {
			return;
		}
		// A suffix may begin with a digit, as 1SSDZWSS does here; only the key string has to match
		// the table, and it is passed as written.
		if (mltext_1ssdzwss) {
			mltext_1ssdzwss.text = edStr.Inst.GetStr ("uiroot_union_war_battle_mltext_1SSDZWSS");
		}
		if (mltext_gongjicishu) {
			mltext_gongjicishu.text = edStr.Inst.GetStr ("uiroot_union_war_battle_mltext_GongJiCiShu");
		}
		if (mltext_houhuifu1dian) {
			mltext_houhuifu1dian.text = edStr.Inst.GetStr ("uiroot_union_war_battle_mltext_HouHuiFu1Dian");
		}
		if (mltext_huanduishou) {
			mltext_huanduishou.text = edStr.Inst.GetStr ("uiroot_union_war_battle_mltext_HuanDuiShou");
		}
		if (mltext_huodeshiqi) {
			mltext_huodeshiqi.text = edStr.Inst.GetStr ("uiroot_union_war_battle_mltext_HuoDeShiQi");
		}
		if (mltext_huodeshiqi1) {
			mltext_huodeshiqi1.text = edStr.Inst.GetStr ("uiroot_union_war_battle_mltext_HuoDeShiQi1");
		}
		if (mltext_huodeshiqi3) {
			mltext_huodeshiqi3.text = edStr.Inst.GetStr ("uiroot_union_war_battle_mltext_HuoDeShiQi3");
		}
		if (mltext_jibaijiangli) {
			mltext_jibaijiangli.text = edStr.Inst.GetStr ("uiroot_union_war_battle_mltext_JiBaiJiangLi");
		}
		if (mltext_jisha1) {
			mltext_jisha1.text = edStr.Inst.GetStr ("uiroot_union_war_battle_mltext_JiSha1");
		}
		if (mltext_jishabang) {
			mltext_jishabang.text = edStr.Inst.GetStr ("uiroot_union_war_battle_mltext_JiShaBang");
		}
		if (mltext_liansha) {
			mltext_liansha.text = edStr.Inst.GetStr ("uiroot_union_war_battle_mltext_LianSha");
		}
		if (mltext_liansha1) {
			mltext_liansha1.text = edStr.Inst.GetStr ("uiroot_union_war_battle_mltext_LianSha1");
		}
		if (mltext_lianshengjiangli) {
			mltext_lianshengjiangli.text = edStr.Inst.GetStr ("uiroot_union_war_battle_mltext_LianShengJiangLi");
		}
		// mltext_queding, mltext_queding2 and mltext_queding3 read separate keys, so these three
		// labels can carry different text.
		if (mltext_queding) {
			mltext_queding.text = edStr.Inst.GetStr ("uiroot_union_war_battle_mltext_QueDing");
		}
		if (mltext_queding2) {
			mltext_queding2.text = edStr.Inst.GetStr ("uiroot_union_war_battle_mltext_QueDing2");
		}
		if (mltext_queding3) {
			mltext_queding3.text = edStr.Inst.GetStr ("uiroot_union_war_battle_mltext_QueDing3");
		}
		if (mltext_queren) {
			mltext_queren.text = edStr.Inst.GetStr ("uiroot_union_war_battle_mltext_QueRen");
		}
		if (mltext_quxiao) {
			mltext_quxiao.text = edStr.Inst.GetStr ("uiroot_union_war_battle_mltext_QuXiao");
		}
		if (mltext_sdzjhs) {
			mltext_sdzjhs.text = edStr.Inst.GetStr ("uiroot_union_war_battle_mltext_SDZJHS");
		}
		// The sell-box field names also appear in uiroot_union_mine, but the key prefix is this
		// class's name, so each screen has its own table entries.
		if (mltext_sell_box_max_btn) {
			mltext_sell_box_max_btn.text = edStr.Inst.GetStr ("uiroot_union_war_battle_mltext_sell_box_max_btn");
		}
		if (mltext_sell_box_own_number) {
			mltext_sell_box_own_number.text = edStr.Inst.GetStr ("uiroot_union_war_battle_mltext_sell_box_own_number");
		}
		if (mltext_shengyushijian) {
			mltext_shengyushijian.text = edStr.Inst.GetStr ("uiroot_union_war_battle_mltext_ShengYuShiJian");
		}
		if (mltext_shijian) {
			mltext_shijian.text = edStr.Inst.GetStr ("uiroot_union_war_battle_mltext_ShiJian");
		}
		if (mltext_shiqi) {
			mltext_shiqi.text = edStr.Inst.GetStr ("uiroot_union_war_battle_mltext_ShiQi");
		}
		if (mltext_shishiduizhanguize) {
			mltext_shishiduizhanguize.text = edStr.Inst.GetStr ("uiroot_union_war_battle_mltext_ShiShiDuiZhanGuiZe");
		}
		// mltext_syzdzjhs and mltext_syzdzjhs1 are separate fields with separate keys, and in the
		// key the suffix is written in capitals as SYZDZJHS.
		if (mltext_syzdzjhs) {
			mltext_syzdzjhs.text = edStr.Inst.GetStr ("uiroot_union_war_battle_mltext_SYZDZJHS");
		}
		if (mltext_syzdzjhs1) {
			mltext_syzdzjhs1.text = edStr.Inst.GetStr ("uiroot_union_war_battle_mltext_SYZDZJHS1");
		}
		if (mltext_wupinchushou) {
			mltext_wupinchushou.text = edStr.Inst.GetStr ("uiroot_union_war_battle_mltext_WuPinChuShou");
		}
		if (mltext_zdzybcgh) {
			mltext_zdzybcgh.text = edStr.Inst.GetStr ("uiroot_union_war_battle_mltext_ZDZYBCGH");
		}
		if (mltext_zhanli) {
			mltext_zhanli.text = edStr.Inst.GetStr ("uiroot_union_war_battle_mltext_ZhanLi");
		}
		if (mltext_zhanli1) {
			mltext_zhanli1.text = edStr.Inst.GetStr ("uiroot_union_war_battle_mltext_ZhanLi1");
		}
		// A label left unassigned in the prefab is skipped without error, so nothing signals its
		// absence when the screen wakes.
		if (mltext_zhenrong) {
			mltext_zhenrong.text = edStr.Inst.GetStr ("uiroot_union_war_battle_mltext_ZhenRong");
		}
	}
}
