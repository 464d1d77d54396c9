/*
 * 联盟战主界面状态机
 * */

using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Card2pb;

/// <summary>
/// Runs the union-war main screen as a scene state. Every plusDelta seconds it rebuilds a text feed
/// from the battle events held in GameRuntimeData and refreshes the personal stats, the event list
/// and the morale bar. bluesociaty is always the player's own union and redsociaty is the opponent;
/// DecideBlueOrRed sets them, and GetEvent's side tests compare each event against them. Two
/// buttons check the scene's battleState and then hand control to one of two child states: the
/// battle state, after a short effect, or the monster state. OnEnter must run CreateUI before
/// InitUI, because InitUI and every refresh method read the ui component.
/// </summary>
public class StateUnionBattleMain : SceneState
{
    /// <summary>
    /// Child state created in AddStates; ToUnionWarBattle enters it once the fight effect in
    /// OnFightAnimation has finished.
    /// </summary>
    protected StateUnionWarBattle mStateUnionWarBattle;			// 联盟战状态

    /// <summary>
    /// Child state created in AddStates; ToUnionWarMoster enters it after OnBtnFightDragon's checks
    /// pass.
    /// </summary>
    protected StateUnionWarMoster mStateUnionWarMoster;            // 联盟战野怪

    /// <summary>
    /// Seconds added up since the last periodic refresh; OnUpdate sets it back to 0 each time it
    /// passes plusDelta.
    /// </summary>
    private float timedelay = 0;
    /// <summary>
    /// Refresh interval in seconds. The refresh fires on the first frame where timedelay is
    /// strictly greater than this value.
    /// </summary>
    public float plusDelta = 5;
    /// <summary>
    /// Own union once DecideBlueOrRed has run. The empty initial objects mean member reads made
    /// before that find an object rather than null.
    /// </summary>
    public Card2pb.UserSociatyBattleMySociaty bluesociaty = new UserSociatyBattleMySociaty();
    public Card2pb.UserSociatyBattleMySociaty redsociaty = new UserSociatyBattleMySociaty();

    /// <summary>
    /// Opponent's full info. GetNickName searches its lineup, and InitUI replaces a null value from
    /// the server with an empty object.
    /// </summary>
    public Card2pb.SociatyBattleSociatyInfo opponentsocialinfo = new SociatyBattleSociatyInfo();
    /// <summary>
    /// Own union's full info; GetNickName searches its lineup before the opponent's.
    /// </summary>
    private Card2pb.SociatyBattleSociatyInfo mysocialinfo = new SociatyBattleSociatyInfo();
    private List<UnionwarKillingStr> munionwarbluekillingstrlist = new List<UnionwarKillingStr>();
    private List<UnionwarKillingStr> munionwarredkillingstrlist = new List<UnionwarKillingStr>();
    private Dictionary<string, int> PlayerKillingRankDic = new Dictionary<string, int>();
    /// <summary>
    /// Feed entries that GetEvent rebuilds from scratch on each call; UpdateEventPanel merges them
    /// with union chat.
    /// </summary>
    public List<UnionwareventStr> playereventlist = new List<UnionwareventStr>();
    public List<UnionwareventStr> playereventstrlist = new List<UnionwareventStr>();
    /// <summary>
    /// Feed entries whose attacker or target is the local user, rebuilt on each GetEvent call.
    /// </summary>
    private List<UnionwareventStr> myereventlist = new List<UnionwareventStr>();
    /// <summary>
    /// Events processed so far in the current GetEvent pass, so the streak scan inside the loop
    /// sees only the current event and those before it.
    /// </summary>
    private List<UserSociatyBattleEvent> musersociatybattleevent = new List<UserSociatyBattleEvent>();
    /// <summary>
    /// Attacker id of each event that passes the feed filter in GetEvent, one entry per event, so
    /// ids can repeat.
    /// </summary>
    private List<long> from_uid_list = new List<long>();
    /// <summary>
    /// to_uid of each player fight (enemy_id 0) that the local user won. GetEvent rebuilds it, and
    /// a target beaten twice appears twice.
    /// </summary>
    public List<long> alreadyfightidlist = new List<long>();
    /// <summary>
    /// Last winning_streak of 1 or more seen on a feed event by the local user. GetEvent does not
    /// reset it, so it keeps its old value when no such event exists.
    /// </summary>
    private int mykillstraight = 0;
    /// <summary>
    /// Player fights won by the local user; set to 0 at the start of each GetEvent. It gates
    /// whether the rank is shown.
    /// </summary>
    private int mykillnum = 0;
    private int mykillrank = 0;
    private UIProgressBar CourageSlider;
    private List<UnionwarKillingEventItem> unionwarkillingrankbluelist = new List<UnionwarKillingEventItem>();
    private List<GameObject> killingblueobjlist = new List<GameObject>();
    private List<UnionwarKillingEventItem> unionwarkillingrankredlist = new List<UnionwarKillingEventItem>();
    private List<GameObject> killingredobjlist = new List<GameObject>();

    private List<GameObject> eventitemlist = new List<GameObject>();
    private List<GameObject> myeventitemlist = new List<GameObject>();
    private List<UnionwarEvent> unionwarlist = new List<UnionwarEvent>();
    private List<UnionwarEvent> unionwarmylist = new List<UnionwarEvent>();
    private GameObject mShow2Scorering2Fx;

