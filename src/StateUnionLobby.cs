using System;
using UnityEngine;

/// <summary>
/// The guild lobby (prefab ui_new/ui_unionlobby), a child of the main menu: the guild's name, level
/// and buildings, and the doors to the guild screens (hall, tree, academy, shop, boss, wars, mine
/// cart battle, rob star). A guild screen runs as the lobby's child; going back ends it
/// (ToNull) and shows the lobby again. The children outlive the lobby's leaving: a battle's end
/// comes back to the same war manager (StateBattleManager, NewUnionWarHelper.RequestBattle).
/// </summary>
public class StateUnionLobby : SceneState
{
    public enum BattleType
    {
        none,
        minebattle,
    }

    /// <summary>
    /// Set before the lobby opens to go straight to the guild tree.
    /// </summary>
    public static bool toTree = false;

    protected static StateUnionLobby mShare;
    public static StateUnionLobby share
    {
        get { return mShare; }
    }

    /// <summary>
    /// Set once the player is found out of the guild, so the notice is shown once.
    /// </summary>
    public bool isfired = false;
    public BattleType mbattletype = BattleType.none;
    public GameObject Event_Info_Panel;

    protected ui_unionlobby ui;

    protected StateUnionHall mStateUnionHall;
    protected UnionTree mUnionTree;
    protected StateUnionAcademy mStateUnionAcademy;
    protected UnionStore mUnionStore;
    protected StateUnionBoss mStateUnionBoss;
    protected StateUnionwar mStateUnionwar;
    protected StateUnionWarManager mStateUnionWarManager;
    protected UnionMine mUnionMine;
    protected UnionRobStar mUnionRobStar;

    public override void OnEnter()
    {
        mShare = this;
        isfired = false;
        CreateUIRoot("ui_new/ui_unionlobby");
        ui = uiroot.GetComponent<ui_unionlobby>();
        Transform info = uiroot.transform.Find("Event_Info_Panel");
        Event_Info_Panel = info != null ? info.gameObject : new GameObject("Event_Info_Panel");
        BindButtons();
        AddStates();
        UpdateUI();
        if (toTree)
        {
            toTree = false;
            ToUnionTree();
        }
    }

    public override void OnLeave()
    {
        base.OnLeave();
        ui = null;
        Event_Info_Panel = null;
        // The guild screens with a 3D view (boss, war) switch the 3D camera off when they close;
        // the main city the lobby goes back to has it on (the team screen's stage hangs under it).
        if (StateManager.share.ngui_3d_camera != null)
        {
            StateManager.share.ngui_3d_camera.gameObject.SetActive(true);
        }
    }

    public override void OnUpdate()
    {
        if (current != null)
        {
            current.OnUpdate();
            return;
        }
        if (isfired || GameRuntimeData.GameUserInfo == null)
        {
            return;
        }
        if (GameRuntimeData.GameUserInfo.userInfo.sociaty_id == 0)
        {
            isfired = true;
            TopbarPanel.PopupTip(string.Empty, MLString.union_fired, Back2MainMenu, null);
        }
    }

    public override void OnBackKey(Action leftAction = null, Action rightAction = null)
    {
        if (current != null)
        {
            current.OnBackKey(leftAction, rightAction);
        }
        else
        {
            Back2MainMenu();
        }
    }

    public void Show()
    {
        if (mUIRoot != null)
        {
            mUIRoot.SetActive(true);
            UpdateUI();
        }
    }

    public void Hide()
    {
        if (mUIRoot != null)
        {
            mUIRoot.SetActive(false);
        }
    }

    public void Back2MainMenu()
    {
        StateMainMenu.share.ToMainStage(StateMainStage.MenuType.MainStage);
    }

    public void ToPrivateChat(string name, long userId)
    {
        ChatPanelNew.Share.ToPrivateChat(name, userId);
        ChatPanelNew.Share.Show(ChatPanelNew.Channel.Private);
    }

    public void UpdateUI()
    {
        if (ui == null || GameRuntimeData.GameUserInfo == null || GameRuntimeData.GameUserInfo.userSociaty == null)
        {
            return;
        }
        var sociaty = GameRuntimeData.GameUserInfo.userSociaty;
        ui.label_union_name.text = sociaty.name;
        ui.label_unionlevel.text = sociaty.level.ToString();
        ui.label_guild_info_level.text = sociaty.level.ToString();
        ui.label_guild_info_master.text = sociaty.chairman_nickname;
        ui.label_guild_info_rank.text = sociaty.rank.ToString();
        ui.label_mem_value.text = sociaty.count.ToString();
        ui.label_con_value.text = sociaty.construct.ToString();
        ui.label_fp_value.text = sociaty.fight_point.ToString();
        ui.label_union_declare.text = sociaty.declaration;
        ui.label_halllevel.text = sociaty.level.ToString();
        ui.label_treelevel.text = sociaty.tree_level.ToString();
        ui.label_researchlevel.text = sociaty.institute_level.ToString();
        ui.label_shoplevel.text = sociaty.shop_level.ToString();
        ui.label_forbidmagiclevel.text = sociaty.fengmo_level.ToString();
        ui.label_minelevel.text = sociaty.mine_level.ToString();
        ui.sprite_hint1.gameObject.SetActive(sociaty.has_new_apply > 0);
        mbattletype = IsMineBattleTime() ? BattleType.minebattle : BattleType.none;
    }

