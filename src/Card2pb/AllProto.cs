namespace Card2pb
{
	/// <summary>
	/// Refining state of one owned equipment item: four attribute name/value slots, plus lock and
	/// auto-refine settings.
	/// </summary>
	public class UserEquipWashing
	{
		public int id;
		public int u_equip_id;
		public int equip_id;
		public int u_card_id;
		public long user_id;
		public string lock_attr;
		public int auto_washing;
		public string attr1;
		public int value1;
		public string attr2;
		public int value2;
		public string attr3;
		public int value3;
		public string attr4;
		public int value4;
		public int times;
		public int wash_race;
		public int wash_card_id;
		public string wash_attr;
		public int wash_val;
		public int wash_skill;
		public int wash_skill_level;
		public int wash_skill_num;
		public UserEquipWashing(){}
	}
}

namespace Card2pb
{
	/// <summary>
	/// Player profile summary. cards is left unassigned here and stays null until set.
	/// </summary>
	public class UserBasicInfoResponse
	{
		public System.Collections.Generic.List<CardBaseInfo> cards;
		public int fight_point;
		public string head;
		public int level;
		public string nickname;
		public int rank;
		public long user_id;
		public UserBasicInfoResponse(){}
	}
}

namespace Card2pb
{
	/// <summary>
	/// Strengthen level of one equipment item before and after an operation.
	/// </summary>
	public class UserEquipStrengthenForOneCard
	{
		public int u_equip_id;
		public int equip_id;
		public int original_strengthen;
		public int now_strengthen;
		public UserEquipStrengthenForOneCard(){}
	}
}
