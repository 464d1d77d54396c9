/*
 * Holds references for a menu of many buttons, each paired with limit or lock labels, and
 * localizes twelve captions. When the component wakes, Awake writes each assigned mltext_ label
 * from the edStr table, using keys prefixed with this class's name. The limit, lock and title
 * labels, the texture and every button are left for outside code.
 */
using UnityEngine;

public class ui_widget_adventure_battle_menu : MonoBehaviour
{
	public BoxCollider btn_12palace;
	public BoxCollider btn_close;
	public BoxCollider btn_guild;
	public BoxCollider btn_help_close;
	public BoxCollider btn_lawchaos_battle;
	public BoxCollider btn_mask;
	public BoxCollider btn_pvp;
	public BoxCollider btn_quest;
	public BoxCollider btn_raid;
	public BoxCollider btn_ranking;
	public BoxCollider btn_relaychallenge;
	public BoxCollider btn_trial;
	public BoxCollider btn_union_boss;
	public BoxCollider btn_union_war;
	/// <summary>
	/// Pairs of _limit and _lock labels sit next to several buttons. This class writes none of
	/// them, so whether they show depends on other code.
	/// </summary>
	public UILabel label_12palace_limit;
	public UILabel label_adventure_maintitle;
	public UILabel label_bravely;
	public UILabel label_help;
	public UILabel label_lawchaos_limit;
	public UILabel label_oblivion;
	public UILabel label_pvp_limit;
	public UILabel label_pvp_lock;
	public UILabel label_quest;
	public UILabel label_raid;
	public UILabel label_ranking_limit;
	public UILabel label_relauchallenge_limit;
	public UILabel label_title;
	public UILabel label_union_boss_limit;
	public UILabel label_union_boss_lock;
	public UILabel label_union_war_limit;
	public UILabel label_union_war_lock;
	public UILabel mltext_adventure_lawchaos_battle;
	public UILabel mltext_adventure_menu_12palace;
	public UILabel mltext_adventure_menu_arena;
	public UILabel mltext_adventure_menu_pvp;
	public UILabel mltext_adventure_menu_quest;
	public UILabel mltext_adventure_menu_raid;
	public UILabel mltext_adventure_menu_relaychallenge;
	public UILabel mltext_adventure_menu_title;
	public UILabel mltext_adventure_menu_trial;
	public UILabel mltext_adventure_menu_union_boss;
	public UILabel mltext_adventure_menu_union_war;
	public UILabel mltext_union_war_name;
	public UITexture texture_union_war;

	/// <summary>
	/// Unity calls this once per component, so captions are set only if edStr.Inst exists at first
	/// activation.
	/// </summary>
	void Awake()
	{
		if(edStr.Inst==null)
		{
			return;
		}
		// Every key starts with this class's name. Captions such as mltext_adventure_menu_quest
		// are therefore looked up separately from the same-named field in ui_widget_adventure_menu
		// and can hold different text.
		if(mltext_adventure_lawchaos_battle)
		{
			mltext_adventure_lawchaos_battle.text = edStr.Inst.GetStr("ui_widget_adventure_battle_menu_mltext_adventure_lawchaos_battle");
		}
		if(mltext_adventure_menu_12palace)
		{
			mltext_adventure_menu_12palace.text = edStr.Inst.GetStr("ui_widget_adventure_battle_menu_mltext_adventure_menu_12palace");
		}
		if(mltext_adventure_menu_arena)
		{
			mltext_adventure_menu_arena.text = edStr.Inst.GetStr("ui_widget_adventure_battle_menu_mltext_adventure_menu_arena");
		}
		if(mltext_adventure_menu_pvp)
		{
			mltext_adventure_menu_pvp.text = edStr.Inst.GetStr("ui_widget_adventure_battle_menu_mltext_adventure_menu_pvp");
		}
		if(mltext_adventure_menu_quest)
		{
			mltext_adventure_menu_quest.text = edStr.Inst.GetStr("ui_widget_adventure_battle_menu_mltext_adventure_menu_quest");
		}
		if(mltext_adventure_menu_raid)
		{
			mltext_adventure_menu_raid.text = edStr.Inst.GetStr("ui_widget_adventure_battle_menu_mltext_adventure_menu_raid");
		}
		if(mltext_adventure_menu_relaychallenge)
		{
			// The key keeps "relayChallenge" with a capital C while the field is all lowercase.
			// The key is literal, not derived from the field name.
			mltext_adventure_menu_relaychallenge.text = edStr.Inst.GetStr("ui_widget_adventure_battle_menu_mltext_adventure_menu_relayChallenge");
		}
		if(mltext_adventure_menu_title)
		{
			mltext_adventure_menu_title.text = edStr.Inst.GetStr("ui_widget_adventure_battle_menu_mltext_adventure_menu_title");
		}
		if(mltext_adventure_menu_trial)
		{
			mltext_adventure_menu_trial.text = edStr.Inst.GetStr("ui_widget_adventure_battle_menu_mltext_adventure_menu_trial");
		}
		if(mltext_adventure_menu_union_boss)
		{
			mltext_adventure_menu_union_boss.text = edStr.Inst.GetStr("ui_widget_adventure_battle_menu_mltext_adventure_menu_union_boss");
		}
		if(mltext_adventure_menu_union_war)
		{
			mltext_adventure_menu_union_war.text = edStr.Inst.GetStr("ui_widget_adventure_battle_menu_mltext_adventure_menu_union_war");
		}
		if(mltext_union_war_name)
		{
			mltext_union_war_name.text = edStr.Inst.GetStr("ui_widget_adventure_battle_menu_mltext_union_war_name");
		}
	}
	/// <summary>
	/// The body is empty, so it has no effect.
	/// </summary>
	public void LinkUI()
	{
	}
}
