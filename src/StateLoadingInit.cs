/*
 * First loading step: shows the initial status text, hides the progress bar and asks StateLoading
 * for the system info that later steps read from its systemResponse.
 */
using UnityEngine;
using Card2pb;

public class StateLoadingInit : SceneState
{
    private panel_download ui;

    protected static StateLoadingInit mShare;
    public static StateLoadingInit share{get{return mShare;}}

    public override void OnEnter()
    {
        mShare = this;

        ui = uiParent.GetComponent<panel_download>();
        ui.label_status.text = MLString.Text00457;
        ui.slider_progressbar.gameObject.SetActive(false);

        FileManager manager = FileManager.Get();

        StateLoading.share.GetSystemInfo();
    }

    public override void OnUpdate(){}
}
