/*
 * Holds references to the world boss panel's buttons, cost labels and sweep panels as fields that
 * can be assigned in the Inspector.
 */
using UnityEngine;

public class worldbossbutton : MonoBehaviour
{
	public BoxCollider btn_addprop;

	/// <summary>
	/// Fields ending in 0, 1 and 2 form three parallel sets of attack collider, sweep panel, cost
	/// label, fight point label and sweep cost labels.
	/// </summary>
	public BoxCollider btn_attack_currentboss_0;

	public BoxCollider btn_attack_currentboss_1;

	public BoxCollider btn_attack_currentboss_2;

	public BoxCollider btn_reduceprop;

	public GameObject pgo_sweep_btnpanel_0;

	public GameObject pgo_sweep_btnpanel_1;

	public GameObject pgo_sweep_btnpanel_2;

	public UILabel label_attack;

	public UILabel label_cost_0;

	public UILabel label_cost_1;

	public UILabel label_cost_2;

	public UILabel label_fightpoint_0;

	public UILabel label_fightpoint_1;

	public UILabel label_fightpoint_2;

	public UILabel label_ticket_cost_int_sweep_0;

	public UILabel label_ticket_cost_int_sweep_1;

	public UILabel label_ticket_cost_int_sweep_2;

	public UILabel label_vigor_cost_in_sweep_0;

	public UILabel label_vigor_cost_in_sweep_1;

	public UILabel label_vigor_cost_in_sweep_2;

	public void LinkUI()
	{
	}
}
