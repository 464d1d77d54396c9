/*
 * Keeps one persistent Unity object that owns a TCPClient and routes the game's TCP traffic
 * through it. Create builds the singleton once and Init constructs the client, after which Update
 * pumps received packets and pending events every frame. Outgoing messages are serialized with
 * JPParser into a NetPacket keyed by a message string. They are sent at once when the client is
 * registered, or queued while a connection is started. Connection-loss listeners are kept in a
 * list and called through InvokeLostEvents, and header callbacks are forwarded to the client.
 */
using System;
using System.Collections.Generic;
using Card2pb;
using UnityEngine;
using UnityNet;

[AddComponentMenu("Game/TCPNetwork/ClientManager")]
public class ClientManager : MonoBehaviour
{
	public delegate void NetworkLost(NetworkEvent e);

	/// <summary>
	/// Set only by Create; Get returns it, so Get yields null before Create has run.
	/// </summary>
	public static ClientManager m_instance;

	private TCPClient m_client;

	private bool m_isInit;

	/// <summary>
	/// Listeners called by InvokeLostEvents; AddLostEvent and RemoveLostEvent keep each delegate in
	/// the list at most once.
	/// </summary>
	public List<ClientManager.NetworkLost> m_lostEvents = new List<ClientManager.NetworkLost>();

	/// <summary>
	/// revTime and connectTimeRemain are copied from the client at the end of each Update, so the
	/// Inspector shows current values.
	/// </summary>
	[SerializeField]
	private double revTime;

	[SerializeField]
	private double connectTimeRemain;

	[SerializeField]
	public double OpponentPlayerID;

	[SerializeField]
	public int TreasureWave;

    /// <summary>
    /// Frame time accumulated toward the 60-second check in Update.
    /// </summary>
    private float _passtime;

	public static ClientManager Get
	{
		get
		{
			return ClientManager.m_instance;
		}
	}

	/// <summary>
	/// Takes battle_url up to its first colon, so "abc:7001" yields "abc".
	/// </summary>
	public static string Address
	{
		get
		{
			AreaInfo area = GameRuntimeData.GetArea();
			// Returns an empty string when no area is known.
			if (area == null)
			{
				return string.Empty;
			}
			string text = area.battle_url;
			int num = text.IndexOf(':');
			text = text.Substring(0, num);
			return text;
		}
	}

	/// <summary>
	/// Takes everything after the first colon of battle_url and parses it as an integer, so
	/// "abc:7001" gives 7001; returns 0 when no area is known.
	/// </summary>
	public static int Port
	{
		get
		{
			AreaInfo area = GameRuntimeData.GetArea();
			if (area == null)
			{
				return 0;
			}
			string battle_url = area.battle_url;
			int num = battle_url.IndexOf(':');
			string s = battle_url.Substring(num + 1, battle_url.Length - (num + 1));
			int result = int.Parse(s);
			return result;
		}
	}

	public void AddLostEvent(ClientManager.NetworkLost function)
	{
		if (!this.m_lostEvents.Contains(function))
		{
			this.m_lostEvents.Add(function);
		}
	}

	public void RemoveLostEvent(ClientManager.NetworkLost function)
	{
		if (this.m_lostEvents.Contains(function))
		{
			this.m_lostEvents.Remove(function);
		}
	}

	/// <summary>
	/// Iterates over a copy so a listener may add or remove listeners while being called; null
	/// entries are skipped.
	/// </summary>
	public void InvokeLostEvents(NetworkEvent e)
	{
		foreach (ClientManager.NetworkLost current in new List<ClientManager.NetworkLost>(this.m_lostEvents))
		{
			if (current != null)
			{
				current(e);
			}
		}
	}

	public void AddCallback(string header, NetworkManager.OnReceive callback)
	{
		if (this.m_client != null)
		{
			this.m_client.AddCallback(header, callback);
		}
	}

	public void RemoveCallback(string header)
	{
		if (this.m_client != null)
		{
			this.m_client.RemoveCallback(header);
		}
	}

	/// <summary>
	/// Returns the existing instance if there is one, so repeated calls never create a second
	/// object.
	/// </summary>
	public static ClientManager Create()
	{
		if (ClientManager.m_instance != null)
		{
			return ClientManager.m_instance;
		}
		GameObject gameObject = new GameObject();
		gameObject.name = "ClientManager";
		ClientManager.m_instance = gameObject.AddComponent<ClientManager>();
		ClientManager.m_instance.Init();
		return ClientManager.m_instance;
	}

