/*
 * Gathers a card's equipped items and turns them into an attribute total, a list of active skills
 * and a bonus fight point. One constructor starts from a user card and lets Calc fetch its equips
 * from GameRuntimeData on each call. The other starts from a battle card, builds the equip list
 * from protobuf records once, and also computes relation effects for the given attack type. Calc
 * rebuilds everything in order: equip attributes, then suit skills, then washed attribute values,
 * then washed skills. Passive skills are folded into the attributes, and only non-passive ones
 * reach GetSkills.
 */
using System.Collections.Generic;
using UnityEngine;


public class CardEquips
{
    /// <summary>
    /// Replaced by Calc on every call when m_userCard is set; for battle cards it is filled only by
    /// the constructor.
    /// </summary>
    protected List<UserEquipData> mUserEquips = new List<UserEquipData>();
    private UserCardData m_userCard = null;
    private int m_extendFightPoint = 0;
    private CardAttributes mEquipAttributes = new CardAttributes();
    private List<SkillData> mSkills = new List<SkillData>();
    private BattleCardData m_battleCard = null;
    private EquipRelationEffectAttr mEquipRelationEffectAttr = null;
    private EquipRelationEffectInfo mEquipRelationEffectInfo = null;

    public CardEquips(UserCardData data )
    {
        m_userCard = data;
        Calc();
    }

    public CardEquips(BattleCardData data, List<Card2pb.UserEquip> userEquips, int attackType)
    {
        m_battleCard = data;
        // Relation effect info is computed only when a list is passed; with null it stays null and
        // RelationEffectInfo returns null.
        if (userEquips != null)
        {
            foreach (Card2pb.UserEquip p in userEquips)
            {
                // Null records and records with id 0 are skipped, so they add nothing to
                // attributes, skills or relation effects.
                if (p == null) continue;
                if (p.id == 0) continue;
                UserEquipData wp = new UserEquipData(p);
                mUserEquips.Add(wp);
            }

            //计算战斗武器效果属性加成
            if (mEquipRelationEffectAttr == null)
            {
                mEquipRelationEffectAttr = new EquipRelationEffectAttr(attackType);
            }
            if (mEquipRelationEffectInfo == null)
            {
                mEquipRelationEffectInfo = mEquipRelationEffectAttr.GetEffectAttr(mUserEquips);
            }
        }
        m_extendFightPoint = 0;
        Calc();
    }
    public int ExtentFightPoint
    {
        get {
            return m_extendFightPoint;
        }
    }

    public CardAttributes EquipAttributes
    {
        get {
            return mEquipAttributes;
        }
    }

    public EquipRelationEffectInfo RelationEffectInfo
    {
        get
        {
            return mEquipRelationEffectInfo;
        }
    }

    public void Calc()
    {
        // Everything is reset before the loop, so Calc can run repeatedly without counting twice;
        // for example, two equips whose color is 5 give 2000.
        m_extendFightPoint = 0;
        if (m_userCard != null)
        {
            mUserEquips = GameRuntimeData.FindUserEquipForCard(m_userCard.id);
        }

        mEquipAttributes.Clear();
        foreach (UserEquipData userWeapon in mUserEquips)
        {
            mEquipAttributes.Add(userWeapon);

            if (userWeapon.Equip.color == 5)
            {
                m_extendFightPoint += 1000;
            }
        }

        // The order matters: the attribute total is cleared before AddSetSkills because AddSkill
        // adds passive skill effects into mEquipAttributes.
        mSkills.Clear();
        AddSetSkills();

        AddWashProp();
        AddWashSkills();
    }

    /// <summary>
    /// 取卡牌ID和种族
    /// </summary>
    /// <returns><c>true</c>, if no card is set, false otherwise.</returns>
    private bool getCardIdAndRace(ref long cardID, ref int race)
    {
        // Race keeps the caller's value, -1 in both callers, when the card's info is missing. A
        // true result means no card is set, and the callers then do nothing.
        if (m_userCard != null)
        {
            cardID = m_userCard.card_id;
            if (m_userCard.Card != null)
            {
                race = m_userCard.Card.race;
            }
        }
        else if (m_battleCard != null)
        {
            cardID = m_battleCard.card_id;
            if (m_battleCard.playerCard != null)
            {
                race = m_battleCard.playerCard.race;
            }
        }
        else
        {
            return true;
        }
        return false;
    }

