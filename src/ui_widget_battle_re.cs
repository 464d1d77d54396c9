/*
 * Keeps inspector-set references to a battle selection panel for 3v3 fair, 3v3 strength and 5v5
 * modes. Each mode has its own lock object, labels and texture. Awake sets only the two mltext_
 * labels from looked-up strings.
 */
using UnityEngine;

public class ui_widget_battle_re : UnityEngine.MonoBehaviour
{
	public UnityEngine.BoxCollider btn_3v3_strength_enter;
	public UnityEngine.BoxCollider btn_5v5_enter;
	public UnityEngine.BoxCollider btn_close;
	public UnityEngine.BoxCollider btn_mask;
	public UnityEngine.GameObject pgo_3v3_fair_lock;
	public UnityEngine.GameObject pgo_3v3_strength_lock;
	public UnityEngine.GameObject pgo_5v5_lock;
	public UILabel label_3v3_fair_desc;
	public UILabel label_3v3_fair_limit;
	public UILabel label_3v3_fair_name;
	public UILabel label_3v3_strength_desc;
	public UILabel label_3v3_strength_enter;
	public UILabel label_3v3_strength_name;
	public UILabel label_5v5_enter;
	public UILabel label_5v5_limit;
	public UILabel label_5v5_lock;
	public UILabel label_5v5_name;
	public UILabel mltext_currentfriends;
	public UILabel mltext_haoyou;
	public UITexture texture_3v3_fair;
	public UITexture texture_3v3_strength;
	public UITexture texture_5v5;

	private void Awake()
	{
		if (edStr.Inst == null) return;
		if (mltext_currentfriends) mltext_currentfriends.text = edStr.Inst.GetStr("ui_widget_battle_re_mltext_currentfriends");
		// The field has the same name as one in ui_widget_battle_menu, but this key carries this
		// class's prefix, so the two labels read separate entries and can show different text.
		if (mltext_haoyou) mltext_haoyou.text = edStr.Inst.GetStr("ui_widget_battle_re_mltext_HaoYou");
    }

	public void LinkUI()
	{
	}
}
