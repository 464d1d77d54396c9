using UnityEngine;

/// <summary>
/// Last screen after an arena, score ring, rob or mine battle (prefab uiroot_battle_analyzing):
/// OK leaves the battle for the screen the battle type returns to.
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
        ui.label_dmg.text = string.Empty;
        ui.sprite_bar.fillAmount = 1f;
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
