/*
 * Runs the union-war march screen. It lists enemy players sent by the server and lets the user
 * pick one. The user can then start a normal attack, a strike that costs gems, or an overpower
 * that wins without a battle when the lineup's fight point is more than twice the target's. Enemy
 * data goes from comeInfoBattle responses through AddEnemies into enemies, and RefreshEnemies
 * shows it in reused item views. isOverpowering is a lock that the back, refresh, select, attack,
 * strike and overpower handlers respect. refreshPlayerTime drives the countdown in OnUpdate. The
 * profile button creates a StateTeam that this state updates each frame until ReturnUnionWar
 * destroys it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Card2pb;

public class StateUnionWarBattleMarch : BaseState2
{
    /// <summary>
    /// Index of the chosen target in both enemies and enemyItems. -1 means no target, which
    /// TipSelectPlayer rejects. RefreshEnemies sets it back to -1.
    /// </summary>
    int selectedIndex = -1;
    ui_newunionwar_battlemarch UI;
    List<PlayerContainer> enemies;
    List<UnionPvpItem> enemyItems;

    StateTeam stateTeam;

    /// <summary>
    /// Server time from which a refresh is allowed. Each comeInfoBattle response's refresh field
    /// sets it, and it is compared with userinfo.now_server_time.
    /// </summary>
    int refreshPlayerTime;
    /// <summary>
    /// Last countdown value written to the label, so OnUpdate only rewrites the text when the
    /// remaining value changes.
    /// </summary>
    int prevOffsetRefreshPlayerTime;

    /// <summary>
    /// Set when an overpower request is sent. It is cleared only after the follow-up enemy refresh
    /// in AfterOverpower returns.
    /// </summary>
    bool isOverpowering = false;

    GameObject TeamGO = null;

    /// <summary>
    /// Setting the previous offset to 0 makes any nonzero remaining value differ from it. For
    /// example, a time of now+30 gives 30, so the label is rewritten on the next frame.
    /// </summary>
    public void SetRefreshPlayerTime(int time)
    {
        refreshPlayerTime = time;
        prevOffsetRefreshPlayerTime = 0;
    }

    /// <summary>
    /// Destroys any earlier team object first, so only one StateTeam exists. It then hides this
    /// screen's UI and turns on the 3D camera for team editing.
    /// </summary>
    private void OnBattlePrepare(GameObject obj)
    {

        if (TeamGO != null)
        {
            GameObject.Destroy(TeamGO);
        }
        TeamGO = new GameObject("StateTeam");
        stateTeam = TeamGO.AddComponent<StateTeam>();
        stateTeam.transform.parent = StateManager.share.transform;
        stateTeam.groupType = GroupType.group_unionwarline;
        stateTeam.mFrom = FromWhere.from_unionWar;

        // The StateTeam component is started here by hand, and OnUpdate below calls its OnUpdate
        // each frame.
        stateTeam.OnEnter();

        StateManager.share.ngui_3d_camera.gameObject.SetActive(true);
        UI.gameObject.SetActive(false);

        StateMainMenu.share.ChangeBackground();
    }


    /// <summary>
    /// Undoes OnBattlePrepare. The stateTeam field is not reset, but a destroyed Unity component
    /// compares equal to null, so OnUpdate stops calling it.
    /// </summary>
    public void ReturnUnionWar()
    {
        if (UI != null)
        {

            UI.gameObject.SetActive(true);
        }
        else
        {
            Debug.Log("UI.gameObject is null");
        }

        if (StateManager.share.ngui_3d_camera != null)
        {
            StateManager.share.ngui_3d_camera.gameObject.SetActive(false);
        }
        else
        {
            Debug.Log("ngui_3d_camera is null");
        }

        if (TeamGO != null)
        {
            GameObject.Destroy(TeamGO);
        }
        else
        {
            Debug.Log("teamGO is null");
        }

    }

    /// <summary>
    /// Reuses the same list instance and replaces its contents. A null argument throws in the
    /// foreach.
    /// </summary>
    public void AddEnemies(List<PlayerContainer> list)
    {
        if (enemies == null) { enemies = new List<PlayerContainer>(); }
        else { enemies.Clear(); }

        foreach (var item in list)
        {
            enemies.Add(item);
        }
    }

    void OnRefreshPlayers(GameObject obj)
    {
        if (isOverpowering)
        {
            return;
        }

        // Refresh is refused until server time reaches refreshPlayerTime. With refresh 1000 and
        // now 970, the tip shows 30.
        if (refreshPlayerTime > GameRuntimeData.userinfo.now_server_time)
        {

            MessageBoxMgr.instance.PopTip(string.Empty, string.Format(MLString.NewUnionWarRefreshTime, (refreshPlayerTime - GameRuntimeData.userinfo.now_server_time)));
            return;
        }

        var request = new comeInfoBattleRequest();
        // The request type is 2 here and 0 in AfterOverpower. Apart from that, the two handle
        // responses the same way.
        request.type = 2;

        WWWRequestHelper.SendRequest2<comeInfoBattleRequest, comeInfoBattleResponse>(WWWURL.comeInfoBattle, request, res =>
        {
            // Status 2 switches to StateUnionWarBattleTower instead of showing the returned
            // enemies.
            if (res.status == 2)
            {
                Owner.ChangeState2<StateUnionWarBattleTower>();
            }
            else
            {

                AddEnemies(res.player);
                RefreshEnemies();

                // The card table is rebuilt from the response, keyed by card id.
                // CaculateFightpoint reads each card's hp from it.
                GameRuntimeData.NewUnionWarMyCards.Clear();
                if (res.userCards != null && res.userCards.Count > 0)
                {
                    foreach (ChallengeCard card in res.userCards)
                    {
                        GameRuntimeData.NewUnionWarMyCards.Add(card.id, card);
                    }
                }
            }
            // Set on every response, including status 2.
            refreshPlayerTime = res.refresh;
        }, true);
    }

    /// <summary>
    /// Binds the current enemies list to item views. It clears the selection because the same index
    /// may now refer to a different player.
    /// </summary>
    public void RefreshEnemies()
    {

        if (enemyItems == null) { enemyItems = new List<UnionPvpItem>(); }

        // Item objects are reused by index and only created when the list is longer than before.
        // Items beyond a shorter new list are hidden, not removed.
        for (int i = 0; i < enemies.Count; i++)
        {
            UnionPvpItem pvpItem = null;
            ui_unionwar_pvp_target_item UIPVPItem = null;
            PlayerContainer player = enemies[i];

            // No view exists yet at this index, so one is instantiated under the list container.
            if (enemyItems.Count <= i)
            {
                var itemObject = GameObject.Instantiate(ResManager.LoadRes<GameObject>("ui_newunionwar/ui_unionwar_pvp_target_item"));
                itemObject.transform.SetParent(UI.pgo_pvplist.transform);
                UIPVPItem = itemObject.GetComponent<ui_unionwar_pvp_target_item>();
                pvpItem = itemObject.AddComponent<UnionPvpItem>();
                enemyItems.Add(pvpItem);
            }
            else
            {
                pvpItem = enemyItems[i];
                UIPVPItem = enemyItems[i].gameObject.GetComponent<ui_unionwar_pvp_target_item>();
            }

            // The index given here comes back as item.Index in OnSelectChara and becomes
            // selectedIndex.
            pvpItem.SetInfo(i, player, UIPVPItem, OnSelectChara);
            pvpItem.NeedRefresh = true;
            pvpItem.gameObject.SetActive(true);
        }

        for (int i = enemies.Count; i < enemyItems.Count; i++)
        {
            enemyItems[i].gameObject.SetActive(false);
        }

        selectedIndex = -1;
    }

    /// <summary>
    /// Claimed by the first OnEnter while it is null. Release clears it.
    /// </summary>
    public static StateUnionWarBattleMarch share;

    /// <summary>
    /// The UI and button handlers are built only on the first entry, when uiroot is null. Later
    /// entries just show the UI again and clear the overpower lock.
    /// </summary>
    public override void OnEnter()
    {
        if (share == null)
            share = this;
        if (uiroot == null)
        {
            CreateUIRoot("ui_newunionwar/ui_newunionwar_BattleMarch");

            UI = uiroot.GetComponent<ui_newunionwar_battlemarch>();
            UI.label_bravely.text = MLString.gonghuizhan_text;
            // Shows the same doubleDamage value that Strick checks against the user's gems.
            UI.label_challengecost.text = GameInfoDatabase.gameinfoConfig.sociatyBattleConfig.doubleDamage.ToString();

            GenericHelper.NGUIOnClickSound(UI.btn_back.gameObject, OnBack, string.Empty);
            GenericHelper.NGUIOnClickSound(UI.btn_profile.gameObject, OnBattlePrepare, string.Empty);
            GenericHelper.NGUIOnClickSound(UI.btn_atk.gameObject, OnAttack, string.Empty);
            GenericHelper.NGUIOnClickSound(UI.btn_nianya.gameObject, OnOverpower, string.Empty);
            GenericHelper.NGUIOnClickSound(UI.btn_strick.gameObject, OnStrick, string.Empty);
            GenericHelper.NGUIOnClickSound(UI.but_back.gameObject, OnRefreshPlayers, string.Empty);

        }
        UI.gameObject.SetActive(true);
       
        isOverpowering = false;

    }

    public override void OnLeave()
    {
        if (UI != null)
        {
            UI.gameObject.SetActive(false);
        }
    }

    public override void OnUpdate()
    {
        // Forces the back button's x position back to -230 on every frame.
        if (UI.btn_back.transform.localPosition.x != -230)
        {

            UI.btn_back.transform.localPosition = new Vector3(-230, UI.btn_back.transform.localPosition.y, UI.btn_back.transform.localPosition.z);
        }

        // With refresh 1000 and now 995, this is 5. The label becomes visible and shows "(5)". At
        // 0 or below the label is hidden.
        int offsetRefreshPlayerTime = refreshPlayerTime - GameRuntimeData.userinfo.now_server_time;

        if (offsetRefreshPlayerTime > 0 && UI.label_refresh_time.gameObject.activeSelf != true)
        {
            UI.label_refresh_time.gameObject.SetActive(true);
        }
        else if (offsetRefreshPlayerTime <= 0 && UI.label_refresh_time.gameObject.activeSelf == true)
        {
            UI.label_refresh_time.gameObject.SetActive(false);
        }

        if (UI.label_refresh_time.gameObject.activeSelf == true && offsetRefreshPlayerTime != prevOffsetRefreshPlayerTime)
        {
            UI.label_refresh_time.text = string.Format("({0})", offsetRefreshPlayerTime);
            prevOffsetRefreshPlayerTime = offsetRefreshPlayerTime;
        }
        if (stateTeam != null)
        {
            stateTeam.OnUpdate();
        }
    }


    /// <summary>
    /// Sets NewUnionWarHelper.IsRetreat before switching to the battlefield state.
    /// </summary>
    void OnBack(GameObject go)
    {
        if (isOverpowering)
        {
            return;
        }

        NewUnionWarHelper.IsRetreat = true;
        Owner.ChangeState2<StateUnionWarBattleField>();
    }

    /// <summary>
    /// The click comes from a child object, so the item is found with GetComponentInParent. The
    /// selected character is scaled up and all others return to normal scale.
    /// </summary>
    void OnSelectChara(GameObject obj)
    {
        if (isOverpowering)
        {
            return;
        }

        UnionPvpItem item = obj.GetComponentInParent<UnionPvpItem>();

        if (!item)
        {
            return;
        }

        selectedIndex = item.Index;

        foreach (UnionPvpItem it in enemyItems)
        {
            if (selectedIndex == it.Index)
            {
                it.CharaScaleUp();
            }
            else
            {
                it.CharaScaleNormal();
            }
        }
    }

    /// <summary>
    /// Returns true after showing a tip when no target is chosen, so callers just return.
    /// </summary>
    bool TipSelectPlayer()
    {
        if (selectedIndex < 0)
        {
            MessageBoxMgr.instance.PopTip(string.Empty, MLString.NewUnionWarSelectPlayer);
            return true;
        }

        return false;
    }

    void OnOverpower(GameObject go)
    {
        if (isOverpowering)
        {
            return;
        }

        if (TipSelectPlayer())
        {
            return;
        }

        // The lineup must be strictly greater than twice the target. Against 5000, a lineup of
        // 10000 is refused and 10001 passes.
        if (CaculateFightpoint() <= enemies[selectedIndex].fight_point * 2)
        {
            MessageBoxMgr.instance.PopTip(string.Empty, MLString.NewUnionWarLackofFightpoint);
            return;
        }

        // The lock is set before sending. Until AfterOverpower's response clears it, every guarded
        // handler does nothing.
        isOverpowering = true;
        var request = new newBattleRequest();
        request.is_win = 1;
        request.enemy_id = GameRuntimeData.Unionwarenemyid = enemies[selectedIndex].id; ;
        request.is_vs_user = 1;
        request.time = GameRuntimeData.userinfo.now_server_time;
        var req = WWWRequestHelper.SendRequest2<newBattleRequest, newBattleResponse>(WWWURL.newBattle, request, response =>
        {
            // A null response still plays the reward animation, with both values at 0.
            int construnct = 0;
            int morale = 0;
            if (response != null)
            {
                construnct = response.construct;
                morale = response.morale;
            }
            // AfterOverpower runs as the callback once the selected item's reward animation
            // finishes.
            enemyItems[selectedIndex].PlayRewardAni(morale, construnct, AfterOverpower);
        }, false);
    }

    /// <summary>
    /// Same handling as OnRefreshPlayers, but with type 0, no time check, and it releases the
    /// overpower lock.
    /// </summary>
    void AfterOverpower()
    {
        var request = new comeInfoBattleRequest();
        request.type = 0;

        WWWRequestHelper.SendRequest2<comeInfoBattleRequest, comeInfoBattleResponse>(WWWURL.comeInfoBattle, request, res =>
        {
            if (res.status == 2)
            {
                Owner.ChangeState2<StateUnionWarBattleTower>();
            }
            else
            {
                AddEnemies(res.player);
                RefreshEnemies();

                GameRuntimeData.NewUnionWarMyCards.Clear();
                if (res.userCards != null && res.userCards.Count > 0)
                {
                    foreach (ChallengeCard card in res.userCards)
                    {
                        GameRuntimeData.NewUnionWarMyCards.Add(card.id, card);
                    }
                    
                }
            }
            refreshPlayerTime = res.refresh;
            isOverpowering = false;
        }, true);

    }

    /// <summary>
    /// Shows a confirmation dialog unless the no-prompt flag is set. The dialog's checkbox writes
    /// that flag through IsCheckNoPromptForOverpowerCallback, and its answer goes to Strick.
    /// </summary>
    void OnStrick(GameObject go)
    {
        if (isOverpowering)
        {
            return;
        }

        if (TipSelectPlayer())
        {
            return;
        }

        if (NewUnionWarHelper.IsNoPromptForOverpower)
        {
            Strick(true);
        }
        else
        {
            var data = new WarningBoxData();
            data.body = string.Format(MLString.NewUnionWarCostToRefreshPlayers, GameInfoDatabase.gameinfoConfig.sociatyBattleConfig.doubleDamage);
            WidgetsWarningBoxChecked.Create(data, NewUnionWarHelper.IsNoPromptForOverpower, IsCheckNoPromptForOverpowerCallback, Strick);
        }
    }

    /// <summary>
    /// A declined dialog does nothing. The gem check is made on the client before sending, and no
    /// gems are deducted here.
    /// </summary>
    void Strick(bool confirm)
    {
        if (!confirm)
        {
            return;
        }

        int gem_price = GameInfoDatabase.gameinfoConfig.sociatyBattleConfig.doubleDamage;
        long my_gem = GameRuntimeData.userinfo.gem;
        if (my_gem < gem_price)
        {
            MessageBoxMgr.instance.PopTip(string.Empty, MLString.Text_ZuanShiBuZu);
            return;
        }

        SendBattleRequest(true);

    }

    void IsCheckNoPromptForOverpowerCallback(bool check)
    {
        NewUnionWarHelper.IsNoPromptForOverpower = check;
    }

    void OnAttack(GameObject go)
    {
        if (isOverpowering)
        {
            return;
        }

        if (TipSelectPlayer())
        {
            return;
        }

        SendBattleRequest(false);
    }

    void SendBattleRequest(bool isStrick)
    {
        // Returns if there is no enemy list or the index is past its end. TipSelectPlayer in the
        // callers has already rejected -1.
        if (enemies == null || selectedIndex > enemies.Count - 1)
        {
            return;
        }

        PlayerContainer target = enemies[selectedIndex];
        GameRuntimeData.currentFriend = 0;
        GameRuntimeData.currentStage = 9999;

        var request = new BattleCardsPropertyRequest();
        long id = target.id;
        request.enemy_id = id;
        GameRuntimeData.Unionwarenemyid = id;
        request.type = "sociaty_battle";
        // 2 marks a strike and 1 a normal attack. The same target id is also stored in
        // GameRuntimeData.Unionwarenemyid.
        request.battle_type = isStrick ? 2 : 1;

        // OnAtk handles the response. The loading UI is shown right after the request is sent.
        WWWRequest req = WWWRequestHelper.SendRequest2<BattleCardsPropertyRequest, BattleCardsPropertyResponse>(WWWURL.getBattleCardsProperty, request, OnAtk, true);
        SetLoadingUI();
    }

    void SetLoadingUI()
    {
        LoadingUI LU = LoadingUI.Create(true);
    }

    /// <summary>
    /// The battle data is loaded into BattleStatus first. If the war's battleState is 2, only a tip
    /// is shown and no battle starts; otherwise control passes to the battle manager.
    /// </summary>
    void OnAtk(BattleCardsPropertyResponse response)
    {
        if (response == null)
        {
            Debug.LogError("can not parse BattleCardsPropertyRangeResponse");
            return;
        }
        response = BattleManager.share.JsonResponse(response);
        BattleStatus.InitDataForSync();

        BattleStatus.SyncData();

        BattleStatus.battleInfo = response;
        BattleStatus.battleType = BattleType.NewUnionWar;
        BattleStatus.isRealtime = false;
        
        if (GameRuntimeData.GameUserInfo.userSociatyBattle.scene.battleState == 2)
        {
            MessageBoxMgr.instance.PopTip(string.Empty, MLString.UnionWarisfinish);
            return;

        }

        StateManager.share.ToBattleManager();
    }

    /// <summary>
    /// Adds up the fight points of the union-war lineup. Entries with no matching user card are
    /// skipped, and so are cards whose hp in NewUnionWarMyCards is 0 or less. Cards missing from
    /// that table count in full. Servant positions add ServantFightPoint instead of FightPoint.
    /// </summary>
    int CaculateFightpoint()
    {
        int fightpoint = 0;
        foreach (Lineup li in GameRuntimeData.userinfo.sociatybattleline)
        {
            UserCardData ucd = GameRuntimeData.FindUserCard(li.id);
            if (ucd == null)
            {
                continue;
            }

            if (GameRuntimeData.NewUnionWarMyCards.ContainsKey(ucd.Card.id) &&
                GameRuntimeData.NewUnionWarMyCards[ucd.Card.id].hp <= 0)
            {
                continue;
            }

            if (GameRuntimeData.IsServant(li.position))
            {
                fightpoint += ucd.ServantFightPoint;
            }
            else
            {
                fightpoint += ucd.FightPoint;
            }
        }

        return fightpoint;
    }

    /// <summary>
    /// Clears share so the next instance's OnEnter can claim it. UI is cleared after the base
    /// release, so OnEnter will build it again.
    /// </summary>
    public override void Release()
    {
        share = null;

        base.Release();
        UI = null;
    }
}
