/*
 * Exposes union-prefixed and other display text as static read-only string properties of MLString,
 * each of which passes its own key literal to edStr.Inst.GetStr and returns whatever that call
 * yields. Nothing is stored in this class. Every read of a property repeats the lookup through the
 * shared edStr.Inst object, so the value reflects the state of that object at the moment of
 * access. Each property carries an MLAttribute whose Languages field records which languages the
 * entry is declared for; every entry here uses LanguageType.All except vipzk_en. Because the class
 * is partial, these members join those of any other MLString declarations, and property names must
 * be unique across all of them.
 */
using System.Linq;

using UnityEngine;

public partial class MLString
{
    /// <summary>
    /// Every entry in this file follows the pattern set here: an MLAttribute with empty Note and
    /// Example and Inline false, then a getter that passes a string literal to GetStr. The literal
    /// is written to match the property name character for character, but the two are independent
    /// in code. Renaming the property through a refactoring tool leaves the literal unchanged, and
    /// editing the literal changes which entry GetStr is asked for while callers keep compiling
    /// against the same property name.
    /// </summary>
    [MLAttribute(Note = "", Example = "", Languages = (LanguageType.All), Inline = false)]
    public static string union_buildingname_tree1 { get { return edStr.Inst.GetStr("union_buildingname_tree1"); } }
	[MLAttribute(Note = "", Example = "", Languages = (LanguageType.All), Inline = false)]
    public static string union_buildingname_war { get { return edStr.Inst.GetStr("union_buildingname_war"); } }
	[MLAttribute(Note = "", Example = "", Languages = (LanguageType.All), Inline = false)]
    public static string union_buildingname_war_desc { get { return edStr.Inst.GetStr("union_buildingname_war_desc"); } }
	[MLAttribute(Note = "", Example = "", Languages = (LanguageType.All), Inline = false)]
    public static string union_changedec_title { get { return edStr.Inst.GetStr("union_changedec_title"); } }
	/// <summary>
	/// The union_changejob entries from here to union_changejob_novicechairman are plain lookups
	/// with no arguments. Any member name or count that a message refers to is not supplied by
	/// these getters, so a caller that needs such a value must combine it with the returned string
	/// itself.
	/// </summary>
	[MLAttribute(Note = "", Example = "", Languages = (LanguageType.All), Inline = false)]
    public static string union_changejob_askchairman { get { return edStr.Inst.GetStr("union_changejob_askchairman"); } }
	[MLAttribute(Note = "", Example = "", Languages = (LanguageType.All), Inline = false)]
    public static string union_changejob_maxElite { get { return edStr.Inst.GetStr("union_changejob_maxElite"); } }
	[MLAttribute(Note = "", Example = "", Languages = (LanguageType.All), Inline = false)]
    public static string union_changejob_maxLeader { get { return edStr.Inst.GetStr("union_changejob_maxLeader"); } }
	[MLAttribute(Note = "", Example = "", Languages = (LanguageType.All), Inline = false)]
    public static string union_changejob_maxviceman { get { return edStr.Inst.GetStr("union_changejob_maxviceman"); } }
	[MLAttribute(Note = "", Example = "", Languages = (LanguageType.All), Inline = false)]
    public static string union_changejob_novicechairman { get { return edStr.Inst.GetStr("union_changejob_novicechairman"); } }
	/// <summary>
	/// Two spellings of the same stem sit side by side. union_Changejobfail_1 and
	/// union_Changejobfail_2 have an underscore before the digit, while union_Changejobfail2
	/// through union_Changejobfail9 do not. As a result, union_Changejobfail_2 and
	/// union_Changejobfail2 are two distinct properties with two distinct keys, and reading one
	/// never returns the other's entry. There is no union_Changejobfail1 without the underscore, so
	/// the digit alone cannot be used to build a key.
	/// </summary>
	[MLAttribute(Note = "", Example = "", Languages = (LanguageType.All), Inline = false)]
    public static string union_Changejobfail_1 { get { return edStr.Inst.GetStr("union_Changejobfail_1"); } }
	[MLAttribute(Note = "", Example = "", Languages = (LanguageType.All), Inline = false)]
    public static string union_Changejobfail_2 { get { return edStr.Inst.GetStr("union_Changejobfail_2"); } }
	[MLAttribute(Note = "", Example = "", Languages = (LanguageType.All), Inline = false)]
    public static string union_Changejobfail2 { get { return edStr.Inst.GetStr("union_Changejobfail2"); } }
	[MLAttribute(Note = "", Example = "", Languages = (LanguageType.All), Inline = false)]
    public static string union_Changejobfail3 { get { return edStr.Inst.GetStr("union_Changejobfail3"); } }
	[MLAttribute(Note = "", Example = "", Languages = (LanguageType.All), Inline = false)]
    public static string union_Changejobfail4 { get { return edStr.Inst.GetStr("union_Changejobfail4"); } }
	[MLAttribute(Note = "", Example = "", Languages = (LanguageType.All), Inline = false)]
    public static string union_Changejobfail5 { get { return edStr.Inst.GetStr("union_Changejobfail5"); } }
	[MLAttribute(Note = "", Example = "", Languages = (LanguageType.All), Inline = false)]
    public static string union_Changejobfail6 { get { return edStr.Inst.GetStr("union_Changejobfail6"); } }
	[MLAttribute(Note = "", Example = "", Languages = (LanguageType.All), Inline = false)]
    public static string union_Changejobfail7 { get { return edStr.Inst.GetStr("union_Changejobfail7"); } }
	[MLAttribute(Note = "", Example = "", Languages = (LanguageType.All), Inline = false)]
    public static string union_Changejobfail8 { get { return edStr.Inst.GetStr("union_Changejobfail8"); } }
	[MLAttribute(Note = "", Example = "", Languages = (LanguageType.All), Inline = false)]
    public static string union_Changejobfail9 { get { return edStr.Inst.GetStr("union_Changejobfail9"); } }
	/// <summary>
	/// union_Changejobsuccess is a separate key from every Changejobfail entry above it. Nothing in
	/// this class chooses between success and failure text; that choice, and any mapping from a
	/// failure code to one of the numbered fail entries, has to be made by the caller.
	/// </summary>
	[MLAttribute(Note = "", Example = "", Languages = (LanguageType.All), Inline = false)]
    public static string union_Changejobsuccess { get { return edStr.Inst.GetStr("union_Changejobsuccess"); } }
	[MLAttribute(Note = "", Example = "", Languages = (LanguageType.All), Inline = false)]
    public static string union_changename_please { get { return edStr.Inst.GetStr("union_changename_please"); } }
	[MLAttribute(Note = "", Example = "", Languages = (LanguageType.All), Inline = false)]
    public static string union_changename_title { get { return edStr.Inst.GetStr("union_changename_title"); } }
	[MLAttribute(Note = "", Example = "", Languages = (LanguageType.All), Inline = false)]
    public static string union_construct_reachmax { get { return edStr.Inst.GetStr("union_construct_reachmax"); } }
	/// <summary>
	/// The key literal is sent exactly as written, so its spelling, including union_create_aready,
	/// must stay identical to the entry GetStr is expected to find. Correcting the spelling in one
	/// place only would change the lookup key.
	/// </summary>
	[MLAttribute(Note = "", Example = "", Languages = (LanguageType.All), Inline = false)]
    public static string union_create_aready { get { return edStr.Inst.GetStr("union_create_aready"); } }
	[MLAttribute(Note = "", Example = "", Languages = (LanguageType.All), Inline = false)]
    public static string union_create_cdtime1 { get { return edStr.Inst.GetStr("union_create_cdtime1"); } }
	[MLAttribute(Note = "", Example = "", Languages = (LanguageType.All), Inline = false)]
    public static string union_create_namelawless { get { return edStr.Inst.GetStr("union_create_namelawless"); } }
	[MLAttribute(Note = "", Example = "", Languages = (LanguageType.All), Inline = false)]
    public static string union_create_needpass { get { return edStr.Inst.GetStr("union_create_needpass"); } }
	[MLAttribute(Note = "", Example = "", Languages = (LanguageType.All), Inline = false)]
    public static string union_create_success { get { return edStr.Inst.GetStr("union_create_success"); } }
	[MLAttribute(Note = "", Example = "", Languages = (LanguageType.All), Inline = false)]
    public static string union_desc_default1 { get { return edStr.Inst.GetStr("union_desc_default1"); } }
	[MLAttribute(Note = "", Example = "", Languages = (LanguageType.All), Inline = false)]
    public static string union_fired { get { return edStr.Inst.GetStr("union_fired"); } }
	[MLAttribute(Note = "", Example = "", Languages = (LanguageType.All), Inline = false)]
    public static string union_FireSuccess { get { return edStr.Inst.GetStr("union_FireSuccess"); } }
	[MLAttribute(Note = "", Example = "", Languages = (LanguageType.All), Inline = false)]
    public static string union_full { get { return edStr.Inst.GetStr("union_full"); } }
	/// <summary>
	/// The five union_Job_ entries, from Chairman through ViceChairman, each return one title
	/// string. No job number or enum is accepted here. Turning a job value into one of these titles
	/// therefore needs an explicit mapping at the call site, and a new job would need its own
	/// property and key added in this same pattern.
	/// </summary>
	[MLAttribute(Note = "", Example = "", Languages = (LanguageType.All), Inline = false)]
    public static string union_Job_Chairman { get { return edStr.Inst.GetStr("union_Job_Chairman"); } }
	[MLAttribute(Note = "", Example = "", Languages = (LanguageType.All), Inline = false)]
    public static string union_Job_Colonel { get { return edStr.Inst.GetStr("union_Job_Colonel"); } }
	[MLAttribute(Note = "", Example = "", Languages = (LanguageType.All), Inline = false)]
    public static string union_Job_Cream { get { return edStr.Inst.GetStr("union_Job_Cream"); } }
	[MLAttribute(Note = "", Example = "", Languages = (LanguageType.All), Inline = false)]
    public static string union_Job_Leaguer { get { return edStr.Inst.GetStr("union_Job_Leaguer"); } }
	[MLAttribute(Note = "", Example = "", Languages = (LanguageType.All), Inline = false)]
    public static string union_Job_ViceChairman { get { return edStr.Inst.GetStr("union_Job_ViceChairman"); } }
	[MLAttribute(Note = "", Example = "", Languages = (LanguageType.All), Inline = false)]
    public static string union_label_effect1 { get { return edStr.Inst.GetStr("union_label_effect1"); } }
	[MLAttribute(Note = "", Example = "", Languages = (LanguageType.All), Inline = false)]
    public static string union_label_effectmore { get { return edStr.Inst.GetStr("union_label_effectmore"); } }
	[MLAttribute(Note = "", Example = "", Languages = (LanguageType.All), Inline = false)]
    public static string union_label_encourage { get { return edStr.Inst.GetStr("union_label_encourage"); } }
	[MLAttribute(Note = "", Example = "", Languages = (LanguageType.All), Inline = false)]
    public static string union_label_encouragemore { get { return edStr.Inst.GetStr("union_label_encouragemore"); } }
	[MLAttribute(Note = "", Example = "", Languages = (LanguageType.All), Inline = false)]
    public static string union_mail_leftworld { get { return edStr.Inst.GetStr("union_mail_leftworld"); } }
	[MLAttribute(Note = "", Example = "", Languages = (LanguageType.All), Inline = false)]
    public static string union_mail_toomanyworld { get { return edStr.Inst.GetStr("union_mail_toomanyworld"); } }
	[MLAttribute(Note = "", Example = "", Languages = (LanguageType.All), Inline = false)]
    public static string union_mine_noquit { get { return edStr.Inst.GetStr("union_mine_noquit"); } }
	[MLAttribute(Note = "", Example = "", Languages = (LanguageType.All), Inline = false)]
    public static string union_name_limit { get { return edStr.Inst.GetStr("union_name_limit"); } }
	/// <summary>
	/// union_offlineday and union_offlinehour are separate keys, and both getters take no
	/// parameters and do no formatting. Any day or hour count has to be combined with the returned
	/// text by the caller. For example, the caller decides whether 30 hours is shown through the
	/// hour entry or the day entry; nothing here makes that choice.
	/// </summary>
	[MLAttribute(Note = "", Example = "", Languages = (LanguageType.All), Inline = false)]
    public static string union_offlineday { get { return edStr.Inst.GetStr("union_offlineday"); } }
	[MLAttribute(Note = "", Example = "", Languages = (LanguageType.All), Inline = false)]
    public static string union_offlinehour { get { return edStr.Inst.GetStr("union_offlinehour"); } }
	[MLAttribute(Note = "", Example = "", Languages = (LanguageType.All), Inline = false)]
    public static string union_online { get { return edStr.Inst.GetStr("union_online"); } }
	/// <summary>
	/// Union_PersonSkill starts with a capital U while its neighbours start with lowercase union_.
	/// C# identifiers are case-sensitive, so callers must use this exact casing, and the key
	/// literal keeps the same capital letter.
	/// </summary>
	[MLAttribute(Note = "", Example = "", Languages = (LanguageType.All), Inline = false)]
    public static string Union_PersonSkill { get { return edStr.Inst.GetStr("Union_PersonSkill"); } }
	[MLAttribute(Note = "", Example = "", Languages = (LanguageType.All), Inline = false)]
    public static string union_quit_confirm2 { get { return edStr.Inst.GetStr("union_quit_confirm2"); } }
	[MLAttribute(Note = "", Example = "", Languages = (LanguageType.All), Inline = false)]
    public static string union_quit_msg1 { get { return edStr.Inst.GetStr("union_quit_msg1"); } }
	[MLAttribute(Note = "", Example = "", Languages = (LanguageType.All), Inline = false)]
    public static string union_RefuseSuccess { get { return edStr.Inst.GetStr("union_RefuseSuccess"); } }
	[MLAttribute(Note = "", Example = "", Languages = (LanguageType.All), Inline = false)]
    public static string union_sendmailfail { get { return edStr.Inst.GetStr("union_sendmailfail"); } }
	[MLAttribute(Note = "", Example = "", Languages = (LanguageType.All), Inline = false)]
    public static string union_sendmailsuccess { get { return edStr.Inst.GetStr("union_sendmailsuccess"); } }
	[MLAttribute(Note = "", Example = "", Languages = (LanguageType.All), Inline = false)]
    public static string union_tree_gemless { get { return edStr.Inst.GetStr("union_tree_gemless"); } }
	[MLAttribute(Note = "", Example = "", Languages = (LanguageType.All), Inline = false)]
    public static string union_tree_goldless { get { return edStr.Inst.GetStr("union_tree_goldless"); } }
	[MLAttribute(Note = "", Example = "", Languages = (LanguageType.All), Inline = false)]
    public static string union_tree_reachmax { get { return edStr.Inst.GetStr("union_tree_reachmax"); } }
	[MLAttribute(Note = "", Example = "", Languages = (LanguageType.All), Inline = false)]
    public static string Union_UnionSkill { get { return edStr.Inst.GetStr("Union_UnionSkill"); } }
	[MLAttribute(Note = "", Example = "", Languages = (LanguageType.All), Inline = false)]
    public static string union_upgrade_ask { get { return edStr.Inst.GetStr("union_upgrade_ask"); } }
	[MLAttribute(Note = "", Example = "", Languages = (LanguageType.All), Inline = false)]
    public static string union_upgrade_text2 { get { return edStr.Inst.GetStr("union_upgrade_text2"); } }
	/// <summary>
	/// The digit is part of the key, not an index. For example, reading union_upgradeinfo_hall3
	/// calls GetStr with "union_upgradeinfo_hall3", and nothing derives it from the number 3. A
	/// caller choosing hall text by level must branch to one of the four properties hall1 to hall4,
	/// because there is no property that takes a level argument.
	/// </summary>
	[MLAttribute(Note = "", Example = "", Languages = (LanguageType.All), Inline = false)]
    public static string union_upgradeinfo_hall1 { get { return edStr.Inst.GetStr("union_upgradeinfo_hall1"); } }
	[MLAttribute(Note = "", Example = "", Languages = (LanguageType.All), Inline = false)]
    public static string union_upgradeinfo_hall2 { get { return edStr.Inst.GetStr("union_upgradeinfo_hall2"); } }
	[MLAttribute(Note = "", Example = "", Languages = (LanguageType.All), Inline = false)]
    public static string union_upgradeinfo_hall3 { get { return edStr.Inst.GetStr("union_upgradeinfo_hall3"); } }
	[MLAttribute(Note = "", Example = "", Languages = (LanguageType.All), Inline = false)]
    public static string union_upgradeinfo_hall4 { get { return edStr.Inst.GetStr("union_upgradeinfo_hall4"); } }
	[MLAttribute(Note = "", Example = "", Languages = (LanguageType.All), Inline = false)]
    public static string union_upgradeinfo_magic1 { get { return edStr.Inst.GetStr("union_upgradeinfo_magic1"); } }
	[MLAttribute(Note = "", Example = "", Languages = (LanguageType.All), Inline = false)]
    public static string union_upgradeinfo_research1 { get { return edStr.Inst.GetStr("union_upgradeinfo_research1"); } }
	[MLAttribute(Note = "", Example = "", Languages = (LanguageType.All), Inline = false)]
    public static string union_upgradeinfo_shiqijiacheng { get { return edStr.Inst.GetStr("union_upgradeinfo_shiqijiacheng"); } }
	[MLAttribute(Note = "", Example = "", Languages = (LanguageType.All), Inline = false)]
    public static string union_upgradeinfo_shop1 { get { return edStr.Inst.GetStr("union_upgradeinfo_shop1"); } }
	[MLAttribute(Note = "", Example = "", Languages = (LanguageType.All), Inline = false)]
    public static string union_upgradeinfo_tree1 { get { return edStr.Inst.GetStr("union_upgradeinfo_tree1"); } }
	[MLAttribute(Note = "", Example = "", Languages = (LanguageType.All), Inline = false)]
    public static string union_upgradeinfotitle { get { return edStr.Inst.GetStr("union_upgradeinfotitle"); } }
	[MLAttribute(Note = "", Example = "", Languages = (LanguageType.All), Inline = false)]
    public static string union_war_noquit { get { return edStr.Inst.GetStr("union_war_noquit"); } }
	/// <summary>
	/// From here on, keys drop the underscore after the prefix (unionaddapply, unionbossaddbei, and
	/// so on) and mix casings such as UnionRobNum and UnionShopName. A search for every
	/// union-related entry in this file therefore has to ignore both case and the separator, or
	/// some keys will be missed.
	/// </summary>
	[MLAttribute(Note = "", Example = "", Languages = (LanguageType.All), Inline = false)]
    public static string unionaddapply { get { return edStr.Inst.GetStr("unionaddapply"); } }
	[MLAttribute(Note = "", Example = "", Languages = (LanguageType.All), Inline = false)]
    public static string unionbossaddbei { get { return edStr.Inst.GetStr("unionbossaddbei"); } }
	[MLAttribute(Note = "", Example = "", Languages = (LanguageType.All), Inline = false)]
    public static string unionbosslefttime { get { return edStr.Inst.GetStr("unionbosslefttime"); } }
	[MLAttribute(Note = "", Example = "", Languages = (LanguageType.All), Inline = false)]
    public static string unionconstruct { get { return edStr.Inst.GetStr("unionconstruct"); } }
	[MLAttribute(Note = "", Example = "", Languages = (LanguageType.All), Inline = false)]
    public static string unionconstructdesc { get { return edStr.Inst.GetStr("unionconstructdesc"); } }
	[MLAttribute(Note = "", Example = "", Languages = (LanguageType.All), Inline = false)]
    public static string unioncreatefail { get { return edStr.Inst.GetStr("unioncreatefail"); } }
	[MLAttribute(Note = "", Example = "", Languages = (LanguageType.All), Inline = false)]
    public static string uniondescnoallow { get { return edStr.Inst.GetStr("uniondescnoallow"); } }
	[MLAttribute(Note = "", Example = "", Languages = (LanguageType.All), Inline = false)]
    public static string uniondonatecleartime { get { return edStr.Inst.GetStr("uniondonatecleartime"); } }
	[MLAttribute(Note = "", Example = "", Languages = (LanguageType.All), Inline = false)]
    public static string unionfindname { get { return edStr.Inst.GetStr("unionfindname"); } }
	[MLAttribute(Note = "", Example = "", Languages = (LanguageType.All), Inline = false)]
    public static string uniongemless { get { return edStr.Inst.GetStr("uniongemless"); } }
	[MLAttribute(Note = "", Example = "", Languages = (LanguageType.All), Inline = false)]
    public static string unionisfull { get { return edStr.Inst.GetStr("unionisfull"); } }
	[MLAttribute(Note = "", Example = "", Languages = (LanguageType.All), Inline = false)]
    public static string unionjob1nochangejob1 { get { return edStr.Inst.GetStr("unionjob1nochangejob1"); } }
	[MLAttribute(Note = "", Example = "", Languages = (LanguageType.All), Inline = false)]
    public static string unionnamenoallow { get { return edStr.Inst.GetStr("unionnamenoallow"); } }
	[MLAttribute(Note = "", Example = "", Languages = (LanguageType.All), Inline = false)]
    public static string unionnamesearch { get { return edStr.Inst.GetStr("unionnamesearch"); } }
	[MLAttribute(Note = "", Example = "", Languages = (LanguageType.All), Inline = false)]
    public static string unionnotfind { get { return edStr.Inst.GetStr("unionnotfind"); } }
	[MLAttribute(Note = "", Example = "", Languages = (LanguageType.All), Inline = false)]
    public static string unionrankrewardtime { get { return edStr.Inst.GetStr("unionrankrewardtime"); } }
	[MLAttribute(Note = "", Example = "", Languages = (LanguageType.All), Inline = false)]
    public static string unionrankrewardtimeunion { get { return edStr.Inst.GetStr("unionrankrewardtimeunion"); } }
	[MLAttribute(Note = "", Example = "", Languages = (LanguageType.All), Inline = false)]
    public static string unionrewardcangetrewrd { get { return edStr.Inst.GetStr("unionrewardcangetrewrd"); } }
	/// <summary>
	/// UnionRobNum and UnionStarCanRob return text only. No count or star value passes through
	/// them, so any number a message shows must be supplied by the code that displays it.
	/// </summary>
	[MLAttribute(Note = "", Example = "", Languages = (LanguageType.All), Inline = false)]
    public static string UnionRobNum { get { return edStr.Inst.GetStr("UnionRobNum"); } }
	[MLAttribute(Note = "", Example = "", Languages = (LanguageType.All), Inline = false)]
    public static string unionSamePosChangeFail { get { return edStr.Inst.GetStr("unionSamePosChangeFail"); } }
	[MLAttribute(Note = "", Example = "", Languages = (LanguageType.All), Inline = false)]
    public static string UnionShopName { get { return edStr.Inst.GetStr("UnionShopName"); } }
	[MLAttribute(Note = "", Example = "", Languages = (LanguageType.All), Inline = false)]
    public static string UnionShopText { get { return edStr.Inst.GetStr("UnionShopText"); } }
	[MLAttribute(Note = "", Example = "", Languages = (LanguageType.All), Inline = false)]
    public static string UnionShopUnlockSHopitem { get { return edStr.Inst.GetStr("UnionShopUnlockSHopitem"); } }
	[MLAttribute(Note = "", Example = "", Languages = (LanguageType.All), Inline = false)]
    public static string UnionStarCanRob { get { return edStr.Inst.GetStr("UnionStarCanRob"); } }
	[MLAttribute(Note = "", Example = "", Languages = (LanguageType.All), Inline = false)]
    public static string UnionStoreHelp { get { return edStr.Inst.GetStr("UnionStoreHelp"); } }
	[MLAttribute(Note = "", Example = "", Languages = (LanguageType.All), Inline = false)]
    public static string uniontreedonatelessvip1 { get { return edStr.Inst.GetStr("uniontreedonatelessvip1"); } }
	/// <summary>
	/// The nine UnionWarblue entries, DoubleKill through tribleKill, pair up suffix for suffix with
	/// the nine UnionWarred entries further down. When a suffix is added, removed or renamed on one
	/// side, the matching property and key on the other side must be changed as well to keep the
	/// two groups aligned one to one.
	/// </summary>
	[MLAttribute(Note = "", Example = "", Languages = (LanguageType.All), Inline = false)]
    public static string UnionWarblueDoubleKill { get { return edStr.Inst.GetStr("UnionWarblueDoubleKill"); } }
	[MLAttribute(Note = "", Example = "", Languages = (LanguageType.All), Inline = false)]
    public static string UnionWarblueDragonDead { get { return edStr.Inst.GetStr("UnionWarblueDragonDead"); } }
	[MLAttribute(Note = "", Example = "", Languages = (LanguageType.All), Inline = false)]
    public static string UnionWarblueHollyshit { get { return edStr.Inst.GetStr("UnionWarblueHollyshit"); } }
	[MLAttribute(Note = "", Example = "", Languages = (LanguageType.All), Inline = false)]
    public static string UnionWarbluePentaKill { get { return edStr.Inst.GetStr("UnionWarbluePentaKill"); } }
	[MLAttribute(Note = "", Example = "", Languages = (LanguageType.All), Inline = false)]
    public static string UnionWarblueplayerevent { get { return edStr.Inst.GetStr("UnionWarblueplayerevent"); } }
	[MLAttribute(Note = "", Example = "", Languages = (LanguageType.All), Inline = false)]
    public static string UnionWarblueplayereventBomb { get { return edStr.Inst.GetStr("UnionWarblueplayereventBomb"); } }
	[MLAttribute(Note = "", Example = "", Languages = (LanguageType.All), Inline = false)]
    public static string UnionWarblueplayerWiningover { get { return edStr.Inst.GetStr("UnionWarblueplayerWiningover"); } }
	[MLAttribute(Note = "", Example = "", Languages = (LanguageType.All), Inline = false)]
    public static string UnionWarblueQuatraKill { get { return edStr.Inst.GetStr("UnionWarblueQuatraKill"); } }
	[MLAttribute(Note = "", Example = "", Languages = (LanguageType.All), Inline = false)]
    public static string UnionWarbluetribleKill { get { return edStr.Inst.GetStr("UnionWarbluetribleKill"); } }
	/// <summary>
	/// UnionwarCishubuzu and Unionwarnotstart use a lowercase w, unlike the UnionWar entries around
	/// them. Because C# identifiers are case-sensitive, callers must write these names exactly as
	/// declared, and the key literal keeps the same casing.
	/// </summary>
	[MLAttribute(Note = "", Example = "", Languages = (LanguageType.All), Inline = false)]
    public static string UnionwarCishubuzu { get { return edStr.Inst.GetStr("UnionwarCishubuzu"); } }
	[MLAttribute(Note = "", Example = "", Languages = (LanguageType.All), Inline = false)]
    public static string UnionWarDragonAppear { get { return edStr.Inst.GetStr("UnionWarDragonAppear"); } }
	/// <summary>
	/// UnionWarisfinish, UnionWarisrunning and Unionwarnotstart are three separate lookups. Nothing
	/// in this class tracks the war's state, so the caller must pick the matching property from
	/// state it holds elsewhere.
	/// </summary>
	[MLAttribute(Note = "", Example = "", Languages = (LanguageType.All), Inline = false)]
    public static string UnionWarisfinish { get { return edStr.Inst.GetStr("UnionWarisfinish"); } }
	[MLAttribute(Note = "", Example = "", Languages = (LanguageType.All), Inline = false)]
    public static string UnionWarisrunning { get { return edStr.Inst.GetStr("UnionWarisrunning"); } }
	[MLAttribute(Note = "", Example = "", Languages = (LanguageType.All), Inline = false)]
    public static string Unionwarnotstart { get { return edStr.Inst.GetStr("Unionwarnotstart"); } }
	/// <summary>
	/// The red group repeats the blue group's nine suffixes in the same order, DoubleKill,
	/// DragonDead, Hollyshit, PentaKill, playerevent, playereventBomb, playerWiningover, QuatraKill
	/// and tribleKill. Each property differs from its blue counterpart only by the colour word in
	/// both its name and its key.
	/// </summary>
	[MLAttribute(Note = "", Example = "", Languages = (LanguageType.All), Inline = false)]
    public static string UnionWarredDoubleKill { get { return edStr.Inst.GetStr("UnionWarredDoubleKill"); } }
	[MLAttribute(Note = "", Example = "", Languages = (LanguageType.All), Inline = false)]
    public static string UnionWarredDragonDead { get { return edStr.Inst.GetStr("UnionWarredDragonDead"); } }
	[MLAttribute(Note = "", Example = "", Languages = (LanguageType.All), Inline = false)]
    public static string UnionWarredHollyshit { get { return edStr.Inst.GetStr("UnionWarredHollyshit"); } }
	[MLAttribute(Note = "", Example = "", Languages = (LanguageType.All), Inline = false)]
    public static string UnionWarredPentaKill { get { return edStr.Inst.GetStr("UnionWarredPentaKill"); } }
	[MLAttribute(Note = "", Example = "", Languages = (LanguageType.All), Inline = false)]
    public static string UnionWarredplayerevent { get { return edStr.Inst.GetStr("UnionWarredplayerevent"); } }
	[MLAttribute(Note = "", Example = "", Languages = (LanguageType.All), Inline = false)]
    public static string UnionWarredplayereventBomb { get { return edStr.Inst.GetStr("UnionWarredplayereventBomb"); } }
	[MLAttribute(Note = "", Example = "", Languages = (LanguageType.All), Inline = false)]
    public static string UnionWarredplayerWiningover { get { return edStr.Inst.GetStr("UnionWarredplayerWiningover"); } }
	[MLAttribute(Note = "", Example = "", Languages = (LanguageType.All), Inline = false)]
    public static string UnionWarredQuatraKill { get { return edStr.Inst.GetStr("UnionWarredQuatraKill"); } }
	[MLAttribute(Note = "", Example = "", Languages = (LanguageType.All), Inline = false)]
    public static string UnionWarredtribleKill { get { return edStr.Inst.GetStr("UnionWarredtribleKill"); } }
	[MLAttribute(Note = "", Example = "", Languages = (LanguageType.All), Inline = false)]
    public static string UnionWarWinTime { get { return edStr.Inst.GetStr("UnionWarWinTime"); } }
	/// <summary>
	/// UnlockByLevel and UnlockByLevel_Tip, like the AndVip pair below them, are linked only by
	/// naming. Each getter fetches its own key independently, so a caller that shows both texts
	/// makes two separate lookups, and renaming one member of a pair does not affect the other.
	/// </summary>
	[MLAttribute(Note = "", Example = "", Languages = (LanguageType.All), Inline = false)]
    public static string UnlockByLevel { get { return edStr.Inst.GetStr("UnlockByLevel"); } }
	[MLAttribute(Note = "", Example = "", Languages = (LanguageType.All), Inline = false)]
    public static string UnlockByLevel_Tip { get { return edStr.Inst.GetStr("UnlockByLevel_Tip"); } }
	[MLAttribute(Note = "", Example = "", Languages = (LanguageType.All), Inline = false)]
    public static string UnlockByLevelAndVip { get { return edStr.Inst.GetStr("UnlockByLevelAndVip"); } }
	[MLAttribute(Note = "", Example = "", Languages = (LanguageType.All), Inline = false)]
    public static string UnlockByLevelAndVip_Tip { get { return edStr.Inst.GetStr("UnlockByLevelAndVip_Tip"); } }
	/// <summary>
	/// UnlockResign and VipUnlockResign are independent keys. The getter does not check any level
	/// or VIP state; which text applies is decided entirely by whoever reads the property.
	/// </summary>
	[MLAttribute(Note = "", Example = "", Languages = (LanguageType.All), Inline = false)]
    public static string UnlockResign { get { return edStr.Inst.GetStr("UnlockResign"); } }
	[MLAttribute(Note = "", Example = "", Languages = (LanguageType.All), Inline = false)]
    public static string unlockunionskill { get { return edStr.Inst.GetStr("unlockunionskill"); } }
	/// <summary>
	/// up_need_diamond and up_need_soulstone return plain strings with no amount attached. A
	/// required quantity, for example 50, must be combined with the returned text by the caller.
	/// </summary>
	[MLAttribute(Note = "", Example = "", Languages = (LanguageType.All), Inline = false)]
    public static string up_need_diamond { get { return edStr.Inst.GetStr("up_need_diamond"); } }
	[MLAttribute(Note = "", Example = "", Languages = (LanguageType.All), Inline = false)]
    public static string up_need_soulstone { get { return edStr.Inst.GetStr("up_need_soulstone"); } }
	[MLAttribute(Note = "", Example = "", Languages = (LanguageType.All), Inline = false)]
    public static string vectornotice { get { return edStr.Inst.GetStr("vectornotice"); } }
	[MLAttribute(Note = "", Example = "", Languages = (LanguageType.All), Inline = false)]
    public static string vectornum { get { return edStr.Inst.GetStr("vectornum"); } }
	/// <summary>
	/// VeryHardModel1, VeryHardModelneedpass and VeryHardModelstr start with an uppercase V, while
	/// veryHardNeedPassAllHard starts with a lowercase v. These are distinct C# identifiers, so the
	/// casing must match exactly when referencing them.
	/// </summary>
	[MLAttribute(Note = "", Example = "", Languages = (LanguageType.All), Inline = false)]
    public static string VeryHardModel1 { get { return edStr.Inst.GetStr("VeryHardModel1"); } }
	[MLAttribute(Note = "", Example = "", Languages = (LanguageType.All), Inline = false)]
    public static string VeryHardModelneedpass { get { return edStr.Inst.GetStr("VeryHardModelneedpass"); } }
	[MLAttribute(Note = "", Example = "", Languages = (LanguageType.All), Inline = false)]
    public static string VeryHardModelstr { get { return edStr.Inst.GetStr("VeryHardModelstr"); } }
	[MLAttribute(Note = "", Example = "", Languages = (LanguageType.All), Inline = false)]
    public static string veryHardNeedPassAllHard { get { return edStr.Inst.GetStr("veryHardNeedPassAllHard"); } }
	[MLAttribute(Note = "", Example = "", Languages = (LanguageType.All), Inline = false)]
    public static string vigorcolling { get { return edStr.Inst.GetStr("vigorcolling"); } }
	/// <summary>
	/// As with the hall entries, the numbers in vipsuicong10 and vipsuicong20 are fixed parts of
	/// the key. There is no entry for any other value. Reading vipsuicong20 always calls GetStr
	/// with "vipsuicong20", regardless of any VIP level the caller holds.
	/// </summary>
	[MLAttribute(Note = "", Example = "", Languages = (LanguageType.All), Inline = false)]
    public static string vipsuicong10 { get { return edStr.Inst.GetStr("vipsuicong10"); } }
	[MLAttribute(Note = "", Example = "", Languages = (LanguageType.All), Inline = false)]
    public static string vipsuicong20 { get { return edStr.Inst.GetStr("vipsuicong20"); } }
	[MLAttribute(Note = "", Example = "", Languages = (LanguageType.All), Inline = false)]
    public static string VipTooLowToGetGift { get { return edStr.Inst.GetStr("VipTooLowToGetGift"); } }
	[MLAttribute(Note = "", Example = "", Languages = (LanguageType.All), Inline = false)]
    public static string VipUnlockOneBtnUpgrade { get { return edStr.Inst.GetStr("VipUnlockOneBtnUpgrade"); } }
	[MLAttribute(Note = "", Example = "", Languages = (LanguageType.All), Inline = false)]
    public static string VipUnlockResign { get { return edStr.Inst.GetStr("VipUnlockResign"); } }
	[MLAttribute(Note = "", Example = "", Languages = (LanguageType.All), Inline = false)]
    public static string vipzk { get { return edStr.Inst.GetStr("vipzk"); } }
	/// <summary>
	/// vipzk_en is the only entry in this file whose MLAttribute lists LanguageType.en instead of
	/// LanguageType.All. The getter ignores that field and always calls GetStr with "vipzk_en". Any
	/// language-based filtering therefore happens wherever MLAttribute is read, not in this
	/// property, and vipzk above remains a separate key.
	/// </summary>
	[MLAttribute(Note = "", Example = "", Languages = (LanguageType.en), Inline = false)]
    public static string vipzk_en { get { return edStr.Inst.GetStr("vipzk_en"); } }
	[MLAttribute(Note = "", Example = "", Languages = (LanguageType.All), Inline = false)]
    public static string warshiptext { get { return edStr.Inst.GetStr("warshiptext"); } }
	[MLAttribute(Note = "", Example = "", Languages = (LanguageType.All), Inline = false)]
    public static string washing_effect { get { return edStr.Inst.GetStr("washing_effect"); } }
	/// <summary>
	/// The last entry follows the same pattern as the rest. To add a string, declare another
	/// MLAttribute-tagged static getter in this class with a unique property name and a key literal
	/// that matches the entry GetStr should return.
	/// </summary>
	[MLAttribute(Note = "", Example = "", Languages = (LanguageType.All), Inline = false)]
    public static string WealthAcquireBetween { get { return edStr.Inst.GetStr("WealthAcquireBetween"); } }
	
}
