/*
 * Runs the gem socket screen for the equipment that StateEquipNew currently has selected. Four
 * socket widgets mirror the jewel_1 to jewel_4 values, and selecting one sets the mode, which in
 * turn picks whether the main button inlays, drills or removes, or whether the upgrade panel
 * opens. Inlay, removal and drilling copy the four socket values into mlist, change the selected
 * entry and send the list as strings in an EquipInlayRequest. Upgrading collects chosen feed
 * jewels in UpgradeJewIdList, groups them into an id:count JSON object and sends a
 * JewelLevelUpRequset. While the upgrade panel is open, OnUpdate recomputes the previewed level
 * and exp bar every frame from OriginalExp, RealExpNum and AddEExp.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Card2pb;


/// <summary>
/// Lifecycle, back-key, help and title methods are overrides called by the owning state code;
/// ChangeState and AddChild switch a child state in and out beneath this one.
/// </summary>
public class StateEquipEnchase : StateEquipTab
{
    /// <summary>
    /// Chooses the effect ConfirmEnchance plays after a successful reply; DrillFx also skips the
    /// immediate panel rebuild there, because the Drill coroutine rebuilds later.
    /// </summary>
    private enum FxType
    {
        EnchanceFx = 1,
        RemoveFx = 2,
        DrillFx = 3,
        NoneFx = 0
    }

    private float timedelay;
    private int tempexp;
    /// <summary>
    /// Set to the exp of the last jewel returned through a minus handler; while it is zero, PlusOne
    /// returns its argument unchanged.
    /// </summary>
    private int currentAdd = 0;

    /// <summary>
    /// Re-read from StateEquipNew on every InitMainGemPanelUI call; its equip record supplies the
    /// site and strengthen values that CanInlay tests.
    /// </summary>
    private EquipData mEquipData;
    /// <summary>
    /// Socket state: each jewel_N is a jewel id or one of the values 0, -1 and -2 that InitGemSlot
    /// tells apart, and jewel_N_exp is the stored exp. It starts as an empty instance, so the
    /// reference check in InitMainGemPanelUI has something to compare on first entry.
    /// </summary>
    private Card2pb.UserEquip mUserEquipData = new Card2pb.UserEquip();
    /// <summary>
    /// The four socket components are re-fetched on each main panel rebuild; the rest of the class
    /// finds the selected socket by comparing references against these fields.
    /// </summary>
    private gemslot slot1;
    private gemslot slot2;
    private gemslot slot3;
    private gemslot slot4;
    /// <summary>
    /// Previewed level in the upgrade panel. It starts equal to CurrentJew and steps along the
    /// jewel ids as chosen exp changes. It is null while the panel is closed, which also turns off
    /// the preview block in OnUpdate.
    /// </summary>
    private Card2pb.EquipJewel CurrentUpgradeJew;
    /// <summary>
    /// Jewel picked in the inlay list; while it is null, InitJewListPanel picks the first entry of
    /// the sorted list.
    /// </summary>
    private Card2pb.EquipJewel CurrentEnchaceJew;
    /// <summary>
    /// Jewel in the selected socket; null when the selected socket is empty or being drilled.
    /// </summary>
    private Card2pb.EquipJewel CurrentJew = new Card2pb.EquipJewel();

    /// <summary>
    /// Selected socket. It is reset to null when the selected equipment changes, so
    /// InitMainGemPanelUI falls back to slot1.
    /// </summary>
    private gemslot currentslot;

    #region 镶嵌物相关

    /// <summary>
    /// These lists run in parallel: the components and GameObjects of the inlay bag list. Each
    /// rebuild destroys the objects and clears both lists.
    /// </summary>
    private  List<JewerlItem> Enchacejewlist = new List<JewerlItem>();
    private  List<GameObject> EnchacejewObjList = new List<GameObject>();

    #endregion

    #region 升级相关

    /// <summary>
    /// Parallel lists for the upgrade bag. GetCurrentJew and the auto-choose code search
    /// Upgradejewlist by object or by item id.
    /// </summary>
    private List<JewerlItem> Upgradejewlist = new List<JewerlItem>();
    private List<GameObject> UpgradejewObjlist = new List<GameObject>();

    #endregion

    /// <summary>
    /// String copy of mlist, built by InitStrlist and sent as request.jewel.
    /// </summary>
    private List<string> jewstrlist = new List<string>();

    private const float MoveDelay = 0.5f;

    /// <summary>
    /// Sprite names swapped onto the buttons; spritegreen marks the upgrade button as usable for a
    /// non-max jewel.
    /// </summary>
    private string spritegreen = "new_all_zr_ann1";
    private string spritegray = "new_all_zr_ann2";

    /// <summary>
    /// Holds one entry per chosen feed unit, so repeated ids act as counts: choosing item 3 twice
    /// and item 7 once gives [3, 3, 7].
    /// </summary>
    private List<int> UpgradeJewIdList = new List<int>();
    /// <summary>
    /// One entry per socket, in socket order. The entries are copied from jewel_1 to jewel_4, and
    /// the selected socket's entry is replaced before sending. InitMList fills it with four
    /// placeholders so that the indexed writes work.
    /// </summary>
    private List<int> mlist= new List<int>();
    /// <summary>
    /// Owned jewels with a positive count that CanInlay accepts for the current equipment;
    /// GotoEnchancePanel refills it.
    /// </summary>
    private List<Card2pb.UserJewel> validUserJewels = new List<Card2pb.UserJewel>();

    /// <summary>
    /// Change in chosen exp since the last frame. OnUpdate uses its sign to decide whether the
    /// preview may step up or down, then sets it back to 0.
    /// </summary>
    private int AddEExp;
    /// <summary>
    /// OriginalExp is the exp already stored on the selected socket; RealExpNum is the total exp of
    /// every feed unit chosen so far.
    /// </summary>
    private int OriginalExp = 0;
    private int RealExpNum = 0;
    /// <summary>
    /// Action behind btn_enchase for the selected socket; Remove is also the mode that shows the
    /// jewel info panel.
    /// </summary>
    private enum CurrentStateType
	{
		None,
		Enchase,
		Remove,
		Drill,
	};
	private CurrentStateType currentMode = CurrentStateType.None;

    /// <summary>
    /// Non-null while the buy dialog is open; OnBackKey will not close the drill panel underneath
    /// it.
    /// </summary>
    private CBuyItemBox mBuyBox;
    private JewerlItem CurrentJewerlItem;

    /// <summary>
    /// True from press to release; the hold-repeat coroutines loop while it stays true.
    /// </summary>
    private bool IsPress = false;

    /// <summary>
    /// Seconds before a held button starts repeating, then seconds between repeats.
    /// </summary>
    private float PressDelaySeconds = 0.5f;
    private float TimeDelay = 0.2f;


    /// <summary>
    /// (id, count) pairs that GetString builds from UpgradeJewIdList for the upgrade request.
    /// </summary>
    private List<UpgradeJewjsonItem> mjsonlist = new List<UpgradeJewjsonItem>();
    public struct UpgradeJewjsonItem
    {
        public int id;
        public int num;
        public UpgradeJewjsonItem(int id, int num)
        {
            this.id = id;
            this.num = num;
        }
    }
    /// <summary>
    /// Quality at which a jewel counts as maxed in the click, hold and auto-choose checks; other
    /// checks in this class compare quality with the literal 10 instead, so changing this field
    /// does not move every cap.
    /// </summary>
    private int MaxUpgradeJewLevel = 10;                  //强化镶嵌物上限

    /// <summary>
    /// When true, the auto button adds the planned jewels; when false, it takes the same plan back
    /// out.
    /// </summary>
    private bool IsAutoChoose = true;
    /// <summary>
    /// Plan built by CaculateExpByAutoChoose: each entry is a jewel and how many units of it to
    /// feed.
    /// </summary>
    private List<AutoChooseJewItem> listAutoChooseJew = new List<AutoChooseJewItem>();
    public struct AutoChooseJewItem
    {
        public Card2pb.EquipJewel jew;
        public int num;

        public AutoChooseJewItem(Card2pb.EquipJewel jew, int num)
        {
            this.jew = jew;
            this.num = num;
        }
    }
    /// <summary>
    /// True while a sub-panel or tip is shown; the close handlers and tip callbacks clear it.
    /// </summary>
    public bool isPopUp;
    public StateEquipEnchase()
    {
       
    }

    /// <summary>
    /// Instance that most recently entered, returned by share.
    /// </summary>
    protected static StateEquipEnchase mShare;
    /// <summary>
    /// Child state switched to while the inlay list is open; ToNull switches away from it.
    /// </summary>
    protected StateJewelSource mStateJewelSource;
    /// <summary>
    /// Set by CreateUI and cleared in OnLeave; nearly every method here dereferences it.
    /// </summary>
    protected ui_panel_equip_enchase_new ui;

    private void ToState()
    {
        
    }

    /// <summary>
    /// The order matters: CreateUI must assign ui before InitMainGemPanelUI reads it, and AddStates
    /// must create the child state before any inlay list opens.
    /// </summary>
    public override void OnEnter()
    {
        mShare = this;

        AddStates();
		CreateUI();

        InitMainGemPanelUI();


		GuideManager.Share.InitData(ui.btn_enchase.transform, GuideType.Guide_Inlay_ClickInlay);
    }

    public override void OnLeave()
    {
        // Clears the mode so the next entry starts in None until a socket is selected.
        currentMode = CurrentStateType.None;


        base.OnLeave();

        // Drops the panel reference after the base class leaves; anything that touches ui after
        // this needs CreateUI to run again.
        ui = null;
    }

    public override void OnUpdate()
    {
        // Forwards the frame to the active child state, if there is one.
        if(current)
        {
            current.OnUpdate();
        }


        #region UI更新相关
        // The preview runs only between InitUpgradePanel and the closing of the upgrade panel.
        if (CurrentUpgradeJew != null)
        {
            timedelay += Time.deltaTime;
            // With no feed units chosen, the auto button goes back to add mode.
            if (UpgradeJewIdList.Count == 0)
            {
                IsAutoChoose = true;
                ui.label_autochoose.text = IsAutoChoose ? MLString.TextAutoChoose : MLString.TextCancelAntoChoose;
            }
            // Steps up one level when the exp left after paying for the levels already passed
            // covers what the current preview level still needs. Example: OriginalExp 20, need_exp
            // 100, RealExpNum 90 gives 90 - 0 >= 80, so the preview moves up and the bar restarts
            // at 0. Only one level is taken per frame.
            if (AddEExp >= 0)
            {
                if (CurrentJew == CurrentUpgradeJew)
                {
                    if (RealExpNum - FindAlreadyUpgradeExp() >= CurrentUpgradeJew.need_exp - OriginalExp)
                    {
                        CurrentUpgradeJew = UpdateCurrentJewByLevel(1);
                        UpdateUpgradeUI();
                        ui.slider_upgradebar_exp.value = 0;
                    }
                }
                else
                {
                    if (RealExpNum - FindAlreadyUpgradeExp() >= CurrentUpgradeJew.need_exp - OriginalExp)
                    {
                        CurrentUpgradeJew = UpdateCurrentJewByLevel(1);
                        UpdateUpgradeUI();
                        ui.slider_upgradebar_exp.value = 0;
                    }
                }
            }
            // Steps back down when removals leave less than the passed levels cost. Continuing the
            // example: RealExpNum falls to 70, and 70 - 100 + 20 = -10 < 0, so the preview returns
            // to the original level with a full bar.
            if (AddEExp <= 0)
            {
                if (CurrentJew != CurrentUpgradeJew)
                {
                    if (RealExpNum - FindAlreadyUpgradeExp()+OriginalExp < 0)
                    {
                        CurrentUpgradeJew = UpdateCurrentJewByLevel(-1);

                        UpdateUpgradeUI();
                        ui.slider_upgradebar_exp.value = 1;
                    }
                }
            }
            // The label shows progress toward the preview level as have/need +added. Above the
            // original level, the exp spent on passed levels is subtracted first: with OriginalExp
            // 20, RealExpNum 90 and a first level of 100, the label reads 10/need +90.
            if (RealExpNum >= 0)
            {
                if (CurrentUpgradeJew == CurrentJew)
                {
                    ui.label_exp_upgrade.text = (RealExpNum + OriginalExp) + "/" + CurrentUpgradeJew.need_exp + " +" + RealExpNum;
                    ui.slider_upgradebar_exp.value = (float)(RealExpNum + OriginalExp) / CurrentUpgradeJew.need_exp;
                }
                else
                {
                   
                    int subtractexp = FindAlreadyUpgradeExp();
                    ui.label_exp_upgrade.text = (RealExpNum - subtractexp + OriginalExp) + "/" + CurrentUpgradeJew.need_exp + " +" + RealExpNum;
                    ui.slider_upgradebar_exp.value = (float)(RealExpNum - subtractexp + OriginalExp) / CurrentUpgradeJew.need_exp;
                }
                AddEExp = 0;
            }
            else 
            {
                if (CurrentUpgradeJew == CurrentJew)
                {
                    ui.label_exp_upgrade.text = OriginalExp + "/" + CurrentUpgradeJew.need_exp;
                    ui.slider_upgradebar_exp.value = (float)OriginalExp / CurrentUpgradeJew.need_exp;
                }
                else
                {
                    int subtractexp = FindAlreadyUpgradeExp();
                    ui.label_exp_upgrade.text = (OriginalExp - subtractexp) + "/" + CurrentUpgradeJew.need_exp;
                    ui.slider_upgradebar_exp.value = (float)(OriginalExp - subtractexp) / CurrentUpgradeJew.need_exp;
                }
                AddEExp = 0;
            }
            // A quality-10 preview overrides the label and the bar.
            if (CurrentUpgradeJew.quality == 10)
            {
                ui.label_exp_upgrade.text = "max";
                ui.slider_upgradebar_exp.value = 1;
            }

            // The green foreground is shown only while the preview is still at the socket's
            // current level.
            ui.sprite_foregroundgreen.gameObject.SetActive(CurrentJew == CurrentUpgradeJew);
        }
        #endregion
    }




    /// <summary>
    /// Rebuilds the main socket panel from the current equipment. It returns with no further UI
    /// update when there is no equipment or no user equipment record. It then redraws and binds the
    /// four sockets, resets the mode, picks a socket, and lets UpdateGemSlot set the real mode and
    /// CurrentJew.
    /// </summary>
    private void InitMainGemPanelUI(FxType fx = FxType.NoneFx)
    {
		ui.label_enchase.text = MLString.Textxiangqian;
        ui.label_combine.text = MLString.TextRongHe;

        //刷新数据
        CurrentJew = null;
        mEquipData = StateEquipNew.share.GetCurrentEquip();
        if (mEquipData == null) return;
        // A different equipment record drops the old selection, so the fallback below picks slot1.
        if (mUserEquipData != null && mUserEquipData != mEquipData.userequip)
        {
            currentslot = null;
        }
        mUserEquipData = mEquipData.userequip;
        if (mUserEquipData == null) return;

        InitMList();

        slot1 = ui.widget_gemslot_1.GetComponent<gemslot>();
        slot2 = ui.widget_gemslot_2.GetComponent<gemslot>();
        slot3 = ui.widget_gemslot_3.GetComponent<gemslot>();
        slot4 = ui.widget_gemslot_4.GetComponent<gemslot>();

        // The socket index lets InitGemSlot ask IsHoleUpdate about that socket alone when deciding
        // on the arrow.
        InitGemSlot(mUserEquipData.jewel_1, slot1, 1);
        InitGemSlot(mUserEquipData.jewel_2, slot2, 2);
        InitGemSlot(mUserEquipData.jewel_3, slot3, 3);
        InitGemSlot(mUserEquipData.jewel_4, slot4, 4);

        GenericHelper.NGUIOnClickSound(slot1.gameObject, OnBtnClickGemSlot);
        GenericHelper.NGUIOnClickSound(slot2.gameObject, OnBtnClickGemSlot);
        GenericHelper.NGUIOnClickSound(slot3.gameObject, OnBtnClickGemSlot);
        GenericHelper.NGUIOnClickSound(slot4.gameObject, OnBtnClickGemSlot);


		currentMode = CurrentStateType.None;
        ui.label_nonemodeldesc.text = MLString.TextPleaseEnchaseJew;

        // Equipment color 2 gets a different hint in the empty-mode panel.
        Card2pb.Equip equip = GameInfoDatabase.FindEquip(mUserEquipData.equip_id);
        if (equip != null && equip.color == 2)//白色装备
        {
            ui.label_nonemodeldesc.text = MLString.TextOnlyBlueCanEnchance;
        }
        UpdateModeUI();

        ui.sprite_gem_2.gameObject.SetActive(true);
        GenericHelper.NGUIOnClickSound(ui.btn_enchase.gameObject, GotoDifferentPanel);

        GenericHelper.NGUIOnClickSound(ui.btn_upgrade.gameObject, GotoUpgradePanel);
        // Both buttons start grey; UpdateUIByClickGemSlot recolors them for the chosen socket.
        ui.btn_enchase.GetComponent<UISprite>().spriteName = spritegray;
        ui.btn_upgrade.GetComponent<UISprite>().spriteName = spritegray;

		ui.label_enchase.text = MLString.Textxiangqian;
		ui.label_combine.text = MLString.TextRongHe;

        ui.pgo_drill_panel.gameObject.SetActive(false);
        ui.label_enchance_enchance.text = MLString.Textxiangqian;

        //自动选中
        //新手引导选中装备
        if (GuideManager.Share.GetCurrentGuide() == GuideType.Guide_Inlay_ClickEquip)
        {
            // During the tutorial, the first socket equal to NoJewel is chosen, in the order 1 to
            // 4.
            if (mUserEquipData.jewel_1 == (int)JewelType.NoJewel)
            {
                currentslot = slot1;
            }
            else if (mUserEquipData.jewel_2 == (int)JewelType.NoJewel)
            {
                currentslot = slot2;
            }
            else if (mUserEquipData.jewel_3 == (int)JewelType.NoJewel)
            {
                currentslot = slot3;
            }
            else if (mUserEquipData.jewel_4 == (int)JewelType.NoJewel)
            {
                currentslot = slot4;
            }
            else
            {  //新手指引中，所有孔都没开
                // No empty socket, so the tutorial group is finished, and the earlier selection is
                // kept or slot1 is used.
                GuideManager.Share.FinishCurrentGuideGroup();
                if (currentslot == null) currentslot = slot1;
            }
        }
        else if (currentslot == null)//如果拔出宝石，此时currentslot = null;
        {      
            currentslot = slot1;
        }
        // currentslot falls back to slot 1 when the tutorial branch found no empty socket.
        UpdateGemSlot(currentslot.gameObject);

        // Hides the drill effect, which the Drill coroutine turns on.
        ui.fx_open.gameObject.SetActive(false);
    }

    /// <summary>
    /// Returns exp unchanged while currentAdd is 0. Otherwise it adds one when
    /// CurrentUpgradeJew.need_exp is not a multiple of exp: with need 100, exp 30 becomes 31 and
    /// exp 25 stays 25. An exp of 0 with currentAdd non-zero throws DivideByZeroException.
    /// </summary>
    int PlusOne(int exp)
    {
        if (currentAdd ==0) return exp;
        if (CurrentUpgradeJew.need_exp % exp != 0)
        {
            exp++;
        }
        return exp;
    }

    //已经强化需要的经验
    int FindAlreadyUpgradeExp()
    {
        // Adds the need_exp of each level between the original and the previewed one, taking id +
        // i as the level i steps above CurrentJew. Example: CurrentJew id 503 at quality 3 and a
        // preview at quality 5 add the need_exp of ids 503 and 504. A preview at or below the
        // original gives 0.
        if (CurrentJew == null || CurrentUpgradeJew == null) return 0;
        int jewleveloriginal = CurrentJew.quality;
        int jewelevelnow = CurrentUpgradeJew.quality;
        int delta = jewelevelnow - jewleveloriginal;

        int Al = 0;
        for (int i = 0; i < delta; i++)
        {
            Card2pb.EquipJewel jew = GameInfoDatabase.FindJewel(CurrentJew.id + i);
            if (jew != null)
            {
                Al += jew.need_exp;
            }
        }
        return Al;
    }

    void GotoDifferentPanel(GameObject go)
    {
        // Handler for btn_enchase that dispatches on currentMode; in None mode it does nothing,
        // and Remove asks for confirmation before RemoveGem runs.
        if(GuideManager.Share.IsGroupFinish(GuideType.Guide_Inlay_ClickInlay))        {
            GuideManager.Share.FinishGroup(GuideType.Guide_Inlay_ClickInlay);
        }
        if (currentMode == CurrentStateType.Enchase)
            GotoEnchancePanel();
        else if(currentMode == CurrentStateType.Drill)
            GotoDrillPanel();
        else if(currentMode == CurrentStateType.Remove)
            MessageBoxMgr.instance.PopDialog(MLString.JewelRemoveWarning, () => {
                    RemoveGem();
                });
    }

    void InitMList()
    {
        // Four -2 placeholders, one per socket, so that RemoveGem, drilling and inlay can
        // overwrite entries by index.
        mlist.Clear();
        for (int i = 0; i < 4; i++)
        {
            mlist.Add(-2);
        }
    }

    void InitGemSlot(int jewcondition, gemslot slot, int index)
    {
        // Maps a socket value to its look: 0 is empty, -1 shows the lock cap, -2 hides the whole
        // widget, and any other value is a jewel id drawn with its texture. An id unknown to
        // GameInfoDatabase is drawn as locked.
        slot.label_enchanceable.gameObject.SetActive(false);
        slot.sprite_uparrow.gameObject.SetActive(false);
        slot.pgo_arrow.gameObject.SetActive(false);

        if (jewcondition == 0)
        {
            slot.texture_gem.gameObject.SetActive(false);
            slot.pgo_lock_cap.gameObject.SetActive(false);

            slot.label_enchanceable.text = MLString.Textkexiangqian;
            // The inlayable label appears if any jewel at all is owned with a positive count;
            // CanInlay is not checked here.
            foreach (var item in GameRuntimeData.GameUserInfo.userJewel.Values)
            {
                if (item != null && item.number > 0)
                {
                    slot.label_enchanceable.gameObject.SetActive(true);
                    break;
                }
            }
        }
        else if (jewcondition == -1)
        {
            slot.texture_gem.gameObject.SetActive(false);
            slot.pgo_lock_cap.gameObject.SetActive(true);
        }
        else if (jewcondition == -2)
        {
            slot.texture_gem.gameObject.SetActive(false);
            slot.pgo_lock_cap.gameObject.SetActive(true);
            slot.gameObject.SetActive(false);
        }
        else
        {
            slot.pgo_lock_cap.gameObject.SetActive(false);
            slot.texture_gem.gameObject.SetActive(true);
            Card2pb.EquipJewel jew = GameInfoDatabase.FindJewel(jewcondition);
            if (jew != null)
            {
                slot.texture_gem.mainTexture = ResManager.LoadTexture(jew.image);
                // The upgrade arrow appears only on jewel sockets, and only when IsHoleUpdate
                // finds enough same-type exp for that socket.
                slot.pgo_arrow.gameObject.SetActive(IsHoleUpdate(mUserEquipData, index));
            }
            else
            {
                slot.texture_gem.gameObject.SetActive(false);
                slot.pgo_lock_cap.gameObject.SetActive(true);
            }
        }
    }

    void OnBtnClickGemSlot(GameObject go)
    {
        // Selects the socket first, then opens the inlay list for a NoJewel socket or the upgrade
        // panel otherwise. GotoUpgradePanel returns quietly when CurrentJew is null, as it is for
        // a locked socket.
        UpdateGemSlot(go);

        if (go.Equals(slot1.gameObject))
        {
            if (mUserEquipData.jewel_1 == (int)JewelType.NoJewel)
                GotoEnchancePanel();
            else
                GotoUpgradePanel(null);
        }
        else if (go.Equals(slot2.gameObject))
        {
            if (mUserEquipData.jewel_2 == (int)JewelType.NoJewel)
                GotoEnchancePanel();
            else
                GotoUpgradePanel(null);
        }
        else if (go.Equals(slot3.gameObject))
        {
            if (mUserEquipData.jewel_3 == (int)JewelType.NoJewel)
                GotoEnchancePanel();
            else
                GotoUpgradePanel(null);
        }
        else if (go.Equals(slot4.gameObject))
        {
            if (mUserEquipData.jewel_4 == (int)JewelType.NoJewel)
                GotoEnchancePanel();
            else
                GotoUpgradePanel(null);
        }
    }

    void UpdateGemSlot(GameObject go)
    {
        // Clears all highlights, then highlights the chosen socket, loads its info and records it
        // as currentslot before the mode panels update.
        slot1.pgo_highlight.gameObject.SetActive(false);
        slot2.pgo_highlight.gameObject.SetActive(false);
        slot3.pgo_highlight.gameObject.SetActive(false);
        slot4.pgo_highlight.gameObject.SetActive(false);

        if (go.Equals(slot1.gameObject))
        {
            slot1.pgo_highlight.gameObject.SetActive(true);
            UpdateUIByClickGemSlot(mUserEquipData.jewel_1, mUserEquipData.jewel_1_exp);
            currentslot = slot1;
        }
        else if (go.Equals(slot2.gameObject))
        {
            slot2.pgo_highlight.gameObject.SetActive(true);
            UpdateUIByClickGemSlot(mUserEquipData.jewel_2, mUserEquipData.jewel_2_exp);
            currentslot = slot2;
        }
        else if (go.Equals(slot3.gameObject))
        {
            // Socket 3 cannot be chosen while socket 2 equals NoHole, and socket 4 likewise
            // depends on socket 3. The previous selection is highlighted again and the method
            // returns before currentslot or the mode change.
            if (mUserEquipData.jewel_2 == (int)JewelType.NoHole)
            {
                currentslot.pgo_highlight.gameObject.SetActive(true);
                MessageBoxMgr.instance.PopTip(string.Empty, MLString.qingyicidakong);
                return;
            }
            slot3.pgo_highlight.gameObject.SetActive(true);
            UpdateUIByClickGemSlot(mUserEquipData.jewel_3, mUserEquipData.jewel_3_exp);
            currentslot = slot3;
        }
        else if (go.Equals(slot4.gameObject))
        {
            if (mUserEquipData.jewel_3 == (int)JewelType.NoHole)
            {
                currentslot.pgo_highlight.gameObject.SetActive(true);
                MessageBoxMgr.instance.PopTip(string.Empty, MLString.qingyicidakong);
                return;
            }
            slot4.pgo_highlight.gameObject.SetActive(true);
            UpdateUIByClickGemSlot(mUserEquipData.jewel_4, mUserEquipData.jewel_4_exp);
            currentslot = slot4;
        }

        UpdateModeUI();
    }

    void UpdateUIByClickGemSlot(int gemcondition, int exp)
    {
        // Sets the mode from the socket value: 0 gives Enchase, -1 gives Drill, and a jewel id
        // gives Remove. For -2, currentMode and CurrentJew stay as they were.
        if(gemcondition == 0)
		{
			currentMode = CurrentStateType.Enchase;
			ui.label_enchase.text = MLString.Textxiangqian;
			ui.label_combine.text = MLString.TextRongHe;

            ui.btn_enchase.GetComponent<UISprite>().spriteName = "new_all_ann5";
            ui.btn_upgrade.GetComponent<UISprite>().spriteName = spritegray;

            CurrentJew = null;
		}
		else if(gemcondition == -1)
		{   
			currentMode = CurrentStateType.Drill;
			ui.label_enchase.text = MLString.Textdakong;

			ui.label_combine.text = MLString.TextRongHe;

            ui.btn_enchase.GetComponent<UISprite>().spriteName = "new_all_ann5";
            ui.btn_upgrade.GetComponent<UISprite>().spriteName = spritegray;

            CurrentJew = null;
        }
		else if(gemcondition == -2)
		{   

		}
		else
		{
			currentMode = CurrentStateType.Remove;
			ui.label_enchase.text = MLString.TextZhaiChu;

			ui.label_combine.text = MLString.TextRongHe;

			// The upgrade button is green for a jewel unless it is already at quality 10.
			ui.btn_upgrade.GetComponent<UISprite>().spriteName = spritegreen;
			ui.btn_enchase.GetComponent<UISprite>().spriteName = "new_all_ann5";

            Card2pb.EquipJewel jew = GameInfoDatabase.FindJewel(gemcondition);
            if (jew.quality == 10)
            {
                ui.btn_upgrade.GetComponent<UISprite>().spriteName = spritegray;
            }
            ui.label_gem_name.text = MLExtension.name(jew);
            ui.label_current_effect.text = EquipData.GetPropertyDesc(jew.property_name) + "+" + jew.property_figure;
            ui.label_next_effect.text = UpdateDescByLevel(1, jew);
            // Progress toward the next level, for example 30/120 with a slider value of 0.25.
            ui.label_exp.text = exp + "/" + jew.need_exp;
            ui.slider_mianpanel_exp.value = (float)exp / jew.need_exp;
            if (jew.quality == 10)
            {
                ui.label_exp.text = "max";
                ui.slider_mianpanel_exp.value = 1;
            }
            // Later steps read this: GotoUpgradePanel, the flash text in ConfirmEnchance and the
            // upgrade preview.
            CurrentJew = jew;
        }
    }

    private string UpdateDescByLevel(int deltalevel, Card2pb.EquipJewel jew)
    {
        // Gives the effect of the jewel deltalevel ids away. It falls back to the jewel's own
        // effect when that id is missing or has a different type, so id 505 of type 5 followed by
        // id 506 of type 6 shows 505's effect. Quality 10 shows -/-.
        string desc = EquipData.GetPropertyDesc(jew.property_name) + "+" + jew.property_figure;

        Card2pb.EquipJewel newjew = GameInfoDatabase.FindJewel(jew.id + deltalevel);
        if (newjew != null && newjew.type != jew.type)
        {
            newjew = jew;
        }
        if (newjew != null)
        {
            desc = EquipData.GetPropertyDesc(newjew.property_name) + "+" + newjew.property_figure;
        }
        if (jew.quality == 10)
        {
            desc = "-/-";
        }
        return desc;
    }

    Card2pb.EquipJewel UpdateCurrentJewByLevel(int deltalevel)
    {
        // Moves the preview by deltalevel ids. It stays put when stepping up from quality 10, or
        // when the neighbour id has a different type. A missing id returns null, and the caller
        // stores that as CurrentUpgradeJew.
        if (CurrentUpgradeJew.quality == 10 && deltalevel > 0) return CurrentUpgradeJew;
        Card2pb.EquipJewel newjew = GameInfoDatabase.FindJewel(CurrentUpgradeJew.id + deltalevel);
        if (newjew != null && newjew.type != CurrentUpgradeJew.type)
        {
            newjew = CurrentUpgradeJew;
        }
        return newjew;
    }

    void UpdateModeUI()
    {
        // Remove shows the jewel info panel, None and Enchase share the hint panel, and Drill
        // shows its own panel.
        ui.pgo_enchasemodel.SetActive(currentMode == CurrentStateType.Remove);
		ui.pgo_nonemodel.SetActive(currentMode == CurrentStateType.None || currentMode == CurrentStateType.Enchase);
        ui.pgo_drillmodel.SetActive(currentMode == CurrentStateType.Drill);
    }

    public static bool Contains(int n, int digit)
    {
        // Tells whether the decimal digit appears in n; a negative n or a digit outside 0..9 gives
        // false. Contains(135, 3) is true, and Contains(0, 0) is true because the do-while loop
        // runs once.
        if (n < 0) return false;
        if (digit < 0 || digit > 9) return false;
        do
        {
            int num = n % 10;
            if (num == digit) return true;
            n /= 10;
        }
        while (n != 0);
        return false;
    }

    public static bool CanInlay(Card2pb.Equip equip, Card2pb.EquipJewel equipJewel)
    {
        if (equip == null || equipJewel == null)
            return false;

		// The jewel's site holds the allowed equipment sites as decimal digits, and its level must
		// not exceed the equipment's strengthen. Example: site 124, equip.site 2, level 3 and
		// strengthen 5 give true.
		bool ret = Contains(equipJewel.site, equip.site) && !(equipJewel.level > equip.strengthen);

        return ret;
    }

    void GotoEnchancePanel()
    {
        // Switches to the jewel source child state before filtering owned jewels. With none valid,
        // it shows a tip and leaves the inlay panel closed, and the tip callback clears isPopUp.
        if (currentslot == null) return;

        ToJewelSource();
        validUserJewels.Clear();
        foreach (var userjewel in GameRuntimeData.GameUserInfo.userJewel.Values)
        {
            if (userjewel == null) continue;
            if (userjewel.number <= 0) continue;
            Card2pb.EquipJewel jewel_item = GameInfoDatabase.FindJewel(userjewel.item_id);
            if (jewel_item == null)
                continue;
            if (CanInlay(mEquipData.equip, jewel_item) == false) continue;


            validUserJewels.Add(userjewel);
        }
        isPopUp = true;
        if (validUserJewels.Count == 0)
        {
            mStateJewelSource.reposion1();

            TopbarPanel.PopupTip(string.Empty, MLString.TextYouAreJew, () =>
                {
                    isPopUp = false;
                });
            return;
        }

        ui.pgo_enchase.SetActive(true);
        // The list must be built before the panel: InitJewListPanel picks CurrentEnchaceJew and
        // fills mlist, and InitEnchancePanel reads CurrentEnchaceJew.
        InitJewListPanel();
        InitEnchancePanel();
        HideModel();

        GuideManager.Share.InitData(ui.btn_enchaceconfirm.transform, GuideType.Guide_Inlay_ClickInlayConfirm);
    }

    void GotoDrillPanel()
    {
        // The drill cost is computed for the current socket when the panel opens.
        isPopUp = true;
        ui.pgo_drill_panel.SetActive(true);
        InitDrillPanel();
        HideModel();
    }
    void CloseDrillPanel(GameObject go)
    {
        // Closes the drill panel and rebuilds the main socket panel.
        ui.pgo_drill_panel.SetActive(false);
        ShowModel();
        InitMainGemPanelUI();
    }

    void RemoveGem()
    {
        // Copies all four sockets and writes 0 at the selected one. Example: [501, 0, -1, -2] with
        // slot1 selected becomes [0, 0, -1, -2], which is then sent with the removal effect.
        mlist[0] = mUserEquipData.jewel_1;
        mlist[1] = mUserEquipData.jewel_2;
        mlist[2] = mUserEquipData.jewel_3;
        mlist[3] = mUserEquipData.jewel_4;
        if (currentslot == slot1)
        {
            mlist[0] = 0;
        }
        else if (currentslot == slot2)
        {
            mlist[1] = 0;
        }
        else if (currentslot == slot3)
        {
            mlist[2] = 0;
        }
        else if (currentslot == slot4)
        {
            mlist[3] = 0;
        }
        ConfirmEnchance(FxType.RemoveFx);
    }

    void GotoUpgradePanel(GameObject go)
    {
        // Nothing happens without a jewel in the socket. A maxed jewel shows a tip instead, and so
        // does owning no same-type jewel with a positive count; jVal counts matching entries, not
        // units.
        if (CurrentJew ==null) return;

        if (CurrentJew.quality == 10)
        {
            isPopUp = true;

            TopbarPanel.PopupTip(string.Empty, MLString.TextAlreadyManJi, () => 
                {
                    isPopUp = false;
                });
            return;
        }
        int jVal = 0;
        foreach (var userjewel in GameRuntimeData.GameUserInfo.userJewel.Values)
        {
            Card2pb.EquipJewel jew = GameInfoDatabase.FindJewel(userjewel.item_id);
            if (jew != null && userjewel.number > 0 && jew.type == CurrentJew.type)
            {
                jVal++;
            }
        }
        if (jVal == 0)
        {
            isPopUp = true;

            TopbarPanel.PopupTip(string.Empty, MLString.TextNoSameTypeJew, () =>
                {
                    isPopUp = false;
                });      
            return;
        }

        // Leaves the child state before the upgrade panel opens.
        ToNull();
        InitUpgradePanel();
        HideModel();

        GuideManager.Share.InitData(ui.btn_autochoose.transform, GuideType.Guide_Inlay_ClickAuto);
    }

    void InitStrlist()
    {
        // Converts the four socket entries to strings in socket order for the request.
        jewstrlist.Clear();
        foreach (var item in mlist)
        {
            jewstrlist.Add(item.ToString());
        }
    }

    /// <summary>
    /// HideModel and ShowModel both have empty bodies, so the calls made around panel changes have
    /// no effect.
    /// </summary>
    void HideModel()
    {
    }

    void ShowModel()
    {
    }

    void InitEnchancePanel()
    {
        // Resets the panel to a blank state and binds close. Details, cost and the confirm button
        // are filled in only when a jewel is chosen.
        Card2pb.EquipJewel jew = CurrentEnchaceJew;

        ui.label_enchase_gem_name.text = string.Empty;
        ui.label_exp_enchase.text = "0" + "/" + "0";
        ui.slider_enchacepanel_exp.value = 0;
        GenericHelper.NGUIOnClickSound(ui.btn_close_enchase.gameObject, OnBtnCloseEnchacePanel);
        ui.texture_enchacejew.gameObject.SetActive(false);

        if (jew == null)
        {
            return;
        }

        ui.texture_enchacejew.mainTexture = ResManager.LoadTexture(jew.image);
        ui.texture_enchacejew.gameObject.SetActive(true);
        // The frame sprite comes from the jewel color: color 3 maps to index 4, so the name is
        // bg_4.
        ui.sprite_enchacejew_normal.spriteName = "bg_" + GetSpriteKuangColor(jew.color);
        ui.label_enchase_gem_name.text = MLExtension.name(jew);
        ui.label_gem_intro_enchace.text = MLExtension.describe(jew);
        ui.label_exp_enchase.text = "0" + "/" + jew.need_exp;
        ui.slider_enchacepanel_exp.value = 0;
        ui.label_current_gem_effect.text = EquipData.GetPropertyDesc(jew.property_name) + "+" + jew.property_figure;
        ui.label_next_gem_effect.text = UpdateDescByLevel(1, jew);
        // The inlay cost comes from the config and matches the check in OnBtnConfirmEnchance.
        ui.label_coin_num.text = GameInfoDatabase.gameinfoConfig.equipJewelConfig.jewel_inlay_cost.ToString();
        GenericHelper.NGUIOnClickSound(ui.btn_enchaceconfirm.gameObject, OnBtnConfirmEnchance);
    }

    void InitEnchanceEquipJewId()
    {
        // Same pattern as RemoveGem, but writes CurrentEnchaceJew.id at the selected socket, so
        // CurrentEnchaceJew must be set before this runs.
        mlist[0] = mUserEquipData.jewel_1;
        mlist[1] = mUserEquipData.jewel_2;
        mlist[2] = mUserEquipData.jewel_3;
        mlist[3] = mUserEquipData.jewel_4;
        if (currentslot == slot1)
        {
            mlist[0] = CurrentEnchaceJew.id;
        }
        else if (currentslot == slot2)
        {
            mlist[1] = CurrentEnchaceJew.id;
        }
        else if (currentslot == slot3)
        {
            mlist[2] = CurrentEnchaceJew.id;
        }
        else if (currentslot == slot4)
        {
            mlist[3] = CurrentEnchaceJew.id;
        }
    }

    void OnBtnConfirmEnchance(GameObject go)
    {
        // Compares the config cost with the client's money. When short, the dialog's confirm
        // action opens the alchemy widget and nothing is sent.
        int cost = GameInfoDatabase.gameinfoConfig.equipJewelConfig.jewel_inlay_cost;
            
        if (cost > GameRuntimeData.userinfo.money)
        {
            MessageBoxMgr.instance.PopDialog(MLString.union_tree_goldless, () =>
            {
                WidgetStateAlchemy.Create(this, mUIRoot);
            });

            return;
        }

        StartCoroutine(OnConfirmEnchace());
    }

    IEnumerator OnConfirmEnchace()
    {
        // Turning the effect off and then on restarts it even if it is still playing.
        ui.fx_ready.SetActive(false);
        ui.fx_ready.SetActive(true);
        yield return new WaitForSeconds(0.5f);
        // Sends the mlist prepared when the jewel was picked. The panel closes and
        // CurrentEnchaceJew is cleared right away, without waiting for the server reply.
        ConfirmEnchance(FxType.EnchanceFx);
        ToNull();
        ui.pgo_enchase.gameObject.SetActive(false);
        CurrentEnchaceJew = null;


        ShowModel();
        GuideManager.Share.InitData(ui.btn_upgrade.transform, GuideType.Guide_Inlay_ClickUpgrade);
    }
    /// <summary>
    /// Plays the drill effect, hides sprite_gem_2 after half a second, then rebuilds the main panel
    /// 0.1 seconds later.
    /// </summary>
    IEnumerator Drill()
    {
        ui.fx_open.gameObject.SetActive(false);
        ui.fx_open.gameObject.SetActive(true);
        ui.sprite_gem_2.gameObject.SetActive(true);
        yield return new WaitForSeconds(0.5f);
        ui.sprite_gem_2.gameObject.SetActive(false);
        yield return new WaitForSeconds(0.1f);
        InitMainGemPanelUI();
        ShowModel();
    }

    void ConfirmEnchance(FxType fx = FxType.NoneFx)
    {
        //更新Id表
        InitStrlist();
        // The server receives the equipment id and all four socket values, not only the one that
        // changed.
        var request = new EquipInlayRequest();
        request.u_equip_id = mUserEquipData.id;
        request.jewel = jewstrlist;

        //飞字动画
        Card2pb.EquipJewel jew = CurrentJew;
        // The flash text records CurrentJew's property before the request, so the reply handler
        // can change it to the new value.
        FlashTextForEquip ft = FlashText.Create<FlashTextForEquip>(ui.label_next_effect.transform, 0, 0);
        if (jew != null)
        {
            ft.AddInfo(new FlashTextInfo(EquipData.GetPropertyDesc(CurrentJew.property_name),
                CurrentJew.property_figure, 0));
        }
        ft.GetFightPoint(GameRuntimeData.currentUserCardData);

        //飞行动画
        FlashTextForEuqipChain ft2 = FlashTextForEuqipChain.Create(ui.label_next_effect.transform,
            GameRuntimeData.currentUserCardData, EquipRelationType.JEWEL,
            ref ft.animationCompleteCallback);


        var www = WWWRequestHelper.SendRequest2<EquipInlayRequest, PublicErrorCodeResponse>(WWWURL.equipenchase, request, (response) =>
        {

            // An error value of 1 is treated as success here. Any other value shows the code in a
            // tip.
            if (response.error == 1)
            {
                var card = GameRuntimeData.FindUserCard(mUserEquipData.u_card_id);
                if (card != null)
                {
                    // Recalculates the owning card's equipment totals from the updated socket
                    // data.
                    card.CardEquips.Calc();
                }

                switch (fx)
                {
                    case FxType.EnchanceFx:
                        // Toggling the slot effect off and on restarts the inlay or removal
                        // animation on the selected socket.
                        currentslot.fx_in.gameObject.SetActive(false);
                        currentslot.fx_in.gameObject.SetActive(true);
                        break;
                    case FxType.RemoveFx:
                        currentslot.fx_out.gameObject.SetActive(false);
                        currentslot.fx_out.gameObject.SetActive(true);
                        break;
                    case FxType.NoneFx:

                        break;
                    case FxType.DrillFx:
                        StartCoroutine(Drill());
                        break;
                    default:

                        break;
                }
                // Lets StateEquipNew refresh its equipment view after a successful change.
                StateEquipNew.share.OnEquipInfoChange();

            }
            else
            {
                MessageBoxMgr.instance.PopTip(string.Empty, "Error Code: " + response.error);
            }
            // Except after drilling, the main panel is rebuilt and the flash text runs whether or
            // not the request succeeded.
            if (fx != FxType.DrillFx)
            {
                InitMainGemPanelUI(fx);

                ft2.UpdateChainAfter();
                if (CurrentJew != null)
                {
                    // InitMainGemPanelUI has just reloaded CurrentJew, so the flash text now shows
                    // the socket's new property.
                    ft.ModifyInfo(EquipData.GetPropertyDesc(CurrentJew.property_name), CurrentJew.property_figure);
                }
                    
                ft.AddFightPointInfo(GameRuntimeData.currentUserCardData);
                ft.Run();
            }
        }
        );
    }

    void GotoMakeMoney()
    {
        // Opens the alchemy widget under the shared 2D UI root.
        WidgetStateAlchemy.Create(this, StateManager.share.ngui_2d_root);
    }

    void GotoRecharge()
    {
        // Opens the recharge widget under the same root.
        WidgetStateRecharge.Create(this, StateManager.share.ngui_2d_root);
    }

    void InitJewListPanel()
    {
        // Destroys the previous item objects before rebuilding, so stale items do not pile up in
        // the table.
        foreach(GameObject go in EnchacejewObjList)
        {
            Object.Destroy(go);
        }
        EnchacejewObjList.Clear();
        Enchacejewlist.Clear();

        //降序
        List<Card2pb.UserJewel> SortedUserjewels = new List<Card2pb.UserJewel>();       
        foreach (var userjewel in validUserJewels)
        {
            Card2pb.EquipJewel jew;
            // Entries with zero count, item id 0 or an id unknown to GameInfoDatabase are skipped.
            if (userjewel == null || userjewel.number == 0)
            {
                continue;
            }
            if (userjewel.item_id == 0)
            {
                continue;
            }
            int itemID = userjewel.item_id;
            jew = GameInfoDatabase.FindJewel(itemID);
            if (jew == null) continue;

            SortedUserjewels.Add(userjewel);
        }

        // Compares right with left, so the order is descending by quality: 2, 5, 3 becomes 5, 3,
        // 2.
        SortedUserjewels.Sort((Card2pb.UserJewel x, Card2pb.UserJewel y) => 
        {
            var leftjew = GameInfoDatabase.FindJewel(x.item_id);
            var rightjew = GameInfoDatabase.FindJewel(y.item_id);
            return rightjew.quality.CompareTo(leftjew.quality);
        });

        GuideType gt = GuideManager.Share.GetCurrentGuide();
        foreach (var sorted in SortedUserjewels)
        {

            GameObject gob = NGUITools.AddChild((ui.pgo_bag_table), ui.widget_jewlistitem);
            JewerlItem jewitem = gob.AddComponent<JewerlItem>();
            gob.SetActive(true);
            jewitem.InitItem(sorted);

            EnchacejewObjList.Add(gob);
            Enchacejewlist.Add(jewitem);
            Card2pb.EquipJewel jew = GameInfoDatabase.FindJewel(sorted.item_id);
            // When nothing is picked yet, the first item, which has the highest quality, is chosen
            // and highlighted, and mlist is filled for it.
            if (CurrentEnchaceJew == null)
            {
                CurrentEnchaceJew = jew;
                InitEnchanceEquipJewId();
                jewitem.jew_ui.sprite_sel_rim.gameObject.SetActive(true);
            }
            // The lambda captures the loop's own jewitem, so each row selects its own item.
            GenericHelper.NGUIOnClickSound(gob, go => OnClickChooseJew(jewitem));
            ui.pgo_bag_table.GetComponent<UITable>().repositionNow = true;
        }
    }

    void OnClickChooseJew(JewerlItem jewitem)
    {
        // Clears every selection rim before marking the clicked item, then refreshes the details
        // and the mlist entry.
        if (jewitem == null) return;
        CurrentEnchaceJew = GameInfoDatabase.FindJewel(jewitem.userjew.item_id);
        foreach (var enchacejew in Enchacejewlist)
        {
            enchacejew.jew_ui.sprite_sel_rim.gameObject.SetActive(false);
        }
        jewitem.jew_ui.sprite_sel_rim.gameObject.SetActive(true);

        InitEnchancePanel();

        InitEnchanceEquipJewId();
    }

    void OnBtnCloseEnchacePanel(GameObject go)
    {
        // Leaves the child state, clears the picked jewel and rebuilds the main panel.
        ToNull();
        ui.pgo_enchase.gameObject.SetActive(false);
        CurrentEnchaceJew = null;

        ShowModel();
        InitMainGemPanelUI();
        isPopUp = false;
    }

    void InitDrillPanel()
    { 
        // The cost depends on equipment color and socket: color 3 charges only socket 2, color 4
        // sockets 2 and 3, and color 5 sockets 2 to 4. Other combinations cost 0. Example: color 4
        // with slot3 uses purple_drill_3.
        UserEquipData userequip = GameRuntimeData.FindUserEquip(mUserEquipData.id);

        int costnum = 0;

        if (userequip != null)
        {
            if (userequip.Equip.color == 1)
            {
            }
            else if (userequip.Equip.color == 2)
            {
            }
            //蓝色装备
            else if (userequip.Equip.color == 3)
            {
                if (currentslot == slot2)
                {
                    costnum = GameInfoDatabase.gameinfoConfig.equipJewelConfig.blue_drill_2;
                }
            }
            //紫色装备
            else if (userequip.Equip.color == 4)
            {
                if (currentslot == slot2)
                {
                    costnum = GameInfoDatabase.gameinfoConfig.equipJewelConfig.purple_drill_2;
                }
                else if (currentslot == slot3)
                {
                    costnum = GameInfoDatabase.gameinfoConfig.equipJewelConfig.purple_drill_3;
                }
            }
            //橙色装备
            else if (userequip.Equip.color == 5)
            {
                if (currentslot == slot2)
                {
                    costnum = GameInfoDatabase.gameinfoConfig.equipJewelConfig.orange_drill_2;
                }
                else if (currentslot == slot3)
                {
                    costnum = GameInfoDatabase.gameinfoConfig.equipJewelConfig.orange_drill_3;
                }
                else if (currentslot == slot4)
                {
                    costnum = GameInfoDatabase.gameinfoConfig.equipJewelConfig.orange_drill_4;
                }
            }
        }

        // Owned count of item 200003, shown against the cost in the form owned/cost.
        int itemnum = GameRuntimeData.GetItemCount(200003);

        ui.label_drill_num.text = itemnum.ToString();
        ui.label_drill_num.text = string.Empty;
        ui.label_drill_money.text = itemnum + "/" + costnum;

        ui.pgo_drill_plus.gameObject.SetActive(true);
        ui.label_drill.text = MLString.Textdakong;

        // costnum is captured when the panel is built. OnOpenBuyBox rebuilds the panel after a
        // purchase, so the captured cost is refreshed.
        GenericHelper.NGUIOnClickSound(ui.btn_drill.gameObject, go => OnBtnDrill(costnum));
        GenericHelper.NGUIOnClickSound(ui.btn_drill_icon.gameObject, OnOpenBuyBox);
        GenericHelper.NGUIOnClickSound(ui.btn_close_drill.gameObject, OnBtnCloseDrillPanel);

        // The drill button is green only when the owned count covers the cost.
        if (itemnum >= costnum)
        {
            ui.btn_drill.transform.Find("Sprite").GetComponent<UISprite>().spriteName = "new_all_zr_ann1";
        }
        else
        {
            ui.btn_drill.transform.Find("Sprite").GetComponent<UISprite>().spriteName = "new_all_zr_ann2";
        }
    }

    void OnBtnCloseDrillPanel(GameObject go)
    {
        // Closes only the drill panel; the main panel is not rebuilt here.
        isPopUp = false;
        ui.pgo_drill_panel.gameObject.SetActive(false);
        ShowModel();
    }

    void OnBtnDrill(int costnum)
    {
        // Re-reads the item count in case it changed. When it is short, nothing happens and no tip
        // is shown.
        int val = GameRuntimeData.GetItemCount(200003);
        if (val >= costnum)
        {
            InitJewelForDrill();
            ConfirmEnchance(FxType.DrillFx);
        }
    }

    void InitJewelForDrill()
    {
        // The drilled socket is sent as 0, so after success it reads as an empty socket.
        mlist[0] = mUserEquipData.jewel_1;
        mlist[1] = mUserEquipData.jewel_2;
        mlist[2] = mUserEquipData.jewel_3;
        mlist[3] = mUserEquipData.jewel_4;
        if (currentslot == slot1)
        {
            mlist[0] = 0;
        }
        else if (currentslot == slot2)
        {
            mlist[1] = 0;
        }
        else if (currentslot == slot3)
        {
            mlist[2] = 0;
        }
        else if (currentslot == slot4)
        {
            mlist[3] = 0;
        }
    }

    void OnOpenBuyBox(GameObject go)
    {
        // Opens a purchase box for item 200003 with the arguments 1 and 10. A purchase refreshes
        // the drill panel, and closing the box clears mBuyBox so the back key can close the drill
        // panel again.
        mBuyBox = new CBuyItemBox();
        mBuyBox.Init(this, mUIRoot, 200003, 1, 10,
            () =>
            {
                InitDrillPanel();
            },
            ()=>
            {
                mBuyBox = null;
            });
        mBuyBox.Open();
    }

    void InitUpgradePanel()
    {
        // Starts the preview at the socket's jewel; GotoUpgradePanel has already made sure
        // CurrentJew is not null. RealExpNum and UpgradeJewIdList are not reset here;
        // OnBtnCloseUpgradePanel resets them.
        CurrentUpgradeJew = CurrentJew;
        ui.pgo_upgrade_panel.gameObject.SetActive(true);
        AddEExp = 0;
        ui.label_upgrade.text = MLString.TextRongHe;
        IsAutoChoose = true;

        GetOriginalExp();
        // The bar starts at the stored fraction: 30 exp stored toward 120 gives 0.25.
        ui.slider_upgradebar_exp.value = (float)OriginalExp / CurrentUpgradeJew.need_exp;
        ui.sprite_foregroundgreen.fillAmount = (float)OriginalExp / CurrentUpgradeJew.need_exp;

        UpdateUpgradeUI();
        InitJewUpgradeListPanel();
        ui.label_autochoose.text = IsAutoChoose ? MLString.TextAutoChoose : MLString.TextCancelAntoChoose;
        GenericHelper.NGUIOnClickSound(ui.btn_close_upgrade_panel.gameObject, OnBtnCloseUpgradePanel);
        GenericHelper.NGUIOnClickSound(ui.btn_upgrade_confirm.gameObject, OnBtnCombineConfirm);
        GenericHelper.NGUIOnClickSound(ui.btn_autochoose.gameObject, OnBtnAutoChoose);
        isPopUp = true;
    }

    void UpdateUpgradePanel()
    {
        // Reloads the socket data from the current card's equipment at StateEquipNew's slot after
        // a successful upgrade.
        mUserEquipData = GameRuntimeData.currentUserCardData.GetEquip(StateEquipNew.share.currentSlot).userequip;

        ui.pgo_upgrade_panel.gameObject.SetActive(true);
        // The previewed level becomes the new baseline, and the exp counters restart from zero.
        CurrentJew = CurrentUpgradeJew;
        AddEExp = 0;
        RealExpNum = 0;
        ui.label_upgrade.text = MLString.TextRongHe;
        GetOriginalExp();
        ui.slider_upgradebar_exp.value = (float)OriginalExp / CurrentUpgradeJew.need_exp;
        ui.sprite_foregroundgreen.fillAmount = (float)OriginalExp / CurrentUpgradeJew.need_exp;

        UpdateUpgradeUI();
        InitJewUpgradeListPanel();

        GenericHelper.NGUIOnClickSound(ui.btn_close_upgrade_panel.gameObject, OnBtnCloseUpgradePanel);
        GenericHelper.NGUIOnClickSound(ui.btn_upgrade_confirm.gameObject, OnBtnCombineConfirm);
        // Repositions the table one frame later, after the new items exist.
        StartCoroutine(repositionTable());
    }

    void GetOriginalExp()
    {
        // OriginalExp keeps its old value when currentslot matches none of the four sockets.
        if(currentslot == slot1)
        {
            OriginalExp = mUserEquipData.jewel_1_exp;
        }
        else if(currentslot == slot2)
        {
            OriginalExp = mUserEquipData.jewel_2_exp;
        }
        else if(currentslot == slot3)
        {
            OriginalExp = mUserEquipData.jewel_3_exp;
        }
        else if(currentslot == slot4)
        {
            OriginalExp = mUserEquipData.jewel_4_exp;
        }
    }

    void InitJewUpgradeListPanel()
    {
        // Lists every owned jewel with a positive count, not only the same type. Other types get a
        // mark and no click or press handlers.
        foreach (GameObject go in UpgradejewObjlist)
        {
            Object.Destroy(go);
        }
        UpgradejewObjlist.Clear();
        Upgradejewlist.Clear();

        //升序
        List<Card2pb.UserJewel> SortedUserjewels = new List<Card2pb.UserJewel>();
        foreach (var userjewel in GameRuntimeData.GameUserInfo.userJewel.Values)
        {
            Card2pb.EquipJewel jew;
            if (userjewel == null || userjewel.number == 0)
            {
                continue;
            }
            if (userjewel.item_id == 0)
            {
                continue;
            }
            int itemID = userjewel.item_id;
            jew = GameInfoDatabase.FindJewel(itemID);
            if (jew == null) continue;

            SortedUserjewels.Add(userjewel);
        }

        // When either side has the current type: equal types sort by ascending quality, and
        // different types sort by distance from the current type. Same-type jewels, at distance 0,
        // come first. When neither side matches, only quality is compared. Example with current
        // type 3: type3 q2, type5 q1, type3 q1 becomes type3 q1, type3 q2, type5 q1.
        SortedUserjewels.Sort((Card2pb.UserJewel x, Card2pb.UserJewel y) => 
        {
            var leftjew = GameInfoDatabase.FindJewel(x.item_id);
            var rightjew = GameInfoDatabase.FindJewel(y.item_id);
            if (leftjew.type == CurrentUpgradeJew.type)//如果已经强化的Jewel是左边的元素，
            {
                if (leftjew.type == rightjew.type)//类型匹配，返回品质
                {
                    return leftjew.quality.CompareTo(rightjew.quality);
                }
                else//类型不匹配，返回类型差的绝对值
                {
                    return Mathf.Abs(CurrentUpgradeJew.type - leftjew.type).CompareTo(Mathf.Abs(CurrentUpgradeJew.type - rightjew.type));
                }  
            }
            else if (rightjew.type == CurrentUpgradeJew.type)//已经强化的是右边元素
            {
                if (leftjew.type == rightjew.type)//类型匹配，返回品质
                {
                    return leftjew.quality.CompareTo(rightjew.quality);
                }
                else//类型不匹配，返回类型差的绝对值
                {
                    return Mathf.Abs(CurrentUpgradeJew.type - leftjew.type).CompareTo(Mathf.Abs(CurrentUpgradeJew.type - rightjew.type));
                }
            }
            else//两个都不是已经强化的左右元素
            {
                return leftjew.quality.CompareTo(rightjew.quality);
            }
        });

        foreach (var sorted in SortedUserjewels)
        {

            GameObject gob = NGUITools.AddChild((ui.pgo_upgradebag_table), ui.widget_jewlistitem_1);
            JewerlItem jewitem = gob.AddComponent<JewerlItem>();
            gob.SetActive(true);
            jewitem.InitItem(sorted);

            GameObject obj = GenericHelper.FindChildByName(gob, "mark");
            obj.SetActive(!IsJewCurrentType(sorted));

            if (IsJewCurrentType(sorted))
            {
                Card2pb.EquipJewel jew = GameInfoDatabase.FindJewel(sorted.item_id);
                GenericHelper.NGUIOnClickSound(gob, go => OnBtnClickUpgradeItem(jewitem));

                // Holding a same-type item feeds units repeatedly through PressUpdateItem.
                UIEventListener.Get(gob).onPress = OnPressUpdateItem;
            }

            UpgradejewObjlist.Add(gob);
            Upgradejewlist.Add(jewitem);

            ui.pgo_upgradebag_table.GetComponent<UITable>().repositionNow = true;
        }
        // A rebuilt list always shows the add label.
        ui.label_autochoose.text = MLString.TextAutoChoose;       
    }

    IEnumerator repositionTable()
    {
        yield return null;
        ui.pgo_upgradebag_table.GetComponent<UITable>().repositionNow = true;
    }

    bool IsJewCurrentType(Card2pb.UserJewel jew)
    {
        // True only when the owned jewel is known and has the preview jewel's type.
        bool ret = false;
        Card2pb.EquipJewel cJew = GameInfoDatabase.FindJewel(jew.item_id);
        if (cJew == null) return ret;
        if (cJew.type == CurrentUpgradeJew.type)
        {
            ret = true;
        }
        return ret;
    }

    #region 四个按钮功能实现

    void OnBtnClickUpgradeItem(JewerlItem jewitem)
    {
        if (jewitem == null) return;
        if (jewitem.userjew == null) return;
        // Nothing more can be fed once the preview reaches MaxUpgradeJewLevel.
        if (CurrentUpgradeJew.quality == MaxUpgradeJewLevel)
        {
            MessageBoxMgr.instance.PopTip(string.Empty, MLString.TextAlreadyMaxLevel);
            return;
        }

        // JewNum counts the units still available. With userjew.number 3 and JewNum 3, one click
        // leaves 2, shows the minus button, adds the id once, and adds the jewel's exp to both
        // AddEExp and RealExpNum.
        jewitem.JewNum--;
        CurrentJewerlItem = jewitem;
        if (jewitem.JewNum < jewitem.userjew.number)
        {
            jewitem.jew_ui.btn_reducenum.gameObject.SetActive(true);
            GenericHelper.NGUIOnClickSound(jewitem.jew_ui.btn_reducenum.gameObject, go => OnBtnClickUpgradeMinus(jewitem));
            UIEventListener.Get(jewitem.jew_ui.btn_reducenum.gameObject).onPress = OnPressMinusItem;
        }
        Card2pb.EquipJewel jew = GameInfoDatabase.FindJewel(jewitem.userjew.item_id);
        // If no units are left, JewNum goes back to 0 and no exp is added.
        if (jewitem.JewNum < 0)
        {
            jewitem.JewNum = 0;
        }
        else
        {
            UpgradeJewIdList.Add(jewitem.userjew.item_id);
            AddEExp += jew.exp;
            RealExpNum += jew.exp;
        }

        jewitem.jew_ui.label_currentnum.text = jewitem.JewNum.ToString();
    }

    void OnPressUpdateItem(GameObject go, bool ispressed)
    {
        // Finds the pressed item. If the object matches no item, CurrentJewerlItem keeps its
        // earlier value.
        GetCurrentJew(go);
        if (CurrentJewerlItem == null) return;
        if (CurrentJewerlItem.userjew == null) return;
        if (ispressed)
        {
            IsPress = true; 
            // Each press starts a new coroutine; release stops it only by clearing IsPress.
            StartCoroutine(PressUpdateItem(CurrentJewerlItem));
        }
        else
        {
            IsPress = false;
        }
    }
    void OnPressMinusItem(GameObject go, bool ispressed)
    {
        // Same as the add press, but repeats the minus step.
        GetCurrentJew(go);
        if (CurrentJewerlItem == null) return;
        if (CurrentJewerlItem.userjew == null) return;
        if (ispressed)
        {
            IsPress = true;
            StartCoroutine(PressMinusItem(CurrentJewerlItem));
        }
        else
        {
            IsPress = false;
        }
    }

    void GetCurrentJew(GameObject go)
    {
        // Matches by GameObject; if none match, CurrentJewerlItem is left unchanged.
        foreach (var jew in Upgradejewlist)
        {
            if (go == jew.gameObject)
            {
                CurrentJewerlItem = jew;
            }
        }
    }

    IEnumerator PressUpdateItem(JewerlItem jewitem)
    {
        // Waits PressDelaySeconds, then repeats the single-click add every TimeDelay until release
        // or until the preview reaches the max level.
        yield return new WaitForSeconds(PressDelaySeconds);
        while (IsPress)
        {
            yield return new WaitForSeconds(TimeDelay);
            if (CurrentUpgradeJew.quality == MaxUpgradeJewLevel) yield break;
            jewitem.JewNum--;
            if (jewitem.JewNum < jewitem.userjew.number)
            {
                jewitem.jew_ui.btn_reducenum.gameObject.SetActive(true);
            }
            Card2pb.EquipJewel jew = GameInfoDatabase.FindJewel(jewitem.userjew.item_id);
            if (jewitem.JewNum < 0)
            {
                jewitem.JewNum = 0;
            }
            else
            {
                UpgradeJewIdList.Add(jewitem.userjew.item_id);
                AddEExp += jew.exp;
                RealExpNum += jew.exp;
            }

            jewitem.jew_ui.label_currentnum.text = jewitem.JewNum.ToString();
        }
    }

    IEnumerator PressMinusItem(JewerlItem jewitem)
    {
        // Mirrors OnBtnClickUpgradeMinus on each repeat: returns one unit, hides the minus button
        // when JewNum is back at userjew.number, and ignores steps past that count.
        yield return new WaitForSeconds(PressDelaySeconds);
        while (IsPress)
        {
            yield return new WaitForSeconds(TimeDelay);
            jewitem.JewNum++;
            if (jewitem.JewNum == jewitem.userjew.number)
            {
                jewitem.jew_ui.btn_reducenum.gameObject.SetActive(false);
            }
            Card2pb.EquipJewel jew = GameInfoDatabase.FindJewel(jewitem.userjew.item_id);
            if (jewitem.JewNum > jewitem.userjew.number)
            {
                jewitem.JewNum = jewitem.userjew.number;
            }
            else
            {
                UpgradeJewIdList.Remove(jewitem.userjew.item_id);
                AddEExp -= jew.exp;
                RealExpNum -= jew.exp;
                currentAdd = jew.exp;
            }

            jewitem.jew_ui.label_currentnum.text = jewitem.JewNum.ToString();
        }
    }
    void GetString()
    {


        // Sorts ascending, then counts runs of equal ids. Example: [7, 3, 7, 3, 3] becomes [3, 3,
        // 3, 7, 7], giving (3, 3) and (7, 2). The last run is added once total reaches the list
        // count. An empty list leaves mjsonlist empty.
        UpgradeJewIdList.Sort((int x, int y) =>
        {
            return x.CompareTo(y);
        });
        int curid = 0;
        int num = 0;
        int total = 0;

        mjsonlist.Clear();
        foreach (var id in UpgradeJewIdList)
        {
            if (curid != id)
            {
                // curid 0 marks that no run has started yet; item id 0 never reaches this list
                // because the upgrade list skips it.
                if (curid != 0)
                {
                    UpgradeJewjsonItem item = new UpgradeJewjsonItem(curid, num);

                    mjsonlist.Add(item);
                }
                curid = id;
                num = 1;
            }
            else
            {
                num++;
            }
            total++;
            if (total == UpgradeJewIdList.Count)
            {
                UpgradeJewjsonItem item = new UpgradeJewjsonItem(curid, num);
                mjsonlist.Add(item);
            }
        }
    }

    void OnBtnClickUpgradeMinus(JewerlItem jewitem)
    {
        if (jewitem == null) return;
        if (jewitem.userjew == null) return;

        CurrentJewerlItem = jewitem;

        // Returns one unit. Past userjew.number the count is clamped and the totals stay as they
        // are; otherwise one occurrence of the id is removed and its exp is subtracted.
        jewitem.JewNum++;
        if (jewitem.JewNum == jewitem.userjew.number)
        {
            jewitem.jew_ui.btn_reducenum.gameObject.SetActive(false);
        }
        Card2pb.EquipJewel jew = GameInfoDatabase.FindJewel(jewitem.userjew.item_id);
        if (jewitem.JewNum > jewitem.userjew.number)
        {
            jewitem.JewNum = jewitem.userjew.number;
        }
        else
        {
            UpgradeJewIdList.Remove(jewitem.userjew.item_id);
            AddEExp -= jew.exp;
            RealExpNum -= jew.exp;
            currentAdd = jew.exp;
        }

        jewitem.jew_ui.label_currentnum.text = jewitem.JewNum.ToString();
    }

    private string getjson()
    {
        // Joins the pairs as "id":count separated by commas, without braces: (3, 3) and (7, 2)
        // give "3":3,"7":2. An empty list gives an empty string.
        string temstr = string.Empty;
        int total = 1;
        foreach (var v in mjsonlist)
        {
            temstr += "\"" + v.id + "\"" + ":" + v.num;
            if (total < mjsonlist.Count)
            {
                temstr = temstr + ",";
            }
            total++;
        }
        return temstr;
    }


    #endregion


    void UpdateUpgradeUI()
    {
        // The before fields use CurrentJew and the after fields use CurrentUpgradeJew, so both
        // must be non-null.
        ui.texture_gemupgrade.mainTexture = ResManager.LoadTexture(CurrentUpgradeJew.image);
        ui.sprite_upgradegem.spriteName = "bg_" + GetSpriteKuangColor(CurrentUpgradeJew.color);
        ui.label_upgrade_gem_name.text = MLExtension.name(CurrentUpgradeJew);
        ui.label_gem_intro_upgrade.text = MLExtension.describe(CurrentUpgradeJew);
        ui.label_current_upgradegem_effect.text = EquipData.GetPropertyDesc(CurrentJew.property_name) + "+" + CurrentJew.property_figure;
        ui.label_next_upgradegem_effect.text = EquipData.GetPropertyDesc(CurrentUpgradeJew.property_name) + "+" + CurrentUpgradeJew.property_figure;
        ui.label_level_after.text = CurrentUpgradeJew.quality.ToString();
        ui.label_level_before.text = CurrentJew.quality.ToString();
    }


    void OnBtnCloseUpgradePanel(GameObject go)
    {
        // Clearing CurrentUpgradeJew stops the OnUpdate preview. The chosen units are dropped, and
        // the equipment is reloaded before the main panel is rebuilt.
        AddEExp = 0;
        RealExpNum = 0;
        CurrentUpgradeJew = null;
        ui.pgo_upgrade_panel.gameObject.SetActive(false);

        UpgradeJewIdList.Clear();

        mUserEquipData = GameRuntimeData.currentUserCardData.GetEquip(StateEquipNew.share.currentSlot).userequip;

        ShowModel();
        InitMainGemPanelUI();
        isPopUp = false;
    }

    void OnBtnCombineConfirm(GameObject go)
    {
        JewelLevelUpRequset request = new JewelLevelUpRequset();
        request.equip_id = mUserEquipData.id;


        // The request names the socket as 1 to 4. With no selected socket, nothing is sent.
        if (currentslot == slot1)
        {
            request.jewel_num = 1;
        }
        else if (currentslot == slot2)
        {
            request.jewel_num = 2;
        }
        else if (currentslot == slot3)
        {
            request.jewel_num = 3;
        }
        else if (currentslot == slot4)
        {
            request.jewel_num = 4;
        }
        else
        {
            return;
        }
        GetString();
        // No chosen units means an empty string, and the method returns without a request.
        if (getjson().CompareTo(string.Empty) == 0)
        {
            return;
        }
        // Wrapped in braces as a JSON object, for example {"3":3,"7":2}.
        request.jewel_ids = "{" + getjson() + "}";

        Card2pb.EquipJewel jew = CurrentJew;
        FlashTextForEquip ft = FlashText.Create<FlashTextForEquip>(ui.label_next_upgradegem_effect.transform, 0, 0);
        if (jew != null)
        {
            ft.AddInfo(new FlashTextInfo(EquipData.GetPropertyDesc(CurrentJew.property_name),
                CurrentJew.property_figure, 0));
        }
        ft.GetFightPoint(GameRuntimeData.currentUserCardData);

        var www = WWWRequestHelper.SendRequest2<JewelLevelUpRequset, PublicIntResponse>(WWWURL.JewUpgrade, request, (response) =>
          {
              // Status 1 is success and 4 means not enough gold; statuses 2 and 3 show nothing to
              // the player.
              if (response.status == 1)
              {
                  GameRuntimeData.currentUserCardData.CardEquips.Calc();
                  // UpdateUpgradePanel reloads mUserEquipData before UpdateGemSlot reads the
                  // socket values from it, and sets CurrentJew to the preview used by the flash
                  // text.
                  UpdateUpgradePanel();
                  UpdateGemSlot(currentslot.gameObject);
                  StateEquipNew.share.OnEquipInfoChange();

                  ui.fx_level_up.SetActive(false);
                  ui.fx_level_up.SetActive(true);

                  if (CurrentUpgradeJew != null)
                  {
                      ft.ModifyInfo(EquipData.GetPropertyDesc(CurrentJew.property_name),
                          CurrentUpgradeJew.property_figure);
                  }
                    
                  ft.AddFightPointInfo(GameRuntimeData.currentUserCardData);
                  ft.Run();

              }
              else if (response.status == 2)
              {

              }
              else if (response.status == 3)
              {
                      Debug.Log(response.status.ToString());

              }
              else if (response.status == 4)
              {
                  MessageBoxMgr.instance.PopDialog(string.Empty, MLString.union_tree_goldless,
                      MLString.Text_QuXiao, MLString.Text_QueDing, null, GotoMakeMoney);
              }
              // The chosen ids are cleared whatever the status was.
              UpgradeJewIdList.Clear();
          }
          );

        
    }

    public static bool IsHoleUpdate(Card2pb.UserEquip userequip, int hole = 0)
    {
        // Tells whether a socket holds a jewel below quality 10 whose remaining need can be paid
        // by all owned same-type jewels. Example: need_exp 100 and 40 stored leave 60 to pay; two
        // owned units worth 25 each give 50, which is false, and three give 75, which is true. A
        // hole value of 1 to 4 tests one socket; any other value tests all four.
        bool ret = false;
        int exp = 0;

        int maxexp = 0;

        //查找总经验值
        foreach (var userjewel in GameRuntimeData.GameUserInfo.userJewel.Values)
        {
            if (userjewel == null) continue;
            Card2pb.EquipJewel jewel1 = GameInfoDatabase.FindJewel(userjewel.item_id);
            if (jewel1 != null)
            {
                maxexp += jewel1.exp * userjewel.number;
            }
        }

        Card2pb.EquipJewel jewel = new Card2pb.EquipJewel();
        if (hole == 1)
        {
            // A socket value of 0 or below (empty, locked or hidden) never counts as upgradable.
            if (userequip.jewel_1<=0) return ret;

            exp = userequip.jewel_1_exp;


            jewel = GameInfoDatabase.FindJewel(userequip.jewel_1);
            int needexp = jewel.need_exp - exp;
            if (jewel.quality == 10) return ret;//满级返回False
            maxexp = 0;
            foreach (var userjewel in GameRuntimeData.GameUserInfo.userJewel.Values)
            {
                if (userjewel == null) continue;
                if (userjewel.number <= 0) continue;
                Card2pb.EquipJewel jewel1 = GameInfoDatabase.FindJewel(userjewel.item_id);
                if (jewel1 == null) continue;

                if (jewel1.type == jewel.type)
                {
                    maxexp += jewel1.exp * userjewel.number;
                }
            }

            if (maxexp >= needexp)
            {
                return true;
            }
        }
        else if (hole == 2)
        {
            if (userequip.jewel_2<=0) return ret;

            exp = userequip.jewel_2_exp;
            jewel = GameInfoDatabase.FindJewel(userequip.jewel_2);
            int needexp = jewel.need_exp - exp;
            if (jewel.quality == 10) return ret;//满级返回False
            maxexp = 0;
            foreach (var userjewel in GameRuntimeData.GameUserInfo.userJewel.Values)
            {
                if (userjewel == null) continue;
                if (userjewel.number <= 0) continue;
                Card2pb.EquipJewel jewel1 = GameInfoDatabase.FindJewel(userjewel.item_id);
                if (jewel1 == null) continue;

                if (jewel1.type == jewel.type)
                {
                    maxexp += jewel1.exp * userjewel.number;
                }
            }

            if (maxexp >= needexp)
            {
                return true;
            }
        }
        else if (hole == 3)
        {
            if (userequip.jewel_3 <= 0) return ret;

            exp = userequip.jewel_3_exp;
            jewel = GameInfoDatabase.FindJewel(userequip.jewel_3);
            int needexp = jewel.need_exp - exp;
            if (jewel.quality == 10) return ret;//满级返回False
            maxexp = 0;
            foreach (var userjewel in GameRuntimeData.GameUserInfo.userJewel.Values)
            {
                if (userjewel == null) continue;
                if (userjewel.number <= 0) continue;
                Card2pb.EquipJewel jewel1 = GameInfoDatabase.FindJewel(userjewel.item_id);
                if (jewel1 == null) continue;
                if (jewel1.type == jewel.type)
                {
                    maxexp += jewel1.exp * userjewel.number;
                }
            }

            if (maxexp >= needexp)
            {
                return true;
            }
        }
        else if (hole == 4)
        {
            if (userequip.jewel_4<= 0) return ret;

            exp = userequip.jewel_4_exp;
            jewel = GameInfoDatabase.FindJewel(userequip.jewel_4);
            int needexp = jewel.need_exp - exp;
            if (jewel.quality == 10) return ret;//满级返回False
            maxexp = 0;
            foreach (var userjewel in GameRuntimeData.GameUserInfo.userJewel.Values)
            {
                if (userjewel == null) continue;
                if (userjewel.number <= 0) continue;
                Card2pb.EquipJewel jewel1 = GameInfoDatabase.FindJewel(userjewel.item_id);
                if (jewel1 == null) continue;

                if (jewel1.type == jewel.type)
                {
                    maxexp += jewel1.exp * userjewel.number;
                }
            }

            if (maxexp >= needexp)
            {
                return true;
            }
        }
        else
        {
            // Tests sockets 1 to 4 in order and returns true at the first one that can level up.
            if (userequip.jewel_1 > 0)
            {
                jewel = GameInfoDatabase.FindJewel(userequip.jewel_1);
                int needexp = jewel.need_exp - userequip.jewel_1_exp;
                if (jewel.quality < 10)
                {
                    maxexp = 0;
                    foreach (var userjewel in GameRuntimeData.GameUserInfo.userJewel.Values)
                    {
                        if (userjewel == null) continue;
                        if (userjewel.number <= 0) continue;
                        Card2pb.EquipJewel jewel1 = GameInfoDatabase.FindJewel(userjewel.item_id);
                        if (jewel1 == null) continue;

                        if (jewel1.type == jewel.type)
                        {
                            maxexp += jewel1.exp * userjewel.number;
                        }
                    }

                    if (maxexp >= needexp)
                    {
                        return true;
                    }
                }

            }
            if (userequip.jewel_2 > 0)
            {
                jewel = GameInfoDatabase.FindJewel(userequip.jewel_2);
                int needexp = jewel.need_exp -userequip.jewel_2_exp;
                if (jewel.quality < 10)
                {
                    maxexp = 0;
                    foreach (var userjewel in GameRuntimeData.GameUserInfo.userJewel.Values)
                    {
                        if (userjewel == null) continue;
                        if (userjewel.number <= 0) continue;
                        Card2pb.EquipJewel jewel1 = GameInfoDatabase.FindJewel(userjewel.item_id);
                        if (jewel1 == null) continue;

                        if (jewel1.type == jewel.type)
                        {
                            maxexp += jewel1.exp * userjewel.number;
                        }
                    }

                    if (maxexp >= needexp)
                    {
                        return true;
                    }
                }

            }
            if (userequip.jewel_3 > 0)
            {
                jewel = GameInfoDatabase.FindJewel(userequip.jewel_3);
                int needexp = jewel.need_exp - userequip.jewel_3_exp;
                if (jewel.quality < 10)
                {
                    maxexp = 0;
                    foreach (var userjewel in GameRuntimeData.GameUserInfo.userJewel.Values)
                    {
                        if (userjewel == null) continue;
                        if (userjewel.number <= 0) continue;
                        Card2pb.EquipJewel jewel1 = GameInfoDatabase.FindJewel(userjewel.item_id);
                        if (jewel1 == null) continue;

                        if (jewel1.type == jewel.type)
                        {
                            maxexp += jewel1.exp * userjewel.number;
                        }
                    }

                    if (maxexp >= needexp)
                    {
                        return true;
                    }
                }

            }
            if (userequip.jewel_4 > 0)
            {
                jewel = GameInfoDatabase.FindJewel(userequip.jewel_4);
                int needexp = jewel.need_exp - userequip.jewel_4_exp;
                if (jewel.quality < 10)
                {
                    maxexp = 0;
                    foreach (var userjewel in GameRuntimeData.GameUserInfo.userJewel.Values)
                    {
                        if (userjewel == null) continue;
                        if (userjewel.number <= 0) continue;
                        Card2pb.EquipJewel jewel1 = GameInfoDatabase.FindJewel(userjewel.item_id);
                        if (jewel1 == null) continue;

                        if (jewel1.type == jewel.type)
                        {
                            maxexp += jewel1.exp * userjewel.number;
                        }
                    }

                    if (maxexp >= needexp)
                    {
                        return true;
                    }
                }

            }
            return ret;
        }
        return ret;


    }

    public static bool IsHoleEnchace(Card2pb.UserEquip userEquip)
    {
        // True only if at least one socket equals NoJewel and the player owns, with a positive
        // count, a jewel that CanInlay accepts for this equipment.
        if (userEquip == null)
        {
            return false;
        }
        if (userEquip.jewel_1 != (int)JewelType.NoJewel &&
            userEquip.jewel_2 != (int)JewelType.NoJewel &&
            userEquip.jewel_3 != (int)JewelType.NoJewel &&
            userEquip.jewel_4 != (int)JewelType.NoJewel)
        {
            return false;
        }
        var equip = GameInfoDatabase.FindEquip(userEquip.equip_id);
        foreach (var userjewel in GameRuntimeData.GameUserInfo.userJewel.Values)
        {
            if (userjewel == null || userjewel.number <= 0)
            {
                continue;
            }
            var jewel = GameInfoDatabase.FindJewel(userjewel.item_id);
            if (CanInlay(equip, jewel))
            {
                return true;
            }
        }
        return false;
    }

    int GetSpriteKuangColor(int color)//白蓝紫橙红
    {
        // Color 1 to 5 maps to frame index 1, 2, 4, 7 and 11; any other color uses 1.
        switch (color)
        {
            case 1:return 1; break;
            case 2:return 2; break;
            case 3:return 4; break;
            case 4:return 7; break;
            case 5:return 11; break;
            default: break;
        }
        return 1;
    }

    public override string GetHelp()
    {
        // Help text for this tab.
        return MLString.help_text_equip_decorat;

    }
    public override string GetTitle()
    {
        // Title text for this tab.
        return MLString.TextEquipNew_Enchase;
    }


    public static bool IsUnlock()
    {
            // Unlocking is decided entirely by UnlockHelper.
            return  UnlockHelper.EquipEnchaseUnlock();    
    }
    public static string GetLockTips()
    {
        return MLString.TextPassStageUnlockJew;
    }
    
    //自动选择宝石事件
    void OnBtnAutoChoose(GameObject go)
    {    
        // Toggles between adding and removing the planned units. The max-level check applies only
        // when adding. StopAllCoroutines ends every coroutine on this component, hold repeats
        // included, and also a running OnConfirmEnchace or Drill.
        if (CurrentUpgradeJew.quality == MaxUpgradeJewLevel && IsAutoChoose == true)
        {
            MessageBoxMgr.instance.PopTip(string.Empty, MLString.TextAlreadyMaxLevel);
            return;
        }
        IsPress = false;
        StopAllCoroutines();
        if (IsAutoChoose)
        {
            // Builds the plan first, then clicks each planned unit through the normal add path, so
            // JewNum and the exp totals update as they do for manual clicks.
            CaculateExpByAutoChoose();
            using (var it = listAutoChooseJew.GetEnumerator())
            {
                while (it.MoveNext())
                {
                    var item = it.Current;
                    for (int i = 0; i < item.num; i++)
                    {
                        var autoch = Upgradejewlist.Find(x => x.userjew.item_id == item.jew.id);
                        if (autoch != null && IsAutoChoose)
                        {
                            OnBtnClickUpgradeItem(autoch);
                        }

                    }
                }
            }

        }
        else
        {
            // Removing walks the same plan built by the last add, one minus step per planned unit.
            using (var it = listAutoChooseJew.GetEnumerator())
            {
                while (it.MoveNext())
                {
                    var item = it.Current;
                    for (int i = 0; i < item.num; i++)
                    {
                        var autoch = Upgradejewlist.Find(x => x.userjew.item_id == item.jew.id);
                        if (autoch != null)
                        {
                            OnBtnClickUpgradeMinus(autoch);
                        }


                    }
                }
            }
        }      
        IsAutoChoose = !IsAutoChoose;
        ui.label_autochoose.text = IsAutoChoose ? MLString.TextAutoChoose : MLString.TextCancelAntoChoose;

        GuideManager.Share.InitData(ui.btn_upgrade_confirm.transform, GuideType.Guide_Inlay_ClickUpgradeConfirm);

    }

    //计算自动选宝石的经验值
    public void CaculateExpByAutoChoose()
    {
        // Computes the exp still needed for the next preview level. It then goes through same-type
        // jewels below MaxUpgradeJewLevel, lowest quality first, taking available units until the
        // need drops to zero or below. Example: 50 needed and exp-20 units with JewNum 4 take 3
        // units, since 50 becomes 30, then 10, then -10.
        int jewexp = 0;
        if (CurrentJew == CurrentUpgradeJew)
        {
            jewexp = CurrentUpgradeJew.need_exp - (RealExpNum - FindAlreadyUpgradeExp() + OriginalExp);
        }
        else
        {
            jewexp = CurrentUpgradeJew.need_exp - (RealExpNum - FindAlreadyUpgradeExp() + OriginalExp);
        }

        listAutoChooseJew.Clear();
        List<Card2pb.UserJewel> SortedUserjewels = new List<Card2pb.UserJewel>();
        foreach (var userjewel in GameRuntimeData.GameUserInfo.userJewel.Values)
        {
            Card2pb.EquipJewel jew;
            if (userjewel == null || userjewel.number == 0)
            {
                continue;
            }
            if (userjewel.item_id == 0)
            {
                continue;
            }
            int itemID = userjewel.item_id;
            jew = GameInfoDatabase.FindJewel(itemID);
            if (jew == null) continue;
            if (jew.quality == MaxUpgradeJewLevel)
            {
                continue;
            }

            SortedUserjewels.Add(userjewel);
        }
        SortedUserjewels.Sort((x, y) => 
        {
            var leftjew = GameInfoDatabase.FindJewel(x.item_id);
            var rightjew = GameInfoDatabase.FindJewel(y.item_id);
            return leftjew.quality.CompareTo(rightjew.quality);
        });

        foreach (var sorted in SortedUserjewels)
        {
            Card2pb.EquipJewel mjew = new Card2pb.EquipJewel();
            mjew = GameInfoDatabase.FindJewel(sorted.item_id);
            if (mjew.quality == MaxUpgradeJewLevel)
            {
                continue;
            }
            if (sorted.number > 0 && mjew.type == CurrentUpgradeJew.type)
            {
                var jewitem = Upgradejewlist.Find(x => x.userjew.item_id == mjew.id);
                int num = 0;
                // Only units still available (JewNum) are considered; jewels already fed are left
                // out.
                for (int i = 0; i < jewitem.JewNum; i++)
                {
                    if (jewexp > 0)
                    {
                        jewexp -= mjew.exp;
                        num++;
                    }
                }

                AutoChooseJewItem autoitem = new AutoChooseJewItem(mjew, num);
                listAutoChooseJew.Add(autoitem);
            }
        }
    }

    void OnBtnUpdateUpgradeJew(int exp)
    {
        // Only the first loop pass acts: it moves the preview up one level when exp exceeds
        // need_exp minus OriginalExp.
        for (int i = 0; i < 10; i++)
        {
            if (i == 0)
            {
                if (CurrentUpgradeJew.need_exp - OriginalExp <exp)
                {
                    CurrentUpgradeJew = UpdateCurrentJewByLevel(1);
                }
            }          
        }
    }

    void OnBtnHelp(GameObject go)
    {
        // Opens the help widget; its callback and the call after it go to the empty model methods.
        WidgetStateHelp.Create(this, "", (n)=>
        {
            ShowModel();
        });
        HideModel();
    }

    void OnBtnCancelAutoChoose()
    {

        // Takes back every planned unit through the minus path, like the remove branch of
        // OnBtnAutoChoose.
        using (var it = listAutoChooseJew.GetEnumerator())
        {
            while (it.MoveNext())
            {
                var item = it.Current;
                for (int i = 0; i < item.num; i++)
                {
                    var autoch = Upgradejewlist.Find(x => x.userjew.item_id == item.jew.id);
                    if (autoch != null)
                    {
                        OnBtnClickUpgradeMinus(autoch);
                    }


                }
            }
        }


    }

    public override void OnBackKey(System.Action leftAction = null, System.Action rightAction = null)
    {
        // Closes the topmost sub-panel in this order: inlay, upgrade, then drill. The drill panel
        // is closed only when the buy box is not open.
        if (ui.pgo_enchase.activeSelf)
        {
            OnBtnCloseEnchacePanel(null);
        }
        else if (ui.pgo_upgrade_panel.gameObject.activeSelf)
        {
            OnBtnCloseUpgradePanel(null);
        }
        else if (ui.pgo_drill_panel.activeSelf && this.mBuyBox == null)
        {
            OnBtnCloseDrillPanel(null);
        }
    }

    public static StateEquipEnchase share
    {
        get
        {
            // Static access to the instance that last entered.
            return mShare;
        }
    }

    public void ToJewelSource()
    {
        // Activates the jewel source child state created in AddStates.
        ChangeState(mStateJewelSource);
    }

    public void ToNull()
    {
        // Leaves whichever child state is active.
        ChangeState(null);
    }

    protected void AddStates()
    {
        // Creates the child state that GotoEnchancePanel later switches to.
        mStateJewelSource = AddChild<StateJewelSource>(null);
        ToState();
    }

    protected void CreateUI()
    {
        // Loads the panel prefab and keeps its component, which every UI method reads.
        CreateUIRoot("ui_new/ui_panel_equip_enchase_new");
        ui = uiroot.GetComponent<ui_panel_equip_enchase_new>();
  
    }
}
