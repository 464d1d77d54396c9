using System;

public enum CardConfig
{
    /// <summary>
    /// This is the only member, so its value 0 is also default(CardConfig).
    /// </summary>
    CARD_GROW_LEVEL
}

/// <summary>
/// 种族
/// </summary>
public enum RaceType
{
    /// <summary>
    /// Human to Beast are set to 1 to 3, and Undead takes 4 by position. None keeps 0, so a race
    /// that is never set reads as None.
    /// </summary>
    None = 0,
    /// <summary>
    /// 人族
    /// </summary>
    Human = 1,
    /// <summary>
    /// 精灵族
    /// </summary>
    Elf = 2,
    /// <summary>
    /// 野兽族
    /// </summary>
    Beast = 3,
    /// <summary>
    /// 不死族
    /// </summary>
    Undead
}

/// <summary>
/// 职业
/// </summary>
public enum VocationType
{
    /// <summary>
    /// 近战
    /// </summary>
    Melee = 1,
    /// <summary>
    /// 物理
    /// </summary>
    PhysicAtk,
    /// <summary>
    /// 魔法
    /// </summary>
    MagicAtk,
    /// <summary>
    /// 辅助
    /// </summary>
    Support,

}

/// <summary>
/// 稀有度
/// </summary>
public enum StarSigns
{
    /// <summary>
    /// 光耀之星
    /// </summary>
    Glory = 1,
    /// <summary>
    /// 辉煌之星
    /// </summary>
    Brilliant,
    /// <summary>
    /// 闪耀之星
    /// </summary>
    Shining,
    /// <summary>
    /// 璀璨之星
    /// </summary>
    Sparkling,
}

/// <summary>
/// 购买卡片的状态
/// </summary>
public enum PurcharseProgress
{
    /// <summary>
    /// Values run 0, 1, 2 in declaration order, so a new field starts at None.
    /// </summary>
    None = 0,
    ProductsLoaded,
    RequestingPurcharse,
}

/// <summary>
/// 战斗记录
/// </summary>
public class BattleRecord
{
    /// <summary>
    /// Both ids are unsigned, so 0 is the lowest value and no negative marker fits.
    /// </summary>
    public uint battleId;
    public uint deltaId;
}

public enum CardConfigType
{
    /// <summary>
    /// Members take 0 to 8 by position, so COUNT is 9, the number of config kinds, only while it
    /// stays last.
    /// </summary>
    CARD_COLOR_TYPE,
    CARD_QUALITY,
    CARD_CAREER,
    CARD_QUALITY_TYPE,
    CARD_IMMUNITY_TYPE,
    CARD_RACE,
    CARD_STAR,
    CARD_ELEMENT_TYPE,
    CARD_NO_DEBUFF_TYPE,
    /// <summary>
    /// A kind added after COUNT would leave COUNT one short, so new kinds go above it.
    /// </summary>
    COUNT
}

/// <summary>
/// 战斗类型枚举
/// </summary>
public enum TotalBattleType
{
    //主角AI战斗
    MainAIBattle = 0,
    
    // 游戏关卡
    StageBattle = 1,

    // pvp刷新战斗(pk对手由系统自动检索得到，可升级)
    PvpFreshBattle = 2,
}

/// <summary>
/// 任务类型枚举
/// </summary>
public enum MissionType
{
    /// <summary>
    /// No member is 0, so default(MissionType) matches no name.
    /// </summary>
    Daily = 1,               //日常
    Advanced = 2,            //成就
    Show = 3,           //活动
    Strenthen = 4,
}

/** 通知类型枚举 */
public enum AnnouncementType
{
    // 小喇叭
    Horn = 1,

    // 提示框
    ConfirmBox,

    // SystemMessage
    SystemMessage,

    /// <summary>
    /// Horn is 1, so ConfirmBox, SystemMessage and StringMinor take 2, 3 and 4 by position; 0
    /// matches no name.
    /// </summary>
    StringMinor,
}

/// <summary>
/// 排行榜类型
/// </summary>
public enum RankingType
{
    CardPointRank = 0,
    PvpRank = 1,
    LevelExpRank = 2,
    ChapterRank = 3,
    FriendShipRank = 4
}

/// <summary>
/// 转盘奖品类型
/// </summary>
public enum TurnizPrizeType
{
    Golds = 0,
    Gems = 1,
    PupleCard = 2,
    GlodCard = 3
}

/// <summary>
/// 转盘积分榜类型
/// </summary>
public enum TurnizRankingType
{
    CampVictory = 0,
    CampScore = 1,
    PersonalScore = 2
}

/// <summary>
/// 转盘活动，兑换类型
/// </summary>
public enum TurnizExchangeType 
{ 
    /// <summary>
    /// The trailing numbers repeat the values 1 to 5.
    /// </summary>
    TurnizExchangeTypeChipA = 1,     //1、碎片A
    TurnizExchangeTypeChipB = 2,     //2、碎片B
    TurnizExchangeTypeChipC = 3,     //3、碎片C
    TurnizExchangeTypeFormA = 4,     //4、形态A
    TurnizExchangeTypeFormB = 5      //5、形态B
}

/// <summary>
/// 转盘活动，免费卡片，4星挑战
/// </summary>
public enum TurnizChallengeType
{
    /// <summary>
    /// Declaration order is not value order: TodayFree is 0, ColorChoice 1, LevelChallege 2, and
    /// the colour choices 3 to 7. The trailing numbers group the entries and are not their values.
    /// </summary>
    TurnizChallengeTypeTodayFree = 0,               //1、每日免费
    TurnizChallengeTypeColorChoice = 1,             //2、首次挑战颜色选择
    TurnizChallengeTypeColorChoiceBlue = 3,         //2、首次挑战颜色选择（蓝颜色）
    TurnizChallengeTypeColorChoiceGreen = 4,        //2、首次挑战颜色选择（绿颜色）
    TurnizChallengeTypeColorChoiceViolet = 5,       //2、首次挑战颜色选择（紫颜色）
    TurnizChallengeTypeColorChoiceGoldenYellow = 6, //2、首次挑战颜色选择（金黄）
    TurnizChallengeTypeColorChoiceRandom = 7,       //2、首次挑战颜色选择（随机）
    /// <summary>
    /// This takes 2, the slot between ColorChoice and the colour variants, even though it is
    /// declared last.
    /// </summary>
    TurnizChallengeTypeLevelChallege = 2            //3、首次挑战颜色1级挑战      
}

/**
 * 活动类型
 */
public enum HuodongType
{
    /// 公告，
    Notice = 1,
    ///数值
    Num = 2,
    ///单一达到
    OneCondition = 3,
    ///区间达到
    RangeCondition = 4,
    ///单一达成奖励
    OneReward = 5,
    ///VIP
    VIP = 6,
    ///转盘
    Turntable = 7,
    ///公告榜入口
    Billboard = 8,
    ///Facebookn赠送
    Facebook = 9,
    ///商城打折（限购）
    Shop = 10,
    ///某种货币
    Fund = 11,
    /// 充值活动
    RechargeItem = 12,
    /// 12宫之战商店活动
    The12PalaceShop = 14,
    /// 时限商店活动1
    Gift1 = 15,
    /// 时限商店活动2
    Gift2 = 16,
    //●　玩家封印英雄出售
    Mine = 17,
    //●　玩家封印英雄出售
    Refund = 18,
    ///Vip抽卡
    VIPDrawCard = 19,
    /// 文本分页
    Word1 = 20,
    //●　兑换活动
    Exchange = 21,
    /// 文本分页
    Word2 = 22,
    /// 礼包兑换活动
    GiftExchange = 23,
    /// 签到活动
    SignIn = 24,
    /// 资源兑换
    Exchange2 = 28,
    /// 财富大亨
    WealthMan = 30,
    /// <summary>
    /// Every member here has an explicit value, with gaps at 13, 25 to 27, 29, 31, 33 and 36 to 51.
    /// A new member needs its own value. These numbers do not match HuodongUIType.
    /// </summary>
    Gift3 = 32,
    /// 每日充值活动
    dayrecharge = 34,
    /// 签到活动新
    Huodong7Daysign = 35,
    /// 排名活动
    WorldBoss = 52,
    //standard
    Other = 99,
}

