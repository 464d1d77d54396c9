/*
 * Character menu popup with entries for hero training, equipment, equipment combining, team,
 * constellation and backpack. OnEnter wires each button, sets new-item hints and lock marks, then
 * Guide starts the first tutorial step that applies. The navigation handlers close the menu first,
 * then navigate through the main menu state only while the main stage instance exists. The
 * equipment-combine and backpack entries show a tip instead while locked and keep the menu open.
 */
using System;
using UnityEngine;

public class WidgetStateCharaMenu : WidgetState
{
    public static WidgetStateCharaMenu share;
    private ui_widget_chara_menu ui;

    public static WidgetStateCharaMenu Create(SceneState state_parent,
                                                GameObject ui_parent,
                                                bool mask_exsit = false,
                                                object data = null,
                                                Action<int> action_destroy_me = null,
                                                bool isBackKey = false)
    {
        // Parented to the ui_parent argument; a back-key handler is attached only when isBackKey
        // is true.
        share = CreateWidget<WidgetStateCharaMenu>(state_parent,
                                                   ui_parent,
                                                   data,
                                                   action_destroy_me);
        if (isBackKey)
        {
            WidgetStateBackKey.Attach(share.gameObject, share.OnBackKey);
        }
        return share;
    }

    public override void OnEnter()
    {
        CreateUIRoot("ui_new/ui_widget_chara_menu");

        ui = mUIRoot.GetComponent<ui_widget_chara_menu>();
        GameObject wordBtn = null;

        GenericHelper.NGUIOnClickSound(ui.btn_close.gameObject, OnCloseButton);

        //英雄培养
        MenuButton heroBtn = MenuButton.Get(ui.btn_hero.gameObject);
        // The hint flag drives the button's new mark, and SetOnClick registers the handler
        // together with the string sst002.
        heroBtn.SetNewMark(GameRuntimeData.HeroNeedHint());
        heroBtn.SetOnClick(OnHeroButton, "sst002"); ;

        //装备
        MenuButton equipBtn = MenuButton.Get(ui.btn_equip.gameObject);
        equipBtn.SetNewMark(GameRuntimeData.EquipNeedHint());
        equipBtn.SetOnClick(OnEquipButton, "sst002");

        //装备合成
        wordBtn = ui.btn_equipcombine.gameObject;
        GenericHelper.NGUIOnClickSound(ui.btn_equipcombine.gameObject, OnEquipCombineButton);
        StateEquipCombine.OnHintChange(wordBtn.gameObject);

        // wordBtn now refers to the combine button's lock child, which is shown while equipment
        // combining is still locked.
        wordBtn = GenericHelper.FindChildByName(wordBtn, "lock");
        wordBtn.SetActive(!UnlockHelper.EquipCombineUnlock());

        //队伍编制
        MenuButton teamBtn = MenuButton.Get(ui.btn_party.gameObject);
        teamBtn.SetNewMark(GameRuntimeData.TeamNeedHint());
        teamBtn.SetOnClick(OnTeamButton, "sst002");

        //星座系统
        GenericHelper.NGUIOnClickSound(ui.btn_collection.gameObject, OnCollectionButton);
        string msg = string.Empty;
        bool unlock = false;
        // Backpack access follows the AdvGoods adventure unlock. The unlock flag and msg are read
        // once here and captured by the click delegate, so the state at menu open decides what a
        // click does.
        UnlockHelper.AdventureUnlock(AdventureType.AdvGoods, out unlock, out msg);

        //背包
        MenuButton backPackBtn = MenuButton.Get(ui.btn_goods.gameObject);
        backPackBtn.SetNewMark(GameRuntimeData.GoodsNeedHint());
        backPackBtn.SetLockMark(!unlock);
        backPackBtn.SetOnClick(delegate(GameObject obj)
        {
            // Unlocked: close the menu and open goods. Locked: show the unlock message and keep
            // the menu open.
            if (unlock)
            {
                DestroyMe();
                if (StateMainStage.share != null)
                {
                    StateMainMenu.share.ToGoods();
                }
            }
            else
            {
                MessageBoxMgr.instance.PopTip(string.Empty, msg, null, null, null);
            }
        }, "sst002");

        Guide();
    }

