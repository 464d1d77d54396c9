/*
 * Turns a card's equipment into summed stat bonuses from equipment-set tiers. GetEffectAttr clears
 * the shared result, stores the list and resets sumPoints. With six or more items it then runs the
 * strengthen, quality, star and jewel checks, and each one passes its highest reached tier to
 * SetProp. SetProp adds that tier's bonus to mEffectInfo and its points to sumPoints. GetAll
 * matches those points against the overall tiers, so it must run last. Every call returns the same
 * EquipRelationEffectInfo instance, and the next call clears it.
 */
using System;
using System.Collections.Generic;
using Card2pb;

public class EquipRelationEffectAttr
{
	/// <summary>
	/// attackType 1 selects physical attack and 2 selects magic attack when a tier's value_type is
	/// both_atk.
	/// </summary>
	public EquipRelationEffectAttr(int attackType)
	{
		this.attack_type = attackType;
	}

	/// <summary>
	/// Rates are divided by percent (10000), so int 500 adds 0.05. Points are added even when
	/// both_atk maps to no attack type. In that case propName stays "both_atk", and AddProperty throws
	/// for that name.
	/// </summary>
	private void SetProp(EquipChain currentEquipChain)
	{
		if (currentEquipChain == null)
		{
			return;
		}
		// value_type becomes the AddProperty name, with _rate appended for percentage tiers.
		string propName = currentEquipChain.value_type;
		if (currentEquipChain.value_type == "both_atk")
		{
			if (this.attack_type == 1)
			{
				propName = "physical_atk";
			}
			else if (this.attack_type == 2)
			{
				propName = "magic_atk";
			}
			float value = currentEquipChain.@int;
			if (currentEquipChain.add_value > 1)
			{
				propName += "_rate";
				value /= this.percent;
			}
			this.mEffectInfo.AddProperty(propName, value);
		}
		else if (currentEquipChain.value_type == "both_def")
		{
			// both_def adds the same value to both defences. For example, int 300 with add_value 2
			// gives 0.03 to physical_def_rate and 0.03 to magic_def_rate.
			propName = "physical_def";
			float physicalValue = currentEquipChain.@int;
			bool isRate = currentEquipChain.add_value > 1;
			if (isRate)
			{
				propName += "_rate";
				physicalValue /= this.percent;
			}
			this.mEffectInfo.AddProperty(propName, physicalValue);
			propName = "magic_def";
			float magicValue = currentEquipChain.@int;
			isRate = (currentEquipChain.add_value > 1);
			if (isRate)
			{
				propName += "_rate";
				magicValue /= this.percent;
			}
			this.mEffectInfo.AddProperty(propName, magicValue);
		}
		else
		{
			bool isRate = currentEquipChain.add_value > 1;
			float value = currentEquipChain.@int;
			if (isRate)
			{
				propName += "_rate";
				value /= this.percent;
			}
			this.mEffectInfo.AddProperty(propName, value);
		}
		// Reached only when a tier matched, so a null tier adds no points to the overall total.
		this.sumPoints += currentEquipChain.point;
	}

	/// <summary>
	/// Picks the highest-level type 1 tier whose attribute the lowest strengthen level meets. With
	/// tiers needing 10, 20 and 30 and a lowest level of 25, the tier needing 20 is chosen. No
	/// match passes null, which SetProp ignores.
	/// </summary>
	private void GetStrengthen()
	{
		int minStrengthen = 0;
		if (this.AllEquipsInCard.Count > 0)
		{
			minStrengthen = this.AllEquipsInCard[0].strengthen;
			foreach (UserEquipData userEquipData in this.AllEquipsInCard)
			{
				if (minStrengthen > userEquipData.strengthen)
				{
					minStrengthen = userEquipData.strengthen;
				}
			}
		}
		List<EquipChain> chains = new List<EquipChain>();
		foreach (EquipChain equipChain in GameInfoDatabase.info.equipChain)
		{
			if (equipChain.type == 1)
			{
				chains.Add(equipChain);
			}
		}
		chains.Sort((EquipChain left, EquipChain right) => right.level - left.level);
		EquipChain currentEquipChain = null;
		for (int i = 0; i < chains.Count; i++)
		{
			if (minStrengthen >= chains[i].attribute)
			{
				currentEquipChain = chains[i];
				break;
			}
		}
		this.SetProp(currentEquipChain);
	}

