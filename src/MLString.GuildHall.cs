/*
 * Exposes localized texts as static read-only properties. Each one hands a fixed key to
 * edStr.Inst.GetStr and returns whatever that call gives back. This part of the class has no field
 * or cache, so every read goes back to edStr.Inst and repeats the lookup. Nothing is kept between
 * reads, and no getter depends on another or on the order of reads. Because each access goes
 * through edStr.Inst, that instance must exist before the first getter is read, or the member
 * access throws a NullReferenceException. Every property has the same MLAttribute values:
 * LanguageType.All, empty Example and Note, and Inline set to false.
 */
using UnityEngine;

public partial class MLString {
    /// <summary>
    /// Each getter passes a key that matches its own property name, so renaming the property and
    /// changing the string literal must happen together. Otherwise callers keep compiling while a
    /// different entry, or none, is looked up.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string TextTishengJuewei { get { return edStr.Inst.GetStr("TextTishengJuewei"); } }	

    /// <summary>
    /// Reading TextGameNotice runs edStr.Inst.GetStr("TextGameNotice") and returns the result
    /// unchanged. No null or empty check sits in between, so the caller gets exactly what GetStr
    /// returns.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string TextGameNotice { get { return edStr.Inst.GetStr("TextGameNotice"); } }	

    /// <summary>
    /// This key shares the TextTisheng start with TextTishengJuewei above but ends in VIP. The two
    /// are separate literals, and reading one never reads the other.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string TextTishengVIP { get { return edStr.Inst.GetStr("TextTishengVIP"); } }	

    /// <summary>
    /// The literal is cased ToDay, while the key below is cased Today. Each is handed to GetStr
    /// exactly as written, so making them match in code alone changes the string passed.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string TextToDayAlreadyNoTimes { get { return edStr.Inst.GetStr("TextToDayAlreadyNoTimes"); } }	

    /// <summary>
    /// No count is inserted here. The text comes back raw, so any remaining number shown with it
    /// must be added by the caller.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string TextTodayLeftTimes { get { return edStr.Inst.GetStr("TextTodayLeftTimes"); } }	

    /// <summary>
    /// The trailing 2 belongs to the key itself, and the literal must keep it to reach the same
    /// entry.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string TextTodaysJifen2 { get { return edStr.Inst.GetStr("TextTodaysJifen2"); } }	

    /// <summary>
    /// Only a getter is declared. Callers can read this text but cannot assign a replacement
    /// through the property.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string TextTopPvpBattle { get { return edStr.Inst.GetStr("TextTopPvpBattle"); } }	

    /// <summary>
    /// TextTransfer is its own key, apart from the Transfer_, Tranfer and TransferNo keys further
    /// down. Reading it never touches those entries.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string TextTransfer { get { return edStr.Inst.GetStr("TextTransfer"); } }	

    /// <summary>
    /// This getter and the later Undead property pass different literals. Changing what one returns
    /// leaves the other's text as it was.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string TextUndeadCounterBoss { get { return edStr.Inst.GetStr("TextUndeadCounterBoss"); } }	

    /// <summary>
    /// The literal is spelled TextUnioMineFinish, not with Union, and is passed as written.
    /// Aligning it with the Union spelling in code alone changes the key given to GetStr.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string TextUnioMineFinish { get { return edStr.Inst.GetStr("TextUnioMineFinish"); } }	

    /// <summary>
    /// This literal is spelled Unione and goes to GetStr unchanged. It cannot be folded into the
    /// TextUnionMine keys just by renaming the property.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string TextUnioneMineUpgradeEffect { get { return edStr.Inst.GetStr("TextUnioneMineUpgradeEffect"); } }	

    /// <summary>
    /// The longer TextUnionMine keys below are separate literals. None is built by appending to
    /// this one at run time.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string TextUnionMine { get { return edStr.Inst.GetStr("TextUnionMine"); } }	

    /// <summary>
    /// Read like its neighbours, with its own property name passed as the key.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string TextUnionMineChanLiang { get { return edStr.Inst.GetStr("TextUnionMineChanLiang"); } }	

