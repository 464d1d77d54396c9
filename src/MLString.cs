/*
 * Exposes one read-only static string property per text key; each hands a fixed literal to
 * edStr.Inst.GetStr and returns that call's result unchanged, so callers write MLString.Name
 * instead of repeating the key. The properties keep no state of their own. Every read evaluates
 * edStr.Inst again and makes a new GetStr call, so whatever edStr yields at that moment decides
 * the text. The only shared state in the class is the private static limits and lists declared
 * first, which every declaration of this partial class can reach. The getters need no call order
 * beyond edStr.Inst being usable whenever a property is read.
 */
using System.Collections.Generic;
using System.Linq;

public partial class MLString
{
    /// <summary>
    /// Private constant of 10 that any declaration of the partial MLString class can use. By name
    /// it goes with uiroot_jinbi_entry_message_list on the next line, but nothing in the
    /// declarations links the two.
    /// </summary>
    private const int UIROOT_JINBI_ENTRY_MESSAGE_MAX = 10;
    /// <summary>
    /// Static list with no initializer, so it holds null until some member of MLString assigns it;
    /// code that reads it must assign it first or test for null. There is one copy shared by all
    /// code, not one per object.
    /// </summary>
    private static List<string> uiroot_jinbi_entry_message_list;
    /// <summary>
    /// Constant of 3, paired by name with the astaroth selif list. It is separate from the lyra
    /// constant of the same value, so changing one leaves the other at 3.
    /// </summary>
    private const int UIROOT_CRUSADE_ASTAROTH_SELIF_MAX = 3;
    /// <summary>
    /// Like the jinbi list, this is null until assigned and is a single static copy seen by every
    /// caller.
    /// </summary>
    private static List<string> uiroot_crusade_astaroth_selif_list;
    /// <summary>
    /// Lyra counterpart of the limit above, also 3; treat the two as independent when changing
    /// either.
    /// </summary>
    private const int UIROOT_CRUSADE_LYRA_SELIF_MAX = 3;
    /// <summary>
    /// Null until assigned, and shared statically like the other two lists.
    /// </summary>
    private static List<string> uiroot_crusade_lyra_selif_list;
    /// <summary>
    /// Every property here carries exactly these MLAttribute arguments: Inline false, Languages set
    /// to LanguageType.All, and empty Example and Note strings. Attributes are seen only by code
    /// that reads them through reflection, so the getter behaves the same whatever values are set.
    /// A property copied from any of these gets the same arguments.
    /// </summary>
    [MLAttribute(Inline=false, Languages=LanguageType.All, Example="", Note="")]
    public static string academyskillareadyfull
    {
        get
        {
            // Trace: reading MLString.academyskillareadyfull evaluates edStr.Inst, passes the
            // literal "academyskillareadyfull" to GetStr, and returns what comes back. The literal
            // matches the property name letter for letter.
            return edStr.Inst.GetStr("academyskillareadyfull");
        }
    }

    [MLAttribute(Inline=false, Languages=LanguageType.All, Example="", Note="")]
    public static string AchieveMission
    {
        get
        {
            // The key literal and the property name are independent. Renaming AchieveMission
            // leaves the lookup unchanged, while editing the quoted text changes which entry
            // GetStr is asked for. A caller that misspells the property name gets a compile error,
            // but a misspelled literal here only shows up when GetStr runs.
            return edStr.Inst.GetStr("AchieveMission");
        }
    }

    [MLAttribute(Inline=false, Languages=LanguageType.All, Example="", Note="")]
    public static string alldamage
    {
        get
        {
            // No value is cached. Two reads of alldamage make two GetStr calls, and if edStr.Inst
            // refers to a different object between them, the two results can differ.
            return edStr.Inst.GetStr("alldamage");
        }
    }

    /// <summary>
    /// Members run in case-insensitive name order, with an underscore sorting before any letter.
    /// For example, alldamage comes before AllEuipStr, and Ballon_StongName comes before
    /// BallonDesc. Adding a new key at its sorted place keeps the list easy to scan.
    /// </summary>
    [MLAttribute(Inline=false, Languages=LanguageType.All, Example="", Note="")]
    public static string AllEuipStr
    {
        get
        {
            return edStr.Inst.GetStr("AllEuipStr");
        }
    }

    [MLAttribute(Inline=false, Languages=LanguageType.All, Example="", Note="")]
    public static string AlreadyCallBossPleaseComeon
    {
        get
        {
            // The getter does no case folding. AlreadyCallBossPleaseComeon and alreadymobaiguole
            // are sent to GetStr exactly as written, capitals included.
            return edStr.Inst.GetStr("AlreadyCallBossPleaseComeon");
        }
    }

    [MLAttribute(Inline=false, Languages=LanguageType.All, Example="", Note="")]
    public static string alreadymobaiguole
    {
        get
        {
            return edStr.Inst.GetStr("alreadymobaiguole");
        }
    }

    /// <summary>
    /// The four arena keys sit together only because of name order. Each is a separate literal, and
    /// none is built from another.
    /// </summary>
    [MLAttribute(Inline=false, Languages=LanguageType.All, Example="", Note="")]
    public static string ArenaMatchingEnemyName
    {
        get
        {
            return edStr.Inst.GetStr("ArenaMatchingEnemyName");
        }
    }

