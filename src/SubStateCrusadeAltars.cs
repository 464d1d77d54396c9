using Card2pb;
using UnityEngine;

/// <summary>
/// Altar event of a crusade wave (the crusade's altar widgets): the player takes one of the
/// altars' blessings (ChallengeMatch/challengeBuff) and the crusade goes on to its next phase.
/// </summary>
public class SubStateCrusadeAltars : SceneState
{
    private uiroot_crusade ui;

    public override void OnEnter()
    {
        ui = mUiParent.GetComponent<uiroot_crusade>();
        GameObject[] altars = { ui.widget_altar_0, ui.widget_altar_1, ui.widget_altar_2 };
        foreach (GameObject altar in altars)
        {
            altar.SetActive(true);
            GenericHelper.NGUIOnClickSound(altar, Choose);
        }
    }

    public override void OnLeave()
    {
        if (ui != null)
        {
            ui.widget_altar_0.SetActive(false);
            ui.widget_altar_1.SetActive(false);
            ui.widget_altar_2.SetActive(false);
        }
        ui = null;
    }

    public override void OnUpdate()
    {
    }

    private void Choose(GameObject go)
    {
        ChallengeRestartRequest request = new ChallengeRestartRequest();
        request.rank = (int)StateCrusade.share.DiffType;
        WWWRequestHelper.SendRequest2<ChallengeRestartRequest, PublicResponse>(WWWURL.challengeBuff, request, r =>
        {
            StateCrusade.share.UpdateUI();
            StateCrusade.share.SetPhaseByChallengeStatus();
        }, true, true, 100f);
    }
}
