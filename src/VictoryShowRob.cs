/*
 * Shows the win screen after a rob battle from BattleStatus.RobPvpBattleResponse. It hides the
 * star row and fills the robstarwin widget with the stars gained and up to five reward items. It
 * also wires the OK button to the generic battle analysis. All display work happens once in
 * OnEnter. OnUpdate only forwards to current when it is set, and OnLeave drops the ui reference.
 */
using UnityEngine;
using System.Collections.Generic;
using Card2pb;

public class VictoryShowRob:SceneState {

    protected static VictoryShowRob mShare;
    protected uiroot_win_pve_2d ui;

    public override void OnEnter () {
        mShare = this;
        this.CreateUI ();

        Transform trans = uiroot.transform.Find ("Panel_Title/win_show/star");
        trans.gameObject.SetActive (false);

        // If the widget is not found, only the OK button is set up.
        GameObject go = GenericHelper.FindChildByName (mUIRoot, "widget_robstarwin_1", true);
        if (go != null) {
            go.SetActive (true);
            GameObject dropItem = GenericHelper.FindChildByName (go, "pgo_dropitem", true);
            UILabel curtimes = GenericHelper.FindChildWidgetByName<UILabel> (go, "label_curtimes", true);
            curtimes.gameObject.SetActive (false);

            GameObject item0 = GenericHelper.FindChildByName (dropItem, "item0", true);
            GameObject item1 = GenericHelper.FindChildByName (dropItem, "item1", true);
            GameObject item2 = GenericHelper.FindChildByName (dropItem, "item2", true);
            GameObject item3 = GenericHelper.FindChildByName (dropItem, "item3", true);
            GameObject item4 = GenericHelper.FindChildByName (dropItem, "item4", true);

            item0.SetActive (false);
            item1.SetActive (false);
            item2.SetActive (false);
            item3.SetActive (false);
            item4.SetActive (false);
            // The star-count line appears only for a positive addStarNum; zero or a negative value
            // keeps it hidden.
            if(BattleStatus.RobPvpBattleResponse.addStarNum > 0){
                curtimes.text = string.Format(MLString.TextRobStarRewardNum, BattleStatus.RobPvpBattleResponse.addStarNum);
                curtimes.gameObject.SetActive(true);

            }
            // The converted reward list drives the slots; a null or empty list hides the whole
            // widget, including the star line set just above.
            List<RewardInfo> reward = RewardInfo.Convert(BattleStatus.RobPvpBattleResponse.reward);
            if (reward != null && reward.Count > 0) {
                for (int i = 0; i < reward.Count; i++) {
                    GameObject itemGo = null;
                    // Slots item0 to item4 are the only ones, so a sixth or later reward is
                    // skipped; with seven rewards the first five are shown.
                    if (i > 4) {
                        continue;
                    }
                    switch (i) {
                    case 0:
                        itemGo = item0;
                        break;
                    case 1:
                        itemGo = item1;
                        break;
                    case 2:
                        itemGo = item2;
                        break;
                    case 3:
                        itemGo = item3;
                        break;
                    case 4:
                        itemGo = item4;
                        break;
                    default:
                        break;
                    }
                    itemGo.SetActive (true);
                    RewardInfo data = reward [i];
                    // The slot's own sprite, when present, takes the reward's rim name, framing
                    // the icon inside it.
                    UISprite rim = itemGo.GetComponent<UISprite> ();
                    if (null != rim) {
                        rim.spriteName = data.RimName;
                    }
                    // Texture icons load through ResManager; sprite icons just take the atlas
                    // name.
                    if (data.ImageIsTexture) {
                        UITexture texture = GenericHelper.FindChildWidgetByName<UITexture> (itemGo, "Texture_image", true);
                        texture.gameObject.SetActive (true);
                        texture.mainTexture = ResManager.LoadTexture (data.ImageName);
                    } else {
                        UISprite sprite = GenericHelper.FindChildWidgetByName<UISprite> (itemGo, "sprite_image", true);
                        sprite.gameObject.SetActive (true);
                        sprite.spriteName = data.ImageName;
                    }

                    // The amount label is activated and filled only for a positive ObjectNum;
                    // otherwise it is left untouched.
                    if (data.ObjectNum > 0) {
                        UILabel label = GenericHelper.FindChildWidgetByName<UILabel> (itemGo, "amount", true);
                        label.gameObject.SetActive (true);
                        label.text = data.ObjectNum.ToString ();
                    } 


                }

            } else {
                // With no reward the widget is hidden, so even a positive star count written above
                // is not seen.
                go.SetActive (false);
            }



        }

        ui.btn_ok.gameObject.SetActive (true);
        GenericHelper.NGUIOnClickSound (ui.btn_ok.gameObject, OnNext);
    }

    private void OnNext (GameObject go) {

        StateBattleManager.share.ToBattleAnalyzing ();
    }



    public override void OnLeave () {
        base.OnLeave ();
        this.ui = null;
    }

    public override void OnUpdate () {
       
        // Forwards the frame update to current, inherited from SceneState, only when it is
        // non-null.
        if (current != null) {
            current.OnUpdate ();
        }
    }

    public static VictoryShowRob share {
        get { return mShare; }
    }

    protected void CreateUI () {
        this.CreateUIRoot ("uiroot_win_pve_2d");
        this.ui = uiroot.GetComponent<uiroot_win_pve_2d> ();
    }
}
