/*
 * Builds an activity window that lists the player's active operations in a scrolling left grid,
 * one item per operation, and keeps track of the selected one through a static current info.
 * Create stores the static instance, OnEnter builds the UI, and Init starts the UpdateHuodong
 * coroutine, which maps each operation's type to a UI type and attaches a matching item component.
 * UpdateUI then refreshes the selected item and removes the other items' panels, and OnLeave tears
 * it all down and clears the selection. A separate hero panel shows a reward card's skills and a
 * 3D model, which is loaded in setHero. Update then drives an animation loop and touch rotation
 * for that model.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

using Card2pb;

public class WidgetStateHuodong : WidgetState
{
    /// <summary>
    /// Combined with an operation id to form the PlayerPrefs key, so operation 57 is stored under
    /// "Operations_Read_57".
    /// </summary>
    const string LOCAL_ALREADY_READ_PREFIX = "Operations_Read_";
    /// <summary>
    /// Set to true when the widget enters, through OnEnter.
    /// </summary>
    public static bool isShow = false;
    static HuodongUIType m_type = HuodongUIType.huodongNil;

    /// <summary>
    /// Filled by UpdateHuodong with one entry for each operation that gets an item component, and
    /// emptied by ReflashHuodong.
    /// </summary>
    List<HuodongItem> HuodongItems = new List<HuodongItem>();
    HuodongItem item_select;

    /// <summary>
    /// The instance most recently built by Create.
    /// </summary>
    public static WidgetStateHuodong share;
    /// <summary>
    /// The selected activity. When it is null, IsCurrentInfo adopts the first info it is asked
    /// about, so the first listed item starts out selected. OnLeave resets it to null.
    /// </summary>
    public static HuodongInfo s_currentInfo;

    ui_widget_huodong ui;
    CommonTip mTip;

    /// <summary>
    /// Created the first time either setHero or OnShowRewardCardInfo runs, and reused after that.
    /// </summary>
    GameObject heropanel;
    GameObject pivot;
    GameObject model;
    /// <summary>
    /// 1-based skill slot (1 to 4) that is highlighted. It is kept between panel openings, so the
    /// same slot shows for the next card.
    /// </summary>
    int curskill = 1;
    /// <summary>
    /// Gate for Update: the default animation loop is started only while this is true. The loop
    /// clears it on entry and sets it again on exit, so only one loop runs at a time.
    /// </summary>
    bool IsFinishAni = false;
    /// <summary>
    /// Set once setHero has built the model. Until then Update does nothing.
    /// </summary>
    bool IsModelLoad = false;
    /// <summary>
    /// Model name of the shown card, passed to the voice player when the model is released after a
    /// drag.
    /// </summary>
    string speakName;

    Animation m_animation;
    /// <summary>
    /// True while the touch that began on the model is held. m_isRotateModel records that a drag
    /// happened, so a random action plays on release.
    /// </summary>
    bool isHitModel = false;
    bool m_isRotateModel = false;

    float m_anitimer = 3f;
    int voiceID = -1;
    
    
    
    /// <summary>
    /// Stores the requested UI type statically, builds the widget through the base CreateWidget,
    /// and binds the device back key to OnBackKey so it closes the window the same way the close
    /// button does.
    /// </summary>
    public static WidgetStateHuodong Create(SceneState state_parent, GameObject ui_parent, bool mask_exsit = false, object data = null, Action<int> action_destroy_me = null, HuodongUIType type = HuodongUIType.huodongNil)
    {
        m_type = type;
        share = CreateWidget<WidgetStateHuodong>(state_parent, ui_parent, data, action_destroy_me);
		WidgetStateBackKey.Attach(share.gameObject, share.OnBackKey);
		return share;
    }

    //检测是否本地存储中已经读取过
    public static bool IsAlreadyReadInLocal(int operationId)
    {
        // Only the presence of the key counts as "read"; the stored value is never checked.
        string key = LOCAL_ALREADY_READ_PREFIX + operationId.ToString();
        return PlayerPrefs.HasKey(key);
    }

    //保存已经读取过
    public static void SaveAlreadyReadInLocal(int operationId)
    {
        string key = LOCAL_ALREADY_READ_PREFIX + operationId.ToString();
        // Save flushes the preferences right away instead of waiting for the application to quit.
        PlayerPrefs.SetInt(key, 1);
        PlayerPrefs.Save();
    }

    public static HuodongInfo currentInfo
    {
        get {
            return s_currentInfo;
        }
        set
        {
            // A null value is logged as an error but still assigned, so assigning null clears the
            // selection. OnLeave writes the field directly and avoids the log.
            if (value == null)
            {
                Logger.Out("Set current info error : null !", LogLevel.ERROR);
            }
            s_currentInfo = value;
        }
    }

    /// <summary>
    /// Compares by huodongID, not by reference. With no selection, the info passed in becomes
    /// current and the call returns true: checking 12 first selects 12, then checking 15 returns
    /// false.
    /// </summary>
    public static bool IsCurrentInfo( HuodongInfo info )
    {
        bool ret = false;
        if (currentInfo == null)
        {
            // Stores this very object, so the reference comparison in UpdateUI matches the item
            // built from it.
            currentInfo = info;
        }
        if (currentInfo.huodongID == info.huodongID)
        {
            ret = true;
        }

        return ret;
    }

    public override void OnEnter()
    {
        CreateUI();
        isShow = true;
    }

    /// <summary>
    /// Clears the static selection so the next opening again selects the first listed item.
    /// </summary>
    public override void OnLeave()
    {
        if (mUIRoot != null)
        {
            Destroy(mUIRoot);
        }
        if (mTip != null)
        {
            Destroy(mTip.gameObject);
            mTip = null;
        }

        this.ui = null;
        WidgetStateHuodong.s_currentInfo = null;
        ResManager.ClearUp();
    }

    public void OnBtnBack(GameObject go)
    {
        DestroyMe();
    }

    /// <summary>
    /// Unity calls this once per frame. Because the loop clears IsFinishAni when it starts, a new
    /// loop starts only after the previous one has finished.
    /// </summary>
    void Update()
    {
        //只用在模型加载完成时才执行代码
        if (IsModelLoad == false) return;

        if (IsFinishAni)
        {
            StartCoroutine(UpdateModelDefaultAnimation());
        }

        UpdateTouchPlayer();
    }

    public override void OnUpdate()
    {
        
    }

    void CreateUI()
    {
        CreateUIRoot("ui_new/ui_widget_huodong");
        this.ui = mUIRoot.GetComponent<ui_widget_huodong>();
        Init();
    }

    /// <summary>
    /// Destroys each item's panel and object before rebuilding. The template is activated again
    /// because clones made by AddChild copy its active state.
    /// </summary>
    public void ReflashHuodong()
    {
        // Clear
        foreach (HuodongItem item in this.HuodongItems)
        {
            item.DestroyPanel();
            item.DestroyMe();
        }
        this.HuodongItems.Clear();

        // Insert
        ui.widget_act_child_prefab.SetActive(true);
        StartCoroutine("UpdateHuodong");
    }

    IEnumerator UpdateHuodong()
    {
        // Only operations in this list can appear. Their order is the order in which items are
        // added to the grid.
        List<Operation> ItemList = GameRuntimeData.FindOperationInActive();
        foreach (Operation o in ItemList)
        {
            HuodongUIType uiType = HuodongUIType.huodongNil;

            // The operation's integer type is cast to the enum. Any value the switch does not list
            // maps to huodongNil and is skipped.
            HuodongType type = (HuodongType)o.type;
            switch (type)
            {
                case HuodongType.Notice:
                    {
                        uiType = HuodongUIType.HuodongNotice;
                        break;
                    }
                case HuodongType.Num:
                case HuodongType.OneCondition:
                case HuodongType.RangeCondition:
                case HuodongType.Facebook:
                case HuodongType.Shop:
                case HuodongType.Word1:
                case HuodongType.Exchange:
                case HuodongType.Word2:
                case HuodongType.Exchange2:
                    {
                        uiType = HuodongUIType.HuodongMultiEvent;
                        break;
                    }
                case HuodongType.OneReward:
                    {
                        uiType = HuodongUIType.HuodongSingleEvent;
                        break;
                    }
                case HuodongType.Turntable:
                    {
                        uiType = HuodongUIType.HuodongTurntable;
                        break;
                    }
                case HuodongType.RechargeItem:
                    {
                        uiType = HuodongUIType.HuodongRechargeItem;
                        break;
                    }
                case HuodongType.WorldBoss:
                    {
                        uiType = HuodongUIType.HuodongWorldBoss;
                        break;
                    }
                case HuodongType.The12PalaceShop:
                    {
                        uiType = HuodongUIType.HuodongCrusadeRandomShopRebate;
                        break;
                    }
                case HuodongType.GiftExchange:
                    {
                        uiType = HuodongUIType.HuodongGiftExchange;
                        break;
                    }
                case HuodongType.SignIn:
                    {
                        uiType = HuodongUIType.HuodongSignIn;
                        break;
                    }
                case HuodongType.dayrecharge:
                    {
                        uiType = HuodongUIType.HuodongDayrecharge;
                        break;
                    }
                case HuodongType.Huodong7Daysign:
                    {
                        uiType = HuodongUIType.Huodong7Daysign;
                        break;
                    }
                default:
                    {
                        uiType = HuodongUIType.huodongNil;
                        break;
                    }
            }
            #region special
            // These five operation ids are forced to the rank layout whatever their type. The
            // check comes before the huodongNil test, so it also keeps an operation whose type had
            // no mapping.
            if (o.id == 224 || o.id == 243 || o.id == 244 || o.id == 245 || o.id == 246)
            {
                uiType = HuodongUIType.HuodongRank;
            }
            #endregion

            if (uiType == HuodongUIType.huodongNil)
            {
                continue;
            }

            HuodongInfo huodongInfo = new HuodongInfo();
            huodongInfo.huodongID = o.id;
            huodongInfo.huodongType = type;
            huodongInfo.HuodongUiType = uiType;
            // May make this info the current one if nothing is selected yet.
            huodongInfo.isSelect = IsCurrentInfo(huodongInfo);

            // Clones the template under the left grid. The clone stays in the grid even when no
            // item component is attached below.
            GameObject newObj = NGUITools.AddChild(ui.grid_left.gameObject, ui.widget_act_child_prefab);
            act_child ach = newObj.GetComponent<act_child>();
            HuodongItem item = null;
            // Picks the item component for the UI type. When no branch matches, item stays null
            // and nothing is initialised or added to HuodongItems.
            if (huodongInfo.HuodongUiType == HuodongUIType.HuodongMultiEvent)
            {
                item = AddHuodongItem<HuodongItemMultiEvent>(newObj);
            }
            else if (huodongInfo.HuodongUiType == HuodongUIType.HuodongSingleEvent)
            {
                item = AddHuodongItem<HuodongItemSingleEvent>(newObj);
            }
            else if (huodongInfo.HuodongUiType == HuodongUIType.HuodongTurntable)
            {
                item = AddHuodongItem<HuodongItemTurntable>(newObj);
            }
            else if (huodongInfo.HuodongUiType == HuodongUIType.HuodongFaceBook)
            {
                item = AddHuodongItem<HuodongItemMultiEvent>(newObj);
            }
            else if (huodongInfo.HuodongUiType == HuodongUIType.HuodongRechargeItem)
            {
                item = AddHuodongItem<HuodongItemRechargeEvent>(newObj);
            }
            else if (huodongInfo.HuodongUiType == HuodongUIType.HuodongNotice)
            {
                item = AddHuodongItem<HuodongItemNotice>(newObj);
            }
            else if (huodongInfo.HuodongUiType == HuodongUIType.HuodongWorldBoss)
            {
                item = AddHuodongItem<HuodongItemWorldBoss>(newObj);
            }
            else if (huodongInfo.HuodongUiType == HuodongUIType.HuodongGiftExchange)
            {
                item = AddHuodongItem<HuodongItemGiftExchange>(newObj);
            }
            else if (huodongInfo.HuodongUiType == HuodongUIType.HuodongSignIn)
            {
                item = AddHuodongItem<HuodongItemSignIn>(newObj);
            }
            else if (huodongInfo.HuodongUiType == HuodongUIType.HuodongDayrecharge)
            {
                item = AddHuodongItem<HuodongItemDayrecharge>(newObj);
            }
            else if (huodongInfo.HuodongUiType == HuodongUIType.HuodongRank)
            {
                item = AddHuodongItem<HuodongItemRank>(newObj);
            }
            else if (huodongInfo.HuodongUiType == HuodongUIType.Huodong7Daysign)
            {
                item = AddHuodongItem<HuodongItem7Daysign>(newObj);
            }
            if (item != null)
            {
                item.Init(huodongInfo, ui);
                HuodongItems.Add(item);
            }
        }
        // The template was only active so the clones would be active. Hiding it again keeps it out
        // of the visible list.
        ui.widget_act_child_prefab.SetActive(false);
        // Waits one frame so the new children exist before the grid repositions and the scroll
        // view resets to the top.
        yield return null;
        ui.grid_left.repositionNow = true;
        ui.scrollview_left.ResetPosition();
    }

    void Init()
    {
        // Wires the close button. The template must be active before UpdateHuodong clones it.
        GenericHelper.NGUIOnClickSound(ui.btn_close.gameObject, OnBtnBack);
        ui.widget_act_child_prefab.SetActive(true);
        StartCoroutine(UpdateHuodong());
    }

    // Refresh
    public void UpdateUI()
    {
        bool aHint = false;  // 提示标志
        foreach (HuodongItem item in this.HuodongItems)
        {
            if (item.huodongInfo == WidgetStateHuodong.currentInfo)
            {
                item.huodongInfo.isSelect = true;
                item.UpdatePanel();
                if (item.IsFinish())
                {
                    break;
                }
            }
            else
            {
                item.huodongInfo.isSelect = false;
                item.DestroyPanel();
            }

            item.UpdateSelect();
            item.UpdateHint();
            aHint = aHint || item.IsHint();
        }
    }

    public void SaveDataInLocal(int id)
    {
        // Checks first so a repeat call does not write or flush PlayerPrefs again.
        bool isRead = IsAlreadyReadInLocal(id);
        if (!isRead)
        {
            SaveAlreadyReadInLocal(id);
        }
    }

    /// <summary>
    /// Fetches the item component of type T on the cloned object through HuodongItem.Get.
    /// </summary>
    T AddHuodongItem<T>(GameObject itemObj) where T : HuodongItem
    {
        T huodongItem = HuodongItem.Get<T>(itemObj);
        return huodongItem;
    }

    public static List<Operation> FindOperations()
    {
        List<Operation> opers = new List<Operation>();
        // Keeps non-null operations flagged is_show == 1 and drops the Other and RechargeItem
        // types.
        opers = GameRuntimeData.userinfo.operations.FindAll(o => o != null && o.type != (int)HuodongType.Other && o.type != (int)HuodongType.RechargeItem && o.is_show == 1);  // 默认值0, 显示活动为1
        return opers;
    } 
    public static Operation FindOperationById(int id)
    {
        // List.Find returns null when no operation has this id.
        return GameRuntimeData.userinfo.operations.Find(o => o.id == id);
    }

    /// <summary>
    /// Decides whether any visible operation needs attention. WorldBoss, GiftExchange, dayrecharge
    /// and Notice operations are skipped. Sign-in sets the flag when today is not signed and
    /// turntable uses its own check; then any reward whose status is not 0 and that counts as
    /// Receivable sets it. The scan stops at the first operation whose flag is true after its
    /// reward loop.
    /// </summary>
    public static bool IsHint()
    {
        bool b = false;

        List<Operation> opers = FindOperations();
        if (opers == null) { return false; }

        for (int i = 0; i < opers.Count; i++)
        {
            if ((opers[i].type == (int)HuodongType.WorldBoss) || (opers[i].type == (int)HuodongType.GiftExchange) || (opers[i].type == (int)HuodongType.dayrecharge))
            {
                continue;
            }
            if (opers[i].type == (int)HuodongType.Notice)
            {
                continue;
            }
            if (opers[i].type == (int)HuodongType.SignIn)
            {
                b = !HuodongItemSignIn.IsSignToday();
            }
            if (opers[i].type == (int)HuodongType.Turntable)
            {
                b = HuodongItemTurntable.isHint();
            }
            if (opers[i] == null || opers[i].reward_info == null)
            {
                continue;
            }
            List<Card2pb.RewardInfo> rewards = opers[i].reward_info;
            if (rewards == null)
            {
                continue;
            }
            for (int j = 0; j < rewards.Count; j++)
            {
                if (rewards[j] == null) { continue; }
                if (rewards[j].status == 0) { continue; }  //奖励关闭，没有活动

                // Wraps the reward with its index and operation id so RewardData can work out
                // whether it can be claimed.
                HuodongItem.RewardData reward = new HuodongItem.RewardData(j, opers[i].id, rewards[j]);
                if (reward.receive == HuodongItem.ReceiveStatus.Receivable)
                {
                    b = true;
                    break;
                }
            }
            if (b)
            {
                break;
            }
        }
        return b;
    }

    /// <summary>
    /// A null reward is ignored. The tip is created on first use and reused afterwards; HideTip
    /// only hides it and OnLeave destroys it.
    /// </summary>
    public void ShowTip(RewardInfo rewardInfo)
    {
        if (rewardInfo == null) return;

        if (mTip == null)
        {
            mTip = CommonTip.Create();               
        }
        mTip.gameObject.SetActive(true);
        mTip.UpdateUI(rewardInfo);
    }
    public void HideTip()
    {
        if (mTip != null)
        {
            mTip.gameObject.SetActive(false);
        }
    }


    public void OnShowRewardCardInfo(RewardInfo rewardInfo)
    {
        if (rewardInfo == null) return;
        
        Card config = GameInfoDatabase.FindCard(rewardInfo.ObjectID);

        // A coroutine runs at once up to its first yield, so setHero destroys the old model and
        // creates the hero panel before the null check below. The model itself loads over later
        // frames.
        StartCoroutine(setHero(config));

        if (heropanel == null)
        {
            GameObject panelHero = ResManager.LoadRes<GameObject>("ui_new/panel_hero_introduce");
            heropanel = NGUITools.AddChild(mUIRoot.gameObject, panelHero);
        }
        heropanel.SetActive(true);
        GameObject btn_close = GenericHelper.FindChildByName(heropanel, "btn_close");
        GenericHelper.NGUIOnClickSound(btn_close, OnHeroPanelClose);

        UILabel label_name = GenericHelper.FindChildWidgetByName<UILabel>(heropanel, "label_name");
        label_name.text = rewardInfo.ObjectName;

        UISprite sprite_star = GenericHelper.FindChildWidgetByName<UISprite>(label_name.gameObject, "Sprite");

        // The star sprite is turned on only when the reward has a star image name.
        if (!string.IsNullOrEmpty(rewardInfo.StarImageName))
        {
            sprite_star.gameObject.SetActive(true);
            sprite_star.spriteName = rewardInfo.StarImageName;
        }

        UILabel label_desc1 = GenericHelper.FindChildWidgetByName<UILabel>(heropanel, "label_desc1");
        // Newlines are replaced with spaces so the vocation text stays on a single line.
        label_desc1.text = config.vocation_des().Replace('\n', ' ');

        UILabel label_desc2 = GenericHelper.FindChildWidgetByName<UILabel>(heropanel, "label_desc2");
        label_desc2.text = rewardInfo.ObjectDesc;

        // Handles slots Skill1 to Skill4 and skips any the prefab lacks. Every highlight is
        // cleared here, then UpdateCurSkill highlights the slot at curskill again.
        for (int i = 1; i <= 4; i++)
        {
            string skill_str = "Skill" + i;
            GameObject item_skill = GenericHelper.FindChildByName(heropanel, skill_str, false);
            if (item_skill == null) continue;

            GameObject highlight1 = GenericHelper.FindChildByName(item_skill, "highlight1");
            if (highlight1 != null)
            {
                highlight1.SetActive(false);
            }

            GameObject skill_ = GenericHelper.FindChildByName(item_skill, "skill");
            // Stores the slot index and reward on the clickable object so OnSkill can recover them
            // from the clicked GameObject.
            TmpSkillItemOfrewardinfo skillInfo = TmpSkillItemOfrewardinfo.GetItem(skill_);

            skillInfo.index = i;
            skillInfo.reward = rewardInfo;

            GenericHelper.NGUIOnClickSound(skill_, OnSkill);

            UITexture skill_icon = GenericHelper.FindChildWidgetByName<UITexture>(item_skill, "icon");

            GameObject skill_lock = GenericHelper.FindChildByName(item_skill, "lock");
            skill_lock.SetActive(false);

            int skillid = 0;
            switch (i)
            {
                case 1:
                    {
                        skillid = config.skill_id_1;
                        break;
                    }
                case 2:
                    {
                        skillid = config.skill_id_2;
                        break;
                    }
                case 3:
                    {
                        skillid = config.skill_id_3;
                        break;
                    }
                case 4:
                    {
                        skillid = config.skill_id_4;
                        break;
                    }
            }
            SkillDataInfo sinfo = SkillConfigInfo.Share().GetSkillDataInfo( skillid );
            // With no skill data for the id, the slot shows no icon.
            if (sinfo == null)
            {
                skill_icon.enabled = false;
                skill_lock.SetActive(false);
            }
            else
            {
                skill_icon.enabled = true;
                skill_icon.mainTexture = ResManager.LoadTexture(sinfo.icon);
            }

            if (i == curskill)
            {
                UpdateCurSkill(i, rewardInfo);
            }

        }
    }

    /// <summary>
    /// Turns off the highlight on the previously selected slot, then reads the clicked slot's index
    /// and reward from its TmpSkillItemOfrewardinfo and shows that skill.
    /// </summary>
    void OnSkill(GameObject go)
    {
        string skill_str = "Skill" + curskill;
        GameObject item_skill = GenericHelper.FindChildByName(heropanel, skill_str, false);
        if (item_skill == null)
        {
            return;
        }

        GameObject highlight1 = GenericHelper.FindChildByName(item_skill, "highlight1");
        if (highlight1 != null)
        {
            highlight1.SetActive(false);
        }

        TmpSkillItemOfrewardinfo skillInfo = TmpSkillItemOfrewardinfo.GetItem(go);
        curskill = skillInfo.index;
        RewardInfo reward = skillInfo.reward;

        UpdateCurSkill(curskill, reward);
    }

    /// <summary>
    /// Shows the name and description of the chosen skill and highlights its slot. A skill id with
    /// no skill data leaves the name and description empty.
    /// </summary>
    void UpdateCurSkill(int index, RewardInfo reward)
    {
        string skill_str = "Skill" + index;
        GameObject item_skill = GenericHelper.FindChildByName(heropanel, skill_str, false);
        if (item_skill == null)
        {
            return;
        }

        // Looks the card up again from the reward. An index outside 1 to 4 leaves skillid at 0.
        Card config = GameInfoDatabase.FindCard(reward.ObjectID);
        int skillid = 0;
        switch (index)
        {
            case 1:
                {
                    skillid = config.skill_id_1;
                    break;
                }
            case 2:
                {
                    skillid = config.skill_id_2;
                    break;
                }
            case 3:
                {
                    skillid = config.skill_id_3;
                    break;
                }
            case 4:
                {
                    skillid = config.skill_id_4;
                    break;
                }
        }

        SkillDataInfo sinfo = SkillConfigInfo.Share().GetSkillDataInfo(skillid);
        UILabel label_skill_name = GenericHelper.FindChildWidgetByName<UILabel>(heropanel, "label_skill_name");
        label_skill_name.text = sinfo == null ? "" : sinfo.name;

        UILabel label_skill_desc = GenericHelper.FindChildWidgetByName<UILabel>(heropanel, "label_skill_desc");
        string infoStr = sinfo == null ? "" : SkillDescCache.Share().GetDesc(sinfo , 0);
        label_skill_desc.text = infoStr;

        GameObject highlight1 = GenericHelper.FindChildByName(item_skill, "highlight1");
        if (highlight1 != null)
        {
            highlight1.SetActive(true);
        }
    }

    void OnHeroPanelClose(GameObject go)
    {
        // Hides the panel and destroys the model; the panel itself is kept for reuse.
        heropanel.SetActive(false);
        HideModel();
    }

    /// <summary>
    /// Destroys any previous model and makes sure the panel and its pivot3d anchor exist. It then
    /// waits 0.1 s, requests the model's asset bundle and polls every frame until the manager
    /// reports all loads done, which covers every pending load, not only this model. Finally it
    /// builds the model and sets both flags so Update starts the animation loop.
    /// </summary>
    IEnumerator setHero( Card config )
    {
        //clear old model
        if (model != null)
        {
            Destroy(model);
            model = null;
        }

        if (heropanel == null)
        {
            GameObject panelHero = ResManager.LoadRes<GameObject>("ui_new/panel_hero_introduce");
            heropanel = NGUITools.AddChild(mUIRoot.gameObject, panelHero);
        }
        heropanel.SetActive(true);

        pivot = GenericHelper.FindChildByName(heropanel, "pivot3d");

        yield return new WaitForSeconds(0.1f);

        string modelStr = config.model;
        speakName = config.model;

        AssetBundleManager.Get().Load(modelStr, null);
        while (AssetBundleManager.Get().IsAllLoad() == false)
        {
            yield return new WaitForEndOfFrame();
        }
        
        model = setConstellationModel(config , modelStr);
        m_animation = model.gameObject.GetComponent<Animation>();

        IsModelLoad = true;
        IsFinishAni = true;
    }

    GameObject setConstellationModel( Card config , string modelStr)
    {
        // Created facing 180 degrees about Y. The model field is assigned here as well as
        // returned.
        model = BasePlayer.CreateAnimatedModel(modelStr, pivot.transform.position, new Vector3(0, 180, 0));
        // The X scale is read before reparenting and applied to all three axes afterwards, so the
        // model keeps a uniform scale under the pivot.
        float scale = model.transform.localScale.x;
        model.transform.parent = pivot.transform;
        model.transform.localPosition = new Vector3(0f, 0f, 0f);
        model.transform.localScale = new Vector3(scale, scale, scale);

        // Putting the model on the ngui layer lets the raycast in UpdateTouchPlayer, masked to
        // that layer, hit it through the ngui 3D camera.
        GenericHelper.SetLayer(model, "ngui");
        model.name = "player_model";


        //set collider
        BoxCollider boxCollider = model.AddComponent<BoxCollider>();
        // A 1 x 2 x 1 box centred at Y = 1 spans from the model's origin up to two units. It sits
        // on the root object, which is the object the hit test compares against.
        boxCollider.size = new Vector3(1.0f, 2.0f, 1.0f);
        boxCollider.center = new Vector3(0.0f, 1.0f, 0f);

        //close run_smoke
        GameObject run_smoke = GenericHelper.FindChildByName(model, "run_smoke", false);
        if (run_smoke != null)
        {
            run_smoke.SetActive(false);
        }

        //刷新模型动作队列
        GameObject bip01 = GenericHelper.FindChildByName(model, "Bip01", false);
        if (bip01 != null)
        {
            bip01.SetActive(false);
            bip01.SetActive(true);
        }
        return model;
    }

    /// <summary>
    /// Cycles idle, attack, skill_1, skill_2, skill_3 and run, each followed by a 5 s idle. One
    /// cycle lasts the clip lengths plus 30 s of idle. With no model, the flag simply flips back
    /// and Update restarts the loop on the next frame.
    /// </summary>
    IEnumerator UpdateModelDefaultAnimation()
    {
        this.IsFinishAni = false;

        if (model != null)
        {
            Animation ani = model.GetComponent<Animation>();
            if (ani != null)
            {
                ani.CrossFade("idle");
            }
            yield return new WaitForSeconds(ani["idle"].length);

            if (ani != null)
            {
                ani.CrossFade("idle");
            }
            yield return new WaitForSeconds(5.0f);

            if (ani != null)
            {
                ani.CrossFade("attack");
            }
            yield return new WaitForSeconds(ani["attack"].length);

            if (ani != null)
            {
                ani.CrossFade("idle");
            }
            yield return new WaitForSeconds(5.0f);

            if (ani != null)
            {
                ani.CrossFade("skill_1");
            }
            yield return new WaitForSeconds(ani["skill_1"].length);

            if (ani != null)
            {
                ani.CrossFade("idle");
            }
            yield return new WaitForSeconds(5.0f);

            if (ani != null)
            {
                ani.CrossFade("skill_2");
            }
            yield return new WaitForSeconds(ani["skill_2"].length);

            if (ani != null)
            {
                ani.CrossFade("idle");
            }
            yield return new WaitForSeconds(5.0f);

            if (ani != null)
            {
                ani.CrossFade("skill_3");
            }
            yield return new WaitForSeconds(ani["skill_3"].length);

            if (ani != null)
            {
                ani.CrossFade("idle");
            }
            yield return new WaitForSeconds(5.0f);

            if (ani != null)
            {
                ani.CrossFade("run");
            }
            yield return new WaitForSeconds(ani["run"].length);

            if (ani != null)
            {
                ani.CrossFade("idle");
            }
            yield return new WaitForSeconds(5.0f);
        }

        this.IsFinishAni = true;
    }

    /// <summary>
    /// Runs after a random action has finished. Setting IsFinishAni lets Update restart the default
    /// loop, and the this and model checks cover a widget or model destroyed during the wait.
    /// </summary>
    IEnumerator PlayModelDefaultAnimation(float ds)
    {
        yield return new WaitForSeconds(ds);

        this.IsFinishAni = true;

        if (this == null || model == null || m_animation == null) yield break;
        m_animation.CrossFade("idle");

    }

    /// <summary>
    /// Reads only the first touch. Began starts a possible drag, Stationary counts as release, and
    /// Moved supplies the horizontal delta used for rotation.
    /// </summary>
    void UpdateTouchPlayer()
    {
        bool down = false;
        bool up = false;
        float dis = 0;
        Camera ngui3dcamera = StateManager.share.ngui_3d_camera;

        if (Input.touchCount > 0)
        {
            if (Input.touches[0].phase == TouchPhase.Began)
            {
                down = true;

            }
            if (Input.touches[0].phase == TouchPhase.Stationary &&
                Input.touches[0].phase != TouchPhase.Canceled)
            {
                up = true;
            }
            if (Input.touches[0].phase == TouchPhase.Moved)
            {
                dis = Input.touches[0].deltaPosition.x;
            }
        }

        if (down)
        {
            Ray ray = ngui3dcamera.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            // The hit must land on the model's root object within 2000 units on the ngui layer.
            if (Physics.Raycast(ray, out hit, 2000.0f, GenericHelper.GetLayerMask("ngui")) && model != null && hit.collider.gameObject == model)
            {
                isHitModel = true;
            }
        }
        else
        {
            if (up)
            {
                isHitModel = false;

                if (m_isRotateModel == true)
                {
                    m_isRotateModel = false;

                    if (model == null) return;
                    Animation ani = model.GetComponent<Animation>();
                    // Random.value can be exactly 1, giving 9, which is clamped to 8: 1.0 gives
                    // index 8 ("attack_A") and 0.5 gives index 4 ("attack").
                    int randActionId = (int)((UnityEngine.Random.value) * 9);
                    if (randActionId >= 9)
                    {
                        randActionId = 9 - 1;
                    }
                    // Out of nine slots, attack and attack_A get three each, run gets two and idle
                    // gets one.
                    string[] defaultActions = new string[] { "idle", "attack", "attack_A", "attack_A", "attack", "run", "run", "attack", "attack_A" };
                    float actionTime = ani[defaultActions[randActionId]].length;
                    // Rewinds the clip so the crossfade plays it from the start.
                    ani[defaultActions[randActionId]].time = 0.0f;
                    ani.CrossFade(defaultActions[randActionId]);
                    m_anitimer = actionTime;

                    // Stops the default loop, along with any other coroutine on this widget such
                    // as a running setHero or UpdateHuodong. IsFinishAni stays false until
                    // PlayModelDefaultAnimation sets it after the clip's length.
                    StopAllCoroutines();
                    StartCoroutine(PlayModelDefaultAnimation(actionTime));

                    //speak
                    voiceID = UnityEngine.Random.Range(0, 3);
                    SoundPlayer2D.share.PlayVoice(speakName, (ResManager.VoiceType)voiceID);
                }
            }
        }

        if (isHitModel)
        {
            if (model != null)
            {
                // Rotates about Y by the negative horizontal delta: a 10 pixel move to the right
                // turns the model by -10 degrees. The rotate flag is set even with no movement, so
                // pressing and then holding still also triggers a random action.
                model.transform.Rotate(new Vector3(0, -dis, 0));
            }
            m_isRotateModel = true;

        }
    }

    void HideModel()
    {
        if (model != null)
        {
            Destroy(model);
            model = null;
        }
    }

    /// <summary>
    /// Both button actions are ignored; the back key just closes the window.
    /// </summary>
    public override void OnBackKey(Action leftAction = null, Action rightAction = null)
    {
        DestroyMe();
    }
}

/// <summary>
/// Carries a skill slot's index and reward on its button. GetItem returns the existing component or
/// adds one, so repeated panel openings reuse it and overwrite its fields.
/// </summary>
public class TmpSkillItemOfrewardinfo : MonoBehaviour
{
    public int index;
    public RewardInfo reward;

    public static TmpSkillItemOfrewardinfo GetItem( GameObject go )
    {
        TmpSkillItemOfrewardinfo info = go.GetComponent<TmpSkillItemOfrewardinfo>();
        if (info == null)
        {
            info = go.AddComponent<TmpSkillItemOfrewardinfo>();
        }
        return info;
    }
}