/// <summary>
/// 活动编号
/// </summary>
public enum HuodongId
{
    Draw = 2,
    FirstTopupGift = 3,
    VIPGiftOld = 4,
    UnionWar = 7,
    SevenDayGift = 23,
    SecondTopupGift = 39,
    VIPGift = 63,
}

/// <summary>
/// Every member has an explicit value, and declaration order is not numeric order: 35 to 38 follow
/// 93, and the 60s and 100s are interleaved. The race groups keep RaceType order (Human, Elf,
/// Beast, Undead) at a fixed offset. For example, HumanLeader 21 = 20 + Human (1) and UndeadKiller
/// 34 = 30 + Undead (4). The same holds for the blocks starting at 35, 61, 65, 101, 105, 111 and
/// 115. MeleeKiller to SupportKiller (80 to 83) follow VocationType Melee 1 to Support 4 at offset
/// 79. Unused values include 25 to 30, 39, 60, 69, 87 to 90, 94 to 100 and 109 to 110.
/// </summary>
public enum SkillEffectType
{
    /// Buff
    Buff = 0,

    /// 减伤害
    HarmReduce = 1,

    /// 反击伤害
    Reflection = 2,

    ///不死之身
    Immortal = 3,

    ///伤害放大
    AmplifyDamage = 4,

    ///状态
    Status = 5,

    ///DOT
    DOT = 6,

    ///自己损失血量
    MyLifeLoss = 7,

    ///对方损失血量
    EnemyLifeLoss = 8,

    ///吸血
    SkillSuck = 9,

    ///击杀
    Kill = 10,

    ///生命连锁
    LifeChain = 11,

    ///护盾标记
    ShieldMark = 12,

    //杀死敌人（连击）
    AD_KillHero = 13,

    //一次普攻额外增加属性
    OneAttackBuff = 14,

    //Debuff
    Debuff = 15,

    ///击杀增加属性
    KillAddAttribute = 16,

    //雷电标记
    LightningMark = 17,

    ///回复魔法效果增加
    RecoverExtra = 18,

    ///回复魔法效果减少
    RecoverReduce = 19,

    ///燃烧
    Burn = 20,

    //领袖加成选择 人族
    HumanLeader = 21,

    //领袖加成选择 精怪
    ElfLeader = 22,

    //领袖加成选择 野兽
    BeastLeader = 23,

    //领袖加成选择 不死
    UndeadLeader = 24,

    //伤害反弹并吸血
    SuckDamageImmortal = 40,

    //回复魔法效果增加吸血效果减少
    Recover_SuckExtra = 41,

    //赋予对手魔石相关效果状态
    EvilStone = 42,

    /// <summary>
    /// 复制全场魔石
    /// </summary>
    Steal = 43,

    /// <summary>
    /// 一定几率引起灼烧
    /// </summary>
    BattleFire = 44,

    /// <summary>
    /// 鲜血标记
    /// </summary>
    BloodMark = 45,

    /// <summary>
    /// 减小对女性伤害
    /// </summary>
    EaseHarmWoman = 46,

    /// <summary>
    /// 减小对男性伤害
    /// </summary>
    EaseHarmMan = 47,

    /// <summary>
    /// 指定任意己方精灵族队员力量增加
    /// </summary>
    CureToElf = 48,

    /// <summary>
    /// 禁区
    /// </summary>
    ForbidArea = 49,

    /// <summary>
    /// 随机减免伤害
    /// </summary>
    RandomReduceHarm = 50,

    /// <summary>
    /// 承受冲击眩晕
    /// </summary>
    DizzyWhenRepelImpact = 51,

    /// <summary>
    /// 物理攻击附带精灵族、人形种族号召
    /// </summary>
    AttachByMeleeAtk = 52,

    /// <summary>
    /// 回复生命（回血图腾）
    /// </summary>
    TotemCure = 53,

    /// <summary>
    /// 恐怖侵袭(束缚术)
    /// </summary>
    ToStone = 54,

    /// <summary>
    /// 幽灵环绕
    /// </summary>
    GhostAround = 55,

    /// <summary>
    /// 闪避效果(隐身效果)
    /// </summary>
    Hidden = 56,

    /// <summary>
    /// 无敌效果
    /// </summary>
    God = 57,

    /// <summary>
    /// 魔法免疫效果
    /// </summary>
    MagicImmunity= 58,

    /// <summary>
    /// 一次性获得基础信息
    /// </summary>
    BaseCardInfo = 59,

    /// <summary>
    /// 英雄死亡时效果生效
    /// </summary>
    EffectPartner = 70,

    /// <summary>
    /// 降低冷却时间
    /// </summary>
    CoolDownChange = 71,

    /// <summary>
    ///  dodgeAll
    /// </summary>
    DodgeAll = 72,

    /// <summary>
    ///  allNormalAtkCrit
    /// </summary>
    AllNormalAtkCrit = 73,

    /// <summary>
    ///  damageMoreThanHarm
    /// </summary>
    DamageMoreThanHarm = 74,

    /// <summary>
    ///  damageWithControl
    /// </summary>
    DamageWithControl = 75,

    /// <summary>
    ///  removeWhenOwnerDead
    /// </summary>
    RemoveWhenOwnerDead = 76,

    /// <summary>
    ///  cureWithAtkType
    /// </summary>
    CureWithAtkType = 77,

    /// <summary>
    ///  dizzyTime
    /// </summary>
    DizzyTime = 78,

    /// <summary>
    ///  fearTime
    /// </summary>
    FearTime = 79,

    /// <summary>
    ///   MeleeKiller
    /// </summary>
    MeleeKiller = 80,

    /// <summary>
    ///   PhysicAtkKiller
    /// </summary>
    PhysicAtkKiller = 81,

    /// <summary>
    ///   MagicAtkKiller
    /// </summary>
    MagicAtkKiller = 82,

    /// <summary>
    ///   SupportKiller
    /// </summary>
    SupportKiller = 83,

    /// <summary>
    ///   AD_Crit
    /// </summary>
    AD_Crit = 84,

    /// <summary>
    ///   At_Dodege
    /// </summary>
    AD_Dodge = 85,


    /// <summary>
    ///   能量满的时候fear（目前用于明镜惊厄）
    /// </summary>
    EnergyCondition = 86,


    /// <summary>
    ///   AD_Poision
    /// </summary>
    AD_Poision = 91,
    /// <summary>
    ///   Ad_Bleed
    /// </summary>
    AD_Bleed = 92,
    /// <summary>
    ///  AD_Burn
    /// </summary>
    AD_Burn = 93,

    /// <summary>
    ///   人族eliteKiller
    /// </summary>
    SelfHumanKiller = 35,
    /// <summary>
    ///   精灵族eliteKiller
    /// </summary>
    SelfElfKiller = 36,
    /// <summary>
    ///   野兽族eliteKiller
    /// </summary>
    SelfBeastKiller = 37,
    /// <summary>
    ///   不死族eliteKiller
    /// </summary>
    SelfUndeadKiller = 38,

    /// <summary>
    /// {人族种族}给予**{物攻力魔攻力百分比}百分比伤害加成
    /// 这一块种族属性来自配置表
    /// </summary>
    HumanKiller = 31,

    /// <summary>
    ///  {精灵族种族}给予**{物攻力魔攻力百分比}百分比伤害加成
    /// 这一块种族属性来自配置表
    /// </summary>
    ElfKiller = 32,

    /// <summary>
    /// {野兽族}种族给予**{物攻力魔攻力百分比}百分比伤害加成
    /// 这一块种族属性来自配置表
    /// </summary>
    BeastKiller = 33,

    /// <summary>
    ///  {不死族}种族给予**{物攻力魔攻力百分比}百分比伤害加成
    /// 这一块种族属性来自配置表
    /// </summary>
    UndeadKiller = 34,


    /// <summary>
    /// 给予伤害加成;
    /// 减伤百分比{人族职能}; 
    /// 这一块配置和种族属性相同来自表
    /// </summary>
    PhysicHumanKiller = 101,

    /// <summary>
    /// 减伤百分比{精灵族职能}
    /// 这一块配置和种族属性相同来自表
    /// </summary>
    PhysicElfKiller = 102,

