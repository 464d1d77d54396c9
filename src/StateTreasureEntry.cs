/*
 * Builds and drives the entry screen for the gold-rush relay mode. On enter it loads the UI
 * prefab, fills the lineup icons, wave records and next-wave rewards, and wires the buttons to
 * their handlers. Starting a fight picks a stage from the saved wave and a table of level ranges,
 * fetches battle data and hands control to the battle manager. The sweep path sends a preview
 * request and shows a reward panel, then sends a confirming request whose result a child victory
 * state shows until showSdFinish restores this screen. The isPopUp flag, set and cleared across
 * these handlers, stops the back key from leaving while a dialog or request is open.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class StateTreasureEntry : SceneState
{
	/// <summary>
	/// Animated hero model on the pivot object. It is created in InitUI and its animation is
	/// restarted by showSdFinish after the sweep result closes.
	/// </summary>
	private HeroImage heroImage;
	/// <summary>
	/// Card whose model is shown as the screen's hero; only its model name is read.
	/// </summary>
	private const int HERO_CARD_ID = 10014;
	
	/// <summary>
	/// Order matters: CreateUI assigns ui, which InitUI reads on its first line. The static
	/// instance is published before either runs.
	/// </summary>
	public override void OnEnter()
	{
		mShare = this;
		
		CreateUI();
		InitUI();
		
		Init();
		
		MusicPlayer2D.share.PlayOnHome();
	}

    public override void OnUpdate()
    {

    }
	
	void Init()
	{

	}
	
	/// <summary>
	/// Component of the separately loaded rank list prefab, filled by InitRankList and
	/// ProcessRankList.
	/// </summary>
	private ranklist ui_ranklist;
    /// <summary>
    /// Victory child state created to show a sweep result. showSdFinish destroys it and clears it
    /// back to null.
    /// </summary>
    protected StateBattleVictory mStateBattleVictory;
	/// <summary>
	/// Fills every part of the screen from GameRuntimeData and the config database and attaches the
	/// button handlers. It runs once per entry, so each handler is added only once.
	/// </summary>
	void InitUI()
	{
        ui.label_bravely.text = MLString.TreasureTip;
        UIEventListener.Get(ui.btn_modify.gameObject).onClick += OnModifyFormation;
		UIEventListener.Get(ui.but_back.gameObject).onClick += OnBack;
        UIEventListener.Get(ui.btn_rule.gameObject).onClick += OnShowRule;
		UIEventListener.Get(ui.btn_close_rule.gameObject).onClick += OnCloseShowRule;
		UIEventListener.Get(ui.btn_match.gameObject).onClick += OnStartFight;
		UIEventListener.Get(ui.btn_damagerank.gameObject).onClick += OnShowRank;
		
		// The rank list is a separate prefab added under the state's UI root; InitRankList hides
		// it until the rank button is pressed.
		GameObject go = ResManager.LoadNGUIRes("RankList");
        ranklistobj = NGUITools.AddChild(mUIRoot, go);
        ui_ranklist = ranklistobj.GetComponent<ranklist>();
		
		InitRankList();

        List<UserCardData> userCardDataList = new List<UserCardData>();
		// Sorts the stored lineup by position in place, so the loop below can stop at the first
		// position of 10 or more and keep the cards in slot order.
		GameRuntimeData.userinfo.goldrushline.Sort ((Card2pb.Lineup x, Card2pb.Lineup y) => x.position.CompareTo (y.position));

        foreach (Card2pb.Lineup line in GameRuntimeData.userinfo.goldrushline)
        {
            if (line.position >= 10)
            {
                break;
            }

            // Matches each lineup entry to the owned card with the same id. If no card matches,
            // Find yields null and that null is still added to the list.
            UserCardData userCardData = GameRuntimeData.cardlist.Find (delegate(UserCardData x)
                {
                    return x.id == line.id;
                });
            userCardDataList.Add(userCardData);
        }

        // All five slots start hidden, and only slots that get a card are shown, so a lineup of
        // three leaves slots four and five hidden.
        ui.btn_icon_1.gameObject.SetActive(false);
        ui.btn_icon_2.gameObject.SetActive(false);
        ui.btn_icon_3.gameObject.SetActive(false);
        ui.btn_icon_4.gameObject.SetActive(false);
        ui.btn_icon_5.gameObject.SetActive(false);

        RewardInfo info = null;
        // Maps list index 0 to 4 onto the five icon buttons. A sixth card hits the else branch and
        // ends the loop, so at most five icons are filled.
        for (int i = 0, listCount = userCardDataList.Count; i < listCount; i++)
        {
            UserCardData userCardData = userCardDataList[i];
            Icons icon = null;


            if (i == 0)
            {
                icon = Icons.Get(ui.btn_icon_1.gameObject);
                ui.btn_icon_1.gameObject.SetActive(true);
            }
            else if (i == 1)
            {
                icon = Icons.Get(ui.btn_icon_2.gameObject);
                ui.btn_icon_2.gameObject.SetActive(true);
            }
            else if (i == 2)
            {
                icon = Icons.Get(ui.btn_icon_3.gameObject);
                ui.btn_icon_3.gameObject.SetActive(true);
            }
            else if (i == 3)
            {
                icon = Icons.Get(ui.btn_icon_4.gameObject);
                ui.btn_icon_4.gameObject.SetActive(true);
            }
            else if (i == 4)
            {
                icon = Icons.Get(ui.btn_icon_5.gameObject);
                ui.btn_icon_5.gameObject.SetActive(true);
            }
            else
                break;

            info = new RewardInfo(userCardData);
            
            icon.Init(info);
        }

        UILabel label = GenericHelper.FindChildWidgetByName<UILabel>(this.uiroot, "Label_hint_desc_num");
        label.text = GameRuntimeData.GameUserInfo.userGoldRush.max_wave.ToString();
        UILabel label2 = GenericHelper.FindChildWidgetByName<UILabel>(this.uiroot, "Label_hint_desc2_num");
        label2.text = GameRuntimeData.GameUserInfo.userGoldRush.today_max_wave.ToString();
        UILabel label3 = GenericHelper.FindChildWidgetByName<UILabel>(this.uiroot, "label_mocoming1");
        // The hint shows the next wave to reach: a best wave of 12 displays 13, and the reward
        // lookup below uses 13.
        int wave = GameRuntimeData.GameUserInfo.userGoldRush.max_wave + 1;
        label3.text = wave.ToString();

        if (ui.label_panel_rank != null)
        {
            ui.label_panel_rank.text = GameRuntimeData.GameUserInfo.userGoldRush.week_rank.ToString();
        }

        List<Card2pb.GoldRush> goldrushlist = GameInfoDatabase.info_story.goldRush;
        int wavemoney = 0;
        int waveitemnum = 0;
        int waveitemid = 0;
        // Takes the first reward row whose wave equals the next wave. If none matches, money, item
        // count and item id all stay 0.
        for (int i = 0; i < goldrushlist.Count; ++i)
        {
            if (goldrushlist[i].wave == wave)
            {
                wavemoney = goldrushlist[i].money;
                waveitemnum = goldrushlist[i].item_num;
                waveitemid = goldrushlist[i].item_id;
                break;
            }
        }
        Card2pb.Item item = GameInfoDatabase.FindItem(waveitemid);
        UITexture texture = GenericHelper.FindChildWidgetByName<UITexture>(this.uiroot, "Texture");
        // The reward image is set only when both the item and the texture widget exist; otherwise
        // the texture keeps whatever it showed before.
        if (null != item && null != texture)
        {
            texture.mainTexture = ResManager.LoadTexture(item.image);
        }

        UILabel labelmoney = GenericHelper.FindChildWidgetByName<UILabel>(this.uiroot, "label_tip_moneybonus");
        labelmoney.text = wavemoney.ToString();
        UILabel labelcoiny = GenericHelper.FindChildWidgetByName<UILabel>(this.uiroot, "label_tip_coinybonus");
        labelcoiny.text = waveitemnum.ToString();

        bool isDouble = false;
        int multiple = 0;
        // Looks for the event operation with this fixed id. A reward entry whose config lists
        // "relay_challenge" turns on the boosted display.
        Card2pb.Operation op = WidgetStateHuodong.FindOperationById(102);
        if (op != null)
        {
            List<Card2pb.RewardInfo> reward_info_list = op.reward_info;
            foreach (Card2pb.RewardInfo reward in reward_info_list)
            {
                List<string> config = reward.config;
                // The multiple is read before the config check, and the loop breaks right after a
                // match, so the value kept belongs to the matching reward entry.
                multiple = reward.multiple;
                bool multiplygoldrush = false;
                foreach (string s in config)
                {
                    if (s == "relay_challenge")
                    {
                        multiplygoldrush = true;
                        break;
                    }
                }
                if (multiplygoldrush == true)
                {
                    isDouble = true;
                    break;
                }
            }
        }
        if (isDouble == true)
        {
            GameObject sprite_money_double = GenericHelper.FindChildByName(this.uiroot, "Sprite_money_double");
            UILabel label_money_double = GenericHelper.FindChildWidgetByName<UILabel>(this.uiroot, "Label_money_double");
            GameObject sprite_coiny_double = GenericHelper.FindChildByName(this.uiroot, "Sprite_coiny_double");
            UILabel label_coiny_double = GenericHelper.FindChildWidgetByName<UILabel>(this.uiroot, "Label_coiny_double");
            sprite_money_double.SetActive(true);
            label_money_double.text = "UP";
            sprite_coiny_double.SetActive(true);
            label_coiny_double.text = "UP";
            // The multiple is a percentage applied with integer division: 150 money at a multiple
            // of 200 becomes 150 * 200 / 100 = 300, and any remainder is dropped.
            wavemoney = wavemoney * multiple / 100;
            labelmoney.text = wavemoney.ToString();
            waveitemnum = waveitemnum * multiple / 100;
            labelcoiny.text = waveitemnum.ToString();
        }

        int goldrushtimes = GameRuntimeData.GameUserInfo.userGoldRush.times;
        int goldrushtotaltimes =  GameRuntimeData.GameUserInfo.userInfo.gold_rush_times;
        // Shown as remaining/total, for example 2 of 5 runs used gives "3/5".
        int goldrushleft = goldrushtotaltimes - goldrushtimes;
        ui.label_match_times.text = string.Format("{0}/{1}", goldrushleft, goldrushtotaltimes);
        // Rounds the best wave down to a multiple of ten, so 37 becomes 30. Fight uses this value
        // to work out the enemy level.
        BattleStatus.goldrushwave = GameRuntimeData.GameUserInfo.userGoldRush.max_wave / 10 * 10;
        UISprite background_sd = GenericHelper.FindChildWidgetByName<UISprite>(ui.btn_quick_match.gameObject, "Background_sd");
        // Both branches attach the same sweep handler. Only the button tint differs: white below a
        // best wave of 5, orange from 5 on.
        if (GameRuntimeData.GameUserInfo.userGoldRush.max_wave < 5)
        {
            background_sd.color = Color.white;
            GenericHelper.NGUIOnClickSound(ui.btn_quick_match.gameObject, OnSaodang);
        }
        else
        {
            background_sd.color = new Color(1, 128f/255, 0);
            GenericHelper.NGUIOnClickSound(ui.btn_quick_match.gameObject, OnSaodang);
        }
        this.CreateHeroImage();
        this.SetupTips();
        this.SetupHeroMessage();

        // The rule panel starts hidden and is opened only through OnShowRule.
        ui.pgo_rule.SetActive(false);
    }

    /// <summary>
    /// Reuses a HeroImage already on the pivot if there is one, and adds one otherwise. It then
    /// loads the model of the fixed hero card as an animation.
    /// </summary>
    void CreateHeroImage()
    {
        this.heroImage = ui.pgo_pivot.GetComponent<HeroImage>();
        if (this.heroImage == null)
        {
            this.heroImage = ui.pgo_pivot.AddComponent<HeroImage>();
        }

        Card2pb.Card card = GameInfoDatabase.FindCard(HERO_CARD_ID);
        string modelName = card.model;
        this.heroImage.type = HeroImage.Type.ANIMATION;
        this.heroImage.Init(ui.pgo_pivot, modelName, true, 1f, "_noeff", true, 3005);
    }

    /// <summary>
    /// Fills the tips label with the current week's date range. The first template is used if it is
    /// set, and the warning text otherwise; either is formatted with the Monday and Sunday dates.
    /// </summary>
    void SetupTips()
    {
        if (ui.label_tips == null)
        {
            return;
        }

        string template = !string.IsNullOrEmpty(MLString.uiroot_jinbi_entry_tips)
            ? MLString.uiroot_jinbi_entry_tips
            : MLString.TreasureWarning;

        DateTime nowTime = MyTime.ConvertUnixTimeToDateTime(GameRuntimeData.userinfo.now_server_time);
        int now = (int)nowTime.DayOfWeek;

        // Steps back to this week's Monday. On Wednesday (3) the difference is -2. On Sunday (0)
        // it is 1, which is greater than 0, so it becomes -6, the Monday before.
        int mondayDiff = 1 - (int)nowTime.DayOfWeek;
        if (mondayDiff > 0)
        {
            mondayDiff -= 7;
        }
        DateTime monday = nowTime.AddDays(mondayDiff);

        // Steps forward to this week's Sunday. On Wednesday -3 becomes 4, on Monday -1 becomes 6,
        // and on Sunday it stays 0, which is today.
        int sundayDiff = -(int)nowTime.DayOfWeek;
        if (sundayDiff < 0)
        {
            sundayDiff = 7 + sundayDiff;
        }
        DateTime sunday = nowTime.AddDays(sundayDiff);

        string result = string.Format(template, monday.ToString("yyyy.MM.dd"), sunday.ToString("yyyy.MM.dd"));

        ui.label_tips.text = result;
    }

    /// <summary>
    /// Shows one entry picked at random from the hero message list.
    /// </summary>
    void SetupHeroMessage()
    {
        if (ui.label_hero_message == null)
        {
            return;
        }

        List<string> list = MLString.uiroot_jinbi_entry_message;
        // An empty list gets a placeholder entry added, so the random pick below always has an
        // index to use. The entry is added to the shared list itself, so it stays there.
        if (list.Count <= 0)
        {
            list.Add("uiroot_jinbi_entry_message_1\nクライアントテキスト要設定");
        }

        // The int overload of Random.Range excludes the upper bound, so the index stays within 0
        // to Count-1.
        int index = UnityEngine.Random.Range(0, list.Count);
        string result = list[index];

        ui.label_hero_message.text = result; 
    }


    /// <summary>
    /// Sweep handler. It blocks when no runs are left or the best wave is below 5, and each warning
    /// clears isPopUp when closed. Otherwise it sends a preview request with reward 0, and
    /// GoldrushCleanCallback shows the result.
    /// </summary>
    void OnSaodang(GameObject go)
    {
        if (GameRuntimeData.GameUserInfo.userGoldRush.times >= GameRuntimeData.GameUserInfo.userInfo.gold_rush_times)
        {
            isPopUp = true;
			WarningBoxData data = new WarningBoxData();
			data.body = MLString.boss_number_out;
			data.Button1String = MLString.Text_QueDing;
			
			TStateWarningBox.Create(data, (int i) =>
                                    {
                                        endPopUp();
                                    });
            return;
        }
        if (GameRuntimeData.GameUserInfo.userGoldRush.max_wave < 5)
        {
            isPopUp = true;
            WarningBoxData data = new WarningBoxData();
            data.body = MLString.gold_rush_not_max_wave1;
            if (string.IsNullOrEmpty(data.body))
            {
                data.body = "gold_rush_not_max_wave";
            }
                
            TStateWarningBox.Create(data, (int i)=>{
                endPopUp();
            });
            return;
        }
        Card2pb.cleanGoldRushRequest request = new Card2pb.cleanGoldRushRequest();
        // A reward of 0 asks only for the preview of the sweep. OnSaodangConfirm sends the same
        // request with reward 1.
        request.reward = 0;
        
        isPopUp = true;
        WWWRequestHelper.SendRequest2<Card2pb.cleanGoldRushRequest, Card2pb.GoldRushStoryCrossResponse> 
            (WWWURL.GoldrushClean, request, GoldrushCleanCallback, true, true);
    }

    /// <summary>
    /// Opens the sweep reward panel with the waves, gold and exp from the preview. A null response
    /// returns at once and leaves the panel closed.
    /// </summary>
    private void GoldrushCleanCallback(Card2pb.GoldRushStoryCrossResponse response)
    {
        if (response == null)
        {
            return;
        }
        ui.pgo_reward_panel.SetActive(true);
        GenericHelper.NGUIOnClickSound(ui.btn_sdconfirm.gameObject, OnSaodangConfirm);
        GenericHelper.NGUIOnClickSound(ui.btn_close.gameObject, OnSaodangClose);
        ui.label_sdwave.text = string.Format(MLString.TextSaodangkezhijielingqu, response.wave);
        ui.label_number_sdgold.text = response.gold.ToString();
        ui.label_number_sdexp.text = response.exp_num.ToString();

        bool isDouble = false;
        // Repeats the event check from InitUI. Here it only shows the "UP" markers and does not
        // scale the gold or exp figures from the response.
        Card2pb.Operation op = WidgetStateHuodong.FindOperationById(102);
        if (op != null)
        {
            List<Card2pb.RewardInfo> reward_info_list = op.reward_info;
            foreach (Card2pb.RewardInfo reward in reward_info_list)
            {
                List<string> config = reward.config;
                int multiple = reward.multiple;
                bool multiplygoldrush = false;
                foreach (string s in config)
                {
                    if (s == "relay_challenge")
                    {
                        multiplygoldrush = true;
                        break;
                    }
                }
                if (multiplygoldrush == true)
                {
                    isDouble = true;
                    break;
                }
            }
        }
        if (isDouble == true)
        {
            this.ui.sprite_sdgold_double.gameObject.SetActive(true);
            this.ui.label_sdgold_double.text = "UP";
            this.ui.sprite_sdexp_double.gameObject.SetActive(true);
            this.ui.label_sdexp_double.text = "UP";
        }
    }

    /// <summary>
    /// Closes the preview panel and sends the confirming sweep request, with
    /// GoldrushCleanConfirmCallback handling the reply.
    /// </summary>
    void OnSaodangConfirm(GameObject go)
    {
        this.ui.pgo_reward_panel.SetActive(false);
        Card2pb.cleanGoldRushRequest request = new Card2pb.cleanGoldRushRequest();
        request.reward = 1;
        WWWRequestHelper.SendRequest2<Card2pb.cleanGoldRushRequest, Card2pb.GoldRushStoryCrossResponse>(WWWURL.GoldrushClean, request, GoldrushCleanConfirmCallback, true, true);
    }

    /// <summary>
    /// Hides this screen and shows the sweep result on the victory state. It creates that state as
    /// a child only if none exists yet, and passes endPopUp so isPopUp is cleared when the result
    /// closes.
    /// </summary>
    void GoldrushCleanConfirmCallback(Card2pb.GoldRushStoryCrossResponse response)
    {
        if (response == null)
        {
            return;
        }

        this.uiroot.SetActive(false);
        if (StateBattleVictory.share == null)
        {
            mStateBattleVictory = this.AddChild<StateBattleVictory>();
            mStateBattleVictory.InitForJB();
        }
        StateBattleVictory.share.ToShowGoldRush(response.max_wave, response.wave, response.gold, response.exp_num, true, endPopUp);

        // Reads the run counters again and refreshes the remaining/total label, so it shows
        // whatever values are current when the response arrives.
        var goldrushtimes = GameRuntimeData.GameUserInfo.userGoldRush.times;
        var goldrushtotaltimes = GameRuntimeData.GameUserInfo.userInfo.gold_rush_times;
        var goldrushleft = goldrushtotaltimes - goldrushtimes;
        this.ui.label_match_times.text = string.Format("{0}/{1}", goldrushleft, goldrushtotaltimes);
    }

    void OnSaodangClose(GameObject go)
    {
        isPopUp = false;
        this.ui.pgo_reward_panel.SetActive(false);
    }

    /// <summary>
    /// Reverses GoldrushCleanConfirmCallback: it destroys the victory child if this state created
    /// it, shows the screen again and restarts the hero animation.
    /// </summary>
    public void showSdFinish()
    {
        if (mStateBattleVictory != null)
        {
            UnityEngine.Object.DestroyObject(mStateBattleVictory);
            mStateBattleVictory = null;
        }
        this.uiroot.SetActive(true);

        if (heroImage != null)
        {
            heroImage.setAnimation();
        }
    }

    /// <summary>
    /// isPopUp is set first. It is cleared by the warning's callback, by the confirm box's
    /// callback, or straight after Fight when the formation is ready.
    /// </summary>
    void OnStartFight(GameObject go)
    {
        isPopUp = true;
        if (GameRuntimeData.GameUserInfo.userGoldRush.times >= GameRuntimeData.GameUserInfo.userInfo.gold_rush_times)
        {
            WarningBoxData data = new WarningBoxData();
            data.body = MLString.boss_number_out;
            data.Button1String = MLString.Text_QueDing;
            TStateWarningBox.Create(data, (int i) =>
                                    {
                endPopUp();
            });
            return;
        }
        if (!IsFormationReady())
        {
        // A formation that could still take more cards asks first. Button 0 opens the formation
        // editor, button 1 fights anyway, and either way isPopUp is cleared.
        WidgetStateConfirmBox.Create(StateManager.share,StateManager.share.ngui_2d_root,true, new WarningBoxData()
		{
			body = MLString.canadd2line,
			Button2String = MLString.zhandoutext,
			Button1String = MLString.Text00674,
		}, n =>
		{
			if (n == 0)
			{
				OnModifyFormation(null);
			}
			else if (n == 1)
			{
				Fight();
			}
			isPopUp = false;
		},true);
        }
        else
        {
            Fight();
            isPopUp = false;
        }
    }

    /// <summary>
    /// Checks the run count again, then picks the stage whose level range holds the enemy level and
    /// requests that battle's card data. On success it starts ToBattle.
    /// </summary>
    private void Fight()
    {
        if (GameRuntimeData.GameUserInfo.userGoldRush.times >= GameRuntimeData.GameUserInfo.userInfo.gold_rush_times)
        {
            // With no runs left it offers a recharge screen instead of fighting; the cancel action
            // does nothing.
            TopbarPanel.PopupDialog(string.Empty, MLString.TodayVIPOutIfLookingforVip, MLString.Text_QuXiao, MLString.Text00320, () =>
            {
            }, () =>
            {
                WidgetStateRecharge.Create(StateManager.share, StateManager.share.ngui_2d_root, true);
            });
            return;
        }

        int startLevel = GameInfoDatabase.gameinfoConfig.baseConfig.gold_rush_enemy_original_level;
        int addLevel = GameInfoDatabase.gameinfoConfig.baseConfig.gold_rush_next_wave_level_add;
        // The enemy level grows with the rounded wave: a start level of 10, an increase of 2 and a
        // rounded wave of 30 give 10 + 30 * 2 = 70.
        int level =  startLevel + BattleStatus.goldrushwave * addLevel;
        bool isSuccess = false;
        foreach (Card2pb.GoldRushConfig config in GameInfoDatabase.gameinfoConfig.baseConfig.gold_rush)
        {
            // Both range ends are inclusive, and the first config whose range holds the level
            // wins.
            if (level <= config.max_level && level >= config.min_level)
            {
                GameRuntimeData.currentStage = config.story_id;
                isSuccess = true;
                break;
            }
        }
        // With no matching range the error is logged and nothing is sent, so currentStage keeps
        // its earlier value.
        if (!isSuccess)
        {
            Debug.LogError("Can not find story_id by level " + level);
            return;
        }
        Card2pb.BattleCardsPropertyRequest request = new Card2pb.BattleCardsPropertyRequest();
        request.enemy_id = GameRuntimeData.currentStage;
        GameRuntimeData.currentFriend = 0;
        request.type = "story";
        WWWRequestHelper.SendRequest2<Card2pb.BattleCardsPropertyRequest, Card2pb.BattleCardsPropertyResponse>(WWWURL.getBattleCardsProperty, request, (Card2pb.BattleCardsPropertyResponse response) =>
                                                                                                               {
            if (response == null)
            {
                Logger.Out("can not parse BattleCardsPropertyRangeResponse", LogLevel.ERROR);
                return;
            }
            
            StartCoroutine(ToBattle(response));
        });
    }

    /// <summary>
    /// Shows a loading screen and waits for the enemies of the chosen stage to be built. It then
    /// stores the battle data as a non-realtime relay battle and switches to the battle manager.
    /// </summary>
    IEnumerator ToBattle(Card2pb.BattleCardsPropertyResponse response)
    {
        LoadingUI loadingUI = LoadingUI.Create(false);
        yield return StartCoroutine(GameInfoDatabase.CreateGeocachingEnemies(GameRuntimeData.currentStage));
        
        response = BattleManager.share.JsonResponse(response);
        BattleStatus.battleInfo = response;
		BattleStatus.battleType = BattleType.Relay;
		BattleStatus.isRealtime = false;
        BattleStatus.from = BattleFromType.AdventureStageInfo;
		
		StateManager.share.ToBattleManager();
    }

    /// <summary>
    /// Opens the team editor on the gold-rush lineup, with this screen recorded as the caller.
    /// </summary>
    void OnModifyFormation(GameObject go)
    {
		StateManager.share.ToTeam(GroupType.group_goldrushline, FromWhere.from_treasure);
    }

    /// <summary>
    /// Goes back to wherever the player came from: the equip screen, the level-select hero view, or
    /// by default the main stage with its adventure menu. Each one-shot flag is cleared after it is
    /// used.
    /// </summary>
    void OnBack(GameObject go)
    {
    	if(GameRuntimeData.IsBackToHero)
    	{
    		StateManager.share.ToMainMenu(StateMainMenu.MainMenuType.MainStage);
			StateMainMenu.share.ToEquipNew();
			GameRuntimeData.IsBackToHero = false;
			WidgetStateEquipGoto.Create(StateMainMenu.share, uiroot,false); 
    	}
    	else if(GameRuntimeData.IsBackToLevelSelectHero)
    	{
    		StateManager.share.ToLevelSelectSceneWithCamera();
    		StateLevelSelectScene.share.ToHeroInChuangGuan();
			GameRuntimeData.IsBackToLevelSelectHero = false;
			WidgetStateEquipGoto.Create(StateMainMenu.share, uiroot,false);
    	}
    	else
    	{
    		StateManager.share.ToMainMenu(StateMainMenu.MainMenuType.MainStage);

            if (StateMainStage.share != null)
            {
                StateMainStage.share.showAdventrueMenu();
            }
    	}
    }
    
    /// <summary>
    /// Fills and opens the rule panel: the player's current week rank, the reward for that rank,
    /// and a table of the top five rank rewards.
    /// </summary>
    void OnShowRule(GameObject go)
    {
        ui.pgo_rule.SetActive(true);
        ui.pgo_rule.transform.localPosition = Vector3.zero;
		ui.label_rule_title.text = MLString.Text_GuiZe;
        int week_rank = GameRuntimeData.GameUserInfo.userGoldRush.week_rank;
        // A week rank of 0 means the player has no rank; the rank text and both reward numbers
        // then show the no-rank forms.
        if (week_rank == 0)
        {
            ui.label_rule_txt1.text = string.Format(MLString.Text_NDDQPMW0, MLString.Text_WuPaiMingWeiTiaoZhan);
        }
        else
        {
            ui.label_rule_txt1.text = string.Format(MLString.Text_NDDQPMW0, week_rank);
        }
        List<Card2pb.RewardArena> rewardlist = GameInfoDatabase.info.rewardArena;
        // Keeps only the reward rows with type 5, sorted by id. The rank lookup and the table
        // below index into this list.
        List<Card2pb.RewardArena> rankinglist = rewardlist.FindAll(x => x.type == 5);
        rankinglist.Sort((x, y) => x.id.CompareTo(y.id));
        
        if (week_rank == 0)
        {
            ui.label_currank.text = MLString.noranktext;
            ui.label_rule_moshi_number.text = "0";
            ui.label_rule_jinbi_number.text = "0";
        }
        else
        {
            ui.label_currank.text = string.Format(MLString.ranktext, week_rank);
            int myrank = week_rank;
            // Finds the row whose range holds the rank, with both ends inclusive. A rank beyond
            // every range falls back to the last row, so the list must not be empty.
            Card2pb.RewardArena myreward = rankinglist.Find(x => x.min_rank <= myrank && !(myrank > x.max_rank));
            if (null == myreward)
            {
                myreward = rankinglist[rankinglist.Count - 1];
            }

            List<Card2pb.RandRewardDetail> reward_details = GameInfoDatabase.FindReward(myreward.reward_id);

            foreach (Card2pb.RandRewardDetail detail in reward_details)
            {
                if (detail.type == (int)RewardType.Item)
                {
                    ui.label_rule_moshi_number.text = detail.object_num.ToString();
                }
                else if (detail.type == (int)RewardType.Gold)
                {
                    ui.label_rule_jinbi_number.text = detail.object_num.ToString();
                }
            }
        }
        
        GameObject tempobj = ui.label_rule_rankitem.transform.parent.gameObject;
        float posx = ui.label_rule_rankitem.transform.localPosition.x;
        float posy = ui.label_rule_rankitem.transform.localPosition.y;
        // Builds six rows spaced 45 units apart from the template label. Row 0 is the template
        // itself and rows 1 to 5 are clones. Rows 0 to 4 read rankinglist[i], so that list needs
        // at least five entries.
        for (int i = 0; i < 6; ++i)
        {
            GameObject item = null;
            if (i == 0)
            {
                item = ui.label_rule_rankitem.transform.gameObject;
            }
            else
            {
                item = NGUITools.AddChild(tempobj, ui.label_rule_rankitem.gameObject);
            }
            item.transform.localPosition = new Vector3(posx, posy);
            posy -= 45f;
            UILabel rankss = item.GetComponent<UILabel>();
            UILabel moneyss = GenericHelper.FindChildWidgetByName<UILabel>(item, "label_rule_rank_money");
            UILabel coinss = GenericHelper.FindChildWidgetByName<UILabel>(item, "label_rule_rank_coin");
            UISprite jinbini = GenericHelper.FindChildWidgetByName<UISprite>(item, "Sprite_rule_jinbin");
            UITexture coinni = GenericHelper.FindChildWidgetByName<UITexture>(item, "Sprite_rule_coin");
            if (coinni == null)
            {
                Debug.LogError("can not find Sprite_rule_coin from " + item.name);
            }
            // The sixth row is a "......" marker with its reward widgets hidden.
            if (i == 5)
            {
                rankss.text = "......";
                moneyss.gameObject.SetActive(false);
                coinss.gameObject.SetActive(false);
                jinbini.gameObject.SetActive(false);
                coinni.gameObject.SetActive(false);
            }
            else
            {
                int rewordid = rankinglist[i].reward_id;
                List<Card2pb.RandRewardDetail> reward_details = GameInfoDatabase.FindReward(rewordid);

                foreach (Card2pb.RandRewardDetail detail in reward_details)
                {
                    if (detail.type == (int)RewardType.Item)
                    {
                        coinss.text = detail.object_num.ToString();
                    }
                    else if (detail.type == (int)RewardType.Gold)
                    {
                        moneyss.text = detail.object_num.ToString();
                    }
                }
                // Rows are labelled by position, so the first row shows rank 1.
                rankss.text = string.Format(MLString.ranktext, (i + 1));
            }
        }
        isPopUp = true;
    }
    
    void OnCloseShowRule(GameObject go)
    {
        ui.pgo_rule.SetActive(false);
		isPopUp = false;
    }

    /// <summary>
    /// Sets up the rank list once: the close and reward buttons, title texts and the days left in
    /// the week. The extra tab buttons are hidden, and the whole list stays hidden until
    /// OnShowRank.
    /// </summary>
    void InitRankList()
    {
        GenericHelper.NGUIOnClickSound(ui_ranklist.btn_close.gameObject, OnCloseRank);
		ui_ranklist.mltext_jingji.text = MLString.Text_JieLiSai;
		
		ui_ranklist.label_time.gameObject.SetActive(true);
		ui_ranklist.label_time.text = MLString.TextJinbiLabelTimeDesc;

        ui_ranklist.btn_2.gameObject.SetActive(false);
        ui_ranklist.btn_3.gameObject.SetActive(false);
        ui_ranklist.btn_4.gameObject.SetActive(false);
        ui_ranklist.btn_5.gameObject.SetActive(false);
        ui_ranklist.btn_6.gameObject.SetActive(false);
        ui_ranklist.btn_7.gameObject.SetActive(false);

		ui_ranklist.widget_ranklistitem_self.gameObject.SetActive(true);
        ui_ranklist.label_title.gameObject.SetActive(true);

        DateTime nowTime = MyTime.ConvertUnixTimeToDateTime(GameRuntimeData.userinfo.now_server_time);
        int now = (int)nowTime.DayOfWeek;
        // On Sunday (0) this gives 0, so the else branch shows that the week ends today.
        int weektimeleft = (7 - now) % 7;
        // For example Monday (1) gives 6 days left and Saturday (6) gives 1.
        if (weektimeleft > 0)
        {
            ui_ranklist.label_title.text = string.Format(MLString.Text_0THJSGJW, weektimeleft);
        }
        else
        {
            ui_ranklist.label_title.text = string.Format(MLString.Text_JW20DJSP);
        }
		
		// The rank list's reward button opens the same rule panel as the rule button.
		GenericHelper.NGUIOnClickSound(ui_ranklist.btn_reward.gameObject, OnShowRule);
		
		ranklistobj.SetActive(false);
    }

    /// <summary>
    /// Asks the server for the leaderboard. The reply clears isPopUp, shows the rank list and fills
    /// it through ProcessRankList.
    /// </summary>
    void OnShowRank(GameObject go)
    {
        isPopUp = true;
        Card2pb.LeadBoardRequest request = new Card2pb.LeadBoardRequest();
        request.kind = 10; //10 : today kind is relay
        WWWRequest task = WWWRequestHelper.SendRequest2<Card2pb.LeadBoardRequest, Card2pb.LeadBoardResponse>(WWWURL.getRankinglist, request, response=>{
            isPopUp = false;
            ranklistobj.SetActive(true);
            ProcessRankList(response);
        }, true, true);
    }

    /// <summary>
    /// Hides the list and sets the shared item kind back to the arena rank, since ProcessRankList
    /// and OnInitializeItem switch it to relay.
    /// </summary>
    void OnCloseRank(GameObject go)
    {
        ranklistobj.SetActive(false);
		RankinglistItem.kind = LeadBoardKind.ArenaRank;
    }

    private List<Card2pb.LeadBoardUser> mUsers;
    protected static StateTreasureEntry mShare;

    /// <summary>
    /// Wrap-content callback for each visible row. The wrap range runs from -(count-1) to 0, so the
    /// index is negated to give the list position: with three users, -2 becomes 2. Rows outside the
    /// list are hidden.
    /// </summary>
    private void OnInitializeItem(GameObject go, int wrapIndex, int realIndex)
    {
        RankinglistItem i = go.GetComponent<RankinglistItem>();
        if (i == null)
        {
            i = go.AddComponent<RankinglistItem>();
        }
        realIndex = -(realIndex);
        int count = mUsers.Count;
        if (realIndex < 0 || realIndex >= count)
        {
            go.SetActive(false);
            return;
        }
        else
        {
            go.SetActive(true);
        }

		RankinglistItem.kind = LeadBoardKind.Relay;
        i.InitUserData(mUsers[realIndex], startPopUp, endPopUp);
    }
    Card2pb.LeadBoardResponse rank_response;
    GameObject ranklistobj;
    GameObject selfItem;
    /// <summary>
    /// True while a dialog, panel or request from this screen is open. OnBackKey leaves the screen
    /// only when it is false.
    /// </summary>
    public bool isPopUp = false;

    /// <summary>
    /// Binds the leaderboard reply to the wrap list and the player's own row. A missing reply or
    /// user list hides the wrap list and keeps the previous users.
    /// </summary>
    void ProcessRankList(Card2pb.LeadBoardResponse response)
    {
        rank_response = response;
        if (response == null || response.users == null)
        {
            ui_ranklist.wrap_list_item.gameObject.SetActive(false);
            return;
        }
        RankinglistItem.kind = LeadBoardKind.Relay;
        mUsers = response.users;
        ui_ranklist.wrap_list_item.onInitializeItem = OnInitializeItem;
        // A negative index range lets rows run downward from index 0. Its size matches the user
        // count: five users give minIndex -4.
        ui_ranklist.wrap_list_item.minIndex = -mUsers.Count + 1;
        ui_ranklist.wrap_list_item.maxIndex = 0;
        ui_ranklist.wrap_list_item.gameObject.SetActive(true);

        ui_ranklist.wrap_list_item.ResetScrollView();

        GameObject self = ui_ranklist.widget_ranklistitem_self;
        // A new RankinglistItem is added to the self row on each reply. It is filled only when the
        // player has a week rank and the reply includes their own entry.
        RankinglistItem item = self.AddComponent<RankinglistItem>();
        if (GameRuntimeData.GameUserInfo.userGoldRush.week_rank > 0)
        {
            self.SetActive(true);
            if (rank_response.own != null)
            {
				item.InitSelfData();
                item.InitUserData(rank_response.own);
            }
        }
        else
        {
            self.SetActive(false);
        }
    }

    /// <summary>
    /// The formation counts as ready only when CanAddToLine reports that no more cards can be added
    /// to the gold-rush lineup.
    /// </summary>
    public bool IsFormationReady()
    {
        List<Card2pb.Lineup> line = GameRuntimeData.userinfo.goldrushline;
        bool isNeedToAdd = GameRuntimeData.CanAddToLine(line);
        return !isNeedToAdd;
    }

    public void startPopUp()
    {
        isPopUp = true;
    }

    public void endPopUp()
    {
        isPopUp = false;
    }

    /// <summary>
    /// Handles the back key by closing the topmost open layer first: the rule panel, then the rank
    /// list (or a player info view opened from it), then any current child, then the reward panel,
    /// then the victory state. Only when none is open and isPopUp is false does it leave the
    /// screen.
    /// </summary>
    public override void OnBackKey(Action leftAction=null, Action rightAction=null)
    {
        if (ui.pgo_rule.activeSelf)
        {
            this.OnCloseShowRule(null);
            return;
        }
        else if (ranklistobj.activeSelf)
        {
            if (TStatePlayerInfo.share != null)
            {
                TStatePlayerInfo.share.OnBackKey(leftAction, rightAction);
            }
            else
            {
                OnCloseRank(null);
            }
            return;
        }
        else if (mCurrent != null)
        {
            mCurrent.OnBackKey(leftAction, rightAction);
            Debug.Log("mCurrent:" + mCurrent.name);
            return;
        }else if (ui.pgo_reward_panel.activeSelf)
        {
            this.OnSaodangClose(null);
            return;
        }
        else if (StateBattleVictory.share != null)
        {
            StateBattleVictory.share.OnBackKey(leftAction, rightAction);
        }
        else if (!isPopUp)
        {
            OnBack(null);
        }
    }

    /// <summary>
    /// Instance set in OnEnter and returned as is; it is null until the state has been entered.
    /// </summary>
    public static StateTreasureEntry share
    {
        get
        {
            return mShare;
        }
    }
    protected uiroot_jinbi_entry ui;
    
    /// <summary>
    /// Loads the screen's UI root by prefab name and caches its generated component, which every
    /// other method reads through ui.
    /// </summary>
    protected void CreateUI()
    {
        CreateUIRoot("uiroot_jinbi_entry");
        ui = this.uiroot.GetComponent<uiroot_jinbi_entry>();
    }
}
