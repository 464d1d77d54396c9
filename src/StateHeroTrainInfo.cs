/*
 * Runs the hero training screen, where a player feeds experience items to the hero card held in
 * GameRuntimeData.currentUserCardData. OnEnter builds the panel, fills the hero info and up to
 * three experience item slots, and then checks the guide steps. A player can spend items in two
 * ways. Holding an item icon previews the levels gained frame by frame in OnUpdate and sends one
 * use request on release. The one-key button picks items for reaching the level cap and sends them
 * in a single request. Every use request ends in effectLvUPStart and UpdateUI, which rebuild both
 * tables from the inventory.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Card2pb;
using UnityEngine;

public class StateHeroTrainInfo : SceneState
{
	/// <summary>
	/// Number of item slots (item_1 to item_3) in the panel; RefreshExpItemUI hides the ones that
	/// have no item.
	/// </summary>
	private const int EXP_ITEM_VIEW_MAX = 3;

	//UI
	protected static StateHeroTrainInfo mShare;
	protected ui_panel_hero_train ui;

	private Dictionary<Item, int> expItemTable = new Dictionary<Item, int>();//Key经验道具信息,Value经验道具个数
	private Dictionary<GameObject, Item> expItemObjKeys = new Dictionary<GameObject, Item>();//Key经验道具gameObject,Value经验道具信息

	public StateHeroTrainInfo ()
	{
	}

	/// <summary>
	/// CreateUI has to run first, because InitUI, UpdateUI and Guide all read ui.
	/// </summary>
	public override void OnEnter ()
	{
		//Init ui
		mShare = this;
		expItemTable.Clear ();
		expItemObjKeys.Clear ();
		CreateUI ();
		InitUI ();
		UpdateUI ();
		Guide ();
	}
	public void ToGuide()
	{
		Guide ();
	}

	public override void OnLeave ()
	{
		base.OnLeave ();
		ui = null;
		if (this.loadingUI != null) {
			GameObject.Destroy (this.loadingUI);
			this.loadingUI = null;
		}
	}

	/// <summary>
	/// While an icon is held, each tick adds one virtual item to the preview and nothing is sent
	/// yet. For example, with item exp 100, level-3 need 250 and current exp 200, the first tick
	/// gives 300, which becomes level 4 with 50 exp. The preview stops at maxLv or when the owned
	/// count runs out.
	/// </summary>
	public override void OnUpdate ()
	{
		if (current)
			current.OnUpdate ();
		if (startPressItem) {
			presstime += Time.deltaTime;
			if (presstime >= segtime) {
				if (tmpLv < maxLv && tmpmaxcount > 0) {
					eatItemCount++;
					tmpmaxcount--;
					tmpExp += PressedItem.exp;
					int tmpNextExp = GameConfig.GetCardLevelEXP (tmpLv);
					// Only one level can be gained per tick, so an item worth more than two levels
					// shows its extra exp in a later tick.
					if (tmpExp >= tmpNextExp) {
						tmpLv++;
						tmpExp -= tmpNextExp;
					} 
					ui.label_level_info.text = tmpLv.ToString ();
					ui.label_exp.text = string.Format ("{0}/{1}", tmpExp, tmpNextExp);
					ui.slider_bar_exp.value = (float)tmpExp / (float)tmpNextExp;
					labelCount.text = tmpmaxcount.ToString ();
					// The interval drops by 0.1s per item (0.5, 0.4, 0.3…), so a long press speeds
					// up. Subtracting the new interval keeps the leftover time.
					if (segtime > 0.1f)
						segtime -= 0.1f;
					presstime -= segtime;
				}
			}
		}

	}

	private static Action dbi;
	private void InitUI ()
	{
		GenericHelper.NGUIOnClickSound (ui.btn_one_key_upgrade.gameObject, OnUpgradeAtOnce);
	}

	private LoadingUI loadingUI = null;
	private void UpdateUI ()
	{
		UpdateHeroUI ();
		UpdateExpItemData ();
	}

	#region Info

	/// <summary>
	/// Update英雄信息条目
	/// </summary>
	public void UpdateHeroUI ()
	{
		// The slider is exp divided by GetCardLevelEXP(level), which the code uses as the exp
		// needed to go from that level to the next.
		UserCardData currentCard = GameRuntimeData.currentUserCardData;
		RewardInfo info = new RewardInfo (currentCard);
		Icons heroIcon = Icons.Get (ui.pgo_item_icon);
		heroIcon.Init (info);
		heroIcon.HideRank ();
	
		ui.label_level_info.text = currentCard.level.ToString ();
		ui.label_exp.text = string.Format("{0}/{1}", currentCard.exp, GameConfig.GetCardLevelEXP(currentCard.level));
		ui.slider_bar_exp.value = (float)currentCard.exp / (float)GameConfig.GetCardLevelEXP(currentCard.level);
		ui.label_fightpoint.text = string.Format(MLString.Text_ZhanLi0, currentCard.FightPoint);

		ui.sprite_vocation.spriteName = "element_bg_" + currentCard.Card.race;
	}

	#endregion

	#region ExpItemInfo

	/// <summary>
	/// Update经验道具条目信息
	/// </summary>
	private void UpdateExpItemData ()
	{
		// Each inventory entry of type CARD_EXP_ITEM with a nonzero count takes the next slot
		// index in the order it is enumerated. Entries with no Item definition are skipped and use
		// no slot.
		expItemTable.Clear ();
		expItemObjKeys.Clear ();
		int k_index = 0;
		foreach (KeyValuePair<int, UserItem> kv in GameRuntimeData.UserItemInfo) {
			UserItem item = kv.Value;
			if (item == null || item.number == 0)
				continue;
			Item detail = GameInfoDatabase.FindItem (item.item_id);
			if (detail == null)
				continue;

			if (detail.type == (int)ITEM_USE_TYPE.CARD_EXP_ITEM) {
				InitExpItemInfo (detail, k_index, item.number);
				k_index++;
			}
		}
		RefreshExpItemUI ();
	}

	/// <summary>
	/// 刷新经验道具条目信息
	/// </summary>
	/// <param name="item">经验道具</param>
	/// <param name="index">条目索引</param>
	/// <param name="count">数量</param>
	private void InitExpItemInfo (Item item, int index, int count)
	{
		// Index 0 maps to the child named "item_1", matching RefreshExpItemUI's 1-based loop.
		string effectObjPath = string.Format ("{0}_{1}", "item", (index + 1));
		GameObject itemEffect = GenericHelper.FindChildByName (ui.gameObject, effectObjPath, true);
		// If there is no slot for this index (for example a fourth item kind), the item is neither
		// shown nor added to the tables. One-key upgrade and pressing then never use it.
		if (itemEffect == null)
			return;
		itemEffect.SetActive (true);

		GameObject itemObj = GenericHelper.FindChildByName (itemEffect, "item_icon", true);
		Icons.Get (itemObj).Init (new RewardInfo (item));
		itemObj.GetComponent<Collider> ().enabled = true;
		UIEventListener.Get (itemObj).onPress = OnPressItemicon;

		UILabel labelCount = GenericHelper.FindChildByName (itemEffect, "label_number", true).GetComponent<UILabel> ();
		labelCount.text = count.ToString ();

		UILabel labelExp = GenericHelper.FindChildByName (itemEffect, "label_exp_value", true).GetComponent<UILabel> ();
		labelExp.text = "EXP" + item.exp;

		// Dictionary.Add throws if the same Item key is added twice in one rebuild.
		expItemTable.Add (item, count);
		expItemObjKeys.Add (itemObj, item);
	}

	private void RefreshExpItemUI ()
	{
		// This stops at the first slot that cannot be found. Slots numbered above the number of
		// recorded items are deactivated. The button and the "none" text swap depending on whether
		// any item was recorded.
		for (int k_index = 1; k_index <= EXP_ITEM_VIEW_MAX; k_index++) {
			string effectObjPath = string.Format ("{0}_{1}", "item", k_index);
			GameObject itemEffect = GenericHelper.FindChildByName (ui.gameObject, effectObjPath, true);
			if (itemEffect == null)
				return;
			if (k_index > expItemTable.Count)
				itemEffect.SetActive (false);
		}
		if (expItemTable.Count > 0) {
			ui.btn_one_key_upgrade.gameObject.SetActive (true);
			ui.mltext_have_none.gameObject.SetActive (false);
		} else {
			ui.btn_one_key_upgrade.gameObject.SetActive (false);
			ui.mltext_have_none.gameObject.SetActive (true);
		}
	}
	#endregion

	#region 升级
	/// <summary>
	/// oldLV holds the level taken just before a use request, and effectLvUPStart compares against
	/// it. flashtextHero is created before each request and either run or destroyed afterwards.
	/// </summary>
	private FlashTextForHero flashtextHero;
	private int oldLV = 0;
	/// <summary>
	/// 单个使用升级道具
	/// </summary>
	private void OnUpgradeAtOne (GameObject go)
	{
		// Sends a request for exactly one unit of the clicked item. The level cap is checked first
		// with the same tip that pressing uses.
		if (!expItemObjKeys.ContainsKey (go))
			return;
		Item expItem = expItemObjKeys [go];
		int currLv = GameRuntimeData.currentUserCardData.level;
		int maxLv = GameRuntimeData.GetCardMaxLevel (GameRuntimeData.userinfo.level);
		if (currLv >= maxLv) {
			TopbarPanel.PopupTip (string.Empty, MLString.Text00721);
			return;
		}
		// The uselist is a bracketed list of objects with item_id, item_num, use_id (the card id)
		// and use_type "1". Pressing and one-key upgrade build the same shape.
		string useId = "[";
			useId += "{";
			useId += StateBackpack.requestStringProp ("item_id", expItem.id.ToString ());
			useId += ",";
			useId += StateBackpack.requestStringProp ("item_num", 1.ToString ());
			useId += ",";
			useId += StateBackpack.requestStringProp ("use_id", GameRuntimeData.currentUserCardData.id.ToString ());
			useId += ",";
			useId += StateBackpack.requestStringProp ("use_type", "1");
			useId += "}";
		useId += "]";
		// The "levelUp" banner is hidden before sending, so effectLvUPStart can restart its tweens
		// from the start.
		oldLV = GameRuntimeData.currentUserCardData.level;
		GameObject levelup = GenericHelper.FindChildByName (this.mUIRoot, "levelUp", true);
		levelup.SetActive (false);
		this.flashtextHero = FlashTextForHero.Create (this.ui.mltext_yijianshengji.transform, GameRuntimeData.currentUserCardData, 0, 0.1f);		
		this.flashtextHero.BeforeLevelup ();
		UseItemRequest req = new UseItemRequest ();
		req.uselist = useId;
		WWWRequestHelper.SendRequest2<UseItemRequest, UseItemResponse> (WWWURL.UseItem, req, (UseItemResponse response) => {
				this.effectLvUPStart();
				UpdateUI ();
		}, true, true, 100);
	}

	/// <summary>
	/// 长按经验道具升级
	/// </summary>
	/// <param name="go"></param>
	private void OnPressItemicon (GameObject go, bool ispress)
	{
		int currLv = GameRuntimeData.currentUserCardData.level;
		int currExp = GameRuntimeData.currentUserCardData.exp;
		// This runs on both press-down and release. Unlike ExecuteUpgradeAtOnce, it writes the
		// maxLv field that OnUpdate reads.
		maxLv = GameRuntimeData.GetCardMaxLevel (GameRuntimeData.userinfo.level);
		if (!expItemObjKeys.ContainsKey (go))
			return;
		PressedItem = expItemObjKeys [go];

		// The press state is set up only on the first call of a press cycle, and the count label
		// is taken from the icon's own slot.
		if (!startPressItem) {
			startPressItem = true;
			eatItemCount = 0;
			segtime = 0.5f;
			presstime = 0f;
			tmpLv = currLv;
			tmpExp = currExp;
			tmpmaxcount = expItemTable [PressedItem];
			labelCount = GenericHelper.FindChildByName (go.transform.parent.gameObject, "label_number", true).GetComponent<UILabel> ();
			// At the cap, startPressItem stays true until the tip's callback clears it, so
			// OnUpdate previews nothing in the meantime.
			if (currLv >= maxLv) {
				TopbarPanel.PopupTip (string.Empty, MLString.Text00721, () => {
					startPressItem = false;
				});
				return;
			}
		}
		if (currLv >= maxLv) {
			return;
		}
		// Release commits eatItemCount items in one request.
		if (ispress == false) {						
			startPressItem = false;
			// A short tap (under 0.5s) ends before the first tick, so it counts as one item.
			if (eatItemCount == 0 && presstime < 0.5f) {
				eatItemCount++;
			}
			string useId = "[";

				useId += "{";
				useId += StateBackpack.requestStringProp ("item_id", PressedItem.id.ToString ());
				useId += ",";
				useId += StateBackpack.requestStringProp ("item_num", eatItemCount.ToString ());
				useId += ",";
				useId += StateBackpack.requestStringProp ("use_id", GameRuntimeData.currentUserCardData.id.ToString ());
				useId += ",";
				useId += StateBackpack.requestStringProp ("use_type", "1");
				useId += "}";
			useId += "]";
			oldLV = GameRuntimeData.currentUserCardData.level;
			GameObject levelup = GenericHelper.FindChildByName (this.mUIRoot, "levelUp", true);
			levelup.SetActive (false);
			this.flashtextHero = FlashTextForHero.Create (this.ui.mltext_yijianshengji.transform, GameRuntimeData.currentUserCardData, 0, 0.1f);		
			this.flashtextHero.BeforeLevelup ();
			UseItemRequest req = new UseItemRequest ();
			req.uselist = useId;
			WWWRequestHelper.SendRequest2<UseItemRequest, UseItemResponse> (WWWURL.UseItem, req, (UseItemResponse response) => {
				this.effectLvUPStart();
				UpdateUI ();
			}, true, true, 100);
		}
	}
	/// <summary>
	/// 一键升级
	/// </summary>
	private void OnUpgradeAtOnce (GameObject go)
	{
		//首先确认道具包中是否有经验道具
		int expNumber = 0;
		// Counts item kinds from the whole inventory, not only the ones shown in the slots, to
		// decide whether to open the confirm dialog.
		foreach(KeyValuePair<int , UserItem> kv in GameRuntimeData.UserItemInfo)
		{
			UserItem item = kv.Value ; 
			if( item == null || item.number == 0 ) continue ;
			Item detail = GameInfoDatabase.FindItem (item.item_id);
			if( detail == null )continue ;
			if( detail.type == (int)ITEM_USE_TYPE.CARD_EXP_ITEM )
			{
				if(item.number > 0)
					expNumber++;
			}
		}
		if(expNumber== 0)
		{
			TopbarPanel.PopupTip(string.Empty , MLString.noenoughfruit );
			return ;
		}
		string body = string.Empty;
		string leftLabel = MLString.Text00720;
		string rightLabel = MLString.Text_QuXiao;
		string leftButton = MLString.Text_QueDing;

		// The guide callback is cached in a static field and shared by every instance.
		if (dbi == null) {
			dbi = () => {
				StateHero.share.GuideHero2();
			};
		}
		
		// Both callbacks go to the dialog. The second one runs the actual upgrade.
		TopbarPanel.PopupDialog(body, leftLabel, rightLabel, leftButton, dbi, () => {				
						ExecuteUpgradeAtOnce();
			
				});
		
	}
	 void ExecuteUpgradeAtOnce ()
	{
		if (expItemTable.Count == 0)
			return;
		
		bool isconfirm = false;
		string tip = string.Empty;
		Dictionary<Item, int> useitemlist = new Dictionary<Item, int> ();
		int startLv = GameRuntimeData.currentUserCardData.level;
		int startExp = GameRuntimeData.currentUserCardData.exp;
		int maxLv = GameRuntimeData.GetCardMaxLevel (GameRuntimeData.userinfo.level);		
		int needExp = 0;
		//计算升到最高等级所需经验
		for (int i = startLv; i < maxLv; i++) {
			if (i == startLv) {
				needExp += GameConfig.GetCardLevelEXP (i) - startExp;
			} else {
				needExp += GameConfig.GetCardLevelEXP (i);
			}
		}
		if (needExp == 0) {
			tip = MLString.Text00721;
		} else {
			// Items are tried in the reverse of the table's key order.
			List<Item> expItemList = new List<Item> (expItemTable.Keys);
			expItemList.Reverse ();
			int index = 0;
			foreach (Item item in expItemList) {
				int chosecount = expItemTable [item];
				int counter = 0;
				// An item worth more than what remains is skipped. The one exception is the last
				// item in the list, which still gives one unit if any need is left, so
				// overshooting is accepted.
				if(needExp < item.exp){
					if((index + 1) >= expItemTable.Count)
					{
						if(needExp > 0)
						{
							counter++;
							isconfirm = true;
						}
					}
				}else{
					// Units are taken until the need is covered or the owned count runs out. For
					// example, with need 220 and exp 100 each, three units are used
					// (220→120→20→−80).
					while(chosecount > counter)
					{
						isconfirm = true;
						needExp -=  item.exp; 		
						counter++;
						if(needExp <= 0)
						{
							break ;
						}
					}
					
				}
				// Every item gets an entry, including ones with a count of 0, and each one is sent
				// as its own uselist object.
				useitemlist.Add (item,counter );
				index++;
			}
			
		}
		// If no tip has been set and nothing was picked, the "no item usable" text is shown.
		if (!isconfirm && tip.CompareTo (string.Empty) == 0) {
			tip = MLString.Text00722;
		}

		string  useIds =  string.Empty;

		if (isconfirm) {
				useIds +="[";
				int index = 0 ;
				//遍历一次 ，看看有没有需要使用的经验道具
				
				foreach (KeyValuePair<Item ,int> kp in useitemlist) {
					if (index > 0)
						useIds += ",";
					useIds += "{";
					useIds += StateBackpack.requestStringProp ("item_id", kp.Key.id.ToString ());
					useIds += ",";
					useIds += StateBackpack.requestStringProp ("item_num", kp.Value.ToString ());
					useIds += ",";
					useIds += StateBackpack.requestStringProp ("use_id", GameRuntimeData.currentUserCardData.id.ToString ());
					useIds += ",";
					useIds += StateBackpack.requestStringProp ("use_type", "1");
					useIds += "}";
					index++;
				}
				useIds += "]";
				oldLV = GameRuntimeData.currentUserCardData.level;
				GameObject levelup = GenericHelper.FindChildByName (this.mUIRoot, "levelUp", true);
				levelup.SetActive (false);
				this.flashtextHero = FlashTextForHero.Create (this.ui.mltext_yijianshengji.transform, GameRuntimeData.currentUserCardData, 0, 0.1f);		
				this.flashtextHero.BeforeLevelup ();
				UseItemRequest req = new UseItemRequest ();
				req.uselist = useIds;
				WWWRequestHelper.SendRequest2<UseItemRequest, UseItemResponse> (WWWURL.UseItem, req, (UseItemResponse response) => {
					this.effectLvUPStart();
					UpdateUI ();
					StateHero.share.GuideHero2();
				}, true, true, 100);

		}else {
			// When nothing is sent, the guide step still moves on so a guided flow is not stuck.
			FloatTextBox.Create (tip);
			StateHero.share.GuideHero2();
		}
	}

	#endregion


	#region 引导

	private void effectLvUPStart ()
	{

		// A level change is detected by comparing the card level when the response arrives with
		// oldLV. Then the banner tweens replay and the flash text runs. Otherwise the flash text
		// is destroyed.
		if (this.oldLV != GameRuntimeData.currentUserCardData.level) {
			GameObject levelup = GenericHelper.FindChildByName (this.mUIRoot, "levelUp", true);

			TweenPosition tween = levelup.GetComponent<TweenPosition> ();
			tween.ResetToBeginning ();
			tween.enabled = true;

			TweenAlpha tweenalpha = levelup.GetComponent<TweenAlpha> ();
			tweenalpha.ResetToBeginning ();
			tweenalpha.enabled = true;
			levelup.SetActive (true);

			if (this.flashtextHero != null) {
				this.flashtextHero.UpdateAfterLevelup ();
				this.flashtextHero.Run ();
			}
		} else {
			if (this.flashtextHero != null) {
						this.flashtextHero.DestroyMe ();
			}
		}
	}

	private void Guide ()
	{
		// Only the first guide type whose InitData returns true is started, in this order.
		if(GuideManager.Share.InitData (ui.btn_one_key_upgrade.transform, GuideType.Guide_HeroStr_OneSelect))
		{	
			return;
		}
		if (GuideManager.Share.InitData (ui.btn_one_key_upgrade.transform, GuideType.Guide_Rune_OneTrain)) {
			return;
		}
		if (GuideManager.Share.InitData (ui.btn_one_key_upgrade.transform, GuideType.Guide_rune_hero2_TrainOk)) {
			return;
		}
		if (GuideManager.Share.InitData (ui.btn_one_key_upgrade.transform, GuideType.Guide_7Day_OneKey)) {
			return;
		}
	}

	#endregion

	/// <summary>
	/// State for one press cycle: elapsed time, current interval, and the simulated level, exp and
	/// remaining count. OnPressItemicon sets it and OnUpdate advances it.
	/// </summary>
	private float segtime = 0.5f;
	private float presstime;
	private bool startPressItem = false;
	private int eatItemCount;
	private int tmpLv;
	private int tmpExp;
	private int tmpmaxcount;
	private int maxLv;
	private Item PressedItem;
	private UILabel labelCount;

	public static StateHeroTrainInfo share {
		get{ return mShare;}
	}


	#region ui frame

	/// <summary>
	/// Loads the panel prefab as the scene root and takes its ui_panel_hero_train component, which
	/// every other method reads through ui.
	/// </summary>
	protected void CreateUI ()
	{
		CreateUIRoot ("ui_new/ui_panel_hero_train");
		ui = this.uiroot.GetComponent<ui_panel_hero_train> ();
	}
	#endregion
}
