/*
 * Shows either the second top-up gift panel or a carousel of time-limited gift operations, picked
 * by GameRuntimeData.GotoRechargeOrTimeLimietedGift. OnEnter stores the instance in the static
 * share and calls CreateUI, which sets CurrentOperation and calls UodateMainPanel; that method
 * switches between the main panel and the gift panel and rebuilds the star navigation. Gifts
 * priced in gems are bought with a GetOperRewardRequest, and gifts priced in real money go through
 * Store.Buy with a matched UserProduct. When a reward card is found, setHero loads its model under
 * pivot3d and OnUpdate loops a scripted animation sequence. Closing stops coroutines, destroys the
 * model and this state, then refreshes the main stage.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Card2pb;
using DG.Tweening;
using UnityEngine;

// 二次充值
public class WidgetStateSecondRecharge : WidgetState
{
    /// <summary>
    /// Hero model built by setConstellationModel; setHero destroys the previous instance before
    /// loading, and HideModel destroys it on close.
    /// </summary>
    GameObject model = null;
    /// <summary>
    /// Set to true by setHero once the model is built; together with IsFinishAni it lets OnUpdate
    /// start the animation coroutine.
    /// </summary>
    bool IsModelLoad;
    Card rewardcard;
    /// <summary>
    /// Both flags are static and are written by Create before the widget exists, so
    /// ShowHeroOrGongGao reads the values from the latest Create call.
    /// </summary>
    private static bool IsFirst;//是否为首次登陆
    private static bool IsLimit;//是否为限时礼包
    GameObject ObjTips;
    UILabel Labeldesc;
    Icons IconsTips;
    GameObject ObjTipRewardIcon;
    private bool mToggleFirstRecharge = true;
    /// <summary>
    /// Holds the SecondTopupGift operation once InitOperation runs, and null if no operation has
    /// that id; until then it is the instance from this initializer.
    /// </summary>
    private Operation opt = new Operation();
    RandRewardDetail mdetail;
    bool IsFinishAni = true;
    ui_widget_first_recharge ui;
    /// <summary>
    /// Five slots; CreateUI fills them first from detaillist and then again for the fixed slots
    /// icon_1 to icon_4.
    /// </summary>
    Icons[] m_icon = new Icons[5];
    /// <summary>
    /// Rewards of opt's first reward_info entry, filled by InitReward; Ontips maps icon_1 to icon_4
    /// onto indexes 0 to 3 of this list.
    /// </summary>
    List<RandRewardDetail> detaillist = new List<RandRewardDetail>();
	/// <summary>
	/// Rewards of the shown time-limited operation, replaced by InitRechargeOptPanel; Ontips maps
	/// icon1 to icon4 onto indexes 0 to 3.
	/// </summary>
	List<RandRewardDetail> TimeLimitedRewardlist=new List<RandRewardDetail>();

    /// <summary>
    /// Assigned in OnEnter, so share returns the most recently entered instance.
    /// </summary>
    protected static WidgetStateSecondRecharge mshare;
    /// <summary>
    /// Operation currently displayed; the last and next buttons replace it, and
    /// InitRechargeOptPanel re-reads it from userinfo.operations by id.
    /// </summary>
    public Operation CurrentOperation=new Operation();
    List<GameObject> Objlist = new List<GameObject>();
    public static WidgetStateSecondRecharge share
    {
        get { return mshare; }
    }
    //英雄模型
    Card currenthero;
    /// <summary>
    /// 技能描述面板
    /// </summary>
    SkillToolTip m_skillToolTip;
	private float m_anitimer = 3.0f; 
	/// <summary>
	/// Neighbours of CurrentOperation in WholeHuodongList, computed by UpdateStarPanel with
	/// wrap-around at both ends.
	/// </summary>
	Operation nextoperation;
	Operation lastoperation;
	/// <summary>
	/// FIXED and RANDOM operations found by GetTimeLimitedGiftOpt; GetWholeOptList appends them to
	/// WholeHuodongList.
	/// </summary>
	List<Operation> TimeLimitedHuoDongList=new List<Operation>();
	List<Operation> WholeHuodongList=new List<Operation>();

	/// <summary>
	/// Seconds left on the shown time-limited operation, set in InitRechargeOptPanel and formatted
	/// every frame by Update.
	/// </summary>
	CountdownTimer RechargeOptTimer=new CountdownTimer();
	/// <summary>
	/// Product picked by getUserproduct for real-money gifts; it keeps its previous value when no
	/// product matches.
	/// </summary>
	UserProduct mRechargeInfo;
	Animation m_animation;
    /// <summary>
    /// Created on first use by ShowTip and then reused; OnLeave destroys it.
    /// </summary>
    CommonTip mTip;

	/// <summary>
	/// Set by setHero to the pivot3d child; the hero model is parented under it.
	/// </summary>
	public GameObject pivot { get; set; }

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	    // Runs the model animation check each frame before the countdown label is refreshed.
	    OnUpdate();
		// The countdown is shown only on the time-limited panel and only while seconds remain; at
		// zero or below the label keeps its last text.
		if (CurrentOperation!=null&&CurrentOperation.id!=(int)HuodongId.SecondTopupGift&&(RechargeOptTimer.Seconds > 0)) {
			// TimeSpan normalises plain seconds, so 90061 seconds become 1 day, 1 hour, 1 minute
			// and 1 second for MLString.TimeFormat.
			System.TimeSpan timeSpan3 = new System.TimeSpan(0, 0, RechargeOptTimer.Seconds);  
			ui.label_left_tme.text = string.Format(MLString.TimeFormat, timeSpan3.Days, timeSpan3.Hours, timeSpan3.Minutes, timeSpan3.Seconds); 
			ui.label_left_tme.transform.Find("Label").GetComponent<UILabel>().text = MLString.matchboxlefttitle;
		}
	}

    public override void OnLeave()
    {
        // Destroys the widget's UI root and the shared tip window before the resource cache is
        // cleared.
        if (null != mUIRoot)
        {
            Destroy(mUIRoot);
        }

        if (mTip != null)
        {
            Destroy(mTip.gameObject);
            mTip = null;
        }
        ResManager.ClearUp();
    }
    public override void OnUpdate()
    {
        // PlayModelDefaultAnimation clears IsFinishAni as soon as it starts, so only one sequence
        // runs at a time; when it sets the flag back, the next frame starts it again, which makes
        // the sequence loop.
        if (IsModelLoad && IsFinishAni)
        {
            StartCoroutine(PlayModelDefaultAnimation());
        }
    }

    /// <summary>
    /// 状态初始化
    /// </summary>
    public override void OnEnter()
    {
        // Set before CreateUI so the static share already points at this instance while the UI is
        // built.
        mshare = this;
        CreateUI();
    }

	void InitOperation(){
		// Returns the SecondTopupGift operation, or null when the user has none with that id.
		opt = GameRuntimeData.FindOperationById(HuodongId.SecondTopupGift);
	}
	/// <summary>
	/// 请求领取物品后显示物品
	/// </summary>
    void GetReward()
    {
		// Resolves opt again before the request, then claims reward key 0; the reward is shown
		// only when the response status is true.
		InitOperation();
        GetOperRewardRequest req = new GetOperRewardRequest();
        req.id = opt.id;
        req.reward_key = 0;
        WWWRequestHelper.SendRequest2<GetOperRewardRequest, GetOperRewardResponse>(WWWURL.getOperReward, req
        , (r) =>
        {
            if (r.status)
            {
                showreward(r);
            }
        }
        , true, true, 100.0f
        );
    }


    /// <summary>
    /// 显示物品
    /// </summary>
    /// <param name="response"></param>
    void showreward(GetOperRewardResponse response)
    {
        // Stops the animation loop and any star-panel coroutine before the reward popup appears;
        // closing that popup calls Close.
        StopAllCoroutines();
        RewardShow.Create(mUIRoot, false, false, string.Empty).Init(response.reward, () => { Close(); }); 

        // After a successful claim, the charge button's Checkmark sprite changes and the button is
        // given OnbtnRechargeNodo, which does nothing.
        GameObject GOHuodongBtn = GenericHelper.FindChildByName(mUIRoot, "btn_charge", false);
        UISprite SpriteIsBuyit = GenericHelper.FindChildWidgetByName<UISprite>(GOHuodongBtn, "Checkmark", true);
        SpriteIsBuyit.spriteName = "new_all_zr_ann4";
		GenericHelper.NGUIOnClickSound(GOHuodongBtn, OnbtnRechargeNodo, string.Empty);
    }
    private void OnbtnRechargeNodo(GameObject go)
    {

    }
		
    /// <summary>
	/// 状态创建
    /// </summary>
    /// <param name="state_parent">状态</param>
    /// <param name="ui_parent">UI节点</param>
    /// <param name="mask_exsit">是否有遮罩</param>
    /// <param name="data">参数</param>
    /// <param name="action_destroy_me">状态销毁回调</param>
    /// <returns></returns>
    public static WidgetStateSecondRecharge Create(SceneState state_parent
        , GameObject ui_parent, bool mask_exsit = false, object data = null
        , System.Action<int /* this widget state as para */> action_destroy_me = null, bool isFirst = false,bool islimit=false)
    {
        // Stored in statics before the widget is created, so they outlive this call and are read
        // later when the widget closes.
        IsFirst = isFirst;
        IsLimit = islimit;
        WidgetStateSecondRecharge state = CreateWidget<WidgetStateSecondRecharge>(state_parent
            , ui_parent, data, action_destroy_me);
        return state;
    }
    void InitReward()
    {
		InitOperation();
        // With no operation, detaillist stays empty and rewardcard stays unset, so CreateUI hides
        // all four reward icons and the skill buttons.
        if (opt == null) { return; }
        List<RandRewardDetail> list = new List<RandRewardDetail>();
        // Only the first reward_info entry is used for the second top-up rewards.
        list = RewardUtils.Convert(opt.reward_info[0].reward);
        foreach (RandRewardDetail item in list)
        {
            // If several card rewards are listed, the last one becomes rewardcard, and that card
            // supplies the model and skills.
            if (item.type == (int)RewardType.Card)
            {
                rewardcard = GameInfoDatabase.FindCard(item.object_id);
            }
            // Every reward is kept, card or not, so the icon order follows the order of the
            // converted reward list.
            detaillist.Add(item);
        }
    }

	void InitFirstRechargePanel(){
		ui.label_currentopttitleshadow.text = MLString.second_recharge_title;
		ui.label_currentopttitle.text = MLString.second_recharge_title;	
	}

	void InitRechargeOptPanel(){
		// Fills the gift panel only for a real time-limited operation; a null operation or the
		// SecondTopupGift id leaves it untouched.
		if (CurrentOperation==null) {
			Debug.Log("CurrentOperation is null");
			return;
		}
		if (CurrentOperation.id==(int)HuodongId.SecondTopupGift) {
			Debug.Log("CurrentOperation.id:"+CurrentOperation.id+"+HuodongId.SecondTopupGift:"+HuodongId.SecondTopupGift);
			return;
		}
		ui.label_currentopttitle.text = TStateChatNotice.onNoticeChange(CurrentOperation.title);
		ui.label_currentopttitleshadow.text = TStateChatNotice.onNoticeChange(CurrentOperation.title);

		UISprite SpriteIsBuyIt = GenericHelper.FindChildWidgetByName<UISprite>(ui.btn_charge_gift.gameObject, "Checkmark", true);
		// The Checkmark shows the available sprite while current_times is below times, and the
		// other sprite once the purchase limit is reached.
		SpriteIsBuyIt.spriteName = CurrentOperation.reward_info[0].current_times < CurrentOperation.reward_info[0].times ? "new_all_ann_zc2" : "new_all_ann_zc4";
		Debug.Log("conditon_config.pay:"+CurrentOperation.reward_info[0].conditon_config.pay);
		//购买钻石
		if(CurrentOperation.reward_info[0].conditon_config.pay==1){

			// Matches a store product whose number equals the condition's gem value before the
			// price label is built.
			getUserproduct();
			// 钻石价格
			if (mRechargeInfo!=null) {
				ui.label_charge_gift.text=mRechargeInfo.cost_name;	
				// Takes the first run of digits in cost_name as the price. If cost_name has no
				// digits the match is empty and float.Parse throws.
				var numstr = @"(\d+)";
				Match m = Regex.Match(mRechargeInfo.cost_name, numstr);	
				var num = (int)float.Parse(m.Value);
				Debug.Log("cost_name:"+mRechargeInfo.cost_name+"+currency:"+mRechargeInfo.currency+"+original_price:"+CurrentOperation.reward_info[0].original_price+"+num:"+num);
				// Original price is original_price/100 times that number: original_price 300 with
				// a cost of 6 shows the currency prefix followed by 18.
				ui.label_gift_original_price.text=string.Format("{0}{1}",GetMoneyType(mRechargeInfo.currency),CurrentOperation.reward_info[0].original_price/100*num);
			}else{
				Debug.Log("mRechargeInfo is null");
			}
			// Gem icons are hidden because this price is in real currency.
			ui.sprite_gem.gameObject.SetActive(false);
			ui.sprite_gem2.gameObject.SetActive(false);
		}
		//购买游戏币
		if(CurrentOperation.reward_info[0].conditon_config.pay==2){
			Debug.Log("now_price:"+CurrentOperation.reward_info[0].now_price+"+currency:"+(mRechargeInfo!=null?mRechargeInfo.currency:string.Empty)+"+original_price:"+CurrentOperation.reward_info[0].original_price);
			ui.label_charge_gift.text=CurrentOperation.reward_info[0].now_price+"";
			ui.label_gift_original_price.text=CurrentOperation.reward_info[0].original_price+"";

			ui.sprite_gem.gameObject.SetActive(true);
			ui.sprite_gem2.gameObject.SetActive(true);
		}
		
		// Remaining time is endTime minus the server clock; a value of zero or less means Update
		// shows no countdown.
		RechargeOptTimer.Seconds=CurrentOperation.endTime-GameRuntimeData.userinfo.now_server_time;
		if (CurrentOperation.reward_info[0].reward!=null) {
			// The list is replaced only when the operation has rewards; otherwise the previous
			// operation's list stays in use.
			TimeLimitedRewardlist=RewardUtils.Convert(CurrentOperation.reward_info[0].reward);
		}

		// At most four rewards are shown, one fixed slot per index; entries after the fourth are
		// not displayed.
		if (TimeLimitedRewardlist!=null&&TimeLimitedRewardlist.Count>0) {
			GameObject Gotlitem1 = GenericHelper.FindChildByName(ui.pgo_reward_1, "icon1", true);
			Icons TimeLimitedgiftc = Icons.Get(Gotlitem1);
			TimeLimitedgiftc.Init(TimeLimitedRewardlist[0]);
			TimeLimitedgiftc.TipText = TimeLimitedRewardlist[0].object_num.ToString();
			TimeLimitedgiftc.EnableCollider();
			UIEventListener.Get(Gotlitem1).onPress=Ontips;
			if (TimeLimitedRewardlist.Count>1) {
				GameObject Gotlitem2 = GenericHelper.FindChildByName(ui.pgo_reward_2, "icon2", true);
				TimeLimitedgiftc = Icons.Get(Gotlitem2);
				TimeLimitedgiftc.Init(TimeLimitedRewardlist[1]);
				TimeLimitedgiftc.EnableCollider();
				TimeLimitedgiftc.TipText = TimeLimitedRewardlist[1].object_num.ToString();
				UIEventListener.Get(Gotlitem2).onPress=Ontips;
			}
			if (TimeLimitedRewardlist.Count>2) {
				GameObject Gotlitem3 = GenericHelper.FindChildByName(ui.pgo_reward_3, "icon3", true);
				TimeLimitedgiftc = Icons.Get(Gotlitem3);
				TimeLimitedgiftc.Init(TimeLimitedRewardlist[2]);
				TimeLimitedgiftc.EnableCollider();
				TimeLimitedgiftc.TipText = TimeLimitedRewardlist[2].object_num.ToString();
				UIEventListener.Get(Gotlitem3).onPress=Ontips;
			}
			if (TimeLimitedRewardlist.Count>3) {
				GameObject Gotlitem4 = GenericHelper.FindChildByName(ui.pgo_reward_4, "icon4", true);
				TimeLimitedgiftc = Icons.Get(Gotlitem4);
				TimeLimitedgiftc.Init(TimeLimitedRewardlist[3]);
				TimeLimitedgiftc.TipText = TimeLimitedRewardlist[3].object_num.ToString();
				TimeLimitedgiftc.EnableCollider();
				UIEventListener.Get(Gotlitem4).onPress=Ontips;
			}

			// Slot visibility follows the count, for example two rewards show slots 1 and 2 and
			// hide 3 and 4. An empty list skips this block, so slots keep their earlier
			// visibility.
			ui.pgo_reward_1.gameObject.SetActive(TimeLimitedRewardlist.Count>0);
			ui.pgo_reward_2.gameObject.SetActive(TimeLimitedRewardlist.Count>1);
			ui.pgo_reward_3.gameObject.SetActive(TimeLimitedRewardlist.Count>2);
			ui.pgo_reward_4.gameObject.SetActive(TimeLimitedRewardlist.Count>3);
		}
		// Re-reads the operation by id from userinfo.operations so the purchase counts below come
		// from the current user data.
		CurrentOperation=GameRuntimeData.userinfo.operations.Find(x=>x.id==CurrentOperation.id);
		// Remaining purchases are clamped at zero: times 3 with current_times 5 shows 0/3.
		int lefttimes=CurrentOperation.reward_info[0].times-CurrentOperation.reward_info[0].current_times;
		lefttimes = lefttimes > 0 ? lefttimes : 0;
		ui.label_gift_left_times.text = string.Format("{0}/{1}", lefttimes ,CurrentOperation.reward_info[0].times);
		// For real-money gifts original_price is shown directly as the percentage. Otherwise the
		// ratio is truncated, so original 500 over now 250 shows 200%.
		if(CurrentOperation.reward_info[0].conditon_config.pay==1){
			
			ui.label_sale_price.text = CurrentOperation.reward_info[0].original_price +"%";
		}else{
			ui.label_sale_price.text = (int)((float)CurrentOperation.reward_info[0].original_price/(float)CurrentOperation.reward_info[0].now_price*100) +"%";
		}
		
		ui.label_timelimitedgiftdesc.text=TStateChatNotice.onNoticeChange(CurrentOperation.reward_info[0].conditon_config.content);
		ui.label_timelimitedgiftdesc2.text=TStateChatNotice.onNoticeChange(CurrentOperation.reward_info[0].conditon_config.content);
		ui.texture_timelimitedgiftbackground.mainTexture=ResManager.LoadTexture(CurrentOperation.reward_info[0].conditon_config.img);
		// Click handlers are bound each time the gift panel is refreshed.
		GenericHelper.NGUIOnClickSound(ui.btn_close_gift.gameObject, OnBtnClose, string.Empty);
		GenericHelper.NGUIOnClickSound(ui.btn_charge_gift.gameObject, OnBtnGetTimeLimitedOptReward, string.Empty);

	
	}

	/// <summary>
	/// Maps CNY, USD and TWD to their price prefixes; any other code gets an empty prefix.
	/// </summary>
	string GetMoneyType(string money){
		string prefix=string.Empty;
		if (money=="CNY") {
			prefix="￥";
		}else if(money=="USD"){
			prefix="US$";
		}else if(money=="TWD"){
			prefix="NT$";
		}
		return prefix;
	}

	void getUserproduct(){
		// Copies the user's products into a list sorted by ascending priority.
		var recharge_list = Enumerable.ToList(GameRuntimeData.GameUserInfo.userProduct.Values);
		recharge_list.Sort((UserProduct lhs, UserProduct rhs) => { return lhs.priority - rhs.priority; });
		// The loop never breaks, so among the matches the one sorted last wins; with no match
		// mRechargeInfo keeps whatever it held before.
		foreach (var item in recharge_list)
		{
			// English requires USD and traditional Chinese requires TWD; other languages accept
			// any currency. Every branch also requires number to equal the condition's gem value
			// and type to be 4.
			if (Config.Get().Language == LanguageType.en) {
				
				if (item.currency=="USD"&&item.number==CurrentOperation.reward_info[0].conditon_config.gem&&item.type==4) {

					mRechargeInfo=item;
				}
			} else if(Config.Get().Language == LanguageType.tc) {
				if (item.currency=="TWD"&&item.number==CurrentOperation.reward_info[0].conditon_config.gem&&item.type==4) {
					mRechargeInfo=item;
				}

			}else{
				Debug.Log("item.number:"+item.number+"gem:"+CurrentOperation.reward_info[0].conditon_config.gem+"+item.type:"+item.type);
				if (item.number==CurrentOperation.reward_info[0].conditon_config.gem&&item.type==4) {
					mRechargeInfo=item;
				}
			}
		}
	}
	void GotoMailPanel(){
		// Opens the mail widget and then closes this one through the normal close path.
		WidgetStateMail.Create(StateMainMenu.share, StateManager.share.ngui_2d_root, true);
		OnBtnClose(null);
	}
	// 购买限时礼包
	private void OnBtnGetTimeLimitedOptReward(GameObject go){
		// Checks run in a set order: purchase limit, then level, then VIP. The first one that
		// fails shows its tip and stops the purchase.
		if (CurrentOperation.reward_info[0].current_times>=CurrentOperation.reward_info[0].times) {
			MessageBoxMgr.instance.PopTip(string.Empty, MLString.Text00100);
			return;
		}
		if (GameRuntimeData.userinfo.level< CurrentOperation.reward_info[0].conditon_config.lv) {
			MessageBoxMgr.instance.PopTip(string.Empty, MLString.LevelTooLowToGetGift);
			return;
		}
		if (GameRuntimeData.userinfo.vip<CurrentOperation.reward_info[0].conditon_config.vip) {
			MessageBoxMgr.instance.PopTip(string.Empty, MLString.VipTooLowToGetGift);
			return;
		}
		// For a gem-priced gift, a short balance opens a dialog whose confirm action opens the
		// recharge widget instead of buying.
		if (CurrentOperation.reward_info[0].conditon_config.pay==2) {
			if (GameRuntimeData.userinfo.gem<CurrentOperation.reward_info[0].now_price) {
				MessageBoxMgr.instance.PopDialog(MLString.zuanshibuzuqingxianbuzuzuanshi, MLString.qubuzuan, () => {  
					WidgetStateRecharge.Create(StateManager.share, StateManager.share.ngui_2d_root, true);
				}, null);

				return;
			} else {  //购买逻辑
				// Claims reward key 0 of the current operation. On success a dialog offers the
				// mail panel and the panel is refreshed with the new counts.
				GetOperRewardRequest req = new GetOperRewardRequest();
				req.id = CurrentOperation.id;
				req.reward_key = 0;
				WWWRequestHelper.SendRequest2<GetOperRewardRequest, GetOperRewardResponse>(
					WWWURL.getOperReward, req
					, (r) =>
					{
						if (r.status) {
							MessageBoxMgr.instance.PopDialog(string.Empty, MLString.TextBuyGiftResponse, MLString.Text_QuXiao, MLString.Text_QueDing,null,GotoMailPanel,null);
							UodateMainPanel();
						}
					},true
					, true, 100.0f
				);
			}
		}else if(CurrentOperation.reward_info[0].conditon_config.pay==1){
			// Real-money gift: the product is matched again and bought through Store.Buy tagged
			// with the operation id; the callback shows the same dialog and refresh.
			getUserproduct();
			Store.Buy(mRechargeInfo, (r) =>
				{
					MessageBoxMgr.instance.PopDialog(string.Empty, MLString.TextBuyGiftResponse, MLString.Text_QuXiao, MLString.Text_QueDing,null,GotoMailPanel,null);
					UodateMainPanel();


				},CurrentOperation.id);

		}
	}

	IEnumerator UpdateStarPanel(){
		// The star template is hidden and earlier stars are destroyed, then waiting for the end of
		// the frame lets the old objects go before new children are added.
		ui.widget_starinfirstrecharge.gameObject.SetActive(false);
		foreach (var item in Objlist) {
			Destroy(item);
		}
		Objlist.Clear();
		yield return new WaitForEndOfFrame();
		int starindex=0;
		if (WholeHuodongList.Count>0) {
			foreach (var item in WholeHuodongList) {
				var go = NGUITools.AddChild (ui.pgo_star_panel, ui.widget_starinfirstrecharge);
				TimeLimitedHuodongStarItem timeLimitedHuodongStarItem=go.AddComponent<TimeLimitedHuodongStarItem>();
				timeLimitedHuodongStarItem.InitItem(item);
				go.SetActive (true);
				// Stars are 50 units apart around a centre: four stars sit at x 325, 375, 425 and
				// 475, and three sit at 350, 400 and 450, all at y 135.
				if (WholeHuodongList.Count%2==0) {
					go.gameObject.transform.localPosition = new Vector3  ((50 * (starindex - WholeHuodongList.Count / 2))+425, 135, 0);
				}else{
					go.gameObject.transform.localPosition = new Vector3  ((50 * (starindex - (WholeHuodongList.Count-1) / 2))+400, 135, 0);
				}
				starindex++;
				Objlist.Add(go);
			}
		}
		// Neighbours wrap around: with three operations, index 0 gets next 1 and last 2, and index
		// 2 gets next 0 and last 1. An operation missing from the list hides the star panel.
		int index=WholeHuodongList.FindIndex(mopt => mopt.id == CurrentOperation.id );
		if (WholeHuodongList.Count>1) {
			if (index==0) {//第一个
				nextoperation=WholeHuodongList[index+1];
				lastoperation=WholeHuodongList[WholeHuodongList.Count-1];
			}else if(index==WholeHuodongList.Count-1){//最后一个
				nextoperation=WholeHuodongList[0];
				lastoperation=WholeHuodongList[index-1];
			}else if(index==-1){//为隐藏
				ui.pgo_star_panel.gameObject.SetActive(false);
			}else{//中间
				nextoperation=WholeHuodongList[index+1];
				lastoperation=WholeHuodongList[index-1];
			}
		}
		else if (WholeHuodongList.Count==0) {
			ui.pgo_star_panel.gameObject.SetActive(false);
		}
		// With a single operation, UodateMainPanel has already made the panel inactive, so the
		// neighbour labels, still unset, are not read.
		if (ui.pgo_star_panel.activeSelf) {
			ui.texture_lastitemtex.mainTexture=ResManager.LoadTexture(lastoperation.desc);
			ui.label_lastitemname.text = TStateChatNotice.onNoticeChange(lastoperation.title);
			ui.label_nextitemname.text = TStateChatNotice.onNoticeChange(nextoperation.title);
		}
		// The last and next buttons are bound on every refresh and use whatever neighbours were
		// computed above.
		GenericHelper.NGUIOnClickSound(ui.btn_nextitem.gameObject, OnBtnNextItem, string.Empty);
		GenericHelper.NGUIOnClickSound(ui.btn_lastitem.gameObject, OnBtnLastItem, string.Empty);

	}
	void UodateMainPanel(){
		if (CurrentOperation!=null) {
			// The SecondTopupGift operation uses the main panel and any other uses the gift panel;
			// the star panel shows only when there is more than one operation.
			ui.pgo_main_panel.gameObject.SetActive(CurrentOperation.id==(int)HuodongId.SecondTopupGift);
			ui.pgo_gift_panel.gameObject.SetActive(CurrentOperation.id!=(int)HuodongId.SecondTopupGift);
			ui.pgo_star_panel.gameObject.SetActive(WholeHuodongList.Count>1);
			if (CurrentOperation.id==(int)HuodongId.SecondTopupGift) {
				InitFirstRechargePanel();
			}else{
				InitRechargeOptPanel();
			}
		}
		// The star panel is rebuilt after the panels are filled, even when CurrentOperation is
		// null.
		StartCoroutine(UpdateStarPanel());
	}

	void GetTimeLimitedGiftOpt()
	{
		// FindAll returns a new list of the user's FIXED and RANDOM operations, in the order of
		// userinfo.operations.
		TimeLimitedHuoDongList=GameRuntimeData.userinfo.operations.FindAll(op => op.type == (int)OperationType.FIXED || op.type == (int)OperationType.RANDOM);
	}
	void GetWholeOptList(){
		GetTimeLimitedGiftOpt();
		// AddRange appends rather than replaces, so each call adds the operations again; CreateUI
		// calls this once per widget.
		WholeHuodongList.AddRange(TimeLimitedHuoDongList);
	}
	void OnBtnLastItem(GameObject go){
		// Moves to the previous operation and redraws both panels and the stars around it.
		CurrentOperation=lastoperation;
		UodateMainPanel();

	}
	void OnBtnNextItem(GameObject go){
		CurrentOperation=nextoperation;
		UodateMainPanel();
	}
    void CreateUI()
    {
        // Loads the widget prefab and takes its ui_widget_first_recharge component, which every
        // later UI step uses.
        CreateUIRoot("ui_new/ui_widget_first_recharge");
        ui = mUIRoot.GetComponent<ui_widget_first_recharge>();
        // A value of 1 opens the second top-up gift; any other value opens the time-limited list,
        // which must be non-empty because its first entry is read.
        if (GameRuntimeData.GotoRechargeOrTimeLimietedGift == 1)
        {
			InitOperation();
			InitReward();
			CurrentOperation=opt;
        }
        else
        {
			GetWholeOptList();
			CurrentOperation=WholeHuodongList[0];
        }
		UodateMainPanel();
		UISprite SpriteFirstRecharge_bg = GenericHelper.FindChildWidgetByName<UISprite>(mUIRoot, "Sprite_FirstRecharge_bg", true);
		UISprite SpriteFirstRecharge_words = GenericHelper.FindChildWidgetByName<UISprite>(mUIRoot, "Sprite_FirstRecharge_words", true);
		// On the time-limited path opt still holds the instance from its field initializer, so
		// this label is filled in both modes.
		if (opt!=null) {
			UILabel Label_intro1 = GenericHelper.FindChildWidgetByName<UILabel>(mUIRoot, "Label_intro1", true);
			Label_intro1.text = TStateChatNoticeNew.onNoticeChange(opt.reward_desc);
		}
        // The showcase texture is loaded from the activity folder only when the operation names an
        // image.
        if (!string.IsNullOrEmpty(CurrentOperation.img))
        {
            string path = string.Format("activity/{0}", CurrentOperation.img);
            ui.texture_show.enabled = true;
            ui.texture_show.mainTexture = ResManager.LoadTexture(path);
        }

        GameObject btn_back = GenericHelper.FindChildByName(mUIRoot, "btn_back", true);
        GenericHelper.NGUIOnClickSound(btn_back, OnBtnClose, string.Empty);

        // The mask is optional in the prefab; when present, clicking it closes the widget like the
        // back button.
        GameObject mask = GenericHelper.FindChildByName(mUIRoot, "Mask", true);
        if (mask != null)
        {
            GenericHelper.NGUIOnClickSound(mask, OnBtnClose, string.Empty);
        }
        GameObject btn_charge = GenericHelper.FindChildByName(mUIRoot, "btn_charge", true);
        GenericHelper.NGUIOnClickSound(btn_charge, OnBtnCharge, string.Empty);
        UILabel label_charge = GenericHelper.FindChildWidgetByName<UILabel>(btn_charge, "label_charge", true);
        // Same check as OnBtnCharge: before the reward is claimed the button invites a recharge,
        // and after that it offers the claim.
        if (GameRuntimeData.userinfo.oper_status.vip_reward != OperStatusEnum.received)//未领取
        {
            label_charge.text = MLString.Text00309;
        }
        else
        {
            label_charge.text = MLString.Text00310;
        }
        //显示英雄属性面板
        GameObject proppanel = GenericHelper.FindChildByName(mUIRoot, "proppanel", true);
        UILabel label_heroname = GenericHelper.FindChildWidgetByName<UILabel>(proppanel, "label_heroname", true);
        if (rewardcard != null && rewardcard.id > 0)
        {

            label_heroname.text = rewardcard.name();
        }
        // Rewardpanel is hidden and Rewardpanel2 is used as the parent of the reward icons.
        GameObject Rewardpanel = GenericHelper.FindChildByName(mUIRoot, "Rewardpanel", true);
        Rewardpanel.SetActive(false);
        Rewardpanel = GenericHelper.FindChildByName(mUIRoot, "Rewardpanel2", true);
        Rewardpanel.SetActive(true);


        // Each reward fills icon_(i+1); card rewards also turn on the fx_skill_kuang2 effect and
        // every icon shows its amount.
        for (int i = 0; i < detaillist.Count; i++)
        {
            GameObject itemobj = GenericHelper.FindChildByName(Rewardpanel, "icon_" + (i + 1), true);

            m_icon[i] = Icons.Get(itemobj);
            m_icon[i].EnableCollider();
            if (detaillist[i] != null)
            {
                m_icon[i].Init(detaillist[i]);
                if (detaillist[i].type == (int)RewardType.Card)
                {
                    GameObject fire = GenericHelper.FindChildByName(itemobj, "fx_skill_kuang2", true);
                    fire.SetActive(true);
                }
                m_icon[i].ShowObjectNum();
            }
            else
            {
                m_icon[i].Init(new RewardInfo());

            }
        }
        // Second pass over the four fixed slots attaches the tip handler and hides slots past the
        // reward count, so two rewards leave icon_3 and icon_4 hidden.
        for (int i = 1; i <= 4; i++)
        {
            GameObject itemobj = GenericHelper.FindChildByName(Rewardpanel, "icon_" + i, true);

            m_icon[i - 1] = Icons.Get(itemobj);
            m_icon[i - 1].EnableCollider();
            UIEventListener.Get(itemobj).onPress = Ontips;
            if (i > detaillist.Count)
            {

                itemobj.SetActive(false);
            }
        }
        GameObject skillbutton1 = GenericHelper.FindChildByName(mUIRoot, "btn_skill1", false);
        GameObject skillbutton2 = GenericHelper.FindChildByName(mUIRoot, "btn_skill2", false);
        GameObject skillbutton3 = GenericHelper.FindChildByName(mUIRoot, "btn_skill3", false);
        GameObject skillbutton4 = GenericHelper.FindChildByName(mUIRoot, "btn_skill4", false);

        // Skill buttons work only when a reward card exists: the model is loaded and currenthero
        // is set for GetSkill. Without a card all four buttons are hidden.
        if (rewardcard != null && rewardcard.id > 0)
        {
            StartCoroutine(setHero());
			currenthero = GameInfoDatabase.FindCard(rewardcard.id);
            UIEventListener.Get(skillbutton1).onPress = new UIEventListener.BoolDelegate(OnWakeUpSkill);
            UIEventListener.Get(skillbutton2).onPress = new UIEventListener.BoolDelegate(OnWakeUpSkill);
            UIEventListener.Get(skillbutton3).onPress = new UIEventListener.BoolDelegate(OnWakeUpSkill);
            UIEventListener.Get(skillbutton4).onPress = new UIEventListener.BoolDelegate(OnWakeUpSkill);
        }
        else
        {
            skillbutton1.SetActive(false);
            skillbutton2.SetActive(false);
            skillbutton3.SetActive(false);
            skillbutton4.SetActive(false);
        }

        GameObject skilltipparent = GenericHelper.FindChildByName(mUIRoot, "tooltippanel", true);
        // The skill tooltip starts hidden; its close button hides it again.
        m_skillToolTip = SkillToolTip.Attach(skilltipparent);
        m_skillToolTip.SetDisable();

        GameObject btn_close = GenericHelper.FindChildByName(skilltipparent, "skill_btn_close", true);
        GenericHelper.NGUIOnClickSound(btn_close, o => { m_skillToolTip.SetDisable(); },
            string.Empty);
    }

    void OnWakeUpSkill(GameObject go, bool ispress)
    {
        {
            SkillDataInfo data = null;
            // Maps the pressed button name to skill index 1 to 4; the tooltip opens on press, and
            // a release does nothing here.
            if (go.name.Equals("btn_skill1"))
            {
                data = GetSkill(1);
            }
            else if (go.name.Equals("btn_skill2"))
            {
                data = GetSkill(2);
            }
            else if (go.name.Equals("btn_skill3"))
            {
                data = GetSkill(3);
            }
            else if (go.name.Equals("btn_skill4"))
            {
                data = GetSkill(4);
            }

            if (ispress)
            {
                m_skillToolTip.SetEnable2(m_skillToolTip.transform, data, (int)ST_EQUIP_SKILL.ET_TIMELIMIT_IN);
            }
        }
    }


    //根据技能索引获取技能等级
    SkillDataInfo GetSkill(int skillIndex)
    {
        // Any index outside 1 to 4 falls back to the hero's first skill.
        int SkillId = 0;
        if (skillIndex == 1)
        {
            SkillId = currenthero.skill_id_1;
        }
        else if (skillIndex == 2)
        {
            SkillId = currenthero.skill_id_2;
        }
        else if (skillIndex == 3)
        {
            SkillId = currenthero.skill_id_3;
        }
        else if (skillIndex == 4)
        {
            SkillId = currenthero.skill_id_4;
        }
        else
        {
            SkillId = currenthero.skill_id_1;
        }
        return SkillConfigInfo.Share().GetSkillDataInfo(SkillId);
    }

	//更新限时卡主界面的内容
	void UpdateTimelimitedCard()
	{
		// In time-limited mode, for an operation with an end time, the first converted reward's
		// object_id is looked up as the card. The model is then loaded, or hidden when no card is
		// found.
		if (GameRuntimeData.GotoRechargeOrTimeLimietedGift == 2 && CurrentOperation != null && CurrentOperation.endTime > 0) {
			List <RandRewardDetail> list = new List<RandRewardDetail>();
			list = RewardUtils.Convert (CurrentOperation.reward_info[0].reward);
			if (list != null && list.Count > 0){
				rewardcard = GameInfoDatabase.FindCard(list[0].object_id);
			}
		}
		if (rewardcard != null && rewardcard.id > 0){
			StartCoroutine (setHero ()); 
		}else{
			HideModel ();
		}
	}


    //显示卡牌
    void ShowHeroOrGongGao()
    {
        // Nothing happens without a main stage. After a first-login or limited-gift open the
        // notice is shown; otherwise the stage UI is refreshed and the hero shown.
        if(null != StateMainStage.share)
        {
            if (IsFirst)
            {
                StateMainStage.share.ShowGonggao(HuodongUIType.huodongNil);
            }
			else if(IsLimit)
			{ 
				StateMainStage.share.ShowGonggao(HuodongUIType.huodongNil);
			}
			else
			{ 
                StateMainStage.share.UpdateUI();
                StateMainStage.share.ShowHero();
            }
        }
    }