    [MLAttribute(Inline=false, Languages=LanguageType.All, Example="", Note="")]
    public static string arenanextstart
    {
        get
        {
            return edStr.Inst.GetStr("arenanextstart");
        }
    }

    [MLAttribute(Inline=false, Languages=LanguageType.All, Example="", Note="")]
    public static string arenaonlyone
    {
        get
        {
            return edStr.Inst.GetStr("arenaonlyone");
        }
    }

    [MLAttribute(Inline=false, Languages=LanguageType.All, Example="", Note="")]
    public static string arenawintimes
    {
        get
        {
            // The property passes GetStr's result on untouched. Whatever GetStr yields for a key
            // it lacks reaches the caller unchanged, because this getter adds no fallback text.
            return edStr.Inst.GetStr("arenawintimes");
        }
    }

    [MLAttribute(Inline=false, Languages=LanguageType.All, Example="", Note="")]
    public static string AttackFormation
    {
        get
        {
            return edStr.Inst.GetStr("AttackFormation");
        }
    }

    [MLAttribute(Inline=false, Languages=LanguageType.All, Example="", Note="")]
    public static string autoskillnotice1
    {
        get
        {
            // The trailing digit in "autoskillnotice1" is part of the literal; nothing here
            // computes or increments it.
            return edStr.Inst.GetStr("autoskillnotice1");
        }
    }

    [MLAttribute(Inline=false, Languages=LanguageType.All, Example="", Note="")]
    public static string awake_need
    {
        get
        {
            // There is no try block, so any exception thrown while evaluating edStr.Inst or inside
            // GetStr propagates straight out of this property to the caller.
            return edStr.Inst.GetStr("awake_need");
        }
    }

    [MLAttribute(Inline=false, Languages=LanguageType.All, Example="", Note="")]
    public static string Ballon_GasName
    {
        get
        {
            return edStr.Inst.GetStr("Ballon_GasName");
        }
    }

    [MLAttribute(Inline=false, Languages=LanguageType.All, Example="", Note="")]
    public static string Ballon_StongName
    {
        get
        {
            // A static property with only a getter cannot be assigned. A caller that needs
            // different text for Ballon_StongName must change what GetStr returns for that key.
            return edStr.Inst.GetStr("Ballon_StongName");
        }
    }

    [MLAttribute(Inline=false, Languages=LanguageType.All, Example="", Note="")]
    public static string BallonDesc
    {
        get
        {
            return edStr.Inst.GetStr("BallonDesc");
        }
    }

    [MLAttribute(Inline=false, Languages=LanguageType.All, Example="", Note="")]
    public static string BaoShiXiaoGuo
    {
        get
        {
            return edStr.Inst.GetStr("BaoShiXiaoGuo");
        }
    }

    [MLAttribute(Inline=false, Languages=LanguageType.All, Example="", Note="")]
    public static string Baoxiangjiangli
    {
        get
        {
            // BaoShiXiaoGuo comes before Baoxiangjiangli, and that before base_effect, because
            // ordering compares letters without regard to case ("baos" < "baox" < "bas").
            return edStr.Inst.GetStr("Baoxiangjiangli");
        }
    }

    [MLAttribute(Inline=false, Languages=LanguageType.All, Example="", Note="")]
    public static string base_effect
    {
        get
        {
            return edStr.Inst.GetStr("base_effect");
        }
    }

    [MLAttribute(Inline=false, Languages=LanguageType.All, Example="", Note="")]
    public static string beibaoyiman
    {
        get
        {
            return edStr.Inst.GetStr("beibaoyiman");
        }
    }

    [MLAttribute(Inline=false, Languages=LanguageType.All, Example="", Note="")]
    public static string Bencigonghuizhanqingquyoujianqingqu
    {
        get
        {
            return edStr.Inst.GetStr("Bencigonghuizhanqingquyoujianqingqu");
        }
    }

    [MLAttribute(Inline=false, Languages=LanguageType.All, Example="", Note="")]
    public static string BlowBallonFunStore
    {
        get
        {
            return edStr.Inst.GetStr("BlowBallonFunStore");
        }
    }

    [MLAttribute(Inline=false, Languages=LanguageType.All, Example="", Note="")]
    public static string BlowBallonStore
    {
        get
        {
            return edStr.Inst.GetStr("BlowBallonStore");
        }
    }

    [MLAttribute(Inline=false, Languages=LanguageType.All, Example="", Note="")]
    public static string boss_number_out
    {
        get
        {
            return edStr.Inst.GetStr("boss_number_out");
        }
    }

    /// <summary>
    /// BOSS, Boss and boss spellings all occur. Each literal keeps its own capitals, and the
    /// members sort together because ordering ignores case: BOSSactivityissoonfinish comes before
    /// BOSSalreadycalled since c precedes l.
    /// </summary>
    [MLAttribute(Inline=false, Languages=LanguageType.All, Example="", Note="")]
    public static string BOSSactivityissoonfinish
    {
        get
        {
            return edStr.Inst.GetStr("BOSSactivityissoonfinish");
        }
    }

    [MLAttribute(Inline=false, Languages=LanguageType.All, Example="", Note="")]
    public static string BOSSalreadycalled
    {
        get
        {
            return edStr.Inst.GetStr("BOSSalreadycalled");
        }
    }

