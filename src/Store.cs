/*
 * Runs the in-game purchase flow on a persistent "GameStore" object. Buy copies the product and
 * lets the platform helper confirm, RequestOrderId creates a server order, and its response passes
 * the order to the helper's Buy. Results return through the string methods OnSucceed, OnFailed,
 * OnCancel, OnDone and OnQuery; StoreHelper.Buy reaches OnQuery via SendMessage. OnQuery starts a
 * polling loop that Update drives through shared timer flags. Only the one static orderInfo is
 * tracked.
 */
using UnityEngine;
using System.Collections;
using System;
using LitJson;
using Card2pb;

public class Store : MonoBehaviour
{
    /// <summary>
    /// Set on the first frame in game so pending orders refresh once per entry. It is cleared on
    /// leaving, so the next entry refreshes again.
    /// </summary>
    static bool bFreshOrders = false;
    /// <summary>
    /// Optional oid for the next order request. Buy stores only a non-zero optid, and every
    /// RequestOrderIdResponse outcome resets it to 0.
    /// </summary>
    static int moptid = 0;
    /// <summary>
    /// The order in flight. Buy replaces it, so callbacks that arrive after a second Buy act on the
    /// newer order.
    /// </summary>
    static OrderInfo orderInfo = null;
    public static StoreHelper storeHelper;
    /// <summary>
    /// 1 after an order is created, 0 after order creation fails.
    /// </summary>
    public static int tencentBuy = 0;
    /// <summary>
    /// Last non-empty Tencent session id; an empty lookup keeps the previous one.
    /// </summary>
    public static string tencentPayInfo = string.Empty;

	private static Store mShare = null;

	/// <summary>
	/// Set after a successful order creation. Cleared by Buy, OnCancel and the end of
	/// StartNextjoyQuery, and it gates that coroutine's query.
	/// </summary>
	private static bool isStartCheck = false;

	public static string sdkData = "";

	/// <summary>
	/// Id of the last loaded ad; it is set to null when the ad closes, which makes CheckAdShow
	/// return false.
	/// </summary>
	public static string lastRalvilorId = null;
	public static bool isShowAd = false;

	/// <summary>
	/// Finds or creates GameStore, adds a Store only if none exists, caches it in mShare and keeps
	/// it across scene loads. Calling Init again reuses the same object and component.
	/// </summary>
	public static void Init() {
		if (GameObject.Find("GameStore") == null)
		{
			GameObject gameStore = new GameObject();
			gameStore.name = "GameStore";
		}
		if (GameObject.Find("GameStore").GetComponent<Store>() == null)
		{
			GameObject gameStore = GameObject.Find("GameStore");
			gameStore.AddComponent<Store>();
		}

		mShare = GameObject.Find("GameStore").GetComponent<Store>();
		GameObject.DontDestroyOnLoad(GameObject.Find("GameStore"));
	}

	/// <summary>
	/// Returns the Store cached by Init, or null before Init has run.
	/// </summary>
	public static Store Get() {
		if(mShare != null){
			return mShare;
		}
		return null;
	}
    /// <summary>
    /// Runs every frame but builds a helper only while storeHelper is null, so the platform is read
    /// from Config once. Unlisted platforms get the base StoreHelper, whose Buy goes straight to
    /// OnQuery with no SDK step.
    /// </summary>
    static void SetUpStores()
    {
        if (storeHelper == null)
        {
            switch (Config.Get().Platform)
            {
                case PlatformType.googleplay:
                    storeHelper = new GooglePlayStoreHelper();
                    break;
                case PlatformType.appstore:
                    storeHelper = new AppStoreHelper();
                    break;
                case PlatformType.uc:
                    storeHelper = new UCStoreHelper();
                    break;
                case PlatformType.qihoo:
                    storeHelper = new QihooStoreHelper();
                    break;
				case PlatformType.xiaomi:
					storeHelper = new XMStoreHelper();
					break;
				case PlatformType.tt:
					storeHelper = new TTStoreHelper();
					break;
				case PlatformType.nextjoy:
					storeHelper = new NextjoyStoreHelper();
					break;
				case PlatformType.huawei:
					storeHelper = new HuaWeiStoreHelper();
					break;
				case PlatformType.oppo:
					storeHelper = new OppoStoreHelper();
					break;
				case PlatformType.vivo:
					storeHelper = new VivoStoreHelper();
					break;
				case PlatformType.tencent:
					storeHelper = new TencentStoreHelper();
					break;
				case PlatformType.nextjoyios:
					storeHelper = new NextjoyIosStoreHelper();
					break;
				case PlatformType.useuroios:
					storeHelper = new RalvilorIosStoreHelper();
					break;
				case PlatformType.useuro:
					storeHelper = new RalvilorStoreHelper();
					break;
                default:
                    storeHelper = new StoreHelper();
                    break;
            }
            storeHelper.Init();
        }
    }

