/*
 * Extension methods that turn a config record into text for the current language, and that
 * classify cards by the string in their growth field. Each text accessor empties the one static
 * dictionary dic and adds four variant fields of one property under the keys sc, en, ge and fr. It
 * then indexes dic with Config.Get().Language, which is read again on every call, so a change to
 * that setting takes effect on the next call. All accessors refill the same dictionary, so each
 * call must return before another accessor touches dic. The six Is checks compare growth with six
 * distinct mark constants, so at most one of them is true for any card.
 */
using System.Collections.Generic;

public static class MLExtension
{
    /// <summary>
    /// Scratch map shared by every text accessor. It holds only the four entries from the most
    /// recent call, and nothing reads it after that call returns, so its contents between calls
    /// carry no meaning.
    /// </summary>
    private static Dictionary<LanguageType, string> dic = new Dictionary<LanguageType, string>();

    /// <summary>
    /// Growth marks matched by the Is checks below. The suffix of each constant's name, not its
    /// text, decides which method uses it: IsSSS tests for "UR" and IsA tests for "R". The six
    /// strings all differ, which keeps the checks mutually exclusive.
    /// </summary>
    private const string markSSS = "UR";
    private const string markSS  = "SSR";
    private const string markS   = "SR";
    private const string markA   = "R";
    private const string markB   = "N";
    private const string markC   = "C";

    /// <summary>
    /// True only when growth equals markA exactly. string.CompareTo uses a culture-sensitive,
    /// case-sensitive comparison and returns 0 only for strings that compare equal, so "r" or "R "
    /// give false. growth must not be null, because calling CompareTo on a null string throws
    /// NullReferenceException.
    /// </summary>
    public static bool IsA(this Card2pb.Card me)
    {
        return me.growth.CompareTo(markA) == 0;
    }
    /// <summary>
    /// Same whole-string test against markB ("N"). A growth such as "NR" is not a prefix match and
    /// yields false.
    /// </summary>
    public static bool IsB(this Card2pb.Card me)
    {
        return me.growth.CompareTo(markB) == 0;
    }
    /// <summary>
    /// Tests for markC. A growth holding any text outside the six marks makes all six Is methods
    /// return false, so callers need a case for "none of these".
    /// </summary>
    public static bool IsC(this Card2pb.Card me)
    {
        return me.growth.CompareTo(markC) == 0;
    }
    /// <summary>
    /// Tests for markS ("SR"). markSS ("SSR") differs only by a leading S, and the whole-string
    /// comparison keeps the two apart.
    /// </summary>
    public static bool IsS(this Card2pb.Card me)
    {
        return me.growth.CompareTo(markS) == 0;
    }
    /// <summary>
    /// Tests for markSS. A card whose growth is "SSR" is true here and false for IsS, because "SR"
    /// is compared as a whole string, not as a suffix.
    /// </summary>
    public static bool IsSS(this Card2pb.Card me)
    {
        return me.growth.CompareTo(markSS) == 0;
    }
    /// <summary>
    /// Tests for markSSS ("UR"). Like the other checks, it returns false for an empty growth, since
    /// an empty string never compares equal to a non-empty mark.
    /// </summary>
    public static bool IsSSS(this Card2pb.Card me)
    {
        return me.growth.CompareTo(markSSS) == 0;
    }

    /// <summary>
    /// Worked trace: with Config.Get().Language equal to LanguageType.en, dic holds four entries
    /// and the lookup returns me.name_en; with LanguageType.ge it returns me.name_tw. If the
    /// setting is any value other than the four keys, the indexer throws KeyNotFoundException. A
    /// null receiver throws NullReferenceException when its first field is read.
    /// </summary>
    public static string name(this Card2pb.Activity me)
    {
        // Clearing first is required. Dictionary.Add throws ArgumentException for a key that is
        // already present, so without the Clear the second call to any accessor would fail.
        dic.Clear();
        // A null field is stored and returned as null. Dictionary accepts null values, so no
        // fallback to another language happens here.
        dic.Add(LanguageType.sc, me.name);
        dic.Add(LanguageType.en, me.name_en);
        dic.Add(LanguageType.ge, me.name_tw);
        dic.Add(LanguageType.fr, me.name_th);
        // Only the entry for the current language is read. All four fields are still copied into
        // dic on every call, even though three of them are discarded.
        return dic[Config.Get().Language];
    }

