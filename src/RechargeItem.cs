/*
 * Shows one recharge product as a clickable entry and runs its purchase flow. Init must run before
 * Unity calls Start, because Start calls InitUI, which reads the stored product to fill labels,
 * picks a layout from the remaining count and status, and then adds a first-purchase flag. A click
 * goes to OnBtnRecharge. It refuses a month or lifelong card the player already holds. Otherwise
 * it sets the recharge widget's popup flag and asks for confirmation. On confirm Store.Buy runs,
 * and its result shows the gems gained and calls the optional callback.
 */
using Card2pb;
using UnityEngine;

public class RechargeItem : MonoBehaviour
{
    Operation opt = new Operation();
    /// <summary>
    /// Product shown by this entry, set by Init and read by every layout method and by the click
    /// handler.
    /// </summary>
    UserProduct mRechargeInfo;
    /// <summary>
    /// Optional action run after a purchase result arrives; when null, nothing extra happens.
    /// </summary>
    System.Action mCallback;

    UILabel labelDesc;
    UITexture itemIcon;
    UILabel labelName;
    UILabel labelNameSale;
    UILabel labelDetails;
    GameObject diamondObj;
    UILabel labelPrice;
    GameObject flagIconObj;
    UILabel Flag_Text;
    GameObject limitedObj;

    int lastVipLevel;

    int bonus = 0;
    bool ticket = false;

    private void Start()
    {
        InitUI();
    }

    /// <summary>
    /// 初始化
    /// </summary>
    public void Init(UserProduct rechargeInfo, System.Action callback = null)
    {
        mRechargeInfo = rechargeInfo;
        mCallback = callback;
    }

