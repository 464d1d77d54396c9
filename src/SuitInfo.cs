/*
 * Decides whether an equipment suit is active for a player's equipped items and builds its bonus
 * description. Slots holds one entry per suit position and Equips the items that belong to the
 * suit; the per-slot IsActive checks one position, and the list overload counts active positions
 * against the suit's tier thresholds. GetDesc writes one line per configured tier, coloring tiers
 * above the active count as inactive.
 */
using Card2pb;
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;






//////////////////////////////////////////////////////////////////////////
// 套装信息
//////////////////////////////////////////////////////////////////////////
public class SuitInfo
{
    public int ID;
    public EquipSuit EquipSuit;
    public List<Equip> Slots = new List<Equip>();
    public List<Equip> Equips = new List<Equip>();

    //////////////////////////////////////////////////////////////////////////
    // 检测装备是否是激活状态
    //////////////////////////////////////////////////////////////////////////
    public bool IsActive(List<UserEquipData> equipList, int n)
    {
        // An index past the slot list, a null list or a null slot gives false.
        if (null == equipList
            || null == Slots
            || n >= Slots.Count)
        {
            return (false);
        }

        Equip ety = Slots[n];
        if (null == ety)
        {
            return (false);
        }

        // A slot is active when any equipped item at the same site is one of the suit's Equips,
        // not necessarily Slots[n] itself.
        int site = ety.site;
        for (int i = 0; i < equipList.Count; ++i)
        {
            UserEquipData eri = equipList[i];
            if (null == eri
                || null == eri.Equip)
            {
                continue;
            }

            if (eri.Equip.site != site)
            {
                continue;
            }

            if (Equips.Contains(eri.Equip))
            {
                return (true);
            }
        }

        return (false);
    }

    //////////////////////////////////////////////////////////////////////////
    // 检测装备是否是激活状态
    //////////////////////////////////////////////////////////////////////////
    public bool IsActive(List<UserEquipData> equipList)
    {
        if (null == equipList
            || null == Slots)
        {
            return (false);
        } 

        int equipSiteCnt = Slots.Count;
        int activeCnt = 0;
        for (int n = 0; n < equipSiteCnt; ++n)
        {
            if (!IsActive(equipList, n))
            {
                continue;
            }

            ++activeCnt;
        } 

        // Tiers with skill id 0 are skipped; e.g. equip_2 = 0 and equip_3 > 0 make two active
        // pieces false and three true.
        if (EquipSuit.equip_2 > 0
            && activeCnt >= 2)
        {
            return (true);
        }

        if (EquipSuit.equip_3 > 0
            && activeCnt >= 3)
        {
            return (true);
        }

        if (EquipSuit.equip_4 > 0
            && activeCnt >= 4)
        {
            return (true);
        }

        if (EquipSuit.equip_5 > 0
            && activeCnt >= 5)
        {
            return (true);
        }

        return (false);
    }



    //////////////////////////////////////////////////////////////////////////
    // 合成描述
    //////////////////////////////////////////////////////////////////////////
    public string GetDesc(int activeCount, string color, bool withTitle = true)
    {
        if (null == EquipSuit)
        {
            return string.Empty;
        }

        StringBuilder sb = new StringBuilder();
        if (withTitle)
        {
            sb.AppendLine(MLString.TaoZhuangShuXing);
        }

        SetSuitDesc(sb, 2, EquipSuit.equip_2, activeCount, color);
        SetSuitDesc(sb, 3, EquipSuit.equip_3, activeCount, color);
        SetSuitDesc(sb, 4, EquipSuit.equip_4, activeCount, color);
        SetSuitDesc(sb, 5, EquipSuit.equip_5, activeCount, color);

        return sb.ToString();
    }

    /// <summary>
    /// Tiers without a skill id or without known skill data add no line.
    /// </summary>
    private void SetSuitDesc(StringBuilder sb, int n, int skillID, int activeCount, string color)
    {
        if (null == sb
            || skillID <= 0)
        {
            return;
        }

        SkillDataInfo info = SkillConfigInfo.Share().GetSkillDataInfo(skillID);
        if (null == info)
        {
            return;
        }

        // E.g. with activeCount 3, the 2- and 3-piece lines keep the caller's color and the 4- and
        // 5-piece lines use the inactive color.
        bool show = activeCount >= n;
        if (!show)
        {
            color = GameConfig.GetColorCode((int)SystemSettingType.NONACTIVE_DESC);
        }

        // The format receives the color, the piece count and the skill name as arguments 0, 1 and
        // 2.
        sb.AppendFormat(MLString.DanTiaoTaoZhuangShuXing + "\n", color, n, info.name);
    }
}
