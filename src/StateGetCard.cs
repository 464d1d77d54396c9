/*
 * Plays the reveal scene after a draw. A caller first loads the rewards through SetCard, SetReward
 * or SetRewardListFromNewcall and then enters the state. OnEnter builds the 2D UI and a 3D intro
 * prefab, and plays an intro clip chosen by the rarest reward. It then waits for card model
 * bundles before the ShowRewardItems coroutine reveals the rewards one by one. New cards get a
 * full-screen hero view that waits for a tap, while duplicates and other rewards become RewardItem
 * icons laid out in a five-column grid. Each icon reports the end of its fly-in. When all have
 * reported, the state becomes Over, the confirm button appears and the draw list is requested
 * again to refresh the next draw's price labels.
 */
using UnityEngine;
using System;
using System.Text.RegularExpressions;
using Card2pb;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Scene state with a static instance: mShare is set in OnEnter and read through share by
/// RewardItem presses.
/// </summary>
public class StateGetCard : SceneState
{
    /// <summary>
    /// Tier indices into anim3dNameList for the intro clip; the highest tier found among the
    /// rewards wins.
    /// </summary>
    private const int ANIM_3D_NORMAL = 1;
    private const int ANIM_3D_RARITY = 2;
    private const int ANIM_3D_TOP_RARITY = 3;

    /// <summary>
    /// Equipment quality thresholds for the intro clip: 11 or more plays the top-rarity clip, 7 or
    /// more plays the rarity clip.
    /// </summary>
    private const int EQUIP_TOP_RARITY = 11;
    private const int EQUIP_RARITY = 7;

    private const int kStarMax = 6;
    public StateGetCard()
    {
    }

    public static StateGetCard share
    {
        get
        {
            return mShare;
        }
    }

    /// <summary>
    /// Only Over lets the confirm tap leave the scene. Over is reached when every icon has
    /// finished, or straight after the hero view for a single new card from a newcall draw.
    /// </summary>
    private enum RewardState
    {
        start = 1,
        Starting = 2,
        Over = 3,
    }

    /// <summary>
    /// Single-card entry point. It resets the state and puts the one shared mRandRewardDetail into
    /// the list as its only entry. mOneCard keeps the card so its model bundle is preloaded.
    /// isSetCard keeps the recall button hidden at the end. It must be called before the state is
    /// entered.
    /// </summary>
    public void SetCard(Card2pb.Card card, bool _isConvertCrystal = true)
    {

        Initdata();

        mRandRewardDetail.object_id = card.id;
        mRandRewardDetail.type = (int)RewardType.Card;
        mRewardDetailList.Add(mRandRewardDetail);
        mState = RewardState.start;
        mOneCard = card;
        this.isConvertCrystal = _isConvertCrystal;
        isFromArenaMatching = false;
        isSetCard = true;
    }


    private int AnimationOverCount;
    private int ItemIndex;

    /// <summary>
    /// Skip-all flag. Once set, by the skip button or by a newcall draw with several rewards or a
    /// duplicate, it stays set for the rest of the loop, and the later rewards are placed without
    /// hero views.
    /// </summary>
    private bool SkipStateB;

    private bool UserInputB;
    /// <summary>
    /// Set by a confirm tap, the back key or skip; the hero-view wait loops in ShowRewardItems poll
    /// it and reset it after placing each icon.
    /// </summary>
    private bool IsSkipHeroBg = false;

    float delay = 2.3f;
    int retry = 0;
    private string mfrom = string.Empty;
    private bool isConvertCrystal = true;


    private GameObject fxCardOnce;
    private GameObject fxCardTenTimes;
    private GameObject fxEquipOnce;
    private GameObject fxEquipTenTimes;
    private GameObject fxHeroOnce;
    private GameObject fxHeroTenTimes;

    private Card2pb.Card mCard;
    private Card2pb.Card mOneCard;
    private RewardState mState;

    private GameObject mUIRoot3D;
    private Animator uiAnimator3D;
    private string uiAnimator3DName;
    private GameObject modelObj;
    private Card2pb.RandReward mreward;
    private bool owncard;
    private GameObject pivot;
    private GameObject Starobj;
    private UILabel labelGetCardName;
    private UILabel labelCardrace;
    private GameObject get_card;
    private UILabel label_help_tip;
    private GameObject btnok;
    private GameObject btnretry;
    private HeroImage mHeroImage;
    private GameObject pivotsingle;
    private GameObject pivotmult;

    /// <summary>
    /// Reusable detail for SetCard. Each SetCard call rewrites this same instance and adds it again
    /// after Initdata has cleared the list.
    /// </summary>
    private readonly Card2pb.RandRewardDetail mRandRewardDetail = new Card2pb.RandRewardDetail();

    private List<GameObject> rewardItemList;
    private GameObject selectObj;
    private bool stepSkipB = false;
    private List<Card2pb.UserCard> mUserCardList;
    private bool isFromArenaMatching = false;
    private bool isSetCard = false;

    private List<Card2pb.RandReward> mRwardList = null;  //归属物品
    /// <summary>
    /// Flattened rewards that every step walks in order. Its count picks the single or multi layout
    /// and decides when all icons have finished.
    /// </summary>
    private List<Card2pb.RandRewardDetail> mRewardDetailList = new List<Card2pb.RandRewardDetail>();
    /// <summary>
    /// Filled only by SetReward, through RewardUtils.ConvertWithOwn.
    /// </summary>
    private Dictionary<Card2pb.RandRewardDetail, bool> mRewardOwnTable = new Dictionary<RandRewardDetail, bool>();
    private bool isFromNewcall = false; //came from call card
    private GameObject btn_skip_ani;
    private UILabel Skip_Label_Text;


    /// <summary>
    /// Index 0 is an empty entry, so the tier constants 1 to 3 can index the list directly.
    /// </summary>
    private static List<string> anim3dNameList = new List<string> { "", "ui_gachaGet_1", "ui_gachaGet_2", "ui_gachaGet_3" };
    protected static StateGetCard mShare = null;

    private bool IsNewBg = false;
    private int rewardIndex = 0;
    private bool isFirst = false;

    public void SetUserCardListFromArenaMatching(List<Card2pb.UserCard> ucardlist)
    {
    }


    /// <summary>
    /// Flattens every RandReward into its details, keeping their order, and marks the newcall path.
    /// That path picks other 3D prefabs, never resolves the draw effects, and lets card icons show
    /// their counts.
    /// </summary>
    public void SetRewardListFromNewcall(List<Card2pb.RandReward> pRwardList)
    {
        Initdata();
        for (int i = 0; i < pRwardList.Count; i++)
        {
            List<Card2pb.RandRewardDetail> list = RewardUtils.Convert(pRwardList[i]);
            for (int j = 0; j < list.Count; j++)
            {
                mRewardDetailList.Add(list[j]);
            }
        }
        mRwardList = pRwardList;
        mState = RewardState.start;
        isFromNewcall = true;
    }


    /// <summary>
    /// ConvertWithOwn's out parameters replace both collections outright, so the instances Initdata
    /// just cleared are dropped.
    /// </summary>
    public void SetReward(Card2pb.RandReward pReward)
    {
        Initdata();
        RewardUtils.ConvertWithOwn(pReward, out mRewardDetailList, out mRewardOwnTable);
        mState = RewardState.start;
        mreward = pReward;
        isFromArenaMatching = false;
    }


    /// <summary>
    /// Drop id kept for callers through GetTabDropId; the shown flow does not read it.
    /// </summary>
    private int drawDropId = -1;
    public void SetTabDropId(int dropId)
    {
        this.drawDropId = dropId;
    }
    public int GetTabDropId()
    {
        return this.drawDropId;
    }

    /// <summary>
    /// Text shown in the draw-tip label whenever the confirm button becomes visible.
    /// </summary>
    private string drawTip = string.Empty;
    public void SetDrawTip(string tip)
    {
        this.drawTip = tip;
    }

    /// <summary>
    /// Starts, or restarts, the reveal. Stopping all coroutines first keeps an earlier sequence
    /// from yielding on. Then the main menu background is hidden, the card model bundles are
    /// queued, and ShowRewards is started, which waits for those bundles.
    /// </summary>
    public void Init()
    {
        StopAllCoroutines();

        if (null != StateMainMenu.share)
        {
            StateMainMenu.share.HideBg();
        }

        LoadAssetBundles();

        StartCoroutine(ShowRewards());

        drawTip = string.Empty;
    }

    /// <summary>
    /// Queues the model bundle of every card reward and of mOneCard, so hero views can be built
    /// once ShowRewards sees everything loaded. In arena mode a card's object_id is an index into
    /// mUserCardList, not a card id. Ids missing from the database are skipped.
    /// </summary>
    private void LoadAssetBundles()
    {
        if (null != mRewardDetailList)
        {
            foreach (var detail in mRewardDetailList)
            {
                if (detail.type == (int)RewardType.Card)
                {
                    long cardid = detail.object_id;
                    if (isFromArenaMatching)
                    {
                        cardid = mUserCardList[(int)detail.object_id].card_id;
                    }

                    Card2pb.Card card = GameInfoDatabase.FindCard(cardid);
                    if (null != card)
                    {
                        AssetBundleManager.Get().Load(card.model, null);
                    }
                }
            }
        }

        if (null != mOneCard)
        {
            AssetBundleManager.Get().Load(mOneCard.model, null);
        }

    }

