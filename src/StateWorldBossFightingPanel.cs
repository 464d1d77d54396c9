/*
 * Shows the world boss fight screen: boss name, level, discoverer, remaining health, a live attack
 * log, a kill reward list and the boss model. OnEnter builds the UI and calls Init with the boss
 * info held in the static WorldBossInfoCurrentBoss. Init reads the boss config, sets the disappear
 * countdown and requests the battle log. OnUpdate polls that log on an interval and, once the
 * countdown goes negative, sends the parent StateMoshenLeaving back to its main panel. Each log
 * reply that has entries replaces the static boss info, rebuilds the log labels and recomputes the
 * health bar.
 */
using System.Collections;
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One attack log line: the player's nickname, the damage dealt and the attack time as Unix
/// seconds, which InitRecordItem converts.
/// </summary>
public struct WorldBossRecordItem
{
    public string StrPlayerName;
    public int BattleDamage;
    public int BattleTime;
    public WorldBossRecordItem(string name, int damage, int time)
    {
        StrPlayerName = name;
        BattleDamage = damage;
        BattleTime = time;
    }
}

public class StateWorldBossFightingPanel : SceneState
{
    protected static StateWorldBossFightingPanel mShare = null;
    /// <summary>
    /// Seconds since the last battle log request.
    /// </summary>
    private float timedelay = 0;
    /// <summary>
    /// Boss shown on entry; replaced by the server's copy whenever a non-empty log arrives.
    /// </summary>
    public static Card2pb.WorldBossInfo WorldBossInfoCurrentBoss = new Card2pb.WorldBossInfo();
    /// <summary>
    /// Boss entry from the story table; its name labels the boss and each log line.
    /// </summary>
    private Card2pb.StoryEnemy mStoryEnemyCurrentBoss = new Card2pb.StoryEnemy();
    private GameObject WorldBossModel;
    /// <summary>
    /// Reset to zero by Init, which also sets BossUserId to the boss info's user_id.
    /// </summary>
    public static int BossDamage;
    public static int BossUserId;
    /// <summary>
    /// Seconds until the boss leaves; a negative value ends the screen.
    /// </summary>
    CountdownTimer BossDisappearTimer = new CountdownTimer();
    /// <summary>
    /// Set from protect_time in each battle log reply.
    /// </summary>
    public CountdownTimer BossProtectTimer = new CountdownTimer();

    /// <summary>
    /// Cloned log labels, destroyed before each new request and on leave.
    /// </summary>
    private List<GameObject> listworldbossrecordobj = new List<GameObject>();
    /// <summary>
    /// Cloned reward icons, destroyed each time the reward panel reopens.
    /// </summary>
    private List<GameObject> listbossrewardobj = new List<GameObject>();

    public StateWorldBossFightingPanel()
    {
    }
    
    public override void OnEnter()
    {
        mShare = this;
        CreateUI();
        Init(WorldBossInfoCurrentBoss);
        CreateFightButton();
    }
    
    public override void OnLeave()
    {
        if( listworldbossrecordobj != null)
        {
            foreach (var record in listworldbossrecordobj)
            {
                GameObject.Destroy(record);
            }
            listworldbossrecordobj.Clear();
        }

        base.OnLeave();
        ui = null;
    }
    
    public override void OnUpdate()
    {
        if (current)
        {
            current.OnUpdate(); 
        }
        // Polls the log every update_http_offset_time + 10 seconds; with an offset of 5 that is
        // once more than 15 s have passed.
        timedelay += Time.deltaTime;
        if (timedelay > (GameRuntimeData.userinfo.update_http_offset_time+10))
        {
            timedelay = 0;
            GetBattleRecord();
        }
        int seconds = BossDisappearTimer.Seconds;
        // Negative seconds hide the timer and switch the parent back to the main panel; zero still
        // shows 00:00:00.
        if( seconds < 0 ){
            ui.label_time.alpha = 0;
            StateMoshenLeaving.share.ToWorldBossMainPanel();
        }else{
            ui.label_time.alpha = 1;
            TimeSpan ts = new TimeSpan( 0 , 0 , seconds );
            ui.label_time.text = string.Format(MLString.TextDaojishi, string.Format("{0:hh\\:mm\\:ss}", ts));
        }
    }
    
