/*
 * Builds and queries chapter and stage state from static story data and the player's cleared
 * stories. StoryInfo.Init creates a ChapterInfo per chapter id, records the highest id in each id
 * range, refreshes chapter locks through UpdateData and groups registered stages by reward id.
 * StageInfo wraps one StoryStage: it counts as passed when runtime data holds a user story for it,
 * and its IsLock setter recomputes lock and visibility from the prerequisite story, chapter stars
 * and, for hero stages, the preceding hero stage.
 */
using Card2pb;
using System;
using System.Collections.Generic;
using UnityEngine;





public class StageInfo
{
    public ChapterInfo ChapterInfo;
    public DifficultyInfo DifficultyInfo;
    public StoryStage StoryStage;

    /// <summary>
    /// isAppear is only ever raised: a pass, an unlock or enough stars make the stage visible, and
    /// nothing here hides it again.
    /// </summary>
    bool isAppear = false;
    public bool IsAppear
    {
        get
        {
            if (IsPass)
            {
                isAppear = true;
            }
            return isAppear;
        }
    }
    bool isLock = true;
    /// <summary>
    /// The getter reports unlocked for any passed stage regardless of isLock, and also marks it
    /// visible.
    /// </summary>
    public bool IsLock
    {
        get
        {
            if (IsPass)
            {//通过后就解锁
                isAppear = true;
                return false;
            }
            return isLock;
        }

        // The assigned value is ignored; the setter recomputes isLock from the stage data, and
        // when neither unlock rule matches isLock keeps whatever it held before.
        set
        {
            if (StoryStage.lock_storyid == (UInt32)StageUnlockType.NotLock)
            {//不需要关卡开启
                isLock = false;
                isAppear = true;
            }
            else if (GameRuntimeData.FindUserStory(StoryStage.lock_storyid) != null)
            {//通关开启
                isLock = false;
                isAppear = true;
            }

            // A stage with a null chapter keeps starnow at 0, so any star requirement relocks it.
            int starnow = 0;
            if (ChapterInfo != null)
            {
                this.ChapterInfo.CheckStars();//这个很重要  第一次开启章节的时候计算出来 
                starnow = this.ChapterInfo.GetStarNow();//服务器获取星星
            }

            // Unlocked stages can be relocked by too few stars or, for hero stages, by an
            // uncleared previous hero stage; locked ones can still become visible once stars
            // suffice.
            if (!isLock)
            {//根据星星开启
                if (StoryStage.lockstars > 0)
                {
                    if (starnow < StoryStage.lockstars)
                    {
                        isLock = true;
                    }
                }

                if (IsHero)
                {
                    string pointstr = StoryStage.point;
                    // Substring(5) strips the five-character hero_ prefix, e.g. point hero_3 gives
                    // 3 and the check below looks up hero_2 in the same chapter's Normal
                    // difficulty. A previous stage that is not found does not relock, and a point
                    // with no number after the prefix makes Int32.Parse throw.
                    string heronmstr = pointstr.Substring(5);//去掉hero名字
                    int num = Int32.Parse(heronmstr);
                    if (num > 1)
                    {//获取前面的章节是否通关
                        Int32 prenum = num - 1;
                        string ponit = "hero_" + prenum;//BOSS关卡的point必须增加hero前缀.
                        StageInfo stage = GameRuntimeData.StoryInfo.GetStageByPoint(StoryStage.chapter_id, ponit);
                        if (stage != null && !stage.IsPass)
                        {
                            isLock = true;
                        }
                    }
                }
            }
            else
            {//真的星星开启可以影响显示
                if (StoryStage.lockstars > 0)
                {
                    if (starnow >= StoryStage.lockstars)
                    {//仅用于处理隐藏关卡显示  后去服务器有个BUG 获取的时候只是STARS_ENUM_1ST_PASS 就解锁隐藏关了
                        isAppear = true;
                    }
                }
            }
        }
    }
    /// <summary>
    /// Looked up from runtime data on every access, so IsPass reflects the latest cleared stories.
    /// </summary>
    public Card2pb.UserStory UserStory
    {
        get
        {
            Card2pb.UserStory s = GameRuntimeData.FindUserStory(StoryStage.id);
            return s;
        }
    }

    string mStageNumber = "1-1";
    public string StageNumber { get { return mStageNumber; } }


    public bool IsPass
    {
        get
        {
            return (UserStory == null) ? false : true;
        }
    }
    public bool IsNormal
    {
        get
        {
            StageType type = (StageType)StoryStage.battle_type;
            
            return (type == StageType.normal_ || type == StageType.guard_ || type == StageType.passing_);
        }
    }
    public bool IsBoss
    {
        get
        {
            return ((int)StageType.boss_ == StoryStage.battle_type);
        }
    }
    public bool IsMain
    {
        get
        {
            return (IsNormal || IsBoss);
        }
    }
    public bool IsHero
    {
        get
        {
            StageType type = (StageType)StoryStage.battle_type;
            return (type == StageType.hero_);
        }
    }
    public bool IsEndStage
    {
        get
        {
            // 整个剧情副本结束
            return (StoryStage.id ==
                ChapterInfo.EndStageID ? true : false);
        }

    }

