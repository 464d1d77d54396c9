/*
 * Protobuf-net message of single settings and a few lists read from the config table. Each field
 * is bound by its ProtoMember tag, not by its name or position, and the ProtoInclude lets the
 * BaseConfig subtype be written and read through this class under tag 100.
 */
using System.Collections.Generic;
using Card2pb;

/// <summary>
/// General settings of the config table (unlock levels, prices, cooldowns, battle rates in units of 10000).
/// </summary>
[ProtoBuf.ProtoContract]
[ProtoBuf.ProtoInclude(100, typeof(BaseConfig))]
public class Constant_baseConfig
{
	/// <summary>
	/// Tags 1 through 57 run in declaration order; renumbering or reusing one would load existing
	/// table data into the wrong field, and tag 100 is already taken by the subtype.
	/// </summary>
	[ProtoBuf.ProtoMember(1)]
	public string notifyuri;
	[ProtoBuf.ProtoMember(2)]
	public string customer_service_mail_url;
	[ProtoBuf.ProtoMember(3)]
	public string multi_language_split;
	[ProtoBuf.ProtoMember(4)]
	public string multi_name_split;
	[ProtoBuf.ProtoMember(5)]
	public int enable_vip;
	[ProtoBuf.ProtoMember(6)]
	public int enable_cdkey;
	[ProtoBuf.ProtoMember(7)]
	public int open_first_pay_double;
	/// <summary>
	/// List fields are repeated protobuf fields that start as empty lists, so an absent field reads
	/// back as empty, never null.
	/// </summary>
	[ProtoBuf.ProtoMember(8)]
	public List<int> unlock_hero_level = new List<int>();
	[ProtoBuf.ProtoMember(9)]
	public List<int> unlock_support_skill_upgrade = new List<int>();
	[ProtoBuf.ProtoMember(10)]
	public int shopLockLevel;
	[ProtoBuf.ProtoMember(11)]
	public int clothLockLevel;
	[ProtoBuf.ProtoMember(12)]
	public int enlistLockLevel;
	[ProtoBuf.ProtoMember(13)]
	public int biggest_card_star;
	[ProtoBuf.ProtoMember(14)]
	public int actionPointCd;
	[ProtoBuf.ProtoMember(15)]
	public int skillPointCd;
	[ProtoBuf.ProtoMember(16)]
	public int spirit_point_max;
	[ProtoBuf.ProtoMember(17)]
	public List<int> buyActionPrice = new List<int>();
	[ProtoBuf.ProtoMember(18)]
	public int buyActionValue;
	[ProtoBuf.ProtoMember(19)]
	public int clearPvpRankCdPrice;
	[ProtoBuf.ProtoMember(20)]
	public int pvpRankMaxDailyTimes;
	[ProtoBuf.ProtoMember(21)]
	public int eliteStoryMaxDailyTimes;
	[ProtoBuf.ProtoMember(22)]
	public int clean_story_gem;
	[ProtoBuf.ProtoMember(23)]
	public int pvponline_refresh_gem;
	[ProtoBuf.ProtoMember(24)]
	public int mailSaveTime;
	[ProtoBuf.ProtoMember(25)]
	public int add_equip_bag_max;
	[ProtoBuf.ProtoMember(26)]
	public int gemDrawID;
	[ProtoBuf.ProtoMember(27)]
	public int gemDrawNum;
	[ProtoBuf.ProtoMember(28)]
	public string gem_draw_text2;
	[ProtoBuf.ProtoMember(29)]
	public int summonScrollID;
	[ProtoBuf.ProtoMember(30)]
	public int newSummonScrollNum;
	[ProtoBuf.ProtoMember(31)]
	public string summon_scroll_text2;
	/// <summary>
	/// Lists of message types carry nested records, each decoded by its own contract.
	/// </summary>
	[ProtoBuf.ProtoMember(32)]
	public List<drawPosType> drawPosType = new List<drawPosType>();
	[ProtoBuf.ProtoMember(33)]
	public List<DrawRefresh> drawRefresh = new List<DrawRefresh>();
	[ProtoBuf.ProtoMember(34)]
	public List<HeadConfig> headConfig = new List<HeadConfig>();
	[ProtoBuf.ProtoMember(35)]
	public int leadboard_stage_id;
	[ProtoBuf.ProtoMember(36)]
	public int sociaty_story_id;
	[ProtoBuf.ProtoMember(37)]
	public int create_sociaty_gem;
	[ProtoBuf.ProtoMember(38)]
	public int change_sociaty_name_icon_gem;
	[ProtoBuf.ProtoMember(39)]
	public int join_sociaty_cd;
	[ProtoBuf.ProtoMember(40)]
	public int sociaty_send_mail_gold;
	[ProtoBuf.ProtoMember(41)]
	public int max_sociaty_construct_oneday;
	/// <summary>
	/// warriors_time is the only floating-point setting here and is stored as a protobuf double,
	/// unlike the integer fields around it.
	/// </summary>
	[ProtoBuf.ProtoMember(42)]
	public double warriors_time;
	[ProtoBuf.ProtoMember(43)]
	public List<GoldRushConfig> gold_rush = new List<GoldRushConfig>();
	[ProtoBuf.ProtoMember(44)]
	public int gold_rush_enemy_original_level;
	[ProtoBuf.ProtoMember(45)]
	public int gold_rush_enemy_max_level;
	[ProtoBuf.ProtoMember(46)]
	public int gold_rush_next_wave_level_add;
	[ProtoBuf.ProtoMember(47)]
	public int gold_rush_next_wave_level_add1;
	/// <summary>
	/// These rate fields hold plain integers and this class does no scaling, so any reader must
	/// apply the unit itself.
	/// </summary>
	[ProtoBuf.ProtoMember(48)]
	public int pve_energy_double;
	[ProtoBuf.ProtoMember(49)]
	public int pvp_energy_double;
	[ProtoBuf.ProtoMember(50)]
	public int pvp_life_double;
	[ProtoBuf.ProtoMember(51)]
	public int pvp3v3_life_double;
	[ProtoBuf.ProtoMember(52)]
	public int challenge_life_double;
	/// <summary>
	/// Renaming the dobule fields would not change the stored data, which depends only on tags 53
	/// and 57, but any code naming them would have to change.
	/// </summary>
	[ProtoBuf.ProtoMember(53)]
	public int sociatybattle_life_dobule;
	[ProtoBuf.ProtoMember(54)]
	public int pvp_hurt_double;
	[ProtoBuf.ProtoMember(55)]
	public int pvp3v3_hurt_double;
	[ProtoBuf.ProtoMember(56)]
	public int challenge_hurt_double;
	[ProtoBuf.ProtoMember(57)]
	public int sociatybattle_hurt_dobule;
}