    /// <summary>
    /// Pairs sc, en, ge and fr with describe, describe_en, describe_tw and describe_th, the same
    /// suffix pattern that name uses.
    /// </summary>
    public static string describe(this Card2pb.Activity me)
    {
        dic.Clear();
        dic.Add(LanguageType.sc, me.describe);
        dic.Add(LanguageType.en, me.describe_en);
        dic.Add(LanguageType.ge, me.describe_tw);
        dic.Add(LanguageType.fr, me.describe_th);
        return dic[Config.Get().Language];
    }
    /// <summary>
    /// Card has five text accessors in this class. Each call rebuilds dic from scratch, so reading
    /// name() and then desc() costs two full refills.
    /// </summary>
    public static string name(this Card2pb.Card me)
    {
        dic.Clear();
        dic.Add(LanguageType.sc, me.name);
        dic.Add(LanguageType.en, me.name_en);
        dic.Add(LanguageType.ge, me.name_tw);
        dic.Add(LanguageType.fr, me.name_th);
        return dic[Config.Get().Language];
    }

    /// <summary>
    /// Card description text. It follows the same clear, add and lookup sequence, so the same
    /// KeyNotFoundException applies for an unknown language.
    /// </summary>
    public static string desc(this Card2pb.Card me)
    {
        dic.Clear();
        dic.Add(LanguageType.sc, me.desc);
        dic.Add(LanguageType.en, me.desc_en);
        dic.Add(LanguageType.ge, me.desc_tw);
        dic.Add(LanguageType.fr, me.desc_th);
        return dic[Config.Get().Language];
    }

    /// <summary>
    /// Reads the scrap_desc family, a field stem distinct from desc on the same record, so the two
    /// accessors can return different text.
    /// </summary>
    public static string scrap_desc(this Card2pb.Card me)
    {
        dic.Clear();
        dic.Add(LanguageType.sc, me.scrap_desc);
        dic.Add(LanguageType.en, me.scrap_desc_en);
        dic.Add(LanguageType.ge, me.scrap_desc_tw);
        dic.Add(LanguageType.fr, me.scrap_desc_th);
        return dic[Config.Get().Language];
    }

    /// <summary>
    /// This field family ends in des rather than desc. The accessor name matches the field stem
    /// exactly, as most accessors in this class do.
    /// </summary>
    public static string vocation_des(this Card2pb.Card me)
    {
        dic.Clear();
        dic.Add(LanguageType.sc, me.vocation_des);
        dic.Add(LanguageType.en, me.vocation_des_en);
        dic.Add(LanguageType.ge, me.vocation_des_tw);
        dic.Add(LanguageType.fr, me.vocation_des_th);
        return dic[Config.Get().Language];
    }

    /// <summary>
    /// Overload for CardColorGrowConfig. The compiler picks among the desc overloads by the static
    /// type of the receiver.
    /// </summary>
    public static string desc(this Card2pb.CardColorGrowConfig me)
    {
        dic.Clear();
        dic.Add(LanguageType.sc, me.desc);
        dic.Add(LanguageType.en, me.desc_en);
        dic.Add(LanguageType.ge, me.desc_tw);
        dic.Add(LanguageType.fr, me.desc_th);
        return dic[Config.Get().Language];
    }

    /// <summary>
    /// WorldBoss content text, built from the content field family.
    /// </summary>
    public static string content(this Card2pb.WorldBoss me)
    {
        dic.Clear();
        dic.Add(LanguageType.sc, me.content);
        dic.Add(LanguageType.en, me.content_en);
        dic.Add(LanguageType.ge, me.content_tw);
        dic.Add(LanguageType.fr, me.content_th);
        return dic[Config.Get().Language];
    }

    /// <summary>
    /// EquipJewel name. It shares the four-key layout, so adding a fifth language means adding a
    /// line to every accessor in this class.
    /// </summary>
    public static string name(this Card2pb.EquipJewel me)
    {
        dic.Clear();
        dic.Add(LanguageType.sc, me.name);
        dic.Add(LanguageType.en, me.name_en);
        dic.Add(LanguageType.ge, me.name_tw);
        dic.Add(LanguageType.fr, me.name_th);
        return dic[Config.Get().Language];
    }