	private void Init()
	{
		if (this.m_isInit)
		{
			return;
		}
		this.m_isInit = true;
		// Keeps the object, and with it the connection, alive across scene loads.
		UnityEngine.Object.DontDestroyOnLoad(this);
		this.m_client = new TCPClient(this);
	}

	private void OnDestroy()
	{
		// Closes the client's connection when the object is destroyed.
		this.CloseConnection();
	}

	public bool IsConnected()
	{
		return this.m_client.IsRegistered();
	}

	public void CloseConnection()
	{
		if (this.m_client != null)
		{
			this.m_client.CloseConnection();
		}
	}

	/// <summary>
	/// Builds the packet as key, serialized body, then header, and attaches the callback that
	/// handles the reply. Returns the packet length whether or not it was sent.
	/// </summary>
	public int SendStream<T>(string msgkey, T t, Action<NetPacket> action = null)
	{
		NetPacket netPacket = new NetPacket();
		netPacket.BeginWrite(msgkey);
		byte[] array = JPParser.GameProtoSerialize<T>(t);
		netPacket.WriteStream(array);
		netPacket.EncodeHeader();
		netPacket.callback = action;
		if (this.m_client.IsRegistered())
		{
            TCPPeer.Send(this.m_client.peer.mySocket, netPacket);
		}
		else if (action != null)
		{
			// When not registered, the packet is queued and a connection started only if a
			// callback was given; otherwise it is neither sent nor queued.
			this.m_client.AddTaskToQueue(netPacket);
			this.m_client.ConnectServer();
		}
		return netPacket.Length;
	}

	/// <summary>
	/// Wraps responseAction in a packet callback that deserializes the reply as T2. responseAction
	/// is still called when the packet is null, then with default(T2).
	/// </summary>
	public void SendStream2<T1, T2>(string msgkey, T1 requestobject, Action<T2> responseAction)
	{
		this.SendStream<T1>(msgkey, requestobject, delegate(NetPacket packet)
		{
			T2 t = default(T2);
			if (packet != null)
			{
				byte[] array = packet.ReadStream();
				if (array == null)
				{
					Debug.LogError("packet stream is null, packet body length:" + packet.bodyLenght);
				}
				t = JPParser.GameProtoDeserialize<T2>(array);
				if (t == null)
				{
					Debug.LogError("can not parse:" + typeof(T2));
				}
			}
			else
			{
				Debug.LogError("packet is null{maybe close connection}");
			}
			responseAction(t);
		});
	}

	/// <summary>
	/// Reads the packet body and deserializes it as T, with no null checks.
	/// </summary>
	public static T ParseStream<T>(NetPacket packet)
	{
		byte[] bytes = packet.ReadStream();
		return JPParser.GameProtoDeserialize<T>(bytes);
	}

	private void Update()
	{
		if (this.m_client == null)
		{
			return;
		}
		// Once more than 60 seconds of frame time have passed, the timer resets and the daily
		// login check runs.
		this._passtime += Time.deltaTime;
		if (this._passtime > 60f)
		{
			this._passtime = 0f;
			if (GameRuntimeData.userinfo != null)
			{
				DateTime dt = MyTime.ConvertUnixTimeToDateTime(GameRuntimeData.userinfo.now_server_time);
				// Runs only between 00:01 and 00:59 server time, and once per day of year as
				// tracked by the updateLoginday preference; a stored 120 with server day 121 sends
				// the request and stores 121.
				if (dt.Hour == 0 && dt.Minute >= 1)
				{
					int i = -1;
					string @string = PlayerPrefs.GetString("updateLoginday");
					if (!string.IsNullOrEmpty(@string))
					{
						i = int.Parse(@string);
					}
					if (dt.DayOfYear != i)
					{
						i = dt.DayOfYear;
						WWWRequestHelper.SendRequest2<PublicResponse>(WWWURL.updateLogin, _ =>
							{
							}
						, true, true, 100f);
						// Stored right after the request is issued, without waiting for its
						// response.
						PlayerPrefs.SetString("updateLoginday", i.ToString());
					}
				}
			}
		}
		// Packet and event pumping run every frame, apart from the 60-second check.
		this.m_client.UpdatePacket();
		this.m_client.UpdatePendingEvent();
		this.connectTimeRemain = this.m_client.connectTimeRemain;
		this.revTime = this.m_client.revTimeout - this.m_client.m_revTime;
	}
}
