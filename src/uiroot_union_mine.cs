/*
 * Fills the fixed captions of this screen's labels with localized text when the component wakes.
 * Awake first checks that the edStr string table exists. Then, for each label field that is
 * assigned, it asks edStr.Inst.GetStr for a key and writes the result to that label's text. Each
 * key is the class name, then mltext_, then a suffix. Any label can be missing from the prefab,
 * because each one is tested on its own. The text is written once per instance, and nothing here
 * writes it again later.
 */
using UnityEngine;

public partial class uiroot_union_mine : MonoBehaviour {
	void Awake(){
		// Every GetStr call below reads through edStr.Inst, so without the string table the method
		// returns at once and all labels keep the text already in the prefab.
		if (edStr.Inst == null) {
			return;
		}
		// The test uses UnityEngine.Object's bool conversion, which is false for an unassigned
		// field and for a destroyed object, so only live labels are written.
		if (mltext_chushoudanjia) {
			// Key suffixes keep their own capitals, unlike the lowercase field names, and the key
			// must match the string table exactly: field mltext_chushoudanjia reads
			// uiroot_union_mine_mltext_ChuShouDanJia.
			mltext_chushoudanjia.text = edStr.Inst.GetStr ("uiroot_union_mine_mltext_ChuShouDanJia");
		}
		if (mltext_chushoushuliang) {
			mltext_chushoushuliang.text = edStr.Inst.GetStr ("uiroot_union_mine_mltext_ChuShouShuLiang");
		}
		if (mltext_fashu) {
			mltext_fashu.text = edStr.Inst.GetStr ("uiroot_union_mine_mltext_FaShu");
		}
		if (mltext_fuzhu) {
			mltext_fuzhu.text = edStr.Inst.GetStr ("uiroot_union_mine_mltext_FuZhu");
		}
		if (mltext_go) {
			mltext_go.text = edStr.Inst.GetStr ("uiroot_union_mine_mltext_GO");
		}
		// mltext_go, mltext_go_1 and mltext_go_2 read three distinct keys, so each of these labels
		// can be given its own text.
		if (mltext_go_1) {
			mltext_go_1.text = edStr.Inst.GetStr ("uiroot_union_mine_mltext_GO_1");
		}
		if (mltext_go_2) {
			mltext_go_2.text = edStr.Inst.GetStr ("uiroot_union_mine_mltext_GO_2");
		}
		if (mltext_gonghuikuangzhan) {
			mltext_gonghuikuangzhan.text = edStr.Inst.GetStr ("uiroot_union_mine_mltext_GongHuiKuangZhan");
		}
		if (mltext_gonghuikuangzhan2) {
			mltext_gonghuikuangzhan2.text = edStr.Inst.GetStr ("uiroot_union_mine_mltext_GongHuiKuangZhan2");
		}
		if (mltext_gongji) {
			mltext_gongji.text = edStr.Inst.GetStr ("uiroot_union_mine_mltext_GongJi");
		}
		if (mltext_guwu) {
			mltext_guwu.text = edStr.Inst.GetStr ("uiroot_union_mine_mltext_GuWu");
		}
		if (mltext_jingji) {
			mltext_jingji.text = edStr.Inst.GetStr ("uiroot_union_mine_mltext_JingJi");
		}
		if (mltext_kaicaizhong) {
			mltext_kaicaizhong.text = edStr.Inst.GetStr ("uiroot_union_mine_mltext_KaiCaiZhong");
		}
		if (mltext_mianfei) {
			mltext_mianfei.text = edStr.Inst.GetStr ("uiroot_union_mine_mltext_MianFei");
		}
		if (mltext_mzesl210) {
			mltext_mzesl210.text = edStr.Inst.GetStr ("uiroot_union_mine_mltext_MZESL210");
		}
		if (mltext_naijiu) {
			mltext_naijiu.text = edStr.Inst.GetStr ("uiroot_union_mine_mltext_NaiJiu");
		}
		if (mltext_naijiu_1) {
			mltext_naijiu_1.text = edStr.Inst.GetStr ("uiroot_union_mine_mltext_NaiJiu_1");
		}
		if (mltext_quanbu) {
			mltext_quanbu.text = edStr.Inst.GetStr ("uiroot_union_mine_mltext_QuanBu");
		}
		if (mltext_queren) {
			mltext_queren.text = edStr.Inst.GetStr ("uiroot_union_mine_mltext_QueRen");
		}
		if (mltext_quxiao) {
			mltext_quxiao.text = edStr.Inst.GetStr ("uiroot_union_mine_mltext_QuXiao");
		}
		if (mltext_roudun) {
			mltext_roudun.text = edStr.Inst.GetStr ("uiroot_union_mine_mltext_RouDun");
		}
		// Here the suffix is lowercase with underscores, written just like the field name, so it
		// is not recased as most of the others are.
		if (mltext_sell_box_max_btn) {
			mltext_sell_box_max_btn.text = edStr.Inst.GetStr ("uiroot_union_mine_mltext_sell_box_max_btn");
		}
		if (mltext_sell_box_own_number) {
			mltext_sell_box_own_number.text = edStr.Inst.GetStr ("uiroot_union_mine_mltext_sell_box_own_number");
		}
		if (mltext_shangdian) {
			mltext_shangdian.text = edStr.Inst.GetStr ("uiroot_union_mine_mltext_ShangDian");
		}
		if (mltext_shengxiaotiaojian1) {
			mltext_shengxiaotiaojian1.text = edStr.Inst.GetStr ("uiroot_union_mine_mltext_ShengXiaoTiaoJian1");
		}
		if (mltext_shengyushijian) {
			mltext_shengyushijian.text = edStr.Inst.GetStr ("uiroot_union_mine_mltext_ShengYuShiJian");
		}
		if (mltext_shishiduizhan1) {
			mltext_shishiduizhan1.text = edStr.Inst.GetStr ("uiroot_union_mine_mltext_ShiShiDuiZhan1");
		}
		if (mltext_shuaxin) {
			mltext_shuaxin.text = edStr.Inst.GetStr ("uiroot_union_mine_mltext_ShuaXin");
		}
		if (mltext_teji) {
			mltext_teji.text = edStr.Inst.GetStr ("uiroot_union_mine_mltext_TeJi");
		}
		if (mltext_teji_1) {
			mltext_teji_1.text = edStr.Inst.GetStr ("uiroot_union_mine_mltext_TeJi_1");
		}
		if (mltext_tghkcbng) {
			mltext_tghkcbng.text = edStr.Inst.GetStr ("uiroot_union_mine_mltext_TGHKCBNG");
		}
		if (mltext_wodeduanwei) {
			mltext_wodeduanwei.text = edStr.Inst.GetStr ("uiroot_union_mine_mltext_WoDeDuanWei");
		}
		if (mltext_wuli) {
			mltext_wuli.text = edStr.Inst.GetStr ("uiroot_union_mine_mltext_WuLi");
		}
		if (mltext_wupinchushou) {
			mltext_wupinchushou.text = edStr.Inst.GetStr ("uiroot_union_mine_mltext_WuPinChuShou");
		}
		if (mltext_ycbghkc) {
			mltext_ycbghkc.text = edStr.Inst.GetStr ("uiroot_union_mine_mltext_YCBGHKC");
		}
		if (mltext_yizhenwang) {
			mltext_yizhenwang.text = edStr.Inst.GetStr ("uiroot_union_mine_mltext_YiZhenWang");
		}
		if (mltext_yunkuang) {
			mltext_yunkuang.text = edStr.Inst.GetStr ("uiroot_union_mine_mltext_YunKuang");
		}
		if (mltext_yunkuang1) {
			mltext_yunkuang1.text = edStr.Inst.GetStr ("uiroot_union_mine_mltext_YunKuang1");
		}
		if (mltext_yunshurenyuan) {
			// This is the last label; adding one takes a field, a guarded assignment like these
			// and a matching key in the string table.
			mltext_yunshurenyuan.text = edStr.Inst.GetStr ("uiroot_union_mine_mltext_YunShuRenYuan");
		}
	}
}