    /// <summary>
    /// 减伤百分比{野兽族职能}
    /// 这一块配置和种族属性相同来自表
    /// </summary>
    PhysicBeastKiller = 103,

    /// <summary>
    /// 减伤百分比{不死族职能}
    /// 这一块配置和种族属性相同来自表
    /// </summary>
    PhysicUndeadKiller = 104,

    /// <summary>
    /// 减伤百分比{人族职能}
    /// 这一块配置和种族属性相同来自表
    /// </summary>
    MagicHumanKiller = 105,
    /// <summary>
    /// 减伤百分比{精灵族职能}
    /// 这一块配置和种族属性相同来自表
    /// </summary>
    MagicElfKiller = 106,
    /// <summary>
    /// 减伤百分比{野兽族职能}
    /// 这一块配置和种族属性相同来自表
    /// </summary>
    MagicBeastKiller = 107,
    /// <summary>
    /// 减伤百分比{不死族职能}
    /// 这一块配置和种族属性相同来自表
    /// </summary>
    MagicUndeadKiller = 108,

    /// <summary>
    /// 根据职业减伤{人族}
    /// </summary>
    HumanGuard = 61,

    /// <summary>
    /// 根据职业减伤{精灵族}
    /// </summary>
    ElfGuard = 62,

    /// <summary>
    /// 根据职业减伤{野兽族}
    /// </summary>
    BeastGuard = 63,

    /// <summary>
    /// 根据职业减伤{不死族}
    /// </summary>
    UndeadGuard = 64,

    /// <summary>
    /// 根据职业减伤{人族}
    /// </summary>
    SelfHumanGuard = 65,

    /// <summary>
    /// 根据职业减伤{精灵族}
    /// </summary>
    SelfElfGuard = 66,

    /// <summary>
    /// 根据职业减伤{野兽族}
    /// </summary>
    SelfBeastGuard = 67,

    /// <summary>
    /// 根据职业减伤{不死族}
    /// </summary>
    SelfUndeadGuard = 68,


    /// <summary>
    ///  减伤百分比
    /// 这一块配置和精灵族属性相同来自表
    /// </summary>
    PhysicHumanGuard = 111,

    /// <summary>
    /// 减伤百分比
    /// 这一块配置和精灵族属性相同来自表
    /// </summary>
    PhysicElfGuard = 112,

    /// <summary>
    /// 减伤百分比
    /// 这一块配置和精灵族属性相同来自表
    /// </summary>
    PhysicBeastGuard = 113,

    /// <summary>
    /// 减伤百分比
    /// 这一块配置和精灵族属性相同来自表
    /// </summary>
    PhysicUndeadGuard = 114,

    /// <summary>
    /// 减伤百分比
    /// 这一块配置和精灵族属性相同来自表
    /// </summary>
    MagicHumanGuard = 115,
    /// <summary>
    /// 减伤百分比
    /// 这一块配置和精灵族属性相同来自表
    /// </summary>
    MagicElfGuard = 116,
    /// <summary>
    /// 减伤百分比
    /// 这一块配置和精灵族属性相同来自表
    /// </summary>
    MagicBeastGuard = 117,
    /// <summary>
    /// 减伤百分比
    /// 这一块配置和精灵族属性相同来自表
    /// </summary>
    MagicUndeadGuard = 118,

    ///物理减伤
    PhysicGuard = 119,

    ///魔法减伤
    MagicGuard = 120,
    /// <summary>
    /// 碎甲buff
    /// </summary>
    SunderArmorMark = 121,/// <summary>
     /// 碎甲debuff
     /// </summary>
    SunderArmor = 122,/// <summary>
                      /// 终极碎甲debuff
                      /// </summary>
    SunderArmorExtra = 123,
}

/// <summary>
/// 触发玩家类型
/// </summary>
public enum ObjectivType
{
    /// <summary>
    /// 自身
    /// </summary>
    Self = 0,
    /// <summary>
    /// 目标单体
    /// </summary>
    Single = 1,
    /// <summary>
    /// 目标区域
    /// </summary>
    Area = 2,
    /// <summary>
    /// 情愿系（有锚点） 目前儿子继承父亲人数 
    /// </summary>
    [Obsolete("没用了")]
    Numbered,

    /// <summary>
    /// The obsolete members still hold 3 (Numbered) and 4 (Shoot). All is 5 and LockPosition is 9
    /// only because they stay, so deleting them would renumber every later target mode.
    /// </summary>
    [Obsolete("没用了")]
    Shoot,

    /// <summary>
    /// 全体
    /// </summary>
    All,

    /// <summary>
    /// 人工选取目标模式
    /// </summary>
    Manual,

    /// <summary>
    /// 幻化体
    /// </summary>
    Summon,
    /// <summary>
    /// 指向某个位置，如果没目标则无效
    /// </summary>
    SinglePosition,
    /// <summary>固定位置***占卜师</summary>
    LockPosition,
    ControllerMe,
}

/// <summary>
/// 不带负面状态枚举
/// </summary>
public enum No_Debuff_Type
{
    /// <summary>
    /// All (1) is a value of its own, not a combination of the kinds below it.
    /// </summary>
    None = 0,
    All= 1,
    Control_Move = 2,
    Fear = 3,       //恐惧
    Dizzy =4,       //眩晕
    Silence = 5,    //沉默
}

/// <summary>
/// 战斗信息通知模式
/// </summary>
public enum AnnounceMode
{
    // 模式0不提示
    None = 0,
    Common = 1,
    // Any 和 AreaTarget模式的通知内容；一次只能发送一个目标的
    Any = 2,
    // 队列信息通知；
    Queue = 3,
}

/// <summary>
/// 战斗地图图块类型             暂时保留
/// </summary>
public enum ATBlockType
{
    None = 0,
    /// <summary>
    /// 固定障碍
    /// </summary>
    Barrier = 1,
    /// <summary>
    /// 出生点
    /// </summary>
    BirthSpot,
    /// <summary>
    /// 传送点
    /// </summary>
    Transfer,
}

public enum Vector3Obj
{
    position = 0,
    velocity = 1
}

/// <summary>
/// 装载结构类型
/// </summary>
public enum LoadLevel
{
    /// <summary>
    /// Members are declared from high to low. Numerically, Minimize 0 &lt; Low 1 &lt; Normal 2 &lt;
    /// Medium 3 &lt; High 4 &lt; Max 5, and None at -1 sits below every real level.
    /// </summary>
    None = -1,
    Max = 5,
    High = 4,
    Medium = 3,
    Normal = 2,
    Low = 1,
    Minimize = 0
}
public enum AppBuildType{
    debug = 0,
    test = 1,
    release = 2,
}
/// <summary>
/// These indices follow Vector3's own indexer order, x 0, y 1, z 2. VectorIndex below uses the same
/// numbers.
/// </summary>
public enum Vector3Index
{

    x = 0,
    y = 1,
    z = 2
}
/// <summary>
/// 温湿度
/// </summary>
public enum WeatherType
{
    none = 0,
    rain = 1,
    snow = 2
}

/// <summary>
/// 触发器类型
/// </summary>

public enum TrigerType
{
    /// <summary>
    /// Only None (0) and Ray (1) are explicit. The rest run 2 to 9 in declaration order, ending at
    /// NoTraceShot 9.
    /// </summary>
    None = 0,
    /// <summary>
    /// 射线触发
    /// </summary>
    Ray = 1,
    /// <summary>
    /// 进出区域触发器
    /// </summary>
    OutIn,
    /// <summary>
    /// 射线一次性的
    /// </summary>
    OneRayShot,
    /// <summary>
    /// 一次性
    /// </summary>
    OneShot,
    /// <summary>
    /// 进入带自己触发器
    /// </summary>
    SelfOutIn,
    /// <summary>
    /// 等一会放
    /// </summary>
    WaitAndShoot,
    /// <summary>
    /// 连锁单
    /// </summary>
    Chain,

    AdvChain,

    NoTraceShot
}

/// <summary>
/// 传送点类型
/// </summary>
public enum TransporterType
{
    None = 0,
    Main = 1,
    Branch = 2,
}