    /// <summary>
    /// Set by big-dragon events in GetEvent according to the current scene state, and cleared by
    /// events with any other enemy id.
    /// </summary>
    private bool IsBaronAppear = false;
    private bool IsDragonAppear = false;
    /// <summary>
    /// Starts at 3; OnBtnFightDragon sets it to 4 when the big dragon is alive.
    /// </summary>
    public int mline = 3;

    /// <summary>
    /// Shared comparer created on first use in UpdateEventPanel. It compares y against x, so lists
    /// sort newest first by mtime.
    /// </summary>
    private static System.Comparison<UnionwareventStr> dis;

	//===============
	// 宣告區
	//===============
	protected static StateUnionBattleMain mShare;
	/// <summary>
	/// Component fetched in CreateUI. OnLeave sets it to null, so the update methods must not run
	/// after leaving.
	/// </summary>
	protected ui_union_war_main ui;
	//===============
	// 函式区
	//===============
	public StateUnionBattleMain() { }
	//		静态属性
	public static StateUnionBattleMain share
	{
		// Instance whose OnEnter ran most recently; null until the first entry.
		get { return mShare; }
	}


	//		状态机继承的函数
	public override void OnEnter()    // 设置 event 监听
	{
		// Assigned before CreateUI and InitUI so that code reached from them can already use
		// share.
		mShare = this;

		// Order matters: the UI must exist before InitUI reads it, and AddStates creates the child
		// states before any button can switch to them.
		CreateUI();
		AddStates();
		InitUI();
	}

	public override void OnLeave()    // 设置 event 不监听
	{
		base.OnLeave();
		// Only the UI reference is dropped; share still points to this instance.
		ui = null;
	}

	public override void OnUpdate() // 每帧更新
	{
		// Forwards the frame to the active child state, if there is one; the periodic refresh
		// below runs even while a child is active.
		if (current) current.OnUpdate();

		// Time beyond plusDelta is thrown away when timedelay is reset. With plusDelta 5 and
		// frames of 0.4 s, for example, the refresh fires at 5.2 s and the count starts again from
		// 0.
		timedelay += Time.deltaTime;
		if (timedelay > plusDelta)
		{

			timedelay = 0;
			// Must come first: UpdateMyInfoPanel reads mykillnum and UpdateEventPanel reads
			// playereventlist, and GetEvent rebuilds both.
			GetEvent();
			UpdateMyInfoPanel();
			UpdateEventPanel();
			// UpdateTopBarSlider calls DecideBlueOrRed again, so the morale numbers come from the
			// latest userSociatyBattle data.
			UpdateTopBarSlider();
		}
		
	}
	


	//		私有的
	//		状态转换
	protected void ToState()
	{ 	ChangeState(null, true, null, false); }

    /// <summary>
    /// Copies the own union and the opponent from userSociatyBattle into blue and red. When that
    /// data or mySociaty is null, the previous values are kept.
    /// </summary>
    void DecideBlueOrRed()
    {
        if (GameRuntimeData.GameUserInfo.userSociatyBattle == null)
            return;
        if (GameRuntimeData.GameUserInfo.userSociatyBattle.mySociaty == null)
            return;

        bluesociaty = GameRuntimeData.GameUserInfo.userSociatyBattle.mySociaty;
        redsociaty =  GameRuntimeData.GameUserInfo.userSociatyBattle.opponentSociaty;
    }

