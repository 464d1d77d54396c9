/*
 * Shows a monthly sign-in calendar in the activity window and sends daily and make-up sign-in
 * requests. UpdateUI builds the panel, wires its buttons and starts UpdateItemList, which clones
 * one item per day from this month's table in GameInfoDatabase.SignInInfo and indexes the items by
 * day in mDaySignDic. Both sign buttons store the entry for day sign_day + 1 in mSignInfo before
 * calling RequestSignIn. On success, CompleteWithRewardShow reads that entry again and
 * SetRemedyFlag marks the next day. The panel, its component, the reward tip and the day index are
 * static, so the static helpers ShowTip, UpdateSignTimes and SetRemedyFlag can reach the live
 * panel without an instance.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

public class HuodongItemSignIn : HuodongItem
{
    /// <summary>
    /// Static, so every instance replaces the same single panel; UpdateUI destroys it before it
    /// builds a new one.
    /// </summary>
    public static GameObject signInPanel;
    /// <summary>
    /// Set by UpdateUI; the static UpdateSignTimes dereferences it, so a panel must have been built
    /// before that call.
    /// </summary>
    private static huodong_signin_event m_signin;
    private GameObject m_panelSignIn;

    /// <summary>
    /// 签到奖励table
    /// </summary>
    private GameObject mTableObj;
    /// <summary>
    /// 每个奖励的预设体
    /// </summary>
    private GameObject mItemPrefab;

    /// <summary>
    /// 签到奖励列表的table组件
    /// </summary>
    private UITable mTable;
    /// <summary>
    /// 签到奖励列表的scrollview
    /// </summary>
    private UIScrollView mScrollView;

    private GameObject Signedbtn; //今天已签到的提示标签

    private UISprite ReSignBg; //补签背景图片

    /// <summary>
    /// Created on first use by ShowTip and shared by all instances; DestroyPanel destroys it and
    /// resets it to null, so the next ShowTip creates a fresh one.
    /// </summary>
    private static CommonTip mTip;
    /// <summary>
    /// 当前签到所获得的奖励
    /// </summary>
    private Card2pb.Sign mSignInfo;
    /// <summary>
    /// 当前签到活动是否已结束
    /// </summary>
    private bool mComplete;
    /// <summary>
    /// Server time recorded at the end of UpdateUI.
    /// </summary>
    private DateTime Signday;
    /// <summary>
    /// True while UpdateItemList is building the day items, and false once its loop has finished.
    /// </summary>
    private bool IsFinishSign = true;

    /// <summary>
    /// 签到日期汇总
    /// </summary>
    private List<HuoDongSignInItem> signlist = new List<HuoDongSignInItem>();

    /// <summary>
    /// Maps a day number to its item. UpdateItemList fills it and keeps the first item for a
    /// duplicate day; SetRemedyFlag reads it with key sign_day + 1.
    /// </summary>
    private static Dictionary<int, HuoDongSignInItem> mDaySignDic = new Dictionary<int, HuoDongSignInItem>();

    /// <summary>
    /// Every cloned day item, kept so ClearObjList can destroy them before a rebuild.
    /// </summary>
    private List<GameObject> signobjlist = new List<GameObject>();

    public HuodongItemSignIn()
    { 
    }

    protected override void ClickMe(GameObject go)
    {
        base.ClickMe(go);
    }

    /// <summary>
    /// Destroys the shared panel but, unlike DestroyPanel, leaves the static reference and the tip
    /// in place.
    /// </summary>
    public override void DestroyMe()
    {
        base.DestroyMe();
        UnityEngine.Object.Destroy(signInPanel);
    }

    public override void DestroyPanel()
    {
        if (signInPanel)
        {
            GameObject.Destroy(signInPanel);
            signInPanel = null;
        }
        if (mTip != null)
        {
            GameObject.Destroy(mTip.gameObject);
            mTip = null;
        }
    }
    /// <summary>
    /// A null reward is ignored. Otherwise the tip is created on first use, made active again after
    /// HideTip and filled with the given reward.
    /// </summary>
    public static void ShowTip(RewardInfo rewardInfo)
    {
        if (rewardInfo == null)
        {
            return;
        }

        if (mTip == null)
        {
            mTip = CommonTip.Create();
        }
        mTip.gameObject.SetActive(true);
        mTip.UpdateUI(rewardInfo);
    }

    public static void HideTip()
    {
        if (mTip != null)
        {
            mTip.gameObject.SetActive(false);
        }
    }

    protected override void UpdateUI()
    {
        // The previous panel is destroyed on every refresh, so an activity that is not selected
        // ends up with no panel at all.
        UnityEngine.Object.Destroy(signInPanel);

        if (huodongInfo.isSelect)
        {
            GameObject signInprefab = ResManager.LoadNGUIRes("ui_new/huodong_SignIn_event");
            signInPanel = NGUITools.AddChild(m_parentUI.pgo_right_panel, signInprefab);

            
            m_signin = signInPanel.GetComponent<huodong_signin_event>();
            GenericHelper.NGUIOnClickSound(m_signin.btn_rewarddesc.gameObject, OnBtnRewardDesc, string.Empty);

            DateTime now = MyTime.ConvertUnixTimeToDateTime(GameRuntimeData.userinfo.now_server_time);

            GameObject scrollview = GenericHelper.FindChildByName(signInPanel, "Scroll View", false);
            mScrollView = scrollview.GetComponent<UIScrollView>();
            mScrollView.ResetPosition();
            mTableObj = GenericHelper.FindChildByName(scrollview, "Table", false);
            mTable = mTableObj.GetComponent<UITable>();

            Signedbtn = GenericHelper.FindChildByName(m_signin.btn_sign.gameObject, "BackgroundSign", true);
            // The signed overlay follows IsSignToday, which is also true when this month has no
            // table or no entry for the next day.
            Signedbtn.SetActive(IsSignToday());

            ReSignBg = GenericHelper.FindChildWidgetByName<UISprite>(m_signin.btn_resign.gameObject, "Background");

            m_signin.label_times.text = GameRuntimeData.userinfo.sign_day.ToString();
            GenericHelper.NGUIOnClickSound(m_signin.btn_sign.gameObject, OnBtnSign);
            GenericHelper.NGUIOnClickSound(m_signin.btn_resign.gameObject, OnBtnReSign);

            mItemPrefab = GenericHelper.FindChildByName(scrollview, "ColItem", true);

            // Stops any earlier build and empties the item list, the cloned objects and the day
            // index, so items from an older panel are not kept.
            StopAllCoroutines();
            signlist.Clear();
            ClearObjList();
            signobjlist.Clear();
            mDaySignDic.Clear();
            // The dictionary was cleared just above, so this branch is always taken. Unity runs a
            // coroutine synchronously up to its first yield, so all day items exist when
            // StartCoroutine returns.
            if (mDaySignDic.Count <= 0)
            {
                StartCoroutine(UpdateItemList());
            }

            Signday = MyTime.ConvertUnixTimeToDateTime(GameRuntimeData.userinfo.now_server_time);
            ReSignOnGray();
        }

       
    }

    /// <summary>
    /// Destroys the cloned objects but leaves the list itself; UpdateUI clears it right after.
    /// </summary>
    private void ClearObjList()
    {
        foreach (var obj in signobjlist)
        {
            if (obj != null)
            {
                GameObject.Destroy(obj);
            }
        }
    }

    public static void UpdateSignTimes()
    {
        m_signin.label_times.text = GameRuntimeData.userinfo.sign_day.ToString();
    }
    /// <summary>
    /// 登陆后在当天签到日期更新补签提示
    /// </summary>
    public static void SetRemedyFlag()
    { 
        HuoDongSignInItem signinItem;
        // sign_day counts the days already signed, so sign_day + 1 is the next day to sign; for
        // example, sign_day 4 looks up day 5. A missing key leaves signinItem null and nothing
        // changes.
        mDaySignDic.TryGetValue(GameRuntimeData.userinfo.sign_day + 1, out signinItem);
        if (null != signinItem)
        {
            signinItem.SetRemedyFlag();
        }
    }
    /// <summary>
    /// 签到按钮
    /// </summary>
    /// <param name="go"></param>
    private void OnBtnSign(GameObject go)
    {
        // A daily sign-in is sent only while IsSignToday is false.
        if (!IsSignToday())
        {
            DateTime now = MyTime.ConvertUnixTimeToDateTime(GameRuntimeData.userinfo.now_server_time);
            Dictionary<int, Card2pb.Sign> signInInfo = null;
            signInInfo = GameInfoDatabase.SignInInfo[now.Month];
            //获取当天签到的信息
            mSignInfo = signInInfo[GameRuntimeData.userinfo.sign_day + 1];
           
            Card2pb.SignInRequest request = new Card2pb.SignInRequest();
            // Type 0 is the daily sign-in; OnBtnReSign uses 1 for gems and 2 for a remedy card.
            request.type = 0;
         
            RequestSignIn(request);
            // The overlay and the counter change when the request is sent, before the server
            // answers; for example, sign_day 4 is shown as 5.
            Signedbtn.SetActive(true);
            m_signin.label_times.text = (GameRuntimeData.userinfo.sign_day + 1).ToString();

        }
        else
        {
            FloatTextBox.Create(MLString.TodaySigned);
        }
    }

    private void OnBtnReSign(GameObject go)
    {
        DateTime now = MyTime.ConvertUnixTimeToDateTime(GameRuntimeData.userinfo.now_server_time);
        WarningBoxData data = new WarningBoxData();
        // With no make-up allowance, a warning box shows the VIP unlock text formatted with 3, or
        // an empty body when VIP is disabled in the config, and no request is made.
        if (GameRuntimeData.userinfo.retroactive == 0)
        {
            data.body = string.Format(MLString.VipUnlockResign, 3);
            if(GameInfoDatabase.gameinfoConfig.baseConfig.enable_vip == 0)
            {
                data.body = string.Empty;
            }
            TStateWarningBox.Create(data, null);
            return;
        }

        // Make-up signing needs today's sign-in done or unavailable, and fewer signed days than
        // the day of the month; for example, on day 10 it is allowed with sign_day 7 but not with
        // sign_day 10.
        if (IsSignToday() && now.Day > GameRuntimeData.userinfo.sign_day)
        {
            // The request is filled in only inside a confirmation callback, so dismissing the
            // dialog sends nothing.
            Card2pb.SignInRequest request = new Card2pb.SignInRequest();
            //优先使用补签卡补签
            int itemCount = GameRuntimeData.GetItemCount(GameInfoDatabase.remedyCardID);
            if (itemCount > 0)
            {
                //补签卡补签展示文本
                MessageBoxMgr.instance.PopDialog(string.Format(MLString.Text00025,itemCount), () =>
                {
                    request.type = 2;
                    request.num = 1;

                    Dictionary<int, Card2pb.Sign> signInInfo = null;
                    signInInfo = GameInfoDatabase.SignInInfo[now.Month];
                    mSignInfo = signInInfo[GameRuntimeData.userinfo.sign_day + 1];

                    RequestSignIn(request);
                    m_signin.label_times.text = (GameRuntimeData.userinfo.sign_day + 1).ToString();
                });
            }
            else
            {
                // The price starts at 20 gems and rises by 10 for each count in patch_skgnIn; for
                // example, a count of 3 costs 50 gems.
                int needGem = GameRuntimeData.userinfo.patch_skgnIn * 10 + 20;
                if (GameRuntimeData.userinfo.gem >= needGem)
                {
                    MessageBoxMgr.instance.PopDialog(string.Format(MLString.diamondresign, needGem), () =>
                    {
                        request.type = 1;
                        request.num = 1;

                        Dictionary<int, Card2pb.Sign> signInInfo = null;
                        signInInfo = GameInfoDatabase.SignInInfo[now.Month];
                        mSignInfo = signInInfo[GameRuntimeData.userinfo.sign_day + 1];

                        RequestSignIn(request);
                        m_signin.label_times.text = (GameRuntimeData.userinfo.sign_day + 1).ToString();
                    });
                }
                else
                {
                        MessageBoxMgr.instance.PopTip(string.Empty, MLString.Text00026);
                }
            }
        }
        else
        {
            // Shown when today's sign-in is still open or when the signed count has caught up with
            // the date.
            MessageBoxMgr.instance.PopTip(string.Empty, MLString.Text_DQYWFBQQ);
        }
    }

    private void RequestSignIn(Card2pb.SignInRequest request)
    {
        // The reward is noted from mSignInfo before the request is sent, so every caller must set
        // mSignInfo first.
        RewardShow.NoteOwnRewardCard(mSignInfo.reward_id);

        WWWRequestHelper.SendRequest2<Card2pb.SignInRequest, Card2pb.SignInResponse>(WWWURL.signIn, request, (response) =>
        {
            // A null response is only logged, and a false status only shows a warning; in both
            // cases no state here changes.
            if (response == null)
            {
                Logger.Out("SignInResponse response is null", LogLevel.ERROR, string.Empty);
                return;
            }
            if (!response.status)
            {
                var warnBoxData = new WarningBoxData();
                warnBoxData.body = MLString.Text00024;
                TStateWarningBox.Create(warnBoxData, null);
                return;
            }
            // On success, the reward popup appears and the item is completed, the next day is
            // flagged for make-up signing, and patch_skgnIn rises, which raises the next gem
            // make-up price by 10.
            CompleteWithRewardShow();
            SetRemedyFlag();
            mComplete = true;
            ++GameRuntimeData.userinfo.patch_skgnIn;
        }, true, true, 100f);

    }

    public void CompleteWithRewardShow()
    {
        // Passed to RewardShow.Init as 2 when the signed entry has a VIP requirement the player
        // meets, otherwise as 1; for example, requirement 3 with player VIP 5 gives 2, and
        // requirement 0 always gives 1.
        int isVipReward = 1;
        if (mSignInfo.vip > 0 && GameRuntimeData.userinfo.vip>=mSignInfo.vip)
        {
            isVipReward = 2;
        }

        foreach (var signItem in signlist)
        {
            // Items are matched against sign_day as it stands when the response arrives; each
            // match gets its own reward popup and is marked complete.
            if (signItem.SignInfo.day == GameRuntimeData.userinfo.sign_day)
            {
                RewardShow rewardShow = RewardShow.Create(WidgetStateHuodong.share.uiroot);
                var rewardInfo = signItem.SignInfo.reward_id;
                int fileIsBigVip = isVipReward;
                rewardShow.Init(rewardInfo, fileIsBigVip, () => { });
                signItem.Complete();
            }
        }
        WidgetStateHuodong.share.UpdateUI();
    }

    private void ReSignOnGray()
    {
        // Only the zero-allowance case changes the sprite; otherwise the sprite set in the prefab
        // stays.
        if (GameRuntimeData.userinfo.retroactive == 0)
        {
            //补签按钮变灰
            ReSignBg.spriteName = "new_all_zr_ann2";
        }
    }

    public static bool IsSignToday()
    {
        DateTime now = MyTime.ConvertUnixTimeToDateTime(GameRuntimeData.userinfo.now_server_time);
        Dictionary<int, Card2pb.Sign> signInInfo = null;
        GameInfoDatabase.SignInInfo.TryGetValue(now.Month, out signInInfo);
        if (signInInfo == null)
        {
            Logger.Out(string.Format("TStateSignIn: No sign in information at month {0}", now.Month), LogLevel.ERROR, string.Empty);
            // Returning true when this month has no table blocks signing and turns the hint off,
            // instead of indexing a missing table.
            return true;
        }
        bool isInDic = signInInfo.ContainsKey(GameRuntimeData.userinfo.sign_day + 1);

        // True when the next day number is not in this month's table, or when the server marks
        // today as signed.
        return (isInDic == false || GameRuntimeData.userinfo.is_sign == 1) ? true : false;
    }

    /// <summary>
    /// 生成签到项的协程
    /// </summary>
    /// <returns></returns>
    private IEnumerator UpdateItemList()
    {
        DateTime now = MyTime.ConvertUnixTimeToDateTime(GameRuntimeData.userinfo.now_server_time);
        IsFinishSign = true;

        Dictionary<int, Card2pb.Sign> dayInfoDic = null;
        GameInfoDatabase.SignInInfo.TryGetValue(now.Month, out dayInfoDic);
        if (dayInfoDic == null)
        {
            Logger.Out(string.Format("TStateSignIn: No sign in information at month {0}", now.Month), LogLevel.ERROR, string.Empty);
            yield break;
        }

        mDaySignDic.Clear();
        // Items are cloned in the dictionary's enumeration order, and repositionNow asks the table
        // to lay them out again.
        foreach (var signInfo in dayInfoDic.Values)
        {
            GameObject signday = NGUITools.AddChild(mTableObj, mItemPrefab);
            signday.SetActive(true);
            signobjlist.Add(signday);
            HuoDongSignInItem daySignItem = signday.GetComponent<HuoDongSignInItem>();

            signlist.Add(daySignItem);

            daySignItem.Init(signInfo);
            mTable.repositionNow = true;

            // A duplicate day is logged and the first item stays in the index, but the later item
            // is still shown and kept in signlist.
            if (!mDaySignDic.ContainsKey(signInfo.day))
            {
                mDaySignDic.Add(signInfo.day, daySignItem);
            }
            else
            {
                UnityEngine.Debug.Log("签到数据错误： " + signInfo.day);
            }
            
        }
        IsFinishSign = false;
        yield return new WaitForEndOfFrame();
    }

    private void OnBtnRewardDesc(GameObject go)
    {
        // The same button toggles the description box; its text is set only when the box opens.
        if (m_signin.sprite_desc.gameObject.activeSelf)
        {
            m_signin.sprite_desc.gameObject.SetActive(false);
        }
        else
        {
            m_signin.label_awarddesc.text = MLString.SignInDesc;
            m_signin.sprite_desc.gameObject.SetActive(true);
        }
    }
    public override void UpdateHint()
    {
        // The hint is left unchanged when this activity has no operation entries.
        if (m_opts == null || m_opts.Count == 0)
        {
            return;
        }
        // The hint is lit while today's sign-in is still available.
        ui.sprite_hint.gameObject.SetActive(!IsSignToday());
    }
}
