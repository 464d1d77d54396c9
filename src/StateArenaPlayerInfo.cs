/*
 * Shows a read-only panel for one arena opponent and starts a PVP battle against them.
 * SetPlayerInfo must store the opponent's PlayerContainer before OnEnter, because OnEnter builds
 * the panel from it through CreateUI and then slides the panel on screen. Tapping a hero slot goes
 * through OnTips, GetResponse and GetEquiplist, which fetch that opponent's lineup and open an
 * equipment tip for the tapped card. The fight button runs OnBtnFight, which checks in turn for
 * remaining attempts, an arena cooldown and whether the opponent is already in a battle. If all
 * pass, Pvp and PvpPHPRequest fetch battle card data, and OnPvp configures BattleStatus and hands
 * control to the battle manager.
 */
using UnityEngine;
using Card2pb;
using System.Collections.Generic;

public class StateArenaPlayerInfo : SceneState
{
    /// <summary>
    /// Created in PvpPHPRequest and registered with WWWCleaner as an object to destroy when a
    /// request fails.
    /// </summary>
    protected LoadingUI mLoadingUI;
    bool mStart = false;
    /// <summary>
    /// True while a confirm box opened by OnBtnFight is on screen; OnBackKey ignores the back key
    /// while it is set.
    /// </summary>
    bool isPopUp = false;
	/// <summary>
	/// Opponent data from SetPlayerInfo; it stays null until then, and CreateUI, OnTips,
	/// GetResponse and the PVP request all read it.
	/// </summary>
	PlayerContainer info;
	/// <summary>
	/// Rebuilt by ResetAllHeroes on each CreateUI.
	/// </summary>
	List<GameObject> heroList;
	/// <summary>
	/// Equipment of the card chosen in OnTips, refilled by GetEquiplist and passed to the enemy
	/// equipment tip.
	/// </summary>
	List<UserEquipData> muserequiplist = new List<UserEquipData>();
	/// <summary>
	/// Card built from the opponent's first card in ShowAllHeroes; OnBtnFight does not start a
	/// battle while it is null, and OnLeave clears it.
	/// </summary>
	UserCardData mainUcd;
    /// <summary>
    /// Reassigned on every OnEnter, so it always points at the most recently entered instance.
    /// </summary>
    protected static StateArenaPlayerInfo mShare;

    public static StateArenaPlayerInfo share{
        get{return mShare;}
    }

    /// <summary>
    /// True from SetPlayerInfo until OnLeave.
    /// </summary>
    private bool m_isshow = false;
	public bool isshow {
		get {return m_isshow;}
	}

    public override void OnEnter()
    {
        mShare = this;
        mUIRoot = GenericHelper.FindChildByName(mUiParent, "player_info", false);
        if (!mStart)
        {
            mStart = true;
        }
        // CreateUI reads info, so SetPlayerInfo has to run before this state is entered.
        CreateUI();

        // Moves the panel to x = 0; OnLeave hides it again by moving it to x = -2000.
        UnityEngine.Vector3 tmppos = mUIRoot.transform.localPosition;
        tmppos.x = 0;
        mUIRoot.transform.localPosition = tmppos;
    }

