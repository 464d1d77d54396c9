/*
 * Builds and runs the player profile panel. OnEnter loads the ui_widget_userinfo_base prefab and
 * fills the uid, level, experience, stamina countdown, fight point and VIP labels from
 * GameRuntimeData. It also wires the panel's buttons to handlers that open a child widget, open a
 * URL or log out. Create stores the live instance in the static share and OnLeave clears it; the
 * rename widget uses share to call UpdateUI after a successful rename. OnUpdate refreshes the
 * stamina countdown every state update, and OnBackKey lets open child widgets take the back key
 * before this panel closes.
 */
using System;
using UnityEngine;
using Card2pb;

public class WidgetStateUserInfoBase : WidgetState
{
	public const int BackKey = 0;
	private UILabel label_power_recover;
    private UILabel label_language_change;
    private GameObject languageButton;
    /// <summary>
    /// Holds the open instance between Create and OnLeave and is null otherwise; other widgets
    /// check it before calling UpdateUI.
    /// </summary>
    public static WidgetStateUserInfoBase share = null;
    private ui_widget_userinfo_base ui;
    /// <summary>
    /// True only while the logout confirmation dialog is up; OnBackKey ignores the key then, so the
    /// panel is not closed behind the dialog.
    /// </summary>
    private bool isLogout = false;

    public static WidgetStateUserInfoBase Create(
		SceneState state_parent,
		GameObject ui_parent,
		bool mask_exsit = false, object data = null, System.Action<int> action_destroy_me = null, 
        bool _isBackKey = false)
	{
		share = WidgetState.CreateWidget<WidgetStateUserInfoBase>(
				state_parent, ui_parent, data,action_destroy_me);
        // Only when _isBackKey is true is the back key routed to OnBackKey; otherwise the panel
        // closes only through its buttons.
        if(_isBackKey)
        {
				WidgetStateBackKey.Attach(share.gameObject,share.OnBackKey);
		}
		return share;
	}