    /// <summary>
    /// Rebuilds every per-event collection from userSociatyBattle.events in server order, so
    /// repeated calls do not pile up entries. Each event can add several feed lines: the plain
    /// fight line, a streak announcement, a union streak line, a bomb line, a streak-ended line and
    /// dragon lines.
    /// </summary>
    void GetEvent()
    {
        alreadyfightidlist.Clear();
        musersociatybattleevent.Clear();
        PlayerKillingRankDic.Clear();
        playereventlist.Clear();
        myereventlist.Clear();
        from_uid_list.Clear();
        mykillnum = 0;
        foreach (UserSociatyBattleEvent eve in GameRuntimeData.GameUserInfo.userSociatyBattle.events)
        {
            musersociatybattleevent.Add(eve);
            string tempBlueName = string.Empty;
            string tempRedName = string.Empty;
            string temp_from_userName = string.Empty;
            string temp_to_userName = string.Empty;
            string content = string.Empty;
            // A kill counts only when the local user attacked, won, and fought a player; a nonzero
            // enemy_id marks a dragon or monster fight.
            if (eve.from_uid == GameRuntimeData.GameUserInfo.userInfo.id && eve.is_win == 1 && eve.enemy_id == 0)
            {
                alreadyfightidlist.Add(eve.to_uid);
                mykillnum++;
            }
            // An attacker whose union matches blue's opponent fields belongs to red, so
            // tempBlueName ends up holding the attacker's union name. An event that matches
            // neither side leaves both names empty.
            if (eve.from_sociaty_id == bluesociaty.opponent && eve.from_sociaty_area == bluesociaty.opponentArea)
            {
				tempBlueName = redsociaty.sociatyName;
                tempRedName = bluesociaty.sociatyName;
            }
            else if (eve.from_sociaty_id == redsociaty.opponent && eve.from_sociaty_area == redsociaty.opponentArea)
            {
                tempBlueName = bluesociaty.sociatyName;
                tempRedName = redsociaty.sociatyName;
            }

            // GetNickName returns an empty string for ids found in neither lineup, and the filter
            // below then keeps the event out of the plain feed.
            temp_from_userName = GetNickName(eve.from_uid);
            temp_to_userName = GetNickName(eve.to_uid);
            // Picks red or blue wording for a plain fight by the attacker's side. Bomb fights get
            // no text here; the use_bomb block below formats them.
            if (eve.from_sociaty_id == bluesociaty.opponent && eve.from_sociaty_area == bluesociaty.opponentArea)
            {
                if (eve.use_bomb > 0)
                {
                }
                else
                {
					content = string.Format(MLString.UnionWarredplayerevent, temp_from_userName, temp_to_userName);
					// Every feed line except the boss-ran-away text goes through the
					// TextSHIJIANUnionwarEvent template as its last step.
					content = string.Format (MLString.TextSHIJIANUnionwarEvent, content);
                }

            }
            else if (eve.from_sociaty_id == redsociaty.opponent && eve.from_sociaty_area == redsociaty.opponentArea)
            {
                if (eve.use_bomb > 0)
                {
                }
                else
                {
					content = string.Format(MLString.UnionWarblueplayerevent, temp_from_userName, temp_to_userName);
					content = string.Format (MLString.TextSHIJIANUnionwarEvent, content);
                }

            }

            // Feed filter: both nicknames known, the attack won, and no bomb used. Only these
            // events get the plain line, a streak announcement and a from_uid_list entry.
            if (temp_from_userName.CompareTo(string.Empty) != 0 && temp_to_userName.CompareTo(string.Empty) != 0
                && eve.is_win == 1 && eve.use_bomb == 0)
            {
                UnionwareventStr myeventstr = new UnionwareventStr(eve.time, content);
                playereventlist.Add(myeventstr);
                if (eve.from_uid == GameRuntimeData.userinfo.id || eve.to_uid == GameRuntimeData.userinfo.id)
                {
                    myeventstr = new UnionwareventStr(eve.time, content);
                    myereventlist.Add(myeventstr);
                }
                // Scans this attacker's events up to the current one; a win increments
                // temp_killstraight and a loss sets it to 0. For win, win, loss, win it ends at 1.
                // Each win adds the current event's to_uid.
                List<long> temp_from_uid_list = new List<long>();
                int temp_killstraight = 0;
                foreach (UserSociatyBattleEvent eve_temp in musersociatybattleevent)
                {
                    if (eve_temp.from_uid == eve.from_uid)
                    {
                        if (eve_temp.is_win == 1)
                        {
                            if (temp_from_uid_list.Count > 0 && !temp_from_uid_list.Contains(eve.to_uid))
                            {
                                temp_from_uid_list.Add(eve.to_uid);
                            }
                            else
                            {
                                temp_from_uid_list.Add(eve.to_uid);
                            }
                            temp_killstraight++;
                        }
                        else
                        {
                            temp_killstraight = 0;
                        }
                    }
                }
                // Keeps the local user's own streak from the latest of their feed events.
                if (eve.winning_streak >= 1 && eve.from_uid == GameRuntimeData.userinfo.id)  //我自己的
                {
                    mykillstraight = eve.winning_streak;
                }

                // Streaks 2, 3, 4 and 5 each have their own announcement, and 6 or more share one;
                // a streak of 0 or 1 adds none. Red wording is the default and is swapped for blue
                // wording only when the attacker matches red's opponent fields.
                if (eve.winning_streak == 2)
                {
                    string Content = string.Format(MLString.UnionWarredDoubleKill, temp_from_userName);
                    if (eve.from_sociaty_id == bluesociaty.opponent && eve.from_sociaty_area == bluesociaty.opponentArea)
                    {
                        Content = string.Format(MLString.UnionWarredDoubleKill, temp_from_userName);
                    }
                    else if (eve.from_sociaty_id == redsociaty.opponent && eve.from_sociaty_area == redsociaty.opponentArea)
                    {
                        Content = string.Format(MLString.UnionWarblueDoubleKill, temp_from_userName);
                    }
                    Content = string.Format(MLString.TextSHIJIANUnionwarEvent, Content);
                    UnionwareventStr unionwarstr = new UnionwareventStr(eve.time, Content);
                    playereventlist.Add(unionwarstr);
                }
                else if (eve.winning_streak == 3)
                {
                    string Content = string.Format(MLString.UnionWarredtribleKill, temp_from_userName);
                    if (eve.from_sociaty_id == bluesociaty.opponent && eve.from_sociaty_area == bluesociaty.opponentArea)
                    {
                        Content = string.Format(MLString.UnionWarredtribleKill, temp_from_userName);
                    }
                    else if (eve.from_sociaty_id == redsociaty.opponent && eve.from_sociaty_area == redsociaty.opponentArea)
                    {
                        Content = string.Format(MLString.UnionWarbluetribleKill, temp_from_userName);
                    }
                    Content = string.Format(MLString.TextSHIJIANUnionwarEvent, Content);
                    UnionwareventStr unionwarstr = new UnionwareventStr(eve.time, Content);
                    playereventlist.Add(unionwarstr);
                }
                else if (eve.winning_streak == 4)
                {
                    string Content = string.Format(MLString.UnionWarredQuatraKill, temp_from_userName);
                    if (eve.from_sociaty_id == bluesociaty.opponent && eve.from_sociaty_area == bluesociaty.opponentArea)
                    {
                        Content = string.Format(MLString.UnionWarredQuatraKill, temp_from_userName);
                    }
                    else if (eve.from_sociaty_id == redsociaty.opponent && eve.from_sociaty_area == redsociaty.opponentArea)
                    {
                        Content = string.Format(MLString.UnionWarblueQuatraKill, temp_from_userName);
                    }
                    Content = string.Format(MLString.TextSHIJIANUnionwarEvent, Content);
                    UnionwareventStr unionwarstr = new UnionwareventStr(eve.time, Content);
                    playereventlist.Add(unionwarstr);
                }
                else if (eve.winning_streak == 5)
                {
                    string Content = string.Format(MLString.UnionWarredPentaKill, temp_from_userName);
                    if (eve.from_sociaty_id == bluesociaty.opponent && eve.from_sociaty_area == bluesociaty.opponentArea)
                    {
                        Content = string.Format(MLString.UnionWarredPentaKill, temp_from_userName);
                    }
                    else if (eve.from_sociaty_id == redsociaty.opponent && eve.from_sociaty_area == redsociaty.opponentArea)
                    {
                        Content = string.Format(MLString.UnionWarbluePentaKill, temp_from_userName);
                    }
                    Content = string.Format(MLString.TextSHIJIANUnionwarEvent, Content);
                    UnionwareventStr unionwarstr = new UnionwareventStr(eve.time, Content);
                    playereventlist.Add(unionwarstr);
                }
                else if (eve.winning_streak >= 6)
                {
                    string Content = string.Format(MLString.UnionWarredHollyshit, temp_from_userName);
                    if (eve.from_sociaty_id == bluesociaty.opponent && eve.from_sociaty_area == bluesociaty.opponentArea)
                    {
                        Content = string.Format(MLString.UnionWarredHollyshit, temp_from_userName);
                    }
                    else if (eve.from_sociaty_id == redsociaty.opponent && eve.from_sociaty_area == redsociaty.opponentArea)
                    {
                        Content = string.Format(MLString.UnionWarblueHollyshit, temp_from_userName);
                    }
                    Content = string.Format(MLString.TextSHIJIANUnionwarEvent, Content);
                    UnionwareventStr unionwarstr = new UnionwareventStr(eve.time, Content);
                    playereventlist.Add(unionwarstr);
                }

                from_uid_list.Add(eve.from_uid);
            }
            // Runs outside the feed filter, so any event with a streak of 2 or more adds this
            // union-level line, even a loss or one with unknown names. A feed event with streak 3
            // therefore gives both the triple-kill line and this one.
            if (eve.winning_streak >= 2)
            {
                // The default uses tempBlueName, the attacker's union name found above, which is
                // empty when the event matched neither side.
                string killingblue = string.Format(MLString.TextBlueGonghuiXliansha, tempBlueName, temp_from_userName, eve.winning_streak);
                if (eve.from_sociaty_id == bluesociaty.opponent && eve.from_sociaty_area == bluesociaty.opponentArea)
                {
                    killingblue = string.Format(MLString.TextRedGonghuiXliansha, redsociaty.sociatyName, temp_from_userName, eve.winning_streak);
                }
                else if (eve.from_sociaty_id == redsociaty.opponent && eve.from_sociaty_area == redsociaty.opponentArea)
                {
                    killingblue = string.Format(MLString.TextBlueGonghuiXliansha, bluesociaty.sociatyName, temp_from_userName, eve.winning_streak);
                }
                killingblue = string.Format(MLString.TextSHIJIANUnionwarEvent, killingblue);
                UnionwareventStr unionwarkillingblue = new UnionwareventStr(eve.time, killingblue);
                playereventlist.Add(unionwarkillingblue);
            }

            // Bomb events are listed whatever the result or nicknames. If the side matches neither
            // union, content stays empty for a bomb event and only the template text is added.
            if (eve.use_bomb > 0)
            {
                if (eve.from_sociaty_id == bluesociaty.opponent && eve.from_sociaty_area == bluesociaty.opponentArea)
                {
                    content = string.Format(MLString.UnionWarredplayereventBomb, temp_from_userName, temp_to_userName);
                }
                else if (eve.from_sociaty_id == redsociaty.opponent && eve.from_sociaty_area == redsociaty.opponentArea)
                {
                    content = string.Format(MLString.UnionWarblueplayereventBomb, temp_from_userName, temp_to_userName);
                }
                content = string.Format(MLString.TextSHIJIANUnionwarEvent, content);
                UnionwareventStr myeventstr = new UnionwareventStr(eve.time, content);
                playereventlist.Add(myeventstr);
            }

            // Added when the attacker ended another player's streak; the text names both unions,
            // both players and the length of the streak that ended.
            if (eve.over_winning_streak > 0)
            {
                if (eve.from_sociaty_id == bluesociaty.opponent && eve.from_sociaty_area == bluesociaty.opponentArea)
                {
                    content = string.Format(MLString.UnionWarredplayerWiningover, redsociaty.sociatyName, temp_from_userName, bluesociaty.sociatyName, temp_to_userName, eve.over_winning_streak);
                }
                else if (eve.from_sociaty_id == redsociaty.opponent && eve.from_sociaty_area == redsociaty.opponentArea)
                {
                    content = string.Format(MLString.UnionWarblueplayerWiningover, bluesociaty.sociatyName, temp_from_userName, redsociaty.sociatyName, temp_to_userName, eve.over_winning_streak);
                }
                content = string.Format(MLString.TextSHIJIANUnionwarEvent, content);
                UnionwareventStr myeventstr = new UnionwareventStr(eve.time, content);
                playereventlist.Add(myeventstr);
            }
            //龙和魔王的战斗
            if (eve.enemy_id > 0)
            {
                Card2pb.Enemy eneeme = GameInfoDatabase.FindEnemy(eve.enemy_id);
                if (eve.enemy_id == GameInfoDatabase.gameinfoConfig.sociatyBattleConfig.big_dragon_id)
                {
                    // Reads the dragon's current scene state, not its state at the time of the
                    // event, so while it is alive with hp left every past big-dragon event in the
                    // list shows as an appear line.
                    if (GameRuntimeData.GameUserInfo.userSociatyBattle.scene.bigDragon.hpRate > 0 && GameRuntimeData.GameUserInfo.userSociatyBattle.scene.bigDragon.alive == 1)
                    {
                        string content1 = string.Format(MLString.UnionWarDragonAppear, eneeme.name());
                        content1 = string.Format(MLString.TextSHIJIANUnionwarEvent, content1);
                        UnionwareventStr unionwareventdragonappear = new UnionwareventStr(eve.time, content1);
                        playereventlist.Add(unionwareventdragonappear);
                        IsBaronAppear = true;
                    }
                    else
                    {
                        if (eve.is_win == 1)
                        {
                            string content1 = string.Empty;
                            string gonghuiName = string.Empty;
                            // An event with area 0 and uid 0 comes from the system; its run-away
                            // text is added without the event template.
                            if (eve.from_sociaty_area == 0 && eve.from_uid == 0)     //系统的
                            {
                                content1 = string.Format(MLString.TextBOSSRunAway);
                                UnionwareventStr unionwareventdragonappear = new UnionwareventStr(eve.time, content1);
                                playereventlist.Add(unionwareventdragonappear);
                                IsBaronAppear = false;
                            }
                            else
                            {
                                // The sides are matched here by the unions' own id and area,
                                // because this attacker fought the dragon rather than the other
                                // union.
                                if (eve.from_sociaty_id == bluesociaty.id && eve.from_sociaty_area == bluesociaty.area)   //blue 
                                {
                                    gonghuiName = bluesociaty.sociatyName;
                                }
                                else if (eve.from_sociaty_id == redsociaty.id && eve.from_sociaty_area == redsociaty.area)
                                {
                                    gonghuiName = redsociaty.sociatyName;
                                }
                                if (eve.from_sociaty_id == bluesociaty.id && eve.from_sociaty_area == bluesociaty.area)   //blue 
                                {
                                    content1 = string.Format(MLString.UnionWarblueDragonDead, gonghuiName, eneeme.name(), eneeme.name());
                                }
                                else if (eve.from_sociaty_id == redsociaty.id && eve.from_sociaty_area == redsociaty.area)
                                {
                                    content1 = string.Format(MLString.UnionWarredDragonDead, gonghuiName, eneeme.name(), eneeme.name());
                                }
                                content1 = string.Format(MLString.TextSHIJIANUnionwarEvent, content1);
                                UnionwareventStr unionwareventdragonappear = new UnionwareventStr(eve.time, content1);
                                playereventlist.Add(unionwareventdragonappear);
                                IsBaronAppear = false;
                            }
                        }
                    }
                }
                else
                {
                    IsDragonAppear = false;
                    IsBaronAppear = false;
                }

            }
        }


    }