    /// <summary>
    /// Polls once per fixed update until AssetBundleManager reports that every load has finished,
    /// then runs CreateRewardUI to its end.
    /// </summary>
    private IEnumerator ShowRewards()
    {
        while (!AssetBundleManager.Get().IsAllLoad())
            yield return new WaitForFixedUpdate();
        yield return StartCoroutine(CreateRewardUI());

    }

    /// <summary>
    /// Clears per-draw progress and empties both reward collections. Each Set* entry point calls
    /// this first so nothing from an earlier draw carries over. isFromNewcall is cleared here and
    /// set again only by SetRewardListFromNewcall.
    /// </summary>
    void Initdata()
    {
        SkipStateB = false;
        stepSkipB = false;
        rewardItemList = new List<GameObject>();
        ItemIndex = 0;
        AnimationOverCount = 0;
        isFromNewcall = false;

        mRewardDetailList.Clear();
        mRewardOwnTable.Clear();
    }

    /// <summary>
    /// Localizes the buttons and picks the 3D prefab: the default one, the newcall single-reward
    /// one, or the newcall multi-reward one. The prefab is placed under the shared 3D root at world
    /// x=500. The 2D UI is then bound and the intro clip started. It needs ui from CreateUI and a
    /// filled reward list.
    /// </summary>
    private void InitUI()
    {
        Skip_Label_Text = ui.label_skip;
        Skip_Label_Text.text = MLString.Skip_Label_Text;
        ui.label_yes.text = MLString.label_yes;
        ui.label_recall.text = MLString.label_recall;

        GameObject mUIRootPrefab = ResManager.LoadNGUIRes("ui_new/ui_scene_get_card_3d");

        if (isFromNewcall)
        {
            if (mRewardDetailList.Count == 1)
            {
                mUIRootPrefab = ResManager.LoadNGUIRes("ui_new/ui_new_get_card_3d");
            }
            else
            {
                mUIRootPrefab = ResManager.LoadNGUIRes("ui_new/ui_new_get_10times_3d");
            }
        }
        
        mHeroImage = ui.pgo_pivot.GetComponent<HeroImage>();
        mUIRoot3D = NGUITools.AddChild(StateManager.share.ngui_3d_root, mUIRootPrefab);
        mUIRoot3D.transform.position = new Vector3(500f, 0f, 0f);
        SoundPlayer2D.SetSoundVolume(mUIRoot3D);
        refreshui();
        PlayAnimationBy3D();
    }

    /// <summary>
    /// Looks at every reward, keeps the highest tier and plays that clip once. Example: nine items
    /// plus one quality-8 equipment give tier 2, "ui_gachaGet_2"; any card ranked S or higher gives
    /// tier 3. The clip name is kept so ShowRewardItems and OnBtnSkipAni can tell whether the
    /// animator is still in it.
    /// </summary>
    private void PlayAnimationBy3D()
    {
        uiAnimator3D = mUIRoot3D.GetComponent<Animator>();
        uiAnimator3DName = string.Empty;
        if (null != uiAnimator3D && null != mRewardDetailList)
        {
            int animNameIndex = ANIM_3D_NORMAL;
            foreach (var detail in mRewardDetailList)
            {
                int nameIndex = ANIM_3D_NORMAL;
                RewardType type = (RewardType)detail.type;

                switch (type)
                {
                    case RewardType.Card:
                        {
                            long cardid = detail.object_id;
                            if (isFromArenaMatching)
                            {
                                cardid = mUserCardList[(int)detail.object_id].card_id;
                            }

                            Card2pb.Card card = GameInfoDatabase.FindCard(cardid);
                            if (null != card)
                            {
                                // Cards ranked S, SS or SSS give the top tier and A, B or C the
                                // middle tier. A card matching none of these, or missing from the
                                // database, stays at normal.
                                if (card.IsS() || card.IsSS() || card.IsSSS())
                                {
                                    nameIndex = ANIM_3D_TOP_RARITY;
                                }
                                else if (card.IsA() || (card.IsB() || card.IsC()))
                                {
                                    nameIndex = ANIM_3D_RARITY;
                                }
                            }
                        }
                        break;

                    case RewardType.Equip:
                        {
                            Card2pb.Equip equip = GameInfoDatabase.FindEquip(detail.object_id);
                            if (null != equip)
                            {
                                if (equip.quality >= EQUIP_TOP_RARITY)
                                {
                                    nameIndex = ANIM_3D_TOP_RARITY;
                                }
                                else if (equip.quality >= EQUIP_RARITY)
                                {
                                    nameIndex = ANIM_3D_RARITY;
                                }
                            }
                        }
                        break;

                    // Card fragments always count as the middle tier; item, currency and other
                    // types leave the tier at normal.
                    case RewardType.CardPart:
                        {
                            nameIndex = ANIM_3D_RARITY;
                        }
                        break;
                    case RewardType.Item:
                    case RewardType.Crystal:
                    case RewardType.Gold:
                    case RewardType.Vit:
                    case RewardType.Arena:
                    case RewardType.FortuneRing:
                    default:
                        break;
                }

                if (nameIndex > animNameIndex)
                {
                    animNameIndex = nameIndex;
                }
            }

            string name = anim3dNameList[animNameIndex];
            uiAnimator3D.Play(name);
            uiAnimator3DName = string.Copy(name);
        }

    }

    /// <summary>
    /// Wires the button handlers and hides the star row and the name, race and growth labels until
    /// a hero view fills them in. The single and multi pivots are the same UI object. A list of
    /// exactly ten entries is shuffled here, so this must run before ShowRewardItems reads the
    /// order.
    /// </summary>
    private void refreshui()
    {

        pivotsingle = ui.pgo_pivot;
        pivotmult = ui.pgo_pivot;


        btn_skip_ani = GenericHelper.FindChildByName(mUIRoot, "btn_skip", true);
        btn_skip_ani.SetActive(true);
        GenericHelper.NGUIOnClickSound(btn_skip_ani, OnBtnSkipAni);



        GenericHelper.NGUIOnClickSound(ui.btn_recall.gameObject, OnBtnRecall);
        ui.btn_recall.gameObject.SetActive(false);

        GenericHelper.NGUIOnClickSound(ui.but_skip.gameObject, OnSkipBtnSel);
        ui.but_skip.gameObject.SetActive(false);

        GenericHelper.NGUIOnClickSoundNone(ui.btn_yes.gameObject, OnFullScreenBtnSel);

        Starobj = GenericHelper.FindChildByName(mUIRoot, "StarObj", true);
        Starobj.SetActive(false);

        labelGetCardName = GenericHelper.FindChildWidgetByName<UILabel>(mUIRoot, "Label_Name", true);
        labelGetCardName.gameObject.SetActive(false);

        ui.label_growth.enabled = false;

        labelCardrace = GenericHelper.FindChildWidgetByName<UILabel>(mUIRoot, "Label_Type", true);
        labelCardrace.gameObject.SetActive(false);

        // get_card is looked up only outside the newcall flow. The newcall branches in
        // ShowRewardItems never use it: a single new card takes its own branch, and every other
        // newcall entry runs in skip mode.
        if (!isFromNewcall)
        {
            get_card = GenericHelper.FindChildByName(mUIRoot3D, "get_card", true);
        }

        ui.label_owncard.gameObject.SetActive(false);

        if (null != mRewardDetailList)
        {
            // A single reward never shows the skip-all button; ten rewards get their order
            // shuffled.
            if (mRewardDetailList.Count == 1)
            {
                ui.but_skip.gameObject.SetActive(false);
            }
            else if (mRewardDetailList.Count == 10)
            {
                MuddleList(mRewardDetailList);
            }
        }



        label_help_tip = GenericHelper.FindChildWidgetByName<UILabel>(mUIRoot, "label_help_tip", true);
    }




    /// <summary>
    /// Sends a new arena card-draw request and counts the attempt in retry.
    /// </summary>
    void OnBtnretry(GameObject go)
    {
        retry++;
        WWWRequestHelper
            .SendRequest2<PvpRandRewardResponse>(WWWURL.drawPvpCard, drawPvpCardCallback, true, true, 100f);


    }



    /// <summary>
    /// A failed response leaves the screen as it is. On success the icons are hidden, the UI is
    /// bound again and the whole reveal is restarted through Init.
    /// </summary>
    private void drawPvpCardCallback(PvpRandRewardResponse response)
    {
        if (response.status == false)
        {
            return;
        }
        HideAllRewardIcon();

        SetUserCardListFromArenaMatching(response.pvp_rand_card);

        refreshui();

        Init();
    }