    public override void OnEnter()
    {
        CreateUIRoot("ui_new/ui_widget_userinfo_base");
      
        ui = mUIRoot.GetComponent<ui_widget_userinfo_base>();

        GameObject ngui_obj = null;
        //uid
        ngui_obj = GenericHelper.FindChildByName(mUIRoot, "uid", true);
        // If the localized template throws in String.Format or gives an empty string, the
        // UserInfoId template is used instead, so a malformed or empty template still shows the
        // id.
        if (ngui_obj != null)
        {
            UILabel l = ngui_obj.GetComponent<UILabel>();
            l.text = string.Empty;
            string label_text = MLString.ui_widget_userinfo_base_uid;
            try
            {
                l.text = String.Format(label_text, GameRuntimeData.userinfo.id);
            }
            catch
            {
                l.text = string.Empty;
            }

            if (string.IsNullOrEmpty(l.text))
            {
                l.text = string.Format(MLString.UserInfoId, GameRuntimeData.userinfo.id);
            }
            ngui_obj.SetActive(true);
        }

        //关闭
        ngui_obj = GenericHelper.FindChildByName(mUIRoot, "btn_close",false);
        GenericHelper.NGUIOnClickSound(ngui_obj, OnButConfirm);


        // 帮助
        ngui_obj = GenericHelper.FindChildByName(mUIRoot, "btn_help", true);
        if (ngui_obj != null)
        {
            UIButton ngui_btn = ngui_obj.GetComponent<UIButton>();
            if (ngui_btn != null)
            {
                // Unlike the other buttons, this one is hooked by method name through an
                // EventDelegate, so renaming OnOpenHelp breaks the help button without a compile
                // error.
                ngui_btn.onClick.Add(new EventDelegate(this, "OnOpenHelp"));
            }
        }

        // 牛丸转移
        ngui_obj = GenericHelper.FindChildByName(mUIRoot, "btn_takeover");

		GenericHelper.NGUIOnClickSound(ngui_obj, OnOpenMigration);

		ngui_obj = GenericHelper.FindChildByName(mUIRoot, "btn_achieve",false);
		UIButton btn_achieve = ngui_obj.GetComponent<UIButton>();
		// The achievements button is shown but disabled, and no click handler is attached to it.
		btn_achieve.isEnabled = false;

        //登出
        ngui_obj = GenericHelper.FindChildByName(mUIRoot, "but_logout",false);
        GenericHelper.NGUIOnClickSound(ngui_obj, OnButLogout);

        //客服中心
        GenericHelper.NGUIOnClickSound(ui.but_contact.gameObject, OnContact);

        ngui_obj = GenericHelper.FindChildByName(mUIRoot, "btn_lobi");
        GenericHelper.NGUIOnClickSound(ngui_obj, OnButLobi);

        //角色等级
        UILabel label_lv = GenericHelper.FindChildWidgetByName<UILabel>(mUIRoot, "label_lv",false);
        label_lv.text = MLString.Text00523 + GameRuntimeData.userinfo.level;

        UILabel labelExp = GenericHelper.FindChildWidgetByName<UILabel>(mUIRoot, "lable_exp_n",false);
        // need_exp comes from the level table for the current level, and a 0 there makes the label
        // show Text00524 instead of a ratio. For example, exp 50 with need_exp 200 gives "50/200"
        // and a bar value of 0.25.
        Card2pb.UserLevel user_level = GameInfoDatabase.FindUserLevel(GameRuntimeData.userinfo.level);
        int need_exp = user_level.need_exp;
        if (need_exp != 0)
            labelExp.text = GameRuntimeData.userinfo.exp + "/" + need_exp;
        else
            labelExp.text = MLString.Text00524;

        GameObject progressBar = GenericHelper.FindChildByName(mUIRoot, "lable_exp_bar",false);
        UIProgressBar bar = progressBar.GetComponent<UIProgressBar>();
        bar.value = (float)GameRuntimeData.userinfo.exp / (float)need_exp;


        // 体力 
        this.label_power_recover = GenericHelper.FindChildWidgetByName<UILabel>(mUIRoot, "label_power_recover",true);
        //体力恢复倒计时
        UpdateActionPoint();

        //战力计算
        UILabel lable_fight_point = GenericHelper.FindChildWidgetByName<UILabel>(mUIRoot, "fightpoint_label", false);
        lable_fight_point.text = "" + CaculateFightpoint();






        // Vip
         UISprite sprite_vip = GenericHelper.FindChildWidgetByName<UISprite>(mUIRoot, "Sprite_vip", false);
         UILabel label_vip = GenericHelper.FindChildWidgetByName<UILabel>(
             sprite_vip.gameObject, "label_vip", false);

        int vip_level = GameRuntimeData.userinfo.vip;

        // The sprite's own alpha is zeroed in both branches; when enable_vip is 0, the whole
        // sprite object is deactivated instead of getting the VIP text.
        sprite_vip.alpha = 0;

        if (GameInfoDatabase.gameinfoConfig.baseConfig.enable_vip == 0)
        {
            // 禁止VIP系统
            sprite_vip.gameObject.SetActive(false);
        }
        else
        {
            label_vip.text = string.Format("VIP : {0}", vip_level);
		}

        // UpdateUI fills the avatar, nickname and title; it is public so the rename widget can run
        // it again.
        UpdateUI();

        // 设置
        GenericHelper.NGUIOnClickSound(mUIRoot, "but_system", OnButSystem);

        // 称号
        GenericHelper.NGUIOnClickSound(mUIRoot, "but_title", OnButTitle);


        // 绑定
        GameObject but_binding = GenericHelper.FindChildByName(mUIRoot, "but_binding", false);

        // Binding depends on three things: the platform's NeedBind flag, the third-party type (the
        // fenvevia type opens the separate bind widget), and whether the account is already bound.
        if (PlatformFactory.getPlatformHelper().NeedBind==true)
        {
            if (Config.Get().ThirdParty != ThirdPartyType.fenvevia)
            {
                // An already bound account gets the ann2 sprite and a disabled button with no
                // handler; an unbound one gets ann1 and opens TStateBinding.
                if (GameRuntimeData.isBinding)
                {
                    ////已经绑定账号
                    UISprite tempyijingspris = but_binding.transform.Find("Background").GetComponent<UISprite>();
                    tempyijingspris.spriteName = "new_all_zr_ann2";
                    but_binding.GetComponent<UIButton>().enabled = false;
                }
                else
                {
                    UISprite tempyijingspris = but_binding.transform.Find("Background").GetComponent<UISprite>();
                    tempyijingspris.spriteName = "new_all_zr_ann1";
                    but_binding.GetComponent<UIButton>().enabled = true;
                    GenericHelper.NGUIOnClickSound(mUIRoot, "but_binding", OnButBinding);
                }

            }
            else
            {
                // For fenvevia the button stays clickable and opens WidgetStateUserInfoBind,
                // whatever isBinding says.
                UISprite tempyijingspris = but_binding.transform.Find("Background").GetComponent<UISprite>();
                tempyijingspris.spriteName = "new_all_zr_ann1";
                but_binding.GetComponent<UIButton>().enabled = true;
                GenericHelper.NGUIOnClickSound(mUIRoot, "but_binding", OnButFbBind);
            }
        }
        else
        {
			but_binding.SetActive(false);
        }

        // With NeedCenter the center button replaces the binding button, even if the branch above
        // just enabled it.
        if(PlatformFactory.getPlatformHelper().NeedCenter)
        {
            GameObject center = GenericHelper.FindChildByName(mUIRoot, "but_center", true);
            center.SetActive(true);
			but_binding.SetActive(false);
            // 设置卡牌开发中心
            GenericHelper.NGUIOnClickSound(mUIRoot, "but_center", OnButCenter);
        }

        // 改名
		GenericHelper.NGUIOnClickSound(mUIRoot, "btn_change_nickname", (GameObject g) =>
		{
			ShowChangeName();
		});

        GenericHelper.NGUIOnClickSound(mUIRoot, "btn_change_icon", (GameObject g) =>
		{
			ShowChangeIcon();
		});

        languageButton = GenericHelper.FindChildByName(mUIRoot, "btn_change_language",false);
        GenericHelper.NGUIOnClickSound(mUIRoot, "btn_change_language", OnLanguageChange);
        label_language_change = languageButton.transform.Find("Label").GetComponent<UILabel>();
        // The toggle is shown only for en and tc; every other language hides the button, so
        // OnLanguageChange can only start from one of those two.
        if(Config.Get().Language == LanguageType.en)
        {
            label_language_change.text = MLString.Language_Change;
        }
        else if(Config.Get().Language == LanguageType.tc)
        {
            label_language_change.text = MLString.Language_Change;
        }
        else
        {
            languageButton.SetActive(false);
        }

		// TestHide is checked last, so it hides the binding button regardless of the platform
		// branches above.
		if(Config.Get().TestHide)
		{
			but_binding.SetActive(false);
		}
    }

