/*
 * Tracks one story chapter: a DifficultyInfo per difficulty, the id of its closing stage and its
 * star counts. Init must run first and only once, because it creates the difficulty entries with
 * Dictionary.Add, which throws on a repeated key. UpdateLockInfo turns difficulty clears into
 * unlocks in the next chapter. For chapter 1 only, it also unlocks the next difficulty of the same
 * chapter.
 */
using System;
using System.Collections.Generic;
using System.Linq;


using UnityEngine;

using Card2pb;


public class ChapterInfo
{
	public Card2pb.StoryChapter StoryChapter;

	public Dictionary<int, DifficultyInfo> DifficultyInfos = new Dictionary<int, DifficultyInfo>();

	public int EndStageID;

	public int activityStartTime;

	private int mStarNumAll;

	private int mStarNumNow;

	public bool IsUnlock()
	{
		return this.IsUnlock(DifficultyType.Normal);
	}

	public bool IsUnlock(DifficultyType type)
	{
		int key = (int)type;
		DifficultyInfo difficultyInfo;
		return this.DifficultyInfos.TryGetValue(key, out difficultyInfo) && difficultyInfo.IsUnlock();
	}

	public DifficultyInfo GetDifficultyInfo(DifficultyType difficultyType)
	{
		DifficultyInfo result = null;
		this.DifficultyInfos.TryGetValue((int)difficultyType, out result);
		return result;
	}

	public void Init(Card2pb.StoryChapter storyChapter)
	{
		this.StoryChapter = storyChapter;
		this.addDifficultyInfos();
		Card2pb.StoryStage[] array = GameInfoDatabase.FindStoriesWithChapterId(this.StoryChapter.id);
		// Scans the stages from last to first for the last one with battle_type 3. The loop stops
		// at index 1, so the first stage is never taken, and EndStageID stays 0 when no stage
		// matches.
		for (int i = array.Length - 1; i > 0; i--)
		{
			Card2pb.StoryStage storyStage = array[i];
			if (storyStage.battle_type == 3)
			{
				this.EndStageID = storyStage.id;
				break;
			}
		}
	}

	private void addDifficultyInfos()
	{
		DifficultyType difficultyType = DifficultyType.Normal;
		while (difficultyType < DifficultyType.Max)
		{
			int num = (int)difficultyType;
			DifficultyInfo difficultyInfo = new DifficultyInfo();
			difficultyInfo.Init(this, difficultyType);
			this.DifficultyInfos.Add(num, difficultyInfo);
			difficultyType++;
		}
	}

	public void UpdateLockInfo()
	{
		DifficultyType difficultyType = DifficultyType.Normal;
		while (difficultyType < DifficultyType.Max)
		{
			int key = (int)difficultyType;
			DifficultyInfo difficultyInfo;
			// Only difficulties below Hero pass unlocks on. For example, a true result for Normal
			// in chapter 1 unlocks that chapter's next difficulty and Normal in chapter 2.
			if (this.DifficultyInfos.TryGetValue(key, out difficultyInfo) && difficultyInfo.UpdateLockInfo() && difficultyType < DifficultyType.Hero)
			{
				if (this.StoryChapter.id == 1)
				{
					this.UnlockNextDifficulty(difficultyType);
				}
				this.UnlockNextChapter(difficultyType);
			}
			difficultyType++;
		}
	}

	private void UnlockNextChapter(DifficultyType type)
	{
		int i = this.StoryChapter.id + 1;
		ChapterInfo chapterInfo = GameRuntimeData.StoryInfo.GetChapterInfo(i);
		if (chapterInfo != null)
		{
			chapterInfo.Unlock(type);
		}
	}

	public void Unlock(DifficultyType type)
	{
		DifficultyInfo difficultyInfo;
		if (this.DifficultyInfos.TryGetValue((int)type, out difficultyInfo))
		{
			difficultyInfo.Unlock();
		}
	}

	private void UnlockNextDifficulty(DifficultyType type)
	{
		// The next difficulty is the enum value one higher; a key with no entry is skipped.
		int key = (int)type + 1;
		DifficultyInfo difficultyInfo;
		if (this.DifficultyInfos.TryGetValue(key, out difficultyInfo))
		{
			difficultyInfo.Unlock();
		}
	}

	public int GetStarNow()
	{
		return this.mStarNumNow;
	}

	public void CheckStars()
	{
		// Both star counts come from the runtime data through out parameters, overwriting both
		// fields.
		GameRuntimeData.GetStarNum(this.StoryChapter.id, out this.mStarNumNow, out this.mStarNumAll);
		BattleStatus.ChapCheckedStars(this.StoryChapter.id);
	}
}