    /// <summary>
    /// Searches the own lineup, then the opponent's, and returns the first match's nickname, or an
    /// empty string if neither has the uid. The lineupList field is reused and cleared on every
    /// call.
    /// </summary>
    private string GetNickName(long uid)
    {
        if (lineupList == null)
        {
            lineupList = new List<SociatyBattleOneLineup>();
        }
        lineupList.Clear();
        lineupList.Add(mysocialinfo.lineup);
        lineupList.Add(opponentsocialinfo.lineup);

        foreach (Card2pb.SociatyBattleOneLineup lineup in lineupList)
        {
            Card2pb.SociatyBattleUserInfo sbui = GetUserInfo(lineup, uid);
            if (sbui != null)
            {
                return sbui.nickname;
            }
        }

        return string.Empty;
    }

    /// <summary>
    /// Returns null for a null or empty lineup; otherwise List.Find returns the matching user, or
    /// null when there is none.
    /// </summary>
    private SociatyBattleUserInfo GetUserInfo(SociatyBattleOneLineup lineup, long uid)
    {
        if (lineup == null || lineup.users == null || lineup.users.Count == 0)
        {
            return null;
        }

        SociatyBattleUserInfo sbui = lineup.users.Find(t => t.user_id == uid);

        return sbui;

    }

