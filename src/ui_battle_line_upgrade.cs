/*
 * Holds Inspector-assigned references for an upgrade panel, including nine position labels and
 * nine current/next property label pairs. Awake writes eight mltext labels from edStr.Inst.GetStr,
 * and outside code sets every other label.
 */
using UnityEngine;

public class ui_battle_line_upgrade : MonoBehaviour
{
	public BoxCollider btn_upgradecancel;
	public BoxCollider btn_upgradeconfirm;
	public GameObject pgo_upgrade;
	public UILabel label_current;
	public UILabel label_money;
	public UILabel label_playerlevel;
	public UILabel label_position1;
	public UILabel label_position2;
	public UILabel label_position3;
	public UILabel label_position4;
	public UILabel label_position5;
	public UILabel label_position6;
	public UILabel label_position7;
	public UILabel label_position8;
	public UILabel label_position9;
	public UILabel label_prop1;
	public UILabel label_prop1_next;
	public UILabel label_prop2;
	public UILabel label_prop2_next;
	public UILabel label_prop3;
	public UILabel label_prop3_next;
	public UILabel label_prop4;
	public UILabel label_prop4_next;
	public UILabel label_prop5;
	public UILabel label_prop5_next;
	public UILabel label_prop6;
	public UILabel label_prop6_next;
	public UILabel label_prop7;
	public UILabel label_prop7_next;
	public UILabel label_prop8;
	public UILabel label_prop8_next;
	public UILabel label_prop9;
	public UILabel label_prop9_next;
	public UILabel label_upgradetitle;
	public UILabel mltext_prop;
	public UILabel mltext_prop_next;
	public UILabel mltext_prop_next1;
	public UILabel mltext_prop1;
	public UILabel mltext_titile;
	public UILabel mltext_upgradecancel;
	public UILabel mltext_upgradeconfirm;
	public UILabel mltext_upgradeconsume;

	// Use this for initialization
	void Awake ()
	{
		// Without this guard the first GetStr call would throw. Returning leaves every label at
		// its saved text for the lifetime of this instance.
		if (edStr.Inst == null) {
			return;
		}
		// The if uses UnityEngine.Object's bool conversion, so a label left unassigned in the
		// Inspector, or already destroyed, is skipped instead of throwing.
		if (mltext_prop) {
			mltext_prop.text = edStr.Inst.GetStr ("ui_battle_line_upgrade_mltext_prop");
		}
		if (mltext_prop_next) {
			mltext_prop_next.text = edStr.Inst.GetStr ("ui_battle_line_upgrade_mltext_prop_next");
		}
		if (mltext_prop_next1) {
			mltext_prop_next1.text = edStr.Inst.GetStr ("ui_battle_line_upgrade_mltext_prop_next1");
		}
		if (mltext_prop1) {
			mltext_prop1.text = edStr.Inst.GetStr ("ui_battle_line_upgrade_mltext_prop1");
		}
		if (mltext_titile) {
			mltext_titile.text = edStr.Inst.GetStr ("ui_battle_line_upgrade_mltext_titile");
		}
		// Keys do not always match the field's casing: this one ends in upgradeCancel, as do the
		// confirm and consume keys below, so a lookup must use the exact string shown.
		if (mltext_upgradecancel) {
			mltext_upgradecancel.text = edStr.Inst.GetStr ("ui_battle_line_upgrade_mltext_upgradeCancel");
		}
		if (mltext_upgradeconfirm) {
			mltext_upgradeconfirm.text = edStr.Inst.GetStr ("ui_battle_line_upgrade_mltext_upgradeConfirm");
		}
		if (mltext_upgradeconsume) {
			mltext_upgradeconsume.text = edStr.Inst.GetStr ("ui_battle_line_upgrade_mltext_upgradeConsume");
		}
	}

	public void LinkUI ()
	{
	}
}
