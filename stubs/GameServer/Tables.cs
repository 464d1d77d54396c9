// Stand-in for the game server's data: the game-info tables (JSON files in StreamingAssets/GameInfo,
// read into the client's own table classes) and what the loading states download from the
// data-package address: the tables as gameinfo.{type}{ver}.bin.zip (zlib of their protobuf), and
// the data package (Android/index_{ver}.bin listing its files, each served under its MD5): the
// dialogue scripts of StreamingAssets/Lua (the client finds a script only when it is in its data
// folder too) and the files of GameInfo/package (bsd.json written as the skill data bsd.bin); its help/
// pages (the help box's plain text pages) are served as they are at pkg/help/<page>.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using Card2pb;

public static class Tables
{
	/// <summary>
	/// Server settings (server.json): the login notice, the client version, names offered to new
	/// players, what they start with, the heroes the summons draw from, and the gem packs sold for
	/// real money (every player's userProduct); a maintenance text starts the server in maintenance
	/// (World.Maintenance).
	/// </summary>
	public class ServerData
	{
		public string maintenance = string.Empty;
		public StartData start = new StartData();
		public List<int> draw_pool = new List<int>();
		public string notice = string.Empty;
		public string client_version = string.Empty;
		public string random_names = string.Empty;
		public List<GiftCode> gift_codes = new List<GiftCode>();
		public List<UserProduct> products = new List<UserProduct>();
		public List<Mission> daily_missions = new List<Mission>();
		// the events every player sees (their reward_info status is each player's own)
		public List<Operation> operations = new List<Operation>();
		// a hero's reach in battle by its vocation (Card.vocation_id)
		public Dictionary<int, int> vocation_attack_range = new Dictionary<int, int>();
	}

	/// <summary>
	/// A daily mission: type is what counts for it (the client's DailyMissionItem.GotoType: 1 arena,
	/// 2 stage, 4 summon, 6 hero, 7 alchemy, 9 friend gift, 21 strengthen), time how many.
	/// </summary>
	public class Mission
	{
		public int id;
		public int type;
		public string name;
		public string describe;
		public string image;
		public int time;
		public int active;
		public int reward_id;
	}

	public class GiftCode
	{
		public string code;
		public int reward_id;
	}

	public class StartData
	{
		public List<RandRewardDetail> rewards = new List<RandRewardDetail>();
		public List<int> cards = new List<int>();
		public List<int> equips = new List<int>();
	}

	public static GameInfo Base = new GameInfo();
	public static GameInfo_Story Story = new GameInfo_Story();
	public static GameInfo_Reward Reward = new GameInfo_Reward();
	public static GameInfo_Config Config = new GameInfo_Config();
	public static GameInfo_Sign Sign = new GameInfo_Sign();
	public static GameInfo_Equip Equip = new GameInfo_Equip();
	public static BadWord BadWords = new BadWord();
	public static ServerData Data = new ServerData();

	/// <summary>
	/// Version of each table (minutes of the file's last change), so an edited file is fetched again.
	/// </summary>
	public static readonly Dictionary<string, int> Versions = new Dictionary<string, int>();
	static readonly Dictionary<string, byte[]> sZips = new Dictionary<string, byte[]>();
	static readonly Dictionary<string, byte[]> sPackage = new Dictionary<string, byte[]>();
	static byte[] sIndex;
	// The help pages (package/help/<page>), served as they are at pkg/help/<page>, not in the index.
	static readonly Dictionary<string, byte[]> sHelp = new Dictionary<string, byte[]>();
	public static int PackageVersion;
	/// <summary>
	/// The skill data as the client reads it (bsd.bin), empty without the file.
	/// </summary>
	public static byte[] SkillData = new byte[0];
	/// <summary>
	/// The English text table of the package (text_en), by key.
	/// </summary>
	public static readonly Dictionary<string, string> Texts = new Dictionary<string, string>();

