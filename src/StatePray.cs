/*
 * Runs the star-sign prayer screen. Init builds the UI from a prefab, finds widgets by child name,
 * and shows either a star-sign picker (when userinfo.star_id is not positive) or the prayer panel;
 * picking a sign sends a chooseStar request whose response builds the prayer panels. A prayer
 * sends a pledge request, then installs OnUpdatePrayAnimation as m_currentAction, which DoUpdate
 * runs each call to spin the twelve star icons and stop on fortune_star_id. ShowEffect then calls
 * ShowReward2 to reveal stars, reward slots and the matched player. All displayed prayer state is
 * read from GameRuntimeData.userinfo.fortune_info, which this class never assigns.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;


public class StatePray : SceneState
{
    /// <summary>
    /// Same object as mUIRoot once CreateUIRoot has run; OnShutdown destroys it and ShowRevRewards
    /// parents the reward display under it.
    /// </summary>
    GameObject m_uiroot;
    /// <summary>
    /// One entry per child named "reward_*" in the player panel, sorted by name in InitPrayPanel so
    /// that slot i shows the i-th converted reward in RefreshReward.
    /// </summary>
    List<RewardItem> m_rewardList = new List<RewardItem>();
    const int kNothingPray = -2;

    /// <summary>
    /// Star id sent by OnCloseStarPanel; it stays 1 if the user closes the picker without tapping a
    /// sign, and becomes 0 if a tapped name fails to parse.
    /// </summary>
    int choosed_starsign = 1;
    GameObject panel_star;
    GameObject panel_pray;
    GameObject panel_reward;
    GameObject panel_sub_start;
    GameObject panel_sub_pray;

    Animation m_panel_star_ani;

    GameObject panel_tip;
    UILabel m_tiptitle;
    UILabel m_tipbody;
    GameObject prefab_rewardinfo;

    UILabel m_price;
    UISprite m_gem;
    UILabel m_rewardtitle;
    UILabel m_rewardbody;
    UILabel m_prayNumbers;

    GameObject m_but_pray;
    GameObject m_but_revReward;
    Transform m_but_startpray;
    Transform m_but_friend;
    Transform m_but_close;

    GameObject m_but_playericon;
    UITexture m_playericon;
    UILabel m_playername;
    UILabel m_playerlevel;
    UILabel m_playerstar;

    GameObject m_fxobject;
    GameObject m_fxHeart;

    GameObject m_circle_outside;
    GameObject m_circle_inside;

    /// <summary>
    /// The "star_icon_*" objects, sorted by name string; the spin indexes them 0..11 and the heart
    /// tween uses star id minus one, so index i matches star id i+1 only when the names sort the
    /// same way as their numbers.
    /// </summary>
    List<GameObject> m_starsigns = new List<GameObject>();

    /// <summary>
    /// Seconds left until the next spin step; the pledge response sets it to -1 so the first tick
    /// steps at once.
    /// </summary>
    float m_aniTimer = 0.3f;
    /// <summary>
    /// Index of the icon currently lit by the spin; the pledge response does not reset it, so a new
    /// spin starts from where the last one stopped.
    /// </summary>
    int m_aniIndex = 0;
    int m_aniMaxIndex = 11;
    Animator m_panel_pray_animator;

    /// <summary>
    /// Interval written into m_aniTimer after each step; phase 1 subtracts m_addSpeed from it.
    /// </summary>
    float m_speed = 1f;
    float m_addSpeed = .1f;
    /// <summary>
    /// Spin phase: 1 shortens the interval until it goes negative, 0 holds for m_runningTimer
    /// seconds, -1 caps the interval at 0.1 and waits for the target to be six steps ahead, 3 runs
    /// until the target icon is reached.
    /// </summary>
    int m_addspeedStat = 1;
    /// <summary>
    /// Seconds of phase 0, reduced only on ticks where a step fires.
    /// </summary>
    float m_runningTimer = .5f;
    Icons m_icon;

    /// <summary>
    /// Per-tick routine run by DoUpdate: OnUpdatePrayAnimation during the spin, ShowEffect after
    /// it, null when idle.
    /// </summary>
    DelegateManager.VoidDelegate m_currentAction = null;
    /// <summary>
    /// Seconds until Update next rewrites the countdown label.
    /// </summary>
    float prayColdDown = 0;
    UILabel m_rule_desc_txt;
    GameObject m_friendWnd;
    /// <summary>
    /// Set once the spin has landed on fortune_star_id; it stops further steps and switches
    /// m_currentAction to ShowEffect.
    /// </summary>
    bool m_locateTarget;
    public override void OnEnter()
    {
        // Everything is built on entry; the matching leave does no teardown, because OnShutdown
        // destroys the UI instead.
        Init();
    }

    public override void OnUpdate()
    {
    }

    public override void OnLeave()
    {
    }

    int RemainParyTimes()
    {
        // Without fortune_info the used count is taken as 0, so the full VIP allowance is
        // returned.
        int fortune_times = 0;
        if (GameRuntimeData.userinfo.fortune_info != null)
        {
            fortune_times = GameRuntimeData.userinfo.fortune_info.fortune_times;
        }

        int vip = GameRuntimeData.userinfo.vip;
        // The VIP row whose id equals the user's VIP level supplies star_fortune, the number of
        // prayers allowed.
        Card2pb.Vip viptableinfo = GameInfoDatabase.info.vip.Find(x => x.id == vip);

        int max_times = viptableinfo.star_fortune;

        // Example: star_fortune 3 and fortune_times 1 give 2 remaining; the result is negative if
        // more were used than allowed.
        return max_times - fortune_times;
    }

    public void UpdateUI()
    {
        // Text00705 is a format string whose {0} receives the remaining prayer count.
        m_prayNumbers.text = string.Format(MLString.Text00705, RemainParyTimes());
        var ui = GenericHelper.FindChildWidgetByName<UISprite>(mUIRoot, "btn_get");
        if (ui != null)
        {
            // A positive is_receive means the reward was already claimed (RevRewardRequest returns
            // early in that case), so btn_get gets the ann2 sprite instead of ann1.
            if (GameRuntimeData.userinfo.fortune_info != null && GameRuntimeData.userinfo.fortune_info.is_receive > 0)
            {
                ui.spriteName = "new_all_zr_ann2";
            }
            else
            {
                ui.spriteName = "new_all_zr_ann1";
            }
        }
    }

    public void Init()
    {
        // CreateUIRoot must run first; the searches below rely on mUIRoot being set.
        CreateUIRoot("ui_new/ui_scene_pray");
        m_uiroot = mUIRoot;
        // Passing true includes inactive children, so panels the prefab hides can still be found.
        Transform[] ts = m_uiroot.GetComponentsInChildren<Transform>(true);
        foreach (Transform t in ts)
        {
            if (t.name.CompareTo("panel_pray") == 0)
            {
                panel_pray = t.gameObject;
            }
            else if (t.name.CompareTo("panel_star") == 0)
            {
                panel_star = t.gameObject;
                m_panel_star_ani = t.GetComponent<Animation>();
            }
            else if (t.name.CompareTo("panel_tip") == 0)
            {
                panel_tip = t.gameObject;
            }
            else if(t.name.CompareTo("ui_start_shua") == 0)
            {
                m_fxobject = t.gameObject;
            }
        }

        // InitStarPanel always runs; the prayer, info and tip panels are built here only when a
        // sign is already chosen, otherwise in the chooseStar response.
        InitStarPanel();
        if (GameRuntimeData.userinfo.star_id > 0)
        {
            InitPrayPanel();
            InitInfoPanel();
            InitTipPanel();
        }
    }

    GameObject m_mask;
    GameObject m_effects;
    public void DoUpdate()
    {
        // During a prayer this drives the spin or the reveal; it does nothing when no action is
        // installed.
        if (m_currentAction != null)
        {
            m_currentAction();
        }

        if (m_circle_inside != null)
        {
            // The two circles turn in opposite directions at 10 degrees per second, scaled by
            // frame time.
            m_circle_inside.transform.Rotate(Vector3.forward, 10 * Time.deltaTime);
        }

        if (m_circle_outside != null)
        {
            m_circle_outside.transform.Rotate(Vector3.forward, -10 * Time.deltaTime);
        }

    }

    void InitStarPanel()
    {
        // A user with a sign skips the picker; the prayer panel is activated later in
        // InitPrayPanel.
        if (GameRuntimeData.userinfo.star_id > 0)
        {
            panel_star.SetActive(false);
        }
        else
        {
            m_fxobject.SetActive(false);
            panel_pray.SetActive(false);
            panel_star.SetActive(true);
            GameObject ok_btn = GenericHelper.FindChildByName(panel_star, "but_close_star");
            UIEventListener.Get(ok_btn).onClick += OnCloseStarPanel;

            // Each "star_<n>" child becomes a pick button labelled with its sign name; e.g.
            // "star_7" yields the text after the first underscore, "7", and id 7.
            Transform[] ts = panel_star.GetComponentsInChildren<Transform>(true);
            foreach (Transform t in ts)
            {
                if (t.name.StartsWith("star_"))
                {
                    int index = t.name.IndexOf("_");
                    int len = t.name.Length;
                    int len2 = len - index;
                    string substr = t.name.Substring(index + 1, len2 - 1);
                    int _id = 0;
                    bool suc = int.TryParse(substr, out _id);
                    // Children whose suffix is not a number, such as a name with a second word
                    // after "star_", are skipped and get no click handler.
                    if (!suc)
                    {
                        continue;
                    }

                    UIEventListener.Get(t.gameObject).onClick += OnChooseStar;

                    string star = GameConfig.GetStarSign(_id, true);

                    UILabel label = t.GetComponentInChildren<UILabel>();
                    label.text = star;
                }
            }
        }
    }

    void InitPrayPanel()
    {
        m_fxobject.SetActive(true);
        panel_pray.SetActive(true);

        // First pass over the prayer panel caches widgets and wires buttons; it must find
        // "panel_player" (panel_sub_pray) before the second pass below.
        Transform[] ts = panel_pray.GetComponentsInChildren<Transform>(true);
        foreach (Transform t in ts)
        {
            if (t.name.CompareTo("btn_shutdown") == 0)
            {
                m_but_close = t;
                UIEventListener.Get(t.gameObject).onClick += OnShutdown;
            }
            else if (t.name.CompareTo("btn_reward") == 0)
            {
                UIEventListener.Get(t.gameObject).onClick += OnShowDescription;
            }
            else if (t.name.CompareTo("panel_start") == 0)
            {
                panel_sub_start = t.gameObject;

            }
            else if (t.name.CompareTo("btn_startpray") == 0)
            {
                UIEventListener.Get(t.gameObject).onClick += OnPray;
                m_but_startpray = t;
            }
            else if (t.name.CompareTo("txt_remain_number") == 0)
            {
                m_prayNumbers = t.GetComponent<UILabel>();
            }
            else if (t.name.CompareTo("panel_player") == 0)
            {
                panel_sub_pray = t.gameObject;

            }
            else if (t.name.CompareTo("main_star") == 0)
            {
                var star_label = t.GetComponent<UILabel>();
                string star = GameConfig.GetStarSign(GameRuntimeData.userinfo.star_id, true);
                // Star ids are 1-based, so the starSign table row is star_id - 1; e.g. star_id 1
                // reads row 0 for its date range.
                star_label.text = string.Format("{0}({1} - {2})",
                    star,
                    GameInfoDatabase.info.starSign[GameRuntimeData.userinfo.star_id - 1].start_date,
                    GameInfoDatabase.info.starSign[GameRuntimeData.userinfo.star_id - 1].end_date);
            }
            else if (t.name.StartsWith("star_icon_"))
            {
                m_starsigns.Add(t.gameObject);
            }
            else if (t.name.StartsWith("but_star_"))
            {
                UIEventListener.Get(t.gameObject).onPress += OnPressStarIcon;
            }
            else if (t.name.CompareTo("mask") == 0)
            {
                m_mask = t.gameObject;
                // The mask starts hidden; OnPray's response shows it during the spin and
                // ShowEffect hides it.
                m_mask.SetActive(false);
            }
            else if (t.name.CompareTo("circle2") == 0)
            {
                m_circle_outside = t.gameObject;
            }
            else if (t.name.CompareTo("circle3") == 0)
            {
                m_circle_inside = t.gameObject;
            }
            else if (t.name.CompareTo("main_star_group") == 0)
            {
                 var ui_star = t.GetComponent<UISprite>();
                ui_star.spriteName = GameInfoDatabase.info.starSign[GameRuntimeData.userinfo.star_id - 1].image;
                // A sprite name missing from the atlas is only logged; the widget keeps the name.
                if (ui_star.GetAtlasSprite() == null)
                {
                    Debug.LogError(ui_star.spriteName + " is null");
                }

            }
        }

        // Second pass over the player sub-panel: star-level marks, player labels, action buttons
        // and reward slots.
        ts = panel_sub_pray.GetComponentsInChildren<Transform>(true);
        foreach (Transform t in ts)
        {
            if (t.name.CompareTo("price") == 0)
            {
            }
            else if (t.name.CompareTo("pricedesc") == 0)
            {
            }
            else if (t.name.CompareTo("btn_pray") == 0)
            {
                m_but_pray = t.gameObject;
                UIEventListener.Get(t.gameObject).onClick += OnContinuePray;
            }
            else if (t.name.CompareTo("btn_get") == 0)
            {
                m_but_revReward = t.gameObject;
                UIEventListener.Get(t.gameObject).onClick += OnGetReward;
            }
            else if (t.name.CompareTo("btn_friend") == 0)
            {
                m_but_revReward = t.gameObject;
                m_but_friend = t;
                UIEventListener.Get(t.gameObject).onClick += OnAddFriend;
            }
            else if (t.name.CompareTo("rewarddesctitle") == 0)
            {
                m_rewardtitle = t.GetComponent<UILabel>();
                m_rewardtitle.text = MLString.Text00706;
            }
            else if (t.name.CompareTo("rewarddesccontent") == 0)
            {
            }
            else if (t.name.StartsWith("s_"))
            {
                if (GameRuntimeData.userinfo.fortune_info == null)
                {
                    t.gameObject.SetActive(false);
                }
                else
                {
                    int index = t.name.IndexOf("_");   
                    int len = t.name.Length;
                    int len2 = len - index;
                    string substr = t.name.Substring(index + 1, len2 - 1);
                    int _id = 0;
                    if (int.TryParse(substr, out _id))
                    {
                        // Marks "s_1".."s_n" show the fortune level; e.g. level 3 shows s_1 to s_3
                        // and hides s_4 and up.
                        if (_id > GameRuntimeData.userinfo.fortune_info.fortune_level)
                        {
                            t.gameObject.SetActive(false);
                        }
                        else
                        {
                            t.gameObject.SetActive(true);
                        }
                    }
                }
                
            }
            else if (t.name.StartsWith("sb_"))
            {
                // "sb_" children are shown only when there is fortune data at all.
                if (GameRuntimeData.userinfo.fortune_info == null)
                {
                    t.gameObject.SetActive(false);
                }
                else
                {
                    t.gameObject.SetActive(true);
                }
            }
            else if (t.name.CompareTo("playername") == 0)
            {
                m_playername = t.GetComponent<UILabel>();
            }
            else if (t.name.CompareTo("playerlevel") == 0)
            {
                m_playerlevel = t.GetComponent<UILabel>();
            }
            else if (t.name.CompareTo("playerstar") == 0)
            {
                m_playerstar = t.GetComponent<UILabel>();
            }
            else if (t.name.CompareTo("playericon") == 0)
            {
                m_but_playericon = t.gameObject;
                // Tapping the matched player's icon opens that player's lineup through
                // OnShowFriendWnd.
                UIEventListener.Get(m_but_playericon).onClick += OnShowFriendWnd;
                m_playericon = t.GetComponent<UITexture>();
            }
            else if (t.name.StartsWith("reward_"))
            {
                RewardItem item = new RewardItem();
                item.root = t.gameObject;
                m_rewardList.Add(item);
            }
        }

        // Sorted by name so the slot order does not depend on the transform traversal order.
        m_rewardList.Sort((RewardItem x, RewardItem y) => { return x.root.name.CompareTo(y.root.name); });

        UpdateUI();

        // Icons are sorted for the spin's index order and all hidden; only the spin lights them
        // one at a time.
        m_starsigns.Sort((GameObject x, GameObject y) => { return x.name.CompareTo(y.name); } );

        foreach (GameObject go in m_starsigns)
        {
            go.SetActive(false);
        }

        int vip = GameRuntimeData.userinfo.vip;
        Card2pb.Vip viptableinfo = GameInfoDatabase.info.vip.Find(x => x.id == vip);

        // The start panel is shown when there is no fortune data or no matched user (user_id 0),
        // or when the reward is claimed and either the countdown has ended or no prayers remain;
        // otherwise the matched player panel is shown.
        if (GameRuntimeData.userinfo.fortune_info == null
            || GameRuntimeData.userinfo.fortune_info.user_id == 0
            || (GameRuntimeData.userinfo.starfortune_left_time <= 0 && GameRuntimeData.userinfo.fortune_info.is_receive > 0)//抽过
            || (RemainParyTimes() <= 0 && GameRuntimeData.userinfo.fortune_info.is_receive > 0))
        {
            panel_sub_start.SetActive(true);
            panel_sub_pray.SetActive(false);
        }
        else
        {
            panel_sub_start.SetActive(false);
            panel_sub_pray.SetActive(true);
        }

        // Both refreshes return or hide their widgets when fortune_info is null, so they are safe
        // to call before any prayer.
        RefreshFortureStars();
        RefreshReward();

    }
    void Update()
    {
        // Throttles the label rewrite to roughly once per accumulated second instead of every
        // frame.
        if (prayColdDown <= 0.0f)
        {
            prayColdDown = 1.0f;
            //refresh count down
            var ui = GenericHelper.FindChildWidgetByName<UILabel>(mUIRoot, "label_count_down");
            // The countdown only shows while a claimed reward is still cooling down and prayers
            // remain; otherwise the label keeps its last text.
            if (ui != null &&
                GameRuntimeData.userinfo.fortune_info != null &&
                GameRuntimeData.userinfo.fortune_info.is_receive > 0 &&
                GameRuntimeData.userinfo.starfortune_left_time > 0 &&
                RemainParyTimes() > 0)
            {
                // 08:15:21  
                TimeSpan span = new TimeSpan(0,0, GameRuntimeData.userinfo.starfortune_left_time);
                // TimeSpan turns the seconds into fields; e.g. 29721 seconds gives 8 hours, 15
                // minutes, 21 seconds.
                ui.text = string.Format("{0}{1:D2}:{2:D2}:{3:D2}",
                                        MLString.Text_QiYuanDaoJiShi,
                                      span.Hours,
                                      span.Minutes,
                                      span.Seconds);
            }
        }
        prayColdDown -= Time.deltaTime;
    }


    [Obsolete("useless")]
    void InitRewardPanel()
    {
        // Needs panel_reward to be set before the call; every "but_close" under it closes that
        // panel.
        Transform[] ts = panel_reward.GetComponentsInChildren<Transform>(true);
        foreach (Transform t in ts)
        {
            if (t.name.CompareTo("but_close") == 0)
            {
                UIEventListener.Get(t.gameObject).onClick += OnCloseReward;
            }
        }
        panel_reward.SetActive(false);
    }

    void InitInfoPanel()
    {

    }

    void InitTipPanel()
    {
        // Caches the title and body labels that OnPressStarIcon fills; the tip stays hidden until
        // an icon is pressed.
        Transform[] ts = panel_tip.GetComponentsInChildren<Transform>(true);
        foreach (Transform t in ts)
        {
            if (t.name.CompareTo("desc_title") == 0)
            {
                m_tiptitle = t.GetComponent<UILabel>();
            }
            else if (t.name.CompareTo("desc_body") == 0)
            {
                m_tipbody = t.GetComponent<UILabel>();
            }
        }
        panel_tip.SetActive(false);
    }





    void OnChooseStar(GameObject t)
    {
        // The text after the first underscore is the star id; e.g. "star_11" gives 11.
        int index = t.name.IndexOf("_");
        int len = t.name.Length;
        int len2 = len - index;
        string substr = t.name.Substring(index + 1, len2 - 1);
        int _id = 0;
        bool suc = int.TryParse(substr, out _id);
        // On failure TryParse leaves _id at 0, and that 0 is still stored below.
        if (!suc)
        {
            UnityEngine.Debug.LogError("can not parse");
        }
        choosed_starsign = _id;
    }

    void OnCloseStarPanel(GameObject go)
    {
        // Once a sign exists the close button does nothing, so a sign can only be chosen once from
        // this screen.
        if (GameRuntimeData.userinfo.star_id > 0)
        {
            return;
        }

        Card2pb.ChooseStarRequest request = new Card2pb.ChooseStarRequest();
        request.star_id = choosed_starsign;
        WWWRequestHelper.SendRequest2<Card2pb.ChooseStarRequest, Card2pb.ChooseStarResponse>(
            WWWURL.chooseStar,
            request,
            (response) =>
            {
                // 关闭star panel
                m_panel_star_ani.Play("panel_star02");

                InitPrayPanel();
                InitInfoPanel();
                InitTipPanel();
                panel_star.SetActive(false);

            });
    }

    public void OnShutdown(GameObject go)
    {
        // Tears down the UI root and this object, then hands control back to the main stage if one
        // exists, and finally calls ResManager.ClearUp.
        if (m_uiroot != null)
        {
            NGUITools.Destroy(m_uiroot);
        }

        if (gameObject != null)
        {
            UnityEngine.Object.Destroy(gameObject);
        }
        if (StateMainStage.share != null)
        {
            StateMainStage.share.Guide();
            StateMainStage.share.ShowHero();
        }

        ResManager.ClearUp();
    }

    void OnShowDescription(GameObject go)
    {
        // Opens a help widget showing the prayer description text.
        WidgetStateHelp.Create(this, MLString.mltext_pray_infodesc); 
    }

    void OnShowFriendWnd(GameObject go)
    {
        Card2pb.LeadBoardLineupRequest req = new Card2pb.LeadBoardLineupRequest();
        // Requests the lineup of the matched player (fortune_info.user_id) and opens the player
        // info view with the response.
        req.user_id = GameRuntimeData.userinfo.fortune_info.user_id;
        req.kind = 2;
        WWWRequest www = WWWRequestHelper.SendRequest2<Card2pb.LeadBoardLineupRequest, Card2pb.LeadBoardLineupResponse>(
          WWWURL.getLineup,
          req,
          (response) =>
          {
              TStatePlayerInfo.Create(StateManager.share.ngui_2d_root, StateMainMenu.share, response);
          });
    }


    void OnPressStarIcon(GameObject go, bool ispress)
    {
        // Holding an icon shows its tip; releasing hides it.
        if (ispress == false)
        {
            panel_tip.SetActive(false);
            return;
        }

        // The id is the text after the last underscore; e.g. "but_star_5" gives 5 and reads
        // starSign row 4.
        int index = go.name.LastIndexOf('_');
        int len = go.name.Length;
        string substr = go.name.Substring(index + 1, len - index - 1);
        int num = 1;
        int.TryParse(substr, out num);

        string startDate = GameInfoDatabase.info.starSign[num - 1].start_date;
        string endDate = GameInfoDatabase.info.starSign[num - 1].end_date;
        string desc = GameInfoDatabase.info.starSign[num - 1].description();
        int feature_star = GameInfoDatabase.info.starSign[num - 1].feature_star;
        // Text00711 is a format string filled with the featured sign's name and that row's
        // feature_point.
        string feature = string.Format(MLString.Text00711, GameConfig.GetStarSign(feature_star, true),
            GameInfoDatabase.info.starSign[num - 1].feature_point);

        m_tiptitle.text = string.Format("{0}({1} ~ {2})", GameConfig.GetStarSign(num, true), startDate, endDate);
        System.Text.StringBuilder sb = new System.Text.StringBuilder();
        sb.Append(MLString.Text00712);
        sb.Append(desc);
        sb.Append("\n");
        sb.Append(MLString.Text00713);
        sb.Append(feature);

        m_tipbody.text = sb.ToString();

        // Copies the icon's localPosition, so the tip lands on the icon only when both live in the
        // same parent space.
        panel_tip.transform.localPosition = go.transform.localPosition;
        panel_tip.SetActive(true);
    }

    //在抽取完后，立即显示所有应该显示的星象
    void ShowReward2()
    {
        // Reveal after a spin: hides the start panel, updates level marks from fortune_level, then
        // refreshes stars, rewards and the claim buttons.
        panel_sub_start.SetActive(false);

        Transform[] ts = panel_sub_pray.GetComponentsInChildren<Transform>(true);
        // Read without a null check; ShowEffect only reaches this after the spin confirmed
        // fortune_info is set.
        int user_level = GameRuntimeData.userinfo.fortune_info.fortune_level;

        foreach (Transform t in ts)
        {
            if (t.name.StartsWith("s_"))
            {
                int index = t.name.IndexOf("_");   
                int len = t.name.Length;
                int len2 = len - index;
                string substr = t.name.Substring(index + 1, len2 - 1);
                int _id = 0;
                if (int.TryParse(substr, out _id))
                {
                    if (_id > user_level)
                    {
                        t.gameObject.SetActive(false);
                    }
                    else
                    {
                        t.gameObject.SetActive(true);
                    }
                }
            }
        }

        RefreshFortureStars();
        RefreshReward();
        RefreshRecievePanel();
        // Turning the panel off then on makes it visible and fires the disable and enable handlers
        // of its children.
        panel_sub_pray.SetActive(false);
        panel_sub_pray.SetActive(true);

    }

    void RefreshFortuneTimes()
    {
        // With no fortune data nothing is refreshed; with a claimed reward the price text is
        // cleared.
        if (GameRuntimeData.userinfo.fortune_info == null)
        {
            return;
        }
        int fortune_times = GameRuntimeData.userinfo.fortune_info.fortune_times;

        int vip = GameRuntimeData.userinfo.vip;
        Card2pb.Vip viptableinfo = GameInfoDatabase.info.vip.Find(x => x.id == vip);
        // A missing VIP row is only logged; the method goes on.
        if (viptableinfo == null)
        {
            Debug.LogError("can not find vip data from vip:" + vip);
        }

        if (GameRuntimeData.userinfo.fortune_info.is_receive > 0)
        {
            m_price.text = string.Empty;
        }

    }

    /// <summary>
    /// Static form of the remaining-prayer count that returns 1 when the user's VIP level has no
    /// table row.
    /// </summary>
    public static int GetPrayTimes()
    {
        int remain = 1;
        int vip = GameRuntimeData.userinfo.vip;
        Card2pb.Vip viptableinfo = GameInfoDatabase.info.vip.Find(x => x.id == vip);
        if (viptableinfo == null)
        {
            return remain;
        }

        int fortune_times = 0;
        if (GameRuntimeData.userinfo.fortune_info != null)
        {
            fortune_times = GameRuntimeData.userinfo.fortune_info.fortune_times;
        }

        // Example: star_fortune 5 with 2 used gives 3; without fortune data the full 5 is
        // returned.
        remain = viptableinfo.star_fortune - fortune_times;

        return remain;
    }

    void RefreshFortureStars()
    {
        // Without fortune data the marks and player labels keep whatever state they had.
        if (GameRuntimeData.userinfo.fortune_info == null)
        {
            return;
        }

        Transform[] ts = panel_pray.GetComponentsInChildren<Transform>(true);
        foreach (Transform t in ts)
        {
            if (t.name.StartsWith("s_"))
            {
                // fortune_star_id 0 hides every level mark regardless of fortune_level.
                if (GameRuntimeData.userinfo.fortune_info.fortune_star_id == 0)
                {
                    t.gameObject.SetActive(false);
                    continue;
                }
                int user_level = GameRuntimeData.userinfo.fortune_info.fortune_level;
                int index = t.name.IndexOf("_");   
                int len = t.name.Length;
                int len2 = len - index;
                string substr = t.name.Substring(index + 1, len2 - 1);
                int _id = 0;
                if (int.TryParse(substr, out _id))
                {
                    if (_id > user_level)
                    {
                        t.gameObject.SetActive(false);
                    }
                    else
                    {
                        t.gameObject.SetActive(true);
                    }
                }

            }
            else if (t.name.StartsWith("sb_"))
            {
                // "sb_" children are visible only when a fortune star has been assigned.
                if (GameRuntimeData.userinfo.fortune_info.fortune_star_id == 0)
                {
                    t.gameObject.SetActive(false);
                }
                else
                {
                    t.gameObject.SetActive(true);
                }
            }
        }


        m_playername.text = GameRuntimeData.userinfo.fortune_info.nickname;
        m_playerlevel.text = string.Format("{0}", GameRuntimeData.userinfo.fortune_info.user_level);
        m_playerstar.text = GameConfig.GetStarSign(GameRuntimeData.userinfo.fortune_info.fortune_star_id, true);
        // With an empty head_img the icon texture is left unchanged, so a previous player's
        // picture can remain.
        if (!string.IsNullOrEmpty(GameRuntimeData.userinfo.fortune_info.head_img))
        {
            HttpIconManager.Get().LoadIcon(m_playericon, GameRuntimeData.userinfo.fortune_info.head_img);
        }

    }

    void RefreshRecievePanel()
    {
        // After a claim both buttons get the ann2 sprite and lose their colliders, so they no
        // longer take clicks; unclaimed state is left as is.
        if (GameRuntimeData.userinfo.fortune_info.is_receive > 0)
        {
            BoxCollider boxcol = m_but_pray.GetComponent<BoxCollider>();
            boxcol.enabled = false;
            UISprite csp = m_but_pray.GetComponentInChildren<UISprite>();
            csp.spriteName = "new_all_zr_ann2";

            boxcol = m_but_revReward.GetComponent<BoxCollider>();
            boxcol.enabled = false;
            csp = m_but_revReward.GetComponentInChildren<UISprite>();
            csp.spriteName = "new_all_zr_ann2";
        }
    }

    void OnContinuePray(GameObject go)
    {
        // The continue button goes through the same limit and cooldown checks as the first prayer.
        OnPray(go);
    }

    void OnGetReward(GameObject go)
    {
        RevRewardRequest();
    }

    void OnAddFriend(GameObject go)
    {
        // Sends a friend request to the matched player using their user id as text, with type 2.
        FriendHelper.ApplyAddFriend(
                GameRuntimeData.userinfo.fortune_info.user_id.ToString(),
                null,
                type: 2);
    }



    void RevRewardRequest()
    {
        // Already-claimed rewards are not requested again; the response handler only shows the
        // rewards.
        if (GameRuntimeData.userinfo.fortune_info.is_receive > 0)
        {
            return;
        }
        WWWRequestHelper.SendRequest2<Card2pb.PublicResponse>(
           WWWURL.reveiveReward,
           (response) =>
           {
               ShowRevRewards();
           });
    }

    void OnPray(GameObject go)
    {
        // Three outcomes: all prayers used shows a warning, a running countdown shows a tip,
        // otherwise a pledge request starts the spin.
        int vip = GameRuntimeData.userinfo.vip;
        Card2pb.Vip viptableinfo = GameInfoDatabase.info.vip.Find(x => x.id == vip);

        if (GameRuntimeData.userinfo.fortune_info != null &&
            GameRuntimeData.userinfo.fortune_info.fortune_times >= viptableinfo.star_fortune)
        {
            // The star effect is hidden while the warning box is open and shown again from its
            // callback.
            if (m_effects != null)
            {
                m_effects.SetActive(false);
            }
            WarningBoxData data = new WarningBoxData();
            data.body = MLString.Text00715;
            TStateWarningBox.Create(data, (int n) =>
            {
                if (m_effects != null)
                {
                    m_effects.SetActive(true);
                }
                
            });
        }
        else if (GameRuntimeData.userinfo.starfortune_left_time > 0)
        {
            MessageBoxMgr.instance.PopTip(string.Empty, MLString.Text_QYSWLQ);
        }
        else
        {
            if (m_effects != null)
            {
                m_effects.SetActive(false);
            }
            WWWRequestHelper.SendRequest2<Card2pb.PledgerResponse>(
               WWWURL.pledge,
               (response) =>
               {
                   // Resets the spin for a new run; m_aniIndex keeps its value, so the spin
                   // continues from the last lit icon.
                   m_aniTimer = -1;
                   m_speed = 0f;
                   m_addSpeed = .05f;
                   m_addspeedStat = 1;
                   m_runningTimer = .5f;
                   m_locateTarget = false;


                   // From here DoUpdate runs the spin on every call until it lands.
                   m_currentAction = OnUpdatePrayAnimation;

                   m_mask.SetActive(true);

                   foreach (GameObject sign in m_starsigns)
                   {
                       sign.SetActive(false);
                   }

                   UpdateUI();
                   SoundPlayer2D.share.Stop();
                   SoundPlayer2D.share.PlayEffect("sst019");
                   var ui = GenericHelper.FindChildByName(mUIRoot, "btn_get");
                   // The claim button stays hidden until showBtngetDelay re-enables it three
                   // seconds after the reveal.
                   if (ui != null)
                   {
                       ui.SetActive(false);
                   }
               });
        }
    }

    void OnCloseReward(GameObject go)
    {
        // Hides the reward panel wired in InitRewardPanel.
        panel_reward.SetActive(false);
    }

    /// <summary>
    /// One spin tick: when m_aniTimer runs out it moves the phase on, lights the next icon and,
    /// once the target is reached, switches to ShowEffect.
    /// </summary>
    void OnUpdatePrayAnimation()
    {
        m_aniTimer -= Time.deltaTime;
        if (m_aniTimer < 0)
        {
            if (GameRuntimeData.userinfo.fortune_info == null)
            {
                Debug.LogError("GameRuntimeData.userinfo.fortune_info can not be null!");
            }
            if (GameRuntimeData.userinfo.fortune_info != null)
            {
                // Forward distance with wrap-around from the lit icon (m_aniIndex + 1) to the
                // target; e.g. target 3 with icon 9 gives |3-9| = 6 and, because 3 < 9, 12 - 6 =
                // 6.
                int stepCount = Mathf.Abs(GameRuntimeData.userinfo.fortune_info.fortune_star_id - (m_aniIndex + 1));
                if (GameRuntimeData.userinfo.fortune_info.fortune_star_id < m_aniIndex + 1)
                    stepCount = 12 - stepCount;

                if (m_addspeedStat == 1)
                {
                    // With the pledge values (m_speed 0, m_addSpeed 0.05) the first tick gives
                    // -0.05, so phase 1 ends at once and m_aniTimer stays negative, meaning one
                    // step per frame.
                    m_speed -= m_addSpeed;
                    if (m_speed < 0)
                    {
                        m_addspeedStat = 0;
                    }
                }
                else if (m_addspeedStat == 0)
                {
                    m_runningTimer -= Time.deltaTime;
                    if (m_runningTimer < 0)
                    {
                        m_addspeedStat = -1;
                    }
                }
                else
                {
                    // The 0.1 cap only lowers a larger interval; a negative one is left as it is.
                    if (m_speed>0.1f)
                    {
                        m_speed = 0.1f;
                    }
                    // Phase 3 starts when the target is exactly six steps ahead, and the spin then
                    // runs on until it reaches that icon.
                    if (stepCount == 6)
                    {
                        m_addspeedStat = 3;
                    }
                }


                m_aniTimer = m_speed;


                // Index target - 1 is the target star's icon; stepping stops with that icon left
                // lit.
                if (m_addspeedStat == 3 && m_aniIndex == GameRuntimeData.userinfo.fortune_info.fortune_star_id - 1)
                {
                    m_locateTarget = true;
                }

                if (m_locateTarget == false)
                {
                    if (m_aniIndex >= 0)
                    {
                        m_starsigns[m_aniIndex].SetActive(false);
                    }
                    m_aniIndex++;
                    SoundPlayer2D.share.PlayEffect("sst019");
                    // Wraps after the twelfth icon so the spin goes round the full circle.
                    if (m_aniIndex > 11)
                    {
                        m_aniIndex = 0;
                    }


                    m_starsigns[m_aniIndex].SetActive(true);
                }
            }
        }

        if (GameRuntimeData.userinfo.fortune_info != null)
        {
            if (m_locateTarget)
            {

                // Zero makes ShowEffect proceed on its first call.
                m_currentAction = ShowEffect;
                m_effecttimer = 0;
                Transform[] ts = panel_pray.GetComponentsInChildren<Transform>(true);
                foreach (Transform t in ts)
                {
                    if (t.name.StartsWith("fx_icon_"))
                    {
                        int index = t.name.LastIndexOf('_');
                        int len = t.name.Length;
                        string substr = t.name.Substring(index + 1, len - index - 1);
                        int num;
                        int.TryParse(substr, out num);
                        // Only the fx icon whose numeric suffix equals the target star stays
                        // active, and it is kept as m_effects for later hiding.
                        if (num != GameRuntimeData.userinfo.fortune_info.fortune_star_id)
                        {
                            t.gameObject.SetActive(false);
                        }
                        else
                        {
                            m_effects = t.gameObject;
                            m_effects.SetActive(true);
                        }
                    }
                   else if (t.name.StartsWith("fx_heart") && !t.name.StartsWith("fx_heart_"))
                   {
                       int num = GenericHelper.NumberFromSuffix(t.name, "t");
                       if (num == GameRuntimeData.userinfo.fortune_info.fortune_star_id)
                       {
                           m_fxHeart = t.gameObject;
                           t.gameObject.SetActive(true);
                           // The heart tweens over 0.5 seconds from the target star icon's
                           // position to the fixed local point (227, 106, 0).
                           Vector3 pos = m_starsigns[num - 1].transform.localPosition;
                           var anim = TweenPosition.Begin(t.gameObject, 0.5f, pos);
                           anim.value = pos;
                           anim.from = pos;
                           anim.to = new Vector3(227, 106, 0);
                       }
                       else
                       {
                           t.gameObject.SetActive(false);
                       }
                   }
                }
                            GameObject ok_btn = GenericHelper.FindChildByName(panel_pray, string.Empty);

            }
        }
        else
        {
            // Without fortune data the spin is stopped.
            m_currentAction = null;
        }
    }


    float m_effecttimer = 1;
    void ShowEffect()
    {
        // Counts down the delay before the reveal; the spin sets it to 0.
        m_effecttimer -= Time.deltaTime;
        if (m_effecttimer > 0)
        {
            return;
        }

        m_mask.SetActive(false);

        ShowReward2();
        m_currentAction = null;
       
        // The claim button, hidden when the pledge response arrived, comes back three seconds
        // later.
        StartCoroutine(showBtngetDelay(3));
    }

    IEnumerator showBtngetDelay(float delay)
    {
        yield return new WaitForSeconds(delay);

        // The button is looked up again by name, so nothing happens if it is gone.
        var btn_get = GenericHelper.FindChildByName(mUIRoot, "btn_get");
        
        if (btn_get != null)
        {
            btn_get.SetActive(true);
        }
    }


    /// <summary>
    /// Pairs one reward slot object with the reward detail it currently shows.
    /// </summary>
    public class RewardItem
    {
        public GameObject root;
        public Card2pb.RandRewardDetail detail;
    }
    void RefreshReward()
    {
        // With no fortune data or no reward every slot is hidden.
        if (GameRuntimeData.userinfo.fortune_info == null || GameRuntimeData.userinfo.fortune_info.fortune_reward == null)
        {
            foreach (var it in m_rewardList)
            {
                it.root.SetActive(false);
            }
            return;
        }
        var expand_reawrds = RewardUtils.Convert(GameRuntimeData.userinfo.fortune_info.fortune_reward);
        // Slot i shows converted reward i; e.g. five slots with three rewards show slots 0 to 2
        // and hide 3 and 4.
        for (int i = 0; i < m_rewardList.Count; i++)
        {
            if (i >= expand_reawrds.Count)
            {
                m_rewardList[i].root.SetActive(false);
            }
            else
            {
                m_rewardList[i].root.SetActive(true);
                Icons icon = Icons.Get(m_rewardList[i].root);
                var item = m_rewardList[i];
                item.detail = expand_reawrds[i];
                // The tip text shows the amount, e.g. "x10" for object_num 10.
                icon.TipText = string.Format("x{0}", item.detail.object_num);

                icon.Init(expand_reawrds[i]);

            }
        }
    }

    void ShowRevRewards()
    {
        List<RewardInfo> rewards = RewardInfo.Convert(GameRuntimeData.userinfo.fortune_info.fortune_reward);

        // Displays the claimed rewards in a RewardShow created under this screen's UI root.
        RewardShow reward_show = RewardShow.Create(m_uiroot,false,false, string.Empty);
        reward_show.Init(GameRuntimeData.userinfo.fortune_info.fortune_reward, () =>
        {
            // The callback refreshes the remaining count and claim-button sprite, then hides the
            // heart effect left from the spin.
            UpdateUI();
            // This share call runs only on the fenvevia third-party build, and only once the last
            // daily prayer's reward has been claimed.
            if(RemainParyTimes()==0 && Config.Get().ThirdParty==ThirdPartyType.fenvevia)
            {
                SocialNetworkHelper.FB_EventShare(6, null, string.Empty);
            }

            if(m_fxHeart!=null)
            {
                m_fxHeart.SetActive(false);
            }
        });
    }
}
