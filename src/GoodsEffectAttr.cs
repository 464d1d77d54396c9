/*
 * Sums the stat bonuses of one player goods into float fields that callers read after
 * construction. Either constructor leads to Clear and then CaculateGoods, which checks the card
 * wearing the goods and feeds each stat of the goods to AddProperty by field name. AddProperty
 * adds flat stats as they are and divides growth (_pp) and ratio (_rate) inputs by 10000, so 500
 * becomes 0.05. A ratio bonus named by the goods' attr_name goes to the matching _rate field.
 */
using UnityEngine;
using System;

public class GoodsEffectAttr {
	#region 属性定义	
	/// <summary>
	/// Flat fields hold the raw sums, while the _rate and _pp fields hold fractions once
	/// AddProperty has divided by percent.
	/// </summary>
	public float physical_atk;//= 物理攻击；
	public float physical_def;//= 物理防御；
	public float magic_atk;//= 法术攻击；
	public float magic_def;//= 法术防御；
	public float life;//= 生命；
	public float physical_atk_rate;//= 物攻加成多少（万分比）；
	public float physical_def_rate;//= 物防加成多少（万分比）；
	public float magic_atk_rate;//= 法攻加成多少（万分比）；
	public float magic_def_rate;//= 法防加成多少（万分比）；
	public float life_rate;//= 生命加成多少（万分比）；
	public float physical_atk_pp;//= 物理攻击成长；
	public float physical_def_pp;//= 物理防御成长；
	public float magic_atk_pp;//= 法术攻击成长；
	public float magic_def_pp;//= 法术防御成长；
	public float life_pp;//= 生命成长；
	public float crit;//= 暴击；
	public float crit_pp;//暴击率成长
	public float dodge;//= 闪避；
	public float dodge_pp;//闪避率成长
	public float crit_hurt;//= 暴击伤害；
	public float crit_hurt_pp;//暴击伤害成长
	public float block;//= 格挡；
	public float block_pp;//格挡成长
	public float tough;//= 坚韧；
	public float tough_pp;//坚韧成长
	public float life_recover;//= 生命恢复；
	public float life_recover_pp;//生命恢复成长
	public float suck_level;//= 吸血等级；
	public float suck_level_pp;//吸血等级成长
	public float attack_speed;//= 攻击速度；
	public float attack_speed_pp;//攻击速度成长
	public float hit_level;//= 命中等级；
	public float hit_level_pp;//命中等级成长
	public float spell_pen;//= 法术穿透；
	public float spell_pen_pp;//法术穿透成长
	public float phy_pen;//= 物理穿透；
	public float phy_pen_pp;//物理穿透成长
	public float move_speed;//= 移动速度；
	public float move_speed_pp;//移动速度成长
	#endregion

	#region 成员变量
	/// <summary>
	/// The goods being summed; set by the UserEquipGoods constructor or by ReCaculate from the
	/// card's goods id.
	/// </summary>
	private Card2pb.UserEquipGoods mUserEquipGoods;
	/// <summary>
	/// Card wearing the goods; it is not reset by Clear, so a value from an earlier calculation
	/// stays when a later lookup finds no user card.
	/// </summary>
	private Card2pb.Card mCard;
	private Card2pb.EquipGoods mGoods;
    /// <summary>
    /// Divisor for _pp and _rate inputs, turning parts per ten thousand into a fraction.
    /// </summary>
    private float percent = 10000.0f;
	#endregion

	#region 方法
	public GoodsEffectAttr(UserCardData data)
	{
		// A null card leaves every float at its default of zero and no goods is set.
		if (data == null) return;
		// ReCaculate can also be called later on the same instance to refresh it for a card's
		// current goods.
		ReCaculate(data);
	}