/// <summary>
/// 行动点类型 暂时保留
/// </summary>
public enum ActionPointType
{
    /// <summary>
    /// 防守
    /// </summary>
    Defence = 0,
    /// <summary>
    /// 进击
    /// </summary>
    Attack,
    /// <summary>
    /// vs boss
    /// </summary>
    Boss
}

/// <summary>
/// 扭曲方式
/// </summary>
public enum TwistMethod 
{
    Standard = 0,
    Pivot = 1
}
/// <summary>
/// 向量索引
/// </summary>
public enum VectorIndex
{
    x = 0,
    y,
    z
}
/// <summary>
/// 效果类型
/// </summary>
public enum BattleEffectType
{
    sceneEffect,
    skillEffect,
    triggerEffect
}
/// <summary>
/// 血量改变类型
/// </summary>
public enum BattleHPType
{
    /// <summary>
    /// The change kinds are 0 to 4 and the status kind is 10. None is 11 rather than 0, so a field
    /// left at its default reads as WrapInforChangeHPValue, not None.
    /// </summary>
    WrapInforChangeHPValue=0,
    WrapInforReceiveHarm=1,
    WrapInforRecovery=2,
    WrapInforNormalAttack=3,
    WrapInforSkill=4,
    //赋予状态之类的
    WrapInforAdditionStatus=10,
    None = 11,
}

/// <summary>
/// 移动类型
/// </summary>
public enum ATMoveType
{
    None=0,
    /// <summary>
    /// 直线匀速移动
    /// </summary>
    Normal,
    /// <summary>
    /// 直线加速移动
    /// </summary>
    Acceleration,
    /// <summary>
    /// 抛物线直线移动
    /// </summary>
    ParabolaDis,
    /// <summary>
    /// 抛物线时间
    /// </summary>
    ParabolaTime,
    /// <summary>
    /// 抛物线角度
    /// </summary>
    ParabolaAngle,
}

/// <summary>
/// 计算方式
/// </summary>
public enum ComputeType
{
    /// <summary>
    /// None is 0; Plus to Assign run 1 to 7 in declaration order.
    /// </summary>
    None = 0,
    /// <summary>
    /// 加
    /// </summary>
    Plus,
    /// <summary>
    /// 减
    /// </summary>
    Sub,
    /// <summary>
    /// 乘
    /// </summary>
    Mul,
    /// <summary>
    /// 除
    /// </summary>
    Div,
    /// <summary>
    /// 按百分比加
    /// </summary>
    PercentPlus,
    /// <summary>
    ///  按百分比减
    /// </summary>
    PercentSub,

    /// <summary>
    /// 设值
    /// </summary>
    Assign
}
/// <summary>
/// 目标类型
/// </summary>
public enum TargetType
{
    /// <summary>
    /// 自己
    /// </summary>
	Self,
    /// <summary>
    /// 我的同盟
    /// </summary>
	Friend,
    /// <summary>
    /// 我的敌人
    /// </summary>
	Enemy,
    /// <summary>
    /// 所有的
    /// </summary>
    All,
    None = -1
}
/// <summary>
/// 施法类型
/// </summary>
public enum CastType
{
    /// <summary>
    /// 普通攻击
    /// </summary>
    NormalAttack = 1,
    /// <summary>
    /// 技能攻击
    /// </summary>
    SkillAttack = 2,
    /// <summary>
    /// None takes 3 after SkillAttack 2, so the default value 0 matches no member.
    /// </summary>
    None,
}

/// <summary>
/// 施法临时状态
/// </summary>
public enum CastState
{
    Prepare,
    InCast,
    Cast,
    CastDone,
}

/// <summary>
/// 技能节点类型
/// </summary>
public enum SkillTreeDirectionType
{
    LEFT,
    RIGHT,
    FOR_WARD,
    BACK_WARD,
    /// <summary>
    /// 玩家指向目标
    /// </summary>
    PLAYER_2_TARGET,
    /// <summary>
    /// 目标指向玩家
    /// </summary>
    TARGET_2_PLAYER
}

public enum AnimatorState
{
    None,
    IdleStateName,
    RunStateName,
}

public enum LayerName
{
    AnimationLayer,
    DirectionLayer,
}

/// <summary>
/// A default instance has rank and score both at 0.
/// </summary>
public struct LawChaosData
{
    public long rank;
    public long score;
}
/// <summary>
/// 登陆方式
/// </summary>
public enum LauncherType
{
    None = 0,
    smartSDK,
    oneNine,
    oneNineIos,
    uspro,
    usprository,
    card2Offical,
    card2OfficalIos,
    jplus,
    kupai,
    uspro_btns,
    vk,
    mzw_cps,

    /// <summary>
    /// usdk and the two _txw entries continue after mzw_cps 12 as 13, 14 and 15.
    /// </summary>
    usdk,
    oneNineAndroid_txw,
    oneNineApple_txw,
}



/// <summary>
/// 商品状态
/// </summary>
public enum UserProductStatus
{
    // 0:默认
    Default,
    // 1:推荐
    Recommendation,
    // 2:不可见
    NoneVisible,
    // 3：限时（区别在于有倒计时）
    Limited,
    /// <summary>
    /// This takes 4 by position after Limited 3.
    /// </summary>
    NoShopDisplay,
}

/// <summary>
/// No member is 0, so default(UserProductType) matches no name.
/// </summary>
public enum UserProductType
{
    // 月卡
    month = 1,
    // 永久卡片
    permanent = 2,
    NotUsed =3,
    Disable = 4,
    DrawCard = 5,
    // the gift packs' products, kept out of the gem list (type 0); WidgetGiftItem2 matches them as 4
    Recharge = 4
}

#region Lineup

/// <summary>
/// 队伍状态
/// </summary>
public enum TeamState
{
    // 其它,不在干活
    Other,
    // 长工
    Slave,
    // 攻击组
    Main
}

// 队伍类型
// 6条战线队伍
public enum TeamType
{
    // 3v3 公平竞技
    Fair3v3 = 1,

    // 3v3 
    Strength3v3
}

#endregion

public class BattleProtocolDef
{
}
public class LuantanResponsers
{
}
public class BattleTipInfoRspbImp
{

}

/// <summary>
/// 技能类型
/// </summary>
public enum SkillIntentType
{
    ManulSkill = 0,
    Passivecast

}


/// <summary>
/// 1无1到10： 1 定点投技能
/// 2 玩家点住目标位置，拖动技能
/// 3 拖动位置到目标位置，点击切换某技能
/// 4 监听某个动作触发切换技能
/// 5 手动选对象
/// 6 怪物巡逻
/// 7 怪物脱离
/// </summary>
public enum IndicatorType
{
    /// <summary>
    /// 纯点击
    /// </summary>
    None = 0,
    Arrow = 1,
    Finger = 2
}

public enum PowerSwitchType
{
    None=0,
    Buff=1,
    /// <summary>
    /// 主动技能
    /// </summary>
    Skill=2,
    /// <summary>
    /// 手操技能
    /// </summary>
    Manual = 3,
    Touch = 4
}

/// <summary>
/// This is a struct, so assignment copies its value fields. But model, pivot and m_animation are
/// Unity object references, so a copy points at the same scene objects.
/// </summary>
public struct HeroModelInfo
{
    public bool isHitModel;
    public bool isEnabledSilhouette;

    public bool m_isRotateModel;
    public float m_anitimer;
    public int cnt;

    public UserCardData userCardData;
    public int userCardId;
    public string modelName;
    public string speakName;
    public int star;

    public UnityEngine.GameObject model;
    public UnityEngine.GameObject pivot;
    public UnityEngine.Animation m_animation;
}

public enum GestureResetMode
{
    Default,
    NextFrame,
    EndOfTouchSequence,
}

/// <summary>
/// 报错级别
/// </summary>
public enum LogLevel
{
    /// <summary>
    /// Declaration order is not numeric order: Product 0, ERROR 1, Release 3, WARNING 5, INFO 6,
    /// DEBUG 8, NOT_IMPORTANT 9, FullDebug 10. Any threshold comparison follows these numbers.
    /// </summary>
    Product = 0,
    Release = 3,
    ERROR = 1,
    WARNING = 5,
    INFO = 6,
    DEBUG = 8,
    NOT_IMPORTANT = 9,
    FullDebug = 10
}