    /// <summary>
    /// Sets up the opponent data, the buttons, the union labels and the morale bar. On the request
    /// path the statements after SendRequest2 run before the response arrives, so the labels use
    /// whatever blue and red hold at that moment, and the callback refreshes events and panels
    /// later.
    /// </summary>
    void InitUI()
    {

        // Reloads both unions' full info, picks the sides, and then runs a first refresh in the
        // same order OnUpdate uses, without the slider.
        System.Action init_opponent_func = () =>
        {
            // Clears the flag so the next InitUI does not request again because of this flag
            // alone.
            GameRuntimeData.GameUserInfo.userSociatyBattle.new_sociaty_leaguer = 0;
             opponentsocialinfo = GameRuntimeData.GameUserInfo.userSociatyBattleFullInfo.opponentSociaty;
            if (opponentsocialinfo == null)
            { 
                opponentsocialinfo= new SociatyBattleSociatyInfo();
            }
            mysocialinfo = GameRuntimeData.GameUserInfo.userSociatyBattleFullInfo.mySociaty;
           
            // Must come before GetEvent, whose side tests compare events against bluesociaty and
            // redsociaty.
            DecideBlueOrRed();
            GetEvent();
            UpdateMyInfoPanel();
            UpdateEventPanel();
        };

        // Requests opponent info when there is no full info, its status is 0, or
        // new_sociaty_leaguer is 1; otherwise it uses the data already held.
        if (GameRuntimeData.GameUserInfo.userSociatyBattleFullInfo == null
            || GameRuntimeData.GameUserInfo.userSociatyBattleFullInfo.status == 0
            || GameRuntimeData.GameUserInfo.userSociatyBattle.new_sociaty_leaguer==1)
        {//没有opponent数据
            // The callback does not read the response r; init_opponent_func reads GameRuntimeData
            // again.
            WWWRequest re = WWWRequestHelper.SendRequest2<Card2pb.PublicResponse>(WWWURL.SociatyBattleOppnentinfo, r =>
            {
                init_opponent_func();
            }, true, true, 100f);
        }
        else
        {//有opponent数据
            init_opponent_func();
        }

        StateUnionwar.share.isbacktobattlepanel = false;



        if (opponentsocialinfo == null)
        {
			StateUnionLobby.share.ToNull ();
            return;
        }

        DecideBlueOrRed();
        StateUnionwar.share.ShowBattleBut();

        // Both buttons route to handlers that check battleState before any child state is entered.
        GenericHelper.NGUIOnClickSound(ui.btn_create_fightenemy.gameObject, OnBtnFightLine);
        GenericHelper.NGUIOnClickSound(ui.btn_create_dragonlist.gameObject, OnBtnFightDragon);

        // Builds the label from "S", the area and the name; area 12 with name Alpha gives
        // "S12Alpha".
        ui.label_blue_union_name.text = "S" + bluesociaty.area + bluesociaty.sociatyName;
        ui.label_red_union_name.text = "S" + redsociaty.area + redsociaty.sociatyName;

        UpdateTopBarSlider();
    }

