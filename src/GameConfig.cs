/*
 * Gathers game-wide constants, level formulas and lookup helpers in one static class, which holds
 * no state besides its public static string fields. The level and experience formulas are closed
 * arithmetic on a level or grade. The quality and color helpers chain together: QualityToColor
 * buckets a quality into a color index, and GetColor, GetColorCode and GetShortColorString turn a
 * color index into a Unity Color, a bracketed color tag or a localized short name. The remaining
 * helpers map race, star sign, skill slot and equipment slot values from the Card enums to
 * localized MLString text, with a fallback or an empty string when nothing matches.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using Card = Card2pb.Card;

public static class GameConfig
{
    /// <summary>
    /// Color tags are bracketed strings meant to wrap text and be closed with ColorEnd; they are
    /// public static and not readonly, so a reassignment by any caller changes them for every later
    /// user.
    /// </summary>
    public static string ColorGrey = "[bebebe]";
    public static string ColorRed = "[ff0000]";
    public static string ColorSpringGreen = "[00ff7f]";
    public static string ColorEnd = "[-]";

    /// <summary>
    /// Patterns for string.Format: Plus puts the second value on a new line after a plus sign, e.g.
    /// Format(Plus, "Atk", 5) gives Atk, a line break, then +5.
    /// </summary>
    public static string Colon = "{0}:{1}";
    public static string Plus = "{0}\n+{1}";
    public static string Slash = "{0}/{1}";

    [Obsolete("不再使用")]
    public enum AI_TYPE
    {
        None = -1,
        Brave = 0,
        Tactics = 1,
        Defense = 2,
    }

    public enum BattleType
    {
        Simple = 0,    
        PVP = 1,
        TD = 2,
    }

    public enum DrawCardType
    {
        Money = 1,
        FPoint = 2,
    }

    public enum SkillCondition
    {
        NONE = 0,
        Life = 1,
    }

    /// <summary>
    /// Battle team size bounds; totalCards below is defined from maxBattleCards, so changing this
    /// maximum also changes the total.
    /// </summary>
    public const int minBattleCards = 1;
    public const int maxBattleCards = 5;

    public const int minSlaveCards = 10;
    public const int maxSlaveCards = 14;

    public const int maxTeamNumbers = 10;
    public const int maxBackupCards = 0;			//去掉候补卡牌机制
    /// <summary>
    /// Equals maxBattleCards, 5; backup cards are not counted in it.
    /// </summary>
    public const int totalCards = maxBattleCards;

    public const int maxEquipQuality = 11;
    public const int starUpEquipQuality = 7;
    public const int washEquipQuality = 7;

    public const int maxCardQuality = 14;

    public const int maxCardColor = 5;

    public const int maxSkillLevel = 60;

    public const int minSkill = 1;
    public const int maxSkills = 4;

    public const int maxCardRune = 4;


    /// <summary>
    /// Bonus grows by ten per star, e.g. star 3 gives 30; there is no range check, so zero or
    /// negative stars give zero or negative bonuses.
    /// </summary>
    static public int GetSkillBonus(int star)
    {
        return star * 10;
    }

    public const  bool initSkillCD = false;

    /// <summary>
    /// Compares against the Card race enum values one at a time; a race matching none of them
    /// returns the Text00323 string instead of failing.
    /// </summary>
    public static string RaceName(int race)
    {
        if (race == (int)Card.RACE_TYPE.RACE_T_ORC)
        {
            return MLString.OrcRace;
        }
        if (race == (int)Card.RACE_TYPE.RACE_T_NIGHT)
        {
            return MLString.Night;
        }
        if (race == (int)Card.RACE_TYPE.RACE_T_MAN)
        {
            return MLString.HumanRace; 
        }
        if (race == (int)Card.RACE_TYPE.RACE_T_LING)
        {
            return MLString.Text00322; 
        }
        if (race == (int)Card.RACE_TYPE.RACE_T_UNDEAD)
        {
            return MLString.Undead;
        }
        return MLString.Text00323;
    }

    
    public enum ElementType
    {       
        Water = 1,
        Fire = 2,
        Wood = 3,
        Dark = 4,
        Light= 5,
    }

    public enum VocationType
    {
        Melee = 1,  //近战
        Defense = 2,//防御
        LongRange = 3,//远程
        Recover = 4, //治疗
    }
    

    public const int maxCards = 50;

    public const float changePlayerTime = 0.5f;
    public const float starSummonTime = 60;
    public const float useItemTime = 10;

    public const double crossTime = 300;

    public const int maxEquip = 6;

    public const int maxComposeMat = 4;

    public const int equipColorRequest = 3;


    public const int actionPointBase = 50;

    /// <summary>
    /// Starts at actionPointBase for level 1 and adds 20 per level above it, e.g. level 5 gives 50
    /// + 4 * 20 = 130, while level 0 would give 30.
    /// </summary>
    public static int GetMaxActionPoint(int level)
    {
        int max = actionPointBase + (level - 1) * 20;
        return max;
    }
    
    /// <summary>
    /// Linear growth where level 1 returns inputvalue unchanged, e.g. level 3 with input 100 and
    /// growth 5 gives 100 + 2 * 5 = 110.
    /// </summary>
    public static float GetUpgradeValue(int level, float inputvalue,float growvalue)
    {
        return inputvalue + ((level - 1) * growvalue);
    }

    /// <summary>
    /// Experience given by a card used as material: the grade is squared, so it outweighs level,
    /// e.g. grade 2 at level 10 gives (100 * 4 + 10 * 20) * 5 = 3000.
    /// </summary>
    public static int GetResCardEXP(int grade, int card_lv)
    {
        int gradeExp = grade * grade;
        return (100 * gradeExp + card_lv * 20) * 5;
    }

    /// <summary>
    /// Cost scales linearly with level, e.g. level 10 costs 1000.
    /// </summary>
    public static int GetResCardMoney(int card_lv)
    {
        return 100 * card_lv;
    }

    /// <summary>
    /// Level 0 is special-cased to 0; otherwise the need grows with the square of the level plus
    /// 50, e.g. level 3 needs 10 * 9 + 50 = 140.
    /// </summary>
    public static int GetCardLevelEXP(int card_lv)
    {
        if(card_lv == 0)
        {
            return 0;
        }

        return (10) * card_lv * card_lv + 50;
    }

    /// <summary>
    /// Both limits rise by 10 per grade and the up-limit always stays 20 above this one, e.g. grade
    /// 2 gives 30 here and 50 from GetCardLevelUpLimit.
    /// </summary>
    public static int GetCardLevelLimit(int grade)
    {
        return 10 + grade * 10;
    }

    public static int GetCardLevelUpLimit(int grade)
    {
        return 30 + grade * 10;
    }

    /// <summary>
    /// Quadratic in level on top of a constant 270, e.g. level 1 needs 25 + 25 + 270 = 320 and
    /// level 2 needs 100 + 50 + 270 = 420.
    /// </summary>
    public static int GetUserLevelExp(int level)
    {
        int baseexp = (5 * level) * (5 * level) + 25 * level + 270;
        return baseexp;
    }

    /// <summary>
    /// 根据品质获取颜色
    /// </summary>
    /// <param name="quality"></param>
    /// <returns></returns>
    public static int QualityToColor(int quality)
    {
        // Checks run in ascending order, so each bucket takes what the earlier ones did not: 1 and
        // below give 1, 2 to 3 give 2, 4 to 6 give 3, up to REACH_H_MASTER give 4, anything higher
        // gives 5; e.g. quality 5 gives 3. Color 6 is never returned.
        if (quality <= 1)
        {
            return 1;
        }

        if (quality <= 3)
        {
            return 2;
        }

        if (quality <= 6)
        {
            return 3;
        }

        if (quality <= (int)Card.REACH_LEVEL.REACH_H_MASTER)
        {
            return 4;
        }

        return 5;
    }
    /// <summary>
    /// 颜色 转 品质
    /// </summary>
    /// <param name="color"></param>
    /// <returns></returns>
    public static int ColorToQuality(int color)
    {
        // Colors 1 to 3 return the lowest quality of their QualityToColor bucket, so they
        // round-trip, e.g. color 3 gives quality 4, which maps back to color 3; color 5 gives
        // maxEquipQuality (11), color 6 gives 15, and any other value falls back to 1.
        if (color == 1)
        {
            return 1;
        }
        else if (color == 2)
        {
            return 2;
        }
        else if (color == 3)
        {
            return 4;
        }
        else if (color == 4)
        {
            return 7;
        }
        else if (color == 5)
        {
            return maxEquipQuality;
        }
        else if (color == 6)
        {
            return 15;
        }
        return 1;
    }

    /// <summary>
    /// 获得品质对应的颜色
    /// </summary>
    /// <param name="quality"></param>
    /// <returns></returns>
    public static Color GetQuality(int quality)
    {
        // Because QualityToColor stops at 5, this path never reaches the color 6 entry of
        // GetColor.
        int color = QualityToColor(quality);
        return GetColor(color);
    }
    /// <summary>
    /// 获得颜色对应的颜色
    /// </summary>
    /// <param name="color"></param>
    /// <returns></returns>
    public static Color GetColor(int color)
    {
        // Channels are written as 0 to 255 integers divided by 255 to get the 0 to 1 floats
        // Unity's Color expects; color 6 is given directly as floats, and any index outside 1 to 6
        // falls back to opaque white, the same as color 1.
        if (color == 1)
        {
            return new Color(255 / 255.0f, 255 / 255.0f, 255 / 255.0f);
        }
        else if (color == 2)
        {
            return new Color(141 / 255.0f, 221 / 255.0f, 102 / 255.0f);
        }
        else if (color == 3)
        {
            return new Color(125 / 255.0f, 211 / 255.0f, 233 / 255.0f);
        }
        else if (color == 4)
        {
            return new Color(238 / 255.0f, 122 / 255.0f, 255 / 255.0f);
        }
        else if (color == 5)
        {
            return new Color(255 / 255.0f, 200 / 255.0f, 99 / 255.0f);
        }
        else if (color == 6)
        {
            return new Color(0.941644f, 0.090185f, 0.06366f);
        }
        return new Color(1, 1, 1); 
    }
    /// <summary>
    /// An index outside 1 to 6 gives an empty string rather than a fallback name.
    /// </summary>
    public static string GetShortColorString(int color)
    {
        if(color == 1)
        {
            return MLString.ColorShortName_White;
        }
        else if(color == 2)
        {
            return MLString.ColorShortName_Green;
        }
        else if(color == 3)
        {
            return MLString.ColorShortName_Blue;
        }
        else if (color == 4)
        {
            return MLString.ColorShortName_Purple;
        }
        else if(color == 5)
        {
            return MLString.ColorShortName_Orange;
        }
        else if (color == 6)
        {
            return MLString.ColorShortName_Red;
        }
        return string.Empty;
    }

    /// <summary>
    /// Builds a color tag from GetColorCode, the localized name and the closing tag, the same text
    /// as ColorEnd; several qualities share one color index, and an unmatched quality returns an
    /// empty string with no tags.
    /// </summary>
    public static string GetColorString(int quality)
    {
        if (quality == (int)Card.REACH_LEVEL.REACH_WHITE)
        {
            return GetColorCode(1) + MLString.Text00194 + "[-]";
        }
        else if (quality == (int)Card.REACH_LEVEL.REACH_L_RARE)
        {
            return GetColorCode(2) + MLString.Text00195 + "[-]";
        }
        else if (quality == (int)Card.REACH_LEVEL.REACH_GREEN)
        {
            return GetColorCode(2) + MLString.Text00329+ "[-]";
        }
        else if (quality == (int)Card.REACH_LEVEL.REACH_D_RARE)
        {
            return GetColorCode(3) + MLString.Text00197 + "[-]";
        }
        else if (quality == (int)Card.REACH_LEVEL.REACH_BLUE)
        {
            return GetColorCode(3) + MLString.Text00330 + "[-]";
        }

        else if (quality == (int)Card.REACH_LEVEL.REACH_H_RARE)
        {
            return GetColorCode(3) + MLString.Text00331 + "[-]";
        }
        else if (quality == (int)Card.REACH_LEVEL.REACH_L_MASTER)
        {
            return GetColorCode(4) + MLString.Text00200 +
                "[-]";
        }
        else if (quality == (int)Card.REACH_LEVEL.REACH_PURPLE)
        {
            return GetColorCode(4) + MLString.Text00332+ "[-]";
        }

        else if (quality == (int)Card.REACH_LEVEL.REACH_D_MASTER)
        {
            return GetColorCode(4) + MLString.Text00333 + "[-]";
        }
        else if (quality == (int)Card.REACH_LEVEL.REACH_H_MASTER)
        {
            return GetColorCode(4) + MLString.Text00334 + "[-]";
        }

        else if (quality == (int)Card.REACH_LEVEL.REACH_PERFECT)
        {
            return GetColorCode(5) + MLString.Text_ChengSe + "[-]";
        }
        else if (quality == (int)Card.REACH_LEVEL.REACH_H_PERFECT)
        {
            return GetColorCode(5) + MLString.Text00335+ "[-]";
        }
        else if (quality == (int)Card.REACH_LEVEL.REACH_GOLD)
        {
            return GetColorCode(5) + MLString.Text00336 + "[-]";
        }
        else if (quality == (int)Card.REACH_LEVEL.REACH_SUPERB_GOLD)
        {
            return GetColorCode(5) + MLString.Text00337 + "[-]";
        }
        else if (quality == (int)Card.REACH_LEVEL.REACH_EXCELLENCE_GOLD)
        {
            return GetColorCode(5) + MLString.Text00338 + "[-]";
        }

        return string.Empty;
    }

    /// <summary>
    /// Index 0 and any unlisted index fall through to the same tag as index 1, so the result is
    /// never empty.
    /// </summary>
    public static string GetColorCode(int colorIdx)
    {
        string strColor = string.Empty;
        switch (colorIdx)
        {
            case 1:
                strColor = "[ffffff]";
                break;
            case 2:
                strColor = "[8ddd66]";
                break;
            case 3:
                strColor = "[7dd3e9]";
                break;
            case 4:
                strColor = "[ee7aff]";
                break;
            case 5:
                strColor = "[ffc863]";
                break;
            case 6:
                strColor = "[ed1c24]";
                break;

            case 0:
            default:
                strColor = "[ffffff]";
                break;
        }

        return strColor;
    }

    /// <summary>
    /// Starts from a default label so an unmatched star sign still gets text; when needSign is
    /// true, the suffix is appended to whichever label was chosen, the default included.
    /// </summary>
    public static string GetStarSign(int star_sign, bool needSign = true)
    {
        string result = MLString.Text00339;
        if (star_sign == (int)Card.STAR_SIGN.STAR_BLUE)
        {
            result = MLString.Text00340;
        }
        else if (star_sign == (int)Card.STAR_SIGN.STAR_HEART)
        {
            result = MLString.Text00341;
        }
        else if (star_sign == (int)Card.STAR_SIGN.STAR_SUN)
        {
            result = MLString.Text00342;
        }
        else if (star_sign == (int)Card.STAR_SIGN.STAR_MOON)
        {
            result = MLString.Text00343;
        }
        else if (star_sign == (int)Card.STAR_SIGN.STAR_RUIN)
        {
            result = MLString.Text00344;
        }
        else if (star_sign == (int)Card.STAR_SIGN.STAR_ST)
        {
            result = MLString.Text00345;
        }
        else if (star_sign == (int)Card.STAR_SIGN.STAR_NABERIUS)
        {
            result = MLString.Text00346;
        }
        else if (star_sign == (int)Card.STAR_SIGN.STAR_ANCIENT_WORSHIP)
        {
            result = MLString.Text00347;
        }
        else if (star_sign == (int)Card.STAR_SIGN.STAR_OBELISK)
        {
            result = MLString.Text00348;
        }
        else if (star_sign == (int)Card.STAR_SIGN.STAR_BOTH_IN_HAND)
        {
            result = MLString.Text00349;
        }
        else if (star_sign == (int)Card.STAR_SIGN.STAR_JEWEL)
        {
            result = MLString.Text00350;
        }
        else if (star_sign == (int)Card.STAR_SIGN.STAR_FIERTURE)
        {
            result = MLString.Text00351;
        }

        if (needSign)
        {
            result += MLString.Text00352;
        }

        return result;
    }

    /// <summary>
    /// Scans slot indexes minSkill to maxSkills and returns the first whose unlock quality equals
    /// quality exactly; a quality that matches no slot returns 0.
    /// </summary>
    public static int GetSkillIndexUnlockByQuality(int quality)
    {
        for (int i = minSkill; i <= maxSkills; i++)
        {
            int levelNeeded = GetQualityOfSkillUnlock(i);
            if (quality == levelNeeded)
            {
                return i;
            }
        }
        return 0;
    }

    /// <summary>
    /// 通过技能数量判断 能到达的品阶
    /// </summary>
    /// <param name="index"></param>
    /// <returns></returns>
    public static int GetQualityOfSkillUnlock(int index)
    {
        // The index is one-based and is compared with each SKILL_DESK value plus one; an index
        // matching none of them falls back to quality 1.
        if (index == (int)Card.SKILL_DESK.SKILL_DESK_1 + 1)
        {
            return 1;
        }
        
        if(index == (int)Card.SKILL_DESK.SKILL_DESK_2 + 1)
        {
            return 2;
        }

        if (index == (int)Card.SKILL_DESK.SKILL_DESK_3 + 1)
        {
            return 4;
        }

        if (index == (int)Card.SKILL_DESK.SKILL_DESK_4 + 1)
        {
            return 7;
        }
        return 1;
    }

    /// <summary>
    /// The index here is zero-based into the configured list; a missing config, base config or
    /// list, or an index at or beyond the list's count, gives 0.
    /// </summary>
    public static int GetSupportSkillUnlockGrade(int index)
    {
        if(GameInfoDatabase.gameinfoConfig == null)
        {
            return 0;
        }

        if (GameInfoDatabase.gameinfoConfig.baseConfig == null)
        {
            return 0;
        }

        List<int> unlock = GameInfoDatabase.gameinfoConfig.baseConfig.unlock_support_skill_upgrade;
        if (unlock == null)
        {
            return 0;
        }

        if (unlock.Count <= index)
        {
            return 0;
        }

        return unlock[index];
    }

    /// <summary>
    /// Uses the same one-based indexing as GetQualityOfSkillUnlock; the second and third slots
    /// share the active label, and an unmatched index gives an empty string.
    /// </summary>
    public static string GetSkillType(int index)
    {
        if(index ==(int)Card.SKILL_DESK.SKILL_DESK_1 + 1)
        {
            return MLString.SkillType_Rage;
        }

        if (index == (int)Card.SKILL_DESK.SKILL_DESK_2 + 1 ||
            index == (int)Card.SKILL_DESK.SKILL_DESK_3 + 1)
        {
            return MLString.SkillType_Active;
        }

        if (index == (int)Card.SKILL_DESK.SKILL_DESK_4 + 1)
        {
            return MLString.SkillType_Passive;
        }

        return string.Empty;
    }

    /// <summary>
    /// A slot value outside the six listed cases leaves the result at its empty-string start.
    /// </summary>
    public static string GetGearType(int slot)
    {
        string result = string.Empty;
        switch (slot)
        {
            case (int)Card.EQUIP_SLOT.SLOT_ARMOUR:
                result = MLString.equipSiteName1;
                break;
            case (int)Card.EQUIP_SLOT.SLOT_ARM:
                result = MLString.equipSiteName2;
                break;
            case (int)Card.EQUIP_SLOT.SLOT_CHEST:
                result = MLString.equipSiteName3;
                break;
            case (int)Card.EQUIP_SLOT.SLOT_LEG:
                result = MLString.equipSiteName4;
                break;
            case (int)Card.EQUIP_SLOT.SLOT_CLOAK:
                result = MLString.equipSiteName5;
                break;
            case (int)Card.EQUIP_SLOT.SLOT_ASSIST:
                result = MLString.equipSiteName6;
                break;
        }
        return result;
    }
    /// <summary>
    /// 返回镶嵌框的图片名
    /// </summary>
    /// <param name="equipColor"> RuneGear.COLOR</param>
    /// <returns></returns>
    public static string GetJewelRim(int equipColor)
    {
        // Returns an image name by rune color; every color other than the two listed gets the _1
        // rim.
        if(equipColor == (int)RuneGear.COLOR.RUNE_SUPERB)
        {
            return "equip_color_g_3";
        }
        else if (equipColor == (int)RuneGear.COLOR.RUNE_PERFECT)
        {
            return "equip_color_g_2";
        }
        return "equip_color_g_1";
    }

    public const string equipColorPrefix = "bg_";



}