    /// <summary>
    /// Returns false as soon as the product's cost value equals an entry in the player's
    /// bought_product_id list, and true otherwise; an empty list gives true. For example, cost 6
    /// with list [30, 6] returns false on the second entry.
    /// </summary>
    private bool IsFirstBuy()
    {
        foreach (int boughtId in GameRuntimeData.userinfo.bought_product_id)
        {
            if (mRechargeInfo.cost == boughtId)
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Finds child widgets by name and hides the sale name, the flag and the limited panel before a
    /// layout is chosen. The layout methods then switch on only what they need.
    /// </summary>
    void InitUI()
    {
        GenericHelper.NGUIOnClickSound(this.gameObject, OnBtnRecharge, string.Empty);

        //充值信息
        itemIcon = GenericHelper.FindChildWidgetByName<UITexture>(this.gameObject, "Icon", false);
        itemIcon.mainTexture = ResManager.LoadTexture(mRechargeInfo.icon);

        labelName = GenericHelper.FindChildWidgetByName<UILabel>(this.gameObject, "Name", false);
        labelDetails = GenericHelper.FindChildWidgetByName<UILabel>(this.gameObject, "Label_Details", false);
        labelNameSale = GenericHelper.FindChildWidgetByName<UILabel>(this.gameObject, "Name_sale", false);
        labelNameSale.gameObject.SetActive(false);
        diamondObj = GenericHelper.FindChildByName(labelName.gameObject, "Diamond", true);


        labelPrice = GenericHelper.FindChildWidgetByName<UILabel>(this.gameObject, "Price", false);

        labelDesc = GenericHelper.FindChildWidgetByName<UILabel>(this.gameObject, "Desc", false);

        flagIconObj = GenericHelper.FindChildByName(this.gameObject, "Flag_Icon", true);
        Flag_Text = GenericHelper.FindChildWidgetByName<UILabel>(flagIconObj, "Flag_Text", true);
        flagIconObj.SetActive(false);

        limitedObj = GenericHelper.FindChildByName(this.gameObject, "Limited_Item", true);
        if (limitedObj != null)
        {
            limitedObj.SetActive(false);
        }


        // A remaining count of zero hides the entry whatever its status is.
        if (mRechargeInfo.remain_count == 0)
        {
            InitUIForNoneVisible();
        }
        else
        {
            // Any status not listed below falls through to the default layout.
            UserProductStatus status = (UserProductStatus)mRechargeInfo.status;
            switch (status)
            {
                case UserProductStatus.Recommendation:
                    InitUIForRecommendation();
                    break;
                case UserProductStatus.Limited:
                    InitUIForLimited();
                    break;
                case UserProductStatus.NoneVisible:
                case UserProductStatus.NoShopDisplay:
                    InitUIForNoneVisible();
                    break;
                default:
                    InitUIForDefault();
                    break;
            }
        }
        // Runs after the layout, so on a Recommendation entry the first-buy text replaces the
        // recommendation text. On a hidden entry it only changes children of an inactive object.
        if (IsFirstBuy() && GameInfoDatabase.gameinfoConfig.baseConfig.open_first_pay_double == 1)
        {
            flagIconObj.SetActive(true);
            flagIconObj.GetComponent<UISprite>().spriteName = "new_all_zr_bq1";
            Flag_Text.text = MLString.rechargefirsttext;
        }
    }

    /// <summary>
    /// InitUIForDefault turns the flag off, so the flag must be switched on again after that call.
    /// </summary>
    void InitUIForRecommendation()
    {
        InitUIForDefault();

        flagIconObj.SetActive(true);
        flagIconObj.GetComponent<UISprite>().spriteName = "new_all_zr_bq1";
        Flag_Text.text = MLString.Text00495;
    }

    /// <summary>
    /// Hides the regular labels and flag, and shows number, price and the charged and free bonus
    /// text inside the Limited_Item panel instead. If that panel is missing, the regular labels
    /// stay hidden with nothing in their place.
    /// </summary>
    void InitUIForLimited()
    {
        labelDesc.gameObject.SetActive(false);
        labelPrice.gameObject.SetActive(false);
        labelDetails.gameObject.SetActive(false);
        labelName.gameObject.SetActive(false);
        flagIconObj.SetActive(false);
        if (limitedObj != null)
        {
            limitedObj.SetActive(true);

            UILabel Name = GenericHelper.FindChildWidgetByName<UILabel>(limitedObj, "Name", false);
            Name.text = mRechargeInfo.number.ToString();

            UILabel Price = GenericHelper.FindChildWidgetByName<UILabel>(limitedObj, "Price", false);
            Price.text = mRechargeInfo.cost_name;

            UILabel Details = GenericHelper.FindChildWidgetByName<UILabel>(limitedObj, "Label_Details", false);
            string Label_Details = MLString.rechage_details_new;
            Details.text = string.Format(Label_Details, mRechargeInfo.addPointCharged, mRechargeInfo.addPointFree);
        }
    }

    void InitUIForNoneVisible()
    {
        // Deactivating this GameObject removes the whole entry from view.
        this.gameObject.SetActive(false);
    }

    /// <summary>
    /// The details text is formatted with charged points first and free points second, then hidden.
    /// It stays set but is not shown.
    /// </summary>
    void InitUIForDefault()
    {
        labelDesc.gameObject.SetActive(false);
        flagIconObj.SetActive(false);
        labelName.text = mRechargeInfo.number.ToString();
        labelPrice.text = mRechargeInfo.cost_name;
        string Label_Details = MLString.rechage_details_new;
        labelDetails.text = string.Format(Label_Details, mRechargeInfo.addPointCharged, mRechargeInfo.addPointFree);

        labelDetails.gameObject.SetActive(false);
    }

    /// <summary>
    /// Product type 1 is blocked while month_ticket is above zero, and type 2 while lifelong_ticket
    /// is above zero. In those cases a tip shows and no dialog opens.
    /// </summary>
    void OnBtnRecharge(GameObject go)
    {
        string cost_type_buy = string.Format(MLString.cost_type_buy,mRechargeInfo.cost_name,mRechargeInfo.name);
        if (mRechargeInfo.type == 1 && GameRuntimeData.userinfo.month_ticket > 0)
        {
            TopbarPanel.PopupTip(string.Empty, MLString.CurrentMonthCardActive);
            return;
        }
        else if (mRechargeInfo.type == 2 && GameRuntimeData.userinfo.lifelong_ticket > 0)
        {
            TopbarPanel.PopupTip(string.Empty, MLString.CurrentLifeLongcardActive);
            return;
        }
        lastVipLevel = GameRuntimeData.userinfo.vip;

        // Marks the recharge widget as showing a popup. The last lambda passed to the dialog
        // clears this flag.
        WidgetStateRecharge.share.isPopUP = true;
        TopbarPanel.PopupDialog(string.Empty, cost_type_buy, MLString.Text00307, MLString.Text00308, null, () =>
        {
	        Store.Buy(mRechargeInfo, (r) =>
	        {
	            Store.Get().HideRechargeTip();
	
	            // Turns the purchase result into a gem reward for RewardShow. For example, r.gem
	            // of 60 displays 60 gems.
	            Card2pb.RandRewardDetail detail = new Card2pb.RandRewardDetail();
	            detail.type = (int)Card2pb.RewardType.REWARD_GEM;
	            detail.object_num = r.gem;
	            RewardShow.Create(StateManager.share.ngui_2d_root, false, false, string.Empty).Init(detail);
	          
	            if (mCallback != null)
	            {
	            	mCallback();
	            }
	        });
        }, ()=>{
          WidgetStateRecharge.share.isPopUP = false;
        });
    }
}
