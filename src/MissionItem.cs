/*
 * Abstract base for one row in a mission list. On Start it finds the reward container, the reward
 * template and the parent UIGrid, then calls the InitUI hook, so subclasses must receive their
 * data before Unity runs Start. It also gives subclasses shared helpers: navigation to game
 * screens, reward-icon layout and post-claim row removal. The navigation helpers branch on
 * mIsInStateMainMenu, which only changes when IsInStateMainMenu is called; until then it keeps its
 * default of true. SetRewardInfo lays out reward icons left to right by returning the x where the
 * next one should start.
 */
using System;
using System.Collections.Generic;
using Card2pb;
using UnityEngine;

public abstract class MissionItem : MonoBehaviour
{
	private void Start()
	{
		this.mRewardRoot = GenericHelper.FindChildByName(base.gameObject, "RewardRoot", false);
		this.mRewardSample = GenericHelper.FindChildByName(base.gameObject, "RewardObj", false);
		// The row is assumed to sit directly under a UIGrid. If the parent has none, mGrid stays
		// null and the reposition calls in CheckNetWork are skipped.
		this.mGrid = base.transform.parent.GetComponent<UIGrid>();
		this.InitUI();
	}

	/// <summary>
	/// Empty hook that Start calls after the shared children are found. Overrides read their data
	/// here, so Init-style setters must have run before the first frame.
	/// </summary>
	protected virtual void InitUI()
	{
	}

	/// <summary>
	/// Records whether the main menu is the active state. The Goto* helpers read the cached flag
	/// rather than the live state, so callers refresh it first, as GotoTarget in the seven-day row
	/// does.
	/// </summary>
	protected void IsInStateMainMenu()
	{
		if (StateManager.share.current is StateMainMenu)
		{
			this.mIsInStateMainMenu = true;
		}
		else
		{
			this.mIsInStateMainMenu = false;
		}
	}

	/// <summary>
	/// Handles the server status after a claim. A false status shows a warning and returns false. A
	/// true status destroys this row and asks the grid to re-lay out its remaining children,
	/// returning true only if the row still existed. If it was already destroyed, the grid is still
	/// repositioned but the result is false, so callers skip showing the reward.
	/// </summary>
	protected bool CheckNetWork(bool status)
	{
		if (!status)
		{
			TStateWarningBox.Create(new WarningBoxData
			{
				head = MLString.Text00003,
				body = MLString.Text00294
			}, null);
			return false;
		}
		if (this)
		{
			// Unity destroys the object at the end of the frame, so the code after this line still
			// runs and can still use mGrid.
			UnityEngine.Object.Destroy(base.gameObject);
			if (this.mGrid)
			{
				this.mGrid.repositionNow = true;
			}
			return true;
		}
		if (this.mGrid)
		{
			this.mGrid.repositionNow = true;
		}
		return false;
	}

