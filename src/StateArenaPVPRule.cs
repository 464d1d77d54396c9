/*
 * Shows the arena rules panel for the peak arena or the normal arena, chosen by
 * GameRuntimeData.IsTopArena. OnEnter activates the "rule" node and binds its close button.
 * CreateUI then fills in the player's current rank and reward, the best rank, the rule texts and
 * up to ten ranked reward rows, after which the scroll view is reset. UpdateRewardIcon turns one
 * RewardArena into a name label plus up to four reward icons, and hides the row when there is
 * nothing to show. Both the close button and the back key return to the arena main state.
 */
using System.Collections.Generic;
using UnityEngine;
using Card2pb; 

// PVP界面
// Create by UIStateMachine.
public class StateArenaPvpRule : SceneState
{

    int ShowRewardMax = 1000;
    private string curName = string.Empty;
    private GameObject curObj;
    public StateArenaPvpRule()
    {
        ;
    }

    /// <summary>
    /// Becomes true once the close button is bound. OnLeave clears it, so the next OnEnter binds
    /// the button again.
    /// </summary>
    private bool mStart = false;

    // State实现
    protected static StateArenaPvpRule mShare = null;
    /// <summary>
    /// Set by OnEnter to the most recently entered instance, and null before the first entry.
    /// </summary>
    public static new StateArenaPvpRule share { get { return mShare; } }

    public override void OnEnter()
    {
        mShare = this;

        mUIRoot = GenericHelper.FindChildByName(mUiParent, "rule",true);
        mUIRoot.SetActive(true);

        if (!mStart)
        {
            mStart = true;

            GameObject go = GenericHelper.FindChildByName(mUIRoot, "button_close_rule");
            GenericHelper.NGUIOnClickSound(go, delegate(GameObject x)
            {
                StateArenaPVP.share.ToStateMain(x);
            });
        }

        // CreateUI runs on every entry, so the ranks come from the current user info.
        // ResetPosition runs after the rows have been toggled.
        CreateUI();
        GameObject mScorModeScrollview = GenericHelper.FindChildByName(mUIRoot, "Scroll View", true); 
        mScorModeScrollview.GetComponent<UIScrollView>().ResetPosition();
    }
    
    public override void OnLeave()
    {
        mUIRoot.SetActive(false); 
        mStart = false;
    }

    public override void OnUpdate()
    {

    }

    void CreateUI()
    {
        int arenaRank = GameRuntimeData.userinfo.arena_rank; 
        int normalMdoeType = (int)CS.SCORE_MODE.NORMAL;

        UILabel labelRank = GenericHelper.FindChildWidgetByName<UILabel>(mUIRoot,"label_rank");
        GameObject rewardDescObj = GenericHelper.FindChildByName(mUIRoot, "reward_desc", true);
        // Both rewards are looked up in advance, each with a third argument of 0. Only the one
        // that matches IsTopArena is used below.
        RewardArena rewardInfoPeak = GameInfoDatabase.FindArenaReward((int)CS.SCORE_MODE.PEAK, GameRuntimeData.userinfo.peak_arena_rank,0);
        RewardArena rewardInfo = GameInfoDatabase.FindArenaReward(normalMdoeType, arenaRank,0);
        if (GameRuntimeData.IsTopArena == true)
        {
            // A rank of 0 shows the Text00439 fallback instead of a number.
            if (GameRuntimeData.userinfo.peak_arena_rank != 0)
            {
                labelRank.text = string.Format(MLString.panking_rewards,GameRuntimeData.userinfo.peak_arena_rank);
            }
            else
            {
                labelRank.text = MLString.Text00439;
            }

            UpdateRewardIcon(rewardDescObj, rewardInfoPeak, false);
        }
        else
        {
            if (GameRuntimeData.userinfo.arena_rank != 0)
            {
                labelRank.text = string.Format(MLString.panking_rewards, GameRuntimeData.userinfo.arena_rank);
            }
            else
            {
                labelRank.text = MLString.Text00439;
            }

            UpdateRewardIcon(rewardDescObj, rewardInfo, false);
        }



       

        UILabel maxRankLabel = GenericHelper.FindChildWidgetByName<UILabel>(mUIRoot,"label_max_rank");
        UILabel ruleTitleLabel = GenericHelper.FindChildWidgetByName<UILabel>(mUIRoot, "mltext_rule_title");
        UILabel ruleDescLabel = GenericHelper.FindChildWidgetByName<UILabel>(mUIRoot,"label_rule_desc");

        if (GameRuntimeData.IsTopArena == true)
        {
            // A highest rank of 0 likewise falls back to Text00091.
            if (GameRuntimeData.userinfo.peak_arena_highest_rank != 0)
            {
                maxRankLabel.text = GameRuntimeData.userinfo.peak_arena_highest_rank.ToString();
            }
            else
            {
                maxRankLabel.text = MLString.Text00091;
            }
            
            ruleTitleLabel.text = MLString.peakrule;
            ruleDescLabel.text =MLString.peakruledesc;

            int type = (int)CS.SCORE_MODE.PEAK;
            ShowRewards(type);
        }
        else
        {
            if (GameRuntimeData.userinfo.arena_highest_rank != 0)
            {
                maxRankLabel.text = GameRuntimeData.userinfo.arena_highest_rank.ToString();
            }
            else
            {
                maxRankLabel.text = MLString.Text00091;
            }

            ruleTitleLabel.text = MLString.normalrule;
            ruleDescLabel.text = MLString.Text_1PMSWZDZ;

            int type = (int)CS.SCORE_MODE.NORMAL;
            ShowRewards(type);
        }

        {
            GameObject mScorModeScrollview = GenericHelper.FindChildByName(mUIRoot, "Scroll View", false);
            {
                UIScrollView scrollView = mScorModeScrollview.GetComponent<UIScrollView>();
                // Nudges the view by 0.0001 after the rows change. OnEnter then calls
                // ResetPosition on the same view.
                scrollView.Scroll(0.0001f);
            }
        }
    }

