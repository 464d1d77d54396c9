using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Caches per-source passive stat bonuses for one card and rebuilds each cached total only when its
/// Update method reports a change.
/// </summary>
public class CardSkillsAttr
{
	protected struct SkillAttr
	{
		public int id;

		public int level;

		public CardAttributes baseInfo;
	}

	private UserCardData m_userCard;

	private CardSkillsAttr.SkillAttr m_skill4 = default(CardSkillsAttr.SkillAttr);

	private CardSkillsAttr.SkillAttr m_awaken = default(CardSkillsAttr.SkillAttr);

	private List<CardAttributes> m_mapRelation = new List<CardAttributes>();

	private Dictionary<int, CardSkillsAttr.SkillAttr> m_mapGongHui = new Dictionary<int, CardSkillsAttr.SkillAttr>();

	private Dictionary<int, CardSkillsAttr.SkillAttr> m_mapServant = new Dictionary<int, CardSkillsAttr.SkillAttr>();

	protected CardAttributes m_totalRelation;

	protected CardAttributes m_totalGongHui;

	protected CardAttributes m_total;

	protected CardAttributes m_totalServant = new CardAttributes();

	public CardSkillsAttr(UserCardData data)
	{
		this.m_userCard = data;
	}

	/// <summary>
	/// Leaves attr untouched when the level-up list is null, so a missing table entry keeps the
	/// previous level and bonuses. baseInfo stays null unless at least one passive skill with
	/// trigger 0 contributes effects.
	/// </summary>
	private void _SetSkillAttr(int skill_id, int level, ref CardSkillsAttr.SkillAttr attr)
	{
		List<SkillData> skillLevelUpList = SkillConfigInfo.Share().GetSkillLevelUpList(skill_id, level);
		if (skillLevelUpList == null)
		{
			return;
		}
		attr.baseInfo = null;
		attr.id = skill_id;
		attr.level = level;
		using (List<SkillData>.Enumerator enumerator = skillLevelUpList.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				SkillData current = enumerator.Current;
				if (current.condition == ConditionType.Passive || current.condition == ConditionType.PassiveBuff)
				{
					if (current.skill.trigger == 0)
					{
						if (attr.baseInfo == null)
						{
							attr.baseInfo = new CardAttributes();
						}
						foreach (SkillEffectInfo current2 in current.skillEffect)
						{
							attr.baseInfo.Add(current2);
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Returns true only when bonuses were rebuilt and are non-empty; cards with color 6 or below
	/// never get skill 4 bonuses.
	/// </summary>
	protected bool UpdateSkill4Attr()
	{
		if (this.m_userCard == null || this.m_userCard.id == 0)
		{
			return false;
		}
		if (this.m_userCard.color <= 6)
		{
			return false;
		}
		// Cache key is the level alone, so a changed skill_id_4 at the same level is not picked
		// up.
		if (this.m_skill4.level == this.m_userCard.skill_level_4)
		{
			return false;
		}
		this._SetSkillAttr(this.m_userCard.Card.skill_id_4, this.m_userCard.skill_level_4, ref this.m_skill4);
		return this.m_skill4.baseInfo != null;
	}

	protected bool UpdateAwakenSkillAttr()
	{
		if (this.m_userCard == null || this.m_userCard.id == 0)
		{
			return false;
		}
		int awaken_skill_level = this.m_userCard.awaken_skill_level;
		if (awaken_skill_level <= 0)
		{
			return false;
		}
		if (this.m_awaken.level == this.m_userCard.awaken_skill_level)
		{
			return false;
		}
		// awaken_skill_level is 1-based; level 1 reads talents[0].
		int num = this.m_userCard.awaken_skill_level - 1;
		if (num >= this.m_userCard.talents.Length)
		{
			return false;
		}
		int num2 = this.m_userCard.talents[num];
		SkillGroupInfo skillGroup = SkillConfigInfo.Share().GetSkillGroup(num2);
		if (skillGroup == null)
		{
			Debug.LogError(num2.ToString() + " awaken skill can not find in skill group");
			return false;
		}
		this.m_awaken.baseInfo = null;
		this.m_awaken.id = num2;
		this.m_awaken.level = this.m_userCard.awaken_skill_level;
		using (List<int>.Enumerator enumerator = skillGroup.m_listSkill.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				int current = enumerator.Current;
				// Awaken skills are always read at level 1; the awaken level only selects which
				// talent group applies.
				SkillData skillData = new SkillData(current, 1);
				if (skillData == null)
				{
					return false;
				}
				skillData.Init();
				using (List<SkillEffectInfo>.Enumerator enumerator2 = skillData.skillEffect.GetEnumerator())
				{
					while (enumerator2.MoveNext())
					{
						SkillEffectInfo current2 = enumerator2.Current;
						// Only effects with effect_type 0 count as stat bonuses here.
						if (current2.effect_type == 0f)
						{
							if (this.m_awaken.baseInfo == null)
							{
								this.m_awaken.baseInfo = new CardAttributes();
							}
							this.m_awaken.baseInfo.Add(current2);
						}
					}
				}
			}
		}
		return this.m_awaken.baseInfo != null;
	}

	/// <summary>
	/// Always rebuilds m_mapRelation from scratch and returns true whenever any relation matches,
	/// so callers recompute relation totals on every call.
	/// </summary>
	protected bool UpdateRelationAttr()
	{
		if (this.m_userCard == null || this.m_userCard.id == 0)
		{
			return false;
		}
		// Collects the bonus skill-group id of each active relation the card belongs to;
		// duplicates are kept and their bonuses stack.
		List<int> list = new List<int>();
		this.m_mapRelation.Clear();
		List<Card2pb.Relation> relation = GameInfoDatabase.info.relation;
		List<int> relation_id = GameRuntimeData.GameUserInfo.userInfo.relation_id;
		foreach (int id in relation_id)
		{
			Card2pb.Relation relation2 = relation.Find((Card2pb.Relation x) => x.id == id);
			if (relation2 != null && UserCardData.cardidinconditions(this.m_userCard.Card.id, relation2))
			{
				list.Add(relation2.bonus);
			}
		}
		if (list.Count == 0)
		{
			return false;
		}
		foreach (int current in list)
		{
			SkillGroupInfo skillGroup = SkillConfigInfo.Share().GetSkillGroup(current);
			if (skillGroup == null)
			{
				Debug.LogError(current.ToString() + " relation skill can not find in skill group");
			}
			else
			{
				foreach (int current2 in skillGroup.m_listSkill)
				{
					SkillData skillData = new SkillData(current2, 1);
					skillData.Init();
					if (skillData.condition == ConditionType.PassiveBuff || skillData.condition == ConditionType.Passive)
					{
						CardAttributes cardAttributes = new CardAttributes();
						foreach (SkillEffectInfo current3 in skillData.skillEffect)
						{
							cardAttributes.Add(current3);
						}
						this.m_mapRelation.Add(cardAttributes);
					}
				}
			}
		}
		return true;
	}

	/// <summary>
	/// Keeps m_mapGongHui keyed by skill id and reloads only skills whose level changed or that are
	/// new. Entries for skills no longer listed stay in the map.
	/// </summary>
	protected bool UpdateGongHuiAttr()
	{
		if (this.m_userCard == null || this.m_userCard.id == 0)
		{
			return false;
		}
		List<StateUnionAcademy.UnionAcademySkill> instituteSkillId = StateUnionAcademy.GetInstituteSkillId();
		if (instituteSkillId.Count == 0)
		{
			// An empty academy list clears the cache so later totals drop the academy bonus.
			this.m_totalGongHui = null;
			bool hadGongHui = this.m_mapGongHui.Count > 0;
			this.m_mapGongHui.Clear();
			return hadGongHui;
		}
		List<StateUnionAcademy.UnionAcademySkill> list = new List<StateUnionAcademy.UnionAcademySkill>();
		if (this.m_mapGongHui.Count == 0)
		{
			list = instituteSkillId;
		}
		else
		{
			foreach (StateUnionAcademy.UnionAcademySkill current in instituteSkillId)
			{
				int skillid = current.skillid;
				int skilllevel = current.skilllevel;
				if (this.m_mapGongHui.ContainsKey(skillid))
				{
					if (this.m_mapGongHui[skillid].level != skilllevel)
					{
						this.m_mapGongHui.Remove(skillid);
						list.Add(current);
					}
				}
				else
				{
					list.Add(current);
				}
			}
		}
		if (list.Count == 0)
		{
			return false;
		}
		foreach (StateUnionAcademy.UnionAcademySkill current2 in list)
		{
			int skillid2 = current2.skillid;
			int skilllevel2 = current2.skilllevel;
			// Level 0 skills are skipped; a skill that drops to level 0 is removed from the map
			// above and not re-added.
			if (skilllevel2 != 0)
			{
				CardSkillsAttr.SkillAttr skillAttr = default(CardSkillsAttr.SkillAttr);
				skillAttr.baseInfo = null;
				skillAttr.id = 0;
				skillAttr.level = 0;
				this._SetSkillAttr(skillid2, skilllevel2, ref skillAttr);
				// Skills with no passive stat effects are left out of the map, so they are
				// requested again on every call.
				if (skillAttr.baseInfo != null)
				{
					this.m_mapGongHui[skillid2] = skillAttr;
				}
			}
		}
		return true;
	}

	/// <summary>
	/// Support skills are looked up at level 0 for both slots.
	/// </summary>
	protected bool UpdateServantSkillAttr()
	{
		if (this.m_userCard == null || this.m_userCard.id == 0)
		{
			return false;
		}
		int support_skill_id = this.m_userCard.Card.support_skill_id;
		int num = 0;
		int support_skill_id_ = this.m_userCard.Card.support_skill_id_3;
		int num2 = 0;
		if (support_skill_id == 0 && support_skill_id_ == 0)
		{
			return false;
		}
		bool flag = false;
		// flag turns true only when both configured slots are already cached at level 0; any miss
		// clears and reloads both.
		if (support_skill_id > 0 && this.m_mapServant.ContainsKey(support_skill_id))
		{
			CardSkillsAttr.SkillAttr skillAttr = this.m_mapServant[support_skill_id];
			if (skillAttr.level == num)
			{
				flag = true;
			}
			else
			{
				flag = false;
			}
		}
		if (flag && support_skill_id_ > 0 && this.m_mapServant.ContainsKey(support_skill_id_))
		{
			if (this.m_mapServant[support_skill_id_].level == num2)
			{
				flag = true;
			}
			else
			{
				flag = false;
			}
		}
		if (flag)
		{
			return false;
		}
		this.m_mapServant.Clear();
		if (support_skill_id > 0)
		{
			CardSkillsAttr.SkillAttr value = default(CardSkillsAttr.SkillAttr);
			value.baseInfo = null;
			value.id = 0;
			value.level = 0;
			this._SetSkillAttr(support_skill_id, num, ref value);
			if (value.baseInfo != null)
			{
				this.m_mapServant[support_skill_id] = value;
			}
		}
		if (support_skill_id_ > 0)
		{
			CardSkillsAttr.SkillAttr value2 = default(CardSkillsAttr.SkillAttr);
			value2.baseInfo = null;
			value2.id = 0;
			value2.level = 0;
			this._SetSkillAttr(support_skill_id_, num2, ref value2);
			if (value2.baseInfo != null)
			{
				this.m_mapServant[support_skill_id_] = value2;
			}
		}
		return true;
	}

	/// <summary>
	/// m_totalServant is one shared instance, cleared and refilled in place, so callers holding it
	/// see later updates.
	/// </summary>
	public CardAttributes GetTotalServantSkillAttr()
	{
		if (this.UpdateServantSkillAttr())
		{
			this.m_totalServant.Clear();
			using (Dictionary<int, CardSkillsAttr.SkillAttr>.Enumerator enumerator = this.m_mapServant.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					KeyValuePair<int, CardSkillsAttr.SkillAttr> current = enumerator.Current;
					this.m_totalServant.Add(current.Value.baseInfo);
				}
			}
		}
		return this.m_totalServant;
	}

	/// <summary>
	/// Returns a fresh copy holding only the given support skill's bonus, or all zeros if it has
	/// none.
	/// </summary>
	public CardAttributes GetServantSkillAttr(int id)
	{
		this.GetTotalServantSkillAttr();
		CardAttributes cardAttributes = new CardAttributes();
		if (this.m_mapServant.ContainsKey(id))
		{
			cardAttributes.Add(this.m_mapServant[id].baseInfo);
		}
		return cardAttributes;
	}

	/// <summary>
	/// Never returns null; a card without skill 4 bonuses gets an empty attribute set, which is
	/// then stored in m_skill4.
	/// </summary>
	public CardAttributes GetSkill4Attr()
	{
		this.UpdateSkill4Attr();
		if (this.m_skill4.baseInfo == null)
		{
			this.m_skill4.baseInfo = new CardAttributes();
		}
		return this.m_skill4.baseInfo;
	}

	public CardAttributes GetAwakenSkillAttr()
	{
		this.UpdateAwakenSkillAttr();
		if (this.m_awaken.baseInfo == null)
		{
			this.m_awaken.baseInfo = new CardAttributes();
		}
		return this.m_awaken.baseInfo;
	}

	public CardAttributes GetRelationAttr()
	{
		if (this.UpdateRelationAttr())
		{
			this.m_totalRelation = null;
			this.m_totalRelation = new CardAttributes();
			using (List<CardAttributes>.Enumerator enumerator = this.m_mapRelation.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					CardAttributes current = enumerator.Current;
					this.m_totalRelation.Add(current);
				}
			}
		}
		if (this.m_totalRelation == null)
		{
			this.m_totalRelation = new CardAttributes();
		}
		return this.m_totalRelation;
	}

	public CardAttributes GetGongHuiAttr()
	{
		if (this.UpdateGongHuiAttr())
		{
			this.m_totalGongHui = null;
			this.m_totalGongHui = new CardAttributes();
			using (Dictionary<int, CardSkillsAttr.SkillAttr>.Enumerator enumerator = this.m_mapGongHui.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					KeyValuePair<int, CardSkillsAttr.SkillAttr> current = enumerator.Current;
					this.m_totalGongHui.Add(current.Value.baseInfo);
				}
			}
		}
		if (this.m_totalGongHui == null)
		{
			this.m_totalGongHui = new CardAttributes();
		}
		return this.m_totalGongHui;
	}

	/// <summary>
	/// Support skill bonuses are not part of this total. All four updates run before the check so
	/// that each cache is refreshed even when an earlier one already reported a change.
	/// </summary>
	public CardAttributes GetSkillTotalAttr()
	{
		bool flag = this.UpdateSkill4Attr();
		bool flag2 = this.UpdateAwakenSkillAttr();
		bool flag3 = this.UpdateRelationAttr();
		bool flag4 = this.UpdateGongHuiAttr();
		if (flag || flag2 || flag3 || flag4)
		{
			this.m_total = null;
			this.m_total = new CardAttributes();
			this.m_total.Add(this.m_skill4.baseInfo);
			this.m_total.Add(this.m_awaken.baseInfo);
			foreach (CardAttributes current in this.m_mapRelation)
			{
				this.m_total.Add(current);
			}
			foreach (KeyValuePair<int, CardSkillsAttr.SkillAttr> current2 in this.m_mapGongHui)
			{
				this.m_total.Add(current2.Value.baseInfo);
			}
		}
		if (this.m_total == null)
		{
			this.m_total = new CardAttributes();
		}
		return this.m_total;
	}
}
