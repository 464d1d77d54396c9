/*
 * Runs the union war entry screen. The UI and hero model are built once; each entry requests
 * sociaty battle data, fills the contribution and ranking-time texts, and checks for a reward
 * hint. Both the response and OnUpdate watch for a sociaty_id of 0 and show the union_fired popup,
 * with StateUnionLobby.share.isfired keeping it to one popup. The battlefield button depends on
 * construct, which the response stores.
 */
using System;
using UnityEngine;
using Card2pb;
using DG.Tweening;


public class StateUnionWarEntry : BaseState2
{
	public ui_newunionwar_entry UI { get; set; }

	private WidgetsNewUnionWarRank randWnd;

	private WidgetsNewUnionWarReward rewardWnd;

	/// <summary>
	/// Taken from the newSociatyBattle response and read by OnGotoBattleField; it stays 0 until the
	/// first response arrives.
	/// </summary>
	private int construct;

	public override void OnEnter()
	{
		if (uiroot == null)
		{
			CreateUIRoot("ui_newunionwar/ui_newunionwar_entry");

			UI = uiroot.GetComponent<ui_newunionwar_entry>();

			//创建模型立绘
			CreateHeroImage();

			GenericHelper.NGUIOnClickSound(UI.but_back.gameObject, OnBack);
			GenericHelper.NGUIOnClickSound(UI.btn_unionwarrank.gameObject, OnRank);
			GenericHelper.NGUIOnClickSound(UI.btn_treasurebox.gameObject, OnReward);
			GenericHelper.NGUIOnClickSound(UI.btn_enterbattle.gameObject, OnGotoBattleField);
			GenericHelper.NGUIOnClickSound(UI.btn_rule.gameObject, OnBtnRule);
			GenericHelper.NGUIOnClickSound(UI.btn_chat.gameObject, OnChat);
		}

		UI.gameObject.SetActive(true);
		// Both panels stay hidden until the response fills them, then they slide in.
		UI.sprite_gongxiandu.gameObject.SetActive(false);
		UI.sprite_inform.gameObject.SetActive(false);

		WWWRequestHelper.SendRequest2<newSociatyBattleResponse>(WWWURL.newSociatyBattle, (newSociatyBattleResponse res) =>
		{
			if (GameRuntimeData.GameUserInfo.userInfo.sociaty_id == 0)
			{
				// isfired lets only one popup appear, whether it is triggered here or by OnUpdate.
				if (!StateUnionLobby.share.isfired)
				{
					StateUnionLobby.share.isfired = true;
					TopbarPanel.PopupTip(string.Empty, MLString.union_fired, () =>
					{
						StateUnionLobby.share.Back2MainMenu();
					});
				}
				return;
			}
			construct = res.construct;
			int construcTotal = GameInfoDatabase.gameinfoConfig.sociatyBattleConfig.construct;
			// Shows used against total, for example 3 of 10.
			UI.mltext_challenge_time.text = string.Format(edStr.Inst.GetStr("ui_newunionwar_entry_mltext_challenge_time"), construct, construcTotal);

			DateTime displayTime = NewUnionWarHelper.DisplayTime();

			UI.mltext_jinrigerenpaiming.text = string.Format(edStr.Inst.GetStr("ui_newunionwar_entry_mltext_JinRiGeRenPaiMing"), displayTime.Hour, displayTime.Minute);
			UI.sprite_gongxiandu.gameObject.SetActive(true);
			UI.sprite_gongxiandu.transform.DOLocalMoveX(-50, 1).From().SetRelative();
			UI.sprite_inform.gameObject.SetActive(true);
			UI.sprite_inform.transform.DOLocalMoveX(50, 1).From().SetRelative();
		});

		UI.sprite_hint1.gameObject.SetActive(false);
		rewardWnd = WidgetsNewUnionWarReward.Instance;
		// The hint, hidden just above, is shown only if the asynchronous check reports a reward.
		rewardWnd.HasReward((bool b) =>
		{
			if (b)
			{
				UI.sprite_hint1.gameObject.SetActive(true);
				ShowHideHint hint = ShowHideHint.Attach(UI.sprite_hint1.gameObject);
				hint.Apply();
			}
		});
	}

	public override void OnLeave()
	{
		if (UI != null)
			UI.gameObject.SetActive(false);
	}

	public override void OnUpdate()
	{
		// Once the popup has been raised, no further checks run.
		if (StateUnionLobby.share.isfired)
		{
			return;
		}
		if (GameRuntimeData.GameUserInfo.userInfo.sociaty_id == 0)
		{
			StateUnionLobby.share.isfired = true;
			TopbarPanel.PopupTip(string.Empty, MLString.union_fired, () =>
			{
				StateUnionLobby.share.Back2MainMenu();
			});
			return;
		}
	}

	void OnBack(GameObject go)
	{
		StateUnionLobby.share.ToNull();
		StateUnionLobby.share.Show();
	}