    public override void OnUpdate()
    {
    }

    private void Guide()
    {
        // The gear-menu step is tried first only when stage 1123 is passed and stage 1104 is
        // missing or not passed; otherwise the chain starts at the team step.
        StageInfo stageInfo = GameRuntimeData.StoryInfo.GetStageInfo(1123);
        if (stageInfo != null 
            && stageInfo.IsPass)
        {
            stageInfo = GameRuntimeData.StoryInfo.GetStageInfo(1104);
            if (stageInfo == null || !stageInfo.IsPass)
            {
                //进入装备界面1
                if (GuideManager.Share.InitData(ui.btn_equip.transform, GuideType.Guide_Gear_Menu))
                {
                    return;
                }
            }
        }

        //进入队伍界面1
        if (GuideManager.Share.InitData(ui.btn_party.transform, GuideType.Guide_Team_Team))
        {
            return;
        }
        //英雄培养引导1
        if (GuideManager.Share.InitData(ui.btn_hero.transform, GuideType.Guide_7Day_ClickHero))
        {
            return;
        }
        //装备合成1
        if (GuideManager.Share.InitData(ui.btn_equipcombine.transform, GuideType.Guide_equipcompose_Equip))
        {
            return;
        }
        //进入装备镶嵌 1
        if (GuideManager.Share.InitData(ui.btn_equip.transform, GuideType.Guide_Inlay_EnterEquip))
        {
            return;
        }
        //进入装备洗练1
        if (GuideManager.Share.InitData(ui.btn_equip.transform, GuideType.Guide_Wash_EnterEquip))
        {
            return;
        }
        //进入装备强化 1
        if (GuideManager.Share.InitData(ui.btn_equip.transform, GuideType.Guide_Upgrade_EnterEquip))
        {
            return;
        }
        //背包引导1
        if (GuideManager.Share.InitData(ui.btn_goods.transform, GuideType.Guide_Goods_Equip))
        {
            return;
        }
        //1023装备关系
        if (GuideManager.Share.InitData(ui.btn_equip.transform, GuideType.Guide_EquipRelation_Equip))
        {
            return;
        }
    }

    #region UIHandle

    private void OnCloseButton(GameObject go)
    {
        DestroyMe();
    }

    private void OnHeroButton(GameObject go)
    {
        DestroyMe();

        if (StateMainStage.share != null)
        {
            StateMainMenu.share.ToHero();
        }
    }

    private void OnEquipButton(GameObject go)
    {
        DestroyMe();

        if (StateMainStage.share != null)
        {
            StateMainMenu.share.ToEquipNew();
        }
    }

    private void OnEquipCombineButton(GameObject go)
    {
        // The unlock is checked again at click time; while it is locked, the tip shows and the
        // menu stays open.
        if (!UnlockHelper.EquipCombineUnlock())
        {
            MessageBoxMgr.instance.PopTip(string.Empty, UnlockHelper.GetEquipCombineUnlockMessage(), null, null, null);
            return;
        }

        DestroyMe();

        if (StateMainStage.share != null)
        {
            StateMainMenu.share.ToEquipCombine();
        }
    }

    private void OnTeamButton(GameObject go)
    {
        DestroyMe();

        if (StateMainStage.share != null)
        {
            // Opens the team screen for the group_chuangguan group, marked as coming from the main
            // menu.
            StateMainMenu.share.ToTeam(GroupType.group_chuangguan, FromWhere.from_mainmenu);
        }
    }

    private void OnCollectionButton(GameObject go)
    {
        DestroyMe();

        if (StateMainStage.share != null)
        {
            StateMainMenu.share.ToConstellationField();
        }
    }

    #endregion

    public override void OnBackKey(Action leftAction = null, Action rightAction = null)
    {
        // The back key closes the menu without navigating anywhere.
        DestroyMe();
    }
}
