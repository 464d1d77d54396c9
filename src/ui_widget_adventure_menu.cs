/*
 * Holds references for a smaller menu of buttons and localizes its six captions. Awake writes each
 * assigned mltext_ label from the edStr table, using keys prefixed with this class's name. The
 * buttons are left for other code to handle.
 */
using UnityEngine;

public class ui_widget_adventure_menu : MonoBehaviour
{
	public BoxCollider btn_12palace;
	public BoxCollider btn_close;
	public BoxCollider btn_mask;
	public BoxCollider btn_quest;
	public BoxCollider btn_raid;
	public BoxCollider btn_relaychallenge;
	public BoxCollider btn_trial;
	public UILabel mltext_adventure_menu_12palace;
	public UILabel mltext_adventure_menu_quest;
	public UILabel mltext_adventure_menu_raid;
	public UILabel mltext_adventure_menu_relaychallenge;
	public UILabel mltext_adventure_menu_title;
	public UILabel mltext_adventure_menu_trial;

	/// <summary>
	/// Runs once when the object first activates. Without edStr.Inst the captions keep their prefab
	/// text.
	/// </summary>
	void Awake()
	{
		if(edStr.Inst==null)
		{
			return;
		}
		if(mltext_adventure_menu_12palace)
		{
			mltext_adventure_menu_12palace.text = edStr.Inst.GetStr("ui_widget_adventure_menu_mltext_adventure_menu_12palace");
		}
		if(mltext_adventure_menu_quest)
		{
			mltext_adventure_menu_quest.text = edStr.Inst.GetStr("ui_widget_adventure_menu_mltext_adventure_menu_quest");
		}
		if(mltext_adventure_menu_raid)
		{
			mltext_adventure_menu_raid.text = edStr.Inst.GetStr("ui_widget_adventure_menu_mltext_adventure_menu_raid");
		}
		if(mltext_adventure_menu_relaychallenge)
		{
			// As in the larger menu, this key uses "relayChallenge" with a capital C. A change to
			// the table entry's spelling must be mirrored in this literal.
			mltext_adventure_menu_relaychallenge.text = edStr.Inst.GetStr("ui_widget_adventure_menu_mltext_adventure_menu_relayChallenge");
		}
		if(mltext_adventure_menu_title)
		{
			mltext_adventure_menu_title.text = edStr.Inst.GetStr("ui_widget_adventure_menu_mltext_adventure_menu_title");
		}
		if(mltext_adventure_menu_trial)
		{
			mltext_adventure_menu_trial.text = edStr.Inst.GetStr("ui_widget_adventure_menu_mltext_adventure_menu_trial");
		}
	}
	/// <summary>
	/// Empty body: calling it does nothing.
	/// </summary>
	public void LinkUI()
	{
	}
}