    /// <summary>
    /// The key ends in Notic and differs from TextUnioMineFinish above. The two lookups are
    /// independent and may return unrelated texts.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string TextUnionMineFinishNotic { get { return edStr.Inst.GetStr("TextUnionMineFinishNotic"); } }	

    /// <summary>
    /// Returned as GetStr gives it. This getter checks no game state before answering.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string TextUnionMineIsOver { get { return edStr.Inst.GetStr("TextUnionMineIsOver"); } }	

    /// <summary>
    /// No maximum is computed or compared here. The property only returns the table text stored
    /// under this key.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string TextUnionMineMaxEncourageTimes { get { return edStr.Inst.GetStr("TextUnionMineMaxEncourageTimes"); } }	

    /// <summary>
    /// The literal repeats the property name exactly, so renaming either one alone breaks the
    /// pairing described at the top of the class.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string TextUnionMineTruckRewardUp { get { return edStr.Inst.GetStr("TextUnionMineTruckRewardUp"); } }	

    /// <summary>
    /// Each access makes a fresh call through edStr.Inst. The value is never held between reads.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string TextUnionRobStarBattle { get { return edStr.Inst.GetStr("TextUnionRobStarBattle"); } }	

    /// <summary>
    /// The property name and its key are identical. The wording of the text itself lives only in
    /// the language table, so changing the text means editing the table, not this getter.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string TextUptoTenTimes { get { return edStr.Inst.GetStr("TextUptoTenTimes"); } }	

    /// <summary>
    /// TextVIPCanSweep, Textvipfreesweep and TextVIPSweep are three independent literals. Each is
    /// looked up on its own, and none falls back to another.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string TextVIPCanSweep { get { return edStr.Inst.GetStr("TextVIPCanSweep"); } }	

    /// <summary>
    /// This key is written in lower case after "Text", unlike the keys beside it. It is passed
    /// exactly as written, so changing its casing to match its neighbours changes the string handed
    /// to GetStr.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Textvipfreesweep { get { return edStr.Inst.GetStr("Textvipfreesweep"); } }	

    /// <summary>
    /// This key has the same VIP casing as TextVIPCanSweep but is a separate entry. No text is
    /// shared between the two in this code.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string TextVIPSweep { get { return edStr.Inst.GetStr("TextVIPSweep"); } }	

    /// <summary>
    /// Returns table text only. No VIP level is read or compared in this getter.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string TextVIPTooLow { get { return edStr.Inst.GetStr("TextVIPTooLow"); } }	

    /// <summary>
    /// A plain lookup of its own name, returned without change.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string TextWaitAnotherPlayer { get { return edStr.Inst.GetStr("TextWaitAnotherPlayer"); } }	

    /// <summary>
    /// The key is spelled Institue and passed as written. Changing the spelling in code alone
    /// changes which entry is requested.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string TextWaitToInstitue { get { return edStr.Inst.GetStr("TextWaitToInstitue"); } }	

    /// <summary>
    /// The TextWash_ keys from here down share a prefix but are whole literals. Nothing joins a
    /// prefix and a suffix at run time, so each needs its own entry.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string TextWash_AbovePurple { get { return edStr.Inst.GetStr("TextWash_AbovePurple"); } }	

    /// <summary>
    /// A lookup of this exact key, with the result passed straight through.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string TextWash_GetAttrTip { get { return edStr.Inst.GetStr("TextWash_GetAttrTip"); } }	

    /// <summary>
    /// The help text comes only from the table entry for this key. The getter adds nothing to it.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string TextWash_Help { get { return edStr.Inst.GetStr("TextWash_Help"); } }	

    /// <summary>
    /// No attribute value is compared here. The getter only returns the text for its key.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string TextWash_HighestAttrTip { get { return edStr.Inst.GetStr("TextWash_HighestAttrTip"); } }	

