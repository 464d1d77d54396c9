using System;
using System.Collections.Generic;
using Card2pb;

/// <summary>
/// Sums the stat effects of every reached chain tier into one EquipRelationEffectInfo, which is
/// reused and cleared on each call.
/// </summary>
public class EquipRelationEffectAttr
{
	public EquipRelationEffectAttr(int attackType)
	{
		this.attack_type = attackType;
	}

	/// <summary>
	/// Rates are divided by percent (10000), so int 500 adds 0.05. Points are added even when
	/// both_atk maps to no attack type. In that case text stays "both_atk", and AddProperty throws
	/// for that name.
	/// </summary>
	private void SetProp(EquipChain currentEquipChain)
	{
		if (currentEquipChain == null)
		{
			return;
		}
		string text = currentEquipChain.value_type;
		if (currentEquipChain.value_type == "both_atk")
		{
			if (this.attack_type == 1)
			{
				text = "physical_atk";
			}
			else if (this.attack_type == 2)
			{
				text = "magic_atk";
			}
			float num = currentEquipChain.@int;
			if (currentEquipChain.add_value > 1)
			{
				text += "_rate";
				num /= this.percent;
			}
			this.mEffectInfo.AddProperty(text, num);
		}
		else if (currentEquipChain.value_type == "both_def")
		{
			// both_def grants the same value to both physical and magic defence.
			text = "physical_def";
			float num4 = currentEquipChain.@int;
			bool flag2 = currentEquipChain.add_value > 1;
			if (flag2)
			{
				text += "_rate";
				num4 /= this.percent;
			}
			this.mEffectInfo.AddProperty(text, num4);
			text = "magic_def";
			float num2 = currentEquipChain.@int;
			flag2 = (currentEquipChain.add_value > 1);
			if (flag2)
			{
				text += "_rate";
				num2 /= this.percent;
			}
			this.mEffectInfo.AddProperty(text, num2);
		}
		else
		{
			bool flag3 = currentEquipChain.add_value > 1;
			float num3 = currentEquipChain.@int;
			if (flag3)
			{
				text += "_rate";
				num3 /= this.percent;
			}
			this.mEffectInfo.AddProperty(text, num3);
		}
		this.sumPoints += currentEquipChain.point;
	}

	private void GetStrengthen()
	{
		int num = 0;
		if (this.AllEquipsInCard.Count > 0)
		{
			num = this.AllEquipsInCard[0].strengthen;
			foreach (UserEquipData userEquipData in this.AllEquipsInCard)
			{
				if (num > userEquipData.strengthen)
				{
					num = userEquipData.strengthen;
				}
			}
		}
		List<EquipChain> list = new List<EquipChain>();
		foreach (EquipChain equipChain in GameInfoDatabase.info.equipChain)
		{
			if (equipChain.type == 1)
			{
				list.Add(equipChain);
			}
		}
		list.Sort((EquipChain left, EquipChain right) => right.level - left.level);
		EquipChain currentEquipChain = null;
		for (int i = 0; i < list.Count; i++)
		{
			if (num >= list[i].attribute)
			{
				currentEquipChain = list[i];
				break;
			}
		}
		this.SetProp(currentEquipChain);
	}

	private void GetQuality()
	{
		int num = 0;
		if (this.AllEquipsInCard.Count > 0)
		{
			num = this.AllEquipsInCard[0].Equip.quality;
			foreach (UserEquipData userEquipData in this.AllEquipsInCard)
			{
				if (num > userEquipData.Equip.quality)
				{
					num = userEquipData.Equip.quality;
				}
			}
		}
		List<EquipChain> list = new List<EquipChain>();
		foreach (EquipChain equipChain in GameInfoDatabase.info.equipChain)
		{
			if (equipChain.type == 2)
			{
				list.Add(equipChain);
			}
		}
		list.Sort((EquipChain left, EquipChain right) => right.level - left.level);
		EquipChain currentEquipChain = null;
		for (int i = 0; i < list.Count; i++)
		{
			if (num >= list[i].attribute)
			{
				currentEquipChain = list[i];
				break;
			}
		}
		this.SetProp(currentEquipChain);
	}