    [MLAttribute(Inline=false, Languages=LanguageType.All, Example="", Note="")]
    public static string BOSSalreadydeath
    {
        get
        {
            // BOSSalreadydeath and BOSSalreadydeathcannotfight are distinct keys. The shorter one
            // sorts first because it is a prefix of the longer, and GetStr receives each full
            // literal, so the two never share an entry.
            return edStr.Inst.GetStr("BOSSalreadydeath");
        }
    }

    [MLAttribute(Inline=false, Languages=LanguageType.All, Example="", Note="")]
    public static string BOSSalreadydeathcannotfight
    {
        get
        {
            return edStr.Inst.GetStr("BOSSalreadydeathcannotfight");
        }
    }

    [MLAttribute(Inline=false, Languages=LanguageType.All, Example="", Note="")]
    public static string BossCHIXUSHIJIAN
    {
        get
        {
            return edStr.Inst.GetStr("BossCHIXUSHIJIAN");
        }
    }

    [MLAttribute(Inline=false, Languages=LanguageType.All, Example="", Note="")]
    public static string Bosscount
    {
        get
        {
            return edStr.Inst.GetStr("Bosscount");
        }
    }

    [MLAttribute(Inline=false, Languages=LanguageType.All, Example="", Note="")]
    public static string BOSSiskilled
    {
        get
        {
            return edStr.Inst.GetStr("BOSSiskilled");
        }
    }

    [MLAttribute(Inline=false, Languages=LanguageType.All, Example="", Note="")]
    public static string BOSSisnoCall
    {
        get
        {
            return edStr.Inst.GetStr("BOSSisnoCall");
        }
    }

    [MLAttribute(Inline=false, Languages=LanguageType.All, Example="", Note="")]
    public static string bunengjinrudianfengjingji
    {
        get
        {
            return edStr.Inst.GetStr("bunengjinrudianfengjingji");
        }
    }

    [MLAttribute(Inline=false, Languages=LanguageType.All, Example="", Note="")]
    public static string BUNENGSHENGJI
    {
        get
        {
            // An all-capitals key like BUNENGSHENGJI is passed exactly so. Whether GetStr treats
            // it as equal to a lowercase form depends on edStr, not on this getter.
            return edStr.Inst.GetStr("BUNENGSHENGJI");
        }
    }

    [MLAttribute(Inline=false, Languages=LanguageType.All, Example="", Note="")]
    public static string buy_piece
    {
        get
        {
            // buy_piece sorts ahead of buyactionpointsuccess and buytilinotice because the
            // underscore comes before every letter in the ordering used here.
            return edStr.Inst.GetStr("buy_piece");
        }
    }

    [MLAttribute(Inline=false, Languages=LanguageType.All, Example="", Note="")]
    public static string buyactionpointsuccess
    {
        get
        {
            return edStr.Inst.GetStr("buyactionpointsuccess");
        }
    }

    [MLAttribute(Inline=false, Languages=LanguageType.All, Example="", Note="")]
    public static string buytilinotice
    {
        get
        {
            return edStr.Inst.GetStr("buytilinotice");
        }
    }

    [MLAttribute(Inline=false, Languages=LanguageType.All, Example="", Note="")]
    public static string callfinishnotice
    {
        get
        {
            return edStr.Inst.GetStr("callfinishnotice");
        }
    }

    [MLAttribute(Inline=false, Languages=LanguageType.All, Example="", Note="")]
    public static string callnovipnotice
    {
        get
        {
            return edStr.Inst.GetStr("callnovipnotice");
        }
    }

    [MLAttribute(Inline=false, Languages=LanguageType.All, Example="", Note="")]
    public static string canadd2line
    {
        get
        {
            // The getter evaluates no condition and returns no flag. It yields only the text
            // stored under "canadd2line", and the same holds for CanLevelUp below.
            return edStr.Inst.GetStr("canadd2line");
        }
    }

    [MLAttribute(Inline=false, Languages=LanguageType.All, Example="", Note="")]
    public static string CanLevelUp
    {
        get
        {
            return edStr.Inst.GetStr("CanLevelUp");
        }
    }

    [MLAttribute(Inline=false, Languages=LanguageType.All, Example="", Note="")]
    public static string card_star4
    {
        get
        {
            return edStr.Inst.GetStr("card_star4");
        }
    }

    [MLAttribute(Inline=false, Languages=LanguageType.All, Example="", Note="")]
    public static string ChallengeShopName
    {
        get
        {
            // ChallengeShopName and ChallengeShopText are two keys; showing both costs two GetStr
            // calls.
            return edStr.Inst.GetStr("ChallengeShopName");
        }
    }

    [MLAttribute(Inline=false, Languages=LanguageType.All, Example="", Note="")]
    public static string ChallengeShopText
    {
        get
        {
            return edStr.Inst.GetStr("ChallengeShopText");
        }
    }

    [MLAttribute(Inline=false, Languages=LanguageType.All, Example="", Note="")]
    public static string chapterNOTunlock
    {
        get
        {
            return edStr.Inst.GetStr("chapterNOTunlock");
        }
    }

    [MLAttribute(Inline=false, Languages=LanguageType.All, Example="", Note="")]
    public static string chapterunlock
    {
        get
        {
            return edStr.Inst.GetStr("chapterunlock");
        }
    }

    [MLAttribute(Inline=false, Languages=LanguageType.All, Example="", Note="")]
    public static string ChargeReward
    {
        get
        {
            return edStr.Inst.GetStr("ChargeReward");
        }
    }

