/*
 * Holds a world boss panel's description and boss count labels and two go-to colliders, for world
 * boss and adventure, and Awake fills two captions from edStr.
 */
using UnityEngine;

public class huodong_worldboss_event : MonoBehaviour
{
	public UILabel label_desc;

	public UnityEngine.BoxCollider btn_gotoworldboss;

	public UnityEngine.BoxCollider btn_gotoadventure;

	public UILabel label_bossnum;

	public UILabel mltext_qumaoxian;

	public UILabel mltext_shijiebosslaixi;

	private void Awake()
	{
		if (edStr.Inst == null)
		{
			return;
		}
		if (mltext_qumaoxian)
		{
			mltext_qumaoxian.text = edStr.Inst.GetStr("huodong_WorldBoss_event_mltext_QuMaoXian");
		}
		if (mltext_shijiebosslaixi)
		{
			mltext_shijiebosslaixi.text = edStr.Inst.GetStr("huodong_WorldBoss_event_mltext_ShiJieBOSSLaiXi");
		}
	}

	
	public void LinkUI()
	{
	}
}