    public void Init(Card2pb.WorldBossInfo info)
    {
        // A null info leaves every field as it was.
        if (info == null) { return; }
        WorldBossInfoCurrentBoss = info;
        
        InitBossDesc();

        GetBattleRecord();
        
        BossDamage = 0;
        BossUserId = info.user_id;
    }
    
    private void InitBossDesc()
    {
        // Among the enemies of the boss's story, the last one flagged is_boss == 1 wins, because
        // the loop overwrites on every match. A failed world boss lookup or an empty story list
        // returns before any label is set.
        Card2pb.WorldBoss WorldBossCurrentBoss = GameInfoDatabase.FindWorldBoss(WorldBossInfoCurrentBoss.id);
        if (WorldBossCurrentBoss == null) { return; }
        List<Card2pb.StoryEnemy> story_enemy = new List<Card2pb.StoryEnemy>();
        story_enemy = GameInfoDatabase.info_story.storyEnemy.FindAll(x => x.story_id == WorldBossCurrentBoss.story_id);
        if (story_enemy == null || story_enemy.Count == 0)
        {
            return;
        }
        Card2pb.Enemy mEnemyCurrentBoss = new Card2pb.Enemy();
        foreach (Card2pb.StoryEnemy tempEnemy in story_enemy)
        {
            Card2pb.Enemy tempConfig = GameInfoDatabase.FindEnemy(tempEnemy.enemy_id);
            if (tempConfig.is_boss == 1)
            {
                mStoryEnemyCurrentBoss = tempEnemy;
                mEnemyCurrentBoss = tempConfig;
            }
        }
        if (mStoryEnemyCurrentBoss == null) { return; }
        // Next, the countdown is delay_time minus the seconds since the boss appeared: 3600 -
        // (10000 - 6000) gives -400, which ends the screen on the next OnUpdate.
        if (mEnemyCurrentBoss == null) { return; }
        
        //could be -
        BossDisappearTimer.Seconds = WorldBossCurrentBoss.delay_time-(GameRuntimeData.userinfo.now_server_time - WorldBossInfoCurrentBoss.time);

        ui.label_boss_name.text = mStoryEnemyCurrentBoss.name;
        ui.label_boss_level.text = string.Format("LV {0}", WorldBossCurrentBoss.level);
        ui.label_bossprop.text = string.Format(MLString.TextWorldBossDesc, GameInfoDatabase.FindWorldBoss(WorldBossInfoCurrentBoss.id).content());
        ui.label_dicover.text = string.Format(MLString.TextWorldBossPlayerName, WorldBossInfoCurrentBoss.user_name);
        // Score and rank come from the shared user info, not from the boss info.
        ui.label_mybossmark.text = GameRuntimeData.userinfo.worldboss_score.ToString();
        ui.label_myrank.text = GameRuntimeData.userinfo.worldboss_rank.ToString();
        // The model loads in a coroutine, so the labels and buttons are set before it appears.
        StartCoroutine(InitModel(mEnemyCurrentBoss));
        GenericHelper.NGUIOnClickSound(ui.btn_shownote.gameObject, OnBtnClickAttackNotes);
        GenericHelper.NGUIOnClickSound(ui.btn_shownotes.gameObject, OnBtnClickAttackNotes);
        GenericHelper.NGUIOnClickSound(ui.btn_rewardbox.gameObject, OnBtnRank);
        GenericHelper.NGUIOnClickSound(ui.sprite_treasurebox.gameObject, OnBtnShowBossReward);
        GenericHelper.NGUIOnClickSound(ui.button_reward.gameObject, OnBtnShowBossReward);
        GenericHelper.NGUIOnClickSound(ui.btn_close_panel.gameObject, OnBtnCloseBossReward);
        RefreshUI();
    }
    