    [MLAttribute(Inline=false, Languages=LanguageType.All, Example="", Note="")]
    public static string Chat_SelectEmo
    {
        get
        {
            // Chat_SelectEmo sorts before chatstringprivate2 because "chat_" compares below
            // "chats"; the digit 2 stays inside the literal.
            return edStr.Inst.GetStr("Chat_SelectEmo");
        }
    }

    [MLAttribute(Inline=false, Languages=LanguageType.All, Example="", Note="")]
    public static string chatstringprivate2
    {
        get
        {
            return edStr.Inst.GetStr("chatstringprivate2");
        }
    }

    [MLAttribute(Inline=false, Languages=LanguageType.All, Example="", Note="")]
    public static string chengzhangzhushou
    {
        get
        {
            return edStr.Inst.GetStr("chengzhangzhushou");
        }
    }

    [MLAttribute(Inline=false, Languages=LanguageType.All, Example="", Note="")]
    public static string ColorShortName_Blue
    {
        get
        {
            // Five colour short names follow, Blue through White, each with a fixed key. No member
            // here turns a colour value into one of these keys, so the caller picks the property.
            return edStr.Inst.GetStr("ColorShortName_Blue");
        }
    }

    [MLAttribute(Inline=false, Languages=LanguageType.All, Example="", Note="")]
    public static string ColorShortName_Green
    {
        get
        {
            return edStr.Inst.GetStr("ColorShortName_Green");
        }
    }

    [MLAttribute(Inline=false, Languages=LanguageType.All, Example="", Note="")]
    public static string ColorShortName_Orange
    {
        get
        {
            return edStr.Inst.GetStr("ColorShortName_Orange");
        }
    }

    [MLAttribute(Inline=false, Languages=LanguageType.All, Example="", Note="")]
    public static string ColorShortName_Purple
    {
        get
        {
            return edStr.Inst.GetStr("ColorShortName_Purple");
        }
    }

    [MLAttribute(Inline=false, Languages=LanguageType.All, Example="", Note="")]
    public static string ColorShortName_White
    {
        get
        {
            return edStr.Inst.GetStr("ColorShortName_White");
        }
    }

    [MLAttribute(Inline=false, Languages=LanguageType.All, Example="", Note="")]
    public static string conste_label_freecomplement
    {
        get
        {
            return edStr.Inst.GetStr("conste_label_freecomplement");
        }
    }

    [MLAttribute(Inline=false, Languages=LanguageType.All, Example="", Note="")]
    public static string cost_type_buy
    {
        get
        {
            return edStr.Inst.GetStr("cost_type_buy");
        }
    }

    [MLAttribute(Inline=false, Languages=LanguageType.All, Example="", Note="")]
    public static string current_lack
    {
        get
        {
            // current_lack carries no amount. The getter takes no arguments and formats nothing,
            // so any count shown with this text has to be combined by the caller.
            return edStr.Inst.GetStr("current_lack");
        }
    }

    [MLAttribute(Inline=false, Languages=LanguageType.All, Example="", Note="")]
    public static string CurrentLifeLongcardActive
    {
        get
        {
            // CurrentLifeLongcardActive and CurrentMonthCardActive read no state and check
            // nothing. Each only returns the text for its own key.
            return edStr.Inst.GetStr("CurrentLifeLongcardActive");
        }
    }

    [MLAttribute(Inline=false, Languages=LanguageType.All, Example="", Note="")]
    public static string CurrentMonthCardActive
    {
        get
        {
            return edStr.Inst.GetStr("CurrentMonthCardActive");
        }
    }

    [MLAttribute(Inline=false, Languages=LanguageType.All, Example="", Note="")]
    public static string dangqiandianfengpaiming
    {
        get
        {
            return edStr.Inst.GetStr("dangqiandianfengpaiming");
        }
    }

    [MLAttribute(Inline=false, Languages=LanguageType.All, Example="", Note="")]
    public static string DangQianPaiMing
    {
        get
        {
            // dangqiandianfengpaiming comes before DangQianPaiMing, and both before
            // DanTiaoTaoZhuangShuXing, because "dangqiand" < "dangqianp" and g < t when case is
            // ignored.
            return edStr.Inst.GetStr("DangQianPaiMing");
        }
    }

    [MLAttribute(Inline=false, Languages=LanguageType.All, Example="", Note="")]
    public static string DanTiaoTaoZhuangShuXing
    {
        get
        {
            return edStr.Inst.GetStr("DanTiaoTaoZhuangShuXing");
        }
    }

    [MLAttribute(Inline=false, Languages=LanguageType.All, Example="", Note="")]
    public static string day7_getbtnname
    {
        get
        {
            // In "day7_getbtnname" the digit 7 is part of the key. It sorts before dayrewardtitle
            // because a digit precedes any letter.
            return edStr.Inst.GetStr("day7_getbtnname");
        }
    }

    [MLAttribute(Inline=false, Languages=LanguageType.All, Example="", Note="")]
    public static string dayrewardtitle
    {
        get
        {
            return edStr.Inst.GetStr("dayrewardtitle");
        }
    }

    [MLAttribute(Inline=false, Languages=LanguageType.All, Example="", Note="")]
    public static string dayvectortext
    {
        get
        {
            return edStr.Inst.GetStr("dayvectortext");
        }
    }

