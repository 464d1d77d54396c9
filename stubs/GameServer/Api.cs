// Stand-in for the game server's request dispatch: endpoint path -> handler. An endpoint without a
// handler of its own answers its response message with status set (Routes), so the client goes on
// with the player's data, which every answer carries as attached info (the changes since the last
// answer, Player.Changes).
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Card2pb;

/// <summary>
/// A refusal: its text is the JPResponse.error the client acts on ("relogin", "nogem", ...).
/// </summary>
public class Refuse : Exception
{
	public Refuse(string error) : base(error)
	{
	}
}

public class Ctx
{
	public readonly Dictionary<string, string> Form;
	readonly byte[] mParam;
	Player mPlayer;

	public Ctx(Dictionary<string, string> form, byte[] param)
	{
		Form = form;
		mParam = param;
	}

	public T Req<T>()
	{
		using (var ms = new MemoryStream(mParam))
			return ProtoBuf.Serializer.Deserialize<T>(ms);
	}

	public string Session
	{
		get
		{
			string s;
			return Form.TryGetValue("session", out s) ? s : string.Empty;
		}
	}

	/// <summary>
	/// The player of the session's chosen area; "relogin" when there is none (e.g. after a restart).
	/// </summary>
	public Player P
	{
		get
		{
			if (mPlayer == null)
			{
				Account a = World.BySession(Session);
				if (a == null || a.Current == null)
					throw new Refuse("relogin");
				mPlayer = a.Current;
			}
			return mPlayer;
		}
	}

	public Player PlayerIfAny
	{
		get
		{
			if (mPlayer == null)
			{
				Account a = World.BySession(Session);
				mPlayer = a == null ? null : a.Current;
			}
			return mPlayer;
		}
	}
}

public static partial class Api
{
	static readonly Dictionary<string, Func<Ctx, object>> Handlers = new Dictionary<string, Func<Ctx, object>>();

	static void On(string path, Func<Ctx, object> handler)
	{
		Handlers[path] = handler;
	}

	static Api()
	{
		foreach (MethodInfo m in typeof(Api).GetMethods(BindingFlags.Static | BindingFlags.NonPublic))
			if (m.Name.StartsWith("Register") && m.GetParameters().Length == 0)
				m.Invoke(null, null);
	}

	public static JPResponse Handle(string path, Dictionary<string, string> form, byte[] param)
	{
		var c = new Ctx(form, param);
		var answer = new JPResponse();
		answer.error = string.Empty;
		string note = "ok";
		try
		{
			if (!string.IsNullOrEmpty(World.Maintenance))
				throw new Refuse("Maintain:" + World.Maintenance);
			Player p = path.StartsWith("Account/") ? null : c.PlayerIfAny;
			if (p == null && !path.StartsWith("Account/") && path != "Pay/verify")
				throw new Refuse("relogin");
			if (p != null)
			{
				p.Tick();
				string guide;
				if (form.TryGetValue("guide", out guide) && !string.IsNullOrEmpty(guide))
					p.U.guide = guide;
			}
			Func<Ctx, object> handler;
			object message;
			if (Handlers.TryGetValue(path, out handler))
			{
				message = handler(c);
			}
			else
			{
				message = Routes.Default(path);
				note = message == null ? "unknown endpoint, empty answer" : "default";
			}
			if (message != null)
				answer.data = Http.Serialize(message);
		}
		catch (Refuse r)
		{
			answer.error = r.Message;
			note = "refused: " + r.Message;
		}
		// the player's data goes with the answers from the area's selection on, not with login's
		Player player = path.StartsWith("Account/") && path != "Account/selectArea" ? null : c.PlayerIfAny;
		if (player != null)
		{
			Missions(player);
			// the guild's roll as its members are now (names, levels, last answers)
			if (player.U.sociaty_id > 0)
				Show(GuildOf(player));
			answer.attached = player.Changes();
		}
		Log((player != null ? player.U.id + " " : string.Empty) + path + " -> " + note
			+ (answer.attached != null && answer.attached.item.Count > 0 ? " (+" + answer.attached.item.Count + " changes)" : string.Empty));
		return answer;
	}

	public static void Log(string line)
	{
		Console.WriteLine(DateTime.Now.ToString("HH:mm:ss ") + line);
	}

	/// <summary>
	/// The message part of one of the client's classes built on a message (UserEquipData,
	/// UserCardData), which protobuf cannot write as the message.
	/// </summary>
	public static T Plain<T>(T derived) where T : new()
	{
		T t = new T();
		foreach (FieldInfo f in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance))
			f.SetValue(t, f.GetValue(derived));
		foreach (PropertyInfo p in typeof(T).GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
			p.SetValue(t, p.GetValue(derived));
		return t;
	}
}