	/// <summary>
	/// Same as GetStrengthen for type 2 tiers, using the lowest equipment quality.
	/// </summary>
	private void GetQuality()
	{
		int minQuality = 0;
		if (this.AllEquipsInCard.Count > 0)
		{
			minQuality = this.AllEquipsInCard[0].Equip.quality;
			foreach (UserEquipData userEquipData in this.AllEquipsInCard)
			{
				if (minQuality > userEquipData.Equip.quality)
				{
					minQuality = userEquipData.Equip.quality;
				}
			}
		}
		List<EquipChain> chains = new List<EquipChain>();
		foreach (EquipChain equipChain in GameInfoDatabase.info.equipChain)
		{
			if (equipChain.type == 2)
			{
				chains.Add(equipChain);
			}
		}
		chains.Sort((EquipChain left, EquipChain right) => right.level - left.level);
		EquipChain currentEquipChain = null;
		for (int i = 0; i < chains.Count; i++)
		{
			if (minQuality >= chains[i].attribute)
			{
				currentEquipChain = chains[i];
				break;
			}
		}
		this.SetProp(currentEquipChain);
	}

	/// <summary>
	/// Same as GetStrengthen for type 3 tiers, using the lowest star count.
	/// </summary>
	private void GetStar()
	{
		int minStar = 0;
		if (this.AllEquipsInCard.Count > 0)
		{
			minStar = this.AllEquipsInCard[0].star;
			foreach (UserEquipData userEquipData in this.AllEquipsInCard)
			{
				if (minStar > userEquipData.star)
				{
					minStar = userEquipData.star;
				}
			}
		}
		List<EquipChain> chains = new List<EquipChain>();
		foreach (EquipChain equipChain in GameInfoDatabase.info.equipChain)
		{
			if (equipChain.type == 3)
			{
				chains.Add(equipChain);
			}
		}
		chains.Sort((EquipChain left, EquipChain right) => right.level - left.level);
		EquipChain currentEquipChain = null;
		for (int i = 0; i < chains.Count; i++)
		{
			if (minStar >= chains[i].attribute)
			{
				currentEquipChain = chains[i];
				break;
			}
		}
		this.SetProp(currentEquipChain);
	}

	private void GetJewel()
	{
		// This value is a total, not a minimum. It adds up the qualities of all four jewel slots
		// on every item, and empty slots or unknown ids add nothing.
		int jewelQuality = 0;
		foreach (UserEquipData userEquipData in this.AllEquipsInCard)
		{
			this.AddJewelQuality(userEquipData.jewel_1, ref jewelQuality);
			this.AddJewelQuality(userEquipData.jewel_2, ref jewelQuality);
			this.AddJewelQuality(userEquipData.jewel_3, ref jewelQuality);
			this.AddJewelQuality(userEquipData.jewel_4, ref jewelQuality);
		}
		List<EquipChain> chains = new List<EquipChain>();
		foreach (EquipChain equipChain in GameInfoDatabase.info.equipChain)
		{
			if (equipChain.type == 4)
			{
				chains.Add(equipChain);
			}
		}
		chains.Sort((EquipChain left, EquipChain right) => right.level - left.level);
		EquipChain currentEquipChain = null;
		for (int i = 0; i < chains.Count; i++)
		{
			if (jewelQuality >= chains[i].attribute)
			{
				currentEquipChain = chains[i];
				break;
			}
		}
		this.SetProp(currentEquipChain);
	}

	/// <summary>
	/// Matches sumPoints, which holds the points of the four tiers reached above, against the type
	/// 5 tiers.
	/// </summary>
	private void GetAll()
	{
		List<EquipChain> chains = new List<EquipChain>();
		foreach (EquipChain equipChain in GameInfoDatabase.info.equipChain)
		{
			if (equipChain.type == 5)
			{
				chains.Add(equipChain);
			}
		}
		chains.Sort((EquipChain left, EquipChain right) => right.level - left.level);
		EquipChain currentEquipChain = null;
		for (int i = 0; i < chains.Count; i++)
		{
			if (this.sumPoints >= chains[i].attribute)
			{
				currentEquipChain = chains[i];
				break;
			}
		}
		this.SetProp(currentEquipChain);
	}

	public EquipRelationEffectInfo GetEffectAttr(List<UserEquipData> equipsData)
	{
		this.mEffectInfo.ClearData();
		this.AllEquipsInCard = equipsData;
		this.sumPoints = 0;
		// A null list, or one with fewer than six items, returns the cleared info with every field
		// at zero.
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
