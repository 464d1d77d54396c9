public partial class MLString {
    /// <summary>
    /// Every property in this part has the same shape. It is a static string with only a getter,
    /// and its body passes a literal key to edStr.Inst.GetStr and returns the result without
    /// trimming or formatting it. The key matches the property name character for character.
    /// MLString keeps no field here, so each read does a fresh lookup. The attribute above is
    /// metadata that the getter never reads, so changing its arguments cannot change the returned
    /// text.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string rechargeeverydaytext {
        get {
            // The key is a string literal, so renaming the property with a refactoring tool leaves
            // this text unchanged. If property and key are meant to stay equal, both must be
            // edited by hand.
            return edStr.Inst.GetStr("rechargeeverydaytext");
        }
    }

    /// <summary>
    /// rechargefirstreward and rechargefirsttext share a prefix but are separate keys. Each getter
    /// passes only its own literal, so neither read is built from the other.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string rechargefirstreward {
        get {
            // edStr.Inst is read at the moment the getter runs. If Inst is null then, calling
            // GetStr on it throws NullReferenceException instead of returning a value.
            return edStr.Inst.GetStr("rechargefirstreward");
        }
    }

    /// <summary>
    /// The property has no setter, so callers cannot replace this text through MLString. Any change
    /// has to come from whatever edStr.Inst holds when the property is read.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string rechargefirsttext {
        get {
            return edStr.Inst.GetStr("rechargefirsttext");
        }
    }

    /// <summary>
    /// Refresh_All mixes an underscore with capitals. The literal keeps that form exactly because
    /// nothing normalises the key before GetStr.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string Refresh_All {
        get {
            // Because the lookup runs on each access, a caller that reads this once and caches the
            // string keeps that result. It will not see a later change in edStr.Inst until it
            // reads the property again.
            return edStr.Inst.GetStr("Refresh_All");
        }
    }

    /// <summary>
    /// relation_level0 through relation_level4 are five separate properties, not an indexed lookup.
    /// Code holding a numeric level has to pick one of them itself, and a level 5 would need its
    /// own property and key.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string relation_level0 {
        get {
            return edStr.Inst.GetStr("relation_level0");
        }
    }

    /// <summary>
    /// This is level 1 of the relation_level series. The key ends in the bare digit with no
    /// padding.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string relation_level1 {
        get {
            return edStr.Inst.GetStr("relation_level1");
        }
    }

    /// <summary>
    /// This is level 2 of the relation_level series. Its value comes from its own table entry.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string relation_level2 {
        get {
            return edStr.Inst.GetStr("relation_level2");
        }
    }

    /// <summary>
    /// This is level 3 of the relation_level series. Like its siblings, it is a plain pass-through
    /// getter.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string relation_level3 {
        get {
            return edStr.Inst.GetStr("relation_level3");
        }
    }

    /// <summary>
    /// relation_level4 is the highest level written in this part. A key built as "relation_level"
    /// plus a number above 4 has no matching property here.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string relation_level4 {
        get {
            return edStr.Inst.GetStr("relation_level4");
        }
    }

    /// <summary>
    /// relayrankitem1 carries a trailing digit. The digit is part of the key, not an argument.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string relayrankitem1 {
        get {
            return edStr.Inst.GetStr("relayrankitem1");
        }
    }

    /// <summary>
    /// rewarddesc01 and rewarddesc02 use two-digit, zero-padded suffixes. A key built as
    /// "rewarddesc" plus the integer 1 gives "rewarddesc1", which does not equal either literal.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string rewarddesc01 {
        get {
            return edStr.Inst.GetStr("rewarddesc01");
        }
    }

    /// <summary>
    /// rewarddesc02 is looked up on its own. The getter does not read rewarddesc01 or combine the
    /// two.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string rewarddesc02 {
        get {
            return edStr.Inst.GetStr("rewarddesc02");
        }
    }

    /// <summary>
    /// Rob_PerTimes, Rob_RewardTime and Rob_StartTime put an underscore after Rob, while RobAttrAdd
    /// and the members after it do not. The two groups are different keys.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string Rob_PerTimes {
        get {
            return edStr.Inst.GetStr("Rob_PerTimes");
        }
    }

    /// <summary>
    /// Rob_RewardTime is one of the three underscore keys in the Rob group. Keep the underscore
    /// when referencing it.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string Rob_RewardTime {
        get {
            return edStr.Inst.GetStr("Rob_RewardTime");
        }
    }

    /// <summary>
    /// Rob_StartTime and RobStartTime, further down, differ only by the underscore. Both exist as
    /// separate properties with separate keys, so callers should choose the one whose table entry
    /// holds the wanted text.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string Rob_StartTime {
        get {
            return edStr.Inst.GetStr("Rob_StartTime");
        }
    }

    /// <summary>
    /// RobAttrAdd starts the Rob keys that have no underscore. The casing inside the literal is
    /// kept exactly as written.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string RobAttrAdd {
        get {
            return edStr.Inst.GetStr("RobAttrAdd");
        }
    }

    /// <summary>
    /// RobMemberPower is a plain pass-through getter. Nothing about the text's content is checked
    /// here.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string RobMemberPower {
        get {
            return edStr.Inst.GetStr("RobMemberPower");
        }
    }

    /// <summary>
    /// RobOwnSideStarTip is resolved at read time. The returned string is whatever GetStr yields
    /// for this key.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string RobOwnSideStarTip {
        get {
            return edStr.Inst.GetStr("RobOwnSideStarTip");
        }
    }

    /// <summary>
    /// RobRankLimitTitle and RobRankStar share a prefix. Each still passes its full literal, so the
    /// prefix overlap has no effect on lookup.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string RobRankLimitTitle {
        get {
            return edStr.Inst.GetStr("RobRankLimitTitle");
        }
    }

    /// <summary>
    /// RobRankStar is a separate key from the RobStar members that follow. The word order in the
    /// name is part of the key.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string RobRankStar {
        get {
            return edStr.Inst.GetStr("RobRankStar");
        }
    }

    /// <summary>
    /// RobStarChallenge begins a run of RobStar keys. Each getter sends one fixed key, and there is
    /// no shared helper that builds the suffix.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string RobStarChallenge {
        get {
            return edStr.Inst.GetStr("RobStarChallenge");
        }
    }

    /// <summary>
    /// RobStarHelp comes from its own table entry. Editing this getter affects only this one text.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string RobStarHelp {
        get {
            return edStr.Inst.GetStr("RobStarHelp");
        }
    }

    /// <summary>
    /// RobStarLeft returns the raw stored string. Any placeholders in it are left for the caller to
    /// fill.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string RobStarLeft {
        get {
            return edStr.Inst.GetStr("RobStarLeft");
        }
    }

    /// <summary>
    /// RobStarLimitTip and RobStarNotSelectTip both end in Tip. They are still unrelated keys with
    /// no fallback between them.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string RobStarLimitTip {
        get {
            return edStr.Inst.GetStr("RobStarLimitTip");
        }
    }

    /// <summary>
    /// RobStarNotSelectTip keeps the capital S in Select inside the key. The literal must match the
    /// table exactly.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string RobStarNotSelectTip {
        get {
            return edStr.Inst.GetStr("RobStarNotSelectTip");
        }
    }

    /// <summary>
    /// RobStarNum passes through whatever GetStr yields. The getter does not convert or validate
    /// numbers.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string RobStarNum {
        get {
            return edStr.Inst.GetStr("RobStarNum");
        }
    }

    /// <summary>
    /// RobStarText is a plain lookup like the others. It has no special handling.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string RobStarText {
        get {
            return edStr.Inst.GetStr("RobStarText");
        }
    }

    /// <summary>
    /// RobStarTimes, RobStartTime and RobStarType differ by only a few letters, which makes them
    /// easy to mix up. Check the full literal when choosing one.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string RobStarTimes {
        get {
            return edStr.Inst.GetStr("RobStarTimes");
        }
    }

    /// <summary>
    /// This is the key without the underscore, distinct from Rob_StartTime above. Both are looked
    /// up independently.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string RobStartTime {
        get {
            return edStr.Inst.GetStr("RobStartTime");
        }
    }

    /// <summary>
    /// RobStarType ends the RobStar run. Its key differs from RobStarTimes only after "RobStarT".
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string RobStarType {
        get {
            return edStr.Inst.GetStr("RobStarType");
        }
    }

    /// <summary>
    /// RobTimeUseOutTip keeps its exact word order. Reordering the words would produce a different
    /// key.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string RobTimeUseOutTip {
        get {
            return edStr.Inst.GetStr("RobTimeUseOutTip");
        }
    }

    /// <summary>
    /// The key is sent exactly as the identifier is spelled. A successful lookup depends on that
    /// exact character sequence being present in the table.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string sangangwujiesuokunnanmoshi {
        get {
            return edStr.Inst.GetStr("sangangwujiesuokunnanmoshi");
        }
    }

    /// <summary>
    /// Saodangguanqia starts with a capital S, while saodangquan and the entries below do not. The
    /// literal keeps each identifier's own casing.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string Saodangguanqia {
        get {
            return edStr.Inst.GetStr("Saodangguanqia");
        }
    }

    /// <summary>
    /// saodangquan is a separate key from the saodangzuan group that follows. Only the last letters
    /// differ.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string saodangquan {
        get {
            return edStr.Inst.GetStr("saodangquan");
        }
    }

    /// <summary>
    /// saodangzuan is also the prefix of saodangzuanless and saodangzuanname. The full literal is
    /// passed each time, so the shared prefix does not matter to lookup.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string saodangzuan {
        get {
            return edStr.Inst.GetStr("saodangzuan");
        }
    }

    /// <summary>
    /// saodangzuanless has its own table entry. It is not derived from saodangzuan by adding a
    /// suffix at run time.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string saodangzuanless {
        get {
            return edStr.Inst.GetStr("saodangzuanless");
        }
    }

    /// <summary>
    /// saodangzuanname is a separate key and a separate read of edStr.Inst.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string saodangzuanname {
        get {
            return edStr.Inst.GetStr("saodangzuanname");
        }
    }

    /// <summary>
    /// Score is the shortest key in this part and is a prefix of every scorering key. The exact
    /// literal is passed, so there is no partial matching here.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string Score {
        get {
            return edStr.Inst.GetStr("Score");
        }
    }

    /// <summary>
    /// scoreringcurtime begins the lower-case scorering keys. Casing is kept exactly as written.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string scoreringcurtime {
        get {
            return edStr.Inst.GetStr("scoreringcurtime");
        }
    }

    /// <summary>
    /// scoreringfightpointadd is a simple pass-through. Any numbers in the text are filled in by
    /// callers, not here.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string scoreringfightpointadd {
        get {
            return edStr.Inst.GetStr("scoreringfightpointadd");
        }
    }

    /// <summary>
    /// scoreringfinishtime and scoreringneedtime are separate entries. Neither getter reads the
    /// other.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string scoreringfinishtime {
        get {
            return edStr.Inst.GetStr("scoreringfinishtime");
        }
    }

    /// <summary>
    /// scoreringneedtime comes from its own table entry, fetched fresh on each access.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string scoreringneedtime {
        get {
            return edStr.Inst.GetStr("scoreringneedtime");
        }
    }

    /// <summary>
    /// ScoreRingSeason uses capitals while the other scorering keys are lower case. The key keeps
    /// that form, so a lower-cased string built from it would not match this literal.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string ScoreRingSeason {
        get {
            return edStr.Inst.GetStr("ScoreRingSeason");
        }
    }

    /// <summary>
    /// scoreringtitle2 carries a bare digit suffix. The 2 is part of the key.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string scoreringtitle2 {
        get {
            return edStr.Inst.GetStr("scoreringtitle2");
        }
    }

    /// <summary>
    /// scoreringvictoryreward is a plain lookup with no extra handling.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string scoreringvictoryreward {
        get {
            return edStr.Inst.GetStr("scoreringvictoryreward");
        }
    }

    /// <summary>
    /// scoreringvictorytimes and scoreringvictorytimesinfo share a prefix. The longer key is its
    /// own entry and is not appended to the shorter one.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string scoreringvictorytimes {
        get {
            return edStr.Inst.GetStr("scoreringvictorytimes");
        }
    }

    /// <summary>
    /// scoreringvictorytimesinfo returns only this key's text. It does not combine it with
    /// scoreringvictorytimes.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string scoreringvictorytimesinfo {
        get {
            return edStr.Inst.GetStr("scoreringvictorytimesinfo");
        }
    }

    /// <summary>
    /// scoreringvigorless and scoreringvigorless2 are distinct keys. The getter does not pick
    /// between them based on any state.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string scoreringvigorless {
        get {
            return edStr.Inst.GetStr("scoreringvigorless");
        }
    }

    /// <summary>
    /// scoreringvigorless2 is a separate entry, and the trailing 2 is part of the literal.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string scoreringvigorless2 {
        get {
            return edStr.Inst.GetStr("scoreringvigorless2");
        }
    }

    /// <summary>
    /// scoreringvigorsupply is a plain pass-through, like its neighbours.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string scoreringvigorsupply {
        get {
            return edStr.Inst.GetStr("scoreringvigorsupply");
        }
    }

    /// <summary>
    /// SelectPartner is fetched on every read. Store the result in a local variable if it is used
    /// several times in a tight loop.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string SelectPartner {
        get {
            return edStr.Inst.GetStr("SelectPartner");
        }
    }

    /// <summary>
    /// sendphysical returns the stored text unchanged.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string sendphysical {
        get {
            return edStr.Inst.GetStr("sendphysical");
        }
    }

    /// <summary>
    /// seniorskill is a single fixed key with no parameters.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string seniorskill {
        get {
            return edStr.Inst.GetStr("seniorskill");
        }
    }

    /// <summary>
    /// Server_CannotEnter, Server_HasAccount and Server_Suggest share the Server_ prefix but are
    /// three independent lookups.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string Server_CannotEnter {
        get {
            return edStr.Inst.GetStr("Server_CannotEnter");
        }
    }

    /// <summary>
    /// Server_HasAccount keeps the underscore and casing of its identifier in the key.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string Server_HasAccount {
        get {
            return edStr.Inst.GetStr("Server_HasAccount");
        }
    }

    /// <summary>
    /// Server_Suggest is resolved only when read, like every member here.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string Server_Suggest {
        get {
            return edStr.Inst.GetStr("Server_Suggest");
        }
    }

    /// <summary>
    /// This identifier and its key use the same spelling, beginning "seeven". Renaming only one of
    /// them would break the match.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string seveentargetgotochuangguan {
        get {
            return edStr.Inst.GetStr("seveentargetgotochuangguan");
        }
    }

    /// <summary>
    /// SevenColorBlueHero and SevenColorPurpleHero are separate keys. No colour value is passed in
    /// to choose between them.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string SevenColorBlueHero {
        get {
            return edStr.Inst.GetStr("SevenColorBlueHero");
        }
    }

    /// <summary>
    /// SevenColorPurpleHero is a standalone lookup.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string SevenColorPurpleHero {
        get {
            return edStr.Inst.GetStr("SevenColorPurpleHero");
        }
    }

    /// <summary>
    /// The seven sevenday_ members spell out their numbers and are listed alphabetically: five,
    /// four, one, seven, six, three, two. Their position here says nothing about day order, and a
    /// day index has to be mapped to a name by the caller.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string sevenday_five {
        get {
            return edStr.Inst.GetStr("sevenday_five");
        }
    }

    /// <summary>
    /// sevenday_four is looked up by its word, not by a digit.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string sevenday_four {
        get {
            return edStr.Inst.GetStr("sevenday_four");
        }
    }

    /// <summary>
    /// sevenday_one is a key with the number spelled out, so "sevenday_1" is not this key.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string sevenday_one {
        get {
            return edStr.Inst.GetStr("sevenday_one");
        }
    }

    /// <summary>
    /// sevenday_seven is the seventh spelled-out entry in the series.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string sevenday_seven {
        get {
            return edStr.Inst.GetStr("sevenday_seven");
        }
    }

    /// <summary>
    /// sevenday_six is independent of its siblings and has its own entry.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string sevenday_six {
        get {
            return edStr.Inst.GetStr("sevenday_six");
        }
    }

    /// <summary>
    /// sevenday_three is a fixed literal key.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string sevenday_three {
        get {
            return edStr.Inst.GetStr("sevenday_three");
        }
    }

    /// <summary>
    /// sevenday_two ends the spelled-out series in this part.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string sevenday_two {
        get {
            return edStr.Inst.GetStr("sevenday_two");
        }
    }

    /// <summary>
    /// SevenDrawTimes and SevenGemDrawTimes differ only by Gem. Each reads its own entry.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string SevenDrawTimes {
        get {
            return edStr.Inst.GetStr("SevenDrawTimes");
        }
    }

    /// <summary>
    /// SevenFightingGuildBossTimes is a separate key from seventargetunionboss below. The two are
    /// not linked in code.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string SevenFightingGuildBossTimes {
        get {
            return edStr.Inst.GetStr("SevenFightingGuildBossTimes");
        }
    }

    /// <summary>
    /// SevenFiveStarHero and SevenThreeStarHero spell out the star count in the key itself.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string SevenFiveStarHero {
        get {
            return edStr.Inst.GetStr("SevenFiveStarHero");
        }
    }

    /// <summary>
    /// SevenFriendIntermercy keeps its exact spelling and casing in the literal.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string SevenFriendIntermercy {
        get {
            return edStr.Inst.GetStr("SevenFriendIntermercy");
        }
    }

    /// <summary>
    /// SevenGemDrawTimes is looked up independently of SevenDrawTimes.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string SevenGemDrawTimes {
        get {
            return edStr.Inst.GetStr("SevenGemDrawTimes");
        }
    }

    /// <summary>
    /// SevenHero is also the prefix of SevenHeroNum. Each passes its whole literal.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string SevenHero {
        get {
            return edStr.Inst.GetStr("SevenHero");
        }
    }

    /// <summary>
    /// SevenHeroNum returns raw text, and any count is supplied elsewhere.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string SevenHeroNum {
        get {
            return edStr.Inst.GetStr("SevenHeroNum");
        }
    }

    /// <summary>
    /// SevenOrangeHero sits alongside the colour keys above but is its own entry.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string SevenOrangeHero {
        get {
            return edStr.Inst.GetStr("SevenOrangeHero");
        }
    }

    /// <summary>
    /// SevenPvpRank is a plain pass-through.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string SevenPvpRank {
        get {
            return edStr.Inst.GetStr("SevenPvpRank");
        }
    }

    /// <summary>
    /// SevenScoreRing uses capitals, unlike the lower-case scorering keys. It is a separate entry.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string SevenScoreRing {
        get {
            return edStr.Inst.GetStr("SevenScoreRing");
        }
    }

    /// <summary>
    /// Each seventarget base key has a matching key ending in green. The two are fetched
    /// separately, and the getter never derives the green text from the base text.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string seventargetarenamatch {
        get {
            return edStr.Inst.GetStr("seventargetarenamatch");
        }
    }

    /// <summary>
    /// seventargetarenamatchgreen is the green counterpart of seventargetarenamatch, with its own
    /// literal.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string seventargetarenamatchgreen {
        get {
            return edStr.Inst.GetStr("seventargetarenamatchgreen");
        }
    }

    /// <summary>
    /// seventargetchuangguan is one key. The spelling seveentargetgotochuangguan above is a
    /// different one.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string seventargetchuangguan {
        get {
            return edStr.Inst.GetStr("seventargetchuangguan");
        }
    }

    /// <summary>
    /// seventargetheroguan pairs with seventargetheroguangreen below.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string seventargetheroguan {
        get {
            return edStr.Inst.GetStr("seventargetheroguan");
        }
    }

    /// <summary>
    /// seventargetheroguangreen is read independently of its base key.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string seventargetheroguangreen {
        get {
            return edStr.Inst.GetStr("seventargetheroguangreen");
        }
    }

    /// <summary>
    /// seventargetlevel pairs with seventargetlevelgreen.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string seventargetlevel {
        get {
            return edStr.Inst.GetStr("seventargetlevel");
        }
    }

    /// <summary>
    /// seventargetlevelgreen uses its own literal, and nothing is appended at run time.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string seventargetlevelgreen {
        get {
            return edStr.Inst.GetStr("seventargetlevelgreen");
        }
    }

    /// <summary>
    /// seventargetpvpwin pairs with seventargetpvpwingreen.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string seventargetpvpwin {
        get {
            return edStr.Inst.GetStr("seventargetpvpwin");
        }
    }

    /// <summary>
    /// seventargetpvpwingreen is a separate table entry.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string seventargetpvpwingreen {
        get {
            return edStr.Inst.GetStr("seventargetpvpwingreen");
        }
    }

    /// <summary>
    /// SevenTargetRechargeMoney uses capitals while seventargetrechargenum is lower case. Each
    /// literal keeps its own casing.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string SevenTargetRechargeMoney {
        get {
            return edStr.Inst.GetStr("SevenTargetRechargeMoney");
        }
    }

    /// <summary>
    /// seventargetrechargenum is independent of SevenTargetRechargeMoney.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string seventargetrechargenum {
        get {
            return edStr.Inst.GetStr("seventargetrechargenum");
        }
    }

    /// <summary>
    /// seventargettitle keys use two-digit, zero-padded suffixes, so a key built from an integer
    /// without padding would not match these literals.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string seventargettitle01 {
        get {
            return edStr.Inst.GetStr("seventargettitle01");
        }
    }

    /// <summary>
    /// seventargettitle02 is a fixed literal.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string seventargettitle02 {
        get {
            return edStr.Inst.GetStr("seventargettitle02");
        }
    }

    /// <summary>
    /// seventargettitle03 is read on its own.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string seventargettitle03 {
        get {
            return edStr.Inst.GetStr("seventargettitle03");
        }
    }

    /// <summary>
    /// seventargettitle07 is the highest-numbered title written in this part.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string seventargettitle07 {
        get {
            return edStr.Inst.GetStr("seventargettitle07");
        }
    }

    /// <summary>
    /// seventargetunionboss pairs with seventargetunionbossgreen.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string seventargetunionboss {
        get {
            return edStr.Inst.GetStr("seventargetunionboss");
        }
    }

    /// <summary>
    /// seventargetunionbossgreen is its own entry.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string seventargetunionbossgreen {
        get {
            return edStr.Inst.GetStr("seventargetunionbossgreen");
        }
    }

    /// <summary>
    /// seventargetzhanli pairs with seventargetzhanligreen.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string seventargetzhanli {
        get {
            return edStr.Inst.GetStr("seventargetzhanli");
        }
    }

    /// <summary>
    /// seventargetzhanligreen closes the green pairs.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string seventargetzhanligreen {
        get {
            return edStr.Inst.GetStr("seventargetzhanligreen");
        }
    }

    /// <summary>
    /// SevenThreeStarHero spells out the count, like SevenFiveStarHero.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string SevenThreeStarHero {
        get {
            return edStr.Inst.GetStr("SevenThreeStarHero");
        }
    }

    /// <summary>
    /// ShareReal_ChaoShen and ShareReal_MVP share a prefix and are separate lookups.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string ShareReal_ChaoShen {
        get {
            return edStr.Inst.GetStr("ShareReal_ChaoShen");
        }
    }

    /// <summary>
    /// ShareReal_MVP keeps its upper-case suffix in the key.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string ShareReal_MVP {
        get {
            return edStr.Inst.GetStr("ShareReal_MVP");
        }
    }

    /// <summary>
    /// shengji is a single lower-case key.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string shengji {
        get {
            return edStr.Inst.GetStr("shengji");
        }
    }

    /// <summary>
    /// shiergongchalleagetime is sent exactly as spelled.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string shiergongchalleagetime {
        get {
            return edStr.Inst.GetStr("shiergongchalleagetime");
        }
    }

    /// <summary>
    /// shilian is a plain pass-through.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string shilian {
        get {
            return edStr.Inst.GetStr("shilian");
        }
    }

    /// <summary>
    /// shishiduizhan and SSDZcishu below are distinct keys with no link in code.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string shishiduizhan {
        get {
            return edStr.Inst.GetStr("shishiduizhan");
        }
    }

    /// <summary>
    /// show_goldrushwave keeps its underscore.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string show_goldrushwave {
        get {
            return edStr.Inst.GetStr("show_goldrushwave");
        }
    }

    /// <summary>
    /// ShuangBei keeps its internal capital.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string ShuangBei {
        get {
            return edStr.Inst.GetStr("ShuangBei");
        }
    }

    /// <summary>
    /// SignInDesc is a standalone lookup.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string SignInDesc {
        get {
            return edStr.Inst.GetStr("SignInDesc");
        }
    }

    /// <summary>
    /// Skill_MinionTip1 and Skill_UnlockTip use an underscore after Skill, unlike skill23 and
    /// skill456.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string Skill_MinionTip1 {
        get {
            return edStr.Inst.GetStr("Skill_MinionTip1");
        }
    }

    /// <summary>
    /// Skill_UnlockTip is its own entry.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string Skill_UnlockTip {
        get {
            return edStr.Inst.GetStr("Skill_UnlockTip");
        }
    }

    /// <summary>
    /// In skill23 and skill456 the digits are part of the key. They are not passed in as arguments.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string skill23 {
        get {
            return edStr.Inst.GetStr("skill23");
        }
    }

    /// <summary>
    /// skill456 is a fixed literal.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string skill456 {
        get {
            return edStr.Inst.GetStr("skill456");
        }
    }

    /// <summary>
    /// The four SkillType_ members each return one fixed key. Code that maps a skill kind to text
    /// has to choose among them itself, because no lookup by kind exists in this part.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string SkillType_Active {
        get {
            return edStr.Inst.GetStr("SkillType_Active");
        }
    }

    /// <summary>
    /// SkillType_Minion is one of the four SkillType keys.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string SkillType_Minion {
        get {
            return edStr.Inst.GetStr("SkillType_Minion");
        }
    }

    /// <summary>
    /// SkillType_Passive is read independently.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string SkillType_Passive {
        get {
            return edStr.Inst.GetStr("SkillType_Passive");
        }
    }

    /// <summary>
    /// SkillType_Rage completes the SkillType group.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string SkillType_Rage {
        get {
            return edStr.Inst.GetStr("SkillType_Rage");
        }
    }

    /// <summary>
    /// Skip is a short key that is read fresh on each access.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string Skip {
        get {
            return edStr.Inst.GetStr("Skip");
        }
    }

    /// <summary>
    /// slavebutton_2main and slavebutton_2slave differ only in their last word. Each is a separate
    /// entry.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string slavebutton_2main {
        get {
            return edStr.Inst.GetStr("slavebutton_2main");
        }
    }

    /// <summary>
    /// slavebutton_2slave is the second key of that pair.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string slavebutton_2slave {
        get {
            return edStr.Inst.GetStr("slavebutton_2slave");
        }
    }

    /// <summary>
    /// slavecardtitile is sent exactly as the identifier is spelled.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string slavecardtitile {
        get {
            return edStr.Inst.GetStr("slavecardtitile");
        }
    }

    /// <summary>
    /// slaveunlock1 carries its digit in the key.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string slaveunlock1 {
        get {
            return edStr.Inst.GetStr("slaveunlock1");
        }
    }

    /// <summary>
    /// sociaty_job_to_apply and sociaty_job_to_inspire keep the same spelling as their identifiers.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string sociaty_job_to_apply {
        get {
            return edStr.Inst.GetStr("sociaty_job_to_apply");
        }
    }

    /// <summary>
    /// sociaty_job_to_inspire is looked up separately.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string sociaty_job_to_inspire {
        get {
            return edStr.Inst.GetStr("sociaty_job_to_inspire");
        }
    }

    /// <summary>
    /// spell_pen is a plain pass-through.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string spell_pen {
        get {
            return edStr.Inst.GetStr("spell_pen");
        }
    }

    /// <summary>
    /// SSDZcishu keeps its mixed casing in the literal.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string SSDZcishu {
        get {
            return edStr.Inst.GetStr("SSDZcishu");
        }
    }

    /// <summary>
    /// stage_complete_open is one fixed key.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string stage_complete_open {
        get {
            return edStr.Inst.GetStr("stage_complete_open");
        }
    }

    /// <summary>
    /// The StarUp_ keys use an underscore, while StarUpConsume and the members after it do not. The
    /// two groups are distinct.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string StarUp_Fail {
        get {
            return edStr.Inst.GetStr("StarUp_Fail");
        }
    }

    /// <summary>
    /// StarUp_Perment is sent exactly as spelled.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string StarUp_Perment {
        get {
            return edStr.Inst.GetStr("StarUp_Perment");
        }
    }

    /// <summary>
    /// StarUp_Top is its own entry.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string StarUp_Top {
        get {
            return edStr.Inst.GetStr("StarUp_Top");
        }
    }

    /// <summary>
    /// StarUp_WishStone_Lack contains two underscores, and both are part of the key.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string StarUp_WishStone_Lack {
        get {
            return edStr.Inst.GetStr("StarUp_WishStone_Lack");
        }
    }

    /// <summary>
    /// StarUpConsume begins the StarUp keys that have no underscore.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string StarUpConsume {
        get {
            return edStr.Inst.GetStr("StarUpConsume");
        }
    }

    /// <summary>
    /// StarUpLackItem is separate from StarUp_WishStone_Lack.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string StarUpLackItem {
        get {
            return edStr.Inst.GetStr("StarUpLackItem");
        }
    }

    /// <summary>
    /// StarUpNameChange is a standalone lookup.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string StarUpNameChange {
        get {
            return edStr.Inst.GetStr("StarUpNameChange");
        }
    }

    /// <summary>
    /// StarUpRedEquip is read fresh each time.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string StarUpRedEquip {
        get {
            return edStr.Inst.GetStr("StarUpRedEquip");
        }
    }

    /// <summary>
    /// strren is a short fixed key.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string strren {
        get {
            return edStr.Inst.GetStr("strren");
        }
    }

    /// <summary>
    /// SuggestionToGetMat and SuggestionToMakeMoney share a prefix but are separate entries.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string SuggestionToGetMat {
        get {
            return edStr.Inst.GetStr("SuggestionToGetMat");
        }
    }

    /// <summary>
    /// SuggestionToMakeMoney is independent of SuggestionToGetMat.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string SuggestionToMakeMoney {
        get {
            return edStr.Inst.GetStr("SuggestionToMakeMoney");
        }
    }

    /// <summary>
    /// SuiCongJiNengChuFa keeps its internal capitals in the key.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string SuiCongJiNengChuFa {
        get {
            return edStr.Inst.GetStr("SuiCongJiNengChuFa");
        }
    }

    /// <summary>
    /// Summon_Time keeps its underscore.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string Summon_Time {
        get {
            return edStr.Inst.GetStr("Summon_Time");
        }
    }

    /// <summary>
    /// SupremeFragmentDesc is a plain lookup.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string SupremeFragmentDesc {
        get {
            return edStr.Inst.GetStr("SupremeFragmentDesc");
        }
    }

    /// <summary>
    /// TakeDriver and TakeDriver2 are distinct keys. The 2 is part of the literal.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string TakeDriver {
        get {
            return edStr.Inst.GetStr("TakeDriver");
        }
    }

    /// <summary>
    /// TakeDriver2 is not built from TakeDriver.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string TakeDriver2 {
        get {
            return edStr.Inst.GetStr("TakeDriver2");
        }
    }

    /// <summary>
    /// TaoZhuangShuXing is sent exactly as written.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string TaoZhuangShuXing {
        get {
            return edStr.Inst.GetStr("TaoZhuangShuXing");
        }
    }

    /// <summary>
    /// The Text_ members embed letters and digits in their keys. They are used literally, and
    /// nothing in these getters parses them.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string Text_00ff00MianFei {
        get {
            return edStr.Inst.GetStr("Text_00ff00MianFei");
        }
    }

    /// <summary>
    /// Text_00ff00nF is a fixed literal.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string Text_00ff00nF {
        get {
            return edStr.Inst.GetStr("Text_00ff00nF");
        }
    }

    /// <summary>
    /// Text_00ff00nP differs from Text_00ff00nF by a single letter, so check the literal before
    /// reusing it.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string Text_00ff00nP {
        get {
            return edStr.Inst.GetStr("Text_00ff00nP");
        }
    }

    /// <summary>
    /// Text_0FFA500XiaYiJi1 is a fixed key taken literally.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string Text_0FFA500XiaYiJi1 {
        get {
            return edStr.Inst.GetStr("Text_0FFA500XiaYiJi1");
        }
    }

    /// <summary>
    /// Text_0Ji is a short Text_ key.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string Text_0Ji {
        get {
            return edStr.Inst.GetStr("Text_0Ji");
        }
    }

    /// <summary>
    /// Text_0THJSGJW is sent exactly as spelled.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string Text_0THJSGJW {
        get {
            return edStr.Inst.GetStr("Text_0THJSGJW");
        }
    }

    /// <summary>
    /// Text_0YQKPDJD is its own entry.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string Text_0YQKPDJD {
        get {
            return edStr.Inst.GetStr("Text_0YQKPDJD");
        }
    }

    /// <summary>
    /// Text_0Yue1Ri2Shi has digits inside the key itself. The getter supplies no values for them.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string Text_0Yue1Ri2Shi {
        get {
            return edStr.Inst.GetStr("Text_0Yue1Ri2Shi");
        }
    }

    [MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
    public static string Text_1PMSWZDZ {
        // Text_1PMSWZDZ is the last member in this part. Like every getter here, it returns
        // GetStr's result unchanged.
        get {
            return edStr.Inst.GetStr("Text_1PMSWZDZ");
        }
    }
}