    /// <summary>
    /// The text is returned whole. Any amount shown next to it must be supplied by the caller.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string TextWash_LackStoneTip { get { return edStr.Inst.GetStr("TextWash_LackStoneTip"); } }	

    /// <summary>
    /// Passed to GetStr exactly as written, underscore included.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string TextWash_LeaveTip { get { return edStr.Inst.GetStr("TextWash_LeaveTip"); } }	

    /// <summary>
    /// A plain lookup, with the result reaching the caller unchanged.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string TextWash_NoEquip { get { return edStr.Inst.GetStr("TextWash_NoEquip"); } }	

    /// <summary>
    /// This key is separate from TextWash_HighestAttrTip, TextWash_GetAttrTip and
    /// TextWash_SaveAttrTip, even though all four contain Attr. Each getter reads only its own key.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string TextWash_NoSpecialAttr { get { return edStr.Inst.GetStr("TextWash_NoSpecialAttr"); } }	

    /// <summary>
    /// Read fresh on every access through edStr.Inst, like every other TextWash_ getter.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string TextWash_SaveAttrTip { get { return edStr.Inst.GetStr("TextWash_SaveAttrTip"); } }	

    /// <summary>
    /// The literal is the property name verbatim, so both must be renamed together.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string TextWash_SelectNoTip { get { return edStr.Inst.GetStr("TextWash_SelectNoTip"); } }	

    /// <summary>
    /// Same lookup pattern as the other TextWash_ getters, with no extra processing.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string TextWash_Setting { get { return edStr.Inst.GetStr("TextWash_Setting"); } }	

    /// <summary>
    /// Nothing here locks or selects anything. The getter only returns text.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string TextWash_TargetLockTip { get { return edStr.Inst.GetStr("TextWash_TargetLockTip"); } }	

    /// <summary>
    /// The last TextWash_ getter here. Like the others, it has no setter and no cached value.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string TextWash_Type { get { return edStr.Inst.GetStr("TextWash_Type"); } }	

    /// <summary>
    /// Each read passes this exact literal to edStr.Inst.GetStr.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string TextWeekRankTitle { get { return edStr.Inst.GetStr("TextWeekRankTitle"); } }	

    /// <summary>
    /// TextWeiJiHuo and TextYiJiHuo further down are separate keys. Each getter reads only its own
    /// entry.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string TextWeiJiHuo { get { return edStr.Inst.GetStr("TextWeiJiHuo"); } }	

    /// <summary>
    /// The key and the property name are identical, as they are throughout this class.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string TextWelcomeYongshi { get { return edStr.Inst.GetStr("TextWelcomeYongshi"); } }	

    /// <summary>
    /// Apart from the shared stem, this has no link to TextWoDeJifen2. Its casing, Jifen, also
    /// differs from the JiFen in TextZongJiFen, and each literal is passed as written.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string TextWoDeJifen { get { return edStr.Inst.GetStr("TextWoDeJifen"); } }	

    /// <summary>
    /// The trailing 2 is part of a separate key, not an index into TextWoDeJifen. The two
    /// properties are looked up independently and can hold unrelated texts.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string TextWoDeJifen2 { get { return edStr.Inst.GetStr("TextWoDeJifen2"); } }	

    /// <summary>
    /// The literal is spelled Rfresh and is handed over exactly that way. Renaming it in code alone
    /// changes the key passed to GetStr.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string TextWorldBossCardRfresh { get { return edStr.Inst.GetStr("TextWorldBossCardRfresh"); } }	

    /// <summary>
    /// TextWorldBossDamagePercent and TextWorldBossDamageRate are two separate keys. Each one
    /// returns only what the table holds for it.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string TextWorldBossDamagePercent { get { return edStr.Inst.GetStr("TextWorldBossDamagePercent"); } }	

    /// <summary>
    /// The second of the two damage keys. No value is converted between percent and rate here; only
    /// text is returned.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string TextWorldBossDamageRate { get { return edStr.Inst.GetStr("TextWorldBossDamageRate"); } }	

