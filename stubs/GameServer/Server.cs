// Stand-in for the game server's start: loads the tables and the town's residents, then serves
// HTTP on <port> and the PvP messages on <port>+1 from background threads. Returns once both
// listen, so a host (the program, or the tests in their own process) may go on at once.
using System;
using System.IO;
using System.Net.Sockets;
using System.Threading;

public static class Server
{
	public static void Start(int port)
	{
		Tables.Load(Path.Combine(AppContext.BaseDirectory, "StreamingAssets", "GameInfo"));
		World.Port = port;
		Npc.Populate();
		new Thread(() => MatchServer.Run(port + 1)) { IsBackground = true }.Start();
		new Thread(() => Http.Run(port)) { IsBackground = true }.Start();
		for (int tries = 0; tries < 100 && !(Listens(port) && Listens(port + 1)); tries++)
			Thread.Sleep(50);
	}

	static bool Listens(int port)
	{
		try
		{
			using (var c = new TcpClient())
			{
				c.Connect("127.0.0.1", port);
				return true;
			}
		}
		catch (SocketException)
		{
			return false;
		}
	}
}
