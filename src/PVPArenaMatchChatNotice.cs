/*
 * Runs a single marquee bar on the NGUI layer that, about every ten seconds, builds one string
 * from a reward notice plus newer world and private chat entries read from saved user settings,
 * then scrolls it across a panel. OnUpdate drives a state machine: Init records a starting chat
 * timestamp, ReciveNotice waits and assembles the text, ShowNotice starts an iTween scroll, and
 * ScrollNotice waits for the tween's completion callback before going back to ReciveNotice.
 * mlastchattime is shared by GetLastChatTime and the assembly step, so entries not later than the
 * last one taken are skipped. CreateUI, run from OnEnter, must come before the first update.
 */
using UnityEngine;
using System.Collections.Generic;
using Card2pb;

public class PVPArenaMatchChatNotice : TempState
{
    /// <summary>
    /// Single shared instance; Create hands back this one instead of building a second.
    /// </summary>
    protected static PVPArenaMatchChatNotice mShare = null;
    public static PVPArenaMatchChatNotice share
    {
        get
        {
            return mShare;
        }
    }

    enum ChatNoticeState
    {
        Init,
        ReciveNotice,
        ShowNotice,
        ScrollNotice,
        Idle,
    }

    ChatNoticeState m_state = ChatNoticeState.Init;

    float receiveDelay = 0; //用来消化一些启动时获得的公告

    /// <summary>
    /// Cleared when a scroll starts and set again by onCompleteNotice; ScrollNotice waits on it. It
    /// starts true so that a scroll that never started cannot stall the state machine.
    /// </summary>
    bool isScrollFinish = true;

    /// <summary>
    /// Set by hideNotice; while true, tween updates stop moving the label, though the tween itself
    /// keeps running.
    /// </summary>
    bool isHide = false;

    const float textMoveSpeed = 110;
    /// <summary>
    /// Seconds between assembly attempts; receiveDelay is compared against this and reset to zero
    /// each time it is exceeded.
    /// </summary>
    const float reciveNoticeTime = 10f;

    UILabel mLabel;
    GameObject m_bg;
    string noticeText;

    /// <summary>
    /// Time of the newest chat entry already taken; entries at or before it are not appended.
    /// </summary>
    int mlastchattime;

   

    /// <summary>
    /// The instance is built on the first call only; later calls ignore parent, dataObj and
    /// actionWhenDestroy and return the existing one, but still reapply the ngui layer.
    /// </summary>
    public static PVPArenaMatchChatNotice Create(SceneState parent, object dataObj, System.Action<int> actionWhenDestroy)
    {
        if (mShare == null)
        {
            mShare = CreateTempState<PVPArenaMatchChatNotice>(parent, dataObj, actionWhenDestroy);
        }
        GenericHelper.SetLayer(mShare.gameObject, "ngui");

        return mShare;
    }
    public override void OnEnter()
    {
        CreateUI();


    }

    public override void OnLeave()
    {
        if (mUIRoot != null)
        {
            GameObject.Destroy(mUIRoot);
        }

    }