    /// <summary>
    /// Edge detection on GameRuntimeData.enterGame: PendingOrders.UpdateOrder runs once per entry
    /// into the game, not on every frame.
    /// </summary>
    static void DeleteOldOrders()
    {
        if (GameRuntimeData.enterGame)
        {
            if (!bFreshOrders)
            {
                bFreshOrders = true;
                PendingOrders.UpdateOrder();
            }
        }
        else
        {
            if (bFreshOrders)
                bFreshOrders = false;
        }
    }

    // Update is called once per frame
    void Update()
    {
        // storeHelper stays null until this runs, and Buy, the queries and both timers all
        // dereference it.
        SetUpStores();
        DeleteOldOrders();
        // Both flags are raised by QueryEnumerator, so neither timer runs before a polling loop
        // starts.
        if(isQueryTimer){
			CalculateQueryTime ();
		}
		if(isTotalQuery){
			CalculateQueryTotalTime();
		}
    }

    /// <summary>
    /// Copies the product field by field so the order owns a UserProduct whose platform can be
    /// extended without changing the caller's object. It then records the UI callback and optid,
    /// and hands RequestOrderId to the helper's Confirm as the action to run.
    /// </summary>
    public static void Buy(Card2pb.UserProduct product, StoreHelper.UpdateUIDelegate UpdateUIAction, int optid = 0)
    {
		// Cleared so a StartNextjoyQuery left from an earlier purchase cannot query before this
		// order exists.
		isStartCheck = false;
        Card2pb.UserProduct tmp = new Card2pb.UserProduct();
        tmp.id = product.id;
        tmp.name = product.name;
        tmp.number = product.number;
        tmp.cost = product.cost;
        tmp.cost_name = product.cost_name;
        tmp.count_reset_type = product.count_reset_type;
        tmp.currency = product.currency;
        tmp.description = product.description;
        tmp.icon = product.icon;
        tmp.addPointCharged = product.addPointCharged;
        tmp.addPointFree = product.addPointFree;
        tmp.other = product.other;
        var tcplatform = string.Empty;
        // On Tencent the session id is appended after a '|': platform "p" with session "s" gives
        // "p|s". If no session id has ever been fetched, the platform is left unchanged.
        if (PlatformType.tencent == Config.Get().Platform)
        {
            AndroidJavaClass imp = new AndroidJavaClass("com.lorberen.platform.TencentHelper");
            var _tencentPayInfo = imp.CallStatic<string>("GetSessionId");
            if (!string.IsNullOrEmpty(_tencentPayInfo))
                tencentPayInfo = _tencentPayInfo;
            tcplatform = string.IsNullOrEmpty(tencentPayInfo) ? string.Empty : "|" + tencentPayInfo;
        }
        tmp.platform = product.platform + tcplatform;
        Debug.Log("Store.Buy platform:" + tmp.platform);
        tmp.platform_code = product.platform_code;
        tmp.present_number = product.present_number;
        tmp.priority = product.priority;
        tmp.rate_currency = product.rate_currency;
        tmp.remain_count = product.remain_count;
        tmp.status = product.status;
        tmp.type = product.type;

        orderInfo = new OrderInfo();
        orderInfo.productInfo = tmp;

        storeHelper.UpdateUI = UpdateUIAction;

        // A zero optid keeps whatever is already stored; RequestOrderId sends oid only when moptid
        // is positive.
        if (optid != 0)
            moptid = optid;

        storeHelper.Confirm(orderInfo.productInfo, RequestOrderId);
    }

