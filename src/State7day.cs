/*
 * Runs the seven-day gift screen. UpdateUi reloads the gift operation into the static opt and
 * fills the slots day_1 to day_7 from reward_info entries 0 to 6. It also sets the confirm button,
 * which claims the earliest receivable day through a server request and redraws on success. When
 * the seventh reward is a card, setHero loads its 3D model under the pivot3d object. OnUpdate then
 * loops its animations and lets the player turn it by dragging. Clicking that seventh reward opens
 * a hero panel with the card's four skills and moves and enlarges the pivot until the panel
 * closes.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Card2pb;

public class State7day : SceneState
{
    private CommonTip mTip;
    List<GameObject> Items;
    /// <summary>
    /// Static so IsHintActive can use it without an instance. GetOperation replaces it on every
    /// refresh, and it is null when no seven-day operation is found.
    /// </summary>
    public static Operation opt = new Operation();
    public static bool ToShowHuodong = false;
    /// <summary>
    /// Set in UpdateUi when any day is Receivable. Onbtnconfirm does nothing while it is false,
    /// even though the button always has the handler.
    /// </summary>
    bool canget = false;
    private GameObject heropanel = null;
    /// <summary>
    /// Assigned only in setHero. The hero panel open and close handlers move and scale it, so they
    /// need the model load to have started.
    /// </summary>
    private GameObject pivot = null;
    protected static State7day mShare = null;


    /// <summary>
    /// Keeps one shared instance: the first call adds it as a child of state_parent, and later
    /// calls reuse it. Every call runs OnEnter, which rebuilds the UI.
    /// </summary>
    public static State7day Create(SceneState state_parent, GameObject ui_parent)
    {
        if (mShare == null)
        {
            mShare = state_parent.AddChild<State7day>(ui_parent);
        }
        mShare.OnEnter();
        return mShare;
    }

    /// <summary>
    /// CreateUI must come first because it sets ui, which InitUI and UpdateUi read.
    /// </summary>
    public override void OnEnter()
    {
        mShare = this;
        CreateUI();
        InitUI();
        Init();
    }

    /// <summary>
    /// Stops the model load and animation coroutines. Clearing ui makes OnUpdate and UpdateUi
    /// return at once afterwards, and the tip object is destroyed rather than hidden.
    /// </summary>
    public override void OnLeave()
    {
        this.StopAllCoroutines();
        base.OnLeave();
        ui = null;
        if (mTip != null)
        {
            GameObject.Destroy(mTip.gameObject);
            mTip = null;
        }
    }

    public void ShowTip(RewardInfo rewardInfo)
    {
        if (rewardInfo == null)
            return;
        // The tip is created lazily on first press and then reused, only being shown and hidden.
        if (mTip == null)
            mTip = CommonTip.Create();
        mTip.gameObject.SetActive(true);
        mTip.UpdateUI(rewardInfo);
    }

    public void HideTip()
    {
        if (mTip != null)
            mTip.gameObject.SetActive(false);
    }

	void ToState()
	{
		ChangeState();
	}

    /// <summary>
    /// One-based index of the selected hero skill (Skill1 to Skill4). It survives between panel
    /// openings, so the last selection is highlighted again.
    /// </summary>
    int curskill = 1;
    float m_anitimer = 3f;

    void InitUI()
    {
        GenericHelper.NGUIOnClickSound(ui.btn_close.gameObject, OnClose);
        UpdateUi();
    }

    void Init()
    {
    }

    void UpdateUi()
    {
        if (ui == null)
            return;
        // Reads the operation fresh each time, so a redraw after a claim shows the current
        // statuses.
        GetOperation();
        if (opt == null)
            return;
        if (opt.reward_info == null)
            return;
        ui.label_desc1.text = TStateChatNoticeNew.onNoticeChange(opt.reward_desc);

        if (Items == null)
        {
            Items = new List<GameObject>();
        }
        else
        {
            Items.Clear();
        }
        // Slots are looked up by name under the UI root and stored in day order, so Items[i]
        // matches reward_info[i]. Seven reward_info entries are indexed without a count check.
        for (int i = 1; i <= 7; i++)
        {
            string name = "day_" + i;
            GameObject item=GenericHelper.FindChildByName(mUIRoot, name, true);
            Items.Add(item);
        }

        canget = false;
        for (int i = 0; i < 7; i++)
        {
            InitItem(Items[i],i);
            if(opt.reward_info[i].status == (int)HuodongItem.ReceiveStatus.Receivable)
            {
                canget = true;
            }
        }
        // Only the sprite and label change between the two states. The same handler is registered
        // in both branches and checks canget itself.
        if(canget)
        {
            ui.btn_confirm.GetComponent<UISprite>().spriteName = "new_all_ann_zc2";
            GenericHelper.NGUIOnClickSound(ui.btn_confirm.gameObject, Onbtnconfirm);
            UILabel label = GenericHelper.FindChildWidgetByName<UILabel>(ui.btn_confirm.gameObject, "mltext_LingQu");
            label.text = MLString.day7_getbtnname;

        }
        else
        {
            ui.btn_confirm.GetComponent<UISprite>().spriteName = "new_all_ann_zc3";
            GenericHelper.NGUIOnClickSound(ui.btn_confirm.gameObject, Onbtnconfirm);
            UILabel label = GenericHelper.FindChildWidgetByName<UILabel>(ui.btn_confirm.gameObject, "mltext_LingQu");
            label.text = MLString.Text_YiLingQu;
        }
        // Only the first reward detail of day seven decides whether a model is shown. Restarting
        // coroutines cancels any animation loop or earlier load before the new model is fetched.
        List<RandRewardDetail> list = RewardUtils.Convert(opt.reward_info[6].reward);
        RandRewardDetail detail = list[0];
        if(detail.type == (int)RewardType.Card)
        {
            Card card = GameInfoDatabase.FindCard(detail.object_id);
            this.StopAllCoroutines();
            StartCoroutine(setHero(card));
        }
    }

    /// <summary>
    /// Fills one day slot. Every widget is hidden first, so a slot shows only what the current
    /// reward provides. A reward list with no entries leaves the slot empty.
    /// </summary>
    void InitItem(GameObject go,int day)
    {
        UITexture t_image = GenericHelper.FindChildWidgetByName<UITexture>(go, "Texture_image");
        UISprite s_image = GenericHelper.FindChildWidgetByName<UISprite>(go, "sprite_image");
        UILabel l_num = GenericHelper.FindChildWidgetByName<UILabel>(go, "number");
        UISprite s_star = GenericHelper.FindChildWidgetByName<UISprite>(go, "star");
        UILabel l_name = GenericHelper.FindChildWidgetByName<UILabel>(go, "name");
        GameObject go_mask = GenericHelper.FindChildByName(go, "mask");
        UISprite s_frame = GenericHelper.FindChildWidgetByName<UISprite>(go, "frame");

        t_image.gameObject.SetActive(false);
        s_image.gameObject.SetActive(false);
        l_num.gameObject.SetActive(false);
        s_star.gameObject.SetActive(false);
        l_name.gameObject.SetActive(false);
        go_mask.SetActive(false);
        s_frame.gameObject.SetActive(false);

        List<RandRewardDetail> reward = RewardUtils.Convert(opt.reward_info[day].reward);
        if (reward.Count == 0)
            return;


        GameObject go_image = GenericHelper.FindChildByName(go, "image");
        // Stores the reward detail on the image object, so the click and press handlers can
        // recover it from the GameObject they receive.
        DayRewardInfo info = DayRewardInfo.GetUnionItem(go_image);
        info.detail = reward[0];
        if (reward[0] != null)
        {
            // Index 6 is the seventh day: a card there opens the hero panel on click, and any
            // other reward shows a tip while pressed.
            if (day == 6 && reward[0].type == (int)RewardType.Card)
            {
                GenericHelper.NGUIOnClickSound(go_image, On7dayreward);
            }
            else
            {
                UIEventListener.Get(go_image).onPress = OnImageTips;
            }
        }
        RewardInfo rewardInfo = new RewardInfo(reward[0]); 

        if (!string.IsNullOrEmpty(rewardInfo.ObjectName))
        {
            l_name.gameObject.SetActive(true);
            l_name.text = rewardInfo.ObjectName;
        }
        if (!string.IsNullOrEmpty(rewardInfo.ImageName))
        {
            if (rewardInfo.ImageIsTexture)
            {
                t_image.gameObject.SetActive(true);
                t_image.mainTexture = ResManager.LoadTexture(rewardInfo.ImageName);
            }
            else
            {
                s_image.gameObject.SetActive(true); 
                s_image.spriteName = rewardInfo.ImageName;
                s_image.MakePixelPerfect();    
            }
        }
        // A count is shown only above one: a single item shows no number, and five items show "5".
        if (rewardInfo.ObjectNum > 1)
        {
            l_num.gameObject.SetActive(true); 
            l_num.text = "" + rewardInfo.ObjectNum;
        }
        if (!string.IsNullOrEmpty(rewardInfo.StarImageName))
        {
            s_star.gameObject.SetActive(true); 
            s_star.spriteName = rewardInfo.StarImageName;
        }
        if (!string.IsNullOrEmpty(rewardInfo.RimName))
        {
            s_frame.gameObject.SetActive(true); 
            s_frame.spriteName = rewardInfo.RimName;
        }
        // The mask marks days already claimed. Receivable and other statuses leave it hidden.
        if (opt.reward_info[day].status == (int)HuodongItem.ReceiveStatus.Received)
        {
            go_mask.SetActive(true);
        }

    }
    /// <summary>
    /// Builds the hero panel from the reward stored on the clicked image. The panel is instantiated
    /// once and reused, and the close handler is bound again on each open.
    /// </summary>
    void On7dayreward(GameObject go)
    {
        DayRewardInfo info = DayRewardInfo.GetUnionItem(go);
        RandRewardDetail detail=info.detail;
        RewardInfo rewardInfo = new RewardInfo(detail); 
        if (heropanel == null)
        {
            GameObject res = ResManager.LoadRes<GameObject>("ui_new/panel_hero_introduce");
            heropanel = NGUITools.AddChild(mUIRoot,res);
        }
        heropanel.SetActive(true);
        GameObject go_close=GenericHelper.FindChildByName(heropanel,"btn_close");
        GenericHelper.NGUIOnClickSound(go_close,OnHeroPanelClose);
        // Moves the model to x = -128.9 and scales it to 230 so it sits beside the panel.
        // OnHeroPanelClose puts it back at x = 235 and scale 135.
        Vector3 telocal = pivot.transform.localPosition;
        pivot.transform.localPosition = new Vector3(-128.9f, telocal.y, telocal.z);
        Vector3 tscale = pivot.transform.localScale;
        pivot.transform.localScale = new Vector3(230, 230, tscale.z);
        Card card = GameInfoDatabase.FindCard(detail.object_id);
        UILabel l_name = GenericHelper.FindChildWidgetByName<UILabel>(heropanel, "label_name");
        l_name.text = rewardInfo.ObjectName;
        UISprite s_star = GenericHelper.FindChildWidgetByName<UISprite>(l_name.gameObject, "Sprite");
        if (!string.IsNullOrEmpty(rewardInfo.StarImageName))
        {
            s_star.gameObject.SetActive(true);
            s_star.spriteName = rewardInfo.StarImageName;
        }
        UILabel l_characteristic = GenericHelper.FindChildWidgetByName<UILabel>(heropanel, "label_desc1");
        // Newlines in the vocation text become spaces so it stays on one line in the label.
        l_characteristic.text = MLExtension.vocation_des(card).Replace('\n', ' ');
        UILabel label_desc2 = GenericHelper.FindChildWidgetByName<UILabel>(heropanel, "label_desc2");
        label_desc2.text = rewardInfo.ObjectDesc;
        // Sets up each of Skill1 to Skill4 that exists. The skill index and reward go onto the
        // clickable item so OnSkill can read them back, and every highlight is cleared before the
        // selected one is lit.
        for (int i = 1; i <= 4; i++)
        {
            string skillname = "Skill" + i;
            GameObject go_skill = GenericHelper.FindChildByName(heropanel, skillname,false);
            if (go_skill == null)
                continue;
            GameObject go_highlight = GenericHelper.FindChildByName(go_skill, "highlight1",true);
            if(go_highlight != null)
            {
                go_highlight.SetActive(false);
            }
            GameObject go_skillItem = GenericHelper.FindChildByName(go_skill, "skill",true);
            TmpSkillItem skillitem = TmpSkillItem.GetItem(go_skillItem);
            skillitem.index = i;
            skillitem.detail = detail;
            GenericHelper.NGUIOnClickSound(go_skillItem, OnSkill);

            UITexture t_icon = GenericHelper.FindChildWidgetByName<UITexture>(go_skill, "icon");
            GameObject go_lock = GenericHelper.FindChildByName(go_skill, "lock");
            go_lock.SetActive(false);
            int skillID = 0;
            switch (i)
            {
                case 1:
                    skillID = card.skill_id_1;
                    break;
                case 2:
                    skillID = card.skill_id_2;
                    break;
                case 3:
                    skillID = card.skill_id_3;
                    break;
                case 4:
                    skillID = card.skill_id_4;
                    break;
                default:
                    break;
            }
            SkillDataInfo skill = SkillConfigInfo.Share().GetSkillDataInfo(skillID);
			// A card field with no matching skill data hides the icon instead of loading a
			// texture.
			if (skill == null) {
                t_icon.enabled = false;
                go_lock.SetActive(false);
			} else {
                t_icon.enabled = true;
				t_icon.mainTexture = ResManager.LoadTexture(skill.icon);
			}
            // Re-applies the remembered selection so the name and description labels match the
            // highlighted slot.
            if(i == curskill)
            {
                UpdateCurSkill(i,detail);
            }
            
        }
    }

    /// <summary>
    /// Turns off the old highlight and then selects the clicked slot. For example, with curskill 1
    /// and a click on Skill3, Skill1 is unlit, curskill becomes 3, and UpdateCurSkill fills in and
    /// highlights skill 3.
    /// </summary>
    void OnSkill(GameObject go)
    {
        string skillname = "Skill" + curskill;
        GameObject go_skill = GenericHelper.FindChildByName(heropanel, skillname,false);
        if (go_skill == null)
            return;
        GameObject go_highlight = GenericHelper.FindChildByName(go_skill, "highlight1",true);
        if(go_highlight != null)
        {
            go_highlight.SetActive(false);
        }
        TmpSkillItem skillitem = TmpSkillItem.GetItem(go);
        curskill = skillitem.index;
        RandRewardDetail detail=skillitem.detail;
        UpdateCurSkill(curskill,detail);
    }

    /// <summary>
    /// Maps the one-based index to the card's skill id field. An index outside 1 to 4, or an id
    /// with no data, leaves the name and description empty.
    /// </summary>
    void UpdateCurSkill(int index,RandRewardDetail detail)
    {
        string skillname = "Skill" + index;
        GameObject go_skill = GenericHelper.FindChildByName(heropanel, skillname,false);
        if (go_skill == null)
            return;
        Card card = GameInfoDatabase.FindCard(detail.object_id);
        int skillid = 0;
        switch (index)
        {
            case 1:
                skillid = card.skill_id_1;
                break;
            case 2:
                skillid = card.skill_id_2;
                break;
            case 3:
                skillid = card.skill_id_3;
                break;
            case 4:
                skillid = card.skill_id_4;
                break;
            default:
                break;
        }
        SkillDataInfo info = SkillConfigInfo.Share().GetSkillDataInfo(skillid);
        UILabel l_skillName = GenericHelper.FindChildWidgetByName<UILabel>(heropanel, "label_skill_name");
        l_skillName.text = info != null ? info.name : string.Empty;
        UILabel l_descc = GenericHelper.FindChildWidgetByName<UILabel>(heropanel, "label_skill_desc");
        string desc = info != null ? SkillDescCache.Share().GetDesc(info) : string.Empty;
        l_descc.text = desc; 
        GameObject go_highlight = GenericHelper.FindChildByName(go_skill, "highlight1",true);
        if(go_highlight != null)
        {
            go_highlight.SetActive(true);
        }
    }

    void OnHeroPanelClose(GameObject go)
    {
        heropanel.SetActive(false);
        Vector3 telocal = pivot.transform.localPosition;
        pivot.transform.localPosition = new Vector3(235f, telocal.y, telocal.z);
        Vector3 tscale = pivot.transform.localScale;
        pivot.transform.localScale = new Vector3(135, 135, tscale.z);
    }

    /// <summary>
    /// Claims only the earliest receivable day. For example, with statuses Received, Received,
    /// Receivable, the request goes out with reward_key 2. The day index is captured by the
    /// response callback below.
    /// </summary>
    void Onbtnconfirm(GameObject go)
    {
        if (!canget)
            return;
        int day = -1;
        for (int i = 0; i < 7; i++)
        {
            if (opt.reward_info[i].status == (int)HuodongItem.ReceiveStatus.Receivable)
            {
                day = i;
                break;
            }
        }
        if (day < 0)
            return;
        GetOperRewardRequest request = new GetOperRewardRequest();
        request.id = opt.id;
        request.reward_key = day;

        System.Action<GetOperRewardResponse> respon = delegate(GetOperRewardResponse response)
        {
            // A failed response changes nothing. On success the day is marked Received locally
            // before the redraw, so the mask and button update.
            if (response.status)
            {
                opt.reward_info[day].status = (int)HuodongItem.ReceiveStatus.Received;
                // A day-seven card hands the reward to the sibling StateGetCard state, first
                // leaving the main stage if a main menu instance exists. Other rewards use the
                // generic reward popup.
                if (day == 6 )
                {
                    List<RandRewardDetail> reward = RewardUtils.Convert(opt.reward_info[6].reward);
                    RandRewardDetail detail = reward[0];
                    if(detail.type == (int)RewardType.Card)
                    {
                        SceneState parent = stateParent as SceneState;
                        if(parent != null)
                        {
                            var state = parent.GetChild<StateGetCard>();
                            if(state != null)
                            {
                                GameObject mainMenu = GenericHelper.FindChildByName(StateManager.share.ngui_2d_root, "ui_scene_main_menu(Clone)");
                                if (mainMenu != null)
                                {
                                     StateMainStage.share.OnLeave();
                                }
                                state.SetReward(response.reward);
                                parent.ChangeState(state);
                            }
                            
                        }
                    }
                    else
                        ShowReward(response);
                }
                else
                    ShowReward(response);
                this.UpdateUi();
            }
        };
		WWWRequestHelper.SendRequest2<GetOperRewardRequest, GetOperRewardResponse>(WWWURL.getsevendayreward, request, respon);
    }

    void ShowReward(GetOperRewardResponse response)
    {
        RewardShow.Create(mUIRoot, false,false).Init(response.reward, null);
    }

    /// <summary>
    /// Static check for a pending reward, usable without the screen open. It returns false when
    /// there is no operation and true as soon as one day is Receivable.
    /// </summary>
    public static bool IsHintActive()
    {
        GetOperation();
        if (opt == null)
            return false;
        foreach (var item in opt.reward_info)
        { 
            if (item.status == (int)HuodongItem.ReceiveStatus.Receivable)
                return true;            
        }
        return false; 
    }

	static int voiceID = -1;
    /// <summary>
    /// Press-and-hold behaviour: the tip shows while the image is held and hides on release.
    /// Objects without stored reward info are ignored.
    /// </summary>
    void OnImageTips(GameObject go, bool ispressed)
    {
        DayRewardInfo info = DayRewardInfo.GetUnionItem(go);
        if (info == null)
            return;
        RewardInfo rewardInfo = new RewardInfo(info.detail);
        if (ispressed)
        { 
            ShowTip(rewardInfo);
        }
        else
        {
            HideTip();
        }
    }

	public static void GetOperation()
	{	
		opt = GameRuntimeData.FindOperationById (HuodongId.SevenDayGift);
	}

    /// <summary>
    /// Destroys any earlier model and finds the pivot, then waits 0.1 seconds and polls each frame
    /// until the asset bundle manager reports all loads finished. Only then does it build the
    /// model. Setting both flags lets OnUpdate start the animation loop and touch handling on the
    /// next frame.
    /// </summary>
    IEnumerator setHero(Card config)
    {
        if (model != null)
        {
            GameObject.Destroy(model);
            model = null;
        }
        pivot = GenericHelper.FindChildByName(mUIRoot, "pivot3d");
        yield return new WaitForSeconds(0.1f);
        string modelStr = config.model;
		speakName = config.model;
        AssetBundleManager.Get().Load(modelStr);
        while (!AssetBundleManager.Get().IsAllLoad())
        {
            yield return new WaitForEndOfFrame();
        }
        setConstellationModel(config, modelStr);
        m_animation = model.gameObject.GetComponent<Animation>();
        IsModelLoad = true;
        IsFinishAni = true;
    }

    GameObject model = null;
    bool IsFinishAni = false;

    /// <summary>
    /// Creates the model at the pivot's world position facing backward (180 degrees of yaw). It
    /// records the created x scale and sets it again as a uniform local scale after parenting, so
    /// the model's size follows the pivot's scale.
    /// </summary>
    GameObject setConstellationModel(Card config, string modelStr)
    {
        model = BasePlayer.CreateAnimatedModel(
            modelStr,
            pivot.transform.position,
            new Vector3(0.0f, 180.0f, 0));

        float fScale;
        var transform = model.transform;
        {
            var localScale = transform.localScale;
            fScale = localScale.x;
        }

        model.transform.parent = pivot.transform;
        model.transform.localPosition = new Vector3();
        model.transform.localScale = new Vector3(fScale, fScale, fScale);

        // Putting the model on the ngui layer lets the UI 3D camera render it. The camera is also
        // the one used for the touch ray.
        GenericHelper.SetLayer(model, "ngui");
        model.name = "player_model";

        // A 1 x 2 x 1 box raised by one unit covers a standing model, so touches on it hit this
        // collider.
        BoxCollider mc = model.AddComponent<BoxCollider>();
        mc.size = new Vector3(1, 2, 1);
        mc.center = new Vector3(0, 1, 0);

        GameObject run_dust = GenericHelper.FindChildByName(model, "run_smoke", false);
        if (run_dust != null)
        {
            run_dust.SetActive(false);
        }

        GameObject body_shadow = GenericHelper.FindChildByName(model, "Bip01", false);
        if (body_shadow != null)
        {
            body_shadow.SetActive(false);
            body_shadow.SetActive(true);
        }

        return model;
    }
    /// <summary>
    /// Plays idle, attack, skill_1, skill_2, skill_3 and run in turn. Each clip is followed by five
    /// seconds of idle. IsFinishAni stays false for the whole cycle, so OnUpdate starts only one
    /// loop at a time.
    /// </summary>
    IEnumerator UpdateModelDefaultAnimation()
    {
        IsFinishAni = false;
        if (model != null)
        {
            Animation ani = model.GetComponent<Animation>();

            if (ani != null)
                ani.CrossFade("idle");
            yield return new WaitForSeconds(ani["idle"].length);
            if (ani != null)
                ani.CrossFade("idle");
            yield return new WaitForSeconds(5);

            if (ani != null)
                ani.CrossFade("attack");
            yield return new WaitForSeconds(ani["attack"].length);
            if (ani != null)
                ani.CrossFade("idle");
            yield return new WaitForSeconds(5);

            if (ani != null)
                ani.CrossFade("skill_1");
            yield return new WaitForSeconds(ani["skill_1"].length);
            if (ani != null)
                ani.CrossFade("idle");
            yield return new WaitForSeconds(5);

            if (ani != null)
                ani.CrossFade("skill_2");
            yield return new WaitForSeconds(ani["skill_2"].length);
            if (ani != null)
                ani.CrossFade("idle");
            yield return new WaitForSeconds(5);

            if (ani != null)
                ani.CrossFade("skill_3");
            yield return new WaitForSeconds(ani["skill_3"].length);
            if (ani != null)
                ani.CrossFade("idle");
            yield return new WaitForSeconds(5);

            if (ani != null)
                ani.CrossFade("run");
            yield return new WaitForSeconds(ani["run"].length);
            if (ani != null)
                ani.CrossFade("idle");
            yield return new WaitForSeconds(5);
        }
        IsFinishAni = true;
    }

    /// <summary>
    /// Runs after a touch-triggered clip: it waits for the clip's length, then allows OnUpdate to
    /// restart the default loop and crossfades back to idle if the model still exists.
    /// </summary>
    IEnumerator PlayModelDefaultAnimation(float ds)
    {
        yield return new WaitForSeconds(ds);
        IsFinishAni = true;
        if (this == null || model == null || m_animation == null)
            yield break;
        m_animation.CrossFade("idle");
    }


    bool IsModelLoad = false;

    string speakName = "";

    /// <summary>
    /// Unity's per-frame Update forwards to OnUpdate, so the state also runs while it is a plain
    /// MonoBehaviour.
    /// </summary>
    public void Update()
    {
        OnUpdate();
    }
    public override void OnUpdate()
    {
        if (ui == null)
            return;

        // Nothing runs until setHero finishes. After that, a new animation loop starts whenever
        // the previous one has ended.
        if (IsModelLoad)
        {
            if (IsFinishAni)
            {
                StartCoroutine(UpdateModelDefaultAnimation());
            }
            UpdateTouchPlayer();
        }
    }

    private Animation m_animation;
    private bool isHitModel;
    private bool m_isRotateModel = false;
    /// <summary>
    /// Reads only the first touch. A touch that begins on the model arms rotation, each move turns
    /// the model by its horizontal delta in degrees about Y, and lifting the finger after turning
    /// plays a random clip with a voice line.
    /// </summary>
    void UpdateTouchPlayer()
    {
        bool b_touchStart = false;
        bool b_touchEnd = false;
        float fdx = 0f;
        Camera realcamera = StateManager.share.ngui_3d_camera;

        if (Input.touchCount > 0)
        {
            if (Input.touches[0].phase == TouchPhase.Began)
                b_touchStart = true;
            if (Input.touches[0].phase == TouchPhase.Ended &&
                Input.touches[0].phase != TouchPhase.Canceled)
                b_touchEnd = true;
            if (Input.touches[0].phase == TouchPhase.Moved)
                fdx = Input.touches[0].deltaPosition.x;
        }

        if (b_touchStart == true)
        {
            // The ray starts at Input.mousePosition, and Unity maps the first touch to it. Only
            // the model's own collider is tested, up to 2000 units.
            Ray cameraRay = realcamera.ScreenPointToRay(Input.mousePosition);
            RaycastHit hitInfo;
            Collider modelCollider = model != null ? model.GetComponent<Collider>() : null;
            if (modelCollider != null && modelCollider.Raycast(cameraRay, out hitInfo, 2000))
            {
                isHitModel = true;
            }
        }
        else if (b_touchEnd == true)
        {
            isHitModel = false;
            if (m_isRotateModel == true)
            {
                m_isRotateModel = false;
                if (model == null)
                    return;
                Animation animation = model.GetComponent<Animation>();

                // Random.value lies in 0 to 1 inclusive, so index can reach 9 and is clamped to 8.
                // Of the nine slots, attack and attack_A get three each, run two and idle one.
                int index = (int)(Random.value * 9.0f);
                if (index >= 9)
                    index = 8;
                string[] anistrs = new string[] {   "idle", "attack", "attack_A", "attack_A","attack","run","run", "attack" , "attack_A" };
                float ds = animation[anistrs[index]].length;
                animation[anistrs[index]].time = 0;
                animation.CrossFade(anistrs[index]);
                m_anitimer = ds;
                
                // Cancels the running default loop so it cannot override the chosen clip.
                // PlayModelDefaultAnimation restarts it after ds seconds.
                this.StopAllCoroutines();
                StartCoroutine(PlayModelDefaultAnimation(ds));
                // The integer Random.Range excludes its upper bound, so the voice type is 0, 1 or
                // 2.
                voiceID=Random.Range(0,3);
                SoundPlayer2D.share.PlayVoice(speakName, (ResManager.VoiceType)voiceID);
            }
        }

        if (isHitModel == true)
        {
            if (model != null)
                model.transform.Rotate(new Vector3(0.0f, -fdx, 0.0f));

            m_isRotateModel = true;
        }
    }
    void HideModel()
    {
        if (model != null)
        {
            GameObject.Destroy(model);
        }
    }
    public static State7day share
    {
        get { return mShare; }
    }
    /// <summary>
    /// Loads the prefab and reads its ui_7days component; ui stays null until this has run.
    /// </summary>
    protected void CreateUI()
    {
        CreateUIRoot("ui_new/ui_7days");
        ui = uiroot.GetComponent<ui_7days>();
    }

    /// <summary>
    /// Stops coroutines and destroys the model, then leaves the main stage if a main menu instance
    /// exists. It returns to the main stage and clears the ToShowHuodong flag.
    /// </summary>
    void OnClose(GameObject go)
    {
        StopAllCoroutines();
        HideModel();
        GameObject mainMenu = GenericHelper.FindChildByName(StateManager.share.ngui_2d_root, "ui_scene_main_menu(Clone)");
        if (mainMenu != null)
        {
            StateMainStage.share.OnLeave();
        }
        StateMainMenu.share.ToMainStage(StateMainStage.MenuType.MainStage);
        if (ToShowHuodong)
            ToShowHuodong = false;
    }

    protected ui_7days ui;
}
