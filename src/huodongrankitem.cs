/*
 * Holds one rank row's two reward colliders, icon and rank textures, rank icon sprite, and name,
 * VIP name, fight point, rank and level labels. Awake fills three captions from edStr.
 */
using UnityEngine;

public class huodongrankitem : MonoBehaviour
{
	public UnityEngine.BoxCollider btn_reward1;

	public UITexture texture_icon;

	public UILabel label_vip_name;

	public UILabel label_name;

	public UILabel label_fighpoint;

	public UILabel label_rank;

	public UITexture texture_ranknum;

	public UISprite sprite_rankicon;

	public UnityEngine.BoxCollider btn_reward2;

	public UILabel label_level;

	public UILabel mltext_noreward;

	public UILabel mltext_norank;

	public UILabel mltext_rewardname;

	private void Awake()
	{
		if (edStr.Inst == null)
		{
			return;
		}
		// All keys carry the _self prefix, so every instance, self row or not, gets the same three
		// strings.
		if (mltext_norank)
		{
			mltext_norank.text = edStr.Inst.GetStr("widget_huodongRankItem_self_mltext_norank");
		}
		if (mltext_noreward)
		{
			mltext_noreward.text = edStr.Inst.GetStr("widget_huodongRankItem_self_mltext_noreward");
		}
		if (mltext_rewardname)
		{
			mltext_rewardname.text = edStr.Inst.GetStr("widget_huodongRankItem_self_mltext_rewardName");
		}
	}

	
	public void LinkUI()
	{
	}
}
