using System;
using System.Collections.Generic;
using Card2pb;

/// <summary>
/// Overall bonus chain (type 5), keyed on the sum of points earned from the four single chains
/// (types 1 to 4).
/// </summary>
public class EquipRelationAll : EquipRelationBase
{
	public EquipRelationAll()
	{
	}

	/// <summary>
	/// Returns the current tier, or the next tier when bIsNextProp is true. With fewer than six
	/// items, only the next tier is produced, and it is the lowest-level overall entry.
	/// </summary>
	public override EquipRelationItem InitData(bool bIsNextProp)
	{
		this.GetUserCardData(bIsNextProp);
		if (this.mItem.bIsNull)
		{
			return this.mItem;
		}
		List<EquipChain> chains = new List<EquipChain>();
		foreach (EquipChain equipChain in GameInfoDatabase.info.equipChain)
		{
			if (equipChain.type == 5)
			{
				chains.Add(equipChain);
			}
		}
		int totalPoints = 0;
		// With fewer than six items, no single-chain points can count, so the lowest overall tier
		// is shown as the first goal. chains[0] throws if no type 5 entries exist.
		if (this.AllEquipsInCard.Count < 6 && bIsNextProp)
		{
			this.currentEquipChain = chains[0];
		}
		else
		{
			int minValue = 0;
			// Each Get call overwrites currentEquipChain, so its points must be read before the
			// next call. With bIsNext false, each one holds the reached tier or null.
			this.GetStrength(ref minValue, false);
			if (this.currentEquipChain != null)
			{
				totalPoints += this.currentEquipChain.point;
			}
			this.GetQuality(ref minValue, false);
			if (this.currentEquipChain != null)
			{
				totalPoints += this.currentEquipChain.point;
			}
			this.GetStar(ref minValue, false);
			if (this.currentEquipChain != null)
			{
				totalPoints += this.currentEquipChain.point;
			}
			this.GetJewel(ref minValue, false);
			if (this.currentEquipChain != null)
			{
				totalPoints += this.currentEquipChain.point;
			}
			// Sorted highest level first, so the first entry whose threshold is met is the best
			// tier reached, and the entry before it is one level higher.
			chains.Sort((EquipChain left, EquipChain right) => right.level - left.level);
			this.currentEquipChain = null;
			EquipChain nextEquipChain = null;
			for (int i = 0; i < chains.Count; i++)
			{
				if (totalPoints >= chains[i].attribute)
				{
					this.currentEquipChain = chains[i];
					if (i != 0)
					{
						nextEquipChain = chains[i - 1];
					}
					break;
				}
			}
			// The next tier is the one above the reached tier. When the top tier is already
			// reached, nextEquipChain stays null and the reached tier is shown again.
			if (bIsNextProp && nextEquipChain != null)
			{
				this.currentEquipChain = nextEquipChain;
			}
			// No tier reached: the next goal is the lowest level, which is last after the
			// descending sort.
			if (bIsNextProp && this.currentEquipChain == null)
			{
				this.currentEquipChain = chains[chains.Count - 1];
			}
		}
		if (this.currentEquipChain == null)
		{
			this.mItem.bIsNull = true;
			return this.mItem;
		}
		// Only two of the four slots are filled here; the rest stay null.
		this.mItem.Props = new string[4];
		int propIndex = 0;
		if (bIsNextProp)
		{
			this.mItem.levelName = string.Format(MLString.EquipRelationNextLevel, this.currentEquipChain.level);
			this.mItem.Props[propIndex++] = string.Format(MLString.EquipRelationScoreAllNext, totalPoints, this.currentEquipChain.attribute);
		}
		else
		{
			this.mItem.levelName = string.Format(MLString.EquipRelationCurrentLevel, this.currentEquipChain.level);
			this.mItem.Props[propIndex++] = string.Format(MLString.EquipRelationScoreAll, totalPoints, this.currentEquipChain.attribute);
		}
		string value = this.Translate(base.GetEffectStr());
		this.mItem.Props[propIndex++] = value;
		return this.mItem;
	}
}
