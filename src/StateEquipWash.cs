/*
 * Runs the equipment washing tab: it rerolls an unsaved extra attribute on the current equipment
 * through the server, shows the current and unsaved attribute with its stone cost, and saves the
 * unsaved roll when asked. Init wires the buttons; UpdateWashInfo and UpdateCost then redraw from
 * runtime data after every wash, purchase or save. Auto-wash is a loop through OnUpdate: a flag
 * set after each response schedules OnNextAutoRequest, which calls OnWash again until a roll
 * matches a selected id, stones run short, or stopAutoWash is cleared. Static flags carry running
 * and unsaved-wash state to OnLeaveTip, which can turn a leave into a save dialog.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Card2pb;
using UnityEngine;

public class StateEquipWash : StateEquipTab
{
	/// <summary>
	/// Equipment shown on the tab, taken from StateEquipNew in Init; UpdateWashInfo, UpdateCost,
	/// OnBuy and OnWashSave check it for null and treat null as the no-equipment state.
	/// </summary>
	private EquipData mequipdata;

	private UIScrollView scrollview;

	/// <summary>
	/// Server wash record for this equipment, refreshed by UpdateWashInfo; it holds the unsaved
	/// rolled attribute and value, plus the card id or race that OnAutoWashCondition compares with
	/// the selection.
	/// </summary>
	private UserEquipWashing userEquipWashing;

	private EquipWashingConfig equipWashingConfig;

	private EquipWashing equipWashing;

	private EquipWashingSkill equipWashingSkill;

	private UISprite saveBtnBg;

	private UISprite setBtnBg;

	private UISprite washBtnBg;

	private bool selectCondition;

	/// <summary>
	/// Stones owned and stones needed per wash, both set by UpdateCost; OnWash sends no request
	/// when the need exceeds what is owned.
	/// </summary>
	private int ownStoneNum;

	private int consumeStoneNum;

	/// <summary>
	/// Each time this is set, OnUpdate starts one OnNextAutoRequest and clears it, so one set
	/// produces one request.
	/// </summary>
	private bool isAutoWash;

	/// <summary>
	/// True while auto-wash is running: OnAutoWash sets it, a matching roll or a lack of stones
	/// clears it, and OnUpdate keeps save and wash disabled while it holds. It is static so
	/// OnLeaveTip can read it without an instance.
	/// </summary>
	private static bool stopAutoWash;

	/// <summary>
	/// Set after any successful wash and cleared by a save or by Init; together with hasWashinfo it
	/// marks an unsaved roll for OnLeaveTip.
	/// </summary>
	private static bool hasWash;

	/// <summary>
	/// True when UpdateWashInfo found an unsaved attribute with a nonzero value, false when it
	/// found none.
	/// </summary>
	private static bool hasWashinfo;

	/// <summary>
	/// Its entry count is added to the per-wash stone cost in UpdateCost, and OnAutoWash refuses to
	/// start when its first entry is "1"; UpdateWashInfo resets it to null on each refresh.
	/// </summary>
	private string[] splits;

	private readonly string[] color_attr = new string[5] { "[FFFFFF]", "[008000]", "[0000FF]", "[800080]", "[FFA500]" };

	/// <summary>
	/// Card ids ticked in the hero grid; auto-wash stops when the roll's card id, or its race when
	/// the card id is 0, is in this list.
	/// </summary>
	private List<int> selectidList = new List<int>();

	private const string button_green = "new_all_zr_ann1";

	private const string button_gray = "new_all_zr_ann2";

	private const string button_lock = "lock";

	private const string button_unlock = "lock_2";

	private const string button_skill = "qm_02";

	/// <summary>
	/// Set by OnLeaveTip; the next OnUpdate clears it and opens the save dialog with the leave
	/// text.
	/// </summary>
	private static bool leaveSave;

	/// <summary>
	/// True while the save or lack-of-stone dialog is open; the dialog callbacks reset it.
	/// </summary>
	public bool isPopUp;

	private static bool isTip;

	protected static StateEquipWash mShare;

	protected ui_panel_equip_wash_new ui;

	/// <summary>
	/// Message-box callbacks built on the first Tip call and reused afterwards; both only clear
	/// isTip.
	/// </summary>
	private static Action cza;

	private static Action czb;

	public static StateEquipWash share => mShare;

	/// <summary>
	/// The UI root must exist before Init looks up its widgets, and Guide attaches to that same
	/// root.
	/// </summary>
	public override void OnEnter()
	{
		mShare = this;
		CreateUI();
		Init();
		Guide();
	}

	private void Guide()
	{
		if (GuideManager.Share.InitData(uiroot.transform, GuideType.Guide_Wash_Tip))
		{
			return;
		}
	}

	private void Init()
	{
		// This may be null; UpdateWashInfo then shows the no-equipment state.
		mequipdata = StateEquipNew.share.GetCurrentEquip();
		GameObject scrollViewObject = GenericHelper.FindChildByName(ui.gameObject, "ScrollViewHero");
		scrollview = scrollViewObject.GetComponent<UIScrollView>();
		washBtnBg = GenericHelper.FindChildWidgetByName<UISprite>(ui.btn_wash.gameObject, "Sprite");
		setBtnBg = GenericHelper.FindChildWidgetByName<UISprite>(ui.btn_washsetting.gameObject, "Sprite");
		saveBtnBg = GenericHelper.FindChildWidgetByName<UISprite>(ui.btn_washsave.gameObject, "Sprite");
		// Save starts disabled and gray; UpdateWashInfo enables it only when an unsaved attribute
		// exists.
		ui.btn_washsave.GetComponent<Collider>().enabled = false;
		saveBtnBg.spriteName = button_gray;
		ui.label_mat.text = string.Empty;
		ui.label_noequip.text = MLString.TextWash_NoEquip;
		ui.label_target_attribute.text = string.Empty;
		ui.label_effect_attribute.text = string.Empty;
		ui.sprite_target_lock.spriteName = button_unlock;
		ui.sprite_effect_lock.spriteName = button_unlock;
		ui.label_settingtip.text = MLString.Text_SettingTitle;
		GenericHelper.NGUIOnClickSound(ui.btn_consume.gameObject, delegate
		{
			OnBuy();
		});
		GenericHelper.NGUIOnClickSound(ui.btn_wash.gameObject, delegate
		{
			OnWash();
		});
		GenericHelper.NGUIOnClickSound(ui.btn_washsave.gameObject, delegate
		{
			OnWashSave(MLString.TextWash_SaveAttrTip);
		});
		GenericHelper.NGUIOnClickSound(ui.btn_oneselect.gameObject, delegate
		{
			OnAutoWash();
		});
		UpdateWashInfo();
		OnInitSelectUI();
		// Cleared last so entering the tab never reports an unsaved roll to OnLeaveTip, whatever
		// the static flag held before.
		hasWash = false;
	}

	private void OnBuy()
	{
		CBuyItemBox cBuyItemBox = new CBuyItemBox();
		int itemid = 0;
		// The stone item follows the equipment color: 4 uses the wash stone, 5 the orange wash
		// stone; any other color, or no equipment, leaves item id 0.
		if (mequipdata != null && mequipdata.userequip.Equip.color == 4)
		{
			itemid = GameInfoDatabase.washStoneID;
		}
		if (mequipdata != null && mequipdata.userequip.Equip.color == 5)
		{
			itemid = GameInfoDatabase.washOrangeStoneID;
		}
		if (mequipdata == null)
		{
			cBuyItemBox.Init(this, mUIRoot, itemid, 1, 10);
		}
		else
		{
			// With equipment present, the purchase callback redraws the panel so the new stone
			// count and cost appear.
			cBuyItemBox.Init(this, mUIRoot, itemid, 1, 10, delegate
			{
				UpdateWashInfo();
			});
		}
		cBuyItemBox.Open();
	}

	private void OnWash(bool autowash = false)
	{
		// In auto mode the stop check comes first: OnAutoWashCondition refreshes the data and ends
		// the loop when the current roll already matches a selected id; if stopAutoWash has been
		// cleared, the panel is only redrawn and no request is sent.
		if (autowash)
		{
			if (!OnAutoWashCondition())
			{
				stopAutoWash = false;
				return;
			}
			if (!stopAutoWash)
			{
				UpdateWashInfo();
				return;
			}
		}
		// Example: wash_cost 2 with no splits gives a need of 2; owning 1 stone ends auto-wash and
		// opens the lack-of-stone dialog instead of sending.
		if (consumeStoneNum > ownStoneNum)
		{
			isAutoWash = false;
			stopAutoWash = false;
			OnBtnLackStone();
			return;
		}
		WashNewRequest washNewRequest = new WashNewRequest();
		washNewRequest.equip_id = mequipdata.userequip.id;
		WWWRequestHelper.SendRequest2(WWWURL.game_url + "Equip/washNew", washNewRequest, delegate (WashNewResponse response)
		{
			if (response != null)
			{
				// In auto mode the next round is scheduled by setting isAutoWash while
				// stopAutoWash still holds; OnUpdate then waits 0.5 s and calls back here. Manual
				// washes pass washback so UpdateWashInfo may show the top-grade float text.
				if (autowash)
				{
					UpdateWashInfo();
					if (stopAutoWash)
					{
						isAutoWash = true;
					}
					else
					{
						isAutoWash = false;
					}
				}
				else
				{
					UpdateWashInfo(washback: true);
				}
				StartCoroutine(WashFxCondition());
				// Marks an unsaved result so OnLeaveTip can offer to save it.
				hasWash = true;
			}
			else
			{
				Debug.LogError("Wash response is null");
			}
		});
	}

	private void OnAutoWash()
	{
		// Pressing again while the loop runs does nothing here.
		if (stopAutoWash)
		{
			return;
		}
		// Needs at least one ticked hero as a stop target and refuses when splits begins with "1";
		// otherwise both flags are set so the next OnUpdate starts the first round.
		if (selectidList.Count <= 0)
		{
			Tip(MLString.TextWash_SelectNoTip);
		}
		else if (splits != null && splits.Length >= 1 && splits[0].CompareTo("1") == 0)
		{
			Tip(MLString.TextWash_TargetLockTip);
		}
		else
		{
			isAutoWash = true;
			stopAutoWash = true;
		}
	}

	private IEnumerator WashFxCondition()
	{
		// Each effect is flipped rather than set, so the second flip one second later returns both
		// to their earlier state.
		ui.fx_start_word01.gameObject.SetActive(!ui.fx_start_word01.gameObject.activeSelf);
		ui.fx_start_word02.gameObject.SetActive(!ui.fx_start_word02.gameObject.activeSelf);
		yield return new WaitForSeconds(1f);
		ui.fx_start_word01.gameObject.SetActive(!ui.fx_start_word01.gameObject.activeSelf);
		ui.fx_start_word02.gameObject.SetActive(!ui.fx_start_word02.gameObject.activeSelf);
	}

	private bool OnAutoWashCondition()
	{
		// Refreshes first so userEquipWashing reflects the latest roll. The card id takes
		// precedence: the race is checked only when the card id is 0 and the race is positive. A
		// match clears isAutoWash and shows a tip; the caller then clears stopAutoWash.
		UpdateWashInfo();
		if (userEquipWashing != null)
		{
			if (userEquipWashing.wash_card_id != 0)
			{
				if (selectidList.Contains(userEquipWashing.wash_card_id))
				{
					isAutoWash = false;
					Tip(MLString.TextWash_GetAttrTip);
					return false;
				}
			}
			else if (userEquipWashing.wash_race > 0 && selectidList.Contains(userEquipWashing.wash_race))
			{
				isAutoWash = false;
				Tip(MLString.TextWash_GetAttrTip);
				return false;
			}
		}
		return true;
	}

	private void OnWashSave(string content)
	{
		if (mequipdata == null)
		{
			return;
		}
		isPopUp = true;
		UserCardData uc = mequipdata.userequip.GetUserCard();
		FlashTextForEquip ft = null;
		// The flying stat-change text is prepared only when the equipment belongs to the current
		// card and StateEquipMain has a current equipment; cancel, close or a failed save destroys
		// it, and a successful save runs it.
		if (uc != null && uc == GameRuntimeData.currentUserCardData && StateEquipMain.share.CurrentEquip != null)
		{
			ft = FlashTextForEquip.Create(ui.label_effect_attribute.transform, uc, StateEquipMain.share.CurrentEquip);
		}
		TopbarPanel.PopupDialog(string.Empty, content, MLString.Text_QuXiao, MLString.Text_Save, delegate
		{
			isPopUp = false;
			if (ft != null)
			{
				ft.DestroyMe();
			}
		}, delegate
		{
			// Confirm sends the save with type 1; on success the card's equipment totals are
			// recalculated, the panel is redrawn, hasWash is cleared and StateEquipNew is
			// notified, in that order.
			SetEquipWashRequset setEquipWashRequset = new SetEquipWashRequset();
			setEquipWashRequset.equip_id = mequipdata.userequip.id;
			setEquipWashRequset.type = 1;
			WWWRequestHelper.SendRequest2(WWWURL.game_url + "Equip/setEquipWash", setEquipWashRequset, delegate (SetEquipWashResponse response)
			{
				if (response != null)
				{
					if (uc != null)
					{
						uc.CardEquips.Calc();
					}
					UpdateWashInfo();
					hasWash = false;
					StateEquipNew.share.OnEquipInfoChange();
					if (uc != null && uc == GameRuntimeData.currentUserCardData && StateEquipMain.share.CurrentEquip != null && ft != null)
					{
						ft.UpdateEquipChangeInfo();
						ft.Run();
					}
				}
				else
				{
					Debug.LogError("Save response is null");
					if (ft != null)
					{
						ft.DestroyMe();
					}
				}
				// Cleared whether the save succeeded or not.
				isPopUp = false;
			});
		}, delegate
		{
			isPopUp = false;
			if (ft != null)
			{
				ft.DestroyMe();
			}
		});
	}

	private IEnumerator PlayFx()
	{
		// Shows the lock effect for half a second, then hides it.
		ui.fx_lock.gameObject.SetActive(value: true);
		yield return new WaitForSeconds(0.5f);
		ui.fx_lock.gameObject.SetActive(value: false);
	}

	private void UpdateWashInfo(bool washback = false)
	{
		if (mequipdata != null)
		{
			// Equipment below quality 7 cannot be washed: the notice is shown and every action
			// button is disabled and grayed.
			if (mequipdata.userequip.Equip.quality < 7)
			{
				ui.label_purple.text = MLString.TextWash_AbovePurple;
				ui.label_purple.gameObject.SetActive(value: true);
				ui.pgo_material.gameObject.SetActive(value: false);
				ui.pgo_washattribute_1.gameObject.SetActive(value: false);
				ui.pgo_washattribute_2.gameObject.SetActive(value: false);
				ui.btn_washsave.GetComponent<Collider>().enabled = false;
				ui.btn_wash.GetComponent<Collider>().enabled = false;
				ui.btn_washsetting.GetComponent<Collider>().enabled = false;
				saveBtnBg.spriteName = button_gray;
				setBtnBg.spriteName = button_gray;
				washBtnBg.spriteName = button_gray;
				ui.pgo_wash.SetActive(value: false);
				return;
			}
			// splits is dropped on every refresh, so the UpdateCost call below charges the base
			// cost.
			if (splits != null)
			{
				splits = null;
			}
			ui.pgo_wash.SetActive(value: true);
			ui.label_noequip.gameObject.SetActive(value: false);
			ui.label_purple.gameObject.SetActive(value: false);
			equipWashingConfig = GameInfoDatabase.gameinfoConfig.equipWashingConfig;
			userEquipWashing = GameRuntimeData.FindUserEquipWashing(mequipdata.userequip.id);
			string washAttrDesc = string.Empty;
			int washValue = 0;
			string washColor = string.Empty;
			int maxWashValue = 0;
			int shownWashValue = 0;
			if (userEquipWashing != null)
			{
				string wash_attr = userEquipWashing.wash_attr;
				int storedWashValue = (washValue = userEquipWashing.wash_val);
				if (!string.IsNullOrEmpty(userEquipWashing.wash_attr))
				{
					washAttrDesc = EquipData.GetPropertyDesc(userEquipWashing.wash_attr);
				}
				shownWashValue = storedWashValue;
				// The grade of the roll is looked up by quality, attribute and value; its color
				// tints the text, and on a manual wash a grade above 4 shows the top-attribute
				// float text.
				equipWashing = GameInfoDatabase.FindEquipWashing(mequipdata.userequip.Equip.quality, wash_attr, shownWashValue);
				maxWashValue = GameInfoDatabase.FindMaxWashValue(mequipdata.userequip.Equip.quality, wash_attr);
				if (equipWashing != null)
				{
					washColor = GameConfig.GetColorCode(equipWashing.color);
					if (equipWashing.color > 4 && washback)
					{
						FloatTextBox.Create(StateManager.share.ngui_2d_root, MLString.TextWash_HighestAttrTip);
					}
				}
			}
			UpdateCost();
			ui.label_noequip.gameObject.SetActive(value: false);
			ui.pgo_washattribute_1.gameObject.SetActive(value: true);
			ui.pgo_washattribute_2.gameObject.SetActive(value: true);
			hasWashinfo = true;
			// Save and wash are enabled here; the branch below turns save off again when there is
			// no unsaved attribute.
			ui.btn_washsave.GetComponent<Collider>().enabled = true;
			ui.btn_wash.GetComponent<Collider>().enabled = true;
			saveBtnBg.spriteName = button_green;
			// Stored values are shown divided by 100 and rounded to one decimal: 1234 becomes
			// 12.34, shown as 12.3.
			float washPercent = shownWashValue / 100f;
			washPercent = (float)Math.Round(washPercent, 1);
			if (string.IsNullOrEmpty(mequipdata.userequip.special_key))
			{
				ui.label_target_attribute.text = MLString.washequip_no_special;
			}
			else
			{
				string propertyDesc = EquipData.GetPropertyDesc(mequipdata.userequip.special_key);
				int specialValue = mequipdata.userequip.special_val;
				float specialPercent = specialValue / 100f;
				specialPercent = (float)Math.Round(specialPercent, 1);
				string specialColor = string.Empty;
				EquipWashing equipWashing = GameInfoDatabase.FindEquipWashing(mequipdata.userequip.Equip.quality, mequipdata.userequip.special_key, specialValue);
				if (equipWashing != null)
				{
					specialColor = GameConfig.GetColorCode(equipWashing.color);
				}
				ui.label_target_attribute.text = $"{specialColor}{propertyDesc}+{specialPercent}%";
			}
			// A value of 0 counts as no unsaved attribute. Negative values print their own minus
			// sign, so no plus is added; a value at or above this quality's maximum for the
			// attribute gets the MAX suffix.
			if (!string.IsNullOrEmpty(washAttrDesc) && washValue != 0)
			{
				if (washPercent < 0f)
				{
					ui.label_effect_attribute.text = $"{washColor}{washAttrDesc}{washPercent}%";
				}
				else if (washValue >= maxWashValue)
				{
					ui.label_effect_attribute.text = $"{washColor}{washAttrDesc}+{washPercent}% (MAX)";
				}
				else
				{
					ui.label_effect_attribute.text = $"{washColor}{washAttrDesc}+{washPercent}%";
				}
			}
			else
			{
				ui.label_effect_attribute.text = MLString.washequip_no_tmp;
				hasWashinfo = false;
				ui.btn_washsave.GetComponent<Collider>().enabled = false;
				saveBtnBg.spriteName = button_gray;
			}
		}
		else
		{
			ui.label_noequip.gameObject.SetActive(value: true);
			ui.pgo_material.gameObject.SetActive(value: false);
			ui.pgo_washattribute_1.gameObject.SetActive(value: false);
			ui.pgo_washattribute_2.gameObject.SetActive(value: false);
			ui.btn_washsave.GetComponent<Collider>().enabled = false;
			ui.btn_wash.GetComponent<Collider>().enabled = false;
			ui.btn_washsetting.GetComponent<Collider>().enabled = false;
			saveBtnBg.spriteName = button_gray;
			setBtnBg.spriteName = button_gray;
			washBtnBg.spriteName = button_gray;
		}
	}

	private void UpdateCost(bool iswash = false)
	{
		if (mequipdata == null)
		{
			return;
		}
		int stoneCount = 0;
		// Color 4 uses the wash stone and frame bg_7, color 5 the orange stone and bg_11; for
		// other colors ownStoneNum keeps its previous value and the shown count is 0.
		if (mequipdata.userequip.Equip.color == 4)
		{
			ui.sprite_kuang.spriteName = "bg_7";
			ui.texture_icon.mainTexture = ResManager.LoadTexture("xilianshi");
			stoneCount = GameRuntimeData.GetItemCount(GameInfoDatabase.washStoneID);
			ownStoneNum = stoneCount;
		}
		if (mequipdata.userequip.Equip.color == 5)
		{
			ui.sprite_kuang.spriteName = "bg_11";
			ui.texture_icon.mainTexture = ResManager.LoadTexture("xilianshi2");
			stoneCount = GameRuntimeData.GetItemCount(GameInfoDatabase.washOrangeStoneID);
			ownStoneNum = stoneCount;
		}
		if (equipWashingConfig != null)
		{
			// The need is the configured cost plus one per splits entry: cost 2 with three entries
			// gives 5.
			if (splits != null)
			{
				consumeStoneNum = equipWashingConfig.wash_cost + splits.Length;
			}
			else
			{
				consumeStoneNum = equipWashingConfig.wash_cost;
			}
			ui.label_mat.text = string.Format(MLString.StarUpConsume, stoneCount, consumeStoneNum);
			// The add-material marker is shown only when the need exceeds the stones owned.
			if (consumeStoneNum > stoneCount)
			{
				ui.sprite_addmat.alpha = 1f;
			}
			else
			{
				ui.sprite_addmat.alpha = 0f;
			}
		}
		else
		{
			ui.label_mat.text = string.Empty;
		}
	}

	private void OnBtnLackStone()
	{
		isPopUp = true;
		// Confirm opens the purchase box; cancel and close only clear isPopUp.
		TopbarPanel.PopupDialog(string.Empty, MLString.TextWash_LackStoneTip, MLString.Text_QuXiao, MLString.Text_QueDing, delegate
		{
			isPopUp = false;
		}, delegate
		{
			OnBuy();
		}, delegate
		{
			isPopUp = false;
		});
	}

	private static void Tip(string tips)
	{
		isTip = true;
		MessageBoxMgr instance = MessageBoxMgr.instance;
		string title = string.Empty;
		string content = tips;
		if (cza == null)
		{
			cza = delegate
			{
				isTip = false;
			};
		}
		Action closeAction = cza;
		if (czb == null)
		{
			czb = delegate
			{
				isTip = false;
			};
		}
		instance.PopTip(title, content, closeAction, czb);
	}

	private void OnInitSelectUI()
	{
		if (selectidList.Count > 0)
		{
			selectidList.Clear();
		}
		// One grid item is added per hero from OnGetSelectList, named hero_ plus the card id so
		// OnResetSelect can match items by name; each click toggles that item.
		foreach (UserCardData userCardData in OnGetSelectList())
		{
			GameObject heroItem = NGUITools.AddChild(ui.grid_select.gameObject, ui.pgo_hero_item);
			heroItem.SetActive(value: true);
			heroItem.name = "hero_" + userCardData.card_id;
			GameObject iconObject = GenericHelper.FindChildByName(heroItem, "item_icon");
			Icons icons = Icons.Get(iconObject);
			if (icons != null)
			{
				RewardInfo rewardInfo = new RewardInfo(userCardData);
				icons.Init(rewardInfo);
			}
			// Copied into a local so each click handler keeps its own card id.
			int indexid = userCardData.card_id;
			GenericHelper.NGUIOnClickSound(heroItem, delegate
			{
				OnSelectTarget(heroItem, indexid);
			});
		}
		// Scroll position and grid layout are reset once, after all items are added.
		scrollview.ResetPosition();
		ui.grid_select.Reposition();
	}

	private void OnSelectTarget(GameObject go, int indexid)
	{
		int cardId = indexid;
		GameObject checkmark = GenericHelper.FindChildByName(go, "checkmark", true);
		// The checkmark's visibility decides the toggle; the list is updated to match and never
		// holds an id twice.
		if (checkmark.activeSelf)
		{
			checkmark.SetActive(value: false);
			if (selectidList.Contains(cardId))
			{
				selectidList.Remove(cardId);
			}
		}
		else
		{
			checkmark.SetActive(value: true);
			if (!selectidList.Contains(cardId))
			{
				selectidList.Add(cardId);
			}
		}
	}

	private void OnResetSelect(GameObject go = null)
	{
		if (ui.grid_select.transform.childCount <= 0)
		{
			return;
		}
		// With an item given, every checkmark except the one on the item of the same name is
		// hidden; with null, all are hidden.
		for (int i = 0; i < ui.grid_select.transform.childCount; i++)
		{
			Transform child = ui.grid_select.transform.GetChild(i);
			GameObject checkmark = GenericHelper.FindChildByName(child.gameObject, "checkmark", true);
			if (go != null)
			{
				if (child.name.CompareTo(go.name) != 0)
				{
					checkmark.gameObject.SetActive(value: false);
				}
			}
			else
			{
				checkmark.gameObject.SetActive(value: false);
			}
		}
	}

	private List<UserCardData> OnGetSelectList()
	{
		List<UserCardData> heroes = new List<UserCardData>();
		List<Lineup> lineups = new List<Lineup>();
		// Gathers the lineups of every game mode; a hero used in several lineups is added once,
		// and ids with no user card are skipped.
		lineups.AddRange(GameRuntimeData.userinfo.storyline);
		lineups.AddRange(GameRuntimeData.userinfo.challengeline);
		lineups.AddRange(GameRuntimeData.userinfo.fsslline);
		lineups.AddRange(GameRuntimeData.userinfo.goldrushline);
		lineups.AddRange(GameRuntimeData.userinfo.mineline1);
		lineups.AddRange(GameRuntimeData.userinfo.mineline2);
		lineups.AddRange(GameRuntimeData.userinfo.mineline3);
		lineups.AddRange(GameRuntimeData.userinfo.nwslline);
		lineups.AddRange(GameRuntimeData.userinfo.oldpvponlineline);
		lineups.AddRange(GameRuntimeData.userinfo.pvpdefendline);
		lineups.AddRange(GameRuntimeData.userinfo.pvponlineline);
		lineups.AddRange(GameRuntimeData.userinfo.pvpscoreline);
		lineups.AddRange(GameRuntimeData.userinfo.sociatybattleline);
		lineups.AddRange(GameRuntimeData.userinfo.sociatybossline);
		lineups.AddRange(GameRuntimeData.userinfo.yzslline);
		foreach (Lineup lineup in lineups)
		{
			UserCardData userCardData = GameRuntimeData.FindUserCardByUserCardId(lineup.id);
			if (userCardData != null && !heroes.Contains(userCardData))
			{
				heroes.Add(userCardData);
			}
		}
		// Sorted descending by growth rank, then upgrade, color, level and card id; for example an
		// S hero (rank 4) comes before any A hero (rank 3) whatever their levels.
		heroes.Sort((UserCardData x, UserCardData y) => (OnGrowthCompare(y.Card.growth) != OnGrowthCompare(x.Card.growth)) ? OnGrowthCompare(y.Card.growth).CompareTo(OnGrowthCompare(x.Card.growth)) : ((y.upgrade == x.upgrade) ? ((y.color == x.color) ? ((y.level == x.level) ? y.card_id.CompareTo(x.card_id) : y.level.CompareTo(x.level)) : y.color.CompareTo(x.color)) : y.upgrade.CompareTo(x.upgrade)));
		return heroes;
	}

	private int OnGrowthCompare(string str)
	{
		// Ranks growth grades from SS (6) down to C (1); null or any other string gives 0 and
		// sorts last.
		int result = 0;
		if (str != null)
		{
			switch (str)
			{
			case "SS":
				result = 6;
				break;
			case "S+":
				result = 5;
				break;
			case "S":
				result = 4;
				break;
			case "A":
				result = 3;
				break;
			case "B":
				result = 2;
				break;
			case "C":
				result = 1;
				break;
			}
		}
		return result;
	}

	public override void OnLeave()
	{
		base.OnLeave();
		ui = null;
	}

	public override void OnUpdate()
	{
		if ((bool)current)
		{
			current.OnUpdate();
		}
		// Each frame the setting button label follows the loop state, and save and wash stay
		// disabled while it runs.
		if (stopAutoWash)
		{
			ui.label_washsetting.text = MLString.Text_TingZhiXiLian;
			ui.btn_washsave.GetComponent<Collider>().enabled = false;
			ui.btn_wash.GetComponent<Collider>().enabled = false;
		}
		else
		{
			ui.label_washsetting.text = MLString.TextWash_Setting;
		}
		if (isAutoWash)
		{
			// Cleared right after the coroutine starts, so one flag produces exactly one delayed
			// request.
			StartCoroutine(OnNextAutoRequest());
			isAutoWash = false;
		}
		if (leaveSave)
		{
			// A leave deferred by OnLeaveTip opens the save dialog here, once.
			leaveSave = false;
			OnWashSave(MLString.TextWash_LeaveTip);
		}
	}

	private IEnumerator OnNextAutoRequest()
	{
		yield return new WaitForSeconds(0.5f);
		OnWash(autowash: true);
	}

	public static bool OnLeaveTip()
	{
		// Returns true while auto-wash runs, or when a wash happened and an unsaved attribute is
		// shown; the second case clears both flags and arms leaveSave, so the save dialog opens on
		// the next OnUpdate and a repeat call returns false.
		if (stopAutoWash)
		{
			return true;
		}
		if (hasWash && hasWashinfo)
		{
			hasWash = false;
			hasWashinfo = false;
			leaveSave = true;
			return true;
		}
		return false;
	}

	public override string GetHelp()
	{
		return MLString.help_text_equip_wash;
	}

	public override string GetTitle()
	{
		return MLString.TextEquipNew_Wash;
	}

	public static bool IsUnlock()
	{
		// Both unlock queries run the same adventure-unlock check; IsUnlock keeps its state and
		// GetUnlockTips its tip text.
		UnlockHelper.AdventureUnlock(AdventureType.AdvEquipWash, out var state, out var _);
		return state;
	}

	public static string GetUnlockTips()
	{
		UnlockHelper.AdventureUnlock(AdventureType.AdvEquipWash, out var _, out var tip);
		return tip;
	}

	/// <summary>
	/// The back key does nothing on this tab.
	/// </summary>
	public override void OnBackKey(Action leftAction = null, Action rightAction = null)
	{
	}

	protected void CreateUI()
	{
		// The panel component is read from the root created here, so this call must come first.
		CreateUIRoot("ui_new/ui_panel_equip_wash_new");
		ui = uiroot.GetComponent<ui_panel_equip_wash_new>();
	}
}
