/*
 * Plain battle records are copied into Card2pb protocol objects. BattleCheckInfo holds a time
 * window, the card ids of both sides and a list of BattleLine, each with attacker and target ids
 * and positions plus typed values. BattleCheckInfo.CopyToProto builds a new Card2pb.BattleLine for
 * each line and fills it through BattleLine.CopyToProto.
 */
using UnityEngine;
using Card2pb;
using System.Collections.Generic;

public class BattleLine
{
	public int time;
	public int atk_id;
	public float atk_pos_x;
	public float atk_pos_z;
	public int target_id;
	public float target_pos_x;
	public float target_pos_z;
	public int battle_check_type;
	public int hit_result_type;

	public bool isLongRange;
	public int id;
	
	/// <summary>
	/// Sent as its ordinal, so NONE is 0 and SOURCE_DAMAGE is 1. Reordering or inserting members
	/// changes the numbers sent.
	/// </summary>
	public enum VALUE_TYPE
	{
		NONE,
		SOURCE_DAMAGE,
		REAL_DAMAGE,
		DAMAGE_DAMAGE_SOURCE,
		DAMAGE_DAMAGE_REAL,
		DAMAGE_CURE,
		DAMAGE_STEAL_LIFE,
		FRIEND_SOURCE_DAMAGE,
		FRIEND_REAL_DAMAGE,
		KILL_ONE_ADD_ENERGY,
		NORMAL_ATTACK_SUB_ENERGY,
		NORMAL_ATTACK_ADD_ENERGY,
		LIFE_CHAIN_CURE,
		KILL_ONE_CURE,
		SHIELD_SOURCE_DAMAGE,
		SHIELD_LAST_DAMAGE,
		SKILL_SOURCE_DAMAGE,
		SKILL_CURE,
		SKILL_ADD_BUFF_ID,
		SKILL_SUMMON_ID,
		SKILL_STEAL_LIFE,
		SKILL_SUCK_RATE,
		SKILL_SUCK_BASE_DAMAGE,
		BUFF_MOVE_OWNER_ID,
		BUFF_MOVE_SKILL_ID,
		BUFF_SOURCE_DAMAGE,
		BUFF_REAL_DAMAGE,
		BUFF_DOT,
		BUFF_CURE,
		BUFF_REMOVE_ATTACK_ONE,
		BUFF_REMOVE_CONDITION,
		BUFF_REMOVE_SHIELD,
		RELIVE_CURE,
		BEAST_CURE,
	}
	public List<ValueInfo> m_listValue = new List<ValueInfo>();
	public class ValueInfo
	{
		public VALUE_TYPE type;
		public float value;
		public ValueInfo()
		{
			type = VALUE_TYPE.NONE;
			value = 0;
		}
	}

	public BattleLine()
	{
		atk_id = 0;
		atk_pos_x = 0;
		atk_pos_z = 0;
		target_id = 0;
		target_pos_x = 0;
		target_pos_z = 0;
		id = 0;
		time = 0;
		hit_result_type = 4;
		battle_check_type = 0;
		isLongRange = false;
	}
	
	/// <summary>
	/// Widens to float, so 25 is stored as 25.0.
	/// </summary>
	public ValueInfo AddValueInfo(VALUE_TYPE type, int value)
	{
		return AddValueInfo(type, value * 1.0f);
	}

	/// <summary>
	/// Appends a new entry and returns it, so the caller can still change it.
	/// </summary>
	public ValueInfo AddValueInfo(VALUE_TYPE type, float fValue)
	{
		ValueInfo info = new ValueInfo();
		info.type = type;
		info.value = fValue;

		m_listValue.Add(info);
		return info;
	}

	public void CopyToProto(Card2pb.BattleLine line)
    {
		// A null target is ignored.
		if(line == null) return;

		line.atk_id = atk_id;
		line.atk_pos_x = atk_pos_x;
		line.atk_pos_z = atk_pos_z;
		line.target_id = target_id;
		line.target_pos_x = target_pos_x;
		line.target_pos_z = target_pos_z;
		line.id = id;
		line.time = time;
		line.battle_check_type = battle_check_type;
		line.hit_result_type = hit_result_type;

		// A new value list replaces the target's list on each call.
		List<Card2pb.ValueInfo> listValue = new List<Card2pb.ValueInfo>();
		foreach(var value in m_listValue)
		{
			Card2pb.ValueInfo infoValue = new Card2pb.ValueInfo();
			infoValue.type = (int)value.type;
			infoValue.value = value.value;
			listValue.Add(infoValue);
		}
		line.m_listValue = listValue;
	}
}

public class BattleCheckInfo
{
	public int m_begin_time;
	public int m_end_time;

	public List<BattleLine> m_listBattleLine = new List<BattleLine>();
	public List<long> m_list_card_self = new List<long>();
	public List<long> m_list_card_enemy = new List<long>();
	public long remote_player_id;

	public BattleCheckInfo()
    {
		m_list_card_self.Clear();
		m_list_card_enemy.Clear();
		m_begin_time = 0;
		m_end_time = 0;
		remote_player_id = 0;
    }

    /// <summary>
    /// Does nothing for a null target. Each call replaces all three lists on the target.
    /// </summary>
    public  void CopyToProto(Card2pb.BattleCheckInfo info)
    {
		if(info == null)return;
		info.m_begin_time = m_begin_time;
		info.m_end_time = m_end_time;
		info.remote_player_id = remote_player_id;
		{
			List<int> list = new List<int>();
			foreach(var v in m_list_card_self)
			{
				// The cast narrows the long card ids to int. In an unchecked context, values
				// outside the int range wrap.
				int iv = (int)v;
				list.Add(iv);
			}
			info.m_list_card_self = list;
		}
		{
			List<int> list = new List<int>();
			foreach(var v in m_list_card_enemy)
			{
				int iv = (int)v;
				list.Add(iv);
			}
			info.m_list_card_enemy = list;
		}
		{
			List<Card2pb.BattleLine> listLine = new List<Card2pb.BattleLine>();
			foreach(var line in m_listBattleLine)
			{
				Card2pb.BattleLine proto = new Card2pb.BattleLine();
				line.CopyToProto(proto);
				listLine.Add(proto);
			}
			info.m_listBattleLine = listLine;
		}
		
    }
}
