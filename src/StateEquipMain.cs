/*
 * Runs the main equipment tab for the selected user card: it builds the panel, shows the selected
 * slot's effect text and gem sockets, and sends wear and unwear requests to the server. OnEnter
 * publishes the instance as the static share, creates the UI, adds the child list state and then
 * wires buttons and fills the view. Init and UpdateUI read fields that the earlier steps set, so
 * that order matters. A wear or unwear response always recomputes the card's equipment with
 * CardEquips.Calc, notifies StateEquipNew, redraws with UpdateUI and then runs the flash-text
 * animations. Handlers that move items into the bag check its capacity first and offer to open the
 * backpack instead.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Card2pb;
using UnityEngine;

public class StateEquipMain : StateEquipTab
{
	/// <summary>
	/// Child state for choosing a replacement item, created once in AddStates and entered through
	/// Switch.
	/// </summary>
	protected StateEquipList4Equip mStateEquipList4Equip;

	public ui_panel_equip_main UI
	{
		get
		{
			return this.ui;
		}
	}

	public override void OnEnter()
	{
		// Set first, because QueryEquip and OnButRemove reach the panel through the static share
		// rather than through this.
		StateEquipMain.mShare = this;
		// CreateUI must run before Init, which dereferences ui for every button it wires.
		this.CreateUI();
		this.AddStates();
		this.Init();
	}

	public override void OnLeave()
	{
		// Stops a pending ResetPosition before ui is cleared, so the coroutine cannot reach a null
		// panel.
		base.StopAllCoroutines();
		base.OnLeave();
		this.ui = null;
	}

	public override void OnUpdate()
	{
		// current is null after ToNull, so updates only pass through while the list child is
		// active.
		if (this.current)
		{
			this.current.OnUpdate();
		}
	}

	public void ToState()
	{
		this.ToNull();
	}

	/// <summary>
	/// Returns a single reused object that UpdateEquipInfo overwrites; when the slot is empty it
	/// keeps the previous item's values.
	/// </summary>
	public EquipData CurrentEquip
	{
		get
		{
			return this.mEquipData;
		}
	}

	private void Init()
	{
		GenericHelper.NGUIOnClickSound(this.ui.btn_unequip.gameObject, new UIEventListener.VoidDelegate(this.OnButRemove), string.Empty);
		GenericHelper.NGUIOnClickSound(this.ui.btn_swap.gameObject, new UIEventListener.VoidDelegate(this.OnButSwitch), string.Empty);
		// The solution popup and its open button start hidden; save, load and close are wired but
		// nothing here opens the popup.
		this.ui.pgo_solution.SetActive(false);
		this.ui.button_solution.gameObject.SetActive(false);
		GenericHelper.NGUIOnClickSound(this.ui.button_save_solution.gameObject, new UIEventListener.VoidDelegate(this.OnSaveSolution), string.Empty);
		GenericHelper.NGUIOnClickSound(this.ui.button_load_solution.gameObject, new UIEventListener.VoidDelegate(this.OnLoadSolution), string.Empty);
		GenericHelper.NGUIOnClickSound(this.ui.button_close_solution.gameObject, new UIEventListener.VoidDelegate(this.OnCloseSolution), string.Empty);
		this.ui.label_solution.text = MLString.Text_Save;
		// uc must be assigned before UpdateUI, because UpdateOneKeyButton queries each slot of
		// this card.
		this.uc = GameRuntimeData.currentUserCardData;
		this.UpdateUI();
		// The one-key guide step is only offered once the click-card guide has finished.
		if (GuideManager.Share.IsGuideEnd(GuideType.Guide_Gear_clickcard))
		{
			this.Guide();
		}
	}

	public void Guide()
	{
		if (GuideManager.Share.InitData(this.ui.button_one_key_dress.transform, GuideType.Guide_Gear_OneKey))
		{
			return;
		}
	}

	public void UpdateUI()
	{
		this.UpdateEquipInfo();
		this.UpdateOneKeyButton();
	}

	/// <summary>
	/// Reads the selected slot's item from StateEquipNew rather than from uc, so both states must
	/// agree on the current slot.
	/// </summary>
	private void UpdateEquipInfo()
	{
		EquipData currentEquip = StateEquipNew.share.GetCurrentEquip();
		// An empty slot clears the effect text, shows the no-equipment message and hides the gem
		// section.
		if (currentEquip == null)
		{
			this.ui.label_equip_desc.text = string.Empty;
			this.ui.sprite_xiexia.spriteName = "new_all_zr_ann1";
			this.ui.label_no_equip.text = MLString.nocurequip;
			this.ui.pgo_part3.gameObject.SetActive(false);
			return;
		}
		this.ui.label_no_equip.text = string.Empty;
		Equip equip = currentEquip.equip;
		UserEquipData userequip = currentEquip.userequip;
		// Copies the item into mEquipData so GetEffect and CurrentEquip work on the same object.
		this.mEquipData.equip = equip;
		this.mEquipData.userequip = userequip;
		this.ui.label_equip_desc.text = this.mEquipData.GetEffect(GameRuntimeData.currentUserCardData);
		this.ui.sprite_xiexia.spriteName = "new_all_zr_ann1";
		this.ui.label_gem_title.text = MLString.BaoShiXiaoGuo;
		this.SetUserEquipJewelInfo(userequip);
		// Repositioning is deferred because the effect and gem labels were just rewritten.
		base.StartCoroutine(this.ResetPosition());
	}

	private void SetUserEquipJewelInfo(UserEquipData mUserEquip)
	{
		// A jewel_1 of -2 hides the whole gem section, and the other three sockets are then not
		// examined.
		if (mUserEquip.jewel_1 == -2)
		{
			this.ui.pgo_part3.SetActive(false);
			return;
		}
		this.ui.pgo_part3.SetActive(true);
		// Each raw socket int is cast to JewelType and drawn independently, with its jewel object
		// possibly null.
		this.SetJewel((JewelType)mUserEquip.jewel_1, mUserEquip.Jewel1, this.ui.widget_equipgem_1);
		this.SetJewel((JewelType)mUserEquip.jewel_2, mUserEquip.Jewel2, this.ui.widget_equipgem_2);
		this.SetJewel((JewelType)mUserEquip.jewel_3, mUserEquip.Jewel3, this.ui.widget_equipgem_3);
		this.SetJewel((JewelType)mUserEquip.jewel_4, mUserEquip.Jewel4, this.ui.widget_equipgem_4);
	}

	/// <summary>
	/// A socket has four looks: hidden for Disable, locked for NoHole, open with a prompt when no
	/// jewel is set, or showing the jewel's texture and effect.
	/// </summary>
	private void SetJewel(JewelType jewelType, EquipJewel equipJewel, GameObject widget)
	{
		if (widget == null)
		{
			return;
		}
		if (jewelType == JewelType.Disable)
		{
			widget.SetActive(false);
			return;
		}
		widget.SetActive(true);
		equipgem equipGem = widget.GetComponent<equipgem>();
		if (equipGem == null)
		{
			return;
		}
		if (jewelType == JewelType.NoHole)
		{
			equipGem.sprite_lock.enabled = true;
			equipGem.texture_gem.enabled = false;
			equipGem.label_gem.text = MLString.Textkedakong;
			return;
		}
		equipGem.sprite_lock.enabled = false;
		if (equipJewel == null)
		{
			equipGem.texture_gem.enabled = false;
			equipGem.label_gem.text = MLString.Textkexiangqian;
		}
		else
		{
			equipGem.texture_gem.enabled = true;
			equipGem.texture_gem.mainTexture = ResManager.LoadTexture(equipJewel.image);
			equipGem.label_gem.text = EquipJewelExtension.GetEffect(equipJewel);
		}
	}

	private IEnumerator ResetPosition()
	{
		// Waits one fixed update so the table lays out children after this frame's label changes.
		yield return new WaitForFixedUpdate();
		this.ui.table_prop.Reposition();
		yield break;
	}

	/// <summary>
	/// Chooses between one-key remove and one-key equip. If slot 1 is worn and slots 2 to 6 are
	/// empty with no candidate, both flags end true, so the button offers remove. If slot 3 is
	/// empty and HasBetterEquip returns an item, equip mode is chosen. If nothing is worn, equip
	/// mode is also chosen.
	/// </summary>
	private void UpdateOneKeyButton()
	{
		bool nothingToEquip = true;
		bool anyEquipped = false;
		// Slots are numbered 1 to 6, hence slot = i + 1.
		for (int i = 0; i < 6; i++)
		{
			int slot = i + 1;
			EquipData equip = this.uc.GetEquip(slot);
			UserEquipData userEquipData = EquipData.HasBetterEquip(this.uc, slot);
			if (equip != null)
			{
				anyEquipped = true;
			}
			// Only an empty slot with a candidate switches to equip mode; a worn slot that has a
			// better candidate does not.
			if (equip == null && userEquipData != null)
			{
				nothingToEquip = false;
				break;
			}
		}
		if (nothingToEquip && anyEquipped)
		{
			this.ui.label_one_key.text = MLString.Text00675;
			GenericHelper.NGUIOnClickSound(this.ui.button_one_key_dress.gameObject, new UIEventListener.VoidDelegate(this.OnBtnOneKeyRemove), string.Empty);
		}
		else
		{
			this.ui.label_one_key.text = MLString.Text00676;
			GenericHelper.NGUIOnClickSound(this.ui.button_one_key_dress.gameObject, new UIEventListener.VoidDelegate(this.OnButOnekeyEquip), string.Empty);
		}
	}

	private void OnButOnekeyEquip(GameObject go)
	{
		List<int> slotList = new List<int>();
		bool isEquip = false;
		EquipWearRequest equipWearRequest = new EquipWearRequest();
		equipWearRequest.user_card_id = this.uc.id;
		equipWearRequest.equip_array = new List<EquipArray>();
		int oldTotalPoint = 0;
		isEquip = true;
		List<UserEquipData> bestEquips = EquipData.EquipAutomatic(this.uc);
		// With no automatic picks no request is sent and the screen is left unchanged.
		if (bestEquips.Count == 0)
		{
			return;
		}
		foreach (UserEquipData equip in bestEquips)
		{
			oldTotalPoint += EquipData.FightPoint(equip);
			Equip mE = GameInfoDatabase.equip.equip.Find((Equip x) => x.id == equip.equip_id);
			EquipArray equipArray = new EquipArray();
			equipArray.ueid = equip.id;
			equipArray.site = mE.site;
			equipWearRequest.equip_array.Add(equipArray);
			// The sites collected here drive the equip effect shown after the response.
			slotList.Add(mE.site);
		}
		this.QueryEquip(equipWearRequest, isEquip, slotList);
	}

	private void OnBtnOneKeyRemove(GameObject go)
	{
		int wornCount = EquipData.CurrentEquipCount(this.uc);
		// Every worn item must fit in the bag. For example, 4 worn plus 98 stored against a size
		// of 100 gives 102 > 100, so the dialog opens.
		if (wornCount + EquipData.CurrentEquipSize() > EquipData.GetEquipBagSize())
		{
			string title = string.Empty;
			string message = MLString.beibaoyiman;
			string btnLeftText = MLString.Text_QuXiao;
			string btnRightText = MLString.Text_QueDing;
			// Cancel does nothing; confirm leaves for the backpack.
			TopbarPanel.PopupDialog(title, message, btnLeftText, btnRightText, delegate
			{
			}, delegate
			{
				StateMainMenu.share.ToBackpack();
			}, null);
			return;
		}
		List<int> slotList = new List<int>();
		bool isEquip = false;
		EquipWearRequest equipWearRequest = new EquipWearRequest();
		equipWearRequest.user_card_id = this.uc.id;
		equipWearRequest.equip_array = new List<EquipArray>();
		if (wornCount > 0)
		{
			foreach (UserEquipData userEquipData in GameRuntimeData.GameUserInfo.userEquip.Values)
			{
				if (userEquipData.u_card_id == this.uc.id)
				{
					Equip equip = GameInfoDatabase.equip.equip.Find((Equip x) => x.id == userEquipData.equip_id);
					EquipArray equipArray = new EquipArray();
					// A ueid of 0 at a site is what every unequip request in this class sends.
					equipArray.ueid = 0;
					equipArray.site = equip.site;
					equipWearRequest.equip_array.Add(equipArray);
				}
			}
		}
		// Passes isEquip as false, so QueryEquip skips the sound and the slot effects.
		this.QueryEquip(equipWearRequest, isEquip, slotList);
	}

	private void OnButRemove(GameObject go)
	{
		EquipData currentEquip = StateEquipNew.share.GetCurrentEquip();
		if (currentEquip == null)
		{
			FloatTextBox.Create(StateManager.share.ngui_2d_root, MLString.Gear_CannotRemove);
			return;
		}
		// Uses >= because removing one item adds exactly one to the bag.
		if (EquipData.CurrentEquipSize() >= EquipData.GetEquipBagSize())
		{
			string title = string.Empty;
			string message = MLString.beibaoyiman;
			string btnLeftText = MLString.Text_QuXiao;
			string btnRightText = MLString.Text_QueDing;
			TopbarPanel.PopupDialog(title, message, btnLeftText, btnRightText, delegate
			{
			}, delegate
			{
				StateMainMenu.share.ToBackpack();
			}, null);
			return;
		}
		// Created before the request and updated inside the response, so it sees the card both
		// before and after the change.
		FlashTextForEquip flashText = FlashTextForEquip.Create(StateEquipMain.share.UI.label_no_equip.transform, this.uc, StateEquipNew.share.currentSlot);
		bool relationUnlocked = false;
		string lockMessage = string.Empty;
		relationUnlocked = UnlockHelper.GetEquipRelationUnlock(out lockMessage);
		FlashTextForEuqipChain flashTextForEuqipChain = null;
		if (relationUnlocked)
		{
			List<EquipRelationType> relationTypes = new List<EquipRelationType>(6);
			relationTypes.Add(EquipRelationType.STRENGTHEN);
			relationTypes.Add(EquipRelationType.QUALITY);
			relationTypes.Add(EquipRelationType.STAR);
			relationTypes.Add(EquipRelationType.JEWEL);
			relationTypes.Add(EquipRelationType.ALL);
			// Receives the callback by ref so the chain animation can attach to the flash text's
			// completion.
			flashTextForEuqipChain = FlashTextForEuqipChain.Create(StateEquipMain.share.UI.label_no_equip.transform, this.uc, relationTypes, ref flashText.animationCompleteCallback);
		}
		EquipWearRequest equipWearRequest = new EquipWearRequest();
		equipWearRequest.user_card_id = this.uc.id;
		EquipArray equipArray = new EquipArray();
		equipArray.ueid = 0;
		equipArray.site = StateEquipNew.share.currentSlot;
		equipWearRequest.equip_array.Add(equipArray);
		// The card is recalculated before the UI and flash texts refresh, because both read the
		// recomputed equipment.
		WWWRequestHelper.SendRequest2<EquipWearRequest, PublicResponse>(WWWURL.equipwear, equipWearRequest, delegate(PublicResponse response)
		{
			this.uc.CardEquips.Calc();
			StateEquipNew.share.OnEquipInfoChange();
			this.UpdateUI();
			flashText.UpdateEquipChangeInfo();
			if (flashTextForEuqipChain != null)
			{
				flashTextForEuqipChain.UpdateChainAfter();
			}
			flashText.Run();
		}, true, true, 100f);
	}

	private void OnButSwitch(GameObject go)
	{
		this.Switch();
	}

	public void Switch()
	{
		int slotEquipCount = 0;
		foreach (UserEquipData userEquipData in GameRuntimeData.GameUserInfo.userEquip.Values)
		{
			if (userEquipData.Equip.site != StateEquipNew.share.currentSlot)
			{
				continue;
			}
			slotEquipCount++;
		}
		// The slot count above does not affect the outcome; the list child is always entered.
		this.ToEquipList4Equip();
	}

	/// <summary>
	/// Shared by one-key equip and one-key remove; isEquip only adds the sound and the slot effects
	/// named in slotList.
	/// </summary>
	private void QueryEquip(EquipWearRequest r, bool isEquip, List<int> slotList)
	{
		FlashTextForEquip flashText = FlashTextForEquip.CreateForAllEquips(StateEquipMain.share.UI.label_no_equip.transform, GameRuntimeData.currentUserCardData);
		bool relationUnlocked = false;
		string lockMessage = string.Empty;
		relationUnlocked = UnlockHelper.GetEquipRelationUnlock(out lockMessage);
		FlashTextForEuqipChain flashTextForEuqipChain = null;
		if (relationUnlocked)
		{
			List<EquipRelationType> relationTypes = new List<EquipRelationType>(6);
			relationTypes.Add(EquipRelationType.STRENGTHEN);
			relationTypes.Add(EquipRelationType.QUALITY);
			relationTypes.Add(EquipRelationType.STAR);
			relationTypes.Add(EquipRelationType.JEWEL);
			relationTypes.Add(EquipRelationType.ALL);
			flashTextForEuqipChain = FlashTextForEuqipChain.Create(StateEquipMain.share.UI.label_no_equip.transform, this.uc, relationTypes, ref flashText.animationCompleteCallback);
		}
		WWWRequestHelper.SendRequest2<EquipWearRequest, PublicResponse>(WWWURL.equipwear, r, delegate(PublicResponse response)
		{
			this.uc.CardEquips.Calc();
			StateEquipNew.share.OnEquipInfoChange();
			if (isEquip)
			{
				SoundPlayer2D.share.PlayEffect("icon_equip_in");
				StateEquipNew.share.ShowEquipFx(slotList);
			}
			this.UpdateUI();
			flashText.UpdateAllEquipChangeInfo();
			if (flashTextForEuqipChain != null)
			{
				flashTextForEuqipChain.UpdateChainAfter();
			}
			flashText.Run();
		}, true, true, 100f);
	}

	private void OnOpenSolution(GameObject go)
	{
		this.ui.pgo_solution.SetActive(true);
		this.isPopUp = true;
	}

	private void OnCloseSolution(GameObject go)
	{
		this.ui.pgo_solution.SetActive(false);
		this.isPopUp = false;
	}

	private void OnSaveSolution(GameObject go)
	{
		// The save request carries only the card id.
		EquipProgramSaveRequset equipProgramSaveRequset = new EquipProgramSaveRequset();
		equipProgramSaveRequset.card_id = this.uc.id;
		WWWRequestHelper.SendRequest2<EquipProgramSaveRequset, PublicIntResponse>(WWWURL.saveEquipProgram, equipProgramSaveRequset, new Action<PublicIntResponse>(this.OnSaveCallback), true, true, 100f);
	}

	private void OnSaveCallback(PublicIntResponse response)
	{
		this.ui.pgo_solution.SetActive(false);
		this.isPopUp = false;
	}

	private void OnLoadSolution(GameObject go)
	{
		// Uses the same capacity check as one-key remove before loading a saved set.
		int wornCount = EquipData.CurrentEquipCount(this.uc);
		if (wornCount + EquipData.CurrentEquipSize() > EquipData.GetEquipBagSize())
		{
			string title = string.Empty;
			string message = MLString.beibaoyiman;
			string btnLeftText = MLString.Text_QuXiao;
			string btnRightText = MLString.Text_QueDing;
			TopbarPanel.PopupDialog(title, message, btnLeftText, btnRightText, delegate
			{
			}, delegate
			{
				StateMainMenu.share.ToBackpack();
			}, null);
			return;
		}
		EquipProgramSaveRequset equipProgramSaveRequset = new EquipProgramSaveRequset();
		equipProgramSaveRequset.card_id = this.uc.id;
		WWWRequestHelper.SendRequest2<EquipProgramSaveRequset, PublicIntResponse>(WWWURL.loadEquipProgram, equipProgramSaveRequset, new Action<PublicIntResponse>(this.OnLoadCallback), true, true, 100f);
	}

	private void OnLoadCallback(PublicIntResponse response)
	{
		// Status 2 reports that no saved solution exists and 1 refreshes the card and closes the
		// popup; any other status changes nothing.
		if (response.status == 2)
		{
			FloatTextBox.Create(StateManager.share.ngui_2d_root, MLString.Equip_NoSolution);
		}
		else if (response.status == 1)
		{
			this.uc.CardEquips.Calc();
			StateEquipNew.share.OnEquipInfoChange();
			this.UpdateUI();
			this.ui.pgo_solution.SetActive(false);
			this.isPopUp = false;
		}
	}

	public override string GetHelp()
	{
		return string.Empty;
	}

	public override string GetTitle()
	{
		return MLString.EquipCombineList;
	}

	public static bool IsUnlock()
	{
		// This tab is always reported as unlocked.
		return true;
	}

	public static string GetLockTips()
	{
		return string.Empty;
	}

	private void closePopUpcallback()
	{
		this.isPopUp = false;
	}

	public override void OnBackKey(Action leftAction = null, Action rightAction = null)
	{
		// The back key only closes the solution popup and ignores both actions passed in.
		this.OnCloseSolution(null);
	}

	/// <summary>
	/// Holds the instance most recently entered through OnEnter.
	/// </summary>
	public static StateEquipMain share
	{
		get
		{
			return StateEquipMain.mShare;
		}
	}

	public void ToEquipList4Equip()
	{
		this.ChangeState(this.mStateEquipList4Equip, true, null, false);
	}

	public void ToNull()
	{
		this.ChangeState(null, true, null, false);
	}

	protected void AddStates()
	{
		this.mStateEquipList4Equip = base.AddChild<StateEquipList4Equip>(null);
		// Starts with no child active.
		this.ToState();
	}

	protected void CreateUI()
	{
		// Loads the panel prefab and caches its component in ui.
		this.CreateUIRoot("ui_new/ui_panel_equip_main");
		this.ui = this.uiroot.GetComponent<ui_panel_equip_main>();
	}

	protected UserCardData uc;

	/// <summary>
	/// True while the solution popup is shown; the open, close, save and load handlers keep it in
	/// step with pgo_solution.
	/// </summary>
	public bool isPopUp;

	private EquipData mEquipData = new EquipData();

	protected static StateEquipMain mShare;

	protected ui_panel_equip_main ui;
}
