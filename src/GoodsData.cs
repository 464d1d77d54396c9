/*
 * Wraps a goods template (EquipGoods) and, optionally, the player's own copy (UserEquipGoods) to
 * build names and multi-line stat descriptions. Static methods read the shared GameRuntimeData
 * state for a hero card. The three description methods share one layout: a header, base stats, a
 * blank line, then a bonus section for the template's fetters hero when that card is found.
 * GetPropDesc reads base stats from the template, while GetPropDescByUpgrade and
 * GetPropDescInGoods read them from the player's copy. The static methods answer hint questions:
 * how many goods are free, and whether a better goods, an upgrade or an advance is available.
 */
using UnityEngine;
using System.Text;
using System.Collections.Generic;
using Card2pb;

public class GoodsData{

    /// <summary>
    /// Label:value pattern used for every stat row.
    /// </summary>
    private const string colonFormat = "{0}:{1}";

    /// <summary>
    /// Template data; the source of the name, the fetters hero and the bonus value in every
    /// description.
    /// </summary>
    Card2pb.EquipGoods mEquipGoods;
	/// <summary>
	/// Player's instance; stays null when built with the one-argument constructor, and GetName and
	/// the upgrade and in-goods descriptions read it.
	/// </summary>
	Card2pb.UserEquipGoods mUserEquipGoods;
	

    public GoodsData(Card2pb.EquipGoods equipGoods)
    {
        mEquipGoods = equipGoods;
    }

	public GoodsData(Card2pb.EquipGoods equipGoods, Card2pb.UserEquipGoods userEquipGoods)
	{
		mEquipGoods = equipGoods;
		mUserEquipGoods = userEquipGoods;
	}

    #region utility
    /// <summary>
    /// Counts the player's goods whose card_id is 0, i.e. not attached to any card, so three goods
    /// with one attached give 2. A null or empty dictionary gives 0.
    /// </summary>
    public static int CurrentSize()
    {
        if (GameRuntimeData.GameUserInfo.userEquipGoods == null || GameRuntimeData.GameUserInfo.userEquipGoods.Count == 0)
            return 0;

		List<Card2pb.UserEquipGoods> list = new List<Card2pb.UserEquipGoods>();
		list.AddRange(GameRuntimeData.GameUserInfo.userEquipGoods.Values);

		List<Card2pb.UserEquipGoods> r = list.FindAll(delegate(Card2pb.UserEquipGoods e)
		                                              {
			return e.card_id == 0;
		});
		return r != null ? r.Count : 0;
	}
    #endregion

    public string GetName()
    {
		// A breach_level above zero is appended, so breach level 2 yields the name followed by " +
		// 2"; zero or below leaves the name alone.
		return mEquipGoods.name + (mUserEquipGoods.breach_level <=0 ? string.Empty : (" + " + mUserEquipGoods.breach_level.ToString()));
    }

    public string GetPropDesc(bool isAddBrief = false)       
    {
        if (mEquipGoods == null)
            return string.Empty;

        StringBuilder sb = new StringBuilder();
        sb.AppendLine(MLString.base_effect);

        // Attack rows appear only when positive, while the defence and life rows are always
        // written, even at 0.
        if (mEquipGoods.physical_atk > 0)
            sb.AppendLine(string.Format(colonFormat, MLString.wuatttextlong, mEquipGoods.physical_atk));
        if (mEquipGoods.magic_atk > 0)
            sb.AppendLine(string.Format(colonFormat, MLString.faatttextlong, mEquipGoods.magic_atk));
        sb.AppendLine(string.Format(colonFormat, MLString.hujiatextlong, mEquipGoods.physical_def));
        sb.AppendLine(string.Format(colonFormat, MLString.fakangtextlong, mEquipGoods.magic_def));
        sb.AppendLine(string.Format(colonFormat, MLString.lifetextlong, mEquipGoods.life));
        sb.AppendLine();
        
        // The bonus section appears only when the fetters hero id resolves to a card. attr_value
        // is scaled by 100/10000, so 1500 prints as 15.
        Card card = GameInfoDatabase.FindCard(mEquipGoods.fetters_hero);        
        if (card != null)
        {
            sb.AppendLine(MLString.GoodsOtherProp);
            string heroDesc = MLString.GoodsHeroDesc;
            sb.AppendLine(string.Format(heroDesc, card.name(), EquipData.GetPropertyDesc(mEquipGoods.fetters_attr), mEquipGoods.attr_value *100.0f /10000.0f));
            sb.AppendLine();
        }


        // When isAddBrief is true, the template's content text is appended after the stats.
        if(isAddBrief)
            sb.AppendLine(mEquipGoods.goods_content());

        return sb.ToString();
    }

