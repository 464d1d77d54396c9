/*
 * Shows one day of a sign-in calendar and runs its sign-in flow. Init stores the Sign record and
 * marks the cell complete when its day is at or below the user's signed-day count, then InitUI
 * builds the reward icon, VIP label and flags. Clicking the next unsigned day sends either a
 * normal sign-in or, once today is already signed, a make-up sign-in that needs the retroactive
 * right and a remedy card. A successful response plays the reward popup, and closing it runs
 * Complete. Holding the cell for more than half a second, checked each frame in Update, shows the
 * reward tip, and releasing it hides the tip.
 */
using UnityEngine;
using Color = UnityEngine.Color;
using System.Collections.Generic;
using Card2pb;

public class HuoDongSignInItem : MonoBehaviour
{
    private Sign mSignInfo;
    public bool mComplete;
    public bool IsshowComplete;
    private GameObject mOverFlag;
    private GameObject mRemedyFlagObj;
    private GameObject mItemMaskObj;
    private GameObject mSignFlagObj;
    private UISprite mItemBg;
    private UISprite mIconBg;
    private RewardInfo mRewardInfo;

    private bool isPressedState;
    private float _longPressDuration = 0.5f;
    private float _lastPress = -1;

    public Sign SignInfo
    {
        get { return mSignInfo; }
    }

    public void Init(Sign info)
    {
        mSignInfo = info;
        // Example: with sign_day 5, days 1 to 5 start complete and day 6 does not.
        mComplete = mSignInfo.day <= GameRuntimeData.userinfo.sign_day ? true : false;

        InitUI();
    }

    private void InitUI()
    {
        GameObject itemNode = GenericHelper.FindChildByName(gameObject, "Btn_Item", false);
        // The Btn_Item node and the Sprite_Bg node both route clicks to OnBtnItem.
        GenericHelper.NGUIOnClickSound(itemNode, OnBtnItem,string.Empty);
        GameObject iconNode = GenericHelper.FindChildByName(itemNode, "icon", false);
        Icons icon = Icons.Get(iconNode);

        // Press events only record timing here; Update decides when a hold becomes a long press.
        UIEventListener.Get(itemNode).onPress = OnBtnItemPress;

        GenericHelper.NGUIOnClickSound(gameObject, "Sprite_Bg", OnBtnItem,string.Empty,false);

        GameObject VIP = GenericHelper.FindChildByName(gameObject, "VIP", false);
        UILabel vip = VIP.GetComponent<UILabel>();
        mOverFlag = GenericHelper.FindChildByName(gameObject, "Sprite_OverFlag", false);

        UILabel mNumLabel = GenericHelper.FindChildWidgetByName<UILabel>(gameObject, "Num", false);
        mItemBg = GenericHelper.FindChildWidgetByName<UISprite>(gameObject, "Sprite_Bg",true);
        mIconBg = GenericHelper.FindChildWidgetByName<UISprite>(mItemBg.gameObject, "Sprite", false);
        mIconBg.gameObject.SetActive(false);
        mItemMaskObj = GenericHelper.FindChildByName(gameObject, "Sprite_Mask", false);

        mRemedyFlagObj = GenericHelper.FindChildByName(gameObject, "RemedyFlag", true);
        mRemedyFlagObj.GetComponent<UILabel>().text = MLString.TextKebuqian;
        mRemedyFlagObj.SetActive(false);
        mSignFlagObj = GenericHelper.FindChildByName(gameObject, "SignFlag", true);
        mSignFlagObj.GetComponent<UILabel>().text = MLString.Text00156;
        mSignFlagObj.SetActive(false);

        // English text uses a smaller font size of 20 on both flags.
        if (Config.Get().Language == LanguageType.en)
        {
            mSignFlagObj.GetComponent<UILabel>().fontSize = 20;
            mRemedyFlagObj.GetComponent<UILabel>().fontSize = 20;
        }

        // A VIP requirement below 1 hides the label through alpha and leaves its object active;
        // otherwise the label shows the required VIP level.
        if (mSignInfo.vip < 1)
        {
            vip.alpha = 0;
        }
        else
        {
            vip.text = string.Format(MLString.Text00022,mSignInfo.vip);
        }

        mOverFlag.SetActive(mComplete);
        mItemMaskObj.SetActive(mComplete);

        List<RandRewardDetail> list_rewards = GameInfoDatabase.FindReward(mSignInfo.reward_id);
        // With no reward the method returns before SetRemedyFlag and SetSignFlag, so mRewardInfo
        // stays null and both flags stay hidden from the steps above.
        if (list_rewards.Count < 1)
        {
            Logger.Out(string.Format("Error: Month:{0}, Day:{1} sign in no rewards!", mSignInfo.month, mSignInfo.day),LogLevel.ERROR);
            return;
        }

        // Only the first reward entry drives the icon, the count label and the tip.
        RandRewardDetail reward = list_rewards[0];
        mRewardInfo = new RewardInfo(reward);
        icon.Init(list_rewards[0]);
        // The icon background is shown for every type except CardPart, and Card rewards also
        // switch it to the "hero_bg" sprite.
        if (mRewardInfo.ObjectType != RewardType.CardPart)
        {
            mIconBg.gameObject.SetActive(true);
        }

        if (mRewardInfo.ObjectType == RewardType.Card)
        {
            mIconBg.spriteName = "hero_bg";
        }

        mNumLabel.text = string.Format("{0}", mRewardInfo.ObjectNum);
        mRewardInfo.ObjectData = null;

        // Equip rewards get the day text in ExtraInfo, and every other type has it appended to
        // ObjectDesc.
        if (mRewardInfo.ObjectType == RewardType.Equip)
        {
            mRewardInfo.ExtraInfo = string.Format(MLString.Text00023, mSignInfo.day);
        }
        else
            mRewardInfo.ObjectDesc += string.Format(MLString.Text00023,mSignInfo.day);

        SetRemedyFlag();
        SetSignFlag();
    }

