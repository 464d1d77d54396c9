using System.Collections.Generic;
using Card2pb;

/// <summary>
/// Conversions between the reward forms: a RandReward (currencies and lists of objects by kind),
/// the flat list of RandRewardDetail the screens show, and reward packs of the reward table.
/// </summary>
public static class RewardUtils
{
	/// <summary>
	/// Flat list of a reward: currencies first, then objects by kind. Empty for null.
	/// </summary>
	public static List<RandRewardDetail> Convert(RandReward reward)
	{
		List<RandRewardDetail> details = new List<RandRewardDetail>();
		if (reward == null)
		{
			return details;
		}
		AddAmount(details, RewardType.Gold, reward.money);
		AddAmount(details, RewardType.Gem, reward.yb);
		AddAmount(details, RewardType.Exp, reward.exp);
		AddAmount(details, RewardType.UserExp, reward.userExp);
		AddAmount(details, RewardType.ActionPoint, reward.action_point);
		AddAmount(details, RewardType.ArenaCoin, reward.stardust);
		AddObjects(details, RewardType.SceneItem, reward.sceneItem);
		AddObjects(details, RewardType.Item, reward.item);
		AddObjects(details, RewardType.Card, reward.card);
		AddObjects(details, RewardType.CardPart, reward.scrap);
		AddObjects(details, RewardType.Rune, reward.rune);
		AddObjects(details, RewardType.Equip, reward.equip);
		AddObjects(details, RewardType.EquipPart, reward.equipScrap);
		AddObjects(details, RewardType.EquipJewel, reward.jewel);
		AddObjects(details, RewardType.EquipGoods, reward.equipGoods);
		return details;
	}

	/// <summary>
	/// The reward made of a flat list (the inverse of Convert(RandReward)).
	/// </summary>
	public static RandReward Convert(List<RandRewardDetail> details)
	{
		RandReward reward = new RandReward();
		if (details == null)
		{
			return reward;
		}
		foreach (RandRewardDetail d in details)
		{
			switch ((RewardType)d.type)
			{
				case RewardType.Gold: reward.money += d.object_num; break;
				case RewardType.Gem: reward.yb += d.object_num; break;
				case RewardType.Exp: reward.exp += d.object_num; break;
				case RewardType.UserExp: reward.userExp += d.object_num; break;
				case RewardType.ActionPoint: reward.action_point += d.object_num; break;
				case RewardType.ArenaCoin: reward.stardust += d.object_num; break;
				case RewardType.SceneItem: reward.sceneItem.Add(ToObject(d)); break;
				case RewardType.Item: reward.item.Add(ToObject(d)); break;
				case RewardType.Card: reward.card.Add(ToObject(d)); break;
				case RewardType.CardPart: reward.scrap.Add(ToObject(d)); break;
				case RewardType.Rune: reward.rune.Add(ToObject(d)); break;
				case RewardType.Equip: reward.equip.Add(ToObject(d)); break;
				case RewardType.EquipPart: reward.equipScrap.Add(ToObject(d)); break;
				case RewardType.EquipJewel: reward.jewel.Add(ToObject(d)); break;
				case RewardType.EquipGoods: reward.equipGoods.Add(ToObject(d)); break;
			}
		}
		return reward;
	}

	/// <summary>
	/// The reward of a reward pack of the reward table.
	/// </summary>
	public static RandReward Convert(int rewardId)
	{
		return Convert(GameInfoDatabase.FindReward(rewardId));
	}

	/// <summary>
	/// One object of a reward as a detail of the given kind.
	/// </summary>
	public static RandRewardDetail Convert(RewardType type, RandRewardObject obj)
	{
		RandRewardDetail detail = new RandRewardDetail();
		detail.type = (int)type;
		detail.object_id = obj.object_id;
		detail.object_num = obj.object_num;
		return detail;
	}

	/// <summary>
	/// What a shop entry sells, as a detail.
	/// </summary>
	public static RandRewardDetail Convert(Shop shop)
	{
		RandRewardDetail detail = new RandRewardDetail();
		if (shop == null)
		{
			return detail;
		}
		detail.type = shop.goodstype;
		detail.object_id = shop.itemid;
		detail.object_num = shop.num;
		return detail;
	}

	/// <summary>
	/// Flat list of a reward, and for each detail whether the player owned it before (for a card:
	/// already has that hero).
	/// </summary>
	public static void ConvertWithOwn(RandReward reward, out List<RandRewardDetail> details, out Dictionary<RandRewardDetail, bool> ownTable)
	{
		details = Convert(reward);
		ownTable = new Dictionary<RandRewardDetail, bool>();
		foreach (RandRewardDetail d in details)
		{
			bool own = false;
			if (d.type == (int)RewardType.Card)
			{
				own = GameRuntimeData.FindUserCardWithCardID(d.object_id) != null;
			}
			ownTable[d] = own;
		}
	}

	/// <summary>
	/// Adds detail to list: to the entry of the same kind and object when there is one.
	/// </summary>
	public static void AddReward(List<RandRewardDetail> list, RandRewardDetail detail)
	{
		if (list == null || detail == null)
		{
			return;
		}
		RandRewardDetail same = list.Find(x => x.type == detail.type && x.object_id == detail.object_id);
		if (same != null)
		{
			same.object_num += detail.object_num;
			return;
		}
		RandRewardDetail copy = new RandRewardDetail();
		copy.type = detail.type;
		copy.object_id = detail.object_id;
		copy.object_num = detail.object_num;
		list.Add(copy);
	}

	/// <summary>
	/// Number of objects in the list (the sum of the amounts).
	/// </summary>
	public static int GetRewardCount(List<RandRewardDetail> list)
	{
		int sum = 0;
		if (list != null)
		{
			foreach (RandRewardDetail d in list)
			{
				sum += d.object_num;
			}
		}
		return sum;
	}

	/// <summary>
	/// Rim sprite of an item, rune or jewel of a colour.
	/// </summary>
	public static string GetBorder(int color)
	{
		return GameConfig.equipColorPrefix + color;
	}

	/// <summary>
	/// Rim sprite of equipment goods of a colour.
	/// </summary>
	public static string GetGoodsBorder(int color)
	{
		return GameConfig.equipColorPrefix + color;
	}

	private static void AddAmount(List<RandRewardDetail> details, RewardType type, int amount)
	{
		if (amount <= 0)
		{
			return;
		}
		RandRewardDetail detail = new RandRewardDetail();
		detail.type = (int)type;
		detail.object_num = amount;
		details.Add(detail);
	}

	private static void AddObjects(List<RandRewardDetail> details, RewardType type, List<RandRewardObject> objects)
	{
		if (objects == null)
		{
			return;
		}
		foreach (RandRewardObject obj in objects)
		{
			if (obj != null && obj.object_num > 0)
			{
				details.Add(Convert(type, obj));
			}
		}
	}

	private static RandRewardObject ToObject(RandRewardDetail d)
	{
		RandRewardObject obj = new RandRewardObject();
		obj.object_id = d.object_id;
		obj.object_num = d.object_num;
		return obj;
	}
}
