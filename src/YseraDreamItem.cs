/*
 * Fills one boss-stage entry in the boss dream list from a StoryStage. It sets the boss portrait,
 * lock icon, selection highlight, earned stars and a sweepable badge from static game data and the
 * player's runtime progress.
 */
using System.Collections.Generic;
using Card2pb;
using UnityEngine;

public class YseraDreamItem : MonoBehaviour
{
	private yesraitem ui;

	private StoryStage mstorystage;

	public yesraitem DreamUi
	{
		get
		{
			return this.ui;
		}
		set
		{
			this.ui = value;
		}
	}

	public StoryStage mStoryStage
	{
		get
		{
			return this.mstorystage;
		}
		set
		{
			this.mstorystage = value;
		}
	}

	public void InitItem(StoryStage storystage)
	{
		this.ui = base.gameObject.GetComponent<yesraitem>();
		this.mstorystage = storystage;
		// Of the stage's enemies, the last one with is_boss equal to 1 becomes the boss; if there
		// is none, a new empty Enemy supplies the image.
		List<StoryEnemy> storyEnemies = GameInfoDatabase.info_story.storyEnemy.FindAll((StoryEnemy x) => x.story_id == storystage.id);
		Enemy boss = new Enemy();
		foreach (StoryEnemy storyenemy in storyEnemies)
		{
			Enemy enemy = GameInfoDatabase.FindEnemy(storyenemy.enemy_id);
			if (enemy.is_boss == 1)
			{
				boss = enemy;
			}
		}
		this.ui.label_sweepable.text = MLString.TextSweepable;
		this.ui.sprite_lock.gameObject.SetActive(false);
		StageInfo lockstageinfo = GameRuntimeData.StoryInfo.GetStageInfo(storystage.lock_storyid);
		// Locked only when a lock stage exists and is not passed; the AutoUnlock setting clears
		// the lock.
		bool locked = lockstageinfo != null && !lockstageinfo.IsPass;
		if (Config.Get().AutoUnlock)
		{
			locked = false;
		}
		this.ui.sprite_lock.gameObject.SetActive(locked);
		this.ui.texture_boss.mainTexture = ResManager.LoadTexture(boss.image);
		this.ui.pgo_selectedhilight.SetActive(false);
		// Highlighted when this stage is the one currently selected in StateBossDream.
		this.ui.pgo_selectedhilight.SetActive(StateBossDream.share.CurrentStoryStage == storystage);
		this.ui.sprite_star1st.gameObject.SetActive(false);
		this.ui.sprite_star2nd.gameObject.SetActive(false);
		this.ui.sprite_star3rd.gameObject.SetActive(false);
		this.ui.pgo_sweepable.gameObject.SetActive(false);
		UserStory userstory = GameRuntimeData.FindUserStory(storystage.id);
		StageInfo stageinfo = GameRuntimeData.StoryInfo.GetStageInfo(storystage.id);
		// With no user record, all stars and the sweepable badge stay hidden. A score of 2 shows
		// two stars, and the sweepable badge needs a passed stage with a score of 3.
		if (userstory != null)
		{
			this.ui.sprite_star1st.gameObject.SetActive(userstory.score >= 1);
			this.ui.sprite_star2nd.gameObject.SetActive(userstory.score >= 2);
			this.ui.sprite_star3rd.gameObject.SetActive(userstory.score >= 3);
			this.ui.pgo_sweepable.gameObject.SetActive(stageinfo.IsPass && userstory.score == 3);
		}
	}
}
