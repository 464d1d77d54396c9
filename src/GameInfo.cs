/*
 * Protobuf-net root message for the base game-info table. Each member is a repeated field holding
 * records of one kind, tagged 1 to 42, so loading the table fills every list in one pass and code
 * then looks records up in these lists.
 */
using System.Collections.Generic;
using Card2pb;

/// <summary>
/// The base game-info table (gameinfo.base.bin): heroes, items, shops, stages' side tables.
/// </summary>
[ProtoBuf.ProtoContract]
public class GameInfo
{
	/// <summary>
	/// The tags, not the field names or their order, bind stored data to fields; changing an
	/// existing tag, or giving two fields the same one, breaks reading of tables already built.
	/// </summary>
	[ProtoBuf.ProtoMember(1)]
	public List<Card> card = new List<Card>();
	[ProtoBuf.ProtoMember(2)]
	public List<Item> item = new List<Item>();
	[ProtoBuf.ProtoMember(3)]
	public List<Vip> vip = new List<Vip>();
	[ProtoBuf.ProtoMember(4)]
	public List<Shop> shop = new List<Shop>();
	[ProtoBuf.ProtoMember(5)]
	public List<ShopRefresh> shopRefresh = new List<ShopRefresh>();
	/// <summary>
	/// Every list is created empty here, so a table lacking a kind of record still yields an empty
	/// list rather than null, and readers can iterate without checks.
	/// </summary>
	[ProtoBuf.ProtoMember(6)]
	public List<BuyItem> buyItem = new List<BuyItem>();
	[ProtoBuf.ProtoMember(7)]
	public List<Title> title = new List<Title>();
	[ProtoBuf.ProtoMember(8)]
	public List<Formation> formation = new List<Formation>();
	[ProtoBuf.ProtoMember(9)]
	public List<Relation> relation = new List<Relation>();
	[ProtoBuf.ProtoMember(10)]
	public List<EquipChain> equipChain = new List<EquipChain>();
	[ProtoBuf.ProtoMember(11)]
	public List<EquipGoods> equipGoods = new List<EquipGoods>();
	[ProtoBuf.ProtoMember(12)]
	public List<CardGrow> cardGrow = new List<CardGrow>();
	[ProtoBuf.ProtoMember(13)]
	public List<CardAdvance> cardAdvance = new List<CardAdvance>();
	[ProtoBuf.ProtoMember(14)]
	public List<CardStarConfig> cardStarConfig = new List<CardStarConfig>();
	[ProtoBuf.ProtoMember(15)]
	public List<CardColorGrowConfig> cardColorGrowConfig = new List<CardColorGrowConfig>();
	[ProtoBuf.ProtoMember(16)]
	public List<CardTransfer> cardTransfer = new List<CardTransfer>();
	[ProtoBuf.ProtoMember(17)]
	public List<SkillLevel> skillLevel = new List<SkillLevel>();
	[ProtoBuf.ProtoMember(18)]
	public List<Rune> rune = new List<Rune>();
	[ProtoBuf.ProtoMember(19)]
	public List<StarSign> starSign = new List<StarSign>();
	[ProtoBuf.ProtoMember(20)]
	public List<UserLevel> userLevel = new List<UserLevel>();
	/// <summary>
	/// Task resolves to the game's record type because System.Threading.Tasks is not imported;
	/// importing it here would make the name ambiguous.
	/// </summary>
	[ProtoBuf.ProtoMember(21)]
	public List<Task> task = new List<Task>();
	[ProtoBuf.ProtoMember(22)]
	public List<BountyTask> bountyTask = new List<BountyTask>();
	[ProtoBuf.ProtoMember(23)]
	public List<ActiveConfig> activeConfig = new List<ActiveConfig>();
	/// <summary>
	/// sevendayconfig and mineconfig break the camel case of the neighbouring names, but the stored
	/// data matches by tag only, so the spelling has no effect on loading.
	/// </summary>
	[ProtoBuf.ProtoMember(24)]
	public List<SevenDayConfig> sevendayconfig = new List<SevenDayConfig>();
	[ProtoBuf.ProtoMember(25)]
	public List<MagicBox> magicBox = new List<MagicBox>();
	[ProtoBuf.ProtoMember(26)]
	public List<StoryEvent> storyEvent = new List<StoryEvent>();
	[ProtoBuf.ProtoMember(27)]
	public List<StoryMine> storyMine = new List<StoryMine>();
	[ProtoBuf.ProtoMember(28)]
	public List<MineConfig> mineconfig = new List<MineConfig>();
	[ProtoBuf.ProtoMember(29)]
	public List<WorldBoss> worldboss = new List<WorldBoss>();
	[ProtoBuf.ProtoMember(30)]
	public List<ChallengeBuffConfig> challengeBuffConfig = new List<ChallengeBuffConfig>();
	[ProtoBuf.ProtoMember(31)]
	public List<PvpStage> pvpStage = new List<PvpStage>();
	[ProtoBuf.ProtoMember(32)]
	public List<PvpScore> pvpScore = new List<PvpScore>();
	[ProtoBuf.ProtoMember(33)]
	public List<PvpScoreCross> pvpScoreCross = new List<PvpScoreCross>();
	[ProtoBuf.ProtoMember(34)]
	public List<RewardArena> rewardArena = new List<RewardArena>();
	[ProtoBuf.ProtoMember(35)]
	public List<RewardPvpScoreArena> rewardPvpScoreArena = new List<RewardPvpScoreArena>();
	[ProtoBuf.ProtoMember(36)]
	public List<RewardIntegralConfig> rewardIntegralConfig = new List<RewardIntegralConfig>();
	[ProtoBuf.ProtoMember(37)]
	public List<RewardBoss> rewardBoss = new List<RewardBoss>();
	/// <summary>
	/// Tags 38 to 42 hold the sociaty record kinds; new kinds of record go under unused tag numbers
	/// above 42 so that older tables still read, with their new lists simply staying empty.
	/// </summary>
	[ProtoBuf.ProtoMember(38)]
	public List<SociatyBasic> sociatyBasic = new List<SociatyBasic>();
	[ProtoBuf.ProtoMember(39)]
	public List<SociatyBuildingLevel> sociatyBuildingLevel = new List<SociatyBuildingLevel>();
	[ProtoBuf.ProtoMember(40)]
	public List<SociatyInstitute> sociatyInstitute = new List<SociatyInstitute>();
	[ProtoBuf.ProtoMember(41)]
	public List<SociatyMineCar> sociatyMineCar = new List<SociatyMineCar>();
	[ProtoBuf.ProtoMember(42)]
	public List<SociatyMineSkill> sociatyMineSkill = new List<SociatyMineSkill>();
}