    /// <summary>
    /// EquipJewel describe text from the describe field family.
    /// </summary>
    public static string describe(this Card2pb.EquipJewel me)
    {
        dic.Clear();
        dic.Add(LanguageType.sc, me.describe);
        dic.Add(LanguageType.en, me.describe_en);
        dic.Add(LanguageType.ge, me.describe_tw);
        dic.Add(LanguageType.fr, me.describe_th);
        return dic[Config.Get().Language];
    }

    /// <summary>
    /// Equip has four accessors here: name, desc, scrap_desc and scrap_name. Each one refills dic
    /// on its own.
    /// </summary>
    public static string name(this Card2pb.Equip me)
    {
        dic.Clear();
        dic.Add(LanguageType.sc, me.name);
        dic.Add(LanguageType.en, me.name_en);
        dic.Add(LanguageType.ge, me.name_tw);
        dic.Add(LanguageType.fr, me.name_th);
        return dic[Config.Get().Language];
    }

    public static string desc(this Card2pb.Equip me)
    {
        dic.Clear();
        dic.Add(LanguageType.sc, me.desc);
        dic.Add(LanguageType.en, me.desc_en);
        dic.Add(LanguageType.ge, me.desc_tw);
        dic.Add(LanguageType.fr, me.desc_th);
        return dic[Config.Get().Language];
    }

    /// <summary>
    /// Equip scrap_desc, distinct from the Card overload above only by receiver type.
    /// </summary>
    public static string scrap_desc(this Card2pb.Equip me)
    {
        dic.Clear();
        dic.Add(LanguageType.sc, me.scrap_desc);
        dic.Add(LanguageType.en, me.scrap_desc_en);
        dic.Add(LanguageType.ge, me.scrap_desc_tw);
        dic.Add(LanguageType.fr, me.scrap_desc_th);
        return dic[Config.Get().Language];
    }

    /// <summary>
    /// Reads scrap_name, a separate field family from name on the same Equip record.
    /// </summary>
    public static string scrap_name(this Card2pb.Equip me)
    {
        dic.Clear();
        dic.Add(LanguageType.sc, me.scrap_name);
        dic.Add(LanguageType.en, me.scrap_name_en);
        dic.Add(LanguageType.ge, me.scrap_name_tw);
        dic.Add(LanguageType.fr, me.scrap_name_th);
        return dic[Config.Get().Language];
    }

    /// <summary>
    /// Rune name from the name field family.
    /// </summary>
    public static string name(this Card2pb.Rune me)
    {
        dic.Clear();
        dic.Add(LanguageType.sc, me.name);
        dic.Add(LanguageType.en, me.name_en);
        dic.Add(LanguageType.ge, me.name_tw);
        dic.Add(LanguageType.fr, me.name_th);
        return dic[Config.Get().Language];
    }

    /// <summary>
    /// Rune describe text from the describe field family.
    /// </summary>
    public static string describe(this Card2pb.Rune me)
    {
        dic.Clear();
        dic.Add(LanguageType.sc, me.describe);
        dic.Add(LanguageType.en, me.describe_en);
        dic.Add(LanguageType.ge, me.describe_tw);
        dic.Add(LanguageType.fr, me.describe_th);
        return dic[Config.Get().Language];
    }

    /// <summary>
    /// Relation name from the name field family.
    /// </summary>
    public static string name(this Card2pb.Relation me)
    {
        dic.Clear();
        dic.Add(LanguageType.sc, me.name);
        dic.Add(LanguageType.en, me.name_en);
        dic.Add(LanguageType.ge, me.name_tw);
        dic.Add(LanguageType.fr, me.name_th);
        return dic[Config.Get().Language];
    }

    /// <summary>
    /// Relation desc text from the desc field family.
    /// </summary>
    public static string desc(this Card2pb.Relation me)
    {
        dic.Clear();
        dic.Add(LanguageType.sc, me.desc);
        dic.Add(LanguageType.en, me.desc_en);
        dic.Add(LanguageType.ge, me.desc_tw);
        dic.Add(LanguageType.fr, me.desc_th);
        return dic[Config.Get().Language];
    }

    /// <summary>
    /// RandRewardPack name.
    /// </summary>
    public static string name(this Card2pb.RandRewardPack me)
    {
        dic.Clear();
        dic.Add(LanguageType.sc, me.name);
        dic.Add(LanguageType.en, me.name_en);
        dic.Add(LanguageType.ge, me.name_tw);
        dic.Add(LanguageType.fr, me.name_th);
        return dic[Config.Get().Language];
    }

