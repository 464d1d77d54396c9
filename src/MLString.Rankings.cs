public partial class MLString
{
    /// <summary>
    /// MLAttribute only attaches metadata to the property. It does not run when the getter is read,
    /// so any code that uses Languages, Example, Inline or Note must read the attribute through
    /// reflection. Every property in this class carries the same arguments: LanguageType.All, an
    /// empty Example, Inline set to false and an empty Note.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string TextFishPaihangjiangli
    {
        // The getter has no backing field. Each read calls edStr.Inst.GetStr again and hands back
        // that call's result unchanged, so the class keeps no copy of any text. The key literal is
        // the property name spelled the same way, and this holds for every property in the class.
        get { return edStr.Inst.GetStr("TextFishPaihangjiangli"); }
    }

    /// <summary>
    /// The attribute arguments are identical on every entry, so anything that sorts or filters by
    /// Languages, Inline or Note sees no difference between these properties. Only the key passed
    /// to GetStr tells them apart.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string TextFormation
    {
        // The property is static with only a get accessor. Callers can read it without an instance
        // but can never assign it, so the returned text can only change through what GetStr
        // returns for this key.
        get { return edStr.Inst.GetStr("TextFormation"); }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string TextFormationHint1
    {
        // The key is written as a string literal, not taken from the property name. Renaming the
        // property therefore leaves the requested key as it was, and the two would no longer
        // match.
        get { return edStr.Inst.GetStr("TextFormationHint1"); }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string TextFormationTitle11
    {
        // TextFormationTitle11 and TextFormationTitle12 request two separate, complete keys.
        // Nothing here builds a key from a number, so each numbered title needs its own property
        // and literal.
        get { return edStr.Inst.GetStr("TextFormationTitle11"); }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string TextFormationTitle12
    {
        get { return edStr.Inst.GetStr("TextFormationTitle12"); }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string TextFreeBombing
    {
        // edStr.Inst is evaluated on every read rather than captured once. The getter therefore
        // always goes through whatever Inst returns at the moment of the call.
        get { return edStr.Inst.GetStr("TextFreeBombing"); }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string TextFriendPK
    {
        // The getter takes no arguments and does no formatting of its own. Any text it returns
        // reaches the caller exactly as GetStr produced it.
        get { return edStr.Inst.GetStr("TextFriendPK"); }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string TextFundItemBuyWarning
    {
        // The return type is plain string, so the compiler cannot tell one entry's text from
        // another's. A property that passed the wrong literal would still build and would return
        // another entry's text.
        get { return edStr.Inst.GetStr("TextFundItemBuyWarning"); }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string TextFundLeftBuyTime
    {
        // TextFundLeftBuyTime and TextFundLeftGetTime differ by a single word in their keys. Both
        // are plain strings, so swapping the two literals would silently swap the texts they
        // return.
        get { return edStr.Inst.GetStr("TextFundLeftBuyTime"); }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string TextFundLeftGetTime
    {
        get { return edStr.Inst.GetStr("TextFundLeftGetTime"); }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string TextGetBallonLimit
    {
        // TextGetBallonLimit and TextGetBallonType share a prefix but are separate lookups. Each
        // getter passes its full key, and no prefix is joined on at run time.
        get { return edStr.Inst.GetStr("TextGetBallonLimit"); }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string TextGetBallonType
    {
        get { return edStr.Inst.GetStr("TextGetBallonType"); }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string TextGift
    {
        get { return edStr.Inst.GetStr("TextGift"); }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string TextGongHuiDengJi
    {
        // The three TextGongHui entries are independent. Reading one does not fetch or prepare the
        // others, because each getter makes a single GetStr call for its own key.
        get { return edStr.Inst.GetStr("TextGongHuiDengJi"); }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string TextGongHuiPaiHang
    {
        get { return edStr.Inst.GetStr("TextGongHuiPaiHang"); }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string TextGongHuiZhanJishu
    {
        get { return edStr.Inst.GetStr("TextGongHuiZhanJishu"); }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string TextGongJiKuangCheJiangLi
    {
        // Reading the property is the only thing that triggers the lookup. Declaring it or reading
        // its attribute through reflection does not call GetStr.
        get { return edStr.Inst.GetStr("TextGongJiKuangCheJiangLi"); }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string TextGoumaiYaoshui
    {
        get { return edStr.Inst.GetStr("TextGoumaiYaoshui"); }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string TextGrowthEventName
    {
        get { return edStr.Inst.GetStr("TextGrowthEventName"); }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string TextHailiangjingbi
    {
        get { return edStr.Inst.GetStr("TextHailiangjingbi"); }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string TextHardHardMode
    {
        // The key repeats "Hard" exactly as the property name does. The literal is passed through
        // unchanged, so the table entry is found under this doubled spelling.
        get { return edStr.Inst.GetStr("TextHardHardMode"); }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string TextHecheng
    {
        get { return edStr.Inst.GetStr("TextHecheng"); }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string TextHeroAttriPopTipAtkSpeed
    {
        // The TextHeroAttriPopTip entries up to TextHeroAttriPopTipTough each request their own
        // complete key. No shared prefix is stored, and no attribute name is appended when the
        // code runs.
        get { return edStr.Inst.GetStr("TextHeroAttriPopTipAtkSpeed"); }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string TextHeroAttriPopTipBlock
    {
        get { return edStr.Inst.GetStr("TextHeroAttriPopTipBlock"); }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string TextHeroAttriPopTipCrit
    {
        // TextHeroAttriPopTipCrit and TextHeroAttriPopTipCritHurt are distinct keys even though
        // one name contains the other. Each getter passes its whole literal, so there is no
        // partial or prefix match between them.
        get { return edStr.Inst.GetStr("TextHeroAttriPopTipCrit"); }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string TextHeroAttriPopTipCritHurt
    {
        get { return edStr.Inst.GetStr("TextHeroAttriPopTipCritHurt"); }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string TextHeroAttriPopTipDodge
    {
        get { return edStr.Inst.GetStr("TextHeroAttriPopTipDodge"); }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string TextHeroAttriPopTipHitRate
    {
        get { return edStr.Inst.GetStr("TextHeroAttriPopTipHitRate"); }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string TextHeroAttriPopTipLifeRecover
    {
        get { return edStr.Inst.GetStr("TextHeroAttriPopTipLifeRecover"); }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string TextHeroAttriPopTipPhyPen
    {
        get { return edStr.Inst.GetStr("TextHeroAttriPopTipPhyPen"); }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string TextHeroAttriPopTipSpellPen
    {
        get { return edStr.Inst.GetStr("TextHeroAttriPopTipSpellPen"); }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string TextHeroAttriPopTipSuckLevel
    {
        get { return edStr.Inst.GetStr("TextHeroAttriPopTipSuckLevel"); }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string TextHeroAttriPopTipTitle
    {
        // TextHeroAttriPopTipTitle is a separate lookup from the attribute entries around it.
        // Reading it does not read or combine any of them.
        get { return edStr.Inst.GetStr("TextHeroAttriPopTipTitle"); }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string TextHeroAttriPopTipTough
    {
        get { return edStr.Inst.GetStr("TextHeroAttriPopTipTough"); }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string TextHeroVeryLiHI
    {
        get { return edStr.Inst.GetStr("TextHeroVeryLiHI"); }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string TextHumanCounterBoss
    {
        get { return edStr.Inst.GetStr("TextHumanCounterBoss"); }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string TexthuoLiBzSFGM
    {
        // The literal keeps the property name's mixed casing, starting with lower-case "huo" after
        // "Text". This class hands it to GetStr without changing case.
        get { return edStr.Inst.GetStr("TexthuoLiBzSFGM"); }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string TextIntheProtect
    {
        get { return edStr.Inst.GetStr("TextIntheProtect"); }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string TextJiangJJ
    {
        get { return edStr.Inst.GetStr("TextJiangJJ"); }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string TextJiangLiPaiHangBang
    {
        get { return edStr.Inst.GetStr("TextJiangLiPaiHangBang"); }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string TextJiFenDaDaoJiangli
    {
        get { return edStr.Inst.GetStr("TextJiFenDaDaoJiangli"); }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string TextJiFenJiangLi
    {
        // TextJiFenJiangLi, TextJiFenDaDaoJiangli and TextJiFenPaiHangBang each make one lookup
        // with their own literal. None of them reads another property of this class.
        get { return edStr.Inst.GetStr("TextJiFenJiangLi"); }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string TextJiFenPaiHangBang
    {
        get { return edStr.Inst.GetStr("TextJiFenPaiHangBang"); }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string TextJinbiLabelTimeDesc
    {
        get { return edStr.Inst.GetStr("TextJinbiLabelTimeDesc"); }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string TextJiShaPaiHangBang
    {
        get { return edStr.Inst.GetStr("TextJiShaPaiHangBang"); }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string TextJiShaShu
    {
        get { return edStr.Inst.GetStr("TextJiShaShu"); }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string TextJiShaShuDaYu
    {
        // TextJiShaShu and TextJiShaShuDaYu are separate keys. The longer name does not reuse the
        // shorter property's result.
        get { return edStr.Inst.GetStr("TextJiShaShuDaYu"); }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string TextJiShaShuPaiHangJiangLi
    {
        get { return edStr.Inst.GetStr("TextJiShaShuPaiHangJiangLi"); }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string TextKebuqian
    {
        get { return edStr.Inst.GetStr("TextKebuqian"); }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string Textkedakong
    {
        // The key starts with lower-case "kedakong" after "Text", matching the property name.
        // Textkexiangqian below follows the same pattern, and both literals are passed exactly as
        // written.
        get { return edStr.Inst.GetStr("Textkedakong"); }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string Textkexiangqian
    {
        get { return edStr.Inst.GetStr("Textkexiangqian"); }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string TextKillReward
    {
        get { return edStr.Inst.GetStr("TextKillReward"); }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string TextKuangDong1
    {
        // TextKuangDong1, TextKuangDong2 and TextKuangDong3 request three fixed keys. No index
        // parameter chooses between them, so the caller must pick the property that matches the
        // number it needs.
        get { return edStr.Inst.GetStr("TextKuangDong1"); }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string TextKuangDong2
    {
        get { return edStr.Inst.GetStr("TextKuangDong2"); }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string TextKuangDong3
    {
        get { return edStr.Inst.GetStr("TextKuangDong3"); }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string TextKuangdongRule
    {
        get { return edStr.Inst.GetStr("TextKuangdongRule"); }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string Textlainxumeitianjiangli
    {
        // The literal keeps the property name's lower-case spelling after "Text", character for
        // character. No correction or case change is applied before the lookup.
        get { return edStr.Inst.GetStr("Textlainxumeitianjiangli"); }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string TextLeftBlowTimes
    {
        get { return edStr.Inst.GetStr("TextLeftBlowTimes"); }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string TextLiansheng
    {
        get { return edStr.Inst.GetStr("TextLiansheng"); }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string TextLianShengJiang
    {
        get { return edStr.Inst.GetStr("TextLianShengJiang"); }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string TextLineAll
    {
        // TextLineAll, TextLineMagic, TextLineMeat, TextLinePhysic and TextLineSupply are five
        // independent lookups. No collection or enum here ties them together, so code that lists
        // them has to name each property.
        get { return edStr.Inst.GetStr("TextLineAll"); }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string TextLineMagic
    {
        get { return edStr.Inst.GetStr("TextLineMagic"); }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string TextLineMeat
    {
        get { return edStr.Inst.GetStr("TextLineMeat"); }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string TextLinePhysic
    {
        get { return edStr.Inst.GetStr("TextLinePhysic"); }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string TextLineSupply
    {
        get { return edStr.Inst.GetStr("TextLineSupply"); }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string TextLobbyLevelTwoUnlockUnionMine
    {
        get { return edStr.Inst.GetStr("TextLobbyLevelTwoUnlockUnionMine"); }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string textmaoxian
    {
        // This is the only property in the class whose name and key begin with lower-case "text".
        // The literal matches that spelling exactly.
        get { return edStr.Inst.GetStr("textmaoxian"); }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string TextMarkRankTitle
    {
        get { return edStr.Inst.GetStr("TextMarkRankTitle"); }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string TextMasteDrawTips
    {
        get { return edStr.Inst.GetStr("TextMasteDrawTips"); }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string TextMatchErrorCode3
    {
        // The 3 belongs to a fixed key. No error code value is passed in, so this property always
        // requests the same entry, whatever code the caller is handling.
        get { return edStr.Inst.GetStr("TextMatchErrorCode3"); }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string TextMineOver
    {
        get { return edStr.Inst.GetStr("TextMineOver"); }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string TextMLDiscover
    {
        get { return edStr.Inst.GetStr("TextMLDiscover"); }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string TextMVPReward
    {
        get { return edStr.Inst.GetStr("TextMVPReward"); }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string TextMyCouragement
    {
        get { return edStr.Inst.GetStr("TextMyCouragement"); }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string TextNeedPassAllLastBoss
    {
        get { return edStr.Inst.GetStr("TextNeedPassAllLastBoss"); }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string TextNextLevelGrowthTarget
    {
        get { return edStr.Inst.GetStr("TextNextLevelGrowthTarget"); }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string TextNoBlood
    {
        // The getter returns GetStr's result directly. Whatever that call gives for a key with no
        // entry reaches the caller unchanged, since this class adds no fallback.
        get { return edStr.Inst.GetStr("TextNoBlood"); }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string TextNoCurrentWorldBoss
    {
        get { return edStr.Inst.GetStr("TextNoCurrentWorldBoss"); }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string TextNoFishJifenReward
    {
        get { return edStr.Inst.GetStr("TextNoFishJifenReward"); }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string TextNoFishPaihang
    {
        get { return edStr.Inst.GetStr("TextNoFishPaihang"); }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string TextNoFishPaihangjiangli
    {
        get { return edStr.Inst.GetStr("TextNoFishPaihangjiangli"); }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string TextNofundReward
    {
        get { return edStr.Inst.GetStr("TextNofundReward"); }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string TextNoHuoLiYaoShui
    {
        // Each access costs one GetStr call. Code that reads the same property many times in a
        // loop repeats the lookup each time, unless it keeps the value in a local.
        get { return edStr.Inst.GetStr("TextNoHuoLiYaoShui"); }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string TextNormalChuangGuanNotice
    {
        get { return edStr.Inst.GetStr("TextNormalChuangGuanNotice"); }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string TextNormalJJ
    {
        get { return edStr.Inst.GetStr("TextNormalJJ"); }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string TextNoSameTypeJew
    {
        get { return edStr.Inst.GetStr("TextNoSameTypeJew"); }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string TextNotEnoughDriver
    {
        get { return edStr.Inst.GetStr("TextNotEnoughDriver"); }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string TextNotEnoughViour
    {
        get { return edStr.Inst.GetStr("TextNotEnoughViour"); }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string TextNoVigorToWorldBoss
    {
        get { return edStr.Inst.GetStr("TextNoVigorToWorldBoss"); }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string TextNoZuoYouAlreadyIn
    {
        get { return edStr.Inst.GetStr("TextNoZuoYouAlreadyIn"); }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string TextOneKeyCancel
    {
        // The four TextOneKey entries (Cancel, Received, Select, Upgrade) are separate keys with
        // no shared lookup. Reading one does not touch the others.
        get { return edStr.Inst.GetStr("TextOneKeyCancel"); }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string TextOneKeyReceived
    {
        get { return edStr.Inst.GetStr("TextOneKeyReceived"); }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string TextOneKeySelect
    {
        get { return edStr.Inst.GetStr("TextOneKeySelect"); }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string TextOneKeyUpgrade
    {
        get { return edStr.Inst.GetStr("TextOneKeyUpgrade"); }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string TextOnKEYcOMBINE
    {
        // The key keeps the property name's alternating case, "OnKEYcOMBINE", exactly as written.
        // This class passes it through with no normalization.
        get { return edStr.Inst.GetStr("TextOnKEYcOMBINE"); }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string TextOnlyBlueCanEnchance
    {
        get { return edStr.Inst.GetStr("TextOnlyBlueCanEnchance"); }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string TextOnlyVip5CanBuy
    {
        // TextOnlyVip5CanBuy and TextOnlyVipXCanBuy are two distinct keys. Neither getter takes a
        // parameter, so each returns whatever GetStr gives for its own fixed literal.
        get { return edStr.Inst.GetStr("TextOnlyVip5CanBuy"); }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string TextOnlyVipXCanBuy
    {
        get { return edStr.Inst.GetStr("TextOnlyVipXCanBuy"); }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string TextOpenOnce
    {
        get { return edStr.Inst.GetStr("TextOpenOnce"); }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string TextOrcCounterBoss
    {
        get { return edStr.Inst.GetStr("TextOrcCounterBoss"); }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string TextOwnBallonNum
    {
        get { return edStr.Inst.GetStr("TextOwnBallonNum"); }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string TextOwnCard
    {
        get { return edStr.Inst.GetStr("TextOwnCard"); }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string TextPaiHangBang
    {
        // TextPaiHangBang is a separate key from the longer TextJiFenPaiHangBang,
        // TextJiShaPaiHangBang and TextJiangLiPaiHangBang. No prefix match connects them.
        get { return edStr.Inst.GetStr("TextPaiHangBang"); }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string TextPassStageUnlockJew
    {
        get { return edStr.Inst.GetStr("TextPassStageUnlockJew"); }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string TextPerpareTitleUnionBoss
    {
        // The key keeps the property name's spelling "Perpare", so the lookup uses exactly that
        // sequence of characters.
        get { return edStr.Inst.GetStr("TextPerpareTitleUnionBoss"); }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string TextPingji
    {
        get { return edStr.Inst.GetStr("TextPingji"); }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string TextPleaseEnchaseJew
    {
        get { return edStr.Inst.GetStr("TextPleaseEnchaseJew"); }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string TextPrepareIng
    {
        get { return edStr.Inst.GetStr("TextPrepareIng"); }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string TextPumpballon
    {
        get { return edStr.Inst.GetStr("TextPumpballon"); }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string TextPutong
    {
        get { return edStr.Inst.GetStr("TextPutong"); }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string TextQiyuanDesc
    {
        get { return edStr.Inst.GetStr("TextQiyuanDesc"); }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string TextQuanShuXing
    {
        get { return edStr.Inst.GetStr("TextQuanShuXing"); }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string TextQuickDamage
    {
        get { return edStr.Inst.GetStr("TextQuickDamage"); }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string TextQuJiSha
    {
        get { return edStr.Inst.GetStr("TextQuJiSha"); }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string TextRankRewardTitle
    {
        get { return edStr.Inst.GetStr("TextRankRewardTitle"); }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string TextRankTitle
    {
        // TextRankTitle and TextRankRewardTitle are independent lookups. TextMarkRankTitle further
        // up is a third key, and none of them reads another.
        get { return edStr.Inst.GetStr("TextRankTitle"); }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string TextReceivedTip
    {
        get { return edStr.Inst.GetStr("TextReceivedTip"); }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string TextRedGonghuiXliansha
    {
        get { return edStr.Inst.GetStr("TextRedGonghuiXliansha"); }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string TextRobStarOpenLimit
    {
        // The three TextRobStar entries (OpenLimit, RewardNum, RewardTitle) each make their own
        // single lookup. Nothing here gives them an order or a dependency.
        get { return edStr.Inst.GetStr("TextRobStarOpenLimit"); }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string TextRobStarRewardNum
    {
        get { return edStr.Inst.GetStr("TextRobStarRewardNum"); }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string TextRobStarRewardTitle
    {
        get { return edStr.Inst.GetStr("TextRobStarRewardTitle"); }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string TextRongHe
    {
        get { return edStr.Inst.GetStr("TextRongHe"); }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string TextSafeBlow
    {
        // TextSafeBlow, TextSafeBlowLackGem and TextSafeBlowTips are separate keys sharing a
        // prefix. Each getter sends its full literal.
        get { return edStr.Inst.GetStr("TextSafeBlow"); }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string TextSafeBlowLackGem
    {
        get { return edStr.Inst.GetStr("TextSafeBlowLackGem"); }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string TextSafeBlowTips
    {
        get { return edStr.Inst.GetStr("TextSafeBlowTips"); }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string TextSaodangkezhijielingqu
    {
        get { return edStr.Inst.GetStr("TextSaodangkezhijielingqu"); }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string TextScoreringFail
    {
        get { return edStr.Inst.GetStr("TextScoreringFail"); }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string TextScoreringWin
    {
        // TextScoreringWin and TextScoreringFail are two fixed keys. No bool chooses between them,
        // so the caller has to read the property that fits the result.
        get { return edStr.Inst.GetStr("TextScoreringWin"); }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string TextSelectCall
    {
        get { return edStr.Inst.GetStr("TextSelectCall"); }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string TextSevenTargetName
    {
        get { return edStr.Inst.GetStr("TextSevenTargetName"); }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string TextShengXiaoTiaoJian
    {
        get { return edStr.Inst.GetStr("TextShengXiaoTiaoJian"); }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string TextSHIJIANUnionwarEvent
    {
        // The upper-case "SHIJIAN" part of the key matches the property name. The literal is
        // passed with that casing unchanged.
        get { return edStr.Inst.GetStr("TextSHIJIANUnionwarEvent"); }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string TextShiJieBoss
    {
        get { return edStr.Inst.GetStr("TextShiJieBoss"); }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string TextShiyongHhuoLiAoShuiChengGong
    {
        // The literal repeats the property name exactly, including the doubled "Hh" and the
        // capital "A" in "AoShui". Nothing in the getter alters it.
        get { return edStr.Inst.GetStr("TextShiyongHhuoLiAoShuiChengGong"); }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string TextShopRefreshTimes
    {
        get { return edStr.Inst.GetStr("TextShopRefreshTimes"); }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string TextShouChongDaLiBao
    {
        get { return edStr.Inst.GetStr("TextShouChongDaLiBao"); }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string TextShuangbeiJJ
    {
        get { return edStr.Inst.GetStr("TextShuangbeiJJ"); }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string TextSunReward
    {
        get { return edStr.Inst.GetStr("TextSunReward"); }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string TextSweep
    {
        // TextSweep and TextSweepable are separate keys. The longer name is not derived from the
        // shorter one's text.
        get { return edStr.Inst.GetStr("TextSweep"); }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string TextSweepable
    {
        get { return edStr.Inst.GetStr("TextSweepable"); }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string TextSwitch
    {
        get { return edStr.Inst.GetStr("TextSwitch"); }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string TextTimeLimitedGiftName
    {
        // Like every other property here, this getter makes one GetStr call with a literal equal
        // to its own name and returns that result with no caching or formatting.
        get { return edStr.Inst.GetStr("TextTimeLimitedGiftName"); }
    }
}