    /// <summary>
    /// A plain lookup, and the returned text is not altered.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string TextWorldBossDesc { get { return edStr.Inst.GetStr("TextWorldBossDesc"); } }	

    /// <summary>
    /// Each TextWorldBoss getter stands alone. None reads another one's key or result.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string TextWorldBossHelpFriend { get { return edStr.Inst.GetStr("TextWorldBossHelpFriend"); } }	

    /// <summary>
    /// No player name is filled in here. A name that belongs in this text has to be inserted by the
    /// caller.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string TextWorldBossPlayerName { get { return edStr.Inst.GetStr("TextWorldBossPlayerName"); } }	

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string TextWuFaQiangKuang { get { return edStr.Inst.GetStr("TextWuFaQiangKuang"); } }	

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string TextWuLiShiLian { get { return edStr.Inst.GetStr("TextWuLiShiLian"); } }	

    /// <summary>
    /// Textxiangqian is lower case after Text, like Textvipfreesweep. It is passed exactly as
    /// written.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Textxiangqian { get { return edStr.Inst.GetStr("Textxiangqian"); } }	

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string TextXiaoShiShiJian { get { return edStr.Inst.GetStr("TextXiaoShiShiJian"); } }	

    /// <summary>
    /// The capital X and L after Text are part of the literal and go to GetStr unchanged.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string TextXLevelBossDream { get { return edStr.Inst.GetStr("TextXLevelBossDream"); } }	

    /// <summary>
    /// TextXliansheng has a capital X and then lower case, and is handed over with that exact
    /// casing.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string TextXliansheng { get { return edStr.Inst.GetStr("TextXliansheng"); } }	

    /// <summary>
    /// A plain lookup whose result is returned without any check.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string TextXuyaoZuanshi { get { return edStr.Inst.GetStr("TextXuyaoZuanshi"); } }	

    /// <summary>
    /// The all-capitals part after Text is passed verbatim.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string TextXYSXSD { get { return edStr.Inst.GetStr("TextXYSXSD"); } }	

    /// <summary>
    /// Paired with TextWeiJiHuo by name only. Each reads its own entry independently.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string TextYiJiHuo { get { return edStr.Inst.GetStr("TextYiJiHuo"); } }	

    /// <summary>
    /// Passed to GetStr as written, with no processing of the result.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string TextYiJingFengXiangGuoLe { get { return edStr.Inst.GetStr("TextYiJingFengXiangGuoLe"); } }	

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string TextYiJiSha { get { return edStr.Inst.GetStr("TextYiJiSha"); } }	

    /// <summary>
    /// The Tujian ending is also used by TextZhuangBeiTujian further down. The two literals are
    /// independent.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string TextYingXiongTujian { get { return edStr.Inst.GetStr("TextYingXiongTujian"); } }	

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string TextYouAreJew { get { return edStr.Inst.GetStr("TextYouAreJew"); } }	

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string TextYouAreNaked { get { return edStr.Inst.GetStr("TextYouAreNaked"); } }	

    /// <summary>
    /// This long key is passed exactly as written, like every other literal here.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string TextYouAreTooHandsomeToRuneUpdate { get { return edStr.Inst.GetStr("TextYouAreTooHandsomeToRuneUpdate"); } }	

    /// <summary>
    /// TextYunKuang, TextYunSongJiangLi and TextYunSongZhong share a stem but are three separate
    /// lookups.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string TextYunKuang { get { return edStr.Inst.GetStr("TextYunKuang"); } }	

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string TextYunSongJiangLi { get { return edStr.Inst.GetStr("TextYunSongJiangLi"); } }	

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string TextYunSongZhong { get { return edStr.Inst.GetStr("TextYunSongZhong"); } }	

    /// <summary>
    /// Key and property name match, and the text is returned raw.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string TextZaiHuoDe { get { return edStr.Inst.GetStr("TextZaiHuoDe"); } }	

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string TextZhaiChu { get { return edStr.Inst.GetStr("TextZhaiChu"); } }	

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string TextZhaohuan { get { return edStr.Inst.GetStr("TextZhaohuan"); } }	

