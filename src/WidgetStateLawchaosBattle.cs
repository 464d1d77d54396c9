/*
 * Shows the law-versus-chaos battle status from a getLawChaosBattleResponse passed as the widget
 * data. It displays each side's count and score, a balance slider, the combined server score, the
 * next reward tier and a daily reward claim. OnEnter works out which type 1 tier of
 * rewardIntegralConfig the combined score has reached and fills two gift icons from that tier's
 * reward. OnBtnGetReward sends the claim request once and marks the response as claimed locally.
 */
using System;
using System.IO;
using UnityEngine;
public class WidgetStateLawchaosBattle : WidgetState
{
    private static WidgetStateLawchaosBattle mShare = null;
    public static WidgetStateLawchaosBattle share
    {
        get { return mShare; }
    }

    protected ui_widget_lawchaos_battle_state ui;

    public static WidgetStateLawchaosBattle Create(SceneState state_parent, GameObject ui_parent, bool mask_exsit = false, object data = null, Action<int> action_destroy_me = null, bool isBackKey = false)
    {
        mShare = CreateWidget<WidgetStateLawchaosBattle>(state_parent, ui_parent, data, action_destroy_me);

        // The back key is hooked only when the caller asks for it.
        if (isBackKey)
        {
            WidgetStateBackKey.Attach(share.gameObject, share.OnBackKey);
        }

        return mShare;
    }

    private Card2pb.getLawChaosBattleResponse repsonse;
    private GameObject[] rewardGOs;
    public override void OnEnter()
    {
        this.CreateUI();
        // The two gift slots, filled in order from the tier's reward list.
        rewardGOs = new GameObject[] { ui.pgo_giftitem_1, ui.pgo_giftitem_2 };
        // m_data must be this response type or null. A null skips all filling, but the close
        // button is still wired.
        repsonse = (Card2pb.getLawChaosBattleResponse)m_data;
        GenericHelper.NGUIOnClickSound(ui.btn_close.gameObject, OnBtnClose);//关闭
        if (repsonse != null)
        {
            ui.label_lawnum.text = repsonse.god.ToString();
            ui.label_lawscore.text = repsonse.godIntegral.ToString();
            ui.label_chaosnum.text = repsonse.magic.ToString();
            ui.label_chaosscore.text = repsonse.magicIntegral.ToString();
            // Law's share of the combined count: god 30 and magic 70 put the slider at 0.3.
            float lawPercent = (float)repsonse.god / (repsonse.god + repsonse.magic);
            ui.slider_lawchaos.value = lawPercent;
            ui.label_allserverscore.text = (repsonse.godIntegral + repsonse.magicIntegral).ToString();

            Card2pb.RewardIntegralConfig userLawchaos = null;
            // Keeps the last type 1 tier whose integral is within the combined score and stops at
            // the first type 1 tier above it, so the entries are read as sorted by integral.
            // Example: tiers at 100, 500 and 1000 with a total of 600 select the 500 tier.
            foreach (var item in GameInfoDatabase.info.rewardIntegralConfig)
            {
                if (item.type != 1)
                {
                    continue;
                }
                if (repsonse.magicIntegral + repsonse.godIntegral < item.integral)
                {
                    break;
                }
                userLawchaos = item;
            }

            //更新
            {
                Card2pb.RewardIntegralConfig nextLawChaos = null;
                // When no tier is reached, the first config entry is shown as the next target if
                // the total is at most its integral; otherwise the label is cleared.
                if (userLawchaos == null)
                {
                    if (repsonse.magicIntegral + repsonse.godIntegral <= GameInfoDatabase.info.rewardIntegralConfig[0].integral)
                    {
                        if (GameInfoDatabase.info.rewardIntegralConfig != null)
                        {
                            nextLawChaos = GameInfoDatabase.info.rewardIntegralConfig[0];
                        }
                    }
                    else
                    {
                        nextLawChaos = null;
                    }
                }
                else
                {
                    // The next tier is the entry whose id is one above the reached tier's id,
                    // whatever its type. If there is none, the label is cleared.
                    nextLawChaos = GameInfoDatabase.info.rewardIntegralConfig.Find(delegate(Card2pb.RewardIntegralConfig s)
                    {
                        return s.id == userLawchaos.id + 1;
                    });
                }
                
                if (nextLawChaos != null)
                {
                    ui.label_rewardlevel.text = string.Format(MLString.lawchaosbattleNextScore, nextLawChaos.integral);
                }
                else
                {
                    ui.label_rewardlevel.text = string.Empty;
                }
                
                
                if(userLawchaos != null)
                {
                    var rewardConfig = GameInfoDatabase.FindReward(userLawchaos.reward_id);
                    if(rewardConfig != null )
                    {
                        // Both slots need a reward, so the icons and the claim handler are set
                        // only when there are at least two entries. With fewer, this method binds
                        // nothing to the button and leaves the slots as they are.
                        if (rewardConfig.Count >= 2)
                        {
                            for (int i = 0; i < rewardGOs.Length; i++)
                            {
                                Icons smallIcon = Icons.Get(rewardGOs[i]);
                                smallIcon.Init(rewardConfig[i]);
                                smallIcon.ShowObjectNum();
                            }
                            GenericHelper.NGUIOnClickSound(ui.btn_getreward.gameObject, OnBtnGetReward);//领取
                        }
                    }
                    else
                    {
                        // With no reward config, the button only shows a no-reward message, and
                        // the gift slots and the daily-reward text are hidden.
                        GenericHelper.NGUIOnClickSound(ui.btn_getreward.gameObject, OnBtnNone);//没礼包
                        ui.pgo_giftitem_1.SetActive(false);
                        ui.pgo_giftitem_2.SetActive(false);
                        ui.mltext_everydayreward.gameObject.SetActive(false);
                    }
                }
                else
                {
                    GenericHelper.NGUIOnClickSound(ui.btn_getreward.gameObject, OnBtnNone);//没礼包
                    ui.pgo_giftitem_1.SetActive(false);
                    ui.pgo_giftitem_2.SetActive(false);
                    ui.mltext_everydayreward.gameObject.SetActive(false);
                }
            }
        }
    }

    private void CreateUI()
    {
        this.CreateUIRoot("ui_new/ui_widget_lawchaos_battle_state");

        ui = uiroot.GetComponent<ui_widget_lawchaos_battle_state>();
    }

    private void OnBtnGetReward(GameObject go)
    {
        // Sends the claim only while the stored response says unclaimed. On success it shows the
        // first returned reward and sets the flag to claimed, so later clicks show the warning
        // text instead. It also closes the law-chaos state's hint.
        if (repsonse.isReward == (int)EmReward.UnReward)
        {
            WWWRequestHelper.SendRequest2<Card2pb.StoryCleanResponse>(WWWURL.getLawchaosReward, delegate(Card2pb.StoryCleanResponse reponse)
            {
                if (reponse.status == true)
                {
                    var reward = RewardShow.Create(mUIRoot, false, false);
                    reward.Init(reponse.reward[0], null);
                    repsonse.isReward = (int)EmReward.Reward;
                    StateLawChaosBattle.share.CloseHint();
                }
            }, true, true, 100.0f);
        }
        else
        {
            FloatTextBox.Create(MLString.lawchaosbattleRewardWarning);
        }
    }

    private void OnBtnNone(GameObject go)
    {
        FloatTextBox.Create(MLString.lawchaosbattleNoReward);
    }

    public void OnBtnClose(GameObject go)
    {
        this.DestroyMe();
    } 

    public override void OnUpdate()
    {

    }
}
