/*
 * Drives one world boss card in one of two modes. A live card shows the boss's health and a
 * disappear countdown, with buttons to fight it or view its rewards; a killed-boss card lets the
 * player claim the boss's reward. Each public Init first runs a private setup that finds the boss
 * through GameInfoDatabase (the world boss, then its story's enemies, then the enemy flagged as
 * boss) and works out level, total life and remaining life; Init then writes these values to the
 * labels. Update refreshes the countdown each frame and hides a live card when its timer reaches
 * zero. Claiming a reward stores the returned rewards, shows them, hides the card and has the main
 * panel reload its boss list.
 */
using UnityEngine;
using System;

public class WorldBossShareItem : MonoBehaviour
{
    private int IntBossLevel = 0;
    /// <summary>
    /// Starts at 1 so the percentage in Init never divides by zero, even when setup returns before
    /// it computes life.
    /// </summary>
    private int IntBossWholeLife = 1;
    private int IntBossCurrentLife = 0;

    private string StrBossName = string.Empty;
    private string StrPlayerName = string.Empty;
    private string StrBossIcon = string.Empty;

    private worldbossshareitem ui;

    /// <summary>
    /// Set by the Init overloads; when true, Update keeps the card visible while the countdown is
    /// at zero.
    /// </summary>
    private bool IsRewardShareItem = false;

    public Card2pb.WorldBossInfo WorldBossInfoCurrentBoss = new Card2pb.WorldBossInfo();
    CountdownTimer BossDisappearTimer = new CountdownTimer();
    Card2pb.StoryEnemy mStoryEnemyCurrentBoss = new Card2pb.StoryEnemy();
    CountdownTimer BossProtectTimer = new CountdownTimer();
    Card2pb.RewardWorldBoss mRewardWorldBoss = new Card2pb.RewardWorldBoss();
    Card2pb.WorldBoss WorldBossCurrentBoss = new Card2pb.WorldBoss();
    Card2pb.RandReward SunReward = new Card2pb.RandReward();
    Card2pb.RandReward MVPReward = new Card2pb.RandReward();
    Card2pb.RandReward FirstBladeReward = new Card2pb.RandReward();
    Card2pb.RandReward KillReward = new Card2pb.RandReward();
    /// <summary>
    /// Stores the info and the protect timer before any lookup, so both are set even when the world
    /// boss or its story enemies are not found and the method returns early with the display fields
    /// at their defaults.
    /// </summary>
    void InitShareItem(Card2pb.WorldBossInfo worldbossinfo)
    {
        WorldBossInfoCurrentBoss = worldbossinfo;
        BossProtectTimer.Seconds = worldbossinfo.protect_time;

        WorldBossCurrentBoss = GameInfoDatabase.FindWorldBoss(WorldBossInfoCurrentBoss.id);
        if (WorldBossCurrentBoss == null)
        {
            return;
        }
        var storyEnemyList = GameInfoDatabase.info_story.storyEnemy.FindAll(se => se.story_id == WorldBossCurrentBoss.story_id);
        if (storyEnemyList == null || storyEnemyList.Count == 0)
        {
            return;
        }
        Card2pb.Enemy boss_enemy = new Card2pb.Enemy();
        // The last enemy flagged as boss wins. If none is flagged, boss_enemy stays a fresh Enemy
        // and mStoryEnemyCurrentBoss keeps its previous value.
        foreach (var se in storyEnemyList)
        {
            var enemy = GameInfoDatabase.FindEnemy(se.enemy_id);
            if (enemy.is_boss == (int)CardType.TRUE)
            {
                mStoryEnemyCurrentBoss = se;
                boss_enemy = enemy;
            }
        }

        ui = gameObject.GetComponent<worldbossshareitem>();
        ui.label_discover.text = MLString.TextMLDiscover;
        ui.label_bossreward.text = MLString.TextBOSSReward;

        StrBossName = MLExtension.name(mStoryEnemyCurrentBoss);
        IntBossLevel = WorldBossCurrentBoss.level;
        // Total life grows linearly with level: life 1000 and life_grow 50 at level 10 give 1500.
        // A result of zero is raised to 1 for the divisions in Init.
        IntBossWholeLife = boss_enemy.life + boss_enemy.life_grow * IntBossLevel;
        if (IntBossWholeLife == 0)
            IntBossWholeLife = 1;
        // attack_hp is used as the fraction of total life left: 0.4 of 1500 gives 600. The cast
        // truncates, and a negative result is clamped to 0.
        float hpPercent = WorldBossInfoCurrentBoss.attack_hp;
        IntBossCurrentLife = (int)(IntBossWholeLife * hpPercent);
        if (IntBossCurrentLife < 0)
        {
            IntBossCurrentLife = 0;
        }
        if (WorldBossInfoCurrentBoss.user_name != null)
        {
            StrPlayerName = WorldBossInfoCurrentBoss.user_name.ToString();
        }
        StrBossIcon = boss_enemy.image;

        // Remaining seconds are the boss's lifetime minus the time elapsed since the info's time
        // field: delay_time 3600, server time 5000 and time 2000 give 600.
        BossDisappearTimer.Seconds = WorldBossCurrentBoss.delay_time - (GameRuntimeData.userinfo.now_server_time - WorldBossInfoCurrentBoss.time);
    }
    /// <summary>
    /// Mirrors InitShareItem for a killed boss but sets no timer. attack_hp and the discoverer's
    /// name are read from WorldBossInfoCurrentBoss, which this method does not assign, so they come
    /// from whatever that field already holds.
    /// </summary>
    void InitRewardShareItem(Card2pb.RewardWorldBoss rewardworldboss)
    {
        mRewardWorldBoss = rewardworldboss;

        WorldBossCurrentBoss = GameInfoDatabase.FindWorldBoss(rewardworldboss.id);
        if (WorldBossCurrentBoss == null)
        {
            return;
        }
        var storyEnemyList = GameInfoDatabase.info_story.storyEnemy.FindAll(se => se.story_id == WorldBossCurrentBoss.story_id);
        if (storyEnemyList == null || storyEnemyList.Count == 0)
        {
            return;
        }
        Card2pb.Enemy boss_enemy = new Card2pb.Enemy();
        foreach (var se in storyEnemyList)
        {
            var enemy = GameInfoDatabase.FindEnemy(se.enemy_id);
            if (enemy.is_boss == (int)CardType.TRUE)
            {
                mStoryEnemyCurrentBoss = se;
                boss_enemy = enemy;
            }
        }
        ui = gameObject.GetComponent<worldbossshareitem>();
        ui.label_discover.text = MLString.TextMLDiscover;
        ui.label_alreadykilled.text = MLString.TextYiJiSha;
        ui.label_bossreward.text = MLString.TextBOSSReward;
        ui.label_disappear.text = MLString.TextXiaoShiShiJian;
        StrBossName = MLExtension.name(mStoryEnemyCurrentBoss);
        IntBossLevel = WorldBossCurrentBoss.level;
        IntBossWholeLife = boss_enemy.life + boss_enemy.life_grow * IntBossLevel;
        if(IntBossWholeLife == 0)
            IntBossWholeLife = 1;
        float hpPercent = WorldBossInfoCurrentBoss.attack_hp;
        IntBossCurrentLife = (int)(IntBossWholeLife * hpPercent);
        if(IntBossCurrentLife < 0) {
            IntBossCurrentLife = 0;
        }
        if(WorldBossInfoCurrentBoss.user_name != null) {
            StrPlayerName = WorldBossInfoCurrentBoss.user_name.ToString();
        }
        StrBossIcon = boss_enemy.image;
    }

