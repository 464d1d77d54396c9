/*
 * Stores the last difficulty chosen for each story stage in the current user's settings, as a JSON
 * object keyed "chapter_stage". GetDifficult reads that map and returns the stored value clamped
 * to 1 to 5, or 1 if absent. RecordDifficult reads the map, sets or adds this stage's current
 * difficulty type and writes the whole map back.
 */
using System;
using System.Collections.Generic;
using LitJson;
using Object = UnityEngine.Object;
using UnityEngine;

public class StageDifficultRecorder {
	private const string mStageDifficultRecorderHeader = "StageDifficultRecordHeader";

	/// <summary>
	/// 获取难度信息
	/// </summary>
	/// <param name="info"></param>
	/// <returns></returns>
	public static int GetDifficult(StageInfo info)
	{
		int diff = 1;

		Dictionary<string, int> tempDictionary = GetRecord(info);

		// Chapter 3, stage 12 gives the key "3_12".
		string currStageDifficult = info.StoryStage.chapter_id + "_" + info.StoryStage.stage_id;

		foreach (var stageDifficult in tempDictionary)
		{
			if (stageDifficult.Key.CompareTo(currStageDifficult) == 0)
			{
				diff = stageDifficult.Value;
				// Stored values outside 1 to 5 are clamped; 0 becomes 1 and 7 becomes 5.
				if (diff <= 0)
				{
					diff = 1;
				}
				if (diff >= 6)
				{
					diff = 5;
				}
			}
		}

		return diff;
	}

	/// <summary>
	/// 记录难度
	/// </summary>
	/// <param name="info"></param>
	public static void RecordDifficult(StageInfo info) 
	{
		Dictionary<string, int> tempDictionary = GetRecord(info);

		string currStageDifficult = info.StoryStage.chapter_id + "_" + info.StoryStage.stage_id;

		bool b = false;

		foreach (var stageDifficult in tempDictionary)
		{
			if (stageDifficult.Key.CompareTo(currStageDifficult) == 0)
			{
				// Leaving the loop right after this write avoids enumerating a dictionary that was
				// just changed.
				tempDictionary[currStageDifficult] = (int)info.DifficultyInfo.DifficultyType;
				b = true;
				break;
			}
		}

		if (!b)
		{
			// A first-time stage is added as a new entry.
			tempDictionary.Add(currStageDifficult, (int)info.DifficultyInfo.DifficultyType);
		}
		SetRecord(tempDictionary);
	}

	/// <summary>
	/// 获取记录
	/// </summary>
	/// <returns></returns>
	private static Dictionary<string, int> GetRecord(StageInfo info)
	{
		Dictionary<string, int> dictionary = null;

		// An empty or missing setting means no record yet, and a new empty map is used.
		string r = UserSetting.getCurUserSetting().getAttr(mStageDifficultRecorderHeader, string.Empty);
		if (!string.IsNullOrEmpty(r))
		{
			// The whole map is parsed on every read, so each call sees the latest saved state.
			dictionary = JsonMapper.ToObject<Dictionary<string, int>>( r );
		}
		else
		{
			dictionary = new Dictionary<string, int>();
		}

		return dictionary;
	}

	/// <summary>
	/// 存储记录
	/// </summary>
	/// <param name="record"></param>
	private static void SetRecord (Dictionary<string, int> record) 
	{
		// A null map leaves the stored setting untouched.
		if (record != null)
		{
			UserSetting.getCurUserSetting().setAttr(mStageDifficultRecorderHeader, JsonMapper.ToJson(record), string.Empty);
		}
	}
}
