/*
 * Shows the player's mailbox as a scrolling NGUI list and handles reading mail, claiming rewards
 * and starting a card draw tied to a mail. Mail data lives in UserRuntimeData.Share.UserMailMsg,
 * which is created lazily on first access and pruned of expired mails at that point. OnEnter
 * either requests mail from the server or rebuilds rows from that cached list. Server responses
 * merge into the cache and call UpdateMailList, whose coroutine reuses, adds or hides MailItem
 * rows so that rows follow mMsgList by index. OnUpdate polls the cache every frame to set haveGift
 * and the one-key button sprite, and isSelectItem tracks open child views so the back key does not
 * close the widget under them.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class WidgetStateMail : WidgetState
{
    //保存邮件信息的地方  包括邮件是否发送  回执    奖励Gift信息
    public static MailboxMsg UserMailMsg
    {
        // The object is created only on the first read. DeleteOldMail runs after the assignment,
        // so its own reads of UserMailMsg see the new object and do not re-enter this branch.
        get
        {
            if (UserRuntimeData.Share.UserMailMsg == null)
            {
                UserRuntimeData.Share.UserMailMsg = new MailboxMsg();

                DeleteOldMail(); // 进行邮件过期判定
            }
            return UserRuntimeData.Share.UserMailMsg;
        }
    }
    /// <summary>
    /// Set by Create and cleared in OnLeave, so Share is null whenever no mail widget is active.
    /// </summary>
    protected static WidgetStateMail mShare;

    public static WidgetStateMail Share
    {
        get { return mShare; }
    }
    WidgetStateMailPage mMailPage;

    GameObject mGridObj;
    GameObject mItemPrefab;
    GameObject btnOneKey;

    UIPanel mScrollPanel;
    UIScrollView mScrollView;
    UIGrid mGrid;

    /// <summary>
    /// Written by OnUpdate every frame and read by OnBtnOneKey to decide whether a claim request is
    /// sent at all.
    /// </summary>
    bool haveGift = false;


    /// <summary>
    /// Rows in display order. coUpdateMailList reuses index i for mMsgList[i], adds rows only past
    /// the current count, and hides surplus rows instead of destroying them.
    /// </summary>
    List<MailItem> mMailItemObjList = new List<MailItem>();

    /// <summary>
    /// True while a mail page, the reward popup or a row's own sub-view is open; OnBackKey ignores
    /// the back key while it is true.
    /// </summary>
    public bool isSelectItem;//背包子界面打开状态

    /// <summary>
    /// Empty cancel action for the status 2 dialog. It is created once and reused on later calls.
    /// </summary>
    static System.Action bkk;

    private void Update()
    {
        OnUpdate();
    }

    public static WidgetStateMail Create(SceneState state_parent, GameObject ui_parent, bool mask_exsit = false, object data = null, System.Action<int> action_destroy_me = null, bool isBackKey = false)
    {
        mShare = WidgetState.CreateWidget<WidgetStateMail>(state_parent, ui_parent, data, action_destroy_me);
        if (isBackKey)
        {
            // With isBackKey set, the back key is routed to OnBackKey, which respects
            // isSelectItem.
            WidgetStateBackKey.Attach(mShare.gameObject, mShare.OnBackKey);
        }
        return mShare;
    }

    public override void OnEnter()
    {
        CreateUI();

        ///获取用户的邮件信息
        if (UserMailMsg.mMsgList.Count == 0)
        {
            // A fetch is triggered by an empty cache, or by a new_mail count above zero. Only a
            // non-empty cache with no new mail is shown directly from memory.
            RequestMailMsg();
        }
        else
        {
            if (GameRuntimeData.userinfo.new_mail > 0)
            {
                RequestMailMsg();
            }
            else
            {
                UpdateMailList();
            }
        }
    }

    public override void OnLeave()
    {
        base.OnLeave();
        mShare = null;
        ResManager.ClearUp();
    }

    public override void OnUpdate()
    {
        // The first mail whose reward converts to at least one RewardInfo sets haveGift and the
        // "card_01" sprite, then stops the scan. If no mail does, including when the list is
        // empty, the button falls back to "card_02".
        foreach (MailInfo info in UserMailMsg.mMsgList)
        {
            List<RewardInfo> mItemList = new List<RewardInfo>();

            mItemList = RewardInfo.Convert(info.MailData.reward);
            if (mItemList.Count > 0)
            {
                haveGift = true;
                btnOneKey.GetComponent<UISprite>().spriteName = "card_01";
                return;
            }

        }
        haveGift = false;
        btnOneKey.GetComponent<UISprite>().spriteName = "card_02";
    }

    void AddMailItem(MailInfo info, int i)
    {
        // Rows are matched by mail id, so a mail already shown by a row is not added a second
        // time, even if it now sits at a different index.
        MailItem ret = mMailItemObjList.Find(x => x.mMailInfo.MailData.id == info.MailData.id);
        if (ret)
        {
            return;
        }

        GameObject go = NGUITools.AddChild(mGridObj, mItemPrefab);
        go.SetActive(true);
        // The name uses two digits: i = 7 gives "mailItem07".
        go.name = "mailItem" + i.ToString("d2");
        MailItem item = go.AddComponent<MailItem>();
        // These two callbacks let the row set isSelectItem when it opens its own sub-view and
        // clear it when that view closes.
        item.Init(info, () =>
        {
            isSelectItem = true;
        }, () =>
        {
            isSelectItem = false;
        });
        mMailItemObjList.Add(item);
    }

    void CreateUI()
    {
        CreateUIRoot("ui_new/ui_widget_mail");

        GameObject go = GenericHelper.FindChildByName(mUIRoot, "Btn_Close");
        GenericHelper.NGUIOnClickSound(go, OnBtnClose, string.Empty);

        btnOneKey = GenericHelper.FindChildByName(mUIRoot, "Btn_Onekey");
        GenericHelper.NGUIOnClickSound(btnOneKey, OnBtnOneKey, string.Empty);
        btnOneKey.transform.Find("Label_onekey").GetComponent<UILabel>().text = MLString.TextOneKeyReceived;

        //底部遮罩
        GameObject mask = GenericHelper.FindChildByName(mUIRoot, "Mask");
        if (mask != null){
            GenericHelper.NGUIOnClickSound(mask, OnBtnClose, string.Empty);
        }

        GameObject go1 = GenericHelper.FindChildByName(mUIRoot, "Scroll View");
        mScrollView = go1.GetComponent<UIScrollView>();
        mScrollPanel = go1.GetComponent<UIPanel>();

        mGridObj = GenericHelper.FindChildByName(go1, "GridList");
        mGrid = mGridObj.GetComponent<UIGrid>();
        mItemPrefab = GenericHelper.FindChildByName(mGridObj, "mailItem");
        mItemPrefab.SetActive(false);
    }

    void OnBtnOneKey(GameObject go)
    {
        // When no mail holds a gift, no request is sent; the player only sees a tip.
        if (!haveGift)
        {
            MessageBoxMgr.instance.PopTip(string.Empty, MLString.TextReceivedTip, null);
            return;
        }

        Card2pb.MailRewardReceiveRequest newRequest = new Card2pb.MailRewardReceiveRequest();
        // mail_id 0 addresses all mails at once, the same request-all value used in
        // OnBtnGetAllGift.
        newRequest.mail_id = 0;

        WWWRequest wr = WWWRequestHelper.SendRequest2<Card2pb.MailRewardReceiveRequest, Card2pb.MailRewardReceiveResponse>(
        WWWURL.reciveMailReward, newRequest,
        (response) =>
        {
            if (response == null)
            {
                WarningBoxData data = new WarningBoxData();
                data.body = MLString.Text00252;
                TStateWarningBox.Create(data);
                return;
            }
            // status 0 only logs, 1 means rewards were granted, and 2 opens the dialog below;
            // other values do nothing.
            if (response.status == 0)
            {
                Debug.LogError("response is error");
            }
            else if (response.status == 1)
            {
                List<RewardInfo> mItemList = new List<RewardInfo>();

                mItemList = RewardInfo.Convert(response.reward);
                List<int> temp=new List<int>();
                // mailids lists the mails the server consumed. They are removed from the cache by
                // DeleteGiftMail after the list is re-sorted and refreshed.
                temp = response.mailids;
                RewardShow show = RewardShow.Create(Share.uiroot);
                show.Init(response.reward,()=>{
				        isSelectItem = false;
			     });
				// Set after show.Init, so the reward popup blocks the back key until its close
				// callback clears the flag.
				isSelectItem = true;
                UserMailMsg.Sort();
                UpdateMailList();
                DeleteGiftMail(temp);
            }
            else if (response.status == 2)
            {
                string ccc = string.Empty;
                string titttt = MLString.beibaoyiman;
                string cancelStr = MLString.Text_QuXiao;
                string okStr = MLString.Text_QueDing;
                if (bkk == null)
                {
                    bkk = delegate ()
                    {
                    };
                }

                // Confirming goes to the backpack through StateMainMenu and destroys this widget;
                // cancelling runs the empty bkk.
                TopbarPanel.PopupDialog(ccc, titttt, cancelStr, okStr, bkk, delegate ()
                {
                    StateMainMenu.share.ToBackpack();
                    DestroyMe();
                });
            }
        });

    }
    public static string GetDate(int timeStamp)
    {
        return MyTime.ConvertUnixTimeToDateTime(timeStamp).ToString("yyyy-MM-dd");
    }

    public static string GetDeleteTime(int timeStamp)
    {
        string h = MLString.Text00240;
        string m = MLString.Text00241;
        string day = MLString.Text00242;
        string str = string.Empty;
        System.DateTime openTime = MyTime.ConvertUnixTimeToDateTime(timeStamp);
        System.DateTime serveTime = MyTime.ConvertUnixTimeToDateTime(GameRuntimeData.userinfo.now_server_time);
        // A positive span means the stamp still lies ahead. Under one hour, including a stamp
        // already past, the minute count is clamped to at least 1, so 20 seconds left shows 1 plus
        // the minute text.
        var timeSpan = openTime - serveTime;
        if (timeSpan.TotalHours < 1)
        {
            return (Math.Max((int)timeSpan.TotalMinutes, 1)) + MLString.Text00243;
        }
        else if (timeSpan.TotalDays < 1)
        {
            // Example: with 90 minutes left, TotalHours is 1.5 and skips the first branch while
            // TotalDays is below 1. The result is 1 plus the hour text, then 30 plus the minute
            // text; zero minutes are dropped.
            str = timeSpan.Hours + h;
            if (timeSpan.Minutes > 0)
            {
                str = str + timeSpan.Minutes + MLString.Text00243;
            }
            return str;
        }
        else if (timeSpan.TotalDays < 30)
        {
            // From one to thirty days, the text shows the days plus any whole hours: 2 days 5
            // hours gives 2, the day text, 5, the hour text.
            str = timeSpan.Days + MLString.Text00244;
            if (timeSpan.Hours > 0)
            {
                str = str + timeSpan.Hours + h;
            }
            return str;
        }
        else if (timeSpan.Days < 366)
        {
            // From thirty days on, an absolute date replaces the countdown. Under 366 days it is
            // month and day joined by the localized texts; beyond that it is the full
            // year.month.day.
            return openTime.ToString("M" + day + "dd" + m);
        }
        else
        {
            return openTime.ToString("yyyy.MM.dd");
        }
    }

    void OnBtnClose(GameObject go)
    {
        DestroyMe();
    }



    void RequestMailMsg(int type = 0, int page = 0)
    {
        string url = WWWURL.getMail;
        WWWRequest wr;

        Card2pb.MailInfoRequest mailInfo = new global::Card2pb.MailInfoRequest();
        // RequestMailMsg is called only from OnEnter, with the defaults 0 and 0.
        mailInfo.way = type;
        mailInfo.page = page;

        wr = WWWRequestHelper.SendRequest2<Card2pb.MailInfoRequest, Card2pb.MailInfoResponse>(
        url, mailInfo, (Card2pb.MailInfoResponse response) =>
        {
            // A null or empty reply still rebuilds the rows from the cache, so cached mail remains
            // displayed.
            if (response == null || response.user_mail == null || response.user_mail.Count < 1)
            {
                UpdateMailList();
                Logger.Out(typeof(WidgetStateMail), LogLevel.DEBUG, "Get Mail Info Error!");
                return;
            }

            List<MailInfo> tempMailList = new List<MailInfo>();
            foreach (Card2pb.UserMail data in response.user_mail)
            {
                MailInfo minfo = new MailInfo();
                minfo.MailData = data;
                // A type 2 mail whose reward holds nothing that MailItem.HaveReward accepts is
                // stored as type 1, so it is handled like plain mail afterwards.
                if (minfo.MailData.type == 2)
                {
                    List<Card2pb.RandRewardDetail> mItemList = new List<Card2pb.RandRewardDetail>();

                    mItemList = RewardUtils.Convert(minfo.MailData.reward);

                    if (!MailItem.HaveReward(mItemList))
                    {
                        minfo.MailData.type = 1;
                    }
                }
                tempMailList.Add(minfo);
            }
            // New mails are merged into the shared cache before the rows are refreshed and the
            // scroll view is reset to its start.
            UserMailMsg.AddNewMsg(tempMailList);
            UpdateMailList();

            mScrollView.ResetPosition();
        });
    }

    public void ReciveGift(MailItem mailItem)
    {
        mailItem.SetRecive();
        UserMailMsg.Save();
    }

    public void ReadMail(MailInfo info)
    {
        // Read state and r_time are stamped locally and saved before the server is told.
        // DeleteOldMail measures a mail's age from this r_time.
        info.MailData.is_read = true;
        info.MailData.r_time = GameRuntimeData.userinfo.now_server_time;
        UserMailMsg.Save();

        Card2pb.MailRewardReceiveRequest newRequest = new Card2pb.MailRewardReceiveRequest();
        newRequest.mail_id = info.MailData.id;

        // The reply goes to an empty handler, so the local read state set above stays as it is
        // whatever the server answers.
        WWWRequestHelper.SendRequest2<Card2pb.MailRewardReceiveRequest, Card2pb.PublicResponse>(
        WWWURL.getMailById, newRequest, GetMailByIdResponse, false);
    }

    void GetMailByIdResponse(Card2pb.PublicResponse response)
    {
    }

    public void ShowMailPage(MailItem mailItem)
    {
        // isSelectItem stays true while the page is open; the page's destroy callback clears it.
        mMailPage = WidgetStateMailPage.Create(this, StateManager.share.ngui_2d_root, true, null, i =>
        {
            isSelectItem = false;
        });
        mMailPage.Init(mailItem, null);
        isSelectItem = true;
    }

    public void UpdateMailList()
    {
        StartCoroutine(coUpdateMailList());
    }

    IEnumerator coUpdateMailList()
    {
        // Waits two frames before rebuilding. Each newly added row then costs one more frame, so a
        // long list fills in over several frames.
        yield return null;
        yield return null;

        int existCount = mMailItemObjList.Count;

        int i = 0;
        for (; i < UserMailMsg.mMsgList.Count; i++)
        {
            // Example: 3 existing rows and 5 mails update rows 0 to 2 in place and add rows 3 and
            // 4.
            if (i + 1 > existCount)
            {
                AddMailItem(UserMailMsg.mMsgList[i], i);
                mGrid.repositionNow = true;
                yield return null;
            }
            else
            {
                mMailItemObjList[i].gameObject.SetActive(true);
                mMailItemObjList[i].UpdateInfo(UserMailMsg.mMsgList[i]);
            }
        }

        // The loop leaves i equal to the mail count, and ++i turns it into a 1-based row index.
        // With 2 mails and 4 rows, i runs 3 and 4, hiding rows 2 and 3; equal or larger mail
        // counts skip this step.
        if (++i <= existCount)
        {
            for (; i <= existCount; ++i)
            {
                mMailItemObjList[i - 1].gameObject.SetActive(false);
            }
        }

        mGrid.repositionNow = true;
    }

    public void DeleteMail(int mailID)
    {
        // Only the first mail with the given id is removed. Returning at once stops the foreach
        // from continuing over the changed list.
        foreach (MailInfo v in UserMailMsg.mMsgList)
        {
            if (v.MailData.id == mailID)
            {
                UserMailMsg.mMsgList.Remove(v);
                UpdateMailList();
                return;
            }
        }
    }

    public void DeleteGiftMail(List<int> temp)
    {
        // A null or empty id list skips removal but still refreshes the rows.
        if (temp != null && temp.Count > 0)
        {
            for (int i = 0; i < temp.Count; i++)
            {
                for (int j = 0; j < UserMailMsg.mMsgList.Count; j++)
                {
                    if (UserMailMsg.mMsgList[j].MailData.id == temp[i])
                    {
                        UserMailMsg.mMsgList.Remove(UserMailMsg.mMsgList[j]);
                    }
                }
            }
        }

        UpdateMailList();
    }
    private static void DeleteOldMail()
    {
        // mailSaveTime is compared directly with the difference between server time and r_time
        // below.
        int day = GameInfoDatabase.gameinfoConfig.baseConfig.mailSaveTime;

        bool deleted = false;
        List<MailInfo> temp = new List<MailInfo>();
        foreach (var info in UserMailMsg.mMsgList)
        {
            // Reaching an unread mail ends the method before the removal loop runs, so nothing is
            // pruned unless every mail visited is read.
            if (!info.MailData.is_read)
            {
                return;
            }
            // Type 2 mails whose rewards have not been received are kept whatever their age.
            if (info.MailData.type == 2 && !info.MailData.is_receiver)
            {
                continue;
            }

            int term = GameRuntimeData.userinfo.now_server_time - info.MailData.r_time;
            if (term > day)
            {
                temp.Add(info);
                deleted = true;
            }
        }

        // Removal happens after the scan because a List cannot be changed while foreach enumerates
        // it.
        foreach (var info in temp)
        {
            UserMailMsg.mMsgList.Remove(info);
        }

        if (deleted)
        {
            UserMailMsg.Save();
        }
    }
    public static string GetTimeFormat(int timeStamp)
    {
        string h = MLString.Text00240;
        string m = MLString.Text00241;
        string day = MLString.Text00242;
        System.DateTime openTime = MyTime.ConvertUnixTimeToDateTime(timeStamp);
        System.DateTime serveTime = MyTime.ConvertUnixTimeToDateTime(GameRuntimeData.userinfo.now_server_time);
        // Unlike GetDeleteTime, the span here is the time elapsed since the stamp. Under one day,
        // hours and minutes are both shown, even when minutes are 0.
        var timeSpan = serveTime - openTime;
        if (timeSpan.TotalHours < 1)
        {
            return (Math.Max((int)timeSpan.TotalMinutes, 1)) + MLString.Text00245;
        }
        else if (timeSpan.TotalDays < 1)
        {
            return (timeSpan.Hours + h + timeSpan.Minutes + MLString.Text00246);
        }
        else if (timeSpan.Days < 366)
        {
            return openTime.ToString("M" + day + "dd" + m);
        }
        else
        {
            return openTime.ToString("yyyy.MM.dd");
        }
    }

    void OnBtnGetAllGift(GameObject go)
    {
        bool b = false;
        if (!b)
        {
            FloatTextBox.Create(StateManager.share.ngui_2d_root, MLString.Text00247);
            return;
        }


        Card2pb.MailRewardReceiveRequest newRequest = new Card2pb.MailRewardReceiveRequest();
        newRequest.mail_id = 0;//请求所有邮件

        WWWRequest wr = WWWRequestHelper.SendRequest2<Card2pb.MailRewardReceiveRequest, Card2pb.MailRewardReceiveResponse>(
        WWWURL.reciveMailReward, newRequest,
        (response) =>
        {
            if (response == null || response.status == 0)
            {
                Logger.Out(typeof(WidgetStateMail), LogLevel.DEBUG, "Recive mail reward error!");
                return;
            }

            FloatTextBox.Create(StateManager.share.ngui_2d_root, MLString.Text00248);
            UserMailMsg.Sort();
            UpdateMailList();
        });


    }

    public override void OnBackKey(Action leftAction = null, Action rightAction = null)
    {
        // The widget closes only when no child view is open; otherwise the key press does nothing
        // here.
        if (!isSelectItem)
        {
            DestroyMe();
        }
    }

    public void ToGetCard(int productId)
    {
        StartCoroutine(_ToGetCard(productId));
    }

    IEnumerator _ToGetCard(int productId)
    {
        bool isDoneCardsApi = false;
        bool isDoneDrawList = false;

        global::Card2pb.DrawList buyDrawList = null;
        int drawCount = 1;

        global::Card2pb.getCardIdsRequest request = new global::Card2pb.getCardIdsRequest();

        global::Card2pb.getDrawListRequest drawListRequest = new global::Card2pb.getDrawListRequest();
        drawListRequest.old = true;
        // The callback sets isDoneDrawList even on a null reply, so the wait loop below still
        // ends.
        WWWRequest wr = WWWRequestHelper.SendRequest2<Card2pb.getDrawListRequest, Card2pb.getDrawListResponse>(WWWURL.getNewDrawList, drawListRequest, (response) =>
        {
            List<Card2pb.DrawList> DrawLists = response != null ? response.DrawList : null;
            if (DrawLists != null)
            {
                for (int i = 0; i < DrawLists.Count; i++)
                {
                    // The first draw list whose price_item_id equals productId is chosen.
                    // visible_ten makes it a ten-draw; otherwise one card is drawn.
                    if (productId == DrawLists[i].price_item_id)
                    {
                        buyDrawList = DrawLists[i];
                        if (buyDrawList.visible_ten == true)
                        {
                            drawCount = 10;
                        }
                        break;
                    }
                }
            }
            isDoneDrawList = true;
        });

        // Checks once per frame until the callback above has run.
        while (!isDoneDrawList)
        {
            yield return null;
        }

        if (buyDrawList != null)
        {
            // When the draw succeeds, the mail widget closes before the main menu shows the card
            // result for that drop.
            DrawCardTabBase.RequestDrawCard(buyDrawList.drop_id, drawCount, false, (reward) => {
                OnBtnClose(null);
                StateMainMenu.share.ToGetCardByReward(reward, buyDrawList.drop_id);
                }
            );
        }
        else
        {
            // With no matching draw list, only an error is logged and no draw is requested.
            Debug.LogError("None price_item_id in draw list! ," + productId);
        }
    }
}
