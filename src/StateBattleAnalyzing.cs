using UnityEngine;

/// <summary>
/// Last screen after an arena, score ring, rob or mine battle (prefab uiroot_battle_analyzing):
/// our side's damage in the battle just fought, the bar its share of both sides' damage; OK leaves
/// the battle for the screen the battle type returns to.
/// </summary>
public class StateBattleAnalyzing : SceneState
{
    protected uiroot_battle_analyzing ui;
    private bool mQuit;

    public override void OnEnter()
    {
        mQuit = false;
        CreateUIRoot("uiroot_battle_analyzing");
        ui = uiroot.GetComponent<uiroot_battle_analyzing>();
        long own = BattleStatistic.Get.SideDamage(BasePlayer.WhichSide.Self);
        long enemy = BattleStatistic.Get.SideDamage(BasePlayer.WhichSide.Enemy);
        ui.label_dmg.text = own.ToString();
        ui.sprite_bar.fillAmount = own + enemy > 0 ? (float)own / (own + enemy) : 0f;
        GenericHelper.NGUIOnClickSound(ui.btn_ok.gameObject, OnOk);
    }

    public override void OnLeave()
    {
        base.OnLeave();
        ui = null;
    }

    public override void OnUpdate()
    {
    }

    public override void OnBackKey(System.Action leftAction = null, System.Action rightAction = null)
    {
        OnOk(null);
    }

    private void OnOk(GameObject go)
    {
        if (mQuit)
        {
            return;
        }
        mQuit = true;
        StateBattleManager.share.QuitBattle(StateBattleManager.SceneAfterQuit.DefaultScene);
    }
}
