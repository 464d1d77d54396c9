/*
 * Keeps one chat window for the session, built once by Create and reached through Share; Init must
 * run before showing or switching channels, because both use ui. OnUpdate polls for chat newer
 * than the last time seen, and replies to polls and to sends both reach OnChats. OnChats files
 * each line by type into a capped per-channel list, marks unseen channels, redraws the visible
 * list and saves world and private lines. mPolling keeps polls from overlapping.
 */
using System.Collections.Generic;
using Card2pb;
using UnityEngine;

/// <summary>
/// The chat window (prefab panel_chat_new), one for the whole session. It polls the server for
/// chat, keeps the lines of each channel, and sends what the player writes. The world and private
/// lines are also saved in the user settings ("worldchat", "privatechat"), where the marquee reads
/// them.
/// </summary>
public class ChatPanelNew : MonoBehaviour
{
    /// <summary>
    /// Values are cast to and from the int type of chat lines and requests, so they must match the
    /// server's numbering; None has no list, and Add drops lines of any type without one.
    /// </summary>
    public enum Channel
    {
        None = 0,
        World = 1,
        Union = 2,
        Private = 3,
        System = 4,
    }

    /// <summary>
    /// The emoticon pop-up of the chat window; share is the pop-up while it is open.
    /// </summary>
    public class ChatTab
    {
        public GameObject panel;

        /// <summary>
        /// Returns the tab itself only while its panel is active and null otherwise, so a null
        /// check tells whether the pop-up is open.
        /// </summary>
        public ChatTab share
        {
            get { return panel != null && panel.activeSelf ? this : null; }
        }

        public void OnClose(GameObject go)
        {
            if (panel != null)
            {
                panel.SetActive(false);
            }
        }
    }

    private const float PollSeconds = 10f;
    /// <summary>
    /// The cap applies per channel: when a new line takes a list to 51, the oldest line is removed.
    /// </summary>
    private const int MaxLines = 50;

    private static ChatPanelNew mShare;
    public static ChatPanelNew Share
    {
        get { return mShare; }
    }

    public ChatTab chattab = new ChatTab();

    private panel_chat_new ui;
    private Channel mChannel = Channel.World;
    /// <summary>
    /// Init gives World, Union, Private and System a list each, and no keys are added later, so
    /// lookups for those four always succeed.
    /// </summary>
    private readonly Dictionary<Channel, List<ChatInfo>> mChats = new Dictionary<Channel, List<ChatInfo>>();
    private readonly List<string> mSystemInfo = new List<string>();
    private readonly HashSet<Channel> mNew = new HashSet<Channel>();
    /// <summary>
    /// Highest time of any stored line, sent as last_time in each poll; it starts at 0.
    /// </summary>
    private int mLastTime;
    /// <summary>
    /// Seconds left until the next poll; it starts at 0, so the first logged-in frame polls at
    /// once.
    /// </summary>
    private float mPoll;
    private bool mPolling;
    private string mPrivateName = string.Empty;
    /// <summary>
    /// A value of 0 means no recipient has been chosen, and OnSendClick then refuses to send a
    /// private line.
    /// </summary>
    private long mPrivateId;

    public bool isShow
    {
        get { return ui != null && ui.pgo_main.activeSelf; }
    }

    public bool HasNew
    {
        get { return mNew.Count > 0; }
    }

    public static ChatPanelNew Create()
    {
        if (mShare != null)
        {
            return mShare;
        }
        GameObject root = NGUITools.AddChildEx(StateManager.share.ngui_top_panel, "panel_chat_new");
        ChatPanelNew panel = root.AddComponent<ChatPanelNew>();
        panel.Init(root);
        mShare = panel;
        return panel;
    }

    private void Init(GameObject root)
    {
        ui = root.GetComponent<panel_chat_new>();
        foreach (Channel c in new[] { Channel.World, Channel.Union, Channel.Private, Channel.System })
        {
            mChats[c] = new List<ChatInfo>();
        }
        GenericHelper.NGUIOnClickSound(ui.btn_1.gameObject, go => SelectChannel(Channel.World));
        GenericHelper.NGUIOnClickSound(ui.btn_2.gameObject, go => SelectChannel(Channel.Union));
        GenericHelper.NGUIOnClickSound(ui.btn_3.gameObject, go => SelectChannel(Channel.Private));
        GenericHelper.NGUIOnClickSound(ui.btn_4.gameObject, go => SelectChannel(Channel.System));
        GenericHelper.NGUIOnClickSound(ui.button_send.gameObject, OnSendClick);
        GenericHelper.NGUIOnClickSound(ui.button_close.gameObject, OnCloseClick);
        GenericHelper.NGUIOnClickSound(ui.btn_emoticon.gameObject, OnEmoticonClick);
        GenericHelper.NGUIOnClickSound(ui.btn_close_emo.gameObject, chattab.OnClose);
        GenericHelper.NGUIOnClickSound(ui.btn_emoticon_bg.gameObject, chattab.OnClose);
        chattab.panel = ui.pgo_emoticon;
        ui.pgo_emoticon.SetActive(false);
        ui.widget_chatlistitem_1.SetActive(false);
        ui.widget_chatlistitem_2.SetActive(false);
        ui.pgo_main.SetActive(false);
        mLastTime = 0;
        mPoll = 0f;
    }

