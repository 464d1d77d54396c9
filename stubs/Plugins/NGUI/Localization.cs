// Stand-in for NGUI's Localization: the languages of the "Localization" table (its first line:
// KEY,lang1,lang2...) and the chosen one, kept in PlayerPrefs as NGUI keeps it.
using UnityEngine;

public static class Localization
{
	static string[] mLanguages;

	public static string[] knownLanguages
	{
		get
		{
			if (mLanguages == null)
			{
				var asset = Resources.Load<TextAsset>("Localization");
				string text = asset != null ? asset.text : null;
				if (string.IsNullOrEmpty(text)) return null;
				string header = text.Split('\n')[0].Trim();
				string[] cols = header.Split(',');
				if (cols.Length < 2) return null;
				mLanguages = new string[cols.Length - 1];
				for (int i = 1; i < cols.Length; ++i) mLanguages[i - 1] = cols[i].Trim();
			}
			return mLanguages;
		}
	}

	public static string language
	{
		get
		{
			string[] known = knownLanguages;
			return PlayerPrefs.GetString("Language", known != null && known.Length > 0 ? known[0] : "English");
		}
		set { PlayerPrefs.SetString("Language", value); }
	}
}
