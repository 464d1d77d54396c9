/*
 * Polls chat panel channels, union mine notices and union history every three seconds into a
 * static queue of NGUI-formatted strings, then feeds them one at a time into a fixed set of labels
 * that slide upward by one line for each new entry. Most state is static (slots, queue, cutoff
 * times, slide state), so it survives a new Attach and is reset only when the user id changes or
 * more than three labels are requested. Attach runs Init, SetChatPanel must supply the panel
 * before the first poll, and OnUpdate, which Unity does not call by itself, drives both polling
 * and animation.
 */
using UnityEngine;
using System.Collections.Generic;
using Card2pb;

public class RealChatScroll : MonoBehaviour
{
    /// <summary>
    /// The component most recently passed through Attach; OnDestroy clears it.
    /// </summary>
    static RealChatScroll mShare = null;
    public static RealChatScroll Share
    {
        get
        {
            return mShare;
        }
    }

    /// <summary>
    /// Cutoff server times: chat entries at or before lasttime, and union history at or before
    /// lasttimeunion, are not queued.
    /// </summary>
    public static int lasttime = 0;
    public static int lasttimeunion = 0;
    /// <summary>
    /// Formatted lines waiting to be shown; UpdateUi takes them from the front.
    /// </summary>
    public static List<string> mChatStrs = new List<string>();

    /// <summary>
    /// One display slot: index is its rank from 1 to labelcount, with 1 the slot that receives the
    /// next line, and pos is its tracked local position.
    /// </summary>
    public class LabelUnit
    {
        public UILabel chatlabel;
        public string str;
        public int index;
        public Vector3 pos;
    }

    /// <summary>
    /// Slot i is bound to the label named Label_(labelcount - i).
    /// </summary>
    public static List<LabelUnit> lables = new List<LabelUnit>();

    public enum MoveState
    {
        none = 0,
        ready,
        move,
    }

    public static MoveState movestate = MoveState.none;
    /// <summary>
    /// Units left in the current slide, decreased by one each frame.
    /// </summary>
    public static float movedis = 0;

    public static long userid = 0;

    /// <summary>
    /// Number of slots, set by Attach and used by every slot loop.
    /// </summary>
    public static int labelcount = 3;

    ChatPanelNew mChatPanel = null;

    /// <summary>
    /// Marks the first poll, which widens the starting window when more than three labels are
    /// shown.
    /// </summary>
    bool first = true;

    /// <summary>
    /// Seconds until the next poll; starting at zero makes the first OnUpdate poll at once.
    /// </summary>
    float lastupdatetime = 0;

    /// <summary>
    /// An existing component on go is reused. labelcnt is stored statically, so it applies to every
    /// instance.
    /// </summary>
    public static RealChatScroll Attach(GameObject go, int labelcnt = 3)
    {
        RealChatScroll chat = go.GetComponent<RealChatScroll>();
        if (chat == null)
        {
            chat = go.AddComponent<RealChatScroll>();
        }
        labelcount = labelcnt;
        mShare = chat;
        chat.Init();
        return chat;
    }

    public void Init()
    {
        // Starting from the current server time means only messages that arrive after the first
        // attach are queued.
        if (lasttime == 0)
        {
            lasttime = GameRuntimeData.userinfo.now_server_time;
        }

        if (lasttimeunion == 0)
        {
            lasttimeunion = GameRuntimeData.userinfo.now_server_time;
        }

        bool bnew = false;
        if (lables.Count == 0)
        {
            bnew = true;
        }

        // A different logged-in user discards the slots and restarts both cutoffs and the slide.
        if (GameRuntimeData.userinfo.id != userid)
        {
            userid = GameRuntimeData.userinfo.id;
            if (lables.Count > 0)
            {
                lables.Clear();
                bnew = true;
            }
            lasttime = GameRuntimeData.userinfo.now_server_time;
            lasttimeunion = GameRuntimeData.userinfo.now_server_time;
            movestate = MoveState.none;
        }

        // The view stays hidden until a line is shown; a view with more than three labels is shown
        // at once and restarts its cutoffs and slide.
        gameObject.SetActive(false);
        if (labelcount > 3)
        {
            gameObject.SetActive(true);
            bnew = true;
            lasttime = GameRuntimeData.userinfo.now_server_time;
            lasttimeunion = GameRuntimeData.userinfo.now_server_time;
            movestate = MoveState.none;
        }

        // bnew is forced true here, so labelcount new slots are appended on every Init and the
        // restore branch below does not run; the loops that follow touch only the first labelcount
        // entries.
        bnew = true;
        if (bnew == true)
        {
            for (int i = 0; i < labelcount; i++)
            {
                LabelUnit lbnew = new LabelUnit();
                lbnew.str = string.Empty;
                lables.Add(lbnew);
            }            
        }


        for (int i = 0; i < labelcount; i++)
        {
            // With labelcount 3, slot 0 binds Label_3, slot 1 Label_2 and slot 2 Label_1; slot 0's
            // position becomes startpos.
            lables[i].chatlabel = GenericHelper.FindChildWidgetByName<UILabel>(gameObject, "Label_" + (labelcount - i), true );
            lables[i].chatlabel.gameObject.SetActive(false);
        }
        startpos = lables[0].chatlabel.gameObject.transform.localPosition;

        if (bnew == true)
        {
            for (int i = 0; i < labelcount; i++)
            {
                // Slot 0 gets index 1, so Label_N receives the first line.
                lables[i].index = i + 1;
                lables[i].pos = lables[i].chatlabel.gameObject.transform.localPosition;
            }
        }
        else
        {
            for (int i = 0; i < labelcount; i++)
            {
                lables[i].chatlabel.gameObject.transform.localPosition = new Vector3(lables[i].pos.x, lables[i].pos.y, lables[i].pos.z);
                if (lables[i].str != string.Empty)
                {
                    lables[i].chatlabel.text = TStateChatNoticeNew.onNoticeChange(lables[i].str);
                    lables[i].chatlabel.gameObject.SetActive(true);
                    gameObject.SetActive(true);
                }
            }
        }
    }

