/*
 * Runs the hero-pickup tab of the card-draw screen. OnEnter builds the 2D UI from a prefab, wires
 * the buttons, and fills ticket, price and sold-out state from info. It also shows the name, rank
 * and element of the first pickup card. The arrow buttons step selectedModelCardIndex through
 * pickUpCardIdList and swap the displayed hero through HeroImage. A separate 3D path
 * (SetHeroModel, SetConstellationModel) loads an animated model whose skill clips are replayed in
 * a loop by PlayModelSkillAnimation, PlayModelDefaultAnimation and PlayModelAutoAnimation. The
 * draw buttons store their count in the static drawcardcount before calling DrawCard, so when
 * ToRecall is set the next OnUpdate repeats that same draw.
 */
using UnityEngine;
using Card2pb;
using System.Collections;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// info, mUIRoot, tabParent, DrawCard and the price and label setters are not declared in this
/// class, so they come from DrawCardTabBase or its ancestors.
/// </summary>
public class DrawCardTabHero : DrawCardTabBase {

	//UI
	public static int currentTabIndex = -1;
	/// <summary>
	/// Generated component on the prefab root, assigned in OnEnter; every widget access goes
	/// through it, so nothing may touch it before OnEnter runs.
	/// </summary>
	ui_widget_calling_tab_hero_2d ui;

	//constant
	const int ACTION_SKILL_MAX = 3;
	
	//model
	GameObject 		mUIRoot3D; //简单模拟一个UIRoot，用来控制3d模型的位置
	/// <summary>
	/// Destroyed and replaced each time SetHeroModel runs; PlayModelDefaultAnimation and
	/// OnDragModel do nothing while it is null.
	/// </summary>
	GameObject 		model;	// 主模型
	GameObject 		pivot;	// mount point
	Animation 	m_animation;
	/// <summary>
	/// Receives the length in seconds of the last skill clip started by PlayModelSkillAnimation.
	/// </summary>
	float 		m_anitimer = 3f;
	string 		mModelName;
	Card 		currenthero;
	GameObject 	fxObj;
	/// <summary>
	/// Next skill slot (1 to 4) for the auto-play loop. PlayModelAutoAnimation wraps it from 4 back
	/// to 1, and a manual skill click or a model reload resets it to 1.
	/// </summary>
	int 		autoSkillIndex = 1;

	//skill tip UI
	SkillToolTip 	m_skillToolTip;

	//info
	SkillDataInfo 	wakeupskill;
	
	//extra
	bool 			waitresponse = false;
	/// <summary>
	/// Set when SetHeroModel starts and cleared only once PlayModelDefaultAnimation reaches idle;
	/// while it is set, both arrow buttons ignore clicks.
	/// </summary>
	bool 			isLoadingModel = false;

	//Hero Image
	int 		selectedModelCardIndex = 0;
	/// <summary>
	/// Reused across hero changes; LoadHeroImage and ChangeHeroImage add the component to
	/// ui.pgo_pivot only if it is absent.
	/// </summary>
	HeroImage 	mHeroImage;

	//PickUp Card
	List<long> pickUpCardIdList;

	//draw request
	public static int drawcardcount;
	/// <summary>
	/// Static flag polled by OnUpdate. It is cleared before DrawCard is called, so each time it is
	/// set only one repeat draw happens.
	/// </summary>
	public static bool ToRecall;

	//ticket
	GameObject vipticket;

   //dummy default card id list
	List<long> dummyDefaultCardIdList = new List<long>()
	{
		10001L,
		1008L,
		10002L,
		9001L,
		10003L,
		10004L,
		10005L

	};