	/// <summary>
	/// Same layout as GetPropDesc, but the base stats come from the player's copy so upgrades show,
	/// while the hero bonus still comes from the template. If either object is missing, the result
	/// is an empty string.
	/// </summary>
	public string GetPropDescByUpgrade(bool isAddBrief = false)      
	{
		if (mEquipGoods == null)
			return string.Empty;

		if(mUserEquipGoods == null)
			return string.Empty;

		StringBuilder sb = new StringBuilder();
		sb.AppendLine(MLString.base_effect);
		
		if (mUserEquipGoods.physical_atk > 0)
			sb.AppendLine(string.Format(colonFormat, MLString.wuatttextlong, mUserEquipGoods.physical_atk));
		if (mUserEquipGoods.magic_atk > 0)
			sb.AppendLine(string.Format(colonFormat, MLString.faatttextlong, mUserEquipGoods.magic_atk));
		sb.AppendLine(string.Format(colonFormat, MLString.hujiatextlong, mUserEquipGoods.physical_def));
		sb.AppendLine(string.Format(colonFormat, MLString.fakangtextlong, mUserEquipGoods.magic_def));
		sb.AppendLine(string.Format(colonFormat, MLString.lifetextlong, mUserEquipGoods.life));
        sb.AppendLine();
        
        Card card = GameInfoDatabase.FindCard(mEquipGoods.fetters_hero);        
        if (card != null)
        {
            sb.AppendLine(MLString.GoodsOtherProp);
            string heroDesc = MLString.GoodsHeroDesc;
            sb.AppendLine(string.Format(heroDesc, card.name(), EquipData.GetPropertyDesc(mEquipGoods.fetters_attr), mEquipGoods.attr_value *100.0f /10000.0f));
            sb.AppendLine();
        }
		
        if(isAddBrief)
            sb.AppendLine(mEquipGoods.goods_content());


		return sb.ToString();

	}

	/// <summary>
	/// Describes the player's copy and labels the hero bonus by which card wears the goods.
	/// </summary>
	public string GetPropDescInGoods()
	{
		if(mUserEquipGoods == null)
			return string.Empty;
		
		StringBuilder sb = new StringBuilder();
		sb.AppendLine(MLString.base_effect);
		
		if (mUserEquipGoods.physical_atk > 0)
			sb.AppendLine(string.Format(colonFormat, MLString.wuatttextlong, mUserEquipGoods.physical_atk));
		if (mUserEquipGoods.magic_atk > 0)
			sb.AppendLine(string.Format(colonFormat, MLString.faatttextlong, mUserEquipGoods.magic_atk));
		sb.AppendLine(string.Format(colonFormat, MLString.hujiatextlong, mUserEquipGoods.physical_def));
		sb.AppendLine(string.Format(colonFormat, MLString.fakangtextlong, mUserEquipGoods.magic_def));
		sb.AppendLine(string.Format(colonFormat, MLString.lifetextlong, mUserEquipGoods.life));
		sb.AppendLine();
		
        Card card = GameInfoDatabase.FindCard(mEquipGoods.fetters_hero);        
        if (card != null)
        {
            sb.AppendLine(MLString.GoodsOtherProp);
            string heroDesc = MLString.GoodsHeroDesc;


			// The wearer is looked up by the copy's card_id. If none is found, the method returns
			// an empty string and drops the text built so far.
			UserCardData ucd = GameRuntimeData.FindUserCardByUserCardId(mUserEquipGoods.card_id);
			if(ucd == null)
				return string.Empty;
		
			long card_id = ucd.card_id;
			// When the fetters hero itself wears the goods, the bonus shows as active if the
			// copy's attr_value is positive and as inactive otherwise.
			if(card_id > 0 && card_id == mEquipGoods.fetters_hero)
			{
				sb.AppendLine(string.Format(heroDesc, card.name(), EquipData.GetPropertyDesc(mEquipGoods.fetters_attr), mEquipGoods.attr_value *100.0f /10000.0f));
				if (mUserEquipGoods.attr_value > 0)
				{
					sb.AppendLine(string.Format("[00ff00]({0})", MLString.TextYiJiHuo));
					
				}
				else
				{
					sb.AppendLine(string.Format("[bebebe]({0})", MLString.GoodsWeijihuo));
				}
			}
			else if(card_id > 0 && card_id != mEquipGoods.fetters_hero)
			{
				// When another hero wears the goods, a grey warning naming the fetters hero
				// follows the bonus line.
				sb.AppendLine(string.Format(heroDesc, card.name(), EquipData.GetPropertyDesc(mEquipGoods.fetters_attr), mEquipGoods.attr_value *100.0f /10000.0f));
				sb.AppendLine(string.Format(MLString.GoodsHeroWarning, "[bebebe]",  card.name()));

			}
			else if(card_id == 0)
			{
				// A found card whose card_id is 0 shows the bonus as inactive.
				sb.AppendLine(string.Format(heroDesc, card.name(), EquipData.GetPropertyDesc(mEquipGoods.fetters_attr), mEquipGoods.attr_value *100.0f /10000.0f));
				sb.AppendLine(string.Format("[bebebe]({0})[-]", MLString.TextWeiJiHuo));
			}
		}


		return sb.ToString();
    }

