/*
 * Runs a one-time choice between cards 6003 and 2003, shows the chosen card, then hands off to the
 * prologue. OnEnter builds the UI, fills both card panels, starts the model coroutines and keeps
 * the panel hidden for 1.5 seconds. OnUpdate drives Status: Enter turns into Main on the first
 * tick. A button press in Main stores the choice in the static Result and card_id and starts
 * CreateShowGetCard, which builds a 3D card display and sets ShowCard. A mouse release ends that
 * wait, and the next tick in ReturnProrogue calls ToPrologue once and parks in End.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Card2pb;
using DG.Tweening;

public class StateSelectLawChaos : SceneState 
{
    #region StateSelectLawChaos Data

    /// <summary>
    /// Status only moves forward through Enter, Main, ShowCard, ReturnProrogue and End; only Init
    /// sets it back to Enter.
    /// </summary>
    public enum Status
    {
        Enter,
        Main,
        ShowCard,
        ReturnProrogue,
        End,
    }

    public enum ResultType
    {
        Chaos = -1,
        None = 0,
        Law = 1,
    }
    #endregion

    #region StateSelectLawChaos interface

    // ui resources common to each state
    protected static StateSelectLawChaos mShare = null;
    protected ui_scene_select_law_chaos ui;

    /// <summary>
    /// Result and card_id are static, so they keep the choice after this state is left and can be
    /// read through the class; Init resets Result to None but leaves card_id as it was.
    /// </summary>
    public static ResultType Result = ResultType.None;

    private Status status = Status.Enter;

    public static int card_id = 0;

    /// <summary>
    /// Set by OnUpdate on a mouse release during ShowCard; CreateShowGetCard polls it each frame.
    /// </summary>
    public bool isShowEnd = false;
    #endregion

    private GameObject mUIRoot3D;

    private GameObject modelObj;

    private UILabel label_name;
    private UILabel label_type;
    private UILabel label_growth;

    private HeroImage mHeroImage;
    private HeroImage mHeroImage1;
    private HeroImage mHeroImage2;

    private GameObject pgo_pivot3d_1;
    private GameObject pgo_pivot3d_2;

    TStateLawChaosNotice mNotice;

    private GameObject pgo_rank_c;
    private GameObject pgo_rank_b;
    private GameObject pgo_rank_a;
    private GameObject pgo_rank_s;
    private GameObject pgo_rank_splus;
    private GameObject pgo_rank_ss;

    #region StateSelectLawChaos Function
    public StateSelectLawChaos()
    {
    }

    public override void OnUpdate()
    {
        // The Enter step lasts exactly one tick, so button presses are ignored until the first
        // update after OnEnter.
        if (status == Status.Enter)
        {
            status = Status.Main;
        }
        else if (status == Status.Main)
        {
            if (mNotice != null)
            {
                mNotice.OnUpdate();
            }
        }
        else if (status == Status.ShowCard)
        {
            // Any left-button release while the card is shown ends the display.
            if (Input.GetMouseButtonUp(0))
            {
                isShowEnd = true;
            }

            if (mNotice != null)
            {
                mNotice.OnUpdate();
            }
        }
        else if (status == Status.ReturnProrogue)
        {
            // Status moves to End straight away, so ToPrologue is called only once.
            StateManager.share.ToPrologue(StatePrologue.InitialStatus.Part_C);
            status = Status.End;
        }
    }

    public override void OnEnter()
    {
        mShare = this;
        CreateUI();
        Init();
    }

    /// <summary>
    /// Coroutines are stopped before the 3D root is destroyed, so a running CreateShowGetCard or
    /// CreateImage cannot reach it afterwards.
    /// </summary>
    public override void OnLeave()
    {
        StopAllCoroutines();
        base.OnLeave();

        Object.Destroy(mUIRoot3D);
        mUIRoot3D = null;

        mNotice.OnLeave();
    }

    void Init()
    {
        status = Status.Enter;
        Result = ResultType.None;

        GenericHelper.NGUIOnClickSound(ui.btn_law.gameObject, OnBtnLaw);
        GenericHelper.NGUIOnClickSound(ui.btn_chaos.gameObject, OnBtnChaos);

        ui.gameObject.SetActive(false);

        // Both panels read their card straight from GameInfoDatabase, and each rank check turns on
        // its own marker; note that IsSS drives the splus marker and IsSSS drives the ss marker.
        Card2pb.Card card = GameInfoDatabase.info.card.Find(item => item.id == 6003);
        ui.label_angel_name.text = card.name();
        ui.pgo_rank_a_1.SetActive(card.IsA());
        ui.pgo_rank_b_1.SetActive(card.IsB());
        ui.pgo_rank_c_1.SetActive(card.IsC());
        ui.pgo_rank_s_1.SetActive(card.IsS());
        ui.pgo_rank_splus_1.SetActive(card.IsSS());
        ui.pgo_rank_ss_1.SetActive(card.IsSSS());
        // The job icon sprite name is built from the vocation id, so vocation 3 gives "job_3".
        ui.sprite_icon1.spriteName = "job_" + card.vocation_id;

        Card2pb.Card card1 = GameInfoDatabase.info.card.Find(item => item.id == 2003);
        ui.label_evil_name.text = card1.name();
        ui.pgo_rank_a.SetActive(card1.IsA());
        ui.pgo_rank_b.SetActive(card1.IsB());
        ui.pgo_rank_c.SetActive(card1.IsC());
        ui.pgo_rank_s.SetActive(card1.IsS());
        ui.pgo_rank_splus.SetActive(card1.IsSS());
        ui.pgo_rank_ss.SetActive(card1.IsSSS());
        ui.sprite_icon.spriteName = "job_" + card1.vocation_id;

        ui.label_angel_type.text = MLString.LawChaosAngleType;
        ui.label_evil_type.text = MLString.LawChaosEvilType;
        ui.label_angel_select.text = MLString.LawChaosSelect;
        ui.label_evil_select.text = MLString.LawChaosSelect;
        ui.label_lawchaos_des.text = MLString.LawChaosDes;

        StartCoroutine(DialogManager.share.judge_effect());

        StartCoroutine(InitProcess());

        // The pivots are found here, before CreateImage runs, because each CreateImage first waits
        // for end of frame and then reads these fields.
        pgo_pivot3d_1 = GenericHelper.FindChildByName(ui.gameObject, "pgo_pivot3d_1");
        pgo_pivot3d_2 = GenericHelper.FindChildByName(ui.gameObject, "pgo_pivot3d_2");

        mNotice = TStateLawChaosNotice.Create(this, null, null);

        StartCoroutine(CreateImage(1, 6003));
        StartCoroutine(CreateImage(2, 2003));
    }

    IEnumerator InitProcess()
    {
        yield return new WaitForSeconds(1.5f);

        ui.gameObject.SetActive(true);
    }

    /// <summary>
    /// Only the first press counts: it needs Main status and an unset Result, and setting Result
    /// blocks both buttons afterwards.
    /// </summary>
    void OnBtnLaw(GameObject go)
    {
        if (status != Status.Main)
            return;

        if (Result != ResultType.None)
            return;

        Result = ResultType.Law;

        card_id = 6003;
        StartCoroutine(CreateShowGetCard());
    }

    /// <summary>
    /// Mirrors OnBtnLaw, with Result set to Chaos and card 2003.
    /// </summary>
    void OnBtnChaos(GameObject go)
    {
        if (status != Status.Main)
            return;

        if (Result != ResultType.None)
            return;

        Result = ResultType.Chaos;

        card_id = 2003;
        StartCoroutine(CreateShowGetCard());
    }

    IEnumerator CreateShowGetCard()
    {
        // The model bundle is requested and IsAllLoad is polled each fixed update, so the panel
        // stays visible until every pending load finishes.
        Card2pb.Card card = GameInfoDatabase.FindCard(card_id);
        AssetBundleManager.Get().Load(card.model, null);
        while (!AssetBundleManager.Get().IsAllLoad())
        {
            yield return new WaitForFixedUpdate();
        }

        ui.gameObject.SetActive(false);

        string path = "prefabs/tutorial_get_card";
        GameObject prefab = ResManager.LoadNGUIRes(path);
        mUIRoot3D = NGUITools.AddChild(StateManager.share.ngui_3d_root, prefab);
        mUIRoot3D.transform.position = new Vector3(500, 0, 0);
        SoundPlayer2D.SetSoundVolume(mUIRoot3D);

        // All three labels start hidden, and CreateModel then shows only the name.
        label_name = GenericHelper.FindChildByName(mUIRoot3D, "Label_Name", true).GetComponent<UILabel>();
        label_type = GenericHelper.FindChildByName(mUIRoot3D, "Label_Type", true).GetComponent<UILabel>();
        label_growth = GenericHelper.FindChildByName(mUIRoot3D, "label_growth", true).GetComponent<UILabel>();
        label_name.gameObject.SetActive(false);
        label_type.gameObject.SetActive(false);
        label_growth.gameObject.SetActive(false);

        GameObject pivotinui3d = GenericHelper.FindChildByName(mUIRoot3D, "pgo_Pivot", true);
        // Reuses a HeroImage already on the pivot and adds one only when it is missing.
        mHeroImage = pivotinui3d.GetComponent<HeroImage>();
        if (mHeroImage == null)
        {
            mHeroImage = pivotinui3d.AddComponent<HeroImage>();
        }

        CreateModel(card, pivotinui3d);

        SoundPlayer2D.share.PlayEffect("sst013");

        // isShowEnd is reset after status becomes ShowCard; the loop below then waits until
        // OnUpdate sees a mouse release.
        status = Status.ShowCard;
        isShowEnd = false;

        while (isShowEnd == false)
        {
            yield return new WaitForEndOfFrame();
        }

        // ReturnProrogue is picked up by the next OnUpdate, which leaves for the prologue.
        status = Status.ReturnProrogue;
    }

    /// <summary>
    /// Needs mUIRoot3D and mHeroImage, which CreateShowGetCard sets before calling it.
    /// </summary>
    private void CreateModel(Card2pb.Card card, GameObject pivot)
    {
        pgo_rank_a = GenericHelper.FindChildByName(mUIRoot3D, "pgo_rank_a", true);
        pgo_rank_b = GenericHelper.FindChildByName(mUIRoot3D, "pgo_rank_b", true);
        pgo_rank_c = GenericHelper.FindChildByName(mUIRoot3D, "pgo_rank_c", true);
        pgo_rank_s = GenericHelper.FindChildByName(mUIRoot3D, "pgo_rank_s", true);
        pgo_rank_splus = GenericHelper.FindChildByName(mUIRoot3D, "pgo_rank_splus", true);
        pgo_rank_ss = GenericHelper.FindChildByName(mUIRoot3D, "pgo_rank_ss", true);

        mHeroImage.type = HeroImage.Type.ANIMATION;
        mHeroImage.Init(pivot, card.model, true, 1f, "_home", true, 3005);
        label_name.gameObject.SetActive(true);
        label_type.gameObject.SetActive(false);
        label_growth.gameObject.SetActive(false);

        GameObject obj = GenericHelper.FindChildByName(mUIRoot3D, "StarObj", true);
        obj.SetActive(true);
        // All five empty stars are shown first, then the first grade of them are hidden; a grade
        // of 3 hides empties 0 to 2 and leaves 3 and 4 visible.
        for (int i = 0; i < 5; i++)
        {
            GameObject go = GenericHelper.FindChildByName(obj, "Sprite_Star_empty_" + i, true);
            go.SetActive(true);
        }
        for (int i = 0; i < card.grade; ++i)
        {
            GameObject go = GenericHelper.FindChildByName(obj, "Sprite_Star_empty_" + i, true);
            go.SetActive(false);
        }
        // label_type gets a text only for vocations 1 to 4, and the label is hidden on every path
        // either way.
        if (card.vocation_id == 1)
            this.label_type.text = MLString.Text00178;
        else if (card.vocation_id == 2)
            this.label_type.text = MLString.Text00179;
        else if (card.vocation_id == 3)
            this.label_type.text = MLString.Text00180;
        else if (card.vocation_id == 4)
            this.label_type.text = MLString.Text00184;
        else
            this.label_type.gameObject.SetActive(false);

        label_type.gameObject.SetActive(false);

        label_name.text = card.name();
        // The growth value is placed into the MLString.XiYouDu format string.
        label_growth.text = string.Format(MLString.XiYouDu, card.growth);

        pgo_rank_a.SetActive(card.IsA());
        pgo_rank_b.SetActive(card.IsB());
        pgo_rank_c.SetActive(card.IsC());
        pgo_rank_s.SetActive(card.IsS());
        pgo_rank_splus.SetActive(card.IsSS());
        pgo_rank_ss.SetActive(card.IsSSS());
    }

    /// <summary>
    /// Index 1 fills mHeroImage1 under pgo_pivot3d_1, and index 2 fills mHeroImage2 under
    /// pgo_pivot3d_2; each image is added as a new component on this object and shown one frame
    /// after Init.
    /// </summary>
    private IEnumerator CreateImage(int index, int cardid)
    {
        yield return new WaitForEndOfFrame();

        HeroImage tHeroImage = gameObject.AddComponent<HeroImage>();

        GameObject uigo = null;

        if (index == 1)
        {
            mHeroImage1 = tHeroImage;
            uigo = pgo_pivot3d_1;
        }
        else if (index == 2)
        {
            mHeroImage2 = tHeroImage;
            uigo = pgo_pivot3d_2;
        }

        Card2pb.Card card = GameInfoDatabase.FindCard(cardid);
        tHeroImage.type = HeroImage.Type.ANIMATION;
        tHeroImage.Init(uigo, card.model, true, 1f, "_home", true, 3005);

        yield return new WaitForEndOfFrame();
        tHeroImage.Show();
    }

    public static StateSelectLawChaos share
    {
        get 
        {
            return mShare;
        }
    }
    #endregion

    #region protected mathod

    /*
        Instantiate the ui.
     */
    protected void CreateUI()
    {
        CreateUIRoot("ui_new/ui_scene_select_law_chaos");

        ui = uiroot.GetComponent<ui_scene_select_law_chaos>();
    }
    #endregion
}
