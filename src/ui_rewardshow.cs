/*
 * Holds references for a reward display: three button colliders, four item icon slots, reward
 * panels and labels. Awake localizes the three mltext_ labels through edStr.Inst.GetStr.
 */
using UnityEngine;
using DG.Tweening;

public class ui_rewardshow : MonoBehaviour
{
	//button
	public BoxCollider btn_close;
	public BoxCollider btn_confirm;
	public BoxCollider btn_ok;

	public GameObject obj_reward_1;
	public GameObject pgo_item_icon_1;
	public GameObject pgo_item_icon_2;
	public GameObject pgo_item_icon_3;
	public GameObject pgo_item_icon_4;
	public GameObject pgo_panel_reward;
	public GameObject pgo_worldboss_reward;

	public UILabel label_worldbossrewardtype;
	public UILabel mltext_dianjipingmujixu;
	public UILabel mltext_huodejiangli;
	public UILabel mltext_queding;
	
	void Awake()
	{
		if(edStr.Inst==null)
		{
			return;
		}
		if(mltext_dianjipingmujixu)
		{
			// Keys start with ui_rewardShow, with a capital S, rather than the class name, so they
			// cannot be built from it.
			mltext_dianjipingmujixu.text = edStr.Inst.GetStr("ui_rewardShow_mltext_DianJiPingMuJiXu");
		}
		if(mltext_huodejiangli)
		{
			mltext_huodejiangli.text = edStr.Inst.GetStr("ui_rewardShow_mltext_HuoDeJiangLi");
		}
		if(mltext_queding)
		{
			mltext_queding.text = edStr.Inst.GetStr("ui_rewardShow_mltext_QueDing");
		}
	}

	public void LinkUI()
	{
	}
}
