/*
 * Defines the protocol-buffer message classes that protobuf-net turns into bytes and back. Each
 * class is a contract, and each public field is bound to a fixed wire tag by its ProtoMember
 * number; only that number travels on the wire, never the field name. Every class derives from
 * ProtoBuf.Extensible, so tags a class does not declare are kept as extension data instead of
 * being dropped when an instance is read and written again. JPResponse carries another message
 * from this set as raw bytes in its data field, so an answer is decoded twice: first the envelope,
 * then data with the class that matches the call. Repeated fields start as empty lists, and
 * scalars holding their default value are left off the wire, so absent and zero decode the same.
 */
namespace Card2pb
{
	/// <summary>
	/// The ProtoMember number alone decides where a value lands. site is written as key byte 0x08
	/// (tag 1 shifted left three bits, varint wire type 0) and then its varint, so site = 3 with
	/// user_card_id = 12 encodes as 08 03 10 0C. Renaming a field leaves the bytes unchanged, but
	/// changing or reusing a number breaks any peer still on the old numbering.
	/// </summary>
	[ProtoBuf.ProtoContract]
	public class AbsorbRuneRequest : ProtoBuf.Extensible
	{
		[ProtoBuf.ProtoMember(1)] public int site;
		[ProtoBuf.ProtoMember(2)] public int user_card_id;
		/// <summary>
		/// The public parameterless constructor gives protobuf-net a way to create the object
		/// before it fills fields from the stream; every class in this set keeps one for that
		/// reason.
		/// </summary>
		public AbsorbRuneRequest(){}
	}
}

namespace Card2pb
{
	/// <summary>
	/// A false status is the bool default and is not written. An encoded false and a message with
	/// no tag 1 at all both decode to false; only true produces bytes (08 01). The same holds for
	/// every bool status field below.
	/// </summary>
	[ProtoBuf.ProtoContract]
	public class AbsorbRuneResponse : ProtoBuf.Extensible
	{
		[ProtoBuf.ProtoMember(1)] public bool status;
		public AbsorbRuneResponse(){}
	}
}

