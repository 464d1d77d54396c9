/*
 * Drives the panel where a player views and attacks one of two battle monsters, Dragon or Baron,
 * picked by StateUnionBattleMain.share.mline (3 selects Dragon, 4 selects Baron). OnEnter builds
 * the UI, loads both enemy definitions from config, and InitMonsterList fills the panel for the
 * selected monster while a coroutine loads and shows its animated model. The fight buttons price
 * the attempt with VsDragonCost, send a SociatyBattleRequest, and on response show the returned
 * damage and play the model's hit animation; for Baron the damage is also added to the player's
 * side counter. After plusDelta seconds, OnUpdate merges the server damage totals into those local
 * counters by keeping the larger value, then refreshes the timers and labels. Scene, user and side
 * data are read from the GameRuntimeData and StateUnionBattleMain singletons rather than held
 * here.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Card2pb;
public class StateUnionWarMoster : SceneState
{
    /// <summary>
    /// Seconds accumulated by OnUpdate. It is never reset, so once it exceeds plusDelta the refresh
    /// block in OnUpdate runs on every frame after that.
    /// </summary>
    float timedelay = 0;
    /// <summary>
    /// Dragon's remaining life in seconds, recomputed from server time by UpdateDragonTime.
    /// UpdateTimeLabel treats zero or below as expired.
    /// </summary>
    private CountdownTimer DragonTimer = new CountdownTimer();
    /// <summary>
    /// Baron's remaining life in seconds, computed the same way as DragonTimer but from the big
    /// dragon's start time and alive time.
    /// </summary>
    private CountdownTimer BaronTiemr = new CountdownTimer();
    /// <summary>
    /// Enemy definitions looked up by configured id in InitDragonAndBaron. Their id goes into fight
    /// requests, and their model, image and name feed the panel.
    /// </summary>
    private Card2pb.Enemy Baron;
    private Card2pb.Enemy Dragon;
    /// <summary>
    /// The model instance currently shown under modelpivot. InitMonsterList replaces it, and
    /// closing the panel or leaving for alchemy or recharge destroys it.
    /// </summary>
    private GameObject DragonOrBaronModel;
    private Animation m_animation;
    private GameObject modelpivot;
    /// <summary>
    /// False while InitDragonAndBaronModel is loading. The left/right handlers rebuild the panel
    /// only when it is true, and it stays false if model creation returns null.
    /// </summary>
    private bool canchange = false;
    /// <summary>
    /// Local per-side damage totals. OnUpdate raises them to the server values but never lowers
    /// them, and UpdateMonsterUI adds fight damage to the player's own side for Baron.
    /// </summary>
    private int intBlueDragonDamage;
    private int intRedDragonDamage;
    private int intBlueBaronDamage;
    private int intRedBaronDamage;
    /// <summary>
    /// Seconds that must pass after entering before OnUpdate starts merging server damage and
    /// refreshing labels.
    /// </summary>
    public float plusDelta = 5;
    public StateUnionWarMoster()
    {
    }
    /// <summary>
    /// Assigned in OnEnter. OnLeave clears ui but not this, so share keeps returning this instance
    /// after leaving.
    /// </summary>
    protected static StateUnionWarMoster mShare = null;
    protected ui_union_war_monster ui;
    public static StateUnionWarMoster share
    {
        get { return mShare; }
    }

    /// <summary>
    /// CreateUI must run before InitUI, because InitUI reads ui and mUIRoot.
    /// </summary>
    public override void OnEnter()
    {
        mShare = this;
        CreateUI();
        InitUI();
    }
    public override void OnLeave()
    {
        base.OnLeave();
        ui = null;
    }
    public override void OnUpdate()
    {
        // current comes from the base state. Its update runs first, every frame, whether or not
        // the refresh block below runs.
        if (current)
        {
            current.OnUpdate();
        }
        timedelay += Time.deltaTime;
        if (timedelay > plusDelta)
        {
            // Each counter only moves up. For example, if the local blue Baron total is 1250 after
            // a fight added 250, a stale server value of 1000 leaves it at 1250, while a later
            // server value of 1500 replaces it.
            if (intBlueDragonDamage < StateUnionBattleMain.share.bluesociaty.littleDragonDamage)
            {
                intBlueDragonDamage = StateUnionBattleMain.share.bluesociaty.littleDragonDamage;
            }
            if (intBlueBaronDamage < StateUnionBattleMain.share.bluesociaty.bigDragonDamage)
            {
                intBlueBaronDamage = StateUnionBattleMain.share.bluesociaty.bigDragonDamage;
            }
            if (intRedDragonDamage < StateUnionBattleMain.share.redsociaty.littleDragonDamage)
            {
                intRedDragonDamage = StateUnionBattleMain.share.redsociaty.littleDragonDamage;
            }
            if (intRedBaronDamage < StateUnionBattleMain.share.redsociaty.bigDragonDamage)
            {
                intRedBaronDamage = StateUnionBattleMain.share.redsociaty.bigDragonDamage;
            }
            // Timers are recomputed before the damage and time labels are redrawn from them.
            UpdateDragonTime();
            UpdateMonsterUI();
            UpdateTimeLabel();
        }
    }
    private void InitUI()
    {
        // The enemy definitions must be loaded before InitMonsterList, which reads Dragon and
        // Baron.
        InitDragonAndBaron();
        // If no ModelPos child exists this is null, and the loaded model keeps the world position
        // given at creation.
        modelpivot = GenericHelper.FindChildByName(mUIRoot, "ModelPos", true);
        GenericHelper.NGUIOnClickSound(ui.btn_closemonsterlist_panel.gameObject, OnBtnCLoseMonsterlist, string.Empty);
        InitMonsterList();
    }
    private void InitDragonAndBaron()
    {
        Baron = GameInfoDatabase.FindEnemy(GameInfoDatabase.gameinfoConfig.sociatyBattleConfig.big_dragon_id);
        Dragon = GameInfoDatabase.FindEnemy(GameInfoDatabase.gameinfoConfig.sociatyBattleConfig.little_dragon_id);
    }
    private void InitDragonAndBaronTexInMap()
    {
    }
    /// <summary>
    /// Coroutine that swaps the shown model for the given enemy's model. It clears canchange for
    /// its whole duration and sets it back only after the model is created and placed.
    /// </summary>
    IEnumerator InitDragonAndBaronModel(Card2pb.Enemy e)
    {
        string name = e.model;
        canchange = false;
        // The test is on the new enemy's model name, but what gets destroyed is the previously
        // shown instance.
        if (e.model != null)
        {
            GameObject.Destroy(DragonOrBaronModel);
        }
        AssetBundleManager.Get().Load(name);
        // Polls once per frame until the manager reports every pending load finished, not only
        // this one.
        while (!AssetBundleManager.Get().IsAllLoad())
        {
            yield return new WaitForEndOfFrame();
        }
        if (AssetBundleManager.Get().IsAllLoad())
        {
            // The position and rotation passed here are replaced by localPosition zero when
            // modelpivot exists.
            DragonOrBaronModel = BasePlayer.CreateAnimatedModel(name, new UnityEngine.Vector3(1.863f, 0.05f, -0.324f), new UnityEngine.Vector3(0f, -160f, 0f));
            if (DragonOrBaronModel == null)
            {
                // Leaves canchange false, which blocks later left/right switching.
                yield break;
            }
            m_animation = DragonOrBaronModel.GetComponent<Animation>();
            if (m_animation != null)
            {
                m_animation.Play("idle");
            }
            if (modelpivot != null)
            {
                DragonOrBaronModel.transform.parent = modelpivot.transform;
                DragonOrBaronModel.transform.localPosition = Vector3.zero;
                // The large x/y scale sizes the model for the UI hierarchy it is now parented
                // under.
                DragonOrBaronModel.transform.localScale = new Vector3(150f,150f,1f);
            }
            GenericHelper.SetLayer(DragonOrBaronModel, "ngui", false);
            // Only reached after the model is placed, so switching monsters cannot start a rebuild
            // while a load is half done.
            canchange = true;
        }
    }

    /// <summary>
    /// Shows the selected monster's remaining time as hh:mm:ss, or 00:00:00 once its timer is at or
    /// below zero or its alive flag is not 1. Other mline values leave the label as it is.
    /// </summary>
    private void UpdateTimeLabel()
    {
        if (StateUnionBattleMain.share.mline == 3)
        {
            if (DragonTimer.Seconds > 0 && GameRuntimeData.GameUserInfo.userSociatyBattle.scene.littleDragon.alive == 1)
            {
                // For example, 3725 seconds gives 01:02:05. The hh specifier shows only the hours
                // within a day, so 24 hours or more wraps.
                TimeSpan tSpan = new TimeSpan(0, 0, DragonTimer.Seconds);
                ui.label_dragon_time_count.text = string.Format(@"{0:hh\:mm\:ss}", tSpan);
            }
            else
            {
                ui.label_dragon_time_count.text = "00:00:00";
            }
        }
        else if (StateUnionBattleMain.share.mline == 4)
        {
            if (BaronTiemr.Seconds > 0 && GameRuntimeData.GameUserInfo.userSociatyBattle.scene.bigDragon.alive == 1)
            {
                TimeSpan tSpan = new TimeSpan(0, 0, BaronTiemr.Seconds);
                ui.label_dragon_time_count.text = string.Format(@"{0:hh\:mm\:ss}", tSpan);
            }
            else
            {
                ui.label_dragon_time_count.text = "00:00:00";
            }
        }
    }
    /// <summary>
    /// Rebuilds the whole panel for the monster selected by mline, restarting the model load and
    /// resetting the local damage counters from the server values. Button handlers are wired only
    /// when it gets through the branch for mline 3 or 4 with the monster alive.
    /// </summary>
    private void InitMonsterList()
    {
        // Refreshes the timers before anything is shown.
        UpdateDragonTime();
        GameObject go_left = GenericHelper.FindChildByName(ui.pgo_monster_list, "btn_left", true);
        GameObject go_right = GenericHelper.FindChildByName(ui.pgo_monster_list, "btn_right", true);
        UILabel label_left = GenericHelper.FindChildWidgetByName<UILabel>(go_left, "label_left", true);
        UILabel label_right = GenericHelper.FindChildWidgetByName<UILabel>(go_right, "label_right", true);

        UILabel label_damage = GenericHelper.FindChildWidgetByName<UILabel>(ui.pgo_monster_list, "label_damage", true);
        // The damage popup stays hidden until a fight response supplies a positive damage value.
        label_damage.gameObject.SetActive(false);

        // Removes the old model at once, before the coroutine below starts loading the new one.
        GameObject.DestroyImmediate(DragonOrBaronModel);

        UISprite sp_foreground = GenericHelper.FindChildWidgetByName<UISprite>(ui.pgo_monster_list, "Foreground", true);
        UILabel boos_blood_percent = GenericHelper.FindChildWidgetByName<UILabel>(ui.pgo_monster_list, "Label_Boss_Bloodpercent", true);

        UILabel label_blue_dragon_damage_value = GenericHelper.FindChildWidgetByName<UILabel>(ui.widget_blue_dragon_damage, "Label_damage_value", true);
        UILabel label_red_dragon_damage_value = GenericHelper.FindChildWidgetByName<UILabel>(ui.widget_red_dragon_damage, "Label_damage_value", true);

        UILabel label_blue_word = GenericHelper.FindChildWidgetByName<UILabel>(ui.widget_blue_dragon_damage, "Label_word", true);
        UILabel label_red_word = GenericHelper.FindChildWidgetByName<UILabel>(ui.widget_red_dragon_damage, "Label_word", true);

        // Marks which column is the player's side by matching both id and area. If neither side
        // matches, the word labels keep their previous text.
        if (StateUnionBattleMain.share.bluesociaty.id == GameRuntimeData.GameUserInfo.userSociatyBattle.mySociaty.id
            && StateUnionBattleMain.share.bluesociaty.area == GameRuntimeData.GameUserInfo.userSociatyBattle.mySociaty.area)
        {
            label_blue_word.text = MLString.mywholedamage;
            label_red_word.text = MLString.ewholedamage;
        }
        else if (StateUnionBattleMain.share.redsociaty.id == GameRuntimeData.GameUserInfo.userSociatyBattle.mySociaty.id
            && StateUnionBattleMain.share.redsociaty.area == GameRuntimeData.GameUserInfo.userSociatyBattle.mySociaty.area)
        {
            label_blue_word.text = MLString.ewholedamage;
            label_red_word.text = MLString.mywholedamage;
        }
        int needmoney = 0;
        int needgem = 0;
        if (StateUnionBattleMain.share.mline == 3)
        {
            // A dead Dragon shows a tip and closes the panel. Returning here skips wiring every
            // button handler at the end.
            if (GameRuntimeData.GameUserInfo.userSociatyBattle.scene.littleDragon.alive == 0)
            {
                MessageBoxMgr.instance.PopTip(string.Empty, MLString.NoBaron);
                ui.pgo_monster_list.SetActive(false);
                return;
            }
            StartCoroutine(InitDragonAndBaronModel(Dragon));
            ui.texture_dragonorbaron.mainTexture = ResManager.LoadTexture(Dragon.image);
            ui.label_monstername.text = MLExtension.name(Dragon);
            // The configured description is formatted with the score-rate bonus divided by 100
            // followed by a percent sign.
            ui.label_dragonorbaronbuff.text = TStateChatNoticeNew.onNoticeChange(string.Format(GameInfoDatabase.gameinfoConfig.sociatyBattleConfig.little_dragon_buff_desc,GameInfoDatabase.gameinfoConfig.sociatyBattleConfig.little_dragon_buff_add_score_rate/100+"%"));
            // Both arrow buttons are hidden, although their click handlers are still wired below.
            go_left.gameObject.SetActive(false);
            go_right.gameObject.SetActive(false);
            label_right.text = MLExtension.name(Baron);
            // hpRate is scaled to 10000, so an hpRate of 7550 fills 0.755 of the bar. The label
            // divides by 100 instead.
            sp_foreground.fillAmount = GameRuntimeData.GameUserInfo.userSociatyBattle.scene.littleDragon.hpRate / 10000f;
            boos_blood_percent.text = (GameRuntimeData.GameUserInfo.userSociatyBattle.scene.littleDragon.hpRate / 100) + ("%");
            label_blue_dragon_damage_value.text = StateUnionBattleMain.share.bluesociaty.littleDragonDamage.ToString();
            label_red_dragon_damage_value.text = StateUnionBattleMain.share.redsociaty.littleDragonDamage.ToString();
            needmoney = VsDragonCost(VsDragonCostType.Normal, GameRuntimeData.GameUserInfo.userSociatyBattle.personal.normal_vs_little_dragon_times);
            needgem = VsDragonCost(VsDragonCostType.Full, GameRuntimeData.GameUserInfo.userSociatyBattle.personal.full_vs_little_dragon_times);
            // With an attempt count of 0, the free text replaces the price on the label.
            if (GameRuntimeData.GameUserInfo.userSociatyBattle.personal.normal_vs_little_dragon_times > 0)
            {
                needmoney = VsDragonCost(VsDragonCostType.Normal, GameRuntimeData.GameUserInfo.userSociatyBattle.personal.normal_vs_little_dragon_times);
                ui.label_cost_coin.text = needmoney.ToString();
            }
            else
            {
                ui.label_cost_coin.text = MLString.freehero;
            }
            if (GameRuntimeData.GameUserInfo.userSociatyBattle.personal.full_vs_little_dragon_times > 0)
            {
                needgem = VsDragonCost(VsDragonCostType.Full, GameRuntimeData.GameUserInfo.userSociatyBattle.personal.full_vs_little_dragon_times);
                ui.label_cost_diamond.text = needgem.ToString();
            }
            else
            {
                ui.label_cost_diamond.text = MLString.freehero;
            }
            // Baseline damage counters for this monster, which OnUpdate then only raises.
            intBlueDragonDamage = StateUnionBattleMain.share.bluesociaty.littleDragonDamage;
            intRedDragonDamage = StateUnionBattleMain.share.redsociaty.littleDragonDamage;
        }
        else if (StateUnionBattleMain.share.mline == 4)
        {
            // Baron follows the same layout as Dragon, but its buff description is used without
            // formatting.
            if (GameRuntimeData.GameUserInfo.userSociatyBattle.scene.bigDragon.alive == 0)
            {
                MessageBoxMgr.instance.PopTip(string.Empty, MLString.NoBaron);
                ui.pgo_monster_list.SetActive(false);
                return;
            }
            StartCoroutine(InitDragonAndBaronModel(Baron));
            ui.texture_dragonorbaron.mainTexture = ResManager.LoadTexture(Baron.image);
            ui.label_monstername.text = MLExtension.name(Baron);
            ui.label_dragonorbaronbuff.text = TStateChatNoticeNew.onNoticeChange(GameInfoDatabase.gameinfoConfig.sociatyBattleConfig.big_dragon_buff_desc);
            go_right.gameObject.SetActive(false);
            go_left.gameObject.SetActive(false);
            label_left.text = MLExtension.name(Dragon);
            sp_foreground.fillAmount = GameRuntimeData.GameUserInfo.userSociatyBattle.scene.bigDragon.hpRate / 10000f;
            boos_blood_percent.text = (GameRuntimeData.GameUserInfo.userSociatyBattle.scene.bigDragon.hpRate / 100) + ("%");
            label_blue_dragon_damage_value.text = StateUnionBattleMain.share.bluesociaty.bigDragonDamage.ToString();
            label_red_dragon_damage_value.text = StateUnionBattleMain.share.redsociaty.bigDragonDamage.ToString();
            if (GameRuntimeData.GameUserInfo.userSociatyBattle.personal.normal_vs_big_dragon_times > 0)
            {
                needmoney = VsDragonCost(VsDragonCostType.Normal, GameRuntimeData.GameUserInfo.userSociatyBattle.personal.normal_vs_big_dragon_times);
                ui.label_cost_coin.text = needmoney.ToString();
            }
            else
            {
                ui.label_cost_coin.text = MLString.freehero;
            }
            if (GameRuntimeData.GameUserInfo.userSociatyBattle.personal.full_vs_big_dragon_times > 0)
            {
                needgem = VsDragonCost(VsDragonCostType.Full, GameRuntimeData.GameUserInfo.userSociatyBattle.personal.full_vs_big_dragon_times);
                ui.label_cost_diamond.text = needgem.ToString();
            }
            else
            {
                ui.label_cost_diamond.text = MLString.freehero;
            }
            intBlueBaronDamage = StateUnionBattleMain.share.bluesociaty.bigDragonDamage;
            intRedBaronDamage = StateUnionBattleMain.share.redsociaty.bigDragonDamage;
        }
        else
        {
            // For any mline other than 3 or 4 the panel is left unchanged and no handlers are
            // wired.
            return;
        }
        if (GameRuntimeData.GameUserInfo.userSociatyBattle != null)
        {
            // The only condition checked is that userSociatyBattle is not null. The count shown
            // comes from StateUnionwar's leavetime.
            ui.label_monster_challangetimes.text = StateUnionwar.share.leavetime.ToString();
        }
        GenericHelper.NGUIOnClickSound(ui.btn_normal_fight.gameObject, OnBtnNormalFightDragon);
        GenericHelper.NGUIOnClickSound(ui.btn_special_fight.gameObject, OnBtnSpecialFightDragon);
        GenericHelper.NGUIOnClickSound(go_left, OnBtnclickmonsterleft);
        GenericHelper.NGUIOnClickSound(go_right, OnBtnclickmonsterright);
    }

    /// <summary>
    /// Switches to Dragon unless it is dead.
    /// </summary>
    void OnBtnclickmonsterleft(GameObject go)
    {
        if (GameRuntimeData.GameUserInfo.userSociatyBattle.scene.littleDragon.alive == 0)
        {
            MessageBoxMgr.instance.PopTip(string.Empty, MLString.NoBaron);
            return;
        }
        // mline changes even when the rebuild is skipped, so UpdateTimeLabel switches to Dragon's
        // timer at once while the panel still shows the previous monster.
        StateUnionBattleMain.share.mline = 3;
        if (canchange)
        {
            InitMonsterList();
        }
    }
    /// <summary>
    /// Switches to Baron unless it is dead, with the same canchange gating as the left button.
    /// </summary>
    void OnBtnclickmonsterright(GameObject go)
    {
        if (GameRuntimeData.GameUserInfo.userSociatyBattle.scene.bigDragon.alive == 0)
        {
            MessageBoxMgr.instance.PopTip(string.Empty, MLString.NoBaron);
            return;
        }
        StateUnionBattleMain.share.mline = 4;
        if (canchange)
        {
            InitMonsterList();
        }
    }
    /// <summary>
    /// Confirm callback of the not-enough-coins dialog. It closes the panel and model, resets the
    /// battle main state, and opens the alchemy widget with this state as its owner.
    /// </summary>
    private void GotoAlchemy()
    {
        ui.pgo_monster_list.gameObject.SetActive(false);
        if (DragonOrBaronModel != null)
        {
            GameObject.Destroy(DragonOrBaronModel);
        }
        StateUnionBattleMain.share.ToNull();
        WidgetStateAlchemy.Create(this, StateManager.share.ngui_top_panel, false);
    }
    private enum VsDragonCostType
    {
        Normal = 0,
        Full = 1

    }
    /// <summary>
    /// Picks the normal or full cost list from config and indexes it by attempt count, clamping to
    /// the last entry. With costs [0, 100, 200], times 1 gives 100 and times 5 gives 200. The list
    /// must hold at least one entry.
    /// </summary>
    private int VsDragonCost(VsDragonCostType typ, int times)
    {
        List<int> costlist = GameInfoDatabase.gameinfoConfig.sociatyBattleConfig.normal_vs_dragon_cost;
        if (typ == VsDragonCostType.Full)
        {
            costlist = GameInfoDatabase.gameinfoConfig.sociatyBattleConfig.full_vs_dragon_cost;
        }
        if (times > costlist.Count - 1)
        {
            return costlist[costlist.Count - 1];
        }
        else
            return costlist[times];
    }
    /// <summary>
    /// Normal attack. It prices the attempt in coins from the selected monster's normal count, then
    /// sends a request with full_damage_for_dragon 0.
    /// </summary>
    void OnBtnNormalFightDragon(GameObject go)
    {
        int needmoney = 0;
        if (StateUnionBattleMain.share.mline == 3)
        {
            needmoney = VsDragonCost(VsDragonCostType.Normal, GameRuntimeData.GameUserInfo.userSociatyBattle.personal.normal_vs_little_dragon_times);
        }
        else if (StateUnionBattleMain.share.mline == 4)
        {
            needmoney = VsDragonCost(VsDragonCostType.Normal, GameRuntimeData.GameUserInfo.userSociatyBattle.personal.normal_vs_big_dragon_times);
        }
        // This check uses costlist[times] even at count 0, where the label shows the free text.
        // For an mline other than 3 or 4 the cost stays 0.
        if (GameRuntimeData.userinfo.money < needmoney)
        {
            MessageBoxMgr.instance.PopDialog(string.Empty,MLString.Text_JinBiBuZu,MLString.Text_QuXiao ,MLString.GotoAlmech , null, GotoAlchemy );
            return;
        }
        SociatyBattleRequest requestData = new SociatyBattleRequest();
        // The request reports no win and no user opponent. enemy_id stays unset unless mline is 3
        // or 4.
        requestData.is_win = 0;
        if (StateUnionBattleMain.share.mline == 3)
        {
            requestData.enemy_id = Dragon.id;
        }
        else if (StateUnionBattleMain.share.mline == 4)
        {
            requestData.enemy_id = Baron.id;
        }
        requestData.is_vs_user = 0;
        requestData.full_damage_for_dragon = 0;
        // On response the returned damage is shown and added to the counters. The hit animation
        // plays on whichever model is shown when the response arrives.
        WWWRequest request = WWWRequestHelper.SendRequest2<SociatyBattleRequest,SociatyBattleResponse>(WWWURL.SociatyBattleFakeBattle, requestData, (response) =>
        {
            UpdateMonsterUI(response.damage);
            if (StateUnionBattleMain.share.mline == 3)
            {
                StartCoroutine(PlaydragonHitAni(DragonOrBaronModel));
            }
            else if (StateUnionBattleMain.share.mline == 4)
            {
                StartCoroutine(PlaydragonHitAni(DragonOrBaronModel));
            }
            return;
        });
    }
    /// <summary>
    /// Confirm callback of the not-enough-gems dialog. Unlike GotoAlchemy, it passes
    /// StateUnionBattleMain.share as the recharge widget's owner and uses the 2D root.
    /// </summary>
    private void GotoRecharge()
    {
        ui.pgo_monster_list.gameObject.SetActive(false);
        if (DragonOrBaronModel != null)
        {
            GameObject.Destroy(DragonOrBaronModel);
        }
        StateUnionBattleMain.share.ToNull();
        WidgetStateRecharge.Create(StateUnionBattleMain.share, StateManager.share.ngui_2d_root, false);
    }
    /// <summary>
    /// Full-damage attack priced in gems. It starts from Baron's full count and switches to
    /// Dragon's only for mline 3, so any other mline is priced as Baron.
    /// </summary>
    void OnBtnSpecialFightDragon(GameObject go)
    {
        int needgem = VsDragonCost(VsDragonCostType.Full, GameRuntimeData.GameUserInfo.userSociatyBattle.personal.full_vs_big_dragon_times);
        if (StateUnionBattleMain.share.mline == 3)
        {
            needgem = VsDragonCost(VsDragonCostType.Full, GameRuntimeData.GameUserInfo.userSociatyBattle.personal.full_vs_little_dragon_times);
        }
        if (GameRuntimeData.userinfo.gem < needgem)
        {
            MessageBoxMgr.instance.PopDialog(string.Empty, MLString.Text_ZuanShiBuZu, MLString.Text_QuXiao,MLString.qubuzuan, null, GotoRecharge );
            return;
        }
        SociatyBattleRequest requestData = new SociatyBattleRequest();
        requestData.is_win = 0;
        if (StateUnionBattleMain.share.mline == 3)
        {
            requestData.enemy_id = Dragon.id;
        }
        else if (StateUnionBattleMain.share.mline == 4)
        {
            requestData.enemy_id = Baron.id;
        }
        requestData.is_vs_user = 0;
        // The only field that differs from the normal attack request.
        requestData.full_damage_for_dragon = 1;
        WWWRequest request = WWWRequestHelper.SendRequest2<SociatyBattleRequest,SociatyBattleResponse>(WWWURL.SociatyBattleFakeBattle, requestData, (response) =>
        {
            UpdateMonsterUI(response.damage);
            if (StateUnionBattleMain.share.mline == 3)
            {
                StartCoroutine(PlaydragonHitAni(DragonOrBaronModel));
            }
            else if (StateUnionBattleMain.share.mline == 4)
            {
                StartCoroutine(PlaydragonHitAni(DragonOrBaronModel));
            }
            return;
        });
    }
    /// <summary>
    /// Plays the hit clip, waits its length, then returns to idle. With no model or Animation
    /// component the wait is zero and idle is not played either.
    /// </summary>
    IEnumerator PlaydragonHitAni(GameObject go)
    {
        yield return new WaitForSeconds(PlayDragonHitAni(go));
        PlayDragonidle(go);
    }
    /// <summary>
    /// Returns the hit clip's length in seconds so the caller knows how long to wait. It returns 0
    /// when there is nothing to animate.
    /// </summary>
    private float PlayDragonHitAni(GameObject go)
    {
        if (go == null)
        {
            return 0f;
        }
        float hit_time;
        Animation animation = go.GetComponent<Animation>();
        if (animation == null)
        {
            return 0f;
        }
        animation.Play("hit");
        // Expects the model to have a clip named hit.
        hit_time = animation.GetClip("hit").length;
        return hit_time;
    }
    /// <summary>
    /// Restores the idle loop, doing nothing without a model or Animation component.
    /// </summary>
    private void PlayDragonidle(GameObject go)
    {
        if (go == null)
        {
            return;
        }
        Animation animation = go.GetComponent<Animation>();
        if (animation == null)
        {
            return;
        }
        animation.Play("idle");
    }
    /// <summary>
    /// When Baron is selected and dead, it shows a tip for each buff, on either side, whose
    /// startTime equals the Baron's deadTime, then hides the panel. It does nothing while the panel
    /// is inactive.
    /// </summary>
    private void UpdateMonsterBlood()
    {
        if (!ui.pgo_monster_list.activeSelf)
        {
            return;
        }
        if (StateUnionBattleMain.share.mline == 4 && GameRuntimeData.GameUserInfo.userSociatyBattle.scene.bigDragon.alive == 0)
        {
            if (GameRuntimeData.GameUserInfo.userSociatyBattle.mySociaty != null)
            {
                if ((GameRuntimeData.GameUserInfo.userSociatyBattle.mySociaty.buffs != null) && (GameRuntimeData.GameUserInfo.userSociatyBattle.mySociaty.buffs.Count > 0))
                {
                    foreach (Card2pb.UserSociatyBattleBuff var in GameRuntimeData.GameUserInfo.userSociatyBattle.mySociaty.buffs)
                    {
                        // Each matching buff produces its own tip naming that buff's sociaty.
                        if (var.startTime == GameRuntimeData.GameUserInfo.userSociatyBattle.scene.bigDragon.deadTime)
                        {
                            MessageBoxMgr.instance.PopTip(string.Empty, string.Format(MLString.dragonisalreadydead, GameRuntimeData.GameUserInfo.userSociatyBattle.mySociaty.sociatyName, TStateChatNoticeNew.onNoticeChange(GameInfoDatabase.gameinfoConfig.sociatyBattleConfig.big_dragon_buff_name)));
                        }
                    }
                }
            }
            if (GameRuntimeData.GameUserInfo.userSociatyBattle.opponentSociaty != null)
            {
                if ((GameRuntimeData.GameUserInfo.userSociatyBattle.opponentSociaty.buffs != null) && (GameRuntimeData.GameUserInfo.userSociatyBattle.opponentSociaty.buffs.Count > 0))
                {
                    foreach (var var in GameRuntimeData.GameUserInfo.userSociatyBattle.opponentSociaty.buffs)
                    {
                        if (var.startTime == GameRuntimeData.GameUserInfo.userSociatyBattle.scene.bigDragon.deadTime)
                        {
                            MessageBoxMgr.instance.PopTip(string.Empty, string.Format(MLString.dragonisalreadydead, GameRuntimeData.GameUserInfo.userSociatyBattle.opponentSociaty.sociatyName, TStateChatNoticeNew.onNoticeChange(GameInfoDatabase.gameinfoConfig.sociatyBattleConfig.big_dragon_buff_name)));
                        }
                    }
                }
            }
            ui.pgo_monster_list.SetActive(false);
            return;
        }
    }
    /// <summary>
    /// Refreshes the panel after a fight (damage &gt; 0) or on the periodic tick (damage 0). It
    /// first applies the same dead-Baron handling as UpdateMonsterBlood, and it does nothing while
    /// the panel is hidden.
    /// </summary>
    private void UpdateMonsterUI(int damage=0)
    {
        if (!ui.pgo_monster_list.activeSelf)
        {
            return;
        }
        if (StateUnionBattleMain.share.mline == 4 && GameRuntimeData.GameUserInfo.userSociatyBattle.scene.bigDragon.alive == 0)
        {
            if (GameRuntimeData.GameUserInfo.userSociatyBattle.mySociaty != null)
            {
                if ((GameRuntimeData.GameUserInfo.userSociatyBattle.mySociaty.buffs != null) && (GameRuntimeData.GameUserInfo.userSociatyBattle.mySociaty.buffs.Count > 0))
                {
                    foreach (Card2pb.UserSociatyBattleBuff var in GameRuntimeData.GameUserInfo.userSociatyBattle.mySociaty.buffs)
                    {
                        if (var.startTime == GameRuntimeData.GameUserInfo.userSociatyBattle.scene.bigDragon.deadTime)
                        {
                            MessageBoxMgr.instance.PopTip(string.Empty, string.Format(MLString.dragonisalreadydead,GameRuntimeData.GameUserInfo.userSociatyBattle.mySociaty.sociatyName,TStateChatNoticeNew.onNoticeChange(GameInfoDatabase.gameinfoConfig.sociatyBattleConfig.big_dragon_buff_name)));
                        }
                    }
                }
            }
            if (GameRuntimeData.GameUserInfo.userSociatyBattle.opponentSociaty != null)
            {
                if ((GameRuntimeData.GameUserInfo.userSociatyBattle.opponentSociaty.buffs != null) && (GameRuntimeData.GameUserInfo.userSociatyBattle.opponentSociaty.buffs.Count > 0))
                {
                    foreach (var var in GameRuntimeData.GameUserInfo.userSociatyBattle.opponentSociaty.buffs)
                    {
                        if (var.startTime == GameRuntimeData.GameUserInfo.userSociatyBattle.scene.bigDragon.deadTime)
                        {
                            MessageBoxMgr.instance.PopTip(string.Empty, string.Format(MLString.dragonisalreadydead,GameRuntimeData.GameUserInfo.userSociatyBattle.opponentSociaty.sociatyName,TStateChatNoticeNew.onNoticeChange(GameInfoDatabase.gameinfoConfig.sociatyBattleConfig.big_dragon_buff_name)));
                        }
                    }
                }
            }
            ui.pgo_monster_list.SetActive(false);
            return;
        }
        {
            UILabel label_damage = GenericHelper.FindChildWidgetByName<UILabel>(ui.pgo_monster_list, "label_damage", true);
            // Damage of 0 from the periodic tick leaves the popup as it is.
            if (damage > 0)
            {
                label_damage.text = "-"+damage.ToString();
                // Toggling the popup off and then on gives it a fresh activation even if it was
                // already showing.
                label_damage.gameObject.SetActive(false);
                label_damage.gameObject.SetActive(true);
            }
            UILabel label_blue_dragon_damage_value = GenericHelper.FindChildWidgetByName<UILabel>(ui.widget_blue_dragon_damage, "Label_damage_value", true);
            UILabel label_red_dragon_damage_value = GenericHelper.FindChildWidgetByName<UILabel>(ui.widget_red_dragon_damage, "Label_damage_value", true);

            int needmoney = 0;
            int needgem = 0;
            UISprite sp_foreground = GenericHelper.FindChildWidgetByName<UISprite>(ui.pgo_monster_list, "Foreground", true);
            UILabel boos_blood_percent = GenericHelper.FindChildWidgetByName<UILabel>(ui.pgo_monster_list, "Label_Boss_Bloodpercent", true);

            // The bar, damage totals and costs are refreshed only for Baron. For Dragon, only the
            // damage popup changes here.
            if (StateUnionBattleMain.share.mline == 4)
            {
                sp_foreground.fillAmount = GameRuntimeData.GameUserInfo.userSociatyBattle.scene.bigDragon.hpRate / 10000f;
                boos_blood_percent.text = (GameRuntimeData.GameUserInfo.userSociatyBattle.scene.bigDragon.hpRate / 100) + ("%");
                // Damage is credited only to the side whose id and area match the player's
                // sociaty. For example, with the player on blue, a blue total of 1000 and damage
                // of 250, the blue label and counter become 1250 and red is redrawn unchanged.
                if (GameRuntimeData.GameUserInfo.userSociatyBattle.mySociaty.id == StateUnionBattleMain.share.bluesociaty.id
                    && GameRuntimeData.GameUserInfo.userSociatyBattle.mySociaty.area == StateUnionBattleMain.share.bluesociaty.area)
                {
                    label_blue_dragon_damage_value.text = (intBlueBaronDamage+damage).ToString();
                    intBlueBaronDamage = intBlueBaronDamage+ damage;
                }
                else
                {
                    label_blue_dragon_damage_value.text = intBlueBaronDamage.ToString(); 
                }
                if (GameRuntimeData.GameUserInfo.userSociatyBattle.mySociaty.id == StateUnionBattleMain.share.redsociaty.id
                    && GameRuntimeData.GameUserInfo.userSociatyBattle.mySociaty.area == StateUnionBattleMain.share.redsociaty.area)
                {
                    label_red_dragon_damage_value.text =(intRedBaronDamage+damage).ToString();
                    intRedBaronDamage = intRedBaronDamage + damage;
                }
                else
                {
                    label_red_dragon_damage_value.text = intRedBaronDamage.ToString();
                }
                if (GameRuntimeData.GameUserInfo.userSociatyBattle.personal.normal_vs_big_dragon_times > 0)
                {
                    needmoney = VsDragonCost(VsDragonCostType.Normal, GameRuntimeData.GameUserInfo.userSociatyBattle.personal.normal_vs_big_dragon_times);
                    ui.label_cost_coin.text = needmoney.ToString();
                }
                else
                {
                    ui.label_cost_coin.text = MLString.freehero;
                }
                if (GameRuntimeData.GameUserInfo.userSociatyBattle.personal.full_vs_big_dragon_times > 0)
                {
                    needgem = VsDragonCost(VsDragonCostType.Full, GameRuntimeData.GameUserInfo.userSociatyBattle.personal.full_vs_big_dragon_times);
                    ui.label_cost_diamond.text = needgem.ToString();
                }
                else
                {
                    ui.label_cost_diamond.text = MLString.freehero;
                }
            }
        }
    }
    /// <summary>
    /// Sets each timer to the configured alive time minus the seconds elapsed between the monster's
    /// start time and the stored server time. A null scene or null monster leaves that timer
    /// unchanged.
    /// </summary>
    private void UpdateDragonTime()
    {
        Card2pb.UserSociatyBattleScene scene = GameRuntimeData.GameUserInfo.userSociatyBattle.scene;
        if (scene != null)
        {
            DateTime serverTime = MyTime.ConvertUnixTimeToDateTime(GameRuntimeData.GameUserInfo.userInfo.now_server_time);
            if (scene.littleDragon != null)
            {
                DateTime startTime = MyTime.ConvertUnixTimeToDateTime(scene.littleDragon.startTime);

                TimeSpan dralongspan = (serverTime - startTime);
                // For example, an alive time of 1800 with a start 600 seconds before server time
                // gives 1200. A start longer ago than the alive time gives a negative value.
                DragonTimer.Seconds = GameInfoDatabase.gameinfoConfig.sociatyBattleConfig.little_dragon_alive_time - (int)dralongspan.TotalSeconds;
            }
            if (scene.bigDragon != null)
            {
                DateTime baronStartTime = MyTime.ConvertUnixTimeToDateTime(scene.bigDragon.startTime);
                TimeSpan baronspan = (serverTime - baronStartTime);
                BaronTiemr.Seconds = GameInfoDatabase.gameinfoConfig.sociatyBattleConfig.big_dragon_alive_time - (int)baronspan.TotalSeconds;
            }
        }
    }
    /// <summary>
    /// Waits one second and ends without further work.
    /// </summary>
    IEnumerator ShowLabelDamage()
    {
        yield return new WaitForSeconds(1f);
    }
    /// <summary>
    /// Hides the panel, destroys the model and resets the battle main state, without leaving this
    /// scene state.
    /// </summary>
    void OnBtnCLoseMonsterlist(GameObject go)
    {
        ui.pgo_monster_list.gameObject.SetActive(false);
        if (DragonOrBaronModel != null)
        {
            GameObject.Destroy(DragonOrBaronModel);
        }
        StateUnionBattleMain.share.ToNull();
    }

    protected void CreateUI()
    {
        // Instantiates the panel prefab from this resource path. The ui component is then read
        // from the resulting root.
        CreateUIRoot("ui_new/ui_union_war_monster");
        ui = uiroot.GetComponent<ui_union_war_monster>();
    }
}
