/*
 * Holds one user's story progress in a lazily built shared instance, which is replaced when
 * UpdateUserData sees a different logged-in user id. FindNewestStage first runs
 * FindNewestDifficultStage for the hard range, then scans normal chapters for the furthest
 * reachable main stage. Once LastBattleStageInfo and StagePassCheck are set after a battle,
 * UnlockCheck runs a single time. It records the passed stage, triggers star checks and points the
 * Unlock stage fields at the stages that the pass opened.
 */
using UnityEngine;
using System;
using Card2pb;

public class UserRuntimeData
{
    long mUserID;
    public const int mMaxChapter = 99;

    int mNewestChapter;
    int mNewestStage;
    int mNewestDifficultChapter = 101;
    int mNewestDifficultStage;

    public bool mChapterUnlockCheck;

    int mLastBattleChapter;
    int mLastBattleStage;
    DifficultyType mLastBattleType;

    static UserRuntimeData mShare;

    public StageInfo LastBattleStageInfo;

    //是否通关
    public bool StagePassCheck;

    //进关后作解锁判断，每关最少作一次判断
    public int NewPassStageID;
    public StageInfo UnlockMainStageInfoForPerform;
    public StageInfo UnlockHeroStageInfoForPerform;
    public StageInfo UnlockMainStageInfoForPosition;
    public StageInfo UnlockHeroStageInfoForPosition;
    public int UnlockChapterID;

    public UserRuntimeData(long userID)
    {
        mUserID = userID;
    }

    public static UserRuntimeData Share
    {
        get
        {
            if (mShare == null)
            {
                // With no logged-in user, the shared instance is built with id 0; UpdateUserData
                // replaces it once a user with another id is present.
                long userId = 0;

                if(GameRuntimeData.userinfo != null)
                {
                    userId = GameRuntimeData.userinfo.id;
                }

                mShare = new UserRuntimeData(userId);
            }

            return mShare;
        }
        set
        {
            mShare = value;
        }
    }

    public long UserID
    {
        get
        {
            return mUserID;
        }
    }

    public int NewestChapter
    {
        get
        {
            return mNewestChapter;
        }
    }

    public int NewestStage
    {
        get { return mNewestStage; }
    }

    /// <summary>
    /// Find最新主线stage Idx
    /// </summary>
    public void FindNewestStage()
    {
        // Refreshes the difficult chapter and stage as well, so callers of this method get both.
        FindNewestDifficultStage();

        mNewestChapter = 1;

        // Stops at the first chapter that is missing, locked or needs a higher user level, and
        // steps back to the one before; chapters 1 to 3 open and chapter 4 locked give 3. If
        // nothing stops the loop, the result is 99 without chapter 99 being checked.
        for(;
            mNewestChapter < mMaxChapter && mNewestChapter < 100;
            mNewestChapter++)
        {
            ChapterInfo chapterInfo = GameRuntimeData.StoryInfo.GetChapterInfo(mNewestChapter);

            if (chapterInfo == null || chapterInfo.IsUnlock() == false)
            {
                mNewestChapter--;
                break;
            }

            if (chapterInfo.StoryChapter.locklevel > GameRuntimeData.userinfo.level)
            {
                mNewestChapter--;
                break;
            }
        }

        // Starts from the chapter's first stage. The walk skips non-main stages not yet passed,
        // stops at the first remaining stage that is locked, and keeps the last main stage seen,
        // so the result is the last open main stage before a lock.
        StoryStage[] stageList = GameInfoDatabase.FindStories(mNewestChapter, 1);
        mNewestStage = stageList[0].id;

        foreach (StoryStage stageInfo in stageList)
        {
            StageInfo info = GameRuntimeData.StoryInfo.GetStageInfo(stageInfo.id);

            if (info.IsMain == false &&
                info.IsPass == false)
            {
                continue;
            }

            if (info.IsLock == true)
            {
                break;
            }

            if (info.IsMain == true)
            {
                mNewestStage = stageInfo.id;
            }
        }
    }

    /// <summary>
    /// Find最新困难专家主stage Idx
    /// </summary>
    public int NewestDifficultChapter
    {
        get
        {
            return mNewestDifficultChapter;
        }
    }

    public int NewestDifficultStage
    {
        get { return mNewestDifficultStage; }
    }

    public void FindNewestDifficultStage()
    {
        float chapterLimit = 0f;

        // Mode 2 searches chapters 201 to 205, and any other value searches 101 to 105.
        if(StateStageSelect.InHardDiff == 2)
        {
            mNewestDifficultChapter = 201;
            chapterLimit = 206f;
        }
        else
        {
            mNewestDifficultChapter = 101;
            chapterLimit = 106f;
        }

        //check chapter
        for(;mNewestDifficultChapter < chapterLimit; mNewestDifficultChapter++)
        {
            ChapterInfo chapterInfo = GameRuntimeData.StoryInfo.GetChapterInfo(mNewestDifficultChapter);

            if(chapterInfo == null || chapterInfo.IsUnlock() == false)
            {
                mNewestDifficultChapter--;
                break;
            }
        }

        // When every chapter in the range is open, the loop ends one past it, at 106 for example,
        // and this brings it back to 105.
        if(mNewestDifficultChapter >= chapterLimit)
        {
            mNewestDifficultChapter--;
        }

        int searchType = 1;

        StoryStage[] stageList = GameInfoDatabase.FindStories(mNewestDifficultChapter, searchType);
        mNewestDifficultStage = stageList[0].id;

        foreach (StoryStage stageData in stageList)
        {
            StageInfo stageInfo = GameRuntimeData.StoryInfo.GetStageInfo(stageData.id);

            if (stageInfo.IsMain == false &&
                stageInfo.IsPass == false)
            {
                continue;
            }

            if (stageInfo.IsLock == true)
            {
                break;
            }

            if (stageInfo.IsMain == true)
            {
                mNewestDifficultStage = stageData.id;
            }
        }
    }

