/*
 * Shows the ladder player-info panel. OnEnter activates the "panel_info" node, binds its close
 * button to return to the matching state, and calls CreateUI, which caches the player's 3v3 dan
 * description. The remaining methods build parts of the panel through UpdateRewardIcon: a score
 * progress bar, the current and next dan labels with the current reward, the rule text, and reward
 * rows for ranks 1 to 20 and for every dan. The methods that read a score or a dan use 3v3 values
 * when mBattleType is RealTime1v1, and 1v1 values otherwise.
 */
using System.Collections.Generic;
using UnityEngine;
using Card2pb; 

// PVP界面
// Create by UIStateMachine.
public class StateArenaSkyLadderPlayerInfo : SceneState
{
    public StateArenaSkyLadderPlayerInfo()
    {
        ;
    }

   
    /// <summary>
    /// Filled by CreateUI. SetCurrentDan formats it into its label, so CreateUI must run first.
    /// </summary>
    private string currentDanDesc ;

    /// <summary>
    /// Selects which values are read: RealTime1v1 uses threevsthree and Get3v3Dan, and any other
    /// value uses onevsone and Get1v1Dan.
    /// </summary>
    public BattleType mBattleType = BattleType.Arena;

    // State实现
    protected static StateArenaSkyLadderPlayerInfo mShare = null;
    public static new StateArenaSkyLadderPlayerInfo share { get { return mShare; } }

    public override void OnEnter()
    {
        mUIRoot = GenericHelper.FindChildByName(mUiParent, "panel_info", true);
        mUIRoot.SetActive(true);
       

        GameObject go = GenericHelper.FindChildByName(mUIRoot, "btn_close_rule");
        // This binding is made again on every entry.
        GenericHelper.NGUIOnClickSound(go, delegate(GameObject x)
        {
            StateArenaMatching.share.ToStateMatch(x);
        });

        currentDanDesc = string.Empty;
        CreateUI();

    }

    void CreateUI()
    {
        currentDanDesc = GameRuntimeData.userinfo.Get3v3DanDesc();
    }    
    public override void OnLeave()
    {
        mUIRoot.SetActive(false);
    }

    public override void OnUpdate()
    {

    }

    /// <summary>
    /// The fill is the score divided by CurrentDanTotalScore. For example, 300 points against
    /// max_points 1000 gives 0.3 and the label "30%". The division is floating-point, so a total of
    /// 0 from a missing stage does not throw.
    /// </summary>
    private void SetProgressBar()
    {
        UISprite progressBarSprite = GenericHelper.FindChildWidgetByName<UISprite>(mUIRoot, "rank_bar",false);
        float userScore = GameRuntimeData.userinfo.onevsone;
        if (mBattleType == BattleType.RealTime1v1)
        {
            userScore = GameRuntimeData.userinfo.threevsthree;
        }

        float progress = userScore / CurrentDanTotalScore();
        progressBarSprite.fillAmount = progress;

        UILabel progressPercent = GenericHelper.FindChildWidgetByName<UILabel>(mUIRoot,"rank_percent",false);
        int progressValue = (int)(progress * 100);
        progressPercent.text = progressValue + "%";


        int current_dan = GameRuntimeData.userinfo.Get1v1Dan();
        int totalDanNum = GameInfoDatabase.info.pvpStage.Count;
        if (mBattleType == BattleType.RealTime1v1)
        {
            current_dan = GameRuntimeData.userinfo.Get3v3Dan();
        }

        // Dans above the configured stage count are clamped, so with 5 stages a dan of 7 loads
        // "pvp_dan_5".
        if (current_dan > totalDanNum)
        {
            current_dan = totalDanNum;
        }

        string iconName = "pvp_dan_" + current_dan;
        UITexture progressIcon = GenericHelper.FindChildWidgetByName<UITexture>(mUIRoot, "cur_rank_icon",false);
        if (progressIcon != null)
        {
            progressIcon.mainTexture = ResManager.LoadTexture(iconName);
        }
    }

    /// <summary>
    /// Returns max_points from the current dan's PvpStage, or 0 when no stage is found.
    /// </summary>
    int CurrentDanTotalScore()
    {
        int totalScore = 0;
        int curDan =  GameRuntimeData.userinfo.Get1v1Dan();
        if (mBattleType == BattleType.RealTime1v1)
        {
            curDan = GameRuntimeData.userinfo.Get3v3Dan();
        }

        PvpStage info = GameInfoDatabase.FindPvpStage(curDan);
        if (info != null)
        {
            totalScore = info.max_points;
        }

        return totalScore;
    }