    /// <summary>
    /// 交换列表顺序
    /// </summary>
    private void MuddleList(List<Card2pb.RandRewardDetail> list)
    {
        // Copies the list and swaps each slot with a random slot. It then orders entries that are
        // the same card by ascending object_num, and finally rewrites the caller's list in place
        // with the result.
        List<Card2pb.RandRewardDetail> _list = new List<RandRewardDetail>();
        for (int i = 0; i < list.Count; i++)
        {
            _list.Add(list[i]);
        }
        for (int i = 0; i < _list.Count; i++)
        {
            RandRewardDetail temp = _list[i];
            int randomIndex = UnityEngine.Random.Range(0, _list.Count - 1);
            _list[i] = _list[randomIndex];
            _list[randomIndex] = temp;
        }
        //把相同的排在一起

        for (int i = 0; i < _list.Count - 1; i++)
        {
            for (int j = i + 1; j < _list.Count; j++)
            {
                RewardType rt = (RewardType)_list[i].type;
                if (rt == RewardType.Card && rt == (RewardType)_list[j].type &&
                    _list[i].object_id == _list[j].object_id && _list[i].object_num > _list[j].object_num)
                {
                    RandRewardDetail temp = _list[i];
                    _list[i] = _list[j];
                    _list[j] = temp;
                }
            }
        }

        list.Clear();
        for (int i = 0; i < _list.Count; i++)
        {
            list.Add(_list[i]);
        }
    }



    /// <summary>
    /// Hides every placed icon and the skip button while a hero view covers the screen.
    /// </summary>
    private void HideAllRewardIcon()
    {
        foreach (GameObject go in rewardItemList)
        {
            go.SetActive(false);
        }
        ui.but_skip.gameObject.SetActive(false);
    }

    /// <summary>
    /// Brings back the icon grid and skip button after a hero view. It also clears everything the
    /// hero view showed: star row, name, race and growth labels, confirm button, draw tip, owned
    /// label and every rank badge.
    /// </summary>
    private void ShowAllRewardIcon()
    {
        foreach (GameObject go in rewardItemList)
        {
            go.SetActive(true);
        }
        ui.but_skip.gameObject.SetActive(true);
        Starobj.SetActive(false);
        labelGetCardName.gameObject.SetActive(false);
        ui.label_growth.enabled = false;
        labelCardrace.gameObject.SetActive(false);
        ui.btn_yes.gameObject.SetActive(false);


        ui.label_draw_tip.text = string.Empty;
        ui.label_owncard.gameObject.SetActive(false);

        ui.pgo_rank_a.SetActive(false);
        ui.pgo_rank_b.SetActive(false);
        ui.pgo_rank_c.SetActive(false);
        ui.pgo_rank_s.SetActive(false);
        ui.pgo_rank_splus.SetActive(false);
        ui.pgo_rank_ss.SetActive(false);
    }


    /// <summary>
    /// Waits 0.1 s, resolves the draw effect objects, then runs the reveal loop to its end.
    /// </summary>
    private IEnumerator CreateRewardUI()
    {
        yield return new WaitForSeconds(0.1f);
        CreateGetCardFx();
        yield return StartCoroutine(ShowRewardItems());
    }


    /// <summary>
    /// 3D hero view. It spawns the animated model rotated 180° about Y under pivot on the "player"
    /// layer, with a selection effect. The star effect uses upgrade for an owned card and grade
    /// otherwise, and the model plays "run".
    /// </summary>
    void CreateModel(Card2pb.Card card, GameObject pivot, UserCard ucard)
    {
        modelObj = BasePlayer.CreateAnimatedModel(card.model, Vector3.zero, new Vector3(0f, 180f, 0f));
        modelObj.transform.parent = pivot.transform;
        modelObj.transform.localPosition = new Vector3(0f, 0f, 0f);
        GenericHelper.SetLayer(modelObj,"player", false);

        selectObj = FXFactory.CreateSimpleFX(Vector3.zero, Vector3.zero, "select/fx_self2", pivot.transform, -1f);
        selectObj.transform.localPosition = Vector3.zero;

        if (null != ucard)
        {
            BasePlayer.ShowStarEffect(modelObj, ucard.upgrade);
        }
        else
        {
            BasePlayer.ShowStarEffect(modelObj, card.grade);
        }
        modelObj.GetComponent<Animation>().Play("run");
        ui.label_name.text = card.name();



        Starobj.SetActive(true);
        labelGetCardName.gameObject.SetActive(true);
        labelCardrace.gameObject.SetActive(true);
        ui.label_growth.enabled = true;
        // The star row first shows all five empty-star sprites and then hides the first N. For
        // example, grade 3 hides 0 to 2 and leaves 3 and 4 visible.
        for (int i = 0; i < 5; i++)
        {
            GameObject starObj = GenericHelper.FindChildByName(Starobj, "Sprite_Star_empty_" + i, true);
            starObj.SetActive(true);
        }
        if (null != ucard)
        {
            for (int i = 0; i < ucard.upgrade; i++)
            {
                GameObject starObj = GenericHelper.FindChildByName(Starobj, "Sprite_Star_empty_" + i, true);
                starObj.SetActive(false);
            }
        }
        else
        {
            for (int i = 0; i < card.grade; i++)
            {
                GameObject starObj = GenericHelper.FindChildByName(Starobj, "Sprite_Star_empty_" + i, true);
                starObj.SetActive(false);
            }
        }



        // Vocation ids 1 to 4 map to localized race labels; any other id hides the race label.
        if (card.vocation_id == 1)
        {
            labelCardrace.text = MLString.Text00178;
        }
        else if (card.vocation_id == 2)
        {
            labelCardrace.text = MLString.Text00179;
        }
        else if (card.vocation_id == 3)
        {
            labelCardrace.text = MLString.Text00180;
        }
        else if (card.vocation_id == 4)
        {
            labelCardrace.text = MLString.Text00184;
        }
        else
        {
            labelCardrace.gameObject.SetActive(false);
        }
        labelCardrace.gameObject.SetActive(false);

        labelGetCardName.text = card.name();
        ui.label_growth.gameObject.SetActive(false);
        ui.btn_yes.gameObject.SetActive(true);
        ui.label_draw_tip.text = drawTip;
    }




    /// <summary>
    /// 2D hero view used by CreateGetCardView. It adds a HeroImage to the pivot when none exists
    /// and loads card.model as an animation. The star row works as in CreateModel: upgrade for
    /// owned cards, otherwise grade. It also sets the race label, the rank badges and the growth
    /// text, then shows the confirm button so a tap can continue.
    /// </summary>
    void Create2dModel(Card2pb.Card card, GameObject pivot, UserCard ucard)
    {
        if (null == mHeroImage)
        {
            mHeroImage = ui.pgo_pivot.AddComponent<HeroImage>();
        }
        mHeroImage.type = HeroImage.Type.ANIMATION;
        mHeroImage.Init(ui.pgo_pivot, card.model, true, 1f, "_home", true, 3005);

        ui.label_name.text = card.name();



        Starobj.SetActive(true);
        labelGetCardName.gameObject.SetActive(true);
        labelCardrace.gameObject.SetActive(false);
        ui.label_growth.enabled = false;
        for (int i = 0; i < 5; i++)
        {
            GameObject starObj = GenericHelper.FindChildByName(Starobj, "Sprite_Star_empty_" + i, true);
            starObj.SetActive(true);
        }
        if (null != ucard)
        {
            for (int i = 0; i < ucard.upgrade; i++)
            {
                GameObject starObj = GenericHelper.FindChildByName(Starobj, "Sprite_Star_empty_" + i, true);
                starObj.SetActive(false);
            }
        }
        else
        {
            for (int i = 0; i < card.grade; i++)
            {
                GameObject starObj = GenericHelper.FindChildByName(Starobj, "Sprite_Star_empty_" + i, true);
                starObj.SetActive(false);
            }
        }


        if (card.vocation_id == 1)
        {
            labelCardrace.text = MLString.Text00178;
        }
        else if (card.vocation_id == 2)
        {
            labelCardrace.text = MLString.Text00179;
        }
        else if (card.vocation_id == 3)
        {
            labelCardrace.text = MLString.Text00180;
        }
        else if (card.vocation_id == 4)
        {
            labelCardrace.text = MLString.Text00184;
        }
        else
        {
            labelCardrace.gameObject.SetActive(false);
        }
        labelGetCardName.text = card.name();
        
        // Each badge follows its own rank predicate, so every badge whose predicate is true is
        // shown and the rest are hidden.
        ui.pgo_rank_a.SetActive(card.IsA());
        ui.pgo_rank_b.SetActive(card.IsB());
        ui.pgo_rank_c.SetActive(card.IsC());
        ui.pgo_rank_s.SetActive(card.IsS());
        ui.pgo_rank_splus.SetActive(card.IsSS());
        ui.pgo_rank_ss.SetActive(card.IsSSS());

        ui.label_growth.text = string.Format(MLString.XiYouDu, card.growth);
        ui.btn_yes.gameObject.SetActive(true);
        ui.label_draw_tip.text = drawTip;
    }