    private void OnButLobi(GameObject go)
    {
        Lobi.officialCommunityHandler();
    }

	private void OnOpenAchieve(GameObject go)
	{
	}

    /// <summary>
    /// Flips the stored language between en and tc, turning any language other than en into en. It
    /// then reloads the string table, skill descriptions and enemy chat, closes this panel, logs
    /// out and goes back through GotoEnterGame.
    /// </summary>
    private void OnLanguageChange(GameObject go)
    {
        if (Config.Get().Language == LanguageType.en)
        {
			// The preference is written before the reloads below run.
			PlayerPrefs.SetString("Language", "tc");
            edStr.CreateInst();

            SkillConfigInfo.Share().ReLoadAllSkillDesc();

            EnemyChat.Init();
            label_language_change.text = MLString.Language_Change;
        }
        else
        {
			PlayerPrefs.SetString("Language", "en");

            edStr.CreateInst();

            SkillConfigInfo.Share().ReLoadAllSkillDesc();

            EnemyChat.Init();
            label_language_change.text = MLString.Language_Change;
        }

        this.DestroyMe();
        StateManager.share.ToLogout();
        StateStartup.share.GotoEnterGame();
    }


    /// <summary>
    /// Opens the support page with the user id, platform name and app version as query parameters;
    /// it returns without doing anything if the game config or its baseConfig is not loaded.
    /// </summary>
    private void OnContact(GameObject go)
    {
        if (GameInfoDatabase.gameinfoConfig == null)
            return;
        if(GameInfoDatabase.gameinfoConfig.baseConfig == null)
            return;

        string url = GameInfoDatabase.gameinfoConfig.baseConfig.customer_service_mail_url;
        int uid = GameRuntimeData.uid;
        string platform = Config.Get().Platform.ToString(); 
        string version = WWW.EscapeURL(NativeVersion.getVersion());
        // Dots left after escaping are encoded by hand, so version 1.2.3 becomes 1%2e2%2e3 in the
        // app_v parameter.
        version = version.Replace(".", "%2e");

        // user_id takes GameRuntimeData.uid, not the userinfo.id shown in the uid label.
        string str = string.Format("{0}?user_id={1}&platform={2}&app_v={3}", url, GameRuntimeData.uid, platform, version);
        Application.OpenURL(str);

    }

