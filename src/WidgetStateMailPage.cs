/*
 * Shows one mail in a popup and lets the player act on it. Create builds the widget and hooks the
 * back key, Init stores the mail and an optional gift callback, OnEnter runs CreateUI to look up
 * the NGUI children, and Start runs UpdateUI to fill the labels. UpdateUI reads the fields that
 * CreateUI and Init set, so both must run before Start. The mail type picks what the single action
 * button does: mails of type 2 with attachments claim them or confirm, type 3 re-verifies a
 * pending purchase, and others just confirm. Cloned gift icons are tracked in mGiftItemList and
 * destroyed on close or back key, which set eventid to 1 or 2 before DestroyMe.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

public class WidgetStateMailPage : WidgetState
{
    
    /// <summary>
    /// OnBackKey sets eventid to 2 and OnBtnClose sets it to 1, matching BackKey and BackBtn.
    /// </summary>
    public const int BackKey = 2;
    public const int BackBtn = 1;
    public const int Confime = 0;

    /// <summary>
    /// Holds the gift icons cloned in CreateGiftList, so OnBtnClose and OnBackKey can destroy them
    /// and clear the list.
    /// </summary>
    private List<GameObject> mGiftItemList = new List<GameObject>();
	private MailItem mMailItem;
	private MailInfo mMailInfo;
	private Action<GameObject> mGetGiftAction;
	private GameObject mGiftItemPrefab;
	private GameObject mBtnGetGift;
    private GameObject mBtnDeleteGift;
    private GameObject mGiftItemRoot;
	private UIScrollView mScrollView;
	private UILabel mLabelSender;
	private UILabel mLabelTitle;
	private UILabel mLabelContent;
    private UILabel mRewardTitle;
    private UILabel mBtnOKText;
	private UITable mTable;

	/// <summary>
	/// Static handle to the most recently created page; each call to Create overwrites it.
	/// </summary>
	public static WidgetStateMailPage share;

    private CommonTip mTip;
    /// <summary>
    /// CreateGiftList replaces this list on every loop pass with a fresh conversion of the mail's
    /// reward.
    /// </summary>
    private List<Card2pb.RandRewardDetail> detaillist = new List<Card2pb.RandRewardDetail> ();
    private Card2pb.RandRewardDetail detail = new Card2pb.RandRewardDetail();
    /// <summary>
    /// Builds the widget through the base factory, then attaches back-key handling so the hardware
    /// back key routes to OnBackKey.
    /// </summary>
    public static WidgetStateMailPage Create(WidgetStateMail state_parent, GameObject ui_parent, bool mask_exsit = false, object data = null, System.Action<int> action_destroy_me = null)
	{
		share = WidgetState.CreateWidget<WidgetStateMailPage> (state_parent, ui_parent, data, action_destroy_me);
		WidgetStateBackKey.Attach (share.gameObject, share.OnBackKey);
		return share;
	}
	// Use this for initialization
	void Start () {
		UpdateUI();
	}

	public override void OnEnter()
	{
		CreateUI();
	}

	/// <summary>
	/// The tip popup is created lazily by ShowTip and lives outside this widget's hierarchy, so it
	/// is destroyed here when the page is left.
	/// </summary>
	public override void OnLeave()
	{       base.OnLeave();
        if (mTip)
        {
            Destroy(mTip.gameObject);
            mTip=null;
        }
	}
	
	// Update is called once per frame
	public override void OnUpdate () {
	
	}

	/// <summary>
	/// Must run before Start, because UpdateUI reads mMailInfo straight away.
	/// </summary>
	public void Init(MailItem mailItem, Action<GameObject> getGiftAction = null)
	{
		mMailItem = mailItem;
		mMailInfo = mailItem.mMailInfo;
		mGetGiftAction = getGiftAction;
	}

	private void CreateUI()
	{
		CreateUIRoot ("ui_new/ui_widget_mailbox_mail");

		GameObject closeBtn = GenericHelper.FindChildByName (mUIRoot, "Btn_Close");
		GenericHelper.NGUIOnClickSound (closeBtn, OnBtnClose);

		GameObject scrollView = GenericHelper.FindChildByName (mUIRoot, "ScrollView_Content");
		mScrollView = scrollView.GetComponent<UIScrollView>();

		mGiftItemRoot = GenericHelper.FindChildByName (mUIRoot, "GiftItemRoot");
        mRewardTitle = GenericHelper.FindChildWidgetByName<UILabel>(scrollView, "mltext_FuJian");

		mBtnGetGift = GenericHelper.FindChildByName (mUIRoot, "Btn_GetGift");
		GenericHelper.PlayNGUIButtonSound(mBtnGetGift,"sst002");	

		mBtnOKText = GenericHelper.FindChildWidgetByName<UILabel>(mBtnGetGift, "Label_GetGift");
		mLabelSender = GenericHelper.FindChildWidgetByName<UILabel>(mUIRoot, "Label_Sender");
		mLabelTitle = GenericHelper.FindChildWidgetByName<UILabel>(mUIRoot, "mltext_ZhuTi");
        mLabelContent = GenericHelper.FindChildWidgetByName<UILabel>(scrollView, "Label_Content");

        // The gift template sits under the content label. It is kept inactive except while
        // CreateGiftList clones it.
        mGiftItemPrefab = GenericHelper.FindChildByName(mLabelContent.gameObject, "GiftItem");
		
		GameObject giftContentViewPort = GenericHelper.FindChildByName (mUIRoot, "Table");
		mTable = giftContentViewPort.GetComponent<UITable>();

	}

	private void UpdateUI()
	{
		mLabelSender.text = TStateChatNoticeNew.onNoticeChange(mMailInfo.MailData.sender_name);
		mLabelTitle.text = TStateChatNoticeNew.onNoticeChange(mMailInfo.MailData.title);

        // The text may hold a literal backslash followed by n; this turns each such pair into a
        // real line break.
        mLabelContent.text = TStateChatNoticeNew.onNoticeChange(mMailInfo.MailData.content).Replace("\\n", "\n");
		// For attachment mails, is_receiver true sets the button to confirm and false sets it to
		// claim the gift; the icons are built in both cases.
		if(mMailInfo.MailData.type == 2)
		{
            mGiftItemRoot.SetActive(true);
            if (mMailInfo.MailData.is_receiver)
            {
                GiftState(false);
            }
            else
            {
                GiftState(true);
            }
            CreateGiftList();
		}
        else if (mMailInfo.MailData.type == 3)//处理未小完成的内购
        {
            OrderState();
        }
		else
		{
            mRewardTitle.gameObject.SetActive(false);
            mGiftItemRoot.SetActive(false);
            GiftState(false);
		}
	}

	/// <summary>
	/// Swaps in another mail and redraws the labels and button mode without rebuilding the UI root.
	/// </summary>
	public void UpdateInfo(MailItem mailItem)
	{
		mMailItem = mailItem;
		mMailInfo = mailItem.mMailInfo;
		UpdateUI();
	}
	
	/// <summary>
	/// rewards supplies the count and the empty check, while each icon's data comes from a separate
	/// RewardUtils conversion of the same raw reward.
	/// </summary>
	private void CreateGiftList()
	{
	    List<RewardInfo> rewards = RewardInfo.Convert (mMailInfo.MailData.reward);
        if(rewards.Count == 0)
        {
            mRewardTitle.gameObject.SetActive(false);
        }
		// With no rewards and is_receiver false, the button becomes confirm and no icons are
		// built.
		if(rewards.Count == 0 && !mMailInfo.MailData.is_receiver)
		{
            GiftState(false);
			return;
		}
		
		// The parameter names are reversed: r tests the second argument. If the second is a border
		// type and the first is not, the result is 1, so the first sorts later and border types
		// end up first. List.Sort is unstable, so order within each group is not kept.
		rewards.Sort((RewardInfo rhs, RewardInfo lhs) => {
		    bool r = IsBorderType(lhs.ObjectType);
		    bool l = IsBorderType (rhs.ObjectType);
		    if(r != l) {
		        if(r)  return 1;
		        else return -1;
		    }
		    return 0;
		});

		// The template is switched on so the clones start active, then switched off again at the
		// end.
		mGiftItemPrefab.SetActive(true);
		for(int i = 0; i < rewards.Count; i++)
		{
			GameObject newGiftItem = NGUITools.AddChild(mTable.gameObject, mGiftItemPrefab);
			mGiftItemList.Add(newGiftItem);
            UIEventListener.Get(newGiftItem).onPress = OnPress;
		    // Item i takes entry i of this conversion, so it must have at least as many entries as
		    // rewards.
		    detaillist = RewardUtils.Convert(mMailInfo.MailData.reward);
		    SetGiftItemInfo(newGiftItem,detaillist[i]);
		}
		// Lays the new children out in the table after all of them are added.
		mTable.Reposition();
		mGiftItemPrefab.SetActive(false);
	}
	
	private bool IsBorderType(RewardType type)
	{
		return type == RewardType.Card 
		        || type == RewardType.CardPart 
		        || type == RewardType.Equip 
		        || type == RewardType.Rune 
		        || type == RewardType.Item;
	}
	
	/// <summary>
	/// Sends a delete request only for mails with is_receiver set; the response is received but
	/// changes nothing on this page.
	/// </summary>
	void OnBtnDeleteGift(GameObject go)
	{   
	    if (mMailInfo.MailData.is_receiver)
	    {
	        Card2pb.MaildelRequest request = new Card2pb.MaildelRequest ();
	        request.mail_id = mMailInfo.MailData.id;
	        WWWRequest wwwRequestGetPublicConfig = WWWRequestHelper.SendRequest2<Card2pb.MaildelRequest, Card2pb.PublicResponse>(WWWURL.deletemail,
	            request,
	            delegate(Card2pb.PublicResponse response) {
	                if (response.status){
	                    
	                }
	            },true,true,100.0f);        
	    }
	    
	}

    /// <summary>
    /// true shows the claim text and binds OnBtnGetGift; false shows the confirm text and binds
    /// OnBtnConfirm.
    /// </summary>
    void GiftState(bool state = false)
    {
        if (state)
        {
            mBtnOKText.text = MLString.Text00249;
            GenericHelper.NGUIOnClickSound(mBtnGetGift, OnBtnGetGift);	
        }
        else
        {
            mBtnOKText.text = MLString.Text_QueDing;
            GenericHelper.NGUIOnClickSound(mBtnGetGift, OnBtnConfirm);	
        }
    }

    /// <summary>
    /// 显示未完成的订单的图标和领取文字
    /// </summary>
    void OrderState()
    {
        if (mMailInfo.MailData.type != 2)
        {
            mRewardTitle.gameObject.SetActive(false);
        }
        mGiftItemPrefab.SetActive(false);
        mBtnOKText.text = MLString.Text00251;
        GenericHelper.NGUIOnClickSound(mBtnGetGift, OnBtnReVerify);
    }

    /// <summary>
    /// 验证充值请求
    /// </summary>
    /// <param name="go"></param>
    void OnBtnReVerify(GameObject go)
    {
        string orderId = mMailInfo.MailData.order_id;
        if (!string.IsNullOrEmpty(orderId))
        {
            OrderInfo order = PendingOrders.FindOrder(orderId);
            if (order == null)
            {
                order = new OrderInfo();
                order.orderId = orderId;
            }
            Card2pb.UserProduct productCopy = null;
            int productId = 0;
            // The product is read before the query so the callback can route product types 4 and 5
            // to the card screen. Every other type, including a missing product, shows a gem
            // reward built from r.gem.
            if (order.productInfo != null)
            {
                productId = order.productInfo.id;
                productCopy = GameRuntimeData.GameUserInfo.GetUserProductByID(productId);
                Debug.Log("Purchase: Find Product, " + order.productInfo.id);
            }
            else
            {
                Debug.Log("Purchase: None Product, order_id:" + order.orderId);
            }
            order.isFromMail = true;
            Store.Query(order, delegate(Card2pb.VerifyPayResponse r)
            {
                if (productCopy != null && (productCopy.type == 4 || productCopy.type == 5))
                {
                    TopbarPanel.PopupTip(string.Empty,
                                            MLString.ui_scene_draw_card_purchase_complete,
                                            () => {
                                                if (WidgetStateMail.Share != null)
                                                {
                                                    WidgetStateMail.Share.ToGetCard(productId);
                                                }
                                            },
                                            null);
                }
                else
                {
                    if (WidgetStateMail.Share == null)
                        return;
                    Card2pb.RandRewardDetail detail1 = new Card2pb.RandRewardDetail();
                    detail1.type = 2;
                    detail1.object_num = r.gem;
                    RewardShow rw1 = RewardShow.Create(WidgetStateMail.Share.uiroot);
                    rw1.Init(detail1,null);
                }
            });
            OnBtnClose(null);
        }

    }

	/// <summary>
	/// For mails already read, the mailbox list is refreshed and the mail deleted before the page
	/// closes.
	/// </summary>
	void OnBtnConfirm(GameObject go)
	{
        if (mMailInfo.MailData.is_read)
        {
            WidgetStateMail.Share.UpdateMailList();
            WidgetStateMail.Share.DeleteMail(mMailInfo.MailData.id);
        }
        OnBtnClose(null);
	}
    
    /// <summary>
    /// Shares its cleanup with OnBackKey; the only difference is eventid 1 here against 2 there.
    /// </summary>
    void OnBtnClose(GameObject go)
    {
        foreach(GameObject giftItem in this.mGiftItemList)
        {
            if(giftItem != null)
                Destroy(giftItem);
        }
        mGiftItemList.Clear();
        this.gameObject.SetActive(false);
        eventid = 1;
		DestroyMe ();
    }

    /// <summary>
    /// Before sending the claim, the summed object_num of the attachments is checked against bag
    /// room. For example, with 48 of 50 slots used and 3 equipment attached, 48 + 3 = 51 &gt; 50,
    /// so a bag-full dialog opens. Its confirm button opens the backpack and closes both this page
    /// and the mailbox.
    /// </summary>
    void OnBtnGetGift(GameObject go)
    {  
        //拿附件之前 -> 装备包满 或 不足的错误提示
		if (mMailInfo == null || mMailInfo.MailData == null)
			return;
		Card2pb.RandReward rdRW = mMailInfo.MailData.reward;
		if ((null != rdRW 
		    && null != rdRW.equip && 0 < rdRW.equip.Count) 
		    || (null!=rdRW.equipGoods&& 0 < rdRW.equipGoods.Count))
		{   
			int getNum = 0; // 获得装备

			foreach (Card2pb.RandRewardObject rwObj in rdRW.equip)
			{
				getNum += rwObj.object_num;
			}
			if(getNum > 0)
			{
				int intUsed = EquipData.CurrentEquipSize();
				int allSize = EquipData.GetEquipBagSize();
				
				if (intUsed + getNum > allSize)
				{  
					TopbarPanel.PopupDialog(string.Empty, MLString.beibaoyiman,
					                        MLString.Text_QuXiao, MLString.Text_QueDing,
					                        ()=>{return ;}, 
					                        ()=>
					                        {
					                        StateMainMenu.share.ToBackpack();
					                        DestroyMe();
					                        if(WidgetStateMail.Share != null)
					                        {
					                        WidgetStateMail.Share.DestroyMe();
					                        }},
					                        ()=>{return ;});
					return ;
				}
			}



			// Equipment goods are counted the same way, but their usage from GoodsData is compared
			// against the equipment bag size.
			getNum = 0;
			foreach (Card2pb.RandRewardObject rwObj in rdRW.equipGoods)
			{
				getNum += rwObj.object_num;
			}
			if(getNum > 0)
			{
				int intUsed = GoodsData.CurrentSize();
				int allSize = EquipData.GetEquipBagSize();
				
				if (intUsed + getNum > allSize)
				{  
					TopbarPanel.PopupDialog(string.Empty, MLString.beibaoyiman,
					                        MLString.Text_QuXiao, MLString.Text_QueDing,
					                        ()=>{return ;}, 
					                        ()=>
					                        {
					                        StateMainMenu.share.ToBackpack();
					                        DestroyMe();
					                        if(WidgetStateMail.Share != null)
					                        {
					                        WidgetStateMail.Share.DestroyMe();
					                        }},
					                        ()=>{return ;});
					return ;
				}
			}
		}
		
		// Only for this third-party setting, attached action points may not push the total past
		// max_point. For example, 95 + 10 > 100 opens a dialog whose confirm button closes the
		// mail screens and jumps to stage select.
		if (Config.Get().ThirdParty == ThirdPartyType.OneNine)
		{
			int nowPoint = GameRuntimeData.userinfo.action_point;
			
			if(0<rdRW.action_point && nowPoint + rdRW.action_point > GameInfoDatabase.gameinfoConfig.max_point)
			{
				TopbarPanel.PopupDialog(string.Empty, MLString.TextEnemyLimitReceive,
				                        MLString.Text_QuXiao, MLString.Text_QueDing,
				                        ()=>{return ;},
				                        ()=>{
					DestroyMe();
					if(WidgetStateMail.Share != null)
					{
						WidgetStateMail.Share.DestroyMe();
					}
					WidgetStateLevelSelect.ToStageSelectDirect(1);
				},
				                        ()=>{return ;});
				return;
			}
		}
		
		
        // The caller's callback runs before the request is sent, so it cannot know the outcome.
        if(mGetGiftAction!= null)
            mGetGiftAction(go);
		
        //打点: 收礼数量 BI
        RewardShow.NoteOwnRewardCard(rdRW);
		
        // A null response shows a warning box only. Any other response first marks the gift
        // received on the mailbox. Status 1 also shows the reward, closes this page when that
        // display closes, and deletes the mail; status 2 shows the bag-full dialog; status 0 adds
        // nothing.
        Card2pb.MailRewardReceiveRequest request = new Card2pb.MailRewardReceiveRequest();
        request.mail_id = mMailInfo.MailData.id;
        WWWRequest wwwRequestGetPublicConfig = WWWRequestHelper.SendRequest2<Card2pb.MailRewardReceiveRequest, Card2pb.MailRewardReceiveResponse>(WWWURL.reciveMailReward,
            request,
            response => { 
                if(response == null) {
                    WarningBoxData data = new WarningBoxData();
                    data.body = MLString.Text00252;
                    TStateWarningBox.Create(data);
                    return;
                }
                WidgetStateMail.Share.ReciveGift(mMailItem);
                if (response.status == 0)
                {   
                }
                else if (response.status == 1)
                {
                    RewardShow rw = RewardShow.Create(WidgetStateMail.Share.uiroot);
                    rw.Init(rdRW,()=>
                    {
                        OnBtnClose(null);
                    });
                    WidgetStateMail.Share.UpdateMailList();
					WidgetStateMail.Share.DeleteMail(mMailInfo.MailData.id);
                }
				else if (response.status == 2)
				{
					TopbarPanel.PopupDialog(string.Empty, MLString.beibaoyiman,
					                        MLString.Text_QuXiao, MLString.Text_QueDing,
					                        ()=>{return ;}, 
					                        ()=>
					                        {
					StateMainMenu.share.ToBackpack();
					DestroyMe();
					if(WidgetStateMail.Share != null)
					{
						WidgetStateMail.Share.DestroyMe();
					}},
					                        ()=>{return ;});
				}
            }
        , true, true, 100.0f);        
    }

    /// <summary>
    /// Fills a cloned icon from one reward detail and shows its count.
    /// </summary>
    private void SetGiftItemInfo(GameObject giftItem, Card2pb.RandRewardDetail detail)
    {
        Icons icon = Icons.Get(giftItem);
        icon.Init(detail);
        icon.ShowObjectNum();
    }

    /// <summary>
    /// Null input does nothing. One tip is created on first use and reused after that, updated and
    /// shown on each press.
    /// </summary>
    public void ShowTip(RewardInfo rewardInfo)
    {
        if (rewardInfo == null)
            return ;
        if(mTip == null) {
            mTip = CommonTip.Create();
        }
        mTip.gameObject.SetActive(true);
        mTip.UpdateUI(rewardInfo);
    }

    public void HideTip()
    {
        if (mTip != null)
        {
            mTip.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Wired to every gift icon: pressing shows the icon's reward tip and releasing hides it.
    /// </summary>
    private void OnPress(GameObject go, bool isPress)
    {
       if(isPress) {
           ShowTip(Icons.Get(go).RewardInfo);
       }
       else {
           HideTip();
       }
    }

	/// <summary>
	/// Performs the same teardown as OnBtnClose but sets eventid to 2; both action arguments are
	/// ignored.
	/// </summary>
	public override void OnBackKey(Action leftAction= null,Action rightAction= null)
	{
        foreach(GameObject giftItem in this.mGiftItemList)
        {
            if(giftItem != null)
                Destroy(giftItem);
        }
        mGiftItemList.Clear();
        this.gameObject.SetActive(false);
        eventid = 2;
		DestroyMe();
	}
}
