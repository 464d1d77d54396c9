/*
 * Builds the text shown for equipment-set tiers on the current card. A subclass's InitData first
 * calls GetUserCardData to load the card and its equipment. It then calls GetStrength, GetQuality,
 * GetStar or GetJewel, and each of these leaves the matched tier in currentEquipChain.
 * SetAllProps, or Translate with GetEffectStr, then reads that field to fill mItem. Each Get
 * method overwrites the shared currentEquipChain, so a caller that needs several tiers must read
 * each result before the next call.
 */
using System;
using System.Collections.Generic;
using Card2pb;

public abstract class EquipRelationBase
{
	protected EquipRelationItem mItem = default(EquipRelationItem);

	protected EquipChain currentEquipChain;

	/// <summary>
	/// Format string with one placeholder. SetAllProps fills it with the tier threshold or with the
	/// current minimum.
	/// </summary>
	protected string equipRelationLevelDesc = string.Empty;

	protected List<UserEquipData> AllEquipsInCard;

	protected UserCardData mUserCardData;

	protected EquipRelationBase()
	{
	}

	public abstract EquipRelationItem InitData(bool bIsNextProp);

	/// <summary>
	/// Needs currentEquipChain to be set. The label is chosen by value_type, and "：+ value" is
	/// appended to it. both_def yields two lines, one for each defence. An unknown type, or a
	/// both_atk card of neither attack type, yields an empty string.
	/// </summary>
	public string Translate(string value)
	{
		string text = "：+ " + value;
		string result = string.Empty;
		string value_type = this.currentEquipChain.value_type;
		switch (value_type)
		{
		case "life":
			result = MLString.lifetextlong + text;
			break;
		case "crit":
			result = MLString.Text00227 + text;
			break;
		case "suck_level":
			result = MLString.Text00234 + text;
			break;
		case "attack_speed":
			result = MLString.Text00229 + text;
			break;
		case "crit_hurt":
			result = MLString.Text00228 + text;
			break;
		case "both_atk":
			result = string.Empty;
			if (this.mUserCardData.Card.attack_type == (int)AttackType.Physic)
			{
				result = MLString.wuatttextlong + text;
			}
			else if (this.mUserCardData.Card.attack_type == (int)AttackType.Magic)
			{
				result = MLString.faatttextlong + text;
			}
			break;
		case "both_def":
			result = string.Empty;
			result = result + MLString.hujiatextlong + text + "\n";
			result = result + MLString.fakangtextlong + text;
			break;
		default:
			UnityEngine.Debug.Log("cant translate " + this.currentEquipChain.value_type);
			break;
		}
		return result;
	}

	protected void GetUserCardData(bool bIsNextProp)
	{
		this.mUserCardData = GameRuntimeData.currentUserCardData;
		this.AllEquipsInCard = this.mUserCardData.GetEquipmentsInCard();
		// Only the current-tier view is hidden for fewer than six items. The next-tier view still
		// runs, so a first goal can be shown.
		if (this.AllEquipsInCard.Count < 6 && !bIsNextProp)
		{
			this.mItem.bIsNull = true;
		}
	}