	private void GetStar()
	{
		int num = 0;
		if (this.AllEquipsInCard.Count > 0)
		{
			num = this.AllEquipsInCard[0].star;
			foreach (UserEquipData userEquipData in this.AllEquipsInCard)
			{
				if (num > userEquipData.star)
				{
					num = userEquipData.star;
				}
			}
		}
		List<EquipChain> list = new List<EquipChain>();
		foreach (EquipChain equipChain in GameInfoDatabase.info.equipChain)
		{
			if (equipChain.type == 3)
			{
				list.Add(equipChain);
			}
		}
		list.Sort((EquipChain left, EquipChain right) => right.level - left.level);
		EquipChain currentEquipChain = null;
		for (int i = 0; i < list.Count; i++)
		{
			if (num >= list[i].attribute)
			{
				currentEquipChain = list[i];
				break;
			}
		}
		this.SetProp(currentEquipChain);
	}

	private void GetJewel()
	{
		int num = 0;
		foreach (UserEquipData userEquipData in this.AllEquipsInCard)
		{
			this.AddJewelQuality(userEquipData.jewel_1, ref num);
			this.AddJewelQuality(userEquipData.jewel_2, ref num);
			this.AddJewelQuality(userEquipData.jewel_3, ref num);
			this.AddJewelQuality(userEquipData.jewel_4, ref num);
		}
		List<EquipChain> list = new List<EquipChain>();
		foreach (EquipChain equipChain in GameInfoDatabase.info.equipChain)
		{
			if (equipChain.type == 4)
			{
				list.Add(equipChain);
			}
		}
		list.Sort((EquipChain left, EquipChain right) => right.level - left.level);
		EquipChain currentEquipChain = null;
		for (int i = 0; i < list.Count; i++)
		{
			if (num >= list[i].attribute)
			{
				currentEquipChain = list[i];
				break;
			}
		}
		this.SetProp(currentEquipChain);
	}

	/// <summary>
	/// Must run after the four single chains, because it reads the sumPoints they build up.
	/// </summary>
	private void GetAll()
	{
		List<EquipChain> list = new List<EquipChain>();
		foreach (EquipChain equipChain in GameInfoDatabase.info.equipChain)
		{
			if (equipChain.type == 5)
			{
				list.Add(equipChain);
			}
		}
		list.Sort((EquipChain left, EquipChain right) => right.level - left.level);
		EquipChain currentEquipChain = null;
		for (int i = 0; i < list.Count; i++)
		{
			if (this.sumPoints >= list[i].attribute)
			{
				currentEquipChain = list[i];
				break;
			}
		}
		this.SetProp(currentEquipChain);
	}

	/// <summary>
	/// Fewer than six items, or null, returns zeroed stats. The returned object is the shared
	/// instance, so a later call overwrites it.
	/// </summary>
	public EquipRelationEffectInfo GetEffectAttr(List<UserEquipData> equipsData)
	{
		this.mEffectInfo.ClearData();
		this.AllEquipsInCard = equipsData;
		this.sumPoints = 0;
		if (this.AllEquipsInCard == null || this.AllEquipsInCard.Count < 6)
		{
			return this.mEffectInfo;
		}
		this.GetStrengthen();
		this.GetQuality();
		this.GetStar();
		this.GetJewel();
		this.GetAll();
		return this.mEffectInfo;
	}

	private int AddJewelQuality(long jewelId, ref int minValue)
	{
		if (jewelId <= 0L)
		{
			return 0;
		}
		EquipJewel equipJewel = GameInfoDatabase.FindJewel(jewelId);
		if (equipJewel != null)
		{
			minValue += equipJewel.quality;
		}
		return minValue;
	}

	private EquipRelationEffectInfo mEffectInfo = new EquipRelationEffectInfo();

	private UserCardData mUserCard;

	private List<UserEquipData> AllEquipsInCard;

	private int sumPoints;

	private int attack_type;

	private float percent = 10000f;
}