	/// <summary>
	/// Opens the level-select scene at a stage, or at the player's newest normal stage when no
	/// StageInfo is found for the id. A chapter below the player's unlock level or a locked stage
	/// only shows a tip. The locked-stage and unmet-mode paths also clear destorySelf, so a caller
	/// that checks it keeps its panel open.
	/// </summary>
	protected void GotoStage(int stageId)
	{
		StageInfo stageInfo = GameRuntimeData.StoryInfo.GetStageInfo(stageId);
		if (stageInfo != null)
		{
			if (stageInfo.ChapterInfo != null && GameRuntimeData.userinfo.level < stageInfo.ChapterInfo.StoryChapter.locklevel)
			{
				MessageBoxMgr.instance.PopTip(string.Empty, MLString.chapterNOTunlock, null, null, null);
				return;
			}
			if (!stageInfo.IsLock)
			{
				Card2pb.StoryStage storyStage = stageInfo.StoryStage;
				// is_challenge 10 sets InHardDiff 2 and 9 sets InHardDiff 1, each only after the
				// end stages of the linked chapters are passed (chapter ids carry the mode as an
				// offset: normal 1..99, hard +100, elite +200); any other value means normal mode.
				if (stageInfo.StoryStage.is_challenge == (int)ChallengeType.VeryHardModel)
				{
					// For example, chapter_id 205 checks chapters 5 and 105. Both of their end
					// stages must be passed before InHardDiff becomes 2.
					var normalChapterId = storyStage.chapter_id - 200;
					var hardChapterId = storyStage.chapter_id - 100;
					var normalChapterInfo = GameRuntimeData.StoryInfo.GetChapterInfo(normalChapterId);
					var hardChapterInfo = GameRuntimeData.StoryInfo.GetChapterInfo(hardChapterId);
					var normalEndStageInfo = GameRuntimeData.StoryInfo.GetStageInfo(normalChapterInfo.EndStageID);
					var hardEndStageInfo = GameRuntimeData.StoryInfo.GetStageInfo(hardChapterInfo.EndStageID);
					if (!normalEndStageInfo.IsPass || !hardEndStageInfo.IsPass)
					{
						MessageBoxMgr.instance.PopTip(string.Empty, MLString.Text00004, null, null, null);
						this.destorySelf = false;
						return;
					}
					StateStageSelect.InHardDiff = 2;
				}
				else if (stageInfo.StoryStage.is_challenge == (int)ChallengeType.HardModel)
				{
					var baseChapterId = storyStage.chapter_id - 100;
					var chapterInfo = GameRuntimeData.StoryInfo.GetChapterInfo(baseChapterId);
					var endStageInfo = GameRuntimeData.StoryInfo.GetStageInfo(chapterInfo.EndStageID);
					if (!endStageInfo.IsPass)
					{
						MessageBoxMgr.instance.PopTip(string.Empty, MLString.Text00004, null, null, null);
						this.destorySelf = false;
						return;
					}
					StateStageSelect.InHardDiff = 1;
				}
				else
				{
					StateStageSelect.InHardDiff = 0;
				}
				// Difficulty is cast straight from the stage record. The two trailing arguments
				// are the same fixed values that the fallback path below uses.
				GameRuntimeData.SetPVEInfo(storyStage.chapter_id, storyStage.id, (DifficultyType)storyStage.difficulty, -1, 0);
				LoadingUI_Cloud.Create(new Action(StateManager.share.ToLevelSelectSceneWithCamera));
				return;
			}
			MessageBoxMgr.instance.PopTip(string.Empty, MLString.Text00004, null, null, null);
			this.destorySelf = false;
			return;
		}
		// This fallback is reached for any id with no StageInfo. It recomputes the newest chapter
		// and stage before using them.
		UserRuntimeData.Share.FindNewestStage();
		StateStageSelect.InHardDiff = 0;
		GameRuntimeData.SetPVEInfo(UserRuntimeData.Share.NewestChapter, UserRuntimeData.Share.NewestStage, DifficultyType.Normal, -1, 0);
		LoadingUI_Cloud.Create(new Action(StateManager.share.ToLevelSelectSceneWithCamera));
	}

	/// <summary>
	/// Outside the main menu it uses the level-select scene's own hero screen. Inside it, it opens
	/// the hero screen and switches to the rune page with the wake-up toggle, but only when the
	/// hero state exists and the current card data is real.
	/// </summary>
	protected void GotoHeroColor()
	{
		if (!this.mIsInStateMainMenu)
		{
			StateLevelSelectScene.share.ToheroWakeUp();
			return;
		}
		if (StateMainMenu.share != null)
		{
			StateMainMenu.share.ToHero();
			if (StateHero.share != null && !GameRuntimeData.currentUserCardData.isFakeData)
			{
				StateHero.share.ToHeroRune();
				StateHero.share.OnToggleWakeUp();
			}
		}
	}

	protected void GotoHeroStar()
	{
		if (!this.mIsInStateMainMenu)
		{
			StateLevelSelectScene.share.ToheroUpgrade();
			return;
		}
		if (StateMainMenu.share != null)
		{
			StateMainMenu.share.ToHero();

			if (StateHero.share != null && !GameRuntimeData.currentUserCardData.isFakeData)
			{
				StateHero.share.ToHeroUpgrade();
				StateHero.share.OnToggleUpgrade();
			}
		}
	}

