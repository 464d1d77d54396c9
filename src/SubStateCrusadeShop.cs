using Card2pb;
using UnityEngine;

/// <summary>
/// Shop event of a crusade wave (the crusade's shop panel): the merchant opens the crusade shop;
/// moving on (ChallengeMatch/challengeMove) leaves the merchant behind and goes to the next
/// phase. The map is drawn on entry, as SubStateCrusadeMarch does.
/// </summary>
public class SubStateCrusadeShop : SceneState
{
    private uiroot_crusade ui;

    public override void OnEnter()
    {
        ui = mUiParent.GetComponent<uiroot_crusade>();
        mUIRoot = ui.obj_shop;
        mUIRoot.SetActive(true);
        StateCrusade.share.UpdateUI();
        ui.label_shop_name.text = MLString.textCrusadeShopName;
        ui.mltext_shop_selif.text = MLString.textCrusadeShopIntro;
        ui.mltext_shop_warning.text = MLString.textCrusadeShopHint;
        GenericHelper.NGUIOnClickSound(ui.obj_shop_item_1, go => StateCrusade.share.ToChallengeStore());
        GenericHelper.NGUIOnClickSound(ui.obj_shop_item_2, go => StateCrusade.share.ToChallengeStore());
        GenericHelper.NGUIOnClickSound(ui.obj_shop_item_3, go => MoveOn());
        SetLabel(ui.obj_shop_item_1, MLString.textCrusadeShopHintLeft);
        SetLabel(ui.obj_shop_item_2, MLString.textCrusadeShopHintRight);
        SetLabel(ui.obj_shop_item_3, MLString.textCrusadeMarchGo);
    }

    public override void OnLeave()
    {
        if (mUIRoot != null)
        {
            mUIRoot.SetActive(false);
        }
        mUIRoot = null;
        ui = null;
    }

    public override void OnUpdate()
    {
    }

    private void MoveOn()
    {
        ChallengeRestartRequest request = new ChallengeRestartRequest();
        request.rank = (int)StateCrusade.share.DiffType;
        WWWRequestHelper.SendRequest2<ChallengeRestartRequest, PublicResponse>(WWWURL.challengeMove, request, r =>
        {
            StateCrusade.share.SetPhaseByChallengeStatus();
        }, true, true, 100f);
    }

    private static void SetLabel(GameObject button, string text)
    {
        Transform t = button.transform.Find("Label");
        UILabel label = t != null ? t.GetComponent<UILabel>() : null;
        if (label != null)
        {
            label.text = text;
        }
    }
}