    /// <summary>
    /// Adds up the fight point of each card in the storyline lineup. Positions that IsServant
    /// accepts count the card's ServantFightPoint and other positions count FightPoint; lineup ids
    /// with no matching user card are skipped, and an empty lineup gives 0. For example, a card
    /// with FightPoint 1200 plus a servant with ServantFightPoint 300 gives 1500.
    /// </summary>
    private int CaculateFightpoint()
    {
        int totalFightpoint = 0;
        foreach(Card2pb.Lineup lineup in  GameRuntimeData.userinfo.storyline )
        {  
           UserCardData ud = GameRuntimeData.FindUserCard(lineup.id);
           if (ud != null)
            {if (GameRuntimeData.IsServant(lineup.position))
                {
                totalFightpoint += ud.ServantFightPoint;
                }
                else
                {
                totalFightpoint += ud.FightPoint;
                }
            }
        }
        return totalFightpoint;
    }


	/// <summary>
	/// Both child widgets are created with the back-key flag set, so they take the back key
	/// themselves, and OnBackKey here ignores the key while either is open.
	/// </summary>
	public void ShowChangeName()
	{
		WidgetStateUserInfoName.Create(
			this,
			uiParent,
			true,
			null,
			null,true);
	}

	public void ShowChangeIcon()
	{
		WidgetStateUserInfoIcon.Create(
			this,
			uiParent,
			true,
			null,
			null,true);
	}

    public void OnButFbBind(GameObject go)
    {
        WidgetStateUserInfoBind.Create(this, uiParent, true, null, null);
    }

    /// <summary>
    /// Rebuilds the avatar, nickname and title from GameRuntimeData; the rename widget calls it
    /// through share after the server accepts a new name.
    /// </summary>
    public void UpdateUI()
    {
        // 设置头像
        UITexture icon = GenericHelper.FindChildWidgetByName<UITexture>(mUIRoot, "icon",false);
        HttpIconManager.Get().LoadIcon(icon, GameRuntimeData.userinfo.head);

        UILabel label_nickname = GenericHelper.FindChildWidgetByName<UILabel>(
            mUIRoot, "label_nickname",false);
        label_nickname.text = GameRuntimeData.userinfo.nickname;



        // 设置称号
        ui.texture_title.gameObject.SetActive(false);
        // The title image is hidden first and shown only when draw5 is positive and names a title
        // in the database, loaded from activity/<img>.
        if (GameRuntimeData.userinfo.draw5 > 0)
        {
            Card2pb.Title t = GameInfoDatabase.FindTitle(GameRuntimeData.userinfo.draw5);
            if (t != null)
            {
                ui.texture_title.gameObject.SetActive(true);
                string image_path = string.Format("activity/{0}", t.img);
                ui.texture_title.mainTexture = ResManager.LoadTexture(image_path);
            }
        }
    }

    /// <summary>
    /// Clearing share keeps other widgets from calling UpdateUI on this panel after it has left;
    /// the backpack state is flagged so it refreshes its namecard.
    /// </summary>
    public override void OnLeave ()
    {
        share = null;

        if (mUIRoot != null)
            GameObject.Destroy(mUIRoot);

		if (StateBackpack.share != null)
			StateBackpack.share.toUpdateNamecard = true;
    }

    public override void OnUpdate()
    {
        this.Update();
    }

    void Update()
    {
        UpdateActionPoint();
    }

