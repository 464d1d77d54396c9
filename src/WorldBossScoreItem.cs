/*
 * Fills one reward-tier row with up to four reward slots and shows a reward's details in a tip
 * after a long press. InitItem and InitVictoryItem look up the tier's rewards, place them into
 * slots pgo_item0 to pgo_item3 in list order, and record each RewardInfo in infollist at the same
 * index. Ontips is the press handler on every filled slot: it picks that slot's reward and starts
 * or ends the press. Update opens the tip once a press lasts past the threshold, and releasing the
 * press closes it through StateWorldBossRank.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
public class WorldBossScoreItem : MonoBehaviour {
    private score_reward_item ui;
    /// <summary>
    /// Indexed by slot position, so the reward in pgo_itemN sits at index N; Ontips relies on this
    /// to map a pressed slot back to its reward.
    /// </summary>
    private List<RewardInfo> infollist = new List<RewardInfo>();
    private RewardInfo minfo;
    private bool isPressedState;
    private float _longPressDuration = 0.5f;
    private float _lastPress = -1f;   //上一次按下的时间   
    public void InitUI() {
        ui = gameObject.GetComponent<score_reward_item>();

    }
    /// <summary>
    /// Row for a score threshold: the title shows arena.dan, and the row is marked reached when the
    /// player's world boss score is at least that value.
    /// </summary>
    public void InitItem(Card2pb.RewardPvpScoreArena arena) {
        InitUI();
        ui.label_score.text = string.Format(MLString.TextJiFenDaDaoJiangli, arena.dan);
        List<Card2pb.RandRewardDetail> reward = GameInfoDatabase.FindReward(arena.reward_id);
        // Cleared before refilling so a reused row does not keep the previous tier's rewards at
        // the low indices that Ontips reads.
        infollist.Clear();
        List<GameObject> rewarditems = new List<GameObject>();
        rewarditems.Add(ui.pgo_item0);
        rewarditems.Add(ui.pgo_item1);
        rewarditems.Add(ui.pgo_item2);
        rewarditems.Add(ui.pgo_item3);
        // All slots start hidden and only those that receive a reward are shown again, so a tier
        // with two rewards leaves pgo_item2 and pgo_item3 hidden.
        foreach(GameObject go in rewarditems) {
            go.SetActive(false);
        }
        if(reward != null) {
            int i = 0;
            foreach(Card2pb.RandRewardDetail detail in reward) {
                // Only four slot objects exist, so a fifth reward and any later ones are skipped.
                if(i > 3)
                    break;
                UITexture texture_image = GenericHelper.FindChildWidgetByName<UITexture>(rewarditems[i], "Texture_image", true);
                UISprite sprite_image = GenericHelper.FindChildWidgetByName<UISprite>(rewarditems[i], "sprite_image", true);
                // Both image widgets are hidden first, so a reused slot shows only the one that
                // matches this reward's image kind.
                texture_image.gameObject.SetActive(false);
                sprite_image.gameObject.SetActive(false);
                RewardInfo rewardinfo = new RewardInfo(detail);
                if(rewardinfo.ImageIsTexture) {
                    texture_image.mainTexture = ResManager.LoadTexture(rewardinfo.ImageName);
                    texture_image.gameObject.SetActive(true);
                } else {
                    sprite_image.spriteName = rewardinfo.ImageName;
                    sprite_image.gameObject.SetActive(true);
                }
                infollist.Add(rewardinfo);
                UILabel label_amount = GenericHelper.FindChildWidgetByName<UILabel>(rewarditems[i], "amount", true);
                label_amount.text = rewardinfo.ObjectNum.ToString();
                label_amount.gameObject.SetActive(true);
                UIEventListener.Get(rewarditems[i]).onPress = Ontips;
                rewarditems[i].GetComponent<UISprite>().spriteName = rewardinfo.RimName;

                rewarditems[i].SetActive(true);
                i++;
            }
        }
        // The comparison is inclusive: with a score of 500 and a dan of 500, the reached label
        // appears.
        if(GameRuntimeData.userinfo.worldboss_score>=arena.dan) {
            ui.label_finish.gameObject.SetActive(true);
            ui.label_finish.text = MLString.Text_YiDaCheng;
            ui.label_finish.color = Color.green;
        } else {
            ui.label_finish.gameObject.SetActive(false);
        }

    }
    /// <summary>
    /// Fills the slots the same way as InitItem, but the title uses the victory-count text and the
    /// reached check compares the winning streak with arena.dan.
    /// </summary>
    public void InitVictoryItem(Card2pb.RewardArena arena) {
        InitUI();
        ui.label_score.text = string.Format(MLString.scoreringvictorytimes, arena.dan);
        List<Card2pb.RandRewardDetail> reward = GameInfoDatabase.FindReward(arena.reward_id);
        infollist.Clear();
        List<GameObject> rewarditems = new List<GameObject>();
        rewarditems.Add(ui.pgo_item0);
        rewarditems.Add(ui.pgo_item1);
        rewarditems.Add(ui.pgo_item2);
        rewarditems.Add(ui.pgo_item3);
        foreach(GameObject go in rewarditems) {
            go.SetActive(false);
        }
        if(reward != null) {
            int i = 0;
            foreach(Card2pb.RandRewardDetail detail in reward) {
                if(i > 3)
                    break;
                UITexture texture_image = GenericHelper.FindChildWidgetByName<UITexture>(rewarditems[i], "Texture_image", true);
                UISprite sprite_image = GenericHelper.FindChildWidgetByName<UISprite>(rewarditems[i], "sprite_image", true);
                texture_image.gameObject.SetActive(false);
                sprite_image.gameObject.SetActive(false);
                RewardInfo rewardinfo = new RewardInfo(detail);
                if(rewardinfo.ImageIsTexture) {
                    texture_image.mainTexture = ResManager.LoadTexture(rewardinfo.ImageName);
                    texture_image.gameObject.SetActive(true);
                } else {
                    sprite_image.spriteName = rewardinfo.ImageName;
                    sprite_image.gameObject.SetActive(true);
                }
                infollist.Add(rewardinfo);
                UILabel label_amount = GenericHelper.FindChildWidgetByName<UILabel>(rewarditems[i], "amount", true);
                label_amount.text = rewardinfo.ObjectNum.ToString();
                label_amount.gameObject.SetActive(true);
                UIEventListener.Get(rewarditems[i]).onPress = Ontips;
                rewarditems[i].GetComponent<UISprite>().spriteName = rewardinfo.RimName;
                rewarditems[i].SetActive(true);
                i++;
            }
        }
        if(GameRuntimeData.userinfo.scorepvp_winning_streak >= arena.dan) {
            ui.label_finish.gameObject.SetActive(true);
            ui.label_finish.text = MLString.Text_YiDaCheng;
            ui.label_finish.color = Color.green;
        } else {
            ui.label_finish.gameObject.SetActive(false);
        }

    }

    /// <summary>
    /// Selects the pressed slot's reward by its object name, then tracks the press. A new press
    /// records its start time, and a release clears the state and hides the tip whether or not the
    /// tip was shown.
    /// </summary>
    void Ontips(GameObject go, bool ispressed) {
        if(go.name.Equals("pgo_item0")) {
            minfo = infollist[0];
        }else if(go.name.Equals("pgo_item1")) {
            minfo = infollist[1];
        } else if(go.name.Equals("pgo_item2")) {
            minfo = infollist[2];
        } else if(go.name.Equals("pgo_item3")) {
            minfo = infollist[3];
        } else if(go.name.Equals("pgo_item4")) {
            minfo = infollist[4];
        }
        if(ispressed) {
            // Only the first pressed event stamps the time, so repeated pressed callbacks cannot
            // push the long-press deadline back.
            if(!isPressedState) {
                isPressedState = true;
                _lastPress = Time.realtimeSinceStartup;
            }
        } else {
            isPressedState = false;
            StateWorldBossRank.share.HideTip();
        }
    }
    /// <summary>
    /// Polled every frame: for a press at 10.0 s, the tip opens on the first frame after 10.5 s,
    /// and clearing the flag stops it from opening again during the same press.
    /// </summary>
    private void Update() {
        //检查当前是否按下
        if(isPressedState && (Time.realtimeSinceStartup - _lastPress > _longPressDuration)) {
            //处理OnLongPress   
            isPressedState = false;
            StateWorldBossRank.share.ShowTip(minfo);
        }
    }

}