    /// <summary>
    /// Max life is life + life_grow * level, and attack_hp is used as the fraction of it left. With
    /// life 10000, life_grow 500 and level 4, the max is 12000; an attack_hp of 0.25 leaves 3000,
    /// shown as 25% with a slider value of 0.25.
    /// </summary>
    private void RefreshUI()
    {
        Card2pb.WorldBoss WorldBossCurrentBoss = GameInfoDatabase.FindWorldBoss(WorldBossInfoCurrentBoss.id);
        if (WorldBossCurrentBoss == null) { return; }
        List<Card2pb.StoryEnemy> story_enemy = new List<Card2pb.StoryEnemy>();
        story_enemy = GameInfoDatabase.info_story.storyEnemy.FindAll(x => x.story_id == WorldBossCurrentBoss.story_id);
        if (story_enemy == null || story_enemy.Count == 0)
        {
            return;
        }
        Card2pb.Enemy mEnemyCurrentBoss = new Card2pb.Enemy();
        foreach (Card2pb.StoryEnemy tempEnemy in story_enemy)
        {
            Card2pb.Enemy tempConfig = GameInfoDatabase.FindEnemy(tempEnemy.enemy_id);
            if (tempConfig.is_boss == 1)
            {
                mStoryEnemyCurrentBoss = tempEnemy;
                mEnemyCurrentBoss = tempConfig;
            }
        }
        if (mStoryEnemyCurrentBoss == null) { return; }
        if (mEnemyCurrentBoss == null) { return; }
        int bossMaxHp = (int)mEnemyCurrentBoss.life + (int)mEnemyCurrentBoss.life_grow * WorldBossCurrentBoss.level;
        float attack_hp = WorldBossInfoCurrentBoss.attack_hp;
        int hpLeft = (int)(bossMaxHp * attack_hp);
        ui.label_boss_bloodpercent.text = string.Format("{0}%", 100f * hpLeft / bossMaxHp);
        
        GameObject go = GenericHelper.FindChildByName(mUIRoot, "slider_life", true);
        go.GetComponent<UISlider>().value = (float)hpLeft / (float)bossMaxHp;
    }

    /// <summary>
    /// Removes the icons of any earlier opening, then adds a new icon for every reward.
    /// </summary>
    void InitBossKillReward()
    {
        foreach (var item in listbossrewardobj)
        {
            NGUITools.Destroy(item);
        }
        listbossrewardobj.Clear();
        Card2pb.WorldBoss mWordBossConfig = GameInfoDatabase.FindWorldBoss(WorldBossInfoCurrentBoss.id);
        if (mWordBossConfig == null) { return; }
        List<Card2pb.RandRewardDetail> rewardlist = new List<Card2pb.RandRewardDetail>();
        rewardlist = GameInfoDatabase.FindReward(mWordBossConfig.kill_reward);
        if (rewardlist != null && rewardlist.Count > 0)
        {
            foreach (Card2pb.RandRewardDetail r in rewardlist)
            {
                // Each icon clones the template, is activated after its init, and prompts the
                // table to lay out again.
                GameObject item_go = NGUITools.AddChild(ui.pgo_rewardbox_grid.gameObject, ui.pgo_reward_item);
                listbossrewardobj.Add(item_go);
                Icons reward_icon = Icons.Get(item_go);
                reward_icon.Init(r);
                item_go.SetActive(true);
                ui.pgo_rewardbox_grid.GetComponent<UITable>().repositionNow = true;
            }
        }
    }

    private void OnBtnClickAttackNotes(GameObject go)
    {
        // The two buttons switch between the full and hidden log panels: btn_shownote shows the
        // full panel and btn_shownotes shows the hidden one.
        ui.pgo_attacknotes_panel.SetActive(!go.Equals(ui.btn_shownotes.gameObject));
        ui.pgo_attacknotes_panel_hide.SetActive(!go.Equals(ui.btn_shownote.gameObject));
    }

    private void OnBtnRank(GameObject go)
    {
        // Flags on the parent that the rank was opened from the fight, and selects the normal rank
        // type.
        StateMoshenLeaving.share.isbacktofight = true;
        StateWorldBossRank.worldBossRankType = StateWorldBossRank.WorldBossRankType.NormalRank;
        StateMoshenLeaving.share.ToWorldBossRank();
    }

    private void OnBtnShowBossReward(GameObject go)
    {
        // The reward list is rebuilt on every opening.
        InitBossKillReward();
        ui.pgo_reward_panel.gameObject.SetActive(true);
    }
    
    private void OnBtnCloseBossReward(GameObject go)
    {
        ui.pgo_reward_panel.gameObject.SetActive(false);
    }
    
    private void CreateFightButton()
    {
    }
    
