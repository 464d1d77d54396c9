/*
 * Holds a boss entry's name, difficulty and level labels, two gift item objects and a fight
 * collider. Awake fills the reward and fight captions from edStr under keys with a _1 suffix.
 */
using UnityEngine;

public class lawchaosboss : MonoBehaviour
{
	public UILabel label_bossname;

	public UILabel label_difficulty;

	public UILabel label_bosslevel;

	public GameObject pgo_giftitem_1;

	public GameObject pgo_giftitem_2;

	public UnityEngine.BoxCollider btn_fight;

	public UILabel mltext_bossreward;

	public UILabel mltext_fight;

	private void Awake()
	{
		if (edStr.Inst == null)
		{
			return;
		}
		if (mltext_bossreward)
		{
			mltext_bossreward.text = edStr.Inst.GetStr("widget_lawchaosboss_1_mltext_bossreward");
		}
		if (mltext_fight)
		{
			mltext_fight.text = edStr.Inst.GetStr("widget_lawchaosboss_1_mltext_fight");
		}
	}

	
	public void LinkUI()
	{
	}
}