    /// <summary>
    /// No rank or position is inserted here. The caller receives the bare text.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string TextZhouPaimingDiJiangli { get { return edStr.Inst.GetStr("TextZhouPaimingDiJiangli"); } }	

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string TextZhuangBeiTujian { get { return edStr.Inst.GetStr("TextZhuangBeiTujian"); } }	

    /// <summary>
    /// A plain lookup, returned unchanged.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string TextZongGongXian { get { return edStr.Inst.GetStr("TextZongGongXian"); } }	

    /// <summary>
    /// Reads only TextZongJiFen. The 2-suffixed key below is read by its own getter.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string TextZongJiFen { get { return edStr.Inst.GetStr("TextZongJiFen"); } }	

    /// <summary>
    /// TextZongJiFen2 is its own key beside TextZongJiFen. Neither is derived from the other, so
    /// each must exist in the table on its own.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string TextZongJiFen2 { get { return edStr.Inst.GetStr("TextZongJiFen2"); } }	

    /// <summary>
    /// Zonglan is in lower case after Zong, and the literal keeps that casing.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string TextZonglan { get { return edStr.Inst.GetStr("TextZonglan"); } }	

    /// <summary>
    /// The mixed casing Zs and Cannotbuy is part of the key and is passed as written.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string TextZsCannotbuy { get { return edStr.Inst.GetStr("TextZsCannotbuy"); } }	

    /// <summary>
    /// tiaozhantext starts with a lower-case t, unlike the Text-prefixed keys. It goes to GetStr
    /// exactly like that.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string tiaozhantext { get { return edStr.Inst.GetStr("tiaozhantext"); } }	

    /// <summary>
    /// Nothing here uses the returned string as a format or passes it arguments. Callers receive
    /// the raw text and do any formatting themselves.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string TimeFormat { get { return edStr.Inst.GetStr("TimeFormat"); } }	

    /// <summary>
    /// TimeLimit_Limit1 to TimeLimit_Limit7 are seven fixed keys, each with its own property. No
    /// index is built from a number here, so another limit text means another property with its own
    /// literal.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string TimeLimit_Limit1 { get { return edStr.Inst.GetStr("TimeLimit_Limit1"); } }	

    /// <summary>
    /// The second fixed limit key, read on its own and not derived from TimeLimit_Limit1.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string TimeLimit_Limit2 { get { return edStr.Inst.GetStr("TimeLimit_Limit2"); } }	

    /// <summary>
    /// Same pattern as the other limit keys, with the number written into the literal.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string TimeLimit_Limit3 { get { return edStr.Inst.GetStr("TimeLimit_Limit3"); } }	

    /// <summary>
    /// A fixed literal. No arithmetic on the digit takes place.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string TimeLimit_Limit4 { get { return edStr.Inst.GetStr("TimeLimit_Limit4"); } }	

    /// <summary>
    /// Read independently of the other limit getters.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string TimeLimit_Limit5 { get { return edStr.Inst.GetStr("TimeLimit_Limit5"); } }	

    /// <summary>
    /// Passed exactly as written to GetStr.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string TimeLimit_Limit6 { get { return edStr.Inst.GetStr("TimeLimit_Limit6"); } }	

    /// <summary>
    /// The last numbered limit key in this set.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string TimeLimit_Limit7 { get { return edStr.Inst.GetStr("TimeLimit_Limit7"); } }	

    /// <summary>
    /// Shares the TimeLimit_ prefix but is a whole literal of its own, not built from the prefix.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string TimeLimit_Recharge { get { return edStr.Inst.GetStr("TimeLimit_Recharge"); } }	

    /// <summary>
    /// Another TimeLimit_ key. No count is inserted into the text here.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string TimeLimit_Times { get { return edStr.Inst.GetStr("TimeLimit_Times"); } }	