    public static void Query(OrderInfo info, StoreHelper.UpdateUIDelegate UpdateUIAction)
    {
        Logger.Out("Store.Query", LogLevel.DEBUG);
        storeHelper.UpdateUI = UpdateUIAction;
        storeHelper.Query(info);
    }
    
    public static void QueryPolling(OrderInfo info, StoreHelper.UpdateUIDelegate UpdateUIAction)
    {
        storeHelper.UpdateUI = UpdateUIAction;
        storeHelper.QueryPolling(info);
    }

    /// <summary>
    /// Requests a server order for orderInfo's product, using the platform string built in Buy. The
    /// reply arrives in RequestOrderIdResponse.
    /// </summary>
    static void RequestOrderId()
    {
        Logger.Out("Store.requestOrderId", LogLevel.DEBUG);

        Card2pb.CreateOrderRequest req = new Card2pb.CreateOrderRequest();
        Card2pb.UserProduct info = orderInfo.productInfo;
        req.product_id = info.id;

        if (moptid > 0)
            req.oid = moptid;
        req.platform = info.platform;
        WWWRequest www = WWWRequestHelper.SendRequest2<Card2pb.CreateOrderRequest, Card2pb.CreateOrderResponse >(
            WWWURL.CreateOrder, 
            req, 
            RequestOrderIdResponse,
            true,
            true,
            100
            );
    }

    /// <summary>
    /// A null response only resets moptid. A false status also shows a tip that returns to the hero
    /// screen when closed. On success the order id, sign, time and callback URL are copied into
    /// orderInfo before the helper's Buy reads them.
    /// </summary>
    static void RequestOrderIdResponse(Card2pb.CreateOrderResponse response)
    {
        Logger.Out("Store.requestOrderIdResponse", LogLevel.DEBUG);

        if (response == null)
        {
            Logger.Out("request order id response is null");
            moptid = 0;
            return;
        }
        if (!response.status)
        {
            tencentBuy = 0;
            Logger.Out("request order id fail, error code : " + response.status);
            string title = string.Empty;
            string message = MLString.Text00297;
            TopbarPanel.PopupTip(title, message, () =>
            {
                if (StateMainStage.share != null)
                {
                    StateMainStage.share.ShowHero();
                }
            });
            moptid = 0;
            return;
        }
        orderInfo.orderId = response.order;
        orderInfo.orderSign = response.sign;
        orderInfo.orderTime = response.time.ToString();
        orderInfo.callbackURL = response.callbackurl;

        tencentBuy = 1;
        storeHelper.Buy(orderInfo);

		// Raised after Buy so a later StartNextjoyQuery will query this order.
		isStartCheck = true;

        moptid = 0;
    }

    void SetInfo(string data)
    {
		sdkData = data;
		Logger.Out ("sdkinfo:"+sdkData,LogLevel.DEBUG);
    }

	/// <summary>
	/// Records the loaded ad id for CheckAdShow, then lets the main stage show the ad button.
	/// </summary>
	void SetLoadRalvilorAdSuccess(string data){
		Logger.Out ("LoadRalvilorAdSuccess"+data,LogLevel.DEBUG);
		lastRalvilorId = data;
		StateMainStage.share.ShowAdBtnWhenLoadFinish ();
	}

	void ReloadRalvilorAdWhenClose(string data){
		lastRalvilorId = null;
		StateMainStage.share.ReloadRalvilorAdWhenClose ();
	}

	void SetShowRalvilorAdFinish(string data){
	}

	/// <summary>
	/// Returns true only when an ad has loaded and its id matches. With last id "a", a current id
	/// of "a" gives true, while "b" or no loaded ad gives false.
	/// </summary>
	public static bool CheckAdShow(string currentId){
		Logger.Out ("current ralvilor id " + currentId, LogLevel.DEBUG);
		Logger.Out ("last ralvilor id " + lastRalvilorId, LogLevel.DEBUG);
		if (string.IsNullOrEmpty (lastRalvilorId)) {
			return false;
		}
		if (currentId != lastRalvilorId) {
			return false;
		}
		return true;
	}

