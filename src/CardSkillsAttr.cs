/*
 * Caches the passive stat bonuses one user card gets from its fourth skill, its awaken talent, its
 * relations, its GongHui skills and its servant support skills. Each Update method reloads one
 * source from the skill configuration and returns true only when it rebuilt something. Each Get
 * method rebuilds its summed CardAttributes only after such a true result and otherwise returns
 * the cached object. The cached SkillAttr values and maps are shared, so whichever getter calls an
 * Update first receives its true result. GetSkillTotalAttr sums the skill 4, awaken, relation and
 * GongHui bonuses, but not the servant ones.
 */
using System.Collections.Generic;
using UnityEngine;

public class CardSkillsAttr
{
	/// <summary>
	/// One cached skill: id and level record what was loaded, and baseInfo holds the summed passive
	/// stats, or stays null when the skill gave none.
	/// </summary>
	protected struct SkillAttr
	{
		public int id;

		public int level;

		public CardAttributes baseInfo;
	}

	private UserCardData m_userCard;

	private CardSkillsAttr.SkillAttr m_skill4 = default(CardSkillsAttr.SkillAttr);

	private CardSkillsAttr.SkillAttr m_awaken = default(CardSkillsAttr.SkillAttr);

	/// <summary>
	/// Holds one entry per qualifying relation skill and is rebuilt from scratch by
	/// UpdateRelationAttr.
	/// </summary>
	private List<CardAttributes> m_mapRelation = new List<CardAttributes>();

	/// <summary>
	/// GongHui skills keyed by skill id, kept between calls and reloaded only for ids that are new
	/// or whose level changed.
	/// </summary>
	private Dictionary<int, CardSkillsAttr.SkillAttr> m_mapGongHui = new Dictionary<int, CardSkillsAttr.SkillAttr>();

	private Dictionary<int, CardSkillsAttr.SkillAttr> m_mapServant = new Dictionary<int, CardSkillsAttr.SkillAttr>();

	protected CardAttributes m_totalRelation;

	protected CardAttributes m_totalGongHui;

	protected CardAttributes m_total;

	/// <summary>
	/// Created once and refilled in place, unlike the other totals, which are replaced with new
	/// objects.
	/// </summary>
	protected CardAttributes m_totalServant = new CardAttributes();

	public CardSkillsAttr(UserCardData data)
	{
		this.m_userCard = data;
	}