	/// <summary>
	/// The recharge widget is parented to the main stage UI root. Its callback refreshes the top
	/// bar so the currency shown matches the result.
	/// </summary>
	protected void GotoVIP()
	{
		WidgetStateRecharge.Create(StateMainStage.share, StateMainStage.share.uiroot, true, null, delegate(int n)
		{
			StateMainStage.share.UpdateTopBar();
		}, false);
	}

	protected void GotoArena()
	{
		bool unlocked;
		string msg;
		// The unlock helper returns both the flag and the tip text. When the feature is locked,
		// that same text is shown.
		UnlockHelper.AdventureUnlock(AdventureType.AdvRanking, out unlocked, out msg);
		if (unlocked)
		{
			StateManager.share.ToArena(StateArena.ArenaMenuType.ArenaMenuRanking);
			return;
		}
		MessageBoxMgr.instance.PopTip(string.Empty, msg, null, null, null);
	}

	/// <summary>
	/// Both bounds are exclusive: a server time equal to startTime or endTime counts as outside the
	/// window and shows the no-event tip.
	/// </summary>
	private void GoRelayChallenge(long startTime, long endTime)
	{
		if (GameRuntimeData.userinfo.now_server_time - startTime > 0L && GameRuntimeData.userinfo.now_server_time - endTime < 0L)
		{
			StateManager.share.ToRelayChallengeWithCloud();
			return;
		}
		MessageBoxMgr.instance.PopTip(string.Empty, WidgetStateAdventureMenu.nonReminders, null, null, null);
	}

	protected void GotoRelayChallenge()
	{
		bool unlocked;
		string msg;
		UnlockHelper.AdventureUnlock(AdventureType.AdvGeocaching, out unlocked, out msg);
		if (!unlocked)
		{
			MessageBoxMgr.instance.PopTip(string.Empty, msg, null, null, null);
			return;
		}
		// A zero start or end time means no event is scheduled, so no request is made.
		if (GameRuntimeData.userinfo.gold_rush_start_time == 0L || GameRuntimeData.userinfo.gold_rush_end_time == 0L)
		{
			MessageBoxMgr.instance.PopTip(string.Empty, WidgetStateAdventureMenu.nonReminders, null, null, null);
			return;
		}
		var useRelayData = GameRuntimeData.GameUserInfo.userGoldRush;
		// With no cached event data, or data with a zero user_id, the data is fetched first, and
		// the time check runs only in the response callback.
		if (useRelayData == null || useRelayData.user_id == 0L)
		{
			WWWRequest request = WWWRequestHelper.SendRequest2<PublicResponse>(WWWURL.getGoldRush, delegate(PublicResponse response)
			{
				GoRelayChallenge(GameRuntimeData.userinfo.gold_rush_start_time, GameRuntimeData.userinfo.gold_rush_end_time);
			}, true, true, 100f);
		}
		else
		{
			GoRelayChallenge(GameRuntimeData.userinfo.gold_rush_start_time, GameRuntimeData.userinfo.gold_rush_end_time);
		}
	}

	/// <summary>
	/// Outside the main menu it switches to the main menu opened on the ScoreRing page. Inside it,
	/// it fetches season data first when season_desc is still null, then opens the ring.
	/// </summary>
	protected void GotoChallenge()
	{
		bool unlocked;
		string msg;
		UnlockHelper.AdventureUnlock(AdventureType.AdvScoreRing, out unlocked, out msg);
		if (unlocked)
		{
			if (!this.mIsInStateMainMenu)
			{
				StateManager.share.ToMainMenu(StateMainMenu.MainMenuType.ScoreRing);
				return;
			}
			if (GameRuntimeData.userinfo.season_desc == null)
			{
				WWWRequest request = WWWRequestHelper.SendRequest2<PublicResponse>(WWWURL.getScorePoints, delegate(PublicResponse response)
				{
					StateMainMenu.share.ToScoreRing();
				}, true, true, 100f);
			}
			else
			{
				StateMainMenu.share.ToScoreRing();
			}
		}
		else
		{
			MessageBoxMgr.instance.PopTip(string.Empty, msg, null, null, null);
		}
	}