    [MLAttribute(Inline=false, Languages=LanguageType.All, Example="", Note="")]
    public static string DefendFormation
    {
        get
        {
            return edStr.Inst.GetStr("DefendFormation");
        }
    }

    [MLAttribute(Inline=false, Languages=LanguageType.All, Example="", Note="")]
    public static string DevilAttackPlus
    {
        get
        {
            return edStr.Inst.GetStr("DevilAttackPlus");
        }
    }

    [MLAttribute(Inline=false, Languages=LanguageType.All, Example="", Note="")]
    public static string dianfengjjc
    {
        get
        {
            return edStr.Inst.GetStr("dianfengjjc");
        }
    }

    [MLAttribute(Inline=false, Languages=LanguageType.All, Example="", Note="")]
    public static string diertian
    {
        get
        {
            // The seven di…tian properties appear in alphabetical order of their names, as
            // everything here does. No array or index maps to them, so a caller that needs them in
            // another order has to list them itself.
            return edStr.Inst.GetStr("diertian");
        }
    }

    [MLAttribute(Inline=false, Languages=LanguageType.All, Example="", Note="")]
    public static string dijitiandaodijitianlingqu
    {
        get
        {
            return edStr.Inst.GetStr("dijitiandaodijitianlingqu");
        }
    }

    [MLAttribute(Inline=false, Languages=LanguageType.All, Example="", Note="")]
    public static string diliutian
    {
        get
        {
            return edStr.Inst.GetStr("diliutian");
        }
    }

    [MLAttribute(Inline=false, Languages=LanguageType.All, Example="", Note="")]
    public static string diqitian
    {
        get
        {
            return edStr.Inst.GetStr("diqitian");
        }
    }

    [MLAttribute(Inline=false, Languages=LanguageType.All, Example="", Note="")]
    public static string disantian
    {
        get
        {
            return edStr.Inst.GetStr("disantian");
        }
    }

    [MLAttribute(Inline=false, Languages=LanguageType.All, Example="", Note="")]
    public static string disitian
    {
        get
        {
            return edStr.Inst.GetStr("disitian");
        }
    }

    [MLAttribute(Inline=false, Languages=LanguageType.All, Example="", Note="")]
    public static string diwutian
    {
        get
        {
            return edStr.Inst.GetStr("diwutian");
        }
    }

    [MLAttribute(Inline=false, Languages=LanguageType.All, Example="", Note="")]
    public static string diyitian
    {
        get
        {
            return edStr.Inst.GetStr("diyitian");
        }
    }

    [MLAttribute(Inline=false, Languages=LanguageType.All, Example="", Note="")]
    public static string dragonisalreadydead
    {
        get
        {
            return edStr.Inst.GetStr("dragonisalreadydead");
        }
    }

    [MLAttribute(Inline=false, Languages=LanguageType.All, Example="", Note="")]
    public static string dragonruby
    {
        get
        {
            return edStr.Inst.GetStr("dragonruby");
        }
    }

    [MLAttribute(Inline=false, Languages=LanguageType.All, Example="", Note="")]
    public static string DSCJ
    {
        get
        {
            // DSCJ is a four-letter key passed as written; it sorts between dragonruby and
            // dunwei_rewards by case-insensitive order.
            return edStr.Inst.GetStr("DSCJ");
        }
    }

    [MLAttribute(Inline=false, Languages=LanguageType.All, Example="", Note="")]
    public static string dunwei_rewards
    {
        get
        {
            return edStr.Inst.GetStr("dunwei_rewards");
        }
    }

    [MLAttribute(Inline=false, Languages=LanguageType.All, Example="", Note="")]
    public static string Effect
    {
        get
        {
            return edStr.Inst.GetStr("Effect");
        }
    }

    [MLAttribute(Inline=false, Languages=LanguageType.All, Example="", Note="")]
    public static string enchaseerrorcode2
    {
        get
        {
            // Error codes 2, 3 and 6 each have their own property. No member here takes a code
            // number, so a value such as 6 has to be matched to enchaseerrorcode6 by the caller.
            return edStr.Inst.GetStr("enchaseerrorcode2");
        }
    }

    [MLAttribute(Inline=false, Languages=LanguageType.All, Example="", Note="")]
    public static string enchaseerrorcode3
    {
        get
        {
            return edStr.Inst.GetStr("enchaseerrorcode3");
        }
    }

    [MLAttribute(Inline=false, Languages=LanguageType.All, Example="", Note="")]
    public static string enchaseerrorcode6
    {
        get
        {
            return edStr.Inst.GetStr("enchaseerrorcode6");
        }
    }

    [MLAttribute(Inline=false, Languages=LanguageType.All, Example="", Note="")]
    public static string encourage
    {
        get
        {
            return edStr.Inst.GetStr("encourage");
        }
    }

    [MLAttribute(Inline=false, Languages=LanguageType.All, Example="", Note="")]
    public static string EncourageEffectLastTime1
    {
        get
        {
            // encourage, EncourageEffectLastTime1 and encourageRate are looked up whole. If one
            // entry is absent from edStr's data, only that property is affected and the others
            // still resolve.
            return edStr.Inst.GetStr("EncourageEffectLastTime1");
        }
    }

    [MLAttribute(Inline=false, Languages=LanguageType.All, Example="", Note="")]
    public static string encourageRate
    {
        get
        {
            return edStr.Inst.GetStr("encourageRate");
        }
    }