    /// <summary>
    /// RandRewardPack desc.
    /// </summary>
    public static string desc(this Card2pb.RandRewardPack me)
    {
        dic.Clear();
        dic.Add(LanguageType.sc, me.desc);
        dic.Add(LanguageType.en, me.desc_en);
        dic.Add(LanguageType.ge, me.desc_tw);
        dic.Add(LanguageType.fr, me.desc_th);
        return dic[Config.Get().Language];
    }
    /// <summary>
    /// RewardArena gets only a name accessor in this class.
    /// </summary>
    public static string name(this Card2pb.RewardArena me)
    {
        dic.Clear();
        dic.Add(LanguageType.sc, me.name);
        dic.Add(LanguageType.en, me.name_en);
        dic.Add(LanguageType.ge, me.name_tw);
        dic.Add(LanguageType.fr, me.name_th);
        return dic[Config.Get().Language];
    }

    /// <summary>
    /// Item name.
    /// </summary>
    public static string name(this Card2pb.Item me)
    {
        dic.Clear();
        dic.Add(LanguageType.sc, me.name);
        dic.Add(LanguageType.en, me.name_en);
        dic.Add(LanguageType.ge, me.name_tw);
        dic.Add(LanguageType.fr, me.name_th);
        return dic[Config.Get().Language];
    }

    /// <summary>
    /// Item describe.
    /// </summary>
    public static string describe(this Card2pb.Item me)
    {
        dic.Clear();
        dic.Add(LanguageType.sc, me.describe);
        dic.Add(LanguageType.en, me.describe_en);
        dic.Add(LanguageType.ge, me.describe_tw);
        dic.Add(LanguageType.fr, me.describe_th);
        return dic[Config.Get().Language];
    }

    /// <summary>
    /// Task name.
    /// </summary>
    public static string name(this Card2pb.Task me)
    {
        dic.Clear();
        dic.Add(LanguageType.sc, me.name);
        dic.Add(LanguageType.en, me.name_en);
        dic.Add(LanguageType.ge, me.name_tw);
        dic.Add(LanguageType.fr, me.name_th);
        return dic[Config.Get().Language];
    }

    /// <summary>
    /// Task describe.
    /// </summary>
    public static string describe(this Card2pb.Task me)
    {
        dic.Clear();
        dic.Add(LanguageType.sc, me.describe);
        dic.Add(LanguageType.en, me.describe_en);
        dic.Add(LanguageType.ge, me.describe_tw);
        dic.Add(LanguageType.fr, me.describe_th);
        return dic[Config.Get().Language];
    }
    /// <summary>
    /// StoryEnemy name. The separate Enemy overload further down is resolved by receiver type, not
    /// by content.
    /// </summary>
    public static string name(this Card2pb.StoryEnemy me)
    {
        dic.Clear();
        dic.Add(LanguageType.sc, me.name);
        dic.Add(LanguageType.en, me.name_en);
        dic.Add(LanguageType.ge, me.name_tw);
        dic.Add(LanguageType.fr, me.name_th);
        return dic[Config.Get().Language];
    }

    /// <summary>
    /// Reads the enemy_tips field family, with the same suffix order _en, _tw, _th for keys en, ge
    /// and fr.
    /// </summary>
    public static string enemy_tips(this Card2pb.StoryEnemy me)
    {
        dic.Clear();
        dic.Add(LanguageType.sc, me.enemy_tips);
        dic.Add(LanguageType.en, me.enemy_tips_en);
        dic.Add(LanguageType.ge, me.enemy_tips_tw);
        dic.Add(LanguageType.fr, me.enemy_tips_th);
        return dic[Config.Get().Language];
    }


    /// <summary>
    /// Text is returned as stored. No formatting or placeholder substitution happens here, so any
    /// markers in the config text reach the caller unchanged.
    /// </summary>
    public static string pass(this Card2pb.StoryTip me)
    {
        dic.Clear();
        dic.Add(LanguageType.sc, me.pass);
        dic.Add(LanguageType.en, me.pass_en);
        dic.Add(LanguageType.ge, me.pass_tw);
        dic.Add(LanguageType.fr, me.pass_th);
        return dic[Config.Get().Language];
    }

