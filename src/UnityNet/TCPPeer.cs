/*
 * Connects to the match server over TCP on a background thread. That thread reads length-prefixed
 * messages and posts Connected, ConnectFailed, Message and Lost events to the NetworkManager.
 * Callbacks of sent packets wait in per-key queues shared by the sending code and the reader
 * thread under a lock, and each incoming message takes the oldest callback for its key. ShutDown
 * and StopThread set the stop flag, which tells the reader thread to end without posting a late
 * failure.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Threading;

namespace UnityNet
{
	/// <summary>
	/// Connects to the match server on its own thread and reads NetPacket messages from it, posting
	/// them (and connected, failed and lost) to its NetworkManager. A request sent with a callback
	/// waits for the next message of its key.
	/// </summary>
	public class TCPPeer
	{
		/// <summary>
		/// Seconds. It is only used by connectTimeRemain, and nothing here enforces it.
		/// </summary>
		public int connectTimeout = 15;

		private readonly NetworkManager mManager;

		/// <summary>
		/// Keyed by packet key and first-in first-out within a key, so two requests with the same
		/// key receive answers in the order they were sent.
		/// </summary>
		private readonly Dictionary<string, Queue<Action<NetPacket>>> mWaiting = new Dictionary<string, Queue<Action<NetPacket>>>();

		private Thread mThread;

		/// <summary>
		/// These flags are written on one thread and read on another, hence volatile.
		/// </summary>
		private volatile bool mStop;

		private volatile bool mConnected;

		private volatile bool mConnecting;

		private DateTime mConnectStart;

		public TCPSocket mySocket;

		public TCPPeer(NetworkManager manager)
		{
			mManager = manager;
		}

		public bool connecting
		{
			get { return mConnecting; }
		}

		public bool IsConnected
		{
			get { return mConnected; }
		}

		/// <summary>
		/// Seconds left before a connection being made times out.
		/// </summary>
		public double connectTimeRemain
		{
			// With a 15-second timeout and 4 seconds elapsed this gives 11, and it goes negative
			// once the time has passed.
			get { return connectTimeout - (DateTime.Now - mConnectStart).TotalSeconds; }
		}

		public void ConnectWithThread(string host, int port)
		{
			// The previous reader thread is told to stop and given up to one second to end before
			// a new socket is made.
			StopThread();
			Socket socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
			socket.NoDelay = true;
			TCPSocket s = new TCPSocket(socket, this);
			mySocket = s;
			mConnectStart = DateTime.Now;
			mConnecting = true;
			mConnected = false;
			mStop = false;
			// The thread captures s, so it keeps reading its own socket even after mySocket is
			// replaced or cleared.
			mThread = new Thread(() => Run(s, host, port));
			mThread.IsBackground = true;
			mThread.Start();
		}

		private void Run(TCPSocket s, string host, int port)
		{
			try
			{
				s.socket.Connect(host, port);
			}
			catch (Exception)
			{
				mConnecting = false;
				// No ConnectFailed is posted if a stop was requested while connecting.
				if (!mStop)
				{
					mManager.Post(NetworkManager.EventKind.ConnectFailed, null);
				}
				return;
			}
			s.Touch();
			mConnecting = false;
			mConnected = true;
			mManager.Post(NetworkManager.EventKind.Connected, null);
			try
			{
				byte[] head = new byte[4];
				while (!mStop)
				{
					ReadFully(s.socket, head);
					// The length is a 4-byte big-endian prefix: 00 00 01 02 gives 258. Values
					// under 2, including negatives from a set top bit, end the connection.
					int len = (head[0] << 24) | (head[1] << 16) | (head[2] << 8) | head[3];
					if (len < 2)
					{
						throw new IOException("bad message length " + len);
					}
					byte[] body = new byte[len];
					ReadFully(s.socket, body);
					s.Touch();
					NetPacket packet = NetPacket.FromBody(body);
					packet.callback = TakeWaiting(packet.key);
					mManager.Post(NetworkManager.EventKind.Message, packet);
				}
			}
			catch (Exception)
			{
				// Lost is posted only if nobody asked to stop, so an exception caused by ShutDown
				// closing the socket does not post it a second time.
				if (!mStop && mConnected)
				{
					mConnected = false;
					mManager.Post(NetworkManager.EventKind.Lost, null);
				}
			}
		}

		private static void ReadFully(Socket socket, byte[] buffer)
		{
			int read = 0;
			while (read < buffer.Length)
			{
				int n = socket.Receive(buffer, read, buffer.Length - read, SocketFlags.None);
				// Receive returning 0 means the other side closed the connection.
				if (n <= 0)
				{
					throw new IOException("connection closed");
				}
				read += n;
			}
		}

		private Action<NetPacket> TakeWaiting(string key)
		{
			lock (mWaiting)
			{
				Queue<Action<NetPacket>> queue;
				if (key != null && mWaiting.TryGetValue(key, out queue) && queue.Count > 0)
				{
					Action<NetPacket> action = queue.Dequeue();
					// An emptied queue is removed, so HasCallback is true only while some answer
					// is still awaited.
					if (queue.Count == 0)
					{
						mWaiting.Remove(key);
					}
					return action;
				}
				return null;
			}
		}

		public bool HasCallback()
		{
			lock (mWaiting)
			{
				return mWaiting.Count > 0;
			}
		}

		public void ClearCallback()
		{
			lock (mWaiting)
			{
				mWaiting.Clear();
			}
		}

		/// <summary>
		/// Writes the packet; its callback (if any) then waits for the answer of its key.
		/// </summary>
		public static void Send(TCPSocket socket, NetPacket packet)
		{
			if (socket == null || packet == null || packet.data == null)
			{
				return;
			}
			TCPPeer peer = socket.peer;
			if (packet.callback != null)
			{
				lock (peer.mWaiting)
				{
					// Touch is called only when the table goes from nothing awaited to one awaited
					// answer.
					if (peer.mWaiting.Count == 0)
					{
						socket.Touch();
					}
					Queue<Action<NetPacket>> queue;
					if (!peer.mWaiting.TryGetValue(packet.key, out queue))
					{
						queue = new Queue<Action<NetPacket>>();
						peer.mWaiting[packet.key] = queue;
					}
					queue.Enqueue(packet.callback);
				}
			}
			try
			{
				socket.socket.Send(packet.data);
			}
			catch (Exception)
			{
				// A failed send shuts the peer down, which posts Lost if the connection was open
				// or being made.
				peer.ShutDown();
			}
		}

		/// <summary>
		/// Closes the socket; a connection that was open or being made is reported lost.
		/// </summary>
		public void ShutDown()
		{
			TCPSocket s = mySocket;
			mySocket = null;
			// This is read before the flags are cleared below, otherwise it would always be false.
			bool wasOpen = mConnected || mConnecting;
			mStop = true;
			mConnected = false;
			mConnecting = false;
			if (s != null)
			{
				try
				{
					s.socket.Close();
				}
				catch (Exception)
				{
				}
				if (wasOpen)
				{
					mManager.Post(NetworkManager.EventKind.Lost, null);
				}
			}
		}

		public void StopThread()
		{
			mStop = true;
			Thread thread = mThread;
			mThread = null;
			// The reader thread never joins itself. The join is limited to one second, so a thread
			// blocked in Receive may still be running afterwards.
			if (thread != null && thread != Thread.CurrentThread)
			{
				thread.Join(1000);
			}
		}
	}
}