    /// <summary>
    /// Shows the remaining recovery time as hh:mm:ss from action_point_colling seconds, so 3725
    /// becomes 01:02:05. TimeSpan.Hours leaves out whole days, so 90000 reads 01:00:00. At 0 or
    /// below the label shows Text00528 instead.
    /// </summary>
    void UpdateActionPoint()
    {
        int point = GameRuntimeData.userinfo.action_point;
        int max_point = GameConfig.GetMaxActionPoint(GameRuntimeData.userinfo.level);
        if (GameRuntimeData.userinfo.action_point_colling > 0)
        {
            int value = GameRuntimeData.userinfo.action_point_colling;
            TimeSpan t = new TimeSpan(0, 0, value);
            string recover_tip = string.Format("{0:D2}:{1:D2}:{2:D2}", t.Hours, t.Minutes, t.Seconds);
            // label_power_recover can be null, so each write to it is guarded.
            if (label_power_recover != null)
                label_power_recover.text = MLString.Text00527 + recover_tip;
        }
        else
        {
            string recover_tip = MLString.Text00528;
            if (label_power_recover != null)
                label_power_recover.text = recover_tip;
        }
    }



    /// <summary>
    /// Closes the panel and, if the main stage exists, asks it to show the hero again.
    /// </summary>
    void OnButConfirm(GameObject go)
    {
        DestroyMe();

        //ShowHero
        if (StateMainStage.share != null)
        {
            StateMainStage.share.ShowHero();
        }
    }

    void OnOpenHelp(GameObject go)
    {
        WidgetStateHelp.CreateByPrefab(this, "help_main", null, null);
    }

	void OnOpenMigration(GameObject go)
	{
		WidgetStateMigrationData.Create(this, null);
	}

    void OnButSystem(GameObject go)
    {
        WidgetStateSystem.Create(this, uiParent, true);
    }

    void OnButTitle(GameObject go)
    {
        WidgetStateTitle.Create(this, uiParent, true);
    }

    /// <summary>
    /// Hides this panel's NGUI objects while the binding flow runs; the completion callback makes
    /// them visible and enabled again, whatever its argument.
    /// </summary>
    void OnButBinding(GameObject go)
    {
        GenericHelper.SetVisibleNGUIObjs(mUIRoot, false);
        TStateBinding.Create(null, null, n =>
        {
            GenericHelper.SetVisibleNGUIObjs(mUIRoot, true);
            GenericHelper.SetEnableNGUIObjs(mUIRoot, true);
        });

    }


    /// <summary>
    /// The panel is destroyed before control passes to the platform's user center.
    /// </summary>
    void OnButCenter(GameObject go)
    {
        DestroyMe();
        PlatformFactory.getPlatformHelper().EnterUserCenter();
	}

    /// <summary>
    /// isLogout stays true until one of the three dialog callbacks runs, and each callback resets
    /// it. Only the second callback also closes the panel, clears the guide and returns to the
    /// title state.
    /// </summary>
    void OnButLogout(GameObject go)
    {
        isLogout = true;
        MessageBoxMgr.instance.PopDialog(
            MLString.Text00489,
            MLString.Text00490,
            MLString.Text_QuXiao,
            MLString.Text_QueDing,
            () =>
            {
                isLogout = false;
            },
        () =>
        {
            DestroyMe();
            GuideManager.ToNull();
            isLogout = false;
            StateManager.share.goTitle() ;
        },
        () =>
        {
            isLogout = false;
        }    
        );    
    }

    /// <summary>
    /// Handles the back key innermost first. An open migration or system widget gets the key and
    /// this panel stays; an open icon or name widget swallows it, since those have their own
    /// back-key hookup; during the logout dialog the key is ignored. The panel closes only when
    /// none of these apply.
    /// </summary>
    public override void OnBackKey(System.Action leftAction = null,System.Action rightAction = null)
    {
        if (WidgetStateMigrationData.share != null)
        {
            WidgetStateMigrationData.share.OnBackKey(null, null);
            return;
		}

        if (WidgetStateSystem.share != null)
        {
            WidgetStateSystem.share.OnBackKey(null, null);
            return;
        }

        if (WidgetStateUserInfoIcon.share != null)
        {
            return;
        }

        if (WidgetStateUserInfoName.share != null)
        {
            return;
        }

        if (isLogout)
            return;

        eventid = 0; // 防止误点
        this.DestroyMe();
    }
}