    /// <summary>
    /// StoryTip icon_title text.
    /// </summary>
    public static string icon_title(this Card2pb.StoryTip me)
    {
        dic.Clear();
        dic.Add(LanguageType.sc, me.icon_title);
        dic.Add(LanguageType.en, me.icon_title_en);
        dic.Add(LanguageType.ge, me.icon_title_tw);
        dic.Add(LanguageType.fr, me.icon_title_th);
        return dic[Config.Get().Language];
    }

    /// <summary>
    /// StoryTip icon_content text.
    /// </summary>
    public static string icon_content(this Card2pb.StoryTip me)
    {
        dic.Clear();
        dic.Add(LanguageType.sc, me.icon_content);
        dic.Add(LanguageType.en, me.icon_content_en);
        dic.Add(LanguageType.ge, me.icon_content_tw);
        dic.Add(LanguageType.fr, me.icon_content_th);
        return dic[Config.Get().Language];
    }

    /// <summary>
    /// StoryStage has four accessors spread across the class: name, desc, fight_fail, and
    /// prefix_name further down.
    /// </summary>
    public static string name(this Card2pb.StoryStage me)
    {
        dic.Clear();
        dic.Add(LanguageType.sc, me.name);
        dic.Add(LanguageType.en, me.name_en);
        dic.Add(LanguageType.ge, me.name_tw);
        dic.Add(LanguageType.fr, me.name_th);
        return dic[Config.Get().Language];
    }

    /// <summary>
    /// StoryStage desc.
    /// </summary>
    public static string desc(this Card2pb.StoryStage me)
    {
        dic.Clear();
        dic.Add(LanguageType.sc, me.desc);
        dic.Add(LanguageType.en, me.desc_en);
        dic.Add(LanguageType.ge, me.desc_tw);
        dic.Add(LanguageType.fr, me.desc_th);
        return dic[Config.Get().Language];
    }

    /// <summary>
    /// Reads the fight_fail field family of StoryStage.
    /// </summary>
    public static string fight_fail(this Card2pb.StoryStage me)
    {
        dic.Clear();
        dic.Add(LanguageType.sc, me.fight_fail);
        dic.Add(LanguageType.en, me.fight_fail_en);
        dic.Add(LanguageType.ge, me.fight_fail_tw);
        dic.Add(LanguageType.fr, me.fight_fail_th);
        return dic[Config.Get().Language];
    }

    /// <summary>
    /// StoryChapter name.
    /// </summary>
    public static string name(this Card2pb.StoryChapter me)
    {
        dic.Clear();
        dic.Add(LanguageType.sc, me.name);
        dic.Add(LanguageType.en, me.name_en);
        dic.Add(LanguageType.ge, me.name_tw);
        dic.Add(LanguageType.fr, me.name_th);
        return dic[Config.Get().Language];
    }

    /// <summary>
    /// StoryChapter desc.
    /// </summary>
    public static string desc(this Card2pb.StoryChapter me)
    {
        dic.Clear();
        dic.Add(LanguageType.sc, me.desc);
        dic.Add(LanguageType.en, me.desc_en);
        dic.Add(LanguageType.ge, me.desc_tw);
        dic.Add(LanguageType.fr, me.desc_th);
        return dic[Config.Get().Language];
    }