	/// <summary>
	/// Sums into attr.baseInfo the effects of every row for skill_id at level that is Passive or
	/// PassiveBuff with trigger 0. If the configuration returns no list, attr is left exactly as it
	/// was, old level included. Otherwise id and level are overwritten and baseInfo is reset first,
	/// so it ends null when no row qualifies.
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
				SkillData skillData = enumerator.Current;
				if (skillData.condition == ConditionType.Passive || skillData.condition == ConditionType.PassiveBuff)
				{
					if (skillData.skill.trigger == 0)
					{
						if (attr.baseInfo == null)
						{
							attr.baseInfo = new CardAttributes();
						}
						foreach (SkillEffectInfo effect in skillData.skillEffect)
						{
							attr.baseInfo.Add(effect);
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Only cards with color above 6 load skill 4. The level comparison is the change check:
	/// m_skill4 starts at level 0, so a skill_level_4 of 0 never loads. A level whose list is not
	/// found leaves m_skill4.level unchanged, so the lookup is retried on each call. Returns true
	/// only when the reload produced bonuses.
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
		// Level n selects talents[n - 1], so level 2 reads talents[1]. A level past the end of the
		// array returns false and keeps the previous bonuses.
		int talentIndex = this.m_userCard.awaken_skill_level - 1;
		if (talentIndex >= this.m_userCard.talents.Length)
		{
			return false;
		}
		int talentGroupId = this.m_userCard.talents[talentIndex];
		SkillGroupInfo skillGroup = SkillConfigInfo.Share().GetSkillGroup(talentGroupId);
		if (skillGroup == null)
		{
			Debug.LogError(talentGroupId.ToString() + " awaken skill can not find in skill group");
			return false;
		}
		this.m_awaken.baseInfo = null;
		this.m_awaken.id = talentGroupId;
		this.m_awaken.level = this.m_userCard.awaken_skill_level;
		// Each skill in the group is loaded at level 1 whatever the awaken level, and only effects
		// with effect_type 0 are summed.
		using (List<int>.Enumerator enumerator = skillGroup.m_listSkill.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				int skillId = enumerator.Current;
				SkillData skillData = new SkillData(skillId, 1);
				if (skillData == null)
				{
					return false;
				}
				skillData.Init();
				using (List<SkillEffectInfo>.Enumerator enumerator2 = skillData.skillEffect.GetEnumerator())
				{
					while (enumerator2.MoveNext())
					{
						SkillEffectInfo effect = enumerator2.Current;
						if (effect.effect_type == 0f)
						{
							if (this.m_awaken.baseInfo == null)
							{
								this.m_awaken.baseInfo = new CardAttributes();
							}
							this.m_awaken.baseInfo.Add(effect);
						}
					}
				}
			}
		}
		return this.m_awaken.baseInfo != null;
	}

	/// <summary>
	/// Recomputes from scratch on every call. The list is cleared first, then each relation id the
	/// player has is looked up in the relation table and kept when the card meets its conditions.
	/// Returns true whenever at least one bonus group matched, even if nothing changed. When none
	/// match it returns false and the list is left empty.
	/// </summary>
	protected bool UpdateRelationAttr()
	{
		if (this.m_userCard == null || this.m_userCard.id == 0)
		{
			return false;
		}
		List<int> bonusGroupIds = new List<int>();
		this.m_mapRelation.Clear();
		List<Card2pb.Relation> relations = GameInfoDatabase.info.relation;
		List<int> relation_id = GameRuntimeData.GameUserInfo.userInfo.relation_id;
		foreach (int id in relation_id)
		{
			Card2pb.Relation relation = relations.Find((Card2pb.Relation x) => x.id == id);
			if (relation != null && UserCardData.cardidinconditions(this.m_userCard.Card.id, relation))
			{
				bonusGroupIds.Add(relation.bonus);
			}
		}
		if (bonusGroupIds.Count == 0)
		{
			return false;
		}
		// A bonus id that appears twice is processed twice. Each Passive or PassiveBuff skill in
		// the group is loaded at level 1 and becomes its own entry; unlike _SetSkillAttr, trigger
		// is not checked here.
		foreach (int groupId in bonusGroupIds)
		{
			SkillGroupInfo skillGroup = SkillConfigInfo.Share().GetSkillGroup(groupId);
			if (skillGroup == null)
			{
				Debug.LogError(groupId.ToString() + " relation skill can not find in skill group");
			}
			else
			{
				foreach (int skillId in skillGroup.m_listSkill)
				{
					SkillData skillData = new SkillData(skillId, 1);
					skillData.Init();
					if (skillData.condition == ConditionType.PassiveBuff || skillData.condition == ConditionType.Passive)
					{
						CardAttributes cardAttributes = new CardAttributes();
						foreach (SkillEffectInfo effect in skillData.skillEffect)
						{
							cardAttributes.Add(effect);
						}
						this.m_mapRelation.Add(cardAttributes);
					}
				}
			}
		}
		return true;
	}

	protected bool UpdateGongHuiAttr()
	{
		if (this.m_userCard == null || this.m_userCard.id == 0)
		{
			return false;
		}
		List<StateUnionAcademy.UnionAcademySkill> instituteSkillId = StateUnionAcademy.GetInstituteSkillId();
		// An empty list drops all GongHui bonuses. The result is true only when there were cached
		// ones to drop, so the total is rebuilt once and later calls return false.
		if (instituteSkillId.Count == 0)
		{
			this.m_totalGongHui = null;
			bool hadGongHui = this.m_mapGongHui.Count > 0;
			this.m_mapGongHui.Clear();
			return hadGongHui;
		}
		List<StateUnionAcademy.UnionAcademySkill> changedSkills = new List<StateUnionAcademy.UnionAcademySkill>();
		// On the first load every skill counts as changed. After that, an id counts when it is new
		// or its level differs, and a changed id is removed before it is reloaded.
		if (this.m_mapGongHui.Count == 0)
		{
			changedSkills = instituteSkillId;
		}
		else
		{
			foreach (StateUnionAcademy.UnionAcademySkill skill in instituteSkillId)
			{
				int skillid = skill.skillid;
				int skilllevel = skill.skilllevel;
				if (this.m_mapGongHui.ContainsKey(skillid))
				{
					if (this.m_mapGongHui[skillid].level != skilllevel)
					{
						this.m_mapGongHui.Remove(skillid);
						changedSkills.Add(skill);
					}
				}
				else
				{
					changedSkills.Add(skill);
				}
			}
		}
		if (changedSkills.Count == 0)
		{
			return false;
		}
		foreach (StateUnionAcademy.UnionAcademySkill skill in changedSkills)
		{
			int skillid = skill.skillid;
			int skilllevel = skill.skilllevel;
			// Level 0 skips loading, so a skill that drops to level 0 was removed above and is not
			// re-added. A skill whose load yields no bonuses is also left out. The method returns
			// true as soon as anything counted as changed.
			if (skilllevel != 0)
			{
				CardSkillsAttr.SkillAttr skillAttr = default(CardSkillsAttr.SkillAttr);
				skillAttr.baseInfo = null;
				skillAttr.id = 0;
				skillAttr.level = 0;
				this._SetSkillAttr(skillid, skilllevel, ref skillAttr);
				if (skillAttr.baseInfo != null)
				{
					this.m_mapGongHui[skillid] = skillAttr;
				}
			}
		}
		return true;
	}

	protected bool UpdateServantSkillAttr()
	{
		if (this.m_userCard == null || this.m_userCard.id == 0)
		{
			return false;
		}
		// Both support slots are always loaded at level 0, because supportLevel and supportLevel3
		// are never changed. The cache check therefore only decides whether the configured ids are
		// already in the map.
		int support_skill_id = this.m_userCard.Card.support_skill_id;
		int supportLevel = 0;
		int support_skill_id_3 = this.m_userCard.Card.support_skill_id_3;
		int supportLevel3 = 0;
		if (support_skill_id == 0 && support_skill_id_3 == 0)
		{
			return false;
		}
		bool cached = false;
		// cached turns true only when both configured slots are already cached at level 0; any miss
		// clears and reloads both.
		if (support_skill_id > 0 && this.m_mapServant.ContainsKey(support_skill_id))
		{
			CardSkillsAttr.SkillAttr skillAttr = this.m_mapServant[support_skill_id];
			if (skillAttr.level == supportLevel)
			{
				cached = true;
			}
			else
			{
				cached = false;
			}
		}
		// A third-slot id that is absent from the map leaves cached as the first slot set it. When
		// only the third slot is configured, cached stays false, so every call reloads.
		if (cached && support_skill_id_3 > 0 && this.m_mapServant.ContainsKey(support_skill_id_3))
		{
			if (this.m_mapServant[support_skill_id_3].level == supportLevel3)
			{
				cached = true;
			}
			else
			{
				cached = false;
			}
		}
		if (cached)
		{
			return false;
		}
		// A reload clears both slots first, so a slot whose load yields no bonuses disappears from
		// the map.
		this.m_mapServant.Clear();
		if (support_skill_id > 0)
		{
			CardSkillsAttr.SkillAttr skillAttr = default(CardSkillsAttr.SkillAttr);
			skillAttr.baseInfo = null;
			skillAttr.id = 0;
			skillAttr.level = 0;
			this._SetSkillAttr(support_skill_id, supportLevel, ref skillAttr);
			if (skillAttr.baseInfo != null)
			{
				this.m_mapServant[support_skill_id] = skillAttr;
			}
		}
		if (support_skill_id_3 > 0)
		{
			CardSkillsAttr.SkillAttr skillAttr = default(CardSkillsAttr.SkillAttr);
			skillAttr.baseInfo = null;
			skillAttr.id = 0;
			skillAttr.level = 0;
			this._SetSkillAttr(support_skill_id_3, supportLevel3, ref skillAttr);
			if (skillAttr.baseInfo != null)
			{
				this.m_mapServant[support_skill_id_3] = skillAttr;
			}
		}
		return true;
	}

	/// <summary>
	/// After a change, refills the same m_totalServant instance in place, so a reference returned
	/// earlier reflects the new values.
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
					KeyValuePair<int, CardSkillsAttr.SkillAttr> pair = enumerator.Current;
					this.m_totalServant.Add(pair.Value.baseInfo);
				}
			}
		}
		return this.m_totalServant;
	}

	/// <summary>
	/// Refreshes the servant cache first, then returns a new copy of one slot's bonuses, all zero
	/// when id is not a loaded slot.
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
	/// Never returns null. When skill 4 gives no bonuses, an empty CardAttributes is stored in
	/// m_skill4 and returned. The cached object itself is handed out, so changes made by a caller
	/// alter the cache.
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

	/// <summary>
	/// Builds a fresh total only when UpdateRelationAttr reports matches. Otherwise it returns the
	/// previous total, or a new empty one if there is none yet.
	/// </summary>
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
					CardAttributes relationAttr = enumerator.Current;
					this.m_totalRelation.Add(relationAttr);
				}
			}
		}
		if (this.m_totalRelation == null)
		{
			this.m_totalRelation = new CardAttributes();
		}
		return this.m_totalRelation;
	}

	/// <summary>
	/// Follows the same pattern over the GongHui map. UpdateGongHuiAttr may have nulled
	/// m_totalGongHui, and the check below then recreates it empty.
	/// </summary>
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
					KeyValuePair<int, CardSkillsAttr.SkillAttr> pair = enumerator.Current;
					this.m_totalGongHui.Add(pair.Value.baseInfo);
				}
			}
		}
		if (this.m_totalGongHui == null)
		{
			this.m_totalGongHui = new CardAttributes();
		}
		return this.m_totalGongHui;
	}

	public CardAttributes GetSkillTotalAttr()
	{
		// All four Update calls run before the test so that every cache is refreshed. Written
		// inline with ||, the later calls would be skipped once an earlier one returned true. Add
		// ignores the null baseInfo of a source that has no bonuses.
		bool skill4Changed = this.UpdateSkill4Attr();
		bool awakenChanged = this.UpdateAwakenSkillAttr();
		bool relationChanged = this.UpdateRelationAttr();
		bool gongHuiChanged = this.UpdateGongHuiAttr();
		if (skill4Changed || awakenChanged || relationChanged || gongHuiChanged)
		{
			this.m_total = null;
			this.m_total = new CardAttributes();
			this.m_total.Add(this.m_skill4.baseInfo);
			this.m_total.Add(this.m_awaken.baseInfo);
			foreach (CardAttributes relationAttr in this.m_mapRelation)
			{
				this.m_total.Add(relationAttr);
			}
			foreach (KeyValuePair<int, CardSkillsAttr.SkillAttr> pair in this.m_mapGongHui)
			{
				this.m_total.Add(pair.Value.baseInfo);
			}
		}
		if (this.m_total == null)
		{
			this.m_total = new CardAttributes();
		}
		return this.m_total;
	}
}
