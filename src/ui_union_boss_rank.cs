/*
 * Fills eight localized labels from the edStr.Inst string source once, in Awake, and otherwise
 * only holds inspector-assigned references to eight colliders, several objects, labels, six
 * sprites and two wrap-content lists. No method reads the other fields; the one thing this class
 * writes is label text, and it writes it only once per component.
 */
using UnityEngine;

public class ui_union_boss_rank : MonoBehaviour
{
	/// <summary>
	/// There are six numbered entries each of btn_, widget_atkbosslistitem_,
	/// widget_bossrewardlistitem_ and sprite_; nothing in this class ties one index to another.
	/// </summary>
	public UnityEngine.BoxCollider btn_1;
	public UnityEngine.BoxCollider btn_2;
	public UnityEngine.BoxCollider btn_3;
	public UnityEngine.BoxCollider btn_4;
	public UnityEngine.BoxCollider btn_5;
	public UnityEngine.BoxCollider btn_6;
	public UnityEngine.BoxCollider btn_close;
	public UnityEngine.BoxCollider btn_mask;
	public UnityEngine.GameObject pgo_rewardscrollview_02;
	public UnityEngine.GameObject pgo_scrollview_01;
	public UnityEngine.GameObject widget_atkbosslistitem_1;
	public UnityEngine.GameObject widget_atkbosslistitem_2;
	public UnityEngine.GameObject widget_atkbosslistitem_3;
	public UnityEngine.GameObject widget_atkbosslistitem_4;
	public UnityEngine.GameObject widget_atkbosslistitem_5;
	public UnityEngine.GameObject widget_atkbosslistitem_6;
	public UnityEngine.GameObject widget_bossrewardlistitem_1;
	public UnityEngine.GameObject widget_bossrewardlistitem_2;
	public UnityEngine.GameObject widget_bossrewardlistitem_3;
	public UnityEngine.GameObject widget_bossrewardlistitem_4;
	public UnityEngine.GameObject widget_bossrewardlistitem_5;
	public UnityEngine.GameObject widget_bossrewardlistitem_6;
	public UILabel label_leavetime;
	public UILabel label_title;
	public UILabel mltext_gerenjiangli;
	public UILabel mltext_gerenpaiming;
	public UILabel mltext_gonghui;
	public UILabel mltext_gonghuijiangli;
	public UILabel mltext_gonghuipaiming;
	public UILabel mltext_jiesuandaojishi;
	public UILabel mltext_phb;
	public UILabel mltext_qinmidu;
	public UISprite sprite_1;
	public UISprite sprite_2;
	public UISprite sprite_3;
	public UISprite sprite_4;
	public UISprite sprite_5;
	public UISprite sprite_6;
	public UIWrapContent wrap_list_item_atkboss;
	public UIWrapContent wrap_list_item_bossreward;
	
	void Awake()
	{
		// Without the string source, every label keeps the text serialized in the scene or prefab,
		// and Awake does not run again to retry.
		if (edStr.Inst == null) {
			return;
		}
		// The bool cast is UnityEngine.Object's truth test, false for an empty slot and for a
		// destroyed label, so a missing label skips only its own assignment instead of throwing.
		if ((bool)mltext_gerenjiangli) {
			mltext_gerenjiangli.text = edStr.Inst.GetStr("ui_union_boss_rank_mltext_GeRenJiangLi");
		}
		if ((bool)mltext_gerenpaiming) {
			mltext_gerenpaiming.text = edStr.Inst.GetStr("ui_union_boss_rank_mltext_GeRenPaiMing");
		}
		if ((bool)mltext_gonghui) {
			mltext_gonghui.text = edStr.Inst.GetStr("ui_union_boss_rank_mltext_GongHui");
		}
		if ((bool)mltext_gonghuijiangli) {
			mltext_gonghuijiangli.text = edStr.Inst.GetStr("ui_union_boss_rank_mltext_GongHuiJiangLi");
		}
		if ((bool)mltext_gonghuipaiming) {
			mltext_gonghuipaiming.text = edStr.Inst.GetStr("ui_union_boss_rank_mltext_GongHuiPaiMing");
		}
		if ((bool)mltext_jiesuandaojishi) {
			mltext_jiesuandaojishi.text = edStr.Inst.GetStr("ui_union_boss_rank_mltext_JieSuanDaoJiShi");
		}
		// Keys are literal strings made of the class name, _mltext_ and the field's suffix in its
		// own letter case, as with phb here, so renaming a field leaves its key unchanged.
		if ((bool)mltext_phb) {
			mltext_phb.text = edStr.Inst.GetStr("ui_union_boss_rank_mltext_phb");
		}
		if ((bool)mltext_qinmidu) {
			mltext_qinmidu.text = edStr.Inst.GetStr("ui_union_boss_rank_mltext_QinMiDu");
		}
	}
	
	public void LinkUI()
	{
	}
}