    public override void OnUpdate()
    {
        switch (m_state)
        {
            case ChatNoticeState.Init://初始化ui
                m_state = ChatNoticeState.ReciveNotice;
                // The bar stays hidden until a first notice is ready, and GetLastChatTime sets the
                // baseline so chat saved before this point is not shown.
                mUIRoot.SetActive(false);
                GetLastChatTime();
                break;
            case ChatNoticeState.ReciveNotice://等待服务器推送公告信息
                receiveDelay += Time.deltaTime;
                if (receiveDelay > reciveNoticeTime)
                {
                    receiveDelay = 0;
                    // The text is rebuilt from scratch on each attempt: the reward notice first,
                    // then new chat lines appended to it.
                    noticeText = GameRuntimeData.GameUserInfo.userInfo.pvp_3v3_reward_notice;
                    GameRuntimeData.userinfo.notice = string.Empty;
                    List<ChatInfo> chatInfo = null;
                    //世界聊天
                    string publicchatJson = UserSetting.getCurUserSetting().getAttr("worldchat", string.Empty);
                    if (!string.IsNullOrEmpty(publicchatJson))
                    {
                        GetPublicChatResponse publicChatResponse = GenericHelper.StringToProto<GetPublicChatResponse>(publicchatJson);
                        if (publicChatResponse != null)
                        {
                            chatInfo = publicChatResponse.chat_info;
                            // Appends entries in list order until one is not later than
                            // mlastchattime, raising the threshold to each appended entry's time.
                            // Example: threshold 100 and times 150, 120 appends the 150 entry,
                            // moves the threshold to 150, then stops at 120.
                            foreach (ChatInfo chat in chatInfo)
                            {
                                if (chat.time <= mlastchattime)
                                {
                                    break;
                                }
                                noticeText += string.Format("『[f8ae43]{0}[-]』{1}", chat.nickname, chat.content);
                                mlastchattime = chat.time;
                            }
                        }
                    }
                    chatInfo = null;
                    //私聊
                    string privatechatJson = UserSetting.getCurUserSetting().getAttr("privatechat", string.Empty);
                    if (!string.IsNullOrEmpty(privatechatJson))
                    {
                        GetPrivateChatResponse privateChatResponse = GenericHelper.StringToProto<GetPrivateChatResponse>(privatechatJson);
                        if (privateChatResponse != null)
                        {
                            chatInfo = privateChatResponse.chat_info;
                            // This loop uses the threshold already raised by the world chat loop,
                            // so a private entry older than an appended world entry stops it.
                            foreach (ChatInfo chat in chatInfo)
                            {
                                if (chat.time <= mlastchattime)
                                {
                                    break;
                                }
                                noticeText += string.Format("『[f8ae43]{0}[-]』{1}", chat.nickname, chat.content);
                                mlastchattime = chat.time;
                            }
                        }
                    }
                
                    // With nothing to show, the label switched off elsewhere, or the marquee
                    // locked, the bar is hidden and the break leaves the state at ReciveNotice;
                    // receiveDelay was already reset, so the next attempt comes ten seconds later.
                    if (noticeText == null || noticeText.CompareTo(string.Empty) == 0 || mLabel.gameObject.activeSelf == false || !UnlockHelper.MarqueeUnlock())
                    {
                        mUIRoot.SetActive(false);
                        break;
                    }
                    else
                    {
                        mUIRoot.SetActive(true);
                    }
                    m_state = ChatNoticeState.ShowNotice;
                }
                break;
            case ChatNoticeState.ShowNotice:
                showCurrentNotice();
                m_state = ChatNoticeState.ScrollNotice;
                break;
            case ChatNoticeState.ScrollNotice:
                // If showCurrentNotice returned before starting a tween, isScrollFinish is still
                // true and this goes straight back to ReciveNotice.
                if (isScrollFinish)
                {
                    m_state = ChatNoticeState.ReciveNotice;
                    mUIRoot.SetActive(false);
                }
                break;
            case ChatNoticeState.Idle:

                break;
            default:

                break;

        }



    }

    /// <summary>
    /// Unity calls Update each frame while this object is active, and that runs the state machine.
    /// </summary>
    void Update()
    {
        OnUpdate();
    }

    void CreateUI()
    {
        // The marquee prefab is instantiated under the shared NGUI 2D root, and its anchor is
        // bound to the NGUI 2D camera so it positions against that view.
        GameObject obj = ResManager.LoadNGUIRes("ui_new/ui_panel_marquee");
        if (obj != null)
        {
            mUIRoot = NGUITools.AddChild(StateManager.share.ngui_2d_root, obj);
        }


        GameObject anchor = GenericHelper.FindChildByName(mUIRoot, "Anchor");
        UIAnchor newAnchor = anchor.GetComponent<UIAnchor>();
        newAnchor.uiCamera = StateManager.share.ngui_2d_camera;




        // The instance takes the prefab's own local position.
        Vector3 v = obj.transform.localPosition;
        mUIRoot.transform.localPosition = new Vector3(v.x , v.y , v.z); 

        mLabel = GenericHelper.FindChildWidgetByName<UILabel>(mUIRoot, "noticeLabel");

        m_bg = GenericHelper.FindChildByName(mUIRoot, "bg");

        // Resetting to Init makes the next update hide the root and recompute the chat baseline.
        m_state = ChatNoticeState.Init;
        noticeText = string.Empty;
    }

