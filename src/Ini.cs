using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Xxtea;

namespace System.Data.Ini
{
	/// <summary>
	/// Settings file of "[Section]" headers and "Key=Value" lines; lines starting with ';' or '#' are
	/// comments. Names are compared without case. The encrypted form is the whole UTF-8 text encrypted
	/// with XXTEA under the config key (as Config decrypts the bundled copy).
	/// </summary>
	public class Ini
	{
		private const string ScrambleKeyword = "CONFIG_SCRAMBLE_KEY_PLACEHOLDER";

		private readonly Dictionary<string, Dictionary<string, string>> mSections =
			new Dictionary<string, Dictionary<string, string>>(StringComparer.OrdinalIgnoreCase);

		public Ini()
		{
		}

		/// <summary>
		/// Reads the file at path; a missing or unreadable file leaves the settings empty.
		/// </summary>
		public Ini(string path, bool encrypted)
		{
			if (!File.Exists(path))
			{
				return;
			}
			byte[] bytes = File.ReadAllBytes(path);
			if (encrypted)
			{
				bytes = XXTEA.Decrypt(bytes, Encoding.UTF8.GetBytes(ScrambleKeyword));
				if (bytes == null)
				{
					return;
				}
			}
			string text = Encoding.UTF8.GetString(bytes);
			ReadLines(new List<string>(text.Replace("\r", string.Empty).Split('\n')));
		}

		public void ReadLines(List<string> lines)
		{
			Dictionary<string, string> section = null;
			foreach (string raw in lines)
			{
				string line = raw.Trim();
				if (line.Length == 0 || line[0] == ';' || line[0] == '#')
				{
					continue;
				}
				if (line[0] == '[' && line[line.Length - 1] == ']')
				{
					string name = line.Substring(1, line.Length - 2).Trim();
					if (!mSections.TryGetValue(name, out section))
					{
						section = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
						mSections[name] = section;
					}
					continue;
				}
				int eq = line.IndexOf('=');
				if (section == null || eq <= 0)
				{
					continue;
				}
				section[line.Substring(0, eq).Trim()] = line.Substring(eq + 1).Trim();
			}
		}

		public string GetString(string section, string key, string defaultValue)
		{
			Dictionary<string, string> values;
			string value;
			if (mSections.TryGetValue(section, out values) && values.TryGetValue(key, out value))
			{
				return value;
			}
			return defaultValue;
		}

		public int GetInt(string section, string key, int defaultValue)
		{
			int value;
			return int.TryParse(GetString(section, key, null), out value) ? value : defaultValue;
		}

		/// <summary>
		/// "true"/"false" in any case, or a number (non-zero is true).
		/// </summary>
		public bool GetBool(string section, string key, bool defaultValue)
		{
			string text = GetString(section, key, null);
			bool value;
			int number;
			if (bool.TryParse(text, out value))
			{
				return value;
			}
			if (int.TryParse(text, out number))
			{
				return number != 0;
			}
			return defaultValue;
		}

		/// <summary>
		/// The member named by the value (or by defaultValue when the key is missing or names none);
		/// the type's default when neither names one.
		/// </summary>
		public T GetEnum<T>(string section, string key, string defaultValue) where T : struct
		{
			T value;
			if (Enum.TryParse<T>(GetString(section, key, null), true, out value) || Enum.TryParse<T>(defaultValue, true, out value))
			{
				return value;
			}
			return default(T);
		}
	}
}
