/*
 * Protobuf-net root message for the equipment table; each of its eight tagged members is a list of
 * one kind of equipment record, created empty so that a missing kind loads as an empty list.
 */
using System.Collections.Generic;
using Card2pb;

/// <summary>
/// The equipment game-info table (gameinfo.equip.bin).
/// </summary>
[ProtoBuf.ProtoContract]
public class GameInfo_Equip
{
	/// <summary>
	/// Tags 1 to 8 bind the stored lists, so keep them unchanged when adding fields.
	/// </summary>
	[ProtoBuf.ProtoMember(1)]
	public List<Equip> equip = new List<Equip>();
	[ProtoBuf.ProtoMember(2)]
	public List<EquipStrengthen> equipStrengthen = new List<EquipStrengthen>();
	[ProtoBuf.ProtoMember(3)]
	public List<EquipWashing> equipWashing = new List<EquipWashing>();
	[ProtoBuf.ProtoMember(4)]
	public List<EquipWashingSkill> equipWashingSkill = new List<EquipWashingSkill>();
	[ProtoBuf.ProtoMember(5)]
	public List<EquipSuit> equipSuit = new List<EquipSuit>();
	[ProtoBuf.ProtoMember(6)]
	public List<EquipGoodsConfig> equipGoodsConfig = new List<EquipGoodsConfig>();
	[ProtoBuf.ProtoMember(7)]
	public List<EquipStarConfig> equipStarConfig = new List<EquipStarConfig>();
	[ProtoBuf.ProtoMember(8)]
	public List<EquipJewel> equipJewel = new List<EquipJewel>();
}