    /// <summary>
    /// Resetting the background to white undoes the yellow tint from SetRemedyFlag, and the done
    /// flag then scales down from three times its size to normal over 0.7 seconds.
    /// </summary>
    public void Complete()
    {
        mOverFlag.SetActive(true);
        mRemedyFlagObj.SetActive(false);
        mSignFlagObj.SetActive(false);
        mItemMaskObj.SetActive(true);
        mItemBg.color = new Color(1f, 1f, 1f);

        TweenScale tween = TweenScale.Begin(mOverFlag, 0.7f, Vector3.one);
        tween.from = Vector3.one * 3;
    }

    private void SettingBackGround()
    {
    }

    /// <summary>
    /// The popup shows the reward twice when the day has a VIP requirement that the user meets.
    /// Example: day VIP 2 with user VIP 3 gives 2, user VIP 1 gives 1, and day VIP 0 always gives
    /// 1. The callback marks the show as complete and then runs Complete.
    /// </summary>
    public void CompleteWithRewardShow()
    {
        int showCnt = 1;
        if (mSignInfo.vip > 0 && GameRuntimeData.userinfo.vip >= mSignInfo.vip)
        {
            showCnt = 2;
        }

        RewardShow.Create(WidgetStateHuodong.share.uiroot, false, false, string.Empty).Init(mSignInfo.reward_id, showCnt, delegate() {
            IsshowComplete = true;
            Complete();
        });
    }

    /// <summary>
    /// Only the cell for day sign_day + 1 reacts, and only if that day is not past now_day.
    /// Example: sign_day 4 and now_day 7 mean only day 5 responds. If today is already signed, the
    /// click takes the make-up path; otherwise it sends a type 0 sign-in.
    /// </summary>
    void OnBtnItem(GameObject go)
    {
        if(mSignInfo.day != GameRuntimeData.userinfo.sign_day + 1)
            return;
        
        if(mSignInfo.day > GameRuntimeData.userinfo.now_day)
            return;
        
        if (HuodongItemSignIn.IsSignToday() && mSignInfo.day == GameRuntimeData.userinfo.sign_day + 1)
        {
            Remedy();
        }
        else
        {
            SignInRequest request = new SignInRequest();
            request.type = 0;
            RequestSignIn(request);
        }
    }

    /// <summary>
    /// The press time is recorded only on the first press-down, so repeated press events do not
    /// restart the hold. Releasing clears the state and hides the tip.
    /// </summary>
    void OnBtnItemPress(GameObject go, bool state)
    {
        if(state)
        {
            if(isPressedState == false)
            {
                isPressedState = true;
                _lastPress = Time.realtimeSinceStartup;
            }
        }
        else
        {
            isPressedState = false;
            HuodongItemSignIn.HideTip();
        }
    }