	void UpdateMyInfoPanel()
	{
		// The rank label shows Text00091 until mykillnum reaches access_rank_kill_count. With a
		// threshold of 3, for example, two kills show that text and three show the rank number.
		// The streak label reads the server's personal streak, not mykillstraight.
		mykillrank = StateUnionWarBattleRank.GetMyKillRank ();
		ui.label_kill_straight.text = GameRuntimeData.GameUserInfo.userSociatyBattle.personal.winning_streak.ToString ();


		if (mykillnum < GameInfoDatabase.gameinfoConfig.sociatyBattleConfig.access_rank_kill_count)
		{
			ui.label_kill_myrank.text = MLString.Text00091;
		}
		else
		{
			ui.label_kill_myrank.text = mykillrank.ToString ();
		}

		ui.label_mykillnum.text = mykillnum.ToString();

		ui.label_blue_encourage_score.text = MLString.TextMyCouragement;
		ui.label_red_encourage_score.text = MLString.TextECouragement;
    }

    /// <summary>
    /// Fills the bar with blue's share of total morale; for example blue 30 and red 10 give 30 / 40
    /// = 0.75. The float casts avoid integer division.
    /// </summary>
    void UpdateTopBarSlider()
    {
        DecideBlueOrRed();
        CourageSlider = ui.pgo_score_slider.GetComponent<UIProgressBar>();
        // Both zero would divide by zero, so the bar is centred at 0.5 instead.
        if (bluesociaty.morale == 0 && redsociaty.morale == 0)
            CourageSlider.value = 0.5f;
        else
            CourageSlider.value = bluesociaty.morale / ((float)bluesociaty.morale + (float)redsociaty.morale);


        ui.label_blue_number.text = bluesociaty.morale.ToString();
        ui.label_red_number.text = redsociaty.morale.ToString();
    }