	//===========================================================================
	public override void OnEnter()
	{
		{
			// Starts from the built-in list so that pickUpCardIdList[0] below has an entry when
			// info is null; when info is set, its list replaces the built-in one and must hold at
			// least one id.
			pickUpCardIdList = dummyDefaultCardIdList;
			if (null != info)
			{
				pickUpCardIdList = info.GetPickUpIdList();
			}
		}

		// Creates the prefab root that ui is read from, so this must come before any ui access,
		// including the guide targets and click bindings below.
		CreateUIRoot("ui_new/ui_widget_calling_tab_hero_2d");
		ui = mUIRoot.GetComponent<ui_widget_calling_tab_hero_2d>();
		base.OnEnter();

		// The guide attaches to ui.btn_usestoneonce, so it can only start after ui is assigned.
		InitializeGuide();

		//Hero Image
		LoadHeroImage(pickUpCardIdList[0]);

		{
			// Single and ten-draw buttons, the top-up button and the lineup button, followed by
			// the model arrows and the notice button.
			GenericHelper.NGUIOnClickSound(ui.btn_usestoneonce.gameObject, OnButDrawCardOnceByStone);
			GenericHelper.NGUIOnClickSound(ui.btn_usestoneany.gameObject, OnDrawCardAnyByStone);
			GenericHelper.NGUIOnClickSound(ui.btn_add_diamond.gameObject, OnAddDiamondReal);
			GenericHelper.NGUIOnClickSound(ui.btn_lineup.gameObject, OnOpenLineupWindow);

			GenericHelper.NGUIOnClickSound(ui.btn_arrow_left.gameObject, OnChangeModelLeft);
			GenericHelper.NGUIOnClickSound(ui.btn_arrow_right.gameObject, OnChangeModelRight);

			GenericHelper.NGUIOnClickSound(ui.btn_notice.gameObject, OnOpenGuidelineWindow);
		}

		SetBannerTexture(ui.texture_banner);

		vipticket = GenericHelper.FindChildByName(ui.gameObject,"vipticket",true);
		{
			ui.label_ticketname.text = string.Empty;
			
			// Ticket count Label
			if (info != null)
			{
				if (ui.label_ticket != null)
				{
					int count = info.GetTicketCount();
					int ticketItemId = info.GetTicketItemId();
					// A negative count hides the whole ticket block; a count of zero still shows
					// it with the text "0".
					if ( count >= 0 )
					{
						vipticket.SetActive(true);
						ui.label_ticket.text = count.ToString();
						ui.texture_ticket.gameObject.SetActive(true);
						LoadTicketImage( ui.texture_ticket, ticketItemId );
					}
					else
					{
						vipticket.SetActive(false);
					}
						
					ui.sprite_base_ticket.gameObject.SetActive(false);
				}
			
				if (ui.label_ticketname != null)
				{
					// Hero pickups get the hero ticket name, while equip, goods and mix share the
					// general name; any other type leaves the label empty as cleared above.
					PickUpType pickUpType = info.GetPickUpType();
					switch ( pickUpType )
					{
					case PickUpType.Hero:	ui.label_ticketname.text = MLString.DrawCardHeroTickName; break;
					case PickUpType.Equip:	ui.label_ticketname.text = MLString.DrawCardTickName; break;
					case PickUpType.Goods:	ui.label_ticketname.text = MLString.DrawCardTickName; break;
					case PickUpType.Mix:	ui.label_ticketname.text = MLString.DrawCardTickName; break;
					}
				}
			}

					
			// Like the ticket block above, these calls read info, so they run only when info is
			// set.
			if ( info != null )
			{
			// Each draw mode has a live button and a disabled overlay, and exactly one of the pair
			// is shown depending on the sold-out state.
			ui.btn_usestoneonce.gameObject.SetActive( ! info.IsSoldOutOne() );
			ui.pgo_usestoneonce_disable.SetActive( info.IsSoldOutOne() );
				

			ui.btn_usestoneany.gameObject.SetActive( ! info.IsSoldOutAny() );
			ui.pgo_usestoneany_disable.SetActive( info.IsSoldOutAny() );
				

			GameObject only_one_active_bt = null, only_one_disable_bt = null;
			List<GameObject> del_obj = new List<GameObject>();
			
			// When exactly one draw mode is enabled, its button and overlay are centered and the
			// other pair is handed over for removal. For example, one-draw disabled and ten-draw
			// enabled centers the ten-draw pair. If both or neither mode is enabled, nothing
			// moves.
			if ( ! info.IsEnabledOne() && info.IsEnabledAny() )
			{
				only_one_active_bt = ui.btn_usestoneany.gameObject;
				only_one_disable_bt = ui.pgo_usestoneany_disable;
				del_obj.Add(ui.btn_usestoneonce.gameObject);
				del_obj.Add(ui.pgo_usestoneonce_disable);

			}
			else if ( info.IsEnabledOne() && ! info.IsEnabledAny() )
			{
				only_one_active_bt = ui.btn_usestoneonce.gameObject;
				only_one_disable_bt = ui.pgo_usestoneonce_disable;
				del_obj.Add(ui.btn_usestoneany.gameObject);
				del_obj.Add(ui.pgo_usestoneany_disable);
			}
							
			if ( only_one_active_bt != null && only_one_disable_bt != null )
			{
				MoveCenterButtonObject( only_one_active_bt, only_one_disable_bt, del_obj );
			}
				
			
			SetTicketTextures( ui.texture_ticket_one, ui.texture_ticket_any );
				
			SetPriceSprites( 
				ui.sprite_diamond_one, ui.sprite_money_one, ui.label_stone_price_one, 
				ui.sprite_diamond_any, ui.sprite_money_any, ui.label_stone_price_any, 
				ui.sprite_diamond_any1, ui.label_stone_price_any01, ui.label_stone_price_any1, 
				ui.pgo_price1, ui.pgo_price2, ui.label_stone_any_percent	);
				
			SetFreePriceLabels( ui.label_free_price_one, ui.label_free_price_any);
			SetDiamondRealLabels( ui.label_diamond_real_one, ui.label_diamond_real_any );
			
			SetTipsSprites( null, ui.sprite_sale_appeal_1 );
				
			// The top-up shortcut stays visible only when the price is paid in real-money
			// diamonds.
			if ( !info.IsPriceDiamondReal() )
			{
				ui.pgo_add_diamond.SetActive( false );
			}
				
			SetPossessionMoneyLabel( ui.label_diamond_real_num );
			UpdatePossessionMoneyValues();
			}
			
			string url = string.Empty;
			Operation ffoperation = GameRuntimeData.FindOperationByType(HuodongType.VIPDrawCard);
			if (ffoperation != null)
			{
				url = TStateChatNoticeNew.onNoticeChange(ffoperation.title);
			}
			
			
			UpdateScheduleLabel( ui.mltext_schedule );
			
			UpdatePrice();
			
			LoadingUI.Clear();
		}

		// Runs after LoadHeroImage above, which is why LoadHeroImage checks m_skillToolTip for
		// null before hiding it.
		SetupSkillInfoUI();

		//show five star praise
		if(BattleStatus.first_get_ssr)
		{
			// The flag is cleared before the bind check, so the prompt is offered once per set
			// flag, even to users who are already bound and never see it.
			BattleStatus.first_get_ssr = false;
			if(GameRuntimeData.userinfo.is_bind_facebook == 0)
			{
				ui.texture_5starpraise.gameObject.SetActive(true);
				// The base texture is used for any language other than en, ge or fr.
				string textureName = "activity/activity_5starPraise_sc";
				if(BattleStatus.curLanguage == "en")
				{
					textureName = "activity/activity_5starPraise_en";
				}
				else if(BattleStatus.curLanguage == "ge")
				{
					textureName = "activity/activity_5starPraise_ge";
				}
				else if(BattleStatus.curLanguage == "fr")
				{
					textureName = "activity/activity_5starPraise_fr";
				}
				ui.texture_5starpraise.mainTexture = ResManager.LoadTexture(textureName);
				GenericHelper.NGUIOnClickSound(ui.texture_5starpraise.gameObject, OnBtn5starpraise);
				GenericHelper.NGUIOnClickSound(ui.btn_close_5starpraise.gameObject, OnBtnClose5starpraise);

				// Tab effects are hidden while the overlay covers the screen; both close paths
				// call ShowTabFx to bring them back.
				tabParent.HideTabFx();
			}
		}
	}