    void showCurrentNotice()
    {

        if (mLabel != null)
        {
            mLabel.text = TStateChatNoticeNew.onNoticeChange(noticeText);



            UIWidget uiWidget = mLabel.GetComponent<UIWidget>();

            GameObject noticeBg_ = GenericHelper.FindChildByName(mUIRoot, "noticeBg");
            if (noticeBg_ == null)
            {
                return;
            }
            UIPanel noticeBgPanel = noticeBg_.GetComponent<UIPanel>();


            // Half the panel width plus half the label width puts the label just outside one edge.
            // Example: panel 600 and label 400 give 500, so the label travels from 500 to -500,
            // 1000 units at 110 per second, about 9.1 seconds.
            float width = (noticeBgPanel.width / 2 + uiWidget.width / 2);
            //定义好左右边


            mLabel.transform.localPosition = new Vector3(width, 0, 0);

            // iTween calls onUpdateNotice by name with each interpolated value and
            // onCompleteNotice at the end; both are looked up on this gameObject.
            iTween.ValueTo(gameObject, iTween.Hash("from", width, "to", -width, "speed", textMoveSpeed, "onupdate", "onUpdateNotice", "onupdatetarget", gameObject, "oncomplete", "onCompleteNotice", "oncompletetarget", gameObject));
            isScrollFinish = false;
        }
    }

    void onUpdateNotice(float data)
    {
        if (isHide)
        {
            return;
        }
        Vector3 v = new Vector3(data, 0, 0);
        mLabel.transform.localPosition = v;

    }
    void onCompleteNotice()
    {
        isScrollFinish = true;
    }

    float getCurTextWidth()
    {
        // A rough width of character count times font size, for example 20 characters at size 24
        // give 480.
        float width = mLabel.text.Length * mLabel.fontSize;
        return width;

    }

    public void showNotice()
    {
        isHide = false;
        // Toggles only when the state differs. The UI root is switched along with this object
        // because it lives under the NGUI root, not under this object; an inactive object also
        // gets no Update calls, so the state machine pauses.
        if (gameObject.activeSelf == false)
        {
            gameObject.SetActive(true);
            mUIRoot.SetActive(true);
        }

    }

    public void hideNotice()
    {
        isHide = true;
        if (gameObject.activeSelf)
        {
            gameObject.SetActive(false);
            mUIRoot.SetActive(false);
        }


    }

    /// <summary>
    /// The baseline is the first world chat entry's time, raised to the first private entry's time
    /// if that is later; only the first entry of each list is read. With no saved world chat, the
    /// earlier value is kept.
    /// </summary>
    void GetLastChatTime()
    {
        List<ChatInfo> chatInfo = null;
        //世界聊天
        string publicchatJson = UserSetting.getCurUserSetting().getAttr("worldchat", string.Empty);
        if (!string.IsNullOrEmpty(publicchatJson))
        {
            GetPublicChatResponse publicChatResponse = GenericHelper.StringToProto<GetPublicChatResponse>(publicchatJson);
            if (publicChatResponse != null)
            {
                chatInfo = publicChatResponse.chat_info;
                foreach (ChatInfo chat in chatInfo)
                {
                   
                    mlastchattime = chat.time;
                    break;
                }
            }
        }
        chatInfo = null;
        //私聊
        string privatechatJson = UserSetting.getCurUserSetting().getAttr("privatechat", string.Empty);
        if (!string.IsNullOrEmpty(privatechatJson))
        {
            GetPrivateChatResponse privateChatResponse = GenericHelper.StringToProto<GetPrivateChatResponse>(privatechatJson);
            if (privateChatResponse != null)
            {
                chatInfo = privateChatResponse.chat_info;
                foreach (ChatInfo chat in chatInfo)
                {
                    if (chat.time > mlastchattime)
                    {
                        mlastchattime = chat.time;
                    }
                    break;
                }
            }
        }
    }

    
}