    /// <summary>
    /// Hides the template cell, destroys the previous cells, merges union chat with
    /// playereventlist, sorts the result newest first and builds at most 50 cells. It returns early
    /// if the Table child is missing.
    /// </summary>
    void UpdateEventPanel()
    {
        //更新Ui
        GameObject objEventItem = GenericHelper.FindChildByName(ui.pgo_battle_event, "event_item", true);
        objEventItem.SetActive(false);

        GameObject objEventTable = GenericHelper.FindChildByName(ui.pgo_battle_event, "Table", true);
        if (objEventTable == null)
            return;
        foreach (GameObject g in eventitemlist)
        {
            // Cells that are already gone are skipped, so only live objects are destroyed.
            if (g != null)
            {
                Destroy(g);
            }
        }
        unionwarlist.Clear();
        List<ChatInfo> unionWorldchatinfos = new List<ChatInfo>();
        unionWorldchatinfos.AddRange(ChatPanelNew.Share.GetChatInfos(ChatPanelNew.Channel.Union)); // union chat
        List<ChatInfo> worldChatInfoList = new List<ChatInfo>();
        worldChatInfoList.AddRange(ChatPanelNew.Share.GetChatInfos(ChatPanelNew.Channel.World)); // world chat

        List<UnionwareventStr> newlist = new List<UnionwareventStr>();
        foreach (ChatInfo info in unionWorldchatinfos)
        {
            // Each chat message becomes one nickname:content line, and two fixed six-hex-digit
            // substrings are swapped for others before display.
            string inf = string.Format("{0}:{1}", info.nickname, info.content);
            inf = inf.Replace("4e0467", "f0f0e6");
            inf = inf.Replace("8d4900", "00ff00");
            UnionwareventStr pi = new UnionwareventStr(info.time, inf);
            newlist.Add(pi);

        }//把联盟聊天里面的字符串得到
        newlist.AddRange(playereventlist);
        // sortlist and newlist are the same list, so the sort also reorders newlist, which the
        // loop below indexes.
        List<UnionwareventStr> sortlist = newlist;
        if (dis == null)
        {
            dis = (x, y) => y.mtime.CompareTo(x.mtime);
        }
        sortlist.Sort(dis);

        // Caps the display at 50 entries; with 80 merged entries only the 50 newest get cells.
        int displaycounter = newlist.Count;
        if (displaycounter > 50)
        {
            displaycounter = 50;
        }

        for (int i = 0; i < displaycounter; i++)
        {
            GameObject goCell = NGUITools.AddChild(objEventTable, objEventItem);
            goCell.SetActive(true);
            eventitemlist.Add(goCell);
            UnionwarEvent multipleitem = goCell.AddComponent<UnionwarEvent>();
            unionwarlist.Add(multipleitem);
            multipleitem.InitEventItemUI(newlist[i]);
            // Sets repositionNow on each pass so the UITable lays out the new cells.
            objEventTable.GetComponent<UITable>().repositionNow = true;


        }
    }

    /// <summary>
    /// Loads the effect only on first use, then toggles it off and on to restart it, waits 2
    /// seconds, and enters the battle child state.
    /// </summary>
    IEnumerator OnFightAnimation()
    {
        if (mShow2Scorering2Fx == null)
        {
            GameObject objfx = ResManager.LoadFXRes("uiroot_scorering_change", true);
            mShow2Scorering2Fx = NGUITools.AddChild(StateManager.share.ngui_top_panel, objfx);
        }
        mShow2Scorering2Fx.SetActive(false);
        mShow2Scorering2Fx.SetActive(true);

        yield return new WaitForSeconds(2.0f);

        ToUnionWarBattle();
    }

	/// <summary>
	/// battleState 0 means the battle has not started and 2 means it has finished; both show a tip
	/// and stop. Any other value starts the fight effect.
	/// </summary>
	void OnBtnFightLine(GameObject go)
	{
		if (GameRuntimeData.GameUserInfo.userSociatyBattle.scene.battleState == 0)
		{
			MessageBoxMgr.instance.PopTip (string.Empty, MLString.Unionwarnotstart, null, null, null);
			return;
		}

		if (GameRuntimeData.GameUserInfo.userSociatyBattle.scene.battleState == 2)
		{
			MessageBoxMgr.instance.PopTip (string.Empty, MLString.UnionWarisfinish, null, null, null);
			return;
		}

		StartCoroutine(OnFightAnimation());
	}