	void OnGotoBattleField(GameObject go)
	{
		bool meetTheCondition = NewUnionWarHelper.MeetTheCondition(construct);
		// Branches in order: no match with the condition met sends updateNewBattle status 0 and
		// shows guild_direct_win; the condition met within the time range opens the battlefield;
		// otherwise a message is picked by condition and pairIndex.
		if (NewUnionWarHelper.IsNoMatch() && NewUnionWarHelper.MeetTheCondition(construct))
		{
			updateNewBattleRequest request = new updateNewBattleRequest();
			request.status = 0;
			WWWRequestHelper.SendRequest2<updateNewBattleRequest, updateNewBattleResponse>(WWWURL.updateNewBattle, request, (updateNewBattleResponse res) =>
			{
				if (this != null)
				{
					WarningBoxData data = new WarningBoxData();
					// Copies the second button's text into the first.
					data.Button1String = data.Button2String;
					data.body = string.Format(MLString.guild_direct_win);

					TStateWarningBox.Create(data);
				}
			});
		}
		else if (meetTheCondition && NewUnionWarHelper.IsInTimeRange())
		{
			Owner.ChangeState2<StateUnionWarBattleField>();
		}
		else
		{
			WarningBoxData data = new WarningBoxData();
			data.Button1String = data.Button2String;
			if (meetTheCondition)
			{
				DateTime displayTime = NewUnionWarHelper.DisplayTime();
				data.body = string.Format(MLString.guild_not_right_time, displayTime.Hour, displayTime.Minute);
			}
			else
			{
				if (GameRuntimeData.GameUserInfo.userSociatyBattle.mySociaty.pairIndex == 0)
				{
					data.body = MLString.guild_no_battle_field;
				}
				else
				{
					data.body = MLString.guild_not_meet_condition;
				}
			}
			TStateWarningBox.Create(data);
		}
	}

	void OnRank(GameObject go)
	{
		// Kept so Release can destroy the window.
		randWnd = WidgetsNewUnionWarRank.Instance.Show();
	}

	void OnReward(GameObject go)
	{
		 // The window reports whether a hint should remain, and the red dot is toggled to match.
		 rewardWnd = WidgetsNewUnionWarReward.Instance.Show((bool ishint) =>
			{
				if (ishint)
				{
					UI.sprite_hint1.gameObject.SetActive(true);
					ShowHideHint hint = ShowHideHint.Attach(UI.sprite_hint1.gameObject);
					hint.Apply();
				}
				else
				{
					UI.sprite_hint1.gameObject.SetActive(false);
				}
			});
	}

	/// <summary>
	/// Destroys the rank and reward widgets this state opened, as well as the base resources.
	/// </summary>
	public override void Release()
	{
		base.Release();
		if (randWnd != null)
            randWnd.DestroyMe();
        if (rewardWnd != null)
            rewardWnd.DestroyMe();
    }

	void OnBtnRule(GameObject go)
	{
		WidgetStateHelp.Create(null, MLString.guildwar_text_help);
	}

	//聊天
	void OnChat(GameObject go)
	{
		ChatPanelNew.Share.Show(ChatPanelNew.Channel.Union);
	}

    public void HideHero()
    {
        if (mHeroImage != null)
        {
            mHeroImage.Hide();
        }
    }

    public void ShowHero()
    {
        if (mHeroImage)
        {
            mHeroImage.Show();
        }
    }

    private string mHeroModelName;
    public HeroImage mHeroImage;

    private bool isHeroImageChanging = false;
    private int nowHeroNum = 0;

    /// <summary>
    /// Reuses or adds a HeroImage on the pivot and loads card 10012's model. The "Chara" child is
    /// then placed at x -1.77 with a fixed scale.
    /// </summary>
    private void CreateHeroImage()
    {
        mHeroImage = UI.pgo_pivot.GetComponent<HeroImage>();
        if (mHeroImage == null)
        {
            mHeroImage = UI.pgo_pivot.AddComponent<HeroImage>();
        }
        UserCardData ud = GameRuntimeData.FindUserCard(GameRuntimeData.userinfo.storyline[0].id);
        Card d = GameInfoDatabase.FindCard(10012);
        mHeroModelName = d.model;
        mHeroImage.type = HeroImage.Type.ANIMATION;
        mHeroImage.assetLoadedCallback = OnHeroAssetLoaded;
        mHeroImage.Init(UI.pgo_pivot, mHeroModelName, true, 1.0f, "_home", true, 3005);
        Transform ch = mHeroImage.transform.Find("Chara");
        Vector3 p = ch.transform.localPosition;
        p.x = -1.77f;
        ch.transform.localPosition = p;
        ch.transform.localScale = new Vector3(0.006238366f, 0.006238366f, 1f);
    }

    private void OnHeroAssetLoaded()
    {
        // Cleared so this setup runs only once per load.
        mHeroImage.assetLoadedCallback = null;
        Transform ch = mHeroImage.transform.Find("Chara");

        ParticleSystem[] arrs = ch.GetComponentsInChildren<ParticleSystem>(true);
        foreach (var v in arrs)
        {
            // Render queue 2999 is set on every particle renderer under "Chara", including
            // inactive ones.
            v.GetComponent<Renderer>().material.renderQueue = 2999;
        }
    }
}