	/// <summary>
	/// 用户equipEoods
	/// </summary>
	/// <param name="data">Data.</param>
	public GoodsEffectAttr(Card2pb.UserEquipGoods data)
	{
		// A null goods skips the calculation and leaves the fields at zero.
		mUserEquipGoods = data;

        if (mUserEquipGoods == null)
        {
            return;
        }

		Clear();
		CaculateGoods();
	}

	/// <summary>
	/// Clearing first matters because AddProperty accumulates with +=; without it, a second call
	/// would add the stats twice.
	/// </summary>
	public void ReCaculate(UserCardData data)
	{
		Clear();
		// If this lookup gives null, CaculateGoods adds nothing and the fields stay cleared.
		this.mUserEquipGoods = GameRuntimeData.FindUserGoodsById(data.goods);
		CaculateGoods();
	}

	/// <summary>
	/// Called without Clear, this adds the goods' stats again on top of the current values.
	/// </summary>
	public void CaculateGoods()
	{
		if (mUserEquipGoods != null)
		{
			// The card is resolved only as a gate; its data is not used in the sums. If mCard is
			// still null after the lookup, no stats are added.
			Card2pb.UserCard uC = GameRuntimeData.FindUserCardByUserCardId(mUserEquipGoods.card_id);
            if (uC != null)
            {
                mCard = GameInfoDatabase.FindCard(uC.card_id);
            }
			
            if (mUserEquipGoods == null) 
            {
                return; 
            }

			if (mCard == null) 
            {
                return; 
            }

			// 物理攻击；
			AddProperty("physical_atk", mUserEquipGoods.physical_atk);

			// 物理攻击成长；
			AddProperty("physical_atk_pp", mUserEquipGoods.add_physical_atk);

			// 法术攻击；
			AddProperty("magic_atk", mUserEquipGoods.magic_atk);

			// 法术攻击成长；
			AddProperty("magic_atk_pp", mUserEquipGoods.add_magic_atk);

			// 物理防御；
			AddProperty("physical_def", mUserEquipGoods.physical_def);

			// 物理防御成长；
			AddProperty("physical_def_pp", mUserEquipGoods.add_physical_def);

			// 法术防御；
			AddProperty("magic_def", mUserEquipGoods.magic_def);

			// 法术防御成长；
			AddProperty("magic_def_pp", mUserEquipGoods.add_magic_def);

			// 生命；
			AddProperty("life", mUserEquipGoods.life);

			// 生命成长；
			AddProperty("life_pp", mUserEquipGoods.add_life);

			// 攻击速度；
			AddProperty("attack_speed", mUserEquipGoods.attack_speed);

			// 攻击速度成长；
			AddProperty("attack_speed_pp", mUserEquipGoods.add_attack_speed);

			// 格挡；
			AddProperty("block", mUserEquipGoods.block);

			// 格挡成长；
			AddProperty("block_pp", mUserEquipGoods.add_block);

			// 暴击；
			AddProperty("crit", mUserEquipGoods.crit);

			// 暴击成长；
			AddProperty("crit_pp", mUserEquipGoods.add_crit);

			// 暴击伤害；
			AddProperty("crit_hurt", mUserEquipGoods.crit_hurt);

			// 暴击伤害成长；
			AddProperty("crit_hurt_pp", mUserEquipGoods.add_crit_hurt);

			// 闪避；
			AddProperty("dodge", mUserEquipGoods.dodge);

			// 闪避成长；
			AddProperty("dodge_pp", mUserEquipGoods.add_dodge);

			// 生命恢复；
			AddProperty("life_recover", mUserEquipGoods.life_recover);

			// 生命恢复成长；
			AddProperty("life_recover_pp", mUserEquipGoods.add_life_recover);

			// 吸血等级；
			AddProperty("suck_level", mUserEquipGoods.suck_level);

			// 吸血等级成长；
			AddProperty("suck_level_pp", mUserEquipGoods.add_suck_level);

			// 坚韧；
			AddProperty("tough", mUserEquipGoods.tough);

			// 坚韧成长；
			AddProperty("tough_pp", mUserEquipGoods.add_tough);

			// 比例加成
			if(!String.IsNullOrEmpty(mUserEquipGoods.attr_name) && mUserEquipGoods.attr_value > 0.0f)
			{
				// attr_name becomes a field name, so physical_atk with 2000 adds 0.2 to
				// physical_atk_rate. A name without a matching _rate branch makes AddProperty
				// throw.
				AddProperty(string.Format("{0}_rate", mUserEquipGoods.attr_name), mUserEquipGoods.attr_value);

			}

		}

	}

