// Stand-in for the game server: answers the client's HTTP requests (account, game, data packages,
// game-info tables) on 127.0.0.1:<port> and the real-time PvP messages over TCP on <port>+1.
//   dotnet run --project stubs/GameServer -- 8080
//   dotnet run --project stubs/GameServer -- --write-config src/StreamingAssets
//     (encrypts <dir>/config.txt into <dir>/config.ini, the form Config reads, and writes the text
//     tables <dir>/GameInfo/package/text_*.txt as <dir>/text_*.bin, read until the data package is in)
using System;
using System.IO;
using System.Text;
using System.Threading;

public static class Program
{
	public static int Main(string[] args)
	{
		if (args.Length == 2 && args[0] == "--write-config")
			return WriteConfig(args[1]);
		int port;
		if (args.Length < 1 || !int.TryParse(args[0], out port))
		{
			Console.Error.WriteLine("usage: GameServer <port> | --write-config <StreamingAssets dir>");
			return 2;
		}
		Server.Start(port);
		Console.WriteLine("game server on http://127.0.0.1:" + port + "/, match server on 127.0.0.1:" + (port + 1));
		Thread.Sleep(Timeout.Infinite);
		return 0;
	}

	/// <summary>
	/// config.ini is the UTF-8 text of config.txt encrypted with XXTEA under Config's key.
	/// The text tables are written as the server writes them into the data package.
	/// </summary>
	static int WriteConfig(string dir)
	{
		byte[] plain = File.ReadAllBytes(Path.Combine(dir, "config.txt"));
		byte[] key = Encoding.UTF8.GetBytes("CONFIG_SCRAMBLE_KEY_PLACEHOLDER");
		File.WriteAllBytes(Path.Combine(dir, "config.ini"), Xxtea.XXTEA.Encrypt(plain, key));
		Console.WriteLine("wrote " + Path.Combine(dir, "config.ini"));
		foreach (string txt in Directory.GetFiles(Path.Combine(dir, "GameInfo", "package"), "text_*.txt"))
			File.WriteAllBytes(Path.Combine(dir, Path.GetFileNameWithoutExtension(txt) + ".bin"), Tables.TextTable(File.ReadAllLines(txt)));
		return 0;
	}
}