    /// <summary>
    /// Hides all four draw effect objects; only ShowFx calls it, after the newcall check.
    /// </summary>
    void CloseFxShow()
    {
        fxEquipOnce.SetActive(false);
        fxEquipTenTimes.SetActive(false);
        fxCardOnce.SetActive(false);
        fxCardTenTimes.SetActive(false);
    }

    /// <summary>
    /// Shows the once or ten-times effect for a card or equipment reveal; any other type leaves all
    /// four hidden. The newcall path returns early because CreateGetCardFx never looks the effect
    /// objects up there.
    /// </summary>
    void ShowFx(int type, bool IsDrawonce)
    {
        if (isFromNewcall)
        {
            return;
        }
        CloseFxShow();
        if (type == (int)RewardType.Card)
        {
            if (IsDrawonce)
            {
                fxCardOnce.SetActive(true);
            }
            else
            {
                fxCardTenTimes.SetActive(true);
            }
        }
        else if (type == (int)RewardType.Equip)
        {
            if (IsDrawonce)
            {
                fxEquipOnce.SetActive(true);
            }
            else
            {
                fxEquipTenTimes.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Reveals one detail per pass. For a card, the first one plays the summon sound and the once
    /// effect. A new card (object_num of 1 or less) gets a hero view, waits for a tap, and is then
    /// placed as a normal icon. A duplicate gets the hero view with the owned label and is placed
    /// as a fragment icon through CreateCardScrap. In skip mode, icons are placed with no hero view
    /// and no wait. Rewards that are not cards only spawn icons, 0.6 s apart. ItemIndex counts
    /// placed rewards and becomes each icon's index.
    /// </summary>
    IEnumerator ShowRewardItems()
    {
        for (int i = 0; i < mRewardDetailList.Count; i++)
        {
            mState = RewardState.Starting;
            ui.btn_yes.gameObject.SetActive(false);
            ui.label_draw_tip.text = string.Empty;
            IsNewBg = false;
            IsSkipHeroBg = false;
            // Each pass removes the previous hero model before deciding how to show the next
            // reward.
            DestroyCardView();
            if (mRewardDetailList[i].type == (int)RewardType.Card)
            {
                Card2pb.UserCard mUserCard = null;
                Card2pb.Card mCard = null;

                int objectNum = mRewardDetailList[i].object_num;

                if (isFromArenaMatching)
                {
                    mUserCard = mUserCardList[(int)mRewardDetailList[i].object_id];
                    mCard = GameInfoDatabase.FindCard(mUserCard.card_id);
                }
                else
                {
                    mCard = GameInfoDatabase.FindCard(mRewardDetailList[i].object_id);
                }

                // A card id missing from the database skips this entry without creating an icon.
                if (mCard == null)
                {
                    continue;
                }

                if (i == 0)
                {
                    ShowFx((int)RewardType.Card, true);
                    SoundPlayer2D.share.Stop();
                    SoundPlayer2D.share.PlayEffect("sst010");
                }
                else
                {
                    ShowFx((int)RewardType.Card, false);
                }

                // Grid position: column is i % 5 and row is i / 5. x is -400 + 200 × column when
                // there is more than one reward, else 0, and y is -150 × row. Example: i = 7 gives
                // column 2, row 1, so the icon goes to (0, -150).
                int index = i % 5;
                ItemIndex++;
                if (!isFromArenaMatching)
                {
                    OwnCard(mRewardDetailList[i]);
                }

                // In a newcall draw, several rewards or a duplicate card switch on skip mode,
                // which then holds for every later entry.
                if (isFromNewcall)
                {
                    if (mRewardDetailList.Count > 1 || owncard)
                    {
                        SkipStateB = true;
                    }
                }

                if (false == SkipStateB)
                {
                    if (!owncard)
                    {
                        // Single new card from a newcall draw: the hero view is shown and the
                        // state goes straight to Over. No icon is created on this path.
                        if (isFromNewcall)
                        {
                            CreateGetCardView(mCard, pivotsingle, mUserCard);
                            SetCameraActive(true);
                            mState = RewardState.Over;
                        }
                        else
                        {
                            if (i == 0)
                            {
                                if (uiAnimator3D != null)
                                {
                                    // Waits frame by frame while the animator is still in the
                                    // intro clip. OnBtnSkipAni speeds the animator up so this ends
                                    // sooner.
                                    while (uiAnimator3D.GetCurrentAnimatorStateInfo(0).IsName(uiAnimator3DName))
                                    {
                                        yield return null;
                                    }
                                }
                                btn_skip_ani.SetActive(false);
                                get_card.gameObject.SetActive(true);
                                CreateGetCardView(mCard, pivotsingle, mUserCard);
                                IsNewBg = true;
                                HideAllRewardIcon();
                                // Blocks until IsSkipHeroBg is set by a confirm tap, the back key
                                // or the skip button. It is cleared again once the icon is placed,
                                // ready for the next hero view.
                                while (!IsSkipHeroBg)
                                {
                                    yield return new WaitForEndOfFrame();
                                }
                                get_card.gameObject.SetActive(false);
                                IsNewBg = false;

                                ShowAllRewardIcon();
                                GameObject obj = CreateReward(mRewardDetailList[i], new Vector2(mRewardDetailList.Count != 1 ? -400 + index * 200 : 0, -(i / 5 * 150)), ui.pgo_reward_parent, ItemIndex);

                                rewardItemList.Add(obj);
                                SetCameraActive(true);
                                stepSkipB = false;
                                IsSkipHeroBg = false;

                                UIPanel pan = GenericHelper.FindChildByName(obj, "ItemPanel", true).GetComponent<UIPanel>();
                                pan.depth = 0;
                            }
                            else
                            {
                                DestroyCardView();
                                get_card.gameObject.SetActive(true);
                                CreateGetCardView(mCard, pivotmult, mUserCard);
                                HideAllRewardIcon();
                                if (!SkipStateB)
                                {
                                    yield return new WaitForSeconds(1f);
                                }
                                IsNewBg = true;

                                while (!IsSkipHeroBg)
                                {
                                    yield return new WaitForEndOfFrame();
                                }


                                get_card.gameObject.SetActive(false);
                                ShowAllRewardIcon();
                                if (fxCardOnce != null)
                                {
                                    fxCardOnce.SetActive(false);
                                }
                                if (fxCardTenTimes != null)
                                {
                                    fxCardTenTimes.SetActive(false);
                                }
                                IsNewBg = false;


                                GameObject obj = CreateReward(mRewardDetailList[i], new Vector2(mRewardDetailList.Count != 1 ? -400 + index * 200 : 0, -(i / 5 * 150)), ui.pgo_reward_parent, ItemIndex);
                                rewardItemList.Add(obj);
                                SetCameraActive(true);
                                stepSkipB = false;
                                IsSkipHeroBg = false;
                                UIPanel pan = GenericHelper.FindChildByName(obj, "ItemPanel", true).GetComponent<UIPanel>();
                                pan.depth = 0;
                                // A 1.6 s pause lets the new icon's fly-in play before the next
                                // hero view covers it.
                                yield return new WaitForSeconds(1.6f);
                            }
                        }
                    }
                    else
                    {
                        ui.btn_yes.gameObject.SetActive(false);
                        ui.label_draw_tip.text = string.Empty;
                        DestroyCardView();
                        yield return new WaitForSeconds(0.2f);
                        if (i == 0)
                        {
                            if (uiAnimator3D != null)
                            {
                                while (uiAnimator3D.GetCurrentAnimatorStateInfo(0).IsName(uiAnimator3DName))
                                {
                                    yield return null;
                                }
                            }
                            btn_skip_ani.SetActive(false);
                            get_card.gameObject.SetActive(true);

                            CreateGetCardView(mCard, pivotsingle, mUserCard);

                            if (mRewardDetailList[i].object_num > 1)
                            {
                                // The owned label tells the player this card was already held, so
                                // it lands as a fragment icon.
                                ui.label_owncard.gameObject.SetActive(true);
                                ui.label_owncard.text = MLString.TextOwnCard;
                            }
                            IsNewBg = true;
                            HideAllRewardIcon();
                            while (!IsSkipHeroBg)
                            {
                                yield return new WaitForEndOfFrame();
                            }
                            get_card.gameObject.SetActive(false);
                            ShowAllRewardIcon();
                            if (fxCardOnce != null)
                            {
                                fxCardOnce.SetActive(false);
                            }
                            if (fxCardTenTimes != null)
                            {
                                fxCardTenTimes.SetActive(false);
                            }
                            IsNewBg = false;

                            // Duplicate cards become card-fragment icons that carry the same
                            // object_num as the reward.
                            GameObject obj = CreateCardScrap(mCard, mUserCard, mRewardDetailList[i], new Vector2(mRewardDetailList.Count != 1 ? -400 + index * 200 : 0, -(i / 5 * 150)), ui.pgo_reward_parent, ItemIndex, objectNum);
                            rewardItemList.Add(obj);
                            SetCameraActive(true);

                            UIPanel pan = GenericHelper.FindChildByName(obj, "ItemPanel", true).GetComponent<UIPanel>();
                            pan.depth = 0;
                            // The 1 s pause after the first duplicate applies only to multi-reward
                            // draws.
                            if (mRewardDetailList.Count > 1)
                            {
                                yield return new WaitForSeconds(1.0f);
                            }
                            IsSkipHeroBg = false;
                        }
                        else
                        {
                            HideAllRewardIcon();
                            get_card.gameObject.SetActive(true);
                            CreateGetCardView(mCard, pivotmult, mUserCard);
                            if (mRewardDetailList[i].object_num > 1)
                            {
                                ui.label_owncard.gameObject.SetActive(true);
                                ui.label_owncard.text = MLString.TextOwnCard;
                            }
                            IsNewBg = true;
                            if (!SkipStateB)
                            {
                                yield return new WaitForSeconds(1f);
                            }
                            while (!IsSkipHeroBg)
                            {
                                yield return new WaitForEndOfFrame();
                            }
                            get_card.gameObject.SetActive(false);
                            ShowAllRewardIcon();
                            if (fxCardOnce != null)
                            {
                                fxCardOnce.SetActive(false);
                            }
                            if (fxCardTenTimes != null)
                            {
                                fxCardTenTimes.SetActive(false);
                            }
                            IsNewBg = false;



                            GameObject obj = CreateCardScrap(mCard, mUserCard, mRewardDetailList[i], new Vector2(mRewardDetailList.Count != 1 ? -400 + index * 200 : 0, -(i / 5 * 150)), ui.pgo_reward_parent, ItemIndex, objectNum);
                            rewardItemList.Add(obj);
                            SetCameraActive(true);

                            IsSkipHeroBg = false;
                            UIPanel pan = GenericHelper.FindChildByName(obj, "ItemPanel", true).GetComponent<UIPanel>();
                            pan.depth = 0;
                            yield return new WaitForSeconds(1.6f);
                            stepSkipB = false;
                        }
                    }
                }
                else
                {
                    // Skip mode: no hero view and no waiting. New cards are placed as normal icons
                    // and duplicates as fragment icons.
                    if (!owncard)
                    {
                        GameObject obj = CreateReward(mRewardDetailList[i], new Vector2(mRewardDetailList.Count != 1 ? -400 + index * 200 : 0, -(i / 5 * 150)), ui.pgo_reward_parent, ItemIndex);
                        rewardItemList.Add(obj);
                        UIPanel pan = GenericHelper.FindChildByName(obj, "ItemPanel", true).GetComponent<UIPanel>();
                        pan.depth = 0;
                    }
                    else
                    {
                        GameObject obj = CreateCardScrap(mCard, mUserCard, mRewardDetailList[i], new Vector2(mRewardDetailList.Count != 1 ? -400 + index * 200 : 0, -(i / 5 * 150)), ui.pgo_reward_parent, ItemIndex, objectNum);
                        rewardItemList.Add(obj);
                        UIPanel pan = GenericHelper.FindChildByName(obj, "ItemPanel", true).GetComponent<UIPanel>();
                        pan.depth = 0;
                    }
                    SetCameraActive(true);
                }
            }
            else
            {
                // Non-card rewards never get a hero view. The first one plays the sound and the
                // once effect, and later ones show the ten-times effect.
                IsNewBg = false;
                if (i == 0)
                {
                    SoundPlayer2D.share.Stop();
                    SoundPlayer2D.share.PlayEffect("sst010");
                    ShowFx((int)RewardType.Equip, true);
                }
                else
                {
                    ShowFx((int)RewardType.Equip, false);
                }
                int index = i % 5;
                ItemIndex++;
                // Only the first entry waits for the intro clip, and only when skip mode is off.
                if (!SkipStateB)
                {
                    if (i == 0)
                    {
                        if (uiAnimator3D != null)
                        {
                            while (uiAnimator3D.GetCurrentAnimatorStateInfo(0).IsName(uiAnimator3DName))
                            {
                                yield return null;
                            }
                        }
                    }
                }
                btn_skip_ani.SetActive(false);

                // For the first reward, restoring the icon grid and skip button happens only when
                // it is equipment.
                if (i == 0)
                {
                    if (mRewardDetailList[i].type == (int)RewardType.Equip)
                    {
                        ShowAllRewardIcon();
                    }
                }

                GameObject obj = CreateReward(mRewardDetailList[i], new Vector2(mRewardDetailList.Count != 1 ? -400 + index * 200 : 0, -(i / 5 * 150)), ui.pgo_reward_parent, ItemIndex);
                rewardItemList.Add(obj);
                UIPanel pan = GenericHelper.FindChildByName(obj, "ItemPanel", true).GetComponent<UIPanel>();
                pan.depth = 0;
                // The first of several rewards always pauses 0.6 s. Later ones pause 0.6 s only
                // outside skip mode, so skipping places the remaining icons at once.
                if (i == 0 && mRewardDetailList.Count > 1)
                {
                    yield return new WaitForSeconds(0.6f);
                }
                if (!SkipStateB)
                {
                    if (i != 0)
                    {
                        yield return new WaitForSeconds(0.6f);
                    }
                }
            }
        }

        // After the last entry the skip button is hidden and the share chain starts again from the
        // first reward.
        ui.but_skip.gameObject.SetActive(false);

        rewardIndex = 0;
        isFirst = true;
        FbShare();
    }

    /// <summary>
    /// Walks the rewards one at a time. rewardIndex moves forward before each check, so the chain
    /// ends once the list runs out. Equipment of color 4 or more prompts a share at most once per
    /// run, guarded by isFirst, and only when the user's equipment-share flag is positive. Cards of
    /// grade 3 or more prompt every time. A prompt passes FbShare as its callback to continue the
    /// walk, and an entry that needs no prompt recurses at once.
    /// </summary>
    private void FbShare()
    {
         // The share prompts run only for the fenvevia third-party build; other builds end here.
         if (Config.Get().ThirdParty != ThirdPartyType.fenvevia)
            return;
        if (rewardIndex >= mRewardDetailList.Count)
            return;

        Card2pb.RandRewardDetail detail = mRewardDetailList[rewardIndex];
        rewardIndex++;

        if (null == detail)
            return;

        long reward_id = detail.object_id;
        if (detail.type == (int)RewardType.Equip)
        {
            Equip equip = GameInfoDatabase.FindEquip(reward_id);
            if (null != equip && equip.color >= 4 && GameRuntimeData.userinfo.is_share_facebook_equip>0 && isFirst)
            {
                SocialNetworkHelper.FB_EventShare(5, FbShare);
                isFirst = false;
                return;
            }
        }
        else if (detail.type == (int)RewardType.Card)
        {
            Card2pb.Card card = GameInfoDatabase.FindCard(reward_id);
            if(null != card && card.grade >= 3)
            {
                SocialNetworkHelper.FB_EventShare(4, FbShare);
                return;
            }
        }
        FbShare();
    }


    void SkipHeroBg(GameObject go)
    {
    }

    /// <summary>
    /// A card detail with object_num above 1 counts as already owned; any other type or count sets
    /// owncard to false.
    /// </summary>
    void OwnCard(Card2pb.RandRewardDetail detail)
    {
        owncard = false;
        if (detail.type == (int)RewardType.Card)
        {
            owncard = detail.object_num > 1;
        }
    }

    /// <summary>
    /// Builds a fragment icon for a duplicate card from a fresh CardPart detail with the card id
    /// and the same object_num, so the list entry itself is not changed. ucard is passed only when
    /// the player's card_ids list is null or empty. The name label is hidden, and the icon's fly-in
    /// end feeds AnimationOverSer.
    /// </summary>
    GameObject CreateCardScrap(Card2pb.Card card, UserCard ucard, Card2pb.RandRewardDetail detail, Vector2 vect, GameObject parent, int _index, int num, bool needAnimationB = true)
    {
        GameObject prefab = ResManager.LoadNGUIRes("RewardItem");
        GameObject ret = NGUITools.AddChild(parent, prefab);
        ret.transform.localPosition = new Vector3(0, 0, 0);
        RewardItem item = ret.AddComponent<RewardItem>();
        Card2pb.RandRewardDetail det = new Card2pb.RandRewardDetail();
        List<int> card_ids = GameRuntimeData.userinfo.card_ids;

        if (card_ids != null && card_ids.Count > 0)
        {
            det.type = (int)RewardType.CardPart;
            det.object_id = card.id;
            det.object_num = detail.object_num;
            item.InitReward(det, vect, _index, null, needAnimationB, false);
        }
        else
        {
            det.type = (int)RewardType.CardPart;
            det.object_id = card.id;
            det.object_num = detail.object_num;
            item.InitReward(det, vect, _index, ucard, needAnimationB, false);
        }
        item.onAnimationOverSel += AnimationOverSer;
        return ret;
    }

    /// <summary>
    /// Shows the 2D hero view, hides the fx_self2 effect under the 3D root, and plays the summon
    /// voice. The voice is keyed by the digits of the model name.
    /// </summary>
    public void CreateGetCardView(Card2pb.Card card, GameObject pivot, UserCard ucard)
    {
        Create2dModel(card, pivot, ucard);
        GameObject obj = GenericHelper.FindChildByName(mUIRoot3D, "select/fx_self2", true);
        if (obj != null)
        {
            obj.SetActive(false);
        }

        int model;
        // All non-digit characters are removed before parsing, so a model named "hero_1023" plays
        // voice 1023. A name with no digits becomes an empty string, TryParse fails and no voice
        // plays.
        if (int.TryParse(Regex.Replace(card.model, @"[^0-9]", ""), out model))
        {
            SoundPlayer2D.share.PlayVoice(model, ResManager.VoiceType.Summon);
        }

    }

    /// <summary>
    /// Removes whatever the previous hero view left: the 3D model, the 2D hero image model and the
    /// selection effect. The fields are set to null, so later checks see nothing.
    /// </summary>
    void DestroyCardView()
    {
        if (modelObj != null)
        {
            UnityEngine.Object.Destroy(modelObj);
            modelObj = null;
        }

        if (null != mHeroImage)
        {
            mHeroImage.DestroyModel();
        }
        if (selectObj != null)
        {
            UnityEngine.Object.Destroy(selectObj);
            selectObj = null;
        }
    }

    /// <summary>
    /// Spawns an icon at local (0, -80), from which InitReward flies it to vect. In arena mode
    /// object_id is read as an index into mUserCardList and overwritten in place with that entry's
    /// card id, and the matching UserCard goes to the icon. In a newcall draw the icon gets
    /// Multicard, so card counts show.
    /// </summary>
    GameObject CreateReward(Card2pb.RandRewardDetail detail, Vector2 vect, GameObject parent, int _index, bool needAnimationB = true)
    {
        Card2pb.UserCard ucard = null;
        if (isFromArenaMatching)
        {
            int index = (int)detail.object_id;
            detail.object_id = mUserCardList[index].card_id;
            ucard = mUserCardList[index];
        }

        GameObject prefab = ResManager.LoadNGUIRes("RewardItem");
        GameObject ret = NGUITools.AddChild(parent, prefab);
        ret.transform.localPosition = new Vector3(0, -80f, 0);
        RewardItem item = ret.AddComponent<RewardItem>();

        if (isFromNewcall)
        {
            item.Multicard = true;
        }

        item.InitReward(detail, vect, _index, ucard, needAnimationB, false);
        item.onAnimationOverSel += AnimationOverSer;

        return ret;
    }



    /// <summary>
    /// Cleanup on leaving the scene: bring back the main menu background and clear both lists. It
    /// then destroys the 3D root, hero model, selection effect and tip. The draw effect objects are
    /// destroyed only outside newcall, the only path that looks them up.
    /// </summary>
    public override void OnLeave()
    {
        base.OnLeave();
        ui = null;
        if (null != StateMainMenu.share)
        {
            StateMainMenu.share.ShowBg();
        }
        rewardItemList.Clear();
        mRewardDetailList.Clear();

        if (mUIRoot3D)
        {
            UnityEngine.Object.Destroy(mUIRoot3D);
        }

        if (null != modelObj)
        {
            UnityEngine.Object.Destroy(modelObj);
        }
        if (null != selectObj)
        {
            UnityEngine.Object.Destroy(selectObj);
        }
        if (!isFromNewcall)
        {

            if (null != fxEquipOnce)
            {
                UnityEngine.Object.Destroy(fxEquipOnce);
            }
            if (null != fxEquipTenTimes)
            {
                UnityEngine.Object.Destroy(fxEquipTenTimes);
            }

            if (null != fxCardOnce)
            {
                UnityEngine.Object.Destroy(fxCardOnce);
            }
            if (null != fxCardTenTimes)
            {
                UnityEngine.Object.Destroy(fxCardTenTimes);
            }
            fxCardOnce = null;
            fxCardTenTimes = null;
            fxEquipOnce = null;
            fxEquipTenTimes = null;
        }


        mUIRoot3D = null;
        uiAnimator3D = null;
        modelObj = null;

        pivot = null;
        selectObj = null;

        if (mTip)
        {
            UnityEngine.GameObject.Destroy(mTip.gameObject);
            mTip = null;
        }

        // Clearing isSetCard lets a later SetReward draw show the recall button again.
        isSetCard = false;
    }

    public override void OnUpdate()
    {
    }

    /// <summary>
    /// Runs once per finished icon fly-in. When the count reaches the number of details, the
    /// confirm button and draw tip appear and the state becomes Over. Arena mode then shows the ok
    /// and retry buttons. Otherwise, unless the scene was opened through SetCard, recall is shown
    /// and a new draw list is requested. Recall is hidden again unless both draw-card guide groups
    /// are finished.
    /// </summary>
    private void AnimationOverSer(int index)
    {
        AnimationOverCount++;
        if (mRewardDetailList.Count == AnimationOverCount)
        {

            ui.btn_yes.gameObject.SetActive(true);
            ui.label_draw_tip.text = drawTip;




            mState = RewardState.Over;
            if (isFromArenaMatching)
            {
                label_help_tip.gameObject.SetActive(false);
                btnok.SetActive(true);
                btnretry.SetActive(true);
                ui.btn_recall.gameObject.SetActive(false);
            }
            else if (!isSetCard)
            {
                ui.btn_recall.gameObject.SetActive(true);
                if(!GuideManager.Share.IsGroupFinish(GuideType.Guide_2ndChuangGuan_GoDrawCard))
                {
                    ui.btn_recall.gameObject.SetActive(false);
                }
                if(!GuideManager.Share.IsGroupFinish(GuideType.Guide_drawcard_back2main))
                {
                    ui.btn_recall.gameObject.SetActive(false);
                }
                Debug.Log("AnimationOverSer");
                Card2pb.getDrawListRequest request = new Card2pb.getDrawListRequest();
                request.old = false;
                // The response handler rebuilds the tab tables, updates the price labels for the
                // current tab, and hands the response to StateDrawCard.
                WWWRequestHelper.SendRequest2<Card2pb.getDrawListRequest, Card2pb.getDrawListResponse>(WWWURL.getNewDrawList, request, delegate(Card2pb.getDrawListResponse response) 
                {
                    ParseDrawListResponse(response);
                    SetNextPrice();
                    StateDrawCard.share.DrawListResponse = response;
                }
                , true, true, 100f);
            }
        }
    }

    /// <summary>
    /// Maps tab position to drop id, in the order each drop id first appears in the response.
    /// </summary>
    private Dictionary<int, int> responseDropIdTable = new Dictionary<int, int>();
    /// <summary>
    /// Maps drop id to the DrawCardTabInfo that gathers every draw entry with that id.
    /// </summary>
    private Dictionary<int, DrawCardTabInfo> responseDropTabTable = new Dictionary<int, DrawCardTabInfo>();

    /// <summary>
    /// Groups the response's draw entries into tabs by drop_id. Example: drop ids [2, 5, 2, 3] give
    /// tabs {0:2, 1:5, 2:3}, and the tab for 2 holds two entries. While the guided draw is on, only
    /// the hero, equipment and gold drop ids (1, 2, 3) are kept, so the same input gives {0:2,
    /// 1:3}.
    /// </summary>
    private void ParseDrawListResponse(Card2pb.getDrawListResponse response)
    {
        int index = 0;      // 当前页面下角索引
        responseDropIdTable.Clear();
        responseDropTabTable.Clear();

        for (int i = 0; i < response.DrawList.Count; ++i)
        {
            if (GameRuntimeData.IsEnabledGuideDrawCard())
            {
                switch (response.DrawList[i].drop_id)
                {
                    case DROP_ID_HERO:
                    case DROP_ID_EQUIPMENT:
                    case DROP_ID_GOLD:
                        break;
                    default:
                        continue;
                }
            }

            if (responseDropTabTable.ContainsKey(response.DrawList[i].drop_id))
            {
                DrawCardTabInfo info = responseDropTabTable[response.DrawList[i].drop_id];
                info.AddDrawList(response.DrawList[i]);
            }
            else
            {
                DrawCardTabInfo info = new DrawCardTabInfo();
                info.AddDrawList(response.DrawList[i]);
                responseDropTabTable.Add(response.DrawList[i].drop_id, info);
                responseDropIdTable.Add(index, response.DrawList[i].drop_id);
                index++;
            }
        }
    }

    /// <summary>
    /// 计算下一把抽卡的价格信息
    /// </summary>
    private void SetNextPrice()
    {
        // Finds the tab info for DrawCardTabHero's current tab index. An unknown index returns and
        // leaves the labels as they were. Otherwise the price label is shown and the free label
        // hidden, and pricing is chosen by whether the tab takes tickets only, for the current
        // draw count.
        DrawCardTabInfo info = null;
        if (null != responseDropIdTable && responseDropIdTable.ContainsKey(DrawCardTabHero.currentTabIndex))
        {
            int dropid = responseDropIdTable[DrawCardTabHero.currentTabIndex];
            info = responseDropTabTable[dropid];
        }
        else
        {
            return;
        }

        ui.label_stone_price_one.gameObject.SetActive(true);
        ui.label_free_price_one.gameObject.SetActive(false);  
        if (info.IsTicketOnly())
        {
            _UpdatePriceForTickeyOnly(info, DrawCardTabHero.drawcardcount);
        }
        else
        {
            _UpdatePriceForDefault(info, DrawCardTabHero.drawcardcount);
        }
    }

    /// <summary>
    /// Only draw counts of 1 and 10 change the labels. A free draw for that count swaps in the free
    /// label and hides the ticket texture. Otherwise the label shows owned/needed tickets, green
    /// and white once the player has enough. Example: 12 tickets against a ten-draw price of 10
    /// shows "[00ff00]12/[ffffff]10", while 5 tickets shows plain "5/10".
    /// </summary>
    private void _UpdatePriceForTickeyOnly(DrawCardTabInfo info, int curcount)
    {
        bool isHasFreeOne = info.IsFreeOne();
        bool isHasFreeTen = info.IsFreeTen();
        int ticketCount = info.GetTicketCount();
        int ticketOnePrice = info.GetTicketOnePrice();
        int ticketAnyPrice = info.GetTicketAnyPrice();

        LoadCurrentTicketImageOne(info);
        SetVisibleByPriceOneSprite(info, false);

        if (isHasFreeOne && curcount == 1)
        {
            ChangeFreeDrawLabel(ui.label_stone_price_one, ui.label_free_price_one);
            SetVisibleByPriceOneTicket(false);
        }
        if (isHasFreeTen && curcount == 10)
        {
            ChangeFreeDrawLabel(ui.label_stone_price_one, ui.label_free_price_one);
            SetVisibleByPriceOneTicket(false);
        }
        // Having enough tickets for a ten-draw also covers a single draw, so both counts get the
        // green and white form here.
        if (ticketCount >= ticketAnyPrice)
        {
            if (!isHasFreeOne && curcount == 1)
            {
                ui.label_stone_price_one.text = "[00ff00]" + ticketCount + "/[ffffff]" + ticketOnePrice;                
            }
            if (!isHasFreeTen && curcount == 10)
            {
                ui.label_stone_price_one.text = "[00ff00]" + ticketCount + "/[ffffff]" + ticketAnyPrice;               
            }
        }
        else if (ticketCount >= ticketOnePrice)
        {
            if (!isHasFreeOne && curcount == 1)
            {
                ui.label_stone_price_one.text = "[00ff00]" + ticketCount + "/[ffffff]" + ticketOnePrice;
            }
            if (!isHasFreeTen && curcount == 10)
            {
                ui.label_stone_price_one.text = ticketCount + "/" + ticketAnyPrice;
            }
        }
        else
        {
            if (!isHasFreeOne && curcount == 1)
            {
                ui.label_stone_price_one.text = ticketCount + "/" + ticketOnePrice;
            }
            if (!isHasFreeTen && curcount == 10)
            {
                ui.label_stone_price_one.text = ticketCount + "/" + ticketAnyPrice;
            }
        }
    }

    /// <summary>
    /// Tries ticket pricing first and falls back to diamond or gold pricing. Ticket branches apply
    /// only when that ticket price is above 0, so a zero ticket price never counts as affordable.
    /// Owning enough tickets for one draw but not ten shows tickets for a single draw and currency
    /// for a ten-draw.
    /// </summary>
    private void _UpdatePriceForDefault(DrawCardTabInfo info, int curcount)
    {
        bool isHasFreeOne = info.IsFreeOne();
        bool isHasFreeTen = info.IsFreeTen();
        int ticketCount = info.GetTicketCount();
        int ticketOnePrice = info.GetTicketOnePrice();
        int ticketAnyPrice = info.GetTicketAnyPrice();
        int PriceOne = info.GetPriceOne();
        int PriceAny = info.GetPriceAny();
        int CountAny = info.GetCountAny();
        DrawCardTabInfo.PriceType priceType = info.GetPriceType();
        string realMoneyPriceString = info.GetRealMoneyPriceString();

        SetVisibleByPriceOneTicket(false);
        SetVisibleByPriceOneSprite(info, false);

        if (isHasFreeOne && curcount == 1)
        {
            ChangeFreeDrawLabel(ui.label_stone_price_one, ui.label_free_price_one);
        }
        if (isHasFreeTen && curcount == 10)
        {
            ChangeFreeDrawLabel(ui.label_stone_price_one, ui.label_free_price_one);
        }
        if (ticketCount >= ticketAnyPrice && ticketAnyPrice > 0)
        {
            if (!isHasFreeOne && curcount == 1)
            {
                ui.label_stone_price_one.text = "[00ff00]" + ticketCount + "/[ffffff]" + ticketOnePrice;
                LoadCurrentTicketImageOne(info);
            }
            if (!isHasFreeTen && curcount == 10)
            {
                ui.label_stone_price_one.text = "[00ff00]" + ticketCount + "/[ffffff]" + ticketAnyPrice;
                LoadCurrentTicketImageOne(info);
            }
        }
        else if (ticketCount >= ticketOnePrice && ticketOnePrice > 0)
        {
            if (!isHasFreeOne && curcount == 1)
            {
                ui.label_stone_price_one.text = "[00ff00]" + ticketCount + "/[ffffff]" + ticketOnePrice;
                LoadCurrentTicketImageOne(info);
            }
            if (!isHasFreeTen && curcount == 10)
            {
                SetVisibleByPriceOneSprite(info, true);
                if (priceType == DrawCardTabInfo.PriceType.Gold)
                {
                    ui.pgo_price1.SetActive(false);
                    ui.pgo_price2.SetActive(true);

                    ui.label_stone_price_one.text = PriceAny.ToString();
                }
                else
                {
                    // For non-gold prices the ten-draw discount depends on CountAny. At 0 it uses
                    // salepercent1 and at 1 salepercent2, showing the full and discounted prices
                    // on pgo_price1. At 2 or more the full price is shown on pgo_price2. The cast
                    // truncates: a PriceAny of 2799 at 0.9 gives 2519.1, shown as 2519.
                    if (CountAny < 2)
                    {
                        ui.pgo_price1.SetActive(true);
                        ui.pgo_price2.SetActive(false);
                        if (CountAny == 0)
                        {
                            int price1 = (int)(PriceAny * DrawCardTabBase.salepercent1);
                            ui.label_stone_price_one01.text = PriceAny.ToString();
                            ui.label_stone_price_one1.text = price1.ToString();

                            ui.label_stone_any_percent.text = MLString.drawcardanypercent1;
                        }
                        else if (CountAny == 1)
                        {
                            int price1 = (int)(PriceAny * DrawCardTabBase.salepercent2);
                            ui.label_stone_price_one01.text = PriceAny.ToString();
                            ui.label_stone_price_one1.text = price1.ToString();
                            ui.label_stone_any_percent.text = MLString.drawcardanypercent2;
                        }
                    }
                    else
                    {
                        ui.pgo_price1.SetActive(false);
                        ui.pgo_price2.SetActive(true);

                        ui.label_stone_price_one.text = PriceAny.ToString();
                    }

                }
            }
        }
        else    // 钻石抽卡
        {
            if (!isHasFreeOne && curcount == 1)
            {
                ui.label_stone_price_one.text = PriceOne.ToString();
                SetVisibleByPriceOneSprite(info, true);
            }
            if (!isHasFreeTen && curcount == 10)
            {
                SetVisibleByPriceOneSprite(info, true);
                // A non-empty real-money price string replaces all diamond and gold pricing for
                // the ten-draw.
                if (string.IsNullOrEmpty(realMoneyPriceString))
                {
                    if (priceType == DrawCardTabInfo.PriceType.Gold)
                    {
                        ui.pgo_price1.SetActive(false);
                        ui.pgo_price2.SetActive(true);

                        ui.label_stone_price_one.text = PriceAny.ToString();
                    }
                    else
                    {

                        if (CountAny < 2)
                        {
                            ui.pgo_price1.SetActive(true);
                            ui.pgo_price2.SetActive(false);
                            if (CountAny == 0)
                            {
                                int price1 = (int)(PriceAny * DrawCardTabBase.salepercent1);
                                ui.label_stone_price_one01.text = PriceAny.ToString();
                                ui.label_stone_price_one1.text = price1.ToString();

                                ui.label_stone_any_percent.text = MLString.drawcardanypercent1;
                            }
                            else if (CountAny == 1)
                            {
                                int price1 = (int)(PriceAny * DrawCardTabBase.salepercent2);
                                ui.label_stone_price_one01.text = PriceAny.ToString();
                                ui.label_stone_price_one1.text = price1.ToString();
                                ui.label_stone_any_percent.text = MLString.drawcardanypercent2;
                            }
                        }
                        else
                        {
                            ui.pgo_price1.SetActive(false);
                            ui.pgo_price2.SetActive(true);

                            ui.label_stone_price_one.text = PriceAny.ToString();
                        }

                    }
                }
                else
                {
                    ui.label_stone_price_one.text = realMoneyPriceString;
                }
            }
        }
    }

    /// <summary>
    /// Loads the ticket item's texture into the single-price slot, shows it, and hides the currency
    /// sprites.
    /// </summary>
    protected void LoadCurrentTicketImageOne(DrawCardTabInfo info)
    {
        long itemId = info.GetTicketItemId();
        LoadTicketImage(ui.texture_ticket_one, itemId);
        ui.texture_ticket_one.gameObject.SetActive(true);
        SetVisibleByPriceOneSprite(info, false);
    }

    /// <summary>
    /// Uses a temporary RewardInfo only to turn the item id into its ImageName, which then picks
    /// the texture to load.
    /// </summary>
    public static void LoadTicketImage(UITexture tex, long itemId)
    {
        RewardInfo ri = new RewardInfo();
        ri.SetData(RewardType.Item, itemId);
        tex.mainTexture = ResManager.LoadTexture(ri.ImageName);
    }

    /// <summary>
    /// With _visible false both currency sprites are hidden. Otherwise DiamondFree and DiamondReal
    /// show the diamond sprite and Gold shows the money sprite. The real-diamond label follows
    /// IsPriceDiamondReal no matter what _visible is. Null widgets are skipped.
    /// </summary>
    public void SetVisibleByPriceOneSprite(DrawCardTabInfo info, bool _visible)
    {
        bool visibleDiamond = false;
        bool visibleCoupon = false;
        if (_visible)
        {
            switch (info.GetPriceType())
            {
                case DrawCardTabInfo.PriceType.DiamondFree:
                case DrawCardTabInfo.PriceType.DiamondReal:
                    visibleDiamond = true;
                    break;
                case DrawCardTabInfo.PriceType.Gold:
                    visibleCoupon = true;
                    break;
            }
        }

        if (null != ui.sprite_diamond_one)
        {
            ui.sprite_diamond_one.gameObject.SetActive(visibleDiamond);
        }
        if (null != ui.label_diamond_real_one)
        {
            ui.label_diamond_real_one.gameObject.SetActive(info.IsPriceDiamondReal());
        }
        if (null != ui.sprite_money_one)
        {
            ui.sprite_money_one.gameObject.SetActive(visibleCoupon);
        }
    }

    //免费抽卡
    private void ChangeFreeDrawLabel(UILabel fromLabel, UILabel toLabel)
    {
        // Hides the price label and shows the free label with its localized text; nothing happens
        // if either label is null.
        if (null != fromLabel && null != toLabel)
        {
            fromLabel.gameObject.SetActive(false);
            toLabel.gameObject.SetActive(true);
            toLabel.text = MLString.Text_00ff00MianFei;
        }
    }

    /// <summary>
    /// Shows or hides the ticket texture beside the single price, when that widget exists.
    /// </summary>
    public void SetVisibleByPriceOneTicket(bool _visible)
    {
        if (null != ui.texture_ticket_one)
        {
            ui.texture_ticket_one.gameObject.SetActive(_visible);
        }
    }

    /// <summary>
    /// The local mUIRoot3D hides the field of the same name and points to the shared 3D root, not
    /// the instantiated prefab. The effect objects are looked up by name under that root, only
    /// outside newcall, and start hidden.
    /// </summary>
    private GameObject CreateGetCardFx()
    {
        GameObject mUIRoot3D = StateManager.share.ngui_3d_root;

        if (!isFromNewcall)
        {
            fxEquipOnce = GenericHelper.FindChildByName(mUIRoot3D, "fx_get_card_once", true);
            fxEquipOnce.SetActive(false);

            fxEquipTenTimes = GenericHelper.FindChildByName(mUIRoot3D, "fx_get_card_10times", true);
            fxEquipTenTimes.SetActive(false);

            fxCardOnce = GenericHelper.FindChildByName(mUIRoot3D, "fx_get_card_once", true);
            fxCardOnce.SetActive(false);

            fxCardTenTimes = GenericHelper.FindChildByName(mUIRoot3D, "fx_get_card_10times", true);
            fxCardTenTimes.SetActive(false);
        }
        return mUIRoot3D;
    }

    /// <summary>
    /// Has two roles. When Over, it leaves the scene, except in arena mode where ok and retry take
    /// over. Before that, it ends the current hero view by destroying its model and setting
    /// IsSkipHeroBg, which the reveal loop polls.
    /// </summary>
    void OnFullScreenBtnSel(GameObject go)
    {
        if (mState == RewardState.Over)
        {
            if (isFromArenaMatching)
            {
                return;
            }
            else
            {
                StopAllCoroutines();
                stateParent.RollbackState();
            }

        }
        else
        {
            if (null != mHeroImage)
            {
                mHeroImage.DestroyModel();
            }
            stepSkipB = true;
            UserInputB = true;
            IsSkipHeroBg = true;
        }
    }

    /// <summary>
    /// Turns the 2D root's "Main Camera" and "Camera" children on or off; a name that is not found
    /// is skipped.
    /// </summary>
    void SetCameraActive(bool isActive)
    {
        GameObject mcamera = GenericHelper.FindChildByName(mUIRoot, "Main Camera", false);
        if (mcamera != null)
        {
            Camera camera = mcamera.GetComponent<Camera>();
            camera.enabled = isActive;
        }

        mcamera = GenericHelper.FindChildByName(mUIRoot, "Camera", false);
        if (mcamera != null)
        {
            Camera camera = mcamera.GetComponent<Camera>();
            camera.enabled = isActive;
        }
    }

    /// <summary>
    /// Skip all: SkipStateB stays set, so every later entry is placed without a hero view, and
    /// IsSkipHeroBg also ends the hero view already on screen.
    /// </summary>
    void OnSkipBtnSel(GameObject go)
    {
        SkipStateB = true;
        IsSkipHeroBg = true;
    }

    /// <summary>
    /// Speeds the animator up 100 times, but only while it is still in the intro clip, so the
    /// reveal loop's wait ends almost at once.
    /// </summary>
    void OnBtnSkipAni(GameObject go)
    {
        if (uiAnimator3D != null)
        {
            if (uiAnimator3D.GetCurrentAnimatorStateInfo(0).IsName(uiAnimator3DName))
            {
                uiAnimator3D.speed = 100f;
            }
        }
    }

    /// <summary>
    /// Flags DrawCardTabHero.ToRecall, stops the reveal and rolls back to the previous state.
    /// </summary>
    void OnBtnRecall(GameObject go)
    {
        DrawCardTabHero.ToRecall = true;
        StopAllCoroutines();
        stateParent.RollbackState();
    }

    /// <summary>
    /// One tip, created on the first press and reused after that; OnLeave destroys it.
    /// </summary>
    protected CommonTip mTip = null;
    public void ShowTip(RewardInfo rewardInfo)
    {
        if (null == rewardInfo)
        {
            return;
        }

        if (null == mTip)
        {
            mTip = CommonTip.Create();
        }

        mTip.gameObject.SetActive(true);
        mTip.UpdateUI(rewardInfo);
    }

    public void HideTip()
    {
        if (null != mTip)
        {
            mTip.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// The back key acts like a confirm tap: it skips the current hero view, or leaves once the
    /// state is Over.
    /// </summary>
    public override void OnBackKey(System.Action leftAction = null, System.Action rightAction = null)
    {
        OnFullScreenBtnSel(null);
    }

    /// <summary>
    /// Order matters. share is set first so icon presses can find this state. CreateUI must come
    /// before InitUI because InitUI reads ui. Init comes last because it starts the reveal over the
    /// prepared UI.
    /// </summary>
    public override void OnEnter()
    {
        mShare = this;
        CreateUI();
        InitUI();
        Init();
    }
    /// <summary>
    /// Creates the 2D root from its prefab and takes the widget holder component from it; every ui
    /// access depends on this.
    /// </summary>
    protected void CreateUI()
    {
        CreateUIRoot("ui_new/ui_scene_get_card");
        ui = uiroot.GetComponent<ui_scene_get_card>();
    }

    protected ui_scene_get_card ui = null;

    /// <summary>
    /// Drop ids kept while the guided draw is on; ParseDrawListResponse drops every other id.
    /// </summary>
    private const int DROP_ID_HERO = 1;
    private const int DROP_ID_EQUIPMENT = 2;
    private const int DROP_ID_GOLD = 3;
}
