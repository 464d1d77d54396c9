/*
 * Runs the balloon-pumping screen. On entry it loads its UI prefab, wires the buttons, and adds a
 * shop and a rank child state, then starts with no child active. Fields such as ballonlevel,
 * flytimes, rewardinfo and serverstate drive UpdateUI, which redraws the labels and chooses which
 * success or failure animation coroutine to run. A pump press disables the main buttons'
 * colliders, and the coroutines re-enable them once their effects and reward popups finish. The
 * public static isRefresh flag lets code outside the class request a redraw, which OnUpdate serves
 * on the next frame through OnRefresh.
 */
using System.Collections;
using System.Collections.Generic;
using Card2pb;
using LitJson;
using UnityEngine;

public class StateBlowBallon : SceneState
{
    private TopbarPanel m_topbar;
    private WidgetStateTopbar m_widget_topbar;

    private int consumenum;
    private int flytimes;
    private int ballonlevel;
    private int blowrand;
    private int ballongas;
    private int funstone;
    private int consumetype;
    private int ownnum;
    private string ballondesc = string.Empty;
    private string completeinfo;

    private UISprite desc_kuang;
    private GameObject fx_success;
    private CommonTip mCommonTip;

    private Vector3 reward_ps;
    private Animator ani;

    private bool isBlow;
    private bool isClick;
    /// <summary>
    /// OnUpdate polls this each frame; setting it true starts OnRefresh, which clears it again.
    /// </summary>
    public static bool isRefresh;

    /// <summary>
    /// ownrandreward feeds the per-pump reward popup in the effect coroutines, while allrandreward
    /// is shown once in UpdateUI's failure branch when isReward is set.
    /// </summary>
    private RandReward ownrandreward;
    private RandReward allrandreward;

    /// <summary>
    /// Next-tier rewards, indexed in step with the five item buttons, labels and refresh effects;
    /// only the first five entries are drawn.
    /// </summary>
    private List<RewardInfo> rewardinfo = new List<RewardInfo>();
    private List<RewardInfo> ownreward = new List<RewardInfo>();
    /// <summary>
    /// UpdateUI redraws the reward panel and tier text only when adjust, isReward or isFirst is
    /// true, and it clears isFirst and adjust afterwards.
    /// </summary>
    private bool adjust;
    private bool isReward;
    private bool isFirst;
    /// <summary>
    /// Holds a State value as an int; it starts at Null, so UpdateUI runs no animation until it
    /// becomes Blow or Fail.
    /// </summary>
    private int serverstate = (int)State.Null;
    /// <summary>
    /// These three lists are filled in InitUI in button order 1 to 5, so one index addresses the
    /// same slot in all of them.
    /// </summary>
    private List<UILabel> nextitem_num = new List<UILabel>();
    private List<GameObject> btn_itemlist = new List<GameObject>();
    private List<GameObject> nextitem_refresh = new List<GameObject>();

    #region  Main State

    protected static StateBlowBallon mShare;
    protected BallonStore mBallonStore;
    protected StateBlowBallonRank mStateBlowBallonRank;
    protected ui_scene_blowballon ui;
    