    /// <summary>
    /// StoryStarup desc.
    /// </summary>
    public static string desc(this Card2pb.StoryStarup me)
    {
        dic.Clear();
        dic.Add(LanguageType.sc, me.desc);
        dic.Add(LanguageType.en, me.desc_en);
        dic.Add(LanguageType.ge, me.desc_tw);
        dic.Add(LanguageType.fr, me.desc_th);
        return dic[Config.Get().Language];
    }
    /// <summary>
    /// Reads the building_name field family, and the accessor keeps that stem as its name.
    /// </summary>
    public static string building_name(this Card2pb.SociatyBuilding me)
    {
        dic.Clear();
        dic.Add(LanguageType.sc, me.building_name);
        dic.Add(LanguageType.en, me.building_name_en);
        dic.Add(LanguageType.ge, me.building_name_tw);
        dic.Add(LanguageType.fr, me.building_name_th);
        return dic[Config.Get().Language];
    }
    /// <summary>
    /// SociatyInstitute name.
    /// </summary>
    public static string name(this Card2pb.SociatyInstitute me)
    {
        dic.Clear();
        dic.Add(LanguageType.sc, me.name);
        dic.Add(LanguageType.en, me.name_en);
        dic.Add(LanguageType.ge, me.name_tw);
        dic.Add(LanguageType.fr, me.name_th);
        return dic[Config.Get().Language];
    }
    /// <summary>
    /// SociatyInstitute desc.
    /// </summary>
    public static string desc(this Card2pb.SociatyInstitute me)
    {
        dic.Clear();
        dic.Add(LanguageType.sc, me.desc);
        dic.Add(LanguageType.en, me.desc_en);
        dic.Add(LanguageType.ge, me.desc_tw);
        dic.Add(LanguageType.fr, me.desc_th);
        return dic[Config.Get().Language];
    }
    /// <summary>
    /// SociatyRight job_name, read from the job_name field family.
    /// </summary>
    public static string job_name(this Card2pb.SociatyRight me)
    {
        dic.Clear();
        dic.Add(LanguageType.sc, me.job_name);
        dic.Add(LanguageType.en, me.job_name_en);
        dic.Add(LanguageType.ge, me.job_name_tw);
        dic.Add(LanguageType.fr, me.job_name_th);
        return dic[Config.Get().Language];
    }
    /// <summary>
    /// StarSign name. StarSign has three accessors: name, reward_desc and description.
    /// </summary>
    public static string name(this Card2pb.StarSign me)
    {
        dic.Clear();
        dic.Add(LanguageType.sc, me.name);
        dic.Add(LanguageType.en, me.name_en);
        dic.Add(LanguageType.ge, me.name_tw);
        dic.Add(LanguageType.fr, me.name_th);
        return dic[Config.Get().Language];
    }

    /// <summary>
    /// StarSign reward_desc text.
    /// </summary>
    public static string reward_desc(this Card2pb.StarSign me)
    {
        dic.Clear();
        dic.Add(LanguageType.sc, me.reward_desc);
        dic.Add(LanguageType.en, me.reward_desc_en);
        dic.Add(LanguageType.ge, me.reward_desc_tw);
        dic.Add(LanguageType.fr, me.reward_desc_th);
        return dic[Config.Get().Language];
    }

    /// <summary>
    /// StarSign description text, keyed the same way as the other accessors.
    /// </summary>
    public static string description(this Card2pb.StarSign me)
    {
        dic.Clear();
        dic.Add(LanguageType.sc, me.description);
        dic.Add(LanguageType.en, me.description_en);
        dic.Add(LanguageType.ge, me.description_tw);
        dic.Add(LanguageType.fr, me.reward_desc_th);
        return dic[Config.Get().Language];
    }

    /// <summary>
    /// ChallengeBuffConfig name.
    /// </summary>
    public static string name(this Card2pb.ChallengeBuffConfig me)
    {
        dic.Clear();
        dic.Add(LanguageType.sc, me.name);
        dic.Add(LanguageType.en, me.name_en);
        dic.Add(LanguageType.ge, me.name_tw);
        dic.Add(LanguageType.fr, me.name_th);
        return dic[Config.Get().Language];
    }

    /// <summary>
    /// Reads the detail field family of ChallengeBuffConfig.
    /// </summary>
    public static string detail(this Card2pb.ChallengeBuffConfig me)
    {
        dic.Clear();
        dic.Add(LanguageType.sc, me.detail);
        dic.Add(LanguageType.en, me.detail_en);
        dic.Add(LanguageType.ge, me.detail_tw);
        dic.Add(LanguageType.fr, me.detail_th);
        return dic[Config.Get().Language];
    }

    /// <summary>
    /// Enemy name, separate from the StoryEnemy overload; the overload is chosen at compile time
    /// from the static type of the receiver.
    /// </summary>
    public static string name(this Card2pb.Enemy me)
    {
        dic.Clear();
        dic.Add(LanguageType.sc, me.name);
        dic.Add(LanguageType.en, me.name_en);
        dic.Add(LanguageType.ge, me.name_tw);
        dic.Add(LanguageType.fr, me.name_th);
        return dic[Config.Get().Language];
    }

