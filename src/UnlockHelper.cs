/*
 * Decides whether game features are open for the current player, and builds the text that says
 * what is still required. It uses two kinds of rule. One is a direct check that a story stage id
 * is passed in GameRuntimeData.StoryInfo. The other is a table rule found in qiyuModulesConfig by
 * AdventureType, which combines a minimum player level with a required story stage. Most public
 * methods are thin wrappers that pick one rule and return its flag or its message; a few also need
 * a finished guide group, a star count or the current battle type. The config flags NoGuide and
 * AutoUnlock let some checks pass without their requirements.
 */
using UnityEngine;
using System;
using Card2pb;

/// <summary>
/// Every member is static and reads shared runtime data, so results change as stages are passed or
/// the level rises and are worked out again on each call.
/// </summary>
public class UnlockHelper
{
    public const int UnlockStageForEquipCombine = 1201; //装备打造
    public const int UnlockEquipScrapCombine = 2404;    //装备解锁与熔炼
    public const int UnlockStageForReal3v3Fair = 1203;      //3v3公平竞技场
    public const int UnlockStageForRealTime3v3Strength = 2407;      //多人竞技场
    public const AdventureType FirstAdventureForPvE = AdventureType.AdvTrial;
    public const AdventureType FirstAdventureForPvP = AdventureType.AdvRanking;
    

    /// <summary>
    /// Returns only the flag from the union table rule; a missing table row gives false.
    /// </summary>
    public static bool UnionUnlock()
    {
		bool yes;
		string message;
		AdventureUnlock( AdventureType.AdvUnion, out yes, out message );

		return yes;
    }

    /// <summary>
    /// Returns the requirement text whether or not the union is already unlocked, because the
    /// message is built from the requirements alone; it is empty when the table row is missing.
    /// </summary>
    public static string GetUnionUnlockMessage()
    {
		bool yes;
		string message;
		AdventureUnlock( AdventureType.AdvUnion, out yes, out message );

		return message;
    }

    /// <summary>
    /// The button counts as unlocked only after stage 1122 is passed and its unlock guide group has
    /// finished; NoGuide skips both conditions.
    /// </summary>
    public static bool StageSelectBtnheroUnlock()
    {
        if (Config.Get().NoGuide)
        {
            return true;
        }

        StageInfo info = GameRuntimeData.StoryInfo.GetStageInfo(1122);
        if (info != null && info.IsPass &&
        GuideManager.Share.IsGroupFinish(GuideType.Guide_unlock_btnhero))
        {
            return true;
        }

        return false;
    }

    public static bool StageSelectBtntaskUnlock()
    {
        if (Config.Get().NoGuide)
        {
            return true;
        }

        StageInfo info = GameRuntimeData.StoryInfo.GetStageInfo(1102);
        if (info != null && info.IsPass &&
        GuideManager.Share.IsGroupFinish(GuideType.Guide_unlock_btndailyquest))
        {
            return true;
        }

        return false;
    }

    public static bool StageSelectBtnhomeUnlock()
    {
        if (Config.Get().NoGuide)
        {
            return true;
        }

        StageInfo info = GameRuntimeData.StoryInfo.GetStageInfo(1121);
        if (info != null && info.IsPass &&
        GuideManager.Share.IsGroupFinish(GuideType.Guide_unlock_btnhome))
        {
            return true;
        }

        return false;
    }

