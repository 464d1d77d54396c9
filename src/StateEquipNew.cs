/*
 * Runs the equipment screen: it builds the screen UI, registers five child tab states (equip,
 * upgrade, inlay, star-up, wash) and picks the hero's starting slot and tab. It then routes
 * button, slot, hero-list and back-key input into slot and tab changes. The shared selection lives
 * in currentSlot (a 1-based slot id), tabType and GameRuntimeData.currentUserCardData, and child
 * states can reach this object through the static share property. OnEnter must call CreateUI,
 * AddStates and Init in that order, because Init reads ui and its final UpdateTab switches to a
 * child state and casts current. Most navigation handlers first ask StateEquipWash.OnLeaveTip and
 * StateEquipStarup.OnStarUpChange and stop when either returns true.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Card2pb;

/// <summary>
/// Parent scene state whose current child is one of the five tab states; UpdateTab and the To*
/// methods pick which child runs.
/// </summary>
public class StateEquipNew: SceneState  {
	/// <summary>
	/// Each value maps to one checkmark sprite in SetTab and to one child state in UpdateTab.
	/// </summary>
	public enum TabType {
		Equip,
		Upgrade,
		Inlay,
		StarUp,
		Wash,
	};
	
	/// <summary>
	/// Selected tab; assigning it alone does not switch the running child state, which only
	/// UpdateTab does.
	/// </summary>
	TabType  tabType;
	/// <summary>
	/// Passed by ref to GameRuntimeData.CheckValueChanged each frame; the hero-list and tab hints
	/// are refreshed only on frames where that call returns true.
	/// </summary>
	int refUpdateCnt = 0;
	
	HeroListNew		mHeroList;
	/// <summary>
	/// Six slot widgets where index i shows slot id i + 1; filled in Init, so UpdateSlot,
	/// UpdateSlots and the Fx methods need Init to have run.
	/// </summary>
	EquipSlotItem[]	_equipSlots;
	
	/// <summary>
	/// Set true by OnBtnAlbum just before leaving for the constellation field; nothing here sets it
	/// back to false.
	/// </summary>
	public static bool 	isStateEquip = false;
	/// <summary>
	/// 1-based slot id (1..6) passed straight to GetEquip; the matching widget is
	/// _equipSlots[currentSlot - 1].
	/// </summary>
	public int currentSlot = 1;
	/// <summary>
	/// Five suit part widgets in display order; entry i shows suitinfo.Slots[i] in SetSuitInfo and
	/// maps to press handler i + 1.
	/// </summary>
	private List<suitpart> partList = new List<suitpart>();
	UIScrollView	mScrollView;
	
	/// <summary>
	/// Tooltip created on the first press that needs it, then shown and hidden on press and
	/// release, and destroyed in OnLeave.
	/// </summary>
	CommonTip	mEquipTip;
	public GameObject mUIRoot3D;
	GearIcon gearIcon;
	
	HeroModel mHeroModel;
	
	TopbarPanel m_topbar;
	WidgetStateTopbar m_widget_topbar;
	
	public GameObject pivot;
	GameObject model;
	
	private float m_anitimer = 3f;
	
	/// <summary>
	/// mShare is set first so share is valid during Init; CreateUI must precede Init because Init
	/// reads ui, and AddStates must precede Init because Init ends with UpdateTab switching to a
	/// child state.
	/// </summary>
	public override void OnEnter () {
		
		mShare = this;
		CreateUI();
		AddStates();
		Init();

		Guide();
	}
	
	private void Guide() 
	{
	}
	
	/// <summary>
	/// Tears down what this state created: the hero model, the 3D UI root made by CreateModel and
	/// the tooltip. Each is null-checked because the model coroutine or a tooltip press may never
	/// have run.
	/// </summary>
	public override void OnLeave () {
		
		base.OnLeave ();
		
		ui = null;
		if (mHeroModel != null)
			mHeroModel.Destroy();
		mHeroModel = null;
		
		if( mUIRoot3D != null)
		{
			GameObject.Destroy( mUIRoot3D);
			mUIRoot3D = null;
		}
		
		if (mEquipTip)
		{
			GameObject.Destroy( mEquipTip.gameObject);
			mEquipTip = null;
		}
	}
	
	/// <summary>
	/// The active child state and the hero model are ticked every frame; the hint refresh is gated
	/// by the runtime change counter.
	/// </summary>
	public override void OnUpdate () {
		if (current) current.OnUpdate();
		
		if (mHeroModel != null)
			mHeroModel.OnUpdate();
		
		UpdateTopBar();
		
		if (GameRuntimeData.CheckValueChanged(ref refUpdateCnt))
		{
			mHeroList.UpdateHints();
			UpdateTabHints();
		}
	}
	
	/// <summary>
	/// Returns null for an empty slot; the tab handlers test for this null before they switch tabs.
	/// </summary>
	public EquipData GetCurrentEquip()
	{
		return GameRuntimeData.currentUserCardData.GetEquip(currentSlot);
	}
	
	public static StateEquipNew share { get { return mShare; } }
	
	/// <summary>
	/// Wires every button, builds the slot widgets and hero list, chooses the starting slot and
	/// tab, then refreshes all views. The hero texture stays disabled until CreateModel has made
	/// the model.
	/// </summary>
	public void Init () {
		ui.texture_hero.enabled = false;
		GenericHelper.NGUIOnDrag(ui.texture_hero.gameObject, OnDragModel);
		
		// 准备
		currentSlot = 1;
		// The flag set by the power-strengthen screen is cleared at once, so it applies to only
		// one entry.
		if (StatePowerStrong.gotoEquip) {
			StatePowerStrong.gotoEquip = false;
			currentSlot = GameRuntimeData.currentUserEquipDataId;
		}
		
		UpdateHeroBtnHint();
		
		// 初始化界面事件
		GenericHelper.NGUIOnClickSound(ui.btn_back.gameObject, OnBack);
		GenericHelper.NGUIOnClickSound(ui.btn_back1.gameObject, OnBack);
		GenericHelper.NGUIOnClickSound(ui.btn_equip.gameObject, OnTabEquip);
		GenericHelper.NGUIOnClickSound(ui.btn_upgrade.gameObject, OnTabUpgrade);
		GenericHelper.NGUIOnClickSound(ui.btn_inlay.gameObject, OnTabInlay);
		// The lock sprite only marks the button; OnTabInlay still runs on click and checks the
		// lock itself.
		ui.sprite_lock_4.enabled = !UnlockHelper.EquipEnchaseUnlock();
		
		bool can = StateEquipStarup.IsUnlock();
		
		GenericHelper.NGUIOnClickSound(ui.btn_star_up.gameObject, OnTabStarUp);
		ui.sprite_lock_5.enabled = !can;
		
		bool can1 = StateEquipWash.IsUnlock();
		GenericHelper.NGUIOnClickSound(ui.btn_wash.gameObject, OnTabWash);
		ui.sprite_lock_2.enabled = !can1;
		
		GenericHelper.NGUIOnClickSound(ui.btn_hero.gameObject, OnHero);
		GenericHelper.NGUIOnClickSound(ui.btn_album.gameObject, OnBtnAlbum);
		ui.label_tujian.text = MLString.TextYingXiongTujian;

		// Combine
		GenericHelper.NGUIOnClickSound(ui.btn_combin.gameObject, OnCombine);
		StateEquipCombine.OnHintChange(ui.btn_combin.gameObject);
		ui.sprite_combinelock.gameObject.SetActive(!UnlockHelper.EquipCombineUnlock());
		
		GenericHelper.NGUIOnClickSound(ui.btn_help.gameObject, OnHelp);
		
		// Equip Relation
		bool isRelationUnlocked = false;
		string relationLockMessage = string.Empty;
		// The unlock state and the message are read once here and captured by the click lambda, so
		// an unlock during this visit is not reflected until Init runs again.
		isRelationUnlocked = UnlockHelper.GetEquipRelationUnlock(out relationLockMessage);
		Transform lockTrans = ui.btn_relation.transform.Find("sprite_lock_2");
		// If the button has no child named sprite_lock_2, only the lock indicator is skipped and
		// the click handler is still registered.
		if(lockTrans)
		{
			lockTrans.gameObject.SetActive(!isRelationUnlocked);
		}
		GenericHelper.NGUIOnClickSound(ui.btn_relation.gameObject, (go)=>{
			if(isRelationUnlocked)
			{
				WidgetEquipRelation.Create(this, uiroot);
			}
			else
			{
				MessageBoxMgr.instance.PopTip(string.Empty, relationLockMessage);
			}
		});
		
	
		// suitInfo
		InitSuitUI();
		
		// 初始化装备槽
		_equipSlots = new EquipSlotItem[6];
		
		_equipSlots[0] = EquipSlotItem.Get(ui.widget_equipslot_1);
		
		_equipSlots[1] = EquipSlotItem.Get(ui.widget_equipslot_2);
		
		_equipSlots[2] = EquipSlotItem.Get(ui.widget_equipslot_3);
		
		_equipSlots[3] = EquipSlotItem.Get(ui.widget_equipslot_4);
		
		_equipSlots[4] = EquipSlotItem.Get(ui.widget_equipslot_5);
		
		_equipSlots[5] = EquipSlotItem.Get(ui.widget_equipslot_6);
		
		// 初始化装备槽
		for(int i =0;i<6;i++)
		{
			// Each widget gets its 1-based slot id, which is the id OnEquipSlot later receives.
			_equipSlots[i].Init(i+1);
		}

		gearIcon = GearIcon.Get (ui.gadget_gear_icon.gameObject);
		gearIcon.Init ();
		gearIcon.OnPress (OnPress_Gear);
		
		GameObject scrollView = GenericHelper.FindChildByName(mUIRoot, "Scroll View", true);
		mScrollView = scrollView.GetComponent<UIScrollView>();
		// OnHeroSelect is the callback for taps on a hero in this list.
		mHeroList = new HeroListNew(scrollView, OnHeroSelect, true, GroupType.group_chuangguan);
		mHeroList.Init();
		
		// Selects the first worn slot in order 1 to 6, for example equip_1 = 0 and equip_2 > 0
		// gives slot 2; if nothing is worn, the slot chosen above is kept.
		if(GameRuntimeData.currentUserCardData.equip_1 > 0)
		{
			currentSlot = 1;
		}
		else if(GameRuntimeData.currentUserCardData.equip_2 > 0)
		{
			currentSlot = 2;
		}
		else if(GameRuntimeData.currentUserCardData.equip_3 > 0)
		{
			currentSlot = 3;
		}
		else if(GameRuntimeData.currentUserCardData.equip_4 > 0)
		{
			currentSlot = 4;
		}
		else if(GameRuntimeData.currentUserCardData.equip_5 > 0)
		{
			currentSlot = 5;
		}
		else if(GameRuntimeData.currentUserCardData.equip_6 > 0)
		{
			currentSlot = 6;
		}
		
		GuideType guideType = GuideManager.Share.GetCurrentGuide ();
		// Wash guide: selects the first slot whose equipment quality is at least 7 (slot order 1
		// to 6), or keeps the slot chosen above if none qualifies, and opens the Wash tab.
		if(guideType == GuideType.Guide_Wash_ClickEquip)
		{
			for(int i = 0; i < 6; i++)
			{
				int slot = i + 1;
				EquipData equipData = GameRuntimeData.currentUserCardData.GetEquip(slot);
				if(equipData != null)
				{
					int quality = equipData.equip.quality;
					if(quality >= 7)
					{
						currentSlot = slot;
						break;
					}
				}
			}
			
			SetTab (TabType.Wash);
		}
		else if(guideType == GuideType.Guide_Inlay_EnterEquip)
		{
			// Inlay guide: prefers slot 2, then slot 3, and leaves tabType as it is because SetTab
			// is not called on this branch.
			if(GameRuntimeData.currentUserCardData.equip_2 > 0)
			{
				currentSlot = 2;
			}
			else if(GameRuntimeData.currentUserCardData.equip_3 > 0)
			{
				currentSlot = 3;
			}
		}
		else
		{
			SetTab (TabType.Equip);
		}
		
		// Slot widgets and hints are refreshed before UpdateSlot and UpdateTab; UpdateTab must
		// come after SetTab, since it reads tabType to choose the child state and then reads
		// current for the title.
		UpdateSlots();
		UpdateTabHints();
		
		UpdateSlot();
		UpdateTab();
		
		// The hero button is hidden and reappears 0.3 seconds later through ShowBtnHero; the 3D
		// model is built a frame later by CreateModel.
		ui.btn_hero.gameObject.SetActive(false);
		StartCoroutine(ShowBtnHero());
		StartCoroutine(CreateModel());
		
		// Each guide is tried in turn and the chain stops at the first InitData that returns true,
		// so at most one guide target is bound here.
		if (GuideManager.Share.InitData(ui.btn_inlay.transform, GuideType.Guide_Inlay_ClickEquip))
			return;
		
		if (GuideManager.Share.InitData(ui.btn_wash.transform, GuideType.Guide_Wash_ClickEquip))
			return;
		
		if (GuideManager.Share.InitData(ui.btn_star_up.transform, GuideType.Guide_Upgrade_ClickEquip))
			return;
		
		if (GuideManager.Share.InitData(ui.btn_relation.transform, GuideType.Guide_EquipRelation_Relation))
			return;
	}
	
	/// <summary>
	/// Hides the background object of the 3D scene prefab; mUIRoot3D must already exist, which
	/// CreateModel ensures by calling this right after adding it.
	/// </summary>
	protected virtual void SetBg()
	{
		ui_scene_hero_3d m_ui = mUIRoot3D.GetComponent<ui_scene_hero_3d>();
		m_ui.pgo_bg.SetActive(false);
	}
	
	/// <summary>
	/// Waits until the end of the frame, then adds the 3D scene prefab under the NGUI 3D root,
	/// attaches HeroModel to this object and enables the hero texture so it can be dragged.
	/// OnDragModel does nothing until mHeroModel is set.
	/// </summary>
	IEnumerator CreateModel()
	{
		yield return new WaitForEndOfFrame();
		GameObject prefab = ResManager.LoadNGUIRes("ui_new/ui_scene_hero_3d");
		this.mUIRoot3D = NGUITools.AddChild(StateManager.share.ngui_3d_root, prefab);
		SetBg();
		mHeroModel = gameObject.AddComponent<HeroModel>();
		mHeroModel.Init(true);
		ui.texture_hero.enabled = true;
	}
	
	public bool isPopUp = false;
	
	/// <summary>
	/// After the leave prompts, marks isStateEquip and moves to the constellation field, then asks
	/// that state to switch to its equip view.
	/// </summary>
	private void OnBtnAlbum(GameObject go)
	{
		if(StateEquipWash.OnLeaveTip())
		{
			return ;
		}
		
		if(StateEquipStarup.OnStarUpChange())
		{
			return ;
		}
		
		isStateEquip = true;
		
		StateMainMenu.share.ToConstellationField();
		
		StateConstellationField.share.OnBtnChageToEquip(null);
	}
	
	public void ReloadHeroModel() {
		if(mHeroModel!=null)
		{
			mHeroModel.UpdateModel(true);
		}
	}
	
	public void ShowModel()
	{
	}
	
	public void HideModel()
	{
	}
	
	/// <summary>
	/// The list is cleared before refilling so that a repeated Init does not add duplicates; the
	/// five press handlers pass indices 0 to 4 to OnSuitPartTips.
	/// </summary>
	private void InitSuitUI()
	{
		// setinfo
		GenericHelper.NGUIOnClickSound(ui.btn_set.gameObject, OnSet);
		GenericHelper.NGUIOnClickSound(ui.btn_close.gameObject, OnSetClose);
		this.partList.Clear();
		this.partList.Add(this.ui.widget_suitpart_1.GetComponent<suitpart>());
		this.partList.Add(this.ui.widget_suitpart_2.GetComponent<suitpart>());
		this.partList.Add(this.ui.widget_suitpart_3.GetComponent<suitpart>());
		this.partList.Add(this.ui.widget_suitpart_4.GetComponent<suitpart>());
		this.partList.Add(this.ui.widget_suitpart_5.GetComponent<suitpart>());
		
		UIEventListener.Get( ui.widget_suitpart_1).onPress = OnPress_SuitPart1;
		UIEventListener.Get( ui.widget_suitpart_2).onPress = OnPress_SuitPart2;
		UIEventListener.Get( ui.widget_suitpart_3).onPress = OnPress_SuitPart3;
		UIEventListener.Get( ui.widget_suitpart_4).onPress = OnPress_SuitPart4;
		UIEventListener.Get( ui.widget_suitpart_5).onPress = OnPress_SuitPart5;
	}
	
	// 导航按钮事件
	void OnBack(GameObject go) {
		if(StateEquipWash.OnLeaveTip())
		{
			return ;
		}
		
		if(StateEquipStarup.OnStarUpChange())
		{
			return ;
		}
		
		if (CanBackState()) {
			ExecuteBackState();
		} else {
			StateMainMenu.share.ToMainStage(StateMainStage.MenuType.MainStage);
			if (GuideManager.Share.IsCurrentGuide(GuideType.Guide_Gear_Back))
			{
				GuideManager.Share.FinishGroup(GuideType.Guide_Gear);
				StateMainStage.share.ShowAnnounce();
			}
		}
	}
	
	/// <summary>
	/// Switches the tab and the child state, unless the target tab is already selected or a wash or
	/// star-up leave prompt stops it.
	/// </summary>
	void ChangeTab(TabType targetTab)
	{
		if (tabType == targetTab)
			return;
		
		if(StateEquipWash.OnLeaveTip())
		{
			return ;
		}
		
		if(StateEquipStarup.OnStarUpChange())
		{
			return ;
		}
		
		SetTab(targetTab);
		UpdateTab();
	}
	
	/// <summary>
	/// Updates only the field and the five checkmarks; call UpdateTab afterwards, as ChangeTab
	/// does, to switch the child state.
	/// </summary>
	void SetTab(TabType targetTab)
	{
		tabType = targetTab;
		ui.sprite_checkmark_equip.gameObject.SetActive(tabType == TabType.Equip);
		ui.sprite_checkmark_upgrade.gameObject.SetActive(tabType == TabType.Upgrade);
		ui.sprite_checkmark_inlay.gameObject.SetActive(tabType == TabType.Inlay);
		ui.sprite_checkmark_star_up.gameObject.SetActive(tabType == TabType.StarUp);
		ui.sprite_checkmark_wash.gameObject.SetActive(tabType == TabType.Wash);
	}
	
	public void OnTabEquip(GameObject go) {
		
		ChangeTab(TabType.Equip);
	}
	
	/// <summary>
	/// Shared tab-entry flow: refuse if the hero has no equipment at all; if the selected slot is
	/// empty, move to the first worn slot (for example slot 1 empty and slot 3 worn gives slot 3),
	/// then refresh the slot views before switching tabs.
	/// </summary>
	public void OnTabUpgrade(GameObject go) {
		if (GameRuntimeData.FindUserEquipForCard(GameRuntimeData.currentUserCardData.id).Count == 0) {
			
			FloatTextBox.Create( StateManager.share.ngui_2d_root, MLString.TextYouAreNaked);
			return;
		}
		
		if (GetCurrentEquip() == null) {
			//当某个英雄装备不穿戴的时候，查找是否有装备，有装备直接选中显示,同时请求装备
			FindNewSite();
			//装备为null，很无耻
			if (GetCurrentEquip() == null) {
				FloatTextBox.Create( StateManager.share.ngui_2d_root, MLString.Gear_EmptyThisSlot);
				return;
			}
			// 只更改状态，但不切换display
			UpdateSlots();
			UpdateSlot();
		}
		
		ChangeTab(TabType.Upgrade);
	}
	
	public void OnTabInlay(GameObject go) {
		// Inlay is ignored while any of these three gear guide steps is active.
		if (GuideManager.Share.IsCurrentGuide(GuideType.Guide_Gear_TabUpgrade)
		    || GuideManager.Share.IsCurrentGuide(GuideType.Guide_Gear_OneKey)
		      || GuideManager.Share.IsCurrentGuide(GuideType.Guide_Gear_OneKeyUpgrade))
			return ;
		
		bool can = UnlockHelper.EquipEnchaseUnlock();
		if (!can)
		{
			MessageBoxMgr.instance.PopTip(string.Empty, UnlockHelper.GetEquipInlayMessage(), closePopUpcallback, closePopUpcallback);
			// isPopUp blocks OnBackKey until the tip's callback clears it through
			// closePopUpcallback.
			isPopUp = true;
			return;
		}
		
		if (GameRuntimeData.FindUserEquipForCard(GameRuntimeData.currentUserCardData.id).Count == 0) {
			// 您没有任何装备，不能镶嵌
			FloatTextBox.Create( StateManager.share.ngui_2d_root, MLString.TextYouAreNaked);
			return;
		}
		
		if (GetCurrentEquip() == null) {
			//当某个英雄装备不穿戴的时候，查找是否有装备，有装备直接选中显示,同时请求装备
			FindNewSite();
			//装备为null，很无耻
			if (GetCurrentEquip() == null) {
				FloatTextBox.Create( StateManager.share.ngui_2d_root, MLString.Gear_EmptyThisSlot);
				return;
			}
			// 只更改状态，但不切换display
			UpdateSlots();
			UpdateSlot();
		}
		
		ChangeTab(TabType.Inlay);
	}
	
	/// <summary>
	/// Same flow as OnTabUpgrade, with the star-up lock checked first.
	/// </summary>
	public void OnTabStarUp(GameObject go)
	{
		bool can = StateEquipStarup.IsUnlock();
		
		if (!can)
		{
			MessageBoxMgr.instance.PopTip(string.Empty, StateEquipStarup.GetLockTips());
			return;
		}
		
		if (GameRuntimeData.FindUserEquipForCard(GameRuntimeData.currentUserCardData.id).Count == 0)
		{
			// 您没有任何装备，不能镶嵌
			FloatTextBox.Create( StateManager.share.ngui_2d_root, MLString.TextYouAreNaked);
			return;
		}
		
		if (GetCurrentEquip() == null)
		{
			//当某个英雄装备不穿戴的时候，查找是否有装备，有装备直接选中显示,同时请求装备
			FindNewSite();
			//装备为null，很无耻
			if (GetCurrentEquip() == null)
			{
				FloatTextBox.Create( StateManager.share.ngui_2d_root, MLString.Gear_EmptyThisSlot);
				return;
			}
			// 只更改状态，但不切换display
			UpdateSlots();
			UpdateSlot();
		}
		
		ChangeTab(TabType.StarUp);
	}
	
	/// <summary>
	/// Same flow as OnTabUpgrade, with the wash lock tip setting isPopUp as in OnTabInlay.
	/// </summary>
	public void OnTabWash(GameObject go)
	{
		bool can = StateEquipWash.IsUnlock();
		
		if (!can)
		{
			MessageBoxMgr.instance.PopTip(string.Empty, StateEquipWash.GetUnlockTips(), closePopUpcallback, closePopUpcallback);
			isPopUp = true;
			return;
		}
		
		if (GameRuntimeData.FindUserEquipForCard(GameRuntimeData.currentUserCardData.id).Count == 0)
		{
			// 您没有任何装备，不能镶嵌
			FloatTextBox.Create( StateManager.share.ngui_2d_root, MLString.TextYouAreNaked);
			return;
		}
		
		if (GetCurrentEquip() == null)
		{
			//当某个英雄装备不穿戴的时候，查找是否有装备，有装备直接选中显示,同时请求装备
			FindNewSite();
			//装备为null，很无耻
			if (GetCurrentEquip() == null)
			{
				FloatTextBox.Create( StateManager.share.ngui_2d_root, MLString.Gear_EmptyThisSlot);
				return;
			}
			// 只更改状态，但不切换display
			UpdateSlots();
			UpdateSlot();
		}
		
		ChangeTab(TabType.Wash);
	}
	
	private void OnHero(GameObject go) {
		if(StateEquipWash.OnLeaveTip())
		{
			return ;
		}
		
		if(StateEquipStarup.OnStarUpChange())
		{
			return ;
		}
		
		StateMainMenu.share.ToHero();
	}
	
	/// <summary>
	/// After the leave prompts, shows the unlock tip when combining is locked, otherwise moves to
	/// the combine state.
	/// </summary>
	private void OnCombine(GameObject go) {
		if(StateEquipWash.OnLeaveTip())
		{
			return ;
		}
		
		if(StateEquipStarup.OnStarUpChange())
		{
			return ;
		}
		
		bool can = UnlockHelper.EquipCombineUnlock();
		if (!can)
		{
			MessageBoxMgr.instance.PopTip(string.Empty, UnlockHelper.GetEquipCombineUnlockMessage(), closePopUpcallback, closePopUpcallback);
			isPopUp = true;
			return;
		}
		
		StateMainMenu.share.ToEquipCombine();
	}
	
	private void OnHeroLeft(GameObject go) {
		mScrollView.MoveRelative(new Vector3(90f, 0, 0));
	}
	
	private void OnHeroRight(GameObject go) {
		mScrollView.MoveRelative(new Vector3(-90f, 0, 0));
	}
	
	/// <summary>
	/// Casts current to StateEquipTab, so every child state registered in AddStates is expected to
	/// derive from it; the help widget's close callback calls ShowModel.
	/// </summary>
	private void OnHelp(GameObject go) {
		HideModel();
		StateEquipTab tab = (StateEquipTab)current;
		WidgetStateHelp.Create(this,
		                       tab.GetHelp(),
		                       delegate(int n) {
			ShowModel();
		});
	}
	
	private void OnSet(GameObject go) {
		SetSuitInfo();
	}
	
	/// <summary>
	/// UpdateSlot only shows btn_set when the selected slot holds equipment with a known suit, so
	/// equipData is non-null when this runs from OnSet. The panel is hidden when the suit id is 0
	/// or below or not found.
	/// </summary>
	void SetSuitInfo() 
	{
		EquipData equipData = GameRuntimeData.currentUserCardData.GetEquip(currentSlot);
		
		ui.label_set_title.text = MLString.TaoZhuangShuXing;
		int suit = equipData.equip.suit;
		if(suit <= 0)
		{
			ui.pgo_set_info.SetActive(false);
			return;
		}
		SuitInfo suitinfo = GameInfoDatabase.FindSuit(suit);
		if (suitinfo == null)
		{
			ui.pgo_set_info.SetActive(false);
			return;
		}
		HideModel();
		ui.pgo_set_info.SetActive(true);
		
		List<UserEquipData> equips = null;
		if(GameRuntimeData.currentUserCardData != null)
		{
			equips = GameRuntimeData.currentUserCardData.GetAllEquips();
		}
		
		int totalCount = suitinfo.Slots.Count;
		int activeCount = 0;
		// Parts beyond the suit's slot count are hidden. For example, a 4-slot suit shows parts 0
		// to 3 and hides part 4.
		for (int i = 0; i < partList.Count; i++)
		{
			suitpart slot = partList[i];
			if (i < totalCount)
			{
				Card2pb.Equip equip = suitinfo.Slots[i];
				// The piece in the same site as the selected equipment always counts as active;
				// the others are checked with IsActive against all the hero's worn equipment.
				bool active = (equip.site == equipData.equip.site) ? true : suitinfo.IsActive(equips, i);
				string icon = equip.icon;
				if (active)
				{
					activeCount++;
				}
				slot.gameObject.SetActive(true);
				slot.texture_equip_icon.mainTexture = ResManager.LoadTexture( icon);
				// The frame sprite name is built from quality, so quality 5 gives "bg_5".
				slot.sprite_equip_kuang.spriteName = "bg_" + equip.quality;
				slot.sprite_mask.enabled = !active;
			}
			else
			{
				slot.gameObject.SetActive(false);
			}
		}
		bool ignoreCount = false;
		string colorCode = GameConfig.GetColorCode(equipData.equip.color);
		// activeCount decides which suit bonus text is produced. For example, the selected piece
		// plus one other active piece gives 2.
		ui.label_set_effect.text = suitinfo.GetDesc(activeCount, colorCode, ignoreCount);
	}
	
	/// <summary>
	/// Also hides the tooltip, which may have been left open by a suit part press.
	/// </summary>
	void OnSetClose(GameObject go)
	{
		ShowModel();
		ui.pgo_set_info.SetActive(false);
		if (mEquipTip != null)
			mEquipTip.gameObject.SetActive(false);
	}
	
	/// <summary>
	/// Press shows the tooltip for the equipment worn in the selected slot, given together with all
	/// the hero's worn equipment; release hides it. An empty slot does nothing.
	/// </summary>
	void OnPress_Gear (GameObject go ,bool isPressed)
	{
		UserCardData userCardData = GameRuntimeData.currentUserCardData;
		EquipData equipData = userCardData.GetEquip(currentSlot);
		if (equipData == null)
			return;
		if (isPressed)
		{
			if (mEquipTip == null)
			{
				mEquipTip = CommonTip.Create();
			}
			mEquipTip.gameObject.SetActive(true);
			
			List<UserEquipData> equips = userCardData.GetAllEquips();
			mEquipTip.UpdateUI(equipData.userequip, equips);
		}
		else
		{
			if (mEquipTip != null)
				mEquipTip.gameObject.SetActive(false);
		}
	}
	
	void OnPress_SuitPart1(GameObject go ,bool isPressed)
	{
		OnSuitPartTips(0, isPressed);
	}
	
	void OnPress_SuitPart2 (GameObject go ,bool isPressed)
	{
		OnSuitPartTips(1, isPressed);
	}
	
	void OnPress_SuitPart3 (GameObject go ,bool isPressed)
	{
		OnSuitPartTips(2, isPressed);
	}
	
	void OnPress_SuitPart4 (GameObject go ,bool isPressed)
	{
		OnSuitPartTips(3, isPressed);
	}
	
	void OnPress_SuitPart5 (GameObject go ,bool isPressed)
	{
		OnSuitPartTips(4, isPressed);
	}
	
	/// <summary>
	/// Index 0 to 4 comes from the five part handlers; presses on an index beyond the suit's slot
	/// count are ignored. The tip is built from the suit's configured equipment, not the user's own
	/// item.
	/// </summary>
	void OnSuitPartTips(int index, bool isPressed)
	{
		if (isPressed)
		{
			EquipData equipData = GameRuntimeData.currentUserCardData.GetEquip(currentSlot);
			int suit = equipData.equip.suit;
			if(suit <= 0)
			{
				return;
			}
			
			SuitInfo suitinfo = GameInfoDatabase.FindSuit(suit);
			if (suitinfo == null)
			{
				return;
			}
			
			int totalCount = suitinfo.Slots.Count;
			if (index >= totalCount)
				return;
			
			Card2pb.Equip equip = suitinfo.Slots[index];
			if (mEquipTip == null)
			{
				mEquipTip = CommonTip.Create();
			}
			mEquipTip.gameObject.SetActive(true);
			
			RewardInfo reward = new RewardInfo(equip);
			mEquipTip.UpdateUI(reward);
		}
		else
		{
			if (mEquipTip != null)
				mEquipTip.gameObject.SetActive(false);
		}
	}
	
	/// <summary>
	/// Sets currentSlot to the first worn slot in order 1 to 6; if none is worn, currentSlot is
	/// left unchanged.
	/// </summary>
	void FindNewSite() {
		for(int i =0;i<6;i++)
		{
			// 这个id是下标 + 1 ，
			int num=i+1;
			if(GameRuntimeData.currentUserCardData.GetEquip(num)!=null)
			{
				currentSlot=num;
				break;
			}
		}
	}
	
	/// <summary>
	/// Ignores taps on the hero already selected, because Select returns true. For a new hero it
	/// selects slot 1, or the first worn slot when slot 1 is empty, then refreshes the model, slot
	/// views and tab.
	/// </summary>
	void OnHeroSelect(GameObject go) {
		if(StateEquipWash.OnLeaveTip ())
			return ;
		
		if(StateEquipStarup.OnStarUpChange())
		{
			return ;
		}
		
		if(Select(go))
		{
			return;
		}
		currentSlot = 1;
		if (GameRuntimeData.currentUserCardData.GetEquip(currentSlot) == null){
			FindNewSite();
		}
		
		GuideType type = GuideManager.Share.GetCurrentGuide ();
		// During the click-card gear guide the equip tab and slot 1 are forced, and the guide is
		// then continued by the main equip child state.
		if(type == GuideType.Guide_Gear_clickcard)
		{
			tabType = TabType.Equip;
			currentSlot = 1;
		}
		
		UpdateHero();
		
		UpdateSlot();
		
		UpdateTab();
		
		if(type == GuideType.Guide_Gear_clickcard)
		{
			StateEquipMain state = current as StateEquipMain;
			if (state)
				state.Guide();
		}
	}
	
	/// <summary>
	/// Returns true when the tapped hero is already current. Otherwise, if a non-equip tab is open
	/// and the new hero has nothing in the selected slot, it switches to the equip tab before
	/// changing the current hero.
	/// </summary>
	bool Select( GameObject go)
	{
		HeroItem4Equip item = HeroItem4Equip.Get(go);
		UserCardData userCardData = item.UserCardData;
		
		if (GameRuntimeData.currentUserCardData == userCardData)
		{
			return true;
		}
		
		if (tabType != TabType.Equip && userCardData.GetEquip(currentSlot) == null)
		{
			ChangeTab(TabType.Equip);
		}
		
		GameRuntimeData.currentUserCardData = userCardData;
		
		// 更新选择头像，让当前的高亮
		mHeroList.UpdateSelect();
		return false;
	}
	
	/// <summary>
	/// Receives 1-based slot ids from the slot widgets. Tapping the selected slot on the equip tab
	/// while it is empty asks the main equip state to Switch.
	/// </summary>
	public void OnEquipSlot(int slotid) {
		StateEquipUpgradeNew state = current as StateEquipUpgradeNew;
		if (state)
			state.Guide();
		
		if (slotid == currentSlot)
		{
			if( tabType == TabType.Equip && GameRuntimeData.currentUserCardData.GetEquip(slotid) == null)
			{
				StateEquipMain state1 = current as StateEquipMain;
				if (state1)
					state1.Switch();
			}
			return ;
		}
		
		if(StateEquipWash.OnLeaveTip())
		{
			return ;
		}
		
		if(StateEquipStarup.OnStarUpChange())
		{
			return ;
		}
		
		// On a non-equip tab an empty target slot first needs confirmation; only the dialog's
		// confirm action selects the slot and switches to the equip tab.
		if (tabType != TabType.Equip && GameRuntimeData.currentUserCardData.GetEquip(slotid) == null)
		{
			MessageBoxMgr.instance.PopDialog(MLString.Gear_EmptyThisSlot,()=>{
				currentSlot = slotid;
				UpdateSlot();
				ChangeTab(TabType.Equip);
			});
			return;
		}
		
		currentSlot = slotid;
		UpdateSlot();
		UpdateTab();
		
		if( tabType == TabType.Equip && GameRuntimeData.currentUserCardData.GetEquip(slotid) == null)
		{
			StateEquipMain state2 = current as StateEquipMain;
			if (state2)
				state2.Switch();
		}
	}
	
	/// <summary>
	/// After an equipment change, the slot views and every widget's tab are refreshed; the hero
	/// button hint is updated only if neither guide step binds a target.
	/// </summary>
	public void OnEquipInfoChange()
	{
		UpdateSlots();
		UpdateSlot();
		for (int i = 0; i < _equipSlots.Length; i++)
		{
			_equipSlots[i].SetTab(tabType);
		}
		if (GuideManager.Share.InitData(ui.btn_upgrade.transform, GuideType.Guide_Gear_TabUpgrade))
		{
			return ;
		}
		if (GuideManager.Share.InitData(ui.btn_back.transform, GuideType.Guide_Gear_Back))
			return ;
		UpdateHeroBtnHint();
	}
	
	/// <summary>
	/// Entries are 1-based slot ids, so they must lie in 1..6 to index _equipSlots.
	/// </summary>
	public void ShowEquipFx(List<int> slotList)
	{
		foreach (int slot in slotList)
		{
			_equipSlots[slot - 1].ShowEquipFx();
		}
	}
	
	public void ShowLevelUpFx(List<int> slotList)
	{
		foreach(int slot in slotList)
		{
			_equipSlots[slot - 1].ShowLevelUpFx();
		}
	}
	
	public void ToEquipList()
	{
		mStateEquipMain.ToEquipList4Equip();
	}
	
	public void UpdateSlots() {
		for (int i = 0; i < _equipSlots.Length; i++)
		{
			_equipSlots[i].UpdateUI();
		}
	}
	
	void CreateTopBar()
	{
		if(m_widget_topbar!=null)
			m_widget_topbar = null;
		m_widget_topbar = WidgetStateTopbar.Create( this, mUIRoot);
		m_topbar = TopbarPanel.Attach(mUIRoot);
	}
	
	/// <summary>
	/// Does nothing while m_topbar is null.
	/// </summary>
	public void UpdateTopBar()
	{
		if (m_topbar != null)
		{
			m_topbar.UpdateTopbar();
		}
	}
	
	void UpdateCard()
	{
		if (GameRuntimeData.currentUserCardData == null)
			return;
		Card2pb.Card card = GameRuntimeData.currentUserCardData.Card;
		ReloadHeroModel();
	}
	
	IEnumerator setHero( Card2pb.Card card)
	{
		if (model != null)
		{
			Destroy( model);
			model = null;
		}
		
		// id 可能为玩家英雄ID与怪物英雄ID
		Card2pb.Card config = card;
		pivot = ui.pgo_pivot3d;
		
		yield return new WaitForSeconds(0.1f);
		
		string modelStr = config.model;
		speakName = config.model;
		AssetBundleManager.Get().Load(modelStr, null);
		while(!AssetBundleManager.Get().IsAllLoad())
		{
			yield return new WaitForEndOfFrame();
		}
		
		model = setConstellationModel(config, modelStr);
		
		m_animation = model.gameObject.GetComponent<UnityEngine.Animation>();
		IsModelLoad = true;
		IsFinishAni = true;
	}
	
	private GameObject setConstellationModel( Card2pb.Card config, string modelStr)
	{
		model = BasePlayer.CreateAnimatedModel( modelStr, pivot.transform.position, new Vector3(0, 180f, 0));
		float scale = model.transform.localScale.x;
		model.transform.parent = pivot.transform;
		model.transform.localPosition = new Vector3(0, 0, 0);
		model.transform.localScale = new Vector3( scale, scale, scale);
		
		GenericHelper.SetLayer(model, "ngui");
		
		model.name = "player_model";
		BoxCollider col = model.AddComponent<BoxCollider>();
		col.size = new Vector3(1, 2f, 1);
		col.center = new Vector3(0f, 1f, 0f);
		
		GameObject smokeObj = GenericHelper.FindChildByName(model, "run_smoke", false);
		if(smokeObj != null)
			smokeObj.SetActive(false);
		
		GameObject backEquipObj = GenericHelper.FindChildByName(model, "Bip01", false);
		if(backEquipObj!=null)
		{
			backEquipObj.SetActive(false);
			backEquipObj.SetActive(true);
		}
		
		return model;
	}
	
	bool IsFinishAni = false;
	bool IsModelLoad = false;
	string speakName;
	Animation m_animation;
	
	private IEnumerator UpdateModelDefaultAnimation()
	{
		IsFinishAni = false;
		if (model != null)
		{
			UnityEngine.Animation ani =model.GetComponent<UnityEngine.Animation>();
			if(ani != null)
			{
				ani.CrossFade("idle");
			}
			yield return new WaitForSeconds( ani["idle"].length);
			if(ani != null)
			{
				ani.CrossFade("idle");
			}
			yield return new WaitForSeconds( 5);
			if(ani != null)
			{
				ani.CrossFade("attack");
			}
			yield return new WaitForSeconds( ani["attack"].length);
			if(ani != null)
			{
				ani.CrossFade("idle");
			}
			yield return new WaitForSeconds( 5);
			if(ani != null)
			{
				ani.CrossFade("skill_1");
			}
			yield return new WaitForSeconds( ani["skill_1"].length);
			if(ani != null)
			{
				ani.CrossFade("idle");
			}
			yield return new WaitForSeconds( 5);
			if(ani != null)
			{
				ani.CrossFade("skill_2");
			}
			yield return new WaitForSeconds( ani["skill_2"].length);
			if(ani != null)
			{
				ani.CrossFade("idle");
			}
			yield return new WaitForSeconds( 5);
			if(ani != null)
			{
				ani.CrossFade("skill_3");
			}
			yield return new WaitForSeconds( ani["skill_3"].length);
			if(ani != null)
			{
				ani.CrossFade("idle");
			}
			yield return new WaitForSeconds( 5);
			if(ani != null)
			{
				ani.CrossFade("run");
			}
			yield return new WaitForSeconds( ani["run"].length);
			if(ani != null)
			{
				ani.CrossFade("idle");
			}
			yield return new WaitForSeconds( 5);
		}
		
		IsFinishAni = true;
	}
	
	private IEnumerator PlayModelDefaultAnimation(float ds)
	{
		yield return new WaitForSeconds(ds);
		IsFinishAni = true;
		
		if (this == null || model == null || m_animation == null)
			yield break;
		
		m_animation.CrossFade("idle");
	}
	
	private bool isHitModel = false;     //碰撞了model
	private bool m_isRotateModel = false; // 旋转模型
	
	private void UpdateTouchPlayer()
	{
		bool isPress = false;
		bool isRelease = false;
		float delta = 0f;
		
		Camera cam = StateManager.share.ngui_3d_camera;
		
		if(Input.touchCount > 0)
		{
			if(Input.touches[0].phase == TouchPhase.Began)
			{
				isPress = true;
			}
			if(Input.touches[0].phase == TouchPhase.Ended && Input.touches[0].phase != TouchPhase.Canceled)
			{
				isRelease = true;
			}
			
			if(Input.touches[0].phase == TouchPhase.Moved)
			{
				delta = Input.touches[0].deltaPosition.x;
			}
		}
		
		if(isPress)
		{
			Ray ray = cam.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			if(Physics.Raycast(ray, out hit, 2000f, GenericHelper.GetLayerMask("player")))
			{
				isHitModel = true;
			}
		}
		else if(isRelease)
		{
			isHitModel = false;
			
			if(m_isRotateModel)
			{
				m_isRotateModel = false;
				if (model == null)
					return ;
				Animation ani = model.GetComponent<Animation>();
				
				int targetid = (int)(9 * UnityEngine.Random.value);
				if(targetid >= 9)
				{
					targetid = 8;
				}
				string[] animation = new string[9] {"idle", "attack", "attack_A", "attack_A", "attack", "run", "run", "attack", "attack_A"};
				float time = ani[animation[targetid]].length;
				ani[animation[targetid]].time = 0f;
				ani.CrossFade(animation[targetid]);
				m_anitimer = time;
								
				StopAllCoroutines();
				StartCoroutine(PlayModelDefaultAnimation(time));
				
				voiceID = UnityEngine.Random.Range(0, 3);
				SoundPlayer2D.share.PlayVoice(speakName, (ResManager.VoiceType)voiceID);
			}
		}
		
		if(isHitModel)
		{
			if(model!=null)
				model.transform.Rotate(new Vector3(0f, -delta, 0f));
			
			m_isRotateModel = true;
		}
	}
	
	private static int voiceID = -1;
	
	private void DestroyModel()
	{
		// 返回之前停掉所有的协同程序和删除对象
		if (model != null)
		{
			StopAllCoroutines();
			Destroy( model);
			model = null;
		}
	}
	
	/// <summary>
	/// Reloads the hero model, then refreshes the slot widgets and tab hints for the new current
	/// hero.
	/// </summary>
	void UpdateHero() {
		UpdateCard();
		UpdateSlots();
		UpdateTabHints();
	}
	
	/// <summary>
	/// Each hint needs its tab unlocked and the hero to have a candidate. Inlay also needs money of
	/// at least the jewel inlay cost, so with a cost of 500 and money 499 the inlay hint stays off.
	/// Wash has no hint here.
	/// </summary>
	void UpdateTabHints()
	{
		UserCardData card = GameRuntimeData.currentUserCardData;
		
		bool equip = StateEquipMain.IsUnlock() && card.HasAnyBetterEquip();
		ui.hint_toggle1.SetActive(equip);
		
		bool upgrade = StateEquipUpgradeNew.IsUnlock() && card.HasAnyEquipCanUpgrade();
		ui.hint_toggle3.SetActive(upgrade);
		
		bool inlay = StateEquipEnchase.IsUnlock()
			&& GameRuntimeData.userinfo.money >= GameInfoDatabase.gameinfoConfig.equipJewelConfig.jewel_inlay_cost
				&& (card.HasAnyEquipCanInlay() || card.HasAnyGemCanUpgrade());
		ui.hint_toggle4.SetActive(inlay);
		
		bool starup = StateEquipStarup.IsUnlock() && card.HasAnyEquipCanStarUp();
		ui.hint_toggle5.SetActive(starup);
	}
	
	/// <summary>
	/// The labels are looked up by name on each call, and a missing label is skipped.
	/// </summary>
	public void UpdateMoney()
	{
		if (mUIRoot != null)
		{
			UILabel _labelGold = GenericHelper.FindChildWidgetByName<UILabel>(mUIRoot, "GoldCountLab", true);
			UILabel _labelDiamond = GenericHelper.FindChildWidgetByName<UILabel>(mUIRoot, "StoneCountLab", true);
			if(_labelGold != null)
				_labelGold.text = GameRuntimeData.userinfo.money.ToString();
			
			if(_labelDiamond != null)
				_labelDiamond.text = GameRuntimeData.userinfo.gem.ToString();
		}
	}
	
	// 更新槽id
	void UpdateSlot ()
	{
		// The money and gem labels are refreshed on every slot change, which is why UpdateSlot
		// also serves as a currency refresh.
		UILabel _labelGold = GenericHelper.FindChildWidgetByName<UILabel>(mUIRoot, "GoldCountLab", true);
		UILabel _labelDiamond = GenericHelper.FindChildWidgetByName<UILabel>(mUIRoot, "StoneCountLab", true);
		_labelGold.text = GameRuntimeData.userinfo.money.ToString();
		_labelDiamond.text = GameRuntimeData.userinfo.gem.ToString();
		
		EquipData equipData = GameRuntimeData.currentUserCardData.GetEquip(currentSlot);
		for (int i = 0; i < 6; i++)
		{
			bool isSelect = currentSlot == i + 1;
			this._equipSlots[i].SetHighlight(isSelect);
		}
		
		ui.label_gear_type.text = GameConfig.GetGearType(currentSlot);
		
		// An empty slot shows the gear icon's empty state for the slot id, clears the name, level
		// and power labels, and hides the suit button.
		if (equipData == null)
		{
			gearIcon.UpdateUI(currentSlot);
			ui.label_equipname.text = "";
			ui.label_equipname.color = GameConfig.GetColor(1);
			ui.label_equiplevel.text = "";
			ui.label_equipfightpoint.text = "";
			ui.btn_set.gameObject.SetActive(false);
			return ;
		}
		
		int suit = equipData.equip.suit;
		// The suit button appears only for a suit id above 0 that exists in the database, which
		// SetSuitInfo depends on.
		if(suit <= 0)
		{
			ui.btn_set.gameObject.SetActive(false);
		}
		else
		{
			SuitInfo suitInfo = GameInfoDatabase.FindSuit(suit);
			if (suitInfo == null)
			{
				ui.btn_set.gameObject.SetActive(false);
			}
			else
			{
				ui.btn_set.gameObject.SetActive(true);
			}
		}
		
		Card2pb.Equip equip = equipData.equip;
		UserEquipData userEquipData = equipData.userequip;
		
		gearIcon.UpdateUI(userEquipData);
		ui.label_equipname.text = equip.name();
		ui.label_equipname.color = GameConfig.GetColor(equip.color);
		int level = 0;
		if (userEquipData != null)
		{
			level = userEquipData.strengthen;
		}
		// Shown as current strengthen over the equipment's strengthen cap, for example "3/10"; it
		// reads 0 when there is no user data.
		ui.label_equiplevel.text = level + "/" + equip.strengthen;
		int fightPoint = 0;
		// Power comes from the user's item when present, otherwise from the configured equipment.
		if (userEquipData == null)
			fightPoint = EquipData.FightPoint(equip);
		else
			fightPoint = EquipData.FightPoint(userEquipData);
		ui.label_equipfightpoint.text = fightPoint.ToString();
	}
	
	/// <summary>
	/// Pushes the tab to every slot widget, switches to the matching child state, then reads title
	/// and help from that child; the help button is hidden when the help text is null or empty.
	/// </summary>
	void UpdateTab() {
		// 刷新每个槽的tab状态
		for (int i = 0; i < _equipSlots.Length; i++)
		{
			_equipSlots[i].SetTab(tabType);
		}
		
		if (tabType == TabType.Equip)
		{
			ToEquipMain();
		}
		else if (tabType == TabType.Upgrade)
		{
			ToEquipUpgradeNew();
		}
		else if (tabType == TabType.Inlay)
		{
			ToEquipEnchase();
		}
		else if (tabType == TabType.StarUp)
		{
			ToEquipStarup();
		}
		else if (tabType == TabType.Wash)
		{
			ToEquipWash();
		}
		
		StateEquipTab tab = (StateEquipTab)current;
		ui.label_title.text = tab.GetTitle();
		string help = tab.GetHelp();
		bool bHelp = !string.IsNullOrEmpty(help);
		ui.btn_help.gameObject.SetActive(bHelp);
	}
	
	IEnumerator ShowBtnHero()

	{
		yield return new WaitForSeconds(0.3f);
		ui.btn_hero.gameObject.SetActive(true);
	}
	
	/// <summary>
	/// Expects a child named bg01 under the hero button and toggles it from
	/// GameRuntimeData.HeroNeedHint.
	/// </summary>
	void UpdateHeroBtnHint()
	{
		GameObject hint = GenericHelper.FindChildByName(ui.btn_hero.gameObject, "bg01", true);
		if (GameRuntimeData.HeroNeedHint())
		{
			hint.SetActive(true);
		}
		else
		{
			hint.SetActive(false);
		}
	}
	
	/// <summary>
	/// Ignored until CreateModel has attached the HeroModel.
	/// </summary>
	void OnDragModel (GameObject go, Vector2 delta)
	{
		if(mHeroModel == null)
		{
			return ;
		}
		
		mHeroModel.RotateByDragDelta(delta);
	}

	public void closePopUpcallback()
	{
		isPopUp = false;
	}
	void ToState() 
	{
	}
	/// <summary>
	/// An open suit panel is closed first. Otherwise, when no popup from this state is showing, the
	/// back key goes to a child state that has its own popup, or to OnBack; any other child type
	/// only logs its type.
	/// </summary>
	public override void OnBackKey(System.Action leftAction = null, System.Action rightAction = null) {
		if (ui.pgo_set_info.activeSelf)
		{
			OnSetClose(null);
		}
		else if(!isPopUp)
		{
			if (current.GetType() == typeof(StateEquipUpgradeNew)) {
				StateEquipUpgradeNew state = current as StateEquipUpgradeNew;
				if(!state.isPopUp){
					OnBack(null);
				}else{
					state.OnBackKey(null, null);
				}
			}
			else if (current.GetType() == typeof(StateEquipMain)) 
			{
				StateEquipMain state = current as StateEquipMain;
				if(!state.isPopUp){
					OnBack(null);
				}else{
					state.OnBackKey(null, null);
				}
			}
			else if (current.GetType() == typeof(StateEquipEnchase)) 
			{
				StateEquipEnchase state = current as StateEquipEnchase;
				if(!state.isPopUp){
					OnBack(null);
				}else{
					state.OnBackKey(null, null);
				}
			}
			else if (current.GetType() == typeof(StateEquipWash)) 
			{
				StateEquipWash state = current as StateEquipWash;
				if(!state.isPopUp){
					OnBack(null);
				}else{
					state.OnBackKey(null, null);
				}
			} 
			else 
			{
				Debug.Log(string.Empty + current.GetType());
			}
		}
	}
	
	/// <summary>
	/// Set in OnEnter and returned by share.
	/// </summary>
	protected static StateEquipNew mShare;
	
	/// <summary>
	/// Child tab states created once in AddStates; the To* methods switch between them with
	/// ChangeState.
	/// </summary>
	protected StateEquipMain mStateEquipMain;
	protected StateEquipUpgradeNew mStateEquipUpgradeNew;
	protected StateEquipEnchase mStateEquipEnchase;
	protected StateEquipStarup mStateEquipStarup;
	protected StateEquipWash mStateEquipWash;
	
	/// <summary>
	/// Component of the screen prefab, set in CreateUI and cleared in OnLeave.
	/// </summary>
	protected ui_scene_equip ui;
	
	public void ToEquipMain() {
		ChangeState( mStateEquipMain);
	}
	
	public void ToEquipUpgradeNew() {
		ChangeState( mStateEquipUpgradeNew);
	}
	
	public void ToEquipEnchase() {
		ChangeState( mStateEquipEnchase);
	}
	
	public void ToEquipStarup()
	{
		ChangeState(mStateEquipStarup);
	}
	
	public void ToEquipWash()
	{
		ChangeState(mStateEquipWash);
	}
	
	public void ToNull() {
		ChangeState( null);
	}
	
	/// <summary>
	/// Creates each child state once as a child of this state; this must run before UpdateTab or
	/// any To* call.
	/// </summary>
	protected void AddStates()
	{
		mStateEquipMain = this.AddChild<StateEquipMain>();
		mStateEquipUpgradeNew = this.AddChild<StateEquipUpgradeNew>();
		mStateEquipEnchase = this.AddChild<StateEquipEnchase>();
		mStateEquipStarup = this.AddChild<StateEquipStarup>();
		mStateEquipWash = this.AddChild<StateEquipWash>();
		
		ToState();
	}
	
	/// <summary>
	/// Loads the equipment screen prefab as the UI root and caches its ui_scene_equip component,
	/// which the rest of this state reads through ui.
	/// </summary>
	protected void CreateUI() {
		CreateUIRoot("ui_new/ui_scene_equip");
		ui = uiroot.GetComponent<ui_scene_equip>();
	}
}