    private void CreateUI()
    {
        ResetAllHeroes();
        UILabel label;

        label = GenericHelper.FindChildWidgetByName<UILabel>(mUIRoot, "label_name");
        label.text = MLString.Text00418 + info.name;
        label = GenericHelper.FindChildWidgetByName<UILabel>(mUIRoot, "label_level");
        label.text = info.level.ToString ();
        label = GenericHelper.FindChildWidgetByName<UILabel>(mUIRoot, "label_rank");
        label.text = info.rank.ToString();
        label = GenericHelper.FindChildWidgetByName<UILabel>(mUIRoot, "label_fp");
        label.text = MLString.Text00291 + info.fight_point;
        label = GenericHelper.FindChildWidgetByName<UILabel>(mUIRoot, "label_vip");
        label.text = string.Format("VIP {0}", info.vip.ToString());
        label = GenericHelper.FindChildWidgetByName<UILabel>(mUIRoot, "label_union");
        // Cleared first, so a previous opponent's union name does not stay on screen when this
        // opponent has none.
        label.text = string.Empty;
        if (info.sociaty_name != null)
        {
            label.text = info.sociaty_name;
        }

        {
            UITexture uiTexture = GenericHelper.FindChildWidgetByName<UITexture>(mUIRoot, "texture_icon");
            uiTexture.mainTexture = ResManager.LoadTexture(info.head);

            // Hides one slot per card; ShowAllHeroes then hides all five slots again before it
            // fills them.
            for (int i = 0; i < info.userCard.Count; i++)
            {
                GameObject hero = GenericHelper.FindChildByName(mUIRoot, "hero_item_" + i);
                if (hero != null)
                {
                    hero.SetActive(false);
                }
            }

            ShowAllHeroes();
            {
                GameObject temp;
                temp = GenericHelper.FindChildByName(mUIRoot, "button_close_playerinfo");
                // The close button sends control back to the arena's main state through
                // StateArenaPVP.
                GenericHelper.NGUIOnClickSound(temp, x => { StateArenaPVP.share.ToStateMain(x); });
                temp = GenericHelper.FindChildByName(mUIRoot, "btn_fight");
                GenericHelper.NGUIOnClickSound(temp, OnBtnFight);
            }
        }
    }

	void ShowAllHeroes()
    {
        // The panel has five hero slots, hero_item_0 to hero_item_4, and each one starts hidden.
        for (int i = 0; i < 5; ++i)
        {
            GameObject tmpObj = GenericHelper.FindChildByName(mUIRoot, "hero_item_" + i, true);
            tmpObj.SetActive(false);
        }

        // Slot i shows card index i, not the card's position. For example, the third card in the
        // list fills hero_item_2. Cards with position above 5 leave their slot hidden, and the
        // null check skips any slot that cannot be found.
        for (int i = 0; i < info.userCard.Count; ++i)
		{
            if (info.userCard[i].position > 5)
                continue;
            
            GameObject hero = GenericHelper.FindChildByName(mUIRoot, "hero_item_" + i, true);
            if (hero == null)
                continue;
            
            hero.SetActive(true);
            {
                CardBaseInfo ci = info.userCard[i];
                if (ci == null)
                    continue;
                
                UserCardData ucd = new UserCardData();
                ucd.CopyFrom(ci);
                // This is true only for i = 0, so the first card in the list becomes the card used
                // for the fight.
                if (i + 1 == 1)
                {
                    mainUcd = ucd;
                }
                
                // big icon
                GameObject go = GenericHelper.FindChildByName(hero, "hero_icon");
                Icons icon = Icons.Get(go);
                if (icon != null)
                {
                    RewardInfo reward = new RewardInfo(ucd);
                    icon.Init(reward);
                }
                    
                UILabel label = GenericHelper.FindChildWidgetByName<UILabel>(hero, "label_prefix");
                if (null != label)
                {
                    label.gameObject.SetActive(false);
                }
                    
                // OnTips finds the card from the slot object's name, so slot names must match the
                // card indexes.
                GenericHelper.NGUIOnClickSound(hero, OnTips);

                // small icon
                GameObject go2 = GenericHelper.FindChildByName(hero, "min_icon");
                Icons icon2 = Icons.Get(go2);
                GameObject minions = GenericHelper.FindChildByName(hero, "minion", true);
                minions.SetActive(false);
                // Looks for a card whose position equals the servant position of this card. The
                // minion icon is shown only when such a card exists, and if several match, the
                // last one is the one left in the icon.
                foreach(CardBaseInfo item in info.userCard)
                {
                    if (GameRuntimeData.GetServantPosition(ci.position) == item.position)
                    {
                        if (icon2 != null)
                        {
                            RewardInfo reward = new RewardInfo(item);
                            icon2.Init(reward);
                        }
                        minions.SetActive(true);
                    }
                }
            }
        }
    }