    private void AddWashSkills()
    {
        if (mUserEquips == null || mUserEquips.Count == 0)
        {
            return;
        }
        int race = -1;
        long cardId = -1;
        if (getCardIdAndRace(ref cardId, ref race))
        {
            return;
        }
        foreach (UserEquipData userEquip in mUserEquips)
        {
            if (userEquip == null)
            {
                continue;
            }
            // An equip qualifies when its special_cid equals the card id or its special_race
            // equals the race; equips with neither set above zero are skipped.
            if (userEquip.special_cid <= 0 && userEquip.special_race <= 0)
            {
                continue;
            }
            if (userEquip.special_cid == cardId || userEquip.special_race == race)
            {
                // Only special_sid values above 930000 become skills here, added at level
                // special_slv.
                if (userEquip.special_sid > 930000)
                {
                    AddSkill(userEquip.special_sid, userEquip.special_slv);
                }
            }
        }
    }

    protected void AddWashProp ()
    {
        int race = -1;
        long cardId = -1;
        if (getCardIdAndRace(ref cardId, ref race))
        {
            return;
        }

        foreach (UserEquipData userEquip in mUserEquips)
        {
            if (userEquip == null)
            {
                continue;
            }
            if (userEquip.special_cid <= 0 && userEquip.special_race <= 0)
            {
                continue;
            }
            if (userEquip.special_cid == cardId || userEquip.special_race == race)
            {
                // Equips with any positive special_sid are left to AddWashSkills, so one equip
                // gives either a washed value or a washed skill, never both.
                if (userEquip.special_sid > 0)
                {
                    continue;
                }
                
                if (userEquip.special_val <= 0)
                {
                    continue;
                }

                // special_val is scaled down by 10000; for example, 2500 becomes 0.25, added under
                // special_key.
                float val = userEquip.special_val / 10000f;

                mEquipAttributes.Add(userEquip.special_key, (float)(val));
            }
        }
    }

    public List<SkillData> GetSkills ()
    {
        // Returns the internal list itself, so a later Calc clears and refills what callers hold.
        return mSkills;
    }

    /**
     * 增加套装的被动技能属性
     * 
     */
    private void AddSetSkills ()
    {
        if (mUserEquips == null || mUserEquips.Count == 0)
        {
            return;
        }
        // Counts pieces per suit id; items without an Equip record, or with a suit id of 0 or
        // less, are not counted.
        Dictionary<int, int> setNums = new Dictionary<int, int>();

        foreach (UserEquipData userEquip in mUserEquips)
        {
            if (userEquip == null)
            {
                continue;
            }
            Card2pb.Equip dataEquip = userEquip.Equip;
            if (dataEquip == null)
            {
                continue;
            }
            int setId = dataEquip.suit;
            if (setId > 0)
            {
                if (setNums.ContainsKey(setId))
                {
                    setNums[setId] = setNums[setId] + 1;
                }
                else
                {
                    setNums.Add(setId, 1);
                }
            }
        }

        foreach (var dic in setNums)
        {
            int setId = dic.Key;
            int setNum = dic.Value;
            SuitInfo dataSuit = GameInfoDatabase.FindSuit(setId);
            if (dataSuit == null)
            {
                continue;
            }
            Card2pb.EquipSuit equipSuit = dataSuit.EquipSuit;
            if (equipSuit == null)
            {
                continue;
            }
            // Thresholds are cumulative: three pieces of one suit add equip_2 and equip_3, each at
            // level 1. A slot of 0 adds nothing because AddSkill ignores ids of 0 or less.
            if (setNum >= 2)
            {
                AddSkill(equipSuit.equip_2, 1);
            }
            if (setNum >= 3)
            {
                AddSkill(equipSuit.equip_3, 1);
            }
            if (setNum >= 4)
            {
                AddSkill(equipSuit.equip_4, 1);
            }
            if (setNum >= 5)
            {
                AddSkill(equipSuit.equip_5, 1);
            }
        }
    }

    private void AddSkill (int skillGroupID, int level)
    {
        if (skillGroupID <= 0)
        {
            return;
        }
        // Each returned entry is split by condition: passive ones add their effects to the
        // attribute total, and every other kind is kept as a skill. Passive entries with no
        // effects add nothing.
        List<SkillData> skillDatas = SkillConfigInfo.Share().GetSkillLevelUpList(skillGroupID, level);
        if (skillDatas == null || skillDatas.Count == 0)
        {
            return;
        }
        foreach (SkillData skillData in skillDatas)
        {
            if (skillData == null)
            {
                continue;
            }
            if (skillData.condition == ConditionType.Passive)
            {
                if (skillData.skillEffect == null || skillData.skillEffect.Count == 0)
                {
                    continue;
                }
                foreach (SkillEffectInfo skillEffectInfo in skillData.skillEffect)
                {
                    mEquipAttributes.Add(skillEffectInfo);
                }
            }
            else
            {
                mSkills.Add(skillData);
            }
        }
    }
}
