using System.Collections.Generic;

namespace UnityNet
{
	/// <summary>
	/// Base of a TCP client. Its peer's thread queues what happens on the socket; UpdatePacket,
	/// called each frame, hands it on in order on the main thread: connection events to the
	/// overrides, each message to its waiting request callback, then to the callback and the
	/// handler added for its key.
	/// </summary>
	public abstract class NetworkManager
	{
		public delegate void OnReceive(NetPacket packet);

		internal enum EventKind
		{
			Connected,
			ConnectFailed,
			Lost,
			Message,
		}

		private struct Event
		{
			public EventKind kind;
			public NetPacket packet;
		}

		protected int m_GCFrameCount;

		private readonly Dictionary<string, OnReceive> mCallbacks = new Dictionary<string, OnReceive>();

		private readonly Dictionary<string, NetworkHandler> mHandlers = new Dictionary<string, NetworkHandler>();

		private readonly Queue<Event> mEvents = new Queue<Event>();

		public void AddCallback(string header, OnReceive callback)
		{
			mCallbacks[header] = callback;
		}

		public void RemoveCallback(string header)
		{
			mCallbacks.Remove(header);
		}

		public void AddHandler(string header, NetworkHandler handler)
		{
			mHandlers[header] = handler;
		}

		internal void Post(EventKind kind, NetPacket packet)
		{
			lock (mEvents)
			{
				mEvents.Enqueue(new Event { kind = kind, packet = packet });
			}
		}

		public void UpdatePacket()
		{
			while (true)
			{
				Event e;
				lock (mEvents)
				{
					if (mEvents.Count == 0)
					{
						break;
					}
					e = mEvents.Dequeue();
				}
				switch (e.kind)
				{
					case EventKind.Connected:
						OnConnected(e.packet);
						break;
					case EventKind.ConnectFailed:
						OnConnectFailed(e.packet);
						break;
					case EventKind.Lost:
						OnLost(e.packet);
						break;
					default:
						Dispatch(e.packet);
						break;
				}
			}
		}

		private void Dispatch(NetPacket packet)
		{
			string key;
			if (packet.callback != null)
			{
				packet.BeginRead(out key);
				packet.callback(packet);
			}
			OnReceive callback;
			if (mCallbacks.TryGetValue(packet.key, out callback) && callback != null)
			{
				packet.BeginRead(out key);
				callback(packet);
			}
			NetworkHandler handler;
			if (mHandlers.TryGetValue(packet.key, out handler) && handler != null)
			{
				packet.BeginRead(out key);
				handler.OnNetworkEvent(packet);
			}
		}

		public virtual void UpdateTimeout()
		{
		}

		public virtual void OnConnected(NetPacket packet)
		{
		}

		public virtual void OnLost(NetPacket packet)
		{
		}

		public virtual void OnConnectFailed(NetPacket packet)
		{
		}
	}
}