    public void SetChatPanel(ChatPanelNew p)
    {
        mChatPanel = p;
    }

    public void OnUpdate()
    {
        // Polls only when the queue is empty, so lines already queued are not cleared before they
        // are shown.
        lastupdatetime -= Time.deltaTime;

        if (lastupdatetime < 0 && mChatStrs.Count==0 )
        {
            lastupdatetime = 3;
            UpdateData();
        }

        UpdateUi();
    }

    void UpdateUi()
    {
        switch (movestate)
        {
            case MoveState.ready:
                // The slide distance is the height of the slot just filled, with a floor of 34; if
                // that object has no UILabel the slide is skipped.
                for (int i = 0; i < labelcount; i++)
                {
                    if (lables[i].index == 1)
                    {
                        UILabel l = lables[i].chatlabel.GetComponent<UILabel>();
                        if (l!=null)
                        {
                            movedis = l.localSize.y;
                            if (movedis<34)
                            {
                                movedis = 34;
                            }

                            movestate = MoveState.move;
                        }
                        else
                        {
                            movestate = MoveState.none;
                        }
                        break;
                    }
                }
                break;
            case MoveState.move:
                for (int i = 0; i < labelcount; i++)
                {
                    // Every slot moves up one unit per frame, so a 50-unit label takes 50 frames
                    // whatever the frame time.
                    lables[i].pos.y = lables[i].pos.y + 1; 
                    lables[i].chatlabel.gameObject.transform.localPosition = new Vector3(lables[i].pos.x, lables[i].pos.y, lables[i].pos.z);
                }
                movedis--;
                if (movedis <= 0)
                {
                    movedis = 0;
                    movestate = MoveState.none;

                    // After a slide, each index goes up by one; the slot that passes labelcount
                    // becomes index 1, is hidden, and returns to startpos to take the next line.
                    // Example with 3 slots: indices 1, 2, 3 become 2, 3, 1.
                    for (int i = 0; i < labelcount; i++)
                    {
                        lables[i].index++;
                        if (lables[i].index == labelcount+1)
                        {
                            lables[i].index = 1;
                            lables[i].chatlabel.gameObject.SetActive(false);
                            lables[i].pos = new Vector3(startpos.x, startpos.y, startpos.z);
                            lables[i].chatlabel.gameObject.transform.localPosition = new Vector3(lables[i].pos.x, lables[i].pos.y, lables[i].pos.z);
                        }
                    }
                }
                break;
            default:
                break;
        }


        if (movestate != MoveState.none)
        {
            return;
        }
        // Shown lines are at least one second apart, and this countdown runs only while no slide
        // is under way.
        showtime -= Time.deltaTime;
        if (showtime > 0)
        {
            return;
        }

        if (mChatStrs.Count > 0)
        {
            string s = mChatStrs[0];
            mChatStrs.RemoveAt(0);
            // The next queued line goes into the index-1 slot, which starts the ready and move
            // cycle.
            for (int i = 0; i < labelcount; i++)
            {
                if (lables[i].index == 1)
                {
                    lables[i].str = s;
                    lables[i].chatlabel.text = TStateChatNoticeNew.onNoticeChange(lables[i].str);
                    lables[i].chatlabel.gameObject.SetActive(true);
                    gameObject.SetActive(true);
                    movestate = MoveState.ready;
                    break;
                }
            }
            showtime = 1f;
        }
    }