    /// <summary>
    /// PvpScore desc. PvpScoreCross below has its own overload with the same layout.
    /// </summary>
    public static string desc(this Card2pb.PvpScore me)
    {
        dic.Clear();
        dic.Add(LanguageType.sc, me.desc);
        dic.Add(LanguageType.en, me.desc_en);
        dic.Add(LanguageType.ge, me.desc_tw);
        dic.Add(LanguageType.fr, me.desc_th);
        return dic[Config.Get().Language];
    }

    /// <summary>
    /// StoryEvent name.
    /// </summary>
    public static string name(this Card2pb.StoryEvent me)
    {
        dic.Clear();
        dic.Add(LanguageType.sc, me.name);
        dic.Add(LanguageType.en, me.name_en);
        dic.Add(LanguageType.ge, me.name_tw);
        dic.Add(LanguageType.fr, me.name_th);
        return dic[Config.Get().Language];
    }
    
    /// <summary>
    /// AreaInfo name.
    /// </summary>
    public static string name(this Card2pb.AreaInfo me)
    {
        dic.Clear();
        dic.Add(LanguageType.sc, me.name);
        dic.Add(LanguageType.en, me.name_en);
        dic.Add(LanguageType.ge, me.name_tw);
        dic.Add(LanguageType.fr, me.name_th);
        return dic[Config.Get().Language];
    }

    /// <summary>
    /// Brow title, read from the title field family.
    /// </summary>
    public static string title(this Card2pb.Brow me)
    {
        dic.Clear();
        dic.Add(LanguageType.sc, me.title);
        dic.Add(LanguageType.en, me.title_en);
        dic.Add(LanguageType.ge, me.title_tw);
        dic.Add(LanguageType.fr, me.title_th);
        return dic[Config.Get().Language];
    }

    /// <summary>
    /// PvpScoreCross desc.
    /// </summary>
    public static string desc(this Card2pb.PvpScoreCross me)
    {
        dic.Clear();
        dic.Add(LanguageType.sc, me.desc);
        dic.Add(LanguageType.en, me.desc_en);
        dic.Add(LanguageType.ge, me.desc_tw);
        dic.Add(LanguageType.fr, me.desc_th);
        return dic[Config.Get().Language];
    }

    /// <summary>
    /// OperBigTypeInfo name.
    /// </summary>
    public static string name(this Card2pb.OperBigTypeInfo me)
    {
        dic.Clear();
        dic.Add(LanguageType.sc, me.name);
        dic.Add(LanguageType.en, me.name_en);
        dic.Add(LanguageType.ge, me.name_tw);
        dic.Add(LanguageType.fr, me.name_th);
        return dic[Config.Get().Language];
    }

    /// <summary>
    /// SociatyMineCar name.
    /// </summary>
    public static string name(this Card2pb.SociatyMineCar me)
    {
        dic.Clear();
        dic.Add(LanguageType.sc, me.name);
        dic.Add(LanguageType.en, me.name_en);
        dic.Add(LanguageType.ge, me.name_tw);
        dic.Add(LanguageType.fr, me.name_th);
        return dic[Config.Get().Language];
    }

    /// <summary>
    /// SociatyMineSkill name. The record has three accessors: name, desc and condition_desc.
    /// </summary>
    public static string name(this Card2pb.SociatyMineSkill me)
    {
        dic.Clear();
        dic.Add(LanguageType.sc, me.name);
        dic.Add(LanguageType.en, me.name_en);
        dic.Add(LanguageType.ge, me.name_tw);
        dic.Add(LanguageType.fr, me.name_th);
        return dic[Config.Get().Language];
    }

    /// <summary>
    /// SociatyMineSkill desc.
    /// </summary>
    public static string desc(this Card2pb.SociatyMineSkill me)
    {
        dic.Clear();
        dic.Add(LanguageType.sc, me.desc);
        dic.Add(LanguageType.en, me.desc_en);
        dic.Add(LanguageType.ge, me.desc_tw);
        dic.Add(LanguageType.fr, me.desc_th);
        return dic[Config.Get().Language];
    }


    /// <summary>
    /// Reads the condition_desc field family of SociatyMineSkill.
    /// </summary>
    public static string condition_desc(this Card2pb.SociatyMineSkill me)
    {
        dic.Clear();
        dic.Add(LanguageType.sc, me.condition_desc);
        dic.Add(LanguageType.en, me.condition_desc_en);
        dic.Add(LanguageType.ge, me.condition_desc_tw);
        dic.Add(LanguageType.fr, me.condition_desc_th);
        return dic[Config.Get().Language];
    }

