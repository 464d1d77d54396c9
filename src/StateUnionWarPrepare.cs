/*
 * Shows the guild war preparation screen. OnEnter builds the prefab, hides the reward panel,
 * writes the win count and binds the buttons. ShowPrepareRewardPanel reads munionwarrewarditem, so
 * that field should be set before the call, and the call must come while the screen is entered.
 */
using System.Collections.Generic;
using Card2pb;
using UnityEngine;

/// <summary>
/// Preparation screen of the guild war (prefab ui_new/ui_union_war_prepare): the guild's win
/// count and the chests of the win counts; a chest shows its rewards. Entering goes to the war
/// once it runs.
/// </summary>
public class StateUnionWarPrepare : SceneState
{
    /// <summary>
    /// OnEnter sets this, and OnLeave does not clear it, so share keeps returning the last entered
    /// instance.
    /// </summary>
    protected static StateUnionWarPrepare mShare;
    public static StateUnionWarPrepare share
    {
        get { return mShare; }
    }

    /// <summary>
    /// The chest whose rewards are shown.
    /// </summary>
    public UnionwarRewardItem munionwarrewarditem;

    protected ui_union_war_prepare ui;

    public override void OnEnter()
    {
        mShare = this;
        CreateUIRoot("ui_new/ui_union_war_prepare");
        ui = uiroot.GetComponent<ui_union_war_prepare>();
        // The close and get buttons both only hide this panel again; neither sends a request.
        ui.pgo_panel_reward.SetActive(false);
        ui.label_win_times.text = UnionwarRewardItem.UnionWarWinTimes().ToString();
        GenericHelper.NGUIOnClickSound(ui.btn_close.gameObject, go => ui.pgo_panel_reward.SetActive(false));
        GenericHelper.NGUIOnClickSound(ui.btn_get.gameObject, go => ui.pgo_panel_reward.SetActive(false));
        GenericHelper.NGUIOnClickSound(ui.pgo_btn_enter, OnEnterWar);
    }

    public override void OnLeave()
    {
        base.OnLeave();
        ui = null;
    }

    public override void OnUpdate()
    {
    }

    /// <summary>
    /// Only the first reward is shown. A null or empty list hides the icon slot but still opens the
    /// panel. The claimed text appears only when the chest's mstatus is 1.
    /// </summary>
    public void ShowPrepareRewardPanel(List<RandRewardDetail> rewards)
    {
        ui.pgo_panel_reward.SetActive(true);
        bool has = rewards != null && rewards.Count > 0;
        ui.obj_reward_1.SetActive(has);
        if (has)
        {
            Icons.Get(ui.obj_reward_1).Init(rewards[0]);
            ui.label_rewarddesc.text = new RewardInfo(rewards[0]).ObjectName;
        }
        bool reached = munionwarrewarditem != null && munionwarrewarditem.mstatus == 1;
        ui.label_getreward.text = reached ? MLString.Text_YiLingQu : string.Empty;
    }

    private void OnEnterWar(GameObject go)
    {
        var battle = GameRuntimeData.GameUserInfo.userSociatyBattle;
        // The battle screen opens only when battleState is 1. A missing battle, a missing scene or
        // any other state shows the warning tip instead.
        if (battle != null && battle.scene != null && battle.scene.battleState == 1)
        {
            StateUnionwar.share.ToUnionBattleMain();
        }
        else
        {
            MessageBoxMgr.instance.PopTip(string.Empty, MLString.Text_UnionWarWarning);
        }
    }
}