	//show five star praise middle page
	void OnBtn5starpraise(GameObject go)
	{
		ui.texture_5starpraise.gameObject.SetActive(false);
		tabParent.ShowTabFx();
		// The start time in server seconds is read by OnApplicationPause when the app returns to
		// the foreground.
		BattleStatus.fivestarpraise_starttime = GameRuntimeData.userinfo.now_server_time;
		Application.OpenURL("https://ads.example/ads_download.shtml?advertiser=promo1&gameCode=game01&adsid=promo1_game01_us_2_unionurl_platform");
	}
	void OnBtnClose5starpraise(GameObject go)
	{
		ui.texture_5starpraise.gameObject.SetActive(false);
		tabParent.ShowTabFx();

		facebookShareRequest req = new facebookShareRequest();
		// Closing sends token "0", while a qualifying return in OnApplicationPause sends "1"; the
		// reply to this request is ignored.
		req.token = "0";
		WWWRequest www = WWWRequestHelper.SendRequest2<facebookShareRequest,PublicResponse>(WWWURL.facebookBind, req, (PublicResponse r)=>{
		},true,true, 100);
	}

	/// <summary>
	/// Unity calls this on pause and resume. On resume it measures the server seconds since the
	/// prompt was tapped. For example, a start of 1000 and now 1012 gives 12, which is at least 10,
	/// so token "1" is sent and a reward notice appears on reply. A time of 1005 sends nothing. The
	/// start time is zeroed in both cases, so one visit reports at most once.
	/// </summary>
	void OnApplicationPause(bool paused)
	{
		if(!paused && BattleStatus.fivestarpraise_starttime > 0)
		{
			int staytime = GameRuntimeData.userinfo.now_server_time - BattleStatus.fivestarpraise_starttime;
			BattleStatus.fivestarpraise_starttime = 0;
			if(staytime >= 10)
			{
				// Post 5-star-review back to server.
				facebookShareRequest req = new facebookShareRequest();
				req.token = "1";
				WWWRequest www = WWWRequestHelper.SendRequest2<facebookShareRequest,PublicResponse>(WWWURL.facebookBind, req, (PublicResponse r)=>{
					FloatTextBox.Create(MLString.fivestarpraiserewardnotice);
				},true,true, 100);
			}
		}
	}