	/// <summary>
	/// Takes the lowest strengthen level among the items and passes it back through minValue; with
	/// no items it stays 0. The reached tier, or with bIsNext the tier above it, is left in
	/// currentEquipChain.
	/// </summary>
	protected void GetStrength(ref int minValue, bool bIsNext)
	{
		minValue = 0;
		if (this.AllEquipsInCard.Count > 0)
		{
			minValue = this.AllEquipsInCard[0].strengthen;
			foreach (UserEquipData userEquipData in this.AllEquipsInCard)
			{
				if (minValue > userEquipData.strengthen)
				{
					minValue = userEquipData.strengthen;
				}
			}
		}
		List<EquipChain> list = new List<EquipChain>();
		foreach (EquipChain equipChain in GameInfoDatabase.info.equipChain)
		{
			if (equipChain.type == (int)EquipRelationType.STRENGTHEN)
			{
				list.Add(equipChain);
			}
		}
		// With levels sorted in descending order, the first tier the value meets is the highest
		// one reached. Example: levels 3, 2, 1 need 30, 20 and 10, and the minimum is 25. Level 2
		// is picked, and the next tier is level 3.
		list.Sort((EquipChain left, EquipChain right) => right.level - left.level);
		this.currentEquipChain = null;
		EquipChain nextEquipChain = null;
		for (int i = 0; i < list.Count; i++)
		{
			if (minValue >= list[i].attribute)
			{
				this.currentEquipChain = list[i];
				if (i != 0)
				{
					nextEquipChain = list[i - 1];
				}
				break;
			}
		}
		if (bIsNext && nextEquipChain != null)
		{
			this.currentEquipChain = nextEquipChain;
		}
		// For fewer than six items the lowest tier is always the goal, overriding the match above.
		// list[list.Count - 1] throws if there are no tiers of this type.
		if (this.AllEquipsInCard.Count < 6 && bIsNext)
		{
			this.currentEquipChain = list[list.Count - 1];
		}
		// Without bIsNext, an unreached tier leaves currentEquipChain null, and callers must check
		// for it.
		if (bIsNext && this.currentEquipChain == null)
		{
			this.currentEquipChain = list[list.Count - 1];
		}
	}

	/// <summary>
	/// Same tier matching as GetStrength, using the lowest equipment quality.
	/// </summary>
	protected void GetQuality(ref int minValue, bool bIsNext)
	{
		minValue = 0;
		if (this.AllEquipsInCard.Count > 0)
		{
			minValue = this.AllEquipsInCard[0].Equip.quality;
			foreach (UserEquipData userEquipData in this.AllEquipsInCard)
			{
				if (minValue > userEquipData.Equip.quality)
				{
					minValue = userEquipData.Equip.quality;
				}
			}
		}
		List<EquipChain> list = new List<EquipChain>();
		foreach (EquipChain equipChain in GameInfoDatabase.info.equipChain)
		{
			if (equipChain.type == (int)EquipRelationType.QUALITY)
			{
				list.Add(equipChain);
			}
		}
		list.Sort((EquipChain left, EquipChain right) => right.level - left.level);
		this.currentEquipChain = null;
		EquipChain nextEquipChain = null;
		for (int i = 0; i < list.Count; i++)
		{
			if (minValue >= list[i].attribute)
			{
				this.currentEquipChain = list[i];
				if (i != 0)
				{
					nextEquipChain = list[i - 1];
				}
				break;
			}
		}
		if (bIsNext && nextEquipChain != null)
		{
			this.currentEquipChain = nextEquipChain;
		}
		if (this.AllEquipsInCard.Count < 6 && bIsNext)
		{
			this.currentEquipChain = list[list.Count - 1];
		}
		if (bIsNext && this.currentEquipChain == null)
		{
			this.currentEquipChain = list[list.Count - 1];
		}
	}

	/// <summary>
	/// Same tier matching as GetStrength, using the lowest star count.
	/// </summary>
	protected void GetStar(ref int minValue, bool bIsNext)
	{
		minValue = 0;
		if (this.AllEquipsInCard.Count > 0)
		{
			minValue = this.AllEquipsInCard[0].star;
			foreach (UserEquipData userEquipData in this.AllEquipsInCard)
			{
				if (minValue > userEquipData.star)
				{
					minValue = userEquipData.star;
				}
			}
		}
		List<EquipChain> list = new List<EquipChain>();
		foreach (EquipChain equipChain in GameInfoDatabase.info.equipChain)
		{
			if (equipChain.type == (int)EquipRelationType.STAR)
			{
				list.Add(equipChain);
			}
		}
		list.Sort((EquipChain left, EquipChain right) => right.level - left.level);
		this.currentEquipChain = null;
		EquipChain nextEquipChain = null;
		for (int i = 0; i < list.Count; i++)
		{
			if (minValue >= list[i].attribute)
			{
				this.currentEquipChain = list[i];
				if (i != 0)
				{
					nextEquipChain = list[i - 1];
				}
				break;
			}
		}
		if (bIsNext && nextEquipChain != null)
		{
			this.currentEquipChain = nextEquipChain;
		}
		if (this.AllEquipsInCard.Count < 6 && bIsNext)
		{
			this.currentEquipChain = list[list.Count - 1];
		}
		if (bIsNext && this.currentEquipChain == null)
		{
			this.currentEquipChain = list[list.Count - 1];
		}
	}

