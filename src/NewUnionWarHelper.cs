/*
 * Gates and drives the cross-server union war screens from config in GameInfoDatabase and battle
 * data in GameRuntimeData. ApplyHintObject combines IsInTimeRange and MeetTheCondition to decide
 * whether a blinking hint is shown. IsWarOver and WinnerName read the scene's battleState and
 * winner. RequestBattle sends the battle entry request and, on response, switches the
 * StateUnionWarManager to the tower state once the battle is finished. Otherwise it goes to the
 * march state, loading enemies and refilling NewUnionWarMyCards, which the battle data helper
 * later reads.
 */
using System;
using Card2pb;
using UnityEngine;

public static class NewUnionWarHelper
{
    public static bool IsRetreat;
    public static bool IsNoPromptForOverpower;

    /// <summary>
    /// 判断情况情形，服务器是否开启
    /// </summary>
    public static bool IsInTimeRange()
    {
        //配置刷新
        if (GameInfoDatabase.gameinfoConfig.sociatyBattleConfig == null)
        {
            // Missing config is treated as outside the window.
            return false;
        }
        int startTime = GameRuntimeData.GameUserInfo.userSociatyBattle.scene.startTime;
        int keepTime = GameInfoDatabase.gameinfoConfig.sociatyBattleConfig.keep_time;
        // The window is inclusive at both ends: startTime 1000 with keep_time 3600 returns true
        // for any server time from 1000 to 4600.
        int endTime = startTime + keepTime;
        int now_server_time = GameRuntimeData.userinfo.now_server_time;
        if (now_server_time >= startTime && now_server_time <= endTime)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 首页显示的时间和战报里的时间
    /// </summary>
    public static DateTime DisplayTime()
    {
        // Built from local DateTime.Today plus start_hour, not from server time; start_hour 20
        // gives today at 20:00.
        int hour = GameInfoDatabase.gameinfoConfig.sociatyBattleConfig.start_hour;
        //目前时间点
        DateTime dt = DateTime.Today;
        dt = dt.AddHours(hour);
        return dt;
    }

    /// <summary>
    /// 检测是否满足情形
    /// </summary>
    public static bool MeetTheCondition(int myconstruct)
    {
        //配置刷新
        if (GameInfoDatabase.gameinfoConfig.sociatyBattleConfig == null)
        {
            return false;
        }
        //生成者联盟跨服战报名的条件
        int construct = GameInfoDatabase.gameinfoConfig.sociatyBattleConfig.construct;
        //生成者联盟跨服战报名的最低人数
        int personalNumberLimit = GameInfoDatabase.gameinfoConfig.sociatyBattleConfig.personal_number_limit;
        int currentPersonalNumber = 0;
        //当前人数情况
        if (GameRuntimeData.GameUserInfo.userSociaty.count != 0)
        {
            currentPersonalNumber = GameRuntimeData.GameUserInfo.userSociaty.count;
        }
        //总帮战报名最低等级
        int minSoctyLevel = GameInfoDatabase.gameinfoConfig.sociatyBattleConfig.min_sociaty_level;
        //目前帮会的等级
        int currentGuildLevel = GameRuntimeData.GameUserInfo.userSociaty.level;
        // All five checks must pass: contribution, member count, battleState 1, a nonzero
        // pairIndex and guild level; failing any single one returns false.
        if (myconstruct >= construct && currentPersonalNumber >= personalNumberLimit && GameRuntimeData.GameUserInfo.userSociatyBattle.scene.battleState == 1 && GameRuntimeData.GameUserInfo.userSociatyBattle.mySociaty.pairIndex != 0 && currentGuildLevel >= minSoctyLevel)
        {
            return true;
        }
        // On failure each value is logged against its threshold so the failing check can be seen.
        Debug.Log("peopleNumber: " + currentPersonalNumber + "/" + personalNumberLimit);
        Debug.Log("myconstruct: " + myconstruct + "/" + construct);
        Debug.Log("currentGuildLevel: " + currentGuildLevel + "/" + minSoctyLevel);
        Debug.Log("userSociatyBattle.scene.battleState = " + GameRuntimeData.GameUserInfo.userSociatyBattle.scene.battleState);
        Debug.Log("userSociatyBattle.mySociaty.pairIndex = " + GameRuntimeData.GameUserInfo.userSociatyBattle.mySociaty.pairIndex);

        return false;
    }

    /// <summary>
    /// 是否存在联盟匹配,(无匹配为true)
    /// </summary>
    public static bool IsNoMatch()
    {
        // Missing battle data and a missing opponent both count as no match.
        if (GameRuntimeData.GameUserInfo.userSociatyBattle == null)
        {
            return true;
        }
        UserSociatyBattleMySociaty opponentSociaty = GameRuntimeData.GameUserInfo.userSociatyBattle.opponentSociaty;
        if (opponentSociaty == null)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 应用提示隐藏的对象
    /// </summary>
    public static void ApplyHintObject(GameObject go)
    {
        bool inTimeRange = IsInTimeRange();
        // The union's contribution for today is what is compared against the configured construct
        // threshold.
        bool meetCondition = MeetTheCondition(GameRuntimeData.GameUserInfo.userSociaty.today_construct);
        if (inTimeRange && meetCondition)
        {
            //决定它的显示与隐藏
            go.SetActive(true);
            // The object is activated before Attach and Apply, since the blink coroutine can only
            // start on an active object.
            ShowHideHint hint = ShowHideHint.Attach(go);
            //应用是否显示
            hint.Apply();
        }
        else
        {
            go.SetActive(false);
        }
    }

    public static bool IsWarOver()
    {
        // 2 means the war is over; MeetTheCondition instead requires state 1.
        return GameRuntimeData.GameUserInfo.userSociatyBattle.scene.battleState == 2;
    }

    public static string WinnerName()
    {
        //判断敌人是否和我方是同一个帮派
        var scene = GameRuntimeData.GameUserInfo.userSociatyBattle.scene;
        var mySociaty = GameRuntimeData.GameUserInfo.userSociatyBattle.mySociaty;
        // Before the war ends the result is an empty string; after it, any winner id other than
        // ours is reported as the opponent's name.
        if (IsWarOver())
        {
            //我方胜利
            if (scene.winner == mySociaty.id)
            {
                return mySociaty.sociatyName;
            }
            else
            {
                return GameRuntimeData.GameUserInfo.userSociatyBattle.opponentSociaty.sociatyName;
            }
        }
        return string.Empty;
    }

    /// <summary>
    /// 请求战斗
    /// </summary>
    /// <param name="Owner">状态对象</param>
    /// <param name="actionBeforeStateChange">状态改变之前执行的委托（状态在请求战斗有回应后改变）</param>
    public static void RequestBattle(StateUnionWarManager Owner, Action actionBeforeStateChange = null)
    {
        comeInfoBattleRequest request = new comeInfoBattleRequest();
        request.type = 0;

        WWWRequestHelper.SendRequest2<comeInfoBattleRequest, comeInfoBattleResponse>(WWWURL.comeInfoBattle, request, delegate (comeInfoBattleResponse res)
        {
            // The response is stored on Owner before the callback and the state change, so the
            // next state can read it.
            Owner.toBattleResponse = res;

            if (actionBeforeStateChange != null)
            {
                actionBeforeStateChange();
            }

            // Only status 2 goes to the tower; both 0 and 1 lead to the march state.
            if (res.status == 2)//战斗已结束；2：胜利，1：失败，0：战斗中
            {
                Owner.ChangeState2<StateUnionWarBattleTower>();
            }
            else
            {
                // The march state gets its enemies and refresh time before the card table is
                // rebuilt.
                StateUnionWarBattleMarch state = Owner.ChangeState2<StateUnionWarBattleMarch>();
                state.AddEnemies(res.player);
                state.RefreshEnemies();
                state.SetRefreshPlayerTime(res.refresh);
                //保存我的卡牌血量数据
                GameRuntimeData.NewUnionWarMyCards.Clear();
                if (res.userCards != null && res.userCards.Count > 0)
                {
                    foreach (ChallengeCard card in res.userCards)
                    {
                        // Dictionary.Add throws on a repeated key, so each card id in userCards
                        // must be distinct.
                        GameRuntimeData.NewUnionWarMyCards.Add(card.id, card);
                    }
                }
                // Changing to the state already current runs its OnLeave and OnEnter again, now
                // after NewUnionWarMyCards has been filled.
                Owner.ChangeState2<StateUnionWarBattleMarch>();
            }
        }, true, true, 100f);
    }
}