	void ResetAllHeroes()
    {
        // The list is reused across visits and cleared rather than replaced.
        if (heroList == null)
        {
            heroList = new List<GameObject>();
        }
        else
        {
            heroList.Clear();
        }
        for (int i = 0; i < 5; i++)
        {
            GameObject hero = GenericHelper.FindChildByName(mUIRoot, "hero_item_" + i, false);
            if (hero != null)
            {
				// Resets every slot found to the "bg_back" sprite before the heroes are shown.
				hero.GetComponent<UISprite>().spriteName = "bg_back";
                heroList.Add(hero);
            }
        }
    }

	/// <summary>
	/// This must be called before OnEnter. It only stores the reference and does not refresh a
	/// panel that is already shown.
	/// </summary>
	public void SetPlayerInfo(PlayerContainer info)
    {
        this.info = info;
		m_isshow = true;
    }

	public void OnBtnFight(GameObject go)
    {
        // Checks run in this order: no attempts left, then an active cooldown, then the opponent
        // being busy. Each check shows a box and returns without starting a battle.
        if (GameRuntimeData.userinfo.arena_less_num <= 0)
        {
            isPopUp = true;
            WarningBoxData box = new WarningBoxData
            {
                head = MLString.Text00003,
                body = MLString.Text00420,
            };
            WidgetStateConfirmBox.Create(StateManager.share, StateManager.share.ngui_2d_root, true, box, delegate(int obj)
            {
                isPopUp = false;
            });
            return;
        }
        else if (GameRuntimeData.userinfo.arena_colling > 0)
        {
            // The cooldown-clearing price comes from the base config and is formatted into the
            // message.
            int resetPrice = GameInfoDatabase.gameinfoConfig.baseConfig.clearPvpRankCdPrice;
            isPopUp = true;
            WarningBoxData box = new WarningBoxData
            {
                head = MLString.Text00003,
                body = string.Format(MLString.Text00421, resetPrice),
                Button2String = MLString.Text00422,
            };
            WidgetStateConfirmBox.Create(StateManager.share, StateManager.share.ngui_2d_root, true, box, delegate(int obj)
            {
                // Only button 1, labelled with Text00422, asks StateArenaPVP to reset the
                // cooldown; any other choice just closes the box.
                if (obj == 1)
                {
                    StateArenaPVP.share.OnBtnResetCD(null);
                }

                isPopUp = false;
            });
            return;
        }

        // The peak arena and the normal arena keep their opponent lists in separate cached
        // responses, so the flag is read from the list that matches the current mode.
        if (GameRuntimeData.IsTopArena)
        {
            if (StateArenaPVP.share.peakArenaresponse != null)
            {
                // Looks the opponent up again in the latest list to read a fresh is_battle flag.
                // Find returns null if the id is absent, and the is_battle check is then skipped.
                PlayerContainer oppoinfo = StateArenaPVP.share.peakArenaresponse.player.Find(x => { return x.id == info.id; });
                if (oppoinfo != null && oppoinfo.is_battle > 0)
                {
                    WarningBoxData box = new WarningBoxData
                    {
                        head = MLString.Text00003,
                        body = MLString.Text00423
                    };
                    WidgetStateConfirmBox.Create(StateManager.share, StateManager.share.ngui_2d_root, true, box, delegate(int obj)
                    {
                        // Closing the box returns to the arena main state and refreshes the
                        // opponent list.
                        StateArenaPVP.share.ToStateMain(null);
                        StateArenaPVP.share.OnButtonReflesh(null);
                    });
                    return;
				}
			}
		}
		else
		{
            // Same busy-opponent check as in the peak branch, but against the normal arena list.
            if (StateArenaPVP.share.myresponse != null)
            {
                PlayerContainer oppoinfo = StateArenaPVP.share.myresponse.player.Find(x => { return x.id == info.id; });
                if (oppoinfo != null && oppoinfo.is_battle > 0)
                {
                    WarningBoxData box = new WarningBoxData
                    {
                        head = MLString.Text00003,
                        body = MLString.Text00423
                    };
                    WidgetStateConfirmBox.Create(StateManager.share, StateManager.share.ngui_2d_root, true, box, delegate(int obj)
                    {
                        StateArenaPVP.share.ToStateMain(null);
                        StateArenaPVP.share.OnButtonReflesh(null);
                    });
                    return;
                }
            }
        }

		// The opponent id and BattleStatus are set before the mainUcd check, so they stay set even
		// when no battle starts.
		GameRuntimeData.currentPVP = info.id;
        BattleStatus.SetComputerPVPInfo(info);
        if (mainUcd == null)
        {
            return;
        }
        GameRuntimeData.currentPvpCard = mainUcd;
        Pvp();
    }