    /// <summary>
    /// For the dragon-list button it first checks the big dragon. When the dragon is dead it shows
    /// a countdown or a no-baron tip and stops; when it is alive it sets mline to 4. It then
    /// applies the same battleState checks as OnBtnFightLine before entering the monster state.
    /// </summary>
    void OnBtnFightDragon(GameObject go)
    {
        if (go.name.CompareTo("btn_create_dragonlist") == 0)
        {
            if (GameRuntimeData.GameUserInfo.userSociatyBattle.scene != null)
            {

                if (GameRuntimeData.GameUserInfo.userSociatyBattle.scene.bigDragon.alive == 0)
                {
                    //魔王
                    string str_back_time = string.Empty;
                    int lastremaintime = 0;
                    if (GameRuntimeData.GameUserInfo.userSociatyBattle.scene.bigDragon != null)
                    {
                        // A startTime of 0 means the dragon has not started in this scene, so the
                        // countdown runs from the scene start instead.
                        lastremaintime = GameRuntimeData.GameUserInfo.userSociatyBattle.scene.bigDragon.startTime;
                    }
                    DateTime lastBackTime = MyTime.ConvertUnixTimeToDateTime(lastremaintime);
                    int now_server_time =  GameRuntimeData.userinfo.now_server_time;
                    DateTime now_server_dateTime = MyTime.ConvertUnixTimeToDateTime(now_server_time);
                    int scene_starttime = GameRuntimeData.GameUserInfo.userSociatyBattle.scene.startTime;
                    DateTime scene_start_dateTime = MyTime.ConvertUnixTimeToDateTime(scene_starttime);
                    int dragon_alive_time = GameInfoDatabase.gameinfoConfig.sociatyBattleConfig.big_dragon_alive_time;
                    int dragon_start_time = GameInfoDatabase.gameinfoConfig.sociatyBattleConfig.big_dragon_start_time;
                    int dragon_alive_again_time = GameInfoDatabase.gameinfoConfig.sociatyBattleConfig.big_dragon_alive_again_time;  //再次到开启的间隔时间
                    if (lastremaintime == 0)
                    {
                        // For example, with big_dragon_start_time 600 and a scene that started 250
                        // s ago, lefttime is 350, shown as 00:05:50.
                        TimeSpan tsbatt = now_server_dateTime - scene_start_dateTime; //本服务器与魔王开始时间的时间差
                        int lefttime = dragon_start_time - (int)tsbatt.TotalSeconds;//魔王开始时间-时间差，魔王还有几秒？
                        if (lefttime > 0) //魔王还没出现:
                        {
                            TimeSpan ts2 = new TimeSpan(0, 0, lefttime);
                            str_back_time = string.Format(@"{0:hh\:mm\:ss}", ts2);
                        }
                    }
                    else
                    {
                        TimeSpan ts = now_server_dateTime - lastBackTime;
                        // For example, with a respawn interval of 900 and a dragon that started
                        // 300 s ago, 600 s remain, shown as 00:10:00.
                        int temptime = dragon_alive_again_time - (int)ts.TotalSeconds;  //魔王还有几秒钟再次活动
                        if (temptime > 0)
                        {
                            TimeSpan ts2 = new TimeSpan(0, 0, temptime); //当前还有几秒?
                            str_back_time = string.Format(@"{0:hh\:mm\:ss}", ts2);
                        }
                    }
                    // When the countdown is zero or negative the string stays empty, so the
                    // NoBaron tip is shown instead of a time.
                    if (!str_back_time.Equals(string.Empty))
                    {
                        // isPopUp stays true while the tip is open; both tip callbacks clear it
                        // through closePopUp.
                        isPopUp = true;
                        MessageBoxMgr.instance.PopTip(string.Empty, string.Format(MLString.NoDragon, str_back_time)
                         , () => closePopUp(), () => closePopUp(), null);
                        return;
                    }
                    else
                    {
                        isPopUp = true;
                        MessageBoxMgr.instance.PopTip(string.Empty, MLString.NoBaron
                         , () => closePopUp(), () => closePopUp(), null);
                        return;
                    }
                }
                else
                {
                    mline = 4;

                }
            }
        }
        if (GameRuntimeData.GameUserInfo.userSociatyBattle.scene.battleState == 0)
        {
            isPopUp = true;
            MessageBoxMgr.instance.PopTip(string.Empty, MLString.Unionwarnotstart
                   , () => closePopUp(), () => closePopUp(), null);
            return;
        }

        if (GameRuntimeData.GameUserInfo.userSociatyBattle.scene.battleState == 2)
        {
            isPopUp = true;
            MessageBoxMgr.instance.PopTip(string.Empty, MLString.UnionWarisfinish
                       , () => closePopUp(), () => closePopUp(), null);
            return;
        }
        share.ToUnionWarMoster();
    }

    /// <summary>
    /// Set when a tip opens in OnBtnFightDragon and cleared by closePopUp.
    /// </summary>
    public bool isPopUp = false;

    public void closePopUp()
    {
        isPopUp = false;
    }

    /// <summary>
    /// The body is empty and does not call the base, so the back key does nothing in this state.
    /// </summary>
    public override void OnBackKey(System.Action leftAction = null, System.Action rightAction = null)
    {
    }

    /// <summary>
    /// Created on first use by GetNickName and refilled on every call.
    /// </summary>
    private List<Card2pb.SociatyBattleOneLineup> lineupList;

    //===============
    // 状态机嵌套
    //===============

    // state 切换----> state_battle
    public void ToUnionWarBattle()
    {
        // Called from OnFightAnimation once the effect's 2-second wait has passed.
        ChangeState(mStateUnionWarBattle,true , null, false);
    }

    public void ToUnionWarMoster()
    {
        // Called through share at the end of OnBtnFightDragon, after the battleState checks.
        ChangeState(mStateUnionWarMoster, true, null, false);
    }


    public void ToNull()
    {
        ChangeState(null, true, null, false);
    }

    // 加入 State 根据情况增加 State
    protected void AddStates()
    {
        // Both children are created before ToState runs, so the state switches that follow can
        // target them.
        mStateUnionWarBattle = this.AddChild<StateUnionWarBattle>(null);
        mStateUnionWarMoster = this.AddChild<StateUnionWarMoster>(null);
        ToState();
    }

    //	建立管理的UI
    protected void CreateUI()
    {
        // Builds the root from the named prefab; ui is fetched from the uiroot it sets up.
        CreateUIRoot("ui_union_war_main");
        ui = uiroot.GetComponent<ui_union_war_main>();
    }
}