    /// <summary>
    /// Opens the window on a channel; None keeps the channel last shown (or chosen by
    /// ToPrivateChat).
    /// </summary>
    public void Show(Channel channel = Channel.None)
    {
        if (channel != Channel.None)
        {
            mChannel = channel;
        }
        ui.pgo_main.SetActive(true);
        SelectChannel(mChannel);
    }

    public void Hide()
    {
        if (ui != null)
        {
            // Closing the pop-up first keeps it from being open when the window is shown again.
            chattab.OnClose(null);
            ui.pgo_main.SetActive(false);
        }
    }

    public void OnCloseClick(GameObject go = null)
    {
        Hide();
    }

    /// <summary>
    /// Called by the state manager every frame; it polls the server while a player is logged in.
    /// </summary>
    public void OnUpdate()
    {
        // While a request is outstanding, mPoll is not counted down, so the ten seconds run from
        // the reply: a poll answered after 2 s is followed by the next one about 12 s after the
        // first was sent.
        if (!GameRuntimeData.IsLogon() || GameRuntimeData.userinfo == null || mPolling)
        {
            return;
        }
        mPoll -= Time.deltaTime;
        if (mPoll > 0f)
        {
            return;
        }
        // With no reply, EndPoll frees polling at 10 s and the countdown then runs another 10 s,
        // so the next request goes out 20 s after the first.
        mPoll = PollSeconds;
        mPolling = true;
        GetPublicChatRequest request = new GetPublicChatRequest();
        request.last_time = mLastTime;
        WWWRequestHelper.SendRequest2<GetPublicChatRequest, GetPublicChatResponse>(WWWURL.game_url + "Chat/getPublicChat", request, OnChats, false, false);
        // A failed request never answers, so polling is allowed again on the next period.
        Invoke("EndPoll", PollSeconds);
    }

    private void EndPoll()
    {
        mPolling = false;
    }

    /// <summary>
    /// Ends the session's chat: the window is destroyed and the next Create builds a new one.
    /// </summary>
    public void OnDestroy()
    {
        if (mShare == this)
        {
            mShare = null;
        }
        if (this != null && gameObject != null)
        {
            Destroy(gameObject);
        }
    }

    public void ToPrivateChat(string name, long userId)
    {
        mPrivateName = name;
        mPrivateId = userId;
        mChannel = Channel.Private;
        if (ui != null)
        {
            ui.input_private.value = string.Empty;
            ui.popup_chat.value = name;
            if (isShow)
            {
                SelectChannel(Channel.Private);
            }
        }
    }

    public void ToSystemChat(string content)
    {
        // The text is kept locally before the request, so GetSystemInfo has it even if the send
        // fails; the reply returns through OnChats.
        mSystemInfo.Add(content);
        Send(Channel.System, content, 0);
    }

    public void ToWorldChat(string content)
    {
        Send(Channel.World, content, 0);
    }

    public List<ChatInfo> GetChatInfos(Channel channel)
    {
        List<ChatInfo> list;
        if (!mChats.TryGetValue(channel, out list))
        {
            return new List<ChatInfo>();
        }
        // Callers get copies, so changing them never alters the stored lines; an unknown channel
        // gives an empty list.
        return new List<ChatInfo>(list);
    }

    public List<string> GetSystemInfo()
    {
        return new List<string>(mSystemInfo);
    }

    private void SelectChannel(Channel channel)
    {
        mChannel = channel;
        mNew.Remove(channel);
        ui.sprite_1.gameObject.SetActive(channel == Channel.World);
        ui.sprite_2.gameObject.SetActive(channel == Channel.Union);
        ui.sprite_3.gameObject.SetActive(channel == Channel.Private);
        ui.sprite_4.gameObject.SetActive(channel == Channel.System);
        ui.pgo_channel_world.SetActive(channel == Channel.World || channel == Channel.Union);
        ui.pgo_channel_private.SetActive(channel == Channel.Private);
        if (channel == Channel.Private)
        {
            // Opening private chat zeroes the player's private message counter, which needs
            // userinfo to be set.
            GameRuntimeData.userinfo.private_chat_msg = 0;
        }
        UpdateHints();
        UpdateList();
    }