/// <summary>
/// 关闭回调
/// </summary>
/// <param name="go"></param>
    void OnBtnClose(GameObject go)
    {
        // Coroutines stop first so the animation loop never touches the model after HideModel
        // destroys it; the main stage is updated only after this state is destroyed.
        StopAllCoroutines();
        HideModel();
        UIAnimationEvent.ScaleHide(GenericHelper.FindChildByName(mUIRoot, "Main", true));
		DestroyMe();
        ShowHeroOrGongGao();  
    }
    private void Close()
    {
        // Unlike OnBtnClose, this path always refreshes the stage and shows the hero, ignoring
        // IsFirst and IsLimit.
        StopAllCoroutines();
        HideModel();
        UIAnimationEvent.ScaleHide(GenericHelper.FindChildByName(mUIRoot, "Main", true));
        DestroyMe();
        StateMainStage.share.UpdateUI();
        StateMainStage.share.ShowHero();
    }
	void OnBtnCharge(GameObject go)
    {
        StopAllCoroutines();
        // Before the reward is claimed this widget closes and the recharge widget opens, and that
        // widget's destroy callback shows the hero again; afterwards the reward is claimed.
        if (GameRuntimeData.userinfo.oper_status.vip_reward != OperStatusEnum.received)//未领取
        {
            DestroyMe();
            WidgetStateRecharge.Create(
                StateMainStage.share
                , StateMainStage.share.uiroot, true, null, (n) => { StateMainStage.share.ShowHero(); }, false);
        }
        else
        {
            GetReward();
        }
    }

    IEnumerator setHero()
    {
        // Waits 0.1 seconds, destroys any earlier model and requests the bundle, then checks once
        // per frame until every bundle is loaded before building the model.
        var config = rewardcard;
        pivot = GenericHelper.FindChildByName(mUIRoot, "pivot3d", true);
        yield return new WaitForSeconds(0.1f);
        string modelStr = rewardcard.model;
        if (null != model)
            Destroy(model);
        AssetBundleManager.Get().Load(modelStr);
        while (!AssetBundleManager.Get().IsAllLoad())
        {
            yield return new WaitForEndOfFrame();
        }
        model = setConstellationModel(config, modelStr);
        if (model != null)
        {
            m_animation = model.gameObject.GetComponent<Animation>();
        }
        IsModelLoad = true;
    }
    GameObject setConstellationModel(Card config, string modelStr)
    {
        // No model is built when the card or the pivot3d anchor is missing, and setHero then
        // leaves m_animation unset.
        if (config == null || pivot == null)
            return null;

        model = BasePlayer.CreateAnimatedModel(modelStr
            , pivot.transform.position
            , new Vector3(0, 180, 0));

        if (null == model)
        {
            return null;
        }

		// The x scale is read before reparenting and applied to all three axes, giving a uniform
		// scale under the pivot at its local origin.
		float scale = model.transform.localScale.x; 
		model.transform.parent = pivot.transform;
		model.transform.localPosition = new Vector3(0, 0, 0);
		model.transform.localScale = new Vector3(scale, scale, scale);
        GenericHelper.SetLayer(model, "ngui", false);
        model.name = "player_model";
        // The collider covers one unit wide, two high and one deep, centred one unit up, so it
        // spans from the model's base to height 2.
        BoxCollider collider = model.AddComponent<BoxCollider>();
        collider.size = new Vector3(1, 2, 1);
        collider.center = new Vector3(0, 1, 0);
        //隐藏烟尘特效
        GameObject smoke = GenericHelper.FindChildByName(model, "run_smoke", false);
        if (null != smoke)
        {
            smoke.SetActive(false);
        }
        //刷新骨骼信息
        GameObject act = GenericHelper.FindChildByName(model, "Bip01", false);
        if (null != act)
        {
            act.SetActive(false);
            act.SetActive(true);
        }
        return model;
    }

    IEnumerator PlayModelDefaultAnimation()
    {
        // One cycle plays idle, attack, skill_1, skill_2, skill_3 and run, each followed by 5
        // seconds of idle; the clip lengths set the other waits. Setting IsFinishAni at the end
        // lets OnUpdate restart the cycle.
        IsFinishAni = false;
        Animation ani = model.GetComponent<Animation>();
        if (model != null)
        {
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
        IsFinishAni = true;
    }


    /// <summary>
    /// Destroys the model object without clearing the field.
    /// </summary>
    void HideModel()
    {
        if (model != null)
            Destroy(model);
    }


    #region 卡牌技能提示

    /// <summary>
    /// 创建提示窗体
    /// </summary>
    /// <param name="rewardInfo">窗体信息</param>
    public void ShowTip(RewardInfo rewardInfo)
    {
        // A null reward is ignored; the tip window is created once and then reused and re-shown
        // for each press.
        if (rewardInfo == null)
            return;
        if (mTip == null)
        {
            mTip = CommonTip.Create();
        }

        mTip.gameObject.SetActive(true);
 
        mTip.UpdateUI(rewardInfo);
    }

    /// <summary>
    /// 隐藏提示窗体
    /// </summary>
    public void HideTip()
    {
        if (mTip != null)
        {
            mTip.gameObject.SetActive(false);
        }
    }

    void Ontips(GameObject go, bool ispressed)
    {
        // icon_N names belong to the second top-up panel and read detaillist, while iconN names
        // belong to the gift panel and read TimeLimitedRewardlist. Any other name keeps mdetail
        // from the previous press.
        if (go.name.Equals("icon_1"))
        {
            mdetail = detaillist[0];
        }
        else if (go.name.Equals("icon_2"))
        {
            mdetail = detaillist[1];
        }
        else if (go.name.Equals("icon_3"))
        {
            mdetail = detaillist[2];
        }
        else if (go.name.Equals("icon_4"))
        {
            mdetail = detaillist[3];
        }else if (go.name.Equals("icon1"))
        {
            mdetail = TimeLimitedRewardlist[0];
        }
        else if (go.name.Equals("icon2"))
        {
            mdetail = TimeLimitedRewardlist[1];
        }
        else if (go.name.Equals("icon3"))
        {
            mdetail = TimeLimitedRewardlist[2];
        }
        else if (go.name.Equals("icon4"))
        {
            mdetail = TimeLimitedRewardlist[3];
        }
        RewardInfo reward=new RewardInfo(mdetail);
        // Pressing shows the tip for that reward and releasing hides it.
        if (ispressed)
        {
            ShowTip(reward);
        }
        else
        {
            HideTip();
        }

    }

    #endregion


}
