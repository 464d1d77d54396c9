using System.IO;
using System.Text;

/// <summary>
/// Text files the game keeps under the documents folder (UserSetting files, in its UserSetting folder, are
/// UserSettingPath + user id + "_" + part number).
/// </summary>
public class GameSaveLoadMng
{
	public static string UserSettingPath
	{
		get { return Path.Combine(AppInfo.Get().GetPath("documents"), "UserSetting", "usersetting_"); }
	}

	public static void saveStringToFile(string data, string path)
	{
		string dir = Path.GetDirectoryName(path);
		if (!string.IsNullOrEmpty(dir) && !Directory.Exists(dir))
		{
			Directory.CreateDirectory(dir);
		}
		File.WriteAllText(path, data ?? string.Empty, Encoding.UTF8);
	}

	/// <summary>
	/// Null when there is no such file.
	/// </summary>
	public static string loadStringFromFile(string path)
	{
		if (!File.Exists(path))
		{
			return null;
		}
		return File.ReadAllText(path, Encoding.UTF8);
	}
}
