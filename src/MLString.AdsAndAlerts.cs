public partial class MLString
{
    /// <summary>
    /// Each getter below calls edStr.Inst.GetStr on every read and caches nothing, so the text
    /// follows whatever table edStr holds at that moment.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string label_day_03
    {
        get
        {
            // The key is a string literal, so renaming the property does not change the key that
            // is looked up; the two must be renamed together.
            return edStr.Inst.GetStr("label_day_03");
        }
    }

    /// <summary>
    /// Same pattern: the key matches the property name exactly, including case and digits.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string label_day_04
    {
        get
        {
            return edStr.Inst.GetStr("label_day_04");
        }
    }

    /// <summary>
    /// label_day_03 to label_day_07 share one shape: a read-only static property whose getter makes
    /// a single GetStr call with its own name as the key.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string label_day_05
    {
        get
        {
            return edStr.Inst.GetStr("label_day_05");
        }
    }

    /// <summary>
    /// Every property here carries the same MLAttribute with Languages = LanguageType.All, and no
    /// getter reads that attribute.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string label_day_06
    {
        get
        {
            return edStr.Inst.GetStr("label_day_06");
        }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string label_day_07
    {
        get
        {
            // This ends the run of day labels in this part; a further day needs both its own
            // property and its own key.
            return edStr.Inst.GetStr("label_day_07");
        }
    }

    /// <summary>
    /// label_mission, label_mission1 and label_mission2 are separate keys. The suffix is part of
    /// the key, not an index.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string label_mission
    {
        get
        {
            return edStr.Inst.GetStr("label_mission");
        }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string label_mission1
    {
        get
        {
            return edStr.Inst.GetStr("label_mission1");
        }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string label_mission2
    {
        get
        {
            return edStr.Inst.GetStr("label_mission2");
        }
    }

    /// <summary>
    /// label_gift has no link to the Gift keys further down beyond the shared word; each one is
    /// looked up by its own string.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string label_gift
    {
        get
        {
            return edStr.Inst.GetStr("label_gift");
        }
    }

    /// <summary>
    /// The _1 and _10 suffixes are literal parts of the key, not counts passed to a formatter.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string itemIsNotEnough_1
    {
        get
        {
            return edStr.Inst.GetStr("itemIsNotEnough_1");
        }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string itemIsNotEnough_10
    {
        get
        {
            return edStr.Inst.GetStr("itemIsNotEnough_10");
        }
    }

    /// <summary>
    /// The key mixes cases, with a capital T after the underscore, and is matched exactly as
    /// written.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string power_Text
    {
        get
        {
            return edStr.Inst.GetStr("power_Text");
        }
    }

    /// <summary>
    /// Returns the stored text for the key, not a yes or no flag.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string label_yes
    {
        get
        {
            return edStr.Inst.GetStr("label_yes");
        }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string label_recall
    {
        get
        {
            return edStr.Inst.GetStr("label_recall");
        }
    }

    /// <summary>
    /// The capital B and P in BackPack are part of the key string.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string BackPack_WarnBoxContent
    {
        get
        {
            return edStr.Inst.GetStr("BackPack_WarnBoxContent");
        }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string label_combine_btn
    {
        get
        {
            return edStr.Inst.GetStr("label_combine_btn");
        }
    }

    /// <summary>
    /// Label_NoReward starts with a capital L, unlike the label_ keys above. The lookup is by exact
    /// string, so keep that case.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string Label_NoReward
    {
        get
        {
            return edStr.Inst.GetStr("Label_NoReward");
        }
    }

    /// <summary>
    /// Despite the input_ prefix, this is only text read from the table; nothing here writes to it.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string input_mailcontent
    {
        get
        {
            return edStr.Inst.GetStr("input_mailcontent");
        }
    }

    /// <summary>
    /// The key is the property name exactly as written, in one word with no underscores.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string EquipRelationDisactiveDesc
    {
        get
        {
            return edStr.Inst.GetStr("EquipRelationDisactiveDesc");
        }
    }

    /// <summary>
    /// The _l and _r pairs are separate entries looked up independently; neither one falls back to
    /// the other.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string equip_relation_mltext_label_prop_l
    {
        get
        {
            return edStr.Inst.GetStr("equip_relation_mltext_label_prop_l");
        }
    }

    /// <summary>
    /// The prop and score entries are fetched separately, and nothing here joins them into one
    /// string.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string equip_relation_mltext_label_score_l
    {
        get
        {
            return edStr.Inst.GetStr("equip_relation_mltext_label_score_l");
        }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string equip_relation_mltext_label_prop_r
    {
        get
        {
            return edStr.Inst.GetStr("equip_relation_mltext_label_prop_r");
        }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string equip_relation_mltext_label_score_r
    {
        get
        {
            return edStr.Inst.GetStr("equip_relation_mltext_label_score_r");
        }
    }

    /// <summary>
    /// The condition entries follow the same _l and _r split as prop and score, which makes six
    /// equip_relation keys in all.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string equip_relation_mltext_label_condition_l
    {
        get
        {
            return edStr.Inst.GetStr("equip_relation_mltext_label_condition_l");
        }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string equip_relation_mltext_label_condition_r
    {
        get
        {
            return edStr.Inst.GetStr("equip_relation_mltext_label_condition_r");
        }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string need_full_equip
    {
        get
        {
            return edStr.Inst.GetStr("need_full_equip");
        }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string orderIsChecking
    {
        // The getter applies no string.Format, so if the stored text has placeholders, filling
        // them is left to the caller.
        get
        {
            return edStr.Inst.GetStr("orderIsChecking");
        }
    }

    /// <summary>
    /// CardscrapCombineTip1 and CardscrapCombineTip2 are independent lookups; the digit is in the
    /// key, not an argument.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string CardscrapCombineTip1
    {
        get
        {
            return edStr.Inst.GetStr("CardscrapCombineTip1");
        }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string CardscrapCombineTip2
    {
        get
        {
            return edStr.Inst.GetStr("CardscrapCombineTip2");
        }
    }

    /// <summary>
    /// The getter only returns text; it opens no page and calls no service.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string likeFacebook
    {
        get
        {
            return edStr.Inst.GetStr("likeFacebook");
        }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string getRewardFromMail
    {
        get
        {
            return edStr.Inst.GetStr("getRewardFromMail");
        }
    }

    /// <summary>
    /// This key is all lower case with no separators, and the lookup must match it exactly.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string fivestarpraiserewardnotice
    {
        get
        {
            return edStr.Inst.GetStr("fivestarpraiserewardnotice");
        }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string BossIsNotFighting
    {
        get
        {
            return edStr.Inst.GetStr("BossIsNotFighting");
        }
    }

    /// <summary>
    /// alert_FreeTili1 to alert_FreeTili3 are three distinct keys. Adding a fourth needs both a new
    /// property and a new table entry.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string alert_Tili
    {
        get
        {
            return edStr.Inst.GetStr("alert_Tili");
        }
    }

    /// <summary>
    /// alert_Tili and alert_Shop are single keys with no number suffix, separate from the numbered
    /// FreeTili keys.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string alert_Shop
    {
        get
        {
            return edStr.Inst.GetStr("alert_Shop");
        }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string alert_FreeTili1
    {
        get
        {
            return edStr.Inst.GetStr("alert_FreeTili1");
        }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string alert_FreeTili2
    {
        get
        {
            return edStr.Inst.GetStr("alert_FreeTili2");
        }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string alert_FreeTili3
    {
        get
        {
            return edStr.Inst.GetStr("alert_FreeTili3");
        }
    }

    /// <summary>
    /// GiftIsNotExist, GiftTimeOut and GiftHaveBeenUsed are three separate messages; nothing in
    /// this class chooses among them.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string GiftIsNotExist
    {
        get
        {
            return edStr.Inst.GetStr("GiftIsNotExist");
        }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string GiftTimeOut
    {
        get
        {
            return edStr.Inst.GetStr("GiftTimeOut");
        }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string GiftHaveBeenUsed
    {
        get
        {
            return edStr.Inst.GetStr("GiftHaveBeenUsed");
        }
    }

    /// <summary>
    /// The AOSEfundAd_ and IOSEfundAd_ sets each hold five keys. Nothing here picks a set by
    /// platform; callers choose the property.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string AOSEfundAd_1
    {
        get
        {
            return edStr.Inst.GetStr("AOSEfundAd_1");
        }
    }

    /// <summary>
    /// These keys are numbered 1 to 5 with no zero, and the number is part of the key string rather
    /// than an argument.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string AOSEfundAd_2
    {
        get
        {
            return edStr.Inst.GetStr("AOSEfundAd_2");
        }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string AOSEfundAd_3
    {
        get
        {
            return edStr.Inst.GetStr("AOSEfundAd_3");
        }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string AOSEfundAd_4
    {
        get
        {
            return edStr.Inst.GetStr("AOSEfundAd_4");
        }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string AOSEfundAd_5
    {
        get
        {
            return edStr.Inst.GetStr("AOSEfundAd_5");
        }
    }

    /// <summary>
    /// The IOSEfundAd_ keys match the AOSEfundAd_ ones by number but are separate entries, so the
    /// text for the same number can differ between the two sets.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string IOSEfundAd_1
    {
        get
        {
            return edStr.Inst.GetStr("IOSEfundAd_1");
        }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string IOSEfundAd_2
    {
        get
        {
            return edStr.Inst.GetStr("IOSEfundAd_2");
        }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string IOSEfundAd_3
    {
        get
        {
            return edStr.Inst.GetStr("IOSEfundAd_3");
        }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string IOSEfundAd_4
    {
        get
        {
            return edStr.Inst.GetStr("IOSEfundAd_4");
        }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string IOSEfundAd_5
    {
        get
        {
            // Nothing is read when the class loads; each property touches edStr.Inst only when it
            // is read, so edStr.Inst must be ready at that moment.
            return edStr.Inst.GetStr("IOSEfundAd_5");
        }
    }
}
