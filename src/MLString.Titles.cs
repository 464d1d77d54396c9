public partial class MLString
{
	/// <summary>
	/// Every property in this partial declaration follows one shape: a static read-only string
	/// whose getter passes a fixed key literal to edStr.Inst.GetStr and returns the result. Each
	/// MLAttribute here is identical: Languages set to LanguageType.All, Example and Note empty,
	/// and Inline false. A new entry can copy this attribute and property pair, changing only the
	/// name and the literal.
	/// </summary>
	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string diamonrename
	{
		get
		{
			// No value is stored on MLString. Each read of diamonrename reaches edStr.Inst again,
			// so it returns whatever the lookup yields at the moment of that read. Code that reads
			// the same property many times in a loop repeats the lookup each time and can keep the
			// result in a local.
			return edStr.Inst.GetStr("diamonrename");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string sevendayunlock
	{
		get
		{
			// The key literal is the only link between this property and its entry. Renaming the
			// property leaves the lookup unchanged, while editing the literal points the getter at
			// a different entry.
			return edStr.Inst.GetStr("sevendayunlock");
		}
	}

	/// <summary>
	/// equipsite1 to equipsite6 are six separate properties with six separate keys, not one indexed
	/// lookup. Code that needs one of them by a number must map that number to the property itself,
	/// and a seventh needs both a new property and a new key.
	/// </summary>
	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string equipsite1
	{
		get
		{
			// The getter returns GetStr's result with no null or empty check of its own. Whatever
			// the lookup returns for an absent or blank entry reaches the caller unchanged.
			return edStr.Inst.GetStr("equipsite1");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string equipsite2
	{
		get
		{
			return edStr.Inst.GetStr("equipsite2");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string equipsite3
	{
		get
		{
			return edStr.Inst.GetStr("equipsite3");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string equipsite4
	{
		get
		{
			return edStr.Inst.GetStr("equipsite4");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string equipsite5
	{
		get
		{
			// The equipsite getters differ only in the digit of their literals. When a neighbour
			// is copied to add an entry, both the property name and that digit must change, or the
			// new property reads the old key.
			return edStr.Inst.GetStr("equipsite5");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string equipsite6
	{
		get
		{
			return edStr.Inst.GetStr("equipsite6");
		}
	}

	/// <summary>
	/// YseraStr keeps the Str suffix in its key as well as its name. The literal passed on is the
	/// full "YseraStr", not "Ysera".
	/// </summary>
	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string YseraStr
	{
		get
		{
			return edStr.Inst.GetStr("YseraStr");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string jeweldrop
	{
		get
		{
			return edStr.Inst.GetStr("jeweldrop");
		}
	}

	/// <summary>
	/// equipRelationScore1 through equipRelationScore5 form a run that stops at 5. Nothing in this
	/// code builds the key from a number, so callers choose among them by property name.
	/// </summary>
	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string equipRelationScore1
	{
		get
		{
			return edStr.Inst.GetStr("equipRelationScore1");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string equipRelationScore2
	{
		get
		{
			return edStr.Inst.GetStr("equipRelationScore2");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string equipRelationScore3
	{
		get
		{
			return edStr.Inst.GetStr("equipRelationScore3");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string equipRelationScore4
	{
		get
		{
			return edStr.Inst.GetStr("equipRelationScore4");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string equipRelationScore5
	{
		get
		{
			// This is the highest-numbered key in its run. This getter never falls back to a
			// lower-numbered key; it asks only for its own literal.
			return edStr.Inst.GetStr("equipRelationScore5");
		}
	}

	/// <summary>
	/// The vipinfo_desc_ keys from here down to vipinfo_desc_reset_tower share a prefix but are
	/// each fetched on their own. The prefix is part of every literal, so an entry stored without
	/// it would not match these keys.
	/// </summary>
	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string vipinfo_desc_buy_action_point
	{
		get
		{
			return edStr.Inst.GetStr("vipinfo_desc_buy_action_point");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string vipinfo_desc_exchange_gold
	{
		get
		{
			return edStr.Inst.GetStr("vipinfo_desc_exchange_gold");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string vipinfo_desc_reset_elite_story
	{
		get
		{
			return edStr.Inst.GetStr("vipinfo_desc_reset_elite_story");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string vipinfo_desc_buy_pm_match
	{
		get
		{
			return edStr.Inst.GetStr("vipinfo_desc_buy_pm_match");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string vipinfo_desc_refresh_shop
	{
		get
		{
			return edStr.Inst.GetStr("vipinfo_desc_refresh_shop");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string vipinfo_desc_refresh_chall_match
	{
		get
		{
			return edStr.Inst.GetStr("vipinfo_desc_refresh_chall_match");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string vipinfo_desc_retroactive
	{
		get
		{
			return edStr.Inst.GetStr("vipinfo_desc_retroactive");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string vipinfo_desc_gold_rush_times
	{
		get
		{
			return edStr.Inst.GetStr("vipinfo_desc_gold_rush_times");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string vipinfo_desc_reset_diff_story
	{
		get
		{
			// vipinfo_desc_reset_diff_story and vipinfo_desc_reset_elite_story, above, differ only
			// in the middle word of the literal. Swapping the two literals would swap the texts
			// the two properties return.
			return edStr.Inst.GetStr("vipinfo_desc_reset_diff_story");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string vipinfo_desc_reset_tower
	{
		get
		{
			return edStr.Inst.GetStr("vipinfo_desc_reset_tower");
		}
	}

	/// <summary>
	/// vipinfo_daygift_desc, vipinfo_daygift_title and vipinfo_spgift_title do not use the
	/// vipinfo_desc_ prefix. Their literals put desc or title at the end instead.
	/// </summary>
	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string vipinfo_daygift_desc
	{
		get
		{
			return edStr.Inst.GetStr("vipinfo_daygift_desc");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string vipinfo_daygift_title
	{
		get
		{
			return edStr.Inst.GetStr("vipinfo_daygift_title");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string vipinfo_spgift_title
	{
		get
		{
			return edStr.Inst.GetStr("vipinfo_spgift_title");
		}
	}

	/// <summary>
	/// washequip_no_special and washequip_no_tmp are two distinct keys. Each getter asks only for
	/// its own, so either text can change in its entry without any change to this code.
	/// </summary>
	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string washequip_no_special
	{
		get
		{
			return edStr.Inst.GetStr("washequip_no_special");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string washequip_no_tmp
	{
		get
		{
			return edStr.Inst.GetStr("washequip_no_tmp");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string equip_upgrade_top_level
	{
		get
		{
			return edStr.Inst.GetStr("equip_upgrade_top_level");
		}
	}

	/// <summary>
	/// Keys in this declaration mix snake_case, camelCase and PascalCase, and each property keeps
	/// the exact casing of its literal. That casing reaches GetStr as written, so any comparison
	/// the lookup makes sees it unchanged.
	/// </summary>
	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string stage_info_main_sweep_unlock
	{
		get
		{
			return edStr.Inst.GetStr("stage_info_main_sweep_unlock");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string chapter_unlock
	{
		get
		{
			return edStr.Inst.GetStr("chapter_unlock");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string combine_needless
	{
		get
		{
			return edStr.Inst.GetStr("combine_needless");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string noneedreborn
	{
		get
		{
			return edStr.Inst.GetStr("noneedreborn");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string skillnogthero
	{
		get
		{
			return edStr.Inst.GetStr("skillnogthero");
		}
	}

	/// <summary>
	/// towerNextLevel, towerPower, towerResetUseDiamond, towerResetWarning and towerHelp are
	/// declared together here. Further tower keys (towerMaxLevel, towerFirst, towerNumber,
	/// towerMaxLevelBanSweep, towerMaxLevelWarning) appear later, so a search by that prefix finds
	/// matches in two places.
	/// </summary>
	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string towerNextLevel
	{
		get
		{
			return edStr.Inst.GetStr("towerNextLevel");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string towerPower
	{
		get
		{
			return edStr.Inst.GetStr("towerPower");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string towerResetUseDiamond
	{
		get
		{
			return edStr.Inst.GetStr("towerResetUseDiamond");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string towerResetWarning
	{
		get
		{
			return edStr.Inst.GetStr("towerResetWarning");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string towerHelp
	{
		get
		{
			return edStr.Inst.GetStr("towerHelp");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string second_recharge_title
	{
		get
		{
			return edStr.Inst.GetStr("second_recharge_title");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string shilianlocklevel
	{
		get
		{
			return edStr.Inst.GetStr("shilianlocklevel");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string lawchaosnotice
	{
		get
		{
			return edStr.Inst.GetStr("lawchaosnotice");
		}
	}

	/// <summary>
	/// Here the property name and the key differ: yizhenwang reads the key
	/// "uiroot_crusade_mltext_YiZhenWang". It is the only property in this declaration whose key is
	/// not its own name. A search for the key text finds this getter, but a search for "yizhenwang"
	/// among the keys does not.
	/// </summary>
	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string yizhenwang
	{
		get
		{
			return edStr.Inst.GetStr("uiroot_crusade_mltext_YiZhenWang");
		}
	}

	/// <summary>
	/// The HuodongRankItem keys are split across this declaration. FightPoint and Time are declared
	/// here, and Draw, Point, Score, Mine, DrawDesc and ScoreDesc come further down, each as its
	/// own literal.
	/// </summary>
	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string HuodongRankItemFightPoint
	{
		get
		{
			return edStr.Inst.GetStr("HuodongRankItemFightPoint");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string HuodongRankItemTime
	{
		get
		{
			return edStr.Inst.GetStr("HuodongRankItemTime");
		}
	}

	/// <summary>
	/// BanUser and BackPackProps start with a capital in both the name and the key, unlike most of
	/// their neighbours. The key copies the name's casing exactly.
	/// </summary>
	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string BanUser
	{
		get
		{
			return edStr.Inst.GetStr("BanUser");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string BackPackProps
	{
		get
		{
			return edStr.Inst.GetStr("BackPackProps");
		}
	}

	/// <summary>
	/// The form keys (formpower, formlevel, formcount, formChara, formSlave, formSlaveFull,
	/// formUnlock, formTeamMax, formHeroUp, formTeamNoNull) mix lowercase and camelCase after the
	/// prefix. Each literal keeps that casing as written.
	/// </summary>
	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string formpower
	{
		get
		{
			return edStr.Inst.GetStr("formpower");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string formlevel
	{
		get
		{
			return edStr.Inst.GetStr("formlevel");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string formcount
	{
		get
		{
			return edStr.Inst.GetStr("formcount");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string formChara
	{
		get
		{
			return edStr.Inst.GetStr("formChara");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string formSlave
	{
		get
		{
			return edStr.Inst.GetStr("formSlave");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string formSlaveFull
	{
		get
		{
			return edStr.Inst.GetStr("formSlaveFull");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string formUnlock
	{
		get
		{
			return edStr.Inst.GetStr("formUnlock");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string formTeamMax
	{
		get
		{
			return edStr.Inst.GetStr("formTeamMax");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string formHeroUp
	{
		get
		{
			return edStr.Inst.GetStr("formHeroUp");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string formTeamNoNull
	{
		get
		{
			return edStr.Inst.GetStr("formTeamNoNull");
		}
	}

	/// <summary>
	/// drawcardanypercent1 and drawcardanypercent2 are the only two keys of their series here. The
	/// digit is fixed text in the key, not a parameter.
	/// </summary>
	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string drawcardanypercent1
	{
		get
		{
			return edStr.Inst.GetStr("drawcardanypercent1");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string drawcardanypercent2
	{
		get
		{
			return edStr.Inst.GetStr("drawcardanypercent2");
		}
	}

	/// <summary>
	/// fightfloatnotice1 to fightfloatnotice3 are three fixed properties whose getters take no
	/// arguments. A fourth would need its own property and its own key.
	/// </summary>
	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string fightfloatnotice1
	{
		get
		{
			return edStr.Inst.GetStr("fightfloatnotice1");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string fightfloatnotice2
	{
		get
		{
			return edStr.Inst.GetStr("fightfloatnotice2");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string fightfloatnotice3
	{
		get
		{
			return edStr.Inst.GetStr("fightfloatnotice3");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string worldchatlock
	{
		get
		{
			return edStr.Inst.GetStr("worldchatlock");
		}
	}

	/// <summary>
	/// Speed3Need1 has digits both inside and at the end of its key. Both are literal text passed
	/// to GetStr, not values filled in at run time.
	/// </summary>
	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Speed3Need1
	{
		get
		{
			return edStr.Inst.GetStr("Speed3Need1");
		}
	}

	/// <summary>
	/// Each titleattr_ property from here down to titleattr_both_def fetches one fixed key.
	/// titleattr_both_atk and titleattr_both_def are separate keys, not built from the physical and
	/// magic ones.
	/// </summary>
	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string titleattr_physical_atk
	{
		get
		{
			return edStr.Inst.GetStr("titleattr_physical_atk");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string titleattr_physical_def
	{
		get
		{
			return edStr.Inst.GetStr("titleattr_physical_def");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string titleattr_magic_atk
	{
		get
		{
			return edStr.Inst.GetStr("titleattr_magic_atk");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string titleattr_magic_def
	{
		get
		{
			return edStr.Inst.GetStr("titleattr_magic_def");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string titleattr_life
	{
		get
		{
			return edStr.Inst.GetStr("titleattr_life");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string titleattr_both_atk
	{
		get
		{
			return edStr.Inst.GetStr("titleattr_both_atk");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string titleattr_both_def
	{
		get
		{
			return edStr.Inst.GetStr("titleattr_both_def");
		}
	}

	/// <summary>
	/// title_noget, title_geted and title_current use a title_ prefix without "attr". They are
	/// distinct from the titleattr_ keys above even though the names start alike.
	/// </summary>
	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string title_noget
	{
		get
		{
			return edStr.Inst.GetStr("title_noget");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string title_geted
	{
		get
		{
			return edStr.Inst.GetStr("title_geted");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string title_current
	{
		get
		{
			return edStr.Inst.GetStr("title_current");
		}
	}

	/// <summary>
	/// titleattrall_atk, titleattrall_def, titleattrall_mdef and titleattrall_life include no matk
	/// entry, while the later run with a trailing 1 does have titleattrall_matk1. The two runs are
	/// separate key sets, and adding the digit selects a different string.
	/// </summary>
	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string titleattrall_atk
	{
		get
		{
			return edStr.Inst.GetStr("titleattrall_atk");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string titleattrall_def
	{
		get
		{
			return edStr.Inst.GetStr("titleattrall_def");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string titleattrall_mdef
	{
		get
		{
			return edStr.Inst.GetStr("titleattrall_mdef");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string titleattrall_life
	{
		get
		{
			return edStr.Inst.GetStr("titleattrall_life");
		}
	}

	/// <summary>
	/// peakarenanickname1 is the only key with this prefix here. Its trailing 1 is part of the
	/// literal.
	/// </summary>
	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string peakarenanickname1
	{
		get
		{
			return edStr.Inst.GetStr("peakarenanickname1");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string towerMaxLevel
	{
		get
		{
			return edStr.Inst.GetStr("towerMaxLevel");
		}
	}

	/// <summary>
	/// giftViplimit writes Vip with a capital V, while the vipinfo_ keys above use lowercase. Each
	/// literal is kept as written.
	/// </summary>
	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string giftViplimit
	{
		get
		{
			return edStr.Inst.GetStr("giftViplimit");
		}
	}

	/// <summary>
	/// onlineRewardGet, onlineRewardAll and onlineRewardHaveReward are separate keys.
	/// label_OnLinegetreward, further down, is another key again, with a label_ prefix and
	/// different casing.
	/// </summary>
	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string onlineRewardGet
	{
		get
		{
			return edStr.Inst.GetStr("onlineRewardGet");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string onlineRewardAll
	{
		get
		{
			return edStr.Inst.GetStr("onlineRewardAll");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string onlineRewardHaveReward
	{
		get
		{
			return edStr.Inst.GetStr("onlineRewardHaveReward");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string towerFirst
	{
		get
		{
			return edStr.Inst.GetStr("towerFirst");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string towerNumber
	{
		get
		{
			return edStr.Inst.GetStr("towerNumber");
		}
	}

	/// <summary>
	/// towerMaxLevelBanSweep and towerMaxLevelWarning both begin with the text of the towerMaxLevel
	/// key above. Each is still its own literal and returns its own entry.
	/// </summary>
	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string towerMaxLevelBanSweep
	{
		get
		{
			return edStr.Inst.GetStr("towerMaxLevelBanSweep");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string towerMaxLevelWarning
	{
		get
		{
			return edStr.Inst.GetStr("towerMaxLevelWarning");
		}
	}

	/// <summary>
	/// teamSlaveNo, teamSlaveUnlock and teamSlaveNum are separate from the formSlave and
	/// formSlaveFull keys above, even though the names overlap.
	/// </summary>
	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string teamSlaveNo
	{
		get
		{
			return edStr.Inst.GetStr("teamSlaveNo");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string teamSlaveUnlock
	{
		get
		{
			return edStr.Inst.GetStr("teamSlaveUnlock");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string teamSlaveNum
	{
		get
		{
			return edStr.Inst.GetStr("teamSlaveNum");
		}
	}

	/// <summary>
	/// The lawchaosbattle keys from here down to lawchaosbattlediff3 are all fetched separately.
	/// lawchaosnotice, declared earlier, lacks the "battle" part and is a different key.
	/// </summary>
	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string lawchaosbattleRewardTip
	{
		get
		{
			return edStr.Inst.GetStr("lawchaosbattleRewardTip");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string lawchaosbattleNum
	{
		get
		{
			return edStr.Inst.GetStr("lawchaosbattleNum");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string lawchaosbattleLaw
	{
		get
		{
			return edStr.Inst.GetStr("lawchaosbattleLaw");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string lawchaosbattleChaos
	{
		get
		{
			return edStr.Inst.GetStr("lawchaosbattleChaos");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string lawchaosbattleTimer
	{
		get
		{
			return edStr.Inst.GetStr("lawchaosbattleTimer");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string lawchaosbattleScore
	{
		get
		{
			return edStr.Inst.GetStr("lawchaosbattleScore");
		}
	}

	/// <summary>
	/// tiletimeout sits among the lawchaosbattle properties but does not share their prefix. Its
	/// position has no effect on the lookup, because each getter names its key directly.
	/// </summary>
	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string tiletimeout
	{
		get
		{
			return edStr.Inst.GetStr("tiletimeout");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string lawchaosbattleNextScore
	{
		get
		{
			return edStr.Inst.GetStr("lawchaosbattleNextScore");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string lawchaosbattlewarning
	{
		get
		{
			return edStr.Inst.GetStr("lawchaosbattlewarning");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string lawchaosbattleRewardWarning
	{
		get
		{
			return edStr.Inst.GetStr("lawchaosbattleRewardWarning");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string lawchaosbattleNoReward
	{
		get
		{
			return edStr.Inst.GetStr("lawchaosbattleNoReward");
		}
	}

	/// <summary>
	/// lawchaosbattlediff1 to lawchaosbattlediff3 end in digits, but their getters take no index.
	/// Code that chooses among them by a number must map that number to the matching property.
	/// </summary>
	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string lawchaosbattlediff1
	{
		get
		{
			return edStr.Inst.GetStr("lawchaosbattlediff1");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string lawchaosbattlediff2
	{
		get
		{
			return edStr.Inst.GetStr("lawchaosbattlediff2");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string lawchaosbattlediff3
	{
		get
		{
			return edStr.Inst.GetStr("lawchaosbattlediff3");
		}
	}

	/// <summary>
	/// backpackGoodsWarning, backpackGoodsNoGoods and backpackGoodsSellAll write "backpack" in
	/// lowercase, while BackPackProps above writes "BackPack". Each spelling stays as its literal
	/// shows.
	/// </summary>
	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string backpackGoodsWarning
	{
		get
		{
			return edStr.Inst.GetStr("backpackGoodsWarning");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string backpackGoodsNoGoods
	{
		get
		{
			return edStr.Inst.GetStr("backpackGoodsNoGoods");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string backpackGoodsSellAll
	{
		get
		{
			return edStr.Inst.GetStr("backpackGoodsSellAll");
		}
	}

	/// <summary>
	/// help_text_lawchaosbattle puts the help_text_ prefix before the group name, unlike the other
	/// lawchaosbattle keys. A search for keys starting with lawchaosbattle does not find it.
	/// </summary>
	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string help_text_lawchaosbattle
	{
		get
		{
			return edStr.Inst.GetStr("help_text_lawchaosbattle");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string titleattrall_atk1
	{
		get
		{
			// The titleattrall_ run with a trailing 1 repeats the earlier titleattrall_ keys and
			// adds matk1. Each getter returns the entry for its own literal, so reading
			// titleattrall_atk1 yields the titleattrall_atk text only if both keys hold the same
			// text.
			return edStr.Inst.GetStr("titleattrall_atk1");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string titleattrall_matk1
	{
		get
		{
			// titleattrall_matk1 has no unsuffixed partner in this declaration. A property named
			// titleattrall_matk would need both a new getter and a new key.
			return edStr.Inst.GetStr("titleattrall_matk1");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string titleattrall_def1
	{
		get
		{
			return edStr.Inst.GetStr("titleattrall_def1");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string titleattrall_mdef1
	{
		get
		{
			return edStr.Inst.GetStr("titleattrall_mdef1");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string titleattrall_life1
	{
		get
		{
			return edStr.Inst.GetStr("titleattrall_life1");
		}
	}

	/// <summary>
	/// The remaining HuodongRankItem keys follow. Together with the two declared earlier they make
	/// eight, each read by its own getter.
	/// </summary>
	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string HuodongRankItemDraw
	{
		get
		{
			return edStr.Inst.GetStr("HuodongRankItemDraw");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string HuodongRankItemPoint
	{
		get
		{
			return edStr.Inst.GetStr("HuodongRankItemPoint");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string HuodongRankItemScore
	{
		get
		{
			return edStr.Inst.GetStr("HuodongRankItemScore");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string HuodongRankItemMine
	{
		get
		{
			return edStr.Inst.GetStr("HuodongRankItemMine");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string HuodongRankItemDrawDesc
	{
		get
		{
			// HuodongRankItemDrawDesc and HuodongRankItemScoreDesc extend the Draw and Score keys
			// with a Desc suffix. They are still separate lookups; neither getter reads the
			// shorter key.
			return edStr.Inst.GetStr("HuodongRankItemDrawDesc");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string HuodongRankItemScoreDesc
	{
		get
		{
			return edStr.Inst.GetStr("HuodongRankItemScoreDesc");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text_WDDHCTJH1
	{
		get
		{
			// Text_WDDHCTJH1 is used as it stands. The literal passes through unchanged, and the
			// getter neither splits nor interprets it.
			return edStr.Inst.GetStr("Text_WDDHCTJH1");
		}
	}

	/// <summary>
	/// ralvilorAdReward1 through ralvilorAdReward5 are five fixed keys. Each needs a property here
	/// and a table entry.
	/// </summary>
	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string ralvilorAdReward1
	{
		get
		{
			// A caller that picks one of these keys by a number known only at run time has to
			// branch on that number. None of the getters here accepts an index.
			return edStr.Inst.GetStr("ralvilorAdReward1");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string ralvilorAdReward2
	{
		get
		{
			return edStr.Inst.GetStr("ralvilorAdReward2");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string ralvilorAdReward3
	{
		get
		{
			return edStr.Inst.GetStr("ralvilorAdReward3");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string ralvilorAdReward4
	{
		get
		{
			return edStr.Inst.GetStr("ralvilorAdReward4");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string ralvilorAdReward5
	{
		get
		{
			return edStr.Inst.GetStr("ralvilorAdReward5");
		}
	}

	/// <summary>
	/// HaveSeeAllAds stands alone after the ralvilorAdReward run and is not part of its numbering.
	/// </summary>
	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string HaveSeeAllAds
	{
		get
		{
			return edStr.Inst.GetStr("HaveSeeAllAds");
		}
	}

	/// <summary>
	/// The card-scrap keys vary in casing and wording. cardscrapcombine, cardscrapcombinehelp,
	/// CardscrapCombineList, CardscrapCombineTip, btncardscrap, asktocardscrapcombine and
	/// NoEnoughCardscrapForCombine are each separate literals. A case-sensitive search for
	/// "cardscrap" misses the capitalised ones.
	/// </summary>
	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string cardscrapcombinehelp
	{
		get
		{
			return edStr.Inst.GetStr("cardscrapcombinehelp");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string CardscrapCombineList
	{
		get
		{
			return edStr.Inst.GetStr("CardscrapCombineList");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string CardscrapCombineTip
	{
		get
		{
			return edStr.Inst.GetStr("CardscrapCombineTip");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string cardscrapcombine
	{
		get
		{
			return edStr.Inst.GetStr("cardscrapcombine");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string btncardscrap
	{
		get
		{
			return edStr.Inst.GetStr("btncardscrap");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string asktocardscrapcombine
	{
		get
		{
			return edStr.Inst.GetStr("asktocardscrapcombine");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string NoEnoughCardscrapForCombine
	{
		get
		{
			return edStr.Inst.GetStr("NoEnoughCardscrapForCombine");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string combinecardscrapcombinenotimes
	{
		get
		{
			// combinecardscrapcombinenotimes and combinecardscrapcombinelefttime put "combine" in
			// front of the cardscrap text. That prefix is part of each key.
			return edStr.Inst.GetStr("combinecardscrapcombinenotimes");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string combinecardscrapcombinelefttime
	{
		get
		{
			return edStr.Inst.GetStr("combinecardscrapcombinelefttime");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string TimeArea
	{
		get
		{
			// TimeArea has no prefix or siblings here. Its getter, like every other one, sends the
			// literal unchanged.
			return edStr.Inst.GetStr("TimeArea");
		}
	}

	/// <summary>
	/// Label_Language_Change, label_upgradetitle, Label_main_title, label_OnLinegetreward and
	/// label_day_01 mix "Label_" and "label_". The casing of the prefix differs from entry to entry
	/// and is kept per literal.
	/// </summary>
	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Label_Language_Change
	{
		get
		{
			return edStr.Inst.GetStr("Label_Language_Change");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string DailyActivityName
	{
		get
		{
			return edStr.Inst.GetStr("DailyActivityName");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string label_upgradetitle
	{
		get
		{
			return edStr.Inst.GetStr("label_upgradetitle");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Label_main_title
	{
		get
		{
			return edStr.Inst.GetStr("Label_main_title");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string label_OnLinegetreward
	{
		get
		{
			return edStr.Inst.GetStr("label_OnLinegetreward");
		}
	}

	/// <summary>
	/// Skip_Label_Text has Label in the middle rather than as a prefix. A search for keys starting
	/// with label_ does not find it.
	/// </summary>
	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Skip_Label_Text
	{
		get
		{
			return edStr.Inst.GetStr("Skip_Label_Text");
		}
	}

	/// <summary>
	/// label_day_01 and label_day_02 use a zero-padded two-digit suffix, unlike the unpadded digits
	/// of equipsite1 or fightfloatnotice1. A key written as label_day_1 would be a different
	/// string.
	/// </summary>
	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string label_day_01
	{
		get
		{
			return edStr.Inst.GetStr("label_day_01");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string label_day_02
	{
		get
		{
			// This is the last getter in this partial declaration. A new entry added below follows
			// the same attribute, property and key-literal shape, with its literal spelled exactly
			// as the key it reads.
			return edStr.Inst.GetStr("label_day_02");
		}
	}
}