    private void GetBattleRecord()
    {
        Card2pb.GetWorldBossRequest request = new Card2pb.GetWorldBossRequest();
        // Requests the log by the boss's user_id. Old labels are destroyed before sending, so the
        // list stays empty until a reply with entries arrives.
        request.playerid = WorldBossInfoCurrentBoss.user_id;
        
        if (listworldbossrecordobj != null)
        {
            foreach (var record in listworldbossrecordobj)
            {
                GameObject.Destroy(record);
            }
            listworldbossrecordobj.Clear();
        }
        
        WWWRequest web1 = WWWRequestHelper.SendRequest2 <Card2pb.GetWorldBossRequest, Card2pb.GetWorldBossResponse>(WWWURL.GetWorldBoss, request,delegate(Card2pb.GetWorldBossResponse r){
            if(r != null)
            {
                // Only a non-empty log updates anything; a null reply or an empty log leaves the
                // static info and the labels untouched.
                if (r.worldboss.battle_log != null && r.worldboss.battle_log.Count > 0)
                {
                    WorldBossInfoCurrentBoss = r.worldboss;
                    foreach (Card2pb.BattleLog log in r.worldboss.battle_log)
                    {
                        GameObject go = NGUITools.AddChild(ui.pgo_notesgrid, ui.label_notes.gameObject);
                        UILabel mLabel = go.GetComponent<UILabel>();
                        WorldBossRecordItem recorditem = new WorldBossRecordItem(log.nickname, log.attack, log.time);
                        mLabel.gameObject.SetActive(true);
                        InitRecordItem(recorditem, mLabel);
                        listworldbossrecordobj.Add(mLabel.gameObject);
                        ui.pgo_notesgrid.GetComponent<UITable>().repositionNow = true;

                        // The protect timer and health bar are refreshed once per log entry, with
                        // the same reply values each time.
                        BossProtectTimer.Seconds = r.worldboss.protect_time ;
                        Debug.Log(r.worldboss.protect_time.ToString());

                        RefreshUI();
                    }
                }
            }
        },true,true,100);
    }

    private void InitRecordItem(WorldBossRecordItem recorditem, UILabel label)
    {
        DateTime dateTime1 = MyTime.ConvertUnixTimeToDateTime(recorditem.BattleTime);
        // For a DateTime, hh is the 12-hour clock, so 14:05:09 shows as 02:05:09.
        string strTime = string.Format("{0:hh:mm:ss}", dateTime1);
        // Uses the boss name set by InitBossDesc.
        label.text = string.Format(MLString.TextBOSSRecord, strTime, recorditem.StrPlayerName, mStoryEnemyCurrentBoss.name, recorditem.BattleDamage);                
    }

    IEnumerator InitModel(Card2pb.Enemy e)
    {
        string name = e.model;
        if (e.model != null)
        {
            // When the enemy has a model name, any earlier model is destroyed before loading.
            GameObject.Destroy(WorldBossModel);
        }
        AssetBundleManager.Get().Load(name);
        // Waits frame by frame until the asset bundle manager reports that every load is done.
        while (!AssetBundleManager.Get().IsAllLoad())
        {
            yield return new WaitForEndOfFrame();
        }
        if (AssetBundleManager.Get().IsAllLoad())
        {
            // A null model ends the coroutine without placing anything.
            WorldBossModel= BasePlayer.CreateAnimatedModel(name, new Vector3(1.863f, 0.05f, -0.324f), new Vector3(0, -160f, 0));
            if(WorldBossModel == null){
                yield break;
            }

            Animation a = WorldBossModel.GetComponent<Animation>();
            if (a != null)
            {
                a.Play("idle");
            }

            if (ui.pgo_pivot != null)
            {
                // Under the pivot the model is re-centred and scaled by 150; without a pivot it
                // stays at its creation position.
                WorldBossModel.transform.parent = ui.pgo_pivot.transform;
                WorldBossModel.transform.localPosition = Vector3.zero;
                WorldBossModel.transform.localScale = new Vector3(150, 150, 150);
            }

            // Puts the model on the "ngui" layer.
            GenericHelper.SetLayer(WorldBossModel, "ngui", false);
        }
    }
    
    protected void CreateUI ()
    {
        CreateUIRoot("uiroot_WorldBoss");
        // Every ui access in this state relies on the uiroot_worldboss component fetched here.
        ui = uiroot.GetComponent<uiroot_worldboss>();
    }
    
    protected uiroot_worldboss ui;
    public static StateWorldBossFightingPanel share
    {
        get
        { 
            return mShare;  
        }
    }
}