    /// <summary>
    /// Fills the fixed rows reward_desc_1 to reward_desc_10 in order, with row i taking lists[i-1].
    /// With 3 entries, rows 1-3 are filled and rows 4-10 get null and are hidden. Rows missing from
    /// the prefab are skipped, and entries after the tenth are never shown.
    /// </summary>
    private void ShowRewards(int type)
    {
        List<RewardArena> lists = GameInfoDatabase.FindArenaReward1(type);
        for (int index = 1; index <= 10; index++)
        {
            int i = index;
            UILabel rewardLabel = GenericHelper.FindChildWidgetByName<UILabel>(mUIRoot,"reward_desc_"+i,true);
            if (rewardLabel != null)
            {
                if (i <= lists.Count)
                {
                    UpdateRewardIcon(rewardLabel.gameObject, lists[i-1],true);
                }
                else
                {
                    UpdateRewardIcon(rewardLabel.gameObject, null,true);
                }

            }
        }
        curName = string.Empty;
        curObj = null;

    }


    

    

    /// <summary>
    /// Hides obj when reward is null or when its reward_id has no detail entries. Otherwise it
    /// writes reward.name() into obj's UILabel and fills up to four slots. The slot nodes are
    /// reward_0 to reward_3, but their count labels are label_number_1 to label_number_4, hence
    /// index+1. With 2 details, slots 0 and 1 show an icon and an amount, and slots 2 and 3 are
    /// deactivated with blank labels.
    /// </summary>
    private void UpdateRewardIcon(GameObject obj, RewardArena reward,bool isReward = false)
    {
        
        if (reward == null)
        {
            obj.SetActive(false);
            return;
        }

        obj.SetActive(true);                                           // 显示与隐藏
        obj.GetComponent<UILabel>().text = reward.name();
        int reward_id = reward.reward_id;
        List<RandRewardDetail> rewards = GameInfoDatabase.FindReward(reward_id);
        if (rewards.Count == 0)
        {
            obj.SetActive(false);
            return;
        }
        obj.SetActive(true);
        int slotCount = 4;

        for (int index = 0; index < slotCount; index++)
        {

            // A slot node that is missing from this row is skipped, so rows with fewer slot nodes
            // still work.
            GameObject node = GenericHelper.FindChildByName(obj, "reward_" + index,true);
            if (node == null)
            {
                continue;
            }

            UILabel label = GenericHelper.FindChildWidgetByName<UILabel>(obj, "label_number_" + (index+1),true);
            Icons icon = Icons.Get(node);

            // Each slot is reactivated on every call, so a slot hidden on an earlier call can be
            // reused.
            icon.gameObject.SetActive(true);
            if (index >= rewards.Count)
            {
                icon.gameObject.SetActive(false);
                if (label)
                {
                    label.text = "";
                }
                
            }
            else
            {
                if (label)
                {
                    label.text = rewards[index].object_num.ToString();
                }


                GameObject tmp = GenericHelper.FindChildByName(node, "sprite_rim_normal",true);
                // Gold and Gem rewards turn off the slot's sprite_rim_normal before Init.
                if (rewards[index].type == (int)RewardType.Gold || rewards[index].type == (int)RewardType.Gem)
                {
                    tmp.SetActive(false);
                }

                icon.Init(rewards[index]);
            }
        }

    }

    /// <summary>
    /// The back key leaves the same way as the close button.
    /// </summary>
    public override void OnBackKey(System.Action leftAction = null, System.Action rightAction = null)
    {
        StateArenaPVP.share.ToStateMain(null);
    }

}