    public override void OnEnter()
    {
        // mShare is set first so share returns this instance from here on. CreateUI must come
        // before InitUI because InitUI reads ui.
        mShare = this;
        CreateUI();
        InitUI();
        AddStates();
    }

   
    private void InitUI()
    {
        // The lists are cleared before refilling so that re-entering the state does not append a
        // second set of five entries.
        if (nextitem_num.Count > 0)
        {
            nextitem_num.Clear();
        }
        if (btn_itemlist.Count > 0)
        {
            btn_itemlist.Clear();
        }
        if (nextitem_refresh.Count > 0)
        {
            nextitem_refresh.Clear();
        }

        btn_itemlist.Add(ui.btn_item1.gameObject);
        btn_itemlist.Add(ui.btn_item2.gameObject);
        btn_itemlist.Add(ui.btn_item3.gameObject);
        btn_itemlist.Add(ui.btn_item4.gameObject);
        btn_itemlist.Add(ui.btn_item5.gameObject);
        
        nextitem_num.Add(ui.label_item1);
        nextitem_num.Add(ui.label_item2);
        nextitem_num.Add(ui.label_item3); 
        nextitem_num.Add(ui.label_item4);
        nextitem_num.Add(ui.label_item5);
        
        nextitem_refresh.Add(ui.fx_get_shua);
        nextitem_refresh.Add(ui.fx_get_shua2);
        nextitem_refresh.Add(ui.fx_get_shua3);
        nextitem_refresh.Add(ui.fx_get_shua4);
        nextitem_refresh.Add(ui.fx_get_shua5);
        
		ui.label_tip.text = string.Empty;
        ui.label_center.text = MLString.TextBlowBallon;
        ui.label_refresh.text = MLString.TextGetBallonLimit;
        ui.label_blowballon.text = MLString.TextPumpballon;
        ui.label_times.text = string.Empty;
        ui.label_ownballon.text = string.Empty;
        ui.label_leftballon.text = string.Empty;
        ui.label_percent.text = string.Empty;
        ui.label_percentnum.text = string.Empty;
        ui.label_tip.text = MLString.TextBlowTip1;
        ui.label_safetips.text = MLString.TextSafeBlowTips;
        ui.label_safe.text = MLString.TextSafeBlow;
        // The reward badge's start position is kept so OnMultiReward can move it up by 85 units
        // and snap it back.
        reward_ps = ui.texture_top.transform.localPosition;
        // desc_kuang is a child sprite of the description label, found by name.
        desc_kuang = ui.label_desc.transform.Find("Sprite_desc").GetComponent<UISprite>();
        fx_success = mUIRoot.FindChildByName("fx_fireflower_final");
        ani = ui.pgo_balloon.GetComponent<Animator>();
        // The tier text, reward row, balloon and next-reward caption start hidden; UpdateUI shows
        // them once ballonlevel is 0 or more.
        ui.label_ballonlevel.gameObject.SetActive(false);
        ui.pgo_allitem.gameObject.SetActive(false);
        ui.pgo_balloon.gameObject.SetActive(false);
        ui.mltext_xiajiejiangli.gameObject.SetActive(false);

        ui.btn_back.gameObject.NGUIOnClickSound(OnBtnBack);
        ui.btn_help.gameObject.NGUIOnClickSound((GameObject g) => { OnHelpTip(true); });
        
        ui.btn_center.gameObject.NGUIOnClickSound((GameObject g) => { OnBtnCenter(); });
        ui.btn_blowballon.gameObject.NGUIOnClickSound((GameObject go) => { OnBtnBlowBallon(); });
        // Both pump buttons share OnBtnBlowBallon; the safe one passes true so OnFlyBallon checks
        // the gem cost first.
        ui.btn_safeblow.gameObject.NGUIOnClickSound((GameObject go) => { OnBtnBlowBallon(true); });

        // btn_getballon opens the balloon-acquisition panel and the close-record button hides it;
        // btn_getballon itself starts hidden.
        ui.btn_getballon.gameObject.NGUIOnClickSound((GameObject go) => { OnGetBallon(true); });
        ui.btn_getballon.gameObject.SetActive(false);
        ui.button_close_record.gameObject.NGUIOnClickSound((GameObject go) => { OnGetBallon(); });

        // Pressing and releasing each item button shows and hides a tip for the matching
        // rewardinfo slot, 0 to 4.
        UIEventListener.Get(ui.btn_item1.gameObject).onPress = OnPress_Item1;
        UIEventListener.Get(ui.btn_item2.gameObject).onPress = OnPress_Item2;
        UIEventListener.Get(ui.btn_item3.gameObject).onPress = OnPress_Item3;
        UIEventListener.Get(ui.btn_item4.gameObject).onPress = OnPress_Item4;
        UIEventListener.Get(ui.btn_item5.gameObject).onPress = OnPress_Item5;

        // isFirst forces the first UpdateUI to redraw the reward panel.
        isFirst = true;

        GetBallonInfo();

    }

