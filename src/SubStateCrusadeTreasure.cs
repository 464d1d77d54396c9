using System.Collections;
using Card2pb;
using UnityEngine;

/// <summary>
/// Treasure event of a crusade wave (the crusade's treasure panel): the chest is opened
/// (ChallengeMatch/challengeReward) by its button, or at once in auto mode; the crusade then goes
/// on to its next phase. The map is drawn on entry, as SubStateCrusadeMarch does.
/// </summary>
public class SubStateCrusadeTreasure : SceneState
{
    private uiroot_crusade ui;

    public override void OnEnter()
    {
        ui = mUiParent.GetComponent<uiroot_crusade>();
        mUIRoot = ui.obj_panel_treasure;
        mUIRoot.SetActive(true);
        StateCrusade.share.UpdateUI();
        GenericHelper.NGUIOnClickSound(ui.btn_treasure.gameObject, go => Open());
        if (StateCrusade.share.IsAuto)
        {
            StartCoroutine(AutoOpen());
        }
    }

    public override void OnLeave()
    {
        StopAllCoroutines();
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

    private IEnumerator AutoOpen()
    {
        yield return new WaitForSeconds(0.5f);
        Open();
    }

    private void Open()
    {
        ChallengeRestartRequest request = new ChallengeRestartRequest();
        request.rank = (int)StateCrusade.share.DiffType;
        WWWRequestHelper.SendRequest2<ChallengeRestartRequest, PublicResponse>(WWWURL.challengeReward, request, r =>
        {
            StateCrusade.share.UpdateUI();
            StateCrusade.share.SetPhaseByChallengeStatus();
        }, true, true, 100f);
    }
}