public enum NetworkEvent
{
    /// <summary>
    /// Values start at 1, so 0 names no event.
    /// </summary>
    Lost = 1,
    Timeout,
    ConnectFailed
}

public enum ShopRefreshType
{
    /// <summary>
    /// Values are not contiguous (3, 4, 6, 7, 9, 10, 13 to 16) and do not match the ShopType
    /// numbers.
    /// </summary>
    PvpShopRefreshType = 3,
    BasicShopRefreshType = 4,
    The12PalaceShopRefreshType = 6,
    MatchShopRefreshType = 7,
    UnionShopRefreshType = 9,
    SummonShopRefreshType = 10,
    The12PalaceShop1 = 13,
    The12PalaceShop2 = 14,
    The12PalaceShop3 = 15,
    CrystalMineRefreshType = 16
}

/// <summary>
/// 商店类型
/// </summary>
public enum ShopType
{
    // 充值商店
    recharge = 0,
    // 商城
    BasicShop = 1,
    // 召唤神殿
    SummonShop = 2,
    // 联盟商店
    UnionShop = 3,
    // pvp 大乱斗商店
    PvpShop = 4,
    /// 幻境商城
    CrystalMineShop = 5,
    /// 比武商店
    MatchShop = 6,
    /// 12宫之战商店
    The12PalaceShop = 7,
    /// <summary>
    /// This takes 8 after The12PalaceShop 7, so it counts the shop kinds 0 to 7 only while it stays
    /// last.
    /// </summary>
    shopMax
}

/// <summary>
/// 奖励类型
/// </summary>
public enum RewardType
{
    /// <summary>
    /// Values are explicit with gaps: 8 and 15 are unused. MedalCoin 20 is declared before Rune 16,
    /// so declaration order is not value order.
    /// </summary>
    Nil = 0,

    // 金币
    Gold = 1,

    // 钻石
    Gem = 2,

    // 友情点
    FriendPoint = 3,

    // 经验
    Exp = 4,

    // 场景物品
    SceneItem = 5,

    // 道具
    Item = 6,

    // 卡片
    Card = 7,

    // 敌人
    Enemy = 9,

    //卡碎片
    CardPart = 10,

    // 师徒经验
    UserExp = 11,

    //	行动点
    ActionPoint = 12,

    // 斗气币
    ArenaCoin = 13,

    // 试炼币
    ChallengeCoin = 14,

    // 生化币
    MedalCoin = 20,

    // 符公
    Rune = 16,

    // 装备
    Equip = 17,

    // 组合包
    RandomPack = 18,

    // 魔石
    MagicStone = 19,

    //联盟币
    UnionCoin = 21,

    //联盟贡献
    UnionConstruct = 22,

    //装备魔法石
    EquipJewel = 23,

    //龙神机功击力
    DragonRuby = 24,

    //pvp积分
    PvpscoreScore = 25,

    // 碎片召唤的玄定石
    SupremeFragment = 26,

    // 容量
    Capacity = 27,

    // 世界BOSS积分
    WorldBossScore = 28,

    //装备碎片
    EquipPart = 29,

    //脱phantom积分
    MineBossScore = 30,

    //装备战利品
    EquipGoods = 31,
    Recipe,
    PeakLadder,
    Scrap,
    Crystal,
    Vit,
    Arena,
    FortuneRing
}

/// <summary>
/// 物品类型
/// </summary>
enum ItemType
{
    /// <summary>
    /// This top-level enum has no access modifier, so it is internal. TresureBox 10 and TresureKey
    /// 12 are declared after SkillBook 13, so values, not order, identify an item type.
    /// </summary>
    Exp = 3,
    CardScrap = 5,
    Gold = 7,
    Unique = 8,
    ActionPoint = 9,
    EquipStone = 11,
    SkillBook = 13,
    TresureBox = 10,
    TresureKey = 12,
    NoKeyBox = 24,
    EnenrgyPotion = 25,
    Useless
}

/// <summary>
/// 龙珠类型
/// </summary>
public enum JewelType
{
    /// <summary>
    /// The negative values and 0 describe a slot that holds no jewel; NoJewel 0 is also the
    /// default.
    /// </summary>
    Disable = -2,
    /// 无插口
    NoHole = -1,
    /// 空插口
    NoJewel = 0,
}

public enum StarConditionType
{
    /// <summary>
    /// Values are grouped by thousands: 1000s for team makeup, 2000s for kills, 3000s for hp and
    /// deaths, 4000s for time limits, 5000s for counts, 6000s for actions. Integer division by 1000
    /// gives the group, e.g. 2002 / 1000 = 2.
    /// </summary>
    None = 0,
    Race = 1001,
    Vocation = 1002,
    StarSign = 1003,
    MoreHeroes = 1004,
    LessHeroes = 1005,

    // 杀死所有敌人
    KillEnemies = 2001,

    // 除boss外所有敌人死亡后，进入boss房间
    KillEnemiesInBossRoom = 2002,

    // 英雄不能死亡
    HeroDeath = 3001,
    // 英雄的hp不能小于多少
    HeroHp = 3002,
    // 水晶的hp不能小于多少
    TowerHp = 3003,
    // 友军的hp不能小于多少
    FriendHp = 3004,
    // 英雄的hp不能小于多少
    HeroHpLess = 3005,

    // 通关用时少于多少
    Time = 4001,
    // 击杀boss在指定时间内
    TimeKillBoss = 4002,
    // 寻找exit在指定时间内
    TimeFindBoss = 4003,
    // 击杀肉盾怪指定时间内
    TimeKillEnemy = 4004,

    // 寻宝个数
    FindTreasure = 5001,
    // 寻宝个数n个
    FindNTreasure = 5002,
    // 击杀n个肉盾怪
    KillEnemy = 5003,
    // 难杀怪不杀
    NotKillEnemy = 5004,
    // 使用药剂类道具
    UseBuffItem = 5005,

    // 切换领导者
    ChangeLeader = 6001,
    // 使用技能
    UseSkill = 6002,
    // 指定hp下击杀boss
    KillBossOnHp = 6003,
    // 不被某技能命中
    NotHitSkill = 6004,
    // 漏过陷阱
    NotTrap = 6005,
    // 不被怪物发现
    NotFoundByEnemy = 6006,
    // 塔自身击杀n个怪
    TowerKill = 6007,
    // 使用药剂类道具数量不超过
    UseBuffItemLess = 6008
}

public enum GoodsStatus
{
    Info,
    Upgrade,//装备强化
    Advanced,
    Reborn
}

// 邮件类型
[UnityEngine.AddComponentMenu("Game/States/StateMailbox")]
public enum MailType
{
    // 空
    Null = 0,

    // 普通
    Normal,

    // 已配送
    Gift,

    // 即将配送
    Order,

    /// <summary>
    /// Max takes 4 after Order 3, so it counts Null to Order while it stays last.
    /// </summary>
    Max

}

/// <summary>
/// 指引序列类型
/// </summary>
public enum GuideSeqType
{
    NA,     //无
    Start,  //到下部
    End,    //到上部
    Start_End
}

public enum GuideStepType
{
    Begin = 1,
    End = 2
}

/// <summary>
/// 指引类型
/// </summary>
public enum GuideType
{

    //---------------------------
    Abort = -1,
    //---------------------------

    Null = 0,
    #region 000 2ndChuangguanPart1 & 6 ok
    /// <summary>
    /// Each block starts at an explicit value, mostly a round hundred. Members without a value take
    /// the previous one plus one, so this block runs 1100 to 1102. A block can grow only until it
    /// reaches the next start value; past that, values repeat.
    /// </summary>
    Guide_2ndChuangGuan_GoDrawCard = 1100,
    Guide_2ndChuangGuan_DrawCard = 1101,
    Guide_2ndChuangGuan_Back = 1102,
    #endregion


    #region 010 动态活动指引
    //--------------------------
    Guide_HuoDong_back2main = 1700,       //到主界面

    /// <summary>
    /// This takes 1701 by position, and Guide_HuoDong_ClickQiYuan takes 1702.
    /// </summary>
    Guide_HuoDong_ClickHuoDong,         //活动按钮引导