    void OnGetBallon(bool open = false)
    {
        if(open)
        {
            ui.pgo_getballon.gameObject.SetActive(true);
        }
        else
        {
            ui.pgo_getballon.gameObject.SetActive(false);
        }
    }

    void OnPress_Item1(GameObject go, bool isPressed)
    {
        OnItemTips(0, isPressed);
    }

    void OnPress_Item2(GameObject go, bool isPressed)
    {
        OnItemTips(1, isPressed); 
    }

    void OnPress_Item3(GameObject go, bool isPressed)
    {
        OnItemTips(2, isPressed); 
    }

    void OnPress_Item4(GameObject go, bool isPressed)
    {
        OnItemTips(3, isPressed); 
    }

    void OnPress_Item5(GameObject go, bool isPressed)
    {
        OnItemTips(4, isPressed); 
    }

    /// <summary>
    /// A press shows a tip only if rewards are loaded, and any release hides it. UpdateUI hides
    /// item buttons past rewardinfo.Count, which keeps the index in range.
    /// </summary>
    void OnItemTips(int index, bool isPressed)
    {
        if (isPressed)
        {
            if (rewardinfo.Count > 0)
            {
                ShowItemTip(rewardinfo[index]);
            }
        }
        else
        {
            HideCommonTip();
        }
    }


