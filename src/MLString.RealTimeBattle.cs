public partial class MLString
{
/// <summary>
/// Every property below has the same shape: an MLAttribute with identical arguments, then a static
/// getter that hands one string literal to edStr.Inst.GetStr and returns the result directly. There
/// is no backing field, so each read does a fresh lookup and reflects whatever edStr.Inst yields at
/// that moment, not at class load.
/// </summary>
[MLAttribute(Languages = LanguageType.All, Example="", Inline=false, Note="")]
        public static string MineWarScoreRankTip => edStr.Inst.GetStr("MineWarScoreRankTip");

        /// <summary>
        /// The key literal matches the property name but is written out rather than taken with
        /// nameof. Renaming the property alone keeps the old key, so rename both together if the
        /// key should change with the name.
        /// </summary>
        [MLAttribute(Languages = LanguageType.All, Example="", Inline=false, Note="")]
        public static string MineWarScoreTitle => edStr.Inst.GetStr("MineWarScoreTitle");

        /// <summary>
        /// Being static, the property needs no MLString instance, but edStr.Inst must be non-null
        /// at read time. A null Inst would throw NullReferenceException when GetStr is called on
        /// it.
        /// </summary>
        [MLAttribute(Languages = LanguageType.All, Example="", Inline=false, Note="")]
        public static string MineWarUnionRank => edStr.Inst.GetStr("MineWarUnionRank");

        /// <summary>
        /// The literal goes to GetStr exactly as written, casing and underscores included. The
        /// getter does no trimming, lowering or other normalising of the key.
        /// </summary>
        [MLAttribute(Languages = LanguageType.All, Example="", Inline=false, Note="")]
        public static string MineWarUnionTitle => edStr.Inst.GetStr("MineWarUnionTitle");

        /// <summary>
        /// The expression body gives only a get accessor, so callers can read this text, but any
        /// attempt to assign it fails at compile time.
        /// </summary>
        [MLAttribute(Languages = LanguageType.All, Example="", Inline=false, Note="")]
        public static string MingZhong => edStr.Inst.GetStr("MingZhong");

        /// <summary>
        /// Entries here run in order of their lowercased names: minorcardtitle comes before
        /// mltext_1MRCSKYY because, after the shared 'm', 'i' sorts ahead of 'l'. Keeping that
        /// order makes the right place for a new key, and any duplicate, easy to find.
        /// </summary>
        [MLAttribute(Languages = LanguageType.All, Example="", Inline=false, Note="")]
        public static string minorcardtitle => edStr.Inst.GetStr("minorcardtitle");

        /// <summary>
        /// Everything after the mltext_ prefix is part of the key as written. The getter neither
        /// splits off the prefix nor reads meaning from the remaining characters.
        /// </summary>
        [MLAttribute(Languages = LanguageType.All, Example="", Inline=false, Note="")]
        public static string mltext_1MRCSKYY => edStr.Inst.GetStr("mltext_1MRCSKYY");

        /// <summary>
        /// The keys that start with mltext_1 are three independent lookups. None is built from
        /// another, so removing one leaves the rest unaffected.
        /// </summary>
        [MLAttribute(Languages = LanguageType.All, Example="", Inline=false, Note="")]
        public static string mltext_1SJBOSSH => edStr.Inst.GetStr("mltext_1SJBOSSH");

        [MLAttribute(Languages = LanguageType.All, Example="", Inline=false, Note="")]
        public static string mltext_1SSDZWSS => edStr.Inst.GetStr("mltext_1SSDZWSS");

        /// <summary>
        /// The attribute arguments on this entry are the same as on every other entry in the file.
        /// Within this file, only the property name and key tell entries apart.
        /// </summary>
        [MLAttribute(Languages = LanguageType.All, Example="", Inline=false, Note="")]
        public static string mltext_academy_rule => edStr.Inst.GetStr("mltext_academy_rule");

        /// <summary>
        /// Longer rule and description texts are fetched the same way as short labels. The getter
        /// sets no length limit and returns the result without change.
        /// </summary>
        [MLAttribute(Languages = LanguageType.All, Example="", Inline=false, Note="")]
        public static string mltext_crusade_rule_desc => edStr.Inst.GetStr("mltext_crusade_rule_desc");

        /// <summary>
        /// mltext_GHZSM1MZ falls between the crusade and pray keys because its 'G' is compared as
        /// 'g'. Upper-case letters do not move a key to the front.
        /// </summary>
        [MLAttribute(Languages = LanguageType.All, Example="", Inline=false, Note="")]
        public static string mltext_GHZSM1MZ => edStr.Inst.GetStr("mltext_GHZSM1MZ");

        [MLAttribute(Languages = LanguageType.All, Example="", Inline=false, Note="")]
        public static string mltext_pray_infodesc => edStr.Inst.GetStr("mltext_pray_infodesc");

        /// <summary>
        /// The value is not stored, so a caller that reads it inside a loop repeats the GetStr call
        /// on each pass. Holding it in a local avoids that, but the local will not follow later
        /// changes to what GetStr returns.
        /// </summary>
        [MLAttribute(Languages = LanguageType.All, Example="", Inline=false, Note="")]
        public static string mltext_score_help => edStr.Inst.GetStr("mltext_score_help");

        [MLAttribute(Languages = LanguageType.All, Example="", Inline=false, Note="")]
        public static string mltext_treehelp => edStr.Inst.GetStr("mltext_treehelp");

        /// <summary>
        /// No fallback text is supplied here. Whatever GetStr returns for this key, null included,
        /// is passed straight to the caller, who must handle it before use.
        /// </summary>
        [MLAttribute(Languages = LanguageType.All, Example="", Inline=false, Note="")]
        public static string mltext_unionboss_rule => edStr.Inst.GetStr("mltext_unionboss_rule");

        /// <summary>
        /// mltext_WoDePaiMing is the last mltext_ entry because its 'W', lowered to 'w', comes
        /// after the 'u' of mltext_unionboss_rule.
        /// </summary>
        [MLAttribute(Languages = LanguageType.All, Example="", Inline=false, Note="")]
        public static string mltext_WoDePaiMing => edStr.Inst.GetStr("mltext_WoDePaiMing");

        /// <summary>
        /// Lowercase, camel-case and Pascal-case keys sit side by side in this file. Each getter
        /// sends its own spelling unchanged, so the casing is part of the value looked up.
        /// </summary>
        [MLAttribute(Languages = LanguageType.All, Example="", Inline=false, Note="")]
        public static string mobaiwuxiaotext => edStr.Inst.GetStr("mobaiwuxiaotext");

        [MLAttribute(Languages = LanguageType.All, Example="", Inline=false, Note="")]
        public static string MoshenShopText => edStr.Inst.GetStr("MoshenShopText");

        /// <summary>
        /// mothcarddesc follows MoshenShopText because, with case ignored, 'mot' sorts after 'mos'.
        /// The two keys share nothing but their first letters.
        /// </summary>
        [MLAttribute(Languages = LanguageType.All, Example="", Inline=false, Note="")]
        public static string mothcarddesc => edStr.Inst.GetStr("mothcarddesc");

        [MLAttribute(Languages = LanguageType.All, Example="", Inline=false, Note="")]
        public static string mustinputunionname => edStr.Inst.GetStr("mustinputunionname");

        /// <summary>
        /// MystricShopText and MoshenShopText end in the same word yet are separate lookups. A
        /// shared suffix does not make one reuse the other's text.
        /// </summary>
        [MLAttribute(Languages = LanguageType.All, Example="", Inline=false, Note="")]
        public static string MystricShopText => edStr.Inst.GetStr("MystricShopText");

        [MLAttribute(Languages = LanguageType.All, Example="", Inline=false, Note="")]
        public static string mywholedamage => edStr.Inst.GetStr("mywholedamage");

        [MLAttribute(Languages = LanguageType.All, Example="", Inline=false, Note="")]
        public static string need_jq_complete => edStr.Inst.GetStr("need_jq_complete");

        /// <summary>
        /// newcall_buyed and newcall_buyed2 are two independent keys, and neither falls back to the
        /// other. The trailing 2 is just a character of the second literal, not an index the code
        /// computes.
        /// </summary>
        [MLAttribute(Languages = LanguageType.All, Example="", Inline=false, Note="")]
        public static string newcall_buyed => edStr.Inst.GetStr("newcall_buyed");

        [MLAttribute(Languages = LanguageType.All, Example="", Inline=false, Note="")]
        public static string newcall_buyed2 => edStr.Inst.GetStr("newcall_buyed2");

        /// <summary>
        /// The 3 in newcall_desc3 is only a character of the literal. No code here counts up to it
        /// or iterates over it.
        /// </summary>
        [MLAttribute(Languages = LanguageType.All, Example="", Inline=false, Note="")]
        public static string newcall_desc3 => edStr.Inst.GetStr("newcall_desc3");

        [MLAttribute(Languages = LanguageType.All, Example="", Inline=false, Note="")]
        public static string newcall_rewardmulti => edStr.Inst.GetStr("newcall_rewardmulti");

        /// <summary>
        /// The underscore decides the order here: every newcall_ key comes before newcallendtime1
        /// because '_' is character code 95 and 'e' is 101.
        /// </summary>
        [MLAttribute(Languages = LanguageType.All, Example="", Inline=false, Note="")]
        public static string newcallendtime1 => edStr.Inst.GetStr("newcallendtime1");

        [MLAttribute(Languages = LanguageType.All, Example="", Inline=false, Note="")]
        public static string newcallfinish => edStr.Inst.GetStr("newcallfinish");

        [MLAttribute(Languages = LanguageType.All, Example="", Inline=false, Note="")]
        public static string nextwin2reward1 => edStr.Inst.GetStr("nextwin2reward1");

        [MLAttribute(Languages = LanguageType.All, Example="", Inline=false, Note="")]
        public static string nickname2long => edStr.Inst.GetStr("nickname2long");

        [MLAttribute(Languages = LanguageType.All, Example="", Inline=false, Note="")]
        public static string Night => edStr.Inst.GetStr("Night");

        /// <summary>
        /// noaddtounion precedes NoBadWord because, once lowered, 'noa' comes before 'nob'. The
        /// capital B has no effect on placement.
        /// </summary>
        [MLAttribute(Languages = LanguageType.All, Example="", Inline=false, Note="")]
        public static string noaddtounion => edStr.Inst.GetStr("noaddtounion");

        [MLAttribute(Languages = LanguageType.All, Example="", Inline=false, Note="")]
        public static string NoBadWord => edStr.Inst.GetStr("NoBadWord");

        /// <summary>
        /// The getter takes no arguments, so the key, and therefore the request to GetStr, is
        /// identical for every caller wherever it is read.
        /// </summary>
        [MLAttribute(Languages = LanguageType.All, Example="", Inline=false, Note="")]
        public static string NoBaron => edStr.Inst.GetStr("NoBaron");

        [MLAttribute(Languages = LanguageType.All, Example="", Inline=false, Note="")]
        public static string nochangenamecardnotice => edStr.Inst.GetStr("nochangenamecardnotice");

        [MLAttribute(Languages = LanguageType.All, Example="", Inline=false, Note="")]
        public static string nocontroller => edStr.Inst.GetStr("nocontroller");

        [MLAttribute(Languages = LanguageType.All, Example="", Inline=false, Note="")]
        public static string nocurequip => edStr.Inst.GetStr("nocurequip");

        /// <summary>
        /// NoDragon and nodragonruby are distinct literals. NoDragon sorts first because, once
        /// lowered, it is a prefix of nodragonruby.
        /// </summary>
        [MLAttribute(Languages = LanguageType.All, Example="", Inline=false, Note="")]
        public static string NoDragon => edStr.Inst.GetStr("NoDragon");

        [MLAttribute(Languages = LanguageType.All, Example="", Inline=false, Note="")]
        public static string nodragonruby => edStr.Inst.GetStr("nodragonruby");

        /// <summary>
        /// Changing this literal, even by one letter, changes the key GetStr receives. The property
        /// name can be changed on its own without affecting the lookup.
        /// </summary>
        [MLAttribute(Languages = LanguageType.All, Example="", Inline=false, Note="")]
        public static string NoEnoughEquioForCombine => edStr.Inst.GetStr("NoEnoughEquioForCombine");

        [MLAttribute(Languages = LanguageType.All, Example="", Inline=false, Note="")]
        public static string noenoughfruit => edStr.Inst.GetStr("noenoughfruit");

        [MLAttribute(Languages = LanguageType.All, Example="", Inline=false, Note="")]
        public static string NoEquip => edStr.Inst.GetStr("NoEquip");

        [MLAttribute(Languages = LanguageType.All, Example="", Inline=false, Note="")]
        public static string nogonghuiopponent => edStr.Inst.GetStr("nogonghuiopponent");

        [MLAttribute(Languages = LanguageType.All, Example="", Inline=false, Note="")]
        public static string NoJobInUnion => edStr.Inst.GetStr("NoJobInUnion");

        /// <summary>
        /// Digits such as the 1 in nolessthan1hero and the 12 in NoMoneyToPrayIn12Gong are plain
        /// characters of the key. No count or limit is derived from them here.
        /// </summary>
        [MLAttribute(Languages = LanguageType.All, Example="", Inline=false, Note="")]
        public static string nolessthan1hero => edStr.Inst.GetStr("nolessthan1hero");

        [MLAttribute(Languages = LanguageType.All, Example="", Inline=false, Note="")]
        public static string NoMoneyToPrayIn12Gong => edStr.Inst.GetStr("NoMoneyToPrayIn12Gong");

        [MLAttribute(Languages = LanguageType.All, Example="", Inline=false, Note="")]
        public static string noranktext => edStr.Inst.GetStr("noranktext");

        /// <summary>
        /// normalrule comes before NormalStore because, after lowering, both share 'normal' and
        /// then 'r' (114) precedes 's' (115).
        /// </summary>
        [MLAttribute(Languages = LanguageType.All, Example="", Inline=false, Note="")]
        public static string normalrule => edStr.Inst.GetStr("normalrule");

        [MLAttribute(Languages = LanguageType.All, Example="", Inline=false, Note="")]
        public static string NormalStore => edStr.Inst.GetStr("NormalStore");

        [MLAttribute(Languages = LanguageType.All, Example="", Inline=false, Note="")]
        public static string NoRoundDesc => edStr.Inst.GetStr("NoRoundDesc");

        [MLAttribute(Languages = LanguageType.All, Example="", Inline=false, Note="")]
        public static string NotOccupied => edStr.Inst.GetStr("NotOccupied");

        /// <summary>
        /// The upper-case NO at the start of NOUnioncould is kept verbatim in both the name and the
        /// literal. Lowering it would still compile but would send a different key.
        /// </summary>
        [MLAttribute(Languages = LanguageType.All, Example="", Inline=false, Note="")]
        public static string NOUnioncould => edStr.Inst.GetStr("NOUnioncould");

        [MLAttribute(Languages = LanguageType.All, Example="", Inline=false, Note="")]
        public static string novipseven => edStr.Inst.GetStr("novipseven");

        /// <summary>
        /// nowprice and oldprice are separate entries that only look paired. Nothing here ties one
        /// to the other or keeps their texts in step.
        /// </summary>
        [MLAttribute(Languages = LanguageType.All, Example="", Inline=false, Note="")]
        public static string nowprice => edStr.Inst.GetStr("nowprice");

        [MLAttribute(Languages = LanguageType.All, Example="", Inline=false, Note="")]
        public static string Occupy => edStr.Inst.GetStr("Occupy");

        [MLAttribute(Languages = LanguageType.All, Example="", Inline=false, Note="")]
        public static string oldprice => edStr.Inst.GetStr("oldprice");

        [MLAttribute(Languages = LanguageType.All, Example="", Inline=false, Note="")]
        public static string OneKeyCombineGreen => edStr.Inst.GetStr("OneKeyCombineGreen");

        /// <summary>
        /// C# property names are case-sensitive, so a new key differing from an existing one only
        /// in case would compile and reach GetStr as a distinct string.
        /// </summary>
        [MLAttribute(Languages = LanguageType.All, Example="", Inline=false, Note="")]
        public static string open_need_diamond => edStr.Inst.GetStr("open_need_diamond");

        /// <summary>
        /// open_need_diamond sorts before OpenTreasureBoxTimes because, at the fifth character, '_'
        /// (95) is lower than 't' (116).
        /// </summary>
        [MLAttribute(Languages = LanguageType.All, Example="", Inline=false, Note="")]
        public static string OpenTreasureBoxTimes => edStr.Inst.GetStr("OpenTreasureBoxTimes");

        [MLAttribute(Languages = LanguageType.All, Example="", Inline=false, Note="")]
        public static string OrcRace => edStr.Inst.GetStr("OrcRace");

        [MLAttribute(Languages = LanguageType.All, Example="", Inline=false, Note="")]
        public static string panking_rewards => edStr.Inst.GetStr("panking_rewards");

        [MLAttribute(Languages = LanguageType.All, Example="", Inline=false, Note="")]
        public static string peakarenanickname => edStr.Inst.GetStr("peakarenanickname");

        [MLAttribute(Languages = LanguageType.All, Example="", Inline=false, Note="")]
        public static string peakarenaranktext => edStr.Inst.GetStr("peakarenaranktext");

        /// <summary>
        /// peakrule sorts before peakruledesc because a key that is a prefix of another comes first
        /// in this ordering.
        /// </summary>
        [MLAttribute(Languages = LanguageType.All, Example="", Inline=false, Note="")]
        public static string peakrankarea => edStr.Inst.GetStr("peakrankarea");

        [MLAttribute(Languages = LanguageType.All, Example="", Inline=false, Note="")]
        public static string peakrule => edStr.Inst.GetStr("peakrule");

        [MLAttribute(Languages = LanguageType.All, Example="", Inline=false, Note="")]
        public static string peakruledesc => edStr.Inst.GetStr("peakruledesc");

        /// <summary>
        /// phy_pen precedes physical_atk_rate because '_' at the fourth position is lower than 's'.
        /// The stat labels that follow return text only, with no value attached.
        /// </summary>
        [MLAttribute(Languages = LanguageType.All, Example="", Inline=false, Note="")]
        public static string phy_pen => edStr.Inst.GetStr("phy_pen");

        [MLAttribute(Languages = LanguageType.All, Example="", Inline=false, Note="")]
        public static string physical_atk_rate => edStr.Inst.GetStr("physical_atk_rate");

        [MLAttribute(Languages = LanguageType.All, Example="", Inline=false, Note="")]
        public static string physical_def_rate => edStr.Inst.GetStr("physical_def_rate");

        [MLAttribute(Languages = LanguageType.All, Example="", Inline=false, Note="")]
        public static string playerinfo_fp => edStr.Inst.GetStr("playerinfo_fp");

        [MLAttribute(Languages = LanguageType.All, Example="", Inline=false, Note="")]
        public static string PlayerisnotinthisUnion => edStr.Inst.GetStr("PlayerisnotinthisUnion");

        [MLAttribute(Languages = LanguageType.All, Example="", Inline=false, Note="")]
        public static string Playerjobbug => edStr.Inst.GetStr("Playerjobbug");

        /// <summary>
        /// power_desc1 to power_desc3 are three separate properties. No indexer or method builds
        /// the key from a number, so code that picks one by index must map the index to the
        /// property itself.
        /// </summary>
        [MLAttribute(Languages = LanguageType.All, Example="", Inline=false, Note="")]
        public static string power_desc1 => edStr.Inst.GetStr("power_desc1");

        [MLAttribute(Languages = LanguageType.All, Example="", Inline=false, Note="")]
        public static string power_desc2 => edStr.Inst.GetStr("power_desc2");

        [MLAttribute(Languages = LanguageType.All, Example="", Inline=false, Note="")]
        public static string power_desc3 => edStr.Inst.GetStr("power_desc3");

        [MLAttribute(Languages = LanguageType.All, Example="", Inline=false, Note="")]
        public static string PrayHelp => edStr.Inst.GetStr("PrayHelp");

        [MLAttribute(Languages = LanguageType.All, Example="", Inline=false, Note="")]
        public static string primaryskill => edStr.Inst.GetStr("primaryskill");

        [MLAttribute(Languages = LanguageType.All, Example="", Inline=false, Note="")]
        public static string privatechat => edStr.Inst.GetStr("privatechat");

        [MLAttribute(Languages = LanguageType.All, Example="", Inline=false, Note="")]
        public static string Promo => edStr.Inst.GetStr("Promo");

        [MLAttribute(Languages = LanguageType.All, Example="", Inline=false, Note="")]
        public static string putongjjc => edStr.Inst.GetStr("putongjjc");

        /// <summary>
        /// pvpscore_desc and pvpscore_name are linked only by their shared prefix. Each is fetched
        /// on its own, and nothing here keeps their texts consistent.
        /// </summary>
        [MLAttribute(Languages = LanguageType.All, Example="", Inline=false, Note="")]
        public static string pvpscore_desc => edStr.Inst.GetStr("pvpscore_desc");

        [MLAttribute(Languages = LanguageType.All, Example="", Inline=false, Note="")]
        public static string pvpscore_name => edStr.Inst.GetStr("pvpscore_name");

        /// <summary>
        /// pvpSelectHero sits between pvpscore_name and PvpShopName because, once lowered, 'sc'
        /// &lt; 'se' &lt; 'sh'.
        /// </summary>
        [MLAttribute(Languages = LanguageType.All, Example="", Inline=false, Note="")]
        public static string pvpSelectHero => edStr.Inst.GetStr("pvpSelectHero");

        [MLAttribute(Languages = LanguageType.All, Example="", Inline=false, Note="")]
        public static string PvpShopName => edStr.Inst.GetStr("PvpShopName");

        [MLAttribute(Languages = LanguageType.All, Example="", Inline=false, Note="")]
        public static string PvpShopText => edStr.Inst.GetStr("PvpShopText");

        /// <summary>
        /// These keys are used exactly as spelled, like every key here. The getter performs no
        /// translation or transformation and leaves all such work to GetStr.
        /// </summary>
        [MLAttribute(Languages = LanguageType.All, Example="", Inline=false, Note="")]
        public static string qingxianjiarugonghui => edStr.Inst.GetStr("qingxianjiarugonghui");

        [MLAttribute(Languages = LanguageType.All, Example="", Inline=false, Note="")]
        public static string qingyicidakong => edStr.Inst.GetStr("qingyicidakong");

        [MLAttribute(Languages = LanguageType.All, Example="", Inline=false, Note="")]
        public static string qubuzuan => edStr.Inst.GetStr("qubuzuan");

        [MLAttribute(Languages = LanguageType.All, Example="", Inline=false, Note="")]
        public static string quchongzhi => edStr.Inst.GetStr("quchongzhi");

        /// <summary>
        /// ranktext precedes reach_level_enter because 'a' &lt; 'e' at the second character.
        /// reach_level_enter in turn comes before reachlevel because '_' is lower than 'l'.
        /// </summary>
        [MLAttribute(Languages = LanguageType.All, Example="", Inline=false, Note="")]
        public static string ranktext => edStr.Inst.GetStr("ranktext");

        [MLAttribute(Languages = LanguageType.All, Example="", Inline=false, Note="")]
        public static string reach_level_enter => edStr.Inst.GetStr("reach_level_enter");

        [MLAttribute(Languages = LanguageType.All, Example="", Inline=false, Note="")]
        public static string reachlevel => edStr.Inst.GetStr("reachlevel");

        /// <summary>
        /// The five RealAnalyze entries share only a prefix. Each makes its own call, so showing
        /// all five runs GetStr five times.
        /// </summary>
        [MLAttribute(Languages = LanguageType.All, Example="", Inline=false, Note="")]
        public static string RealAnalyzeEnemyHarm => edStr.Inst.GetStr("RealAnalyzeEnemyHarm");

        [MLAttribute(Languages = LanguageType.All, Example="", Inline=false, Note="")]
        public static string RealAnalyzeKillNum => edStr.Inst.GetStr("RealAnalyzeKillNum");

        [MLAttribute(Languages = LanguageType.All, Example="", Inline=false, Note="")]
        public static string RealAnalyzeOwnHarm => edStr.Inst.GetStr("RealAnalyzeOwnHarm");

        [MLAttribute(Languages = LanguageType.All, Example="", Inline=false, Note="")]
        public static string RealAnalyzePlayer => edStr.Inst.GetStr("RealAnalyzePlayer");

        [MLAttribute(Languages = LanguageType.All, Example="", Inline=false, Note="")]
        public static string RealAnalyzeScore => edStr.Inst.GetStr("RealAnalyzeScore");

        /// <summary>
        /// RealModeFair and RealModeStrength are two unrelated lookups. Nothing here selects
        /// between them, so the caller decides which text to read.
        /// </summary>
        [MLAttribute(Languages = LanguageType.All, Example="", Inline=false, Note="")]
        public static string RealModeFair => edStr.Inst.GetStr("RealModeFair");

        [MLAttribute(Languages = LanguageType.All, Example="", Inline=false, Note="")]
        public static string RealModeStrength => edStr.Inst.GetStr("RealModeStrength");

        /// <summary>
        /// The RealTime_ entries that start here come before RealTimeCreateTeam because, with case
        /// ignored, '_' (95) sorts ahead of 'c' (99).
        /// </summary>
        [MLAttribute(Languages = LanguageType.All, Example="", Inline=false, Note="")]
        public static string RealTime_BattleRewardTitle => edStr.Inst.GetStr("RealTime_BattleRewardTitle");

        /// <summary>
        /// RealTime_Bettle is passed as spelled. It sorts after RealTime_BattleRewardTitle because
        /// 'e' follows 'a' as the second letter of that word.
        /// </summary>
        [MLAttribute(Languages = LanguageType.All, Example="", Inline=false, Note="")]
        public static string RealTime_Bettle => edStr.Inst.GetStr("RealTime_Bettle");

        /// <summary>
        /// Each of the three ClickMessage getters is independent, so adding a fourth means writing
        /// a new property with its own literal.
        /// </summary>
        [MLAttribute(Languages = LanguageType.All, Example="", Inline=false, Note="")]
        public static string RealTime_ClickMessage1 => edStr.Inst.GetStr("RealTime_ClickMessage1");

        [MLAttribute(Languages = LanguageType.All, Example="", Inline=false, Note="")]
        public static string RealTime_ClickMessage2 => edStr.Inst.GetStr("RealTime_ClickMessage2");

        [MLAttribute(Languages = LanguageType.All, Example="", Inline=false, Note="")]
        public static string RealTime_ClickMessage3 => edStr.Inst.GetStr("RealTime_ClickMessage3");

        /// <summary>
        /// RealTime_CurDegree, RealTime_Degree and RealTime_DegreeChange overlap in name only.
        /// Changing the text behind one key leaves the other two unaffected.
        /// </summary>
        [MLAttribute(Languages = LanguageType.All, Example="", Inline=false, Note="")]
        public static string RealTime_CurDegree => edStr.Inst.GetStr("RealTime_CurDegree");

        [MLAttribute(Languages = LanguageType.All, Example="", Inline=false, Note="")]
        public static string RealTime_CurScore => edStr.Inst.GetStr("RealTime_CurScore");

        [MLAttribute(Languages = LanguageType.All, Example="", Inline=false, Note="")]
        public static string RealTime_Degree => edStr.Inst.GetStr("RealTime_Degree");

        [MLAttribute(Languages = LanguageType.All, Example="", Inline=false, Note="")]
        public static string RealTime_DegreeChange => edStr.Inst.GetStr("RealTime_DegreeChange");

        [MLAttribute(Languages = LanguageType.All, Example="", Inline=false, Note="")]
        public static string RealTime_Info => edStr.Inst.GetStr("RealTime_Info");

        /// <summary>
        /// RealTime_NextScore and RealTime_OverScore are fetched independently of
        /// RealTime_CurScore, and no score value flows through these getters.
        /// </summary>
        [MLAttribute(Languages = LanguageType.All, Example="", Inline=false, Note="")]
        public static string RealTime_NextScore => edStr.Inst.GetStr("RealTime_NextScore");

        [MLAttribute(Languages = LanguageType.All, Example="", Inline=false, Note="")]
        public static string RealTime_OverScore => edStr.Inst.GetStr("RealTime_OverScore");

        [MLAttribute(Languages = LanguageType.All, Example="", Inline=false, Note="")]
        public static string RealTime_Power => edStr.Inst.GetStr("RealTime_Power");

        [MLAttribute(Languages = LanguageType.All, Example="", Inline=false, Note="")]
        public static string RealTime_Rank => edStr.Inst.GetStr("RealTime_Rank");

        [MLAttribute(Languages = LanguageType.All, Example="", Inline=false, Note="")]
        public static string RealTime_RewardTitle => edStr.Inst.GetStr("RealTime_RewardTitle");

        [MLAttribute(Languages = LanguageType.All, Example="", Inline=false, Note="")]
        public static string RealTime_Union => edStr.Inst.GetStr("RealTime_Union");

        /// <summary>
        /// RealTimeCreateTeam begins the run of keys without an underscore, which continues through
        /// RealTimeTeamSkillLimit.
        /// </summary>
        [MLAttribute(Languages = LanguageType.All, Example="", Inline=false, Note="")]
        public static string RealTimeCreateTeam => edStr.Inst.GetStr("RealTimeCreateTeam");

        /// <summary>
        /// realtimecurtime is all lowercase among Pascal-case neighbours. It falls after
        /// RealTimeCreateTeam because 'cu' sorts after 'cr' once case is ignored.
        /// </summary>
        [MLAttribute(Languages = LanguageType.All, Example="", Inline=false, Note="")]
        public static string realtimecurtime => edStr.Inst.GetStr("realtimecurtime");

        [MLAttribute(Languages = LanguageType.All, Example="", Inline=false, Note="")]
        public static string realtimedaytoomore => edStr.Inst.GetStr("realtimedaytoomore");

        /// <summary>
        /// RealTimeFriendExist2 is not formed by appending 2 at run time; both keys are whole
        /// literals. The shorter one sorts first because it is a prefix of the longer.
        /// </summary>
        [MLAttribute(Languages = LanguageType.All, Example="", Inline=false, Note="")]
        public static string RealTimeFriendExist => edStr.Inst.GetStr("RealTimeFriendExist");

        [MLAttribute(Languages = LanguageType.All, Example="", Inline=false, Note="")]
        public static string RealTimeFriendExist2 => edStr.Inst.GetStr("RealTimeFriendExist2");

        [MLAttribute(Languages = LanguageType.All, Example="", Inline=false, Note="")]
        public static string RealTimeFriendLackTip => edStr.Inst.GetStr("RealTimeFriendLackTip");

        [MLAttribute(Languages = LanguageType.All, Example="", Inline=false, Note="")]
        public static string RealTimeFriendNum => edStr.Inst.GetStr("RealTimeFriendNum");

        [MLAttribute(Languages = LanguageType.All, Example="", Inline=false, Note="")]
        public static string RealTimeHeroSetLimit => edStr.Inst.GetStr("RealTimeHeroSetLimit");

        [MLAttribute(Languages = LanguageType.All, Example="", Inline=false, Note="")]
        public static string RealTimeHomeLevelSet => edStr.Inst.GetStr("RealTimeHomeLevelSet");

        [MLAttribute(Languages = LanguageType.All, Example="", Inline=false, Note="")]
        public static string RealTimeHomeName => edStr.Inst.GetStr("RealTimeHomeName");

        [MLAttribute(Languages = LanguageType.All, Example="", Inline=false, Note="")]
        public static string RealTimeInviteLimit => edStr.Inst.GetStr("RealTimeInviteLimit");

        [MLAttribute(Languages = LanguageType.All, Example="", Inline=false, Note="")]
        public static string RealTimeJoinConditionTip => edStr.Inst.GetStr("RealTimeJoinConditionTip");

        [MLAttribute(Languages = LanguageType.All, Example="", Inline=false, Note="")]
        public static string RealTimeJoinTeam => edStr.Inst.GetStr("RealTimeJoinTeam");

        [MLAttribute(Languages = LanguageType.All, Example="", Inline=false, Note="")]
        public static string RealTimeMemberLevelLack => edStr.Inst.GetStr("RealTimeMemberLevelLack");

        [MLAttribute(Languages = LanguageType.All, Example="", Inline=false, Note="")]
        public static string RealTimeModeTimeLimit => edStr.Inst.GetStr("RealTimeModeTimeLimit");

        [MLAttribute(Languages = LanguageType.All, Example="", Inline=false, Note="")]
        public static string RealTimeNoTeamTip => edStr.Inst.GetStr("RealTimeNoTeamTip");

        /// <summary>
        /// Only the label text is fetched for RealTimePingValue. No ping measurement is read,
        /// stored or formatted here.
        /// </summary>
        [MLAttribute(Languages = LanguageType.All, Example="", Inline=false, Note="")]
        public static string RealTimePingValue => edStr.Inst.GetStr("RealTimePingValue");

        [MLAttribute(Languages = LanguageType.All, Example="", Inline=false, Note="")]
        public static string RealTimeRepalceClick => edStr.Inst.GetStr("RealTimeRepalceClick");

        [MLAttribute(Languages = LanguageType.All, Example="", Inline=false, Note="")]
        public static string RealTimeRewardTimes => edStr.Inst.GetStr("RealTimeRewardTimes");

        [MLAttribute(Languages = LanguageType.All, Example="", Inline=false, Note="")]
        public static string RealTimeShareContent => edStr.Inst.GetStr("RealTimeShareContent");

        [MLAttribute(Languages = LanguageType.All, Example="", Inline=false, Note="")]
        public static string RealTimeShop => edStr.Inst.GetStr("RealTimeShop");

        /// <summary>
        /// The Limit and CountDown names describe text keys only. MLString holds no limit value or
        /// timer in this file.
        /// </summary>
        [MLAttribute(Languages = LanguageType.All, Example="", Inline=false, Note="")]
        public static string RealTimeStartClickLimit => edStr.Inst.GetStr("RealTimeStartClickLimit");

        [MLAttribute(Languages = LanguageType.All, Example="", Inline=false, Note="")]
        public static string RealTimeStartCountDown => edStr.Inst.GetStr("RealTimeStartCountDown");

        [MLAttribute(Languages = LanguageType.All, Example="", Inline=false, Note="")]
        public static string RealTimeStartNumLimit => edStr.Inst.GetStr("RealTimeStartNumLimit");

        /// <summary>
        /// RealTimeTeamHome and RealTimeTeamHomeTitle are separate lookups. Neither is derived from
        /// the other by adding or stripping the Title suffix.
        /// </summary>
        [MLAttribute(Languages = LanguageType.All, Example="", Inline=false, Note="")]
        public static string RealTimeTeamHome => edStr.Inst.GetStr("RealTimeTeamHome");

        [MLAttribute(Languages = LanguageType.All, Example="", Inline=false, Note="")]
        public static string RealTimeTeamHomeTitle => edStr.Inst.GetStr("RealTimeTeamHomeTitle");

        [MLAttribute(Languages = LanguageType.All, Example="", Inline=false, Note="")]
        public static string RealTimeTeamLeader => edStr.Inst.GetStr("RealTimeTeamLeader");

        [MLAttribute(Languages = LanguageType.All, Example="", Inline=false, Note="")]
        public static string RealTimeTeamMember => edStr.Inst.GetStr("RealTimeTeamMember");

        /// <summary>
        /// RealTimeTeamShareName and RealTimeShareContent sit apart in the order because Team comes
        /// before Share in one key and not in the other.
        /// </summary>
        [MLAttribute(Languages = LanguageType.All, Example="", Inline=false, Note="")]
        public static string RealTimeTeamShareName => edStr.Inst.GetStr("RealTimeTeamShareName");

        [MLAttribute(Languages = LanguageType.All, Example="", Inline=false, Note="")]
        public static string RealTimeTeamSkillLimit => edStr.Inst.GetStr("RealTimeTeamSkillLimit");

        /// <summary>
        /// RealWaitPlayer follows all RealTime entries because, once lowered, 'realw' comes after
        /// 'realt'.
        /// </summary>
        [MLAttribute(Languages = LanguageType.All, Example="", Inline=false, Note="")]
        public static string RealWaitPlayer => edStr.Inst.GetStr("RealWaitPlayer");

        /// <summary>
        /// As the final entry, rechargeeverydayreward follows RealWaitPlayer because 'rec' sorts
        /// after 'rea'. A later addition goes wherever its lowercased name falls.
        /// </summary>
        [MLAttribute(Languages = LanguageType.All, Example="", Inline=false, Note="")]
        public static string rechargeeverydayreward => edStr.Inst.GetStr("rechargeeverydayreward");
}
