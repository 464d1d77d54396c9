/*
 * Exposes persistent player preferences as static properties, so every get and set goes straight
 * to PlayerPrefs under a fixed key. Volumes default to 1.0 and toggles are stored as ints. The
 * public music_volume, sound_volume and voice_volume fields are separate from the properties of
 * the same name and are not read or written by them. Language keeps a cached copy in _language,
 * but its getter rebuilds it from the stored string on every read.
 */
using UnityEngine;

public static class SystemSettings {

	public static float music_volume = 1.0f;
	public static float sound_volume = 1.0f;
	public static float voice_volume = 1.0f;

	public static float Music_Volume
	{
		get {
			// GetFloat returns the 1.0f default when the key is absent, so a fresh install plays
			// at full volume; setters store the value unclamped.
			float volume = PlayerPrefs.GetFloat ("Music_Volume", 1.0f);
			return volume;
		}

		set
		{
			PlayerPrefs.SetFloat ("Music_Volume", value);
		}
	}

	public static float Sound_Volume
	{
		get {
			float volume = PlayerPrefs.GetFloat ("Sound_Volume", 1.0f);
			return volume;
		}

		set {
			PlayerPrefs.SetFloat ("Sound_Volume", value);
		}
	}

	public static float Voice_Volume
	{
		get {
			float volume = PlayerPrefs.GetFloat ("Voice_Volume", 1.0f);
			return volume;
		}

		set {
			PlayerPrefs.SetFloat ("Voice_Volume", value);
		}
	}

	public static int SkillAuto
	{
		get
		{
			int skillAuto = PlayerPrefs.GetInt ("SkillAuto", 0);
			return skillAuto;
		}

		set
		{
			PlayerPrefs.SetInt ("SkillAuto", value);
		}
	}

	public static int ChangePlayerAuto
	{
		get
		{
			int changePlayerAuto = PlayerPrefs.GetInt ("ChangePlayerAuto", 0);
			return changePlayerAuto;
		}

		set
		{
			PlayerPrefs.SetInt ("ChangePlayerAuto", value);
		}
	}

	/// <summary>
	/// Only a stored 1 reads as true; any other stored value, including 2, reads as false.
	/// </summary>
	public static bool IsJoystick
	{
		get { 
			bool result = false;
			int val = PlayerPrefs.GetInt("is_joystick", 0);
			if(val == 1)
			{
				result = true;
			}
			return result;
		}

		set { 
			if(value == true)
			{
				PlayerPrefs.SetInt("is_joystick", 1);
			}
			else
			{
				PlayerPrefs.SetInt("is_joystick", 0);
			}
		}
	}

	public static bool IsHD
	{
		get
		{
			int val = PlayerPrefs.GetInt("is_hd", 0);
			bool v = val == 1;
			return v;		
		}

		set
		{
			PlayerPrefs.SetInt("is_hd", value ? 1 : 0);
		}
	}

	/// <summary>
	/// Unlike the other toggles this defaults to on, and any positive stored value counts as true.
	/// </summary>
	public static bool IsShowSkillCloseup
	{
		get{ 
			int value = PlayerPrefs.GetInt("show_skill_closeup", 1);
			return value > 0;
		}
		set{
			PlayerPrefs.SetInt("show_skill_closeup", value ? 1 : 0);
		}
	}

	private static LanguageType _language = LanguageType.All;

	/// <summary>
	/// Only the stored name of LanguageType.en gives en; the "MultiLanguage" default and every
	/// other string, including the name of All, give tc, so setting All reads back as tc.
	/// </summary>
	public static LanguageType Language
	{
		get{
			string language = PlayerPrefs.GetString("Language", "MultiLanguage");
			if(language == LanguageType.en.ToString())
			{
				_language = LanguageType.en;
			}
			else
			{
				_language = LanguageType.tc;
			}
			return _language;
		}

		set
		{
			_language = value;
			// The enum's name is stored because the getter compares against
			// LanguageType.en.ToString().
			PlayerPrefs.SetString("Language", _language.ToString());
		}
	}
}
