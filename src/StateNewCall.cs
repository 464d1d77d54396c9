/*
 * Runs a prize-wheel draw screen with twelve card slots. Entering builds the UI, wires the
 * buttons, sets the event countdown and requests the slot list from the server. A draw sends a
 * request, and its response starts a highlight that OnUpdate steps around the slots, slowing down
 * until it stops on the server's position. ShowReward then shows the prize, either in a RewardShow
 * panel or by switching to StateGetCard. Tapping a card slot opens a hero panel with a 3D model,
 * which OnUpdate animates and lets the player turn by touch. The static sComeFrom and mCallType
 * and the cached list response carry the mode across entries.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Collections;

/// <summary>
/// Scene state whose instance is exposed through share. OnEnter sets that reference and builds the
/// UI before Init, because Init reads ui.
/// </summary>
public class StateNewCall : SceneState {
	/// <summary>
	/// Its integer value is sent as the request type, so active sends 3 unless mine-battle mode
	/// replaces it.
	/// </summary>
	public enum CallType
	{
		none,
		active = 3
	};
	/// <summary>
	/// minebattle switches token sprites, refresh price index and request types to the mine
	/// variants and skips the event countdown. It is reset to none only by the back button.
	/// </summary>
	public enum ComeFrom
	{
		none,
		minebattle
	};
	public static ComeFrom sComeFrom = ComeFrom.none;
	/// <summary>
	/// Static, so it survives leaving the screen. It stays none until OnBtnActivecall sets active,
	/// and ReInit calls that on every entry.
	/// </summary>
	private static CallType mCallType = CallType.none;
	/// <summary>
	/// Cached slot list for active mode. Init clears it before ReInit so every entry fetches a
	/// fresh list.
	/// </summary>
	private static Card2pb.getDrawListResponse mGetListResponse_activecall;
	
	/// <summary>
	/// Items and fxs are parallel lists: fxs[i] is the Sprite_light child of Items[i], and the spin
	/// lights fxs by slot index.
	/// </summary>
	private List<GameObject> Items;
	private List<GameObject> fxs;
	/// <summary>
	/// Set to Items.Count, which is 12 after Init. It is the modulus that wraps the spin index back
	/// to 0.
	/// </summary>
	private int itemnum;
	
	/// <summary>
	/// Set true in DrawCard before the request goes out.
	/// </summary>
	private bool waitresponse = false;
	
	/// <summary>
	/// Slot that is lit now. It is not reset between draws, so each spin starts where the last one
	/// stopped.
	/// </summary>
	private int curitemindex;
	private int targetitemindex;
	/// <summary>
	/// passitems counts steps taken in the current spin, and the spin stops when it equals
	/// stopindex.
	/// </summary>
	private int passitems;
	private int stopindex;
	public enum Turnstate
	{
		none,
		quest,
		turn,
		stop
	}
	/// <summary>
	/// Only the turn value advances the highlight in OnUpdate.
	/// </summary>
	private Turnstate turnstate;
	/// <summary>
	/// turntime gathers frame time; turnpertime is the delay before the next step and grows by
	/// turnpertimeadd after each step, which slows the wheel.
	/// </summary>
	private float turntime;
	private float turnpertime;
	private float turnpertimeadd = 0.003f;
	
	/// <summary>
	/// Reward list from the last successful draw response, read by ShowReward.
	/// </summary>
	private List<Card2pb.RandReward> TargetReward;
	private UILabel Label_refreshtime;

	/// <summary>
	/// Seconds left in the event. Zero blocks DrawCard and the non-mine refresh with a finished
	/// message.
	/// </summary>
	private readonly CountdownTimer active_colling_countdown_timer = new CountdownTimer();
	public int active_colling { get { return active_colling_countdown_timer.Seconds; } set { active_colling_countdown_timer.Seconds = value; } }
	private UILabel freetime_active;
	private GameObject hintactive;
	private GameObject hintbuyone;
	
	private TopbarPanel m_topbar;
	private WidgetStateTopbar m_widget_topbar;
	private CommonTip mTip;
	
	private int showrewardstate = 0;
	
	/// <summary>
	/// Created on first use by OnShowRewardCardInfo or setHero, then hidden and shown again rather
	/// than rebuilt.
	/// </summary>
	private GameObject heropanel;
	private GameObject pivot;
	private GameObject model;
	/// <summary>
	/// Gate for the model animation loop: OnUpdate starts UpdateModelDefaultAnimation only while it
	/// is true, and the coroutine sets it false at its start.
	/// </summary>
	private bool IsFinishAni;
	
	/// <summary>
	/// One-based skill slot (1 to 4) shown in the hero panel. It persists across panels.
	/// </summary>
	private int curskill = 1;
	/// <summary>
	/// Set true once setHero builds a model. HideModel does not clear it, so the touch and
	/// animation code check model for null.
	/// </summary>
	private bool IsModelLoad;
	private string speakName;
	private float m_anitimer = 3;
	private Animation m_animation;
	/// <summary>
	/// isHitModel holds while a touch that began on the model lasts. m_isRotateModel records that
	/// such a touch happened, so its release plays a random clip.
	/// </summary>
	private bool isHitModel = false;
	private bool m_isRotateModel = false;
	
	#region State Logic
	public override void OnEnter()
	{
		mShare = this;
		CreateUI();
		Init();
	}
	
	/// <summary>
	/// ui is cleared so colling_countdown, which checks ui for null, stops writing labels after
	/// leaving.
	/// </summary>
	public override void OnLeave()
	{
		base.OnLeave();
		ui = null;
	}
	#endregion
	
	/// <summary>
	/// A second finger returns before anything runs, so the spin, the model and the countdown all
	/// pause during multi-touch.
	/// </summary>
	public override void OnUpdate ()
	{
		if(Input.touchCount > 1) return;
		
		if(current) current.OnUpdate();
		// Advances at most one slot per frame. The leftover time is carried over rather than
		// dropped. For a single draw the delay starts at 0.01 s and grows by 0.003 s per step, so
		// after 10 steps it is 0.04 s.
		if (turnstate == Turnstate.turn) {
			this.turntime += Time.deltaTime;
			if(turntime >= turnpertime)
			{
				fxs[curitemindex].SetActive(false);
				
				this.curitemindex ++;
				curitemindex %= itemnum;
				
				fxs[curitemindex].SetActive(true);
				
				turntime -= turnpertime;
				turnpertime += turnpertimeadd;
				passitems ++ ;
				// Reached once per spin. Setting stop ends the stepping before ShowReward runs.
				if(passitems == stopindex)
				{
					turnstate = Turnstate.stop;
					showrewardstate = 0;
					ShowReward();
				}
			}
			
		}
		
		// Only after setHero has built a model, and only while the previous animation cycle is
		// done, does a new cycle start.
		if(IsModelLoad)
		{
			if(IsFinishAni)
			{
				StartCoroutine(UpdateModelDefaultAnimation());
			}
			UpdateTouchPlayer();
		}
		
		colling_countdown();
	}
	/// <summary>
	/// Splits active_colling into days, hours, minutes and seconds for the event label. For
	/// example, 90061 s gives 1 day, 1 hour, 1 minute and 1 second.
	/// </summary>
	private void colling_countdown()
	{
		if(mCallType == CallType.none)
			return;
			
		switch (mCallType) {
		case CallType.active:
			break;
		default:
			break;

		}
		int seconds_colling_active = active_colling;
		int a_days = seconds_colling_active / (24 * 60 * 60);
		int a_hours = seconds_colling_active % (24 * 60 * 60) / (60 * 60);
		int a_minutes = (seconds_colling_active % (60 * 60)) / 60;
		int a_seconds = (seconds_colling_active % 60);
		if(ui != null) {
			ui.label_active_time.text = string.Format(MLString.newcallendtime1, a_days, a_hours, a_minutes, a_seconds);
		}
	}
	
	/// <summary>
	/// Wires buttons, fills the slot lists, applies mine-battle styling, creates the top bar, then
	/// runs ReInit. ReInit needs Items, fxs and ui to be ready, so it must come last.
	/// </summary>
	private void Init()
	{
		GenericHelper.NGUIOnClickSound(ui.btn_back.gameObject, OnBtnBack);
		GenericHelper.NGUIOnClickSound(ui.btn_call_help.gameObject, OnBtnHelp);
		ui.pgo_help.SetActive(false);
		
		GenericHelper.NGUIOnClickSound(ui.btn_gold_activecall.gameObject, OnBtnActivecall);
		
		GenericHelper.NGUIOnClickSound(ui.btn_buy_one.gameObject, OnBtnBuyOne);
		GenericHelper.NGUIOnClickSound(ui.btn_buy_refresh.gameObject, OnBtnBuyRefresh);
		ui.btn_buy_refresh.transform.Find("Label_title").GetComponent<UILabel>().text = MLString.Refresh_All;
		GenericHelper.FindChildWidgetByName<UILabel>(ui.btn_buy_one.gameObject, "Label_titile").text = string.Format(MLString.Summon_Time, 1);
		
		ui.label_summon_desc.text = MLString.newcall_desc3;
		
		
		if(sComeFrom==ComeFrom.minebattle)
		{
			
		}
		else
		{
			// The remaining time is the end time of the operation with id 99 minus the server's
			// current time. A past end time is clamped to 0, which marks the event as finished.
			Card2pb.Operation operation = WidgetStateHuodong.FindOperationById(99);
			int sec = operation.endTime - GameRuntimeData.userinfo.now_server_time;
			sec = sec < 0 ? 0 : sec;
			active_colling = sec;
		}
		
		// On a second entry the lists already exist and are emptied, so the twelve slots are not
		// added twice.
		if(Items == null)
		{
			Items = new List<GameObject>();
			fxs = new  List<GameObject>();
		}
		else
		{
			Items.Clear();
			fxs.Clear();
		}
		
		Items.Add(ui.btn_card_1.gameObject);
		Items.Add(ui.btn_card_2.gameObject);
		Items.Add(ui.btn_card_3.gameObject);
		Items.Add(ui.btn_card_4.gameObject);
		Items.Add(ui.btn_card_5.gameObject);
		Items.Add(ui.btn_card_6.gameObject);
		Items.Add(ui.btn_card_7.gameObject);
		Items.Add(ui.btn_card_8.gameObject);
		Items.Add(ui.btn_card_9.gameObject);
		Items.Add(ui.btn_card_10.gameObject);
		Items.Add(ui.btn_card_11.gameObject);
		Items.Add(ui.btn_card_12.gameObject);
		
		// Each slot is first reset to its hidden face, and its light sprite is stored at the same
		// index.
		for(int i=0; i<Items.Count; i++)
		{
			ItemClear(Items[i]);
			
			UISprite sprite = GenericHelper.FindChildWidgetByName<UISprite>(Items[i], "Sprite_light");
			
			fxs.Add(sprite.gameObject);
		}
		itemnum = Items.Count;
		freetime_active = GenericHelper.FindChildWidgetByName<UILabel>(ui.btn_gold_activecall.gameObject, "Label_freetime");
		
		Label_refreshtime = GenericHelper.FindChildWidgetByName<UILabel>(mUIRoot, "Label_refreshtime");
		hintactive = GenericHelper.FindChildByName(ui.btn_gold_activecall.gameObject, "bg01");
		hintbuyone = GenericHelper.FindChildByName(ui.btn_buy_one.gameObject, "bg01");
		hintactive.SetActive(false);
		hintbuyone.SetActive(false);
		
		// Mine-battle mode swaps the price icons, hides the event timer label and loads a banner
		// texture chosen by the configured language.
		if(sComeFrom == ComeFrom.minebattle)
		{
			ui.sprite_zs_buy.spriteName = "token_8";
			ui.sprite_zs_refresh.spriteName = "token_8";
			ui.mltext_zzcclgz1.text=MLString.TextMasteDrawTips;
			ui.label_active_time.gameObject.SetActive(false);
			
			UITexture banner = GenericHelper.FindChildWidgetByName<UITexture>(mUIRoot, "Texture01");
			if(Config.Get().Language == LanguageType.en)
			{
				banner.mainTexture = ResManager.LoadTexture("main_language/word_kuangjingtantanle_en");
			}
			else
			{
				banner.mainTexture = ResManager.LoadTexture("main_language/word_kuangjingtantanle");
			}
		}
		
		CreateTopBar();
		
		// Clearing the cache here makes OnBtnActivecall, called from ReInit, request the list
		// instead of redrawing stale data.
		mGetListResponse_activecall = null;
		ReInit();
	}
	
	/// <summary>
	/// Called on entry and again when a non-card reward panel closes. It clears waitresponse so a
	/// new draw can start, then selects active mode and requests the list.
	/// </summary>
	private void ReInit()
	{
		waitresponse = false;
		
		if(mCallType == CallType.active || mCallType == CallType.none)
		{
			OnBtnActivecall(ui.btn_gold_activecall.gameObject);
			
			GetRewardList();
		}
	}
	
	/// <summary>
	/// The mine-battle top bar type is set only when coming from the mine battle.
	/// </summary>
	void CreateTopBar()
	{
		m_widget_topbar = WidgetStateTopbar.Create(this, mUIRoot, false);
		m_topbar = TopbarPanel.Attach(mUIRoot);
		if(sComeFrom == ComeFrom.minebattle)
		{
			m_topbar.type = TopbarPanel.topbartype.minedraw;
		}
	}
	public void UpdateTopBar()
	{
		if (m_topbar != null) {
			m_topbar.UpdateTopbar();
		}
	}
	
	/// <summary>
	/// The request type is (int)mCallType, for example 3 for active, and mine-battle mode replaces
	/// it with the kuangjing type. A null response is ignored. Only active mode stores the response
	/// in the cache.
	/// </summary>
	void GetRewardList()
	{
		Card2pb.getDrawListRequest request = new Card2pb.getDrawListRequest();
		request.type = (int)mCallType;
		request.old = false;
		if(sComeFrom == ComeFrom.minebattle)
		{
			request.type =(int) Card2pb.call_type.kuangjing;
		}
		
		WWWRequest mRequest = WWWRequestHelper.SendRequest2<Card2pb.getDrawListRequest,Card2pb.getDrawListResponse>(WWWURL.getNewDrawList,request,
		(response)=>{
			if(response != null)
			{
				if(mCallType == CallType.active)
				{
					mGetListResponse_activecall = response;
				}
				RefreshUI();
			}
		}
		);
		
	}
	
	/// <summary>
	/// In mine-battle mode sComeFrom is reset before leaving, so the next normal entry does not
	/// keep mine styling. Otherwise the parent state is asked to switch stages. If the parent is
	/// neither known type, nothing happens.
	/// </summary>
	private void OnBtnBack(GameObject go)
	{
		if(sComeFrom == ComeFrom.minebattle)
		{
			sComeFrom = ComeFrom.none;
			OnLeave();
			
			StateMineBattle.share.Show();
		}
		else
		{
			StateMainMenu mainmenu = stateParent as StateMainMenu;
			if (mainmenu != null)
			{
				mainmenu.ToMainStage(StateMainStage.MenuType.MainStage);
			}
			else
			{
				StateLevelSelectScene lssc = stateParent as StateLevelSelectScene;
				if (lssc != null)
				{
					lssc.ToSelectStage(true);
				}
			}
		}

	}
	
	/// <summary>
	/// The close handler is bound each time the help panel opens.
	/// </summary>
	private void OnBtnHelp(GameObject go)
	{
		ui.pgo_help.SetActive(true);
		GameObject btn_close = GenericHelper.FindChildByName(ui.pgo_help, "btn_close");
		GenericHelper.NGUIOnClickSound(btn_close, OnBtnCloseHelp);
	}
	
	private void OnBtnCloseHelp(GameObject go)
	{
		ui.pgo_help.SetActive(false);
	}
	
	/// <summary>
	/// Turning fx_ui_shua off and then on restarts its effect. The refresh price comes from
	/// drawRefresh index 3 in mine-battle mode and index 2 otherwise. Then the active checkmark is
	/// shown, the others are masked, and the list is fetched or redrawn from the cache.
	/// </summary>
	private void OnBtnActivecall(GameObject go)
	{
		GameObject fx01 = GenericHelper.FindChildByName(mUIRoot, "fx_ui_shua");
		if(fx01 != null)
		{
			fx01.SetActive(false);
			fx01.SetActive(true);
		}
		
		UILabel Label_buy_price_one = GenericHelper.FindChildWidgetByName<UILabel>(ui.btn_buy_one.gameObject, "Label_buy_price");
		UILabel Label_buy_price_refresh = GenericHelper.FindChildWidgetByName<UILabel>(ui.btn_buy_refresh.gameObject, "Label_buy_price");
		
		Label_buy_price_one.text = string.Empty;
		if(sComeFrom == ComeFrom.minebattle)
		{
			Label_buy_price_refresh.text = GameInfoDatabase.gameinfoConfig.baseConfig.drawRefresh[3].price.ToString();
		}
		else
		{
			Label_buy_price_refresh.text = GameInfoDatabase.gameinfoConfig.baseConfig.drawRefresh[2].price.ToString();
		}
		
		UISprite sp_sy = GenericHelper.FindChildWidgetByName<UISprite>(ui.btn_buy_one.gameObject, "Sprite_zs_buy");
		UITexture tex_sy = GenericHelper.FindChildWidgetByName<UITexture>(ui.btn_buy_one.gameObject, "texture_qy");
		UISprite sp_free = GenericHelper.FindChildWidgetByName<UISprite>(ui.btn_buy_one.gameObject, "icon_money");
		
		sp_sy.gameObject.SetActive(true);
		tex_sy.gameObject.SetActive(false);
		sp_free.gameObject.SetActive(false);
		
		ui.btn_buy_ten.gameObject.SetActive(false);
		
		ui.sprite_contractcall_checkmark.gameObject.SetActive(false);
		ui.sprite_contractcall_checkmask.gameObject.SetActive(true);
		
		ui.sprite_diamondcall_checkmark.gameObject.SetActive(false);
		ui.sprite_diamondcall_checkmask.gameObject.SetActive(true);
		
		ui.sprite_activecall_checkmark.gameObject.SetActive(true);
		ui.sprite_activecall_checkmask.gameObject.SetActive(false);
		
		mCallType = CallType.active;
		if (mGetListResponse_activecall == null) {
			GetRewardList ();
		} else {
			RefreshUI ();
		}
	}
	
	private void RefreshUI()
	{
	}
	
	/// <summary>
	/// Formats seconds as zero-padded hours, minutes and seconds, with hours not wrapped at 24. For
	/// example, 3725 gives 01:02:05, and 360000 gives 100:00:00.
	/// </summary>
	string TransformSecToTime(int sec)
	{
		string timestr;
		int hour = sec / 3600;
		if (hour < 10)
			timestr = "0" + hour + ":";
		else
			timestr = hour + ":";
		
		int minute = sec % 3600 / 60;
		if (minute < 10)
			timestr += "0" + minute + ":";
		else
			timestr += minute + ":";
		
		int second = sec % 60;
		if (second < 10)
			timestr += "0" + second;
		else 
			timestr += second;
		
		return timestr;
	}
	
	/// <summary>
	/// Shows a slot's face without a reward. A multiplier above 1 shows the multiplier banner. The
	/// name comes from the drawPosType entry whose position equals index, and the label is left
	/// unchanged if none matches.
	/// </summary>
	void InitRandItem(GameObject item, int index, int multi)
	{
		GameObject front = GenericHelper.FindChildByName(item, "front", true);
		front.SetActive(true);
		
		UILabel name = GenericHelper.FindChildWidgetByName<UILabel>(item, "name");
		UILabel banner_word = GenericHelper.FindChildWidgetByName<UILabel>(item, "Label_banner_word", true);
		UISprite sprite_mask = GenericHelper.FindChildWidgetByName<UISprite>(item, "Sprite_mask", true);
		
		UISprite banner = GenericHelper.FindChildWidgetByName<UISprite>(banner_word.gameObject, "banner", true);
		
		GameObject fx_card_orange = GenericHelper.FindChildByName(item, "fx_card_orange", true);
		GameObject fx_card_purple = GenericHelper.FindChildByName(item, "fx_card_purple", true);
		banner_word.gameObject.SetActive(false);
		sprite_mask.gameObject.SetActive(false);
		fx_card_orange.SetActive(false);
		fx_card_purple.SetActive(false);
		
		DayRewardInfo info = DayRewardInfo.GetUnionItem(item);
		info.detail = null;
		
		if(multi > 1)
		{
			banner_word.gameObject.SetActive(true);
			banner_word.text = string.Format(MLString.newcall_rewardmulti, multi);
			banner.spriteName = "new_all_zr_bq2";
		}

		List<Card2pb.drawPosType> list = GameInfoDatabase.gameinfoConfig.baseConfig.drawPosType;
		for(int i=0; i<list.Count; i++)
		{
			if(list[i].position == index)
			{
				Card2pb.drawPosType drawPosType = list[i];
				name.text = TStateChatNoticeNew.onNoticeChange(drawPosType.name);
				break;
			}
		}
	}
	
	/// <summary>
	/// Hides the face and both quality effects, which is the state every slot gets in Init.
	/// </summary>
	void ItemClear(GameObject item)
	{
		GameObject front = GenericHelper.FindChildByName(item, "front", true); 
		front.SetActive(false);
		
		GameObject fx_card_orange = GenericHelper.FindChildByName(item, "fx_card_orange", true);
		fx_card_orange.SetActive(false);
		GameObject fx_card_purple = GenericHelper.FindChildByName(item, "fx_card_purple", true);
		fx_card_purple.SetActive(false);
	}
	
	/// <summary>
	/// Stores detail on the slot's DayRewardInfo, so the tap and press handlers read it later. A
	/// null detail returns early, leaving the face shown with banners and effects hidden.
	/// </summary>
	void InitItem(GameObject item, Card2pb.RandRewardDetail detail, int multi, int state)
	{
		GameObject front = GenericHelper.FindChildByName(item, "front", true);
		front.SetActive(true);
		
		UILabel name = GenericHelper.FindChildWidgetByName<UILabel>(item, "name");
		UILabel banner_word = GenericHelper.FindChildWidgetByName<UILabel>(item, "Label_banner_word", true);
		UISprite sprite_mask = GenericHelper.FindChildWidgetByName<UISprite>(item, "Sprite_mask", true);
		
		UISprite banner = GenericHelper.FindChildWidgetByName<UISprite>(banner_word.gameObject, "banner", true);
		
		GameObject fx_card_orange = GenericHelper.FindChildByName(item, "fx_card_orange", true);
		GameObject fx_card_purple = GenericHelper.FindChildByName(item, "fx_card_purple", true);
		
		UILabel label_prefix = GenericHelper.FindChildWidgetByName<UILabel>(item, "label_prefix");
		GameObject gadget_icon = GenericHelper.FindChildByName(item, "gadget_icon");
		gadget_icon.SetActive(true);
		Icons mgadget_icon = Icons.Get(gadget_icon);
		
		banner_word.gameObject.SetActive(false);
		sprite_mask.gameObject.SetActive(false);
		fx_card_orange.SetActive(false);
		fx_card_purple.SetActive(false);
		name.gameObject.SetActive(true);
		
		DayRewardInfo info = DayRewardInfo.GetUnionItem(item);
		info.detail = detail;
		if(detail==null)
			return;
		
		
		// In active mode a nonzero state marks the slot as already bought, with a mask and a
		// bought banner.
		if(mCallType == CallType.active && state!=0 )
		{
			sprite_mask.gameObject.SetActive(true);
			banner_word.gameObject.SetActive(true);
			banner_word.text = MLString.newcall_buyed2;
			banner.spriteName = "new_all_zr_bq1";
		}
		RewardInfo rewardinfo = new RewardInfo(detail);
		

		// Card rewards open the hero panel on click and drop any press tooltip. Other rewards show
		// a tooltip while pressed. Quality 11 or more lights the orange effect and quality 7 to 10
		// the purple one.
		if (detail.type == (int)RewardType.Card) {

			GenericHelper.NGUIOnClickSound(item, OnShowRewardCardInfo);
			UIEventListener.Get(item).onPress = null;
			fx_card_orange.SetActive(true);
		} else if (detail.type == (int)RewardType.Item) {
			UIEventListener.Get(item).onPress = OnImageTips;
			if (rewardinfo.Quality >= 11)
			{
				fx_card_orange.SetActive(true);
			}
			else if (rewardinfo.Quality >= 7)
			{
				fx_card_purple.SetActive(true);
			}
		} else {
			UIEventListener.Get(item).onPress = OnImageTips;
			if (rewardinfo.Quality >= 11)
			{
				fx_card_orange.SetActive(true);
			}
			else if (rewardinfo.Quality >= 7)
			{
				fx_card_purple.SetActive(true);
			}
		}
		
		// The multiplier banner is skipped in active mode, so it never replaces the bought banner
		// there.
		if(mCallType != CallType.active && multi > 1)
		{
			banner_word.gameObject.SetActive(true);
			banner_word.text = string.Format(MLString.newcall_rewardmulti, multi);
			banner.spriteName = "new_all_zr_bq2";
		}
		
		name.text = rewardinfo.ObjectName;
		
		if(mgadget_icon != null)
		{
			mgadget_icon.Init(rewardinfo);
			mgadget_icon.ShowObjectNum();
		}
		gadget_icon.transform.localScale = new Vector3(1.2f, 1.2f, 1f);
		
		if (null != label_prefix)
		{
			label_prefix.gameObject.SetActive(false);
		}
		int quality = rewardinfo.Quality;
		if (rewardinfo.ObjectType == RewardType.Card || rewardinfo.ObjectType == RewardType.CardPart)
		{
			Card2pb.Card card = GameInfoDatabase.FindCard(rewardinfo.ObjectID);
		}
	}
	
	/// <summary>
	/// Press shows the tooltip and release hides it. Slots without a stored detail do nothing.
	/// </summary>
	public void OnImageTips(GameObject go, bool ispressed)
	{
		DayRewardInfo info = DayRewardInfo.GetUnionItem(go);
		if(info==null)
			return;
		if(info.detail==null)
			return;
		
		RewardInfo rewardInfo = new RewardInfo(info.detail);
		if(ispressed)
		{
			ShowTip(rewardInfo);
		}
		else
		{
			HideTip();
		}
	}
	
	/// <summary>
	/// One CommonTip is created on first use and reused for every later tooltip.
	/// </summary>
	public void ShowTip(RewardInfo rewardInfo)
	{
		if(rewardInfo==null)
			return;
		if(mTip == null)
		{
			mTip = CommonTip.Create();
		}
		mTip.gameObject.SetActive(true);
		mTip.UpdateUI(rewardInfo);
	}
	
	public void HideTip()
	{
		if(mTip != null)
		{
			mTip.gameObject.SetActive(false);
		}
	}
	
	private void RefreshUI_active()
	{
		
	}
	
	private void OnBtnBuyOne(GameObject go)
	{
	}
	
	private void UpdateAfterBuy()
	{
		UpdateTopBar();
	}
	
	/// <summary>
	/// In mine-battle mode it checks the stone count against drawRefresh[3].price. Otherwise it
	/// blocks a finished event, and a gem shortage opens a dialog whose confirm button goes to
	/// recharge. On success it replays the refresh effect, updates the cache and refreshes the top
	/// bar.
	/// </summary>
	private void OnBtnBuyRefresh(GameObject go)
	{
		
		if(sComeFrom == ComeFrom.minebattle)
		{
			int needvalue = GameInfoDatabase.gameinfoConfig.baseConfig.drawRefresh[3].price;
			long myvalue = GameRuntimeData.GetItemCount(GameInfoDatabase.OriginStoneID);
			if(myvalue < needvalue)
			{
				TopbarPanel.PopupTip(string.Empty,MLString.kuangjingbuzu);
				return;
			}
		}
		else
		{
			if(active_colling == 0)
			{
				TopbarPanel.PopupTip(string.Empty, MLString.newcallfinish);
				return;
			}
			
			
			int needvalue = GameInfoDatabase.gameinfoConfig.baseConfig.drawRefresh[2].price;
			if(GameRuntimeData.userinfo.gem < needvalue)
			{
				MessageBoxMgr.instance.PopDialog(string.Empty,MLString.zuanshibuzuqingxianbuzuzuanshi,
								MLString.Text_QuXiao,MLString.qubuzuan,null,GotoRecharge,null);
						return;
			}
		}
		
		Card2pb.getDrawListRequest request = new Card2pb.getDrawListRequest();
		request.type = (int)mCallType;
		request.old = false;
		if(sComeFrom == ComeFrom.minebattle)
		{
			request.type =(int) Card2pb.call_type.kuangjing;
		}
		WWWRequest mRequest = WWWRequestHelper.SendRequest2<Card2pb.getDrawListRequest,Card2pb.getDrawListResponse>(WWWURL.getNewRefresh,request,
		(response)=>{
			if(response != null)
			{
				GameObject fx_ui_shua = GenericHelper.FindChildByName(mUIRoot, "fx_ui_zhaohuan_shua");
				if(fx_ui_shua != null)
				{
					fx_ui_shua.SetActive(false);
					fx_ui_shua.SetActive(true);
				}
				
				if(mCallType == CallType.active)
				{
					mGetListResponse_activecall = response;
				}
				
				RefreshUI();
				UpdateTopBar();
			}
		}
		,true,true, 100f);
	}
	
	/// <summary>
	/// Draws are refused outside mine-battle mode once the countdown is 0. pgo_bg is shown for the
	/// whole request and spin, and the response first re-enables the NGUI objects under the root.
	/// </summary>
	private void DrawCard(int type, int count, bool free = false)
	{
		// waitresponse blocks repeat draws until ReInit clears it after a non-card reward
		// screen closes, or until a failed or empty draw response clears it.
		if(waitresponse)
			return;
		
		if(sComeFrom == ComeFrom.minebattle)
		{
		}
		else
		{
			if(active_colling == 0)
			{
				TopbarPanel.PopupTip(string.Empty, MLString.newcallfinish);
				return;
			}
		}
		
		waitresponse = true;

		ui.pgo_bg.gameObject.SetActive(true);
		
		Card2pb.SuperDrawCardRequest request = new Card2pb.SuperDrawCardRequest();
		request.type = type;
		request.count = count;
		request.free = free;
		if(sComeFrom == ComeFrom.minebattle)
		{
			request.type = (int) Card2pb.call_type.kuangjing;
		}
		WWWRequest mRequest = WWWRequestHelper.SendRequest2<Card2pb.SuperDrawCardRequest,Card2pb.SuperDrawCardResponse>(WWWURL.NewDraw,request,
		(response)=>{
			GenericHelper.SetEnableNGUIObjs(mUIRoot,true);
			
			OnDrawCardCallback(response, count);
		});
	}
	
	/// <summary>
	/// position[0] is shifted by one to form the target slot, so a server position of 4 spins to
	/// slot 5.
	/// </summary>
	private void OnDrawCardCallback(Card2pb.SuperDrawCardResponse response, int count)
	{
		// On a failed or empty response the method clears waitresponse and hides the
		// background, so further draws stay possible on this screen.
		if(!response.status || response.reward == null)
		{
			waitresponse = false;
			ui.pgo_bg.gameObject.SetActive(false);
			return;
		}
		
		TargetReward = response.reward;
		Turn2Item(count, response.position[0]+1);
	}
	
	/// <summary>
	/// The spin covers two full laps plus the forward distance to the target. For example, from
	/// slot 10 to slot 3: dif = 3 - 10 + 12 = 5 and stopindex = 29, and (10 + 29) % 12 = 3. Counts
	/// other than 1 and 10 keep the last speed settings.
	/// </summary>
	private void Turn2Item(int times, int index)
	{
		turnstate = Turnstate.turn;
		
		targetitemindex = index;
		passitems = 0;
		int dif = index-curitemindex;
		if(dif < 0)
		{
			dif += itemnum;
		}
		stopindex = 2 * itemnum + dif;
		turntime = 0;
		if(times == 1)
		{
			turnpertime = 0.01f;
			turnpertimeadd = 0.003f;
		}
		else if(times == 10)
		{
			turnpertime = 0.001f;
			turnpertimeadd = 0.001f;
		}
		
		fxs[curitemindex].SetActive(true);
	}
	
	/// <summary>
	/// Returns true only when count is positive and the timer is at 0 or below.
	/// </summary>
	private static bool CanFreeDrawCard(int Second, int count)
	{
		if (count <= 0)
		{
			return false;	
		}
		
		if (Second > 0)   //免费次数计时未结束
		{
			return false;
		}
		
		return true;
	}
	
	/// <summary>
	/// Opens the recharge widget and refreshes the top bar when it calls back.
	/// </summary>
	void GotoRecharge()
	{
		WidgetStateRecharge.Create(this, StateManager.share.ngui_2d_root, false, null, (n)=>{
								UpdateTopBar();
						}, false);
	
	}
	
	/// <summary>
	/// A single reward whose first converted detail is not a card goes to a RewardShow panel, and
	/// closing it calls ShowRewardEnd. Everything else is handed to the parent's StateGetCard
	/// child. If there is no such child, the method returns with nothing shown.
	/// </summary>
	private void ShowReward()
	{
		UpdateTopBar();
		fxs[curitemindex].SetActive(false);
		if(TargetReward.Count == 1)
		{
			List<Card2pb.RandRewardDetail> tmp = RewardUtils.Convert(TargetReward[0]);
			if(tmp[0].type != (int)RewardType.Card)
			{
				RewardShow rs = RewardShow.Create(mUIRoot,false);
				rs.Init(TargetReward[0], ShowRewardEnd);
				ui.pgo_bg.gameObject.SetActive(false);
				return;
			}
		}
		
		SceneState ss = stateParent as SceneState;
		StateGetCard getcard = ss.GetChild<StateGetCard>();
		if(getcard == null)
			return;
		getcard.SetRewardListFromNewcall(TargetReward);
		ss.ChangeState(getcard, true);
	}
	
	/// <summary>
	/// Runs ReInit, which clears waitresponse and reloads the list.
	/// </summary>
	private void ShowRewardEnd()
	{
		ReInit();
	}
	
	/// <summary>
	/// True when the saved todaystr attribute is missing or differs from the server day-of-year
	/// string. For example, February 1 gives "32".
	/// </summary>
	public static bool IsHint()
	{
		bool ret = false;
		System.DateTime day = MyTime.ConvertUnixTimeToDateTime(GameRuntimeData.userinfo.now_server_time);
		string todaystr = day.DayOfYear.ToString();
		string str = UserSetting.getCurUserSetting().getAttr("todaystr");
		if(str == null || str == string.Empty || str != todaystr)
		{
			ret = true;
		}
		return ret;
	}
	
	
	/// <summary>
	/// Acts only on card details. It starts loading the model, then fills the panel with name,
	/// star, descriptions and the four skill slots taken from skill_id_1 to skill_id_4.
	/// </summary>
	private void OnShowRewardCardInfo(GameObject go)
	{
		DayRewardInfo info = DayRewardInfo.GetUnionItem(go);
		if(info == null)
			return;
		if(info.detail == null)
			return;
		
		Card2pb.RandRewardDetail detail = info.detail;
		if(detail.type != (int)RewardType.Card)
			return;
		Card2pb.Card config = GameInfoDatabase.FindCard((uint)detail.object_id);
		
		StartCoroutine(setHero(config));
		
		RewardInfo rInfo = new RewardInfo(detail);

		if(heropanel == null)
		{
			GameObject go1 = ResManager.LoadRes<GameObject>("ui_new/panel_hero_introduce");
			heropanel = NGUITools.AddChild(mUIRoot, go1);
			
			Vector3 position = heropanel.transform.localPosition;
			heropanel.transform.localPosition = new Vector3(position.x, position.y, -905f);
		}
		heropanel.SetActive(true);
		
		

		GameObject btn_close = GenericHelper.FindChildByName(heropanel, "btn_close");
		GenericHelper.NGUIOnClickSound(btn_close, OnHeroPanelClose);
		UILabel label_name = GenericHelper.FindChildWidgetByName<UILabel>(heropanel, "label_name");
		label_name.text = rInfo.ObjectName;
		UISprite star = GenericHelper.FindChildWidgetByName<UISprite>(label_name.gameObject, "Sprite");
		if (!string.IsNullOrEmpty(rInfo.StarImageName)) 
		{
			star.gameObject.SetActive(true);
			star.spriteName = rInfo.StarImageName;
		}
		UILabel label_desc1 = GenericHelper.FindChildWidgetByName<UILabel>(heropanel, "label_desc1");
		label_desc1.text = config.vocation_des().Replace('\n', ' ');
		
		UILabel label_desc2 = GenericHelper.FindChildWidgetByName<UILabel>(heropanel, "label_desc2");
		label_desc2.text = rInfo.ObjectDesc;
		
		
		// Each skill button stores its index and the detail on its TmpSkillItem so OnSkill can
		// find them. Slots without skill data get their icon disabled. Only the slot equal to
		// curskill is highlighted.
		for(int i=1; i<=4; i++)
		{
			string itemname = "Skill" + i;
			GameObject item = GenericHelper.FindChildByName(heropanel, itemname, false);
			
			if(item == null)
				continue;
			GameObject highlight1 = GenericHelper.FindChildByName(item, "highlight1");
			if(highlight1 != null)
			{
				highlight1.SetActive(false);
			}
			GameObject skill = GenericHelper.FindChildByName(item, "skill");
			TmpSkillItem tmpitem = TmpSkillItem.GetItem(skill);
			tmpitem.index = i;
			tmpitem.detail = detail;
			
			GenericHelper.NGUIOnClickSound(skill, OnSkill);
			UITexture icon = GenericHelper.FindChildWidgetByName<UITexture>(item, "icon");
			GameObject lock_img = GenericHelper.FindChildByName(item, "lock");
			lock_img.SetActive(false);
			int skill_id = 0;
			switch(i)
			{
			case 1:
				skill_id = config.skill_id_1;
				break;
			case 2:
				skill_id = config.skill_id_2;
				break;
			case 3:
				skill_id = config.skill_id_3;
				break;
			case 4:
				skill_id = config.skill_id_4;
				break;
			}
			
			SkillDataInfo skillInfo = SkillConfigInfo.Share().GetSkillDataInfo(skill_id);
			if(skillInfo == null)
			{
				icon.enabled = false;
				lock_img.SetActive(false);
			}
			else
			{
				icon.enabled = true;
				icon.mainTexture = ResManager.LoadTexture(skillInfo.icon);
			}
			
			if(i == curskill)
			{
				UpdateCurSkill(i, detail);
			}
		}
	}
	
	/// <summary>
	/// Removes the highlight from the previous curskill slot before selecting the tapped one.
	/// </summary>
	private void OnSkill(GameObject go)
	{
		string itemname = "Skill" + curskill;
		GameObject item = GenericHelper.FindChildByName(heropanel, itemname, false);
		if(item == null)
			return;
		GameObject highlight1 = GenericHelper.FindChildByName(item, "highlight1");
		if(highlight1 != null)
		{
			highlight1.SetActive(false);
		}
		
		TmpSkillItem tmpitem = TmpSkillItem.GetItem(go);
		curskill = tmpitem.index;
		Card2pb.RandRewardDetail detail = tmpitem.detail;
		UpdateCurSkill(curskill, detail);
	}
	
	/// <summary>
	/// Looks up the card again from the detail's object id, then shows that slot's skill name and
	/// description and turns on its highlight.
	/// </summary>
	private void UpdateCurSkill(int index, Card2pb.RandRewardDetail detail)
	{
		string itemname = "Skill" + index;
		GameObject item = GenericHelper.FindChildByName(heropanel, itemname, false);
		if(item == null)
			return;
		
		Card2pb.Card config = GameInfoDatabase.FindCard((uint)detail.object_id);
		int skill_id = 0;
		switch(index)
		{
		case 1:
			skill_id = config.skill_id_1;
			break;
		case 2:
			skill_id = config.skill_id_2;
			break;
		case 3:
			skill_id = config.skill_id_3;
			break;
		case 4:
			skill_id = config.skill_id_4;
			break;
		}

		SkillDataInfo skillInfo = SkillConfigInfo.Share().GetSkillDataInfo(skill_id);
		
		UILabel label_skill_name = GenericHelper.FindChildWidgetByName<UILabel>(heropanel, "label_skill_name");
		// A skill slot without skill data shows an empty name and description.
		label_skill_name.text = skillInfo != null ? skillInfo.name : string.Empty;
		
		UILabel label_skill_desc = GenericHelper.FindChildWidgetByName<UILabel>(heropanel, "label_skill_desc");
		
		string content = skillInfo != null ? SkillDescCache.Share().GetDesc(skillInfo) : string.Empty;
		
		label_skill_desc.text = content;
		
		
		GameObject highlight1 = GenericHelper.FindChildByName(item, "highlight1");
		if(highlight1 != null)
		{
			highlight1.SetActive(true);
		}
	}
	
	/// <summary>
	/// Hiding the panel also destroys the model and stops its coroutines.
	/// </summary>
	private void OnHeroPanelClose(GameObject go)
	{
		heropanel.SetActive(false);
		HideModel();
	}
	
	/// <summary>
	/// Destroys any earlier model first, then waits 0.1 s, starts the asset bundle load and polls
	/// every frame until it finishes. Setting IsModelLoad and IsFinishAni at the end lets OnUpdate
	/// start the animation loop on the next frame.
	/// </summary>
	IEnumerator setHero(Card2pb.Card card)
	{
		if (model != null)
		{
			StopAllCoroutines();
			Destroy(model);
			model = null;
		}
		
		Card2pb.Card config = card;

		if(heropanel == null)
		{
			GameObject go1 = ResManager.LoadRes<GameObject>("ui_new/panel_hero_introduce");
			heropanel = NGUITools.AddChild(mUIRoot, go1);
			
			Vector3 position = heropanel.transform.localPosition;
			heropanel.transform.localPosition = new Vector3(position.x, position.y, -905f);
		}
		heropanel.SetActive(true);
		
		pivot = GenericHelper.FindChildByName(heropanel,"pivot3d");

		yield return new WaitForSeconds(0.1f);
		string modelStr = config.model;
		speakName = config.model;
		AssetBundleManager.Get().Load(modelStr);
		while(!AssetBundleManager.Get().IsAllLoad())
		{
			yield return new WaitForEndOfFrame();
		}
		
		model = setConstellationModel(config, modelStr);
		m_animation = model.gameObject.GetComponent<Animation>();
		IsModelLoad = true;
		IsFinishAni = true;
	}
	
	/// <summary>
	/// Uses the x scale for all three axes and puts the model on the ngui layer under pivot3d. It
	/// adds a 1 by 2 by 1 box collider centred at height 1 for the touch raycast, and turns Bip01
	/// off and on again.
	/// </summary>
	private GameObject setConstellationModel(Card2pb.Card config, string modelStr)
	{
		model = BasePlayer.CreateAnimatedModel(modelStr, pivot.transform.position, new Vector3(0,180,0));
		float s;
		Vector3 scale = model.transform.localScale;
		s=scale.x;
		
		model.transform.parent = pivot.transform;
		model.transform.localPosition = new Vector3(0,0,0);
		model.transform.localScale = new Vector3(s,s,s);
		// Moved to the ngui layer so the 3D UI camera renders it. The touch raycast tests the
		// model's own collider.
		GenericHelper.SetLayer(model,"ngui");
		model.name = "player_model";
		
		BoxCollider col = model.AddComponent<BoxCollider>();
		col.size = new Vector3(1,2,1);
		col.center = new Vector3(0,1,0);
		
		GameObject run_smoke = GenericHelper.FindChildByName(model,"run_smoke");
		if(run_smoke != null)
		{
			run_smoke.SetActive(false);
		}
		
		GameObject bip01 = GenericHelper.FindChildByName(model,"Bip01");
		if(bip01 != null)
		{
			bip01.SetActive(false);
			bip01.SetActive(true);
		}
		
		return model;
	}
	
	/// <summary>
	/// One cycle plays idle, attack, skill_1, skill_2, skill_3 and run, each followed by idle and a
	/// 5 s wait. That is six 5 s waits, so 30 s plus the clip lengths. Setting IsFinishAni true at
	/// the end lets OnUpdate start the next cycle.
	/// </summary>
	IEnumerator UpdateModelDefaultAnimation()
	{
		IsFinishAni = false;
		if(model != null)
		{
			Animation ani = model.GetComponent<Animation>();
			if(ani!=null)
			{
				ani.CrossFade("idle");
			}
			yield return new WaitForSeconds(ani["idle"].length);
			if(ani!=null)
			{
				ani.CrossFade("idle");
			}
			yield return new WaitForSeconds(5.0f);
			if(ani!=null)
			{
				ani.CrossFade("attack");
			}
			yield return new WaitForSeconds(ani["attack"].length);
			if(ani!=null)
			{
				ani.CrossFade("idle");
			}
			yield return new WaitForSeconds(5.0f);
			if(ani!=null)
			{
				ani.CrossFade("skill_1");
			}
			yield return new WaitForSeconds(ani["skill_1"].length);
			if(ani!=null)
			{
				ani.CrossFade("idle");
			}
			yield return new WaitForSeconds(5.0f);
			if(ani!=null)
			{
				ani.CrossFade("skill_2");
			}
			yield return new WaitForSeconds(ani["skill_2"].length);
			if(ani!=null)
			{
				ani.CrossFade("idle");
			}
			yield return new WaitForSeconds(5.0f);
			
			if(ani!=null)
			{
				ani.CrossFade("skill_3");
			}
			yield return new WaitForSeconds(ani["skill_3"].length);
			if(ani!=null)
			{
				ani.CrossFade("idle");
			}
			yield return new WaitForSeconds(5.0f);
			if(ani!=null)
			{
				ani.CrossFade("run");
			}
			yield return new WaitForSeconds(ani["run"].length);
			if(ani!=null)
			{
				ani.CrossFade("idle");
			}
			yield return new WaitForSeconds(5.0f);
		}
			
		IsFinishAni = true;
	}
	
	/// <summary>
	/// After the delay, the default loop may start again on the next update, and the model returns
	/// to idle if it still exists.
	/// </summary>
	IEnumerator PlayModelDefaultAnimation(float ds)
	{
		yield return new WaitForSeconds(ds);
		
		IsFinishAni = true;
		if(this == null || model == null || m_animation == null)
		{
			yield break;
		}
		m_animation.CrossFade("idle");
	}
	
	/// <summary>
	/// Reads only the first touch. A touch that begins on the model's collider, within 2000 units,
	/// starts rotation, horizontal drag turns the model around its y axis, and release plays a
	/// random clip.
	/// </summary>
	private void UpdateTouchPlayer()
	{
		bool bBeginTouch = false;
		bool bEndTouch = false;
		float axis = 0;
		
		Camera camera = StateManager.share.ngui_3d_camera;
		
		if (Input.touchCount > 0)
		{
			if (Input.touches[0].phase == TouchPhase.Began)
			{
				bBeginTouch = true;
			}

			if ((Input.touches[0].phase == TouchPhase.Ended) && (Input.touches[0].phase != TouchPhase.Canceled))
			{
				bEndTouch = true;
			}
			
			if(Input.touches[0].phase == TouchPhase.Moved)
			{
				axis = Input.touches[0].deltaPosition.x;
			}
		}
		
		if (bBeginTouch)
		{
			Ray ray = camera.ScreenPointToRay (Input.mousePosition);
			RaycastHit hitInfo;
			Collider modelCollider = model != null ? model.GetComponent<Collider>() : null;
			if (modelCollider != null && modelCollider.Raycast(ray, out hitInfo, 2000))
			{
				isHitModel = true;
			}

		}
		else if (bEndTouch)
		{
			isHitModel = false;
			if(m_isRotateModel)
			{
				m_isRotateModel = false;
				if(model == null) return;
				Animation animation = model.GetComponent<Animation>();
				
				// Random.value can be exactly 1, which would give 9, so it is clamped to 8.
				// Repeated names weight the pick: attack 3 of 9, attack_A 3, run 2, idle 1. For
				// example, 0.5 gives index 4, attack.
				int randanim = (int)(9 * UnityEngine.Random.value);
				if(randanim >= 9) randanim = 8;
				string[] anims = new string[]
				{
						"idle",
						"attack",
						"attack_A",
						"attack_A",
						"attack",
						"run",
						"run",
						"attack",
						"attack_A"
				};
				float ani_timer=animation[anims[randanim]].length;
				m_anitimer = ani_timer;
				animation[anims[randanim]].time = 0.0f;
				animation.CrossFade(anims[randanim]);
				
				// Stopping all coroutines ends the default animation loop, which restarts only
				// after the clip ends.
				StopAllCoroutines();
				StartCoroutine(PlayModelDefaultAnimation(ani_timer));
				
				// Picks voice type 0, 1 or 2, since the upper bound is excluded.
				voiceID = UnityEngine.Random.Range(0, 3);
				SoundPlayer2D.share.PlayVoice(speakName, (ResManager.VoiceType)voiceID);
			}
		}
		
		// m_isRotateModel is set even when the drag is zero, so a tap on the model without
		// movement also plays a random clip on release.
		if(isHitModel )
		{
			if(model != null)
			{
				model.transform.Rotate(new Vector3(0,-axis,0));
			}
			m_isRotateModel = true;
		}
	}
	
	/// <summary>
	/// Stops every coroutine on this state, including the model loop and any pending return to
	/// idle.
	/// </summary>
	private void HideModel()
	{
		if (model != null)
		{
			StopAllCoroutines();
			Destroy(model);
			model = null;
		}
	}
	
	private static int voiceID = -1;
	
	/// <summary>
	/// Returns the instance set by OnEnter. OnLeave does not clear it.
	/// </summary>
	public static StateNewCall share
	{
		get{return mShare;}
	}
	
	#region new UI
	protected static StateNewCall mShare;
	protected ui_scene_calling_new ui;
	/// <summary>
	/// Loads the screen prefab as the UI root and keeps its ui_scene_calling_new component, which
	/// Init and the handlers use.
	/// </summary>
	protected void CreateUI()
	{
		CreateUIRoot("ui_new/ui_scene_calling_new");
		ui = uiroot.GetComponent<ui_scene_calling_new>();
	}
	#endregion
}
