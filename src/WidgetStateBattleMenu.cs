/*
 * Battle menu popup that routes to ranking, PvP mode, mine battle, union war and union boss. The
 * ranking, PvP and mine handlers close the menu with DestroyMe before navigating. The union
 * handlers first check guild data and requirements and may return with the menu still open.
 * OnEnter also starts the first tutorial step whose InitData succeeds, anchored on the PvP button.
 */
using System;
using UnityEngine;
using Card2pb;

public class WidgetStateBattleMenu : WidgetState
{
    public static WidgetStateBattleMenu share;
    private ui_widget_battle_menu ui;

    public static WidgetStateBattleMenu Create(SceneState state_parent,
                                                GameObject ui_parent,
                                                bool mask_exsit = false,
                                                object data = null,
                                                Action<int> action_destroy_me = null)
    {
        // Uses the ui_parent argument as the parent; no back-key handler is attached here.
        share = CreateWidget<WidgetStateBattleMenu>(state_parent,
                                                    ui_parent,
                                                    data,
                                                    action_destroy_me);
        return share;
    }

    /// <summary>
    /// Shows or hides the child named lock under the given button; does nothing if no such child is
    /// found.
    /// </summary>
    private void LockButton(GameObject go, bool locked)
    {
        GameObject lockGo = GenericHelper.FindChildByName(go, "lock", true);
        if (lockGo != null)
        {
            lockGo.SetActive(locked);
        }
    }

    private void ComingSoon(GameObject go, bool comingsoon)
    {
        GameObject comingsoonGo = GenericHelper.FindChildByName(go, "lock", true);
        if (comingsoonGo != null)
        {
            comingsoonGo.SetActive(comingsoon);
        }
    }

    public override void OnEnter()
    {
        CreateUIRoot("ui_new/ui_widget_battle_menu");

        ui = mUIRoot.GetComponent<ui_widget_battle_menu>();
        GenericHelper.NGUIOnClickSound(ui.btn_close.gameObject, OnCloseButton);
        GenericHelper.NGUIOnClickSound(ui.btn_ranking.gameObject, OnRankingButton);

        ui.btn_pvp.isTrigger = false;
        GenericHelper.NGUIOnClickSound(ui.btn_pvp.gameObject, OnPvPButton);

        ui.btn_mine.isTrigger = false;
        GenericHelper.NGUIOnClickSound(ui.btn_mine.gameObject, OnMineButton);

        ui.btn_union_war.isTrigger = false;
        GenericHelper.NGUIOnClickSound(ui.btn_union_war.gameObject, OnUnionWarButton);

        ui.btn_union_boss.isTrigger = false;
        GenericHelper.NGUIOnClickSound(ui.btn_union_boss.gameObject, OnUnionBossButton);

        Guide();
    }

    public override void OnUpdate()
    {
    }

    /// <summary>
    /// The first InitData call that returns true ends the chain; both steps anchor to the PvP
    /// button.
    /// </summary>
    private void Guide()
    {
        //竞技场1
        if (GuideManager.Share.InitData(ui.btn_pvp.transform, GuideType.Guide_Matching_ClickRealTime))
        {
            return;
        }

        //公会3v3
        if (GuideManager.Share.InitData(ui.btn_pvp.transform, GuideType.Guide_Fair3v3_RealTime))
        {
            return;
        }
    }

    #region UIAction

    private void OnCloseButton(GameObject go)
    {
        DestroyMe();
        // Closing restores the hero on the main stage when that stage exists.
        if (StateMainStage.share != null)
        {
            StateMainStage.share.ShowHero();
        }
    }

    private void OnRankingButton(GameObject go)
    {
        DestroyMe();
        // Closes the menu and switches to the arena opened on its ranking view.
        StateManager.share.ToArena(StateArena.ArenaMenuType.ArenaMenuRanking);
    }

    private void OnPvPButton(GameObject go)
    {
        DestroyMe();
        // Opens the PvP mode widget with the main menu state as parent and the 2D root as UI
        // parent.
        WidgetStatePvpMode.Create(StateMainMenu.share,
                                  StateManager.share.ngui_2d_root,
                                  true);
    }

    private void OnMineButton(GameObject go)
    {
        DestroyMe();
        StateMainMenu.share.ToMineBattle();
    }

    private void OnUnionWarButton(GameObject go)
    {
        UserSociaty userSociation = GameRuntimeData.GameUserInfo.userSociaty;
        SociatyBattleConfig battle = GameInfoDatabase.gameinfoConfig.sociatyBattleConfig;
        // With no guild or no war config, the handler returns silently and the menu stays open.
        if (userSociation == null)
        {
            return;
        }
        if (battle == null)
        {
            return;
        }
        // Guild level below the configured minimum: for example, with minimum 3 and level 2, the
        // level tip is formatted with 3 and the menu stays open.
        if (userSociation.level < battle.min_sociaty_level)
        {
            MessageBoxMgr.instance.PopTip(string.Empty,
                                          string.Format(MLString.Gonghuizhandengjibuzu, 
                                                                        GameInfoDatabase.gameinfoConfig.sociatyBattleConfig.min_sociaty_level),
                                          null,
                                          null,
                                          null);
            return;
        }
        // A guild member count below personal_number_limit also blocks entry, with its own tip.
        if (userSociation.count < battle.personal_number_limit)
        {
            MessageBoxMgr.instance.PopTip(string.Empty,
                                            MLString.gonghuirenshubuzunounionwar,
                                            null,
                                            null,
                                            null);
            return;
        }
        DestroyMe();
        // Switches to the union lobby; the war view is opened only if the lobby state instance
        // exists after the switch.
        StateManager.share.ToMainMenu(StateMainMenu.MainMenuType.UnionLobby);
        if (null != StateUnionLobby.share)
        {
            StateUnionLobby.share.ToUnionwar();
        }
    }

    private void OnUnionBossButton(GameObject go)
    {
        UserSociatyBoss userSociatyBoss = GameRuntimeData.GameUserInfo.userSociatyBoss;
        // Needs both the boss record and a boss on it; otherwise nothing happens and the menu
        // stays open.
        if (userSociatyBoss == null)
        {
            return;
        }
        if (userSociatyBoss.boss == null)
        {
            return;
        }
        DestroyMe();
        StateManager.share.ToMainMenu(StateMainMenu.MainMenuType.UnionLobby);
        if (null != StateUnionLobby.share)
        {
            StateUnionLobby.share.ToUnionBoss();
            // Battle type is reset to None only when the lobby instance existed and the boss view
            // was opened.
            BattleStatus.battleType = BattleType.None;
        }
    }

    #endregion
}
