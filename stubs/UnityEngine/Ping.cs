// Stand-in for Unity's UnityEngine.Ping: an ICMP ping of the address, done in the background.
using System.Net.NetworkInformation;
using System.Threading.Tasks;

namespace UnityEngine
{
	public sealed class Ping
	{
		volatile int m_time = -1;
		volatile bool m_done;

		public Ping(string address)
		{
			Task.Run(() =>
			{
				try
				{
					using (var p = new System.Net.NetworkInformation.Ping())
					{
						PingReply r = p.Send(address, 2000);
						if (r.Status == IPStatus.Success) m_time = (int)r.RoundtripTime;
					}
				}
				catch (PingException) { }
				m_done = true;
			});
		}

		public bool isDone => m_done;
		public int time => m_time;
	}
}
