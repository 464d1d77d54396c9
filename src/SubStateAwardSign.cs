/*
 * Runs the daily sign-in panel for the current server month. On each entry AttachUI binds the
 * widgets and buttons, destroys any rows from an earlier entry and starts a coroutine that builds
 * one row per day of the month's sign table. A sign or remedy click records the target day in
 * mSignInfo, updates the counter label and posts a request. On success RequestSignIn shows the
 * reward, marks rows, advances a remedy flag and refreshes the parent award widget. The static
 * IsSignToday is shared with WidgetStateAward, which uses it for the tab hint.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Card2pb;
using UnityEngine;
using DateTime = System.DateTime;
using Object = UnityEngine.Object;

public class SubStateAwardSign : SceneState
{
    public static SubStateAwardSign share;
    private GameObject mTableObj;
    private GameObject mItemPrefab;
    private GameObject Signedbtn;
    private UISprite ReSignBg;
    private UITable mTable;
    private UIScrollView mScrollView;
    UISprite sptite_awarddesc;
    UILabel label_awarddesc;
    private CommonTip mTip;
    private Card2pb.Sign mSignInfo;
    private bool mComplete;
    private DateTime Signday;
    /// <summary>
    /// Row components in build order; CompleteWithRewardShow scans this list.
    /// </summary>
    private List<SignInItem> signlist = new List<SignInItem>();
    /// <summary>
    /// True while UpdateItemList is building rows, set false once every row is added.
    /// </summary>
    private bool IsFinishSign = true;
    private List<GameObject> signobjlist = new List<GameObject>();
    /// <summary>
    /// Row components keyed by day number, used by SetRemedyFlag to find the next day's row.
    /// </summary>
    private Dictionary<int, SignInItem> mDaySignDic = new Dictionary<int, SignInItem>();

    public SubStateAwardSign()
    {
    }
    
    static public SubStateAwardSign Attach (GameObject go)
    {
        share = go.GetComponent<SubStateAwardSign>();
        if (share == null)
            share = go.AddComponent<SubStateAwardSign>();

        return share;
    }


    /// <summary>
    /// Returns true when there is nothing left to sign today: the month has no sign table, the
    /// table has no entry for sign_day + 1, or is_sign is 1. For example, with sign_day 30 and no
    /// key 31 in the table, it returns true even if is_sign is 0.
    /// </summary>
    public static bool IsSignToday()
    {
        DateTime ut = MyTime.ConvertUnixTimeToDateTime(GameRuntimeData.userinfo.now_server_time);
        Dictionary<int, Card2pb.Sign> dayInfoDic = null;
        GameInfoDatabase.SignInInfo.TryGetValue(ut.Month, out dayInfoDic);
        if (dayInfoDic == null)
        {
            return true;
        }
        var dayInfoDay = dayInfoDic.ContainsKey(GameRuntimeData.userinfo.sign_day + 1);
        return !dayInfoDay ||
               (GameRuntimeData.userinfo.is_sign == 1);
    }

    public void ShowTip(RewardInfo rewardInfo)
    {
        if (rewardInfo == null)
        {
            return;
        }

        // The tip is created lazily on first use and reused afterwards; OnLeave destroys it.
        if (mTip == null)
        {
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

    public override void OnEnter()
    {
        gameObject.SetActive(true);
        AttachUI();
    }

    public override void OnLeave()
    {
        // The coroutine is started by name, and Unity's string overload of StopCoroutine only
        // stops coroutines started that way, so a half-built list stops adding rows on leave.
        StopCoroutine("UpdateItemList");
        if (mUIRoot != null)
        {
            mUIRoot.SetActive(false);
        }
        if (mTip != null)
        {
            Object.Destroy(mTip.gameObject);
            mTip = null;
        }
    }

    public override void OnUpdate()
    {
    }

    private void AttachUI()
    {
        mUIRoot = gameObject;

        GameObject rewardBtn = GenericHelper.FindChildByName(mUIRoot, "Btn_RewardDesc");
        GenericHelper.NGUIOnClickSound(rewardBtn, OnBtnRewardDesc);
        DateTime ut = MyTime.ConvertUnixTimeToDateTime(GameRuntimeData.userinfo.now_server_time);
        GameObject sc = GenericHelper.FindChildByName(mUIRoot, "Scroll View");
        mScrollView = sc.GetComponent<UIScrollView>();
        mScrollView.ResetPosition();
        mTableObj = GenericHelper.FindChildByName(sc, "Table");
        mTable = mTableObj.GetComponent<UITable>();
        GameObject signBtn = GenericHelper.FindChildByName(mUIRoot, "Btn_Sign");
        Signedbtn = GenericHelper.FindChildByName(signBtn, "BackgroundSign", true);
        // The signed overlay shows when IsSignToday reports nothing left to sign.
        Signedbtn.SetActive(IsSignToday());
        GameObject reSignBtn = GenericHelper.FindChildByName(mUIRoot, "Btn_ReSign");
        ReSignBg = GenericHelper.FindChildWidgetByName<UISprite>(reSignBtn, "Background");

        UILabel times = GenericHelper.FindChildWidgetByName<UILabel>(mUIRoot,"label_times");
        times.text = GameRuntimeData.userinfo.sign_day.ToString();
        GameObject panel_desc = GenericHelper.FindChildByName(mUIRoot, "Panel_Desc");

        sptite_awarddesc = GenericHelper.FindChildWidgetByName<UISprite>(panel_desc, "Sprite_Desc", true);
        label_awarddesc = GenericHelper.FindChildWidgetByName<UILabel>(panel_desc, "Label_awarddesc", true);
        GenericHelper.NGUIOnClickSound(signBtn, OnBtnSign);
        GenericHelper.NGUIOnClickSound(reSignBtn, OnBtnReSign);
        mItemPrefab = GenericHelper.FindChildByName(sc, "ColItem", true);
        // Rows and lookups from a previous entry are dropped here, so re-entering rebuilds the
        // list instead of doubling it.
        mDaySignDic.Clear();
        signlist.Clear();
        ClearObjList();
        signobjlist.Clear();
        // The dictionary was just cleared, so this starts the coroutine on every entry.
        if (mDaySignDic.Count <= 0)
        {
            StartCoroutine("UpdateItemList");
        }

        Signday = MyTime.ConvertUnixTimeToDateTime(GameRuntimeData.userinfo.now_server_time);
        ReSignOnGray();

    }

    private void ClearObjList()
    {
        // Destroys the row objects; the list itself is emptied by the caller right after.
        foreach (GameObject obj in signobjlist)
        {
            if (obj != null)
            {
                Object.Destroy(obj);
            }
        }
    }

    private IEnumerator UpdateItemList()
    {
        DateTime now = MyTime.ConvertUnixTimeToDateTime(GameRuntimeData.userinfo.now_server_time);
        IsFinishSign = true;
        Dictionary<int, Card2pb.Sign> dayInfoDic = null;
        // The sign table is chosen by the month of the server time, not the device clock.
        GameInfoDatabase.SignInInfo.TryGetValue(now.Month, out dayInfoDic);
        if (dayInfoDic == null)
        {
            Logger.Out(string.Format("TStateSignIn: No sign in information at month {0}", now.Month), LogLevel.ERROR);

            yield break;
        }

        // Waits one frame before adding rows, then adds one row per frame, flagging the table to
        // reposition after each.
        yield return new WaitForEndOfFrame();
        foreach (Card2pb.Sign itr in dayInfoDic.Values)
        {
            var itemObj = NGUITools.AddChild(mTableObj, mItemPrefab);
            itemObj.SetActive(true);
            signobjlist.Add(itemObj);
            var itemComponent = itemObj.AddComponent<SignInItem>();
            signlist.Add(itemComponent);
            itemComponent.Init(itr);
            mTable.repositionNow = true;

            // Dictionary.Add throws on a repeated key, so two entries with the same day stop the
            // coroutine partway.
            mDaySignDic.Add(itr.day, itemComponent);
            yield return new WaitForEndOfFrame();
        }

        IsFinishSign = false;
        yield return new WaitForEndOfFrame();
    }


    private void OnBtnRewardDesc(GameObject go)
    {
        // Toggles the description panel; the text is filled only when it is being opened.
        if (sptite_awarddesc.gameObject.activeSelf)
        {
            sptite_awarddesc.gameObject.SetActive(false);
        }
        else
        {
            label_awarddesc.text = MLString.SignInDesc;
            sptite_awarddesc.gameObject.SetActive(true);
        }
    }

    public void SetRemedyFlag()
    {
        SignInItem nextsigninfo = null;
        // Looks up the row for the next unsigned day; when sign_day is past the last row nothing
        // is flagged.
        mDaySignDic.TryGetValue(GameRuntimeData.userinfo.sign_day + 1, out nextsigninfo);
        if (null != nextsigninfo)
        {
            nextsigninfo.SetRemedyFlag();
        }
    }
    private void OnBtnSign(GameObject go)
    {
        // When IsSignToday is false, the month table exists and holds sign_day + 1, so both
        // indexer lookups below find their keys.
        if (!IsSignToday())
        {
            DateTime ut = MyTime.ConvertUnixTimeToDateTime(GameRuntimeData.userinfo.now_server_time);
            Dictionary<int, Card2pb.Sign> dayInfoDic = null;
            dayInfoDic = GameInfoDatabase.SignInInfo[ut.Month];
            mSignInfo = dayInfoDic[GameRuntimeData.userinfo.sign_day + 1];
            Card2pb.SignInRequest request = new SignInRequest();
            request.type = (int)Card2pb.SignInRequest.Type.SIGN;
            RequestSignIn(request);
            // The overlay and counter change as soon as the request is sent, before any reply.
            Signedbtn.SetActive(true);
            UILabel times = GenericHelper.FindChildWidgetByName<UILabel>(mUIRoot, "label_times");
            times.text = (GameRuntimeData.userinfo.sign_day + 1).ToString();

        }
    }

    private void OnBtnReSign(GameObject go)
    {
        DateTime ut = MyTime.ConvertUnixTimeToDateTime(GameRuntimeData.userinfo.now_server_time);
        WarningBoxData warningdata = new WarningBoxData();
        // A retroactive value of 0 means remedy signing is locked; the body is blanked when VIP is
        // disabled in the config.
        if (GameRuntimeData.userinfo.retroactive == 0)
        {
            warningdata.body = (string.Format(MLString.VipUnlockResign, 3));
            if(GameInfoDatabase.gameinfoConfig.baseConfig.enable_vip == 0)
            {
                warningdata.body =string.Empty;
            }
            TStateWarningBox.Create(warningdata);
        }
        else
        {
            // Remedy needs today already signed and fewer signed days than the day of the month:
            // on day 12 with sign_day 10 it proceeds, with sign_day 12 it shows the tip below.
            if (IsSignToday() && ut.Day > GameRuntimeData.userinfo.sign_day)
            {
                Card2pb.SignInRequest request = new SignInRequest();
                int remedycount = GameRuntimeData.GetItemCount(GameInfoDatabase.remedyCardID);
                if (remedycount > 0) //如果有补签卡
                {
                    MessageBoxMgr.instance.PopDialog(string.Format(MLString.Text00025, remedycount), delegate ()//补签操作
                    {
                        // The request and target day are only filled in once the dialog is
                        // confirmed; ut is the time captured at the click.
                        request.type = (int)Card2pb.SignInRequest.Type.REMEDY;
                        request.num = 1;
                        Dictionary<int, Card2pb.Sign> dayInfoDic = null;
                        dayInfoDic = GameInfoDatabase.SignInInfo[ut.Month];
                        mSignInfo = dayInfoDic[GameRuntimeData.userinfo.sign_day + 1];
                        RequestSignIn(request);
                        UILabel times = GenericHelper.FindChildWidgetByName<UILabel>(mUIRoot, "label_times");
                        times.text = (GameRuntimeData.userinfo.sign_day + 1).ToString();
                    });
                }
                else //没有补签卡
                {
                    MessageBoxMgr.instance.PopTip(string.Empty, MLString.Text00026);
                }
            }
            else
            {
                MessageBoxMgr.instance.PopTip(string.Empty, MLString.Text_DQYWFBQQ);
            }
        }


    }

    /// <summary>
    /// Rewrites the counter from userinfo.sign_day, undoing any value set ahead of a reply.
    /// </summary>
    public void UpdateSignTimes()
    {
        UILabel times = GenericHelper.FindChildWidgetByName<UILabel>(mUIRoot, "label_times");
        times.text = GameRuntimeData.userinfo.sign_day.ToString();
    }

    private void ReSignOnGray()
    {
        // The button is only ever switched to the grey sprite here, never back.
        if (GameRuntimeData.userinfo.retroactive == 0)
        {
            ReSignBg.spriteName = "new_all_zr_ann2";
        }
    }

    private void RequestSignIn(Card2pb.SignInRequest request)
    {
        // The reward card is noted before sending, using the day chosen by the caller in
        // mSignInfo.
        RewardShow.NoteOwnRewardCard(mSignInfo.reward_id);
        WWWRequestHelper.SendRequest2<Card2pb.SignInRequest, Card2pb.SignInResponse>(WWWURL.signIn, request,
            response =>
            {
                if (response == null)
                {
                    Logger.Out("SignInResponse response is null", LogLevel.ERROR);
                    return;
                }

                if (!response.status)
                {
                    WarningBoxData warningdata = new WarningBoxData();
                    warningdata.body = MLString.Text00024;
                    TStateWarningBox.Create(warningdata);
                    return;
                }
                // After a successful reply the reward is shown, the next day's row is flagged, the
                // remedy count is incremented and the award widget re-evaluates its hints.
                CompleteWithRewardShow();
                share.SetRemedyFlag();
                mComplete = true;
                GameRuntimeData.userinfo.patch_skgnIn = GameRuntimeData.userinfo.patch_skgnIn + 1;
                WidgetStateAward.share.UpdateAwardPanel(WidgetStateAward.AwardKind.SignAward);
            });
    }

    public void CompleteWithRewardShow()
    {
        // Kind 1 by default; kind 2 when the day has a VIP requirement the user meets, e.g.
        // requirement 3 with user VIP 4 gives 2, requirement 0 always gives 1.
        int rewardkindstate = 1;
        if (mSignInfo.vip > 0 && GameRuntimeData.userinfo.vip >= mSignInfo.vip)
        {
            rewardkindstate = 2;
        }
        foreach (SignInItem itr in signlist)
        {
            // Matches rows whose day equals userinfo.sign_day at the moment the reply is handled.
            if (itr.SignInfo.day == GameRuntimeData.userinfo.sign_day)
            {
                RewardShow.Create(share.uiroot).Init(itr.SignInfo.reward_id, rewardkindstate, () => { });
                itr.Complete();
            }
        }
    }
    public void Destroy() { share = null; }
    private void SetScrollViewOffset(UIScrollView sc)
    {
        if (sc != null)
        {
            // Scrolls so the row line holding sign_day is at the top, 127 units per line; with
            // sign_day 7, InitLine is 1, giving offset -127 and y 203.
            sc.offset = new Vector2(0, -(InitLine()) * 127);
            sc.transform.localPosition = new Vector3(0, 76 + (InitLine()) * 127, 0);
        }
    }

    private int InitLine()
    {
        // Maps the day count to a zero-based line of five: day 5 gives 0, day 6 gives 1, day 10
        // gives 1; sign_day 0 gives -1.
        int day = GameRuntimeData.userinfo.sign_day;
        int line = 0;
        if (day % 5 == 0)
        {
            line = day / 5 - 1;
        }
        else
        {
            line = day / 5;
        }
        return line;
    }


}
