// Stand-in for the game server's store: accounts, sessions, areas and each player's data, all in
// memory. A player's data is the client's own model (GameUserInfo); what changed since the last
// answer goes back as attached info, one item per member path ("userInfo", "userCard.12"), the
// value being the JSON of that member (an empty value removes a dictionary entry).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Serialization.Metadata;
using Card2pb;

public class Account
{
	public long Uid;
	public string Name;
	public string Password;
	public string Session;
	public readonly Dictionary<int, Player> Players = new Dictionary<int, Player>();
	public Player Current;
	public int LastArea;
	public string MigrationId;
	public string MigrationPassword;
	public bool IsNpc;
	public bool Bound;
}

public static class World
{
	public static int Port;
	/// <summary>
	/// While set, every request is refused with "Maintain:" and this text (the maintenance notice).
	/// </summary>
	public static string Maintenance;
	public static readonly List<Account> Accounts = new List<Account>();
	public static readonly Random Rng = new Random(1);
	static long sNextUid = 10001;

	public static string Url
	{
		get { return "http://127.0.0.1:" + Port + "/"; }
	}

	/// <summary>
	/// Two areas of one server; each keeps its own player per account.
	/// </summary>
	public static List<AreaInfo> Areas()
	{
		var list = new List<AreaInfo>();
		for (int i = 1; i <= 2; i++)
		{
			var a = new AreaInfo();
			a.id = i;
			a.area_id = i;
			a.name = "Local " + i;
			a.name_en = a.name;
			a.status = 1;
			a.game_url = Url;
			a.battle_url = "127.0.0.1:" + (Port + 1);
			list.Add(a);
		}
		return list;
	}

	public static Account ByName(string name)
	{
		return Accounts.Find(a => a.Name == name);
	}

	public static Account BySession(string session)
	{
		return string.IsNullOrEmpty(session) ? null : Accounts.Find(a => a.Session == session);
	}

	public static Account Create(string name, string password)
	{
		var a = new Account { Uid = sNextUid++, Name = name, Password = password };
		Accounts.Add(a);
		return a;
	}

	public static string NewSession()
	{
		return Guid.NewGuid().ToString("N");
	}

	/// <summary>
	/// Every player of an area (the human players and the town's other residents, see Npc).
	/// </summary>
	public static IEnumerable<Player> PlayersOf(int area)
	{
		foreach (Account a in Accounts)
		{
			Player p;
			if (a.Players.TryGetValue(area, out p) && !string.IsNullOrEmpty(p.U.nickname))
				yield return p;
		}
	}

	public static Player FindPlayer(long uid)
	{
		foreach (Account a in Accounts)
			foreach (Player p in a.Players.Values)
				if (p.U.id == uid)
					return p;
		return null;
	}

	public static long Now
	{
		get { return DateTimeOffset.UtcNow.ToUnixTimeSeconds(); }
	}

	// JSON of the client's classes as LitJson reads them back: public fields and a message's own
	// properties (computed properties are the client's), and of a class built on a message class
	// only the message's own members.
	static readonly JsonSerializerOptions sJson = new JsonSerializerOptions
	{
		IncludeFields = true,
		TypeInfoResolver = new DefaultJsonTypeInfoResolver { Modifiers = { KeepMessageFields } }
	};

	static void KeepMessageFields(JsonTypeInfo ti)
	{
		if (ti.Kind != JsonTypeInfoKind.Object)
			return;
		bool message = false;
		for (Type t = ti.Type; t != null; t = t.BaseType)
			message |= t.Namespace == "Card2pb";
		for (int i = ti.Properties.Count - 1; i >= 0; i--)
		{
			MemberInfo f = ti.Properties[i].AttributeProvider as MemberInfo;
			if (!(f is FieldInfo || f is PropertyInfo && f.DeclaringType.Namespace == "Card2pb") || (message && f.DeclaringType.Namespace != "Card2pb"))
				ti.Properties.RemoveAt(i);
		}
	}

	public static string Json(object value)
	{
		return JsonSerializer.Serialize(value, value.GetType(), sJson);
	}

	public static T FromJson<T>(string json)
	{
		return JsonSerializer.Deserialize<T>(json, sJson);
	}

	public static object FromJson(string json, Type type)
	{
		return JsonSerializer.Deserialize(json, type, sJson);
	}

	/// <summary>
	/// An entry of one of the player's dictionaries ("userItem.200010"), which an empty value removes.
	/// </summary>
	public static bool IsDictionaryPath(string path)
	{
		int dot = path.IndexOf('.');
		FieldInfo f = dot > 0 ? typeof(GameUserInfo).GetField(path.Substring(0, dot)) : null;
		return f != null && typeof(IDictionary).IsAssignableFrom(f.FieldType);
	}

	/// <summary>
	/// Path -> JSON of every member of the player's data: dictionaries one entry a path; the client's
	/// UserInfo (whose timer properties hide message fields, which LitJson cannot read as a whole)
	/// one member a path: the message's fields and the client's own settable properties.
	/// </summary>
	public static Dictionary<string, string> Snapshot(GameUserInfo data)
	{
		var snap = new Dictionary<string, string>();
		foreach (FieldInfo f in typeof(GameUserInfo).GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			object v = f.GetValue(data);
			if (v == null)
				continue;
			IDictionary dict = v as IDictionary;
			Type t = v.GetType();
			if (dict != null)
			{
				foreach (DictionaryEntry e in dict)
					snap[f.Name + "." + e.Key] = Json(e.Value);
			}
			else if (t.Namespace == null && t.BaseType != null && t.BaseType.Namespace == "Card2pb")
			{
				foreach (FieldInfo m in t.GetFields(BindingFlags.Public | BindingFlags.Instance))
				{
					object mv = m.GetValue(v);
					if (mv != null && m.DeclaringType.Namespace == "Card2pb")
						snap[f.Name + "." + m.Name] = Json(mv);
				}
				foreach (PropertyInfo p in t.GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
					if (p.CanRead && p.CanWrite && p.GetIndexParameters().Length == 0 && t.GetField(p.Name) == null)
						snap[f.Name + "." + p.Name] = Json(p.GetValue(v));
			}
			else
			{
				snap[f.Name] = Json(v);
			}
		}
		return snap;
	}
}