    /// <summary>
    /// The all-capitals key is passed verbatim. Its spelling and case in the literal decide which
    /// entry is read.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string TODAYSBOSSDISAPPEARPLEASECOMETOMORROW { get { return edStr.Inst.GetStr("TODAYSBOSSDISAPPEARPLEASECOMETOMORROW"); } }	

    /// <summary>
    /// This key mixes upper and lower case inside the word, and it goes to GetStr exactly as
    /// written.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string TodaysBOSShuodongisfinish { get { return edStr.Inst.GetStr("TodaysBOSShuodongisfinish"); } }	

    /// <summary>
    /// The mixed casing inside this key, VIP and Vip, is kept as written in the literal.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string TodayVIPOutIfLookingforVip { get { return edStr.Inst.GetStr("TodayVIPOutIfLookingforVip"); } }	

    /// <summary>
    /// The Tranfer keys are spelled without the s and form a separate set from Transfer_ and
    /// TransferNo. Each literal is passed exactly as written.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string TranferConditionLack { get { return edStr.Inst.GetStr("TranferConditionLack"); } }	

    /// <summary>
    /// Separate from TransferNoSuitable below, despite the similar meaning of the names. Each has
    /// its own entry.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string TranferNoSelect { get { return edStr.Inst.GetStr("TranferNoSelect"); } }	

    /// <summary>
    /// TranferQualitySuccess and Transfer_QualitySuccess are distinct keys with distinct spellings.
    /// Both are looked up exactly as written, so they cannot be merged by renaming one literal
    /// without changing which entry that getter reads.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string TranferQualitySuccess { get { return edStr.Inst.GetStr("TranferQualitySuccess"); } }	

    /// <summary>
    /// TranferStarSuccess and Transfer_StarSuccess differ in spelling and underscore, and each
    /// literal reaches only its own entry.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string TranferStarSuccess { get { return edStr.Inst.GetStr("TranferStarSuccess"); } }	

    /// <summary>
    /// Transfer_Quality and Transfer_Star each have a base key, a Success key and a Tip key. All
    /// six are independent lookups.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Transfer_Quality { get { return edStr.Inst.GetStr("Transfer_Quality"); } }	

    /// <summary>
    /// Matches TranferQualitySuccess above only in name. The two getters pass different literals.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Transfer_QualitySuccess { get { return edStr.Inst.GetStr("Transfer_QualitySuccess"); } }	

    /// <summary>
    /// Read by its own literal, not by appending Tip to Transfer_Quality.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Transfer_QualityTip { get { return edStr.Inst.GetStr("Transfer_QualityTip"); } }	

    /// <summary>
    /// The base Star key of the Transfer_ set, looked up on its own.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Transfer_Star { get { return edStr.Inst.GetStr("Transfer_Star"); } }	

    /// <summary>
    /// Matches TranferStarSuccess only in name. Each literal reaches its own entry.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Transfer_StarSuccess { get { return edStr.Inst.GetStr("Transfer_StarSuccess"); } }	

    /// <summary>
    /// Read by its own literal, not by appending Tip to Transfer_Star.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Transfer_StarTip { get { return edStr.Inst.GetStr("Transfer_StarTip"); } }	

    /// <summary>
    /// TransferNoSuitable, TransferQualityLack and TransferStarLack use the full spelling with no
    /// underscore, so they are apart from both the Tranfer and Transfer_ keys.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string TransferNoSuitable { get { return edStr.Inst.GetStr("TransferNoSuitable"); } }	

    /// <summary>
    /// Passed as written. The text comes back without any quality value filled in.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string TransferQualityLack { get { return edStr.Inst.GetStr("TransferQualityLack"); } }	

    /// <summary>
    /// Passed as written, with no star value filled in here.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string TransferStarLack { get { return edStr.Inst.GetStr("TransferStarLack"); } }	

    /// <summary>
    /// An all-lower-case key, handed to GetStr unchanged.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string treasureboxdesc { get { return edStr.Inst.GetStr("treasureboxdesc"); } }	

    /// <summary>
    /// The title and the desc keys above are separate entries.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string treasureboxtitle { get { return edStr.Inst.GetStr("treasureboxtitle"); } }	