    public static bool StageSelectBtnmapUnlock()
    {
        if (Config.Get().NoGuide)
        {
            return true;
        }

        StageInfo info = GameRuntimeData.StoryInfo.GetStageInfo(1207);
        if (info != null && info.IsPass &&
        GuideManager.Share.IsGroupFinish(GuideType.Guide_unlock_btnmap))
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Unlike StageSelectBtnheroUnlock, this needs only the stage to be passed, so it can be true
    /// while the guide group is still running.
    /// </summary>
    public static bool StageSelectBtnheroAllowUnlock()
    {
        return StageSelectCheck(1122);
    }

    public static bool StageSelectBtntaskAllowUnlock()
    {
        return StageSelectCheck(1102);
    }


    /// <summary>
    /// Uses the score ring table rule instead of a stage id and ignores NoGuide; AutoUnlock still
    /// applies through AdventureUnlock when the row exists.
    /// </summary>
    public static bool StageSelectBtnScoreingAllowUnlock()
    {
        bool yes;
        string message;
        AdventureUnlock(AdventureType.AdvScoreRing, out yes, out message);

        return yes;
    }

    public static bool StageSelectBtnhomeAllowUnlock()
    {
        return StageSelectCheck(1121);
    }

    public static bool StageSelectBtnmapAllowUnlock()
    {
        return StageSelectCheck(1207);
    }

    public static bool StageSelectBtnEquipStarUpAllowUnlock()
    {
        return StageSelectCheck(2403);
    }

    /// <summary>
    /// Shared stage-pass check for the AllowUnlock buttons; a stage id with no StageInfo yet counts
    /// as not passed.
    /// </summary>
    public static bool StageSelectCheck(int stageId)
    {
        if (Config.Get().NoGuide)
        {
            return true;
        }

        StageInfo info = GameRuntimeData.StoryInfo.GetStageInfo(stageId);
        if (info != null && info.IsPass)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Has no config bypass: stage 1123 must be passed, and the current battle, read from the
    /// static BattleStatus, must be ChuangGuan or DreamBoss.
    /// </summary>
    public static bool ButstarUnlock()
    {
        StageInfo info = GameRuntimeData.StoryInfo.GetStageInfo(1123);
        if (info != null && info.IsPass)
        {
            if (BattleStatus.battleType == BattleType.ChuangGuan || BattleStatus.battleType == BattleType.DreamBoss)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Same stage rule as HeroUnlock (stage 1103), with AutoUnlock as the only bypass.
    /// </summary>
    public static bool BackUnlock()
    {
        if (Config.Get().AutoUnlock)
        {
            return true;
        }

        StageInfo info = GameRuntimeData.StoryInfo.GetStageInfo(1103);
        if (info != null && info.IsPass)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Compares the stars collected in chapter 1 with that chapter's starnum1 threshold. For
    /// example, a threshold of 15 with 15 collected gives true, and 14 collected gives false. A
    /// missing chapter returns false, and AutoUnlock is not consulted.
    /// </summary>
    public static bool StarBoxUnlock()
    {
        StoryChapter chapterInfo = GameInfoDatabase.FindChapter(1);
		if (chapterInfo == null)
		{
			return false;
		}

		int needStarCount = chapterInfo.starnum1;

		int getStarCount, totalStarCount;
        GameRuntimeData.GetStarNum( 1, out getStarCount, out totalStarCount );

        bool isStarBoxUnlock = getStarCount >= needStarCount;
        return isStarBoxUnlock;
    }

    public static bool HeroStageUnlock()
    {
        StageInfo info = GameRuntimeData.StoryInfo.GetStageInfo(1125);
        if (info != null && info.IsPass)
        {
            return true;
        }
        return false;
    }

    public static bool FriendUnlock()
    {
		bool yes;
		string message;
		AdventureUnlock( AdventureType.AdvFriend, out yes, out message );

		return yes;
    }

    /// <summary>
    /// Differs from GetHardStageUnlock only when the table row is missing: the early AutoUnlock
    /// return makes this true, while AdventureUnlock returns before it applies its override.
    /// </summary>
    public static bool HardStageUnlock()
    {
        if (Config.Get().AutoUnlock)
        {
            return true;
        }

		bool yes;
		string message;
		AdventureUnlock( AdventureType.AdvStageHard, out yes, out message );

		return yes;
    }

	/// <summary>
	/// Hard mode for a given story needs both the hard-mode table rule and that story's stage
	/// passed; the table check runs first, so a passed stage alone is not enough.
	/// </summary>
	public static bool HardStoryCondition( int story_id )
    {
        if (Config.Get().AutoUnlock)
        {
            return true;
        }

        if (!GetHardStageUnlock())
        {
            return false;
        }

        StageInfo info = GameRuntimeData.StoryInfo.GetStageInfo( story_id );
        if ( info == null || !info.IsPass )
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Very hard mode needs the elite table rule and the stage whose id is in
    /// StateStageSelect.unlockveryhardstory_id, read at call time.
    /// </summary>
    public static bool VeryHardStageUnlock()
    {
        if (Config.Get().AutoUnlock)
        {
            return true;
        }

        if (!GetEliteStageUnlock())
        {
            return false;
        }

        StageInfo info = GameRuntimeData.StoryInfo.GetStageInfo(StateStageSelect.unlockveryhardstory_id);
        if (info == null || !info.IsPass)
        {
            return false;
        }

        return true;
    }

	public static bool GetHardStageUnlock()
    {
		bool yes;
		string message;
        AdventureUnlock(AdventureType.AdvStageHard, out yes, out message);

        return yes;
    }

	public static string GetHardStageMessage()
    {
		bool yes;
		string message;
		AdventureUnlock( AdventureType.AdvStageHard, out yes, out message );

		return message;
    }

    public static bool GetEliteStageUnlock()
    {
		bool yes;
		string message;
		AdventureUnlock( AdventureType.AdvElite, out yes, out message );

		return yes;
    }

    public static string GetEliteStageMessage()
    {
		bool yes;
		string message;
		AdventureUnlock( AdventureType.AdvElite, out yes, out message );

		return message;
    }

    /// <summary>
    /// Gives the same result as FriendUnlock.
    /// </summary>
    public static bool GetFriendUnlock()
    {
		bool yes;
		string message;
        AdventureUnlock( AdventureType.AdvFriend, out yes, out message );

        return yes;
    }

    /// <summary>
    /// Returns the flag and passes the message back through aMessage, using a single lookup.
    /// </summary>
    public static bool GetFriendUnlockMessage(out string aMessage)
    {
		bool yes;
		AdventureUnlock(AdventureType.AdvFriend, out yes, out aMessage);

		return yes;
    }


    /// <summary>
    /// Of the two overloads, this one discards the message and the next returns it through message.
    /// </summary>
    public static bool Get7DayUnlock()
    {
		bool yes;
		string message;
		AdventureUnlock( AdventureType.Adv7Day, out yes, out message );

		return yes;
    }

    public static bool Get7DayUnlock( out string message )
    {
		bool yes;
		AdventureUnlock( AdventureType.Adv7Day, out yes, out message );

		return yes;
    }

    /// <summary>
    /// The return value reports only whether a table row exists for adventureType, matched by its
    /// integer value; the unlock decision is in the out parameter. With no row, both outs stay
    /// false and empty and the AutoUnlock override is never reached, so callers that read only
    /// unlock see false even with AutoUnlock on.
    /// </summary>
    public static bool AdventureUnlock(AdventureType adventureType, out bool unlock, out string message)
    {
        unlock = false;
		message = string.Empty;

        QiyuModulesConfig config = GameInfoDatabase.gameinfoConfig.qiyuModulesConfig.Find(x => x.id == (int)adventureType);
        if (config == null)
        {
            return false;
        }
        AdventureUnlock(config, out unlock, out message);

        if (Config.Get().AutoUnlock)
        {
            unlock = true;
        }
        return true;
    }

    /// <summary>
    /// Returns the story id that the table rule requires. It is 0 both when the row is missing and
    /// when the rule has no stage requirement, because the config overload treats need_story_id of
    /// 0 or less as no requirement.
    /// </summary>
    public static int AdventureUnlockId(AdventureType adventureType)
    {
        QiyuModulesConfig config = GameInfoDatabase.gameinfoConfig.qiyuModulesConfig.Find(x => x.id == (int)adventureType);
        if (config == null)
        {
            return 0;
        }

        return config.need_story_id;
    }

	/// <summary>
	/// unlock is true only when the level is met and the required stage is passed at Normal
	/// difficulty. A need_level or need_story_id of 0 or less means that requirement is absent, and
	/// a need_story_id with no StoryStage in the database is ignored too.
	/// </summary>
	public static void AdventureUnlock(QiyuModulesConfig config, out bool unlock, out string message)
    {
        unlock = false;
        message = string.Empty;

        bool level_unlock = true;
        bool stage_unlock = true;

        if (config.need_level > 0 && GameRuntimeData.userinfo.level < config.need_level)
        {
            level_unlock = false;
            // Example: need_level 10 with player level 8 fails here; the message starts with
            // reachlevel formatted with 10, and the stage part below is appended after
            // MLString.Text00175.
            message = string.Format(MLString.reachlevel, (config.need_level));
        }

        if (config.need_story_id > 0)
        {
            StoryStage stage = GameInfoDatabase.FindStage(config.need_story_id);
            if (stage != null)
            {
                if (!level_unlock)
                {
                    message += MLString.Text00175;
                }

                // The stage text is added whenever the stage exists, even if it is already passed,
                // so a fully unlocked feature can still return a non-empty message.
                message += string.Format(MLString.stage_complete_open, MLExtension.prefix_name(stage).Trim());

                // Looks up progress by the chapter and stage of the StoryStage record rather than
                // by story id, at Normal difficulty only; no progress record counts as not passed.
                StageInfo stageInfo = GameRuntimeData.StoryInfo.GetStage(stage.chapter_id, stage.stage_id, DifficultyType.Normal);
                if (stageInfo == null || !stageInfo.IsPass)
                {
                    stage_unlock = false;
                }
            }
        }

		// Same as level_unlock && stage_unlock.
		unlock = !level_unlock ? false : stage_unlock;

        // AutoUnlock forces the flag true but leaves the requirement message as it was built.
        if (Config.Get().AutoUnlock)
        {
            unlock = true;
        }
    }

    /// <summary>
    /// The early AutoUnlock return also covers a missing table row, which a bare AdventureUnlock
    /// call would not; RewardMissionUnlock, EquipUpgrageUnlock and EquipEnchaseUnlock follow the
    /// same pattern.
    /// </summary>
    public static bool EquipWashUnlock()
    {
        if (Config.Get().AutoUnlock)
        {
            return true;
        }

		bool yes;
		string message;
        AdventureUnlock( AdventureType.AdvEquipWash, out yes, out message );

        return yes;
    }

    /// <summary>
    /// Checks stage 1103 directly rather than through a table rule.
    /// </summary>
    public static bool HeroUnlock()
    {
        if (Config.Get().AutoUnlock)
        {
            return true;
        }

        bool yes = false;
        int storyId = 1103;
        StageInfo stageInfo = GameRuntimeData.StoryInfo.GetStageInfo(storyId);
        if (stageInfo != null && stageInfo.IsPass)
        {
            yes = true;
        }
        return yes;
    }

    /// <summary>
    /// Checks the UnlockStageForEquipCombine stage directly; GetEquipCombineUnlockMessage builds
    /// the matching text.
    /// </summary>
    public static bool EquipCombineUnlock()
    {
        if (Config.Get().AutoUnlock)
        {
            return true;
        }

        bool yes = false;
        StageInfo stageInfo = GameRuntimeData.StoryInfo.GetStageInfo(UnlockStageForEquipCombine);
        if (stageInfo != null && stageInfo.IsPass)
        {
            yes = true;
        }
        return yes;
    }

    public static bool RewardMissionUnlock()
    {
        if (Config.Get().AutoUnlock)
        {
            return true;
        }

		bool yes;
		string message;
		AdventureUnlock( AdventureType.AdvRewardMission, out yes, out message );

		return yes;
    }

    public static bool EquipUpgrageUnlock()
    {
        if (Config.Get().AutoUnlock)
        {
            return true;
        }

		bool yes;
		string message;
		AdventureUnlock( AdventureType.AdvEquipStarup, out yes, out message );

		return yes;
    }

    /// <summary>
    /// Builds the text from the stage's StageNumber whether or not that stage is passed.
    /// </summary>
    public static string GetEquipCombineUnlockMessage()
    {
        StageInfo info = GameRuntimeData.StoryInfo.GetStageInfo(UnlockStageForEquipCombine);
        string message = string.Format(MLString.stage_complete_open, info.StageNumber);
        return message;
    }

    public static string GetEquipScrapCombineUnlockMessage()
    {
        StageInfo info = GameRuntimeData.StoryInfo.GetStageInfo(UnlockEquipScrapCombine);
        string message = string.Format(MLString.stage_complete_open, info.StageNumber);
        return message;
    }
    public static bool EquipEnchaseUnlock()
    {
        if (Config.Get().AutoUnlock)
        {
            return true;
        }

		bool yes;
		string message;
		AdventureUnlock( AdventureType.AdvEquipInlay, out yes, out message );

		return yes;
    }

	public static string GetEquipInlayMessage()
	{
		bool yes;
		string message;
		AdventureUnlock( AdventureType.AdvEquipInlay, out yes, out message );

		return message;
	}

    /// <summary>
    /// Checks the UnlockEquipScrapCombine stage directly; GetEquipScrapCombineUnlockMessage builds
    /// the matching text.
    /// </summary>
    public static bool EquipEquipScrapUnlock()
    {
        if (Config.Get().AutoUnlock)
        {
            return true;
        }

        bool yes = false;
        int storyId = UnlockEquipScrapCombine;
        StageInfo stageInfo = GameRuntimeData.StoryInfo.GetStageInfo( storyId );
        if ( stageInfo != null && stageInfo.IsPass )
        {
            yes = true;
        }
        return yes;
    }

    /// <summary>
    /// Looks up the table row by the literal id 28 instead of by an AdventureType; a missing row
    /// returns false even with AutoUnlock on.
    /// </summary>
    public static bool CardScrapUnlock()
    {
        bool yes = false;
        string message = string.Empty;

        QiyuModulesConfig config = GameInfoDatabase.gameinfoConfig.qiyuModulesConfig.Find(x => x.id == 28);
        if (config == null)
        {
            return false;
        }
        AdventureUnlock(config, out yes, out message);

        if (Config.Get().AutoUnlock)
        {
            yes = true;
        }

        return yes;
    }

    /// <summary>
    /// Generic stage-pass check with the AutoUnlock bypass; MarqueeUnlock uses it for stage 1106.
    /// </summary>
    public static bool IsUnlock(int stageID)
    {
        if (Config.Get().AutoUnlock)
        {
            return true;
        }

        StageInfo info = GameRuntimeData.StoryInfo.GetStageInfo(stageID);
        bool yes = info != null && info.IsPass;
        return yes;
    }

    /// <summary>
    /// The text names the stage by StageNumber and does not depend on whether it is passed;
    /// IsUnlock gives the matching flag.
    /// </summary>
    public static string GetUnlockMessage(int stageID)
    {
        StageInfo info = GameRuntimeData.StoryInfo.GetStageInfo( stageID );
        string message = string.Format( MLString.stage_complete_open, info.StageNumber );
        return message;
    }

    /// <summary>
    /// Reads the union stage id from baseConfig.sociaty_story_id, a setting separate from the union
    /// table rule that UnionUnlock uses.
    /// </summary>
    public static int GetUnlockStageForUnion()
    {
        int prefineTypeId = GameInfoDatabase.gameinfoConfig.baseConfig.sociaty_story_id;
        return prefineTypeId;
    }

    public static bool MarqueeUnlock()
    {
        return IsUnlock(1106);
    }

	/// <summary>
	/// Gives the same result as GetHardStageUnlock.
	/// </summary>
	public static bool GetUnlockHade()
	{
		bool yes;
		string message;
		AdventureUnlock( AdventureType.AdvStageHard, out yes, out message );

		return yes;
    }

    /// <summary>
    /// Of the two overloads, this one returns the requirement text through aMessage and the next
    /// discards it.
    /// </summary>
    public static bool GetEquipRelationUnlock(out string aMessage)
    {
		bool yes;
		AdventureUnlock(AdventureType.AdvEquipRelation, out yes, out aMessage);

		return yes;
    }

    public static bool GetEquipRelationUnlock()
    {
		bool yes;
		string message;
		AdventureUnlock( AdventureType.AdvEquipRelation, out yes, out message );

		return yes;
    }

    public static bool GetScorePointUnlock()
    {
		bool yes;
		string message;
		AdventureUnlock( AdventureType.AdvScoreRing, out yes, out message );

		return yes;
    }

    public static bool GetGoodsUnlock()
    {
		bool yes;
		string message;
		AdventureUnlock( AdventureType.AdvGoods, out yes, out message );

		return yes;
    }

    public static bool GetTowerUnlock()
    {
        bool yes;
        string message;
        AdventureUnlock(AdventureType.AdvTower, out yes, out message);

        return yes;
    }
}
