#if UNITY_EDITOR
#endif
using UnityEngine;

public partial class MLString
{
	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string EquipRelationScoreAllNext
	{
		get
		{
			return edStr.Inst.GetStr("EquipRelationScoreAllNext");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string EquipmentQualityColorGreen
	{
		get
		{
			return edStr.Inst.GetStr("EquipmentQualityColorGreen");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string EquipmentQualityColorGreen1
	{
		get
		{
			return edStr.Inst.GetStr("EquipmentQualityColorGreen1");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string EquipmentQualityColorBlue
	{
		get
		{
			return edStr.Inst.GetStr("EquipmentQualityColorBlue");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string EquipmentQualityColorBlue1
	{
		get
		{
			return edStr.Inst.GetStr("EquipmentQualityColorBlue1");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string EquipmentQualityColorBlue2
	{
		get
		{
			return edStr.Inst.GetStr("EquipmentQualityColorBlue2");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string EquipmentQualityColorPurple
	{
		get
		{
			return edStr.Inst.GetStr("EquipmentQualityColorPurple");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string EquipmentQualityColorPurple1
	{
		get
		{
			return edStr.Inst.GetStr("EquipmentQualityColorPurple1");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string EquipmentQualityColorPurple2
	{
		get
		{
			return edStr.Inst.GetStr("EquipmentQualityColorPurple2");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string EquipmentQualityColorPurple3
	{
		get
		{
			return edStr.Inst.GetStr("EquipmentQualityColorPurple3");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string EquipmentQualityColorOrange
	{
		get
		{
			return edStr.Inst.GetStr("EquipmentQualityColorOrange");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string EquipRelationDisactive
	{
		get
		{
			return edStr.Inst.GetStr("EquipRelationDisactive");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Change
	{
		get
		{
			return edStr.Inst.GetStr("Change");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string GoodsOtherProp
	{
		get
		{
			return edStr.Inst.GetStr("GoodsOtherProp");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string GoodsHeroDesc
	{
		get
		{
			return edStr.Inst.GetStr("GoodsHeroDesc");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string GoodsEncyclopedia
	{
		get
		{
			return edStr.Inst.GetStr("GoodsEncyclopedia");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string NewUnionWarSelectPlayer
	{
		get
		{
			return edStr.Inst.GetStr("NewUnionWarSelectPlayer");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string NewUnionWarRewardIntroduce
	{
		get
		{
			return edStr.Inst.GetStr("NewUnionWarRewardIntroduce");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string NewUnionWarTowerRewardInfo
	{
		get
		{
			return edStr.Inst.GetStr("NewUnionWarTowerRewardInfo");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string NewUnionWarTowerAttackPoint
	{
		get
		{
			return edStr.Inst.GetStr("NewUnionWarTowerAttackPoint");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string NewUnionWarTowerForceDestroy
	{
		get
		{
			return edStr.Inst.GetStr("NewUnionWarTowerForceDestroy");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string NewUnionWarTowerCannotDestroy
	{
		get
		{
			return edStr.Inst.GetStr("NewUnionWarTowerCannotDestroy");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string NewUnionWarTowerName1
	{
		get
		{
			return edStr.Inst.GetStr("NewUnionWarTowerName1");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string NewUnionWarTowerName2
	{
		get
		{
			return edStr.Inst.GetStr("NewUnionWarTowerName2");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string NewUnionWarEnemyCastle
	{
		get
		{
			return edStr.Inst.GetStr("NewUnionWarEnemyCastle");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string NewUnionWarLackofFightpoint
	{
		get
		{
			return edStr.Inst.GetStr("NewUnionWarLackofFightpoint");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string NewUnionWarRefreshTime
	{
		get
		{
			return edStr.Inst.GetStr("NewUnionWarRefreshTime");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string NewUnionWarCostToRefreshPlayers
	{
		get
		{
			return edStr.Inst.GetStr("NewUnionWarCostToRefreshPlayers");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string guild_no_battle_field
	{
		get
		{
			return edStr.Inst.GetStr("guild_no_battle_field");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string guild_not_meet_condition
	{
		get
		{
			return edStr.Inst.GetStr("guild_not_meet_condition");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string guild_not_right_time
	{
		get
		{
			return edStr.Inst.GetStr("guild_not_right_time");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string guild_direct_win
	{
		get
		{
			return edStr.Inst.GetStr("guild_direct_win");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string guild_recovering
	{
		get
		{
			return edStr.Inst.GetStr("guild_recovering");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string guild_congratulations
	{
		get
		{
			return edStr.Inst.GetStr("guild_congratulations");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string guild_close_information
	{
		get
		{
			return edStr.Inst.GetStr("guild_close_information");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string guild_notice1
	{
		get
		{
			return edStr.Inst.GetStr("guild_notice1");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string guild_notice2
	{
		get
		{
			return edStr.Inst.GetStr("guild_notice2");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string guild_notice3
	{
		get
		{
			return edStr.Inst.GetStr("guild_notice3");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string guild_notice4
	{
		get
		{
			return edStr.Inst.GetStr("guild_notice4");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string guild_ask_for_strike
	{
		get
		{
			return edStr.Inst.GetStr("guild_ask_for_strike");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string guild_reward_everyday_hint
	{
		get
		{
			return edStr.Inst.GetStr("guild_reward_everyday_hint");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string guild_reward_everyday_kill_desc
	{
		get
		{
			return edStr.Inst.GetStr("guild_reward_everyday_kill_desc");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string guild_text_have_get
	{
		get
		{
			return edStr.Inst.GetStr("guild_text_have_get");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string guild_text_get
	{
		get
		{
			return edStr.Inst.GetStr("guild_text_get");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string guild_text_not_yet
	{
		get
		{
			return edStr.Inst.GetStr("guild_text_not_yet");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string guild_reward_everyday_kill_hint
	{
		get
		{
			return edStr.Inst.GetStr("guild_reward_everyday_kill_hint");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string guild_kill_combo_desc
	{
		get
		{
			return edStr.Inst.GetStr("guild_kill_combo_desc");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string guild_reward_text_rank_hint
	{
		get
		{
			return edStr.Inst.GetStr("guild_reward_text_rank_hint");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string guild_text_credits_format
	{
		get
		{
			return edStr.Inst.GetStr("guild_text_credits_format");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string guild_reward_day_not_yet
	{
		get
		{
			return edStr.Inst.GetStr("guild_reward_day_not_yet");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string guild_text_rank_personal_credits
	{
		get
		{
			return edStr.Inst.GetStr("guild_text_rank_personal_credits");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string guild_text_rank_kill
	{
		get
		{
			return edStr.Inst.GetStr("guild_text_rank_kill");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string guild_text_rank_total_credits
	{
		get
		{
			return edStr.Inst.GetStr("guild_text_rank_total_credits");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string guild_text_combo_empty
	{
		get
		{
			return edStr.Inst.GetStr("guild_text_combo_empty");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string guild_text_rank_combo
	{
		get
		{
			return edStr.Inst.GetStr("guild_text_rank_combo");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string gonghuizhan_text
	{
		get
		{
			return edStr.Inst.GetStr("gonghuizhan_text");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string guildwar_text_help
	{
		get
		{
			return edStr.Inst.GetStr("guildwar_text_help");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string help_text_equip_decorat
	{
		get
		{
			return edStr.Inst.GetStr("help_text_equip_decorat");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string help_text_equip_upgrade_star
	{
		get
		{
			return edStr.Inst.GetStr("help_text_equip_upgrade_star");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string help_text_equip_upgrade
	{
		get
		{
			return edStr.Inst.GetStr("help_text_equip_upgrade");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string help_text_equip_wash
	{
		get
		{
			return edStr.Inst.GetStr("help_text_equip_wash");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string help_text_sociaty_tree
	{
		get
		{
			return edStr.Inst.GetStr("help_text_sociaty_tree");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string help_text_union_skill
	{
		get
		{
			return edStr.Inst.GetStr("help_text_union_skill");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string help_text_union_boss
	{
		get
		{
			return edStr.Inst.GetStr("help_text_union_boss");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string help_text_world_boss
	{
		get
		{
			return edStr.Inst.GetStr("help_text_world_boss");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string help_text_tw_palace
	{
		get
		{
			return edStr.Inst.GetStr("help_text_tw_palace");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string help_text_euip_connect
	{
		get
		{
			return edStr.Inst.GetStr("help_text_euip_connect");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string help_text_euqip_goods
	{
		get
		{
			return edStr.Inst.GetStr("help_text_euqip_goods");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string GoodsIsNoBeHaved
	{
		get
		{
			return edStr.Inst.GetStr("GoodsIsNoBeHaved");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string GoodsMaxLevel
	{
		get
		{
			return edStr.Inst.GetStr("GoodsMaxLevel");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string GoodsAdvanced
	{
		get
		{
			return edStr.Inst.GetStr("GoodsAdvanced");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string GoodsMaxAdvanced
	{
		get
		{
			return edStr.Inst.GetStr("GoodsMaxAdvanced");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string GoodsName
	{
		get
		{
			return edStr.Inst.GetStr("GoodsName");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string GoodsMaxUpgrade
	{
		get
		{
			return edStr.Inst.GetStr("GoodsMaxUpgrade");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string GoodsLack
	{
		get
		{
			return edStr.Inst.GetStr("GoodsLack");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string GoodsIsLacked
	{
		get
		{
			return edStr.Inst.GetStr("GoodsIsLacked");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string GoodsCanNotBeReborned
	{
		get
		{
			return edStr.Inst.GetStr("GoodsCanNotBeReborned");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string GoodsPleaseChoose
	{
		get
		{
			return edStr.Inst.GetStr("GoodsPleaseChoose");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string EquipmentQualityColorWhite
	{
		get
		{
			return edStr.Inst.GetStr("EquipmentQualityColorWhite");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Speed3Need
	{
		get
		{
			return edStr.Inst.GetStr("Speed3Need");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string DailyActive
	{
		get
		{
			return edStr.Inst.GetStr("DailyActive");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string GoodsUpgradeTip
	{
		get
		{
			return edStr.Inst.GetStr("GoodsUpgradeTip");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string myTotalScore
	{
		get
		{
			return edStr.Inst.GetStr("myTotalScore");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string myTopRank
	{
		get
		{
			return edStr.Inst.GetStr("myTopRank");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string ColorShortName_Red
	{
		get
		{
			return edStr.Inst.GetStr("ColorShortName_Red");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text_RewardMissionUseDiamond
	{
		get
		{
			return edStr.Inst.GetStr("Text_RewardMissionUseDiamond");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string MonthGetReward
	{
		get
		{
			return edStr.Inst.GetStr("MonthGetReward");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string guidetext149
	{
		get
		{
			return edStr.Inst.GetStr("guidetext149");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string guidetext150
	{
		get
		{
			return edStr.Inst.GetStr("guidetext150");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string guidetext152
	{
		get
		{
			return edStr.Inst.GetStr("guidetext152");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string guidetext151
	{
		get
		{
			return edStr.Inst.GetStr("guidetext151");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string TeamLevel
	{
		get
		{
			return edStr.Inst.GetStr("TeamLevel");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string TeamPlayer
	{
		get
		{
			return edStr.Inst.GetStr("TeamPlayer");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string TeamUpgradeMaxLevel
	{
		get
		{
			return edStr.Inst.GetStr("TeamUpgradeMaxLevel");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string TeamUpgradeSuccess
	{
		get
		{
			return edStr.Inst.GetStr("TeamUpgradeSuccess");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string mlQuanShuxing
	{
		get
		{
			return edStr.Inst.GetStr("mlQuanShuxing");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string guidetext153
	{
		get
		{
			return edStr.Inst.GetStr("guidetext153");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string guidetext154
	{
		get
		{
			return edStr.Inst.GetStr("guidetext154");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string guidetext155
	{
		get
		{
			return edStr.Inst.GetStr("guidetext155");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string guidetext156
	{
		get
		{
			return edStr.Inst.GetStr("guidetext156");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string guidetext157
	{
		get
		{
			return edStr.Inst.GetStr("guidetext157");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string UpgradeGoodsWarning
	{
		get
		{
			return edStr.Inst.GetStr("UpgradeGoodsWarning");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string MonthCallGet
	{
		get
		{
			return edStr.Inst.GetStr("MonthCallGet");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string TeamFirstPosition
	{
		get
		{
			return edStr.Inst.GetStr("TeamFirstPosition");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string TeamSecondPosition
	{
		get
		{
			return edStr.Inst.GetStr("TeamSecondPosition");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string TeamThirdPosition
	{
		get
		{
			return edStr.Inst.GetStr("TeamThirdPosition");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string TeamFourthPosition
	{
		get
		{
			return edStr.Inst.GetStr("TeamFourthPosition");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string TeamFifthPosition
	{
		get
		{
			return edStr.Inst.GetStr("TeamFifthPosition");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string TeamSixthPosition
	{
		get
		{
			return edStr.Inst.GetStr("TeamSixthPosition");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string TeamSeventhPosition
	{
		get
		{
			return edStr.Inst.GetStr("TeamSeventhPosition");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string TeamEighthPosition
	{
		get
		{
			return edStr.Inst.GetStr("TeamEighthPosition");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string TeamNinthPosition
	{
		get
		{
			return edStr.Inst.GetStr("TeamNinthPosition");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string FundVipLimited
	{
		get
		{
			return edStr.Inst.GetStr("FundVipLimited");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string MonthCardLimited
	{
		get
		{
			return edStr.Inst.GetStr("MonthCardLimited");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string FriendAddWarning
	{
		get
		{
			return edStr.Inst.GetStr("FriendAddWarning");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string NoFood
	{
		get
		{
			return edStr.Inst.GetStr("NoFood");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string ScoringStartTime
	{
		get
		{
			return edStr.Inst.GetStr("ScoringStartTime");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string GoodsHeroWarning
	{
		get
		{
			return edStr.Inst.GetStr("GoodsHeroWarning");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string GoodsWeijihuo
	{
		get
		{
			return edStr.Inst.GetStr("GoodsWeijihuo");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string EquipQuality
	{
		get
		{
			return edStr.Inst.GetStr("EquipQuality");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string EquipStar
	{
		get
		{
			return edStr.Inst.GetStr("EquipStar");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string EquipAll
	{
		get
		{
			return edStr.Inst.GetStr("EquipAll");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string EquipRelationLow
	{
		get
		{
			return edStr.Inst.GetStr("EquipRelationLow");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string EquipRelationUp
	{
		get
		{
			return edStr.Inst.GetStr("EquipRelationUp");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string TodaySigned
	{
		get
		{
			return edStr.Inst.GetStr("TodaySigned");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string DrawCardHeroTickName
	{
		get
		{
			return edStr.Inst.GetStr("DrawCardHeroTickName");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string DrawCardTickName
	{
		get
		{
			return edStr.Inst.GetStr("DrawCardTickName");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string locknormalchapter
	{
		get
		{
			return edStr.Inst.GetStr("locknormalchapter");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string lastunlocktext
	{
		get
		{
			return edStr.Inst.GetStr("lastunlocktext");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string nobuyofbackpackfull
	{
		get
		{
			return edStr.Inst.GetStr("nobuyofbackpackfull");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string soldout
	{
		get
		{
			return edStr.Inst.GetStr("soldout");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string help_text_friend
	{
		get
		{
			return edStr.Inst.GetStr("help_text_friend");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string gold_rush_not_max_wave1
	{
		get
		{
			return edStr.Inst.GetStr("gold_rush_not_max_wave1");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string noFriend
	{
		get
		{
			return edStr.Inst.GetStr("noFriend");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string union_upgrade_unionlevel_first
	{
		get
		{
			return edStr.Inst.GetStr("union_upgrade_unionlevel_first");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string monthCard_help
	{
		get
		{
			return edStr.Inst.GetStr("monthCard_help");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string GiftBuyDay
	{
		get
		{
			return edStr.Inst.GetStr("GiftBuyDay");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string GiftBuyOnce
	{
		get
		{
			return edStr.Inst.GetStr("GiftBuyOnce");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string GiftBuyWeek
	{
		get
		{
			return edStr.Inst.GetStr("GiftBuyWeek");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string JewelRemoveWarning
	{
		get
		{
			return edStr.Inst.GetStr("JewelRemoveWarning");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string upgradeStarWithFree
	{
		get
		{
			return edStr.Inst.GetStr("upgradeStarWithFree");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string actpointrestore
	{
		get
		{
			return edStr.Inst.GetStr("actpointrestore");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string runebutton
	{
		get
		{
			return edStr.Inst.GetStr("runebutton");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string serverMaintain
	{
		get
		{
			return edStr.Inst.GetStr("serverMaintain");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string diamondresign
	{
		get
		{
			return edStr.Inst.GetStr("diamondresign");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string slaveunlock2
	{
		get
		{
			return edStr.Inst.GetStr("slaveunlock2");
		}
	}
}
