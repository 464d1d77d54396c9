/*
 * Protobuf-net root message for the config table: apart from two integers and two lists, each
 * member is one nested settings message holding a whole system's values.
 */
using System.Collections.Generic;
using Card2pb;

/// <summary>
/// The config game-info table (gameinfo.config.bin): single-valued settings of each system.
/// </summary>
[ProtoBuf.ProtoContract]
public class GameInfo_Config
{
	/// <summary>
	/// The field is typed BaseConfig, the subtype declared with ProtoInclude on
	/// Constant_baseConfig, so it carries the Constant_baseConfig settings plus whatever BaseConfig
	/// adds.
	/// </summary>
	[ProtoBuf.ProtoMember(1)]
	public BaseConfig baseConfig = new BaseConfig();
	[ProtoBuf.ProtoMember(2)]
	public int max_point;
	[ProtoBuf.ProtoMember(3)]
	public int bossDreamTime;
	[ProtoBuf.ProtoMember(4)]
	public List<int> colorUpgradeConfig = new List<int>();
	/// <summary>
	/// Nested messages start as new empty instances, so a settings block absent from the table
	/// reads back with default values rather than null.
	/// </summary>
	[ProtoBuf.ProtoMember(5)]
	public BountyTaskConfig bounty_task = new BountyTaskConfig();
	[ProtoBuf.ProtoMember(6)]
	public FacebookConfig facebookConfig = new FacebookConfig();
	[ProtoBuf.ProtoMember(7)]
	public EquipJewelConfig equipJewelConfig = new EquipJewelConfig();
	[ProtoBuf.ProtoMember(8)]
	public EquipWashingConfig equipWashingConfig = new EquipWashingConfig();
	[ProtoBuf.ProtoMember(9)]
	public MysteryShopConfig mysteryShopConfig = new MysteryShopConfig();
	[ProtoBuf.ProtoMember(10)]
	public PvpConfig pvpConfig = new PvpConfig();
	[ProtoBuf.ProtoMember(11)]
	public PvpScoreConfig pvpScoreConfig = new PvpScoreConfig();
	[ProtoBuf.ProtoMember(12)]
	public WorldBossConfig worldBossConfig = new WorldBossConfig();
	[ProtoBuf.ProtoMember(13)]
	public MineAllConfig mineAllConfig = new MineAllConfig();
	/// <summary>
	/// qiyuModulesConfig is the only repeated settings message here, so it may hold any number of
	/// records, including none.
	/// </summary>
	[ProtoBuf.ProtoMember(14)]
	public List<QiyuModulesConfig> qiyuModulesConfig = new List<QiyuModulesConfig>();
	[ProtoBuf.ProtoMember(15)]
	public SociatyBattleConfig sociatyBattleConfig = new SociatyBattleConfig();
	[ProtoBuf.ProtoMember(16)]
	public SociatyBossConfig sociatyBossConfig = new SociatyBossConfig();
	[ProtoBuf.ProtoMember(17)]
	public SociatyInstituteConfig sociatyInstituteConfig = new SociatyInstituteConfig();
	[ProtoBuf.ProtoMember(18)]
	public SociatyMineConfig sociatyMineConfig = new SociatyMineConfig();
	[ProtoBuf.ProtoMember(19)]
	public SociatyTreeConfig sociatyTreeConfig = new SociatyTreeConfig();
	[ProtoBuf.ProtoMember(20)]
	public SociatyRobStarConfig sociatyRobStarConfig = new SociatyRobStarConfig();
}
