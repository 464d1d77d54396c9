/*
 * Declares the messages exchanged as protobuf-net contracts, plus a few plain enums and constant
 * holders used beside them. Each ProtoMember number is the field's tag on the wire: tags, not
 * names or declaration order, identify fields, so a tag must never be reused or renumbered, while
 * a field may be renamed freely. Every message derives from ProtoBuf.Extensible, which keeps tags
 * it does not know and writes them back, and has a public parameterless constructor that the
 * deserializer runs, so field initializers take effect before decoding. EnemyProperty alone
 * carries logic: a reflection copy and a reward append that goes through RewardUtils.
 */
namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class UserEquipWashing : ProtoBuf.Extensible
	{
		/// <summary>
		/// Tags 1-23 follow declaration order, not name order. user_id is a long while the other
		/// ids are int; both are varints on the wire, so the width only matters for values beyond
		/// the int range.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public int id;
		[ProtoBuf.ProtoMember(2)] public int u_equip_id;
		[ProtoBuf.ProtoMember(3)] public int equip_id;
		[ProtoBuf.ProtoMember(4)] public int u_card_id;
		[ProtoBuf.ProtoMember(5)] public long user_id;
		[ProtoBuf.ProtoMember(6)] public string lock_attr;
		[ProtoBuf.ProtoMember(7)] public int auto_washing;
		/// <summary>
		/// Four attribute slots, each a string name on one tag and its int value on the next:
		/// attr1/value1 use 8/9, attr4/value4 use 14/15.
		/// </summary>
		[ProtoBuf.ProtoMember(8)] public string attr1;
		[ProtoBuf.ProtoMember(9)] public int value1;
		[ProtoBuf.ProtoMember(10)] public string attr2;
		[ProtoBuf.ProtoMember(11)] public int value2;
		[ProtoBuf.ProtoMember(12)] public string attr3;
		[ProtoBuf.ProtoMember(13)] public int value3;
		[ProtoBuf.ProtoMember(14)] public string attr4;
		[ProtoBuf.ProtoMember(15)] public int value4;
		[ProtoBuf.ProtoMember(16)] public int times;
		[ProtoBuf.ProtoMember(17)] public int wash_race;
		[ProtoBuf.ProtoMember(18)] public int wash_card_id;
		[ProtoBuf.ProtoMember(19)] public string wash_attr;
		[ProtoBuf.ProtoMember(20)] public int wash_val;
		[ProtoBuf.ProtoMember(21)] public int wash_skill;
		[ProtoBuf.ProtoMember(22)] public int wash_skill_level;
		[ProtoBuf.ProtoMember(23)] public int wash_skill_num;
		/// <summary>
		/// The deserializer calls this constructor; with no initializers in this class every field
		/// starts at 0 or null, and anything the sender omits stays that way.
		/// </summary>
		public UserEquipWashing(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class UserBasicInfoResponse : ProtoBuf.Extensible
	{
		/// <summary>
		/// Unlike most list fields here, cards has no initializer, so it stays null when the
		/// response carries no cards; read it with a null check.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public System.Collections.Generic.List<CardBaseInfo> cards;
		[ProtoBuf.ProtoMember(2)] public int fight_point;
		[ProtoBuf.ProtoMember(3)] public string head;
		[ProtoBuf.ProtoMember(4)] public int level;
		[ProtoBuf.ProtoMember(5)] public string nickname;
		[ProtoBuf.ProtoMember(6)] public int rank;
		/// <summary>
		/// protobuf-net does not write a 0 or false value by default, so a user_id of 0 decodes the
		/// same as a missing one.
		/// </summary>
		[ProtoBuf.ProtoMember(7)] public long user_id;
		public UserBasicInfoResponse(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class UserEquipStrengthenForOneCard : ProtoBuf.Extensible
	{
		/// <summary>
		/// Both strengthen levels are sent as separate fields; nothing here derives one from the
		/// other.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public int u_equip_id;
		[ProtoBuf.ProtoMember(2)] public int equip_id;
		[ProtoBuf.ProtoMember(3)] public int original_strengthen;
		[ProtoBuf.ProtoMember(4)] public int now_strengthen;
		public UserEquipStrengthenForOneCard(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class Activity : ProtoBuf.Extensible
	{
		/// <summary>
		/// Tags 1-18 follow the field names in alphabetical order; a new field should take tag 19
		/// rather than be slotted in by name.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public int active;
		[ProtoBuf.ProtoMember(2)] public int currentTime;
		/// <summary>
		/// Text fields come as a base field plus _en, _th and _tw copies on the next three tags; a
		/// variant the sender omits arrives as null, not as the base text.
		/// </summary>
		[ProtoBuf.ProtoMember(3)] public string describe;
		[ProtoBuf.ProtoMember(4)] public string describe_en;
		[ProtoBuf.ProtoMember(5)] public string describe_th;
		[ProtoBuf.ProtoMember(6)] public string describe_tw;
		/// <summary>
		/// start_time, end_time, time and currentTime are all ints here, whereas several times in
		/// UserInfo are longs.
		/// </summary>
		[ProtoBuf.ProtoMember(7)] public int end_time;
		[ProtoBuf.ProtoMember(8)] public int id;
		[ProtoBuf.ProtoMember(9)] public string image;
		[ProtoBuf.ProtoMember(10)] public string name;
		[ProtoBuf.ProtoMember(11)] public string name_en;
		[ProtoBuf.ProtoMember(12)] public string name_th;
		[ProtoBuf.ProtoMember(13)] public string name_tw;
		/// <summary>
		/// A nested message: null when the sender leaves it out, so its lists cannot be reached
		/// without a null check.
		/// </summary>
		[ProtoBuf.ProtoMember(14)] public RandReward reward;
		[ProtoBuf.ProtoMember(15)] public int start_time;
		[ProtoBuf.ProtoMember(16)] public int status;
		[ProtoBuf.ProtoMember(17)] public int time;
		[ProtoBuf.ProtoMember(18)] public int type;
		public Activity(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class Activitystage : ProtoBuf.Extensible
	{
		/// <summary>
		/// Four int fields with tags in name order; UserInfo.activitystage holds a list of these.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public int id;
		[ProtoBuf.ProtoMember(2)] public int lavetime;
		[ProtoBuf.ProtoMember(3)] public int startdate;
		[ProtoBuf.ProtoMember(4)] public int type;
		public Activitystage(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class AreaInfo : ProtoBuf.Extensible
	{
		[ProtoBuf.ProtoMember(1)] public int area_id;
		[ProtoBuf.ProtoMember(2)] public string battle_url;
		/// <summary>
		/// game_ids is one string rather than a repeated field, so any list inside it is the
		/// reader's to split.
		/// </summary>
		[ProtoBuf.ProtoMember(3)] public string game_ids;
		[ProtoBuf.ProtoMember(4)] public string game_url;
		[ProtoBuf.ProtoMember(5)] public int id;
		[ProtoBuf.ProtoMember(6)] public string name;
		[ProtoBuf.ProtoMember(7)] public string name_en;
		[ProtoBuf.ProtoMember(8)] public string name_th;
		[ProtoBuf.ProtoMember(9)] public string name_tw;
		[ProtoBuf.ProtoMember(10)] public int status;
		public AreaInfo(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class BattleCheckInfo : ProtoBuf.Extensible
	{
		/// <summary>
		/// Tags 1-6 follow name order. The int lists are written one element per tag, since no
		/// packed encoding is requested, and decoded items are appended to the lists the
		/// initializers create.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public int m_begin_time;
		[ProtoBuf.ProtoMember(2)] public int m_end_time;
		[ProtoBuf.ProtoMember(3)] public System.Collections.Generic.List<int> m_list_card_enemy = new System.Collections.Generic.List<int>();
		[ProtoBuf.ProtoMember(4)] public System.Collections.Generic.List<int> m_list_card_self = new System.Collections.Generic.List<int>();
		[ProtoBuf.ProtoMember(5)] public System.Collections.Generic.List<BattleLine> m_listBattleLine = new System.Collections.Generic.List<BattleLine>();
		/// <summary>
		/// remote_player_id is a long on tag 6.
		/// </summary>
		[ProtoBuf.ProtoMember(6)] public long remote_player_id;
		public BattleCheckInfo(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class BattleLine : ProtoBuf.Extensible
	{
		/// <summary>
		/// Positions carry only x and z, as floats, which protobuf-net writes as fixed 32-bit
		/// values; m_listValue holds ValueInfo type/value pairs.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public int atk_id;
		[ProtoBuf.ProtoMember(2)] public float atk_pos_x;
		[ProtoBuf.ProtoMember(3)] public float atk_pos_z;
		[ProtoBuf.ProtoMember(4)] public int battle_check_type;
		[ProtoBuf.ProtoMember(5)] public int hit_result_type;
		[ProtoBuf.ProtoMember(6)] public int id;
		[ProtoBuf.ProtoMember(7)] public System.Collections.Generic.List<ValueInfo> m_listValue = new System.Collections.Generic.List<ValueInfo>();
		[ProtoBuf.ProtoMember(8)] public int target_id;
		[ProtoBuf.ProtoMember(9)] public float target_pos_x;
		[ProtoBuf.ProtoMember(10)] public float target_pos_z;
		[ProtoBuf.ProtoMember(11)] public int time;
		public BattleLine(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class BattleLog : ProtoBuf.Extensible
	{
		/// <summary>
		/// WorldBossInfo uses this type for two separate lists. uid is an int here while several
		/// user ids elsewhere are longs.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public int attack;
		[ProtoBuf.ProtoMember(2)] public string nickname;
		[ProtoBuf.ProtoMember(3)] public int time;
		[ProtoBuf.ProtoMember(4)] public int type;
		[ProtoBuf.ProtoMember(5)] public int uid;
		public BattleLog(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class BossBattleType : ProtoBuf.Extensible
	{
		/// <summary>
		/// fight_point_rate is a float; a rate of 0 is not written and decodes the same as an
		/// absent one.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public float fight_point_rate;
		[ProtoBuf.ProtoMember(2)] public int type;
		[ProtoBuf.ProtoMember(3)] public int vigor;
		public BossBattleType(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class BountyTask : ProtoBuf.Extensible
	{
		/// <summary>
		/// Tags 1-12 follow name order with the usual four text variants for describe and name.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public int conditions;
		[ProtoBuf.ProtoMember(2)] public string describe;
		[ProtoBuf.ProtoMember(3)] public string describe_en;
		[ProtoBuf.ProtoMember(4)] public string describe_th;
		[ProtoBuf.ProtoMember(5)] public string describe_tw;
		[ProtoBuf.ProtoMember(6)] public int id;
		[ProtoBuf.ProtoMember(7)] public string image;
		[ProtoBuf.ProtoMember(8)] public string name;
		[ProtoBuf.ProtoMember(9)] public string name_en;
		[ProtoBuf.ProtoMember(10)] public string name_th;
		[ProtoBuf.ProtoMember(11)] public string name_tw;
		/// <summary>
		/// Despite the _id suffix, reward_id holds a whole RandReward message, null when absent.
		/// </summary>
		[ProtoBuf.ProtoMember(12)] public RandReward reward_id;
		public BountyTask(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class BoxInfo : ProtoBuf.Extensible
	{
		/// <summary>
		/// UserInfo.boxinfo holds one of these. is_help is declared int, not bool, so it is read as
		/// a number.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public int box_id;
		[ProtoBuf.ProtoMember(2)] public string desc2;
		[ProtoBuf.ProtoMember(3)] public string icon;
		[ProtoBuf.ProtoMember(4)] public int is_help;
		[ProtoBuf.ProtoMember(5)] public int player_count;
		[ProtoBuf.ProtoMember(6)] public int time;
		public BoxInfo(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class Brow : ProtoBuf.Extensible
	{
		/// <summary>
		/// Only a title and its three variants; no id field is declared.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public string title;
		[ProtoBuf.ProtoMember(2)] public string title_en;
		[ProtoBuf.ProtoMember(3)] public string title_th;
		[ProtoBuf.ProtoMember(4)] public string title_tw;
		public Brow(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class BuyItem : ProtoBuf.Extensible
	{
		/// <summary>
		/// cost_type and cost_num are separate ints; a zero in either is omitted on the wire like
		/// any other zero.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public int cost_num;
		[ProtoBuf.ProtoMember(2)] public int cost_type;
		[ProtoBuf.ProtoMember(3)] public int item_id;
		[ProtoBuf.ProtoMember(4)] public int num;
		public BuyItem(){}
	}
}

namespace Card2pb
{
	/// <summary>
	/// Arena kinds as reward tables name them (RewardArena.type); the guild kinds are RewardArena.ArenaType.
	/// </summary>
	public enum ArenaType
	{
		/// <summary>
		/// Members after the first count up by one: SportArena 2, SkillArena 3, CrossArena 4,
		/// SectArena 5, Script 6, Summit 7; inserting a member would shift every later value.
		/// </summary>
		NormalArena = 1,
		SportArena,
		SkillArena,
		CrossArena,
		SectArena,
		Script,
		Summit
	}
}

namespace Card2pb
{
	public enum call_type
	{
		/// <summary>
		/// The only member is kuangjing = 4; any other int cast to call_type still compiles and
		/// simply has no name.
		/// </summary>
		kuangjing = 4
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class Card : ProtoBuf.Extensible
	{
		/// <summary>
		/// The nested enums type no field in this class: every field is an int, float or string, so
		/// an enum value must be cast to int before comparing it with a field.
		/// </summary>
		public enum RACE_TYPE { RACE_T_MAN = 1, RACE_T_LING = 2, RACE_T_ORC = 3, RACE_T_UNDEAD = 4, RACE_T_NIGHT = 5 }
		/// <summary>
		/// REACH_LEVEL runs 1 to 15 and STAR_SIGN 1 to 12, both without gaps.
		/// </summary>
		public enum REACH_LEVEL { REACH_WHITE = 1, REACH_L_RARE = 2, REACH_GREEN = 3, REACH_D_RARE = 4, REACH_BLUE = 5, REACH_H_RARE = 6, REACH_L_MASTER = 7, REACH_PURPLE = 8, REACH_D_MASTER = 9, REACH_H_MASTER = 10, REACH_PERFECT = 11, REACH_H_PERFECT = 12, REACH_GOLD = 13, REACH_SUPERB_GOLD = 14, REACH_EXCELLENCE_GOLD = 15 }
		public enum STAR_SIGN { STAR_BLUE = 1, STAR_HEART = 2, STAR_SUN = 3, STAR_MOON = 4, STAR_RUIN = 5, STAR_ST = 6, STAR_NABERIUS = 7, STAR_ANCIENT_WORSHIP = 8, STAR_OBELISK = 9, STAR_BOTH_IN_HAND = 10, STAR_JEWEL = 11, STAR_FIERTURE = 12 }
		/// <summary>
		/// SKILL_DESK starts at 0, unlike the other nested enums, which start at 1.
		/// </summary>
		public enum SKILL_DESK { SKILL_DESK_1 = 0, SKILL_DESK_2 = 1, SKILL_DESK_3 = 2, SKILL_DESK_4 = 3 }
		public enum EQUIP_SLOT { SLOT_ARMOUR = 1, SLOT_ARM = 2, SLOT_CHEST = 3, SLOT_LEG = 4, SLOT_CLOAK = 5, SLOT_ASSIST = 6 }
		/// <summary>
		/// Tags 1-63 follow the field names in alphabetical order, so a new field should take tag
		/// 64.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public int ai_mode;
		[ProtoBuf.ProtoMember(2)] public int ai_type;
		[ProtoBuf.ProtoMember(3)] public int attack_delay;
		[ProtoBuf.ProtoMember(4)] public string attack_fx;
		[ProtoBuf.ProtoMember(5)] public string attack_remote_fx;
		/// <summary>
		/// attack_speed is a float here but an int in Enemy, EnemyProperty and PlayerProperty;
		/// move_speed is an int in all of them.
		/// </summary>
		[ProtoBuf.ProtoMember(6)] public float attack_speed;
		[ProtoBuf.ProtoMember(7)] public int attack_type;
		[ProtoBuf.ProtoMember(8)] public string attacked_crit_fx;
		[ProtoBuf.ProtoMember(9)] public string attacked_fx;
		[ProtoBuf.ProtoMember(10)] public string awaken_skill_id;
		[ProtoBuf.ProtoMember(11)] public float block;
		[ProtoBuf.ProtoMember(12)] public int character_effect;
		[ProtoBuf.ProtoMember(13)] public string character_voice;
		[ProtoBuf.ProtoMember(14)] public float crit;
		[ProtoBuf.ProtoMember(15)] public float crit_hurt;
		[ProtoBuf.ProtoMember(16)] public int defense_par1;
		[ProtoBuf.ProtoMember(17)] public int defense_par2;
		[ProtoBuf.ProtoMember(18)] public string desc;
		[ProtoBuf.ProtoMember(19)] public string desc_en;
		[ProtoBuf.ProtoMember(20)] public string desc_th;
		[ProtoBuf.ProtoMember(21)] public string desc_tw;
		[ProtoBuf.ProtoMember(22)] public float dodge;
		[ProtoBuf.ProtoMember(23)] public int grade;
		/// <summary>
		/// growth is a string, as are CardTransfer's sourcegrowth and targetgrowth.
		/// </summary>
		[ProtoBuf.ProtoMember(24)] public string growth;
		[ProtoBuf.ProtoMember(25)] public float hit_rate;
		[ProtoBuf.ProtoMember(26)] public int id;
		[ProtoBuf.ProtoMember(27)] public string image;
		[ProtoBuf.ProtoMember(28)] public float life_recover;
		[ProtoBuf.ProtoMember(29)] public string model;
		[ProtoBuf.ProtoMember(30)] public int move_speed;
		[ProtoBuf.ProtoMember(31)] public string name;
		[ProtoBuf.ProtoMember(32)] public string name_en;
		[ProtoBuf.ProtoMember(33)] public string name_th;
		[ProtoBuf.ProtoMember(34)] public string name_tw;
		[ProtoBuf.ProtoMember(35)] public float phy_pen;
		[ProtoBuf.ProtoMember(36)] public int position;
		[ProtoBuf.ProtoMember(37)] public int price;
		[ProtoBuf.ProtoMember(38)] public int race;
		[ProtoBuf.ProtoMember(39)] public int radius;
		[ProtoBuf.ProtoMember(40)] public string scrap_desc;
		[ProtoBuf.ProtoMember(41)] public string scrap_desc_en;
		[ProtoBuf.ProtoMember(42)] public string scrap_desc_th;
		[ProtoBuf.ProtoMember(43)] public string scrap_desc_tw;
		[ProtoBuf.ProtoMember(44)] public int scrap_num;
		[ProtoBuf.ProtoMember(45)] public int sex;
		/// <summary>
		/// Four active skills take tags 46-49 and three support skills tags 54-56; the first
		/// support skill has no _1 suffix.
		/// </summary>
		[ProtoBuf.ProtoMember(46)] public int skill_id_1;
		[ProtoBuf.ProtoMember(47)] public int skill_id_2;
		[ProtoBuf.ProtoMember(48)] public int skill_id_3;
		[ProtoBuf.ProtoMember(49)] public int skill_id_4;
		[ProtoBuf.ProtoMember(50)] public float spell_pen;
		[ProtoBuf.ProtoMember(51)] public int star_sign;
		[ProtoBuf.ProtoMember(52)] public string stone_icon;
		[ProtoBuf.ProtoMember(53)] public float suck_level;
		[ProtoBuf.ProtoMember(54)] public int support_skill_id;
		[ProtoBuf.ProtoMember(55)] public int support_skill_id_2;
		[ProtoBuf.ProtoMember(56)] public int support_skill_id_3;
		[ProtoBuf.ProtoMember(57)] public float tough;
		[ProtoBuf.ProtoMember(58)] public int view;
		[ProtoBuf.ProtoMember(59)] public string vocation_des;
		[ProtoBuf.ProtoMember(60)] public string vocation_des_en;
		[ProtoBuf.ProtoMember(61)] public string vocation_des_th;
		[ProtoBuf.ProtoMember(62)] public string vocation_des_tw;
		[ProtoBuf.ProtoMember(63)] public int vocation_id;
		public Card(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class CardAdvance : ProtoBuf.Extensible
	{
		/// <summary>
		/// Only card_id and color are ints; every *_add bonus is a float.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public float attack_add;
		[ProtoBuf.ProtoMember(2)] public float block_add;
		[ProtoBuf.ProtoMember(3)] public int card_id;
		[ProtoBuf.ProtoMember(4)] public int color;
		[ProtoBuf.ProtoMember(5)] public float crit_add;
		[ProtoBuf.ProtoMember(6)] public float crit_hurt_add;
		[ProtoBuf.ProtoMember(7)] public float defense_add;
		[ProtoBuf.ProtoMember(8)] public float dodge_add;
		[ProtoBuf.ProtoMember(9)] public float life_add;
		[ProtoBuf.ProtoMember(10)] public float life_recover_add;
		[ProtoBuf.ProtoMember(11)] public float magic_attack_add;
		[ProtoBuf.ProtoMember(12)] public float magic_defense_add;
		[ProtoBuf.ProtoMember(13)] public float suck_level_add;
		[ProtoBuf.ProtoMember(14)] public float tough_add;
		public CardAdvance(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class CardBaseInfo : ProtoBuf.Extensible
	{
		/// <summary>
		/// A short card summary; UserBasicInfoResponse.cards, LeadBoardUser.cards,
		/// PlayerContainer.userCard and UserMineInfo.cards are all lists of it.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public int card_id;
		[ProtoBuf.ProtoMember(2)] public int color;
		[ProtoBuf.ProtoMember(3)] public int id;
		[ProtoBuf.ProtoMember(4)] public int level;
		[ProtoBuf.ProtoMember(5)] public int position;
		[ProtoBuf.ProtoMember(6)] public int upgrade;
		public CardBaseInfo(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class CardColorGrowConfig : ProtoBuf.Extensible
	{
		/// <summary>
		/// Tags 1-5 follow name order but 6-9 do not (card_id 6, color 7, id 8, site 9), so tags
		/// cannot be guessed from names here.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public string desc;
		[ProtoBuf.ProtoMember(2)] public string desc_en;
		[ProtoBuf.ProtoMember(3)] public string desc_th;
		[ProtoBuf.ProtoMember(4)] public string desc_tw;
		[ProtoBuf.ProtoMember(5)] public int item_id;
		/// <summary>
		/// card_id is a long here while CardAdvance, CardGrow and CardBaseInfo use int.
		/// </summary>
		[ProtoBuf.ProtoMember(6)] public long card_id;
		[ProtoBuf.ProtoMember(7)] public int color;
		[ProtoBuf.ProtoMember(8)] public int id;
		[ProtoBuf.ProtoMember(9)] public int site;
		public CardColorGrowConfig(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class CardGrow : ProtoBuf.Extensible
	{
		/// <summary>
		/// Five stats each have a basic_ and a grow_ int: life, magic atk, magic def, physical atk
		/// and physical def; star closes on tag 12.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public int basic_life;
		[ProtoBuf.ProtoMember(2)] public int basic_magic_atk;
		[ProtoBuf.ProtoMember(3)] public int basic_magic_def;
		[ProtoBuf.ProtoMember(4)] public int basic_physical_atk;
		[ProtoBuf.ProtoMember(5)] public int basic_physical_def;
		[ProtoBuf.ProtoMember(6)] public int card_id;
		[ProtoBuf.ProtoMember(7)] public int grow_life;
		[ProtoBuf.ProtoMember(8)] public int grow_magic_atk;
		[ProtoBuf.ProtoMember(9)] public int grow_magic_def;
		[ProtoBuf.ProtoMember(10)] public int grow_physical_atk;
		[ProtoBuf.ProtoMember(11)] public int grow_physical_def;
		[ProtoBuf.ProtoMember(12)] public int star;
		public CardGrow(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class CardSiteArray : ProtoBuf.Extensible
	{
		/// <summary>
		/// position, site and user_card_id, all ints; Lineup carries a similar id/position/site
		/// triple.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public int position;
		[ProtoBuf.ProtoMember(2)] public int site;
		[ProtoBuf.ProtoMember(3)] public int user_card_id;
		public CardSiteArray(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class CardStarConfig : ProtoBuf.Extensible
	{
		/// <summary>
		/// need_gold and need_scrap are ints keyed by star.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public int need_gold;
		[ProtoBuf.ProtoMember(2)] public int need_scrap;
		[ProtoBuf.ProtoMember(3)] public int star;
		public CardStarConfig(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class CardTransfer : ProtoBuf.Extensible
	{
		/// <summary>
		/// The source and the target side each have a growth string and a star int; item_num and
		/// type are ints.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public int card_id;
		[ProtoBuf.ProtoMember(2)] public int item_num;
		[ProtoBuf.ProtoMember(3)] public string sourcegrowth;
		[ProtoBuf.ProtoMember(4)] public int sourcestar;
		[ProtoBuf.ProtoMember(5)] public string targetgrowth;
		[ProtoBuf.ProtoMember(6)] public int targetstar;
		[ProtoBuf.ProtoMember(7)] public int type;
		public CardTransfer(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class ChallengeBuffConfig : ProtoBuf.Extensible
	{
		/// <summary>
		/// detail and name each come with _en, _th and _tw variants on the following three tags.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public string detail;
		[ProtoBuf.ProtoMember(2)] public string detail_en;
		[ProtoBuf.ProtoMember(3)] public string detail_th;
		[ProtoBuf.ProtoMember(4)] public string detail_tw;
		[ProtoBuf.ProtoMember(5)] public int id;
		[ProtoBuf.ProtoMember(6)] public string image;
		[ProtoBuf.ProtoMember(7)] public string name;
		[ProtoBuf.ProtoMember(8)] public string name_en;
		[ProtoBuf.ProtoMember(9)] public string name_th;
		[ProtoBuf.ProtoMember(10)] public string name_tw;
		public ChallengeBuffConfig(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class ChallengeCard : ProtoBuf.Extensible
	{
		/// <summary>
		/// ep, hp and id only; any zero among them is not written and decodes as 0.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public int ep;
		[ProtoBuf.ProtoMember(2)] public int hp;
		[ProtoBuf.ProtoMember(3)] public int id;
		public ChallengeCard(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class ChatInfo : ProtoBuf.Extensible
	{
		/// <summary>
		/// nickname2 is a second string on tag 5; time is an int and user_id a long.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public string content;
		[ProtoBuf.ProtoMember(2)] public string head;
		[ProtoBuf.ProtoMember(3)] public int level;
		[ProtoBuf.ProtoMember(4)] public string nickname;
		[ProtoBuf.ProtoMember(5)] public string nickname2;
		[ProtoBuf.ProtoMember(6)] public int time;
		[ProtoBuf.ProtoMember(7)] public int type;
		[ProtoBuf.ProtoMember(8)] public long user_id;
		public ChatInfo(){}
	}
}

namespace Card2pb
{
	public enum Color
	{
		/// <summary>
		/// Each name is one more than the one before: GREEN 2, BLUE 4, PURPLE 7, GOLD 11, RED 16,
		/// RED_STAR5 21; inserting a member in the middle would renumber every name after it.
		/// </summary>
		WHITE = 1,
		GREEN,
		GREEN_STAR1,
		BLUE,
		BLUE_STAR1,
		BLUE_STAR2,
		PURPLE,
		PURPLE_STAR1,
		PURPLE_STAR2,
		PURPLE_STAR3,
		GOLD,
		GOLD_STAR1,
		GOLD_STAR2,
		GOLD_STAR3,
		GOLD_STAR4,
		RED,
		RED_STAR1,
		RED_STAR2,
		RED_STAR3,
		RED_STAR4,
		RED_STAR5
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class Condition : ProtoBuf.Extensible
	{
		/// <summary>
		/// type is a string while value is an int; Event.condition is a list of these.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public string type;
		[ProtoBuf.ProtoMember(2)] public int value;
		public Condition(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class conditions : ProtoBuf.Extensible
	{
		/// <summary>
		/// A separate class from Condition, differing from it in the class name's case;
		/// SevenDays.config is a list of these.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public int condition;
		[ProtoBuf.ProtoMember(2)] public int flag;
		[ProtoBuf.ProtoMember(3)] public int id;
		[ProtoBuf.ProtoMember(4)] public int day;
		public conditions(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class DrawList : ProtoBuf.Extensible
	{
		/// <summary>
		/// start_time and end_time are longs; visible_one and visible_ten are bools, and false is
		/// not written, so a missing flag reads false.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public int drop_id;
		[ProtoBuf.ProtoMember(2)] public int drop_type;
		[ProtoBuf.ProtoMember(3)] public long end_time;
		[ProtoBuf.ProtoMember(4)] public string icon;
		/// <summary>
		/// pickup_objects has an initializer, so an entry without pickups still has an empty list.
		/// </summary>
		[ProtoBuf.ProtoMember(5)] public System.Collections.Generic.List<PickupObjects> pickup_objects = new System.Collections.Generic.List<PickupObjects>();
		[ProtoBuf.ProtoMember(6)] public int price_item_id;
		[ProtoBuf.ProtoMember(7)] public int price_type;
		[ProtoBuf.ProtoMember(8)] public int remain_count_one;
		[ProtoBuf.ProtoMember(9)] public int remain_count_ten;
		[ProtoBuf.ProtoMember(10)] public int sale_one;
		[ProtoBuf.ProtoMember(11)] public int sale_ten;
		[ProtoBuf.ProtoMember(12)] public long start_time;
		[ProtoBuf.ProtoMember(13)] public int stepup_count;
		[ProtoBuf.ProtoMember(14)] public string title;
		[ProtoBuf.ProtoMember(15)] public bool visible_one;
		[ProtoBuf.ProtoMember(16)] public bool visible_ten;
		public DrawList(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class drawPosType : ProtoBuf.Extensible
	{
		/// <summary>
		/// A lower-case class name: a name string and a position int.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public string name;
		[ProtoBuf.ProtoMember(2)] public int position;
		public drawPosType(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class Enemy : ProtoBuf.Extensible
	{
		/// <summary>
		/// Tags 1-49 follow name order. Most stats are ints with _grow companions for attack, crit,
		/// defense, life and both magic stats; radius is the only float.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public string action_interval;
		[ProtoBuf.ProtoMember(2)] public string actionname;
		[ProtoBuf.ProtoMember(3)] public int ai_mode;
		[ProtoBuf.ProtoMember(4)] public int ai_type;
		[ProtoBuf.ProtoMember(5)] public int attack;
		[ProtoBuf.ProtoMember(6)] public int attack_delay;
		[ProtoBuf.ProtoMember(7)] public string attack_fx;
		[ProtoBuf.ProtoMember(8)] public int attack_grow;
		[ProtoBuf.ProtoMember(9)] public int attack_object;
		[ProtoBuf.ProtoMember(10)] public int attack_range;
		[ProtoBuf.ProtoMember(11)] public string attack_remote_fx;
		[ProtoBuf.ProtoMember(12)] public int attack_speed;
		[ProtoBuf.ProtoMember(13)] public int attack_type;
		[ProtoBuf.ProtoMember(14)] public string attacked_fx;
		[ProtoBuf.ProtoMember(15)] public int block;
		[ProtoBuf.ProtoMember(16)] public int crit;
		[ProtoBuf.ProtoMember(17)] public int crit_grow;
		[ProtoBuf.ProtoMember(18)] public int crit_hurt;
		[ProtoBuf.ProtoMember(19)] public int defense;
		[ProtoBuf.ProtoMember(20)] public int defense_grow;
		[ProtoBuf.ProtoMember(21)] public int dodge;
		[ProtoBuf.ProtoMember(22)] public int element_id;
		[ProtoBuf.ProtoMember(23)] public int fieldofview;
		[ProtoBuf.ProtoMember(24)] public int hit_rate;
		[ProtoBuf.ProtoMember(25)] public int id;
		[ProtoBuf.ProtoMember(26)] public string image;
		[ProtoBuf.ProtoMember(27)] public int immunity_type;
		[ProtoBuf.ProtoMember(28)] public int is_boss;
		[ProtoBuf.ProtoMember(29)] public int is_shakescreen;
		[ProtoBuf.ProtoMember(30)] public int is_warning;
		[ProtoBuf.ProtoMember(31)] public int life;
		[ProtoBuf.ProtoMember(32)] public int life_grow;
		[ProtoBuf.ProtoMember(33)] public int magic_attack;
		[ProtoBuf.ProtoMember(34)] public int magic_attack_grow;
		[ProtoBuf.ProtoMember(35)] public int magic_defense;
		[ProtoBuf.ProtoMember(36)] public int magic_defense_grow;
		[ProtoBuf.ProtoMember(37)] public string model;
		[ProtoBuf.ProtoMember(38)] public int move_speed;
		[ProtoBuf.ProtoMember(39)] public string name;
		[ProtoBuf.ProtoMember(40)] public string name_en;
		[ProtoBuf.ProtoMember(41)] public string name_th;
		[ProtoBuf.ProtoMember(42)] public string name_tw;
		[ProtoBuf.ProtoMember(43)] public int position;
		[ProtoBuf.ProtoMember(44)] public int race;
		[ProtoBuf.ProtoMember(45)] public float radius;
		[ProtoBuf.ProtoMember(46)] public int sex;
		[ProtoBuf.ProtoMember(47)] public int tough;
		[ProtoBuf.ProtoMember(48)] public int view;
		[ProtoBuf.ProtoMember(49)] public int vocation_id;
		public Enemy(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class EnemyPoint : ProtoBuf.Extensible
	{
		/// <summary>
		/// Groups EnemyProperty entries under an id; SceneProperty.enemyPoint is a list of these.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public System.Collections.Generic.List<EnemyProperty> enemyProperty = new System.Collections.Generic.List<EnemyProperty>();
		[ProtoBuf.ProtoMember(2)] public int id;
		public EnemyPoint(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class EnemyProperty : ProtoBuf.Extensible
	{
		/// <summary>
		/// Tags 1-42 follow name order; reward, on tag 43, sits outside it. rewards, a
		/// RandRewardDetail list, and reward, one RandReward, are separate fields, and Add only
		/// touches reward.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public string action_interval;
		[ProtoBuf.ProtoMember(2)] public string actionname;
		[ProtoBuf.ProtoMember(3)] public int ai_type;
		[ProtoBuf.ProtoMember(4)] public int attack_delay;
		[ProtoBuf.ProtoMember(5)] public int attack_object;
		[ProtoBuf.ProtoMember(6)] public int attack_range;
		[ProtoBuf.ProtoMember(7)] public int attack_speed;
		/// <summary>
		/// attack_speed is an int here, while Card declares it as a float.
		/// </summary>
		[ProtoBuf.ProtoMember(8)] public int attack_type;
		[ProtoBuf.ProtoMember(9)] public int block;
		[ProtoBuf.ProtoMember(10)] public int count;
		[ProtoBuf.ProtoMember(11)] public int crit;
		[ProtoBuf.ProtoMember(12)] public int crit_hurt;
		[ProtoBuf.ProtoMember(13)] public int delay;
		[ProtoBuf.ProtoMember(14)] public string dialog_id;
		[ProtoBuf.ProtoMember(15)] public int dodge;
		[ProtoBuf.ProtoMember(16)] public int element_id;
		[ProtoBuf.ProtoMember(17)] public int enemy_id;
		[ProtoBuf.ProtoMember(18)] public int fieldofview;
		[ProtoBuf.ProtoMember(19)] public int group;
		[ProtoBuf.ProtoMember(20)] public int hit_rate;
		[ProtoBuf.ProtoMember(21)] public int id;
		[ProtoBuf.ProtoMember(22)] public int immunity_type;
		[ProtoBuf.ProtoMember(23)] public int is_boss;
		[ProtoBuf.ProtoMember(24)] public int is_shakescreen;
		[ProtoBuf.ProtoMember(25)] public int is_warning;
		[ProtoBuf.ProtoMember(26)] public int level;
		[ProtoBuf.ProtoMember(27)] public int life;
		[ProtoBuf.ProtoMember(28)] public int magic_atk;
		[ProtoBuf.ProtoMember(29)] public int magic_def;
		[ProtoBuf.ProtoMember(30)] public int move_speed;
		[ProtoBuf.ProtoMember(31)] public string name;
		[ProtoBuf.ProtoMember(32)] public int physical_atk;
		[ProtoBuf.ProtoMember(33)] public int physical_def;
		[ProtoBuf.ProtoMember(34)] public int point;
		[ProtoBuf.ProtoMember(35)] public int race;
		[ProtoBuf.ProtoMember(36)] public System.Collections.Generic.List<RandRewardDetail> rewards = new System.Collections.Generic.List<RandRewardDetail>();
		[ProtoBuf.ProtoMember(37)] public int scene;
		[ProtoBuf.ProtoMember(38)] public System.Collections.Generic.List<SkillProperty> skills = new System.Collections.Generic.List<SkillProperty>();
		[ProtoBuf.ProtoMember(39)] public int tough;
		[ProtoBuf.ProtoMember(40)] public int view;
		[ProtoBuf.ProtoMember(41)] public int vocation_id;
		[ProtoBuf.ProtoMember(42)] public int wave;
		[ProtoBuf.ProtoMember(43)] public RandReward reward;
		/// <summary>Takes every field of other (lists and messages are shared, not cloned).</summary>
		public void Copy(EnemyProperty other)
		{
			// GetFields returns public fields only, so a public field added later is copied
			// without editing this loop, while properties are never copied. A null other makes
			// GetValue throw TargetException on the first field.
			foreach (System.Reflection.FieldInfo field in typeof(EnemyProperty).GetFields())
			{
				field.SetValue(this, field.GetValue(other));
			}
		}
		/// <summary>Adds num of the object (a RewardType value and an id) to what this enemy drops.</summary>
		public void Add(int type, long object_id, int num)
		{
			// A null reward starts from an empty list; otherwise RewardUtils.Convert expands the
			// current reward into detail rows, one row is appended, and the whole list is
			// converted back into reward. Example: Add(t, 1001, 3) appends a row with type t,
			// object_id 1001 and object_num 3, its other fields left at 0.
			System.Collections.Generic.List<RandRewardDetail> details = reward != null ? RewardUtils.Convert(reward) : new System.Collections.Generic.List<RandRewardDetail>();
			RandRewardDetail detail = new RandRewardDetail();
			detail.type = type;
			detail.object_id = object_id;
			detail.object_num = num;
			details.Add(detail);
			reward = RewardUtils.Convert(details);
		}
		public EnemyProperty(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class Equip : ProtoBuf.Extensible
	{
		/// <summary>
		/// Besides name and desc, the scrap_desc and scrap_name groups each carry four variants on
		/// tags 14-21; tags 1-26 follow name order.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public int attack_type;
		[ProtoBuf.ProtoMember(2)] public int color;
		[ProtoBuf.ProtoMember(3)] public string desc;
		[ProtoBuf.ProtoMember(4)] public string desc_en;
		[ProtoBuf.ProtoMember(5)] public string desc_th;
		[ProtoBuf.ProtoMember(6)] public string desc_tw;
		[ProtoBuf.ProtoMember(7)] public string icon;
		[ProtoBuf.ProtoMember(8)] public int id;
		[ProtoBuf.ProtoMember(9)] public string name;
		[ProtoBuf.ProtoMember(10)] public string name_en;
		[ProtoBuf.ProtoMember(11)] public string name_th;
		[ProtoBuf.ProtoMember(12)] public string name_tw;
		[ProtoBuf.ProtoMember(13)] public int quality;
		[ProtoBuf.ProtoMember(14)] public string scrap_desc;
		[ProtoBuf.ProtoMember(15)] public string scrap_desc_en;
		[ProtoBuf.ProtoMember(16)] public string scrap_desc_th;
		[ProtoBuf.ProtoMember(17)] public string scrap_desc_tw;
		[ProtoBuf.ProtoMember(18)] public string scrap_name;
		[ProtoBuf.ProtoMember(19)] public string scrap_name_en;
		[ProtoBuf.ProtoMember(20)] public string scrap_name_th;
		[ProtoBuf.ProtoMember(21)] public string scrap_name_tw;
		[ProtoBuf.ProtoMember(22)] public int scrap_num;
		[ProtoBuf.ProtoMember(23)] public int sell_price;
		[ProtoBuf.ProtoMember(24)] public int site;
		[ProtoBuf.ProtoMember(25)] public int strengthen;
		[ProtoBuf.ProtoMember(26)] public int suit;
		public Equip(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class EquipChain : ProtoBuf.Extensible
	{
		[ProtoBuf.ProtoMember(1)] public float @int;
		[ProtoBuf.ProtoMember(2)] public int add_value;
		[ProtoBuf.ProtoMember(3)] public int attribute;
		[ProtoBuf.ProtoMember(4)] public int level;
		[ProtoBuf.ProtoMember(5)] public int point;
		[ProtoBuf.ProtoMember(6)] public int type;
		[ProtoBuf.ProtoMember(7)] public string value_type;
		public EquipChain(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class EquipGoods : ProtoBuf.Extensible
	{
		/// <summary>
		/// add_exp is a float and fetters_hero a long; the other numbers are ints.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public float add_exp;
		[ProtoBuf.ProtoMember(2)] public int attr_value;
		[ProtoBuf.ProtoMember(3)] public int color;
		[ProtoBuf.ProtoMember(4)] public int exp;
		[ProtoBuf.ProtoMember(5)] public string fetters_attr;
		[ProtoBuf.ProtoMember(6)] public long fetters_hero;
		[ProtoBuf.ProtoMember(7)] public string goods_content;
		[ProtoBuf.ProtoMember(8)] public string goods_content_en;
		[ProtoBuf.ProtoMember(9)] public string goods_content_th;
		[ProtoBuf.ProtoMember(10)] public string goods_content_tw;
		[ProtoBuf.ProtoMember(11)] public string icon;
		[ProtoBuf.ProtoMember(12)] public int id;
		[ProtoBuf.ProtoMember(13)] public int life;
		[ProtoBuf.ProtoMember(14)] public int magic_atk;
		[ProtoBuf.ProtoMember(15)] public int magic_def;
		[ProtoBuf.ProtoMember(16)] public int max_level;
		[ProtoBuf.ProtoMember(17)] public string name;
		[ProtoBuf.ProtoMember(18)] public string name_en;
		[ProtoBuf.ProtoMember(19)] public string name_th;
		[ProtoBuf.ProtoMember(20)] public string name_tw;
		[ProtoBuf.ProtoMember(21)] public int physical_atk;
		[ProtoBuf.ProtoMember(22)] public int physical_def;
		public EquipGoods(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class EquipGoodsConfig : ProtoBuf.Extensible
	{
		/// <summary>
		/// attr and add_attr are strings, each followed by an int _type and _value on the next two
		/// tags.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public string add_attr;
		[ProtoBuf.ProtoMember(2)] public int add_attr_type;
		[ProtoBuf.ProtoMember(3)] public int add_attr_value;
		[ProtoBuf.ProtoMember(4)] public string attr;
		[ProtoBuf.ProtoMember(5)] public int attr_type;
		[ProtoBuf.ProtoMember(6)] public int attr_value;
		[ProtoBuf.ProtoMember(7)] public int equip_goods_id;
		[ProtoBuf.ProtoMember(8)] public int gold;
		[ProtoBuf.ProtoMember(9)] public int goods_num;
		[ProtoBuf.ProtoMember(10)] public int level;
		[ProtoBuf.ProtoMember(11)] public int max_level;
		public EquipGoodsConfig(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class EquipJewel : ProtoBuf.Extensible
	{
		/// <summary>
		/// Tags 1-20 follow name order; need_exp and exp are separate ints.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public int color;
		[ProtoBuf.ProtoMember(2)] public string describe;
		[ProtoBuf.ProtoMember(3)] public string describe_en;
		[ProtoBuf.ProtoMember(4)] public string describe_th;
		[ProtoBuf.ProtoMember(5)] public string describe_tw;
		[ProtoBuf.ProtoMember(6)] public int exp;
		[ProtoBuf.ProtoMember(7)] public int id;
		[ProtoBuf.ProtoMember(8)] public string image;
		[ProtoBuf.ProtoMember(9)] public int level;
		[ProtoBuf.ProtoMember(10)] public string name;
		[ProtoBuf.ProtoMember(11)] public string name_en;
		[ProtoBuf.ProtoMember(12)] public string name_th;
		[ProtoBuf.ProtoMember(13)] public string name_tw;
		[ProtoBuf.ProtoMember(14)] public int need_exp;
		[ProtoBuf.ProtoMember(15)] public int property_figure;
		[ProtoBuf.ProtoMember(16)] public string property_name;
		[ProtoBuf.ProtoMember(17)] public int quality;
		[ProtoBuf.ProtoMember(18)] public int sell_price;
		[ProtoBuf.ProtoMember(19)] public int site;
		[ProtoBuf.ProtoMember(20)] public int type;
		public EquipJewel(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class EquipStarConfig : ProtoBuf.Extensible
	{
		/// <summary>
		/// consume is a string; startequip and endequip are separate ints on tags 8 and 2.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public string consume;
		[ProtoBuf.ProtoMember(2)] public int endequip;
		[ProtoBuf.ProtoMember(3)] public int itemid;
		[ProtoBuf.ProtoMember(4)] public int num;
		[ProtoBuf.ProtoMember(5)] public int rand;
		[ProtoBuf.ProtoMember(6)] public int skill;
		[ProtoBuf.ProtoMember(7)] public int star;
		[ProtoBuf.ProtoMember(8)] public int startequip;
		public EquipStarConfig(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class EquipSuit : ProtoBuf.Extensible
	{
		/// <summary>
		/// equip_2 to equip_5 sit on tags 1 to 4, one below their suffix, and id takes tag 5.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public int equip_2;
		[ProtoBuf.ProtoMember(2)] public int equip_3;
		[ProtoBuf.ProtoMember(3)] public int equip_4;
		[ProtoBuf.ProtoMember(4)] public int equip_5;
		[ProtoBuf.ProtoMember(5)] public int id;
		public EquipSuit(){}
	}
}

namespace Card2pb
{
	public enum EquipType
	{
		/// <summary>
		/// Single member WEAPON = 1.
		/// </summary>
		WEAPON = 1
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class Event : ProtoBuf.Extensible
	{
		/// <summary>
		/// condition is a list of Condition rather than one item; flag is an int.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public System.Collections.Generic.List<Condition> condition = new System.Collections.Generic.List<Condition>();
		[ProtoBuf.ProtoMember(2)] public int flag;
		public Event(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class Formation : ProtoBuf.Extensible
	{
		[ProtoBuf.ProtoMember(1)] public int gold;
		[ProtoBuf.ProtoMember(2)] public int level;
		/// <summary>
		/// Nine site slots use two tags each: site_n_type on 2n+1 and site_n_value on 2n+2, so
		/// site_5 uses 11 and 12; gold, level and user_level take 1, 2 and 21.
		/// </summary>
		[ProtoBuf.ProtoMember(3)] public string site_1_type;
		[ProtoBuf.ProtoMember(4)] public int site_1_value;
		[ProtoBuf.ProtoMember(5)] public string site_2_type;
		[ProtoBuf.ProtoMember(6)] public int site_2_value;
		[ProtoBuf.ProtoMember(7)] public string site_3_type;
		[ProtoBuf.ProtoMember(8)] public int site_3_value;
		[ProtoBuf.ProtoMember(9)] public string site_4_type;
		[ProtoBuf.ProtoMember(10)] public int site_4_value;
		[ProtoBuf.ProtoMember(11)] public string site_5_type;
		[ProtoBuf.ProtoMember(12)] public int site_5_value;
		[ProtoBuf.ProtoMember(13)] public string site_6_type;
		[ProtoBuf.ProtoMember(14)] public int site_6_value;
		[ProtoBuf.ProtoMember(15)] public string site_7_type;
		[ProtoBuf.ProtoMember(16)] public int site_7_value;
		[ProtoBuf.ProtoMember(17)] public string site_8_type;
		[ProtoBuf.ProtoMember(18)] public int site_8_value;
		[ProtoBuf.ProtoMember(19)] public string site_9_type;
		[ProtoBuf.ProtoMember(20)] public int site_9_value;
		[ProtoBuf.ProtoMember(21)] public int user_level;
		public Formation(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class FriendInfo : ProtoBuf.Extensible
	{
		/// <summary>
		/// friend_id is a long; is_receive and is_send are ints, not bools.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public int fight_point;
		[ProtoBuf.ProtoMember(2)] public long friend_id;
		[ProtoBuf.ProtoMember(3)] public string head;
		[ProtoBuf.ProtoMember(4)] public int intimacy;
		[ProtoBuf.ProtoMember(5)] public int invite_time;
		[ProtoBuf.ProtoMember(6)] public int is_receive;
		[ProtoBuf.ProtoMember(7)] public int is_send;
		[ProtoBuf.ProtoMember(8)] public int level;
		[ProtoBuf.ProtoMember(9)] public int login_time;
		[ProtoBuf.ProtoMember(10)] public string name;
		[ProtoBuf.ProtoMember(11)] public int sex;
		[ProtoBuf.ProtoMember(12)] public int status;
		[ProtoBuf.ProtoMember(13)] public int vip;
		public FriendInfo(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class GoldRush : ProtoBuf.Extensible
	{
		/// <summary>
		/// Four ints on tags 1-4 in name order.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public int item_id;
		[ProtoBuf.ProtoMember(2)] public int item_num;
		[ProtoBuf.ProtoMember(3)] public int money;
		[ProtoBuf.ProtoMember(4)] public int wave;
		public GoldRush(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class GoldRushConfig : ProtoBuf.Extensible
	{
		/// <summary>
		/// min_level and max_level are separate ints on tags 3 and 2.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public int batch;
		[ProtoBuf.ProtoMember(2)] public int max_level;
		[ProtoBuf.ProtoMember(3)] public int min_level;
		[ProtoBuf.ProtoMember(4)] public int story_id;
		[ProtoBuf.ProtoMember(5)] public int virtue_level;
		public GoldRushConfig(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class GoodsIds : ProtoBuf.Extensible
	{
		/// <summary>
		/// A single ueid int; SynthesisEquip has the same shape.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public int ueid;
		public GoodsIds(){}
	}
}

namespace Card2pb
{
	public enum HuoDongItem
	{
		/// <summary>
		/// Members are listed out of numeric order, UseExperiencePill 4 before MoneyMulti 1;
		/// declaration order has no effect on the values.
		/// </summary>
		UseExperiencePill = 4,
		MoneyMulti = 1
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class InstituteLockNum : ProtoBuf.Extensible
	{
		/// <summary>
		/// level, num and type, all ints.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public int level;
		[ProtoBuf.ProtoMember(2)] public int num;
		[ProtoBuf.ProtoMember(3)] public int type;
		public InstituteLockNum(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class Item : ProtoBuf.Extensible
	{
		/// <summary>
		/// object_id on tag 13 is an int, while RandRewardObject.object_id is a long.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public int color;
		[ProtoBuf.ProtoMember(2)] public string describe;
		[ProtoBuf.ProtoMember(3)] public string describe_en;
		[ProtoBuf.ProtoMember(4)] public string describe_th;
		[ProtoBuf.ProtoMember(5)] public string describe_tw;
		[ProtoBuf.ProtoMember(6)] public int exp;
		[ProtoBuf.ProtoMember(7)] public int id;
		[ProtoBuf.ProtoMember(8)] public string image;
		[ProtoBuf.ProtoMember(9)] public string name;
		[ProtoBuf.ProtoMember(10)] public string name_en;
		[ProtoBuf.ProtoMember(11)] public string name_th;
		[ProtoBuf.ProtoMember(12)] public string name_tw;
		[ProtoBuf.ProtoMember(13)] public int object_id;
		[ProtoBuf.ProtoMember(14)] public int quality;
		[ProtoBuf.ProtoMember(15)] public int sell_price;
		[ProtoBuf.ProtoMember(16)] public int type;
		public Item(){}
	}
}

namespace Card2pb
{
	public enum ItemType
	{
		/// <summary>
		/// Single member EXP = 3.
		/// </summary>
		EXP = 3
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class LeadBoardUser : ProtoBuf.Extensible
	{
		/// <summary>
		/// Tags 1-18 follow name order; sociaty_kill_num and sociaty_score take 19 and 20 outside
		/// it.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public int area;
		/// <summary>
		/// cards and equips have initializers, so an entry without them still has two empty lists.
		/// </summary>
		[ProtoBuf.ProtoMember(2)] public System.Collections.Generic.List<CardBaseInfo> cards = new System.Collections.Generic.List<CardBaseInfo>();
		[ProtoBuf.ProtoMember(3)] public int damage;
		[ProtoBuf.ProtoMember(4)] public System.Collections.Generic.List<UserEquip> equips = new System.Collections.Generic.List<UserEquip>();
		[ProtoBuf.ProtoMember(5)] public int fight_point;
		[ProtoBuf.ProtoMember(6)] public int gold_rush_week_wave;
		[ProtoBuf.ProtoMember(7)] public string head;
		[ProtoBuf.ProtoMember(8)] public int intimacy;
		[ProtoBuf.ProtoMember(9)] public int kill_num;
		[ProtoBuf.ProtoMember(10)] public int level;
		[ProtoBuf.ProtoMember(11)] public int lucky_wheel_rank;
		[ProtoBuf.ProtoMember(12)] public string name;
		[ProtoBuf.ProtoMember(13)] public int pvp_dan;
		[ProtoBuf.ProtoMember(14)] public int rank;
		[ProtoBuf.ProtoMember(15)] public string sociaty_name;
		[ProtoBuf.ProtoMember(16)] public int story_star;
		[ProtoBuf.ProtoMember(17)] public long user_id;
		[ProtoBuf.ProtoMember(18)] public int vip;
		[ProtoBuf.ProtoMember(19)] public int sociaty_kill_num;
		[ProtoBuf.ProtoMember(20)] public int sociaty_score;
		public LeadBoardUser(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class leftNotice : ProtoBuf.Extensible
	{
		/// <summary>
		/// is_win is an int, not a bool.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public int area;
		[ProtoBuf.ProtoMember(2)] public string enemy_name;
		[ProtoBuf.ProtoMember(3)] public int is_win;
		[ProtoBuf.ProtoMember(4)] public int sociaty_id;
		[ProtoBuf.ProtoMember(5)] public string user_name;
		public leftNotice(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class Lineup : ProtoBuf.Extensible
	{
		/// <summary>
		/// UserInfo keeps one list of these per lineup field, for example storyline on tag 174.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public int id;
		[ProtoBuf.ProtoMember(2)] public int position;
		[ProtoBuf.ProtoMember(3)] public int site;
		public Lineup(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class Lockline : ProtoBuf.Extensible
	{
		/// <summary>
		/// MineAllConfig.lockline is a list of these.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public int level;
		[ProtoBuf.ProtoMember(2)] public int number;
		[ProtoBuf.ProtoMember(3)] public int vip;
		public Lockline(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class LuckyWheel : ProtoBuf.Extensible
	{
		/// <summary>
		/// Each ScoreInfo in score_info pairs a score with a RandReward; reward_info holds
		/// RandReward entries directly.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public int end_time;
		[ProtoBuf.ProtoMember(2)] public int free_times;
		[ProtoBuf.ProtoMember(3)] public int free_use;
		[ProtoBuf.ProtoMember(4)] public int gem_cost;
		[ProtoBuf.ProtoMember(5)] public int gem_cost_ten;
		[ProtoBuf.ProtoMember(6)] public System.Collections.Generic.List<RandReward> reward_info = new System.Collections.Generic.List<RandReward>();
		[ProtoBuf.ProtoMember(7)] public int score;
		[ProtoBuf.ProtoMember(8)] public System.Collections.Generic.List<ScoreInfo> score_info = new System.Collections.Generic.List<ScoreInfo>();
		public LuckyWheel(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class LuckyWheelRankReward : ProtoBuf.Extensible
	{
		/// <summary>
		/// desc is a string and reward a nested RandReward, null when absent.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public string desc;
		[ProtoBuf.ProtoMember(2)] public RandReward reward;
		public LuckyWheelRankReward(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class MagicBox : ProtoBuf.Extensible
	{
		/// <summary>
		/// Four ints in name order.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public int duration;
		[ProtoBuf.ProtoMember(2)] public int helper_num;
		[ProtoBuf.ProtoMember(3)] public int id;
		[ProtoBuf.ProtoMember(4)] public int own_reward_id;
		public MagicBox(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class MineAllConfig : ProtoBuf.Extensible
	{
		/// <summary>
		/// lockline and mine_delay_config are lists; the other six fields are ints.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public int buy_protect_max_time;
		[ProtoBuf.ProtoMember(2)] public int buy_speedup_max_time;
		[ProtoBuf.ProtoMember(3)] public System.Collections.Generic.List<Lockline> lockline = new System.Collections.Generic.List<Lockline>();
		[ProtoBuf.ProtoMember(4)] public System.Collections.Generic.List<MineDelayConfig> mine_delay_config = new System.Collections.Generic.List<MineDelayConfig>();
		[ProtoBuf.ProtoMember(5)] public int sociaty_add_value;
		[ProtoBuf.ProtoMember(6)] public int sociaty_add_value_max;
		[ProtoBuf.ProtoMember(7)] public int speedup_double;
		[ProtoBuf.ProtoMember(8)] public int speedup_second_cost;
		public MineAllConfig(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class MineConfig : ProtoBuf.Extensible
	{
		/// <summary>
		/// Nine int fields on tags 1-9 in name order; reward_id refers to a reward by number.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public int delay_cost;
		[ProtoBuf.ProtoMember(2)] public int hold_time;
		[ProtoBuf.ProtoMember(3)] public int id;
		[ProtoBuf.ProtoMember(4)] public int mine_level;
		[ProtoBuf.ProtoMember(5)] public int occupy_cost;
		[ProtoBuf.ProtoMember(6)] public int protect_cost;
		[ProtoBuf.ProtoMember(7)] public int reward_id;
		[ProtoBuf.ProtoMember(8)] public int speedup_cost;
		[ProtoBuf.ProtoMember(9)] public int type;
		public MineConfig(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class MineDelayConfig : ProtoBuf.Extensible
	{
		/// <summary>
		/// A single time field; 0 is not written, so an entry with time 0 decodes from an empty
		/// message.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public int time;
		public MineDelayConfig(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class MineInfo : ProtoBuf.Extensible
	{
		/// <summary>
		/// user_id is a long; sociaty_id an int.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public int id;
		[ProtoBuf.ProtoMember(2)] public string nickname;
		[ProtoBuf.ProtoMember(3)] public int protect;
		[ProtoBuf.ProtoMember(4)] public int sociaty_id;
		[ProtoBuf.ProtoMember(5)] public string sociaty_name;
		[ProtoBuf.ProtoMember(6)] public int speedup_time;
		[ProtoBuf.ProtoMember(7)] public long user_id;
		public MineInfo(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class MineLine : ProtoBuf.Extensible
	{
		/// <summary>
		/// UserInfo.mineinfo is a list of these.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public int lave_time;
		[ProtoBuf.ProtoMember(2)] public int line_id;
		[ProtoBuf.ProtoMember(3)] public int mine_id;
		[ProtoBuf.ProtoMember(4)] public int speedup_time;
		public MineLine(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class MineRank : ProtoBuf.Extensible
	{
		[ProtoBuf.ProtoMember(1)] public string head;
		[ProtoBuf.ProtoMember(2)] public int id;
		[ProtoBuf.ProtoMember(3)] public int level;
		[ProtoBuf.ProtoMember(4)] public string name;
		[ProtoBuf.ProtoMember(5)] public int rank;
		[ProtoBuf.ProtoMember(6)] public int score;
		[ProtoBuf.ProtoMember(7)] public string sociaty_name;
		[ProtoBuf.ProtoMember(8)] public int vip;
		/// <summary>
		/// area sits on tag 9, after the name-ordered tags 1-8.
		/// </summary>
		[ProtoBuf.ProtoMember(9)] public int area;
		public MineRank(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class Notice : ProtoBuf.Extensible
	{
		/// <summary>
		/// content and title only, both strings.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public string content;
		[ProtoBuf.ProtoMember(2)] public string title;
		public Notice(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class Operation : ProtoBuf.Extensible
	{
		/// <summary>
		/// startTime is a long but endTime an int, so comparing them widens endTime; reward_info is
		/// a RewardInfo list.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public int big_type;
		[ProtoBuf.ProtoMember(2)] public string desc;
		[ProtoBuf.ProtoMember(3)] public int endTime;
		[ProtoBuf.ProtoMember(4)] public int id;
		[ProtoBuf.ProtoMember(5)] public string img;
		[ProtoBuf.ProtoMember(6)] public int is_forever;
		[ProtoBuf.ProtoMember(7)] public int is_show;
		[ProtoBuf.ProtoMember(8)] public string reward_desc;
		[ProtoBuf.ProtoMember(9)] public System.Collections.Generic.List<RewardInfo> reward_info = new System.Collections.Generic.List<RewardInfo>();
		[ProtoBuf.ProtoMember(10)] public long startTime;
		[ProtoBuf.ProtoMember(11)] public string title;
		[ProtoBuf.ProtoMember(12)] public int type;
		public Operation(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class OperBigTypeInfo : ProtoBuf.Extensible
	{
		/// <summary>
		/// name and its three variants on tags 1-4.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public string name;
		[ProtoBuf.ProtoMember(2)] public string name_en;
		[ProtoBuf.ProtoMember(3)] public string name_th;
		[ProtoBuf.ProtoMember(4)] public string name_tw;
		public OperBigTypeInfo(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class PlayerContainer : ProtoBuf.Extensible
	{
		/// <summary>
		/// id and spirit_type are longs; userCard lists CardBaseInfo summaries rather than full
		/// UserCard records.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public int area;
		[ProtoBuf.ProtoMember(2)] public int dan_status;
		[ProtoBuf.ProtoMember(3)] public int fight_point;
		[ProtoBuf.ProtoMember(4)] public string head;
		[ProtoBuf.ProtoMember(5)] public long id;
		[ProtoBuf.ProtoMember(6)] public int is_battle;
		[ProtoBuf.ProtoMember(7)] public int level;
		[ProtoBuf.ProtoMember(8)] public string name;
		[ProtoBuf.ProtoMember(9)] public int pvp_dan;
		[ProtoBuf.ProtoMember(10)] public int rank;
		[ProtoBuf.ProtoMember(11)] public int score;
		[ProtoBuf.ProtoMember(12)] public string sociaty_name;
		[ProtoBuf.ProtoMember(13)] public long spirit_type;
		[ProtoBuf.ProtoMember(14)] public System.Collections.Generic.List<CardBaseInfo> userCard = new System.Collections.Generic.List<CardBaseInfo>();
		[ProtoBuf.ProtoMember(15)] public int vip;
		public PlayerContainer(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class PlayerProperty : ProtoBuf.Extensible
	{
		/// <summary>
		/// All stats here are ints, unlike Card where several are floats; tags 1-38 follow name
		/// order.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public int ai_type;
		[ProtoBuf.ProtoMember(2)] public int attack_delay;
		[ProtoBuf.ProtoMember(3)] public int attack_object;
		[ProtoBuf.ProtoMember(4)] public int attack_range;
		[ProtoBuf.ProtoMember(5)] public int attack_speed;
		[ProtoBuf.ProtoMember(6)] public int attack_type;
		[ProtoBuf.ProtoMember(7)] public int block;
		[ProtoBuf.ProtoMember(8)] public int card_id;
		[ProtoBuf.ProtoMember(9)] public int color;
		[ProtoBuf.ProtoMember(10)] public int crit;
		[ProtoBuf.ProtoMember(11)] public int crit_hurt;
		[ProtoBuf.ProtoMember(12)] public int dodge;
		[ProtoBuf.ProtoMember(13)] public int hit_rate;
		[ProtoBuf.ProtoMember(14)] public int level;
		[ProtoBuf.ProtoMember(15)] public int life;
		[ProtoBuf.ProtoMember(16)] public int life_recover;
		[ProtoBuf.ProtoMember(17)] public int magic_atk;
		[ProtoBuf.ProtoMember(18)] public int magic_def;
		[ProtoBuf.ProtoMember(19)] public int move_speed;
		[ProtoBuf.ProtoMember(20)] public int phy_pen;
		[ProtoBuf.ProtoMember(21)] public int physical_atk;
		[ProtoBuf.ProtoMember(22)] public int physical_def;
		[ProtoBuf.ProtoMember(23)] public int position;
		[ProtoBuf.ProtoMember(24)] public int race;
		[ProtoBuf.ProtoMember(25)] public int site;
		/// <summary>
		/// skills and supportskill are separate SkillProperty lists.
		/// </summary>
		[ProtoBuf.ProtoMember(26)] public System.Collections.Generic.List<SkillProperty> skills = new System.Collections.Generic.List<SkillProperty>();
		[ProtoBuf.ProtoMember(27)] public int skin;
		[ProtoBuf.ProtoMember(28)] public int spell_pen;
		[ProtoBuf.ProtoMember(29)] public int suck_level;
		[ProtoBuf.ProtoMember(30)] public System.Collections.Generic.List<SkillProperty> supportskill = new System.Collections.Generic.List<SkillProperty>();
		[ProtoBuf.ProtoMember(31)] public int tough;
		[ProtoBuf.ProtoMember(32)] public int upgrade;
		[ProtoBuf.ProtoMember(33)] public int user_id;
		[ProtoBuf.ProtoMember(34)] public int userCard_id;
		/// <summary>
		/// userequip is a list while userequipgoods is a single UserEquipGoods, null when absent.
		/// </summary>
		[ProtoBuf.ProtoMember(35)] public System.Collections.Generic.List<UserEquip> userequip = new System.Collections.Generic.List<UserEquip>();
		[ProtoBuf.ProtoMember(36)] public UserEquipGoods userequipgoods;
		[ProtoBuf.ProtoMember(37)] public int view;
		[ProtoBuf.ProtoMember(38)] public int vocation_id;
		public PlayerProperty(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class PvpScore : ProtoBuf.Extensible
	{
		/// <summary>
		/// add_skill and add_value are ints; desc has the usual three variants.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public int add_skill;
		[ProtoBuf.ProtoMember(2)] public int add_value;
		[ProtoBuf.ProtoMember(3)] public string desc;
		[ProtoBuf.ProtoMember(4)] public string desc_en;
		[ProtoBuf.ProtoMember(5)] public string desc_th;
		[ProtoBuf.ProtoMember(6)] public string desc_tw;
		[ProtoBuf.ProtoMember(7)] public string icon;
		[ProtoBuf.ProtoMember(8)] public int level;
		[ProtoBuf.ProtoMember(9)] public int score;
		public PvpScore(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class PvpScoreCross : ProtoBuf.Extensible
	{
		/// <summary>
		/// min_fight and max_fight are separate ints on tags 6 and 5.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public string desc;
		[ProtoBuf.ProtoMember(2)] public string desc_en;
		[ProtoBuf.ProtoMember(3)] public string desc_th;
		[ProtoBuf.ProtoMember(4)] public string desc_tw;
		[ProtoBuf.ProtoMember(5)] public int max_fight;
		[ProtoBuf.ProtoMember(6)] public int min_fight;
		[ProtoBuf.ProtoMember(7)] public int win_rand;
		public PvpScoreCross(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class PvpStage : ProtoBuf.Extensible
	{
		/// <summary>
		/// min_points and max_points are ints on tags 3 and 2; rewardid refers to a reward by
		/// number.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public int id;
		[ProtoBuf.ProtoMember(2)] public int max_points;
		[ProtoBuf.ProtoMember(3)] public int min_points;
		[ProtoBuf.ProtoMember(4)] public string name;
		[ProtoBuf.ProtoMember(5)] public string name_en;
		[ProtoBuf.ProtoMember(6)] public string name_th;
		[ProtoBuf.ProtoMember(7)] public string name_tw;
		[ProtoBuf.ProtoMember(8)] public int rewardid;
		public PvpStage(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class QiyuModulesConfig : ProtoBuf.Extensible
	{
		/// <summary>
		/// need_level and need_story_id are both ints.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public int id;
		[ProtoBuf.ProtoMember(2)] public int need_level;
		[ProtoBuf.ProtoMember(3)] public int need_story_id;
		public QiyuModulesConfig(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class QuestionInfo : ProtoBuf.Extensible
	{
		/// <summary>
		/// answer, rst_spirit_type and spirit_point, all ints.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public int answer;
		[ProtoBuf.ProtoMember(2)] public int rst_spirit_type;
		[ProtoBuf.ProtoMember(3)] public int spirit_point;
		public QuestionInfo(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class RandReward : ProtoBuf.Extensible
	{
		/// <summary>
		/// Nine lists of RandRewardObject, one per kind, and six int amounts: action_point, exp,
		/// money, stardust, userExp and yb. exp and userExp are separate tags, 6 and 14.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public int action_point;
		[ProtoBuf.ProtoMember(2)] public System.Collections.Generic.List<RandRewardObject> card = new System.Collections.Generic.List<RandRewardObject>();
		[ProtoBuf.ProtoMember(3)] public System.Collections.Generic.List<RandRewardObject> equip = new System.Collections.Generic.List<RandRewardObject>();
		[ProtoBuf.ProtoMember(4)] public System.Collections.Generic.List<RandRewardObject> equipGoods = new System.Collections.Generic.List<RandRewardObject>();
		[ProtoBuf.ProtoMember(5)] public System.Collections.Generic.List<RandRewardObject> equipScrap = new System.Collections.Generic.List<RandRewardObject>();
		[ProtoBuf.ProtoMember(6)] public int exp;
		[ProtoBuf.ProtoMember(7)] public System.Collections.Generic.List<RandRewardObject> item = new System.Collections.Generic.List<RandRewardObject>();
		[ProtoBuf.ProtoMember(8)] public System.Collections.Generic.List<RandRewardObject> jewel = new System.Collections.Generic.List<RandRewardObject>();
		[ProtoBuf.ProtoMember(9)] public int money;
		[ProtoBuf.ProtoMember(10)] public System.Collections.Generic.List<RandRewardObject> rune = new System.Collections.Generic.List<RandRewardObject>();
		[ProtoBuf.ProtoMember(11)] public System.Collections.Generic.List<RandRewardObject> sceneItem = new System.Collections.Generic.List<RandRewardObject>();
		[ProtoBuf.ProtoMember(12)] public System.Collections.Generic.List<RandRewardObject> scrap = new System.Collections.Generic.List<RandRewardObject>();
		[ProtoBuf.ProtoMember(13)] public int stardust;
		[ProtoBuf.ProtoMember(14)] public int userExp;
		[ProtoBuf.ProtoMember(15)] public int yb;
		public RandReward(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class RandRewardDetail : ProtoBuf.Extensible
	{
		/// <summary>
		/// One row per object; EnemyProperty.Add fills only type, object_id (a long) and
		/// object_num.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public int id;
		[ProtoBuf.ProtoMember(2)] public long object_id;
		[ProtoBuf.ProtoMember(3)] public int object_num;
		[ProtoBuf.ProtoMember(4)] public int reward_id;
		[ProtoBuf.ProtoMember(5)] public int special_cid;
		[ProtoBuf.ProtoMember(6)] public int special_sid;
		[ProtoBuf.ProtoMember(7)] public int special_slv;
		[ProtoBuf.ProtoMember(8)] public int type;
		public RandRewardDetail(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class RandRewardObject : ProtoBuf.Extensible
	{
		/// <summary>
		/// object_id is a long and object_num an int.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public long object_id;
		[ProtoBuf.ProtoMember(2)] public int object_num;
		public RandRewardObject(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class RandRewardPack : ProtoBuf.Extensible
	{
		/// <summary>
		/// Tags 1-12 follow name order; quality and type are ints.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public string desc;
		[ProtoBuf.ProtoMember(2)] public string desc_en;
		[ProtoBuf.ProtoMember(3)] public string desc_th;
		[ProtoBuf.ProtoMember(4)] public string desc_tw;
		[ProtoBuf.ProtoMember(5)] public string icon;
		[ProtoBuf.ProtoMember(6)] public int id;
		[ProtoBuf.ProtoMember(7)] public string name;
		[ProtoBuf.ProtoMember(8)] public string name_en;
		[ProtoBuf.ProtoMember(9)] public string name_th;
		[ProtoBuf.ProtoMember(10)] public string name_tw;
		[ProtoBuf.ProtoMember(11)] public int quality;
		[ProtoBuf.ProtoMember(12)] public int type;
		public RandRewardPack(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class Relation : ProtoBuf.Extensible
	{
		/// <summary>
		/// condition1 to condition4 take tags 2-5, ahead of the text fields.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public int bonus;
		[ProtoBuf.ProtoMember(2)] public int condition1;
		[ProtoBuf.ProtoMember(3)] public int condition2;
		[ProtoBuf.ProtoMember(4)] public int condition3;
		[ProtoBuf.ProtoMember(5)] public int condition4;
		[ProtoBuf.ProtoMember(6)] public string desc;
		[ProtoBuf.ProtoMember(7)] public string desc_en;
		[ProtoBuf.ProtoMember(8)] public string desc_th;
		[ProtoBuf.ProtoMember(9)] public string desc_tw;
		[ProtoBuf.ProtoMember(10)] public int id;
		[ProtoBuf.ProtoMember(11)] public string name;
		[ProtoBuf.ProtoMember(12)] public string name_en;
		[ProtoBuf.ProtoMember(13)] public string name_th;
		[ProtoBuf.ProtoMember(14)] public string name_tw;
		public Relation(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class RewardArena : ProtoBuf.Extensible
	{
		/// <summary>
		/// These constants carry on numerically from the namespace-level ArenaType enum, which ends
		/// at Summit = 7: 8, 9 and 10. They are plain ints, so they compare with type directly.
		/// </summary>
		public static class ArenaType { public const int SociatyKillNum = 8; public const int SociatyContinueKill = 9; public const int SociatyBossRank = 10; }
		[ProtoBuf.ProtoMember(1)] public int dan;
		[ProtoBuf.ProtoMember(2)] public int id;
		[ProtoBuf.ProtoMember(3)] public int max_rank;
		[ProtoBuf.ProtoMember(4)] public int min_rank;
		[ProtoBuf.ProtoMember(5)] public string name;
		[ProtoBuf.ProtoMember(6)] public string name_en;
		[ProtoBuf.ProtoMember(7)] public string name_th;
		[ProtoBuf.ProtoMember(8)] public string name_tw;
		[ProtoBuf.ProtoMember(9)] public int reward_id;
		[ProtoBuf.ProtoMember(10)] public int type;
		public RewardArena(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class RewardInfo : ProtoBuf.Extensible
	{
		/// <summary>
		/// The message field on tag 2 is spelled conditon_config; renaming it would not change the
		/// wire, but every use in code must match. config on tag 3 is a list of strings.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public string condition_desc;
		[ProtoBuf.ProtoMember(2)] public ConditionConfig conditon_config;
		[ProtoBuf.ProtoMember(3)] public System.Collections.Generic.List<string> config = new System.Collections.Generic.List<string>();
		[ProtoBuf.ProtoMember(4)] public int current_times;
		[ProtoBuf.ProtoMember(5)] public int multiple;
		[ProtoBuf.ProtoMember(6)] public int now_price;
		[ProtoBuf.ProtoMember(7)] public int original_price;
		[ProtoBuf.ProtoMember(8)] public RandReward reward;
		[ProtoBuf.ProtoMember(9)] public int status;
		[ProtoBuf.ProtoMember(10)] public int times;
		public RewardInfo(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class RewardIntegralConfig : ProtoBuf.Extensible
	{
		/// <summary>
		/// id, integral, reward_id and type, all ints.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public int id;
		[ProtoBuf.ProtoMember(2)] public int integral;
		[ProtoBuf.ProtoMember(3)] public int reward_id;
		[ProtoBuf.ProtoMember(4)] public int type;
		public RewardIntegralConfig(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class RewardPvpScoreArena : ProtoBuf.Extensible
	{
		/// <summary>
		/// Same min_rank/max_rank/reward_id shape as RewardArena, with season in place of the
		/// names.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public int dan;
		[ProtoBuf.ProtoMember(2)] public int max_rank;
		[ProtoBuf.ProtoMember(3)] public int min_rank;
		[ProtoBuf.ProtoMember(4)] public int reward_id;
		[ProtoBuf.ProtoMember(5)] public int season;
		[ProtoBuf.ProtoMember(6)] public int type;
		public RewardPvpScoreArena(){}
	}
}

namespace Card2pb
{
	public enum RewardType
	{
		/// <summary>
		/// REWARD_GEM = 2 is the only member; EnemyProperty.Add takes its type as a plain int.
		/// </summary>
		REWARD_GEM = 2
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class RewardWorldBoss : ProtoBuf.Extensible
	{
		/// <summary>
		/// id and player_id, both ints.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public int id;
		[ProtoBuf.ProtoMember(2)] public int player_id;
		public RewardWorldBoss(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class RobRank : ProtoBuf.Extensible
	{
		/// <summary>
		/// sociaty_name is the only string.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public int level;
		[ProtoBuf.ProtoMember(2)] public int rank;
		[ProtoBuf.ProtoMember(3)] public int score;
		[ProtoBuf.ProtoMember(4)] public string sociaty_name;
		public RobRank(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class Rune : ProtoBuf.Extensible
	{
		[ProtoBuf.ProtoMember(1)] public int color;
		[ProtoBuf.ProtoMember(2)] public string describe;
		[ProtoBuf.ProtoMember(3)] public string describe_en;
		[ProtoBuf.ProtoMember(4)] public string describe_th;
		[ProtoBuf.ProtoMember(5)] public string describe_tw;
		/// <summary>
		/// id is a long here, while Item and Equip use int ids.
		/// </summary>
		[ProtoBuf.ProtoMember(6)] public long id;
		[ProtoBuf.ProtoMember(7)] public string image;
		[ProtoBuf.ProtoMember(8)] public string name;
		[ProtoBuf.ProtoMember(9)] public string name_en;
		[ProtoBuf.ProtoMember(10)] public string name_th;
		[ProtoBuf.ProtoMember(11)] public string name_tw;
		[ProtoBuf.ProtoMember(12)] public int sell_price;
		public Rune(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class SceneProperty : ProtoBuf.Extensible
	{
		/// <summary>
		/// Both enemyPoint and transmitPoint are lists; each EnemyPoint and TransmitPoint carries
		/// its own id.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public System.Collections.Generic.List<EnemyPoint> enemyPoint = new System.Collections.Generic.List<EnemyPoint>();
		[ProtoBuf.ProtoMember(2)] public int id;
		[ProtoBuf.ProtoMember(3)] public System.Collections.Generic.List<TransmitPoint> transmitPoint = new System.Collections.Generic.List<TransmitPoint>();
		public SceneProperty(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class ScoreInfo : ProtoBuf.Extensible
	{
		/// <summary>
		/// reward is null when absent; score is an int.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public RandReward reward;
		[ProtoBuf.ProtoMember(2)] public int score;
		public ScoreInfo(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class SevenDayConfig : ProtoBuf.Extensible
	{
		/// <summary>
		/// task_value_1 and task_value_2 are ints on tags 15 and 16; reward_id refers to a reward
		/// by number rather than embedding one.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public string content;
		[ProtoBuf.ProtoMember(2)] public string content_en;
		[ProtoBuf.ProtoMember(3)] public string content_th;
		[ProtoBuf.ProtoMember(4)] public string content_tw;
		[ProtoBuf.ProtoMember(5)] public int day;
		[ProtoBuf.ProtoMember(6)] public string icon;
		[ProtoBuf.ProtoMember(7)] public int id;
		[ProtoBuf.ProtoMember(8)] public string name;
		[ProtoBuf.ProtoMember(9)] public string name_en;
		[ProtoBuf.ProtoMember(10)] public string name_th;
		[ProtoBuf.ProtoMember(11)] public string name_tw;
		[ProtoBuf.ProtoMember(12)] public int reward_id;
		[ProtoBuf.ProtoMember(13)] public int season;
		[ProtoBuf.ProtoMember(14)] public int task_type;
		[ProtoBuf.ProtoMember(15)] public int task_value_1;
		[ProtoBuf.ProtoMember(16)] public int task_value_2;
		[ProtoBuf.ProtoMember(17)] public int type;
		public SevenDayConfig(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class ShopRefresh : ProtoBuf.Extensible
	{
		/// <summary>
		/// Four ints in name order.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public int spendnumber;
		[ProtoBuf.ProtoMember(2)] public int spendtype;
		[ProtoBuf.ProtoMember(3)] public int time;
		[ProtoBuf.ProtoMember(4)] public int type;
		public ShopRefresh(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class Sign : ProtoBuf.Extensible
	{
		/// <summary>
		/// day, month and vip are ints alongside reward_id.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public int day;
		[ProtoBuf.ProtoMember(2)] public int month;
		[ProtoBuf.ProtoMember(3)] public int reward_id;
		[ProtoBuf.ProtoMember(4)] public int vip;
		public Sign(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class SkillProperty : ProtoBuf.Extensible
	{
		/// <summary>
		/// skill is a nested message, null when absent; summon_skill_level is the only scalar.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public Skill skill;
		[ProtoBuf.ProtoMember(2)] public int summon_skill_level;
		public SkillProperty(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class SociatyBattleOneLineup : ProtoBuf.Extensible
	{
		/// <summary>
		/// users is the single field, a list of SociatyBattleUserInfo.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public System.Collections.Generic.List<SociatyBattleUserInfo> users = new System.Collections.Generic.List<SociatyBattleUserInfo>();
		public SociatyBattleOneLineup(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class SociatyBattleSociatyInfo : ProtoBuf.Extensible
	{
		/// <summary>
		/// Wraps one lineup message, null when absent.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public SociatyBattleOneLineup lineup;
		public SociatyBattleSociatyInfo(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class SociatyBattleUserInfo : ProtoBuf.Extensible
	{
		/// <summary>
		/// cards is a UserCard list, so through UserCard's ProtoInclude an entry may decode as a
		/// UserCardData. user_id is an int here.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public System.Collections.Generic.List<UserCard> cards = new System.Collections.Generic.List<UserCard>();
		[ProtoBuf.ProtoMember(2)] public System.Collections.Generic.List<UserEquip> equips = new System.Collections.Generic.List<UserEquip>();
		[ProtoBuf.ProtoMember(3)] public int fight_point;
		[ProtoBuf.ProtoMember(4)] public string head;
		[ProtoBuf.ProtoMember(5)] public int level;
		[ProtoBuf.ProtoMember(6)] public string nickname;
		[ProtoBuf.ProtoMember(7)] public int user_id;
		[ProtoBuf.ProtoMember(8)] public int vip;
		public SociatyBattleUserInfo(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class SociatyBuilding : ProtoBuf.Extensible
	{
		/// <summary>
		/// building_name and its three variants only.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public string building_name;
		[ProtoBuf.ProtoMember(2)] public string building_name_en;
		[ProtoBuf.ProtoMember(3)] public string building_name_th;
		[ProtoBuf.ProtoMember(4)] public string building_name_tw;
		public SociatyBuilding(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class SociatyConfig : ProtoBuf.Extensible
	{
		/// <summary>
		/// icon and name are strings; sociatyStarNum and userCount ints.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public string icon;
		[ProtoBuf.ProtoMember(2)] public int id;
		[ProtoBuf.ProtoMember(3)] public string name;
		[ProtoBuf.ProtoMember(4)] public int sociatyStarNum;
		[ProtoBuf.ProtoMember(5)] public int userCount;
		public SociatyConfig(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class SociatyInfo : ProtoBuf.Extensible
	{
		/// <summary>
		/// chairman is an int and chairman_name a string; construct and today_construct are
		/// separate ints.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public int chairman;
		[ProtoBuf.ProtoMember(2)] public string chairman_name;
		[ProtoBuf.ProtoMember(3)] public int construct;
		[ProtoBuf.ProtoMember(4)] public int current_count;
		[ProtoBuf.ProtoMember(5)] public string declaration;
		[ProtoBuf.ProtoMember(6)] public int depot;
		[ProtoBuf.ProtoMember(7)] public string icon;
		[ProtoBuf.ProtoMember(8)] public int id;
		[ProtoBuf.ProtoMember(9)] public int level;
		[ProtoBuf.ProtoMember(10)] public string name;
		[ProtoBuf.ProtoMember(11)] public int today_construct;
		public SociatyInfo(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class SociatyInstitute : ProtoBuf.Extensible
	{
		[ProtoBuf.ProtoMember(1)] public string desc;
		[ProtoBuf.ProtoMember(2)] public string desc_en;
		[ProtoBuf.ProtoMember(3)] public string desc_th;
		[ProtoBuf.ProtoMember(4)] public string desc_tw;
		/// <summary>
		/// initial is a float and grow an int.
		/// </summary>
		[ProtoBuf.ProtoMember(5)] public int grow;
		[ProtoBuf.ProtoMember(6)] public string icon;
		[ProtoBuf.ProtoMember(7)] public int id;
		[ProtoBuf.ProtoMember(8)] public float initial;
		[ProtoBuf.ProtoMember(9)] public int maxlevel;
		[ProtoBuf.ProtoMember(10)] public string name;
		[ProtoBuf.ProtoMember(11)] public string name_en;
		[ProtoBuf.ProtoMember(12)] public string name_th;
		[ProtoBuf.ProtoMember(13)] public string name_tw;
		[ProtoBuf.ProtoMember(14)] public int skill_id;
		[ProtoBuf.ProtoMember(15)] public int type;
		public SociatyInstitute(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class SociatyMineCar : ProtoBuf.Extensible
	{
		/// <summary>
		/// hp, id, quality and skill_id are ints.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public int hp;
		[ProtoBuf.ProtoMember(2)] public string icon;
		[ProtoBuf.ProtoMember(3)] public int id;
		[ProtoBuf.ProtoMember(4)] public string name;
		[ProtoBuf.ProtoMember(5)] public string name_en;
		[ProtoBuf.ProtoMember(6)] public string name_th;
		[ProtoBuf.ProtoMember(7)] public string name_tw;
		[ProtoBuf.ProtoMember(8)] public int quality;
		[ProtoBuf.ProtoMember(9)] public int skill_id;
		public SociatyMineCar(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class SociatyMineSkill : ProtoBuf.Extensible
	{
		[ProtoBuf.ProtoMember(1)] public string condition_desc;
		[ProtoBuf.ProtoMember(2)] public string condition_desc_en;
		[ProtoBuf.ProtoMember(3)] public string condition_desc_th;
		[ProtoBuf.ProtoMember(4)] public string condition_desc_tw;
		[ProtoBuf.ProtoMember(5)] public string desc;
		[ProtoBuf.ProtoMember(6)] public string desc_en;
		[ProtoBuf.ProtoMember(7)] public string desc_th;
		[ProtoBuf.ProtoMember(8)] public string desc_tw;
		[ProtoBuf.ProtoMember(9)] public int id;
		[ProtoBuf.ProtoMember(10)] public string name;
		[ProtoBuf.ProtoMember(11)] public string name_en;
		[ProtoBuf.ProtoMember(12)] public string name_th;
		[ProtoBuf.ProtoMember(13)] public string name_tw;
		[ProtoBuf.ProtoMember(14)] public int term_num;
		/// <summary>
		/// term_quliaty keeps that spelling in code; on the wire only tag 15 identifies it.
		/// </summary>
		[ProtoBuf.ProtoMember(15)] public int term_quliaty;
		[ProtoBuf.ProtoMember(16)] public int term_race;
		[ProtoBuf.ProtoMember(17)] public int term_star;
		[ProtoBuf.ProtoMember(18)] public int term_vocation;
		public SociatyMineSkill(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class SociatyRight : ProtoBuf.Extensible
	{
		/// <summary>
		/// job_name and its three variants only.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public string job_name;
		[ProtoBuf.ProtoMember(2)] public string job_name_en;
		[ProtoBuf.ProtoMember(3)] public string job_name_th;
		[ProtoBuf.ProtoMember(4)] public string job_name_tw;
		public SociatyRight(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class SociatyRobStarConfig : ProtoBuf.Extensible
	{
		/// <summary>
		/// battle_type is a list of RobType messages despite its singular name; the times are ints.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public System.Collections.Generic.List<RobType> battle_type = new System.Collections.Generic.List<RobType>();
		[ProtoBuf.ProtoMember(2)] public int endTime;
		[ProtoBuf.ProtoMember(3)] public int rewardTime;
		[ProtoBuf.ProtoMember(4)] public int robStarNum;
		[ProtoBuf.ProtoMember(5)] public int starLimit;
		[ProtoBuf.ProtoMember(6)] public int starNum;
		[ProtoBuf.ProtoMember(7)] public int startTime;
		public SociatyRobStarConfig(){}
	}
}

namespace Card2pb
{
	public enum StageChallenge
	{
		/// <summary>
		/// Single member HIGHER_LEVEL_CHALLENGE = 1.
		/// </summary>
		HIGHER_LEVEL_CHALLENGE = 1
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class StarSign : ProtoBuf.Extensible
	{
		/// <summary>
		/// description has _en and _tw variants but no _th, so tag 3 is description_tw; name and
		/// reward_desc have all three. start_date and end_date are strings, not numbers.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public string description;
		[ProtoBuf.ProtoMember(2)] public string description_en;
		[ProtoBuf.ProtoMember(3)] public string description_tw;
		[ProtoBuf.ProtoMember(4)] public string end_date;
		[ProtoBuf.ProtoMember(5)] public int feature_point;
		[ProtoBuf.ProtoMember(6)] public int feature_star;
		[ProtoBuf.ProtoMember(7)] public string image;
		[ProtoBuf.ProtoMember(8)] public string name;
		[ProtoBuf.ProtoMember(9)] public string name_en;
		[ProtoBuf.ProtoMember(10)] public string name_th;
		[ProtoBuf.ProtoMember(11)] public string name_tw;
		[ProtoBuf.ProtoMember(12)] public string reward_desc;
		[ProtoBuf.ProtoMember(13)] public string reward_desc_en;
		[ProtoBuf.ProtoMember(14)] public string reward_desc_th;
		[ProtoBuf.ProtoMember(15)] public string reward_desc_tw;
		[ProtoBuf.ProtoMember(16)] public string start_date;
		public StarSign(){}
	}
}

namespace Card2pb
{
	public enum StaticCardID
	{
		/// <summary>
		/// Single member SOCRETTES = 1.
		/// </summary>
		SOCRETTES = 1
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class StoryChapter : ProtoBuf.Extensible
	{
		/// <summary>
		/// starnum1 to starnum3 take tags 13-15; tags 1-16 follow name order.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public int battle_type;
		[ProtoBuf.ProtoMember(2)] public string desc;
		[ProtoBuf.ProtoMember(3)] public string desc_en;
		[ProtoBuf.ProtoMember(4)] public string desc_th;
		[ProtoBuf.ProtoMember(5)] public string desc_tw;
		[ProtoBuf.ProtoMember(6)] public int duration;
		[ProtoBuf.ProtoMember(7)] public int id;
		[ProtoBuf.ProtoMember(8)] public int locklevel;
		[ProtoBuf.ProtoMember(9)] public string name;
		[ProtoBuf.ProtoMember(10)] public string name_en;
		[ProtoBuf.ProtoMember(11)] public string name_th;
		[ProtoBuf.ProtoMember(12)] public string name_tw;
		[ProtoBuf.ProtoMember(13)] public int starnum1;
		[ProtoBuf.ProtoMember(14)] public int starnum2;
		[ProtoBuf.ProtoMember(15)] public int starnum3;
		[ProtoBuf.ProtoMember(16)] public int type;
		public StoryChapter(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class StoryEnemy : ProtoBuf.Extensible
	{
		/// <summary>
		/// enemy_skills is one string, not a list.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public int enemy_id;
		[ProtoBuf.ProtoMember(2)] public int enemy_level;
		[ProtoBuf.ProtoMember(3)] public string enemy_skills;
		[ProtoBuf.ProtoMember(4)] public string enemy_tips;
		[ProtoBuf.ProtoMember(5)] public string enemy_tips_en;
		[ProtoBuf.ProtoMember(6)] public string enemy_tips_th;
		[ProtoBuf.ProtoMember(7)] public string enemy_tips_tw;
		[ProtoBuf.ProtoMember(8)] public string name;
		[ProtoBuf.ProtoMember(9)] public string name_en;
		[ProtoBuf.ProtoMember(10)] public string name_th;
		[ProtoBuf.ProtoMember(11)] public string name_tw;
		[ProtoBuf.ProtoMember(12)] public int story_id;
		public StoryEnemy(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class StoryEvent : ProtoBuf.Extensible
	{
		/// <summary>
		/// Sixteen fields in name order; map and object_id are ints here, whereas StoryScene.map is
		/// a string.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public int enemy_num;
		[ProtoBuf.ProtoMember(2)] public int group;
		[ProtoBuf.ProtoMember(3)] public int id;
		[ProtoBuf.ProtoMember(4)] public int map;
		[ProtoBuf.ProtoMember(5)] public string name;
		[ProtoBuf.ProtoMember(6)] public string name_en;
		[ProtoBuf.ProtoMember(7)] public string name_th;
		[ProtoBuf.ProtoMember(8)] public string name_tw;
		[ProtoBuf.ProtoMember(9)] public int object_id;
		[ProtoBuf.ProtoMember(10)] public int object_level;
		[ProtoBuf.ProtoMember(11)] public int object_number;
		[ProtoBuf.ProtoMember(12)] public int radius;
		[ProtoBuf.ProtoMember(13)] public int spawn;
		[ProtoBuf.ProtoMember(14)] public int temp;
		[ProtoBuf.ProtoMember(15)] public int trigger_value;
		[ProtoBuf.ProtoMember(16)] public int type;
		public StoryEvent(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class StoryScene : ProtoBuf.Extensible
	{
		/// <summary>
		/// The scene position and Y rotation are ints, not floats; map and music are strings.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public string map;
		[ProtoBuf.ProtoMember(2)] public string music;
		[ProtoBuf.ProtoMember(3)] public int scenerotationY;
		[ProtoBuf.ProtoMember(4)] public int sceneX;
		[ProtoBuf.ProtoMember(5)] public int sceneY;
		[ProtoBuf.ProtoMember(6)] public int sceneZ;
		[ProtoBuf.ProtoMember(7)] public int story_id;
		public StoryScene(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class StoryStage : ProtoBuf.Extensible
	{
		/// <summary>
		/// StageType has only NormalBoss = 3 and types no field; battle_type is an int.
		/// </summary>
		public enum StageType { NormalBoss = 3 }
		/// <summary>
		/// Tags 1-39 follow name order, so a new field takes 40.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public int battle_type;
		[ProtoBuf.ProtoMember(2)] public int boss_reward_id;
		[ProtoBuf.ProtoMember(3)] public int challenge_time;
		[ProtoBuf.ProtoMember(4)] public int chapter_id;
		[ProtoBuf.ProtoMember(5)] public int cost;
		[ProtoBuf.ProtoMember(6)] public string desc;
		[ProtoBuf.ProtoMember(7)] public string desc_en;
		[ProtoBuf.ProtoMember(8)] public string desc_th;
		[ProtoBuf.ProtoMember(9)] public string desc_tw;
		[ProtoBuf.ProtoMember(10)] public int diff_grow_star_1;
		[ProtoBuf.ProtoMember(11)] public int diff_grow_star_2;
		[ProtoBuf.ProtoMember(12)] public int diff_grow_star_3;
		[ProtoBuf.ProtoMember(13)] public int difficulty;
		[ProtoBuf.ProtoMember(14)] public int enemyscore;
		/// <summary>
		/// event_id and point are strings rather than ints.
		/// </summary>
		[ProtoBuf.ProtoMember(15)] public string event_id;
		[ProtoBuf.ProtoMember(16)] public string fight_fail;
		[ProtoBuf.ProtoMember(17)] public string fight_fail_en;
		[ProtoBuf.ProtoMember(18)] public string fight_fail_th;
		[ProtoBuf.ProtoMember(19)] public string fight_fail_tw;
		[ProtoBuf.ProtoMember(20)] public int first_reward_id;
		[ProtoBuf.ProtoMember(21)] public int global_reward_id;
		[ProtoBuf.ProtoMember(22)] public int id;
		[ProtoBuf.ProtoMember(23)] public int is_challenge;
		[ProtoBuf.ProtoMember(24)] public int lock_storyid;
		[ProtoBuf.ProtoMember(25)] public int locklevel;
		[ProtoBuf.ProtoMember(26)] public int lockstars;
		[ProtoBuf.ProtoMember(27)] public string name;
		[ProtoBuf.ProtoMember(28)] public string name_en;
		[ProtoBuf.ProtoMember(29)] public string name_th;
		[ProtoBuf.ProtoMember(30)] public string name_tw;
		[ProtoBuf.ProtoMember(31)] public string openshow;
		[ProtoBuf.ProtoMember(32)] public string point;
		[ProtoBuf.ProtoMember(33)] public string prefix_name;
		[ProtoBuf.ProtoMember(34)] public string prefix_name_en;
		[ProtoBuf.ProtoMember(35)] public string prefix_name_th;
		[ProtoBuf.ProtoMember(36)] public string prefix_name_tw;
		[ProtoBuf.ProtoMember(37)] public int recomlevel;
		[ProtoBuf.ProtoMember(38)] public int stage_id;
		[ProtoBuf.ProtoMember(39)] public int storytime;
		public StoryStage(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class StoryStarup : ProtoBuf.Extensible
	{
		/// <summary>
		/// id, type and value are ints beside desc and its variants.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public string desc;
		[ProtoBuf.ProtoMember(2)] public string desc_en;
		[ProtoBuf.ProtoMember(3)] public string desc_th;
		[ProtoBuf.ProtoMember(4)] public string desc_tw;
		[ProtoBuf.ProtoMember(5)] public int id;
		[ProtoBuf.ProtoMember(6)] public int type;
		[ProtoBuf.ProtoMember(7)] public int value;
		public StoryStarup(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class StoryTip : ProtoBuf.Extensible
	{
		/// <summary>
		/// icon_content, icon_title and pass each have three variants; sort is an int.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public string icon;
		[ProtoBuf.ProtoMember(2)] public string icon_content;
		[ProtoBuf.ProtoMember(3)] public string icon_content_en;
		[ProtoBuf.ProtoMember(4)] public string icon_content_th;
		[ProtoBuf.ProtoMember(5)] public string icon_content_tw;
		[ProtoBuf.ProtoMember(6)] public string icon_title;
		[ProtoBuf.ProtoMember(7)] public string icon_title_en;
		[ProtoBuf.ProtoMember(8)] public string icon_title_th;
		[ProtoBuf.ProtoMember(9)] public string icon_title_tw;
		[ProtoBuf.ProtoMember(10)] public int id;
		[ProtoBuf.ProtoMember(11)] public string pass;
		[ProtoBuf.ProtoMember(12)] public string pass_en;
		[ProtoBuf.ProtoMember(13)] public string pass_th;
		[ProtoBuf.ProtoMember(14)] public string pass_tw;
		[ProtoBuf.ProtoMember(15)] public int sort;
		public StoryTip(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class SynthesisEquip : ProtoBuf.Extensible
	{
		/// <summary>
		/// A single ueid int, the same shape as GoodsIds.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public int ueid;
		public SynthesisEquip(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class Task : ProtoBuf.Extensible
	{
		/// <summary>
		/// Same layout as BountyTask apart from constellation, status, time and type, and reward_id
		/// here is an int rather than a RandReward.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public int conditions;
		[ProtoBuf.ProtoMember(2)] public int constellation;
		[ProtoBuf.ProtoMember(3)] public string describe;
		[ProtoBuf.ProtoMember(4)] public string describe_en;
		[ProtoBuf.ProtoMember(5)] public string describe_th;
		[ProtoBuf.ProtoMember(6)] public string describe_tw;
		[ProtoBuf.ProtoMember(7)] public int id;
		[ProtoBuf.ProtoMember(8)] public string image;
		[ProtoBuf.ProtoMember(9)] public string name;
		[ProtoBuf.ProtoMember(10)] public string name_en;
		[ProtoBuf.ProtoMember(11)] public string name_th;
		[ProtoBuf.ProtoMember(12)] public string name_tw;
		[ProtoBuf.ProtoMember(13)] public int reward_id;
		[ProtoBuf.ProtoMember(14)] public int status;
		[ProtoBuf.ProtoMember(15)] public int time;
		[ProtoBuf.ProtoMember(16)] public int type;
		public Task(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class Title : ProtoBuf.Extensible
	{
		/// <summary>
		/// Three attribute pairs, but the names take tags 1-3 and the values 4-6, so attr_2 pairs
		/// with tag 5.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public string attr_1;
		[ProtoBuf.ProtoMember(2)] public string attr_2;
		[ProtoBuf.ProtoMember(3)] public string attr_3;
		[ProtoBuf.ProtoMember(4)] public int attr_value_1;
		[ProtoBuf.ProtoMember(5)] public int attr_value_2;
		[ProtoBuf.ProtoMember(6)] public int attr_value_3;
		[ProtoBuf.ProtoMember(7)] public string content;
		[ProtoBuf.ProtoMember(8)] public string content_en;
		[ProtoBuf.ProtoMember(9)] public string content_th;
		[ProtoBuf.ProtoMember(10)] public string content_tw;
		[ProtoBuf.ProtoMember(11)] public int id;
		[ProtoBuf.ProtoMember(12)] public string img;
		[ProtoBuf.ProtoMember(13)] public int type;
		public Title(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class TransmitPoint : ProtoBuf.Extensible
	{
		/// <summary>
		/// scene is a string; specialshot and scene_effect take tags 5 and 6 outside the name order
		/// of 1-4.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public int id;
		[ProtoBuf.ProtoMember(2)] public int is_mainline;
		[ProtoBuf.ProtoMember(3)] public int point;
		[ProtoBuf.ProtoMember(4)] public string scene;
		[ProtoBuf.ProtoMember(5)] public string specialshot;
		[ProtoBuf.ProtoMember(6)] public string scene_effect;
		public TransmitPoint(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class UpdataUserData : ProtoBuf.Extensible
	{
		/// <summary>
		/// item is a list of path/value entries.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public System.Collections.Generic.List<UpdataUserDataItem> item = new System.Collections.Generic.List<UpdataUserDataItem>();
		public UpdataUserData(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class UpdataUserDataItem : ProtoBuf.Extensible
	{
		/// <summary>
		/// Both path and value are strings; any typed value is the reader's to parse.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public string path;
		[ProtoBuf.ProtoMember(2)] public string value;
		public UpdataUserDataItem(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class UserBrow : ProtoBuf.Extensible
	{
		/// <summary>
		/// A single lock_type int.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public int lock_type;
		public UserBrow(){}
	}
}

namespace Card2pb
{
	/// <summary>
	/// One hero of a player as the server keeps it; UserCardData extends it on the client (the
	/// ProtoInclude lets lists of UserCardData travel as lists of UserCard).
	/// </summary>
	[ProtoBuf.ProtoContract]
	[ProtoBuf.ProtoInclude(100, typeof(UserCardData))]
	public class UserCard : ProtoBuf.Extensible
	{
		/// <summary>
		/// Tags 16-26 follow name order but 1-15 do not; tag 100 belongs to the ProtoInclude above
		/// and must not be given to a field.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public long user_id;
		[ProtoBuf.ProtoMember(2)] public int exp;
		[ProtoBuf.ProtoMember(3)] public int skill_level_1;
		[ProtoBuf.ProtoMember(4)] public int skill_level_2;
		[ProtoBuf.ProtoMember(5)] public int skill_level_3;
		[ProtoBuf.ProtoMember(6)] public int skill_level_4;
		/// <summary>
		/// equip_1 to equip_6 are auto-properties rather than fields; protobuf-net serializes them
		/// like fields, but a reflection copy built on GetFields would skip them.
		/// </summary>
		[ProtoBuf.ProtoMember(7)] public int equip_1 { get; set; }
		[ProtoBuf.ProtoMember(8)] public int equip_2 { get; set; }
		[ProtoBuf.ProtoMember(9)] public int equip_3 { get; set; }
		[ProtoBuf.ProtoMember(10)] public int equip_4 { get; set; }
		[ProtoBuf.ProtoMember(11)] public int equip_5 { get; set; }
		[ProtoBuf.ProtoMember(12)] public int equip_6 { get; set; }
		[ProtoBuf.ProtoMember(13)] public int goods;
		[ProtoBuf.ProtoMember(14)] public int awaken_skill_level;
		[ProtoBuf.ProtoMember(15)] public int last_jx_time;
		[ProtoBuf.ProtoMember(16)] public int card_id;
		[ProtoBuf.ProtoMember(17)] public int color;
		[ProtoBuf.ProtoMember(18)] public int id;
		[ProtoBuf.ProtoMember(19)] public int level;
		[ProtoBuf.ProtoMember(20)] public int position;
		[ProtoBuf.ProtoMember(21)] public int rune_1;
		[ProtoBuf.ProtoMember(22)] public int rune_2;
		[ProtoBuf.ProtoMember(23)] public int rune_3;
		[ProtoBuf.ProtoMember(24)] public int rune_4;
		/// <summary>
		/// talent_skill is a list of ints written one element per tag.
		/// </summary>
		[ProtoBuf.ProtoMember(25)] public System.Collections.Generic.List<int> talent_skill = new System.Collections.Generic.List<int>();
		[ProtoBuf.ProtoMember(26)] public int upgrade;
		public UserCard(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class UserCardScrap : ProtoBuf.Extensible
	{
		/// <summary>
		/// card_id is a long and user_id an int.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public long card_id;
		[ProtoBuf.ProtoMember(2)] public int id;
		[ProtoBuf.ProtoMember(3)] public int number;
		[ProtoBuf.ProtoMember(4)] public int user_id;
		public UserCardScrap(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class UserEquip : ProtoBuf.Extensible
	{
		/// <summary>
		/// jewel_1 to jewel_4 each pair with an _exp field on the next tag, 9/10 through 15/16.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public int attack_speed;
		[ProtoBuf.ProtoMember(2)] public int block;
		[ProtoBuf.ProtoMember(3)] public int crit;
		[ProtoBuf.ProtoMember(4)] public int crit_hurt;
		[ProtoBuf.ProtoMember(5)] public int dodge;
		[ProtoBuf.ProtoMember(6)] public int equip_id;
		[ProtoBuf.ProtoMember(7)] public int grade;
		[ProtoBuf.ProtoMember(8)] public int id;
		[ProtoBuf.ProtoMember(9)] public int jewel_1;
		[ProtoBuf.ProtoMember(10)] public int jewel_1_exp;
		[ProtoBuf.ProtoMember(11)] public int jewel_2;
		[ProtoBuf.ProtoMember(12)] public int jewel_2_exp;
		[ProtoBuf.ProtoMember(13)] public int jewel_3;
		[ProtoBuf.ProtoMember(14)] public int jewel_3_exp;
		[ProtoBuf.ProtoMember(15)] public int jewel_4;
		[ProtoBuf.ProtoMember(16)] public int jewel_4_exp;
		[ProtoBuf.ProtoMember(17)] public int life;
		[ProtoBuf.ProtoMember(18)] public int life_recover;
		[ProtoBuf.ProtoMember(19)] public int magic_atk;
		[ProtoBuf.ProtoMember(20)] public int magic_def;
		[ProtoBuf.ProtoMember(21)] public int physical_atk;
		[ProtoBuf.ProtoMember(22)] public int physical_def;
		[ProtoBuf.ProtoMember(23)] public int special_cid;
		[ProtoBuf.ProtoMember(24)] public string special_key;
		[ProtoBuf.ProtoMember(25)] public int special_race;
		[ProtoBuf.ProtoMember(26)] public int special_sid;
		[ProtoBuf.ProtoMember(27)] public int special_slv;
		[ProtoBuf.ProtoMember(28)] public int special_val;
		[ProtoBuf.ProtoMember(29)] public int star;
		[ProtoBuf.ProtoMember(30)] public int status;
		[ProtoBuf.ProtoMember(31)] public int strengthen;
		[ProtoBuf.ProtoMember(32)] public int suck_level;
		[ProtoBuf.ProtoMember(33)] public int tough;
		[ProtoBuf.ProtoMember(34)] public int u_card_id;
		[ProtoBuf.ProtoMember(35)] public int user_id;
		public UserEquip(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class UserEquipGoods : ProtoBuf.Extensible
	{
		/// <summary>
		/// exp, life and the four atk/def stats are floats while every add_ bonus is an int, so
		/// sums mixing them come out as float.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public int add_attack_speed;
		[ProtoBuf.ProtoMember(2)] public int add_block;
		[ProtoBuf.ProtoMember(3)] public int add_crit;
		[ProtoBuf.ProtoMember(4)] public int add_crit_hurt;
		[ProtoBuf.ProtoMember(5)] public int add_dodge;
		[ProtoBuf.ProtoMember(6)] public int add_life;
		[ProtoBuf.ProtoMember(7)] public int add_life_recover;
		[ProtoBuf.ProtoMember(8)] public int add_magic_atk;
		[ProtoBuf.ProtoMember(9)] public int add_magic_def;
		[ProtoBuf.ProtoMember(10)] public int add_physical_atk;
		[ProtoBuf.ProtoMember(11)] public int add_physical_def;
		[ProtoBuf.ProtoMember(12)] public int add_suck_level;
		[ProtoBuf.ProtoMember(13)] public int add_tough;
		[ProtoBuf.ProtoMember(14)] public int attack_speed;
		[ProtoBuf.ProtoMember(15)] public string attr_name;
		[ProtoBuf.ProtoMember(16)] public int attr_value;
		[ProtoBuf.ProtoMember(17)] public int block;
		[ProtoBuf.ProtoMember(18)] public int breach_level;
		[ProtoBuf.ProtoMember(19)] public int card_id;
		[ProtoBuf.ProtoMember(20)] public int crit;
		[ProtoBuf.ProtoMember(21)] public int crit_hurt;
		[ProtoBuf.ProtoMember(22)] public int dodge;
		[ProtoBuf.ProtoMember(23)] public int equip_goods_id;
		[ProtoBuf.ProtoMember(24)] public float exp;
		[ProtoBuf.ProtoMember(25)] public int id;
		[ProtoBuf.ProtoMember(26)] public int level;
		[ProtoBuf.ProtoMember(27)] public float life;
		[ProtoBuf.ProtoMember(28)] public int life_recover;
		[ProtoBuf.ProtoMember(29)] public float magic_atk;
		[ProtoBuf.ProtoMember(30)] public float magic_def;
		[ProtoBuf.ProtoMember(31)] public float physical_atk;
		[ProtoBuf.ProtoMember(32)] public float physical_def;
		[ProtoBuf.ProtoMember(33)] public int suck_level;
		[ProtoBuf.ProtoMember(34)] public int tough;
		public UserEquipGoods(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class UserEquipPokedex : ProtoBuf.Extensible
	{
		/// <summary>
		/// A single equip_id int.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public int equip_id;
		public UserEquipPokedex(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class UserEquipScrap : ProtoBuf.Extensible
	{
		/// <summary>
		/// equip_id is a long here.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public long equip_id;
		[ProtoBuf.ProtoMember(2)] public int id;
		[ProtoBuf.ProtoMember(3)] public int number;
		public UserEquipScrap(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class UserGrow : ProtoBuf.Extensible
	{
		/// <summary>
		/// current_time, isreceive and task_id, all ints.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public int current_time;
		[ProtoBuf.ProtoMember(2)] public int isreceive;
		[ProtoBuf.ProtoMember(3)] public int task_id;
		public UserGrow(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class UserInfo : ProtoBuf.Extensible
	{
		/// <summary>
		/// Tags run 1 to 191 without gaps, so a new field takes 192 or higher. Message fields such
		/// as boxinfo, growth, luckywheel and seven_days are null when the server omits them.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public int active;
		[ProtoBuf.ProtoMember(2)] public System.Collections.Generic.List<int> activeList = new System.Collections.Generic.List<int>();
		[ProtoBuf.ProtoMember(3)] public System.Collections.Generic.List<Activitystage> activitystage = new System.Collections.Generic.List<Activitystage>();
		[ProtoBuf.ProtoMember(4)] public int arena_colling;
		/// <summary>
		/// Time fields mix widths: the arena, challenge, gold_rush and scorepvp start and end times
		/// are longs, while the pvp3v3 and worldboss ones are ints.
		/// </summary>
		[ProtoBuf.ProtoMember(5)] public long arena_end_time;
		[ProtoBuf.ProtoMember(6)] public int arena_highest_rank;
		[ProtoBuf.ProtoMember(7)] public int arena_less_num;
		[ProtoBuf.ProtoMember(8)] public int arena_rank;
		[ProtoBuf.ProtoMember(9)] public long arena_start_time;
		/// <summary>
		/// Each *shop field is its own list of ShopBaseItem on its own tag.
		/// </summary>
		[ProtoBuf.ProtoMember(10)] public System.Collections.Generic.List<ShopBaseItem> balloonshop = new System.Collections.Generic.List<ShopBaseItem>();
		[ProtoBuf.ProtoMember(11)] public int bomb_time;
		[ProtoBuf.ProtoMember(12)] public int boss_dream_buy_num;
		[ProtoBuf.ProtoMember(13)] public int boss_dream_buy_price;
		[ProtoBuf.ProtoMember(14)] public int boss_dream_num;
		/// <summary>
		/// Each *line field is a separate list of Lineup entries; storyline, pvpdefendline and the
		/// three mineline lists do not share items.
		/// </summary>
		[ProtoBuf.ProtoMember(15)] public System.Collections.Generic.List<Lineup> bossdreamline = new System.Collections.Generic.List<Lineup>();
		[ProtoBuf.ProtoMember(16)] public System.Collections.Generic.List<int> bought_product_id = new System.Collections.Generic.List<int>();
		[ProtoBuf.ProtoMember(17)] public System.Collections.Generic.List<BountyTasks> bounty_task = new System.Collections.Generic.List<BountyTasks>();
		[ProtoBuf.ProtoMember(18)] public BoxInfo boxinfo;
		[ProtoBuf.ProtoMember(19)] public string bulletin_title;
		[ProtoBuf.ProtoMember(20)] public int buy_action_less_num;
		[ProtoBuf.ProtoMember(21)] public int capacity;
		[ProtoBuf.ProtoMember(22)] public System.Collections.Generic.List<int> card_ids = new System.Collections.Generic.List<int>();
		[ProtoBuf.ProtoMember(23)] public int challenge_coin;
		[ProtoBuf.ProtoMember(24)] public long challenge_end_time;
		[ProtoBuf.ProtoMember(25)] public long challenge_start_time;
		[ProtoBuf.ProtoMember(26)] public System.Collections.Generic.List<Lineup> challengeline = new System.Collections.Generic.List<Lineup>();
		[ProtoBuf.ProtoMember(27)] public int challengerefresh_time;
		[ProtoBuf.ProtoMember(28)] public System.Collections.Generic.List<ShopBaseItem> challengeshop = new System.Collections.Generic.List<ShopBaseItem>();
		[ProtoBuf.ProtoMember(29)] public int charged_gem;
		[ProtoBuf.ProtoMember(30)] public int chat_pause;
		[ProtoBuf.ProtoMember(31)] public int crys;
		[ProtoBuf.ProtoMember(32)] public int crystal;
		[ProtoBuf.ProtoMember(33)] public int current_time;
		/// <summary>
		/// dragon_coin, gem, draw5, id and sociaty_construct are longs; money, crys and crystal are
		/// ints.
		/// </summary>
		[ProtoBuf.ProtoMember(34)] public long dragon_coin;
		[ProtoBuf.ProtoMember(35)] public int draw_free1_less_num;
		[ProtoBuf.ProtoMember(36)] public int draw_free2_less_num;
		[ProtoBuf.ProtoMember(37)] public int draw_free5_less_num;
		[ProtoBuf.ProtoMember(38)] public int draw2;
		[ProtoBuf.ProtoMember(39)] public int draw4;
		[ProtoBuf.ProtoMember(40)] public long draw5;
		[ProtoBuf.ProtoMember(41)] public int equip_bag_add;
		[ProtoBuf.ProtoMember(42)] public int equip_strengthen_once;
		[ProtoBuf.ProtoMember(43)] public System.Collections.Generic.List<int> every_bought_id = new System.Collections.Generic.List<int>();
		[ProtoBuf.ProtoMember(44)] public int exchange_gold_count;
		[ProtoBuf.ProtoMember(45)] public int exp;
		[ProtoBuf.ProtoMember(46)] public int farm_exp;
		[ProtoBuf.ProtoMember(47)] public int farm_land;
		[ProtoBuf.ProtoMember(48)] public int farm_level;
		[ProtoBuf.ProtoMember(49)] public int farm_thief_number;
		[ProtoBuf.ProtoMember(50)] public int farmshoprefreshtime;
		[ProtoBuf.ProtoMember(51)] public int fight_point;
		[ProtoBuf.ProtoMember(52)] public int first_bullet;
		[ProtoBuf.ProtoMember(53)] public int formation_level;
		[ProtoBuf.ProtoMember(54)] public FortuneInfo fortune_info;
		[ProtoBuf.ProtoMember(55)] public int fpoint;
		[ProtoBuf.ProtoMember(56)] public int friend_new;
		[ProtoBuf.ProtoMember(57)] public int friend_send_physical;
		[ProtoBuf.ProtoMember(58)] public System.Collections.Generic.List<Lineup> fsslline = new System.Collections.Generic.List<Lineup>();
		[ProtoBuf.ProtoMember(59)] public int game_center_code;
		[ProtoBuf.ProtoMember(60)] public long gem;
		[ProtoBuf.ProtoMember(61)] public long gold_rush_end_time;
		[ProtoBuf.ProtoMember(62)] public long gold_rush_start_time;
		[ProtoBuf.ProtoMember(63)] public int gold_rush_times;
		[ProtoBuf.ProtoMember(64)] public System.Collections.Generic.List<Lineup> goldrushline = new System.Collections.Generic.List<Lineup>();
		[ProtoBuf.ProtoMember(65)] public System.Collections.Generic.List<ShopBaseItem> grabchestshop = new System.Collections.Generic.List<ShopBaseItem>();
		[ProtoBuf.ProtoMember(66)] public Growths growth;
		[ProtoBuf.ProtoMember(67)] public string guide;
		[ProtoBuf.ProtoMember(68)] public string head;
		[ProtoBuf.ProtoMember(69)] public string head_url;
		[ProtoBuf.ProtoMember(70)] public long id;
		[ProtoBuf.ProtoMember(71)] public InstituteCd instituteCd;
		[ProtoBuf.ProtoMember(72)] public Institutedouble institutedouble;
		[ProtoBuf.ProtoMember(73)] public int is_bind_facebook;
		[ProtoBuf.ProtoMember(74)] public int is_share_facebook;
		[ProtoBuf.ProtoMember(75)] public int is_share_facebook_equip;
		[ProtoBuf.ProtoMember(76)] public int is_sign;
		[ProtoBuf.ProtoMember(77)] public int is_worldboss;
		[ProtoBuf.ProtoMember(78)] public int join_sociaty_cd;
		[ProtoBuf.ProtoMember(79)] public int level;
		[ProtoBuf.ProtoMember(80)] public int lifelong_ticket;
		[ProtoBuf.ProtoMember(81)] public string login_bonus_refresh_time;
		[ProtoBuf.ProtoMember(82)] public LuckyWheel luckywheel;
		[ProtoBuf.ProtoMember(83)] public int magic_stone;
		[ProtoBuf.ProtoMember(84)] public int medal;
		[ProtoBuf.ProtoMember(85)] public int mine_protect_buy_time;
		[ProtoBuf.ProtoMember(86)] public int mine_speedup_buy_time;
		[ProtoBuf.ProtoMember(87)] public int mine_vigor;
		[ProtoBuf.ProtoMember(88)] public int mine_vigor_cooling;
		[ProtoBuf.ProtoMember(89)] public System.Collections.Generic.List<MineLine> mineinfo = new System.Collections.Generic.List<MineLine>();
		[ProtoBuf.ProtoMember(90)] public System.Collections.Generic.List<Lineup> mineline1 = new System.Collections.Generic.List<Lineup>();
		[ProtoBuf.ProtoMember(91)] public System.Collections.Generic.List<Lineup> mineline2 = new System.Collections.Generic.List<Lineup>();
		[ProtoBuf.ProtoMember(92)] public System.Collections.Generic.List<Lineup> mineline3 = new System.Collections.Generic.List<Lineup>();
		[ProtoBuf.ProtoMember(93)] public System.Collections.Generic.List<ShopBaseItem> mineshop = new System.Collections.Generic.List<ShopBaseItem>();
		[ProtoBuf.ProtoMember(94)] public int money;
		[ProtoBuf.ProtoMember(95)] public int month_ticket;
		[ProtoBuf.ProtoMember(96)] public System.Collections.Generic.List<ShopBaseItem> mysteryshop = new System.Collections.Generic.List<ShopBaseItem>();
		[ProtoBuf.ProtoMember(97)] public int new_mail;
		[ProtoBuf.ProtoMember(98)] public int new_mine_battle_event;
		[ProtoBuf.ProtoMember(99)] public string nickname;
		[ProtoBuf.ProtoMember(100)] public string notice;
		[ProtoBuf.ProtoMember(101)] public int now_day;
		[ProtoBuf.ProtoMember(102)] public System.Collections.Generic.List<Lineup> nwslline = new System.Collections.Generic.List<Lineup>();
		[ProtoBuf.ProtoMember(103)] public System.Collections.Generic.List<Lineup> oldpvponlineline = new System.Collections.Generic.List<Lineup>();
		[ProtoBuf.ProtoMember(104)] public int onevsone;
		[ProtoBuf.ProtoMember(105)] public OperStatus oper_status;
		[ProtoBuf.ProtoMember(106)] public System.Collections.Generic.List<Operation> operations = new System.Collections.Generic.List<Operation>();
		[ProtoBuf.ProtoMember(107)] public int patch_skgnIn;
		[ProtoBuf.ProtoMember(108)] public int peak_arena_highest_rank;
		[ProtoBuf.ProtoMember(109)] public int peak_arena_rank;
		[ProtoBuf.ProtoMember(110)] public System.Collections.Generic.List<int> peak_arena_worship = new System.Collections.Generic.List<int>();
		[ProtoBuf.ProtoMember(111)] public int private_chat_msg;
		[ProtoBuf.ProtoMember(112)] public string pvp_3v3_reward_notice;
		[ProtoBuf.ProtoMember(113)] public int pvp_count;
		[ProtoBuf.ProtoMember(114)] public int pvp_dan;
		[ProtoBuf.ProtoMember(115)] public int pvp_exp;
		[ProtoBuf.ProtoMember(116)] public int pvp_integral;
		[ProtoBuf.ProtoMember(117)] public int pvp_point;
		[ProtoBuf.ProtoMember(118)] public int pvp_score_refresh_time;
		/// <summary>
		/// pvp_user_card is a UserCard list, so entries may decode as UserCardData through the
		/// ProtoInclude.
		/// </summary>
		[ProtoBuf.ProtoMember(119)] public System.Collections.Generic.List<UserCard> pvp_user_card = new System.Collections.Generic.List<UserCard>();
		[ProtoBuf.ProtoMember(120)] public int pvp3v3_end_time;
		[ProtoBuf.ProtoMember(121)] public int pvp3v3_less_num;
		[ProtoBuf.ProtoMember(122)] public int pvp3v3_start_time;
		[ProtoBuf.ProtoMember(123)] public System.Collections.Generic.List<Lineup> pvpdefendline = new System.Collections.Generic.List<Lineup>();
		[ProtoBuf.ProtoMember(124)] public int pvponline_refresh_time;
		[ProtoBuf.ProtoMember(125)] public System.Collections.Generic.List<Lineup> pvponline3v3line = new System.Collections.Generic.List<Lineup>();
		[ProtoBuf.ProtoMember(126)] public System.Collections.Generic.List<Lineup> pvponlineline = new System.Collections.Generic.List<Lineup>();
		[ProtoBuf.ProtoMember(127)] public int pvponlineRank;
		[ProtoBuf.ProtoMember(128)] public System.Collections.Generic.List<Lineup> pvpscoreline = new System.Collections.Generic.List<Lineup>();
		[ProtoBuf.ProtoMember(129)] public System.Collections.Generic.List<ShopBaseItem> pvpshop = new System.Collections.Generic.List<ShopBaseItem>();
		[ProtoBuf.ProtoMember(130)] public int pvpshoprefreshtime;
		[ProtoBuf.ProtoMember(131)] public int question_id;
		[ProtoBuf.ProtoMember(132)] public int recharge_num;
		[ProtoBuf.ProtoMember(133)] public int refreshballoontime;
		[ProtoBuf.ProtoMember(134)] public int refreshchallengetime;
		[ProtoBuf.ProtoMember(135)] public int refreshgrabchesttime;
		[ProtoBuf.ProtoMember(136)] public int refreshminetime;
		[ProtoBuf.ProtoMember(137)] public int refreshmynortime;
		[ProtoBuf.ProtoMember(138)] public int refreshsociatytime;
		[ProtoBuf.ProtoMember(139)] public System.Collections.Generic.List<int> relation_id = new System.Collections.Generic.List<int>();
		[ProtoBuf.ProtoMember(140)] public int retroactive;
		[ProtoBuf.ProtoMember(141)] public System.Collections.Generic.List<int> reward_mine_id = new System.Collections.Generic.List<int>();
		[ProtoBuf.ProtoMember(142)] public int rob_star;
		[ProtoBuf.ProtoMember(143)] public int score_type;
		[ProtoBuf.ProtoMember(144)] public int scorepvp_day_integral;
		[ProtoBuf.ProtoMember(145)] public int scorepvp_day_rank;
		[ProtoBuf.ProtoMember(146)] public long scorepvp_end_time;
		[ProtoBuf.ProtoMember(147)] public int scorepvp_group;
		[ProtoBuf.ProtoMember(148)] public int scorepvp_season;
		[ProtoBuf.ProtoMember(149)] public long scorepvp_start_time;
		[ProtoBuf.ProtoMember(150)] public int scorepvp_week_integral;
		[ProtoBuf.ProtoMember(151)] public int scorepvp_week_rank;
		[ProtoBuf.ProtoMember(152)] public int scorepvp_winning_streak;
		[ProtoBuf.ProtoMember(153)] public string season_desc;
		[ProtoBuf.ProtoMember(154)] public System.Collections.Generic.List<SevenDay> seven_day = new System.Collections.Generic.List<SevenDay>();
		[ProtoBuf.ProtoMember(155)] public int seven_day_endtime;
		[ProtoBuf.ProtoMember(156)] public SevenDays seven_days;
		[ProtoBuf.ProtoMember(157)] public int sign_day;
		[ProtoBuf.ProtoMember(158)] public int skill_point;
		[ProtoBuf.ProtoMember(159)] public long sociaty_construct;
		[ProtoBuf.ProtoMember(160)] public int sociaty_id;
		[ProtoBuf.ProtoMember(161)] public int sociaty_tree_cn;
		[ProtoBuf.ProtoMember(162)] public int sociaty_tree_reward1;
		[ProtoBuf.ProtoMember(163)] public int sociaty_tree_reward2;
		[ProtoBuf.ProtoMember(164)] public int sociaty_tree_reward3;
		[ProtoBuf.ProtoMember(165)] public System.Collections.Generic.List<Lineup> sociatybattleline = new System.Collections.Generic.List<Lineup>();
		[ProtoBuf.ProtoMember(166)] public System.Collections.Generic.List<Lineup> sociatybossline = new System.Collections.Generic.List<Lineup>();
		[ProtoBuf.ProtoMember(167)] public System.Collections.Generic.List<Lineup> sociatyrobstar = new System.Collections.Generic.List<Lineup>();
		[ProtoBuf.ProtoMember(168)] public System.Collections.Generic.List<ShopBaseItem> sociatyshop = new System.Collections.Generic.List<ShopBaseItem>();
		[ProtoBuf.ProtoMember(169)] public int spirit_point;
		[ProtoBuf.ProtoMember(170)] public int spirit_type;
		[ProtoBuf.ProtoMember(171)] public int star_id;
		[ProtoBuf.ProtoMember(172)] public int stardust;
		[ProtoBuf.ProtoMember(173)] public int starfortune_left_time;
		[ProtoBuf.ProtoMember(174)] public System.Collections.Generic.List<Lineup> storyline = new System.Collections.Generic.List<Lineup>();
		[ProtoBuf.ProtoMember(175)] public int sun;
		[ProtoBuf.ProtoMember(176)] public int threerank;
		[ProtoBuf.ProtoMember(177)] public int threevsthree;
		/// <summary>
		/// update_http_offset_time is the only float in the message.
		/// </summary>
		[ProtoBuf.ProtoMember(178)] public float update_http_offset_time;
		[ProtoBuf.ProtoMember(179)] public int user_friend_num;
		[ProtoBuf.ProtoMember(180)] public int vigor;
		[ProtoBuf.ProtoMember(181)] public int vigor_colling;
		[ProtoBuf.ProtoMember(182)] public int vip;
		[ProtoBuf.ProtoMember(183)] public int woldboss_season;
		[ProtoBuf.ProtoMember(184)] public int world_boss_vigor_colling;
		[ProtoBuf.ProtoMember(185)] public int worldboss_end_time;
		[ProtoBuf.ProtoMember(186)] public int worldboss_group;
		[ProtoBuf.ProtoMember(187)] public int worldboss_rank;
		[ProtoBuf.ProtoMember(188)] public int worldboss_score;
		[ProtoBuf.ProtoMember(189)] public int worldboss_start_time;
		[ProtoBuf.ProtoMember(190)] public System.Collections.Generic.List<Lineup> yzslline = new System.Collections.Generic.List<Lineup>();
		[ProtoBuf.ProtoMember(191)] public System.Collections.Generic.List<ZhiXian> zhixian = new System.Collections.Generic.List<ZhiXian>();
		public UserInfo(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class UserItem : ProtoBuf.Extensible
	{
		/// <summary>
		/// item_id is a long here, while UserJewel and UserRune use int.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public long item_id;
		[ProtoBuf.ProtoMember(2)] public int number;
		public UserItem(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class UserJewel : ProtoBuf.Extensible
	{
		[ProtoBuf.ProtoMember(1)] public int item_id;
		[ProtoBuf.ProtoMember(2)] public int number;
		public UserJewel(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class UserLevel : ProtoBuf.Extensible
	{
		/// <summary>
		/// level plus four maximums and need_exp, all ints.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public int level;
		[ProtoBuf.ProtoMember(2)] public int max_action_point;
		[ProtoBuf.ProtoMember(3)] public int max_card_level;
		[ProtoBuf.ProtoMember(4)] public int max_friend_num;
		[ProtoBuf.ProtoMember(5)] public int need_exp;
		public UserLevel(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class UserLineup : ProtoBuf.Extensible
	{
		/// <summary>
		/// No ProtoMember is declared, so this encodes as an empty message apart from extension
		/// data that Extensible keeps; LineupKind.normal is just the constant 1.
		/// </summary>
		public static class LineupKind { public const int normal = 1; }
		public UserLineup(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class UserMail : ProtoBuf.Extensible
	{
		/// <summary>
		/// is_read and is_receiver are bools; r_time and s_time are ints; reward is null for a mail
		/// without one.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public string content;
		[ProtoBuf.ProtoMember(2)] public int id;
		[ProtoBuf.ProtoMember(3)] public bool is_read;
		[ProtoBuf.ProtoMember(4)] public bool is_receiver;
		[ProtoBuf.ProtoMember(5)] public string order_id;
		[ProtoBuf.ProtoMember(6)] public int r_time;
		[ProtoBuf.ProtoMember(7)] public RandReward reward;
		[ProtoBuf.ProtoMember(8)] public int s_time;
		[ProtoBuf.ProtoMember(9)] public string sender_name;
		[ProtoBuf.ProtoMember(10)] public string title;
		[ProtoBuf.ProtoMember(11)] public int type;
		public UserMail(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class UserMineInfo : ProtoBuf.Extensible
	{
		[ProtoBuf.ProtoMember(1)] public int activity_double;
		/// <summary>
		/// user_id is an int; cards lists CardBaseInfo summaries and equips full UserEquip records.
		/// </summary>
		[ProtoBuf.ProtoMember(2)] public System.Collections.Generic.List<CardBaseInfo> cards = new System.Collections.Generic.List<CardBaseInfo>();
		[ProtoBuf.ProtoMember(3)] public int delay;
		[ProtoBuf.ProtoMember(4)] public System.Collections.Generic.List<UserEquip> equips = new System.Collections.Generic.List<UserEquip>();
		[ProtoBuf.ProtoMember(5)] public int fight_point;
		[ProtoBuf.ProtoMember(6)] public int hold_time;
		[ProtoBuf.ProtoMember(7)] public int lave_time;
		[ProtoBuf.ProtoMember(8)] public int level;
		[ProtoBuf.ProtoMember(9)] public string name;
		[ProtoBuf.ProtoMember(10)] public int protect;
		[ProtoBuf.ProtoMember(11)] public string sociaty_name;
		[ProtoBuf.ProtoMember(12)] public int speedup;
		[ProtoBuf.ProtoMember(13)] public int speedup_time;
		[ProtoBuf.ProtoMember(14)] public int user_id;
		public UserMineInfo(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class UserProduct : ProtoBuf.Extensible
	{
		/// <summary>
		/// currency, platform and platform_code are strings; cost and rate_currency are ints.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public int addPointCharged;
		[ProtoBuf.ProtoMember(2)] public int addPointFree;
		[ProtoBuf.ProtoMember(3)] public int cost;
		[ProtoBuf.ProtoMember(4)] public string cost_name;
		[ProtoBuf.ProtoMember(5)] public int count_reset_type;
		[ProtoBuf.ProtoMember(6)] public string currency;
		[ProtoBuf.ProtoMember(7)] public string description;
		[ProtoBuf.ProtoMember(8)] public string icon;
		[ProtoBuf.ProtoMember(9)] public int id;
		[ProtoBuf.ProtoMember(10)] public string name;
		[ProtoBuf.ProtoMember(11)] public int number;
		[ProtoBuf.ProtoMember(12)] public int other;
		[ProtoBuf.ProtoMember(13)] public string platform;
		[ProtoBuf.ProtoMember(14)] public string platform_code;
		[ProtoBuf.ProtoMember(15)] public int present_number;
		[ProtoBuf.ProtoMember(16)] public int priority;
		[ProtoBuf.ProtoMember(17)] public int rate_currency;
		[ProtoBuf.ProtoMember(18)] public int remain_count;
		[ProtoBuf.ProtoMember(19)] public int status;
		[ProtoBuf.ProtoMember(20)] public int type;
		public UserProduct(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class UserRune : ProtoBuf.Extensible
	{
		/// <summary>
		/// item_id and number, both ints.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public int item_id;
		[ProtoBuf.ProtoMember(2)] public int number;
		public UserRune(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class UserSkin : ProtoBuf.Extensible
	{
		/// <summary>
		/// A single skin_id int.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public int skin_id;
		public UserSkin(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class UserSociatyBattle : ProtoBuf.Extensible
	{
		/// <summary>
		/// mySociaty and opponentSociaty share the type UserSociatyBattleMySociaty; each is null
		/// when absent, as are personal and scene.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public int end_time;
		[ProtoBuf.ProtoMember(2)] public System.Collections.Generic.List<UserSociatyBattleEvent> events = new System.Collections.Generic.List<UserSociatyBattleEvent>();
		[ProtoBuf.ProtoMember(3)] public UserSociatyBattleMySociaty mySociaty;
		[ProtoBuf.ProtoMember(4)] public int new_sociaty_leaguer;
		[ProtoBuf.ProtoMember(5)] public UserSociatyBattleMySociaty opponentSociaty;
		[ProtoBuf.ProtoMember(6)] public UserSociatyBattlePersonal personal;
		[ProtoBuf.ProtoMember(7)] public int ready_for_sociaty_battle;
		[ProtoBuf.ProtoMember(8)] public UserSociatyBattleScene scene;
		[ProtoBuf.ProtoMember(9)] public int start_time;
		public UserSociatyBattle(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class UserSociatyBattleBuff : ProtoBuf.Extensible
	{
		/// <summary>
		/// A single startTime int.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public int startTime;
		public UserSociatyBattleBuff(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class UserSociatyBattleEvent : ProtoBuf.Extensible
	{
		/// <summary>
		/// from_uid and to_uid are longs while enemy_id and from_sociaty_id are ints.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public int enemy_id;
		[ProtoBuf.ProtoMember(2)] public int from_sociaty_area;
		[ProtoBuf.ProtoMember(3)] public int from_sociaty_id;
		[ProtoBuf.ProtoMember(4)] public long from_uid;
		[ProtoBuf.ProtoMember(5)] public int is_win;
		[ProtoBuf.ProtoMember(6)] public int over_winning_streak;
		[ProtoBuf.ProtoMember(7)] public int time;
		[ProtoBuf.ProtoMember(8)] public long to_uid;
		[ProtoBuf.ProtoMember(9)] public int use_bomb;
		[ProtoBuf.ProtoMember(10)] public int winning_streak;
		public UserSociatyBattleEvent(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class UserSociatyBattleMySociaty : ProtoBuf.Extensible
	{
		/// <summary>
		/// tower1 and tower1_hp are floats but tower2 and tower2_hp ints; lineup is a list of longs
		/// and winHistory a list of ints.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public int area;
		[ProtoBuf.ProtoMember(2)] public int bigDragonDamage;
		[ProtoBuf.ProtoMember(3)] public int city;
		[ProtoBuf.ProtoMember(4)] public int city_hp;
		[ProtoBuf.ProtoMember(5)] public int id;
		[ProtoBuf.ProtoMember(6)] public System.Collections.Generic.List<long> lineup = new System.Collections.Generic.List<long>();
		[ProtoBuf.ProtoMember(7)] public int littleDragonDamage;
		[ProtoBuf.ProtoMember(8)] public int morale;
		[ProtoBuf.ProtoMember(9)] public int opponent;
		[ProtoBuf.ProtoMember(10)] public int opponentArea;
		[ProtoBuf.ProtoMember(11)] public string sociatyName;
		[ProtoBuf.ProtoMember(12)] public float tower1;
		[ProtoBuf.ProtoMember(13)] public float tower1_hp;
		[ProtoBuf.ProtoMember(14)] public int tower2;
		[ProtoBuf.ProtoMember(15)] public int tower2_hp;
		[ProtoBuf.ProtoMember(16)] public System.Collections.Generic.List<int> winHistory = new System.Collections.Generic.List<int>();
		[ProtoBuf.ProtoMember(17)] public System.Collections.Generic.List<UserSociatyBattleBuff> buffs = new System.Collections.Generic.List<UserSociatyBattleBuff>();
		[ProtoBuf.ProtoMember(18)] public int pairIndex;
		public UserSociatyBattleMySociaty(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class UserSociatyBattleScene : ProtoBuf.Extensible
	{
		/// <summary>
		/// bigDragon and littleDragon are SociatyBattleDragon messages; winner is a long and
		/// winnerArea an int.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public SociatyBattleDragon bigDragon;
		[ProtoBuf.ProtoMember(2)] public SociatyBattleDragon littleDragon;
		[ProtoBuf.ProtoMember(3)] public long winner;
		[ProtoBuf.ProtoMember(4)] public int battleState;
		[ProtoBuf.ProtoMember(5)] public int startTime;
		[ProtoBuf.ProtoMember(6)] public int winnerArea;
		public UserSociatyBattleScene(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class UserSociatyBoss : ProtoBuf.Extensible
	{
		/// <summary>
		/// boss and personal_data are nested messages, null when absent; the two rank lists are
		/// separate tags.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public UserSociatyBossSetting boss;
		[ProtoBuf.ProtoMember(2)] public int end_time;
		[ProtoBuf.ProtoMember(3)] public SociatyBossPersonalData personal_data;
		[ProtoBuf.ProtoMember(4)] public System.Collections.Generic.List<UserSociatyBossPersonalRank> personal_rank = new System.Collections.Generic.List<UserSociatyBossPersonalRank>();
		[ProtoBuf.ProtoMember(5)] public System.Collections.Generic.List<UserSociatyBossSociatyRank> sociaty_rank = new System.Collections.Generic.List<UserSociatyBossSociatyRank>();
		[ProtoBuf.ProtoMember(6)] public int start_time;
		public UserSociatyBoss(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class UserSociatyBossPersonalRank : ProtoBuf.Extensible
	{
		/// <summary>
		/// user_id is a long; damage and job are ints.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public int damage;
		[ProtoBuf.ProtoMember(2)] public string head;
		[ProtoBuf.ProtoMember(3)] public int job;
		[ProtoBuf.ProtoMember(4)] public int level;
		[ProtoBuf.ProtoMember(5)] public string nickname;
		[ProtoBuf.ProtoMember(6)] public long user_id;
		[ProtoBuf.ProtoMember(7)] public int vip;
		public UserSociatyBossPersonalRank(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class UserSociatyBossSociatyRank : ProtoBuf.Extensible
	{
		[ProtoBuf.ProtoMember(1)] public int boss_level;
		/// <summary>
		/// hp_rate is an int here, while SociatyBattleDragon.hpRate is a float.
		/// </summary>
		[ProtoBuf.ProtoMember(2)] public int hp_rate;
		[ProtoBuf.ProtoMember(3)] public string icon;
		[ProtoBuf.ProtoMember(4)] public string name;
		[ProtoBuf.ProtoMember(5)] public int sociaty_id;
		public UserSociatyBossSociatyRank(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class UserSociatyInstitute : ProtoBuf.Extensible
	{
		/// <summary>
		/// exp, id, level and skill_id, all ints.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public int exp;
		[ProtoBuf.ProtoMember(2)] public int id;
		[ProtoBuf.ProtoMember(3)] public int level;
		[ProtoBuf.ProtoMember(4)] public int skill_id;
		public UserSociatyInstitute(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class UserStory : ProtoBuf.Extensible
	{
		[ProtoBuf.ProtoMember(1)] public int score;
		/// <summary>
		/// star_condition is a list of ints written one element per tag.
		/// </summary>
		[ProtoBuf.ProtoMember(2)] public System.Collections.Generic.List<int> star_condition = new System.Collections.Generic.List<int>();
		[ProtoBuf.ProtoMember(3)] public int story_id;
		public UserStory(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class UserVipBuyPackage : ProtoBuf.Extensible
	{
		/// <summary>
		/// Tags follow the names sorted as text, not by number: vip1 is 1, vip10 to vip15 are 2 to
		/// 7, and vip2 to vip9 are 8 to 15.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public int vip1;
		[ProtoBuf.ProtoMember(2)] public int vip10;
		[ProtoBuf.ProtoMember(3)] public int vip11;
		[ProtoBuf.ProtoMember(4)] public int vip12;
		[ProtoBuf.ProtoMember(5)] public int vip13;
		[ProtoBuf.ProtoMember(6)] public int vip14;
		[ProtoBuf.ProtoMember(7)] public int vip15;
		[ProtoBuf.ProtoMember(8)] public int vip2;
		[ProtoBuf.ProtoMember(9)] public int vip3;
		[ProtoBuf.ProtoMember(10)] public int vip4;
		[ProtoBuf.ProtoMember(11)] public int vip5;
		[ProtoBuf.ProtoMember(12)] public int vip6;
		[ProtoBuf.ProtoMember(13)] public int vip7;
		[ProtoBuf.ProtoMember(14)] public int vip8;
		[ProtoBuf.ProtoMember(15)] public int vip9;
		public UserVipBuyPackage(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class ValueInfo : ProtoBuf.Extensible
	{
		/// <summary>
		/// type is an int and value a float.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public int type;
		[ProtoBuf.ProtoMember(2)] public float value;
		public ValueInfo(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class Vip : ProtoBuf.Extensible
	{
		/// <summary>
		/// Seventeen ints on tags 1-17 in name order.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public int boss_dream_num;
		[ProtoBuf.ProtoMember(2)] public int buy_action_point;
		[ProtoBuf.ProtoMember(3)] public int buy_pm_match;
		[ProtoBuf.ProtoMember(4)] public int clean_allow;
		[ProtoBuf.ProtoMember(5)] public int clean_ten;
		[ProtoBuf.ProtoMember(6)] public int exchange_gold;
		[ProtoBuf.ProtoMember(7)] public int gold_rush_times;
		[ProtoBuf.ProtoMember(8)] public int id;
		[ProtoBuf.ProtoMember(9)] public int max_skill_point;
		[ProtoBuf.ProtoMember(10)] public int recharge;
		[ProtoBuf.ProtoMember(11)] public int refresh_chall_match;
		[ProtoBuf.ProtoMember(12)] public int refresh_shop;
		[ProtoBuf.ProtoMember(13)] public int reset_diff_story;
		[ProtoBuf.ProtoMember(14)] public int reset_elite_story;
		[ProtoBuf.ProtoMember(15)] public int retroactive;
		[ProtoBuf.ProtoMember(16)] public int star_fortune;
		[ProtoBuf.ProtoMember(17)] public int vip;
		public Vip(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class VipShop : ProtoBuf.Extensible
	{
		/// <summary>
		/// level and limit_times, both ints.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public int level;
		[ProtoBuf.ProtoMember(2)] public int limit_times;
		public VipShop(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class WorldBoss : ProtoBuf.Extensible
	{
		/// <summary>
		/// The reward fields are ints referring to rewards by number; content has the usual three
		/// variants.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public string content;
		[ProtoBuf.ProtoMember(2)] public string content_en;
		[ProtoBuf.ProtoMember(3)] public string content_th;
		[ProtoBuf.ProtoMember(4)] public string content_tw;
		[ProtoBuf.ProtoMember(5)] public string cutscenes;
		[ProtoBuf.ProtoMember(6)] public int delay_time;
		[ProtoBuf.ProtoMember(7)] public int first_knife_reward;
		[ProtoBuf.ProtoMember(8)] public int id;
		[ProtoBuf.ProtoMember(9)] public int kill_reward;
		[ProtoBuf.ProtoMember(10)] public int level;
		[ProtoBuf.ProtoMember(11)] public int mvp_reward;
		[ProtoBuf.ProtoMember(12)] public int story_id;
		[ProtoBuf.ProtoMember(13)] public int sun_reward;
		public WorldBoss(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class WorldBossInfo : ProtoBuf.Extensible
	{
		/// <summary>
		/// attack_hp is a float; battle_attack and battle_log are separate BattleLog lists.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public float attack_hp;
		[ProtoBuf.ProtoMember(2)] public int flash;
		[ProtoBuf.ProtoMember(3)] public int id;
		[ProtoBuf.ProtoMember(4)] public int is_share;
		[ProtoBuf.ProtoMember(5)] public int protect_id;
		[ProtoBuf.ProtoMember(6)] public int protect_time;
		[ProtoBuf.ProtoMember(7)] public int time;
		[ProtoBuf.ProtoMember(8)] public int user_id;
		[ProtoBuf.ProtoMember(9)] public string user_name;
		[ProtoBuf.ProtoMember(10)] public System.Collections.Generic.List<BattleLog> battle_attack = new System.Collections.Generic.List<BattleLog>();
		[ProtoBuf.ProtoMember(11)] public System.Collections.Generic.List<BattleLog> battle_log = new System.Collections.Generic.List<BattleLog>();
		public WorldBossInfo(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class ZhiXian : ProtoBuf.Extensible
	{
		/// <summary>
		/// Tags here follow declaration order, not name order: reset 1, times 2, chapter_id 3,
		/// stage_id 4.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public int reset;
		[ProtoBuf.ProtoMember(2)] public int times;
		[ProtoBuf.ProtoMember(3)] public int chapter_id;
		[ProtoBuf.ProtoMember(4)] public int stage_id;
		public ZhiXian(){}
	}
}

namespace Card2pb
{
	/// <summary>
	/// What the player has already claimed of the guild war rewards.
	/// </summary>
	[ProtoBuf.ProtoContract]
	public class SociatyBattleRewardData : ProtoBuf.Extensible
	{
		/// <summary>
		/// killNum and serialKillNum are int lists written one element per tag; is_serial_win and
		/// is_win are ints, not bools.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public System.Collections.Generic.List<int> killNum = new System.Collections.Generic.List<int>();
		[ProtoBuf.ProtoMember(2)] public System.Collections.Generic.List<int> serialKillNum = new System.Collections.Generic.List<int>();
		[ProtoBuf.ProtoMember(3)] public int is_serial_win;
		[ProtoBuf.ProtoMember(4)] public int is_win;
		public SociatyBattleRewardData(){}
	}
}

namespace Card2pb
{
	/// <summary>
	/// One row of the guild war credits: a player and the score.
	/// </summary>
	[ProtoBuf.ProtoContract]
	public class SociatyBattleRewardLineup : ProtoBuf.Extensible
	{
		/// <summary>
		/// name is a string and score an int.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public string name;
		[ProtoBuf.ProtoMember(2)] public int score;
		public SociatyBattleRewardLineup(){}
	}
}

namespace Card2pb
{
	/// <summary>
	/// Terms of an activity reward: what to pay or reach (gem, pay, level, vip) and how it is
	/// shown.
	/// </summary>
	[ProtoBuf.ProtoContract]
	public class ConditionConfig : ProtoBuf.Extensible
	{
		/// <summary>
		/// gem, lv, pay and vip are ints beside the content and img strings.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public string content;
		[ProtoBuf.ProtoMember(2)] public int gem;
		[ProtoBuf.ProtoMember(3)] public string img;
		[ProtoBuf.ProtoMember(4)] public int lv;
		[ProtoBuf.ProtoMember(5)] public int pay;
		[ProtoBuf.ProtoMember(6)] public int vip;
		public ConditionConfig(){}
	}
}

namespace Card2pb
{
	/// <summary>
	/// The player's star fortune (prayer) state.
	/// </summary>
	[ProtoBuf.ProtoContract]
	public class FortuneInfo : ProtoBuf.Extensible
	{
		/// <summary>
		/// user_id is a long; fortune_reward is a nested RandReward, null when absent.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public string nickname;
		[ProtoBuf.ProtoMember(2)] public int fortune_level;
		[ProtoBuf.ProtoMember(3)] public RandReward fortune_reward;
		[ProtoBuf.ProtoMember(4)] public int fortune_star_id;
		[ProtoBuf.ProtoMember(5)] public int fortune_times;
		[ProtoBuf.ProtoMember(6)] public string head_img;
		[ProtoBuf.ProtoMember(7)] public int is_receive;
		[ProtoBuf.ProtoMember(8)] public long user_id;
		[ProtoBuf.ProtoMember(9)] public int user_level;
		public FortuneInfo(){}
	}
}

namespace Card2pb
{
	/// <summary>
	/// Cooldown of the guild institute donation.
	/// </summary>
	[ProtoBuf.ProtoContract]
	public class InstituteCd : ProtoBuf.Extensible
	{
		/// <summary>
		/// A single cd int; 0 is not written, so a cooldown of 0 decodes from an empty message.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public int cd;
		public InstituteCd(){}
	}
}

namespace Card2pb
{
	/// <summary>
	/// Claim state of the first-pay and vip rewards.
	/// </summary>
	[ProtoBuf.ProtoContract]
	public class OperStatus : ProtoBuf.Extensible
	{
		/// <summary>
		/// Both claim states are ints, not bools.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public int first_pay_reward;
		[ProtoBuf.ProtoMember(2)] public int vip_reward;
		public OperStatus(){}
	}
}

namespace Card2pb
{
	/// <summary>
	/// Progress in the seven-day target event.
	/// </summary>
	[ProtoBuf.ProtoContract]
	public class SevenDays : ProtoBuf.Extensible
	{
		[ProtoBuf.ProtoMember(1)] public System.Collections.Generic.List<conditions> config = new System.Collections.Generic.List<conditions>();
		[ProtoBuf.ProtoMember(2)] public int reward_id;
		[ProtoBuf.ProtoMember(3)] public int @int;
		[ProtoBuf.ProtoMember(4)] public int diff_day;
		[ProtoBuf.ProtoMember(5)] public int flag;
		[ProtoBuf.ProtoMember(6)] public int integral;
		public SevenDays(){}
	}
}

namespace Card2pb
{
	/// <summary>
	/// The player's own counters in the guild war (bombs, dragon fights, streak).
	/// </summary>
	[ProtoBuf.ProtoContract]
	public class UserSociatyBattlePersonal : ProtoBuf.Extensible
	{
		/// <summary>
		/// Twelve int counters on tags 1-12 in name order.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public int bomb_cd;
		[ProtoBuf.ProtoMember(2)] public int bomb_count;
		[ProtoBuf.ProtoMember(3)] public int current_player;
		[ProtoBuf.ProtoMember(4)] public int free_times_recover_time;
		[ProtoBuf.ProtoMember(5)] public int full_vs_big_dragon_times;
		[ProtoBuf.ProtoMember(6)] public int full_vs_little_dragon_times;
		[ProtoBuf.ProtoMember(7)] public int normal_vs_big_dragon_times;
		[ProtoBuf.ProtoMember(8)] public int normal_vs_little_dragon_times;
		[ProtoBuf.ProtoMember(9)] public int refresh_player_times;
		[ProtoBuf.ProtoMember(10)] public int times;
		[ProtoBuf.ProtoMember(11)] public int use_bomb_times;
		[ProtoBuf.ProtoMember(12)] public int winning_streak;
		public UserSociatyBattlePersonal(){}
	}
}

namespace Card2pb
{
	/// <summary>
	/// A dragon of the guild war map: alive or not, its hp rate and times.
	/// </summary>
	[ProtoBuf.ProtoContract]
	public class SociatyBattleDragon : ProtoBuf.Extensible
	{
		/// <summary>
		/// hpRate is a float; alive is an int, not a bool.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public float hpRate;
		[ProtoBuf.ProtoMember(2)] public int alive;
		[ProtoBuf.ProtoMember(3)] public int deadTime;
		[ProtoBuf.ProtoMember(4)] public int startTime;
		public SociatyBattleDragon(){}
	}
}

namespace Card2pb
{
	/// <summary>
	/// The player's own attempts and damage against the guild boss.
	/// </summary>
	[ProtoBuf.ProtoContract]
	public class SociatyBossPersonalData : ProtoBuf.Extensible
	{
		/// <summary>
		/// current_damage, inspire_times and times, all ints.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public int current_damage;
		[ProtoBuf.ProtoMember(2)] public int inspire_times;
		[ProtoBuf.ProtoMember(3)] public int times;
		public SociatyBossPersonalData(){}
	}
}