	/// <summary>
	/// Starts at most one tutorial step. While stage 1101 is missing or not passed, it tries the
	/// draw-button step and then the back-button step, returning on the first InitData that
	/// succeeds. Otherwise it applies the same pattern for stage 1102, where the draw step also
	/// requires CanGuideDrawCardForSecondTime.
	/// </summary>
	private void InitializeGuide()
	{
		bool guided = false;

		StageInfo firstStage = GameRuntimeData.StoryInfo.GetStageInfo(1101);
		if ( firstStage == null || !firstStage.IsPass )
		{
			if ( !guided )
			{
				guided = GuideManager.Share.InitData(ui.btn_usestoneonce.transform, GuideType.Guide_2ndChuangGuan_DrawCard);
			}
			if ( !guided )
			{
				guided = GuideManager.Share.InitData(tabParent.GetBackButtonObj().transform, GuideType.Guide_2ndChuangGuan_Back);
			}
			if ( guided )
			{
				return;
			}
		}

		StageInfo secondStage = GameRuntimeData.StoryInfo.GetStageInfo(1102);
		if ( secondStage == null || !secondStage.IsPass )
		{
			if ( !guided )
			{
				guided = GameRuntimeData.CanGuideDrawCardForSecondTime()
					&& GuideManager.Share.InitData(ui.btn_usestoneonce.transform, GuideType.Guide_drawcard2_DrawCard);
			}
			if ( !guided )
			{
				guided = GuideManager.Share.InitData(tabParent.GetBackButtonObj().transform, GuideType.Guide_drawcard2_Back);
			}
		}
	}


	
	/// <summary>
	/// The 3D model is a child of pivot3d inside mUIRoot3D, so destroying the root also removes the
	/// model.
	/// </summary>
	public override void OnLeave ()
	{
		base.OnLeave ();
		
		if(mUIRoot3D != null)
		{
			GameObject.Destroy(mUIRoot3D);
			mUIRoot3D = null;
		}
	}
	
	
	//==============================================================================
	
