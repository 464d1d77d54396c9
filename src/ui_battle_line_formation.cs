/*
 * Holds Inspector-assigned references for a formation screen: buttons, a Gadget, two fx objects
 * and nine numbered position labels. Awake fills six mltext labels with strings looked up from
 * edStr.Inst by key, and outside code sets the other labels.
 */
using UnityEngine;

public class ui_battle_line_formation : MonoBehaviour
{
	public BoxCollider btn_close;
	public BoxCollider btn_upgrade;
	public BoxCollider btn_yes;
	public Gadget gadget_icon;
	public GameObject fx_hand1;
	public GameObject fx_hand2;
	public UILabel label_level;
	public UILabel label_position1;
	public UILabel label_position2;
	public UILabel label_position3;
	public UILabel label_position4;
	public UILabel label_position5;
	public UILabel label_position6;
	public UILabel label_position7;
	public UILabel label_position8;
	public UILabel label_position9;
	public UILabel label_prefix;
	public UILabel label_title;
	public UILabel mltext_houpai;
	public UILabel mltext_qianpai;
	public UILabel mltext_queding;
	public UILabel mltext_rdxyxfzq;
	public UILabel mltext_upgrade;
	public UILabel mltext_zhongpai;

	// Use this for initialization
	void Awake ()
	{
		// Awake runs once per instance, so if edStr.Inst does not exist yet, these labels keep
		// their saved text and are never refreshed here.
		if (edStr.Inst == null) {
			return;
		}
		if (mltext_houpai) {
			mltext_houpai.text = edStr.Inst.GetStr ("ui_battle_line_formation_mltext_HouPai");
		}
		if (mltext_qianpai) {
			mltext_qianpai.text = edStr.Inst.GetStr ("ui_battle_line_formation_mltext_QianPai");
		}
		if (mltext_queding) {
			mltext_queding.text = edStr.Inst.GetStr ("ui_battle_line_formation_mltext_QueDing");
		}
		// The key suffix RDXYXFZQ is upper case while the field name is lower case. Keys are
		// literal strings, so renaming the field does not change them.
		if (mltext_rdxyxfzq) {
			mltext_rdxyxfzq.text = edStr.Inst.GetStr ("ui_battle_line_formation_mltext_RDXYXFZQ");
		}
		if (mltext_upgrade) {
			mltext_upgrade.text = edStr.Inst.GetStr ("ui_battle_line_formation_mltext_upgrade");
		}
		if (mltext_zhongpai) {
			mltext_zhongpai.text = edStr.Inst.GetStr ("ui_battle_line_formation_mltext_ZhongPai");
		}
	}

	public void LinkUI ()
	{
	}
}