    /// <summary>
    /// StageNumber keeps its 1-1 default until this derives it from the StoryStage.
    /// </summary>
    public void Init(ChapterInfo chapterInfo, DifficultyInfo difficultyInfo, StoryStage storyStage)
    {
        ChapterInfo = chapterInfo;
        DifficultyInfo = difficultyInfo;
        StoryStage = storyStage;
        mStageNumber = MLExtension.prefix_name(storyStage);
    }
}

public class StoryInfo
{
    public Dictionary<int, ChapterInfo> ChapterInfos;

    private int updateCnt;

    /// <summary>
    /// Static, so every StoryInfo shares these maxima and each Init resets them.
    /// </summary>
    public static int NormalChapterMax;
    public static int DifficultChapterMax;
    public static int EventsChapterMax;

    public Dictionary<int, StageInfo> StageInfos;

    public Dictionary<int, List<StageInfo>> BossGlobalRewardStageInfos; // 首次boss通关集合 & 全局概率buff关卡集合 有序
    public Dictionary<int, List<StageInfo>> FirstRewardStageInfos; // 首次通关exp & 金币集合 有序

    /// <summary>
    /// Does nothing when no story data is loaded, leaving the dictionaries as they were.
    /// </summary>
    public void Init()
    {
        if(GameInfoDatabase.info_story == null )
        {
            return;
        }

        ChapterInfos = new Dictionary<int, ChapterInfo>();
        StageInfos = new Dictionary<int, StageInfo>();

        NormalChapterMax = 0;
        DifficultChapterMax = 0;
        EventsChapterMax = 0;

        foreach (var chapter in GameInfoDatabase.info_story.storyChapter)
        {
            if (ChapterInfos.ContainsKey(chapter.id))
            {
                Logger.Out(this.GetType(), LogLevel.ERROR,
                    "duplicated chapter id: " + chapter.id);
                continue;
            }

            ChapterInfo chapterInfo = new ChapterInfo();
            chapterInfo.Init(chapter);
            ChapterInfos.Add(chapter.id, chapterInfo);

            // Ranges overlap: id 50 raises both NormalChapterMax and DifficultChapterMax, 500 only
            // DifficultChapterMax, 2500 only EventsChapterMax; ids from 1000 through 2000 and from
            // 3000 up raise none.
            if (chapter.id < 100 && NormalChapterMax < chapter.id)
            {
                NormalChapterMax = chapter.id;
            }
            if (chapter.id < 1000 && DifficultChapterMax < chapter.id)
            {
                DifficultChapterMax = chapter.id;
            }
            if (chapter.id > 2000 && chapter.id < 3000 && EventsChapterMax < chapter.id)
            {
                EventsChapterMax = chapter.id;
            }
        }

        // The counter is passed through CheckValueChanged and then decremented before UpdateData,
        // which refreshes only when CheckValueChanged reports a change.
        GameRuntimeData.CheckValueChanged(ref updateCnt);
        updateCnt--;

        UpdateData();

        BossGlobalRewardStageInfos = new Dictionary<int, List<StageInfo>>();
        FirstRewardStageInfos = new Dictionary<int, List<StageInfo>>();

        // Groups whatever stages AddStageInfo has registered by this point; a stage whose boss and
        // global reward ids are equal is added to that list twice.
        foreach (var s in StageInfos.Values)
        {
            if (BossGlobalRewardStageInfos.ContainsKey(s.StoryStage.boss_reward_id))
            {
                BossGlobalRewardStageInfos[s.StoryStage.boss_reward_id].Add(s);
            }
            else
            {
                List<StageInfo> stageInfos = new List<StageInfo>();
                stageInfos.Add(s);

                BossGlobalRewardStageInfos.Add(s.StoryStage.boss_reward_id, stageInfos);
            }

            if (BossGlobalRewardStageInfos.ContainsKey(s.StoryStage.global_reward_id))
            {
                BossGlobalRewardStageInfos[s.StoryStage.global_reward_id].Add(s);
            }
            else
            {
                List<StageInfo> stageInfos = new List<StageInfo>();
                stageInfos.Add(s);

                BossGlobalRewardStageInfos.Add(s.StoryStage.global_reward_id, stageInfos);
            }

            if (FirstRewardStageInfos.ContainsKey(s.StoryStage.first_reward_id))
            {
                FirstRewardStageInfos[s.StoryStage.first_reward_id].Add(s);
            }
            else
            {
                List<StageInfo> stageInfos = new List<StageInfo>();
                stageInfos.Add(s);

                FirstRewardStageInfos.Add(s.StoryStage.first_reward_id, stageInfos);
            }
        }
    }