    void UpdateData()
    {
        // mChatPanel must be set first. Each list is sorted in place below; rlist refers to
        // UnionMine's own notice list, so that list's order changes as well.
        List<string> sysInfo = mChatPanel.GetSystemInfo();
        List<ChatInfo> mainChatInfos = mChatPanel.GetChatInfos(ChatPanelNew.Channel.World);
        List<ChatInfo> unionChatInfos = mChatPanel.GetChatInfos(ChatPanelNew.Channel.Union);
        List<ChatInfo> privateChatInfos = mChatPanel.GetChatInfos(ChatPanelNew.Channel.Private);
        List<ChatInfo> systemChatInfos = mChatPanel.GetChatInfos(ChatPanelNew.Channel.System);
        List<UnionwareventStr> eventlist = new List<UnionwareventStr>();
        UnionMineCarEndNotice mycarendnotice = new UnionMineCarEndNotice(0, string.Empty);
        List<UnionMineNotice> rlist = new List<UnionMineNotice>();
        rlist.Clear();
        eventlist.Clear();
        if (StateUnionBattleMain.share != null)
        {
            eventlist.AddRange(StateUnionBattleMain.share.playereventlist);
        }
        if (UnionMine.share != null && UnionMine.share.Currentnotice.time != 0)
        {
            mycarendnotice = UnionMine.share.Currentnotice;
        }
        if (UnionMine.share != null && UnionMine.share.noticelist != null && UnionMine.share.noticelist.Count > 0)
        {
            rlist = UnionMine.share.noticelist;
        }

        mChatStrs.Clear();
        List<ChatInfo> infos = new List<ChatInfo>();
        // newtime gathers the latest time seen in this poll and becomes lasttime at the end. Each
        // channel filters against the old lasttime, not newtime, so one channel's entries do not
        // hide another's.
        int newtime = lasttime;
        if (labelcount > 3)
        {
            if (first == true)
            {
                // On the first poll of a view with more than three labels, newtime starts 14600
                // below lasttime. If nothing newer arrives, lasttime drops by that amount and the
                // next poll queues entries from the wider window; for example 100000 becomes
                // 85400.
                newtime = lasttime - 14600;
                
            }
            first = false;
        }
        if (privateChatInfos.Count > 0)
        {
            // Ascending time order, so older private lines are queued first.
            privateChatInfos.Sort(delegate (ChatInfo x, ChatInfo y)
            {
                return x.time.CompareTo(y.time);
            });
            infos.Clear();
            foreach (ChatInfo c in privateChatInfos)
            {
                if (c.time > lasttime)
                {
                    infos.Add(c);
                }
            }
            foreach (ChatInfo c in infos)
            {
                if (c.time > newtime)
                {
                    newtime = c.time;
                }
                // The square-bracket tags are NGUI colour markup: the channel tag, then the sender
                // name, then the content.
                string str = "[ff00ff]【" + MLString.privatechat + "】[-][0096ff]" + c.nickname + "：[-]" + c.content;
                mChatStrs.Add(str);
            }
        }
        if (unionChatInfos.Count > 0)
        {
            unionChatInfos.Sort(delegate (ChatInfo x, ChatInfo y)
            {
                return x.time.CompareTo(y.time);
            });
            infos.Clear();
            foreach (ChatInfo chatInfo in unionChatInfos)
            {
                if (chatInfo.time > lasttime)
                {
                    infos.Add(chatInfo);
                }
            }

            foreach (ChatInfo chatInfo in infos)
            {
                if (chatInfo.time > newtime)
                {
                    newtime = chatInfo.time;
                }
                string str = "[00ff00]【" + MLString.UnionShopText + "】[-]" + chatInfo.content;
                mChatStrs.Add(str);
            }
        }
        if (rlist.Count > 0)
        {
            rlist.Sort(delegate (UnionMineNotice x, UnionMineNotice y)
            {
                return x.time.CompareTo(y.time);
            });
            infos.Clear();
            foreach (UnionMineNotice chatInfo in rlist)
            {
                if (chatInfo.time > lasttime)
                {
                    // Like the other channels, newtime only moves forward to a later mine notice.
                    if (chatInfo.time > newtime)
                    {
                        newtime = chatInfo.time;
                    }
                    mChatStrs.Add(chatInfo.str);
                }
            }
        }
        if (systemChatInfos.Count > 0)
        {
            systemChatInfos.Sort(delegate (ChatInfo x, ChatInfo y)
            {
                return x.time.CompareTo(y.time);
            });
            infos.Clear();
            foreach (ChatInfo chatInfo in systemChatInfos)
            {
                if (chatInfo.time > lasttime)
                {
                    infos.Add(chatInfo);
                }
            }
            foreach (ChatInfo chatInfo in infos)
            {
                if (chatInfo.time > newtime)
                {
                    newtime = chatInfo.time;
                }
                string str = "[ffffff]【" + MLString.Text00536 + "】[-]：" + chatInfo.content;
                mChatStrs.Add(str);
            }
        }

        // Despite its name, newSys is false when the system list differs from the last poll, and
        // then only the lines added since that poll are queued.
        bool newSys = true;
        if ( sysInfo!=null && presysinfo != null )
        {
            if ( sysInfo.Count != presysinfo.Count )
            {
                newSys = false;
            }
            else
            for (int i = 0; i < sysInfo.Count; i++)
            {
                if ( sysInfo[i] != presysinfo[i] )
                {
                    newSys = false;
                    break;
                }
            }
        }

        if (newSys==false)
        for (int i = presysinfo.Count; i < sysInfo.Count; i++)
        {
            string s = "[ffffff]【" + MLString.Text00536 + "】：" + sysInfo[i];
            mChatStrs.Add(s);
        }
        presysinfo = sysInfo;
        if (mainChatInfos.Count > 0)
        {
            // World chat is sorted newest first, unlike the other channels, so its new lines are
            // queued in descending time order.
            mainChatInfos.Sort(delegate (ChatInfo x, ChatInfo y)
            {
                return y.time.CompareTo(x.time);
            });
            infos.Clear();
            foreach (ChatInfo chatInfo in mainChatInfos)
            {
                if (chatInfo.time > lasttime)
                {
                    infos.Add(chatInfo);
                }
            }
            foreach (ChatInfo chatInfo in infos)
            {
                if (chatInfo.time > newtime)
                {
                    newtime = chatInfo.time;
                }
                string str = "[ff8000]【" + MLString.worldchat + "】[-][0096ff]" + chatInfo.nickname + "：[-]" + chatInfo.content;
                // Entries with user_id 0 are shown as system text, with their content passed
                // through onNoticeChange.
                if (chatInfo.user_id == 0)
                {
                    str = "[ff8000]【" + MLString.worldchat + "】[-][ffffff]" + MLString.Text00536 + "：" + TStateChatNoticeNew.onNoticeChange(chatInfo.content);
                }
                mChatStrs.Add(str);
            }
        }

        if (mycarendnotice.time != 0)
        {
            // The mine-car notice raises newtime only if later and is then cleared on UnionMine so
            // it is queued only once.
            if (mycarendnotice.time > newtime)
            {
                newtime = mycarendnotice.time;
            }
            mChatStrs.Add(mycarendnotice.str);
            UnionMine.share.Currentnotice.time = 0;
        }

        // Union history is read only when sociaty_id is above zero. It is sorted newest first and
        // filtered by its own cutoff, lasttimeunion.
        if (GameRuntimeData.GameUserInfo.userInfo.sociaty_id > 0)
        {
            Dictionary<int, UserSociatyHistory> history = GameRuntimeData.GameUserInfo.userSociatyHistory;

            List<UserSociatyHistory> mylist = new List<UserSociatyHistory>();
            foreach (var kv in history)
            {
                mylist.Add(kv.Value);
            }
            mylist.Sort(delegate (UserSociatyHistory x, UserSociatyHistory y)
            {
                return y.time.CompareTo(x.time);
            });

            int newtimeunion = lasttimeunion;
            for (int i=0;i< mylist.Count;i++)
            {
                if (mylist[i].time <= lasttimeunion)
                {
                    continue;
                }

                if ( mylist[i].time > newtimeunion)
                {
                    newtimeunion = mylist[i].time;
                }

                string str = "[00ff00]【" + MLString.UnionShopText + "】[-]" + mylist[i].content;
                mChatStrs.Add(str);
            }
            mylist.Clear();
            mylist = null;

            lasttimeunion = newtimeunion;
        }

        infos.Clear();
        infos = null;

        // Raising the cutoff to the latest time seen keeps these entries from being queued again
        // on the next poll.
        lasttime = newtime;
    }
    /// <summary>
    /// Seconds left before the next queued line may be shown.
    /// </summary>
    float showtime = 0;
    /// <summary>
    /// Local position of slot 0's label at Init, where recycled slots return.
    /// </summary>
    Vector3 startpos;
    /// <summary>
    /// The system info list from the previous poll, compared by count and by item.
    /// </summary>
    List<string> presysinfo = null;


    public void Show()
    {
        gameObject.SetActive(true);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Only the shared reference is cleared; the static queue, slots and cutoffs stay for the next
    /// Attach.
    /// </summary>
    public void OnDestroy()
    {
        mShare = null;
    }

}