	//============================================================================
	public override void OnUpdate () 
	{
		// Repeats the last draw size, which OnButDrawCardOnceByStone or OnDrawCardAnyByStone
		// stored in drawcardcount.
		if (ToRecall)
		{
			ToRecall = false;
			DrawCard( drawcardcount, false );
		}
	}
	
	//==============================================================================

	#region Override:UI Updating
	//============================================================================
	
	protected override void UpdatePrice()
	{
		// The base price refresh reads info, so it is skipped while info is null.
		if ( null != info )
		{
			base.UpdatePrice ();
		}
	}
	//==============================================================================
	#endregion Override:UI Updating
	#region Hero Info UI
	//============================================================================
	
	private void SetupSkillInfoUI()
	{
		// The tooltip panel is found by name under the 2D root, starts hidden, and closes only
		// through its own close button.
		GameObject tooltip = GenericHelper.FindChildByName(mUIRoot, "tooltippanel", true);
		m_skillToolTip = SkillToolTip.Attach(tooltip);
		m_skillToolTip.SetDisable();
		
		GameObject btn_close = GenericHelper.FindChildByName(tooltip,"skill_btn_close",true);

		GenericHelper.NGUIOnClickSound(btn_close, delegate(GameObject o){
			m_skillToolTip.SetDisable();
		});
	}
	
	//==============================================================================
	#endregion Hero Info UI
	#region Click events
	
	private void OnChangeModelLeft(GameObject go)
	{
		if ( isLoadingModel )
		{
			return;
		}
		
		// Cycling needs at least two entries. The index wraps around: with 7 entries, going left
		// from 0 lands on 6.
		if ( pickUpCardIdList.Count < 2 )
		{
			return;
		}
		
		selectedModelCardIndex --;
		if ( selectedModelCardIndex < 0 )
		{
			selectedModelCardIndex = pickUpCardIdList.Count - 1;
		}
		
		ChangeHeroImage( pickUpCardIdList[selectedModelCardIndex] );
	}
	
	private void OnChangeModelRight(GameObject go)
	{
		if ( isLoadingModel )
		{
			return;
		}
		
		if ( pickUpCardIdList.Count < 2 )
		{
			return;
		}
		
		// With 7 entries, going right from 6 wraps to 0.
		selectedModelCardIndex ++;
		if ( selectedModelCardIndex >= pickUpCardIdList.Count )
		{
			selectedModelCardIndex = 0;
		}
		
		ChangeHeroImage( pickUpCardIdList[selectedModelCardIndex] );
	}
	
	void OnSkill( GameObject go )
	{
		// The skill slot comes from the button name suffix, so "skill_button_2" gives 2; a
		// non-numeric suffix makes int.Parse throw a FormatException.
		int skillIndex = int.Parse(go.name.Replace("skill_button_",string.Empty));
		PlayModelSkillAnimation( skillIndex );
		autoSkillIndex = 1;
	}
	
	#endregion Click events
	#region Animation & Skill Effect

	void LoadHeroModel(long cardId)
	{
		Card current = GameInfoDatabase.FindCard(cardId);
		// The model is built over several frames by the coroutine, so it is not ready when this
		// method returns.
		StartCoroutine ( SetHeroModel(current) );
	}

	/// <summary>
	/// Unlike ChangeHeroImage, this only makes sure the HeroImage component exists; it does not
	/// call Change or set the animation type.
	/// </summary>
	void LoadHeroImage(long cardId)
	{
		Card current = GameInfoDatabase.FindCard(cardId);
		currenthero = current;
		if ( null != m_skillToolTip )
		{
			m_skillToolTip.SetDisable();
		}
		
		SetHeroInfo(current);
		
		mHeroImage = ui.pgo_pivot.GetComponent<HeroImage>();
		if ( null == mHeroImage )
		{
			mHeroImage = ui.pgo_pivot.AddComponent<HeroImage>();
		}
	}

	void ChangeHeroImage( long cardId )
	{
		Card current = GameInfoDatabase.FindCard(cardId);
		currenthero = current;
		if ( null != m_skillToolTip )
		{
			m_skillToolTip.SetDisable();
		}
		SetHeroInfo(current);
		
		if ( null == mHeroImage )
		{
			mHeroImage = ui.pgo_pivot.AddComponent<HeroImage>();
		}
		mHeroImage.type = HeroImage.Type.ANIMATION;
		// Switches HeroImage to animation mode and passes the card's model name with scale 1 and
		// the "_home" suffix.
		mHeroImage.Change( ui.pgo_pivot, current.model, true, 1f, "_home" );
	}