    /// <summary>
    /// The trailing 1 is part of the literal. No index is computed.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string turntab_extrewardinfo1 { get { return edStr.Inst.GetStr("turntab_extrewardinfo1"); } }	

    /// <summary>
    /// turntab_fail2, turntab_fail3 and turntab_fail4 are fixed keys, one getter each. Choosing
    /// among them by number is left to the caller.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string turntab_fail2 { get { return edStr.Inst.GetStr("turntab_fail2"); } }	

    /// <summary>
    /// Read only under its own key. turntab_fail3_1 below is a separate lookup.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string turntab_fail3 { get { return edStr.Inst.GetStr("turntab_fail3"); } }	

    /// <summary>
    /// turntab_fail3_1 is a separate key from turntab_fail3, not a variant selected from it. Both
    /// are read independently.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string turntab_fail3_1 { get { return edStr.Inst.GetStr("turntab_fail3_1"); } }	

    /// <summary>
    /// Another fixed failure key, independent of the others.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string turntab_fail4 { get { return edStr.Inst.GetStr("turntab_fail4"); } }	

    /// <summary>
    /// A plain lookup with the turntab_ prefix written out in the literal.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string turntab_rewardtitle { get { return edStr.Inst.GetStr("turntab_rewardtitle"); } }	

    /// <summary>
    /// The rule text comes only from the entry for this key.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string turntab_rule { get { return edStr.Inst.GetStr("turntab_rule"); } }	

    /// <summary>
    /// TurnTableMulti and TurnTableOnce use a different casing and prefix from the turntab_ keys.
    /// The literal decides which entry is read, so the prefixes must not be made uniform in code
    /// alone.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string TurnTableMulti { get { return edStr.Inst.GetStr("TurnTableMulti"); } }	

    /// <summary>
    /// Shares the TurnTable casing with TurnTableMulti, and each is read independently.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string TurnTableOnce { get { return edStr.Inst.GetStr("TurnTableOnce"); } }	

    /// <summary>
    /// No limit value is computed here. Only the text is returned.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string TurnTableRewardLimit { get { return edStr.Inst.GetStr("TurnTableRewardLimit"); } }	

    /// <summary>
    /// Passed as written. No time is inserted into the result.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string TurnTableTimeRefresh { get { return edStr.Inst.GetStr("TurnTableTimeRefresh"); } }	

    /// <summary>
    /// Undead has no prefix at all and is handed to GetStr as the bare word.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Undead { get { return edStr.Inst.GetStr("Undead"); } }	

    /// <summary>
    /// The union_ keys begin in lower case, apart from the TextUnion keys above. Their mixed casing
    /// after the prefix is kept as written.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string union_AcceptSuccess { get { return edStr.Inst.GetStr("union_AcceptSuccess"); } }	

    /// <summary>
    /// The literal spells aready and is passed exactly so. Correcting it in code alone changes the
    /// key requested.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string union_add_aready { get { return edStr.Inst.GetStr("union_add_aready"); } }	

    /// <summary>
    /// The 2 at the end belongs to the key. Dropping it in the literal would ask GetStr for a
    /// different entry.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string union_add_cdtime2 { get { return edStr.Inst.GetStr("union_add_cdtime2"); } }	

    /// <summary>
    /// union_addapply, union_addapply_fail and union_addapplyed are three separate keys. None is
    /// derived from another.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string union_addapply { get { return edStr.Inst.GetStr("union_addapply"); } }	

    /// <summary>
    /// The _fail suffix is part of the literal, not appended at run time.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string union_addapply_fail { get { return edStr.Inst.GetStr("union_addapply_fail"); } }	

    /// <summary>
    /// Read under its own spelling, independent of union_addapply.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string union_addapplyed { get { return edStr.Inst.GetStr("union_addapplyed"); } }	

    /// <summary>
    /// No authority level is checked here. The getter returns text only.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string union_authority_limit { get { return edStr.Inst.GetStr("union_authority_limit"); } }	