	public static void Load(string dir)
	{
		Base = Read<GameInfo>(dir, "base");
		Story = Read<GameInfo_Story>(dir, "story");
		Reward = Read<GameInfo_Reward>(dir, "reward");
		Config = Read<GameInfo_Config>(dir, "config");
		Sign = Read<GameInfo_Sign>(dir, "sign");
		Equip = Read<GameInfo_Equip>(dir, "equip");
		BadWords = Read<BadWord>(dir, "badword");
		Versions["badword"] = Versions["config"];
		Data = World.FromJson<ServerData>(File.ReadAllText(Path.Combine(dir, "server.json")));
		World.Maintenance = Data.maintenance;
		// the client's own lookups (GameInfoDatabase.Find*) work on the same tables
		GameInfoDatabase.info = Base;
		GameInfoDatabase.info_story = Story;
		GameInfoDatabase.rewards = Reward;
		GameInfoDatabase.gameinfoConfig = Config;
		GameInfoDatabase.sign = Sign;
		GameInfoDatabase.equip = Equip;
		GameInfoDatabase.badword = BadWords;
		LoadPackage(new[] { Path.GetDirectoryName(dir), Path.Combine(dir, "package") }, new[] { "Lua", string.Empty });
		Console.WriteLine("tables: " + Base.card.Count + " heroes, " + Base.item.Count + " items, "
			+ Story.storyStage.Count + " stages, " + Equip.equip.Count + " equipment; package v"
			+ PackageVersion + " with " + sPackage.Count + " files");
	}

	static T Read<T>(string dir, string type) where T : new()
	{
		string path = Path.Combine(dir, type + ".json");
		T table = File.Exists(path) ? World.FromJson<T>(File.ReadAllText(path)) : new T();
		FillLanguages(table, 0);
		Versions[type] = File.Exists(path) ? (int)(new DateTimeOffset(File.GetLastWriteTimeUtc(path)).ToUnixTimeSeconds() / 60 - 28000000) : 1;
		sZips[type] = Http.Zlib(Http.Serialize(table));
		return table;
	}

	/// <summary>
	/// The tables hold one text per language (name, name_en, name_tw, name_th); a text given once
	/// stands for every language.
	/// </summary>
	static void FillLanguages(object o, int depth)
	{
		if (o == null || depth > 4)
			return;
		if (o is System.Collections.IList list)
		{
			foreach (object e in list)
				FillLanguages(e, depth + 1);
			return;
		}
		Type t = o.GetType();
		if (t.IsPrimitive || t == typeof(string))
			return;
		foreach (FieldInfo f in t.GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			if (f.FieldType == typeof(string))
			{
				string text = (string)f.GetValue(o);
				if (string.IsNullOrEmpty(text))
					continue;
				foreach (string suffix in new[] { "_en", "_tw", "_th" })
				{
					FieldInfo other = t.GetField(f.Name + suffix);
					if (other != null && other.FieldType == typeof(string) && string.IsNullOrEmpty((string)other.GetValue(o)))
						other.SetValue(o, text);
				}
			}
			else if (!f.FieldType.IsValueType)
			{
				FillLanguages(f.GetValue(o), depth + 1);
			}
		}
	}