	/// <summary>
	/// Claims the ad reward from the server. On a true status it reports the ad event and shows a
	/// tip, then loads the next ad once the tip closes; a false status does nothing.
	/// </summary>
	void SetRalvilorReward(string data){
		WWWRequestHelper.SendRequest2<Card2pb.PublicResponse> (
			WWWURL.getRalvilorReward, 
			(Card2pb.PublicResponse response) =>{
				if (response == null){
					Logger.Out("ralvilor reward response is null",LogLevel.ERROR);
					return;
				}
				if (response.status){
					PlatformFactory.getPlatformHelper().ReportUserData(ReportUserInfo.reporttype.ad);
					MessageBoxMgr.instance.PopTip(string.Empty, MLString.turntab_extrewardinfo1,() =>{
						StateMainStage.share.LoadNextRalvilorAdWhenShowAd();
					});
				}
			},
			true,
			true,
			100
			);
	}

    /// <summary>
    /// The platform's result string is stored on the order, and the order is added to pending
    /// orders before verifying, so a verify with no response leaves it pending.
    /// </summary>
    void OnSucceed(string data)
    {
        if (orderInfo == null)
        {
            Debug.LogError("OnSucceed: orderInfo == null");
            return;
        }
        orderInfo.setExtraData(data);
        storeHelper.AddOrder(orderInfo);
        storeHelper.Verify(orderInfo);
        storeHelper.afterSuccess(orderInfo);
    }

    void OnFailed(string data)
    {
        if (orderInfo == null)
        {
            Debug.LogError("OnFailed: orderInfo == null");
            return;
        }
        // A repeated failure with the same non-empty data is ignored, so the server cancel and the
        // tip happen once. Empty or null data always passes this check.
        if (!string.IsNullOrEmpty(data) && data.CompareTo(orderInfo.getExtraData()) == 0)
            return;
        orderInfo.setExtraData(data);
        Debug.LogError("OnFailed: " + data);

        storeHelper.afterFailed(orderInfo);
    }

    void OnDone(string data)
    {
        if (orderInfo == null)
        {
            Logger.Out("OnDone: orderInfo = null", LogLevel.DEBUG);
        }

        // Restarting the named coroutine debounces: several OnDone calls within 2 seconds produce
        // one Done, 2 seconds after the last call.
        StopCoroutine("DelayDone");
        StartCoroutine("DelayDone");
    }

    IEnumerator DelayDone()
    {
        yield return new WaitForSeconds(2);
        storeHelper.Done();
    }

    void OnCancel(string data)
    {
		// Ends any pending StartNextjoyQuery check and hides the overlay, even when no order is
		// tracked.
		isStartCheck = false;

		HideRechargeTip ();
        
        if(orderInfo == null)
        {
            Debug.LogError("OnCancel: orderInfo == null");
            return;
        }
        orderInfo.setExtraData(data);
        Logger.Out("Failed msg: " + data, LogLevel.DEBUG);

        storeHelper.afterCancel(orderInfo);
    }

	public void ShowRechargeTip(){
		StateManager.share.ShowBlack();
	}

	public void HideRechargeTip(){
		StateManager.share.HideBlack();
	}


	public void NextjoyQuery()
	{
	}

	/// <summary>
	/// Waits a second and queries only if isStartCheck is still set, then clears the flag so this
	/// runs once per order.
	/// </summary>
	IEnumerator StartNextjoyQuery(){
		yield return new WaitForSeconds (1f);
		if (isStartCheck) {
			OnQuery (string.Empty);
		}
		isStartCheck = false;
	}

	public void NextjoyQueryAgain()
	{
		OnQuery (string.Empty);
	}

	TStateNetworkWaiting waiting = null;
	/// <summary>
	/// Starts the polling loop. The pending-order lookup by order id stops a second call for the
	/// same order from starting another loop. A new order is added to pending orders before polling
	/// begins.
	/// </summary>
	void OnQuery(string data)
	{

		if(orderInfo == null)
		{
			if (waiting != null) {
				waiting.DestroyMe ();
			}
			Debug.LogError("OnQuery: orderInfo == null");
			return;
		}
		// The extra data is replaced even when the order is already pending and the method
		// returns.
		orderInfo.setExtraData(data);
		Logger.Out("OnQuery: " + data);
		if (PendingOrders.FindOrder(orderInfo.orderId) != null)
			return;

		storeHelper.AddOrder(orderInfo);

		if (waiting != null) {
			waiting.DestroyMe ();
		}

		waiting = null;
		StartCoroutine (QueryEnumerator (orderInfo));
    }