    public void Init(Card2pb.WorldBossInfo worldbossinfo)
    {
        // Setup has to run first because the labels below read the fields it computes.
        InitShareItem(worldbossinfo);
        IsRewardShareItem = false;

        ui = gameObject.GetComponent<worldbossshareitem>();
        ui.label_bossreward.text = MLString.TextBOSSReward;
        ui.label_worldbossname.text = StrBossName;
        ui.label_bosslevel.text = string.Format("LV:{0}", IntBossLevel);
        ui.label_discovername.text = StrPlayerName;
        // Remaining life as a whole percent: 600 of 1500 gives 40%, and the bar below gets 0.4.
        ui.label_progress.text = string.Format("{0}%", (int)((float)IntBossCurrentLife / (float)IntBossWholeLife * 100f));
        ui.pgo_progress_blood.GetComponent<UIProgressBar>().value = (IntBossWholeLife <= 0 ? 1f : ((float)IntBossCurrentLife / (float)IntBossWholeLife));
        ui.texture_heroicon.mainTexture = ResManager.LoadTexture(StrBossIcon);
        ui.label_gotokillboss.text = MLString.TextQuJiSha;
        ui.label_disappear.text = MLString.TextXiaoShiShiJian;
        // The share button opens the boss reward preview panel.
        GenericHelper.NGUIOnClickSound(ui.btn_sharetofriend.gameObject, OnBtnRewardShow, string.Empty);
        GenericHelper.NGUIOnClickSound(ui.btn_gotokillboss.gameObject, OnBtnGoToKillBoss, string.Empty);
    }

