/*
 * Tracks an expiry time for each badge key and answers whether a badge should show by comparing
 * each stored Unix timestamp with the server time in GameRuntimeData. Keys can be checked one by
 * one, by prefix, or through a named group that maps either to a fixed key list or to a prefix.
 * One shared instance holds the table. Initialize loads it from PlayerPrefs under a key built from
 * the current uid, and every save or clear writes the whole table back as JSON, so Initialize
 * should run once the uid is known.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;
using System;

public class BadgeHelper
{
    public static string KEY_DRAW_CARD_PREFIX = "key_prefix_draw_card_";//抽卡好感等级
    public static string KEY_BACKPACK_CONSUME = "key_backpack_consume";//消耗品
    public static string KEY_BACKPACK_GIFT = "key_backpack_reward";//礼物
    public static string GROUP_DRAW_CARD = "group_draw_card";
    public static string GROUP_BACKPACK = "group_backpack";

    /// <summary>
    /// Maps a group to the exact keys it covers. C# runs static initializers in textual order, so
    /// these tables must stay below the key strings they use, or they would capture null.
    /// </summary>
    static Dictionary<string, List<string>> groupEqualsTable = new Dictionary<string, List<string>>(){
        {
            GROUP_BACKPACK,
            new List<string>()
            {
                KEY_BACKPACK_CONSUME,
                KEY_BACKPACK_GIFT,
            }
        }
    };
    /// <summary>
    /// Maps a group to a key prefix; a group is looked up here only when it is not in
    /// groupEqualsTable.
    /// </summary>
    static Dictionary<string, string> groupPrefixTable = new Dictionary<string, string>(){
        {
            GROUP_DRAW_CARD,
            KEY_DRAW_CARD_PREFIX
        }
    };

    static string KEY_PREFS = "badge_helper";
    static BadgeHelper instance = null;
    /// <summary>
    /// Maps a badge key to a Unix time; a badge is disabled while the server time is earlier than
    /// its stored time.
    /// </summary>
    Dictionary<string, long> badgeSaveTable = new Dictionary<string, long>();
    public static BadgeHelper GetInstance()
    {
        if (instance == null)
        {
            instance = new BadgeHelper();
        }

        return instance;
    }
    public void Initialize()
    {
        ReadPrefs();
    }

    /* By Equal Key */
    public bool IsEnabledEqualsKey(string badgeKey)
    {
        // A key with no entry counts as enabled, so a badge shows until something saves a time for
        // it; equal times also count as enabled.
        if (badgeSaveTable.ContainsKey(badgeKey))
        {
            DateTime now = MyTime.ConvertUnixTimeToDateTime(GameRuntimeData.userinfo.now_server_time);
            DateTime savetime = MyTime.ConvertUnixTimeToDateTime(badgeSaveTable[badgeKey]);

            if (now < savetime)
                return false;
        }

        return true;
    }
    void ClearByEqualsKey(string badgeKey)
    {
        if (badgeSaveTable.ContainsKey(badgeKey))
        {
            badgeSaveTable.Remove(badgeKey);
            SavePrefs();
        }
    }

    /* By Prefix Key */
    public bool IsEnabledByPrefixKey(string prefix)
    {
        int count = 0;
        int invalid_count = 0;
        // Returns true at the first enabled matching key. With no matching key at all it also
        // returns true, so only a prefix whose every matching key is disabled returns false.
        foreach (string k in badgeSaveTable.Keys)
        {
            if (k.StartsWith(prefix))
            {
                if(IsEnabledEqualsKey(k))
                {
                    return true;
                }
                else
                {
                    ++invalid_count;
                }

                ++count;
            }
        }
        if(count > 0)
        {
            return false;
        }
        else
        {
            // 此前缀的数量数是0
            return true;
        }
    }

    public void ClearByPrefixKey(string prefix)
    {
        if (badgeSaveTable.Count <= 0)
            return;

        // Keys are copied first because ClearByEqualsKey removes entries, and removing from the
        // dictionary while enumerating its Keys would throw. Each removal saves prefs separately.
        string[] keys = new string[badgeSaveTable.Count];
        badgeSaveTable.Keys.CopyTo(keys, 0);
        foreach (string k in keys)
        {
            if (k.StartsWith(prefix))
            {
                ClearByEqualsKey(k);
            }
        }
    }

    /* By Group */
    public bool IsEnabledByGroup(string groupKey)
    {
        // For a fixed-key group, any enabled key enables the group, and keys never saved count as
        // enabled; an unknown group returns false.
        if(groupEqualsTable.ContainsKey(groupKey))
        {
            List<string> list = groupEqualsTable[groupKey];

            foreach(string k in list)
            {
                if(IsEnabledEqualsKey(k))
                    return true;
            }

            return false;
        }
        else if(groupPrefixTable.ContainsKey(groupKey))
        {
            string prefix = groupPrefixTable[groupKey];
            if(IsEnabledByPrefixKey(prefix))
            {
                return true;
            }

            return false;
        }
        else
        {
            // 此组不存在
            return false;
        }
    }
    public void ClearByGroup(string groupKey)
    {
        if (groupEqualsTable.ContainsKey(groupKey))
        {
            List<string> list = groupEqualsTable[groupKey];

            foreach (string k in list)
            {
                ClearByEqualsKey(k);
            }
        }
        else if (groupPrefixTable.ContainsKey(groupKey))
        {
            string prefix = groupPrefixTable[groupKey];
            ClearByPrefixKey(prefix);
        }
    }

    /* Save Method */
    public void SaveEnabledKeyToNextDay(string badgeKey)
    {
        if(badgeSaveTable.ContainsKey(badgeKey))
        {
            badgeSaveTable.Remove(badgeKey);
        }

        DateTime now = MyTime.ConvertUnixTimeToDateTime(GameRuntimeData.userinfo.now_server_time);
        // Stores today's 00:00:00, which is never later than the current server time, so the key
        // reads as enabled at once.
        DateTime next_day = new DateTime(now.Year, now.Month, now.Day, 0, 0, 0);
        long save_time = MyTime.ConvertDateTimeToUnixTime(next_day);

        badgeSaveTable.Add(badgeKey, save_time);

        SavePrefs();
    }
    public void SaveDisableKeyToNextDay(string badgeKey)
    {
        if (badgeSaveTable.ContainsKey(badgeKey))
        {
            badgeSaveTable.Remove(badgeKey);
        }

        DateTime now = MyTime.ConvertUnixTimeToDateTime(GameRuntimeData.userinfo.now_server_time);
        // Stores today's 23:59:59, so the key reads as disabled until that second passes; for
        // example, a key saved at 10:00 is enabled again at 23:59:59 the same day.
        DateTime next_day = new DateTime(now.Year, now.Month, now.Day, 23, 59, 59);
        long save_time = MyTime.ConvertDateTimeToUnixTime(next_day);

        badgeSaveTable.Add(badgeKey, save_time);

        SavePrefs();
    }

    /* Save Prefs */
    void ReadPrefs()
    {
        string key = GameRuntimeData.uid.ToString() + "_" + KEY_PREFS;
        if (PlayerPrefs.HasKey(key))
        {
            string json_str = PlayerPrefs.GetString(key);
            // Replaces the whole table with the deserialized one; a missing pref leaves an empty
            // table instead.
            badgeSaveTable = JsonMapper.ToObject<Dictionary<string, long>>(json_str);
        }
        else
        {
            badgeSaveTable.Clear();
        }
    }

    void SavePrefs()
    {
        string key = GameRuntimeData.uid.ToString() + "_" + KEY_PREFS;
        string json_str = JsonMapper.ToJson(badgeSaveTable);
        PlayerPrefs.SetString(key, json_str);

        PlayerPrefs.Save();
    }
}