    /// <summary>
    /// A plain lookup of this exact literal.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string union_authority_require_less { get { return edStr.Inst.GetStr("union_authority_require_less"); } }	

    /// <summary>
    /// The union_boss_ keys mix lower and upper case after the prefix, and each is passed
    /// unchanged.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string union_boss_BenCiShangHai { get { return edStr.Inst.GetStr("union_boss_BenCiShangHai"); } }	

    /// <summary>
    /// No rank value is inserted here. The caller gets the bare text.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string union_boss_DangQianPaiMing { get { return edStr.Inst.GetStr("union_boss_DangQianPaiMing"); } }	

    /// <summary>
    /// Read under its own key, apart from the other union_boss_ getters.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string union_boss_ZhanDouJiangLi { get { return edStr.Inst.GetStr("union_boss_ZhanDouJiangLi"); } }	

    /// <summary>
    /// Each union_buildingname_ name key is paired with a description key. The two are separate
    /// lookups, and the description literal is never built from the name.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string union_buildingname_activity { get { return edStr.Inst.GetStr("union_buildingname_activity"); } }	

    /// <summary>
    /// The description for the activity building, under a _desc suffix written into the literal.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string union_buildingname_activity_desc { get { return edStr.Inst.GetStr("union_buildingname_activity_desc"); } }	

    /// <summary>
    /// The hall name key. Its description below uses _desc1 and not _desc.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string union_buildingname_hall { get { return edStr.Inst.GetStr("union_buildingname_hall"); } }	

    /// <summary>
    /// The _desc1 suffix is part of this key, while some building descriptions here use plain
    /// _desc. Each literal has to stay as written, because no suffix is added or stripped before
    /// the lookup.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string union_buildingname_hall_desc1 { get { return edStr.Inst.GetStr("union_buildingname_hall_desc1"); } }	

    /// <summary>
    /// The hero name key, read independently of its description.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string union_buildingname_hero { get { return edStr.Inst.GetStr("union_buildingname_hero"); } }	

    /// <summary>
    /// Uses the plain _desc suffix, unlike hall, magic and tree.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string union_buildingname_hero_desc { get { return edStr.Inst.GetStr("union_buildingname_hero_desc"); } }	

    /// <summary>
    /// The magic name key. Its description key ends in _desc1.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string union_buildingname_magic { get { return edStr.Inst.GetStr("union_buildingname_magic"); } }	

    /// <summary>
    /// This key also ends in _desc1, and it reaches its entry only with that exact suffix.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string union_buildingname_magic_desc1 { get { return edStr.Inst.GetStr("union_buildingname_magic_desc1"); } }	

    /// <summary>
    /// The oo part is kept exactly as written in the literal.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string union_buildingname_oo { get { return edStr.Inst.GetStr("union_buildingname_oo"); } }	

    /// <summary>
    /// The description paired with union_buildingname_oo, using the plain _desc suffix.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string union_buildingname_oo_desc { get { return edStr.Inst.GetStr("union_buildingname_oo_desc"); } }	

    /// <summary>
    /// The research name key, looked up on its own.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string union_buildingname_research { get { return edStr.Inst.GetStr("union_buildingname_research"); } }	

    /// <summary>
    /// The research description, with the _desc suffix written into the literal.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string union_buildingname_research_desc { get { return edStr.Inst.GetStr("union_buildingname_research_desc"); } }	

    /// <summary>
    /// The shop name key, passed unchanged.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string union_buildingname_shop { get { return edStr.Inst.GetStr("union_buildingname_shop"); } }	

    /// <summary>
    /// The shop description, read independently of the shop name.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string union_buildingname_shop_desc { get { return edStr.Inst.GetStr("union_buildingname_shop_desc"); } }	

    /// <summary>
    /// This key follows the same _desc1 pattern and is passed unchanged to GetStr.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string union_buildingname_tree_desc1 { get { return edStr.Inst.GetStr("union_buildingname_tree_desc1"); } }	
}
