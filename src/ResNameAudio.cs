/*
 * Maps sound names to the clip strings they stand for, as compile-time constants. Several names
 * share one value, so the identifier says where a sound is used while the value picks the clip.
 */
using UnityEngine;

/// <summary>
/// The class derives from ScriptableObject, but its consts are static and read through the type, so
/// no asset or instance is needed.
/// </summary>
public class ResNameAudio : ScriptableObject
{

	public const string hp = "hp";
	public const string click = "sst002";
	/// <summary>
	/// cancel and draw_card_open_box both hold "popup", so they play the same clip. Changing one
	/// value splits them without touching the other.
	/// </summary>
	public const string cancel = "popup";
	public const string gold = "gold";
	public const string win = "win";
	public const string fail = "fail";
	public const string draw_card_open_box = "popup";
	public const string get_card = "sst010";
	/// <summary>
	/// upgrade and runeupgrade both hold "sst012"; editing one does not change the other.
	/// </summary>
	public const string upgrade = "sst012";
	public const string get_reward = "sst013";
	public const string equip_hammer = "sst015";
	public const string Upstair = "sst016";
	public const string Get_buff = "sst017";
	public const string Get_Coin = "btsound029";
	public const string Pray_Sound = "sst019";
	public const string GetCard_LightBall = "sst020";
	public const string Hero_Upgrade = "sst021";
	public const string First_Blood = "firstblood";
	public const string Double_Kill = "doublekill";
	public const string Triple_Kill = "triplekill";
	public const string Quadra_Kill = "quadrakill";
	public const string Penta_Kill = "pentakill";
	public const string Legendary = "legendary";
	public const string runeupgrade = "sst012";
	public const string OpenvictoryBox = "btsound046";
	public const string EquipEnchase = "sst001";
	public const string BattleAreaMove = "battle_areamove";
	public const string NewStageOpen = "new_stageopen";
	public const string GaugeUp = "gaugeup";
	public const string BattleGoldDrop = "battle_golddrop";
	public const string BattleChestDrop = "battle_chestdrop";
	public const string ArenaEnemiyKill = "arena_enemiykill";
	public const string ArenaAllyDown = "arena_allydown";
}