	/// <summary>
	/// Clears the previous model and cancels its idle loop, waits for the end of the frame, then
	/// requests the asset bundle and polls IsAllLoad once per frame. After loading, it builds the
	/// model and starts idle with zero delay, which is what clears isLoadingModel.
	/// </summary>
	IEnumerator SetHeroModel(Card card)
	{
		isLoadingModel = true;
		
		currenthero = card;
		if ( null != m_skillToolTip )
		{
			m_skillToolTip.SetDisable();
		}
		
		if(model != null)
		{
			GameObject.Destroy(model);
		}
		model = null;
		m_animation = null;
		autoSkillIndex = 1;
		
		// StopCoroutine with a string only stops coroutines that were started by that string name.
		StopCoroutine("PlayModelDefaultAnimation");
		StopCoroutine("PlayModelAutoAnimation");
		
		SetHeroInfo(card);
		
		yield return new WaitForEndOfFrame();
		
		pivot = GenericHelper.FindChildByName(mUIRoot3D, "pivot3d", false);
		
		mModelName = currenthero.model;
		AssetBundleManager.Get().Load(mModelName,null);
		while(AssetBundleManager.Get().IsAllLoad() == false)
		{
			yield return new WaitForEndOfFrame();
		}

		// Load model
		model = SetConstellationModel(currenthero, mModelName);
		
		// Get animation
		m_animation = model.gameObject.GetComponent<Animation>();

		StartCoroutine( PlayModelDefaultAnimation(0));
		
	}

	/// <summary>
	/// Spawns the model at the pivot, turned 180 degrees about Y, and keeps it inactive during
	/// setup. The scale is made uniform from x, so (1.2, 1, 1) becomes 1.2 on every axis. The model
	/// moves to the ngui layer and gets a 1×2×1 box collider centered 1 unit up, which covers a
	/// standing figure for clicks and drags.
	/// </summary>
	GameObject SetConstellationModel(Card config, string modelStr)
	{
		model = BasePlayer.CreateAnimatedModel(modelStr, pivot.transform.position, new Vector3(0f, 180f, 0f));
		
		model.SetActive(false);
		float forwardScale;
		Vector3 neworignalScale = model.transform.localScale;
		forwardScale = neworignalScale.x;
		
		model.transform.parent = pivot.transform;
		model.transform.localPosition = Vector3.zero;
		model.transform.localScale = new Vector3(forwardScale,forwardScale,forwardScale);
		
		GenericHelper.SetLayer(model, "ngui",false);//Image:hero model
		
		model.name = "player_model";
		model.SetActive(true);
		BoxCollider box = model.AddComponent<BoxCollider>();
		box.size = new Vector3(1f, 2f, 1f);
		box.center = new Vector3(0f, 1f, 0f);
		
		GameObject smokeObj = GenericHelper.FindChildByName(model, "run_smoke", false);
		if(smokeObj != null)
			smokeObj.SetActive(false);
		
		GameObject bip01 = GenericHelper.FindChildByName(model, "Bip01", false);
		if(bip01 != null)
			bip01.SetActive(false);
		
		if(bip01 != null)
			bip01.SetActive(true);
		
		return model;
	}
	
