/*
 * Lists the user's equipment that fits the slot currently chosen in StateEquipNew, lets the player
 * pick one, and wears or removes it through a server request. OnEnter registers the static share,
 * adds the StateEquipSource child state, and loads the equip_list UI. InitUI then builds the list
 * through UpdateUI and selects the first entry, Init wires the swap button, and the child state is
 * entered. The selection lives in the static m_selection, which OnLeave clears. OnUpdate resets
 * the scroll view exactly once, after the timer set in Init runs out.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Color = UnityEngine.Color;
using Card2pb;

public class StateEquipList4Equip : SceneState {
	private GameObject but_cancel;
	private UIGrid m_grid;
	public UIScrollView m_view;
	// this cache the original position of the scroll view
	private Vector3 m_viewpositioncache;
	// this is a prefab for gear image, and also hold the name
	private GameObject m_prefab;
	// this hold all the equip object, in case we need to update it
	private List<EquipData> m_equiplist;
	// the equip object previous selected
	public static EquipData m_selection;
	// widget
	private WidgetEquipInfo mWidgetEquipInfo;
	// the scroll view position is reset once after this timer runs out
	private float m_timer = 0.2f;
	/// <summary>
	/// Copied from StateEquipNew in Init, although the other methods read
	/// StateEquipNew.share.currentSlot directly.
	/// </summary>
	private int m_currentSlot;
	/// <summary>
	/// Guards the single ResetPosition call in OnUpdate; Init sets it back to false.
	/// </summary>
	private bool m_updateonce;
	private UserCardData uc;

	/// <summary>
	/// Holds every user equip wrapped as EquipData, for all slots, while m_equiplist only receives
	/// the ones that got a button for the current slot.
	/// </summary>
	List<EquipData> equipdatas = new List<EquipData>();
	
	protected static StateEquipList4Equip mShare;
	protected StateEquipSource mStateEquipSource;

	protected equip_list ui;
	
	public StateEquipList4Equip()
	{
	}
	
	public override void OnEnter()
	{
		mShare = this;
		// CreateUI has to run before InitUI and Init, because both read ui and mUIRoot; InitUI
		// also sets uc, which UpdateUI needs.
		AddStates();
		CreateUI();
		InitUI();
		Init();
		ToEquipSource();
	}
	
	public override void OnLeave()
	{
		base.OnLeave ();
		ui = null;
		foreach (EquipData e in m_equiplist)
			NGUITools.Destroy(e.buttonObject);
		m_equiplist.Clear();
		// Clearing the static selection means the next opened list treats its first item as a new
		// selection and shows its mark.
		m_selection = null;
	}
	
	public override void OnUpdate()
	{
		if (current) {
			current.OnUpdate ();
		}
		
		// The timer counts down from 0.2 seconds; on the first frame where it is below zero the
		// view is reset and m_updateonce blocks any repeat.
		m_timer -= Time.deltaTime;
		if (!m_updateonce && m_timer < 0) {
			m_view.ResetPosition();
			m_updateonce = true;
		}			
	}
	
	void ToState()
	{
	}
	#region new compatible function
	public void Init()
	{
		m_updateonce = false;
		m_timer = 0.2f;
		m_currentSlot = StateEquipNew.share.currentSlot;
		StateEquipNew.share.HideModel();
		GenericHelper.NGUIOnClickSound(ui.btn_swap.gameObject, OnButSwap, string.Empty);
	}
	#endregion

	

	// go back to center
	public void ToCenter()
	{
		GameObject panel = GenericHelper.FindChildByName(mUIRoot, "offset", true);
		Vector3 pos = panel.transform.localPosition;
		panel.transform.localPosition = 
			new Vector3 (114.42f, pos.y, pos.z);		
	}

	
	public void InitUI()
	{
		uc = GameRuntimeData.currentUserCardData;
		m_equiplist = new List<EquipData>();
		GenericHelper.NGUIOnClickSound(ui.button_close.gameObject, OnButCancel, string.Empty);

		// Passing true includes inactive children, so the equipItem template is found even when it
		// is hidden.
		Transform[] all = mUIRoot.GetComponentsInChildren<Transform>(true);
		foreach (Transform t in all) {
			if (t.name.CompareTo("grid") == 0)
				m_grid = t.GetComponent<UIGrid>();		
			else if (t.name.CompareTo("scrollviewUnacquire") == 0) {
				// the scroll view might not find!
				if (m_view == null) {
					m_view = t.GetComponent<UIScrollView>();
					m_viewpositioncache = m_view.transform.localPosition;
				}
			} else if (t.name.CompareTo("equipItem") == 0) {
				m_prefab = t.gameObject;
				// The template stays hidden; UpdateUI activates each clone it makes.
				m_prefab.SetActive (false);
			}
		}
		mWidgetEquipInfo = WidgetEquipInfo.Get(ui.widget_equipinfo_1);
		UpdateUI();
		
		
		// With at least one button, the first is selected, which marks it and fills the info
		// widget; otherwise the info widget is hidden and the swap button is disabled and greyed.
		if (m_equiplist.Count > 0) {
			OnEquipSelected(m_equiplist[0].buttonObject);
			ui.widget_equipinfo_1.gameObject.SetActive (true);
			ui.btn_swap.enabled = true;
			ui.btn_swap.gameObject.GetComponent<UISprite>().color = Color.white;
			ui.mltext_genghuan.color = Color.white;
		}else{
			ui.label_gear_name.text = MLString.ZhuangBeiXinXi;
			ui.label_gear_name.color = GameConfig.GetColor(1);
			ui.widget_equipinfo_1.gameObject.SetActive (false);
			ui.btn_swap.enabled = false;
			ui.btn_swap.gameObject.GetComponent<UISprite>().color = Color.gray;
			ui.mltext_genghuan.color = Color.gray;
		}
	}
	
	public void UpdateUI()
	{
		foreach(EquipData e in equipdatas){
			if(e != null && e.buttonObject != null){
				NGUITools.Destroy(e.buttonObject);
			}
		}
		equipdatas.Clear();
		// Returning early leaves the list empty, so InitUI takes the disabled branch.
		if (GameRuntimeData.GameUserInfo.userEquip == null)
			return;
		if (m_view == null)
			return;
		m_view.ResetPosition();
		
		
		
		// get the current user equip id
		UserEquipData current = null;
		// The first pass wraps every user equip and finds the one this card wears in the current
		// slot, which the hint below compares against. A missing definition is only logged, and
		// the entry is still added.
		foreach (UserEquipData e in GameRuntimeData.GameUserInfo.userEquip.Values) {
			Equip equip = GameInfoDatabase.equip.equip.Find (x => x.id == e.equip_id);
			if (equip == null)
				Debug.LogError ("can not find equip from user equip id " + e.equip_id);
			EquipData data = new EquipData (uc ,e,StateEquipNew.share.currentSlot);
			data.equipname = EquipData.GetSortName(data, uc);
			equipdatas.Add(data);
			
			if (equip != null && e.u_card_id == uc.id && equip.site == StateEquipNew.share.currentSlot)
				current = e;
		}
		
		// Sorts in descending order of equipname, so the final order is whatever GetSortName
		// encodes.
		equipdatas.Sort((x,y)=>y.equipname.CompareTo(x.equipname));
		foreach (EquipData e in equipdatas) {
			UserEquipData ueAA = e.userequip;
			Equip equip =   GameInfoDatabase.equip.equip.Find(x=>x.id == ueAA.equip_id);
			if (equip == null)
				Debug.LogError("can not find equip from user equip id " + ueAA.equip_id);
			
			// Only equipment whose definition site matches the current slot gets a button; the
			// rest stay in equipdatas without one.
			if (equip == null || equip.site != StateEquipNew.share.currentSlot)
				continue;
			
			GameObject button = NGUITools.AddChild(m_grid.gameObject, m_prefab);
			button.SetActive(true);
			button.name = e.equipname;
			GameObject icon = GenericHelper.FindChildByName(button, "equipItem1", true);
			// The equipItem1 child, not the cloned root, is the clicked object and the key that
			// OnEquipSelected searches m_equiplist for.
			e.buttonObject = icon;
			UIEventListener.Get(icon).onClick += OnEquipSelected;
			m_equiplist.Add(e);
			// re-assign the icon
			Transform[] su = button.GetComponentsInChildren<Transform>(true);
			foreach (Transform t in su) {
				if (t.name.CompareTo("gadget_gear_icon") == 0) {
					// update this icon
					GearIcon icon2 = GearIcon.Get(t.gameObject);
					icon2.Init ();
					icon2.UpdateUI (ueAA);
					// The hint shows when IsBetterEquip rates this equip above the one found in
					// the first pass, which may be null.
					icon2.EnableHint(e.IsBetterEquip(uc, current));
				}else if (t.name.CompareTo("playericon") == 0) {
					// Shows the card that wears this equip; it is hidden when u_card_id is 0 or no
					// such card is found.
					UserCardData uuattt = null;
					if(ueAA.u_card_id > 0){
						uuattt = GameRuntimeData.FindUserCard(ueAA.u_card_id);
					}
					if (uuattt != null) {
						Icons icon2 = Icons.Get (t.gameObject);
						if(icon2 != null){
							RewardInfo information = new RewardInfo(uuattt);
							information.StarImageName = string.Empty;
							information.Mark = string.Empty;
							icon2.Init(information);
						}
					}else{
						t.gameObject.SetActive(false);
					}
				}else if(t.name.CompareTo("mark") == 0){
					// Each mark starts hidden; only the selected entry shows it.
					e.mark = t.gameObject;
					e.DisableMark();
				}
			}
		}
		// Repositioning after all clones are added lays out the grid before the scroll view is
		// reset.
		m_grid.Reposition();
		m_view.ResetPosition();

	}
	
	private void OnButCancel(GameObject go)
	{
		// Restores the model hidden in Init and leaves through StateEquipMain; the swap response
		// also calls this.
		StateEquipNew.share.ShowModel();
		StateEquipMain.share.ToNull();
	}
	
	private void OnEquipSelected(GameObject go)
	{
		EquipData data = m_equiplist.Find (x => x.buttonObject == go);
		// Clicking the item that is already selected changes nothing.
		if (m_selection != null && m_selection != data)
			m_selection.DisableMark();
		if(m_selection != data){
			m_selection = data;
			m_selection.ShowMark ();
			UpdateEquipInfo();
		}
	}

	private void OnButSwap(GameObject go)
	{
		EquipData bb=EquipData.FindEquipped(uc,StateEquipNew.share.currentSlot);
		// When the selected piece is the one already worn in this slot, the swap removes it (ueid
		// 0) instead of wearing it.
		bool isCancelWear = (bb != null && m_selection.userequip.id == bb.userequip.id);

		// Removing returns the piece to the bag, so when the bag is full a dialog offers the
		// backpack and no request is sent.
		if (isCancelWear && EquipData.CurrentEquipSize() >= EquipData.GetEquipBagSize())
		{
			TopbarPanel.PopupDialog(string.Empty, MLString.beibaoyiman, MLString.Text_QuXiao, MLString.Text_QueDing, ()=>{}, ()=>{ StateMainMenu.share.ToBackpack();});
			return;
		}

		// The flash text is created before the request and updated only in the response, after the
		// change has been applied.
		FlashTextForEquip ft = FlashTextForEquip.Create (StateEquipMain.share.UI.label_no_equip.transform, uc, StateEquipNew.share.currentSlot);

		bool unlock = false;
		string reason = string.Empty;
		// The chain flash text exists only when equip relations are unlocked; it receives ft's
		// completion callback by reference.
		unlock = UnlockHelper.GetEquipRelationUnlock(out reason);

		FlashTextForEuqipChain fte = null;
		if (unlock)
		{
			List<EquipRelationType> relationList = new List<EquipRelationType>(6);
			relationList.Add(EquipRelationType.STRENGTHEN);
			relationList.Add(EquipRelationType.QUALITY);
			relationList.Add(EquipRelationType.STAR);
			relationList.Add(EquipRelationType.JEWEL);
			relationList.Add(EquipRelationType.ALL);

			fte = FlashTextForEuqipChain.Create (StateEquipMain.share.UI.label_no_equip.transform, uc, relationList, ref ft.animationCompleteCallback);
		}

		UserCardData uc1 = null;
		List<int> slotList = new List<int>();

		EquipWearRequest request = new EquipWearRequest();
		request.user_card_id = uc.id;
		EquipArray arr = new EquipArray();
		bool isEquip = false;
		if (isCancelWear)
		{
			arr.ueid = 0;
			arr.site = StateEquipNew.share.currentSlot;
		}
		else
		{
			isEquip = true;
			arr.ueid = m_selection.userequip.id;
			arr.site = StateEquipNew.share.currentSlot;
			slotList.Add(arr.site);

			// When the selected piece is worn by another card, that card is kept so its equip
			// stats are recalculated once the piece moves.
			if (m_selection.userequip.u_card_id > 0)
			{
				uc1 = GameRuntimeData.FindUserCard(m_selection.userequip.u_card_id);
			}
		}
		request.equip_array.Add (arr);
		
		// On success both cards are recalculated and the views refreshed; the sound and effect
		// play only when wearing. The flash text then runs and the list closes.
		WWWRequestHelper.SendRequest2<EquipWearRequest, PublicResponse>(WWWURL.equipwear, request,
        (PublicResponse response) => 
        {
			uc.CardEquips.Calc ();

			if (uc1 != null)
			{
				uc1.CardEquips.Calc();
			}
			
			
			StateEquipNew.share.OnEquipInfoChange();
			StateEquipMain.share.UpdateUI();
			if (isEquip) {
				SoundPlayer2D.share.PlayEffect("sst012");
				StateEquipNew.share.ShowEquipFx (slotList);
			}

			ft.UpdateEquipChangeInfo();
			if (fte != null)
				fte.UpdateChainAfter();
			ft.Run ();

			OnButCancel (null);
        }, true);
	}
	
	private void UpdateEquipInfo()
	{
		// The label defaults to MLString.Equip and is replaced only when something is already worn
		// in this slot: Text00644 if the selection is that piece, Text00645 otherwise.
		UILabel label = ui.btn_swap.GetComponentInChildren<UILabel>();
		label.text = MLString.Equip;
		ui.label_gear_name.text = m_selection.equip.name();
		ui.label_gear_name.color = GameConfig.GetColor(m_selection.equip.color);
		EquipData ed=EquipData.FindEquipped (uc, StateEquipNew.share.currentSlot);
		if (ed != null)
		{
			if (m_selection.userequip.id == ed.userequip.id)
			{
				label.text =MLString.Text00644;
			}
			else
			{
				label.text =MLString.Text00645;
			}
		}

		if (null != mWidgetEquipInfo)
		{
			mWidgetEquipInfo.UpdateUI(m_selection.equip, m_selection.userequip, GameRuntimeData.currentUserCardData);
		}
	}

	public static StateEquipList4Equip share {
		get {
			return mShare;
		}
	}
	
	public void ToEquipSource ()
	{
		// Enters the StateEquipSource child created in AddStates.
		this.ChangeState (mStateEquipSource);
	}
	
	public void ToNull ()
	{
		this.ChangeState (null);
	}
	
	protected void AddStates ()
	{
		mStateEquipSource = AddChild<StateEquipSource>();
		
		ToState ();
	}

	protected void CreateUI()
	{
		// The root must exist before its equip_list component can be read into ui.
		this.CreateUIRoot ("ui_heroes/equip_list");
		this.ui = this.uiroot.GetComponent<global::equip_list>();
	}
}
