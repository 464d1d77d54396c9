/*
 * Declares the protobuf-net message contracts for matching, team play and the real-time PVP link.
 * Each class maps public fields to fixed field numbers through ProtoMember, and all derive from
 * ProtoBuf.Extensible, so fields a contract does not name are kept on the instance instead of
 * being dropped. Team nests Member for its leader and two members, MatchResponse and TeamResponse
 * nest Team, and several requests carry a Member as Me or Friend. The parameterless constructors
 * give the serializer an instance to fill.
 */
namespace GameProto
{
	[ProtoBuf.ProtoContract]
	public class MatchResponse : ProtoBuf.Extensible
	{
		/// <summary>
		/// The field numbers, not the names or the declaration order, identify each value on the
		/// wire, so renumbering breaks messages exchanged with peers that keep the old numbers.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public Team EnemyTeam;
		[ProtoBuf.ProtoMember(2)] public bool LostConnection;
		[ProtoBuf.ProtoMember(3)] public int RoomID;
		[ProtoBuf.ProtoMember(4)] public int TeamNo;
		/// <summary>
		/// protobuf-net creates the object through this constructor before filling it; a field
		/// absent from the bytes keeps its C# default, which is null, false or 0.
		/// </summary>
		public MatchResponse(){}
	}
}

namespace GameProto
{
	[ProtoBuf.ProtoContract]
	public class Member : ProtoBuf.Extensible
	{
		[ProtoBuf.ProtoMember(1)] public int AreaID;
		[ProtoBuf.ProtoMember(2)] public int CardID;
		[ProtoBuf.ProtoMember(3)] public bool IsFriend;
		[ProtoBuf.ProtoMember(4)] public int Score;
		[ProtoBuf.ProtoMember(5)] public int UnionID;
		[ProtoBuf.ProtoMember(6)] public string UserIcon;
		[ProtoBuf.ProtoMember(7)] public long UserID;
		[ProtoBuf.ProtoMember(8)] public int UserLevel;
		[ProtoBuf.ProtoMember(9)] public string UserName;
		public Member(){}
	}
}

namespace GameProto
{
	[ProtoBuf.ProtoContract]
	public class PVPReadyRequest : ProtoBuf.Extensible
	{
		/// <summary>
		/// room_id is an int, the same type as PVPResponse.room_id and MatchResponse.RoomID.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public int room_id;
		public PVPReadyRequest(){}
	}
}

namespace GameProto
{
	[ProtoBuf.ProtoContract]
	public class PVPReadyResponse : ProtoBuf.Extensible
	{
		[ProtoBuf.ProtoMember(1)] public int packet_index;
		[ProtoBuf.ProtoMember(2)] public int timeStamp;
		public PVPReadyResponse(){}
	}
}

namespace GameProto
{
	[ProtoBuf.ProtoContract]
	public class PVPRequest : ProtoBuf.Extensible
	{
		[ProtoBuf.ProtoMember(1)] public int level;
		[ProtoBuf.ProtoMember(2)] public int pvpscore;
		public PVPRequest(){}
	}
}

namespace GameProto
{
	[ProtoBuf.ProtoContract]
	public class PVPResponse : ProtoBuf.Extensible
	{
		[ProtoBuf.ProtoMember(1)] public int group_id;
		[ProtoBuf.ProtoMember(2)] public int pvp_enemy_id;
		[ProtoBuf.ProtoMember(3)] public int randseed;
		[ProtoBuf.ProtoMember(4)] public int room_id;
		public PVPResponse(){}
	}
}

namespace GameProto
{
	[ProtoBuf.ProtoContract]
	public class PVPSyncData : ProtoBuf.Extensible
	{
		/// <summary>
		/// The lists start empty rather than null, so a message with no entries for these fields
		/// still gives usable lists; repeated entries are added onto them as they are read.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public System.Collections.Generic.List<CardData> cards = new System.Collections.Generic.List<CardData>();
		[ProtoBuf.ProtoMember(2)] public string nick_name;
		/// <summary>
		/// Each entry is a raw byte array, and nothing in this contract describes what the bytes
		/// hold.
		/// </summary>
		[ProtoBuf.ProtoMember(3)] public System.Collections.Generic.List<byte[]> pvpPlayerPropertyData = new System.Collections.Generic.List<byte[]>();
		[ProtoBuf.ProtoMember(4)] public System.Collections.Generic.List<byte[]> pvpRewardEnemyData = new System.Collections.Generic.List<byte[]>();
		[ProtoBuf.ProtoMember(5)] public string session;
		[ProtoBuf.ProtoMember(6)] public int user_area;
		[ProtoBuf.ProtoMember(7)] public long user_id;
		[ProtoBuf.ProtoMember(8)] public int user_level;
		[ProtoBuf.ProtoMember(9)] public int user_score;
		public PVPSyncData(){}
	}
}