	#region extra
	/// <summary>
	/// A null card is logged and leaves all labels unchanged.
	/// </summary>
	void SetHeroInfo(Card card)
	{
		if(card == null)
		{
			Debug.Log("DrawCardTabHero SetHero is null");
			return;
		}
		
		ui.label_heroname_pickup.text = card.name;
		ui.label_herotype.text = card.vocation_des();
		ui.label_herocrass.text = card.growth;
		ui.sprite_heroelm.spriteName = ("element_bg_" + card.race);
		
		// The ranks are tested from highest to lowest so the first match wins; a card that matches
		// none keeps the previous hero's rank sprite.
		if ( card.IsSSS() )
		{
			ui.sprite_herocrass.spriteName = "ss";
		}
		else if ( card.IsSS() )
		{
			ui.sprite_herocrass.spriteName = "s";
		}
		else if ( card.IsS() )
		{
			ui.sprite_herocrass.spriteName = "rankmark_s";
		}
		else if ( card.IsA() )
		{
			ui.sprite_herocrass.spriteName = "rankmark_a";
		}
		else if ( card.IsB() )
		{
			ui.sprite_herocrass.spriteName = "rankmark_b";
		}
		else if ( card.IsC() )
		{
			ui.sprite_herocrass.spriteName = "rankmark_c";
		}
	}
	#endregion extra
	#region Effect

	/// <summary>
	/// Removes the previous effect, then strips any path before the last '/'. For example,
	/// "fx/skill/slash01" becomes "slash01". A '/' at index 0 is kept because the check is index
	/// &gt; 0. The first ModelEffect prefab whose name matches is then instantiated under the model
	/// with a reset local transform.
	/// </summary>
	void ShowFX(string fx)
	{
		// Play fx effect
		if(fxObj)
		{
			GameObject.Destroy(fxObj);
		}
		
		int index = fx.LastIndexOf('/');
			if(index > 0)
				fx = fx.Substring(index + 1);
		
		if(!string.IsNullOrEmpty(fx))
		{
			ModelEffect me = model.GetComponent<ModelEffect>();
			if(me != null && null != me.arrEffect )
			{
				int len = me.arrEffect.Length;
				for ( int i = 0; i < len; ++i)
				{
					GameObject effect = me.arrEffect[i];
					if ( null != effect && effect.name == fx )
					{
						fxObj = GameObject.Instantiate(me.arrEffect[i]);
						fxObj.SetActive(false);
						fxObj.transform.parent = model.transform;
						fxObj.transform.localScale = Vector3.one;
						fxObj.transform.localPosition = Vector3.zero;
						fxObj.transform.localEulerAngles = Vector3.zero;
						fxObj.SetActive(true);
						break;
					}
				}
			}
		}
	}

	/// <summary>
	/// A press shows the tooltip for the chosen skill; a release does nothing here, so the tooltip
	/// stays open until its close button is used.
	/// </summary>
	void OnWakeUpSkill( GameObject go, bool ispress )
	{
		int skillIndex = int.Parse(go.name.Replace("skill_button_",string.Empty));
		wakeupskill = GetSkill( skillIndex );
		if ( ispress )
		{	
			m_skillToolTip.SetEnable2( m_skillToolTip.transform, wakeupskill, 1, string.Empty );
		}
	}
	
	/// <summary>
	/// Slots 1 to 4 map to the hero's four skill ids, and any other index falls back to slot 1.
	/// </summary>
	SkillDataInfo GetSkill( int skillIndex )
	{
		int skillId = 0;
		if(skillIndex == 1)
		{
			skillId = currenthero.skill_id_1;
		}
		else if(skillIndex == 2)
		{
			skillId = currenthero.skill_id_2;
		}
		else if(skillIndex == 3)
		{
			skillId = currenthero.skill_id_3;
		}
		else if(skillIndex == 4)
		{
			skillId = currenthero.skill_id_4;
		}
		else
		{
			skillId = currenthero.skill_id_1;
		}
		
		return SkillConfigInfo.Share().GetSkillDataInfo(skillId);
	}
	
