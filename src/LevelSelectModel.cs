/*
 * Holds the chapter chosen on level select. SetChapterID looks up that chapter's info, its sorted
 * stages, and the first and last stage together with their runtime info.
 */
using System;
using UnityEngine;

public class LevelSelectModel
{
	public string SceneName;

	public int ChapterID;

	public ChapterInfo ChapterInfo;

	public Card2pb.StoryStage[] SortedStoryStages;

	public Card2pb.StoryStage FirstStage;

	public Card2pb.StoryStage LastStage;

	public StageInfo FirstStageInfo;

	public StageInfo LastStageInfo;

	public void SetChapterID(int chapterID)
	{
		try
		{
			ChapterID = chapterID;
			ChapterInfo = GameRuntimeData.StoryInfo.GetChapterInfo(chapterID);
			SortedStoryStages = GameInfoDatabase.FindStoriesWithChapterId(chapterID);
			if (SortedStoryStages != null && SortedStoryStages.Length > 0)
			{
				FirstStage = SortedStoryStages[0];
				FirstStageInfo = GameRuntimeData.StoryInfo.GetStageInfo(FirstStage.id);
				int num = 1;
				LastStage = SortedStoryStages[SortedStoryStages.Length - num];
				LastStageInfo = GameRuntimeData.StoryInfo.GetStageInfo(LastStage.id);
				// Steps back from the end past hero stages. For example, with five stages whose
				// last two are hero, indices 4 and 3 are skipped and LastStage becomes index 2.
				for (num++; LastStageInfo.IsHero && num < SortedStoryStages.Length; num++)
				{
					LastStage = SortedStoryStages[SortedStoryStages.Length - num];
					LastStageInfo = GameRuntimeData.StoryInfo.GetStageInfo(LastStage.id);
				}
			}
		}
		catch (Exception ex)
		{
			// The error is logged with the chapter ID and swallowed, so fields set before the
			// failure keep their new values.
			Debug.LogError(ex + ": chapterID = " + chapterID);
		}
	}
}
