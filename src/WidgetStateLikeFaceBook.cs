/*
 * Shows a popup asking the player to like a social page, placed under the main menu object. Create
 * stores the instance in share and always hooks the back key. OnEnter calls CreateUI, which loads
 * the prefab, reparents it and runs Init. Init wires the buttons, picks a language-specific image
 * and sets the label text. The like button opens the page, sends a reward request and closes the
 * popup at once, and OnLeave destroys the root and clears loaded resources.
 */
using UnityEngine;
using Card2pb;
using System;

public class WidgetStateLikeFaceBook : WidgetState {
    public static WidgetStateLikeFaceBook share;
    public static bool isShow = false;
    protected ui_like_facebook ui;
    
    public static WidgetStateLikeFaceBook Create(SceneState state_parent, GameObject ui_parent, bool mask_exsit = false, object data = null, Action<int> action_destroy_me = null) {
        share = CreateWidget<WidgetStateLikeFaceBook>(state_parent, ui_parent, data, action_destroy_me);
        WidgetStateBackKey.Attach(share.gameObject, share.OnBackKey);
        return share;
    }

    public override void OnEnter() {
        CreateUI ();
        ui = mUIRoot.GetComponent<ui_like_facebook>();
    }

    public override void OnUpdate() {

    }

    /// <summary>
    /// mUIRoot is checked before being destroyed, in case it was never created.
    /// </summary>
    public override void OnLeave() {
        if (mUIRoot != null) {
            UnityEngine.GameObject.Destroy(mUIRoot);
        }
        ResManager.ClearUp();
    }

    public void OnBtnBack(GameObject go) {
        DestroyMe();
    }

    /// <summary>
    /// DestroyMe runs without waiting for the reply. The callback only uses MessageBoxMgr and
    /// Logger, not this widget's UI. A null response is logged, a false status is ignored and a
    /// true status shows a tip.
    /// </summary>
    public void OnBtnLike(GameObject go) {
        string url = "https://www.facebook.com/000000000000000";
        Application.OpenURL(url);
        //向服务器提交
        string reward_url = WWWURL.facebookShare;
        WWWRequestHelper.SendRequest2<Card2pb.PublicResponse>(reward_url, (response) =>
        {
            if(response == null)
            {
                Logger.Out("FB reward response is null", LogLevel.ERROR);
                return;
            }

            if (response.status)
            {
                MessageBoxMgr.instance.PopTip(string.Empty, MLString.getRewardFromMail, null, null);
            }
        }, true, true, 100);
        DestroyMe();

    }

    private void CreateUI() {
        CreateUIRoot("ui_new/ui_like_facebook");
        ui = uiroot.GetComponent<ui_like_facebook>();
        // GameObject.Find returns null when the main menu object is missing, and .transform then
        // throws. So the popup only works while that scene object exists.
        Transform MainMenuTransform = GameObject.Find("ui_scene_main_menu(Clone)").transform;
        ui.transform.SetParent(MainMenuTransform, false);
        Init();
    }

    private void Init() {
        GameObject btnBack = GenericHelper.FindChildByName(mUIRoot, "btn_back");
        GenericHelper.NGUIOnClickSound(btnBack, OnBtnBack);
        GameObject btnLike = GenericHelper.FindChildByName(mUIRoot, "btn_like");
        GenericHelper.NGUIOnClick(btnLike, OnBtnLike);
        // Languages not listed below keep the "en" image, the same one the "en" branch sets.
        string fb_img = "activity_likefacebook_en";
        if(BattleStatus.curLanguage == "en")
        {
            fb_img = "activity_likefacebook_en";
        }
        else if (BattleStatus.curLanguage == "sc")
        {
            fb_img = "activity_likefacebook_sc";
        }
        else if (BattleStatus.curLanguage == "fr")
        {
            fb_img = "activity_likefacebook_fr";
        }
        else if (BattleStatus.curLanguage == "ge")
        {
            fb_img = "activity_likefacebook_ge";
        }

        string fb_img_path = string.Format("activity/{0}", fb_img);

        UITexture imageTexture = GenericHelper.FindChildByName(mUIRoot, "imageTexture").GetComponent<UITexture>();
        Texture tex = ResManager.LoadTexture(fb_img_path);
        // The Unity object check fails when loading fails. The texture then keeps whatever the
        // prefab assigned.
        if(tex)
        {
            imageTexture.mainTexture = tex;
        }

        UILabel uilablike = GenericHelper.FindChildByName(mUIRoot, "label_like").GetComponent<UILabel>();
        uilablike.text = MLString.likeFacebook;
    }
}
