/*
 * Keeps inspector-set references to the battle menu's buttons, name, limit and lock labels, and
 * textures. Awake sets only one label, mltext_haoyou, to a looked-up string. All the other fields
 * stay as authored unless something else assigns them.
 */
using UnityEngine;

public class ui_widget_battle_menu : UnityEngine.MonoBehaviour
{
	public UnityEngine.BoxCollider btn_close;
	public UnityEngine.BoxCollider btn_mask;
	public UnityEngine.BoxCollider btn_mine;
	public UnityEngine.BoxCollider btn_pvp;
	public UnityEngine.BoxCollider btn_ranking;
	public UnityEngine.BoxCollider btn_union_boss;
	public UnityEngine.BoxCollider btn_union_war;
	public UILabel label_mine_desc;
	public UILabel label_mine_limit;
	public UILabel label_mine_name;
	public UILabel label_pvp_limit;
	public UILabel label_pvp_lock;
	public UILabel label_pvp_name;
	public UILabel label_ranking_name;
	public UILabel label_union_boss_limit;
	public UILabel label_union_boss_lock;
	public UILabel label_union_boss_name;
	public UILabel label_union_war_limit;
	public UILabel label_union_war_lock;
	public UILabel label_union_war_name;
	public UILabel mltext_haoyou;
	public UITexture texture_mine;
	public UITexture texture_pvp;
	public UITexture texture_ranking;
	public UITexture texture_union_boss;
	public UITexture texture_union_war;

	private void Awake()
	{
		// With no string source, mltext_haoyou keeps its authored text, because nothing here
		// retries.
		if (edStr.Inst == null) return;
		if (mltext_haoyou) mltext_haoyou.text = edStr.Inst.GetStr("ui_widget_battle_menu_mltext_HaoYou");
    }

	public void LinkUI()
	{
	}
}