    [MLAttribute(Inline=false, Languages=LanguageType.All, Example="", Note="")]
    public static string Equip
    {
        get
        {
            // Equip, a bare word key, sorts before equip_11_2 and the other underscore variants. A
            // shorter name that is a prefix of a longer one always comes first.
            return edStr.Inst.GetStr("Equip");
        }
    }

    [MLAttribute(Inline=false, Languages=LanguageType.All, Example="", Note="")]
    public static string equip_11_2
    {
        get
        {
            // Underscores and digits, as in "equip_710_2", pass through verbatim. The getter
            // neither splits the key nor interprets its numbers.
            return edStr.Inst.GetStr("equip_11_2");
        }
    }

    [MLAttribute(Inline=false, Languages=LanguageType.All, Example="", Note="")]
    public static string equip_710_2
    {
        get
        {
            return edStr.Inst.GetStr("equip_710_2");
        }
    }

    [MLAttribute(Inline=false, Languages=LanguageType.All, Example="", Note="")]
    public static string equip_710_3
    {
        get
        {
            return edStr.Inst.GetStr("equip_710_3");
        }
    }

    [MLAttribute(Inline=false, Languages=LanguageType.All, Example="", Note="")]
    public static string equip_jewel4
    {
        get
        {
            // equip_jewel4, 5 and 6 follow the same pattern: the number is fixed inside each
            // literal, and nothing adds to or parses it.
            return edStr.Inst.GetStr("equip_jewel4");
        }
    }

    [MLAttribute(Inline=false, Languages=LanguageType.All, Example="", Note="")]
    public static string equip_jewel5
    {
        get
        {
            return edStr.Inst.GetStr("equip_jewel5");
        }
    }

    [MLAttribute(Inline=false, Languages=LanguageType.All, Example="", Note="")]
    public static string equip_jewel6
    {
        get
        {
            return edStr.Inst.GetStr("equip_jewel6");
        }
    }

    [MLAttribute(Inline=false, Languages=LanguageType.All, Example="", Note="")]
    public static string equip_lv50_num
    {
        get
        {
            // The "50" in equip_lv50_num is part of the key name only. If the stored text expects
            // values to be filled in, the caller supplies them, since the getter performs no
            // formatting.
            return edStr.Inst.GetStr("equip_lv50_num");
        }
    }

    [MLAttribute(Inline=false, Languages=LanguageType.All, Example="", Note="")]
    public static string Equip_NoSolution
    {
        get
        {
            return edStr.Inst.GetStr("Equip_NoSolution");
        }
    }

    [MLAttribute(Inline=false, Languages=LanguageType.All, Example="", Note="")]
    public static string Equip_QiangHuaXiaoHao
    {
        get
        {
            return edStr.Inst.GetStr("Equip_QiangHuaXiaoHao");
        }
    }

    [MLAttribute(Inline=false, Languages=LanguageType.All, Example="", Note="")]
    public static string EquipCombineHelp1
    {
        get
        {
            return edStr.Inst.GetStr("EquipCombineHelp1");
        }
    }

    [MLAttribute(Inline=false, Languages=LanguageType.All, Example="", Note="")]
    public static string EquipCombineList
    {
        get
        {
            return edStr.Inst.GetStr("EquipCombineList");
        }
    }

    [MLAttribute(Inline=false, Languages=LanguageType.All, Example="", Note="")]
    public static string EquipCombineTip
    {
        get
        {
            return edStr.Inst.GetStr("EquipCombineTip");
        }
    }

    [MLAttribute(Inline=false, Languages=LanguageType.All, Example="", Note="")]
    public static string equipSiteName1
    {
        get
        {
            // equipSiteName1 to equipSiteName6 are six properties, not one indexed lookup.
            // MLString.equipSiteName3 sends the literal "equipSiteName3", and a site number held
            // in a variable cannot select among them without the caller using a switch or calling
            // GetStr directly.
            return edStr.Inst.GetStr("equipSiteName1");
        }
    }

    [MLAttribute(Inline=false, Languages=LanguageType.All, Example="", Note="")]
    public static string equipSiteName2
    {
        get
        {
            return edStr.Inst.GetStr("equipSiteName2");
        }
    }

    [MLAttribute(Inline=false, Languages=LanguageType.All, Example="", Note="")]
    public static string equipSiteName3
    {
        get
        {
            return edStr.Inst.GetStr("equipSiteName3");
        }
    }

    [MLAttribute(Inline=false, Languages=LanguageType.All, Example="", Note="")]
    public static string equipSiteName4
    {
        get
        {
            return edStr.Inst.GetStr("equipSiteName4");
        }
    }

    [MLAttribute(Inline=false, Languages=LanguageType.All, Example="", Note="")]
    public static string equipSiteName5
    {
        get
        {
            return edStr.Inst.GetStr("equipSiteName5");
        }
    }

    [MLAttribute(Inline=false, Languages=LanguageType.All, Example="", Note="")]
    public static string equipSiteName6
    {
        get
        {
            return edStr.Inst.GetStr("equipSiteName6");
        }
    }

    [MLAttribute(Inline=false, Languages=LanguageType.All, Example="", Note="")]
    public static string equipstrenth
    {
        get
        {
            return edStr.Inst.GetStr("equipstrenth");
        }
    }