	/// <summary>
	/// Same matching as GetStrength, but the value is the total quality of every jewel in all four
	/// slots of every item, not a minimum.
	/// </summary>
	protected void GetJewel(ref int minValue, bool bIsNext)
	{
		minValue = 0;
		foreach (UserEquipData userEquipData in this.AllEquipsInCard)
		{
			this.AddJewelQuality(userEquipData.jewel_1, ref minValue);
			this.AddJewelQuality(userEquipData.jewel_2, ref minValue);
			this.AddJewelQuality(userEquipData.jewel_3, ref minValue);
			this.AddJewelQuality(userEquipData.jewel_4, ref minValue);
		}
		List<EquipChain> list = new List<EquipChain>();
		foreach (EquipChain equipChain in GameInfoDatabase.info.equipChain)
		{
			if (equipChain.type == (int)EquipRelationType.JEWEL)
			{
				list.Add(equipChain);
			}
		}
		list.Sort((EquipChain left, EquipChain right) => right.level - left.level);
		this.currentEquipChain = null;
		EquipChain nextEquipChain = null;
		for (int i = 0; i < list.Count; i++)
		{
			if (minValue >= list[i].attribute)
			{
				this.currentEquipChain = list[i];
				if (i != 0)
				{
					nextEquipChain = list[i - 1];
				}
				break;
			}
		}
		if (bIsNext && nextEquipChain != null)
		{
			this.currentEquipChain = nextEquipChain;
		}
		if (this.AllEquipsInCard.Count < 6 && bIsNext)
		{
			this.currentEquipChain = list[list.Count - 1];
		}
		if (bIsNext && this.currentEquipChain == null)
		{
			this.currentEquipChain = list[list.Count - 1];
		}
	}

	/// <summary>
	/// Adds the jewel's quality to the running total. An id of zero or less is an empty slot, and a
	/// jewel that isn't found adds nothing.
	/// </summary>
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

	/// <summary>
	/// Needs mItem.Props with at least four entries and currentEquipChain set. The entries are, in
	/// order: the condition, the item count out of six, the effect text and the tier's points. The
	/// count line is tagged red for the next tier and green for the current one.
	/// </summary>
	protected void SetAllProps(bool bIsNextProp, int needNum, int minValue)
	{
		int num = 0;
		if (bIsNextProp)
		{
			this.mItem.levelName = string.Format(MLString.EquipRelationNextLevel, this.currentEquipChain.level);
			this.mItem.Props[num++] = string.Format(this.equipRelationLevelDesc, this.currentEquipChain.attribute);
			this.mItem.Props[num++] = "[ff0000]" + string.Format(MLString.EquipRelationEquipments, needNum, 6);
		}
		else
		{
			this.mItem.levelName = string.Format(MLString.EquipRelationCurrentLevel, this.currentEquipChain.level);
			this.mItem.Props[num++] = string.Format(this.equipRelationLevelDesc, minValue);
			this.mItem.Props[num++] = "[00ff00]" + string.Format(MLString.EquipRelationEquipments, needNum, 6);
		}
		this.mItem.Props[num++] = this.Translate(this.GetEffectStr());
		this.mItem.Props[num] = string.Format(MLString.EquipRelationScore, this.currentEquipChain.point);
	}

	protected string GetEffectStr()
	{
		// An add_value of 1 or less means a flat bonus. Above that, int is in ten-thousandths, so
		// 500 gives 100 * 500 / 10000 = 5 and shows as 5%.
		if (this.currentEquipChain.add_value <= 1)
		{
			return this.currentEquipChain.@int.ToString();
		}
		return string.Format("{0}%", 100f * this.currentEquipChain.@int / 10000f);
	}
}