    Guide_HuoDong_ClickQiYuan,            //奇缘活动按钮引导
    //--------------------------
    #endregion

    #region 020排行榜指引
    Guide_Ranking_back2main = 1800,

    Guide_Ranking_ClickHuoDong,        //排行榜活动入口
    #endregion

    #region 030 远征活动
    Guide_Crusade_back2main = 1900,

    Guide_Crusade_ClickHuoDong,        //排行榜活动入口

    Guide_Crusade_clickenter,
    #endregion

    #region 040 试炼活动
    Guide_Trial_back2main = 2000,

    Guide_Trial_ClickHuoDong,        //排行榜活动入口

    Guide_Trial_clickenter,
    #endregion

    #region 050 比武活动
    Guide_Matching_back2main = 2100,

    Guide_Matching_ClickMatching,

    Guide_Matching_ClickRealTime,

    Guide_Matching_Click1v1,
    #endregion

    #region 060 2ndchuangguan
    Guide_2ndChuangGuan_ClickPassing1 = 2200,
    Guide_2ndChuangGuan_Fight_Passing,

    Guide_2ndChuangGuan_StartDrag,
    Guide_2ndChuangGuan_EndDrag,

    Guide_2ndChuangGuan_End,
    #endregion

    #region 070 引导符公
    Guide_Rune_Hero2 = 2300,

    Guide_Rune_clickcard,

    Guide_Rune_Train,

    Guide_Rune_OneTrain,

    Guide_Rune_hero2_clickcard,

    Guide_rune_hero2_TrainOk,

    Guide_Rune_Upgrade,
    Guide_rune_clickupgrage,
    Guide_rune_upgradeok,
    /// <summary>
    /// Guide_rune_back is 2309. The comma after the region closes this member.
    /// </summary>
    Guide_rune_back
    #endregion
    ,
//---------------------------------070-----
    #region 指导
    Guide_HeroStage_Click = 2800,
    Guide_HeroStage_Fight = 2801,
    #endregion

    #region 装备锻造 3200 ok
    Guide_equipcompose = 3200,

    Guide_equipcompose_Main,

    Guide_equipcompose_Equip,

    Guide_equipcompose_OneAdd,

    Guide_equipcompose_compose,
    #endregion

    #region 指导
    Guide_stage4_ClickStage4 = 3300,
    Guide_stage4_Fight = 3301,
    #endregion

    #region 解锁界面
    Guide_unlock_btnhero = 3600,
    Guide_unlock_btndailyquest = 3700,
    Guide_unlock_btnhome = 4700,
	#endregion

#region 6
    Guide_destroy_ClickPassing2 = 5000,
    Guide_destroy_fight,
    
    Guide_1122_Rune,
    
    Guide_3rdChuangguan_End,
#endregion

#region 7
    Guide_7Day_ToMainMenu = 5200,
#endregion
    Guide_equipcompose_GetEquip = 5300,           // 第一次获得装备界面 于2013-11月17日换新

    //合成神力 5400 ok
    Guide_composehero_stone = 5400,

#region 基于4745-第4节剧情未完成
    Guide_4thChuangguan_ClickStage3 = 5700,
    Guide_4thChuangguan_Fight,
    Guide_4thchuangguan_autoSkill,
    Guide_4thchuangguan_End,
#endregion
    
    Guide_drawcard_back2main = 6000,

    //Start1区域
    Guide_drawcard2_GoDrawCard = 6001,
    Guide_drawcard2_DrawCard,
    Guide_drawcard2_Back, 

    //Gear齿轮引导
    Guide_Gear = 6100,
    Guide_Gear_Menu,
    Guide_Gear_clickcard,
    Guide_Gear_OneKey,
    Guide_Gear_TabUpgrade,
    Guide_Gear_OneKeyUpgrade,
    Guide_Gear_OneKeyConfirm,
    Guide_Gear_OneKeyUpgradeShow,
    Guide_Gear_Back,
    Guide_Gear_Fight,
    Guide_Gear_End,
    
    //Guide 1stChunguang Start1
    Guide_1stChuangGuan_Go = 6300,

    /// <summary>
    /// This is an implicit run from 6300: Go_Menu is 6301, through Guide_FirstStageEnd at 6309,
    /// with the changeline steps in between.
    /// </summary>
    Guide_1stChuangGuan_Go_Menu,

    Guide_1stChuangGuan_ClickStage1,

    //1stChunguang   challenges about a role(heros)

    Guide_changline,
    Guide_changeline_addhero,
    Guide_changeline_ok,

    Guide_1stChuangGuan_Fight,
    Guide_useskill2,
    Guide_useskill,

    Guide_FirstStageEnd,

#region 符公口对应教学
    Guide_Rune_ClickPassing3 = 6400,
    Guide_passing3_fight,
    Guide_passing3_getequip,
#endregion
    //Guide 2ndchunguang Start2
    Guide_2thChuangGuan_Go = 6500,
    Guide_2thChuangGuan_Go_Menu,

    Guide_2ndChuangGuan_ClickStage2,

    //Guide 2ndchunguang   challenges about a role(heros)
    Guide_2thChuangguan_changline,
    Guide_2thChuangguan_changeline_addhero,
    Guide_2thChuangguan_changeline_ok,

    Guide_2ndChuangGuan_Fight,

    Guide_stage2_Gank,

    Guide_go_stage2_End,


    //================================2012-9-5 解决7日登陆第5天出2三次的bug临时方案

    Guide_fixchuangguan_Go = 6600,
    Guide_fixchuangguan_stage,
     

    //进入结盟功能
    Guide_after1stranking_notice = 7000,
    //---------------------------------080-----
     
    Guide_goldrush_back2main = 7600,
    Guide_goldrush_clickhuodong,

    Guide_composehero_clickHero = 7900,
    Guide_composehero_clickcard,
    Guide_composehero_wakeup,

    /// <summary>
    /// This continues the 7900 run: the train steps are 7903 to 7906, TabSkill is 7907 and
    /// Relation_Upgrade is 7908.
    /// </summary>
    Guide_train_AddExp,
    Guide_train_onekey,
    Guide_train_onekeyconfirm,
    Guide_train_back2hero,

    Guide_composehero_TabSkill,

    Guide_composehero_Relation_Upgrade,
     
  

    //结盟系统
    Guide_clickunion                    =8500,

    //进入stage3
    Guide_tohard                        =8800,

    Guide_Slave_changline = 8900,
    Guide_Slave_changeline_clickchange,
    Guide_Slave_changeline_addhero,
    Guide_Slave_changeline_ok,

    Guide_equip_upstoneless             =9100,

    Guide_slaveskill_notice             =9300,

    Guide_relay_changecard_notice       =9500,
     
    Guide_firstArena_clickright         =10100,

    #region 体验冲压服-第1次比武界面 
        /// <summary>
        /// This is explicitly 10000 but declared after the 10100 member.
        /// </summary>
        Guide_Real_Firstmove_notice         =10000,
    #endregion
    //add in 2012-1-10  crystal down

    //----------------------------------------------------------《《《 success end------------------------------------



    //----------------------------Star2------------------start----
    //-----------------------scorering

    Guide_scorering_back2main           =10400,    // 到主界面
    Guide_scorering_Go,                            // 进入积分战
     
    //-----------------------钱脱挖掘
    Guide_Mine_back2main                   =10600,
    Guide_Mine_go,
    Guide_Mine_clickenter,
    Guide_Mine_Lottery,

    //进入生化船内
    Guide_Click_BackBtn1                =10700,
    //进入高难度
    Guide_select_diff2                  =10701,

    //进入高难度
    Guide_Click_BackBtn2                =10800,
    //进入高难度
    Guide_Select_Diff3                  =10801,

    Guide_toveryhard                    =11000,

    //------------转盘活动BOSS赛引导
    Guide_scoreringboss_back2main       =11100,    // 到主界面
    Guide_scoreringboss_Go,                        // 进入积分战

    Guide_scorering_Go2                 =11200, 

    Guide_scoreringboss_Go2             =11300, 