namespace GameProto
{
	[ProtoBuf.ProtoContract]
	public class Team : ProtoBuf.Extensible
	{
		/// <summary>
		/// Countdown is a float, so protobuf-net writes it as a fixed 32-bit value, unlike the
		/// varint ints around it.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public float Countdown;
		[ProtoBuf.ProtoMember(2)] public long ID;
		/// <summary>
		/// Leader, Member1 and Member2 are separate nested messages; a null slot is not written, so
		/// it comes back as null.
		/// </summary>
		[ProtoBuf.ProtoMember(3)] public Member Leader;
		[ProtoBuf.ProtoMember(4)] public Member Member1;
		[ProtoBuf.ProtoMember(5)] public Member Member2;
		[ProtoBuf.ProtoMember(6)] public int MinLevel;
		[ProtoBuf.ProtoMember(7)] public int Seq;
		[ProtoBuf.ProtoMember(8)] public int StartBattle;
		[ProtoBuf.ProtoMember(9)] public int TeamType;
		public Team(){}
	}
}

namespace GameProto
{
	[ProtoBuf.ProtoContract]
	public class TeamBattleNotification : ProtoBuf.Extensible
	{
		[ProtoBuf.ProtoMember(1)] public string Message;
		[ProtoBuf.ProtoMember(2)] public string SenderName;
		[ProtoBuf.ProtoMember(3)] public int TargetCardID;
		[ProtoBuf.ProtoMember(4)] public string TargetUserName;
		[ProtoBuf.ProtoMember(5)] public int TeamNo;
		public TeamBattleNotification(){}
	}
}

namespace GameProto
{
	[ProtoBuf.ProtoContract]
	public class TeamCreateRequest : ProtoBuf.Extensible
	{
		[ProtoBuf.ProtoMember(1)] public int MaxLevel;
		[ProtoBuf.ProtoMember(2)] public Member Me;
		[ProtoBuf.ProtoMember(3)] public int MinLevel;
		[ProtoBuf.ProtoMember(4)] public int TeamType;
		[ProtoBuf.ProtoMember(5)] public int Visibility;
		public TeamCreateRequest(){}
	}
}

namespace GameProto
{
	[ProtoBuf.ProtoContract]
	public class TeamGetListRequest : ProtoBuf.Extensible
	{
		/// <summary>
		/// This message has no members, so its body is empty; TeamQuitRequest has the same shape.
		/// </summary>
		public TeamGetListRequest(){}
	}
}

namespace GameProto
{
	[ProtoBuf.ProtoContract]
	public class TeamInviteRequest : ProtoBuf.Extensible
	{
		[ProtoBuf.ProtoMember(1)] public Member Friend;
		[ProtoBuf.ProtoMember(2)] public int Position;
		public TeamInviteRequest(){}
	}
}

namespace GameProto
{
	[ProtoBuf.ProtoContract]
	public class TeamJoinRequest : ProtoBuf.Extensible
	{
		[ProtoBuf.ProtoMember(1)] public Member Me;
		/// <summary>
		/// TeamID is a long, like Team.ID.
		/// </summary>
		[ProtoBuf.ProtoMember(2)] public long TeamID;
		public TeamJoinRequest(){}
	}
}

namespace GameProto
{
	[ProtoBuf.ProtoContract]
	public class TeamQuitRequest : ProtoBuf.Extensible
	{
		public TeamQuitRequest(){}
	}
}

namespace GameProto
{
	[ProtoBuf.ProtoContract]
	public class TeamResponse : ProtoBuf.Extensible
	{
		[ProtoBuf.ProtoMember(1)] public int ErrorCode;
		[ProtoBuf.ProtoMember(2)] public Team Team;
		public TeamResponse(){}
	}
}

namespace GameProto
{
	[ProtoBuf.ProtoContract]
	public class TeamStartBattleRequest : ProtoBuf.Extensible
	{
		[ProtoBuf.ProtoMember(1)] public int Team1TowerID;
		[ProtoBuf.ProtoMember(2)] public int Team2TowerID;
		[ProtoBuf.ProtoMember(3)] public int TowerLife;
		public TeamStartBattleRequest(){}
	}
}

namespace GameProto
{
	[ProtoBuf.ProtoContract]
	public class UpdateMemberRequest : ProtoBuf.Extensible
	{
		[ProtoBuf.ProtoMember(1)] public Member Me;
		public UpdateMemberRequest(){}
	}
}

namespace GameProto
{
	/// <summary>
	/// Logs in to the real-time battle server (TCP).
	/// </summary>
	[ProtoBuf.ProtoContract]
	public class LoginRequest : ProtoBuf.Extensible
	{
		/// <summary>
		/// id is a long, giving it the same 64-bit range as Member.UserID and PVPSyncData.user_id.
		/// </summary>
		[ProtoBuf.ProtoMember(1)] public long id;
		[ProtoBuf.ProtoMember(2)] public string userName;
		[ProtoBuf.ProtoMember(3)] public string sessionid;
		[ProtoBuf.ProtoMember(4)] public int area_id;
		[ProtoBuf.ProtoMember(5)] public int version;
		public LoginRequest(){}
	}
}

namespace GameProto
{
	/// <summary>
	/// Answer of the real-time battle server to the login.
	/// </summary>
	[ProtoBuf.ProtoContract]
	public class LoginResponse : ProtoBuf.Extensible
	{
		/// <summary>
		/// Enum values travel as their integers, so SUCCESS must keep 0 and MISMATCH must keep 1.
		/// Because 0 is also the C# default, status reads as SUCCESS when the field is absent.
		/// </summary>
		public enum Status { SUCCESS = 0, MISMATCH = 1 }
		[ProtoBuf.ProtoMember(1)] public Status status;
		public LoginResponse(){}
	}
}
