/*
 * Drifts up to nine lines of a localized notice across the screen. CreateUI loads the panel,
 * splits MLString.lawchaosnotice into lines, picks a random speed per label and starts DelayTime.
 * DelayTime starts the labels one after another, each with a randomly drawn line. MoveLabel moves
 * a started label left and wraps it back to the right with a new line. Labels draw lines from a
 * shared shuffle bag, so lines repeat only after the whole set has been used.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class TStateLawChaosNotice : TempState
{ 
    protected static TStateLawChaosNotice mShare;
    public static TStateLawChaosNotice share { get { return TStateLawChaosNotice.mShare; } }
    /// <summary>
    /// Only the first call builds the state. Later calls return the same instance and reapply the
    /// NGUI layer.
    /// </summary>
    public static TStateLawChaosNotice Create(SceneState parent, object dataObj, Action<int> actionWhenDestroy) {
        if (mShare == null) {
            mShare = CreateTempState<TStateLawChaosNotice>(parent, dataObj, actionWhenDestroy);
        }
        GenericHelper.SetLayer(mShare.gameObject, "ngui", false);
        return mShare;
    }

    public override void OnEnter() {
    }

    private float curTime1;
    private float curTime2;
    private float curTime3;
    private float curTime4;
    private float curTime5;
    private float curTime6;
    private float curTime7;
    private float curTime8;
    private float curTime9;
    private float speed1 = 20f;
    private float speed2 = 20f;
    private float speed3 = 20f;
    private float speed4 = 20f;
    private float speed5 = 20f;
    private float speed6 = 20f;
    private float speed7 = 20f;
    private float speed8 = 20f;
    private float speed9 = 20f;
    private bool isStart1;
    private bool isStart2;
    private bool isStart3;
    private bool isStart4;
    private bool isStart5;
    private bool isStart6;
    private bool isStart7;
    private bool isStart8;
    private bool isStart9;

    private string[] noticeArr;

    private List<int> speedIndex = new List<int>();

    /// <summary>
    /// When the bag is empty it is refilled with every line index. An index is then drawn and
    /// removed.
    /// </summary>
    private void SetNoticeLabel(UILabel lab) {
        if (speedIndex.Count <= 0) {
            for (int i = 0; i < noticeArr.Length; i ++) {
                speedIndex.Add(i);
            }
        }

        // Integer Random.Range excludes its upper bound, so the draw covers positions 0 to
        // Count-2. The entry at the end of the bag is taken only when it is the last one left,
        // since Range(0,0) returns 0.
        int index = UnityEngine.Random.Range(0, (speedIndex.Count - 1));
        int noticeIndex = speedIndex[index];
        speedIndex.RemoveAt(index);
        lab.text = noticeArr[noticeIndex];
    }

    private ui_panel_lawchaosnotice ui;

    private void CreateUI() {
        GameObject prefab = ResManager.LoadNGUIRes("ui_new/ui_panel_lawchaosNotice");
        if (prefab != null) {
            mUIRoot = NGUITools.AddChild(StateManager.share.ngui_2d_root, prefab);
            ui = mUIRoot.GetComponent<ui_panel_lawchaosnotice>();
        }

        string str = MLString.lawchaosnotice;

        // Each line of the localized string feeds one label text. An empty line gives a blank
        // label.
        noticeArr = str.Split('\n');

        // Labels 1-3, 8 and 9 get 100-130 units per second, labels 4, 6 and 7 get up to 140, and
        // label 5 up to 150.
        float baseSpeed = 100f;

        speed1 = UnityEngine.Random.Range(baseSpeed, baseSpeed + 30f);
        speed2 = UnityEngine.Random.Range(baseSpeed, baseSpeed + 30f);
        speed3 = UnityEngine.Random.Range(baseSpeed, baseSpeed + 30f);
        speed4 = UnityEngine.Random.Range(baseSpeed, baseSpeed + 40f);
        speed5 = UnityEngine.Random.Range(baseSpeed, baseSpeed + 50f);
        speed6 = UnityEngine.Random.Range(baseSpeed, baseSpeed + 40f);
        speed7 = UnityEngine.Random.Range(baseSpeed, baseSpeed + 40f);
        speed8 = UnityEngine.Random.Range(baseSpeed, baseSpeed + 30f);
        speed9 = UnityEngine.Random.Range(baseSpeed, baseSpeed + 30f);

        // The coroutine is started by name, so it can only be stopped by that name.
        StartCoroutine("DelayTime");
    }

    /// <summary>
    /// The waits add up, so the labels start at 2, 4.2, 6.7, 9.7, 13.2, 17.2, 21.7, 26.7 and 31.7
    /// seconds.
    /// </summary>
    private IEnumerator DelayTime() {
        yield return new WaitForSeconds(2f);
        isStart1 = true;
        SetNoticeLabel(ui.label_notice1);
        yield return new WaitForSeconds(2.2f);
        isStart2 =true;
        SetNoticeLabel(ui.label_notice2);
        yield return new WaitForSeconds(2.5f);
        isStart3 =true;
        SetNoticeLabel(ui.label_notice3);
        yield return new WaitForSeconds(3f);
        isStart4 =true;
        SetNoticeLabel(ui.label_notice4);
        yield return new WaitForSeconds(3.5f);
        isStart5 =true;
        SetNoticeLabel(ui.label_notice5);
        yield return new WaitForSeconds(4f);
        isStart6 =true;
        SetNoticeLabel(ui.label_notice6);
        yield return new WaitForSeconds(4.5f);
        isStart7 =true;
        SetNoticeLabel(ui.label_notice7);
        yield return new WaitForSeconds(5f);
        isStart8 =true;
        SetNoticeLabel(ui.label_notice8);
        yield return new WaitForSeconds(5f);
        isStart9 =true;
        SetNoticeLabel(ui.label_notice9);
    }

    private void onUpdateNotice(float data) {
        Vector3 pos = new Vector3(data, 0, 0);
        // Only label 1 is moved, and its y and z are set to 0.
        ui.label_notice1.transform.localPosition = pos;
    }

    private void onCompleteNotice() {
        // The tween names this method as its own completion callback, so once started it loops 600
        // to -600 at speed1. That is about 9.2 to 12 seconds per pass.
        iTween.ValueTo(this.gameObject, iTween.Hash("from", 600,
            "to", -600,
            "speed", speed1,
            "onupdate", "onUpdateNotice",
            "onupdatetarget", this.gameObject,
            "oncomplete", "onCompleteNotice",
            "oncompletetarget", this.gameObject
        ));
    }

    public override void OnUpdate() {
    }

    private void MoveLabel(Transform tr, float speed, bool isStart) {
        if (!isStart) {
            return;
        }
        float x = 0;
        // A label already beyond ±1000 is put back at x 0.
        if (Mathf.Abs(tr.localPosition.x) <= 1000) {
            // fixedDeltaTime makes each call move a fixed distance. With 0.02 and speed 100 that
            // is 2 units, so going from 1000 to below -990 takes about 996 calls.
            x = tr.localPosition.x - Time.fixedDeltaTime * speed;
        }
        if (x < -990) {            
            // On wrapping, the label restarts at the right edge with a newly drawn line.
            x = 1000f;
            SetNoticeLabel(tr.GetComponent<UILabel>());
        }
        tr.localPosition = new Vector3(x, tr.localPosition.y, tr.localPosition.z);
    }

}
