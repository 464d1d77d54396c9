/*
 * Shows a network waiting indicator shared by overlapping requests through a count.
 * Create(WWWRequest) either increments the count on the existing instance or builds a new one with
 * count 1. It then stores KillMe in the request's onWWWFinish, and each KillMe decrements the
 * count until the state is destroyed at zero or below.
 */
using UnityEngine;
using System.Collections;

public class TStateNetworkWaiting : TempState {
    private static TStateNetworkWaiting instance;

    protected const float TIME_JUHUA = 0f;

    private int count = 0;

    public static TStateNetworkWaiting Instance { get { return instance; } }
    public void KillMe() {
        // Unity's equality reports a destroyed object as null, so a late callback after
        // destruction does nothing.
        if (this == null) return;
        count--;
        if (count <= 0) {
            DestroyMe();
        }
    }
    public override void OnEnter() {
        instance = this;


        uiParent = StateManager.share.ngui_top_panel;
        CreateUIRoot("root_networkwaitingbox");
        ui = mUIRoot.GetComponent<root_networkwaitingbox>();
    }
    private root_networkwaitingbox ui;
    public override void OnUpdate() {
    }
    public override void OnLeave() {
        base.OnLeave();
        StopAllCoroutines();
        ui = null;

        // Clearing the static field lets the next request create a new indicator.
        instance = null;
    }
    public void ShowWaiting(string msg) {
        if (null != ui && null != ui.label_message) {
            if (string.IsNullOrEmpty(msg)) {
                ui.label_message.gameObject.SetActive(false);
            } else {
                ui.label_message.text = msg;
                ui.label_message.gameObject.SetActive(true);
            }
        }

        // Restarting the coroutine hides the circle again on each call.
        StopAllCoroutines();
        StartCoroutine(ShowJuhuaEnum());
    }
    IEnumerator ShowJuhuaEnum() {
        ui.texture_circle.alpha = 0;
        yield return new WaitForSeconds(TIME_JUHUA);
        ui.texture_circle.alpha = 1f;
    }

    public static TStateNetworkWaiting Create(WWWRequest request) {
        if (request!=null) {
            // The field is passed by ref, so the assignment replaces any delegate already stored
            // in onWWWFinish.
            return Create(ref request.onWWWFinish);
        }
        return null;
    }

    static TStateNetworkWaiting Create(ref System.Action killme){
        if (Instance != null) {
            Instance.count++;
            killme = Instance.KillMe;
            return Instance;
        }
        var w = Create();
        killme = w.KillMe;
        w.count = 1;
        return w;
    }
    public static TStateNetworkWaiting Create(string msg = null) {        
        TStateNetworkWaiting s = CreateTempState<TStateNetworkWaiting>(null, null, null);
        s.ShowWaiting(msg);
        return s;
    }

    public static bool IsShown() {
        return null!=Instance;
    }
}