    public int LastBattleChapter
    {
        get
        {
            // A value of 0 or less means no battle chapter was set, so the newest normal chapter
            // stands in.
            return (mLastBattleChapter <= 0) ? NewestChapter : mLastBattleChapter;
        }
        set
        {
            mLastBattleChapter = value;
        }
    }
    public DifficultyType LastBattleType
    {
        get
        {
            return mLastBattleType;
        }
        set
        {
            mLastBattleType = value;
        }
    }

    /// <summary>
    /// 重置解锁判断
    /// </summary>
    public void ResetUnlock()
    {
        // Only the Perform fields are cleared; the ForPosition fields keep their stages.
        NewPassStageID = 0;

        UnlockMainStageInfoForPerform = null;
        UnlockHeroStageInfoForPerform = null;
    }

    /// <summary>
    /// UnlockCheck
    /// </summary>
    public void UnlockCheck()
    {
        if (StagePassCheck == false)
        {
            return;
        }

        // The flag is cleared before the other checks, so a missing or unpassed stage still uses
        // up this pass's check.
        StagePassCheck = false;

        StageInfo info = LastBattleStageInfo;

        if (info == null)
        {
            return;
        }

        if (info.IsPass == false)
        {
            //error
            return;
        }

        int passStageID = info.StoryStage.id;
        int chapterID = info.ChapterInfo.StoryChapter.id;

        NewPassStageID = passStageID;

        // check chapter stage unlockstar
        BattleStatus.ChapNeedCheckStars(chapterID);
        StateStageSelect.share.CheckStageUnlockstars(info);

        // Passing a chapter's end stage unlocks the next chapter, unless the chapter is the last
        // normal or last difficult one. A passed main stage that is not the end unlocks stages in
        // its own chapter, and other passed stages unlock nothing here.
        if (info.IsEndStage)
        {
            if (chapterID != StoryInfo.DifficultChapterMax && chapterID != StoryInfo.NormalChapterMax)
            {
                //unlock next chapter
                UnlockChapterID = chapterID + 1;

                SetUnlockMainStageInfo(UnlockChapterID, passStageID);
            }
        }
        else if (info.IsMain)
        {
            //unlock lock stage
            SetUnlockMainStageInfo(chapterID, passStageID);
        }
    }

    private void SetUnlockMainStageInfo(int chapterID, int stageID)
    {
        StoryStage[] stageList = GameInfoDatabase.FindStoriesWithChapterId(chapterID);

        foreach (StoryStage stage in stageList)
        {
            // Every stage whose lock_storyid is the passed stage counts. Main and hero matches
            // fill separate fields, and when there are several of one kind, the last in the list
            // wins.
            if (stage.lock_storyid == stageID)
            {
                StageInfo info = GameRuntimeData.StoryInfo.GetStageInfo(stage.id);

                if (info.IsMain)
                {
                    UnlockMainStageInfoForPerform = info;
                    UnlockMainStageInfoForPosition = info;
                }
                else if (info.IsHero)
                {
                    UnlockHeroStageInfoForPerform = info;
                    UnlockHeroStageInfoForPosition = info;
                }
            }
        }
    }

    int mLastUserLevel;
    int mLastActionPoint = 0;
    public int LastUserLevel
    {
        get
        {
            return mLastUserLevel;
        }
        set
        {
            mLastUserLevel = value;
        }
    }

    public int LastActionPoint
    {
        get
        {
            return mLastActionPoint;
        }
        set
        {
            mLastActionPoint = value;
        }
    }

    MailboxMsg mUserMailMsg;
    public MailboxMsg UserMailMsg
    {
        get
        {
            return mUserMailMsg;
        }
        set
        {
            mUserMailMsg = value;
        }
    }

    public void NoteUserLevel()
    {
        // The current action point and level are stored in LastActionPoint and LastUserLevel.
        LastActionPoint = GameRuntimeData.userinfo.action_point;
        LastUserLevel = GameRuntimeData.userinfo.level;
    }

    /// <summary>
    /// check data is changed or not 
    /// </summary>
    public void UpdateUserData()
    {
        if(GameRuntimeData.userinfo == null)
        {
            return;
        }

        // Dropping the shared instance makes the next Share access build a fresh one for the new
        // user id, so no progress from the previous user carries over.
        if(GameRuntimeData.userinfo.id != UserID)
        {
            Share = null;
            System.GC.Collect();
        }
    }
}