namespace Card2pb
{
	/// <summary>
	/// Same shape as AbsorbRuneResponse and PublicResponse: one bool at tag 1. The bytes of any one
	/// of them decode cleanly as the others, so only the class chosen at decode time tells them
	/// apart.
	/// </summary>
	[ProtoBuf.ProtoContract]
	public class AccountBindResponse : ProtoBuf.Extensible
	{
		[ProtoBuf.ProtoMember(1)] public bool status;
		public AccountBindResponse(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class ActRewardRequest : ProtoBuf.Extensible
	{
		/// <summary>
		/// id is the only field; an id of 0 is not written, so the message is then zero bytes long.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public int id;
		public ActRewardRequest(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class ActRewardResponse : ProtoBuf.Extensible
	{
		/// <summary>
		/// reward is a class-typed member and stays null when the stream has no tag 1; the
		/// serializer does not create an empty RandReward in its place, so readers must check it
		/// even when status is true.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public RandReward reward;
		[ProtoBuf.ProtoMember(2)] public bool status;
		public ActRewardResponse(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class AddApplyRequest : ProtoBuf.Extensible
	{
		/// <summary>
		/// The list is created inline, so it is never null after construction. protobuf-net adds
		/// each decoded element to this existing list, which therefore stays empty when the field
		/// is absent. Integer lists are written unpacked by default, one key per element:
		/// sociaty_id {4, 7} becomes 08 04 08 07.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public System.Collections.Generic.List<int> sociaty_id = new System.Collections.Generic.List<int>();
		public AddApplyRequest(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class AddApplyResponse : ProtoBuf.Extensible
	{
		[ProtoBuf.ProtoMember(1)] public System.Collections.Generic.List<int> apply_sociaty_id = new System.Collections.Generic.List<int>();
		/// <summary>
		/// error is an int whose default 0 is not written, so a 0 reads back as 0 whether or not
		/// the server sent it. A negative code is sign-extended to 64 bits and takes ten varint
		/// bytes.
		/// </summary>
		[ProtoBuf.ProtoMember(2)] public int error;
		public AddApplyResponse(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class AllEquipSynthesisRequest : ProtoBuf.Extensible
	{
		/// <summary>
		/// blue and green are separate int tags; either one left at 0 is omitted, and the receiver
		/// sees 0 for it.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public int blue;
		[ProtoBuf.ProtoMember(2)] public int green;
		public AllEquipSynthesisRequest(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class AllEquipSynthesisResponse : ProtoBuf.Extensible
	{
		/// <summary>
		/// Each UserEquip element is written as its own length-prefixed entry under tag 1, so
		/// decoding keeps the element order, and an empty list sends nothing.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public System.Collections.Generic.List<UserEquip> newEquip = new System.Collections.Generic.List<UserEquip>();
		public AllEquipSynthesisResponse(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class applyAddFriendRequest : ProtoBuf.Extensible
	{
		/// <summary>
		/// f_id is a string here but a long in delFriendRequest, processApplyListRequest and the
		/// physical messages. Each message encodes its own type (length-prefixed UTF-8 here, a
		/// varint there), so values cannot move between them without a conversion on each end.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public string f_id;
		[ProtoBuf.ProtoMember(2)] public int type;
		public applyAddFriendRequest(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class ApplyRequest : ProtoBuf.Extensible
	{
		/// <summary>
		/// agree and refuse are separate repeated fields at tags 1 and 2. An id placed in both
		/// lists is sent in both, and duplicates within one list are sent as they are; nothing in
		/// the type checks for overlap.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public System.Collections.Generic.List<long> agree = new System.Collections.Generic.List<long>();
		[ProtoBuf.ProtoMember(2)] public System.Collections.Generic.List<long> refuse = new System.Collections.Generic.List<long>();
		public ApplyRequest(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class ApplyResponse : ProtoBuf.Extensible
	{
		/// <summary>
		/// The tags differ from ApplyRequest: error takes tag 2 and refuse moves to tag 3. If
		/// request bytes were decoded as this class, the request's refuse values at tag 2 would
		/// land in error; the last one wins, so refuse {5, 9} would read as error = 9.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public System.Collections.Generic.List<long> agree = new System.Collections.Generic.List<long>();
		[ProtoBuf.ProtoMember(2)] public int error;
		[ProtoBuf.ProtoMember(3)] public System.Collections.Generic.List<long> refuse = new System.Collections.Generic.List<long>();
		public ApplyResponse(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class BattleCardsPropertyRequest : ProtoBuf.Extensible
	{
		/// <summary>
		/// area and battle_type are ints while enemy_id is a long, but all three use the varint
		/// wire type, so a value that fits in 32 bits has the same bytes in either width. type is a
		/// string rather than an int code.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public int area;
		[ProtoBuf.ProtoMember(2)] public int battle_type;
		[ProtoBuf.ProtoMember(3)] public int bounty_task_id;
		[ProtoBuf.ProtoMember(4)] public long enemy_id;
		[ProtoBuf.ProtoMember(5)] public string type;
		public BattleCardsPropertyRequest(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class BattleCardsPropertyResponse : ProtoBuf.Extensible
	{
		/// <summary>
		/// The highest tag here is 13, and every key up to tag 15 fits in one byte: storyProperty
		/// at tag 13 with wire type 2 gives (13 &lt;&lt; 3) | 2 = 106. A field added at tag 16 or
		/// above needs a two-byte key.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public int enemy_area;
		[ProtoBuf.ProtoMember(2)] public long enemy_id;
		[ProtoBuf.ProtoMember(3)] public string enemy_name;
		[ProtoBuf.ProtoMember(4)] public int enemy_score;
		/// <summary>
		/// myProperty and playerProperty share the element type PlayerProperty. Only their tags, 5
		/// and 8, keep the two lists apart when decoding, so swapping the numbers would swap the
		/// lists.
		/// </summary>
		[ProtoBuf.ProtoMember(5)] public System.Collections.Generic.List<PlayerProperty> myProperty = new System.Collections.Generic.List<PlayerProperty>();
		[ProtoBuf.ProtoMember(6)] public bool need_battle_check;
		[ProtoBuf.ProtoMember(7)] public PlayerInfo playerInfo;
		[ProtoBuf.ProtoMember(8)] public System.Collections.Generic.List<PlayerProperty> playerProperty = new System.Collections.Generic.List<PlayerProperty>();
		[ProtoBuf.ProtoMember(9)] public int questionInfo;
		/// <summary>
		/// session is null, not an empty string, when tag 10 is absent, so comparisons against it
		/// must allow for null.
		/// </summary>
		[ProtoBuf.ProtoMember(10)] public string session;
		[ProtoBuf.ProtoMember(11)] public System.Collections.Generic.List<SkillProperty> starChartSkill = new System.Collections.Generic.List<SkillProperty>();
		/// <summary>
		/// status is an int here, unlike the bool status of many responses, so it can carry more
		/// than two outcomes; 0 is both a real value and what an absent tag reads as.
		/// </summary>
		[ProtoBuf.ProtoMember(12)] public int status;
		[ProtoBuf.ProtoMember(13)] public StoryProperty storyProperty;
		public BattleCardsPropertyResponse(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class BattleCheckRequest : ProtoBuf.Extensible
	{
		/// <summary>
		/// Each long in enemies gets its own key and varint under tag 1; an empty list adds no
		/// bytes.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public System.Collections.Generic.List<long> enemies = new System.Collections.Generic.List<long>();
		[ProtoBuf.ProtoMember(2)] public string enemy_session;
		/// <summary>
		/// energy_drain is a float, which protobuf-net writes as four fixed little-endian bytes
		/// with wire type 5. The key is 0x1D ((3 &lt;&lt; 3) | 5), so a value such as 0.5f costs
		/// five bytes, while 0f is left out entirely as the default.
		/// </summary>
		[ProtoBuf.ProtoMember(3)] public float energy_drain;
		[ProtoBuf.ProtoMember(4)] public int story_id;
		[ProtoBuf.ProtoMember(5)] public string type;
		public BattleCheckRequest(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class BuildingLevelUpRequest : ProtoBuf.Extensible
	{
		/// <summary>
		/// building_type is the only field, so the whole request is two or more bytes when it is
		/// nonzero and empty when it is 0.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public int building_type;
		public BuildingLevelUpRequest(){}
	}
}

namespace Card2pb
{
	/// <summary>
	/// The class declares no members and serializes to zero bytes. Any tags a peer sends into it
	/// are held as extension data by the Extensible base and written back out if the same instance
	/// is serialized again.
	/// </summary>
	[ProtoBuf.ProtoContract]
	public class BuyActionPointRequest : ProtoBuf.Extensible
	{
		public BuyActionPointRequest(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class CancelPayRequest : ProtoBuf.Extensible
	{
		/// <summary>
		/// order is a string, so an order value from CreateOrderResponse.order can be put here
		/// without conversion.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public string order;
		public CancelPayRequest(){}
	}
}

namespace Card2pb
{
	/// <summary>
	/// Declares no members, like BuyActionPointRequest; decoding any payload into it succeeds
	/// without filling a field.
	/// </summary>
	[ProtoBuf.ProtoContract]
	public class CancelPayResponse : ProtoBuf.Extensible
	{
		public CancelPayResponse(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class CarAttackRequest : ProtoBuf.Extensible
	{
		/// <summary>
		/// All three fields are ints at tags 1 to 3, and any of them left at 0 does not appear in
		/// the bytes.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public int player;
		[ProtoBuf.ProtoMember(2)] public int player_area;
		[ProtoBuf.ProtoMember(3)] public int type;
		public CarAttackRequest(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class CarAttackResponse : ProtoBuf.Extensible
	{
		[ProtoBuf.ProtoMember(1)] public int attack;
		/// <summary>
		/// player_car reuses GetSociatyMineInfoResponse as a nested message. Any tag change in that
		/// class also changes the bytes inside this field and inside every allCar entry of
		/// GetAllCarResponse.
		/// </summary>
		[ProtoBuf.ProtoMember(2)] public GetSociatyMineInfoResponse player_car;
		[ProtoBuf.ProtoMember(3)] public int score;
		/// <summary>
		/// score_reward is null unless tag 4 is present, while score at tag 3 reads 0 when absent;
		/// the two are independent and either may arrive without the other.
		/// </summary>
		[ProtoBuf.ProtoMember(4)] public RandReward score_reward;
		[ProtoBuf.ProtoMember(5)] public int status;
		public CarAttackResponse(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class CardColorUpgradeRequest : ProtoBuf.Extensible
	{
		/// <summary>
		/// card_id is an int here, while CardComposeRequest uses a long card_id; both are varints,
		/// so an id below 2147483648 has the same bytes in both messages.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public int card_id;
		public CardColorUpgradeRequest(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class CardColorUpgradeResponse : ProtoBuf.Extensible
	{
		[ProtoBuf.ProtoMember(1)] public bool status;
		public CardColorUpgradeResponse(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class CardComposeRequest : ProtoBuf.Extensible
	{
		/// <summary>
		/// A long card_id costs no extra bytes for small values, because varints grow only with the
		/// size of the number: 300 takes two bytes whether the field is int or long.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public long card_id;
		public CardComposeRequest(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class CardComposeResponse : ProtoBuf.Extensible
	{
		/// <summary>
		/// No members; the reply carries nothing of its own, so any result must come from the
		/// envelope that wraps it.
		/// </summary>
		public CardComposeResponse(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class CardFormationSiteRequest : ProtoBuf.Extensible
	{
		/// <summary>
		/// Elements of card_site_array are written in list order and come back in that order, so
		/// list positions survive the round trip. type follows at tag 2 and is omitted when 0.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public System.Collections.Generic.List<CardSiteArray> card_site_array = new System.Collections.Generic.List<CardSiteArray>();
		[ProtoBuf.ProtoMember(2)] public int type;
		public CardFormationSiteRequest(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class CardSkillUpgradeRequest : ProtoBuf.Extensible
	{
		/// <summary>
		/// An empty skill_upgrade list encodes to zero bytes, exactly like a fresh instance, so the
		/// receiver cannot tell an empty request from an unset one.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public System.Collections.Generic.List<CardSkillUpgradeForOneCard> skill_upgrade = new System.Collections.Generic.List<CardSkillUpgradeForOneCard>();
		public CardSkillUpgradeRequest(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class CardSkillUpgradeResponse : ProtoBuf.Extensible
	{
		[ProtoBuf.ProtoMember(1)] public bool status;
		public CardSkillUpgradeResponse(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class CardStarUpgradeRequest : ProtoBuf.Extensible
	{
		/// <summary>
		/// user_card_id is the only field, so a card id of 0 would give an empty message.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public int user_card_id;
		public CardStarUpgradeRequest(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class CardStarUpgradeResponse : ProtoBuf.Extensible
	{
		public CardStarUpgradeResponse(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class ChallengeBossRequest : ProtoBuf.Extensible
	{
		/// <summary>
		/// damage is an int; a negative value would be sign-extended and sent as ten bytes.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public int damage;
		public ChallengeBossRequest(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class ChallengeBossResponse : ProtoBuf.Extensible
	{
		/// <summary>
		/// damage sits at tag 1 in both the request and this response. Request bytes therefore
		/// decode as a response with the same damage, error 0 and reward null.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public int damage;
		[ProtoBuf.ProtoMember(2)] public int error;
		[ProtoBuf.ProtoMember(3)] public RandReward reward;
		public ChallengeBossResponse(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class ChallengeRefreshRequest : ProtoBuf.Extensible
	{
		/// <summary>
		/// Identical layout to ChallengeRestartRequest, an int rank at tag 1; nothing on the wire
		/// distinguishes the two.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public int rank;
		public ChallengeRefreshRequest(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class ChallengeRestartRequest : ProtoBuf.Extensible
	{
		/// <summary>
		/// Same bytes as ChallengeRefreshRequest for the same rank, so only the call it is sent
		/// with tells the server which one was meant.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public int rank;
		public ChallengeRestartRequest(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class ChallengeResultRequest : ProtoBuf.Extensible
	{
		/// <summary>
		/// ChallengeCard is also the element type of comeInfoBattleResponse.userCards and
		/// newBattleRequest.player, so a tag change in ChallengeCard alters all three messages at
		/// once.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public System.Collections.Generic.List<ChallengeCard> cards = new System.Collections.Generic.List<ChallengeCard>();
		[ProtoBuf.ProtoMember(2)] public int rank;
		[ProtoBuf.ProtoMember(3)] public int type;
		public ChallengeResultRequest(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class ChangeJobRequest : ProtoBuf.Extensible
	{
		/// <summary>
		/// Each ChangeSociatyJob entry is a separate length-prefixed item under tag 1, in list
		/// order.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public System.Collections.Generic.List<ChangeSociatyJob> change_job = new System.Collections.Generic.List<ChangeSociatyJob>();
		public ChangeJobRequest(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class ChangeJobResponse : ProtoBuf.Extensible
	{
		/// <summary>
		/// result is a separate list from the request's change_job; nothing in these types ties the
		/// nth result to the nth request entry, so any pairing must come from order or from the
		/// element contents.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public System.Collections.Generic.List<ChangeJobResult> result = new System.Collections.Generic.List<ChangeJobResult>();
		public ChangeJobResponse(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class CheckCDKeyRequest : ProtoBuf.Extensible
	{
		/// <summary>
		/// id is a string, sent as UTF-8 bytes behind a length prefix; a null id is not written at
		/// all.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public string id;
		public CheckCDKeyRequest(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class CheckCDKeyResponse : ProtoBuf.Extensible
	{
		[ProtoBuf.ProtoMember(1)] public RandReward reward;
		/// <summary>
		/// reward and status are independent: a status may arrive with reward left null.
		/// </summary>
		[ProtoBuf.ProtoMember(2)] public int status;
		public CheckCDKeyResponse(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class chestNumResponse : ProtoBuf.Extensible
	{
		/// <summary>
		/// A lower-case class name works like any other, because protobuf-net matches tags, not
		/// class names; the name matters only to the C# code that picks the class for decoding.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public int add_score;
		[ProtoBuf.ProtoMember(2)] public RandReward victory_reward;
		public chestNumResponse(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class ChooseStarRequest : ProtoBuf.Extensible
	{
		/// <summary>
		/// star_id is the only field and is omitted when 0.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public int star_id;
		public ChooseStarRequest(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class ChooseStarResponse : ProtoBuf.Extensible
	{
		/// <summary>
		/// No members; decoding any reply into it reads nothing into fields.
		/// </summary>
		public ChooseStarResponse(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class cleanGoldRushRequest : ProtoBuf.Extensible
	{
		/// <summary>
		/// reward is an int here, not a RandReward like the reward fields of responses, so it
		/// travels as a plain varint.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public int reward;
		public cleanGoldRushRequest(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class comeInfoBattleRequest : ProtoBuf.Extensible
	{
		[ProtoBuf.ProtoMember(1)] public int type;
		public comeInfoBattleRequest(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class comeInfoBattleResponse : ProtoBuf.Extensible
	{
		/// <summary>
		/// PlayerContainer lists also appear in PeakArenaRankResponse, PvpRankResponse and
		/// scorePvpGroupRankResponse, so changing PlayerContainer changes all of them.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public System.Collections.Generic.List<PlayerContainer> player = new System.Collections.Generic.List<PlayerContainer>();
		[ProtoBuf.ProtoMember(2)] public int refresh;
		/// <summary>
		/// refresh and status are ints defaulting to 0; a reply that omits them reads 0 for both.
		/// </summary>
		[ProtoBuf.ProtoMember(3)] public int status;
		[ProtoBuf.ProtoMember(4)] public System.Collections.Generic.List<ChallengeCard> userCards = new System.Collections.Generic.List<ChallengeCard>();
		public comeInfoBattleResponse(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class CreateOrderRequest : ProtoBuf.Extensible
	{
		/// <summary>
		/// platform is a string between two int tags; field order in the class matches tag order,
		/// but a reader would accept the tags in any order.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public int oid;
		[ProtoBuf.ProtoMember(2)] public string platform;
		[ProtoBuf.ProtoMember(3)] public int product_id;
		public CreateOrderRequest(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class CreateOrderResponse : ProtoBuf.Extensible
	{
		/// <summary>
		/// callbackurl, order and sign stay null when absent, and time is an int, so it holds at
		/// most 2147483647 and reads 0 when the server leaves it out.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public string callbackurl;
		[ProtoBuf.ProtoMember(2)] public string order;
		[ProtoBuf.ProtoMember(3)] public string sign;
		[ProtoBuf.ProtoMember(4)] public bool status;
		[ProtoBuf.ProtoMember(5)] public int time;
		public CreateOrderResponse(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class CreateSociatyRequest : ProtoBuf.Extensible
	{
		/// <summary>
		/// The length prefix of a string counts UTF-8 bytes, not characters: a five-character name
		/// of three-byte characters takes fifteen bytes plus its prefix.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public string icon;
		[ProtoBuf.ProtoMember(2)] public string name;
		public CreateSociatyRequest(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class CrossStoryLoseRequest : ProtoBuf.Extensible
	{
		/// <summary>
		/// story_id is an int, the same type as story_id in CrossStoryRequest and
		/// BattleCheckRequest.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public int story_id;
		public CrossStoryLoseRequest(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class CrossStoryRequest : ProtoBuf.Extensible
	{
		/// <summary>
		/// answer and star_condition are int lists at tags 1 and 4, each element with its own key;
		/// reward at tag 2 is a nested RandReward filled by the sender.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public System.Collections.Generic.List<int> answer = new System.Collections.Generic.List<int>();
		[ProtoBuf.ProtoMember(2)] public RandReward reward;
		[ProtoBuf.ProtoMember(3)] public int score;
		[ProtoBuf.ProtoMember(4)] public System.Collections.Generic.List<int> star_condition = new System.Collections.Generic.List<int>();
		[ProtoBuf.ProtoMember(5)] public int story_id;
		/// <summary>
		/// time is an int and is dropped from the bytes when 0.
		/// </summary>
		[ProtoBuf.ProtoMember(6)] public int time;
		public CrossStoryRequest(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class CrossStoryResponse : ProtoBuf.Extensible
	{
		/// <summary>
		/// act and double_reward are int lists and reward is a list of RandReward, each at its own
		/// tag; nothing in the type ties the nth entry of one list to the nth of another.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public System.Collections.Generic.List<int> act = new System.Collections.Generic.List<int>();
		[ProtoBuf.ProtoMember(2)] public RandReward bountyTaskReward;
		[ProtoBuf.ProtoMember(3)] public System.Collections.Generic.List<int> double_reward = new System.Collections.Generic.List<int>();
		[ProtoBuf.ProtoMember(4)] public System.Collections.Generic.List<RandReward> reward = new System.Collections.Generic.List<RandReward>();
		public CrossStoryResponse(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class delFriendRequest : ProtoBuf.Extensible
	{
		/// <summary>
		/// Here f_id is a long, so it is a varint on the wire; see the string f_id of
		/// applyAddFriendRequest.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public long f_id;
		public delFriendRequest(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class DrawCardRequest : ProtoBuf.Extensible
	{
		/// <summary>
		/// count, id and type are ints and free a bool; with free = false and count = 0 none of
		/// their bytes are written, so the receiver sees the same as a request that never set them.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public int count;
		[ProtoBuf.ProtoMember(2)] public bool free;
		[ProtoBuf.ProtoMember(3)] public int id;
		[ProtoBuf.ProtoMember(4)] public int type;
		public DrawCardRequest(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class DrawCardResponse : ProtoBuf.Extensible
	{
		/// <summary>
		/// reward stays null if tag 1 is absent, so a reply without a draw result is possible at
		/// the type level.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public RandReward reward;
		public DrawCardResponse(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class EditSociatyNameIconRequest : ProtoBuf.Extensible
	{
		/// <summary>
		/// A null declaration, icon or name is skipped rather than sent as empty text, so the
		/// receiver cannot tell an explicit null from a field never set.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public string declaration;
		[ProtoBuf.ProtoMember(2)] public string icon;
		[ProtoBuf.ProtoMember(3)] public string name;
		public EditSociatyNameIconRequest(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class EquipGoodsRebornRequest : ProtoBuf.Extensible
	{
		/// <summary>
		/// type and user_goods_id are both ints at tags 1 and 2, omitted when 0.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public int type;
		[ProtoBuf.ProtoMember(2)] public int user_goods_id;
		public EquipGoodsRebornRequest(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class EquipGoodsRebornResponse : ProtoBuf.Extensible
	{
		/// <summary>
		/// status is an int code here, not a bool.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public RandReward reward;
		[ProtoBuf.ProtoMember(2)] public int status;
		public EquipGoodsRebornResponse(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class EquipInlayRequest : ProtoBuf.Extensible
	{
		/// <summary>
		/// Each string in jewel is written as its own length-prefixed entry under tag 1, and
		/// decoding keeps their order.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public System.Collections.Generic.List<string> jewel = new System.Collections.Generic.List<string>();
		[ProtoBuf.ProtoMember(2)] public int u_equip_id;
		public EquipInlayRequest(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class EquipProgramSaveRequset : ProtoBuf.Extensible
	{
		/// <summary>
		/// Same layout as CardColorUpgradeRequest: an int card_id at tag 1.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public int card_id;
		public EquipProgramSaveRequset(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class EquipStrengthOneCardRequest : ProtoBuf.Extensible
	{
		[ProtoBuf.ProtoMember(1)] public int card_id;
		/// <summary>
		/// use_gem is an int rather than a bool, so values other than 0 and 1 also travel.
		/// </summary>
		[ProtoBuf.ProtoMember(2)] public int use_gem;
		public EquipStrengthOneCardRequest(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class EquipStrengthRequest : ProtoBuf.Extensible
	{
		/// <summary>
		/// num and user_equip_id are ints; num = 0 produces no bytes for tag 1.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public int num;
		[ProtoBuf.ProtoMember(2)] public int user_equip_id;
		public EquipStrengthRequest(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class EquipStrengthResponse : ProtoBuf.Extensible
	{
		/// <summary>
		/// crit_multi and status are both ints defaulting to 0.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public int crit_multi;
		[ProtoBuf.ProtoMember(2)] public int status;
		public EquipStrengthResponse(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class EquipSynthesisRequest : ProtoBuf.Extensible
	{
		/// <summary>
		/// keep_cid at tag 2 is a single int alongside the equip_array list at tag 1; it is omitted
		/// when 0.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public System.Collections.Generic.List<SynthesisEquip> equip_array = new System.Collections.Generic.List<SynthesisEquip>();
		[ProtoBuf.ProtoMember(2)] public int keep_cid;
		public EquipSynthesisRequest(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class EquipSynthesisResponse : ProtoBuf.Extensible
	{
		/// <summary>
		/// new_ueid reads 0 when absent, and reward reads null.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public int new_ueid;
		[ProtoBuf.ProtoMember(2)] public RandReward reward;
		public EquipSynthesisResponse(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class EquipWearRequest : ProtoBuf.Extensible
	{
		/// <summary>
		/// The field name equip_array is also used in EquipSynthesisRequest and
		/// UpdateEquipGoodsLevelRequest with different element types; each message has its own
		/// contract, so the shared name implies no shared bytes.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public System.Collections.Generic.List<EquipArray> equip_array = new System.Collections.Generic.List<EquipArray>();
		[ProtoBuf.ProtoMember(2)] public int user_card_id;
		public EquipWearRequest(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class ExecuteMigrationRequest : ProtoBuf.Extensible
	{
		/// <summary>
		/// migration_id and migration_pw are strings and user_id an int; the same field names
		/// appear in RegistMigrationRequest at tags 1 to 3, but here platform takes tag 3 and
		/// user_id moves to tag 4.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public string migration_id;
		[ProtoBuf.ProtoMember(2)] public string migration_pw;
		[ProtoBuf.ProtoMember(3)] public string platform;
		[ProtoBuf.ProtoMember(4)] public int user_id;
		public ExecuteMigrationRequest(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class ExecuteMigrationResponse : ProtoBuf.Extensible
	{
		/// <summary>
		/// error_code is an int at tag 1; name and pw stay null when absent.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public int error_code;
		[ProtoBuf.ProtoMember(2)] public string name;
		[ProtoBuf.ProtoMember(3)] public string pw;
		public ExecuteMigrationResponse(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class ExtendMineRequset : ProtoBuf.Extensible
	{
		/// <summary>
		/// id and time are ints; a time of 0 is not sent.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public int id;
		[ProtoBuf.ProtoMember(2)] public int time;
		public ExtendMineRequset(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class facebookShareRequest : ProtoBuf.Extensible
	{
		/// <summary>
		/// token is a string, null when unset and then not written.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public string token;
		public facebookShareRequest(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class facebookTokenCheckRequest : ProtoBuf.Extensible
	{
		/// <summary>
		/// Same layout as facebookShareRequest: one string at tag 1.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public string token;
		public facebookTokenCheckRequest(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class FireRequest : ProtoBuf.Extensible
	{
		/// <summary>
		/// FireRequest and FireResponse have the same layout (a long list at tag 1), so their bytes
		/// are interchangeable.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public System.Collections.Generic.List<long> id = new System.Collections.Generic.List<long>();
		public FireRequest(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class FireResponse : ProtoBuf.Extensible
	{
		/// <summary>
		/// Same contract shape as FireRequest; each long in id gets its own key.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public System.Collections.Generic.List<long> id = new System.Collections.Generic.List<long>();
		public FireResponse(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class FormationDriverRequest : ProtoBuf.Extensible
	{
		/// <summary>
		/// card_ids holds several ids in one string field; the serializer treats it as opaque text,
		/// so any separator format is agreed between the two ends.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public string card_ids;
		public FormationDriverRequest(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class FragmentSynthesisRequest : ProtoBuf.Extensible
	{
		/// <summary>
		/// is_all is an int, so it is sent as a varint and omitted when 0.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public int equip_id;
		[ProtoBuf.ProtoMember(2)] public int is_all;
		public FragmentSynthesisRequest(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class FragmentSynthesisResponse : ProtoBuf.Extensible
	{
		/// <summary>
		/// FragmentSynthesisResponse and FragmentSynthesissResponse both put a RandReward at tag 1
		/// (reward here, equip_array there), so decoding with the wrong class moves that value
		/// under the other name.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public RandReward reward;
		public FragmentSynthesisResponse(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class FragmentSynthesissResponse : ProtoBuf.Extensible
	{
		/// <summary>
		/// reward sits at tag 2 here; bytes from FragmentSynthesisResponse decoded into this class
		/// would fill equip_array and leave reward null.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public RandReward equip_array;
		[ProtoBuf.ProtoMember(2)] public RandReward reward;
		public FragmentSynthesissResponse(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class GemToGoldRequest : ProtoBuf.Extensible
	{
		/// <summary>
		/// times is the only field and is omitted when 0.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public int times;
		public GemToGoldRequest(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class GemToGoldResponse : ProtoBuf.Extensible
	{
		/// <summary>
		/// crit, gold and status are independent fields; a missing status reads false.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public int crit;
		[ProtoBuf.ProtoMember(2)] public int gold;
		[ProtoBuf.ProtoMember(3)] public bool status;
		public GemToGoldResponse(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class GetAllCarResponse : ProtoBuf.Extensible
	{
		/// <summary>
		/// The @ lets the C# keyword event serve as a field name; the serializer uses only tag 1,
		/// so the name never reaches the wire.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public System.Collections.Generic.List<SociatyEvent> @event = new System.Collections.Generic.List<SociatyEvent>();
		[ProtoBuf.ProtoMember(2)] public System.Collections.Generic.List<GetSociatyMineInfoResponse> allCar = new System.Collections.Generic.List<GetSociatyMineInfoResponse>();
		/// <summary>
		/// is_start is an int and reads 0 when absent.
		/// </summary>
		[ProtoBuf.ProtoMember(3)] public int is_start;
		[ProtoBuf.ProtoMember(4)] public RandReward reward;
		public GetAllCarResponse(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class GetAllSociatyInfoRequest : ProtoBuf.Extensible
	{
		/// <summary>
		/// page is an int, and page 0 is not written, so the receiver sees the same bytes for page
		/// 0 as for an unset page.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public int page;
		public GetAllSociatyInfoRequest(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class GetAllSociatyInfoResponse : ProtoBuf.Extensible
	{
		/// <summary>
		/// count arrives apart from the sociatys list and is not checked against its length.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public int count;
		[ProtoBuf.ProtoMember(2)] public System.Collections.Generic.List<SociatyConfig> sociatys = new System.Collections.Generic.List<SociatyConfig>();
		public GetAllSociatyInfoResponse(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class getApplyListRequest : ProtoBuf.Extensible
	{
		/// <summary>
		/// f_id here is a string, like applyAddFriendRequest.f_id.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public string f_id;
		public getApplyListRequest(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class GetApplyListResponse : ProtoBuf.Extensible
	{
		/// <summary>
		/// GetApplyListResponse and getApplyListResponse differ only in the case of the first
		/// letter. C# treats them as separate types, and their tag 1 lists have different element
		/// types, so the decoding code must name the right one.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public System.Collections.Generic.List<ApplySociatyUserInfo> apply = new System.Collections.Generic.List<ApplySociatyUserInfo>();
		public GetApplyListResponse(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class getApplyListResponse : ProtoBuf.Extensible
	{
		/// <summary>
		/// Same layout as getFriendListResponse (a FriendInfo list at tag 1), so bytes of one
		/// decode as the other.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public System.Collections.Generic.List<FriendInfo> friendlist = new System.Collections.Generic.List<FriendInfo>();
		public getApplyListResponse(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class GetBattleEventResponse : ProtoBuf.Extensible
	{
		/// <summary>
		/// battle_event is the only field; an empty list encodes to zero bytes.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public System.Collections.Generic.List<BattleEvent> battle_event = new System.Collections.Generic.List<BattleEvent>();
		public GetBattleEventResponse(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class getBattleLogResponse : ProtoBuf.Extensible
	{
		/// <summary>
		/// battleRank elements are nested messages, each length-prefixed under tag 1.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public System.Collections.Generic.List<battleRank> rank = new System.Collections.Generic.List<battleRank>();
		public getBattleLogResponse(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class getCardIdsRequest : ProtoBuf.Extensible
	{
		/// <summary>
		/// No members; the request body is empty.
		/// </summary>
		public getCardIdsRequest(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class getDrawLineupRequest : ProtoBuf.Extensible
	{
		/// <summary>
		/// id is an int at tag 1 and omitted when 0.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public int id;
		public getDrawLineupRequest(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class getDrawLineupResponse : ProtoBuf.Extensible
	{
		/// <summary>
		/// The field shares its name with its element type; C# resolves DrawLineup in the generic
		/// argument as the type, and the wire uses only tag 1.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public System.Collections.Generic.List<DrawLineup> DrawLineup = new System.Collections.Generic.List<DrawLineup>();
		public getDrawLineupResponse(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class getDrawListRequest : ProtoBuf.Extensible
	{
		/// <summary>
		/// old is a bool, so only true adds bytes; type 0 is likewise omitted.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public bool old;
		[ProtoBuf.ProtoMember(2)] public int type;
		public getDrawListRequest(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class getDrawListResponse : ProtoBuf.Extensible
	{
		/// <summary>
		/// Like getDrawLineupResponse, the field is named after its element type.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public System.Collections.Generic.List<DrawList> DrawList = new System.Collections.Generic.List<DrawList>();
		public getDrawListResponse(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class GetEventRequest : ProtoBuf.Extensible
	{
		/// <summary>
		/// day is an int at tag 1, the same tag as in GetEventRewardsRequest.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public int day;
		public GetEventRequest(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class GetEventResponse : ProtoBuf.Extensible
	{
		[ProtoBuf.ProtoMember(1)] public System.Collections.Generic.List<Event> @event = new System.Collections.Generic.List<Event>();
		[ProtoBuf.ProtoMember(2)] public int endtime;
		public GetEventResponse(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class GetEventRewardsRequest : ProtoBuf.Extensible
	{
		/// <summary>
		/// day and key are ints at tags 1 and 2; a request with key 0 carries only day.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public int day;
		[ProtoBuf.ProtoMember(2)] public int key;
		public GetEventRewardsRequest(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class GetEventRewardsResponse : ProtoBuf.Extensible
	{
		[ProtoBuf.ProtoMember(1)] public bool status;
		public GetEventRewardsResponse(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class getFriendListResponse : ProtoBuf.Extensible
	{
		/// <summary>
		/// Same layout as getApplyListResponse, a FriendInfo list at tag 1.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public System.Collections.Generic.List<FriendInfo> friendlist = new System.Collections.Generic.List<FriendInfo>();
		public getFriendListResponse(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class GetFriendWorldBossResponse : ProtoBuf.Extensible
	{
		/// <summary>
		/// friendworldboss and rewardworldboss are independent lists at tags 1 and 2.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public System.Collections.Generic.List<WorldBossInfo> friendworldboss = new System.Collections.Generic.List<WorldBossInfo>();
		[ProtoBuf.ProtoMember(2)] public System.Collections.Generic.List<RewardWorldBoss> rewardworldboss = new System.Collections.Generic.List<RewardWorldBoss>();
		public GetFriendWorldBossResponse(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class GetGrowthRewardsRequest : ProtoBuf.Extensible
	{
		/// <summary>
		/// position is the only field and is omitted when 0.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public int position;
		public GetGrowthRewardsRequest(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class GetGrowthRewardsResponse : ProtoBuf.Extensible
	{
		[ProtoBuf.ProtoMember(1)] public RandReward reward;
		[ProtoBuf.ProtoMember(2)] public bool status;
		public GetGrowthRewardsResponse(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class getHelpListResponse : ProtoBuf.Extensible
	{
		/// <summary>
		/// ChatInfo is also the element type of GetPrivateChatResponse and GetPublicChatResponse.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public System.Collections.Generic.List<ChatInfo> box_list = new System.Collections.Generic.List<ChatInfo>();
		public getHelpListResponse(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class getLawChaosBattleResponse : ProtoBuf.Extensible
	{
		/// <summary>
		/// allStoryId is a long list, each element its own varint under tag 1.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public System.Collections.Generic.List<long> allStoryId = new System.Collections.Generic.List<long>();
		[ProtoBuf.ProtoMember(2)] public int allUserCount;
		[ProtoBuf.ProtoMember(3)] public int god;
		[ProtoBuf.ProtoMember(4)] public int godIntegral;
		/// <summary>
		/// isReward is an int, not a bool, so it can hold codes beyond 0 and 1.
		/// </summary>
		[ProtoBuf.ProtoMember(5)] public int isReward;
		[ProtoBuf.ProtoMember(6)] public int magic;
		[ProtoBuf.ProtoMember(7)] public int magicIntegral;
		[ProtoBuf.ProtoMember(8)] public int userCount;
		public getLawChaosBattleResponse(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class GetLuckyWheelRankRewardInfoResponse : ProtoBuf.Extensible
	{
		/// <summary>
		/// Each LuckyWheelRankReward element is written under tag 1 in list order.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public System.Collections.Generic.List<LuckyWheelRankReward> reward = new System.Collections.Generic.List<LuckyWheelRankReward>();
		public GetLuckyWheelRankRewardInfoResponse(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class GetLuckyWheelRewardRequest : ProtoBuf.Extensible
	{
		[ProtoBuf.ProtoMember(1)] public int type;
		public GetLuckyWheelRewardRequest(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class GetLuckyWheelRewardResponse : ProtoBuf.Extensible
	{
		/// <summary>
		/// code and key are ints; reward at tag 3 is a list while score_reward at tag 4 is a single
		/// RandReward that stays null when absent.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public int code;
		[ProtoBuf.ProtoMember(2)] public int key;
		[ProtoBuf.ProtoMember(3)] public System.Collections.Generic.List<RandReward> reward = new System.Collections.Generic.List<RandReward>();
		[ProtoBuf.ProtoMember(4)] public RandReward score_reward;
		public GetLuckyWheelRewardResponse(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class GetMineByIdRequest : ProtoBuf.Extensible
	{
		/// <summary>
		/// id is the only field.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public int id;
		public GetMineByIdRequest(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class GetMineByIdResponse : ProtoBuf.Extensible
	{
		/// <summary>
		/// is_battle is an int and reads 0 when not sent.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public int is_battle;
		public GetMineByIdResponse(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class GetMineByUseridResponse : ProtoBuf.Extensible
	{
		/// <summary>
		/// level and vip are ints, nickname and sociaty_name strings, and playermineinfo a list of
		/// MineLine entries.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public int level;
		[ProtoBuf.ProtoMember(2)] public string nickname;
		[ProtoBuf.ProtoMember(3)] public System.Collections.Generic.List<MineLine> playermineinfo = new System.Collections.Generic.List<MineLine>();
		[ProtoBuf.ProtoMember(4)] public string sociaty_name;
		[ProtoBuf.ProtoMember(5)] public int vip;
		public GetMineByUseridResponse(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class GetMineInfoRequest : ProtoBuf.Extensible
	{
		/// <summary>
		/// type is the only field; 0 is not sent.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public int type;
		public GetMineInfoRequest(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class GetMineInfoResponse : ProtoBuf.Extensible
	{
		/// <summary>
		/// status at tag 2 arrives beside the mineInfo list and reads 0 when absent.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public System.Collections.Generic.List<MineInfo> mineInfo = new System.Collections.Generic.List<MineInfo>();
		[ProtoBuf.ProtoMember(2)] public int status;
		public GetMineInfoResponse(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class GetMineRankRequest : ProtoBuf.Extensible
	{
		/// <summary>
		/// Same layout as GetMineInfoRequest, an int type at tag 1.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public int type;
		public GetMineRankRequest(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class GetMineRankResponse : ProtoBuf.Extensible
	{
		/// <summary>
		/// MineRank elements are nested, each length-prefixed under tag 1.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public System.Collections.Generic.List<MineRank> rank = new System.Collections.Generic.List<MineRank>();
		public GetMineRankResponse(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class GetOperRewardRequest : ProtoBuf.Extensible
	{
		/// <summary>
		/// id and reward_key are ints at tags 1 and 2.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public int id;
		[ProtoBuf.ProtoMember(2)] public int reward_key;
		public GetOperRewardRequest(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class GetOperRewardResponse : ProtoBuf.Extensible
	{
		/// <summary>
		/// Same layout as ActRewardResponse and OnceActRewardResponse: RandReward at tag 1, bool
		/// status at tag 2.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public RandReward reward;
		[ProtoBuf.ProtoMember(2)] public bool status;
		public GetOperRewardResponse(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class GetPrivateChatResponse : ProtoBuf.Extensible
	{
		/// <summary>
		/// Same layout as GetPublicChatResponse (a ChatInfo list at tag 1), so the bytes are
		/// interchangeable.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public System.Collections.Generic.List<ChatInfo> chat_info = new System.Collections.Generic.List<ChatInfo>();
		public GetPrivateChatResponse(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class GetPublicChatRequest : ProtoBuf.Extensible
	{
		/// <summary>
		/// last_time is an int, so it holds at most 2147483647 and is omitted when 0.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public int last_time;
		public GetPublicChatRequest(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class GetPublicChatResponse : ProtoBuf.Extensible
	{
		[ProtoBuf.ProtoMember(1)] public System.Collections.Generic.List<ChatInfo> chat_info = new System.Collections.Generic.List<ChatInfo>();
		public GetPublicChatResponse(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class GetPvpRankLineupRequest : ProtoBuf.Extensible
	{
		/// <summary>
		/// area int at tag 1 and user_id long at tag 2, the same layout as
		/// WorshipForPeakArenaRequest.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public int area;
		[ProtoBuf.ProtoMember(2)] public long user_id;
		public GetPvpRankLineupRequest(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class GetPvpRankLineupResponse : ProtoBuf.Extensible
	{
		/// <summary>
		/// user stays null when tag 1 is absent; LeadBoardUser is also the type of
		/// LeadBoardLineupResponse.user and LeadBoardResponse.own.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public LeadBoardUser user;
		public GetPvpRankLineupResponse(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class GetRobRankResponse : ProtoBuf.Extensible
	{
		/// <summary>
		/// RobRank elements are written in list order under tag 1.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public System.Collections.Generic.List<RobRank> rank = new System.Collections.Generic.List<RobRank>();
		public GetRobRankResponse(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class GetShopRequest : ProtoBuf.Extensible
	{
		/// <summary>
		/// Same layout as RefreshShopNewRequest, an int type at tag 1.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public int type;
		public GetShopRequest(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class getSociatyBattleRankRequest : ProtoBuf.Extensible
	{
		/// <summary>
		/// type is the only field and is omitted when 0.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public int type;
		public getSociatyBattleRankRequest(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class getSociatyBattleRankResponse : ProtoBuf.Extensible
	{
		/// <summary>
		/// The element type SociatyInfo is nested and length-prefixed per entry.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public System.Collections.Generic.List<SociatyInfo> rank = new System.Collections.Generic.List<SociatyInfo>();
		public getSociatyBattleRankResponse(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class getSociatyBattleRewardRequest : ProtoBuf.Extensible
	{
		/// <summary>
		/// dan and type are ints at tags 1 and 2.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public int dan;
		[ProtoBuf.ProtoMember(2)] public int type;
		public getSociatyBattleRewardRequest(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class getSociatyBattleRewardResponse : ProtoBuf.Extensible
	{
		[ProtoBuf.ProtoMember(1)] public SociatyBattleRewardData data;
		/// <summary>
		/// is_serial_win and is_win are ints rather than bools, so each reads 0 when absent.
		/// </summary>
		[ProtoBuf.ProtoMember(2)] public int is_serial_win;
		[ProtoBuf.ProtoMember(3)] public int is_win;
		[ProtoBuf.ProtoMember(4)] public int killNum;
		/// <summary>
		/// lineup is a repeated SociatyBattleRewardLineup at tag 5, between scalar tags; tag order
		/// in the class does not affect decoding.
		/// </summary>
		[ProtoBuf.ProtoMember(5)] public System.Collections.Generic.List<SociatyBattleRewardLineup> lineup = new System.Collections.Generic.List<SociatyBattleRewardLineup>();
		[ProtoBuf.ProtoMember(6)] public RandReward reward;
		[ProtoBuf.ProtoMember(7)] public int serialKillNum;
		[ProtoBuf.ProtoMember(8)] public int user_rank;
		[ProtoBuf.ProtoMember(9)] public int win_time;
		public getSociatyBattleRewardResponse(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class GetSociatyInfoRequest : ProtoBuf.Extensible
	{
		/// <summary>
		/// sid is the only field.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public int sid;
		public GetSociatyInfoRequest(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class GetSociatyInfoResponse : ProtoBuf.Extensible
	{
		/// <summary>
		/// all holds SociatyPlayer entries and sociatys SociatyConfig entries; sociatys has the
		/// same element type as GetAllSociatyInfoResponse.sociatys.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public System.Collections.Generic.List<SociatyPlayer> all = new System.Collections.Generic.List<SociatyPlayer>();
		[ProtoBuf.ProtoMember(2)] public System.Collections.Generic.List<SociatyConfig> sociatys = new System.Collections.Generic.List<SociatyConfig>();
		[ProtoBuf.ProtoMember(3)] public int starNum;
		public GetSociatyInfoResponse(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class GetSociatyMineInfoResponse : ProtoBuf.Extensible
	{
		/// <summary>
		/// This class is also nested inside CarAttackResponse.player_car and
		/// GetAllCarResponse.allCar, so its fourteen tags are part of those messages too. The
		/// highest tag is 14, still a one-byte key; a tag from 16 on would take two bytes.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public int area;
		[ProtoBuf.ProtoMember(2)] public int attack_hp;
		[ProtoBuf.ProtoMember(3)] public int car_id;
		[ProtoBuf.ProtoMember(4)] public int cheer_time;
		[ProtoBuf.ProtoMember(5)] public string head;
		[ProtoBuf.ProtoMember(6)] public int level;
		[ProtoBuf.ProtoMember(7)] public string name;
		[ProtoBuf.ProtoMember(8)] public int order;
		[ProtoBuf.ProtoMember(9)] public int skill;
		[ProtoBuf.ProtoMember(10)] public int skill_hp;
		[ProtoBuf.ProtoMember(11)] public int sociaty_id;
		[ProtoBuf.ProtoMember(12)] public string sociaty_name;
		/// <summary>
		/// start_time and cheer_time are ints, so each holds at most 2147483647.
		/// </summary>
		[ProtoBuf.ProtoMember(13)] public int start_time;
		[ProtoBuf.ProtoMember(14)] public int user_id;
		public GetSociatyMineInfoResponse(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class GetSociatyTableResponse : ProtoBuf.Extensible
	{
		/// <summary>
		/// Same tag 1 list as AddApplyResponse.apply_sociaty_id, but without the error field;
		/// AddApplyResponse bytes decoded here keep error as extension data.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public System.Collections.Generic.List<int> apply_sociaty_id = new System.Collections.Generic.List<int>();
		public GetSociatyTableResponse(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class GetTreeRewardRequest : ProtoBuf.Extensible
	{
		/// <summary>
		/// num is the only field.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public int num;
		public GetTreeRewardRequest(){}
	}
}

namespace Card2pb
{
	/// <summary>
	/// The heroes of both sides of the guild war field (one marching marker each).
	/// </summary>
	[ProtoBuf.ProtoContract]
	public class getUserCardsResponse : ProtoBuf.Extensible
	{
		/// <summary>
		/// opponentcards and usercards share the element type CardBaseInfo, so only their tags, 1
		/// and 2, tell the sides apart when decoding.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public System.Collections.Generic.List<CardBaseInfo> opponentcards = new System.Collections.Generic.List<CardBaseInfo>();
		[ProtoBuf.ProtoMember(2)] public System.Collections.Generic.List<CardBaseInfo> usercards = new System.Collections.Generic.List<CardBaseInfo>();
		public getUserCardsResponse(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class GetWorldBossRequest : ProtoBuf.Extensible
	{
		/// <summary>
		/// playerid is an int, where several other messages use a long id.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public int playerid;
		public GetWorldBossRequest(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class GetWorldBossResponse : ProtoBuf.Extensible
	{
		/// <summary>
		/// worldboss is a single WorldBossInfo, the same type as the elements of
		/// GetFriendWorldBossResponse.friendworldboss, and stays null when absent.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public WorldBossInfo worldboss;
		public GetWorldBossResponse(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class GiveupMineRequest : ProtoBuf.Extensible
	{
		/// <summary>
		/// id is the only field.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public int id;
		public GiveupMineRequest(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class GoldRushStoryCrossRequest : ProtoBuf.Extensible
	{
		/// <summary>
		/// gold and wave are ints; sign is a string sent beside them and is null when unset.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public int gold;
		[ProtoBuf.ProtoMember(2)] public string sign;
		[ProtoBuf.ProtoMember(3)] public int wave;
		public GoldRushStoryCrossRequest(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class GoldRushStoryCrossResponse : ProtoBuf.Extensible
	{
		/// <summary>
		/// exp_num, gold, max_wave and wave are ints defaulting to 0, and status reads false when
		/// absent.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public int exp_num;
		[ProtoBuf.ProtoMember(2)] public int gold;
		[ProtoBuf.ProtoMember(3)] public int max_wave;
		[ProtoBuf.ProtoMember(4)] public bool status;
		[ProtoBuf.ProtoMember(5)] public int wave;
		public GoldRushStoryCrossResponse(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class InstituteLevelUpRequest : ProtoBuf.Extensible
	{
		/// <summary>
		/// skillid and type are ints at tags 1 and 2.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public int skillid;
		[ProtoBuf.ProtoMember(2)] public int type;
		public InstituteLevelUpRequest(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class IssueMigrationRequest : ProtoBuf.Extensible
	{
		/// <summary>
		/// user_id is an int here, unlike the long user_id of the leaderboard requests.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public int user_id;
		public IssueMigrationRequest(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class IssueMigrationResponse : ProtoBuf.Extensible
	{
		/// <summary>
		/// migration_id is a string at tag 2 here, while ExecuteMigrationRequest and
		/// RegistMigrationRequest carry it at tag 1; the tag is per message, so the shared name
		/// does not share a slot.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public int error_code;
		[ProtoBuf.ProtoMember(2)] public string migration_id;
		public IssueMigrationResponse(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class JewelLevelUpRequset : ProtoBuf.Extensible
	{
		/// <summary>
		/// jewel_ids holds several ids in one string, with jewel_num as a separate int; the
		/// serializer does not check that they agree.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public int equip_id;
		[ProtoBuf.ProtoMember(2)] public string jewel_ids;
		[ProtoBuf.ProtoMember(3)] public int jewel_num;
		public JewelLevelUpRequset(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class LeadBoardLineupRequest : ProtoBuf.Extensible
	{
		/// <summary>
		/// kind takes tag 2 here, pushing user_id to tag 3, whereas GetPvpRankLineupRequest has
		/// user_id at tag 2; the two requests cannot be decoded as each other.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public int area;
		[ProtoBuf.ProtoMember(2)] public int kind;
		[ProtoBuf.ProtoMember(3)] public long user_id;
		public LeadBoardLineupRequest(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class LeadBoardLineupResponse : ProtoBuf.Extensible
	{
		/// <summary>
		/// Same layout as GetPvpRankLineupResponse, a LeadBoardUser at tag 1.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public LeadBoardUser user;
		public LeadBoardLineupResponse(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class LeadBoardRequest : ProtoBuf.Extensible
	{
		/// <summary>
		/// kind is the only field.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public int kind;
		public LeadBoardRequest(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class LeadBoardResponse : ProtoBuf.Extensible
	{
		/// <summary>
		/// own is a single LeadBoardUser at tag 1 and users a list of the same type at tag 2; own
		/// is null when absent.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public LeadBoardUser own;
		[ProtoBuf.ProtoMember(2)] public System.Collections.Generic.List<LeadBoardUser> users = new System.Collections.Generic.List<LeadBoardUser>();
		public LeadBoardResponse(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class LoginRequest : ProtoBuf.Extensible
	{
		/// <summary>
		/// All seven fields are strings; each one left null is simply not written.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public string device_token;
		[ProtoBuf.ProtoMember(2)] public string language;
		[ProtoBuf.ProtoMember(3)] public string name;
		[ProtoBuf.ProtoMember(4)] public string password;
		[ProtoBuf.ProtoMember(5)] public string platform;
		[ProtoBuf.ProtoMember(6)] public string platform_id;
		[ProtoBuf.ProtoMember(7)] public string verify_string;
		public LoginRequest(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class LoginResponse : ProtoBuf.Extensible
	{
		/// <summary>
		/// status takes tag 1 ahead of the other fields; session is at tag 8 and uid at tag 9,
		/// unlike RegisterResponse, which puts session at 1 and uid at 3.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public bool status;
		[ProtoBuf.ProtoMember(2)] public string access_token;
		/// <summary>
		/// area_info starts empty and gains one AreaInfo per tag 3 entry decoded.
		/// </summary>
		[ProtoBuf.ProtoMember(3)] public System.Collections.Generic.List<AreaInfo> area_info = new System.Collections.Generic.List<AreaInfo>();
		[ProtoBuf.ProtoMember(4)] public bool is_bind;
		[ProtoBuf.ProtoMember(5)] public string last_login_area;
		/// <summary>
		/// notice stays null when absent.
		/// </summary>
		[ProtoBuf.ProtoMember(6)] public Notice notice;
		[ProtoBuf.ProtoMember(7)] public string platform_id;
		[ProtoBuf.ProtoMember(8)] public string session;
		[ProtoBuf.ProtoMember(9)] public int uid;
		public LoginResponse(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class MaildelRequest : ProtoBuf.Extensible
	{
		/// <summary>
		/// mail_id is an int at tag 1, like MailRewardReceiveRequest.mail_id.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public int mail_id;
		public MaildelRequest(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class MailInfoRequest : ProtoBuf.Extensible
	{
		/// <summary>
		/// page and way are ints; page 0 is not written.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public int page;
		[ProtoBuf.ProtoMember(2)] public int way;
		public MailInfoRequest(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class MailInfoResponse : ProtoBuf.Extensible
	{
		/// <summary>
		/// user_mail entries are nested UserMail messages, in list order.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public System.Collections.Generic.List<UserMail> user_mail = new System.Collections.Generic.List<UserMail>();
		public MailInfoResponse(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class MailRewardReceiveRequest : ProtoBuf.Extensible
	{
		/// <summary>
		/// The request names one mail_id, while the response returns a mailids list, so the reply
		/// can cover more ids than the request names.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public int mail_id;
		public MailRewardReceiveRequest(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class MailRewardReceiveResponse : ProtoBuf.Extensible
	{
		/// <summary>
		/// mailids, reward and status are independent; reward may be null while mailids holds
		/// entries.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public System.Collections.Generic.List<int> mailids = new System.Collections.Generic.List<int>();
		[ProtoBuf.ProtoMember(2)] public RandReward reward;
		[ProtoBuf.ProtoMember(3)] public int status;
		public MailRewardReceiveResponse(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class newBattleRequest : ProtoBuf.Extensible
	{
		/// <summary>
		/// is_vs_user and is_win are ints, and player is a list of ChallengeCard entries.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public long enemy_id;
		[ProtoBuf.ProtoMember(2)] public int is_vs_user;
		[ProtoBuf.ProtoMember(3)] public int is_win;
		[ProtoBuf.ProtoMember(4)] public System.Collections.Generic.List<ChallengeCard> player = new System.Collections.Generic.List<ChallengeCard>();
		[ProtoBuf.ProtoMember(5)] public int time;
		public newBattleRequest(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class newBattleResponse : ProtoBuf.Extensible
	{
		/// <summary>
		/// construct sits at tag 1 here and in newSociatyBattleResponse. Bytes of this class
		/// decoded as newSociatyBattleResponse keep construct and hold hurt and morale as extension
		/// data.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public int construct;
		[ProtoBuf.ProtoMember(2)] public int hurt;
		[ProtoBuf.ProtoMember(3)] public int morale;
		public newBattleResponse(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class newSociatyBattleResponse : ProtoBuf.Extensible
	{
		/// <summary>
		/// Only construct is declared; see newBattleResponse for the shared tag 1.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public int construct;
		public newSociatyBattleResponse(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class OccupyMineRequest : ProtoBuf.Extensible
	{
		/// <summary>
		/// enemy_id is a long, while id, line_id and victory are ints.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public long enemy_id;
		[ProtoBuf.ProtoMember(2)] public int id;
		[ProtoBuf.ProtoMember(3)] public int line_id;
		[ProtoBuf.ProtoMember(4)] public int victory;
		public OccupyMineRequest(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class OccupyMineResponse : ProtoBuf.Extensible
	{
		/// <summary>
		/// status is the only field.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public int status;
		public OccupyMineResponse(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class OnceActRewardRequest : ProtoBuf.Extensible
	{
		/// <summary>
		/// Same layout as ActRewardRequest, an int id at tag 1.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public int id;
		public OnceActRewardRequest(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class OnceActRewardResponse : ProtoBuf.Extensible
	{
		/// <summary>
		/// Same layout as ActRewardResponse.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public RandReward reward;
		[ProtoBuf.ProtoMember(2)] public bool status;
		public OnceActRewardResponse(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class PeakArenaRankResponse : ProtoBuf.Extensible
	{
		/// <summary>
		/// error at tag 1 comes before the player list at tag 2.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public int error;
		[ProtoBuf.ProtoMember(2)] public System.Collections.Generic.List<PlayerContainer> player = new System.Collections.Generic.List<PlayerContainer>();
		public PeakArenaRankResponse(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class PledgerResponse : ProtoBuf.Extensible
	{
		/// <summary>
		/// No members; the body is empty.
		/// </summary>
		public PledgerResponse(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class PresentationResponse : ProtoBuf.Extensible
	{
		/// <summary>
		/// arr holds Presentation entries under tag 1, in list order.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public System.Collections.Generic.List<Presentation> arr = new System.Collections.Generic.List<Presentation>();
		public PresentationResponse(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class processApplyListRequest : ProtoBuf.Extensible
	{
		/// <summary>
		/// f_id is a long and verify a bool; verify = false adds no bytes.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public long f_id;
		[ProtoBuf.ProtoMember(2)] public bool verify;
		public processApplyListRequest(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class ProtectMineRequset : ProtoBuf.Extensible
	{
		/// <summary>
		/// id is the only field.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public int id;
		public ProtectMineRequset(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class PublicErrorCodeResponse : ProtoBuf.Extensible
	{
		/// <summary>
		/// PublicErrorCodeResponse, PublicIntResponse and PublicResponse each hold one varint at
		/// tag 1, so their bytes are interchangeable: error 1 encodes as 08 01, which
		/// PublicResponse reads as status true.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public int error;
		public PublicErrorCodeResponse(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class PublicIntResponse : ProtoBuf.Extensible
	{
		/// <summary>
		/// An int status here can carry codes above 1, which PublicResponse's bool cannot hold.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public int status;
		public PublicIntResponse(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class PublicResponse : ProtoBuf.Extensible
	{
		/// <summary>
		/// A bool status; false produces an empty body.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public bool status;
		public PublicResponse(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class PvpFightRecordResponse : ProtoBuf.Extensible
	{
		/// <summary>
		/// info entries are nested PvpFightRecordContainer messages.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public System.Collections.Generic.List<PvpFightRecordContainer> info = new System.Collections.Generic.List<PvpFightRecordContainer>();
		public PvpFightRecordResponse(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class PvpRandRewardResponse : ProtoBuf.Extensible
	{
		/// <summary>
		/// pvp_rand_card holds UserCard entries, and status at tag 2 reads false when absent.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public System.Collections.Generic.List<UserCard> pvp_rand_card = new System.Collections.Generic.List<UserCard>();
		[ProtoBuf.ProtoMember(2)] public bool status;
		public PvpRandRewardResponse(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class PvpRankResponse : ProtoBuf.Extensible
	{
		/// <summary>
		/// Same layout as the player list of comeInfoBattleResponse, at tag 1.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public System.Collections.Generic.List<PlayerContainer> player = new System.Collections.Generic.List<PlayerContainer>();
		public PvpRankResponse(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class PvpRequest : ProtoBuf.Extensible
	{
		[ProtoBuf.ProtoMember(1)] public int area;
		/// <summary>
		/// player_id is a long and victory a bool here, while RobPvpBattleRequest uses int for
		/// both; both are varints, so a true bool and an int 1 have the same bytes.
		/// </summary>
		[ProtoBuf.ProtoMember(2)] public long player_id;
		[ProtoBuf.ProtoMember(3)] public bool victory;
		public PvpRequest(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class PvpScoreCrossRequest : ProtoBuf.Extensible
	{
		[ProtoBuf.ProtoMember(1)] public int area;
		/// <summary>
		/// enemyid is an int here but a long enemy_id in other battle requests.
		/// </summary>
		[ProtoBuf.ProtoMember(2)] public int enemyid;
		[ProtoBuf.ProtoMember(3)] public int type;
		public PvpScoreCrossRequest(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class RandPvpScoreRequest : ProtoBuf.Extensible
	{
		/// <summary>
		/// type is the only field.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public int type;
		public RandPvpScoreRequest(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class RandPvpScoreResponse : ProtoBuf.Extensible
	{
		/// <summary>
		/// area, dan, fight_point, id and level are ints, area_name and name strings, and userCard
		/// a list of UserCardData.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public int area;
		[ProtoBuf.ProtoMember(2)] public string area_name;
		[ProtoBuf.ProtoMember(3)] public int dan;
		[ProtoBuf.ProtoMember(4)] public int fight_point;
		[ProtoBuf.ProtoMember(5)] public int id;
		[ProtoBuf.ProtoMember(6)] public int level;
		[ProtoBuf.ProtoMember(7)] public string name;
		[ProtoBuf.ProtoMember(8)] public System.Collections.Generic.List<UserCardData> userCard = new System.Collections.Generic.List<UserCardData>();
		public RandPvpScoreResponse(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class receiveAllPhysicalRequest : ProtoBuf.Extensible
	{
		/// <summary>
		/// f_id_list is a long list, each id its own varint.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public System.Collections.Generic.List<long> f_id_list = new System.Collections.Generic.List<long>();
		public receiveAllPhysicalRequest(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class receiveAllPhysicalResponse : ProtoBuf.Extensible
	{
		/// <summary>
		/// f_id_list and status_list are separate lists; the serializer keeps each in order but
		/// does not check that their lengths match.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public System.Collections.Generic.List<long> f_id_list = new System.Collections.Generic.List<long>();
		[ProtoBuf.ProtoMember(2)] public System.Collections.Generic.List<int> status_list = new System.Collections.Generic.List<int>();
		public receiveAllPhysicalResponse(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class receiveBoxRewardResponse : ProtoBuf.Extensible
	{
		/// <summary>
		/// reward is the only field and null when absent.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public RandReward reward;
		public receiveBoxRewardResponse(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class ReceiveMineRewardRequest : ProtoBuf.Extensible
	{
		/// <summary>
		/// id is the only field.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public int id;
		public ReceiveMineRewardRequest(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class ReceiveMineRewardResponse : ProtoBuf.Extensible
	{
		/// <summary>
		/// mine_reward stays null when tag 1 is absent.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public RandReward mine_reward;
		public ReceiveMineRewardResponse(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class receivePhysicalRequest : ProtoBuf.Extensible
	{
		/// <summary>
		/// Same layout as sendPhysicalRequest, a long f_id at tag 1.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public long f_id;
		public receivePhysicalRequest(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class RefreshShopNewRequest : ProtoBuf.Extensible
	{
		/// <summary>
		/// Same layout as GetShopRequest.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public int type;
		public RefreshShopNewRequest(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class RegisterRequest : ProtoBuf.Extensible
	{
		/// <summary>
		/// All seven fields are strings, each omitted when null.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public string app_version;
		[ProtoBuf.ProtoMember(2)] public string device_id;
		[ProtoBuf.ProtoMember(3)] public string deviceinfo;
		[ProtoBuf.ProtoMember(4)] public string language;
		[ProtoBuf.ProtoMember(5)] public string name;
		[ProtoBuf.ProtoMember(6)] public string password;
		[ProtoBuf.ProtoMember(7)] public string platform;
		public RegisterRequest(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class RegisterResponse : ProtoBuf.Extensible
	{
		/// <summary>
		/// session at tag 1, status at tag 2 and uid at tag 3; the tags differ from LoginResponse,
		/// so a decoder must use the class matching the call.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public string session;
		[ProtoBuf.ProtoMember(2)] public bool status;
		[ProtoBuf.ProtoMember(3)] public int uid;
		public RegisterResponse(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class RegistMigrationRequest : ProtoBuf.Extensible
	{
		/// <summary>
		/// Unlike ExecuteMigrationRequest, this has no platform field and user_id sits at tag 3.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public string migration_id;
		[ProtoBuf.ProtoMember(2)] public string migration_pw;
		[ProtoBuf.ProtoMember(3)] public int user_id;
		public RegistMigrationRequest(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class RegistMigrationResponse : ProtoBuf.Extensible
	{
		/// <summary>
		/// error_code is the only field, so an error_code of 0 gives an empty body.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public int error_code;
		public RegistMigrationResponse(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class replaceNameRequest : ProtoBuf.Extensible
	{
		/// <summary>
		/// The capitalised field name Name has no effect on the wire, which carries only tag 1.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public string Name;
		public replaceNameRequest(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class ResetEliteRequest : ProtoBuf.Extensible
	{
		/// <summary>
		/// storyid is the only field.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public int storyid;
		public ResetEliteRequest(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class RobPvpBattleRequest : ProtoBuf.Extensible
	{
		/// <summary>
		/// player_id and victory are ints here; compare PvpRequest, where they are a long and a
		/// bool.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public int player_id;
		[ProtoBuf.ProtoMember(2)] public int victory;
		public RobPvpBattleRequest(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class RobPvpBattleResponse : ProtoBuf.Extensible
	{
		/// <summary>
		/// addStarNum reads 0 and reward null when absent.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public int addStarNum;
		[ProtoBuf.ProtoMember(2)] public RandReward reward;
		public RobPvpBattleResponse(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class ScorePvpBattleRequest : ProtoBuf.Extensible
	{
		/// <summary>
		/// area, battle_type, enemyid and victory are ints at tags 1 to 4.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public int area;
		[ProtoBuf.ProtoMember(2)] public int battle_type;
		[ProtoBuf.ProtoMember(3)] public int enemyid;
		[ProtoBuf.ProtoMember(4)] public int victory;
		public ScorePvpBattleRequest(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class ScorePvpBattleResponse : ProtoBuf.Extensible
	{
		/// <summary>
		/// winning_streak_reward is null unless tag 3 is present.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public int add_score;
		[ProtoBuf.ProtoMember(2)] public int status;
		[ProtoBuf.ProtoMember(3)] public RandReward winning_streak_reward;
		public ScorePvpBattleResponse(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class scorePvpGroupRankRequest : ProtoBuf.Extensible
	{
		/// <summary>
		/// type is the only field.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public int type;
		public scorePvpGroupRankRequest(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class scorePvpGroupRankResponse : ProtoBuf.Extensible
	{
		/// <summary>
		/// scorepvprankdata is a PlayerContainer list, and status at tag 2 is a bool.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public System.Collections.Generic.List<PlayerContainer> scorepvprankdata = new System.Collections.Generic.List<PlayerContainer>();
		[ProtoBuf.ProtoMember(2)] public bool status;
		public scorePvpGroupRankResponse(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class SelectAreaRequest : ProtoBuf.Extensible
	{
		/// <summary>
		/// session is a string and uid an int, the same types as LoginResponse.session and
		/// LoginResponse.uid.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public int area;
		[ProtoBuf.ProtoMember(2)] public string deviceinfo;
		[ProtoBuf.ProtoMember(3)] public string session;
		[ProtoBuf.ProtoMember(4)] public int uid;
		public SelectAreaRequest(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class SelectAreaResponse : ProtoBuf.Extensible
	{
		/// <summary>
		/// random_nickname is null when absent.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public string random_nickname;
		public SelectAreaResponse(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class sendAllPhysicalRequest : ProtoBuf.Extensible
	{
		/// <summary>
		/// Same layout as receiveAllPhysicalRequest, a long list at tag 1.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public System.Collections.Generic.List<long> f_id_list = new System.Collections.Generic.List<long>();
		public sendAllPhysicalRequest(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class sendAllPhysicalResponse : ProtoBuf.Extensible
	{
		/// <summary>
		/// Same layout as receiveAllPhysicalResponse; the two lists are not checked against each
		/// other.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public System.Collections.Generic.List<long> f_id_list = new System.Collections.Generic.List<long>();
		[ProtoBuf.ProtoMember(2)] public System.Collections.Generic.List<int> status_list = new System.Collections.Generic.List<int>();
		public sendAllPhysicalResponse(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class sendPhysicalRequest : ProtoBuf.Extensible
	{
		/// <summary>
		/// Same layout as receivePhysicalRequest.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public long f_id;
		public sendPhysicalRequest(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class SendSociatyMailRequest : ProtoBuf.Extensible
	{
		/// <summary>
		/// content and title are strings, each omitted when null.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public string content;
		[ProtoBuf.ProtoMember(2)] public string title;
		public SendSociatyMailRequest(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class SetAutoAcceptRequest : ProtoBuf.Extensible
	{
		/// <summary>
		/// accept_level and auto_accept are ints; auto_accept 0 is not written.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public int accept_level;
		[ProtoBuf.ProtoMember(2)] public int auto_accept;
		public SetAutoAcceptRequest(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class SetEquipWashRequset : ProtoBuf.Extensible
	{
		/// <summary>
		/// equip_id and type are ints at tags 1 and 2.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public int equip_id;
		[ProtoBuf.ProtoMember(2)] public int type;
		public SetEquipWashRequset(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class SetEquipWashResponse : ProtoBuf.Extensible
	{
		/// <summary>
		/// No members; the body is empty.
		/// </summary>
		public SetEquipWashResponse(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class shareFaceBookRequest : ProtoBuf.Extensible
	{
		/// <summary>
		/// id is the only field.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public int id;
		public shareFaceBookRequest(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class shareFaceBookResponse : ProtoBuf.Extensible
	{
		/// <summary>
		/// Same single bool layout as PublicResponse.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public bool status;
		public shareFaceBookResponse(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class SignInRequest : ProtoBuf.Extensible
	{
		/// <summary>
		/// The enum gives names to the values of type, but type is a plain int, so the enum reaches
		/// the wire only through a cast: SIGN as 1, REMEDY as 2.
		/// </summary>
		public enum Type { SIGN = 1, REMEDY = 2 }
		[ProtoBuf.ProtoMember(1)] public int num;
		/// <summary>
		/// With type 0, which matches neither enum member, nothing is written for tag 2.
		/// </summary>
		[ProtoBuf.ProtoMember(2)] public int type;
		public SignInRequest(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class SignInResponse : ProtoBuf.Extensible
	{
		/// <summary>
		/// Same single bool layout as PublicResponse.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public bool status;
		public SignInResponse(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class SociatyBattleRankRequest : ProtoBuf.Extensible
	{
		/// <summary>
		/// is_week is an int, not a bool.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public int is_week;
		public SociatyBattleRankRequest(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class SociatyBattleRankResponse : ProtoBuf.Extensible
	{
		/// <summary>
		/// self has the same type as the elements of info but is a separate field at tag 2, null
		/// when absent.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public System.Collections.Generic.List<SociatyBattleRankSociatyInfo> info = new System.Collections.Generic.List<SociatyBattleRankSociatyInfo>();
		[ProtoBuf.ProtoMember(2)] public SociatyBattleRankSociatyInfo self;
		[ProtoBuf.ProtoMember(3)] public bool status;
		public SociatyBattleRankResponse(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class SociatyBattleRefreshPlayerRequest : ProtoBuf.Extensible
	{
		/// <summary>
		/// need_refresh is an int and omitted when 0.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public int need_refresh;
		public SociatyBattleRefreshPlayerRequest(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class SociatyBattleRefreshPlayerResponse : ProtoBuf.Extensible
	{
		/// <summary>
		/// construct, error, morale and winning_streak are ints defaulting to 0.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public int construct;
		[ProtoBuf.ProtoMember(2)] public int error;
		[ProtoBuf.ProtoMember(3)] public int morale;
		[ProtoBuf.ProtoMember(4)] public int winning_streak;
		public SociatyBattleRefreshPlayerResponse(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class SociatyBattleRequest : ProtoBuf.Extensible
	{
		/// <summary>
		/// enemy_id is a long, and the four flags and amounts after it are ints.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public long enemy_id;
		[ProtoBuf.ProtoMember(2)] public int full_damage_for_dragon;
		[ProtoBuf.ProtoMember(3)] public int is_vs_user;
		[ProtoBuf.ProtoMember(4)] public int is_win;
		[ProtoBuf.ProtoMember(5)] public int use_bomb;
		public SociatyBattleRequest(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class SociatyBattleResponse : ProtoBuf.Extensible
	{
		/// <summary>
		/// construct is at tag 1 as in newBattleResponse, but morale is at tag 4 here and tag 3
		/// there, so the two do not decode as each other.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public int construct;
		[ProtoBuf.ProtoMember(2)] public int damage;
		[ProtoBuf.ProtoMember(3)] public int error;
		[ProtoBuf.ProtoMember(4)] public int morale;
		public SociatyBattleResponse(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class SociatyBattleUpdateRequest : ProtoBuf.Extensible
	{
		/// <summary>
		/// time is the only field.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public int time;
		public SociatyBattleUpdateRequest(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class SociatyEverydayRewardResponse : ProtoBuf.Extensible
	{
		/// <summary>
		/// reward is the only field and null when absent.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public RandReward reward;
		public SociatyEverydayRewardResponse(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class SpeedupMineRequset : ProtoBuf.Extensible
	{
		/// <summary>
		/// id is the only field.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public int id;
		public SpeedupMineRequset(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class StoryCleanRequest : ProtoBuf.Extensible
	{
		/// <summary>
		/// count and story_id are ints at tags 1 and 2.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public int count;
		[ProtoBuf.ProtoMember(2)] public int story_id;
		public StoryCleanRequest(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class StoryCleanResponse : ProtoBuf.Extensible
	{
		/// <summary>
		/// act is at tag 1 and reward at tag 4 as in CrossStoryResponse, but double_reward sits at
		/// tag 2 here and tag 3 there, so the two cannot share a decoder even though their field
		/// names overlap.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public System.Collections.Generic.List<int> act = new System.Collections.Generic.List<int>();
		[ProtoBuf.ProtoMember(2)] public System.Collections.Generic.List<int> double_reward = new System.Collections.Generic.List<int>();
		[ProtoBuf.ProtoMember(3)] public RandReward otherReward;
		[ProtoBuf.ProtoMember(4)] public System.Collections.Generic.List<RandReward> reward = new System.Collections.Generic.List<RandReward>();
		[ProtoBuf.ProtoMember(5)] public bool status;
		public StoryCleanResponse(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class SuperDrawCardRequest : ProtoBuf.Extensible
	{
		/// <summary>
		/// Like DrawCardRequest without id, which shifts type to tag 3 here from tag 4 there.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public int count;
		[ProtoBuf.ProtoMember(2)] public bool free;
		[ProtoBuf.ProtoMember(3)] public int type;
		public SuperDrawCardRequest(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class SuperDrawCardResponse : ProtoBuf.Extensible
	{
		/// <summary>
		/// position is an int list and reward a RandReward list; their lengths are not tied
		/// together by the type.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public System.Collections.Generic.List<int> position = new System.Collections.Generic.List<int>();
		[ProtoBuf.ProtoMember(2)] public System.Collections.Generic.List<RandReward> reward = new System.Collections.Generic.List<RandReward>();
		[ProtoBuf.ProtoMember(3)] public bool status;
		public SuperDrawCardResponse(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class SystemRequest : ProtoBuf.Extensible
	{
		/// <summary>
		/// All six fields are strings, each omitted when null.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public string app_version;
		[ProtoBuf.ProtoMember(2)] public string channelid;
		[ProtoBuf.ProtoMember(3)] public string gameid;
		[ProtoBuf.ProtoMember(4)] public string name;
		[ProtoBuf.ProtoMember(5)] public string password;
		[ProtoBuf.ProtoMember(6)] public string platform;
		public SystemRequest(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class SystemResponse : ProtoBuf.Extensible
	{
		/// <summary>
		/// All the int fields here read 0 when the server omits them, so a reader cannot tell a
		/// zero from a missing value.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public string client_version;
		[ProtoBuf.ProtoMember(2)] public int config_version;
		[ProtoBuf.ProtoMember(3)] public string data_package_url;
		[ProtoBuf.ProtoMember(4)] public string download_url;
		[ProtoBuf.ProtoMember(5)] public int equip_version;
		[ProtoBuf.ProtoMember(6)] public string error_message;
		[ProtoBuf.ProtoMember(7)] public int gbase_version;
		[ProtoBuf.ProtoMember(8)] public int packet_size;
		[ProtoBuf.ProtoMember(9)] public int packet_version;
		[ProtoBuf.ProtoMember(10)] public bool review;
		[ProtoBuf.ProtoMember(11)] public int reward_version;
		[ProtoBuf.ProtoMember(12)] public int sign_version;
		[ProtoBuf.ProtoMember(13)] public int story_version;
		public SystemResponse(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class TransferRequest : ProtoBuf.Extensible
	{
		/// <summary>
		/// sourceId, targetId and type are ints at tags 1 to 3.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public int sourceId;
		[ProtoBuf.ProtoMember(2)] public int targetId;
		[ProtoBuf.ProtoMember(3)] public int type;
		public TransferRequest(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class UpdateEquipGoodsLevelRequest : ProtoBuf.Extensible
	{
		/// <summary>
		/// equip_array holds GoodsIds entries, and user_goods_id is a separate int at tag 2.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public System.Collections.Generic.List<GoodsIds> equip_array = new System.Collections.Generic.List<GoodsIds>();
		[ProtoBuf.ProtoMember(2)] public int user_goods_id;
		public UpdateEquipGoodsLevelRequest(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class UpdateEquipGoodsLevelResponse : ProtoBuf.Extensible
	{
		/// <summary>
		/// goods stays null when tag 1 is absent.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public UserEquipGoods goods;
		[ProtoBuf.ProtoMember(2)] public int status;
		public UpdateEquipGoodsLevelResponse(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class updateNewBattleRequest : ProtoBuf.Extensible
	{
		/// <summary>
		/// status is an int in this request.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public int status;
		public updateNewBattleRequest(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class updateNewBattleResponse : ProtoBuf.Extensible
	{
		/// <summary>
		/// dieRefreah is a long, so it takes more varint bytes only as its value grows.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public long dieRefreah;
		/// <summary>
		/// The field has the same name as its element type leftNotice; C# resolves the type in the
		/// generic argument.
		/// </summary>
		[ProtoBuf.ProtoMember(2)] public System.Collections.Generic.List<leftNotice> leftNotice = new System.Collections.Generic.List<leftNotice>();
		[ProtoBuf.ProtoMember(3)] public string notice;
		public updateNewBattleResponse(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class updatePvpMatchResponse : ProtoBuf.Extensible
	{
		/// <summary>
		/// chestReward is the only field.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public RandReward chestReward;
		public updatePvpMatchResponse(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class UpStarRequest : ProtoBuf.Extensible
	{
		/// <summary>
		/// equip_id and is_zhufushi are ints at tags 1 and 2.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public int equip_id;
		[ProtoBuf.ProtoMember(2)] public int is_zhufushi;
		public UpStarRequest(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class UseItemRequest : ProtoBuf.Extensible
	{
		/// <summary>
		/// uselist holds its contents in one string; any format within it is agreed between the two
		/// ends, not by the serializer.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public string uselist;
		public UseItemRequest(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class UseItemResponse : ProtoBuf.Extensible
	{
		/// <summary>
		/// Same layout as ActRewardResponse.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public RandReward reward;
		[ProtoBuf.ProtoMember(2)] public bool status;
		public UseItemResponse(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class VerifyPayRequest : ProtoBuf.Extensible
	{
		/// <summary>
		/// order, platform and verify_string are strings, each omitted when null.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public string order;
		[ProtoBuf.ProtoMember(2)] public string platform;
		[ProtoBuf.ProtoMember(3)] public string verify_string;
		public VerifyPayRequest(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class VerifyPayResponse : ProtoBuf.Extensible
	{
		/// <summary>
		/// gem and status are ints, both 0 when absent.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public int gem;
		[ProtoBuf.ProtoMember(2)] public int status;
		public VerifyPayResponse(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class WashNewRequest : ProtoBuf.Extensible
	{
		/// <summary>
		/// equip_id is the only field.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public int equip_id;
		public WashNewRequest(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class WashNewResponse : ProtoBuf.Extensible
	{
		/// <summary>
		/// No members; the body is empty.
		/// </summary>
		public WashNewResponse(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class WaterTreeRequest : ProtoBuf.Extensible
	{
		/// <summary>
		/// type is the only field.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public int type;
		public WaterTreeRequest(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class WaterTreeResponse : ProtoBuf.Extensible
	{
		/// <summary>
		/// The four RandReward fields are independent, each null unless its own tag is present.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public RandReward levelup_reward;
		[ProtoBuf.ProtoMember(2)] public RandReward normal_reward;
		[ProtoBuf.ProtoMember(3)] public int status;
		[ProtoBuf.ProtoMember(4)] public RandReward super_reward;
		[ProtoBuf.ProtoMember(5)] public RandReward surprise_reward;
		[ProtoBuf.ProtoMember(6)] public int water_type;
		public WaterTreeResponse(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class WorldBossBattleRequest : ProtoBuf.Extensible
	{
		/// <summary>
		/// attack, player_id and type are ints at tags 1 to 3.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public int attack;
		[ProtoBuf.ProtoMember(2)] public int player_id;
		[ProtoBuf.ProtoMember(3)] public int type;
		public WorldBossBattleRequest(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class WorldBossBattleResponse : ProtoBuf.Extensible
	{
		/// <summary>
		/// first_knife_reward is at tag 2 here but tag 1 in WorldBossRewardResponse, so these two
		/// classes do not decode as each other.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public int add_score;
		[ProtoBuf.ProtoMember(2)] public RandReward first_knife_reward;
		[ProtoBuf.ProtoMember(3)] public RandReward kill_reward;
		[ProtoBuf.ProtoMember(4)] public RandReward mvp_reward;
		[ProtoBuf.ProtoMember(5)] public RandReward sun_reward;
		public WorldBossBattleResponse(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class WorldBossCrossRequest : ProtoBuf.Extensible
	{
		/// <summary>
		/// player_id and type are ints at tags 1 and 2.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public int player_id;
		[ProtoBuf.ProtoMember(2)] public int type;
		public WorldBossCrossRequest(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class WorldBossRewardRequest : ProtoBuf.Extensible
	{
		/// <summary>
		/// boss_type is a string, not an int code.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public string boss_type;
		public WorldBossRewardRequest(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class WorldBossRewardResponse : ProtoBuf.Extensible
	{
		/// <summary>
		/// Three RandReward fields at tags 1 to 3, each null when absent.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public RandReward first_knife_reward;
		[ProtoBuf.ProtoMember(2)] public RandReward mvp_reward;
		[ProtoBuf.ProtoMember(3)] public RandReward sun_reward;
		public WorldBossRewardResponse(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class WorshipForPeakArenaRequest : ProtoBuf.Extensible
	{
		/// <summary>
		/// Same layout as GetPvpRankLineupRequest.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public int area;
		[ProtoBuf.ProtoMember(2)] public long user_id;
		public WorshipForPeakArenaRequest(){}
	}
}

namespace Card2pb
{
	[ProtoBuf.ProtoContract]
	public class WorshipForPeakArenaResponse : ProtoBuf.Extensible
	{
		/// <summary>
		/// error reads 0 and reward null when absent.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public int error;
		[ProtoBuf.ProtoMember(2)] public RandReward reward;
		public WorshipForPeakArenaResponse(){}
	}
}

namespace Card2pb
{
	/// <summary>
	/// Envelope of every HTTP answer (read by JPParser): an error word, the endpoint's message and
	/// the player's changed data.
	/// </summary>
	[ProtoBuf.ProtoContract]
	public class JPResponse : ProtoBuf.Extensible
	{
		/// <summary>
		/// error is a string here, whereas most responses use an int error; it stays null when tag
		/// 1 is absent.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public string error;
		/// <summary>
		/// data holds the inner message as raw bytes, so its type is not recorded on the wire. The
		/// reader must pick the class, and because fields are matched only by tag, the wrong class
		/// yields wrong values or a decode error rather than a clear type failure. data is null
		/// when tag 2 is absent.
		/// </summary>
		[ProtoBuf.ProtoMember(2)] public byte[] data;
		/// <summary>
		/// attached stays null when tag 3 is absent, so a reply may carry no player update.
		/// </summary>
		[ProtoBuf.ProtoMember(3)] public UpdataUserData attached;
		public JPResponse(){}
	}
}

namespace Card2pb
{
	/// <summary>
	/// Buys one slot of a shop (MysticShopBuyBox).
	/// </summary>
	[ProtoBuf.ProtoContract]
	public class ShopBuyRequest : ProtoBuf.Extensible
	{
		/// <summary>
		/// type is at tag 1 and id at tag 2, so the tags here do not follow the alphabetical field
		/// order seen in most classes; only the numbers count.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public int type;
		[ProtoBuf.ProtoMember(2)] public int id;
		public ShopBuyRequest(){}
	}
}

namespace Card2pb
{
	/// <summary>
	/// Sends a chat line to a channel, or to one player for private chat.
	/// </summary>
	[ProtoBuf.ProtoContract]
	public class SendChatRequest : ProtoBuf.Extensible
	{
		/// <summary>
		/// to_user_id is a long and is not written when 0, so a channel message simply has no tag
		/// 3.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public int type;
		[ProtoBuf.ProtoMember(2)] public string content;
		[ProtoBuf.ProtoMember(3)] public long to_user_id;
		public SendChatRequest(){}
	}
}

namespace Card2pb
{
	/// <summary>
	/// Picks the lead hero and the nickname of a new player.
	/// </summary>
	[ProtoBuf.ProtoContract]
	public class SelectLeadRoleRequest : ProtoBuf.Extensible
	{
		/// <summary>
		/// card_id is an int and name a string at tags 1 and 2.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public int card_id;
		[ProtoBuf.ProtoMember(2)] public string name;
		public SelectLeadRoleRequest(){}
	}
}

namespace Card2pb
{
	/// <summary>
	/// Wears a goods piece on a hero.
	/// </summary>
	[ProtoBuf.ProtoContract]
	public class GoodsWearRequest : ProtoBuf.Extensible
	{
		/// <summary>
		/// user_card_id and user_goods_id are ints at tags 1 and 2; either one left at 0 is
		/// omitted.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public int user_card_id;
		[ProtoBuf.ProtoMember(2)] public int user_goods_id;
		public GoodsWearRequest(){}
	}
}

namespace Card2pb
{
	/// <summary>
	/// Buys a number of one item (CBuyItemBox).
	/// </summary>
	[ProtoBuf.ProtoContract]
	public class BuyItemRequest : ProtoBuf.Extensible
	{
		/// <summary>
		/// item_id and num are ints at tags 1 and 2; num 0 adds no bytes.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public int item_id;
		[ProtoBuf.ProtoMember(2)] public int num;
		public BuyItemRequest(){}
	}
}