    public void HideCommonTip()
    {
        if (mCommonTip != null)
        {
            mCommonTip.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// The tip is created on first use, then reused by showing and hiding it.
    /// </summary>
    public void ShowItemTip(RewardInfo rewardInfo)
    {
        if (mCommonTip == null)
        {
            mCommonTip = CommonTip.Create();
        }
        mCommonTip.gameObject.SetActive(true);
        mCommonTip.UpdateUI(rewardInfo);
    }


    private void UpdateUI()
    {
        // The owned balloon count is re-read from runtime data on each redraw.
        ownnum = GameRuntimeData.GetItemCount(GameInfoDatabase.BallonID);
        // completeinfo is JSON keyed by "1", "3", "5" and "10"; those values become the X
        // multipliers for the four gas milestones below.
        JsonData bb = JsonMapper.ToObject(completeinfo);
        ui.label_ballonlevel.text = string.Format(MLString.TextBallonLevel, ballonlevel);
        // The center button switches to an alternate sprite when no pumps are left and no balloons
        // are owned; nothing here switches it back.
        if(flytimes <= 0 && ownnum <= 0)
        {
            ui.btn_center.GetComponent<UISprite>().spriteName = "new_all_zr_ann2";
        }
        // The remaining pump count is coloured green with an NGUI colour tag when positive, and
        // red at zero or below.
        if (flytimes > 0)
        {
            ui.label_times.text = string.Format(MLString.TextLeftBlowTimes, "[80FF00]", flytimes);
        }
        else
        {
            ui.label_times.text = string.Format(MLString.TextLeftBlowTimes, "[FF0000]", flytimes);
        }

        ui.label_leftballon.text = string.Format(MLString.TextOwnBallonNum, ownnum);
        ui.label_ownballon.text = string.Format(MLString.TextOwnBallonNum, ownnum);
        ui.label_call1.text = string.Format(MLString.TextGetBallonType, 1);
        ui.label_call3.text = string.Format(MLString.TextGetBallonType, 3);
        ui.label_call5.text = string.Format(MLString.TextGetBallonType, 5);
        ui.label_call10.text = string.Format(MLString.TextGetBallonType, 10);
        ui.label_finish1.text = string.Format(MLString.StarUpConsume, ballongas, 1);
        ui.label_finish3.text = string.Format(MLString.StarUpConsume, ballongas, 3);
        ui.label_finish5.text = string.Format(MLString.StarUpConsume, ballongas, 5);
        ui.label_finish10.text = string.Format(MLString.StarUpConsume, ballongas, 10);
        
        ui.label_multi1.text = string.Format("X{0}", bb["1"].ToString());
        ui.label_multi3.text = string.Format("X{0}", bb["3"].ToString());
        ui.label_multi5.text = string.Format("X{0}", bb["5"].ToString());
        ui.label_multi10.text = string.Format("X{0}", bb["10"].ToString());

        // Each milestone shows its received marker once ballongas reaches it; for example,
        // ballongas 4 marks 1 and 3 but not 5 or 10.
        ui.sprite_received1.gameObject.SetActive((ballongas >= 1));
        ui.sprite_received3.gameObject.SetActive((ballongas >= 3));
        ui.sprite_received5.gameObject.SetActive((ballongas >= 5));
        ui.sprite_received10.gameObject.SetActive((ballongas >= 10));

        if (isReward || adjust || isFirst)
        {
            if(rewardinfo.Count > 0)
            {
                for (var i = 0; i < rewardinfo.Count; i++ )
                {
                    if(i < btn_itemlist.Count)
                    {
                        nextitem_num[i].text = rewardinfo[i].ObjectNum.ToString();
                        GameObject icon = btn_itemlist[i].FindChildByName("gadget_icon");
                        if (icon != null)
                        {
                            Icons ginfo = Icons.Get(icon);
                            ginfo.Init(rewardinfo[i]);
                        }
                    }
                } 
                // With 1 to 5 rewards, the refresh effect of the last filled slot is turned off;
                // for example, 3 rewards hides fx_get_shua3 at index 2.
                if (rewardinfo.Count <= nextitem_refresh.Count)
                {
                    nextitem_refresh[(rewardinfo.Count -1)].SetActive(false);
                }
            }
            ui.label_percent.text = MLString.TextBlowBallonPercent;
            ui.label_percent.gameObject.SetActive(true);
            ui.label_gemnum.text = consumenum.ToString();
            // ballonlevel picks the tip text and the description colour. Levels -1 and 5 hide the
            // percentage line, and levels 0 to 4 colour the description blue, green, yellow,
            // orange and red with rising tip texts. Other values leave the texts as they were.
            switch (ballonlevel)
            {
                case -1 :
                    ui.label_tip.text = MLString.TextBlowTip1;
                    ui.label_percent.gameObject.SetActive(false);
                    break;
                case 0 :
                    ui.label_percentnum.text = string.Format("{0}{1}", "[0080FF]",TStateChatNotice.onNoticeChange(ballondesc));
                    ui.label_tip.text = MLString.TextBlowTip2;
                    
                    break;
                case 1 :
                    ui.label_percentnum.text = string.Format("{0}{1}", "[008000]", TStateChatNotice.onNoticeChange(ballondesc));
                    ui.label_tip.text = MLString.TextBlowTip3;
                    
                    break;
                case 2 :
                    ui.label_percentnum.text = string.Format("{0}{1}", "[FFFF00]", TStateChatNotice.onNoticeChange(ballondesc));
                    ui.label_tip.text = MLString.TextBlowTip4;
                    
                    break;
                case 3 :
                    ui.label_percentnum.text = string.Format("{0}{1}", "[FF7F00]", TStateChatNotice.onNoticeChange(ballondesc));
                    ui.label_tip.text = MLString.TextBlowTip5;
                    break;
                case 4 :
                    ui.label_percentnum.text = string.Format("{0}{1}", "[FF0000]", TStateChatNotice.onNoticeChange(ballondesc));
                    ui.label_tip.text = MLString.TextBlowTip6;
                    break;
                case 5 :
                    ui.label_percent.gameObject.SetActive(false);
                    ui.label_tip.text = MLString.TextBlowTip1;
                    break;
                default:
                    break;
            }
            // Any level from 0 up shows the balloon, item row and pump buttons and hides the
            // center button; item buttons appear only for filled rewardinfo slots.
            if (ballonlevel >= 0)
            {
                ui.label_ballonlevel.gameObject.SetActive(true);
                ui.pgo_allitem.gameObject.SetActive(true);
                ui.mltext_xiajiejiangli.gameObject.SetActive(true);
                ui.btn_item1.gameObject.SetActive((rewardinfo.Count >= 1));
                ui.btn_item2.gameObject.SetActive((rewardinfo.Count >= 2));
                ui.btn_item3.gameObject.SetActive((rewardinfo.Count >= 3));
                ui.btn_item4.gameObject.SetActive((rewardinfo.Count >= 4));
                ui.btn_item5.gameObject.SetActive((rewardinfo.Count >= 5));
                
                ui.btn_blowballon.gameObject.SetActive(true);
                ui.btn_safeblow.gameObject.SetActive(true);
                desc_kuang.gameObject.SetActive(true);
                ui.pgo_balloon.gameObject.SetActive(true);
                ui.btn_center.gameObject.SetActive(false);
            }
            
            // A failed state overrides the tip chosen by the switch above.
            if (serverstate == (int)State.Fail)
            {
                ui.label_tip.text = MLString.TextBlowTip1;
                ui.label_percent.gameObject.SetActive(false);
            }

            isFirst = false;
            adjust = false;
        }

        // When isReward is set, this pass only clears it instead of starting another success
        // effect.
        if (serverstate == (int)State.Blow)
        {

            if (!isReward)
            {
                StartCoroutine(OnBlowSuccessFx(ballonlevel, isBlow));
            }
            else
            {
                isReward = false;
            }

        }
        else if (serverstate == (int)State.Fail)
        {
            // Fail swaps the pump buttons for the center button. With isReward set, which
            // OnBlowFailFx does just before calling UpdateUI, the balloon view is reset and
            // allrandreward is shown. Otherwise level 5 plays the success effect and lower levels
            // play the failure effect.
            ui.btn_blowballon.gameObject.SetActive(false);
            ui.btn_safeblow.gameObject.SetActive(false);
            ui.btn_center.gameObject.SetActive(true);
            
            if(isReward)
            {
                ui.label_center.text = MLString.TextBlowBallon;
                ui.label_ballonlevel.gameObject.SetActive(false);
                ui.mltext_xiajiejiangli.gameObject.SetActive(false);
                ui.pgo_allitem.gameObject.SetActive(false);
                fx_success.gameObject.SetActive(false);
                ui.pgo_balloon.gameObject.SetActive(false);

                if (allrandreward != null)
                {
                    RewardShow.Create(mUIRoot, false, true, string.Empty).Init(allrandreward);
                }
                isReward = false;
            }
            else
            {
                if (ballonlevel == 5)
                {
                    
                    StartCoroutine(OnBlowSuccessFx(ballonlevel, isBlow));
                }
                else
                {
                    StartCoroutine(OnBlowFailFx(ballonlevel));
                }
            }
        }
            
    }

    void OnBtnBack(GameObject go)
    {
		// Goes to the main menu's stage view when the parent state has nothing to roll back to,
		// and otherwise returns to the previous state.
		if(false == stateParent.CanRollback())
		{
			StateManager.share.ToMainMenu(StateMainMenu.MainMenuType.MainStage);
			return;
		}
		stateParent.RollbackState();
    }

    private void OnBtnCollect()
    {

    }

    IEnumerator OnBlowFailFx(int level)
    {
        // Clip names are built from the level: levels below 5 play fail(level+2), so level 1 plays
        // fail3, and levels 5 or higher play fail6.
        if (ani != null)
        {
            if (level < 5)
            {
                ani.Play("ui_scene_blowballon_fail" + (level + 2));
            }
            else
            {
                ani.Play("ui_scene_blowballon_fail6");
            }

        }
        // After 1.5 seconds of effect it shows the own-reward popup, then sets isReward before
        // UpdateUI so that pass takes the reset branch, and finally restores the colliders
        // disabled in OnBtnBlowBallon.
        yield return new WaitForSeconds(1f);
        ui.texture_fail.gameObject.SetActive(true);
        yield return new WaitForSeconds(0.5f);
        ui.texture_fail.gameObject.SetActive(false);
        if (ownrandreward != null)
        {
            RewardShow.Create(mUIRoot, false, false, string.Empty).InitRewardBallonList(ownrandreward, false);
        }
        isReward = true;
        isBlow = false;
        UpdateUI();
        ui.btn_blowballon.GetComponent<Collider>().enabled = true;
        ui.btn_safeblow.GetComponent<Collider>().enabled = true;
        ui.btn_back.GetComponent<Collider>().enabled = true;
        ui.btn_center.GetComponent<Collider>().enabled = true;
        ui.btn_help.GetComponent<Collider>().enabled = true; 
    }

    IEnumerator OnBlowSuccessFx(int level, bool isblow = false)
    {
        // Levels 1 to 5 play success(level+1), so level 3 plays success4, and level 0 or below
        // plays success1. Above 5, no clip or banner runs.
        if (level <= 5)
        {
            if (ani != null)
            {
                if (level > 0)
                {
                    ani.Play("ui_scene_blowballon_success" + (level + 1));
                }
                else
                {
                    ani.Play("ui_scene_blowballon_success1");
                }
            }
            yield return new WaitForSeconds(1f);
            if (isblow)
            {
                ui.texture_success.gameObject.SetActive(true);
            }
            yield return new WaitForSeconds(0.5f);
            ui.texture_success.gameObject.SetActive(false);
            
        }

        // Only a real pump (isblow) shows the level-5 badge rise and fireworks and the reward
        // popup, and re-enables the colliders. isReward is set only when a reward popup was shown.
        if (isblow)
        {
            if (level == 5)
            {
                StartCoroutine(OnMultiReward(ui.texture_top.gameObject));
                fx_success.gameObject.SetActive(true);
                yield return new WaitForSeconds(1f);
            }
            
            if (ownrandreward != null)
            {
                RewardShow.Create(mUIRoot, false, false, string.Empty).InitRewardBallonList(ownrandreward, true);
                isReward = true;
            }
            isBlow = false;
            ui.btn_blowballon.GetComponent<Collider>().enabled = true;
            ui.btn_safeblow.GetComponent<Collider>().enabled = true;
            ui.btn_back.GetComponent<Collider>().enabled = true;
            ui.btn_center.GetComponent<Collider>().enabled = true;
            ui.btn_help.GetComponent<Collider>().enabled = true; 
        }
    }

    /// <summary>
    /// Moves the badge 85 units up over 0.5 seconds, then hides it and resets it to reward_ps so
    /// the next run starts from the same place.
    /// </summary>
    private IEnumerator OnMultiReward(GameObject go)
    {

        go.SetActive(true);
        iTween.MoveTo(go, iTween.Hash("position", reward_ps + (new Vector3(0, 85, 0)), "islocal", true, "time", 0.5f,
                                      "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(0.5f);
        go.SetActive(false);
        go.transform.localPosition = reward_ps;
        yield return null;
    }

    void OnBtnBlowBallon(bool safe = false)
    {
        // Colliders on all five main buttons are disabled to block input during a pump; the effect
        // coroutines or OnFlyBallon's early exit turn them back on.
        isBlow = true;
        ui.btn_blowballon.GetComponent<Collider>().enabled = false;
        ui.btn_safeblow.GetComponent<Collider>().enabled = false;
        ui.btn_back.GetComponent<Collider>().enabled = false;
        ui.btn_center.GetComponent<Collider>().enabled = false;
        ui.btn_help.GetComponent<Collider>().enabled = false; 
        OnFlyBallon(safe);
    }

    void OnBtnBallonShop(GameObject go)
    {
        mBallonStore.setfrom(StateBaseShop.ShopBackState.StateBlowBallon);
        ToBallonStore();
    }

    void OnBtnBallonRank(GameObject go)
    {
        share.ToBlowBallonRank();
    }

    void OnBtnCenter()
    {
        // The center button acts only when a pump or an owned balloon is left; adjust makes the
        // next UpdateUI redraw the reward panel.
        if (flytimes > 0 || ownnum > 0)
        {
            adjust = true;
            OnFlyBallon();
        }
    }

    void OnFlyBallon(bool safe = false)
    {
        // A safe pump needs consumenum gems; with fewer, it shows a tip and re-enables the
        // colliders that OnBtnBlowBallon disabled.
        if(safe == true && consumenum > GameRuntimeData.userinfo.gem)
        {
            Tip(MLString.TextSafeBlowLackGem);
            ui.btn_blowballon.GetComponent<Collider>().enabled = true;
            ui.btn_safeblow.GetComponent<Collider>().enabled = true;
            ui.btn_back.GetComponent<Collider>().enabled = true;
            ui.btn_center.GetComponent<Collider>().enabled = true;
            ui.btn_help.GetComponent<Collider>().enabled = true; 
            return;
        }
    }

    void OnHelpTip(bool open = false)
    {
        WidgetStateHelp.Create(this, MLString.TextBlowBallonHelpTips);
    }

    void GetBallonInfo()
    {
    }

    void Tip(string tips)
    {

        MessageBoxMgr.instance.PopTip(string.Empty, tips);

    }

    public void ToState()
    {
        ToNull();
    }
   
    public override void OnLeave()
    {
        // ui is dropped after the base leave and cached resources are cleared, so ui must not be
        // used once the state has left.
        base.OnLeave();
        ui = null;
        ResManager.ClearUp();
    }

    public override void OnUpdate()
    {
        // Forwards the update to the active child state, then starts OnRefresh whenever isRefresh
        // is set.
        if(current)
        {
            current.OnUpdate();
        }
        if(isRefresh)
        {
            StartCoroutine(OnRefresh());
        }
    }

    IEnumerator OnRefresh()
    {
        // After UpdateUI, levels below 5 turn on the refresh effect of the last filled slot; for
        // example, 2 rewards lights fx_get_shua2. isRefresh is cleared before the first yield, so
        // OnUpdate starts only one coroutine per request.
        UpdateUI();
        if(ballonlevel < 5)
        {
            if(rewardinfo.Count > 0)
            {
                switch(rewardinfo.Count)
                {
                    case 1:
                        ui.fx_get_shua.gameObject.SetActive(true);
                        break;
                    case 2:
                        ui.fx_get_shua2.gameObject.SetActive(true);
                        break;
                    case 3:
                        ui.fx_get_shua3.gameObject.SetActive(true);
                        break;
                    case 4:
                        ui.fx_get_shua4.gameObject.SetActive(true);
                        break;
                    case 5:
                        ui.fx_get_shua5.gameObject.SetActive(true);
                        break;
                    default:
                        break;
                }
            }
            isRefresh = false;
            yield return new WaitForSeconds(1.0f);
        }
        isRefresh = false;
    }

    /// <summary>
    /// Set in OnEnter; returns the most recently entered instance.
    /// </summary>
    public static StateBlowBallon share
    {
        get{
            return mShare;
        }
    }

    public void ToBallonStore()
    {
        ChangeState(mBallonStore);
    }

    public void ToBlowBallonRank()
    {
        ChangeState(mStateBlowBallonRank);
    }

    public void ToNull()
    {
        ChangeState(null);
    }
    #endregion 


    #region UI Creating

    protected void AddStates()
    {
        // Adds the shop and rank child states on each entry, then ToState leaves no child active.
        mBallonStore = AddChild<BallonStore>();
        mStateBlowBallonRank = AddChild<StateBlowBallonRank>();
        ToState();
    }

    protected void CreateUI()
    {
        // Loads the screen prefab; ui is its ui_scene_blowballon component, which every later step
        // reads.
        CreateUIRoot("ui_new/ui_scene_blowballon");
        ui = uiroot.GetComponent<ui_scene_blowballon>();

    }
    
    #endregion

    /// <summary>
    /// Outcome codes stored in serverstate as ints; UpdateUI acts on Blow and Fail only.
    /// </summary>
    private enum State{
        Blow,
        Fail,
        Got,
        Full,
        Null
    }
        
}
