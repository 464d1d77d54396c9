/*
 * Shows a scrolling marquee of notice text as a single shared overlay. OnUpdate runs a small state
 * machine, forwarded from Unity's Update every frame. Init hides the panel. ReciveNotice first
 * checks the rotating system notices, then every 10 seconds takes the pending text from
 * GameRuntimeData.userinfo.notice. ShowNotice starts an iTween value tween that slides the label
 * across, and ScrollNotice waits for that tween's completion callback before polling again.
 * CreateUI, run from OnEnter, must come before any update because the state machine uses mUIRoot
 * and mLabel without null checks.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Card2pb;
using UnityEngine;

public class TStateChatNoticeNew : TempState
{
    enum ChatNoticeState
    {
        Init,
        ReciveNotice,
        ShowNotice,
        ScrollNotice,
        Idle
    }

    protected static TStateChatNoticeNew mShare;
    public static TStateChatNoticeNew share { get { return TStateChatNoticeNew.mShare; } }
    /// <summary>
    /// Only the first call builds the state, so parent, dataObj and actionWhenDestroy are ignored
    /// while an instance exists. The NGUI layer is reapplied on every call.
    /// </summary>
    public static TStateChatNoticeNew Create(SceneState parent, object dataObj, Action<int> actionWhenDestroy) {
        if (mShare == null) {
            mShare = CreateTempState<TStateChatNoticeNew>(parent, dataObj, actionWhenDestroy);
        }
        GenericHelper.SetLayer(mShare.gameObject, "ngui", false);
        return mShare;
    }

    private ChatNoticeState m_state;
    private float receiveDelay;
    /// <summary>
    /// -1 means no system notice rotation is running. Any other value is the seconds left before
    /// the next system notice is shown.
    /// </summary>
    private float noticeTimer = -1f;
    private bool isHide;
    private const float textMoveSpeed = 110f;
    private const float reciveNoticeTime = 10f;
    private UILabel mLabel;
    private GameObject m_bg;
    private string noticeText;
    /// <summary>
    /// Set false when a scroll tween starts and true again by onCompleteNotice. ScrollNotice waits
    /// on this flag.
    /// </summary>
    private bool isScrollFinish = true;

    private List<SystemNotice> systemNotices = new List<SystemNotice>();
    /// <summary>
    /// Holds the index of the notice last shown. It is reset to -1 so that the first increment
    /// selects item 0.
    /// </summary>
    private int curSystemNoticeIndex;
    public void Clear() {
        GameRuntimeData.userinfo.notice = string.Empty;
        noticeText = string.Empty;
        // Returning to Init makes the next update hide the panel and resume polling.
        m_state = ChatNoticeState.Init;
    }
    public override void OnEnter() {
        CreateUI();
    }
    public override void OnLeave() {
        // Stopping the tween first keeps its callbacks from reaching a label that is about to be
        // destroyed. Clearing mShare lets the next Create build a fresh instance.
        iTween.Stop(this.gameObject);
        if (mUIRoot != null) {
            UnityEngine.Object.Destroy(mUIRoot);
        }
        mShare = null;
    }
    public override void OnUpdate() {
        // Until user info exists the state does not advance, so no notice is shown.
        if (GameRuntimeData.GameUserInfo == null) {
            return;
        }
        switch (m_state) {
            case ChatNoticeState.Init:
                m_state = ChatNoticeState.ReciveNotice;
                mUIRoot.SetActive(false);
                break;
            case ChatNoticeState.ReciveNotice:
                // System notices are checked on every frame of ReciveNotice, ahead of the 10
                // second poll for the player notice.
                if (checkSystemNotice()) {
                    mUIRoot.SetActive(true);
                    m_state = ChatNoticeState.ShowNotice;
                    return;
                }

                // receiveDelay only grows while in ReciveNotice, so time spent scrolling does not
                // count toward the next poll.
                receiveDelay += Time.deltaTime;
                if (receiveDelay > reciveNoticeTime) {
                    receiveDelay = 0f;
                    // During battle the pending text stays in userinfo.notice. noticeText keeps
                    // whatever it held, which after a finished scroll or a system notice check is
                    // empty or null.
                    if (!BattleStatus.IsInBattle) {
                        UpdateNoticeText();
                    }

                    // While the marquee is locked or the label is inactive, the fetched text sits
                    // in noticeText only until the next poll overwrites it.
                    if (noticeText == null || noticeText.CompareTo(string.Empty) == 0 || !mLabel.gameObject.activeSelf ||  !UnlockHelper.MarqueeUnlock()) {
                        mUIRoot.SetActive(false);
                    } else {
                        mUIRoot.SetActive(true);
                        m_state = ChatNoticeState.ShowNotice;
                    }
                }
                break;
            case ChatNoticeState.ShowNotice:
                // ShowNotice lasts one update: it starts the scroll and moves straight on.
                showCurrentNotice();
                m_state = ChatNoticeState.ScrollNotice;
                break;
            case ChatNoticeState.ScrollNotice:
                // If showCurrentNotice returned before starting a tween, isScrollFinish is still
                // true, so this goes straight back to polling.
                if (isScrollFinish) {
                    m_state = ChatNoticeState.ReciveNotice;
                    mUIRoot.SetActive(false);
                }
                break;
            case ChatNoticeState.Idle:
                break;
        }
    }

    void Update() {
        OnUpdate();
    }

    /// <summary>
    /// The source is emptied after the copy, so each pending notice is taken once. An empty source
    /// leaves noticeText empty.
    /// </summary>
    public void UpdateNoticeText() {
        noticeText = GameRuntimeData.userinfo.notice;
        GameRuntimeData.userinfo.notice = string.Empty;
    }
    /// <summary>
    /// If a notice is showing or scrolling, its text is kept. The newly fetched notice is appended
    /// after a notice about to show, or left for a later fetch while one scrolls, so neither is lost.
    /// </summary>
    public void UpdateNoticeTextBeforBattle() {
        string curnotice = string.Empty;
        // Only text that is about to show or is scrolling is kept. In other states the fetched
        // text simply replaces it.
        if (m_state == ChatNoticeState.ShowNotice || m_state == ChatNoticeState.ScrollNotice) {
            curnotice = noticeText;
        }
        UpdateNoticeText();
        if (curnotice != string.Empty) {
            string notice = noticeText;
            noticeText = curnotice;
            // For example, while "A" scrolls and "B" is fetched, noticeText stays "A" and "B" goes
            // back to userinfo.notice for the next poll.
            if (m_state == ChatNoticeState.ScrollNotice) {
                GameRuntimeData.userinfo.notice = notice;
            } else {
                // Before the scroll starts, "A" and "B" are joined with no separator into "AB" and
                // shown as one line.
                noticeText += notice;
            }
        }
    }
    public void SetSystemNotice(List<SystemNotice> systemNotice) {
        // The list is copied, so later changes to the caller's list have no effect.
        systemNotices.Clear();
        if (systemNotice == null || systemNotice.Count == 0) {
            // A null or empty list stops the rotation.
            noticeTimer = -1f;
        } else {
            for (int i = 0; i < systemNotice.Count; i ++) {
                systemNotices.Add(systemNotice[i]);
            }
            // A new list only restarts the rotation when it was stopped. Otherwise the running
            // timer and index carry over, and checkSystemNotice wraps an index past the new end
            // back to 0.
            if (noticeTimer == -1f) {
                // With the timer at 0, the next check drops below zero at once and shows item 0.
                noticeTimer = 0f;
                curSystemNoticeIndex = -1;
            }
        }
    }

    /// <summary>
    /// Returns true only on the frame a rotation step yields non-empty text. The timer only counts
    /// down while the state machine is in ReciveNotice.
    /// </summary>
    private bool checkSystemNotice() {
        if (noticeTimer == -1f || systemNotices.Count == 0) {
            return false;
        }

        if (!UnlockHelper.MarqueeUnlock())
        {
            return false;
        }

        // noticeText is nulled on every call. Between rotation steps it returns false, and during
        // battle the later poll leaves it null, so the panel stays hidden.
        noticeText = null;
        noticeTimer -= Time.deltaTime;
        // For example, with intervals 30 and 60: item 0 shows and the timer becomes 30. Thirty
        // seconds later item 1 shows with 60. After that item 0 shows again.
        if (noticeTimer < 0f) {
            curSystemNoticeIndex++;
            if (curSystemNoticeIndex >= systemNotices.Count) {
                curSystemNoticeIndex = 0;
            }
            // The text is localized here and again in showCurrentNotice.
            noticeText = onNoticeChange(systemNotices[curSystemNoticeIndex].notice);
            noticeTimer = systemNotices[curSystemNoticeIndex].interval;
        }
        bool isShow = !string.IsNullOrEmpty(noticeText);
        return isShow;
    }

    private void CreateUI() {
        GameObject prefab = ResManager.LoadNGUIRes("ui_new/ui_panel_marquee");
        if (prefab != null) {
            mUIRoot = NGUITools.AddChild(StateManager.share.ngui_2d_root, prefab);
        }

        //设置相机
        GameObject anchor = GenericHelper.FindChildByName(mUIRoot, "Anchor", false);
        // The anchor positions the panel using the 2D NGUI camera.
        anchor.GetComponent<UIAnchor>().uiCamera = StateManager.share.ngui_2d_camera;

        //设置按钮
        GameObject btn_close = GenericHelper.FindChildByName(mUIRoot, "btn_marquee_close", true);
        // The close button calls hideNotice, which deactivates this whole object.
        GenericHelper.NGUIOnClickSound(btn_close,
            delegate(GameObject o)
        {
            hideNotice();
        }, string.Empty);

        // Copies the prefab's own local position onto the new instance.
        Vector3 pos = prefab.transform.localPosition;
        mUIRoot.transform.localPosition = new Vector3(pos.x, pos.y, pos.z);
        mLabel = GenericHelper.FindChildWidgetByName<UILabel>(mUIRoot, "noticeLabel", false);
        m_bg = GenericHelper.FindChildByName(mUIRoot, "bg", false);
        // Starting in Init makes the first update hide the panel.
        m_state = ChatNoticeState.Init;

        noticeText = string.Empty;

    }

    private void showCurrentNotice() {
        // With no label, no tween starts and isScrollFinish is left unchanged.
        if (mLabel != null) {
            mLabel.text = onNoticeChange(noticeText);
            UIWidget widget = mLabel.GetComponent<UIWidget>();

            GameObject maxbg = GenericHelper.FindChildByName(mUIRoot, "noticeBg", false);
            if (maxbg == null) {
                // Without noticeBg the text is set but no scroll starts.
                return;
            }
            UIPanel panel = maxbg.GetComponent<UIPanel>();
            // The label starts fully off the right edge and ends fully off the left. For example,
            // panel 800 and label 400 give 600 to -600, and 1200 units at 110 per second take
            // about 10.9 seconds. widget.width is an int, so its half is truncated.
            float width = panel.width / 2f + widget.width / 2;
            mLabel.transform.localPosition = new Vector3(width, 0, 0);
            // iTween calls onUpdateNotice with each interpolated x and onCompleteNotice at the
            // end. Both are found by method name on this object.
            iTween.ValueTo(this.gameObject, iTween.Hash("from", width,
                "to", -width,
                "speed", textMoveSpeed,
                "onupdate", "onUpdateNotice",
                "onupdatetarget", this.gameObject,
                "oncomplete", "onCompleteNotice",
                "oncompletetarget", this.gameObject
            ));
            isScrollFinish = false;
        }

    }

    /// <summary>
    /// Selects one language's part of a notice. The notice is returned unchanged when the config or
    /// split string is missing, when the notice is empty, or when it does not contain split.
    /// </summary>
    public static string onNoticeChange(string notice) {
        if (GameInfoDatabase.gameinfoConfig.baseConfig == null) {
            return notice;
        }
        string split = GameInfoDatabase.gameinfoConfig.baseConfig.multi_language_split;
        string namesplit = GameInfoDatabase.gameinfoConfig.baseConfig.multi_name_split;

        string str_l = string.Empty;
        string str_r = string.Empty;
        if (string.IsNullOrEmpty(split)) {
            return notice;
        }
        if (string.IsNullOrEmpty(notice)) {
            return notice;
        }
        if (notice.Contains(split)) {
            string[] arr;
            if (string.IsNullOrEmpty(namesplit) || !notice.Contains(namesplit)) {

                // split is used as a regular expression pattern, so regex metacharacters in the
                // config change how the notice is cut.
                arr = Regex.Split(notice, split, RegexOptions.IgnoreCase);
                // For example, with split "##", the notice "A##B##C" gives "B" for en and "C" for
                // ge. fr gets "A", because 3 parts is not more than 3. Any other language also
                // gets "A".
                if (BattleStatus.curLanguage == "en") {
                    if (arr.Length > 1) {
                        return arr[1];
                    }
                    return notice;
                } else if (BattleStatus.curLanguage == "ge") {
                    if (arr.Length > 2) {
                        return arr[2];
                    } else if (arr.Length > 1) {
                        return arr[0];
                    } else {
                        return notice;
                    }

                } else if (BattleStatus.curLanguage == "fr") {
                    if (arr.Length > 3) {
                        return arr[3];
                    } else if (arr.Length > 1) {
                        return arr[0];
                    } else {
                        return notice;
                    }

                } else {
                    if (arr.Length > 1) {
                        return arr[0];
                    }
                    return notice;
                }
            } else {
                // Spaces are turned into backslashes, so Split() cuts only on other whitespace
                // such as line breaks. The final Replace turns the backslashes back into spaces.
                arr = notice.Replace(" ", "\\").Split();
                if (arr.Length <= 0) {
                    return notice;
                }

                for (int i = 0; i < arr.Length; i++) {
                    string str = arr[i];
                    string newStr = arr[i];
                    if (arr[i].Contains(namesplit)) {
                        char[] word = arr[i].ToCharArray();
                        List<int> list = new List<int>();
                        for (int k = 0; k < word.Length; k ++) {
                            // The comparison is against one character at a time, so a namesplit
                            // longer than one character never matches and the token is returned at
                            // once.
                            if (word[k].ToString() == namesplit) {
                                list.Add(k);
                            }
                        }
                        List<string> list2 = new List<string>();
                        if (list.Count > 1) {

                            // namesplit positions are taken in pairs, (0,1), (2,3) and so on. An
                            // unpaired last position is skipped.
                            for (int k = 0; k + 1 < list.Count; k ++) {
                                if (k % 2 == 0) {
                                    // Takes the text from one namesplit marker to the next,
                                    // inclusive.
                                    string oldStr = arr[i].Substring(list[k], list[k + 1] - list[k] + 1);
                                    string[] tempArr = Regex.Split(oldStr, split, RegexOptions.IgnoreCase);
                                    // This branch reads the language from Config.Get().Language,
                                    // while the branch above uses BattleStatus.curLanguage.
                                    if (Config.Get().Language == LanguageType.en) {

                                        if (tempArr.Length > 1) {
                                            list2.Add(tempArr[0] + split);
                                        }
                                    } else {
                                        if (tempArr.Length > 1) {
                                            list2.Add(split + tempArr[1]);
                                        }
                                    }
                                }
                            }
                        }
                        if (list2.Count <= 0) {
                            // With no usable marker pair, the method returns this token
                            // immediately and skips any later tokens.
                            return arr[i];
                        }

                        for (int k = 0; k < list2.Count; k++) {
                            if (arr[i].Contains(list2[k])) {
                                str = str.Replace(list2[k], string.Empty);
                            }

                        }

                        // For example, with namesplit "$" and split "##", the token "$A##B$\x##y"
                        // becomes "A\x##y" when the language is not en. That splits into "A\x" and
                        // "y", and the method returns "A x".
                        newStr = str.Replace(namesplit, string.Empty);
                    }

                    string[] indexArr = Regex.Split(newStr, split, RegexOptions.IgnoreCase);

                    for (int j = 0; j < indexArr.Length; j++) {
                        int index = j;
                        // The first half of the parts (indices up to Length/2 - 1) goes to str_r
                        // and the rest to str_l, so an odd middle part goes to str_l. Parts from
                        // separate tokens are joined with twelve spaces.
                        if (index <= indexArr.Length / 2 - 1) {
                            if (str_r == string.Empty) {
                                str_r += indexArr[index];
                            } else {
                                str_r += "            " + indexArr[index];
                            }
                        } else {
                            if (str_l == string.Empty) {
                                str_l += indexArr[index];
                            } else {
                                str_l += "            " + indexArr[index];
                            }
                        }
                    }
                }
                // en returns the later halves; every other language returns the earlier halves.
                if (Config.Get().Language == LanguageType.en) {
                    return str_l.Replace("\\", " ");
                }

                return str_r.Replace("\\", " ");
            }

        } else {
            return notice;
        }
    }

    private void onUpdateNotice(float data) {
        // While hidden, the tween keeps running but the label is not moved.
        if (isHide) {
            return;
        }
        Vector3 pos = new Vector3(data, 0, 0);
        mLabel.transform.localPosition = pos;
    }

    private void onCompleteNotice() {
        isScrollFinish = true;
        // Clearing the text stops a finished notice from being shown again or carried over by
        // UpdateNoticeTextBeforBattle.
        noticeText = string.Empty;
    }

    private float getCurTextWidth() {
        // A rough width estimate: character count times font size.
        float width = mLabel.text.Length * mLabel.fontSize;
        return width;
    }

    public void showNotice() {
        if (mUIRoot == null) {
            return;
        }
        // Clears the hide flag and reactivates this object so Update runs again. m_state is left
        // unchanged.
        isHide = false;
        if (!this.gameObject.activeSelf) {
            this.gameObject.SetActive(true);
        }
        if (noticeText == null || noticeText.CompareTo(string.Empty) == 0) {
            mUIRoot.SetActive(false);
        } else {
            if (!UnlockHelper.MarqueeUnlock()) {
                mUIRoot.SetActive(false);
            } else {
                mUIRoot.SetActive(true);

            }
        }

    }

    public void hideNotice() {
        if (mUIRoot == null) {
            return;
        }
        // Unity does not call Update on an inactive object, so the state machine halts here until
        // showNotice runs.
        isHide = true;
        if (this.gameObject.activeSelf) {
            this.gameObject.SetActive(false);
            mUIRoot.SetActive(false);
        }
    }

}