	/// <summary>
	/// Unlike GetSkill, an index outside 1 to 4 returns without doing anything. Otherwise every
	/// running coroutine is stopped so no pending idle or auto step can interrupt the new skill. If
	/// the clip is missing, idle restarts at once. If it exists, the clip crossfades from time 0,
	/// its effect is shown, and idle is scheduled after the clip's length.
	/// </summary>
	void PlayModelSkillAnimation( int skillIndex )
	{
		
		SkillDataInfo currSkill;
		string action_fx = string.Empty;
		string fx = null;
		switch( skillIndex )
		{
		case 1: currSkill = SkillConfigInfo.Share().GetSkillDataInfo(currenthero.skill_id_1);													break;
		case 2: currSkill = SkillConfigInfo.Share().GetSkillDataInfo(currenthero.skill_id_2);													break;
		case 3: currSkill = SkillConfigInfo.Share().GetSkillDataInfo(currenthero.skill_id_3);													break;
		case 4: currSkill = SkillConfigInfo.Share().GetSkillDataInfo(currenthero.skill_id_4);													break;
		default:
			return;
		}
		
		StopAllCoroutines();//bug fix: kill the busy idle animation
		
		if ( null != currSkill )
		{
			action_fx = currSkill.action_fx;
			fx = currSkill.fx;
		}
		
		if ( null == m_animation )
		{
			Debug.LogError("the animation is null, skill id is " + currenthero.skill_id_1.ToString());
			return;
		}
		
		if( m_animation.name.CompareTo(action_fx) == 0)
		{
			return;
		}
		
		if ( m_animation.GetClip(action_fx) == null )
		{
			StartCoroutine("PlayModelDefaultAnimation", 0f);
			return;
		}
		float len = m_animation[action_fx].length;
		m_animation[action_fx].time = 0;
		m_animation.CrossFade(action_fx);
		m_anitimer = len;
		
		ShowFX(fx);
		
		StopCoroutine("PlayModelDefaultAnimation");
		StartCoroutine("PlayModelDefaultAnimation", len);
	}
	
	/// <summary>
	/// After ds seconds it crossfades to idle, removes the skill effect, and one second later
	/// triggers the next auto skill. This makes a loop of skill, idle, pause and next skill that
	/// runs until StopAllCoroutines or a reload.
	/// </summary>
	IEnumerator PlayModelDefaultAnimation(float ds)
	{
		yield return new WaitForSeconds(ds);
		
		if (model == null)
			yield break;
		
		Animation ani = model.GetComponent<Animation>();
		ani.CrossFade("idle");
		
		if(fxObj)
		{
			GameObject.Destroy(fxObj);
		}
		
		StartCoroutine("PlayModelAutoAnimation", 1f);
		
		isLoadingModel = false;
	}
	
	IEnumerator PlayModelAutoAnimation(float delaySec)
	{
		yield return new WaitForSeconds(delaySec);
		// The slot is played before it advances, so the order is 1, 2, 3, 4 and then 1 again.
		PlayModelSkillAnimation(autoSkillIndex);
		autoSkillIndex++;
		if(autoSkillIndex > 4)
			autoSkillIndex = 1;
	}
	
	#endregion Effect
	#region Drag
	
	void OnDragModel(GameObject go, Vector2 delta)
	{
		if(model == null)
			return;
		// Horizontal drag turns the model about its own Y axis one degree per unit of delta; a
		// 15-unit drag to the right turns it -15 degrees.
		Vector3 vec = new Vector3(0,-delta.x,0);
		model.transform.Rotate(vec, Space.Self);
	}

	#endregion Drag
	
	#endregion Animation & Skill Effect
	#region Events

	private void OnAddDiamondReal( GameObject go)
	{
		if ( null != tabParent )
		{
			tabParent.OnAddDiamondReal(go);
		}
	}
	
	private void OnButDrawCardOnceByStone(GameObject go)
	{
		// The count is stored before drawing so that a later ToRecall repeats the same size.
		drawcardcount = 1;
		DrawCard( 1, false );
	}
	
	private void OnDrawCardAnyByStone(GameObject go)
	{
		drawcardcount = 10;
		DrawCard( 10, false );
	}
	
	private void GotoRecharge()
	{
		// Opens the recharge widget under the 2D root; its close callback runs closePopUpcallback.
		WidgetStateRecharge.Create( this, StateManager.share.ngui_2d_root, false, null, (i)=>{
			closePopUpcallback();
		}, true);
	}

	/// <summary>
	/// Returns true only for a positive count with no remaining wait. For example, (0, 1) is true,
	/// while (30, 1) and (0, 0) are false.
	/// </summary>
	private bool CanFreeDrawCard( int Second, int count )
	{
		if ( count <= 0 )																		return false;
		if ( Second > 0 )																		return false;
		
		return true;
	}
	//==============================================================================
	#endregion Events
}
