/*
 * Holds the user and server fields a channel sends as a user-data report. Report fills them from
 * GameRuntimeData for the given type, sets an event name for some types, then runs the callback;
 * in the channel helpers above, that callback serializes this object with LitJson. The public
 * fields are what gets serialized.
 */
using System;
using UnityEngine;
using Card2pb;

public class ReportUserInfo
{
    /// <summary>
    /// Values do not follow declaration order: daily1 to daily5 are 11 to 15, and vip, stage and ad
    /// are 21 to 23.
    /// </summary>
    public enum reporttype
    {
        none = 0,
        enter_game = 1,
        create_role = 2,
        levelup = 3,
        ExitGame = 4,
        enter_gameNoRole = 5,
        task = 6,
        rank = 7,
        rename = 8,
        power = 9,
		guideFinish = 10,//guidefinish
        vip = 21,
        stage = 22,
        ad = 23,
        daily1 = 11,
        daily2 = 12,
        daily3 = 13,
        daily4 = 14,
        daily5 = 15
    }

    /// <summary>
    /// Fields keep their values between calls, and each type refreshes only some of them.
    /// </summary>
    public int _type;
    public int _serverid;
    public string _servername;
    public long _userid;
    public string _username;
    public int _userlevel;
    public int _vip;
    public string _eventName;

    public void Report(reporttype type, Action callback)
    {
    _type = (int)type;
        // Enter-game and create-role refresh every field, including _vip, but leave _eventName as
        // it was.
        if (_type == (int)reporttype.enter_game || _type == (int)reporttype.create_role) //create_role, enter_game
        {
            AreaInfo area = GameRuntimeData.GetArea();
            _serverid = area.id;
            _servername = area.name();
            _userid = GameRuntimeData.userinfo.id;
            _username = GameRuntimeData.userinfo.nickname;
            _userlevel = GameRuntimeData.userinfo.level;
            _vip = GameRuntimeData.userinfo.vip;
            // The callback runs after the fields are filled, so it sees this report's values. A
            // null callback only fills the fields.
            if (callback != null)
            {
                callback();
            }
        }
        else
        {
            // Other types refresh everything except _vip. _vip keeps the value from the last
            // enter-game or create-role report.
            _userlevel = GameRuntimeData.userinfo.level;
            AreaInfo area = GameRuntimeData.GetArea();
            _serverid = area.id;
            _servername = area.name();
            _userid = GameRuntimeData.userinfo.id;
            _username = GameRuntimeData.userinfo.nickname;
            if (_type == (int)reporttype.vip)
            {
                // A vip event after an enter-game report at vip 3 is named "vip3".
                _eventName = "vip" + _vip;
            }
            else if (_type == (int)reporttype.daily1)
            {
                // daily1 to daily5 map to daily20, daily40, daily60, daily80 and daily100.
                _eventName = "daily20";
            }
            else if (_type == (int)reporttype.daily2)
            {
                _eventName = "daily40";
            }
            else if (_type == (int)reporttype.daily3)
            {
                _eventName = "daily60";
            }
            else if (_type == (int)reporttype.daily4)
            {
                _eventName = "daily80";
            }
            else if (_type == (int)reporttype.daily5)
            {
                _eventName = "daily100";
            }
            else if (_type == (int)reporttype.ad)
            {
                // The question id followed by "ad": a question_id of 7 gives "7ad".
                _eventName = GameRuntimeData.userinfo.question_id + "ad";
            }
            // Types not named above, such as levelup or rank, keep whatever _eventName was last
            // set.
            if (callback != null)
            {
                callback();
            }
        }
    }

    /// <summary>
    /// Sums fight points over the storyline lineup. Servant positions add ServantFightPoint, other
    /// positions add FightPoint, and ids with no matching card add nothing.
    /// </summary>
    private int CaculateFightpoint()
    {
        int fp = 0;
        foreach (Lineup p in GameRuntimeData.userinfo.storyline)
        {
            UserCardData card = GameRuntimeData.FindUserCard(p.id);
            if (card != null)
            {
                if (GameRuntimeData.IsServant(p.position))
                {
                    fp += card.ServantFightPoint;
                }
                else
                {
                    fp += card.FightPoint;
                }
            }
        }
        return fp;
    }
}