    [MLAttribute(Inline=false, Languages=LanguageType.All, Example="", Note="")]
    public static string Error_FileDownload
    {
        get
        {
            // Error_FileDownload and ErrorMessage come back through the same GetStr path as
            // ordinary labels. A path that shows them after a failure still depends on edStr.Inst
            // being usable at that moment.
            return edStr.Inst.GetStr("Error_FileDownload");
        }
    }

    [MLAttribute(Inline=false, Languages=LanguageType.All, Example="", Note="")]
    public static string ErrorMessage
    {
        get
        {
            return edStr.Inst.GetStr("ErrorMessage");
        }
    }

    [MLAttribute(Inline=false, Languages=LanguageType.All, Example="", Note="")]
    public static string Event_AllClaim
    {
        get
        {
            return edStr.Inst.GetStr("Event_AllClaim");
        }
    }

    [MLAttribute(Inline=false, Languages=LanguageType.All, Example="", Note="")]
    public static string ewholedamage
    {
        get
        {
            return edStr.Inst.GetStr("ewholedamage");
        }
    }

    [MLAttribute(Inline=false, Languages=LanguageType.All, Example="", Note="")]
    public static string ExchangeConditionLack
    {
        get
        {
            return edStr.Inst.GetStr("ExchangeConditionLack");
        }
    }

    [MLAttribute(Inline=false, Languages=LanguageType.All, Example="", Note="")]
    public static string extra_effect
    {
        get
        {
            return edStr.Inst.GetStr("extra_effect");
        }
    }

    [MLAttribute(Inline=false, Languages=LanguageType.All, Example="", Note="")]
    public static string faatttextlong
    {
        get
        {
            // faatttextlong and fakangtextlong differ only inside the literal. A one-letter slip
            // in either would send GetStr a different key, and the compiler cannot catch it
            // because both are plain strings.
            return edStr.Inst.GetStr("faatttextlong");
        }
    }

    [MLAttribute(Inline=false, Languages=LanguageType.All, Example="", Note="")]
    public static string FaChuan
    {
        get
        {
            return edStr.Inst.GetStr("FaChuan");
        }
    }

    [MLAttribute(Inline=false, Languages=LanguageType.All, Example="", Note="")]
    public static string fakangtextlong
    {
        get
        {
            return edStr.Inst.GetStr("fakangtextlong");
        }
    }

    [MLAttribute(Inline=false, Languages=LanguageType.All, Example="", Note="")]
    public static string FB_Bind
    {
        get
        {
            // The four FB_ keys sort as FB_Bind, FB_BindReward, FB_Share, FB_UnBind, with a
            // shorter prefix ahead of its extension. Follow that rule when adding another FB_
            // entry.
            return edStr.Inst.GetStr("FB_Bind");
        }
    }

    [MLAttribute(Inline=false, Languages=LanguageType.All, Example="", Note="")]
    public static string FB_BindReward
    {
        get
        {
            return edStr.Inst.GetStr("FB_BindReward");
        }
    }

    [MLAttribute(Inline=false, Languages=LanguageType.All, Example="", Note="")]
    public static string FB_Share
    {
        get
        {
            return edStr.Inst.GetStr("FB_Share");
        }
    }

    [MLAttribute(Inline=false, Languages=LanguageType.All, Example="", Note="")]
    public static string FB_UnBind
    {
        get
        {
            return edStr.Inst.GetStr("FB_UnBind");
        }
    }

    [MLAttribute(Inline=false, Languages=LanguageType.All, Example="", Note="")]
    public static string Firstjisong
    {
        get
        {
            return edStr.Inst.GetStr("Firstjisong");
        }
    }

    [MLAttribute(Inline=false, Languages=LanguageType.All, Example="", Note="")]
    public static string FragmentCombineConsume
    {
        get
        {
            // Seven Fragment keys follow. FragmentSelect comes after all the FragmentCombine ones
            // because "Fragments" sorts after "FragmentC".
            return edStr.Inst.GetStr("FragmentCombineConsume");
        }
    }

    [MLAttribute(Inline=false, Languages=LanguageType.All, Example="", Note="")]
    public static string FragmentCombineHelp
    {
        get
        {
            return edStr.Inst.GetStr("FragmentCombineHelp");
        }
    }

    [MLAttribute(Inline=false, Languages=LanguageType.All, Example="", Note="")]
    public static string FragmentCombineLack
    {
        get
        {
            return edStr.Inst.GetStr("FragmentCombineLack");
        }
    }

    [MLAttribute(Inline=false, Languages=LanguageType.All, Example="", Note="")]
    public static string FragmentCombineList
    {
        get
        {
            return edStr.Inst.GetStr("FragmentCombineList");
        }
    }

    [MLAttribute(Inline=false, Languages=LanguageType.All, Example="", Note="")]
    public static string FragmentCombineNoSelect
    {
        get
        {
            return edStr.Inst.GetStr("FragmentCombineNoSelect");
        }
    }

    [MLAttribute(Inline=false, Languages=LanguageType.All, Example="", Note="")]
    public static string FragmentCombineTip
    {
        get
        {
            return edStr.Inst.GetStr("FragmentCombineTip");
        }
    }

    [MLAttribute(Inline=false, Languages=LanguageType.All, Example="", Note="")]
    public static string FragmentSelect
    {
        get
        {
            return edStr.Inst.GetStr("FragmentSelect");
        }
    }

