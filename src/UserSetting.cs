/*
 * Stores per-user settings as key/version/value items, saved as a JSON array to a file named after
 * the user id and part number, and encrypted unless DebugMode is on. One instance is cached and
 * cleared whenever the user id or part number changes. The next getCurUserSetting call loads it
 * again from that file. Each change writes the file at once unless the JSON is the same as the
 * last text saved or loaded.
 */
using System;
using LitJson;
/// <summary>
/// LitJson serializes the public fields key, version and val.
/// </summary>
[Serializable]
public class SettingItem
{
	public string key;

	public string version;

	public string val;

	public SettingItem()
	{
	}

	public SettingItem(string key, string val, string version)
	{
		this.key = key;
		this.val = val;
		this.version = version;
	}
}

public class UserSetting
{
	public static bool DebugMode;

	private static UserSetting curUserSetting = null;

	private static string userID = string.Empty;

	private static int partNo = 0;

	private static UserSetting EmptySetting = new UserSetting();

	private SettingItem[] allUserSettings = new SettingItem[0];

	private string lastSaveString;

	private static bool isInGame;

	private static void log(string message, LogLevel level = LogLevel.DEBUG)
	{
		if (DebugMode)
		{
			Logger.Out(typeof(UserSetting), level, message, null);
		}
	}

	public void setAttr(string key, string val, string version = "")
	{
		// Double quotes are stored as "&quote" and turned back by getAttr; null is stored as an
		// empty string.
		val = ((val != null) ? val.Replace("\"", "&quote") : string.Empty);
		log("SetUserSetting: Key = " + key + ", value = " + val, LogLevel.DEBUG);
		SettingItem settingItem = Array.Find(this.allUserSettings, (SettingItem x) => x != null && x.key == key && x.version == version && x.val == val);
		// An item already equal in key, version and value makes this call do nothing, with no
		// write.
		if (settingItem == null)
		{
			SettingItem newItem = new SettingItem(key, val, version);
			// The first item with the same key is replaced whatever its version, so one key holds
			// one version; new keys are appended by copying into an array one item longer.
			int index = Array.FindIndex(this.allUserSettings, (SettingItem x) => x != null && x.key == key);
			if (index >= 0)
			{
				this.allUserSettings[index] = newItem;
			}
			else
			{
				SettingItem[] enlarged = new SettingItem[this.allUserSettings.Length + 1];
				Array.Copy(this.allUserSettings, enlarged, this.allUserSettings.Length);
				enlarged[this.allUserSettings.Length] = newItem;
				this.allUserSettings = enlarged;
			}
			this.saveFile();
		}
	}

	public string getAttr(string key, string version = "")
	{
		SettingItem settingItem = Array.Find(this.allUserSettings, (SettingItem x) => x != null && x.key == key && x.version == version);
		// Gives an empty string when no item matches both key and version.
		string attrValue = (settingItem != null) ? settingItem.val.Replace("&quote", "\"") : string.Empty;
		log("getAttr: Key = " + key + ", val = " + attrValue, LogLevel.DEBUG);
		return attrValue;
	}

	public int GetInt(string key, int defVal, string version = "")
	{
		string attr = this.getAttr(key, version);
		int result;
		// A missing key or non-numeric text gives defVal.
		if (!int.TryParse(attr, out result))
		{
			result = defVal;
		}
		return result;
	}

	public void SetInt(string key, int val, string version = "")
	{
		this.setAttr(key, val.ToString(), version);
	}

	public void saveFile()
	{
		string obj = JsonMapper.ToJson(this.allUserSettings);
		log("saveFile: " + obj, LogLevel.DEBUG);
		// The comparison uses the plain JSON before encryption, so saving unchanged settings
		// writes nothing.
		if (!(obj == this.lastSaveString))
		{
			log("saved: " + getUserSettingPath(), LogLevel.DEBUG);
			string data = obj;
			if (!DebugMode)
			{
				data = GameEncrypt.encrypt(obj);
			}
			GameSaveLoadMng.saveStringToFile(data, getUserSettingPath());
			this.lastSaveString = obj;
		}
	}

	public static void setUserID(string id)
	{
		if (userID != id)
		{
			curUserSetting = null;
		}
		userID = id;
	}

	public static string getUserID()
	{
		return userID;
	}

	public static void setPartNo(int partNo)
	{
		if (UserSetting.partNo != partNo)
		{
			curUserSetting = null;
		}
		UserSetting.partNo = partNo;
	}

	private static string getUserSettingPath()
	{
		// The path is the settings folder prefix followed by the id, an underscore and the part
		// number; for example, id "42" and part 1 end in "42_1".
		string result = string.Format("{0}{1}_{2}", new object[]
		{
			GameSaveLoadMng.UserSettingPath,
			userID,
			partNo
		});
		return result;
	}

	public static UserSetting getCurUserSetting()
	{
		if (curUserSetting != null)
		{
			return curUserSetting;
		}
		if (string.IsNullOrEmpty(userID))
		{
			// With no user id set, settings go to a shared "common" file.
			userID = "common";
		}
		// The instance is cached before loading, so an empty or unreadable file still leaves
		// cached empty settings.
		curUserSetting = new UserSetting();
		try
		{
			log(getUserSettingPath(), LogLevel.DEBUG);
			string content = GameSaveLoadMng.loadStringFromFile(getUserSettingPath());
			if (string.IsNullOrEmpty(content))
			{
				log("IsNullOrEmpty(buf)", LogLevel.DEBUG);
				return curUserSetting;
			}
			if (!DebugMode)
			{
				content = GameEncrypt.decrypt(content);
			}
			log("decrypt: " + content, LogLevel.DEBUG);
			curUserSetting.allUserSettings = JsonMapper.ToObject<SettingItem[]>(content);
			// Storing the loaded text lets an unchanged save skip the write.
			curUserSetting.lastSaveString = content;
		}
		catch (Exception ex)
		{
			log(ex.ToString(), LogLevel.ERROR);
		}
		return curUserSetting;
	}
}
