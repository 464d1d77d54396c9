/*
 * Maps effect names to slash-separated resource paths, mostly a folder plus a file name, as
 * compile-time constants. Callers reach them through the type, so the ScriptableObject base is not
 * involved. The array s is the only instance member; everything else is a const.
 */
using UnityEngine;

public class ResNameFX : ScriptableObject
{
	/// <summary>
	/// Each value is a relative path whose first segment is a folder such as "select", "common" or
	/// "hit". The full string, folder included, is what a caller receives.
	/// </summary>
	public const string recover = "Healing/HelixHealing";
	public const string heroShower = "select/fx_go";
	public const string simpleHit = "hit/hit_normal";
	public const string hit_baoji = "hit/hit_baoji";
	public const string fx_skill_range = "select/fx_skill_range";
	public const string fx_skill_range_red = "select/fx_skill_range_red";
	public const string fx_skill_line = "select/fx_skill_line";
	public const string fx_skill_shan = "select/fx_skill_shan";
	public const string fx_skill_round = "select/fx_skill_round";
	public const string fx_skill_round_red = "select/fx_skill_round_red";
	public const string comeOut = "common/fx_appear";
	public const string fx_transmit_once = "common/fx_transmit_once";
	/// <summary>
	/// fx_transmit_once02 maps to "fx_transmit_once_02" while fx_transmit_once2 maps to
	/// "fx_transmit_once2". These are two different paths despite the near-identical identifiers.
	/// </summary>
	public const string fx_transmit_once02 = "common/fx_transmit_once_02";
	public const string fx_transmit_once2 = "common/fx_transmit_once2";
	public const string transporter = "common/fx_transmit_loop";
	public const string targetLock = "select/fx_enemy2";
	public const string arrow_normal = "object/arrow_normal";

	public const string dropMoney = "common/icon_many";
	public const string dropMoneyOne = "common/icon_one";
	public const string playerIndicator = "select/fx_self";
	public const string playerIndicator2 = "select/fx_self2";
	public const string levelUp = "status/fx_level_up";

	/// <summary>
	/// jingbi has no folder segment, unlike its neighbours, so its value is a bare name.
	/// </summary>
	public const string jingbi = "jingbi";
	public const string treasure_box = "box01/treasurebox";
	public const string fx_zhengxing_appear = "common/fx_zhengxing_appear";
	public const string fx_enemy_s1 = "select/fx_enemy_s1";
	public const string fx_enemy_s2 = "select/fx_enemy_s2";
	public const string fx_zhishi_red = "select/fx_zhishi_red";
	public const string fx_zhishi_yellow = "select/fx_zhishi_yellow";
	public const string fx_zhishi_green = "select/fx_zhishi_green";
	public const string fx_zhaohuan_small = "common/fx_zhaohuan_small";
	public const string fx_tibu_appear = "common/fx_tibu_appear";

	/// <summary>
	/// This path is four segments deep, the longest here.
	/// </summary>
	public const string fx_farm_expandFlag = "farmmap/props/farm_unit05/farm_unit05";
	public string[] s = new string[]{"dd","cc"};

	/// <summary>
	/// The fx_mianyi_ values are bare names with no folder, unlike the other groups.
	/// </summary>
	public const string fx_mianyi_wudi1= "fx_mianyi_wudi1";
	public const string fx_mianyi_mofai1= "fx_mianyi_mofai1";
	public const string fx_mianyi_wudi2= "fx_mianyi_wudi2";
	public const string fx_mianyi_mofai2 = "fx_mianyi_mofai2";

	/// <summary>
	/// The three stage-unlock paths differ only in the trailing 00, 01 and 02.
	/// </summary>
	public const string fx_stageUnlock_00 = "scene/fx_stage_chuanguan00";
	public const string fx_stageUnlock_01 = "scene/fx_stage_chuanguan01";
	public const string fx_stageUnlock_02 = "scene/fx_stage_chuanguan02";

	public const string fx_scene_open_lighting = "UI/fx_scene_open_lighting";
	public const string fx_scene_open_smoke = "UI/fx_scene_open_smoke";

	public const string fx_get_buff = "common/fx_get_buff";

}
