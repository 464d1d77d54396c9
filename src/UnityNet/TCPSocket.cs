using System;
using System.Net.Sockets;

namespace UnityNet
{
	/// <summary>
	/// The socket of a TCPPeer and the time since it last received data.
	/// </summary>
	public class TCPSocket
	{
		internal readonly Socket socket;

		internal readonly TCPPeer peer;

		private DateTime mLastReceive = DateTime.Now;

		internal TCPSocket(Socket socket, TCPPeer peer)
		{
			this.socket = socket;
			this.peer = peer;
		}

		public TimeSpan liveTimer
		{
			get { return DateTime.Now - mLastReceive; }
		}

		internal void Touch()
		{
			mLastReceive = DateTime.Now;
		}
	}
}