	protected void GotoEquipUpgrade()
	{
		if (!this.mIsInStateMainMenu)
		{
			StateLevelSelectScene.share.Equip();
			return;
		}
		StateMainMenu.share.ToEquipNew();
	}

	protected void GotoEquipCombine()
	{
		bool unlocked = UnlockHelper.EquipCombineUnlock();
		if (unlocked)
		{
			if (!this.mIsInStateMainMenu)
			{
				StateLevelSelectScene.share.EquipWash();
			}
			else if (StateMainMenu.share != null)
			{
				StateMainMenu.share.ToEquipCombine();
			}
		}
		else
		{
			MessageBoxMgr.instance.PopTip(string.Empty, MLString.Text_GongNengWeiJieSuo, null, null, null);
		}
	}

	/// <summary>
	/// Unlike the other helpers, this one checks the live state instead of the cached flag. It does
	/// nothing when the current state is neither of the two listed.
	/// </summary>
	protected void GotoHero()
	{
		if (StateManager.share.current is StateMainMenu)
		{
			StateMainMenu.share.ToHero();
			return;
		}
		if (StateManager.share.current is StateLevelSelectScene)
		{
			StateLevelSelectScene.share.ToHero();
		}
	}

	/// <summary>
	/// Only acts from the main menu. In any other state it does nothing.
	/// </summary>
	protected void GotoGoods()
	{
		if (StateManager.share.current is StateMainMenu)
		{
			StateMainMenu.share.ToGoods();
		}
	}