    public override void OnLeave()
    {
        // mUIRoot can be unset if OnEnter has not run yet, so the move is guarded.
        if (mUIRoot)
        {
            UnityEngine.Vector3 tmppos = mUIRoot.transform.localPosition;
            tmppos.x = -2000;
            mUIRoot.transform.localPosition = tmppos;
        }
        // Clearing mainUcd means a new CreateUI has to run before the fight button can start a
        // battle.
        mStart = false;
        mainUcd = null;
		m_isshow = false;
    }

    public override void OnUpdate()
    {
    }

    private void OnClickShowEquip()
    {
        tips_enemy_equip.Create(this.mUIRoot.gameObject, StateMainMenu.share, this.muserequiplist);
    }

    private CardBaseInfo mcardinfo;
    /// <summary>
    /// mcardinfo keeps its value between taps. Slots hero_item_0 to hero_item_4 select userCard[0]
    /// to userCard[4].
    /// </summary>
    void OnTips(GameObject go)
    {
        Debug.Log(go.name);
        if (go.name.Equals("hero_item_0"))
        {
            if (info.userCard[0] != null)
            {
                mcardinfo = info.userCard[0];
            }
        }
        else if (go.name.Equals("hero_item_1"))
        {
            if (info.userCard[1] != null)
            {
                mcardinfo = info.userCard[1];
            }
        }
        else if (go.name.Equals("hero_item_2"))
        {
            if (info.userCard[2] != null)
            {
                mcardinfo = info.userCard[2];
            }
        }
        else if (go.name.Equals("hero_item_3"))
        {
            if (info.userCard[3] != null)
            {
                mcardinfo = info.userCard[3];
            }
        }
        else if (go.name.Equals("hero_item_4"))
        {
            if (info.userCard[4] != null)
            {
                mcardinfo = info.userCard[4];
            }
        }
        if (mcardinfo == null)
        {
            return;
        }
        if (mcardinfo != null)
        {
            tips_enemy_equip.mcardinfo = mcardinfo;
        }
        // The equipment tip opens only from the request callback, after GetEquiplist has filled
        // the list.
        this.GetResponse();
    }

    void GetEquiplist(LeadBoardLineupResponse response)
    {    
        // The list is cleared first, so it only holds equipment for the card selected now.
        muserequiplist.Clear();

        foreach (UserEquip item in response.user.equips)
        {
            // Keeps each piece of equipment whose u_card_id matches the selected card's id.
            if (mcardinfo.id == item.u_card_id)
            {
                UserEquipData ued = new UserEquipData(item);
                muserequiplist.Add(ued);
            }
        }
        this.OnClickShowEquip();
    }