    private void SetCurrentDan()
    {
        UILabel danDescLabel = GenericHelper.FindChildWidgetByName<UILabel>(mUIRoot, "label_cur_rank",false);
        danDescLabel.text = string.Format(MLString.dunwei_rewards,currentDanDesc);




        //  当前领取的奖励
        int curDan = GameRuntimeData.userinfo.Get1v1Dan();
        if (mBattleType == BattleType.RealTime1v1)
        {
            curDan = GameRuntimeData.userinfo.Get3v3Dan();
        }

        GameObject rewardDescObj = GenericHelper.FindChildByName(mUIRoot, "reward_desc", false);
        int type = (int)CS.SCORE_MODE.THREE;
        // The reward is always looked up with the THREE score mode and threerank, whatever
        // mBattleType is.
        RewardArena rewardInfo = GameInfoDatabase.FindArenaReward(type, GameRuntimeData.userinfo.threerank, curDan);

        UpdateRewardIcon(rewardDescObj, rewardInfo);

    }

    private void SetNextDan()
    {
        UILabel nextDanLabel = GenericHelper.FindChildWidgetByName<UILabel>(mUIRoot,"label_next_rank",false);
        UILabel nextScoreLabel = GenericHelper.FindChildWidgetByName<UILabel>(mUIRoot, "label_next_reward", false);

        nextDanLabel.text = MLString.Text00444;
        nextScoreLabel.text = string.Empty;

        int curDan = GameRuntimeData.userinfo.Get1v1Dan();
        if (mBattleType == BattleType.RealTime1v1)
        {
            curDan = GameRuntimeData.userinfo.Get3v3Dan();
        }

        // With 6 stages and a current dan of 6, nextDan is 7, which exceeds the count, so the
        // label switches to Text00445. Otherwise Text00444 stays and the score label stays empty.
        int nextDan = curDan + 1;
        if (nextDan > GameInfoDatabase.info.pvpStage.Count)
        {
			nextDanLabel.text = MLString.Text00445;
        }

    }

    private void SetDanRule()
    {
        UILabel label = GenericHelper.FindChildWidgetByName<UILabel>(mUIRoot, "label_desc",false);
		label.text = MLString.Text_1TTSWSSP;
    }

    private void ShowRewards()
    {
        int type = (int)CS.SCORE_MODE.THREE;
        ShowTop20Rewards(type);
        ShowDanRewards(type);
    }


    /// <summary>
    /// Rows reward_desc_1 to reward_desc_20 take the reward for rank i at the highest dan, which is
    /// the stage count.
    /// </summary>
    private void ShowTop20Rewards(int type)
    {
        int totalDan = GameInfoDatabase.info.pvpStage.Count;
        for (int i = 1; i <= 20; i++)
        {
            UILabel label = GenericHelper.FindChildWidgetByName<UILabel>(mUIRoot,"reward_desc_" + i,true);
            RewardArena reward = GameInfoDatabase.FindArenaReward(type, i, totalDan);

            UpdateRewardIcon(label.gameObject, reward);
        }

    }


    /// <summary>
    /// Builds one row per dan, from the highest down to 1. Each is looked up with rank 21, one past
    /// the ranks covered by ShowTop20Rewards.
    /// </summary>
    private void ShowDanRewards(int type)
    {
        int cnt = GameInfoDatabase.info.pvpStage.Count;
        for (int i = cnt; i > 0; i--)
        {
            UILabel label = GenericHelper.FindChildWidgetByName<UILabel>(mUIRoot,"reward_desc_dan_" + i,true);
            RewardArena reward = GameInfoDatabase.FindArenaReward(type, 21, i);
            UpdateRewardIcon(label.gameObject, reward);
        }
    }

    /// <summary>
    /// Works like the rule panel's version for the row label and the empty checks. Unused slots
    /// here only have their Icons component disabled: the slot object stays active and no count
    /// label is touched.
    /// </summary>
    private void UpdateRewardIcon(GameObject obj, RewardArena reward)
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
            GameObject node = GenericHelper.FindChildByName(obj, "reward_" + index,true);
            if (node == null)
            {
                continue;
            }
            
            Icons icon = Icons.Get(node);

            if (index >= rewards.Count)
            {
                icon.enabled = false;
            }
            else
            {
                icon.Init(rewards[index]);
            }
        }
    }
}