	/// <summary>
	/// The package: the files under each root's folder (root + sub), listed in FileManager's index
	/// format (FIV1) by their path from the root.
	/// </summary>
	static void LoadPackage(string[] roots, string[] subs)
	{
		var index = new FileIndex();
		short newest = 0;
		for (int r = 0; r < roots.Length; r++)
		{
			string dir = Path.Combine(roots[r], subs[r]);
			if (!Directory.Exists(dir))
				continue;
			foreach (string file in Directory.GetFiles(dir, "*", SearchOption.AllDirectories))
			{
				byte[] bytes = File.ReadAllBytes(file);
				string rel = Path.GetRelativePath(roots[r], file).Replace('\\', '/');
				if (rel.StartsWith("help/"))
				{
					sHelp[rel.Substring("help/".Length)] = bytes;
					continue;
				}
				if (Path.GetFileName(rel).StartsWith("text_") && rel.EndsWith(".txt"))
				{
					bytes = TextTable(File.ReadAllLines(file), rel == "text_en.txt" ? Texts : null);
					rel = rel.Substring(0, rel.Length - 4) + ".bin";
				}
				else if (rel == "bsd.json")
				{
					bytes = SkillData = SkillFile.Binary(File.ReadAllText(file));
					rel = SkillConfigInfo.binary_skill_data;
				}
				byte[] md5 = MD5.HashData(bytes);
				string hex = Convert.ToHexString(md5).ToLowerInvariant();
				int slash = rel.LastIndexOf('/');
				sPackage[(slash >= 0 ? rel.Substring(0, slash + 1) : string.Empty) + hex] = bytes;
				short version = Hours(File.GetLastWriteTimeUtc(file));
				newest = Math.Max(newest, version);
				index.FileInfos.Add(new FileRecord
				{
					MD5 = hex,
					MD5Hash = md5,
					Path = rel,
					Size = bytes.Length,
					UpdateType = UpdateType.ForceUpdate,
					Version = version,
				});
			}
		}
		PackageVersion = newest;
		index.Version = (short)PackageVersion;
		using (var ms = new MemoryStream())
		{
			using (var bw = new BinaryWriter(ms))
				index.Serialize(bw);
			sIndex = ms.ToArray();
		}
	}

	/// <summary>
	/// A text table as edStr reads it: "EDS ", the table list, the count, then key and text pairs.
	/// </summary>
	internal static byte[] TextTable(string[] lines, Dictionary<string, string> keep = null)
	{
		var pairs = new List<KeyValuePair<string, string>>();
		foreach (string line in lines)
		{
			int eq = line.IndexOf('=');
			if (line.StartsWith("#") || eq <= 0)
				continue;
			pairs.Add(new KeyValuePair<string, string>(line.Substring(0, eq).Trim(), line.Substring(eq + 1).Replace("\\n", "\n")));
			if (keep != null)
				keep[pairs[pairs.Count - 1].Key] = pairs[pairs.Count - 1].Value;
		}
		using (var ms = new MemoryStream())
		{
			using (var w = new BinaryWriter(ms))
			{
				w.Write("EDS ".ToCharArray());
				w.Write("text");
				w.Write(pairs.Count);
				foreach (KeyValuePair<string, string> kv in pairs)
				{
					w.Write(kv.Key);
					w.Write(kv.Value);
				}
			}
			return ms.ToArray();
		}
	}

	/// <summary>
	/// A file's version: hours from 2025 to its last change (the index keeps versions as 16 bits).
	/// </summary>
	static short Hours(DateTime t)
	{
		return (short)Math.Clamp((t - new DateTime(2025, 1, 1)).TotalHours + 1, 1, short.MaxValue);
	}

	public static int IndexSize
	{
		get { return sIndex.Length; }
	}

	/// <summary>
	/// Files under pkg/ (the data-package address) and the debug game-info endpoints (GameInfo/x).
	/// </summary>
	public static byte[] Serve(string path)
	{
		string name = path.Substring(path.LastIndexOf('/') + 1);
		if (path.StartsWith("GameInfo/"))
		{
			string type = name.ToLowerInvariant() == "base" ? "base" : name;
			byte[] zip;
			return sZips.TryGetValue(type, out zip) ? zip : null;
		}
		if (path.StartsWith("pkg/Gameinfo/") && name.StartsWith("gameinfo.") && name.EndsWith(".bin.zip"))
		{
			string type = name.Substring(9, name.Length - 9 - 8).TrimEnd("0123456789".ToCharArray());
			byte[] zip;
			return sZips.TryGetValue(type, out zip) ? zip : null;
		}
		if (path.StartsWith("pkg/help/"))
		{
			byte[] page;
			return sHelp.TryGetValue(path.Substring("pkg/help/".Length), out page) ? page : null;
		}
		if (path.StartsWith("pkg/Android/"))
		{
			string rel = path.Substring("pkg/Android/".Length);
			if (rel == "index_" + PackageVersion + ".bin")
				return sIndex;
			byte[] file;
			return sPackage.TryGetValue(rel, out file) ? file : null;
		}
		return null;
	}
}