    void GetResponse()
    {
        LeadBoardLineupRequest request = new LeadBoardLineupRequest();
        request.user_id = info.id;
        request.kind = 1;// kind = 1  pvp排行榜
        WWWRequest temp = WWWRequestHelper.SendRequest2<LeadBoardLineupRequest, LeadBoardLineupResponse>(WWWURL.getLineup, request,
        delegate(LeadBoardLineupResponse response)
        {
            // Equipment is read from GameRuntimeData.GameUserInfo.userLeadBoardUser, which
            // replaces the user returned in the response before filtering.
            response.user = GameRuntimeData.GameUserInfo.userLeadBoardUser;
            this.GetEquiplist(response);
        });
    }

    #region Pvp

    private void Pvp()
    {
        // Sync data is prepared before the request; OnPvp later calls SyncData only when
        // pvpPlayerProperties is set.
        BattleStatus.InitDataForSync();
        PvpPHPRequest();
    }

    private void PvpPHPRequest()
    {
        BattleCardsPropertyRequest request = new BattleCardsPropertyRequest();
        // The opponent's rank is sent in the bounty_task_id field.
        request.bounty_task_id = info.rank;
		if (GameRuntimeData.IsTopArena)
		{
			// Only the peak arena request carries the opponent's area and uses the
			// "peak_arena_player" type.
			request.area = info.area;
			request.type = "peak_arena_player";
		}
		else
		{
			request.type = "player";
		}
		request.enemy_id = GameRuntimeData.currentPVP;

        // The loading overlay and the panel root are registered with WWWCleaner under its error
        // handling, so a failed request is cleaned up there.
        mLoadingUI = LoadingUI.Create(true);
        WWWCleaner.Get.AddErrorDestroyObject(mLoadingUI.gameObject);
        WWWCleaner.Get.AddErrorVisibleUIObject(this.mUIRoot);

        WWWRequest temp = WWWRequestHelper.SendRequest2<BattleCardsPropertyRequest, BattleCardsPropertyResponse>(WWWURL.getBattleCardsProperty, request,
            response =>
            {
                OnPvp(response);
            });
    }

    void OnPvp(BattleCardsPropertyResponse response)
    {
        if (response == null)
        {
            Debug.LogError("can not parse BattleCardsPropertyRangeResponse");
            return;
        }
        // Status 3 gets the same message and handling as the is_battle check in OnBtnFight.
        if (response.status == 3)
        {
            WarningBoxData box = new WarningBoxData
            {
                head = MLString.Text00003,
                body = MLString.Text00423
            };
            WidgetStateConfirmBox.Create(StateManager.share, StateManager.share.ngui_2d_root, true, box, delegate (int obj) 
            {
                StateArenaPVP.share.ToStateMain(null);
                StateArenaPVP.share.OnButtonReflesh(null);
            });
            return;
        }
        // The response is passed through BattleManager's JsonResponse, and the returned object is
        // what BattleStatus keeps.
        response = BattleManager.share.JsonResponse(response);

        BattleStatus.battleInfo = response;
        if (BattleStatus.pvpPlayerProperties != null)
        {
            BattleStatus.SyncData();
        }

        BattleStatus.battleType = BattleType.Arena;
        GameRuntimeData.currentStage = 9999;

        //是否真实竞技场的机器人赛
        if (BattleStatus.isRealtimePVPRobot)
        {
            // For a robot match in the real-time arena, the user id comes from the response's
            // enemy_id, with area 1 and an empty session.
            BattleStatus.pvpUserData.user_id = response.enemy_id;
            BattleStatus.pvpUserData.user_area = 1;
            BattleStatus.pvpUserData.session = string.Empty;
        }

        // OnLeave is called directly so the panel is hidden and its state cleared before the
        // battle manager takes over.
        OnLeave();
        StateManager.share.ToBattleManager();
    }

    #endregion //Pvp

    public override void OnBackKey(System.Action leftAction = null, System.Action rightAction = null)
    {
        // While a confirm box from OnBtnFight is open, the back key does nothing.
        if (!isPopUp)
        {
            StateArenaPVP.share.ToStateMain(null);
        }
    }
}
