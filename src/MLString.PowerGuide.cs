public partial class MLString
{
    /// <summary>
    /// Every property in this part of MLString carries this same attribute with identical
    /// arguments: LanguageType.All for Languages, empty Example and Note strings, and Inline set to
    /// false. Anything that reads MLAttribute metadata sees no per-entry difference across these
    /// properties.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string Text_1TTSWSSP
    {
        // The getter holds no backing field, so nothing is cached in MLString. Each read calls the
        // lookup again, and the result reflects whatever edStr.Inst holds at that moment.
        get
        {
            // The key is a hard-coded literal that repeats the property name character for
            // character. Because it is not written with nameof, renaming the property leaves the
            // key unchanged. Editing only the literal changes which entry is fetched, and the
            // compiler checks neither case.
            return edStr.Inst.GetStr("Text_1TTSWSSP");
        }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string Text_BaoJiQiangHuaDengJi2
    {
        // The static property needs no MLString instance, so callers read
        // MLString.Text_BaoJiQiangHuaDengJi2 directly.
        get
        {
            // Keys that differ only by a trailing digit, such as this one and the 3 variant below,
            // are distinct strings. Each one is looked up on its own.
            return edStr.Inst.GetStr("Text_BaoJiQiangHuaDengJi2");
        }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string Text_BaoJiQiangHuaDengJi3
    {
        get
        {
            return edStr.Inst.GetStr("Text_BaoJiQiangHuaDengJi3");
        }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string Text_BeiBaoJi
    {
        get
        {
            // The literal passed to GetStr is the only link between this property and its stored
            // text. The property name itself plays no part at run time.
            return edStr.Inst.GetStr("Text_BeiBaoJi");
        }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string Text_BossHarm
    {
        get
        {
            return edStr.Inst.GetStr("Text_BossHarm");
        }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string Text_BossLeave
    {
        get
        {
            return edStr.Inst.GetStr("Text_BossLeave");
        }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string Text_BossRank
    {
        get
        {
            // Text_BossRank and Text_BossRankReward share a prefix, but each getter passes its own
            // full literal. No key is built from another.
            return edStr.Inst.GetStr("Text_BossRank");
        }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string Text_BossRankReward
    {
        get
        {
            return edStr.Inst.GetStr("Text_BossRankReward");
        }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string Text_CGZXS
    {
        get
        {
            return edStr.Inst.GetStr("Text_CGZXS");
        }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string Text_ChargeComplete
    {
        get
        {
            return edStr.Inst.GetStr("Text_ChargeComplete");
        }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string Text_ChargeEvent
    {
        get
        {
            return edStr.Inst.GetStr("Text_ChargeEvent");
        }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string Text_ChargeRecord1
    {
        get
        {
            // Text_ChargeRecord1, 2 and 3 follow the same pattern, with the digit written directly
            // into each literal. Adding a fourth entry means a new property with its own literal,
            // not a computed suffix.
            return edStr.Inst.GetStr("Text_ChargeRecord1");
        }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string Text_ChargeRecord2
    {
        get
        {
            return edStr.Inst.GetStr("Text_ChargeRecord2");
        }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string Text_ChargeRecord3
    {
        get
        {
            return edStr.Inst.GetStr("Text_ChargeRecord3");
        }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string Text_ChargeReward
    {
        get
        {
            return edStr.Inst.GetStr("Text_ChargeReward");
        }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string Text_ChargeTip
    {
        get
        {
            return edStr.Inst.GetStr("Text_ChargeTip");
        }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string Text_ChengSe
    {
        get
        {
            return edStr.Inst.GetStr("Text_ChengSe");
        }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string Text_ChengSe1
    {
        get
        {
            // As with the other numbered variants, Text_ChengSe and Text_ChengSe1 are two separate
            // keys passed verbatim.
            return edStr.Inst.GetStr("Text_ChengSe1");
        }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string Text_ConditionType1
    {
        get
        {
            // The ConditionType1 to ConditionType4 getters take no parameter. A caller that picks
            // one by a number must choose the property itself.
            return edStr.Inst.GetStr("Text_ConditionType1");
        }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string Text_ConditionType2
    {
        get
        {
            return edStr.Inst.GetStr("Text_ConditionType2");
        }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string Text_ConditionType3
    {
        get
        {
            return edStr.Inst.GetStr("Text_ConditionType3");
        }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string Text_ConditionType4
    {
        get
        {
            return edStr.Inst.GetStr("Text_ConditionType4");
        }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string Text_CZGNZWKF
    {
        get
        {
            return edStr.Inst.GetStr("Text_CZGNZWKF");
        }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string Text_DengJi
    {
        get
        {
            return edStr.Inst.GetStr("Text_DengJi");
        }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string Text_DQffff00
    {
        get
        {
            // The key is passed exactly as it appears in the property name, including its mixed
            // letter case.
            return edStr.Inst.GetStr("Text_DQffff00");
        }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string Text_DQYWFBQQ
    {
        get
        {
            return edStr.Inst.GetStr("Text_DQYWFBQQ");
        }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string Text_EquipPart
    {
        get
        {
            return edStr.Inst.GetStr("Text_EquipPart");
        }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string Text_EquipStar
    {
        get
        {
            return edStr.Inst.GetStr("Text_EquipStar");
        }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string Text_FFFFFF0n
    {
        get
        {
            // This key is also used verbatim. Its text is whatever GetStr returns for this exact
            // literal.
            return edStr.Inst.GetStr("Text_FFFFFF0n");
        }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string Text_Fou
    {
        get
        {
            return edStr.Inst.GetStr("Text_Fou");
        }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string Text_FuShi
    {
        get
        {
            return edStr.Inst.GetStr("Text_FuShi");
        }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string Text_GengHuanZhuangBei
    {
        get
        {
            return edStr.Inst.GetStr("Text_GengHuanZhuangBei");
        }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string Text_GongNengWeiJieSuo
    {
        get
        {
            return edStr.Inst.GetStr("Text_GongNengWeiJieSuo");
        }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string Text_GouMai
    {
        get
        {
            return edStr.Inst.GetStr("Text_GouMai");
        }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string Text_GRWHWJS
    {
        get
        {
            // Like every getter here, this one returns the result of GetStr unchanged, with no
            // trimming, formatting or fallback added in this class.
            return edStr.Inst.GetStr("Text_GRWHWJS");
        }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string Text_GuiZe
    {
        get
        {
            return edStr.Inst.GetStr("Text_GuiZe");
        }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string Text_HaoYouQinMiDu
    {
        get
        {
            return edStr.Inst.GetStr("Text_HaoYouQinMiDu");
        }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string Text_HunShi
    {
        get
        {
            return edStr.Inst.GetStr("Text_HunShi");
        }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string Text_JiangLi
    {
        get
        {
            return edStr.Inst.GetStr("Text_JiangLi");
        }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string Text_JieLiSai
    {
        get
        {
            return edStr.Inst.GetStr("Text_JieLiSai");
        }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string Text_JiHouKaiFang
    {
        get
        {
            return edStr.Inst.GetStr("Text_JiHouKaiFang");
        }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string Text_JinBiBuZu
    {
        get
        {
            return edStr.Inst.GetStr("Text_JinBiBuZu");
        }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string Text_JiNengShengJiShiBai
    {
        get
        {
            return edStr.Inst.GetStr("Text_JiNengShengJiShiBai");
        }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string Text_JingJiPaiMing
    {
        get
        {
            return edStr.Inst.GetStr("Text_JingJiPaiMing");
        }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string Text_JNHMYJSQ
    {
        get
        {
            // The getter body is one expression, so the cost of each read is the cost of one
            // GetStr call.
            return edStr.Inst.GetStr("Text_JNHMYJSQ");
        }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string Text_JW20DJSP
    {
        get
        {
            return edStr.Inst.GetStr("Text_JW20DJSP");
        }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string Text_KaiZhan
    {
        get
        {
            return edStr.Inst.GetStr("Text_KaiZhan");
        }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string Text_Lan
    {
        get
        {
            return edStr.Inst.GetStr("Text_Lan");
        }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string Text_Likai
    {
        get
        {
            return edStr.Inst.GetStr("Text_Likai");
        }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string Text_LingJiang
    {
        get
        {
            return edStr.Inst.GetStr("Text_LingJiang");
        }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string Text_LingQu
    {
        get
        {
            return edStr.Inst.GetStr("Text_LingQu");
        }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string Text_Lv
    {
        get
        {
            return edStr.Inst.GetStr("Text_Lv");
        }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string Text_MoShi
    {
        get
        {
            return edStr.Inst.GetStr("Text_MoShi");
        }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string Text_NDDQPMW0
    {
        get
        {
            return edStr.Inst.GetStr("Text_NDDQPMW0");
        }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string Text_NDVIPDJY
    {
        get
        {
            return edStr.Inst.GetStr("Text_NDVIPDJY");
        }
    }
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string Text_nMRKDJ00
    {
        get
        {
            return edStr.Inst.GetStr("Text_nMRKDJ00");
        }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string Text_nMRKGMTL
    {
        get
        {
            // As above, the literal mirrors the property name, including the lowercase leading n.
            return edStr.Inst.GetStr("Text_nMRKGMTL");
        }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string Text_nMRKMFLQ
    {
        get
        {
            return edStr.Inst.GetStr("Text_nMRKMFLQ");
        }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string Text_nMRKZZYX
    {
        get
        {
            return edStr.Inst.GetStr("Text_nMRKZZYX");
        }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string Text_nYC12GMR
    {
        get
        {
            // The digits inside this key are part of the literal and are not parsed or substituted
            // here.
            return edStr.Inst.GetStr("Text_nYC12GMR");
        }
    }
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string Text_PaiMing0
    {
        get
        {
            // A trailing 0 in the name is part of the key string itself, as with Text_ZhanLi0 and
            // Text_ZhanDouLi0 below.
            return edStr.Inst.GetStr("Text_PaiMing0");
        }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string Text_PowerDesc
    {
        get
        {
            return edStr.Inst.GetStr("Text_PowerDesc");
        }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string Text_PowerEquipChange
    {
        get
        {
            return edStr.Inst.GetStr("Text_PowerEquipChange");
        }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string Text_PowerEquipEnhance
    {
        get
        {
            return edStr.Inst.GetStr("Text_PowerEquipEnhance");
        }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string Text_PowerEquipStarUp
    {
        get
        {
            return edStr.Inst.GetStr("Text_PowerEquipStarUp");
        }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string Text_PowerEquipStrenthen
    {
        get
        {
            // The key literal must stay identical to the name as written here. Changing the
            // spelling in either place alone breaks the one-to-one match that every other entry
            // keeps.
            return edStr.Inst.GetStr("Text_PowerEquipStrenthen");
        }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string Text_PowerEquipWash
    {
        get
        {
            return edStr.Inst.GetStr("Text_PowerEquipWash");
        }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string Text_PowerHeroAdvance
    {
        get
        {
            return edStr.Inst.GetStr("Text_PowerHeroAdvance");
        }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string Text_PowerHeroLv
    {
        get
        {
            return edStr.Inst.GetStr("Text_PowerHeroLv");
        }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string Text_PowerHeroWake
    {
        get
        {
            return edStr.Inst.GetStr("Text_PowerHeroWake");
        }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string Text_PowerSkillFate
    {
        get
        {
            // The Power-prefixed properties are grouped only by naming and alphabetical order.
            // Nothing in the code ties them together.
            return edStr.Inst.GetStr("Text_PowerSkillFate");
        }
    }
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string Text_PowerSkillFollow
    {
        get
        {
            return edStr.Inst.GetStr("Text_PowerSkillFollow");
        }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string Text_PowerSkillHero
    {
        get
        {
            return edStr.Inst.GetStr("Text_PowerSkillHero");
        }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string Text_PowerSkillUnion
    {
        get
        {
            return edStr.Inst.GetStr("Text_PowerSkillUnion");
        }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string Text_PowerStrongTitle
    {
        get
        {
            return edStr.Inst.GetStr("Text_PowerStrongTitle");
        }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string Text_PowerType1
    {
        get
        {
            // Text_PowerType1 to Text_PowerType4, like the ConditionType set, are four fixed
            // properties with no indexer or array behind them.
            return edStr.Inst.GetStr("Text_PowerType1");
        }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string Text_PowerType2
    {
        get
        {
            return edStr.Inst.GetStr("Text_PowerType2");
        }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string Text_PowerType3
    {
        get
        {
            return edStr.Inst.GetStr("Text_PowerType3");
        }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string Text_PowerType4
    {
        get
        {
            return edStr.Inst.GetStr("Text_PowerType4");
        }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string Text_PowerUpgradeCall
    {
        get
        {
            return edStr.Inst.GetStr("Text_PowerUpgradeCall");
        }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string Text_PowerUpgradeDiamond
    {
        get
        {
            return edStr.Inst.GetStr("Text_PowerUpgradeDiamond");
        }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string Text_PowerUpgradeGold
    {
        get
        {
            return edStr.Inst.GetStr("Text_PowerUpgradeGold");
        }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string Text_PowerUpgradeLv
    {
        get
        {
            // Each upgrade-related entry in this run fetches its own key. No text is shared or
            // composed between them.
            return edStr.Inst.GetStr("Text_PowerUpgradeLv");
        }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string Text_PowerUpgradeVip
    {
        get
        {
            return edStr.Inst.GetStr("Text_PowerUpgradeVip");
        }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string Text_QianWang
    {
        get
        {
            return edStr.Inst.GetStr("Text_QianWang");
        }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string Text_QingXuanZeZhuJiang
    {
        get
        {
            return edStr.Inst.GetStr("Text_QingXuanZeZhuJiang");
        }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string Text_QiYuanDaoJiShi
    {
        get
        {
            return edStr.Inst.GetStr("Text_QiYuanDaoJiShi");
        }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string Text_QueDing
    {
        get
        {
            return edStr.Inst.GetStr("Text_QueDing");
        }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string Text_QuXiao
    {
        get
        {
            return edStr.Inst.GetStr("Text_QuXiao");
        }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string Text_QXZSLDX
    {
        get
        {
            // The literal is used exactly as the property name shows it.
            return edStr.Inst.GetStr("Text_QXZSLDX");
        }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string Text_QYSWLQ
    {
        get
        {
            return edStr.Inst.GetStr("Text_QYSWLQ");
        }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string Text_Receive
    {
        get
        {
            return edStr.Inst.GetStr("Text_Receive");
        }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string Text_RongYuXunZhang
    {
        get
        {
            return edStr.Inst.GetStr("Text_RongYuXunZhang");
        }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string Text_Save
    {
        get
        {
            return edStr.Inst.GetStr("Text_Save");
        }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string Text_SettingTitle
    {
        get
        {
            return edStr.Inst.GetStr("Text_SettingTitle");
        }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string Text_ShaoDeng
    {
        get
        {
            return edStr.Inst.GetStr("Text_ShaoDeng");
        }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string Text_Shi
    {
        get
        {
            return edStr.Inst.GetStr("Text_Shi");
        }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string Text_ShopBuyTime
    {
        get
        {
            return edStr.Inst.GetStr("Text_ShopBuyTime");
        }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string Text_SJSXCLBZ
    {
        get
        {
            // As with every entry, reading this property triggers a fresh GetStr call for this
            // literal.
            return edStr.Inst.GetStr("Text_SJSXCLBZ");
        }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string Text_TG13ZHJS
    {
        get
        {
            // Text_TG13ZHJS and Text_TG16ZHJS differ only in their digits. Each is a separate
            // literal key.
            return edStr.Inst.GetStr("Text_TG13ZHJS");
        }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string Text_TG16ZHJS
    {
        get
        {
            return edStr.Inst.GetStr("Text_TG16ZHJS");
        }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string Text_TingZhiXiLian
    {
        get
        {
            return edStr.Inst.GetStr("Text_TingZhiXiLian");
        }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string Text_TuanDuiZhanLi
    {
        get
        {
            return edStr.Inst.GetStr("Text_TuanDuiZhanLi");
        }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string Text_UnionGiftType
    {
        get
        {
            return edStr.Inst.GetStr("Text_UnionGiftType");
        }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string Text_UnionWarWarning
    {
        get
        {
            return edStr.Inst.GetStr("Text_UnionWarWarning");
        }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string Text_VIP0TeQuan
    {
        get
        {
            // The VIP0 in the name is part of the literal key. No level value is inserted at run
            // time.
            return edStr.Inst.GetStr("Text_VIP0TeQuan");
        }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string Text_WanJiaWuCiZhuangBei
    {
        get
        {
            return edStr.Inst.GetStr("Text_WanJiaWuCiZhuangBei");
        }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string Text_WDDHCTJH
    {
        get
        {
            return edStr.Inst.GetStr("Text_WDDHCTJH");
        }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string Text_WuPaiMingWeiTiaoZhan
    {
        get
        {
            return edStr.Inst.GetStr("Text_WuPaiMingWeiTiaoZhan");
        }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string Text_XHZGYXMK
    {
        get
        {
            return edStr.Inst.GetStr("Text_XHZGYXMK");
        }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string Text_XiaoHao
    {
        get
        {
            return edStr.Inst.GetStr("Text_XiaoHao");
        }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string Text_XuanZeZhuangBei
    {
        get
        {
            return edStr.Inst.GetStr("Text_XuanZeZhuangBei");
        }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string Text_YiDaCheng
    {
        get
        {
            return edStr.Inst.GetStr("Text_YiDaCheng");
        }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string Text_YiLingJiang
    {
        get
        {
            return edStr.Inst.GetStr("Text_YiLingJiang");
        }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string Text_YiLingQu
    {
        get
        {
            return edStr.Inst.GetStr("Text_YiLingQu");
        }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string Text_YongJiuKaiQi
    {
        get
        {
            return edStr.Inst.GetStr("Text_YongJiuKaiQi");
        }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string Text_YSJDZGDJ
    {
        get
        {
            return edStr.Inst.GetStr("Text_YSJDZGDJ");
        }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string Text_YZYYDHB
    {
        get
        {
            return edStr.Inst.GetStr("Text_YZYYDHB");
        }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string Text_ZengSongn2TiLi
    {
        get
        {
            // The n2 and n3 inside these names belong to the key strings and are passed through
            // unchanged.
            return edStr.Inst.GetStr("Text_ZengSongn2TiLi");
        }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string Text_ZengSongn3TiLi
    {
        get
        {
            return edStr.Inst.GetStr("Text_ZengSongn3TiLi");
        }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string Text_ZhanDouLi0
    {
        get
        {
            return edStr.Inst.GetStr("Text_ZhanDouLi0");
        }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string Text_ZhanLi
    {
        get
        {
            return edStr.Inst.GetStr("Text_ZhanLi");
        }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string Text_ZhanLi0
    {
        get
        {
            // Text_ZhanLi and Text_ZhanLi0 are two distinct keys, each returned by its own getter.
            return edStr.Inst.GetStr("Text_ZhanLi0");
        }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string Text_ZQSRLTNR
    {
        get
        {
            return edStr.Inst.GetStr("Text_ZQSRLTNR");
        }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string Text_ZuanShiBuZu
    {
        get
        {
            return edStr.Inst.GetStr("Text_ZuanShiBuZu");
        }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string Text00003
    {
        get
        {
            // These numbered properties drop the underscore after Text. Their keys do the same, so
            // this one looks up Text00003, not Text_00003.
            return edStr.Inst.GetStr("Text00003");
        }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string Text00004
    {
        get
        {
            return edStr.Inst.GetStr("Text00004");
        }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string Text00005
    {
        get
        {
            return edStr.Inst.GetStr("Text00005");
        }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string Text00006
    {
        get
        {
            return edStr.Inst.GetStr("Text00006");
        }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string Text00007
    {
        get
        {
            return edStr.Inst.GetStr("Text00007");
        }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string Text00008
    {
        get
        {
            return edStr.Inst.GetStr("Text00008");
        }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string Text00009
    {
        get
        {
            return edStr.Inst.GetStr("Text00009");
        }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string Text00010
    {
        get
        {
            return edStr.Inst.GetStr("Text00010");
        }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string Text00011
    {
        get
        {
            return edStr.Inst.GetStr("Text00011");
        }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string Text00012
    {
        get
        {
            return edStr.Inst.GetStr("Text00012");
        }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string Text00013
    {
        get
        {
            return edStr.Inst.GetStr("Text00013");
        }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string Text00014
    {
        get
        {
            return edStr.Inst.GetStr("Text00014");
        }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string Text00015
    {
        get
        {
            return edStr.Inst.GetStr("Text00015");
        }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string Text00017
    {
        get
        {
            // The numbered names do not run in an unbroken sequence: Text00015 is followed by
            // Text00017, then Text00022. Each property simply passes its own number as written.
            return edStr.Inst.GetStr("Text00017");
        }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string Text00022
    {
        get
        {
            return edStr.Inst.GetStr("Text00022");
        }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string Text00023
    {
        get
        {
            return edStr.Inst.GetStr("Text00023");
        }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string Text00024
    {
        get
        {
            return edStr.Inst.GetStr("Text00024");
        }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string Text00025
    {
        get
        {
            return edStr.Inst.GetStr("Text00025");
        }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string Text00026
    {
        get
        {
            return edStr.Inst.GetStr("Text00026");
        }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string Text00027
    {
        get
        {
            // This getter follows the same pattern as all the others: the property name is
            // repeated as the GetStr key, and the fetched string is returned on each read without
            // being stored.
            return edStr.Inst.GetStr("Text00027");
        }
    }
}