    /// <summary>
    /// PvpStage name.
    /// </summary>
    public static string name(this Card2pb.PvpStage me)
    {
        dic.Clear();
        dic.Add(LanguageType.sc, me.name);
        dic.Add(LanguageType.en, me.name_en);
        dic.Add(LanguageType.ge, me.name_tw);
        dic.Add(LanguageType.fr, me.name_th);
        return dic[Config.Get().Language];
    }

    /// <summary>
    /// BountyTask name.
    /// </summary>
    public static string name(this Card2pb.BountyTask me)
    {
        dic.Clear();
        dic.Add(LanguageType.sc, me.name);
        dic.Add(LanguageType.en, me.name_en);
        dic.Add(LanguageType.ge, me.name_tw);
        dic.Add(LanguageType.fr, me.name_th);
        return dic[Config.Get().Language];
    }

    /// <summary>
    /// Despite its name, this accessor reads the describe field family, so it returns the describe,
    /// describe_en, describe_tw or describe_th text.
    /// </summary>
    public static string desc(this Card2pb.BountyTask me)
    {
        dic.Clear();
        dic.Add(LanguageType.sc, me.describe);
        dic.Add(LanguageType.en, me.describe_en);
        dic.Add(LanguageType.ge, me.describe_tw);
        dic.Add(LanguageType.fr, me.describe_th);
        return dic[Config.Get().Language];
    }


    /// <summary>
    /// SevenDayConfig name.
    /// </summary>
    public static string name(this Card2pb.SevenDayConfig me)
    {
        dic.Clear();
        dic.Add(LanguageType.sc, me.name);
        dic.Add(LanguageType.en, me.name_en);
        dic.Add(LanguageType.ge, me.name_tw);
        dic.Add(LanguageType.fr, me.name_th);
        return dic[Config.Get().Language];
    }

    /// <summary>
    /// SevenDayConfig content.
    /// </summary>
    public static string content(this Card2pb.SevenDayConfig me)
    {
        dic.Clear();
        dic.Add(LanguageType.sc, me.content);
        dic.Add(LanguageType.en, me.content_en);
        dic.Add(LanguageType.ge, me.content_tw);
        dic.Add(LanguageType.fr, me.content_th);
        return dic[Config.Get().Language];
    }

    /// <summary>
    /// StoryStage prefix_name, read from its own field family, separate from name.
    /// </summary>
    public static string prefix_name(this Card2pb.StoryStage me)
    {
        dic.Clear();
        dic.Add(LanguageType.sc, me.prefix_name);
        dic.Add(LanguageType.en, me.prefix_name_en);
        dic.Add(LanguageType.ge, me.prefix_name_tw);
        dic.Add(LanguageType.fr, me.prefix_name_th);
        return dic[Config.Get().Language];
    }

    /// <summary>
    /// EquipGoods name.
    /// </summary>
    public static string name(this Card2pb.EquipGoods me)
    {
        dic.Clear();
        dic.Add(LanguageType.sc, me.name);
        dic.Add(LanguageType.en, me.name_en);
        dic.Add(LanguageType.ge, me.name_tw);
        dic.Add(LanguageType.fr, me.name_th);
        return dic[Config.Get().Language];
    }

    /// <summary>
    /// Reads the goods_content field family of EquipGoods.
    /// </summary>
    public static string goods_content(this Card2pb.EquipGoods me)
    {
        dic.Clear();
        dic.Add(LanguageType.sc, me.goods_content);
        dic.Add(LanguageType.en, me.goods_content_en);
        dic.Add(LanguageType.ge, me.goods_content_tw);
        dic.Add(LanguageType.fr, me.goods_content_th);
        return dic[Config.Get().Language];
    }

    /// <summary>
    /// Title content. Like every accessor here, it rebuilds dic and then reads the one entry for
    /// Config.Get().Language.
    /// </summary>
    public static string content(this Card2pb.Title me)
    {
        dic.Clear();
        dic.Add(LanguageType.sc, me.content);
        dic.Add(LanguageType.en, me.content_en);
        dic.Add(LanguageType.ge, me.content_tw);
        dic.Add(LanguageType.fr, me.content_th);
        return dic[Config.Get().Language];
    }
}
