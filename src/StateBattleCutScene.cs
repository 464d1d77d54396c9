/*
 * Runs before a battle starts. On entry it pauses the game, hides the players, points the battle
 * camera at the player's spawn and loops the stage's story music. It then either starts the battle
 * or first plays a pre-battle sequence. Union boss battles go straight to battle. World boss
 * battles play an intro coroutine when the current boss's flash flag is 1. Other battles may run a
 * localized dialog script for the stage, and the battle starts directly when no dialog begins.
 * OnLeave releases the pause.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Card2pb;
using UnityEngine;

public class StateBattleCutScene : SceneState
{
	public StateBattleCutScene()
	{
	}

	public override void OnEnter()
	{
		// The pause is held for the whole cut scene and is released only in OnLeave.
		BattleManager.share.pauseGame = true;
		BattleManager.share.ShowAllPlayers(false);
		Spawn spawn = LevelManager.share.FindTransporter(BattleDataHelper.Instance.zoneID, BattleDataHelper.Instance.playerSpawnID);
		// The camera target is moved to the spawn before Follow, so the view starts where the
		// player will appear.
		BattleCamera.share.currentTarget.position = spawn.transform.position;
		BattleCamera.share.Follow();
		BattleCamera.share.ToStateIdle();
		StageInfo stageInfo = GameRuntimeData.StoryInfo.GetStageInfo(GameRuntimeData.currentStage);
		StoryScene storyScene = null;
		storyScene = GameInfoDatabase.FindStoryScene(GameRuntimeData.currentStage);
		if (null != storyScene)
		{
			MusicPlayer2D.share.Loop(storyScene.music);
		}
		// Closes any script that is still open before a stage script may be loaded below.
		ScriptManager.share.CloseFile();
		if (BattleStatus.battleType == BattleType.UnionBoss)
		{
			StateBattleManager.share.ToBattle();
		}
		else if (BattleStatus.battleType == BattleType.WorldBoss)
		{
			// A flash value of 1 selects the intro animation; any other value goes straight to
			// battle.
			if (StateWorldBossMainPanel.WorldBossInfoCurrentBoss.flash == 1)
			{
				base.StartCoroutine(this.ShowWorldBossAnimation());
			}
			else
			{
				StateBattleManager.share.ToBattle();
			}
		}
		else
		{
			// Without stage info there is no IsPass flag to decide on dialog, so the battle starts
			// at once.
			if (stageInfo == null)
			{
				StateBattleManager.share.ToBattle();
				return;
			}
			bool showDialog = false;
			// Only ChuangGuan battles can show dialog. The DebugDialog setting can force it on or
			// off; otherwise dialog plays only for stages not yet passed.
			if (BattleStatus.battleType == BattleType.ChuangGuan)
			{
				if (Config.Get().DebugDialog == DebugDialogType.AlwaysShow)
				{
					showDialog = true;
				}
				else if (Config.Get().DebugDialog == DebugDialogType.AlwaysHide)
				{
					showDialog = false;
				}
				else
				{
					showDialog = !stageInfo.IsPass;
				}
			}
			bool dialogStarted = false;
			if (showDialog)
			{
				// The path is a language folder, the stage number padded to five digits, and an
				// "l" or "c" suffix. For example, stage 42 in "en" for a user whose IsLaw is true
				// gives "en/00042l". Unlisted languages fall back to "ja".
				string scriptPath = "ja/" + GameRuntimeData.currentStage.ToString("D5");
				if (BattleStatus.curLanguage == "en")
				{
					scriptPath = "en/" + GameRuntimeData.currentStage.ToString("D5");
				}
				else if (BattleStatus.curLanguage == "sc")
				{
					scriptPath = "sc/" + GameRuntimeData.currentStage.ToString("D5");
				}
				else if (BattleStatus.curLanguage == "ge")
				{
					scriptPath = "ge/" + GameRuntimeData.currentStage.ToString("D5");
				}
				else if (BattleStatus.curLanguage == "fr")
				{
					scriptPath = "fr/" + GameRuntimeData.currentStage.ToString("D5");
				}
				else
				{
					scriptPath = "ja/" + GameRuntimeData.currentStage.ToString("D5");
				}
				if (GameRuntimeData.GameUserInfo.userInfo.IsLaw())
				{
					scriptPath += "l";
				}
				else
				{
					scriptPath += "c";
				}
				ScriptManager.share.LoadFile(scriptPath);
				if (ScriptManager.share.IsLoaded())
				{
					try
					{
						DialogManager.is_skipping = false;
						DialogManager.enable_skip = true;
						// When start_battle reports true, the script has taken over and the battle
						// is not started here. A false result, an exception or a file that failed
						// to load all lead to ToBattle below.
						dialogStarted = ScriptManager.share.CallMethod("start_battle");
					}
					catch (Exception ex)
					{
						dialogStarted = false;
						Debug.LogError(ex);
					}
				}
			}
			if (!dialogStarted)
			{
				StateBattleManager.share.ToBattle();
			}
		}
	}

	/// <summary>
	/// Hides the scene root and battle camera, plays the union boss's "openshow" model for its
	/// animation length, then restores the view and starts the battle. If the boss data is missing,
	/// it exits before changing anything and without calling ToBattle.
	/// </summary>
	private IEnumerator ShowBossAnimation()
	{
		UserSociatyBoss ub = GameRuntimeData.GameUserInfo.userSociatyBoss;
		if (null == ub || null == ub.boss)
		{
			yield break;
		}
		Enemy boss = GameInfoDatabase.FindEnemy(ub.boss.id);
		if (null == boss)
		{
			yield break;
		}
		if (AsyncSceneLoader.Get.root != null)
		{
			AsyncSceneLoader.Get.root.SetActive(false);
		}
		BattleCamera.share.realCamera.SetActive(false);
		GameObject go = null;
		GameObject prefab = ResManager.LoadCardModel(boss.model, "openshow");
		if (prefab)
		{
			go = UnityEngine.Object.Instantiate(prefab);
		}
		if (go == null)
		{
			Debug.LogError("can not find cut scene prefab " + boss.model);
		}
		else
		{
			yield return new WaitForEndOfFrame();
			// The delay defaults to 4 seconds. It is replaced by the root Animation's "Take 001"
			// length, else a child Animation's clip length, else the current Animator state length
			// plus 0.5 seconds.
			float delay = 4f;
			if (go.GetComponent<Animation>() != null)
			{
				AnimationState state = go.GetComponent<Animation>()["Take 001"];
				if (null != state)
				{
					delay = state.length;
				}
			}
			else
			{
				Animation legacy = go.GetComponentInChildren<Animation>();
				if (null != legacy)
				{
					if (null != legacy.clip)
					{
						delay = legacy.clip.length;
					}
				}
				else
				{
					Animator animator = go.GetComponentInChildren<Animator>();
					if (null != animator)
					{
						delay = animator.GetCurrentAnimatorStateInfo(0).length + 0.5f;
					}
				}
			}
			if (BattleManager.share.uiLifeBarPanel != null)
			{
				BattleManager.share.uiLifeBarPanel.SetActive(false);
			}
			// Ends 0.1 seconds before the clip does; a 3-second clip means the model is destroyed
			// after 2.9 seconds.
			yield return new WaitForSeconds(delay - 0.1f);
			UnityEngine.Object.Destroy(go);
		}
		BattleCamera.share.realCamera.SetActive(true);
		if (AsyncSceneLoader.Get.root != null)
		{
			AsyncSceneLoader.Get.root.SetActive(true);
		}
		StateBattleManager.share.ToBattle();
		if (BattleManager.share.uiLifeBarPanel != null)
		{
			BattleManager.share.uiLifeBarPanel.SetActive(true);
		}
		yield break;
	}

	/// <summary>
	/// Shows the world boss intro UI with the boss model, name, level, icon and remaining life,
	/// plays a scripted animation sequence, then tears everything down, restores the camera and
	/// starts the battle.
	/// </summary>
	private IEnumerator ShowWorldBossAnimation()
	{
		BattleCamera.share.realCamera.SetActive(false);
		GameObject model = null;
		Animation ani = null;
		WorldBoss WB = GameInfoDatabase.FindWorldBoss(StateWorldBossMainPanel.WorldBossInfoCurrentBoss.id);
		StoryEnemy SE = null;
		Enemy Em = null;
		if (WB != null)
		{
			string animationName = WB.cutscenes;
			if (!string.IsNullOrEmpty(animationName))
			{
				// The model is created far from the scene and kept inactive until it is placed
				// under the UI pivot.
				model = BasePlayer.CreateAnimatedModel(animationName, new Vector3(100000f, 10000f, 100000f), new Vector3(0f, 180f, 0f));
				if (null != model)
				{
					model.SetActive(false);
					ani = model.GetComponent<Animation>();
				}
			}
			// Of the story enemies in the boss's story, the last one whose enemy has is_boss equal
			// to 1 supplies the name and image.
			List<StoryEnemy> StoryEnemys = GameInfoDatabase.info_story.storyEnemy.FindAll((StoryEnemy x) => x.story_id == WB.story_id);
			if (StoryEnemys != null)
			{
				foreach (StoryEnemy storyEnemy in StoryEnemys)
				{
					Enemy enemy = GameInfoDatabase.FindEnemy(storyEnemy.enemy_id);
					if (enemy.is_boss == 1)
					{
						SE = storyEnemy;
						Em = enemy;
					}
				}
			}
		}
		GameObject pivot = null;
		uiroot_worldboss_beginning ui_boss = null;
		GameObject ui_boss_show = NGUITools.AddChildEx(StateManager.share.ngui_2d_root, "uiroot_worldboss_beginning");
		if (null != ui_boss_show)
		{
			ui_boss = ui_boss_show.GetComponent<uiroot_worldboss_beginning>();
			if (null != ui_boss)
			{
				pivot = ui_boss.pgo_pivot3d;
			}
		}
		// Every piece must exist, including the run, idle and attack clips. Otherwise the sequence
		// is skipped and only cleanup and battle start happen.
		if (null != model && null != ani && ani["run"] != null && ani["idle"] != null && ani["attack"] != null && null != pivot && SE != null && Em != null && WB != null && null != ui_boss)
		{
			model.SetActive(true);
			model.transform.parent = pivot.transform;
			model.transform.localPosition = Vector3.zero;
			model.transform.localScale = model.transform.lossyScale;
			// The model is moved to the "ngui" layer so it renders with the UI.
			GenericHelper.SetLayer(model, "ngui", false);
			model.SetActive(false);
			ui_boss.label_boss_info.text = WB.content();
			ui_boss.label_boss_name.text = SE.name();
			ui_boss.label_boss_name_2.text = SE.name();
			ui_boss.label_boss_level.text = string.Format("Lv:{0}", WB.level);
			ui_boss.texture_boss_icon.mainTexture = ResManager.LoadTexture(Em.image);
			// Full life is life plus life_grow times level, and current life is full life times
			// attack_hp. For example, 1000 + 50 × 10 = 1500 at attack_hp 0.6 gives "900/1500" with
			// a fill of 0.6.
			int IntBossWholeLife = (int)Em.life + (int)Em.life_grow * WB.level;
			float attacklife = StateWorldBossMainPanel.WorldBossInfoCurrentBoss.attack_hp;
			int IntBossCurrentLife = (int)(IntBossWholeLife * attacklife);
			ui_boss.label_life.text = string.Format("{0}/{1}", IntBossCurrentLife, IntBossWholeLife);
			ui_boss.sprite_life_bar.fillAmount = (float)IntBossCurrentLife / (float)IntBossWholeLife;
			model.SetActive(true);
			ui_boss_show.SetActive(true);
			yield return new WaitForEndOfFrame();
			ani["run"].time = 0f;
			ani.CrossFade("run");
			// The timeline runs for 2 seconds, idles for 0.5 seconds, attacks for the clip length,
			// then idles until 2.5 seconds after the attack began. An attack clip longer than 2.5
			// seconds makes the last wait negative.
			yield return new WaitForSeconds(2f);
			ani["idle"].time = 0f;
			ani.CrossFade("idle");
			yield return new WaitForSeconds(0.5f);
			ani["attack"].time = 0f;
			ani.CrossFade("attack");
			yield return new WaitForSeconds(ani["attack"].length);
			ani["idle"].time = 0f;
			ani.CrossFade("idle");
			yield return new WaitForSeconds(2.5f - ani["attack"].length);
			ui_boss_show.SetActive(false);
			UnityEngine.Object.Destroy(model);
			UnityEngine.Object.Destroy(ui_boss_show);
			// Clearing ui_boss_show keeps the fallback cleanup below from running after a played
			// sequence.
			pivot = null;
			model = null;
			ui_boss_show = null;
			ani = null;
		}
		if (null != ui_boss_show)
		{
			ui_boss_show.SetActive(false);
			UnityEngine.Object.Destroy(ui_boss_show);
		}
		BattleCamera.share.realCamera.SetActive(true);
		StateBattleManager.share.ToBattle();
		if (BattleManager.share.uiLifeBarPanel != null)
		{
			BattleManager.share.uiLifeBarPanel.SetActive(true);
		}
		yield break;
	}

	public override void OnLeave()
	{
		// Releases the pause set in OnEnter.
		BattleManager.share.pauseGame = false;
	}

	public override void OnUpdate()
	{
	}

	private void Init()
	{
	}

	private void InitUI()
	{
	}

	public override void OnBackKey(Action leftAction = null, Action rightAction = null)
	{
	}

	public static StateBattleCutScene share
	{
		get
		{
			// Returns the shared instance held in the static mShare field.
			return StateBattleCutScene.mShare;
		}
	}

	static StateBattleCutScene()
	{
	}

	protected static StateBattleCutScene mShare;
}