	/// <summary>
	/// Clones the reward template at startPos, fills it in and returns the x where the next reward
	/// starts. For example, with the label at x 70, an icon 50 wide and a label 30 wide, the gap is
	/// 20 and the offset is 40. A sprite reward drawn 40 wide moves the label to 60 and returns
	/// startPos + 60 + 30 + 40. A texture reward keeps the label at 70 and returns startPos + 140.
	/// </summary>
	protected float SetRewardInfo(RewardInfo info, float startPos, bool daymission = false)
	{
		float endPos;
		GameObject rewardObj = NGUITools.AddChild(this.mRewardRoot, this.mRewardSample);
		rewardObj.transform.localPosition = new Vector3(startPos, 0f, 0f);
		UILabel uiNumLabel = GenericHelper.FindChildWidgetByName<UILabel>(rewardObj, "Num", false);
		UISprite uiItemIcon = GenericHelper.FindChildWidgetByName<UISprite>(rewardObj, "ItemIcon", false);
		UITexture uiImageIcon = GenericHelper.FindChildWidgetByName<UITexture>(rewardObj, "ImageIcon", false);
		UISprite uiRimSprite = GenericHelper.FindChildWidgetByName<UISprite>(uiImageIcon.gameObject, "Border", false);
		uiNumLabel.text = "x" + info.ObjectNum.ToString();

		// When an operation with id 129 exists and the row is a daily mission, the shown count
		// doubles. Only the label changes, not info.ObjectNum.
		Card2pb.Operation operation = WidgetStateHuodong.FindOperationById(129);
		if (operation != null)
		{
			if (daymission)
			{
				uiNumLabel.text = "x" + info.ObjectNum * 2;
			}
		}
		// This is the gap between the icon's right edge and the label in the template. It is
		// reused to place the label after a resized sprite, and doubled as spacing after the
		// label.
		float tempNum = uiNumLabel.transform.localPosition.x - uiItemIcon.width;
		float widgetOffset = tempNum * 2f;
		// These reward types draw a loaded texture with an optional rim and hide the atlas sprite.
		// The label keeps its template position.
		if (info.ObjectType == RewardType.Card || info.ObjectType == RewardType.CardPart || info.ObjectType == RewardType.Item || info.ObjectType == RewardType.ActionPoint || info.ObjectType == RewardType.EquipGoods || info.ObjectType == RewardType.EquipJewel)
		{
			uiItemIcon.gameObject.SetActive(false);
			uiRimSprite.enabled = true;
			if (string.IsNullOrEmpty(info.RimName))
			{
				uiRimSprite.enabled = false;
			}
			else
			{
				uiRimSprite.spriteName = info.RimName;
			}
			uiImageIcon.mainTexture = ResManager.LoadTexture(info.ImageName);
		}
		else
		{
			uiImageIcon.gameObject.SetActive(false);
			UIAtlas uiItemIconAtlas = uiItemIcon.atlas;
			// The sprite is resized to fit the template height while keeping its aspect ratio. For
			// example, an 80x120 sprite in a widget 60 high becomes 40x60. Narrower-than-tall
			// sprites at or below the height keep their own size.
			UISpriteData spriteData = new UISpriteData();
			if (info.ObjectType == RewardType.UserExp)
			{
				spriteData = uiItemIconAtlas.GetSprite("exp");
			}
			else
			{
				spriteData = uiItemIconAtlas.GetSprite(info.ImageName);
			}
			int spriteWidth = uiItemIcon.width;
			// If the sprite is missing from the atlas, the error is logged and the icon keeps its
			// template width, which is still used to place the label.
			if (spriteData == null)
			{
				Logger.Out(base.GetType(), LogLevel.ERROR, string.Format("Can not find {0} in atlas {1}", info.ImageName, uiItemIconAtlas.name), null);
			}
			else
			{
				int spriteWidth2;
				int spriteHeight = uiItemIcon.height;
				spriteWidth = spriteData.width;
				spriteWidth2 = spriteData.height;
				if (spriteWidth2 > spriteHeight)
				{
					float ratio = (float)spriteWidth / (float)spriteWidth2;
					spriteWidth2 = spriteHeight;
					spriteWidth = (int)(ratio * spriteWidth2);
				}
				uiItemIcon.width = spriteWidth;
				uiItemIcon.height = spriteWidth2;
				if (info.ObjectType == RewardType.UserExp)
				{
					uiItemIcon.spriteName = "exp";
				}
				else
				{
					uiItemIcon.spriteName = info.ImageName;
				}
			}
			uiNumLabel.transform.localPosition = new Vector3(spriteWidth + tempNum, 0f, 0f);
		}
		endPos = startPos + uiNumLabel.transform.localPosition.x + uiNumLabel.width + widgetOffset;
		return endPos;
	}

	protected const string RewardBtnIcon = "new_all_zr_ann1";

	protected GameObject mRewardRoot;

	protected GameObject mRewardSample;

	protected GameObject mBtnGoto;

	public Action selectItemAction;

	public Action destroyAction;

	protected bool mComplete;

	/// <summary>
	/// Set to true by a caller before it navigates. GotoStage clears it when it only shows a tip,
	/// and the caller then keeps its panel open.
	/// </summary>
	protected bool destorySelf;

	protected UIGrid mGrid;

	protected abstract void ShowReward(Action callback = null, Card2pb.RandReward aReward = null);

	protected List<MissionItem.RewardInfo1> mRewardInfo1 = new List<MissionItem.RewardInfo1>();

	protected List<RewardInfo> mRewardInfo = new List<RewardInfo>();

	/// <summary>
	/// Defaults to true, so navigation assumes the main menu until IsInStateMainMenu refreshes it.
	/// </summary>
	protected bool mIsInStateMainMenu = true;

	public class RewardInfo1
	{
		public RewardInfo1(string imageName, string borderName, string itemIcon, int count)
		{
			this.mImageName = imageName;
			this.mBorderName = borderName;
			this.mItemIcon = itemIcon;
			this.mCount = count;
		}

		public string mImageName;

		public string mBorderName;

		public string mItemIcon;

		public int mCount;
	}
}