	/// <summary>
	/// Poll interval and total polling window, in seconds of unscaled time.
	/// </summary>
	int defaultQueryTime = 1;
	int defaultQueryTotalTime = 15;
	/// <summary>
	/// Shows the overlay, waits waitForSeconds (2 by default), then resets the timers and sends the
	/// first poll. Doing this in finally still starts polling if destroying the waiting object
	/// throws.
	/// </summary>
	IEnumerator QueryEnumerator(OrderInfo info,float waitForSeconds = 2)
	{
		ShowRechargeTip ();
		yield return new WaitForSeconds(waitForSeconds);
			
		try
		{
			if (waiting != null) {
				waiting.DestroyMe ();
			}
		}
		catch(Exception e)
		{
			Logger.Out(e.Message, LogLevel.ERROR);
		}
		finally{
			isTotalQuery = true;
			isQueryTimer = true;

			startQueryTime = 0;
			totalQueryTime = 0;
			isQuerySuccess = false;

			QueryPolling(info, storeHelper.UpdateUI);
		}
	}

	/// <summary>
	/// isQueryFinish means the last poll answered without success; isQuerySuccess ends the loop.
	/// </summary>
	bool isQueryTimer = false;
	bool isQueryFinish = false;
	float startQueryTime = 0;

	float totalQueryTime = 0;

	bool isQuerySuccess = false;
	bool isTotalQuery = false;
	/// <summary>
	/// Once startQueryTime passes 1 second, it re-polls only if the last poll has already reported
	/// failure, then restarts the wait. Polls are therefore at least a second apart, and while a
	/// poll is unanswered the timer simply idles past the limit.
	/// </summary>
	void CalculateQueryTime()
	{
		if (isTotalQuery) {

			if (isQueryTimer) {
				
				if (startQueryTime <= defaultQueryTime) {
					startQueryTime += Time.unscaledDeltaTime;
				}else{
					
					if (isQueryFinish && !isQuerySuccess) {
						QueryPolling (orderInfo, storeHelper.UpdateUI);
						ResetQueryTime ();
					}
					if (isQuerySuccess) {
						HideRechargeTip();
					}
				}
			} else {
				if (isQueryFinish && !isQuerySuccess) {
					QueryPolling (orderInfo, storeHelper.UpdateUI);
					ResetQueryTime ();
				}
				if (isQuerySuccess) {
					HideRechargeTip();
				}
			}
		} 
	}

	/// <summary>
	/// After 15 seconds of unscaled time (about 900 frames at 60 fps) it hides the overlay. If no
	/// poll succeeded, it sends one Query whose response shows dialogs, then clears isTotalQuery,
	/// which also stops CalculateQueryTime.
	/// </summary>
	void CalculateQueryTotalTime()
	{
		if (isTotalQuery) {
			if (totalQueryTime <= defaultQueryTotalTime) {
				totalQueryTime += Time.unscaledDeltaTime;
			} else {
				HideRechargeTip();
				if (!isQuerySuccess) {
					Query (orderInfo, storeHelper.UpdateUI);
					isTotalQuery = false;
				}
			}
		}
	}

	/// <summary>
	/// Clears isQueryFinish so the next re-poll waits for this poll's answer.
	/// </summary>
	void ResetQueryTime()
	{
		isQueryTimer = true;
		startQueryTime = 0;
		isQueryFinish = false;
	}

	/// <summary>
	/// Called by the helper's polling response on success. It clears every flag so both timers
	/// stop.
	/// </summary>
	public void StopQueryWhenSuccess(){
		isQuerySuccess = true;
		isQueryTimer = false;
		isTotalQuery = false;
		isQueryFinish = false;
		startQueryTime = 0;

		HideRechargeTip ();

		Logger.Out("Query time : "+totalQueryTime,LogLevel.DEBUG);
	}

	/// <summary>
	/// Called by the helper's polling response on any other result, including no response, which
	/// permits the next re-poll.
	/// </summary>
	public void ResetQueryWhenFail(){
		isQueryFinish = true;
	}
}