    /// <summary>
    /// The mine cart battle runs on the configured days of the week, for battle_duration_time
    /// seconds from the configured hour.
    /// </summary>
    private static bool IsMineBattleTime()
    {
        SociatyMineConfig config = GameInfoDatabase.gameinfoConfig.sociatyMineConfig;
        if (GameRuntimeData.userinfo == null || config == null)
        {
            return false;
        }
        DateTime now = MyTime.ConvertUnixTimeToDateTime(GameRuntimeData.userinfo.now_server_time);
        if (!config.battle_start_day.Contains((int)now.DayOfWeek))
        {
            return false;
        }
        double since = (now - new DateTime(now.Year, now.Month, now.Day, config.battle_start_time, 0, 0)).TotalSeconds;
        return since >= 0 && since < config.battle_duration_time;
    }

    public void ToNull()
    {
        ChangeState(null);
        Show();
    }

    public void ToUnionHall()
    {
        Open(mStateUnionHall);
    }

    public void ToUnionTree()
    {
        Open(mUnionTree);
    }

    public void ToUnionAcademy()
    {
        Open(mStateUnionAcademy);
    }

    public void ToUnionStore()
    {
        mUnionStore.setfrom(StateBaseShop.ShopBackState.StateUnionLobby);
        Open(mUnionStore);
    }

    public void ToUnionBoss()
    {
        Open(mStateUnionBoss);
    }

    public void ToUnionwar()
    {
        Open(mStateUnionwar);
    }

    public void ToNewUnionWar()
    {
        Open(mStateUnionWarManager);
        mStateUnionWarManager.ToUnionWarEntry();
    }

    public void ToUnionMine()
    {
        Open(mUnionMine);
    }

    public void ToUnionRobStar()
    {
        Open(mUnionRobStar);
    }

    /// <summary>
    /// A guild screen takes the screen; the lobby's event panel hides under it.
    /// </summary>
    private void Open(SceneState state)
    {
        if (Event_Info_Panel != null)
        {
            Event_Info_Panel.SetActive(false);
        }
        ChangeState(state);
    }

    private void BindButtons()
    {
        GenericHelper.NGUIOnClickSound(ui.btn_back.gameObject, go => Back2MainMenu());
        GenericHelper.NGUIOnClickSound(ui.btn_chat.gameObject, go => ChatPanelNew.Share.Show(ChatPanelNew.Channel.Union));
        GenericHelper.NGUIOnClickSound(ui.btn_lobby.gameObject, go => ToUnionHall());
        GenericHelper.NGUIOnClickSound(ui.btn_member.gameObject, go => ToUnionHall());
        GenericHelper.NGUIOnClickSound(ui.btn_tree.gameObject, go => ToUnionTree());
        GenericHelper.NGUIOnClickSound(ui.btn_research.gameObject, go => ToUnionAcademy());
        GenericHelper.NGUIOnClickSound(ui.btn_shop.gameObject, go => ToUnionStore());
        GenericHelper.NGUIOnClickSound(ui.btn_forbidmagic.gameObject, go => ToUnionBoss());
        GenericHelper.NGUIOnClickSound(ui.btn_war.gameObject, go => ToUnionwar());
        GenericHelper.NGUIOnClickSound(ui.btn_newunionwar.gameObject, go => ToNewUnionWar());
        GenericHelper.NGUIOnClickSound(ui.btn_mineloader.gameObject, go => ToUnionMine());
        GenericHelper.NGUIOnClickSound(ui.btn_robstar.gameObject, go => ToUnionRobStar());
        // The buildings are raised from the hall, which lists them with their costs.
        foreach (BoxCollider upgrade in new[] { ui.btn_lobbyupgrade, ui.btn_tree_upgrade, ui.btn_researchupgrade, ui.btn_shopupgrade, ui.btn_magicupgrade, ui.btn_warupgrade, ui.btn_mineupgrade, ui.btn_robstar_upgrade, ui.btn_newunionwarup, ui.btn_luckyupgrade })
        {
            GenericHelper.NGUIOnClickSound(upgrade.gameObject, go => ToUnionHall());
        }
    }

    protected void AddStates()
    {
        mStateUnionHall = AddChild<StateUnionHall>();
        mUnionTree = AddChild<UnionTree>();
        mStateUnionAcademy = AddChild<StateUnionAcademy>();
        mUnionStore = AddChild<UnionStore>();
        mStateUnionBoss = AddChild<StateUnionBoss>();
        mStateUnionwar = AddChild<StateUnionwar>();
        mStateUnionWarManager = AddChild<StateUnionWarManager>();
        mUnionMine = AddChild<UnionMine>();
        mUnionRobStar = AddChild<UnionRobStar>();
    }
}