    /// <summary>
    /// Killed-boss card: the progress text always reads 0 out of total life, while the bar still
    /// uses the computed remaining life.
    /// </summary>
    public void Init(Card2pb.RewardWorldBoss rewardworldboss)
    {
        InitRewardShareItem(rewardworldboss);
        IsRewardShareItem = true;
        ui = gameObject.GetComponent<worldbossshareitem>();
        ui.pgo_boss_killed.SetActive(true);
        ui.label_worldbossname.text = StrBossName;
        ui.label_bosslevel.text = string.Format("LV:{0}", IntBossLevel);
        ui.label_discovername.text = StrPlayerName;
        ui.label_progress.text = string.Format("{0}/{1}", 0, IntBossWholeLife);
        ui.pgo_progress_blood.GetComponent<UIProgressBar>().value = (IntBossWholeLife <= 0 ? 1f : ((float)IntBossCurrentLife / (float)IntBossWholeLife));
        ui.texture_heroicon.mainTexture = ResManager.LoadTexture(StrBossIcon);
        GenericHelper.NGUIOnClickSound(ui.btn_worldbossrewarditem.gameObject, OnBtnGetReward, string.Empty);
    }

    /// <summary>
    /// A live card hides itself as soon as the countdown reads 0. A reward card skips the hide and
    /// keeps updating the time label.
    /// </summary>
    public void Update()
    {
        int seconds = BossDisappearTimer.Seconds;
        if (seconds == 0 && !IsRewardShareItem)
        {
            ui.label_disappeartime.alpha = 0;
            gameObject.SetActive(false);
            return;
        }
        else
        {
            ui.label_disappeartime.alpha = 1;
            TimeSpan ts = new TimeSpan(0, 0, seconds);
            // hh, mm and ss are TimeSpan parts with escaped colons, so 3725 seconds shows as
            // 01:02:05; whole days are not shown.
            ui.label_disappeartime.text = string.Format("{0:hh\\:mm\\:ss}", ts);
        }
    }

    private void OnBtnShareToFriend(GameObject go)
    {
        if (WorldBossInfoCurrentBoss.user_id != GameRuntimeData.userinfo.id)
        {
            return;
        }
        if (WorldBossInfoCurrentBoss.is_share == 1)
        {
            MessageBoxMgr.instance.PopTip(string.Empty, MLString.TextYiJingFengXiangGuoLe);
            return;
        }
        if (BossDisappearTimer.Seconds <= 0)
        {
            return;
        }
        WWWRequestHelper.SendRequest2<Card2pb.PublicIntResponse>(WWWURL.ShareWorldBoss, (r) =>
          {
              if (r != null)
              {
                  if (r.status == (int)CardType.TRUE)
                  {
                      MessageBoxMgr.instance.PopTip(string.Empty, MLString.TextFenXiangChengGong);
                      return;
                  }

                  else if (r.status == (int)CardType.FALSE)
                  {
                      MessageBoxMgr.instance.PopTip(string.Empty, MLString.TextFenXiangShiBai);
                      return;
                  }
              }
          });
    }

    void OnBtnGoToKillBoss(GameObject go)
    {
        // intType is set before the panel is built from this boss's info.
        StateWorldBossMainPanel.share.intType = 1;
        StateWorldBossMainPanel.share.InitCurrentBossPanel(WorldBossInfoCurrentBoss);
    }

    void OnBtnGetReward(GameObject go)
    {
        Card2pb.WorldBossRewardRequest ask = new Card2pb.WorldBossRewardRequest();
        // The reward key joins the player id and the boss id with a dash: player_id 42 and id 7
        // give 42-7.
        ask.boss_type = string.Format("{0}-{1}", mRewardWorldBoss.player_id, mRewardWorldBoss.id);

        WWWRequest request = WWWRequestHelper.SendRequest2<Card2pb.WorldBossRewardRequest, Card2pb.WorldBossRewardResponse>(WWWURL.WorldBossReward, ask,(r) =>
        {
            // Each reward is replaced only when the response carries one; otherwise ShowReward
            // gets the earlier or empty RandReward.
            if (r.sun_reward != null)
            {
                SunReward = r.sun_reward;
            }
            if (r.mvp_reward != null)
            {
                MVPReward = r.mvp_reward;
            }
            if (r.first_knife_reward != null)
            {
                FirstBladeReward = r.first_knife_reward;
            }
            ShowReward();
            // Once the reward popup is open, the card hides itself and the main panel reloads its
            // list.
            gameObject.SetActive(false);
            StateWorldBossMainPanel.share.GetWorldBossList();
        });
    }

    void ShowReward()
    {
        RewardShow.Create(StateWorldBossMainPanel.share.uiroot, false, false).Init(SunReward, MVPReward, FirstBladeReward, KillReward);
    }

    void OnBtnRewardShow(GameObject go)
    {
        StateWorldBossMainPanel.share.InitWorldBossRewardShowPanel(WorldBossCurrentBoss);
    }
}
