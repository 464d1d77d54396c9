/*
 * Shows a won bounty mission as a result screen. It loads the 2D PvE win root, switches off its
 * hero, star, drop and navigation widgets and its Animator, and fills the exp, gold and name
 * labels from runtime user data. OnEnter does all of this in one pass. OnButOK, wired to the OK
 * button, is the way out: it quits the battle toward the reward mission scene and is latched so it
 * acts only once.
 */
using UnityEngine;

/// <summary>
/// Victory screen for bounty missions: reuses the story victory layout but hides every hero, star,
/// drop and navigation widget and leaves the OK button, the bounty's exp and gold and the player's name.
/// </summary>
public class VictoryShowMissionReward : SceneState
{
    private chuangguanwin ui_chuangguan;
    /// <summary>
    /// Latch for OnButOK; nothing in this class resets it, so a second tap after the first quit
    /// does nothing.
    /// </summary>
    private bool doOnce = false;

    public VictoryShowMissionReward()
    {

    }

    public override void OnEnter()
    {
        mShare = this;
        // CreateUI assigns ui, which every later step reads, so it has to run before them.
        CreateUI();
        ui.widget_chuangguanwin_1.SetActive(true);
        ui_chuangguan = ui.widget_chuangguanwin_1.GetComponent<chuangguanwin>();

        ui_chuangguan.pgo_hero.SetActive(false);
        GameObject btn_leave = GenericHelper.FindChildByName(ui.widget_chuangguanwin_1, "btn_leave");
        GameObject btn_replay = GenericHelper.FindChildByName(ui.widget_chuangguanwin_1, "btn_replay");
        GameObject btn_next = GenericHelper.FindChildByName(ui.widget_chuangguanwin_1, "btn_next");
        GameObject btn_maincity = GenericHelper.FindChildByName(ui.widget_chuangguanwin_1, "btn_maincity");
        btn_leave.SetActive(false);
        btn_replay.SetActive(false);
        btn_next.SetActive(false);
        btn_maincity.SetActive(false);
        //原判负面替换为成功界面,有和无星级图片两种情况,没有星级图片时不显示
        GameObject obj = GenericHelper.FindChildByName(ui.gameObject, "star", false);
        if(obj != null)
            obj.SetActive(false);

        ui.btn_ok.gameObject.SetActive(true);
        GenericHelper.NGUIOnClickSound(ui.btn_ok.gameObject, OnButOK);

        Animator anim = ui.widget_chuangguanwin_1.GetComponent<Animator>();
        if (anim != null)
        {
            // With the Animator off, the win animation does not play on this screen.
            // VictoryShowPvE instead waits for that animation to leave its state before it wires
            // its buttons.
            anim.enabled = false;
        }

        GameObject[] lvheros = {
            ui_chuangguan.widget_lvuphero_1,
            ui_chuangguan.widget_lvuphero_2,
            ui_chuangguan.widget_lvuphero_3,
            ui_chuangguan.widget_lvuphero_4,
            ui_chuangguan.widget_lvuphero_5
        };

        foreach (GameObject lvhero in lvheros)
        {
            lvhero.SetActive(false);
        }
        GameObject[] fx_starts = new GameObject[]
        {
            ui_chuangguan.fx_start_word01,
            ui_chuangguan.fx_start_word02,
            ui_chuangguan.fx_start_word03
        };
        foreach (GameObject fx_start in fx_starts)
        {
            fx_start.SetActive(false);
        }
        GameObject[] dropitems = new GameObject[]
        {
          ui_chuangguan.widget_dropitem_01,
          ui_chuangguan.widget_dropitem_02,
          ui_chuangguan.widget_dropitem_03,
          ui_chuangguan.widget_dropitem_04,
          ui_chuangguan.widget_dropitem_05,
          ui_chuangguan.widget_dropitem_06
        };

        foreach (GameObject drop in dropitems)
        {
            drop.SetActive(false);
        }
        // the bounty's exp and gold, and the player's name
        BountyTasks task = GameRuntimeData.userinfo.bounty_task.Find(s => s.id == GameRuntimeData.currentMissionRewardId);
        if (task != null && task.reward != null)
        {
            ui_chuangguan.label_exp.text = task.reward.exp.ToString();
            ui_chuangguan.label_money.text = task.reward.money.ToString();
        }
        ui_chuangguan.label_playername.text = GameRuntimeData.userinfo.nickname;
    }

    void OnButOK(GameObject go)
    {
        if (doOnce) return;
        doOnce = true;
        // The RewardMission target is what separates this exit from the story screen, which quits
        // to DefaultScene.
        StateBattleManager.share.QuitBattle(StateBattleManager.SceneAfterQuit.RewardMission);
    }

    public override void OnLeave()
    {
        base.OnLeave();
        ui = null;
    }

    public override void OnUpdate()
    {
        if (current)
            current.OnUpdate();
    }

    public static VictoryShowMissionReward share
    {
        get { return mShare; }
    }

    protected void CreateUI()
    {
        // CreateUIRoot fills uiroot, which the next line reads; VictoryShowPvE loads the same
        // prefab.
        CreateUIRoot("uiroot_win_pve_2d");
        ui = uiroot.GetComponent<uiroot_win_pve_2d>();
    }
    protected static VictoryShowMissionReward mShare;
    protected uiroot_win_pve_2d ui;
}