    private void UpdateHints()
    {
        ui.sprite_hint1.gameObject.SetActive(mNew.Contains(Channel.World) || mNew.Contains(Channel.Union));
        ui.sprite_hint3.gameObject.SetActive(mNew.Contains(Channel.Private));
        ui.sprite_hint4.gameObject.SetActive(mNew.Contains(Channel.System));
    }

    private void UpdateList()
    {
        Transform grid = ui.grid_chat.transform;
        for (int i = grid.childCount - 1; i >= 0; i--)
        {
            Destroy(grid.GetChild(i).gameObject);
        }
        long me = GameRuntimeData.userinfo.id;
        foreach (ChatInfo info in mChats[mChannel])
        {
            GameObject prefab = info.user_id == me ? ui.widget_chatlistitem_2 : ui.widget_chatlistitem_1;
            GameObject line = NGUITools.AddChild(ui.grid_chat.gameObject, prefab);
            line.SetActive(true);
            ChatItem.Get(line).Init(info);
        }
        ui.grid_chat.repositionNow = true;
        ui.label_count.text = mChats[mChannel].Count.ToString();
    }

    private void OnChats(GetPublicChatResponse response)
    {
        // Any reply, to a poll or to a send, frees polling and cancels the pending EndPoll, so the
        // next poll counts from now.
        mPolling = false;
        CancelInvoke("EndPoll");
        if (response == null || response.chat_info == null)
        {
            return;
        }
        foreach (ChatInfo info in response.chat_info)
        {
            Add(info);
        }
        SaveForMarquee();
    }

    private void Add(ChatInfo info)
    {
        // Types outside World to System have no list and are dropped before mLastTime moves, so
        // they never advance the poll point.
        Channel channel = (Channel)info.type;
        List<ChatInfo> list;
        if (!mChats.TryGetValue(channel, out list))
        {
            return;
        }
        if (info.time > mLastTime)
        {
            mLastTime = info.time;
        }
        // No duplicate check is made, so a line received twice is stored twice.
        list.Add(info);
        if (list.Count > MaxLines)
        {
            list.RemoveAt(0);
        }
        // A line for a hidden window or for another channel marks that channel as new; a line for
        // the channel on screen is drawn at once.
        if (!isShow || channel != mChannel)
        {
            mNew.Add(channel);
        }
        if (ui != null)
        {
            UpdateHints();
            if (isShow && channel == mChannel)
            {
                UpdateList();
            }
        }
    }

    /// <summary>
    /// The marquee reads world and private chat from the user settings, newest first.
    /// </summary>
    private void SaveForMarquee()
    {
        GetPublicChatResponse world = new GetPublicChatResponse();
        world.chat_info.AddRange(mChats[Channel.World]);
        // Lists are appended in arrival order with the oldest first, so reversing the copies puts
        // the newest first; the stored lists themselves are not reversed.
        world.chat_info.Reverse();
        GetPrivateChatResponse personal = new GetPrivateChatResponse();
        personal.chat_info.AddRange(mChats[Channel.Private]);
        personal.chat_info.Reverse();
        // Only world and private lines are saved, and this runs after every non-null reply, even
        // one with no lines.
        UserSetting setting = UserSetting.getCurUserSetting();
        setting.setAttr("worldchat", GenericHelper.ProtoToString(world), string.Empty);
        setting.setAttr("privatechat", GenericHelper.ProtoToString(personal), string.Empty);
    }

    private void OnSendClick(GameObject go)
    {
        // Union shares the world input, and System never sends, so text typed there stays unsent.
        UIInput input = mChannel == Channel.Private ? ui.input_private : ui.input_world;
        string text = input.value;
        if (string.IsNullOrEmpty(text) || mChannel == Channel.System)
        {
            return;
        }
        // Without a recipient, a floating message is shown and the typed text stays in the field.
        if (mChannel == Channel.Private && mPrivateId == 0)
        {
            FloatTextBox.Create(StateManager.share.ngui_2d_root, MLString.chatstringprivate2);
            return;
        }
        input.value = string.Empty;
        Send(mChannel, text, mChannel == Channel.Private ? mPrivateId : 0);
    }

    private void OnEmoticonClick(GameObject go)
    {
        ui.pgo_emoticon.SetActive(!ui.pgo_emoticon.activeSelf);
    }

    private void Send(Channel channel, string content, long toUserId)
    {
        SendChatRequest request = new SendChatRequest();
        request.type = (int)channel;
        request.content = content;
        request.to_user_id = toUserId;
        // The reply is read as a GetPublicChatResponse and handed to OnChats, so lines the server
        // returns are stored like polled ones.
        WWWRequestHelper.SendRequest2<SendChatRequest, GetPublicChatResponse>(WWWURL.game_url + "Chat/sendChat", request, OnChats, false, true);
    }
}
