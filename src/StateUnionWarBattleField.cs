/*
 * Runs the guild-war battlefield screen as a state. On first entry it builds the UI once: click
 * handlers, one spawner on each of two waypoint roots, and bobbing sword tweens. On every entry it
 * fills in both guilds' names, headcounts, morale and the life bar of each side's current target.
 * It then asks the server for battle status, which decides between the march/strike panel and the
 * recovery countdown, starts the scrolling and stacked notices, or starts the exit countdown once
 * the war is over. OnUpdate polls again about every 60 seconds, and every coroutine runs on Owner,
 * so OnLeave stops them and destroys queued notice clones.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class StateUnionWarBattleField : BaseState2
{
    /// <summary>
    /// Set by OnRank and destroyed in Release.
    /// </summary>
    WidgetsNewUnionWarBattleRank rankWnd;

	private ui_newunionwar_battlefield UI;

    /// <summary>
    /// mySpawner sits on pgo_p0 with waypoint flag true and enemySpawner on pgo_p25 with false;
    /// RequestHeros feeds both.
    /// </summary>
    private GuildSpawner mySpawner;
    private GuildSpawner enemySpawner;

    /// <summary>
    /// currentTime is server time converted from Unix time and dieRefreah is when recovery ends;
    /// dieRefreah &gt; currentTime selects the recovery panel.
    /// </summary>
    private DateTime currentTime;
    private DateTime dieRefreah;

    /// <summary>
    /// Handles are kept so each coroutine can be stopped before it is restarted, leaving only one
    /// of each running.
    /// </summary>
    private Coroutine updateRecoverTimeCoro;
    private Coroutine updateMessageCoro;
    private Coroutine updateMessageCoro2;
    /// <summary>
    /// Non-null once the exit countdown has started, which also stops the 60-second poll in
    /// OnUpdate.
    /// </summary>
    private Coroutine waitingExitCoro;
    /// <summary>
    /// Set at the start of WaitingToExit and cleared in OnLeave; the start checks test it so a
    /// second countdown is never started.
    /// </summary>
    private bool battleFinish = false;
    /// <summary>
    /// Cloned notice labels, oldest first; ShowShortMessages moves and removes them, and OnLeave
    /// destroys any left over.
    /// </summary>
    private Queue<GameObject> messageQuene = new Queue<GameObject>();
    /// <summary>
    /// Seconds since the last status poll; reset on entry and after each poll.
    /// </summary>
    private float requestTimer = 0.0f;
    /// <summary>
    /// Cached hero card response, so the request is sent only once and later entries reuse it.
    /// </summary>
    private Card2pb.getUserCardsResponse cards = null;
	public override void OnEnter()
	{
		// The UI is built only on the first entry, so click handlers, spawners and loop tweens are
		// not added twice on later entries.
		if (uiroot == null)
		{
			CreateUIRoot("ui_newunionwar/ui_newunionwar_battlefield");
			UI = uiroot.GetComponent<ui_newunionwar_battlefield>();
			GenericHelper.NGUIOnClickSound(UI.but_back.gameObject, OnBack);
            GenericHelper.NGUIOnClickSound(UI.btn_march.gameObject, OnMarch);
            GenericHelper.NGUIOnClickSound(UI.btn_strick.gameObject, OnStrike);
            GenericHelper.NGUIOnClickSound(UI.btn_recover.gameObject, OnRecover);
            GenericHelper.NGUIOnClickSound(UI.btn_unionwarrank.gameObject, OnRank);
            GenericHelper.NGUIOnClickSound(UI.btn_treasurebox.gameObject, OnReward);
            GenericHelper.NGUIOnClickSound(UI.btn_chat.gameObject, OnChat);
			UI.btn_dianwo.gameObject.SetActive(false);

            mySpawner = UI.pgo_p0.AddComponent<GuildSpawner>();
            mySpawner.AddWayPoints(UI.pgo_p0.GetComponent<GuildWaypoint>(),true);
			enemySpawner = UI.pgo_p25.AddComponent<GuildSpawner>();
            enemySpawner.AddWayPoints(UI.pgo_p25.GetComponent<GuildWaypoint>(),false);

			// Endless yoyo bob of 0.1 units over 1 second, each with a random delay of 0 to 1
			// second so the swords do not move in step.
			UI.pgo_sword1.transform.DOMoveY(.1f, 1f).SetRelative().SetLoops(-1, LoopType.Yoyo).SetDelay(UnityEngine.Random.value);
			UI.pgo_sword2.transform.DOMoveY(.1f, 1f).SetRelative().SetLoops(-1, LoopType.Yoyo).SetDelay(UnityEngine.Random.value);
            UI.pgo_sworde1.transform.DOMoveY(.1f, 1f).SetRelative().SetLoops(-1, LoopType.Yoyo).SetDelay(UnityEngine.Random.value);
			UI.pgo_sworde2.transform.DOMoveY(.1f, 1f).SetRelative().SetLoops(-1, LoopType.Yoyo).SetDelay(UnityEngine.Random.value);
		}
        Vector3 pos = UI.sprite_information.transform.localPosition;
		// From() makes the panel start 100 units higher and slide down to its place; OnKill puts
		// back the saved position if the tween is cut off.
		UI.sprite_information.transform.DOLocalMoveY(100f, 1f).SetRelative().From().OnKill(() =>
		{
			UI.sprite_information.transform.localPosition = pos;
		});

		// Pops the VS badge in from zero scale with a bounce over half a second.
		UI.sprite_vs_background.transform.localScale = Vector3.zero;
		UI.sprite_vs_background.transform.DOScale(Vector3.one, .5f).SetEase(Ease.OutBounce);

		UI.gameObject.SetActive(true);
		// Action and recovery controls start hidden; UpdateRecoverStatus shows one set once the
		// server replies.
		UI.btn_march.gameObject.SetActive(false);
		UI.btn_strick.gameObject.SetActive(false);
		UI.sprite_gem_strick.gameObject.SetActive(false);
		UI.label_challengecost.text = GameInfoDatabase.gameinfoConfig.sociatyBattleConfig.strike + "";
		UI.btn_recover.gameObject.SetActive(false);
		UI.sprite_gem_recover.gameObject.SetActive(false);
		UI.sprite_hint.gameObject.SetActive(false);
		UI.label_recovercost.text = GameInfoDatabase.gameinfoConfig.sociatyBattleConfig.dieRefreah + "";
		//message board
		UI.label_my_battle.gameObject.SetActive(false);

		//team information
		Card2pb.UserSociatyBattleMySociaty mySociaty = GameRuntimeData.GameUserInfo.userSociatyBattle.mySociaty;
		UI.mltext_gonghuimingcheng.text = mySociaty.sociatyName;
		// Headcount shows "1" when the lineup list is null.
		UI.label_chanzhanrenshu.text = (mySociaty.lineup == null) ? "1" : mySociaty.lineup.Count + "";
		UI.label_zhongjifen.text = mySociaty.morale + "";

		Card2pb.UserSociatyBattleMySociaty enemySociaty = GameRuntimeData.GameUserInfo.userSociatyBattle.opponentSociaty;
		UI.mltext_gonghuimingcheng2.text = enemySociaty.sociatyName;
	    UI.label_chanzhanrenshu2.text = (enemySociaty.lineup == null) ? "1" : enemySociaty.lineup.Count + "";
	    UI.label_zhongjifen2.text = enemySociaty.morale + "";

		UI.sprite_my_frame1.gameObject.SetActive(false);
		UI.sprite_my_frame2.gameObject.SetActive(false);
		UI.sprite_my_frame3.gameObject.SetActive(false);
		UI.pgo_sword1.gameObject.SetActive(false);
		UI.pgo_sword2.gameObject.SetActive(false);
		// Only one target frame shows: the first tower while it has HP, else the second tower,
		// else the city. Example: tower1_hp 0 and tower2_hp 300 of tower2 600 show frame 2 at fill
		// 0.5. On this side pgo_sword2 pairs with tower 1 and pgo_sword1 with tower 2.
		if (mySociaty.tower1_hp > 0) {
			UI.pgo_sword2.gameObject.SetActive (true);
			UI.sprite_my_frame1.gameObject.SetActive (true);
			UI.sprite_my_lifebar1.fillAmount = (float)mySociaty.tower1_hp / (float)mySociaty.tower1;
		} else if (mySociaty.tower2_hp > 0) {
			UI.pgo_sword1.gameObject.SetActive (true);
			UI.sprite_my_frame2.gameObject.SetActive (true);
			UI.sprite_my_lifebar2.fillAmount = (float)mySociaty.tower2_hp / (float)mySociaty.tower2;
		} else {
			UI.sprite_my_frame3.gameObject.SetActive (true);
			UI.sprite_my_lifebar3.fillAmount = (float)mySociaty.city_hp / (float)mySociaty.city;
		}

	    UI.sprite_ememy_frame1.gameObject.SetActive(false);
	    UI.sprite_ememy_frame2.gameObject.SetActive(false);
	    UI.sprite_ememy_frame3.gameObject.SetActive(false);
		UI.pgo_sworde1.gameObject.SetActive(false);
		UI.pgo_sworde2.gameObject.SetActive(false);
		// Same choice for the enemy, except here pgo_sworde1 pairs with tower 1 and pgo_sworde2
		// with tower 2.
		if (enemySociaty.tower1_hp > 0) {
			UI.pgo_sworde1.gameObject.SetActive (true);
			UI.sprite_ememy_frame1.gameObject.SetActive (true);
			UI.sprite_enemy_lifebar1.fillAmount = (float)enemySociaty.tower1_hp / (float)enemySociaty.tower1;
		} else if (enemySociaty.tower2_hp > 0) {
			UI.pgo_sworde2.gameObject.SetActive (true);
			UI.sprite_ememy_frame2.gameObject.SetActive (true);
			UI.sprite_enemy_lifebar2.fillAmount = (float)enemySociaty.tower2_hp / (float)enemySociaty.tower2;
		} else {
			UI.sprite_ememy_frame3.gameObject.SetActive (true);
			UI.sprite_enemy_lifebar3.fillAmount = (float)enemySociaty.city_hp / (float)enemySociaty.city;
		}

		// The status request decides which panel shows; heroes are spawned independently of it.
		RequestBattleAction();

        RequestHeros();

        UI.sprite_hint1.gameObject.SetActive(false);
        // The reward hint stays hidden unless the check reports a pending reward, and it is then
        // shown with its attached animation.
        WidgetsNewUnionWarReward.Instance.HasReward(delegate(bool b)
        {
            if (b)
            {
                UI.sprite_hint1.gameObject.SetActive(true);
                var go = ShowHideHint.Attach(UI.sprite_hint1.gameObject);
                go.Apply();
            }
        });
        requestTimer = 0;
	}

    public override void OnLeave()
    {
        // Stops every coroutine started on Owner: recovery countdown, notices and exit countdown.
        // Resetting the two flags lets the exit countdown start again on the next entry.
        Owner.StopAllCoroutines();
        waitingExitCoro = null;
        battleFinish = false;
        // Notice clones still in the queue are destroyed so they don't build up across visits.
        foreach(GameObject go in messageQuene){
            MonoBehaviour.Destroy(go);
        }
        messageQuene.Clear();
        if (UI != null)
        {
            UI.gameObject.SetActive(false);
        }
    }

	public override void OnUpdate()
	{
        requestTimer += Time.deltaTime;
        // After more than 60 seconds a status-0 poll is sent, unless the exit countdown is already
        // running.
        if (requestTimer > 60 && waitingExitCoro == null)
        {
            requestTimer = 0;
			Card2pb.updateNewBattleRequest req = new Card2pb.updateNewBattleRequest();
			req.status = 0;
            WWWRequestHelper.SendRequest2<Card2pb.updateNewBattleRequest, Card2pb.updateNewBattleResponse>(WWWURL.updateNewBattle, req, (resp) =>
            {
                // The reply can arrive after this state has been left, so the exit countdown
                // starts only if the war is over and this state is still current.
                if (NewUnionWarHelper.IsWarOver() && Owner.Current == this)
                {
                    UI.sprite_hint.gameObject.SetActive(false);
                    if (waitingExitCoro == null && battleFinish == false)
                        waitingExitCoro = Owner.StartCoroutine(WaitingToExit());
                }
            });
        }
        
	}

    public override void Release()
    {
        base.Release();
        // The rank window is only created when OnRank was clicked.
        if (rankWnd != null)
        {
            rankWnd.DestroyMe();
        }
    }

    /// <summary>
    /// Waits 2 seconds, then each frame shows the remaining recovery time until it runs out,
    /// switches to the action panel and ends. Only the Minutes and Seconds parts are shown, so 1 h
    /// 2 min 5 s appears as 2 and 5.
    /// </summary>
    private IEnumerator UpdateRecoverTimes()
    {
        yield return new WaitForSeconds(2);
        while (true)
        {
            currentTime = MyTime.ConvertUnixTimeToDateTime(GameRuntimeData.userinfo.now_server_time);
            if (currentTime < dieRefreah)
            {
                TimeSpan ts = dieRefreah - currentTime;
                UI.label_hint.text = string.Format(MLString.guild_recovering, ts.Minutes, ts.Seconds);
            }
            else
            {
                UpdateRecoverStatus(false);
                break;
            }
            yield return 0;
        }
    }

    /// <summary>
    /// Status 2 is sent when a retreat is pending, otherwise 0; the retreat flag is cleared once
    /// the reply arrives.
    /// </summary>
    private void RequestBattleAction()
    {
        Card2pb.updateNewBattleRequest req = new Card2pb.updateNewBattleRequest();
			
		if (NewUnionWarHelper.IsRetreat)
		{
			req.status = 2;
		}
		else 	
		{
			req.status = 0;
		}

		WWWRequestHelper.SendRequest2<Card2pb.updateNewBattleRequest, Card2pb.updateNewBattleResponse>(WWWURL.updateNewBattle, req, (res) =>
        {
			NewUnionWarHelper.IsRetreat = false;

            currentTime = MyTime.ConvertUnixTimeToDateTime(GameRuntimeData.userinfo.now_server_time);
            // Both times are refreshed from the reply before either the exit check or the panel
            // choice uses them.
            dieRefreah = MyTime.ConvertUnixTimeToDateTime(res.dieRefreah);

            if (NewUnionWarHelper.IsWarOver())
            {
                if (waitingExitCoro == null && battleFinish == false)
                    waitingExitCoro = Owner.StartCoroutine(WaitingToExit());
            }
            else
            {
                UpdateRecoverStatus(dieRefreah > currentTime);
            }

            // A running notice coroutine is stopped before a new one starts, so two never move the
            // same queue.
            if (res.leftNotice.Count > 0)
            {
                if (updateMessageCoro != null)
                {
                    Owner.StopCoroutine(updateMessageCoro);
                    updateMessageCoro = null;
                }
                updateMessageCoro = Owner.StartCoroutine(ShowShortMessages(res.leftNotice));
            }

            if (!string.IsNullOrEmpty(res.notice))
            {
                if (updateMessageCoro2 != null)
                {
                    Owner.StopCoroutine(updateMessageCoro2);
                    updateMessageCoro2 = null;
                }
                updateMessageCoro2 = Owner.StartCoroutine(HorseLightShow(res.notice));
            }
			
        });
    }

    /// <summary>
    /// Shows the game-over panel, names the winner, and returns to the lobby when the exit button
    /// is clicked or after 30 seconds.
    /// </summary>
    private IEnumerator WaitingToExit()
    {
        battleFinish = true;
        UI.pgo_gameover.SetActive(true);
        Vector3 scale = UI.sprite_gamefinish.transform.localScale;
        scale.y = 0;
        UI.sprite_gamefinish.transform.localScale = scale;
        // The finish banner opens vertically from zero height over half a second.
        UI.sprite_gamefinish.transform.DOScaleY(1, .5f);
        string guildname = string.Empty;
        long id = GameRuntimeData.GameUserInfo.userSociatyBattle.scene.winner;
        int zone = GameRuntimeData.GameUserInfo.userSociatyBattle.scene.winnerArea;
		// Our guild counts as winner only when both id and area match; any other winner is shown
		// as the opponent's name.
		if (id == GameRuntimeData.GameUserInfo.userSociatyBattle.mySociaty.id && 
        zone == GameRuntimeData.GameUserInfo.userSociatyBattle.mySociaty.area)
        {
            guildname = GameRuntimeData.GameUserInfo.userSociatyBattle.mySociaty.sociatyName;
        }
        else
        {
            guildname = GameRuntimeData.GameUserInfo.userSociatyBattle.opponentSociaty.sociatyName;
        }
        
        UI.sprite_congratulations.transform.DOLocalMoveY(100, 1).From().SetRelative();
        UI.label_congratulations.text = string.Format(MLString.guild_congratulations, guildname);
        UI.label_gamefinish.text = string.Format(MLString.guild_close_information, 30);
        GenericHelper.NGUIOnClickSound(UI.btn_exit.gameObject, (GameObject go) =>
        {
            StateUnionLobby.share.ToNull();
            StateUnionLobby.share.Show();
        });
        UI.btn_exit.transform.DOLocalMoveY(-100, 1).From().SetRelative();
        yield return 0;
        // Counts down by frame time and shows the truncated whole seconds, so 29.7 remaining shows
        // 29.
        float timer = 30;
        while(timer >0)
        {
            timer -= Time.deltaTime;
            UI.label_gamefinish.text = string.Format(MLString.guild_close_information, (int)timer);
            yield return 0;
        }
        yield return 0;
		StateUnionLobby.share.ToNull();
		StateUnionLobby.share.Show();

    }
 
    /// <summary>
    /// Scrolls the notice left as an endless marquee. Distance is 0.9 of the frame width plus the
    /// label width, and the duration is that distance times 0.01, so it moves 100 units per second.
    /// Example: frame 500 and label 300 move 750 units in 7.5 seconds, then restart.
    /// </summary>
    private IEnumerator HorseLightShow(string s)
    {
        UI.label_zhoumading.text = s;
        // The tween is stored on the tracker attached to the label, and the coroutine ends after
        // one frame.
        DotweenTracker status = DotweenTracker.Attach(UI.label_zhoumading.gameObject);
        float length = (UI.sprite_zhoumading.width * .9f + UI.label_zhoumading.width) * -1;
        float time = (UI.sprite_zhoumading.width * .9f + UI.label_zhoumading.width) * .01f;
        status.tween = UI.label_zhoumading.transform.DOLocalMoveX(length, time).SetRelative().SetEase(Ease.Linear).SetLoops(-1, LoopType.Restart);
        yield return 0;
    }

    /// <summary>
    /// Every 2 seconds this clones the template label for the next notice, pushes all queued labels
    /// up 25 units and fades the new one in. A countdown starting at 4 drops by one each cycle;
    /// once it is below zero the oldest label fades and is dequeued after the wait, until the queue
    /// empties.
    /// </summary>
    private IEnumerator ShowShortMessages(List<Card2pb.leftNotice> list)
    {
        Transform parentTf = UI.label_my_battle.transform.parent;

        int messageIndex = 0;
        int number_to_kill = 4;
        while (true)
        {
            GameObject go = null;
            if (messageIndex < list.Count)
            {
                go = MonoBehaviour.Instantiate(UI.label_my_battle.gameObject);
                go.SetActive(true);
                go.transform.SetParent(parentTf);
                go.transform.localPosition = UI.label_my_battle.transform.localPosition;
                go.transform.localScale = UI.label_my_battle.transform.localScale;

                UILabel lb = go.GetComponent<UILabel>();
                Card2pb.leftNotice notice = list[messageIndex];
                // Green marks a result good for our guild: a win by our member or a loss by the
                // other side. Red marks the reverse, and the name order swaps for the other guild.
                if (notice.is_win > 0)
                {
                    if (notice.sociaty_id == GameRuntimeData.GameUserInfo.userSociatyBattle.mySociaty.id &&
                         notice.area == GameRuntimeData.GameUserInfo.userSociatyBattle.mySociaty.area)
                    {
 
                        lb.text = string.Format(MLString.guild_notice1, notice.user_name, notice.enemy_name);
                        lb.effectColor = Color.green;
                    }
                    else
                    {
                        lb.text = string.Format(MLString.guild_notice2, notice.enemy_name, notice.user_name);
                        lb.effectColor = Color.red;
                    }
                }
                else
                {
                    if (notice.sociaty_id == GameRuntimeData.GameUserInfo.userSociatyBattle.mySociaty.id &&
                         notice.area == GameRuntimeData.GameUserInfo.userSociatyBattle.mySociaty.area)
                    {
                        lb.text = string.Format(MLString.guild_notice3, notice.user_name, notice.enemy_name);
                        lb.effectColor = Color.red;
                    }
                    else
                    {
                        lb.text = string.Format(MLString.guild_notice4, notice.enemy_name, notice.user_name);
                        lb.effectColor = Color.green;
                    }
                }

                messageQuene.Enqueue(go);
                messageIndex++;
            }

            foreach(GameObject gobj in messageQuene)
            {
                if (gobj != null)
                {
                    DotweenTracker status = DotweenTracker.Attach(gobj);
                    status.tween = gobj.transform.DOLocalMoveY(25, 0.5f).SetRelative().SetEase(Ease.OutCubic);
                }
                
            }

            
            if (go != null)
            {
                GenericHelper.AddNGUITweenAlpha(go, 0, 1, .3f);
            }
            number_to_kill -= 1;
            // When the last notice has been added, the countdown is cut to 0 so removals begin on
            // the next cycle. Example with 2 notices: the counter reads 3, then 0, then -1 and -2
            // while the two labels are removed.
            if (messageIndex >= list.Count)
            {
                if (number_to_kill > 0)
                {
                    number_to_kill = 0;
                }
            }
            if (number_to_kill < 0)
            {
                // Only the oldest label fades here; the same one is dequeued after the 2-second
                // wait.
                GameObject remomveGo = messageQuene.Peek();
                if (remomveGo != null)
                {
                    GenericHelper.AddNGUITweenAlpha(remomveGo, 1, 0, .3f);
                }
            }

            yield return new WaitForSeconds(2);
            //time out and remove them
            if (number_to_kill < 0)
            {
                GameObject gameobj = messageQuene.Dequeue();
                MonoBehaviour.Destroy(gameobj);
            }
            yield return 0;
            if (messageQuene.Count == 0)
            {
                break;
            }
        }
    }

    /// <summary>
    /// Hides every action and recovery control, refreshes the cost labels and stops any countdown,
    /// then shows exactly one panel: the strike/march panel when showRecover is false, otherwise
    /// the recovery panel.
    /// </summary>
    private void UpdateRecoverStatus(bool showRecover)
    {
        UI.btn_march.gameObject.SetActive(false);
        UI.btn_strick.gameObject.SetActive(false);
        UI.sprite_gem_strick.gameObject.SetActive(false);
        UI.label_challengecost.text = GameInfoDatabase.gameinfoConfig.sociatyBattleConfig.strike + "";
        UI.btn_recover.gameObject.SetActive(false);
        UI.sprite_gem_recover.gameObject.SetActive(false);
        UI.sprite_hint.gameObject.SetActive(false);
        UI.label_recovercost.text = GameInfoDatabase.gameinfoConfig.sociatyBattleConfig.dieRefreah + "";
        if(updateRecoverTimeCoro != null)
        {
             Owner.StopCoroutine(updateRecoverTimeCoro);
             updateRecoverTimeCoro = null;
        }
        if (!showRecover)
        {
            UI.btn_march.gameObject.SetActive(true);
 		    UI.btn_strick.gameObject.SetActive(true);
            UI.sprite_gem_strick.gameObject.SetActive(true);
            Vector3 pos1 = UI.btn_strick.transform.localPosition;
            Vector3 pos2 = UI.btn_march.transform.localPosition;
            Vector3 pos3 = UI.sprite_gem_strick.transform.localPosition;
            // Each control slides in from an offset (strike from 200 right and 100 up) back to its
            // place; OnKill restores the saved position if the tween is cut off.
            UI.btn_strick.transform.DOLocalMove(new Vector3(200, 100, 0), .5f).SetRelative().From().OnKill(() => 
            {
                UI.btn_strick.transform.localPosition = pos1;
            });
            UI.btn_march.transform.DOLocalMove(new Vector3(100, -100, 0), .5f).SetRelative().From().OnKill(() => 
            {
                UI.btn_march.transform.localPosition = pos2;
            });
            UI.sprite_gem_strick.transform.DOLocalMoveY(-100, .5f).SetRelative().From().OnKill(() => 
            {
                UI.sprite_gem_strick.transform.localPosition = pos3;
            });
        }
        else
        {
            Vector3 pos1 = UI.sprite_hint.transform.localPosition;
            Vector3 pos2 = UI.btn_recover.transform.localPosition;
            Vector3 pos3 = UI.sprite_gem_recover.transform.localPosition;
            UI.sprite_hint.gameObject.SetActive(true);
            // The hint opens vertically over 1 second; OnKill restores its position, not its
            // scale.
            UI.sprite_hint.transform.DOScaleY(0, 1).From().SetEase(Ease.OutCubic).OnKill(()=>{
                UI.sprite_hint.transform.localPosition = pos1;
            }); 
            
            // Shows the first remaining-time text at once, because UpdateRecoverTimes waits 2
            // seconds before its first update.
            TimeSpan ts = dieRefreah - currentTime;
            UI.label_hint.text = string.Format(MLString.guild_recovering, ts.Minutes, ts.Seconds);
            UI.btn_recover.gameObject.SetActive(true);
            UI.btn_recover.transform.DOLocalMove(new Vector3(100, -100, 0), .5f).SetRelative().From().OnKill(() =>
            {
                UI.btn_recover.transform.localPosition = pos2;
            });
            UI.sprite_gem_recover.gameObject.SetActive(true);
            UI.sprite_gem_recover.transform.DOLocalMoveY(-100, 1.5f).SetRelative().From().OnKill(() =>
            {
                UI.sprite_gem_recover.transform.localPosition = pos3;
            });
            updateRecoverTimeCoro = Owner.StartCoroutine(UpdateRecoverTimes());
        }
    }

    private void RequestHeros()
    {
        
        // Cached cards start both spawners at once; otherwise they are fetched first. Each spawner
        // gets the whole response plus its own side's card list.
        if (cards != null)
        {
            mySpawner.StartUpdate(cards,cards.usercards);
            enemySpawner.StartUpdate(cards,cards.opponentcards);
        }
        else
        {
            WWWRequestHelper.SendRequest2<Card2pb.getUserCardsResponse>(WWWURL.getUserCards, (res) =>
            {
                cards = res;
                mySpawner.StartUpdate(cards, cards.usercards);
                enemySpawner.StartUpdate(cards, cards.opponentcards);
            });
        }
    }

    private void OnMarch( GameObject go )
	{
        // The 3D camera is set to solid-colour clearing before the battle request, which needs
        // Owner to be a StateUnionWarManager.
        StateManager.share.ngui_3d_camera.clearFlags = CameraClearFlags.SolidColor;
        NewUnionWarHelper.RequestBattle((StateUnionWarManager)Owner);
	}
	
	private void OnStrike( GameObject go )
	{
		WarningBoxData wbd = new WarningBoxData();
		wbd.body = MLString.guild_ask_for_strike;
        // The confirmation dialog is skipped when the player has checked "no more hint"; the
        // checkbox result is stored on the manager through IsCheckNorMoreDisplayCallback.
        var isNoMoreHint = ((StateUnionWarManager)Owner).isNoStrikeHint;
        if (!isNoMoreHint)
        {
		    WidgetsWarningBoxChecked.Create(wbd, isNoMoreHint, IsCheckNorMoreDisplayCallback, StrikeBoxCallback);
        }
        else
        {
            StrikeBoxCallback(true);
        }
	}

    private void IsCheckNorMoreDisplayCallback(bool check)
    {
        ((StateUnionWarManager)Owner).isNoStrikeHint = check;
    }

	private void StrikeBoxCallback(bool strike)
	{
		if (strike)
		{
			// Runs only on confirm. If gems are below the strike cost, a warning shows; otherwise
			// a type-1 request is sent and its response is stored on the manager before switching
			// to the tower state.
			if (GameRuntimeData.userinfo.gem < GameInfoDatabase.gameinfoConfig.sociatyBattleConfig.strike) 
			{
				WarningBoxData wbd = new WarningBoxData();
				wbd.body = MLString.Text_ZuanShiBuZu;
				TStateWarningBox.Create(wbd);	
			}
			else
			{
                Card2pb.comeInfoBattleRequest req = new Card2pb.comeInfoBattleRequest();
                req.type = 1;
                WWWRequestHelper.SendRequest2<Card2pb.comeInfoBattleRequest, Card2pb.comeInfoBattleResponse>(WWWURL.comeInfoBattle, req, (resp) =>
                {
                    ((StateUnionWarManager)Owner).toBattleResponse = resp;
                    Owner.ChangeState2<StateUnionWarBattleTower>();
                });
			}
			
		}
	}
	
	private void OnRecover( GameObject go )
	{
		// Gems are checked against the recovery cost before the request is sent.
		if (GameRuntimeData.userinfo.gem < GameInfoDatabase.gameinfoConfig.sociatyBattleConfig.dieRefreah) 
		{
			WarningBoxData wbd = new WarningBoxData();
			wbd.body = MLString.Text_ZuanShiBuZu;
			TStateWarningBox.Create(wbd);	
			return;
		}
		
		Card2pb.updateNewBattleRequest req = new Card2pb.updateNewBattleRequest();
		// Status 1 asks for the recovery; the reply's new recovery end time picks the panel again.
		req.status = 1;
		WWWRequestHelper.SendRequest2<Card2pb.updateNewBattleRequest, Card2pb.updateNewBattleResponse>(WWWURL.updateNewBattle, req, (res) =>
        {
            currentTime = MyTime.ConvertUnixTimeToDateTime(GameRuntimeData.userinfo.now_server_time);
            dieRefreah = MyTime.ConvertUnixTimeToDateTime(res.dieRefreah);
            UpdateRecoverStatus(dieRefreah>currentTime);
        });
	}
	
	private void OnRank( GameObject go )
	{
        rankWnd = WidgetsNewUnionWarBattleRank.Instance.Show();
	}

    private void OnReward(GameObject go)
    {
        // The reward window reports whether a hint should stay, and the hint sprite is shown or
        // hidden to match.
        WidgetsNewUnionWarReward.Instance.Show((ishint)=> 
        { 
            if (ishint)
            {
                UI.sprite_hint1.gameObject.SetActive(true);
                var hint = ShowHideHint.Attach(UI.sprite_hint1.gameObject);
                hint.Apply();
            }
            else
            {
                UI.sprite_hint1.gameObject.SetActive(false);
            }
        });
    }

    private void OnChat(GameObject go)
    {
        ChatPanelNew.Share.Show(ChatPanelNew.Channel.Union);
    }
	
	private void OnBack( GameObject go )	
	{
        Owner.ChangeState2<StateUnionWarEntry>();
	}
}