    /// <summary>
    /// Registers stage 1001 with no chapter or difficulty, logging and stopping if the data lacks
    /// it.
    /// </summary>
    void AddArenaStage()
    {
        StageInfo stage = new StageInfo();
        StoryStage storyStage = GameInfoDatabase.FindStage(1001);
        if (storyStage == null)
        {
            Logger.Out(this.GetType(), LogLevel.ERROR, "Not found arena stage(1001)");
            return;
        }

        stage.Init(null, null, storyStage);

        AddStageInfo(stage);
    }
    /// <summary>
    /// Chapters 1 through DifficultChapterMax and 2001 through EventsChapterMax are refreshed;
    /// missing ids are skipped and other ranges are not touched here.
    /// </summary>
    public void UpdateData()
    {
        if (!GameRuntimeData.CheckValueChanged(ref updateCnt))
        {
            return;
        }

        for (var chapter = 1; chapter <= DifficultChapterMax; ++chapter)
        {
            ChapterInfo chapterInfo = GetChapterInfo(chapter);
            if (chapterInfo == null)
            {
                continue;
            }
            // Chapter 1's Normal difficulty is unlocked on every refresh before its lock info is
            // updated.
            if (chapter == 1)
            {
                // 直接开放1-1章节普通
                chapterInfo.Unlock(DifficultyType.Normal);
            }

            chapterInfo.UpdateLockInfo();
        }

        for (var chapter = 2001; chapter <= EventsChapterMax; ++chapter)
        {
            ChapterInfo chapterInfo = GetChapterInfo(chapter);
            if (chapterInfo != null)
            {
                chapterInfo.UpdateLockInfo();
            }
        }
    }

    public ChapterInfo GetChapterInfo(int chapterId)
    {
        ChapterInfo chapterInfo = null;
        ChapterInfos.TryGetValue(chapterId, out chapterInfo);

        return chapterInfo;
    }
    /// <summary>
    /// E.g. 1500 gives campaign_, 2500 gives events_, and 3000 or above gives app_store_.
    /// </summary>
    public int GetChapterType(int chapterId)
    {
        int chapterType = (int)ChapterType.app_store_;

        if (chapterId < 2000)
        {
            chapterType = (int)ChapterType.campaign_;
        }
        else if (chapterId < 3000)
        {
            chapterType = (int)ChapterType.events_;
        }
        return chapterType;
    }
    /// <summary>
    /// Returns null when the chapter or the requested difficulty is missing.
    /// </summary>
    public StageInfo GetStage(int chapterId, int stageId,
        DifficultyType difficultyType = DifficultyType.Normal)
    {
        ChapterInfo chapterInfo = GetChapterInfo(chapterId);
        if (chapterInfo == null)
        {
            return null;
        }
        DifficultyInfo difficultyInfo = chapterInfo.GetDifficultyInfo(difficultyType);
        if (difficultyInfo == null)
        {
            return null;
        }
        StageInfo stageInfo = difficultyInfo.GetStateInfo(stageId);

        return stageInfo;
    }

    /// <summary>
    /// Same lookup as GetStage, but matching the stage's point string.
    /// </summary>
    public StageInfo GetStageByPoint(int chapterId, string point,
        DifficultyType difficultyType = DifficultyType.Normal)
    {
        ChapterInfo chapterInfo = GetChapterInfo(chapterId);
        if (chapterInfo == null)
        {
            return null;
        }
        DifficultyInfo difficultyInfo = chapterInfo.GetDifficultyInfo(difficultyType);
        if (difficultyInfo == null)
        {
            return null;
        }
        StageInfo stageInfo = difficultyInfo.GetStateInfoByPoint(point);

        return stageInfo;
    }

    public StageInfo GetStageInfo(int id)
    {
        StageInfo stageInfo = null;
        StageInfos.TryGetValue(id, out stageInfo);

        return stageInfo;
    }

    /// <summary>
    /// Rejects null and duplicate ids with a logged error, so the first stage registered for an id
    /// is kept.
    /// </summary>
    public void AddStageInfo(StageInfo stageInfo)
    {
        if (stageInfo == null)
        {
            Logger.Out(this.GetType(), LogLevel.ERROR, "stage info is null");
            return;
        }

        int id = stageInfo.StoryStage.id;
        if (StageInfos.ContainsKey(id))
        {
            Logger.Out(this.GetType(), LogLevel.ERROR, "duplicated storystage id: " + id);
            return;
        }

        StageInfos.Add(id, stageInfo);
    }
}