    //----------------------------------------------------------《《《 success end------------------------------------

    
    //----------------------遭遇战
    Guide_BossDream_ClickCasual   =11400,
    Guide_BossDream_ClickEnter,
    Guide_BossDream_ClickcFight,
    //-----------Wash Equip
    Guide_Wash_Init = 11500,
    Guide_Wash_Main,
    Guide_Wash_EnterEquip,
    Guide_Wash_ClickEquip,
    Guide_Wash_Tip,
    //-------------Inlay Equip
    Guide_Inlay_Init = 11600,
    Guide_Inlay_Main,
    Guide_Inlay_EnterEquip,
    Guide_Inlay_ClickEquip,
    Guide_Inlay_ClickInlay,
    Guide_Inlay_ClickInlayConfirm,
    Guide_Inlay_ClickUpgrade,
    Guide_Inlay_ClickAuto,
    Guide_Inlay_ClickUpgradeConfirm,
    //---------------Equip Scrap Combine
    Guide_EquipScrapCombine_ClickEquip = 11700,
    Guide_EquipScrapCombine_ClickCombine,
    Guide_EquipScrapCombine_Select,
    Guide_EquipScrapCombine_Combine,
    //------------------------7 Day Guide
    Guide_7Day_Click = 11800,
    Guide_7Day_Claim,
    Guide_7Day_Back,
    Guide_7Day_Char,
    Guide_7Day_ClickHero,
    Guide_7Day_SelectHero,
    Guide_7Day_Synthetise,
    Guide_7Day_AddExp,
    Guide_7Day_OneKey,
    Guide_7Day_OneKeyConfirm,
    Guide_7Day_Advance,
    Guide_7Day_AddAdvance,
    Guide_7Day_Team,
    Guide_7Day_AddHero,
    /// <summary>
    /// This is the fifteenth member from 11800, so 11814, and the block stays below 11900.
    /// </summary>
    Guide_7Day_Back2Main,

    //大乱斗
    Guide_Fair3v3_Home = 11900,      // 首页
    Guide_Fair3v3_PVP,               // 打对战
    Guide_Fair3v3_RealTime,          // 公平竞技
    Guide_Fair3v3_Enter,             // 入队

    //大乱斗战斗
    Guide_Fair3v3Battle_Go           = 12000,
    Guide_Fair3v3Battle_AttackEnemy,
    Guide_Fair3v3Battle_KillEnemy,
    Guide_Fair3v3Battle_AttackTower,

    /// <summary>
    /// This is explicitly 4800 but declared after the 12000 block, so member order here is not
    /// value order.
    /// </summary>
    Guide_unlock_btnmap = 4800,
   
    //文本不还原调试

    //大地图
    Guide_bigmap_clickbigmap = 7200,
    /// <summary>
    /// This is 7201, following Guide_bigmap_clickbigmap at 7200.
    /// </summary>
    Guide_bigmap_clickchap2,

    //HeroStrength
    Guide_HeroStr_Init              =12100,
    Guide_HeroStr_SelectHero,
    Guide_HeroStr_StrBtn,
    Guide_HeroStr_OneSelect,

    //HeroUpgrade
    Guide_HeroUpgrade_Init          =12200,
    Guide_HeroUpgrade_SelectHero,
    Guide_HeroUpgrade_UpgradeBtn,
    Guide_HeroUpgrade_Upgrade,

    //HeroSkill
    Guide_HeroSkill_Init            =12300,
    Guide_HeroSkill_SelectHero,
    Guide_HeroSkill_SkillBtn,
    Guide_HeroSkill_LevelUp,

    //没用
    //RewardMission
    Guide_RewardMission_Init        =12500,
    Guide_RewardMission_Main,
    Guide_RewardMission_Select,

    //Equip Upgrade
    Guide_Upgrade_Init              =12600,
    Guide_Upgrade_Main,
    Guide_Upgrade_EnterEquip,
    Guide_Upgrade_ClickEquip,
    Guide_Upgrade_Tip,

    //装备羁绊教学引导
    Guide_EquipRelation_back2main   =12700,
    Guide_EquipRelation_Chara,
    Guide_EquipRelation_Equip,
    Guide_EquipRelation_Relation,

    //战利品引导
    //装备强化指引
    Guide_Goods_back2main           =12800,
    Guide_Goods_Chara,
    Guide_Goods_Equip,

    //任务引导
    Guide_Mission_Click             =12900,
    Guide_Mission_GetReward,

    //队伍引导
    Guide_Team_Main                 =13000,
    Guide_Team_Char,
    Guide_Team_Team,
    Guide_Team_ClickUpgrade,
    Guide_Team_Upgrade,
    Guide_Team_ClickCancel,
    Guide_Team_Home,
    Guide_Team_Fight,
    Guide_Team_End,

    //强化失败
    Guide_Fail_Init                 =13100,

    //好有引导
    Guide_Friend_ToMain             =13200,
    Guide_Friend_ClickFriend,
    Guide_Friend_Accept,
    Guide_Friend_Confirm,
    Guide_Friend_List,
    Guide_Friend_OneGet,
    Guide_Friend_OneGive,

    //播片引导
    GuideData_HeroSkillRelease_Data = 13300,
    /// <summary>
    /// These data entries step by 100 from 13300 to 14000.
    /// </summary>
    GuideData_FateChoose_Data       = 13400,
    GuideData_GameStart_Data        = 13500,
    GuideData_PlayerName_Data       = 13600,
    GuideData_ChooseHero_Data       = 13700,
    GuideData_Stage1_1_Data         = 13800,
    GuideData_Stage1_2_Data         = 13900,
    GuideData_Stage1_3_Data         = 14000,

    Guide_Tower_Main = 14100,
    /// <summary>
    /// This is 14101, following Guide_Tower_Main.
    /// </summary>
    Guide_Tower_Click,
}
#region ui
public enum LeadBoardKind
{
    /// <summary>
    /// Declaration order is not value order: PeakArenaRank 100 and UnionRank 120 come before
    /// TowerRank 21. The numbers also differ from RankingType, e.g. ChapterRank is 4 here and 3
    /// there.
    /// </summary>
    None                = 0,
    ArenaRank           = 1,
    FightPointRank      = 2,
    LevelRank           = 3,
    ChapterRank         = 4,
    FriendshipRan       = 5,
    Relay               = 10,
    TurnTable           = 12,
    UnionWarKill        = 13,
    BallonRank          = 14,
    WorldBossRank       = 15,
    RobStar             = 17,
    RealTime3v3         = 18,  
    PeakArenaRank       = 100,
    UnionRank           = 120,
    TowerRank           = 21,
    DrawRank            = 22,
    PointRank           = 23,
    ScoreRank           = 24,
    MineRank            = 25
}

public enum GrowthActivityType
{
    None                = 0,
    HighFightPoint      = 1,    //最高战力达到 -1
    PassStory           = 2,    //攻克第x章
    SignTimes           = 3,    //召唤赋予卷
    RechargeGem         = 4,
    PVPWinTimes         = 5,    //pvp胜利
    PVPArenaTimes       = 6,    //pvp排名
    GuildBoss           = 7,    //联盟boss次数 -1
    MyseryPassTimes     = 8,
    Level               = 9,    //等级达到
    gem_draw            = 10,   //宝石召唤次数 -1
    pvp_rank            = 11,   //pvp排名  -1
    card_color4         = 12,   //四彩英雄
    card_color7         = 13,   //七彩英雄
    friend_int          = 14,   //唤魔羁绊5 -1
    draw                = 15,   //抽卡 -1
    card_star3          = 16,   //达成3星英雄 -1
    card_num            = 17,   //达到随机志愿者 -1
    card_star5          = 18,   //达到5星英雄 -1
    /// <summary>
    /// 19 has no member; integral is 20.
    /// </summary>
    integral            = 20,   //积分 -1
    card_color11        = 21,   //dvs唤魔达到11
    card_star4          = 22,   //dvs达到4星刻印
    equip_lv50_num      = 23,   //dvs装备强化50级5件
    equip_710_2         = 24,   //dvs装备强化到+10龙玉2件
    equip_710_3         = 25,   //dvs装备强化到+10龙玉3件
    equip_11_2          = 26,   //dvs装备强化至极2件
    skill456            = 27,   //dvs同时拥有4级、5级、6级技能
    skill23             = 28,   //dvs同时拥有2级、3级技能
    equip_jewel4        = 29,   //dvs到4级龙玉
    equip_jewel5        = 30,   //dvs到5级龙玉
    equip_jewel6        = 31,   //dvs到6级龙玉
}
#endregion