    [MLAttribute(Inline=false, Languages=LanguageType.All, Example="", Note="")]
    public static string freehero
    {
        get
        {
            return edStr.Inst.GetStr("freehero");
        }
    }

    [MLAttribute(Inline=false, Languages=LanguageType.All, Example="", Note="")]
    public static string freeheroEnterNotice
    {
        get
        {
            // freehero and freeheroEnterNotice are separate lookups. Reading the longer one does
            // not also fetch or reuse the shorter one.
            return edStr.Inst.GetStr("freeheroEnterNotice");
        }
    }

    [MLAttribute(Inline=false, Languages=LanguageType.All, Example="", Note="")]
    public static string friend_offlineday
    {
        get
        {
            // friend_offlineday and friend_offlinehour are separate keys. The choice between them,
            // and any number shown alongside, is left to the caller because the getter takes no
            // arguments.
            return edStr.Inst.GetStr("friend_offlineday");
        }
    }

    [MLAttribute(Inline=false, Languages=LanguageType.All, Example="", Note="")]
    public static string friend_offlinehour
    {
        get
        {
            return edStr.Inst.GetStr("friend_offlinehour");
        }
    }

    [MLAttribute(Inline=false, Languages=LanguageType.All, Example="", Note="")]
    public static string FriendInvitedTimes
    {
        get
        {
            return edStr.Inst.GetStr("FriendInvitedTimes");
        }
    }

    [MLAttribute(Inline=false, Languages=LanguageType.All, Example="", Note="")]
    public static string friendreachmax_accept
    {
        get
        {
            // friendreachmax_accept and friendreachmax_quest share a stem but are whole, separate
            // literals. Changing one key in edStr's data leaves the other lookup as it was.
            return edStr.Inst.GetStr("friendreachmax_accept");
        }
    }

    [MLAttribute(Inline=false, Languages=LanguageType.All, Example="", Note="")]
    public static string friendreachmax_quest
    {
        get
        {
            return edStr.Inst.GetStr("friendreachmax_quest");
        }
    }

    [MLAttribute(Inline=false, Languages=LanguageType.All, Example="", Note="")]
    public static string friendsharesuccess
    {
        get
        {
            return edStr.Inst.GetStr("friendsharesuccess");
        }
    }

    [MLAttribute(Inline=false, Languages=LanguageType.All, Example="", Note="")]
    public static string FuChou
    {
        get
        {
            return edStr.Inst.GetStr("FuChou");
        }
    }

    [MLAttribute(Inline=false, Languages=LanguageType.All, Example="", Note="")]
    public static string fuwen_need
    {
        get
        {
            return edStr.Inst.GetStr("fuwen_need");
        }
    }

    [MLAttribute(Inline=false, Languages=LanguageType.All, Example="", Note="")]
    public static string Gear
    {
        get
        {
            // Gear comes before Gear_CannotRemove and Gear_EmptyThisSlot, the same bare-word-first
            // order as Equip before equip_11_2 above.
            return edStr.Inst.GetStr("Gear");
        }
    }

    [MLAttribute(Inline=false, Languages=LanguageType.All, Example="", Note="")]
    public static string Gear_CannotRemove
    {
        get
        {
            return edStr.Inst.GetStr("Gear_CannotRemove");
        }
    }

    [MLAttribute(Inline=false, Languages=LanguageType.All, Example="", Note="")]
    public static string Gear_EmptyThisSlot
    {
        get
        {
            return edStr.Inst.GetStr("Gear_EmptyThisSlot");
        }
    }

    [MLAttribute(Inline=false, Languages=LanguageType.All, Example="", Note="")]
    public static string getphysical
    {
        get
        {
            return edStr.Inst.GetStr("getphysical");
        }
    }

    [MLAttribute(Inline=false, Languages=LanguageType.All, Example="", Note="")]
    public static string GiveUpOccpy
    {
        get
        {
            // GiveUpOccpy is sent to GetStr exactly as spelled here. Renaming the property to
            // another spelling would not change the key unless the literal is edited too.
            return edStr.Inst.GetStr("GiveUpOccpy");
        }
    }

    [MLAttribute(Inline=false, Languages=LanguageType.All, Example="", Note="")]
    public static string goldrush_curkills
    {
        get
        {
            // The goldrush keys close the list. goldrush_curkills, goldrush_maxkills and
            // goldrush_reward all precede goldrushlinename because an underscore sorts before the
            // letter l.
            return edStr.Inst.GetStr("goldrush_curkills");
        }
    }

    [MLAttribute(Inline=false, Languages=LanguageType.All, Example="", Note="")]
    public static string goldrush_maxkills
    {
        get
        {
            return edStr.Inst.GetStr("goldrush_maxkills");
        }
    }

    [MLAttribute(Inline=false, Languages=LanguageType.All, Example="", Note="")]
    public static string goldrush_reward
    {
        get
        {
            return edStr.Inst.GetStr("goldrush_reward");
        }
    }

    [MLAttribute(Inline=false, Languages=LanguageType.All, Example="", Note="")]
    public static string goldrushlinename
    {
        get
        {
            // A new key whose name sorts after goldrushlinename belongs below this property to
            // keep name order. It needs the same attribute line and a literal matching the entry
            // edStr holds.
            return edStr.Inst.GetStr("goldrushlinename");
        }
    }
}
