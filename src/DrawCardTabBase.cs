/*
 * Runs one draw tab of a card-draw scene. The owner first passes in the tab info, the parent state
 * and the UI widgets through the setters. UpdatePrice then rebuilds the single-draw and multi-draw
 * price displays from free flags, ticket counts, currency holdings and discount tiers. DrawCard
 * chooses between a store purchase, a shortage dialog and a server draw request. A server reply
 * goes to OnDrawCardCallback, which hands the reward to the StateGetCard child of the parent state
 * and switches to it. isPopUp is set when a dialog opens and cleared by the dialog callbacks.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Card2pb;

public class DrawCardTabBase : SceneState
{

	/// <summary>
	/// Atlas names that InitAtlasInfo matches against sprites already under uiroot; the atlases it
	/// finds are reused by SetDiamondAtlas and SetGameMoneyAtlas.
	/// </summary>
	private const string ATLAS_DIAMOND				= "image_new";
	private const string ATLAS_TICKET				= "main_menu_image";
	
	/// <summary>
	/// Sprite names assigned together with the found atlases: the diamond one in SetDiamondAtlas,
	/// the game-money one in SetGameMoneyAtlas.
	/// </summary>
	private const string SPRITE_NAME_DIAMOND		= "main_icon_zs";
	private const string SPRITE_NAME_TICKET			= "vipticket";
	private const string SPRITE_NAME_GAME_MONEY		= "gachaMenu_icon_05";

	/// <summary>
	/// UpdateScheduleLabel treats an end time in this year or later as open-ended and blanks the
	/// schedule label.
	/// </summary>
	private const int NO_TIME_LIMIT_YEARS			= 2199;
	
	/// <summary>
	/// Local X given to both center button objects by MoveCenterButtonObject; Y and Z come from the
	/// enabled object.
	/// </summary>
	private const float CENTER_BUTTON_POSITION_X	= -600f;
	
	/// <summary>
	/// Cast to int and sent as request.type when no tab info is set; OnDrawCardCallback also uses
	/// Hero and Equip to choose the draw tip.
	/// </summary>
	public enum DrawCardType
	{
		Hero	= 2,
		Equip	= 4,
		Goods	= 8,
		Gold	=16
	};
	
	// Keep these consistent with data sent from server.
	public enum PickUpType
	{
		Hero = 1,
		Equip = 2,
		Goods = 3,
		Mix = 4,
		Error = 5
	};
	
	/// <summary>
	/// Parent state used to refresh owned items, hide its UI, switch to the get-card state and
	/// forward the guideline and lineup window requests.
	/// </summary>
	protected StateDrawCard tabParent = null;
protected DrawCardType drawCardType = DrawCardType.Hero;

	protected int drawId = 0;
	
	/// <summary>
	/// Source of all price, ticket, free-draw and schedule data; most methods read it without a
	/// null check, so SetDrawInfo must run before UpdatePrice, DrawCard or the visibility setters.
	/// </summary>
	protected DrawCardTabInfo info	= null;

	// Price sprites UI.
	private UIAtlas atlasDiamond		= null;
	/// <summary>
	/// Both atlases stay null until InitAtlasInfo finds a sprite using them.
	/// </summary>
	private UIAtlas atlasTicket			= null;
	private UITexture bannerTexture		= null;
	
	//1回の引く画像
	private UISprite onePriceSpriteDiamond	= null;
	private UISprite onePriceSpriteGold		= null;
	private UILabel onePriceLabel			= null;
	private UITexture onePriceTextureTicket	= null;
	//10回の引く画像
	private UISprite anyPriceSpriteDiamond	= null;
	private UISprite anyPriceSpriteGold		= null;
	private UILabel anyPriceLabel			= null;
	private UITexture anyPriceTextureTicket	= null;

	//10回の割引の画像
	private UISprite anyPriceSpriteDiamond1	= null;
	private UILabel anyPriceLabel01			= null;
	private UILabel anyPriceLabel1			= null;
	private GameObject pgo_price1			= null;
	private GameObject pgo_price2			= null;
	private UILabel anyPercentLabel			= null;
	
	private UILabel oneDiamondRealLabel = null;
	private UILabel anyDiamondRealLabel = null;
	private UILabel oneFreePriceLabel = null;
	private UILabel anyFreePriceLabel = null;
	private UISprite oneTipsSprite = null;
	private UISprite anyTipsSprite = null;
	
	/// <summary>
	/// Multipliers for the multi-draw price when GetCountAny is 0 or 1, truncated to int: a price
	/// of 1000 becomes 500 or 850. CanDrawCard and _UpdatePriceForDefault both use them, so the
	/// checked price matches the shown one; being static, a change affects every tab.
	/// </summary>
	public static float salepercent1 = 0.5f;
	public static float salepercent2 = 0.85f;
	
	
	/// <summary>
	/// True while a shortage or purchase dialog is open; cleared by closePopUpcallback and the
	/// dialog callbacks.
	/// </summary>
	public bool isPopUp =false;
	
	// Possession money UI.
	private UILabel possessionMoneyLabel = null;

	//bundle
	private List<AssetBundle> tabbundles = null;
	
	




	/// <summary>
	/// Builds an Item-type RewardInfo for itemId and loads the texture named by its ImageName;
	/// static so it needs no tab instance.
	/// </summary>
	static public void LoadTicketImage(UITexture tex, long itemId)
	{
		RewardInfo reward = new RewardInfo();
		reward.SetData(RewardType.Item, itemId);
		tex.mainTexture = ResManager.LoadTexture(reward.ImageName);
	}


	/// <summary>
	/// Sends the drop id, draw count and free flag to the draw endpoint and passes only
	/// response.reward to the callback; a null callback is allowed and the reply is then dropped.
	/// </summary>
	public static void RequestDrawCard(int dropId, int count, bool isFree, Action<RandReward> callback) {
		DrawCardRequest request = new DrawCardRequest();
		request.id = dropId;
		request.count = count;
		request.free = isFree;
		WWWRequest www = WWWRequestHelper.SendRequest2<DrawCardRequest, DrawCardResponse>(WWWURL.draw, request, (DrawCardResponse response) => {
			if(callback != null) {
				callback(response.reward);
			}
		}, true, true, 100f);
	}
	
	/// <summary>
	/// The disabled object receives the enabled object's full position with the new X, so both end
	/// up in the same spot; a null notActiveObjs list skips the hiding step.
	/// </summary>
	protected void MoveCenterButtonObject(GameObject centerEnableObj, GameObject centerDisableObj, List<GameObject> notActiveObjs) {
		Vector3 temp = centerEnableObj.transform.localPosition;
		temp.x = CENTER_BUTTON_POSITION_X;
		centerEnableObj.transform.localPosition = temp;
		centerDisableObj.transform.localPosition = temp;
		if(notActiveObjs != null) {
			foreach(GameObject go in notActiveObjs) {
				go.SetActive(false);
			}
		}
	}
	
	public virtual void SetTabParentState(StateDrawCard _parent)
	{
		tabParent = _parent;
	}
	
	public void SetDrawInfo(DrawCardTabInfo _info)
	{
		info = _info;
	}

	public void SetDrawType(DrawCardType _type)
	{
		drawCardType = _type;
	}

	public void SetDrawID(int _id)
	{
		drawId = _id;
	}
	
	/// <summary>
	/// The banner path is built from the icon name, e.g. icon "abc" gives "gacha/gacha_banner_abc".
	/// With no info or an empty icon name, the texture is stored but left untouched.
	/// </summary>
	public void SetBannerTexture(UITexture texture)
	{
		bannerTexture = texture;
		if(info != null && !string.IsNullOrEmpty(info.GetIconName())) {

			bannerTexture.enabled = false;
			string bannerPath = string.Format("gacha/gacha_banner_{0}", info.GetIconName());
			if(bannerTexture != null) {
				bannerTexture.enabled = true;
				bannerTexture.mainTexture = ResManager.LoadTexture(bannerPath);
			}
		}
	}
	
	// Price sprites
	// Set texture.
	public void SetTicketTextures(UITexture _onePriceTex, UITexture _anyPriceTex)
	{
		onePriceTextureTicket	= _onePriceTex;
		anyPriceTextureTicket	= _anyPriceTex;
		
		if(onePriceTextureTicket != null) {
			onePriceTextureTicket.gameObject.SetActive(false);
		}
		if(anyPriceTextureTicket != null) {
			anyPriceTextureTicket.gameObject.SetActive(false);
		}
	}
	
	// Set sprites.
	public void SetPriceSprites(UISprite _onePriceSpriteDiamond, 
								UISprite _onePriceSpriteGold, 
								UILabel _onePriceLabel, 
								UISprite _anyPriceSpriteDiamond, 
								UISprite _anyPriceSpriteGold, 
								UILabel _anyPriceLabel,
								UISprite _anyPriceSpriteDiamond1,
								UILabel _anyPriceLabel01,
								UILabel _anyPriceLabel1,
								GameObject _pgo_price1,
								GameObject _pgo_price2,
								UILabel _anyPercentLabel)
	{
		onePriceSpriteDiamond	= _onePriceSpriteDiamond;
		onePriceSpriteGold		= _onePriceSpriteGold;
		onePriceLabel			= _onePriceLabel;
		
		anyPriceSpriteDiamond	= _anyPriceSpriteDiamond;
		anyPriceSpriteGold		= _anyPriceSpriteGold;
		anyPriceLabel			= _anyPriceLabel;
	
		anyPriceSpriteDiamond1	= _anyPriceSpriteDiamond1;
		anyPriceLabel01			= _anyPriceLabel01;
		anyPriceLabel1			= _anyPriceLabel1;
		pgo_price1				= _pgo_price1;
		pgo_price2				= _pgo_price2;
		anyPercentLabel			= _anyPercentLabel;
	}
	
	public void SetDiamondRealLabels(UILabel _oneDiamondRealLabel, UILabel _anyDiamondRealLabel)
	{
		oneDiamondRealLabel = _oneDiamondRealLabel;
		anyDiamondRealLabel = _anyDiamondRealLabel;
	}
	
	public void SetFreePriceLabels(UILabel _oneFreePriceLabel, UILabel _anyFreePriceLabel)
	{
		oneFreePriceLabel = _oneFreePriceLabel;
		anyFreePriceLabel = _anyFreePriceLabel;
	}
	
	public void SetTipsSprites(UISprite _oneTipsSprite, UISprite _anyTipsSprite)
	{
		oneTipsSprite = _oneTipsSprite;
		anyTipsSprite = _anyTipsSprite;
	}
	
	// Will disable above two sprites.
	public void SetVisibleByPriceOneSprite(bool _visible)
	{
		bool diamond_visible = false;
		bool gold_visible = false;
		
		if(_visible) {
			switch(info.GetPriceType()) {
			case DrawCardTabInfo.PriceType.DiamondFree:
			case DrawCardTabInfo.PriceType.DiamondReal:
				diamond_visible	= true;
				break;
				
			case DrawCardTabInfo.PriceType.Gold:
				gold_visible	= true;
				break;
			}
		}
		
		if(onePriceSpriteDiamond != null) {
			onePriceSpriteDiamond.gameObject.SetActive (diamond_visible);
		}
		
		if(oneDiamondRealLabel != null) {
			oneDiamondRealLabel.gameObject.SetActive(info.IsPriceDiamondReal());
		}
		
		if(onePriceSpriteGold != null) {
			onePriceSpriteGold.gameObject.SetActive (gold_visible);
		}
	}
	
	/// <summary>
	/// Multi-draw counterpart of SetVisibleByPriceOneSprite, with the same price-type rules.
	/// </summary>
	public void SetVisibleByPriceAnySprite(bool _visible)
	{
		bool diamond_visible = false;
		bool gold_visible = false;
		
		if(_visible) {
			switch(info.GetPriceType()) {
			case DrawCardTabInfo.PriceType.DiamondFree:
			case DrawCardTabInfo.PriceType.DiamondReal:
				diamond_visible	= true;
				break;
				
			case DrawCardTabInfo.PriceType.Gold:
				gold_visible	= true;
				break;
			}
		}
		
		if(anyPriceSpriteDiamond != null) {
			anyPriceSpriteDiamond.gameObject.SetActive (diamond_visible);
		}
		
		if(anyDiamondRealLabel != null) {
			anyDiamondRealLabel.gameObject.SetActive(info.IsPriceDiamondReal());
		}
		
		if(anyPriceSpriteGold != null) {
			anyPriceSpriteGold.gameObject.SetActive (gold_visible);
		}
	}
	
	// Will disable above two ticket textures.
	public void SetVisibleByPriceOneTicket(bool _visible)
	{
		if(onePriceTextureTicket != null) {
			onePriceTextureTicket.gameObject.SetActive(_visible);
		}
	}
	
	public void SetVisibleByPriceAnyTicket(bool _visible)
	{
		if(anyPriceTextureTicket != null) {
			anyPriceTextureTicket.gameObject.SetActive(_visible);
		}
	}
	
	/// <summary>
	/// True only when all four single and multi diamond sprites and price labels are set.
	/// </summary>
	private bool HasPriceSprites()
	{
		if(onePriceSpriteDiamond != null && onePriceLabel != null &&
		   anyPriceSpriteDiamond != null && anyPriceLabel != null) {
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// Scans every UISprite under uiroot, inactive ones included, and keeps the atlases whose names
	/// match. It stops as soon as both are found, so a later sprite cannot replace them. Each
	/// scanned sprite must have an atlas, because its name is read.
	/// </summary>
	protected void InitAtlasInfo()
	{
		if(uiroot != null) {
			UISprite[] spriteList = uiroot.GetComponentsInChildren<UISprite>(true);
			if(spriteList != null) {
				foreach(UISprite s in spriteList) {
					if(s.atlas.name.Equals(ATLAS_DIAMOND)) {
						atlasDiamond = s.atlas;
					}
					else if(s.atlas.name.Equals(ATLAS_TICKET)) {
						atlasTicket = s.atlas;
					}
					if(atlasDiamond != null && atlasTicket != null) {
						break;
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Leaves the sprite unchanged when InitAtlasInfo found no diamond atlas.
	/// </summary>
	protected void SetDiamondAtlas(UISprite sprite)
	{
		if(atlasDiamond != null) {
			sprite.atlas = atlasDiamond;
			sprite.spriteName = SPRITE_NAME_DIAMOND;
		}
	}
	
	protected void SetGameMoneyAtlas(UISprite sprite)
	{
		if(atlasTicket != null) {
			sprite.atlas = atlasTicket;
			sprite.spriteName = SPRITE_NAME_GAME_MONEY;
		}
	}
	
	/// <summary>
	/// Shows the tab's ticket item image in place of the currency icon, which is why the diamond
	/// and gold sprites are hidden afterwards. onePriceTextureTicket must already be set.
	/// </summary>
	protected void LoadCurrentTicketImageOne()
	{
		int ticketItemId = info.GetTicketItemId();
		LoadTicketImage(onePriceTextureTicket, ticketItemId);
		onePriceTextureTicket.gameObject.SetActive(true);
		SetVisibleByPriceOneSprite(false);
	}
	
	protected void LoadCurrentTicketImageAny()
	{
		int ticketItemId = info.GetTicketItemId();
		LoadTicketImage(anyPriceTextureTicket, ticketItemId);
		anyPriceTextureTicket.gameObject.SetActive(true);
		SetVisibleByPriceAnySprite(false);
	}
	
	/// <summary>
	/// The real-money check runs first, so a tab with a product is sent to purchase whenever
	/// tickets fall short, before affordability is tested. A shortage opens a recharge dialog for
	/// diamond prices and a plain error box otherwise; either way isPopUp becomes true.
	/// </summary>
	protected void DrawCard(int count, bool isFree = false)
	{
		// Check Real Money Draw Card first.
		if(IsDrawCardByRealMoney()) {
			_DrawCardRealMoney(count, isFree);
		}
		// Now Default Draw Card.
		else {
			if(!CanDrawCard(count, isFree)) {
				string contentText = string.Empty;
				// Message text for the error box: Limit4 for the diamond types, Limit3 for gold,
				// Limit2 for anything else. It is shown only when IsPriceDiamond is false.
				switch(info.GetPriceType()) {
				case DrawCardTabInfo.PriceType.DiamondFree:
				case DrawCardTabInfo.PriceType.DiamondReal:
					contentText = MLString.TimeLimit_Limit4;
					break;
				case DrawCardTabInfo.PriceType.Gold:
					contentText = MLString.TimeLimit_Limit3;
					break;
				default:
					contentText = MLString.TimeLimit_Limit2;
					break;
				}
				if(info.IsPriceDiamond()) {
					MessageBoxMgr.instance.PopDialog(
						string.Empty, 
						MLString.zuanshibuzuqingxianbuzuzuanshi,
						MLString.Text_QuXiao, 
						MLString.qubuzuan,
						closePopUpcallback,
						GotoRecharge,
						closePopUpcallback);
				}else{
					MessageBoxMgr.instance.PopError(
							string.Empty, 
							contentText,
							()=>{ closePopUpcallback(); },
							MLString.Text_QueDing);
				}
				isPopUp = true;

			}
			else {
				_DrawCardDefault(count, isFree);
			}
		}
	}
	
	/// <summary>
	/// With tab info, the request goes by drop id; without it, by drawCardType. Both paths
	/// re-enable the NGUI objects under mUIRoot before OnDrawCardCallback runs.
	/// </summary>
	private void _DrawCardDefault(int count, bool isFree = false)
	{
		if(info != null) {
			RequestDrawCard(info.GetDropId(), count, isFree, reward => {
				GenericHelper.SetEnableNGUIObjs(mUIRoot, true);
				OnDrawCardCallback(reward, count);
			});

		} else {
			// Send request.
			DrawCardRequest request = new DrawCardRequest();
			// e.g. Equip is sent as 4.
			request.type = (int)drawCardType;
			request.count = count;
			request.free = isFree;
			string requestString = GenericHelper.ProtoToString(request);
			WWWRequest www = WWWRequestHelper.SendRequest2<DrawCardRequest, DrawCardResponse>(WWWURL.draw, request, (DrawCardResponse response) => {
				GenericHelper.SetEnableNGUIObjs(mUIRoot, true);
				OnDrawCardCallback(response.reward, count);
			}, true, true, 100f);
		}
	}
	
	////////////////////////////////////////////////////////////
	// Real Money Check.
	////////////////////////////////////////////////////////////
	private bool IsDrawCardByRealMoney()
	{
		UserProduct drawCardProduct = info.GetRealMoneyProduct();
		int userTickets = info.GetTicketCount();
		int dropTicketsAny = info.GetTicketAnyPrice();
		if(drawCardProduct != null && userTickets < dropTicketsAny) {
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// Confirming calls Store.Buy, and a verified purchase continues in OnCompletePurchase;
	/// cancelling only clears isPopUp.
	/// </summary>
	private void _DrawCardRealMoney(int count, bool isFree = false)
	{
		string contentText = string.Format( MLString.cost_type_buy, info.GetRealMoneyPriceString(), info.GetDrawCardTitle() );
		UserProduct product = info.GetRealMoneyProduct();
		TopbarPanel.PopupDialog(
			string.Empty, 
			contentText, 
			MLString.Text00307, 
			MLString.Text00308, 
			null, 
			()=>{Store.Buy(product, (VerifyPayResponse r) => {
					OnCompletePurchase(count, isFree);
			}, 0);}, 
			()=>{isPopUp = false;});
	}
	
	/// <summary>
	/// Refreshes owned items and prices before the tip. Closing the tip re-enters DrawCard with the
	/// same arguments, so the real-money check runs again against the refreshed counts.
	/// </summary>
	private void OnCompletePurchase(int count, bool isFree = false)
	{
		if(tabParent != null) {
			tabParent.UpdateMyselfItemsUI();
		}
		UpdatePrice();
		TopbarPanel.PopupTip(string.Empty, MLString.ui_scene_draw_card_purchase_complete, ()=>{isPopUp = false; DrawCard(count, isFree);}, null);
	}
	
	////////////////////////////////////////////////////////////
	// DrawCard Function.
	////////////////////////////////////////////////////////////
	protected bool CanDrawCard(int count, bool isFree = false)
	{
		if(count == 1) {
			if(info.IsFreeOne()) {
				return true;
			}
			if(info.GetTicketCount() >= info.GetTicketOnePrice()) {
				return true;
			}
			
			if(info.IsPriceDiamondFree()) {
				long userDiamondFree = info.GetPossessionMoneyByPriceType(DrawCardTabInfo.PriceType.DiamondFree);
				long userDiamondReal = info.GetPossessionMoneyByPriceType(DrawCardTabInfo.PriceType.DiamondReal);
				// Free-diamond prices can be paid from free and real diamonds together, e.g. 300
				// free plus 200 real covers a price of 500.
				if(userDiamondFree + userDiamondReal >= info.GetPriceOne()) {
					return true;
				}
			}
			else {
				if(info.GetPossessionMoneyCurrent() >= info.GetPriceOne()) {
					return true;
				}
			}
		}
		else {
			if(info.IsFreeTen()) {
				return true;
			}
			if(info.GetTicketCount() >= info.GetTicketAnyPrice()) {
				return true;
			}
			if(info.IsPriceDiamondFree()) {
				long userDiamondFree = info.GetPossessionMoneyByPriceType(DrawCardTabInfo.PriceType.DiamondFree);
				long userDiamondReal = info.GetPossessionMoneyByPriceType(DrawCardTabInfo.PriceType.DiamondReal);
				int drawCardCount = info.GetCountAny();
				int price = info.GetPriceAny();
				if(drawCardCount == 0) {
					price = (int)(price * salepercent1);
				}
				else if(drawCardCount == 1) {
					price = (int)(price * salepercent2);
				}
				if(userDiamondFree + userDiamondReal >= price) {
					return true;
				}
			}
			else {
				int drawCardCount = info.GetCountAny();
				int price = info.GetPriceAny();
				// Gold prices are never discounted, so a Gold tab always needs the full
				// GetPriceAny.
				if(info.GetPriceType() != DrawCardTabInfo.PriceType.Gold) {
					if(drawCardCount == 0) {
						price = (int)(price * salepercent1);
					}
					else if(drawCardCount == 1) {
						price = (int)(price * salepercent2);
					}
				}	
				if(info.GetPossessionMoneyCurrent() >= price) {
					return true;
				}
			}
		}
		return false;
	}
	
	/// <summary>
	/// Returns quietly if the parent has no StateGetCard child. For users with is_bind_facebook 0,
	/// outside iOS review, the first drawn card with a positive count whose growth is "SSR" sets
	/// BattleStatus.first_get_ssr and ends the scan. The method then hides this tab's and the
	/// parent's UI before switching state.
	/// </summary>
	protected virtual void OnDrawCardCallback(RandReward reward, int count)
	{
		SceneState uiparent = tabParent.stateParent as SceneState;
		StateGetCard stateGetCard = uiparent.GetChild<StateGetCard>();
		if(stateGetCard == null) {
			return ;
		}
		

		stateGetCard.SetReward(reward);

		if(GameRuntimeData.userinfo.is_bind_facebook == 0 && !GameInfoDatabase.IOSReview() && reward.card.Count > 0)
		{
			foreach(RandRewardObject o in reward.card)
			{
				if(o != null && o.object_num > 0)
				{
					RandRewardDetail d = RewardUtils.Convert(RewardType.Card, o);
					long object_id = d.object_id;
					Card2pb.Card card = GameInfoDatabase.FindCard(object_id);
					if(card.growth == "SSR")
					{
						BattleStatus.first_get_ssr = true;
						break;
					}
				}
			}
		}

		uiroot.SetActive(false);
		tabParent.uiroot.SetActive(false);
		tabParent.stateParent.ChangeState(stateGetCard, true);
		// Uses info, so the draw must have come from a tab that has info.
		stateGetCard.SetTabDropId(info.GetDropId());
		// Set drawTip.
		string newTip = string.Empty;
		// A single Hero or Equip draw gets a tip built from a config template, with the draw2 or
		// draw4 counter as {0}; a counter equal to 10 leaves the tip empty.
		if(drawCardType == DrawCardType.Hero && count == 1 && GameRuntimeData.userinfo.draw2 != 10) {
			string wtext = TStateChatNoticeNew.onNoticeChange(GameInfoDatabase.gameinfoConfig.baseConfig.gem_draw_text2);
			newTip = string.Format(wtext, GameRuntimeData.userinfo.draw2);
		}
		else if(drawCardType == DrawCardType.Equip && count == 1 && GameRuntimeData.userinfo.draw4 != 10) {
			string wtext = TStateChatNoticeNew.onNoticeChange(GameInfoDatabase.gameinfoConfig.baseConfig.summon_scroll_text2);
			newTip = string.Format(wtext, GameRuntimeData.userinfo.draw4);
		}
		stateGetCard.SetDrawTip(newTip);
	}
	
	
	////////////////////////////////////////////////////////////
	// Possession Money UI.
	////////////////////////////////////////////////////////////
	public void SetPossessionMoneyLabel(UILabel _possessionMoneyLabel)
	{
		possessionMoneyLabel = _possessionMoneyLabel;
	}
	
	/// <summary>
	/// Shows holdings for the tab's current price type; the label is optional.
	/// </summary>
	public void UpdatePossessionMoneyValues()
	{
		if(possessionMoneyLabel != null) {
			possessionMoneyLabel.text = info.GetPossessionMoneyCurrent().ToString();
		}
	}
	
	/// <summary>
	/// Time comes from baseList if present, otherwise ticketList. With neither, endTime stays
	/// DateTime.MaxValue, whose year 9999 passes the no-limit test and blanks the label. A
	/// non-empty label text serves as the format template; otherwise a built-in month/day
	/// hour:minute range is used.
	/// </summary>
	protected void UpdateScheduleLabel(UILabel scheduleLabel)
	{
		if(info != null) {
			DateTime startTime = DateTime.MinValue;
			DateTime endTime = DateTime.MaxValue;
			if(info.baseList != null) {
				startTime = MyTime.ConvertUnixTimeToDateTime(info.baseList.start_time);
				endTime = MyTime.ConvertUnixTimeToDateTime(info.baseList.end_time);
			}
			else if(info.ticketList != null) {
				startTime = MyTime.ConvertUnixTimeToDateTime(info.ticketList.start_time);
				endTime = MyTime.ConvertUnixTimeToDateTime(info.ticketList.end_time);
			}
			string scheduleTip = scheduleLabel.text;
			if(endTime.Year >= NO_TIME_LIMIT_YEARS) {
				scheduleLabel.text = string.Format(string.Empty);
			}
			else if(string.IsNullOrEmpty(scheduleTip)) {
				scheduleLabel.text = string.Format("召喚期間 {0}月{1}日 {2:D2}:{3:D2} 〜 {4}月{5}日 {6:D2}:{7:D2}", 
				                                   startTime.Month,
				                                   startTime.Day,
				                                   startTime.Hour,
				                                   startTime.Minute,
				                                   endTime.Month,
				                                   endTime.Day,
				                                   endTime.Hour,
				                                   endTime.Minute);
			}
			else {
				scheduleLabel.text = string.Format(scheduleTip, 
				                                   startTime.Month,
				                                   startTime.Day,
				                                   startTime.Hour,
				                                   startTime.Minute,
				                                   endTime.Month,
				                                   endTime.Day,
				                                   endTime.Hour,
				                                   endTime.Minute);
			}
			
			// The whole parent object is toggled, so anything grouped with the label is hidden or
			// shown along with it.
			if(info.baseList != null && info.baseList.drop_type == 2){
				scheduleLabel.parent.gameObject.SetActive(false); // 消えろ！
			}else{
				scheduleLabel.parent.gameObject.SetActive(true); // 消えるな！
			}
		}
	}
	
	/// <summary>
	/// Resets to paid labels shown and free labels hidden, then refreshes the tips, then fills in
	/// prices. All four price labels must be set.
	/// </summary>
	protected virtual void UpdatePrice()
	{
		
		onePriceLabel.gameObject.SetActive(true);
		anyPriceLabel.gameObject.SetActive(true);
		oneFreePriceLabel.gameObject.SetActive(false);
		anyFreePriceLabel.gameObject.SetActive(false);
		
		
		_UpdateTips();
		
		if(info.IsTicketOnly()) {
			_UpdatePriceForTickeyOnly();
		}
		else {
			_UpdatePriceForDefault();
		}
	}
	
	/// <summary>
	/// Only the multi-draw tip can appear, and only for a real-diamond price; the single-draw tip
	/// is always hidden.
	/// </summary>
	private void _UpdateTips()
	{
		bool onePriceTipsSpriteActive = false;
		bool anyPriceTipsSpriteActive = false;
		
		if(info.IsPriceDiamondReal()) {
			anyPriceTipsSpriteActive = true;
		}
		
		if(oneTipsSprite != null) {
			oneTipsSprite.gameObject.SetActive(onePriceTipsSpriteActive);
		}
		if(anyTipsSprite != null) {
			anyTipsSprite.gameObject.SetActive(anyPriceTipsSpriteActive);
		}
	}
	
	/// <summary>
	/// Both ticket images are always shown here. Labels are colored by tier using NGUI color tags,
	/// green for held and white for required. For example, with 5 held, a single price of 1 and a
	/// multi price of 10, the single label shows a green "5/1" and the multi label a plain "5/10".
	/// </summary>
	private void _UpdatePriceForTickeyOnly()
	{
		// Get Info.
		bool freeOne = info.IsFreeOne();
		bool freeTen = info.IsFreeTen();
		
		int ticketCount = info.GetTicketCount();
		int onePriceTicket = info.GetTicketOnePrice();
		int anyPriceTicket = info.GetTicketAnyPrice();
		
		// Price One.
		LoadCurrentTicketImageOne();
		LoadCurrentTicketImageAny();
		
		if(freeOne) {
			ChangeFreeDrawLabel(onePriceLabel, oneFreePriceLabel);
			SetVisibleByPriceOneTicket(false);
		}
		if(freeTen) {
			ChangeFreeDrawLabel(anyPriceLabel, anyPriceLabel);
			SetVisibleByPriceAnyTicket(false);
		}
		
		if(ticketCount >= anyPriceTicket) {
			// Set One Price.
			if(!freeOne) {
				onePriceLabel.text = "[00ff00]" + ticketCount + "/[ffffff]" + onePriceTicket.ToString();
			}
			// Set Any Price.
			if(!freeTen) {
				anyPriceLabel.text = "[00ff00]" + ticketCount + "/[ffffff]" + anyPriceTicket.ToString();
			}
		}
		else if(ticketCount >= onePriceTicket) {
			if(!freeOne) {
				onePriceLabel.text = "[00ff00]" + ticketCount + "/[ffffff]" + onePriceTicket.ToString();
			}
			if(!freeTen) {
				anyPriceLabel.text = ticketCount + "/" + anyPriceTicket.ToString();
			}
		}
		else {
			if(!freeOne) {
				onePriceLabel.text = ticketCount + "/" + onePriceTicket.ToString();
			}
			if(!freeTen) {
				anyPriceLabel.text = ticketCount + "/" + anyPriceTicket.ToString();
			}
		}
	}
	
	/// <summary>
	/// Starts with currency sprites visible, then applies free draws, then one of three tiers:
	/// tickets cover the multi draw, tickets cover only the single draw, or currency prices. Any
	/// tier that switches to tickets reloads the ticket image, which hides the currency sprite
	/// again.
	/// </summary>
	private void _UpdatePriceForDefault()
	{
		// Get Info.
		bool freeOne = info.IsFreeOne();
		bool freeTen = info.IsFreeTen();
		
		int ticketCount = info.GetTicketCount();
		int onePriceTicket = info.GetTicketOnePrice();
		int anyPriceTicket = info.GetTicketAnyPrice();
		int priceOne = info.GetPriceOne();
		int priceAny = info.GetPriceAny();
		int drawCardCount = info.GetCountAny();
		DrawCardTabInfo.PriceType priceType = info.GetPriceType();
		string priceStr = info.GetRealMoneyPriceString();
		// Set default condition.
		SetVisibleByPriceOneSprite(true);
		SetVisibleByPriceAnySprite(true);
		
		// Price One.
		if(freeOne) {
			ChangeFreeDrawLabel(onePriceLabel, oneFreePriceLabel);
			SetVisibleByPriceOneTicket(false);
			SetVisibleByPriceOneSprite(false);
		}
		if(freeTen) {
			ChangeFreeDrawLabel(anyPriceLabel, anyFreePriceLabel);
			SetVisibleByPriceAnyTicket(false);
			SetVisibleByPriceAnySprite(false);
		}
		
		// The >0 checks stop a tab with no ticket price from counting as ticket-affordable: with a
		// price of 0 and 0 tickets, 0 >= 0 would otherwise pass.
		if(ticketCount >= anyPriceTicket && anyPriceTicket>0) {
			if(!freeOne) {
				onePriceLabel.text = "[00ff00]" + ticketCount + "/[ffffff]" + onePriceTicket.ToString();
				LoadCurrentTicketImageOne();
			}
			if(!freeTen) {
				anyPriceLabel.text = "[00ff00]" + ticketCount + "/[ffffff]" + anyPriceTicket.ToString();
				LoadCurrentTicketImageAny();
			}
		}
		else if(ticketCount >= onePriceTicket && onePriceTicket>0){
			if(!freeOne) {
				onePriceLabel.text = "[00ff00]" + ticketCount + "/[ffffff]" + onePriceTicket.ToString();
				LoadCurrentTicketImageOne();
			}
			if(!freeTen) {
				if(priceType ==  DrawCardTabInfo.PriceType.Gold)
				{
					pgo_price1.SetActive(false);
					pgo_price2.SetActive(true);
					anyPriceLabel.text = priceAny.ToString();
				}else{
					// Non-gold prices show the discount group for the first two multi draws; e.g.
					// 1000 at count 1 shows 1000 and 850 with the second percent text.
					if(drawCardCount < 2) {
						pgo_price1.SetActive(true);
						pgo_price2.SetActive(false);
						
						if(drawCardCount == 0) {
							int salePrice = (int)(priceAny * salepercent1);
							anyPriceLabel01.text = priceAny.ToString();
							anyPriceLabel1.text = salePrice.ToString();
							anyPercentLabel.text = MLString.drawcardanypercent1;
						}
						else if(drawCardCount == 1) {
							int salePrice = (int)(priceAny * salepercent2);
							anyPriceLabel01.text = priceAny.ToString();
							anyPriceLabel1.text = salePrice.ToString();
							anyPercentLabel.text = MLString.drawcardanypercent2;
						}
					}
					else {
						pgo_price1.SetActive(false);
						pgo_price2.SetActive(true);
						anyPriceLabel.text = priceAny.ToString();
					}
				}
			}
		}
		else {
			if(!freeOne) {
				onePriceLabel.text = priceOne.ToString();
			}
			if(!freeTen) {
				// A non-empty real-money price string replaces the multi-draw currency display
				// with that string; pgo_price1 and pgo_price2 keep their previous state.
				if(string.IsNullOrEmpty(priceStr) ) {
					
					if(priceType ==  DrawCardTabInfo.PriceType.Gold)
					{
						pgo_price1.SetActive(false);
						pgo_price2.SetActive(true);
						anyPriceLabel.text = priceAny.ToString();
					}else{
						if(drawCardCount < 2) {
							pgo_price1.SetActive(true);
							pgo_price2.SetActive(false);
							
							if(drawCardCount == 0) {
								int salePrice = (int)(priceAny * salepercent1);
								anyPriceLabel01.text = priceAny.ToString();
								anyPriceLabel1.text = salePrice.ToString();
								anyPercentLabel.text = MLString.drawcardanypercent1;
							}
							else if(drawCardCount == 1) {
								int salePrice = (int)(priceAny * salepercent2);
								anyPriceLabel01.text = priceAny.ToString();
								anyPriceLabel1.text = salePrice.ToString();
								anyPercentLabel.text = MLString.drawcardanypercent2;
							}	
						}
						else {
							pgo_price1.SetActive(false);
							pgo_price2.SetActive(true);
							anyPriceLabel.text = priceAny.ToString();
						}
					}
				}
				else {
					anyPriceLabel.text = priceStr;
				}
			}
		}
	}
	
	/// <summary>
	/// Hides fromLabel, then shows toLabel with the free text. When the same label is passed twice,
	/// it ends up active with the free text.
	/// </summary>
	private void ChangeFreeDrawLabel(UILabel fromLabel, UILabel toLabel)
	{
		if(fromLabel != null && toLabel) {
			fromLabel.gameObject.SetActive(false);
			toLabel.gameObject.SetActive(true);
			toLabel.text = MLString.Text_00ff00MianFei;
		}
	}
	
	
	
	protected void OnOpenGuidelineWindow(GameObject go)
	{
		if(tabParent != null) {
			tabParent.OnOpenGuidelineWindow(go);
		}
	}
	
	/// <summary>
	/// Passes this tab's drop id so the lineup window matches the draw.
	/// </summary>
	protected void OnOpenLineupWindow(GameObject go)
	{
		if(tabParent != null) {
			tabParent.OnOpenLineupWindow(go, info.GetDropId());
		}
	}
	
	
	////////////////////////////////////////////////////////////
	// Overrides.
	////////////////////////////////////////////////////////////
	public override void OnEnter ()
	{
		// Runs on every entry, so the atlas helpers use atlases from the current uiroot.
		InitAtlasInfo();
	}
	
	public override void OnLeave ()
	{
		// Base cleanup runs before the tab's tracked bundles are unloaded.
		base.OnLeave();
		AssetBundleHelper.UnloadTrackedBundles(tabbundles);
	}

	
	public override void OnUpdate ()
	{

		
	}


	protected void GotoRecharge(){

		
		// Opens the recharge widget under the shared NGUI 2D root; its close callback clears
		// isPopUp.
		WidgetStateRecharge.Create(this, StateManager.share.ngui_2d_root, false, null, (int i)=>{closePopUpcallback();}, true);

	}
	
	/// <summary>
	/// Used as the close and cancel callback of shortage dialogs, so a new dialog can follow.
	/// </summary>
	public void closePopUpcallback()
	{
		isPopUp = false;
	}
}