/// <summary>
/// Values start at 1, so 0 matches no level.
/// </summary>
internal enum MineLevel
{
    Low = 1,
    Middle = 2,
    High = 3
}


[Flags]
public enum LanguageType
{
    /// <summary>
    /// This is a [Flags] enum, but All is bit 0 only, not the union of the languages. Combining
    /// languages sets bits, e.g. en | ja = 16 | 256 = 272. Testing for All checks only that single
    /// bit.
    /// </summary>
    All    = 1,
    sc     = 1 << 1,
    kr     = 1 << 2,
    tc     = 1 << 3,
    en     = 1 << 4,
    th     = 1 << 5,
    vn     = 1 << 6,
    ina    = 1 << 7,
    ja     = 1 << 8,
    fr     = 1 << 9,
    ge     = 1 <<10,
}

public enum QiyuGonfigType
{
    All = 0,
    AdvPVE = 1,
    AdvPVP = 2,
}

/// <summary>
/// 服务器状态
/// </summary>
public enum ServerState
{
    stateNew,
    stateSuggest,
    stateCrowd,
    stateFull,
    stateMaintain
}
//平台类型
public enum PlatformType
{
    /// <summary>
    /// None is declared last and takes 14, so default(PlatformType) is uc, not None.
    /// </summary>
    uc,
    xiaomi,
    tt,
    qihoo,
    nextjoy,
    googleplay,
    appstore,
    huawei,
    oppo,
    vivo,
    tencent,
    nextjoyios,

    useuro,
    useuroios,

    // debug
    None
}

public enum AchievementType
{
    Train = 1,
    FightPoint = 2,

}


public enum PlatformAssociatedType
{
    None = 0, kunlun360, oppo
}
public enum StoreType
{
    /// <summary>
    /// Store values run 1 to 34 without gaps; onenine_and is 33 and miyu is 34.
    /// </summary>
    None = 0,
    aisi = 1, kuaiyong = 2, mzw = 3, xy = 4, haimawan = 5, haimawan_1 = 6, tongbu = 7, ppzs = 8, baidu = 9, itools = 10,
    qihoo = 11, dangle = 12, iosdangle = 13, uc = 14, xiaomi = 15, appstore = 16, GooglePlayStore = 17, guopan = 18, huli = 19,
    lehihi = 20, iapple = 21, wandoujia = 22, anzhi = 23, yingyonghui = 24, yingyongbao = 25, vivo = 26, meizu = 27,
    oppo = 28, huawei = 29, lenovo = 30, jinli = 31, kupai = 32, onenine_and=33,miyu = 34,
}

public enum AppChannelType
{
    /// <summary>
    /// 海外版
    /// </summary>
    Oversea = 0,
    /// <summary>
    /// This shares 0 with Oversea. Both names parse to the same value, and ToString on 0 returns
    /// one of the two names with no fixed choice.
    /// </summary>
    defalut = 0,
    /// <summary>
    /// 国内商店类型
    /// </summary>
    B_kupai = 1,
}


/// <summary>
/// 多语言切换类型
/// </summary>
public enum LanguageChangeType
{
    /// 按钮点击触发
    ButtonClick,

    /// 语言包更新
    LanguagePckUpdate
}

public enum WorldBossRankType
{
    NormalRank = 1,
    RewardRank = 2,
    MarkRank = 3
}
//一伏魔榜奖励类型
public enum WorldBossRewardType
{
    FistBladeReward = 1,
    MvpReward = 2,
    KillReward = 3,
    SunReward = 4
}

public enum GuildRankType
{
    PersonalPoint,
    PersonalKill,
    GuildPoint,
    GuildCombo
}

public enum GroupType
{
    group_none = 0,
    group_chuangguan,
    group_pvponline1v1,
    group_arena,
    group_challenge,
    group_yzslline,
    group_fsslline,
    group_nwslline,
    group_devilline,
    group_goldrushline,
    group_union_boss,
    group_unionwarline,
    group_scoreorworldboss,   // 世界boss or 转盘boss
    group_mine_1,   // 障碍船
    group_mine_2,   // 葛雷斯塔船
    group_mine_3,   // 蜘蛛船
    group_bossdreamline,
    group_tower,
    group_pvponline,
    /// <summary>
    /// This takes 19 and counts every member, including group_none, while it stays last.
    /// </summary>
    group_max
}

public enum GuildRewardType
{
    DayKill = 23,           //今日首杀
    DayKillCombo = 24,      //今日终结
    DayVictory = 25,        //今日得胜
    GuildWin = 26,          //联盟战胜利
}

public enum CardAbilityType
{
    Melee,
    HitHp,
    Defense,
    MagicDefense,
    MoveSpeed,
    HpBarColor,
    NameColor,
    EnergyMax
}

public static class SceneName
{
	/// <summary>
	/// Because this is const, the string is copied into each use at compile time.
	/// </summary>
	public const string entry = "entry";
}

public static class ResNameModel
{
	public const string Dummy01 = "Dummy01";
	public const string shadowProject = "prefabs/playerShdowProjector";

	public const string tag_atk = "atk_";
	public const string tag_hit = "hit_";
	public const string tag_st = "st_";
	public const string tag_wl = "wl_";
	public const string tag_wr = "wr_";
}
public enum TextType
{
    Normal = 0, 
    Guide, 
    UI,
    Skill
}
public enum HuodongUIType
{
    huodongNil = 0,
    /// <summary>
    /// Values differ from HuodongType for the same feature, e.g. SignIn is 10 here and 24 there;
    /// only Mine at 17 matches. 11 to 14 are unused.
    /// </summary>
    HuodongNotice = 1,                    //公告类
    HuodongSingleEvent = 2,               //累积充值类型
    HuodongMultiEvent = 3,                //订阅活动类型
    HuodongTurntable = 4,                 //转盘
    HuodongFaceBook = 5,                  //Facebook赠送
    HuodongRechargeItem = 6,              // 充值活动
    HuodongWorldBoss = 7,                 // 世界boss活动
    HuodongCrusadeRandomShopRebate = 8,   //远征随机商店折扣
    HuodongGiftExchange = 9,              // 礼包兑换活动
    HuodongSignIn = 10,                   // 签到活动
    HuodongTimeLimitedGift1 = 15,         // 限时礼包1
    HuodongTimeLimitedGift2 = 16,         // 限时礼包2
    Mine = 17,                            //玩家封印英雄出售
    HuodongDayrecharge = 18,              // 每日充值
    HuodongRank = 19,                     // 排行活动
    Huodong7Daysign = 20,                 // 签到活动新
}
public enum ImmunityType
{
    /// <summary>
    /// All (3) equals Physic | Magic (1 | 2), though the enum is not marked [Flags].
    /// </summary>
    None = 0,     //无免疫
    Physic = 1,   //物理免疫
    Magic = 2,    //魔法免疫
    All = 3,      //物理魔法免疫
}

internal enum MineType
{
    /// <summary>
    /// This is internal, like MineLevel; Low and High are 5001 and 5002.
    /// </summary>
    Low = 5001,
    High = 5002
}



public enum MaskType
{
    None = 0,
    Square = 1,
}


public enum AdRechargeType
{
    purchase = 1,   //购买类型
    checkin = 2     //签到类型
}

public enum RepeatedHurtType
{
    NormalAttack = 0,
    NotNormalAttack = 1,
}

public struct WorldBossRandReward
{
    private WorldBossRewardType mtype;
    private Card2pb.RandRewardDetail mdetail;
}

public enum StageType
{
    Null = 0,
    normal_ = 1,
    guard_ = 2,
    boss_ = 3,
    hero_ = 4,
    /// <summary>
    /// passing_ jumps to 100, leaving 5 to 99 unused.
    /// </summary>
    passing_ = 100,
    TRIAL,
    StageType_Proving
}

public enum UpdateType
{
    Update = 0,
    ForceUpdate = 1
}

public enum ShopSortType
{ 
    ascendingOrder, //正序
    
    descendingOrder //反序
}