    /// <summary>
    /// With nothing equipped, any goods above the id threshold that no card holds makes this true.
    /// With something equipped, it is true only if an unattached copy exists of the template whose
    /// fetters hero is this card, and the equipped goods is a different template.
    /// </summary>
    public static bool HasBetterGoods(UserCardData ucd)
    {
        if (ucd.goods == 0)//当前没装备
        {
            Card2pb.EquipGoods list = GameInfoDatabase.info.equipGoods.Find((s) =>
            {
                return s.fetters_hero == ucd.card_id;
            });

            if (GameRuntimeData.GameUserInfo.userEquipGoods != null)
            {
                foreach (var item in GameRuntimeData.GameUserInfo.userEquipGoods)
                {					
                    //强化石是260003
                    if (item.Value.equip_goods_id <= 260003)
                        continue;

                    if (item.Value.card_id != 0)
                        continue;

                    return true;
                }
            }
        }
        else
        {
            Card2pb.EquipGoods list = GameInfoDatabase.info.equipGoods.Find((s) =>
            {
                return s.fetters_hero == ucd.card_id;
            });

            var cur = GameRuntimeData.FindUserGoodsById(ucd.goods);

            // The free-copy search runs only when both the hero's own template and the equipped
            // goods resolve and their ids differ.
            if (list != null && cur != null && list.id != cur.equip_goods_id)
            {
                if (GameRuntimeData.GameUserInfo.userEquipGoods != null)
                {
                    foreach (var item in GameRuntimeData.GameUserInfo.userEquipGoods)
                    {
                        if (item.Value.equip_goods_id == list.id)
                        {
                            if (item.Value.card_id != 0)
                                continue;

                            return true;
                        }
                    }
                }
            }
        }

        return false;
    }

    /// <summary>
    /// True when the equipped goods is below its level cap and at least one goods is not attached
    /// to any card. The cap comes from the config for the current id and breach level, falling back
    /// to the template's max_level, so level 4 under cap 10 with one free goods gives true.
    /// </summary>
    public static bool CanUpgrade(UserCardData ucd)
    {
        if (ucd.goods == 0)
            return false;

        var goodsObj = GameRuntimeData.FindUserGoodsById(ucd.goods);
        EquipGoods goods = null;
        if (goodsObj != null)
        {
            goods = GameInfoDatabase.FindEquipGoods(goodsObj.equip_goods_id);
        }

        if (goodsObj == null)
            return false;

        var egc = GameInfoDatabase.FindEquipGoodsConfig(goodsObj.equip_goods_id, goodsObj.breach_level);
        int maxLevel = egc != null ? egc.max_level : goods.max_level; 

        if (goodsObj.level < maxLevel)
        {
            foreach (var item in GameRuntimeData.GameUserInfo.userEquipGoods)
            {
                if (item.Value.card_id != 0)
                    continue;

                return true;
            }
        }

        return false;
    }

    public static bool CanAdvanced(UserCardData ucd)
    {
        if (ucd.goods == 0)
            return false;

        var goodsObj = GameRuntimeData.FindUserGoodsById(ucd.goods);
        if (goodsObj == null)
            return false;
        int current = GameRuntimeData.GetCurrentGoodsLevelOneCount(goodsObj.equip_goods_id);
        // Looks up the config for the next breach level; no config there means no further advance
        // is possible.
        var egc = GameInfoDatabase.FindEquipGoodsConfig(goodsObj.equip_goods_id, goodsObj.breach_level + 1);
        if (egc == null)
            return false;

        // Needs money of at least egc.gold and at least egc.goods_num from the count for this
        // goods id. Gold 5000 with money 8000, and goods_num 2 with a count of 3, gives true.
        if (egc.gold <= GameRuntimeData.userinfo.money && egc.goods_num <= current)
        {
            return true;
        }
        return false;
    }

}