    /// <summary>
    /// Clearing isPressedState before showing the tip makes it appear once per hold.
    /// </summary>
    void Update()
    {
        if(isPressedState == true
          && Time.realtimeSinceStartup - _lastPress > _longPressDuration)
        {
            isPressedState = false;
            HuodongItemSignIn.ShowTip(mRewardInfo);
        }
    }

    /// <summary>
    /// NoteOwnRewardCard runs before the request is sent. A null response only logs, and a false
    /// status shows a warning box; in both cases the cell stays unsigned.
    /// </summary>
    void RequestSignIn(SignInRequest request)
    {
        RewardShow.NoteOwnRewardCard(mSignInfo.reward_id);
        WWWRequestHelper.SendRequest2<SignInRequest, SignInResponse>(WWWURL.signIn, request, delegate(SignInResponse response){

            if (response == null)
            {
                Logger.Out("SignInResponse response is null", LogLevel.ERROR);
                return;
            }

            if (response.status == false)
            {
                WarningBoxData warning = new WarningBoxData();
                warning.body = MLString.Text00024;
                TStateWarningBox.Create(warning, null);
                return;
            }

            // On success the popup starts, the parent updates its counts and remedy flags, and the
            // cell is marked complete.
            CompleteWithRewardShow();
            HuodongItemSignIn.UpdateSignTimes();
            HuodongItemSignIn.SetRemedyFlag();
            mComplete = true;
            GameRuntimeData.userinfo.patch_skgnIn += 1;
            
        }, true, true, 100f);
    }

    private void Remedy()
    {
        SignInRequest request = new SignInRequest();
        WarningBoxData warning = new WarningBoxData();
        // Without the make-up sign-in right a warning is shown and no request is sent.
        if (GameRuntimeData.userinfo.retroactive == 0)
        {
            warning.body = System.String.Format(MLString.VipUnlockResign, 3);

            if(GameInfoDatabase.gameinfoConfig.baseConfig.enable_vip == 0)
            {
                warning.body = MLString.Text_DQYWFBQQ;
            }
            TStateWarningBox.Create(warning, null);
            return;
        }

        // The make-up path needs at least one remedy card. The confirm dialog shows the card count
        // and sends a type 2 request that uses one card.
        int numCard = GameRuntimeData.GetItemCount(GameInfoDatabase.remedyCardID);
        if (numCard > 0)
        {
            MessageBoxMgr.instance.PopDialog(string.Format(MLString.Text00025, numCard), delegate() {
                
                request.type = 2;
                request.num = 1;
                RequestSignIn(request);
            });
        }
        else
        {
            TopbarPanel.PopupTip(string.Empty, MLString.Text00026, null, null);
        }
    }

    /// <summary>
    /// When today is unsigned, only the next day's flag is turned on, and no other cell's flag is
    /// changed. When today is signed, every cell that runs this hides its flag.
    /// </summary>
    public void SetSignFlag()
    {
        if (!HuodongItemSignIn.IsSignToday())
        {
            if (mSignInfo.day == GameRuntimeData.userinfo.sign_day + 1)
            {
                mSignFlagObj.SetActive(true);
            }
        }
        else
        {
            mSignFlagObj.SetActive(false);
        }
    }

    /// <summary>
    /// Without the retroactive right nothing changes. Otherwise the flag and a yellow tint mark the
    /// next day, but only when today is signed and days have been missed. Example: sign_day 3,
    /// now_day 5 and signed today mark day 4.
    /// </summary>
    public void SetRemedyFlag()
    {
        int signDay = GameRuntimeData.userinfo.sign_day;

        if (GameRuntimeData.userinfo.retroactive == 0)
        {
            return;
        }

        if (HuodongItemSignIn.IsSignToday() && signDay < GameRuntimeData.userinfo.now_day && mSignInfo.day == signDay + 1)
        {
            mRemedyFlagObj.SetActive(true);
            mItemBg.color = new Color(1f, 0.88235295f, 0.29411766f);
        }
    }

    public void DestroyMe()
    {
        // The null check guards against calling Destroy on an object that is already gone.
        if (gameObject != null)
        {
            Destroy(gameObject);
        }
    }
}