	/// <summary>
	/// Zeroes the stat fields before a recalculation; the goods and card references are left as
	/// they are.
	/// </summary>
	public  void Clear()
	{
		physical_atk = 0.0f;// 物理攻击；
		physical_def = 0.0f; // 物理防御；
		magic_atk = 0.0f;// 法术攻击；
		magic_def = 0.0f;//法术防御；
		life = 0.0f;// 生命；
		physical_atk_rate = 0.0f;// 物攻加成多少（万分比）；
		physical_def_rate = 0.0f; // 物防加成多少（万分比）；
		magic_atk_rate = 0.0f; // 法攻加成多少（万分比）；
		magic_def_rate = 0.0f; // 法防加成多少（万分比）；
		life_rate = 0.0f; // 生命加成多少（万分比）；
		physical_atk_pp = 0.0f; // 物理攻击成长；
		physical_def_pp = 0.0f; // 物理防御成长；
		magic_atk_pp = 0.0f; // 法术攻击成长；
		magic_def_pp = 0.0f; // 法术防御成长；
		life_pp = 0.0f; // 生命成长；
		crit = 0.0f; // 暴击；
		dodge = 0.0f; // 闪避；
		crit_hurt = 0.0f; // 暴击伤害；
		block = 0.0f; // 格挡；
		tough = 0.0f; // 坚韧；
		life_recover = 0.0f; // 生命恢复；
		suck_level = 0.0f; // 吸血等级；
		attack_speed = 0.0f; // 攻击速度；
		hit_level = 0.0f;// 命中等级；
		spell_pen = 0.0f;// 法术穿透；
		phy_pen = 0.0f;// 物理穿透；
		crit_pp = 0.0f; // 暴击率成长
		dodge_pp = 0.0f; // 闪避率成长
		crit_hurt_pp = 0.0f; // 暴击伤害成长
		block_pp = 0.0f; // 格挡成长
		tough_pp = 0.0f; // 坚韧成长
		life_recover_pp = 0.0f; // 生命恢复成长
		suck_level_pp = 0.0f; // 吸血等级成长
		attack_speed_pp = 0.0f; // 攻击速度成长
		hit_level_pp = 0.0f; // 命中等级成长
		spell_pen_pp = 0.0f; // 法术穿透成长
		phy_pen_pp = 0.0f; // 物理穿透成长
		move_speed = 0.0f;// 移动速度；
	}

