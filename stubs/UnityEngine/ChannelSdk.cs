// Stand-in for the channel SDKs' device side: the Java classes com.lorberen.platform.<Channel>Helper
// that the game's platform and store helpers call through AndroidJavaClass (sign-in, ads, billing).
// No channel's service is here; one stand-in answers every channel, as the device would, by
// UnitySendMessage to the objects the game names, in the next frame:
// - Login: StateStartup.OnLoginFinish with this device's channel user id (made once, kept in
//   PlayerPrefs, so a new device is a new user) and a session, in the form the channel's helper
//   reads (most pass the session alone: there it is the user id; Xiaomi asks getUid for it).
// - Logout: StateStartup.OnLogoutFinish, for the channels whose helper waits for it.
// - LoadAd: GameStore.SetLoadRalvilorAdSuccess with the ad's id; ShowAd of a loaded ad:
//   GameStore.SetRalvilorReward (watched), once per load.
// - Buy/Pay: never paid; GameStore.OnFailed.
// Other calls (reports, exit, invite, language) answer nothing.
using System;
using System.Collections.Generic;
using System.Text.Json;

namespace UnityEngine
{
	internal static class ChannelSdk
	{
		const string Package = "com.lorberen.platform.";
		static readonly Queue<string[]> s_messages = new Queue<string[]>();
		static string s_session;
		static string s_loadedAd;

		internal static bool IsChannel(string className) => className != null && className.StartsWith(Package);

		static string Uid
		{
			get
			{
				string uid = PlayerPrefs.GetString("channel_sdk_uid");
				if (uid.Length == 0)
					PlayerPrefs.SetString("channel_sdk_uid", uid = Guid.NewGuid().ToString("N").Substring(0, 12));
				return uid;
			}
		}

		internal static void CallStatic(string className, string method, object[] args)
		{
			string channel = className.Substring(Package.Length);
			switch (method)
			{
				case "Login":
					s_session = Guid.NewGuid().ToString("N");
					Send("StateStartup", "OnLoginFinish", LoginAnswer(channel));
					break;
				case "Logout":
					if (channel == "QihooHelper" || channel == "OppoHelper" || channel == "VivoHelper" || channel == "TencentHelper")
						Send("StateStartup", "OnLogoutFinish", string.Empty);
					break;
				case "LoadAd":
					s_loadedAd = JsonDocument.Parse((string)args[0]).RootElement.GetProperty("_Adid").GetString();
					Send("GameStore", "SetLoadRalvilorAdSuccess", s_loadedAd);
					break;
				case "ShowAd":
					if (s_loadedAd != null)
						Send("GameStore", "SetRalvilorReward", (string)args[0]);
					s_loadedAd = null;
					break;
				case "Buy":
				case "Pay":
					Send("GameStore", "OnFailed", "not paid");
					break;
			}
		}

		internal static T CallStatic<T>(string className, string method)
		{
			object answer = method == "getUid" ? Uid : method == "GetSessionId" ? s_session : null;
			return answer is T t ? t : default(T);
		}

		static string LoginAnswer(string channel)
		{
			switch (channel)
			{
				case "XiaomiHelper": return s_session;
				case "HuaWeiHelper": return "{\"playerId\":\"" + Uid + "\",\"gameAuthSign\":\"" + s_session + "\"}";
				case "OppoHelper": return Uid + "," + s_session;
				case "VivoHelper": return "{\"openid\":\"" + Uid + "\",\"token\":\"" + s_session + "\"}";
				case "TencentHelper": return "{\"open_id\":\"" + Uid + "\",\"access_token\":\"" + s_session + "\"}";
				default: return Uid;
			}
		}

		static void Send(string objectName, string method, string message)
		{
			Debug.Log("channel SDK: UnitySendMessage(" + objectName + ", " + method + ", " + message + ")");
			s_messages.Enqueue(new[] { objectName, method, message });
		}

		// UnitySendMessage's delivery, once a frame: to the active object of that name.
		internal static void Deliver()
		{
			while (s_messages.Count > 0)
			{
				string[] m = s_messages.Dequeue();
				GameObject target = GameObject.Find(m[0]);
				if (target == null)
					Debug.LogWarning("UnitySendMessage: no object " + m[0] + " for " + m[1]);
				else
					target.SendMessage(m[1], m[2], SendMessageOptions.DontRequireReceiver);
			}
		}
	}
}