	/// <summary>
	/// Dispatches on the exact field name. Flat names add the value, while _pp and _rate names add
	/// value / 10000, so physical_atk_pp with 300 adds 0.03. Repeated calls accumulate.
	/// </summary>
	public  void AddProperty(string propertyName, float propertyValue)
	{
		if (propertyName == "physical_atk")
		{
			this.physical_atk += propertyValue;
		}
		else if (propertyName == "physical_atk_pp")
		{
			this.physical_atk_pp += (float)propertyValue / this.percent;
		}
		else if (propertyName == "physical_def")
		{
			this.physical_def += propertyValue;
		}
		else if (propertyName == "physical_def_pp")
		{
			this.physical_def_pp += (float)propertyValue / this.percent;
		}
		else if (propertyName == "magic_atk")
		{
			this.magic_atk += propertyValue;
		}
		else if (propertyName == "magic_atk_pp")
		{
			this.magic_atk_pp += (float)propertyValue / this.percent;
		}
		else if (propertyName == "magic_def")
		{
			this.magic_def += propertyValue;
		}
		else if (propertyName == "magic_def_pp")
		{
			this.magic_def_pp += (float)propertyValue / this.percent;
		}
		else if (propertyName == "life")
		{
			this.life += propertyValue;
		}
		else if (propertyName == "life_pp")
		{
			this.life_pp += (float)propertyValue / this.percent;
		}
		else if (propertyName == "physical_atk_rate")
		{
			this.physical_atk_rate += (float)propertyValue / this.percent;
		}
		else if (propertyName == "physical_def_rate")
		{
			this.physical_def_rate += (float)propertyValue / this.percent;
		}
		else if (propertyName == "magic_atk_rate")
		{
			this.magic_atk_rate += (float)propertyValue / this.percent;
		}
		else if (propertyName == "magic_def_rate")
		{
			this.magic_def_rate += (float)propertyValue / this.percent;
		}
		else if (propertyName == "life_rate")
		{
			this.life_rate += (float)propertyValue / this.percent;
		}
		else if (propertyName == "crit")
		{
			this.crit += propertyValue;
		}
		else if (propertyName == "crit_pp")
		{
			this.crit_pp += (float)propertyValue / this.percent;
		}
		else if (propertyName == "dodge")
		{
			this.dodge += propertyValue;
		}
		else if (propertyName == "dodge_pp")
		{
			this.dodge_pp += (float)propertyValue / this.percent;
		}
		else if (propertyName == "crit_hurt")
		{
			this.crit_hurt += propertyValue;
		}
		else if (propertyName == "crit_hurt_pp")
		{
			this.crit_hurt_pp += (float)propertyValue / this.percent;
		}
		else if (propertyName == "block")
		{
			this.block += propertyValue;
		}
		else if (propertyName == "block_pp")
		{
			this.block_pp += (float)propertyValue / this.percent;
		}
		else if (propertyName == "tough")
		{
			this.tough += propertyValue;
		}
		else if (propertyName == "tough_pp")
		{
			this.tough_pp += (float)propertyValue / this.percent;
		}
		else if (propertyName == "life_recover")
		{
			this.life_recover += propertyValue;
		}
		else if (propertyName == "life_recover_pp")
		{
			this.life_recover_pp += (float)propertyValue / this.percent;
		}
		else if (propertyName == "suck_level")
		{
			this.suck_level += propertyValue;
		}
		else if (propertyName == "suck_level_pp")
		{
			this.suck_level_pp += (float)propertyValue / this.percent;
		}
		else if (propertyName == "attack_speed")
		{
			this.attack_speed += propertyValue;
		}
		else if (propertyName == "attack_speed_pp")
		{
			this.attack_speed_pp += (float)propertyValue / this.percent;
		}
		else if (propertyName == "hit_level")
		{
			this.hit_level += propertyValue;
		}
		else if (propertyName == "hit_level_pp")
		{
			this.hit_level_pp += (float)propertyValue / this.percent;
		}
		else if (propertyName == "spell_pen")
		{
			this.spell_pen += propertyValue;
		}
		else if (propertyName == "spell_pen_pp")
		{
			this.spell_pen_pp += (float)propertyValue / this.percent;
		}
		else if (propertyName == "phy_pen")
		{
			this.phy_pen += propertyValue;
		}
		else if (propertyName == "phy_pen_pp")
		{
			this.phy_pen_pp += (float)propertyValue / this.percent;
		}
		else if (propertyName == "move_speed")
		{
			this.move_speed += propertyValue;
		}
		else if (propertyName == "move_speed_pp")
		{
			this.move_speed_pp += (float)propertyValue / this.percent;
		}
		else
		{
			// An unknown name stops the calculation part-way, after earlier stats have already
			// been added.
			throw new Exception("No Property " + propertyName);
		}
	}

	#endregion

}
