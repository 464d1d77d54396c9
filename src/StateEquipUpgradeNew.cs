/*
 * Drives the equipment-strengthening tab for the current card, with three paths: raise one piece
 * by one level, raise it as far as funds allow, or raise every worn piece at once with an optional
 * gem top-up. UpdateUi rebuilds the stat preview and cost widgets from the selected piece, and
 * runs again after each server reply. The all-pieces path first simulates the whole run in
 * CaculateUpgradeMaterials to price gold and stones. It snapshots card stats and slot levels
 * before sending, then diffs them afterwards for the hammer effect, the info panel and the
 * per-slot level-up effects.
 */
using System;
using System.Collections;
using System.Linq;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Card2pb;
public class StateEquipUpgradeNew : StateEquipTab
{
		/// <summary>
		/// Card whose gear is upgraded; re-read from GameRuntimeData in Init and again in
		/// InitUpgradeMaterials before each all-pieces estimate.
		/// </summary>
		protected UserCardData uc;
		/// <summary>
		/// Piece selected in the equipment screen, refreshed by each UpdateUi; null means the slot
		/// is empty, and the upgrade handlers return early on null.
		/// </summary>
		private EquipData equip;
		private GameObject Obj_Mask;
		private GameObject FxHammer;
		private UILabel Label_Fx_Crit;
		/// <summary>
		/// Card stats taken before an all-pieces upgrade, in the order physical attack, magic
		/// attack, physical defence, magic defence, life; the info panel rows use the same order.
		/// </summary>
		private float[] UserCardPropData = new float[5];
		/// <summary>
		/// Per-stat gain after an all-pieces upgrade: the new card stat minus the matching
		/// UserCardPropData entry.
		/// </summary>
		private float[] UserCardDeltaData = new float[5];
		/// <summary>
		/// Strengthen level of gear slots 1 to 6 before an all-pieces upgrade, stored at index slot
		/// minus one, with -1 for an empty slot.
		/// </summary>
		private int[] gearSlots = new int[6];
		/// <summary>
		/// Hidden template that is cloned once for each stat gain shown after a single-piece
		/// upgrade.
		/// </summary>
		private GameObject m_upgradeFxPrefab;

		/// <summary>
		/// Gain labels cloned from m_upgradeFxPrefab; ShowResultFX destroys them before it spawns
		/// new ones.
		/// </summary>
		private readonly List<GameObject> effectList = new List<GameObject>();
		private GameObject UpgradePanel;
		private GameObject Btn_UpgradeCancel;
		private GameObject Btn_UpgradeConfirm;
		private GameObject InfoPanel;
		private GameObject Btn_ConfirmBack;
		/// <summary>
		/// Level count for the next single-piece request; ShowResultFX resets the local copy to the
		/// number of levels that can be afforded.
		/// </summary>
		private int UpgradeTimes = 1;
		/// <summary>
		/// Card fight power read just before a single-piece request, so ShowResultFX can show the
		/// gain.
		/// </summary>
		private int old_fightpoint;
		
		/// <summary>
		/// The static instance is set before the UI is built, and CreateUI must run before Init
		/// because Init reads the ui component.
		/// </summary>
		public override void OnEnter ()
		{
				mShare = this;
				CreateUI();
				
				Init ();
		}

		/// <summary>
		/// Clears the ui reference and destroys the material tip and any pending stat-chain text,
		/// so nothing from this tab outlives it.
		/// </summary>
		public override void OnLeave ()
		{
				base.OnLeave ();
				ui = null;
				if (mTip)
				{
						Destroy(mTip.gameObject);
						mTip = null;
				}
				if (flashTextChain != null)
				{
						flashTextChain.DestroyMe();
				}
		}
		
		/// <summary>
		/// The gem-upgrade flag is a shared static; it is cleared before the call so the gem
		/// upgrade runs once for each time the flag is set.
		/// </summary>
		public override void OnUpdate ()
		{
				if (current)
						current.OnUpdate ();
				if (BattleStatus.usegem2upgrade)
				{
						BattleStatus.usegem2upgrade = false;
						OneBtnUpgradeUseGem();
				}
		}
		/// <summary>
		/// Floating stat-change text made for a single-piece upgrade; it runs after a success and
		/// is destroyed on failure or when the tab is left.
		/// </summary>
		private FlashTextForEuqipChain  flashTextChain;
		/// <summary>
		/// Target level for the capped upgrade button, set by SetEnhancedUpgrade only when the
		/// enhanced-upgrade config is on.
		/// </summary>
		private int nextLevel;

		/// <summary>
		/// 强化装备点击方法初始化
		/// </summary>
		private void Init ()
		{
				// Card to work on, taken from runtime data at entry; IsEquipOn and the upgrade
				// paths read it.
				uc = GameRuntimeData.currentUserCardData;
				
				GenericHelper.NGUIOnClickSound (ui.btn_one_key_up.gameObject, OnButOnekeyup);//一键强化回调方法
				GenericHelper.NGUIOnClickSound (ui.btn_up_one.gameObject, OnButUpone);//强化按钮回掉方法
				GenericHelper.NGUIOnClickSound (ui.btn_up2top.gameObject, OnButUp2top);//强化到上限按钮回调方法

				// Full-screen mask that shows the hammer effect during an upgrade; it starts
				// hidden and is shown only while a request or its effects are running.
				Obj_Mask = GenericHelper.FindChildByName (mUIRoot, "Panel_upgrade_mask", true);
				Obj_Mask.SetActive (false);
				FxHammer = GenericHelper.FindChildByName (Obj_Mask, "fx_UpgradeHammer", true);

				// Used only as a template for cloning, so the original stays inactive.
				m_upgradeFxPrefab = GenericHelper.FindChildByName(mUIRoot, "Label_strength_up_animation", true);
				m_upgradeFxPrefab.SetActive(false);
				
				UpgradePanel = GenericHelper.FindChildByName (ui.gameObject, "equip_upgrade_box", true);
				Btn_UpgradeCancel = GenericHelper.FindChildByName (UpgradePanel, "Btn_cancel", false);
				GenericHelper.NGUIOnClickSound(Btn_UpgradeCancel, OnBtnMask);
				Btn_UpgradeConfirm = GenericHelper.FindChildByName (UpgradePanel, "Btn_Upgrade", false);
				GenericHelper.NGUIOnClickSound (Btn_UpgradeConfirm, OnUpgradeConfirm);

				InfoPanel = GenericHelper.FindChildByName (ui.gameObject, "equip_upgrade_info", true);
				Btn_ConfirmBack = GenericHelper.FindChildByName (InfoPanel, "Btn_Confirm", false);
				GenericHelper.NGUIOnClickSound (Btn_ConfirmBack, OnConfirmBack);
				
				UpdateUi();

				// Starts the guide step for the one-key upgrade button when it applies; the result
				// is not used.
				if (GuideManager.Share.InitData(ui.btn_one_key_up.transform, GuideType.Guide_Gear_OneKeyUpgrade))
				{
				}
		}

		/// <summary>
		/// Closes the result panel that InitInfoPanel opened, shows the model again and refreshes
		/// the equipment screen.
		/// </summary>
		private void OnConfirmBack(GameObject go)
		{
				if (InfoPanel != null)
				{
						InfoPanel.SetActive(false);
				}
				StateEquipNew.share.ShowModel();
				StateEquipNew.share.OnEquipInfoChange();
		}

		/// <summary>
		/// 隐藏 确认强化按钮
		/// </summary>
		/// <param name="go"></param>
		private void OnBtnMask(GameObject go)
		{
				// Closes the cost confirmation panel without upgrading and shows the model that
				// OnButOnekeyup hid.
				if (UpgradePanel != null)
				{
						UpgradePanel.SetActive(false);
				}
				StateEquipNew.share.ShowModel();
		}

		/// <summary>
		/// 确认强化按钮点击方法
		/// </summary>
		/// <param name="go"></param>
		private void OnUpgradeConfirm(GameObject go)
		{
				// The confirmation panel is closed before OneBtnUpgrade sends its request.
				UpgradePanel.SetActive(false);
				OneBtnUpgrade();
		}

		/// <summary>
		/// 计算强化30,45,60级
		/// </summary>
		private void SetEnhancedUpgrade ()
		{
				// Picks the next milestone above the current level (30, 45, 60, else 99), then
				// caps it by the piece's maximum and the player level. Example: strengthen 37
				// gives 45; piece cap 50 keeps 45; player level 40 lowers it to 40, and the label
				// reads "To 40".
				nextLevel = 30;
				int curStrength = equip.userequip.strengthen;
				if (curStrength < 30)
				{
						nextLevel = 30;
				}
				else if (curStrength < 45 )
				{
						nextLevel = 45;
				}
				else if (curStrength < 60)
				{
						nextLevel = 60;
				}
				else
				{
						nextLevel = 99;
				}
				
				nextLevel = Mathf.Min(nextLevel, equip.equip.strengthen);
				nextLevel = Mathf.Min(nextLevel, GameRuntimeData.userinfo.level);
				ui.mltext_qianghuazhiding.text = "To " + nextLevel;
		}

		/// <summary>
		/// 更新强化界面
		/// </summary>
		private void UpdateUi ()
		{
				// The one-key button gets its active sprite only when the unlock flag equals 1 and
				// the card wears at least one piece; otherwise it gets the greyed sprite.
				ui.label_top_level.gameObject.SetActive(false);
				bool bOneKeyUpValid = GameRuntimeData.userinfo.equip_strengthen_once == 1 && IsEquipOn();
				ui.btn_one_key_up.GetComponent<UISprite>().spriteName = !bOneKeyUpValid ? "new_all_ann2" : "new_all_ann5";

				//更新强化前5个属性值的显示
				List<UILabel> list = new List<UILabel>();
				list.Add(ui.label_parameter_1);
				list.Add(ui.label_parameter_2);
				list.Add(ui.label_parameter_3);
				list.Add(ui.label_parameter_4);
				list.Add(ui.label_parameter_5);

				GameObject MaterialWidget = GenericHelper.FindChildByName (mUIRoot, "upgrade_material", true);
				UISprite LeftArrowSprite = GenericHelper.FindChildWidgetByName<UISprite>(ui.btn_up_one.gameObject, "Sprite", true);
				UISprite RightArrowSprite = GenericHelper.FindChildWidgetByName<UISprite>(ui.btn_up2top.gameObject, "Sprite", true);
				// The selected piece is fetched on every refresh, so every later handler works on
				// what was last shown.
				equip = StateEquipNew.share.GetCurrentEquip ();

				// With an empty slot, all five stat rows, the cost widget and both arrows are set
				// inactive, and the method stops before any effect lookup.
				if (equip == null)
				{
						//隐藏 部位上没有装备的属性描述
						for (int i = 0; i < 5; i++)
						{
								list[i].gameObject.SetActive(false);
						}
						// 部位为空，不能强化
						MaterialWidget.SetActive (false);
						LeftArrowSprite.spriteName = "new_all_zr_ann2";
						RightArrowSprite.spriteName = "new_all_zr_ann2";

						return;
				}else
				{
						for (int i = 0; i < 5; i++) //显示可显示的属性描述
						{
								list[i].gameObject.SetActive(true);
						}
				}
				Card2pb.Equip meq = equip.equip;
				UserEquipData ue = equip.userequip;

				// Refinement effects (fields starting with "washing_" or "s_") are dropped, so the
				// rows only list stats that strengthening changes.
				List<EquipData.EquipEffect> effectlst = equip.GetEffects(null, false); //获取装备当前属性效果
				effectlst.RemoveAll(x =>x.filedname.StartsWith("washing_")||x.filedname.StartsWith("s_")); // 获取装备属性效果时剔除洗练属性

				// Effects fill the five labels in order, one each, and labels past the last effect
				// are hidden; with 3 effects, labels 4 and 5 go inactive.
				foreach (UILabel label in list)
				{
						if (effectlst == null || effectlst.Count == 0)
						{
								label.gameObject.SetActive(false);
								continue;
						}
						EquipData.EquipEffect effect = effectlst[0];
						effectlst.RemoveAt(0);
						// Plain stat effects (race below 0 and cid 0 or less) show a name plus "+
						// value"; other effects show their full text on a new line with the before
						// value blank.
						if (effect.race < 0 && effect.cid <=0)
						{
								label.text = effect.name;
								UILabel text_before = GenericHelper.FindChildByName(label.gameObject, "value_before", true)
										.gameObject.GetComponent<UILabel>();
								text_before.text ="+ "+(int)effect.effect;
						}
						else
						{
								label.text = "\n" + effect.EffectToString();
								UILabel text_before = GenericHelper.FindChildByName(label.gameObject, "value_before", true)
										.gameObject.GetComponent<UILabel>();
								text_before.text = "";
						}
						label.gameObject.SetActive(true);
						
						// The "value_after" child is found among all descendants, including
						// inactive ones, and the search stops at the first match.
						Transform[] valueLabels = label.gameObject.GetComponentsInChildren<Transform>(true);
						foreach (var item in valueLabels)
						{
								if (item.name.CompareTo ("value_after") == 0) // 找到装备属性值显示文本
								{
										UILabel text_after = item.GetComponent<UILabel>();
										UISprite Arrow = GenericHelper.FindChildWidgetByName<UISprite>(label.gameObject, "Spritearrow", true);
										// Below the piece cap, the row previews the value at
										// strengthen + 1; at the cap it shows "-".
										if (equip.userequip.strengthen < equip.equip.strengthen)
										{
												int targetstrengthen = equip.userequip.strengthen + 1;
												float targeteffectev = EquipData.GetUpgradeData(equip.userequip, effect.filedname, targetstrengthen);//强化后的装备属性值
												// A preview under 0.1 means the stat does not grow
												// at the next level, so the after text and the arrow
												// are hidden.
												if (targeteffectev < 0.1f)
												{
														targeteffectev = effect.effect;
														text_after.text = "";
														Arrow.gameObject.SetActive(false);
												}else
												{
														text_after.text = string.Format("{0}",(int)targeteffectev);
														Arrow.gameObject.SetActive(true);
												}
										}else // 装备已强化上限时
										{
												text_after.text = "-";
												Arrow.gameObject.SetActive(true);
										}
										break;
								}
						}
				}
				MaterialWidget.SetActive (true);
				// With strengthening possible, the cost area shows the stone icon (if the level
				// needs one) and the gold price for the next level; at the cap it is replaced by
				// the top-level label.
				if (EquipData.CanStrengthen(equip))//检查装备强化等级小于装备阶段
				{
						ui.label_material_title.text = MLString.Equip_QiangHuaXiaoHao;
						LeftArrowSprite.spriteName = "new_all_zr_ann1";
						RightArrowSprite.spriteName = "new_all_zr_ann1";
						ui.gadget_material.gameObject.SetActive(true);
						ui.gadget_money.gameObject.SetActive(true);
						if (ui.label_material_title.gameObject.activeSelf == false)
								ui.label_material_title.gameObject.SetActive(true);

						EquipStrengthen eqs = EquipData.GetEquipStrengthen(equip);
						// Item id 0 means this level needs gold only, so the stone widget and its
						// add marker are hidden.
						if (eqs.item_id == 0)
						{
								ui.gadget_material.gameObject.SetActive(false);
								ui.sprite_addmat.gameObject.SetActive(false);;
						}
						else
						{
								int numOfStone = EquipData.NumberOfEquipStone(eqs.item_id);
								//显示强化升级需要的道具
								if (numOfStone <= 0)
								{
										ui.sprite_addmat.gameObject.SetActive(true);
										GenericHelper.NGUIOnClickSound(ui.gadget_material.gameObject, OnShowBuyMatPanel);
										UIEventListener.Get (ui.gadget_material.gameObject).onPress = null;
								}else
								{
										ui.sprite_addmat.gameObject.SetActive(false);
										GenericHelper.NGUIOnClickSound(ui.gadget_material.gameObject, (GameObject go)=>{});
										UIEventListener.Get (ui.gadget_material.gameObject).onPress = OnEquipTip;
								}
								
								ui.gadget_material.gameObject.SetActive(true);
								Item item = GameInfoDatabase.FindItem (eqs.item_id);
								RewardInfo rinfo = new RewardInfo (item);
								Icons icon = Icons.Get (ui.gadget_material.gameObject);
								icon.Init (rinfo);
								icon.EnableCollider ();
								// Shown as owned/needed, for example "2/5".
								icon.TipText = string.Format ("{0}/{1}", numOfStone, eqs.item_num);
						}
						//显示强化升级需要的钻石花费
						RandRewardDetail rrd = new RandRewardDetail ();
						rrd.type = 1;
						RewardInfo rinfo2 = new RewardInfo (rrd);
						Icons icon2 = Icons.Get (ui.gadget_money.gameObject);
						icon2.Init (rinfo2);
						icon2.TipText = string.Format ("{0}", eqs.gold);
						
						// The milestone target is refreshed only when the enhanced-upgrade config
						// is on, and only here, so OnButUp2top relies on this refresh having run.
						if(Config.Get().EnhancedEquipUpgrade)
						{
								SetEnhancedUpgrade();
						}
				} else
				{
						ui.label_top_level.gameObject.SetActive(true);
						ui.label_top_level.text = MLString.equip_upgrade_top_level;
						
						LeftArrowSprite.spriteName = "new_all_zr_ann2";
						RightArrowSprite.spriteName = "new_all_zr_ann2";

						ui.gadget_material.gameObject.SetActive(false);
						ui.gadget_money.gameObject.SetActive(false);
						ui.sprite_addmat.gameObject.SetActive(false);
						ui.label_material_title.gameObject.SetActive(false);
				}
		}

		/// <summary>
		/// 点击强化缺乏道具的补充 方法
		/// </summary>
		private void OnShowBuyMatPanel(GameObject go)
		{
				// Does nothing with no piece selected; otherwise the stone's colour picks the shop
				// item (3 to 400001, 4 to 400002, 5 to 400003).
				if (equip == null)
				{
						return;
				}
				Item lackequipStrengthitem = EquipData.GetLackEquipStrItem(equip);
				int itemid = 0;
				Card2pb.BuyItem[] list = null;
				switch (lackequipStrengthitem.color)
				{
				case 3:
						itemid = 400001;
						list = GameInfoDatabase.FindBuyItems(itemid);// 道具id对应商城中道具，从商城中找用多少钻石可以兑换一个道具（可兑换的道具有多个价格）
						break;
				case 4:
						itemid = 400002;
						list = GameInfoDatabase.FindBuyItems(itemid);
						break;
				case 5:
						itemid = 400003;
						list = GameInfoDatabase.FindBuyItems(itemid);
						break;
				}
				// Any other colour leaves the list null, so the buy box is not opened; it is also
				// skipped when the shop has no entries.
				if (list == null || list.Length == 0)
				{
						return;
				}
				// The quantities of the first and last shop entries are passed as the box's two
				// amount values.
				int a = list[0].num;
				int b = list[list.Length - 1].num;
				CBuyItemBox pop = new CBuyItemBox();
				pop.Init(this, mUIRoot, itemid ,a, b, OnResouceChange, null);
				pop.Open();
				
		}

		/// <summary>
		/// 更新界面信息
		/// </summary>
		private void OnResouceChange()
		{
				// Runs after a purchase so the stone count and the equipment screen show the new
				// stock.
				UpdateUi();
				StateEquipNew.share.OnEquipInfoChange();
		}

		/// <summary>
		/// 强化材料显示界面
		/// </summary>
		/// <param name="go"></param>
		public void OnEquipTip(GameObject go,bool ispress)
		{
				// Shows the stone tip while pressed and hides it on release; nothing happens when
				// the piece needs no stone.
				Item equipStrengthitem =EquipData.GetEquipStrItem(equip);
				if (equipStrengthitem == null)
				{
						return;
				}
				RewardInfo info = new RewardInfo(equipStrengthitem);
				if (ispress)
				{
						ShowTip(info);
				}
				else
				{
						HideTip();
				}
		}
		
		/// <summary>
		/// 显示提示
		/// </summary>
		/// <param name="rewardInfo"></param>
		public void ShowTip (RewardInfo rewardInfo)
		{
				// The tip object is created once and reused; OnLeave destroys it.
				if (rewardInfo == null)
				{
						return;
				}
				if (mTip == null)
				{
						mTip = CommonTip.Create ();
				}
				mTip.gameObject.SetActive (true);
				mTip.UpdateUI (rewardInfo);
		}

		/// <summary>
		/// 关闭提示
		/// </summary>
		public void HideTip ()
		{
				if (mTip != null)
				{
						mTip.gameObject.SetActive (false);
				}
		}

		/// <summary>
		/// Lazily created tip for the stone icon; see ShowTip.
		/// </summary>
		CommonTip mTip  = null;
		/// <summary>
		/// Stone and gold totals from CaculateUpgradeMaterials for all worn pieces. The Int fields
		/// are what the run uses; the less fields are what the gem pass found missing. The blue,
		/// purple and orange fields map to items 400001, 400002 and 400003.
		/// </summary>
		private int IntPurplematerials;
		private int lessIntPurplematerials;
		private int IntBluematerials;
		private int lessIntBluematerials;
		private int IntOrangematerials;
		private int lessIntOrangematerials;
		private long IntGold;
		private long lessIntGold;
		/// <summary>
		/// Set while a warning box from this tab is open and cleared by that box's callback.
		/// </summary>
		public bool isPopUp;
		/// <summary>
		/// 一键强化 使用道具与钻石强化 
		/// </summary>
		private void OneBtnUpgrade ()
		{
				// Stats are recalculated and snapshotted before the request, so the later diff
				// shows only this upgrade's gains.
				uc.CardEquips.Calc ();
				InitUserCardData ();
				EquipStrengthOneCardRequest req = new EquipStrengthOneCardRequest ();
				req.card_id = uc.id;
				WWWRequestHelper.SendRequest2<EquipStrengthOneCardRequest, PublicResponse> (WWWURL.strengthenOneCard, req,
						(PublicResponse response) =>
						{
								if (response.status)
								{
										SoundPlayer2D.share.Stop ();
										StartCoroutine (BattleStatus.PlaySoundDelay ("sst015", 0f));

										// After success the card is recalculated again;
										// GetUserCardDeltaData and GetUpgradeSlots compare against
										// the snapshot, so both must run after this Calc and
										// before any new snapshot.
										uc.CardEquips.Calc ();
										GetUserCardDeltaData ();
										UpdateUi ();
										
										List<int> slots = GetUpgradeSlots ();
										StateEquipNew.share.OnEquipInfoChange();
										StateEquipNew.share.ShowLevelUpFx(slots);
										Obj_Mask.SetActive (true);
										// The mask stays up while the hammer plays; ShowFx hides
										// it after one second and then opens the result panel.
										StartCoroutine (ShowFx ());
								}
						}, true, true);
		}
		
		/// <summary>
		/// 一键使用钻石强化按钮
		/// </summary>
		private void OneBtnUpgradeUseGem()
		{
				// Prices each stone shortfall from the last gem-pass estimate through the shop
				// table and sums the gem cost.
				int sum = 0;
				if (lessIntBluematerials > 0)
				{
						Card2pb.BuyItem B = GameInfoDatabase.FindBuyItem(400001, lessIntBluematerials);
						sum += B.cost_num;
				}
				if (lessIntPurplematerials > 0)
				{
						Card2pb.BuyItem P = GameInfoDatabase.FindBuyItem(400002, lessIntPurplematerials);
						sum += P.cost_num;
				}
				if (lessIntOrangematerials > 0)
				{
						Card2pb.BuyItem O = GameInfoDatabase.FindBuyItem(400003, lessIntOrangematerials);
						sum += O.cost_num;
				}
				// If the player lacks the gems, a dialog offers the recharge screen instead of
				// sending the request.
				if (GameRuntimeData.userinfo.gem < sum)//钻石不足
				{
						TopbarPanel.PopupDialog("", MLString.zuanshibuzuqingxianbuzuzuanshi, MLString.Text_QuXiao, MLString.qubuzuan, () => { }, () =>
						{
								WidgetStateRecharge.Create(StateManager.share, StateManager.share.ngui_2d_root, true);
						});
				}
				else
				{
						// Same flow as OneBtnUpgrade, but the request sets use_gem to 1.
						uc.CardEquips.Calc ();
						InitUserCardData ();
						EquipStrengthOneCardRequest req = new EquipStrengthOneCardRequest ();
						req.card_id = uc.id;
						req.use_gem = 1;
						WWWRequestHelper.SendRequest2<EquipStrengthOneCardRequest, PublicResponse> (WWWURL.strengthenOneCard, req,
								(PublicResponse response) =>
								{
										if (response.status)
										{
												SoundPlayer2D.share.Stop ();
												
												StartCoroutine (BattleStatus.PlaySoundDelay ("sst015", 0f));
												
												uc.CardEquips.Calc ();
												GetUserCardDeltaData ();
												
												InitInfoPanel ();
												UpdateUi ();

												List<int> slots = GetUpgradeSlots ();
												StateEquipNew.share.OnEquipInfoChange ();
												StateEquipNew.share.ShowLevelUpFx (slots);
												
												Obj_Mask.SetActive (true);
												
												StartCoroutine (ShowFx ());
										}
								}, true, true);
				}
		}
		
		private void InitInfoPanel ()
		{
				// Shows the before and after card stats from the snapshot and the deltas; the
				// panel is moved to the centre of its parent.
				InfoPanel.SetActive (true);
				InfoPanel.transform.localPosition = Vector3.zero;

				UILabel Label_up0 = GenericHelper.FindChildWidgetByName<UILabel> (InfoPanel, "Label_up0", true);
				UILabel Label_up1 = GenericHelper.FindChildWidgetByName<UILabel> (InfoPanel, "Label_up1", true);
				UILabel Label_up2 = GenericHelper.FindChildWidgetByName<UILabel> (InfoPanel, "Label_up2", true);
				UILabel Label_up3 = GenericHelper.FindChildWidgetByName<UILabel> (InfoPanel, "Label_up3", true);
				UILabel Label_up4 = GenericHelper.FindChildWidgetByName<UILabel> (InfoPanel, "Label_up4", true);

				Label_up0.text = MLString.wuatttextlong;
				Label_up1.text = MLString.faatttextlong;
				Label_up2.text = MLString.hujiatextlong;
				Label_up3.text = MLString.fakangtextlong;
				Label_up4.text = MLString.lifetextlong;
				
				// Row i reads UserCardPropData[i] and UserCardDeltaData[i]. Example: before 120
				// and delta 15 show "120" and "135", tinted green because the delta is at least 1;
				// a delta of 0.5 keeps the light colour.
				for (int i = 0; i < 5; i++)
				{
						UILabel Label_up = GenericHelper.FindChildWidgetByName<UILabel> (InfoPanel, "Label_up" + i, false);
						UILabel Label_up_sub = GenericHelper.FindChildWidgetByName<UILabel> (Label_up.gameObject, "up_data", false);
						UILabel Label_data = GenericHelper.FindChildWidgetByName<UILabel> (Label_up.gameObject, "data", false);
						UISprite Arrow = GenericHelper.FindChildWidgetByName<UISprite> (Label_up.gameObject, "arrow", false);
						Label_data.text = UserCardPropData [i].ToString ();
						
						float t = UserCardPropData [i] + UserCardDeltaData [i];
						Label_up_sub.text = t.ToString ();

						//显示颜色变化绿色为增长
						if (UserCardDeltaData [i] >= 1)
						{
								Label_up_sub.color = new Color32 (0, 255, 33, 255);
						} else
						{
								Label_up_sub.color = new Color32 (240, 240, 230, 255);
						}
						//显示箭头
						if (Arrow != null)
						{
								Arrow.gameObject.SetActive (true);
						}
				}
				if (GuideManager.Share.InitData(ui.btn_confirm.transform, GuideType.Guide_Gear_OneKeyUpgradeShow))
				{
				}
		}

		/// <summary>
		/// 播放强化1秒
		/// </summary>
		private IEnumerator ShowFx ()
		{
				// The hammer plays for one second, then the mask is hidden and the result panel is
				// filled.
				if (FxHammer)
						FxHammer.SetActive (true);

				yield return new WaitForSeconds(1f);

				if (FxHammer)
						FxHammer.SetActive (false);
				Obj_Mask.SetActive (false);
				InitInfoPanel ();
		}

		private void InitUserCardData ()
		{
				// Indices match InitInfoPanel's row order; the gear loop then records slot levels
				// for GetUpgradeSlots.
				UserCardPropData [0] = uc.physical_atk;
				UserCardPropData [1] = uc.magic_atk;
				UserCardPropData [2] = uc.physical_def;
				UserCardPropData [3] = uc.magic_def;
				UserCardPropData [4] = uc.life;

				//格挡位判断装备是否升级
				for (int i = 0; i < 6; i++)
				{
						// Slots are numbered 1 to 6, stored at index slot minus one.
						int gear = i + 1;
						EquipData e = uc.GetEquip (gear);
						if (e == null)
						{
								gearSlots [i] = -1;
								continue;
						}

						gearSlots [i] = e.userequip.strengthen;
				}
		}
		
		private List<int> GetUpgradeSlots ()
		{
				// Lists the slots whose strengthen rose since InitUserCardData. Slots empty before
				// or after are skipped. Example: slot 2 at 10 before and 13 now gives [2].
				List<int> slot = new List<int> ();

				for (int i = 0; i < 6; i++)
				{
						if (gearSlots [i] == -1)
						{
								continue;
						}
						int gear = i + 1;
						EquipData e = uc.GetEquip (gear);
						if (e == null)
						{
								continue;
						}

						if (e.userequip.strengthen > gearSlots [i])
						{
								slot.Add (gear);
						}
				}

				return slot;
		}


		private void GetUserCardDeltaData ()
		{
				// New stat minus snapshot; needs uc recalculated after the server reply.
				UserCardDeltaData [0] = uc.physical_atk - UserCardPropData [0];
				UserCardDeltaData [1] = uc.magic_atk - UserCardPropData [1];
				UserCardDeltaData [2] = uc.physical_def - UserCardPropData [2];
				UserCardDeltaData [3] = uc.magic_def - UserCardPropData [3];
				UserCardDeltaData [4] = uc.life - UserCardPropData [4];
		}

		/// <summary>
		/// 一键强化 方法
		/// </summary>
		/// <param name="go"></param>
		private void OnButOnekeyup(GameObject go)
		{
				WarningBoxData wbData;
				// Checks run in order: any worn gear, then anything left to raise, then the unlock
				// flag, then the stone shortfall, then gold; the first failure shows its message
				// and stops.
				if (!IsEquipOn())
				{
						wbData = new WarningBoxData();
						wbData.body = MLString.NoEquip;
						TStateWarningBox.Create(wbData);
						return;
				}
				// The warning box's callback clears isPopUp.
				if (IsAllEquipStr())//检查装备是否全部强化完毕
				{
						wbData = new WarningBoxData();
						wbData.body = MLString.AllEuipStr;
						TStateWarningBox.Create(wbData, (int i) => { closePopUpcallback(); });
						isPopUp = true;
						return;
				}

				wbData = new WarningBoxData();
				// An unlock flag of 0 blocks the feature. The message depends on whether VIP is
				// enabled, and closing the box opens the recharge screen.
				if (GameRuntimeData.userinfo.equip_strengthen_once == 0) //检查一键强化是否需要vip
				{
						wbData.body =MLString.VipUnlockOneBtnUpgrade;
						if (GameInfoDatabase.gameinfoConfig.baseConfig.enable_vip == 0)
						{
								wbData.body = MLString.Text_GongNengWeiJieSuo;
						}
						TStateWarningBox.Create(wbData, (int n) =>
						{
								WidgetStateRecharge.Create(StateManager.share, StateManager.share.ngui_2d_root, true);
								
						});
						return;
				}
						
				// Fills the Int and less fields and the confirmation panel slots.
				InitUpgradeMaterials();//计算一键强化 升级需要的钻石及道具信息

				// A stone shortfall opens the goto widget with the missing counts and hides the
				// model, which its close callback shows again.
				if (IsMatNoenough())//道具不足时 使用钻石转换
				{
						WidgetStateEquipGoto.lessIntPurplematerials = lessIntPurplematerials;
						WidgetStateEquipGoto.lessIntBluematerials = lessIntBluematerials;
						WidgetStateEquipGoto.lessIntOrangematerials = lessIntOrangematerials;
						StateEquipNew.share.HideModel();
						WidgetStateEquipGoto.currentwarningtype = WidgetStateEquipGoto.WarningType.usegemformat;
						WidgetStateEquipGoto.Create(StateMainMenu.share, uiroot,false,null, (int n)=>
						{
								StateEquipNew.share.ShowModel();
						});
						return;
				}

				// No gold cost but a gold shortfall means the run could not even start, so the
				// player is sent to the alchemy screen.
				if (IntGold == 0 && lessIntGold > 0)//所耗金币为零时
				{
						TopbarPanel.PopupDialog("", MLString.union_tree_goldless, MLString.Text_QuXiao, MLString.Text_QueDing, () => {},
								() =>
								{
										WidgetStateAlchemy.Create(this,mUIRoot,true);
								});
						return;
				}
				
				// All checks passed: the confirmation panel opens, and its button calls
				// OneBtnUpgrade.
				UpgradePanel.SetActive(true);
				UpgradePanel.transform.localPosition = Vector3.zero;
				StateEquipNew.share.HideModel();

				if (GuideManager.Share.InitData(ui.btn_upgrade.transform, GuideType.Guide_Gear_OneKeyConfirm))
				{
				}
		}

		/// <summary>
		/// 是否有装备
		/// </summary>
		/// <returns></returns>
		private bool IsEquipOn()
		{
				// True when any user equipment record points at the current card.
				foreach (UserEquipData ued in GameRuntimeData.GameUserInfo.userEquip.Values)
				{
						if (ued.u_card_id == uc.id)
						{
								return true;
						}
				}
				return false;
		}

		/// <summary>
		/// 检查装备是否全部强化完毕
		/// </summary>
		/// <returns></returns>
		private bool IsAllEquipStr()
		{
				// True unless some worn piece is below its cap, where the cap is the piece's
				// maximum strengthen lowered to the player level. It is also true when the card
				// wears nothing.
				foreach (UserEquipData ue in GameRuntimeData.GameUserInfo.userEquip.Values)
				{
						if (ue.u_card_id == uc.id)
						{
								Card2pb.Equip equip = GameInfoDatabase.equip.equip.Find (x => x.id == ue.equip_id);
								// Example: piece max 60 with player level 42 gives a cap of 42.
								int el = equip.strengthen;
								if (equip.strengthen > GameRuntimeData.userinfo.level)
								{
										el = GameRuntimeData.userinfo.level;
								}
								if (ue.strengthen < el)
								{
										return false;
								}
						}
				}
				return true;
		}
		
		/// <summary>
		/// 检查所需道具是否已经OK
		/// </summary>
		/// <returns></returns>
		private bool IsMatNoenough()
		{
				// True when the gem pass found any stone colour short; gold shortfall is not
				// counted here.
				return lessIntPurplematerials > 0 || lessIntBluematerials > 0 || lessIntOrangematerials > 0;
		}

		/// <summary>
		/// 一键强化初始化非法判断
		/// </summary>
		private void InitUpgradeMaterials ()
		{
				// First simulates with stock only; if no piece could gain a level, it simulates
				// again allowing gems, which fills the less fields that IsMatNoenough reads.
				uc = GameRuntimeData.currentUserCardData;
				if (!CaculateUpgradeMaterials(uc, false)) //不采用钻石+强化
				{
						CaculateUpgradeMaterials(uc, true); // 采用钻石+强化
				}
				
				ShowUpgradeMaterials();// 显示强化标记信息
		}

		/// <summary>
		///    改盘上显示强化标记  依据 色块来定义  蓝、紫、橙
		/// </summary>
		private void ShowUpgradeMaterials ()
		{
				// Only colours with a non-zero need get an icon, in blue, purple, orange order.
				List<Card2pb.Item> items = new List<Card2pb.Item> ();
				if (IntBluematerials > 0)
				{
						Card2pb.Item item = GameInfoDatabase.FindItem (400001);
						items.Add (item);

				}
				if (IntPurplematerials > 0)
				{
						Card2pb.Item item = GameInfoDatabase.FindItem (400002);
						items.Add (item);

				}
				if (IntOrangematerials > 0)
				{
						Card2pb.Item item = GameInfoDatabase.FindItem (400003);
						items.Add (item);
				}

				// Four slots: stone icons first, then gold at index items.Count, and the rest
				// hidden. Example: blue and orange needed gives blue, orange, gold, then one
				// hidden slot.
				for (int i = 0; i < 4; i++)
				{
						GameObject material = GenericHelper.FindChildByName (UpgradePanel, "Material_" + i, true);
						UITexture icon = GenericHelper.FindChildWidgetByName<UITexture> (material, "Texture", true);
						UILabel numLabel = GenericHelper.FindChildWidgetByName<UILabel> (material, "Label_Num", true);
						UISprite bg = GenericHelper.FindChildWidgetByName<UISprite> (material, "Sprite", true);

						if (i < items.Count)
						{
								material.SetActive (true);
								if (items [i] == null)
								{
										continue;
								}
								icon.mainTexture = ResManager.LoadTexture(items [i].image);
								switch (items [i].color)
								{
								case 3:
										numLabel.text = IntBluematerials.ToString ();
										bg.spriteName = "bg_4";
										break;
								case 4:
										numLabel.text = IntPurplematerials.ToString ();
										bg.spriteName = "bg_7";
										break;
								case 5:
										numLabel.text = IntOrangematerials.ToString ();
										bg.spriteName = "bg_11";
										break;
								}
						} else if (i == items.Count)
						{
								// The gold slot is always shown, even when IntGold is 0.
								material.SetActive (true);
								icon.mainTexture = ResManager.LoadTexture ("main_icon_jq");
								numLabel.text = IntGold.ToString ();
								bg.spriteName = "bg_1";
						} else if (i > items.Count)
						{
								material.SetActive (false);
						}
				}
		}

		/// <summary>
		/// 获取强化装备需要的配置 <质量等级，强化等级>
		/// </summary>
		/// <param name="quality"></param>
		/// <param name="strengthen"></param>
		/// <returns></returns>
		private EquipStrengthen GetStrengthenConfig (int quality, int strengthen)
		{
				// Looks up the cost row for a quality and level; returns null when no row matches.
				EquipStrengthen es = GameInfoDatabase.equip.equipStrengthen.Find (x => x.quality == quality && x.times == strengthen);
				return es;
		}

		/// <summary>
		/// Simulates raising all worn pieces one level at a time, in rounds, while gold, stones and
		/// optional gems last, totalling the cost. Returns true if any piece would gain a level.
		/// Every total is reset first, so each call replaces the last result.
		/// </summary>
		private bool CaculateUpgradeMaterials (UserCardData user_card, bool b_use_gem)
		{
				// prepare init value
				IntPurplematerials = 0;
				IntBluematerials = 0;
				IntOrangematerials = 0;

				IntGold = 0;

				lessIntPurplematerials = 0;
				lessIntBluematerials = 0;
				lessIntOrangematerials = 0;

				lessIntGold = 0;

				// Worn pieces keyed by user-equip id: the user record, its static data and whether
				// it has stopped rising this round.
				Dictionary<int, UserEquipData> u_equips = new Dictionary<int, UserEquipData> (); // <id, ue>
				Dictionary<int, Card2pb.Equip> equips = new Dictionary<int, Card2pb.Equip> (); // <id, eq>
				Dictionary<int, bool> strengthen_top = new Dictionary<int, bool> (); // <ue.id, strengthen_top>
				
				for (int i = 1; i <= 6; i++)
				{
						string name = string.Format ("equip_{0}", i);
						// The six equip_1..equip_6 properties are read by reflection. A missing
						// property, id 0 or an id not in the user's equipment is skipped.
						PropertyInfo property = user_card.GetType ().GetProperty(name);
						if (property == null)
						{
								continue;
						}
						int id = (int)property.GetValue (user_card, null);
						if (id > 0 && GameRuntimeData.GameUserInfo.userEquip.ContainsKey (id))
						{
								Card2pb.Equip equip = GameInfoDatabase.FindEquip(GameRuntimeData.GameUserInfo.userEquip [id].equip_id);
								if (equip == null)
								{
										continue;
								}
								
								equips.Add (id, equip);
								u_equips.Add (id, GameRuntimeData.GameUserInfo.userEquip [id]);
								strengthen_top.Add(id, false);
						}
				}

				// Owned counts of the three stone items, with 0 for items the user lacks.
				Dictionary<int, int> u_items = new Dictionary<int, int> (); // <item.id, number>
				for (int i = 400001; i <= 400003; i++)
				{
						Card2pb.UserItem item = GameRuntimeData.FindUserItem (i);
						u_items.Add (i, item != null ? item.number : 0);
				}

				// Running totals that StrengthenOneEquip adds to; each level is checked against
				// what earlier levels already used.
				long need_gold = 0;
				long need_gem = 0;
				Dictionary<int, int> need_items = new Dictionary<int, int> (); // <item.id, number>

				UserInfo user_info = GameRuntimeData.GameUserInfo.userInfo;
				// 强化单件装备的匿名函数 （用户装备，目标强化等级）
				StrengthenOneEquipFunc StrengthenOneEquip = (UserEquipData u_equip, int _target_strengthen) =>
				{
						// Tries to price one more level for one piece. It fails if no cost row
						// exists, the level exceeds the player level, gold runs out (adding the
						// shortfall to lessIntGold), or stones run short with gems not allowed or
						// unaffordable.
						bool ret = false;
						int u_equip_id = u_equip.id;
						
						// 装备
						Card2pb.Equip equip = equips[u_equip_id];

						// 强化级别配置
						EquipStrengthen es = GetStrengthenConfig (equip.quality, _target_strengthen);
						if (es == null)
						{
								return ret;
						}

						// The player level caps the strengthen level.
						if (_target_strengthen > user_info.level)
						{
								return ret;
						}

						// 金币不足
						if (user_info.money < need_gold + es.gold)
						{
								this.lessIntGold += (need_gold + es.gold) - user_info.money;
								return ret;
						}

						// 材料不足的场合
						if (es.item_id > 0 && es.item_num > 0)
						{
								// Stones count against owned stock minus what earlier simulated
								// levels reserved.
								int item_id = es.item_id;
								int item_num = es.item_num; // 强化当前级别需要的材料数量
								
								if (!need_items.ContainsKey (item_id))
								{
										need_items.Add (item_id, 0);
								}

								// 材料足够的场合
								if (u_items [item_id] >= need_items [item_id] + item_num)
								{
										need_items [item_id] += item_num;
								}
								// 不采用钻石+强化
								else if (!b_use_gem)
								{
										return  ret;
								}
								// 采用钻石+强化
								else
								{
										// Buys only the missing part. Example: own 5, 3 reserved,
										// 4 needed gives 2 missing, priced by the shop table. On
										// success the reservation becomes the owned 5, so the next
										// level needing 4 is 4 missing.
										int less_mat = need_items[item_id] + item_num - u_items[item_id];
										switch (item_id)
										{
										case 400001:
												this.lessIntBluematerials += less_mat;
												break;
										case 400002:
												this.lessIntPurplematerials += less_mat;
												break;
										case 400003:
												this.lessIntOrangematerials += less_mat;
												break;
										}
										Card2pb.BuyItem cur_cost = GameInfoDatabase.FindBuyItem (item_id, less_mat); // 钻石转换道具需求

										// 钻石足够的场合
										if (user_info.gem >= need_gem + cur_cost.cost_num)
										{
												need_gem += cur_cost.cost_num;
												// All owned stock is now reserved, and the bought
												// stones cover the rest.
												need_items[item_id] = u_items[item_id];
										}
										// 钻石不足
										else
										{
												return ret;
										}
								}
						}

						// 金币足够的场合
						need_gold += es.gold;
						// 设置成功
						ret = true;

						return ret;
				};

				// 全部装备都强化等于级上限
				IsAllStrengthenTopFunc IsAllStrengthenTop = (Dictionary<int, bool> _strengthen_top) =>
				{
						// An empty map counts as "not all at top", so with no worn gear the loops
						// below would never end; OnButOnekeyup checks IsEquipOn first.
						if (_strengthen_top == null || _strengthen_top.Count == 0)
						{
								return false;
						}
						foreach ( int id in _strengthen_top.Keys )
						{
							if (_strengthen_top[id] == false)
							{
									return false;
							}
						}
						return true;
				};

				// 当前装备目标等级
				Dictionary<int, int> target_strengthen = new Dictionary<int, int>(); // <ue.id, target_strengthen>
				
				// min_strengthen 当前装备强化等级最小值, max_strengthen 当前装备强化等级最大值
				// u_equips, target_strengthen, strengthen_top, u_items, need_items 这些大家都知道的东西

				int max_strengthen = 0;
				// Every piece starts at its current level, and max_strengthen is the highest of
				// them.
				foreach (UserEquipData ue in u_equips.Values)
				{
						target_strengthen.Add(ue.id, ue.strengthen);
						max_strengthen = Mathf.Max(ue.strengthen, max_strengthen);
				}

				// 装备强化一级的匿名函数
				Action Step = () =>
				{
						// One round: each piece below max_strengthen tries one level; a success
						// clears its top flag, and a failure or reaching the limit sets it.
						foreach (UserEquipData ue in u_equips.Values)
						{
								// 如果目标等级大于当前等级 且强化成功
			if (target_strengthen[ue.id] < max_strengthen && StrengthenOneEquip(ue, target_strengthen[ue.id] + 1))
								{
										target_strengthen[ue.id]++;
										strengthen_top[ue.id] = false;
								}
								else // 放弃
								{
										strengthen_top[ue.id] = true;
								}
						}
				};

				// 步骤1加强化到当前装备 强化上限
				while (!IsAllStrengthenTop(strengthen_top))
				{
						// Phase 1 lifts lower pieces toward the highest current level. Example:
						// levels 3 and 5 give max 5; the first piece goes to 4 and then 5, while
						// the second is flagged top at once.
						Step();
				}

				// 步骤2加强化突破到vip等级限制为止
				do
				{
						// Phase 2 raises the shared limit by one each round and tries every piece
						// again. It ends after the first round in which no piece advanced.
						foreach (int id in u_equips.Keys)
						{
								strengthen_top[id] = false;
						}
						// The limit moves before the round, so the round's pieces aim one level
						// above the previous limit.
						max_strengthen++;
						Step();
				} while (!(IsAllStrengthenTop(strengthen_top)));

				// 要素检查 是否有需要强化的
				bool b_can_upgrade = false;
				
				// 计算所消耗的金币,需要材料, 及描述要显示的装备序号
				foreach (int id in target_strengthen.Keys)
				{
						// Any piece whose simulated level beats its real one makes the run
						// worthwhile.
						if (target_strengthen[id] > u_equips[id].strengthen) // 级数上升需求之时，需要的金币
						{
								b_can_upgrade = true;
						}
				}
				// Totals are copied out only when non-zero; otherwise the reset values of 0
				// remain.
				if (need_gold > 0)
				{
						this.IntGold = need_gold;
				}
				if (need_items.ContainsKey(400001))
				{
						this.IntBluematerials = need_items[400001];
				}
				if (need_items.ContainsKey(400002))
				{
						this.IntPurplematerials = need_items[400002];
				}
				if (need_items.ContainsKey(400003))
				{
						this.IntOrangematerials = need_items[400003];
				}
				return b_can_upgrade;
		}
		
		//得到装备强化状态
		private EquipStrengthen GetEquipStrength (UserEquipData ue, int i)
		{

				// Returns the cost row i levels above the next one, or null when the piece is at
				// its cap; a missing row is logged.
				Card2pb.Equip equip = GameInfoDatabase.FindEquip (ue.equip_id);
				if (ue.strengthen >= equip.strengthen)
				{
						return null;
				}
				EquipStrengthen result = GameInfoDatabase.equip.equipStrengthen.Find (x => x.quality == equip.quality && x.times == (ue.strengthen + 1 + i));
				if (result == null)
				{
						Debug.LogError ("can not find Card2pb.EquipStrengthen from Equip.quality " + equip.quality + " and strengthen " + ue.strengthen);
				}
				return result;
		}

		/// <summary>
		/// 单键强化按钮方法
		/// </summary>
		/// <param name="go"></param>
		private void OnButUpone (GameObject go)
		{
				// One level per press.
				UpgradeTimes = 1;
				UpgradeEquip (UpgradeTimes);
		}

		/// <summary>
		/// 强化到上限按钮方法
		/// </summary>
		/// <param name="go"></param>
		private void OnButUp2top (GameObject go)
		{
				// In enhanced mode the request aims at the milestone from SetEnhancedUpgrade.
				// Example: nextLevel 45 and strengthen 37 give 8.
				if(Config.Get().EnhancedEquipUpgrade)
				{
						UpgradeTimes = nextLevel - equip.userequip.strengthen;
						UpgradeEquip (UpgradeTimes);
				}
				else
				{
						// Otherwise a large count is sent, and UpgradeEquip's clamp and
						// affordability loop cut it to what is possible.
						UpgradeTimes = 1000;
						UpgradeEquip (UpgradeTimes);
				}
		}
		/// <summary>
		/// 检查强化装备需要的金币及道具是否充足
		/// </summary>
		/// <returns></returns>
		private bool CheckMaterial (EquipStrengthen config)
		{
				// Checks only the next level's cost: gold first, then stones. On failure it hides
				// the mask that UpgradeEquip showed and opens the matching prompt.
				if (GameRuntimeData.userinfo.money < config.gold)
				{
						//金币不足
						BattleStatus.isEquipUpgradeFinish=true;
						WidgetStateEquipGoto.currentwarningtype = WidgetStateEquipGoto.WarningType.lackmoney;
						WidgetStateEquipGoto.Create(StateMainMenu.share, uiroot,false);
						StateEquipNew.share.OnEquipInfoChange ();
						Obj_Mask.SetActive (false);
						return false;
				}

				//材料不足
				if (config.item_id > 0 && config.item_num > 0 && EquipData.NumberOfEquipStone(config.item_id) < config.item_num)
				{
						// 道具不足那么显示强化缺乏道具的提示
						GuideManager.Share.InitData(mUIRoot.transform, GuideType.Guide_equip_upstoneless);
						// The buy prompt leads to OnShowBuyMatPanel and then refreshes the
						// equipment screen.
						Obj_Mask.SetActive (false);
						MessageBoxMgr.instance.PopDialog(MLString.LackofMat, MLString.Text_GouMai, () =>
						{
								OnShowBuyMatPanel(null);
								StateEquipNew.share.OnEquipInfoChange();
						});
						return false;
				}
				
				return true;
		}

		/// <summary>
		/// 发送强化通讯
		/// </summary>
		/// <param name="times"></param>
		private void UpgradeEquip (int times)
		{
				//装备为空
				if (equip == null)
				{
						return;
				}
				// The mask is shown first, and every early exit below hides it again.
				Obj_Mask.SetActive (true);
				WarningBoxData wbData;
				//装备不能强化时提示
				if (!EquipData.CanStrengthen (equip))
				{
						BattleStatus.isEquipUpgradeFinish=true;
						wbData = new WarningBoxData();
						wbData.body = MLString.Text00642;
						TStateWarningBox.Create(wbData);
						Obj_Mask.SetActive (false);
						return;
				}
				//装备超越玩家等级提示
				if (equip.userequip.strengthen >= GameRuntimeData.userinfo.level)
				{
						// The strengthen level may not pass the player level.
						BattleStatus.isEquipUpgradeFinish=true;
						wbData = new WarningBoxData();
						wbData.body = MLString.LackofLevel;
						TStateWarningBox.Create(wbData,(int i) => { closePopUpcallback(); });
						isPopUp = true;
						Obj_Mask.SetActive (false);
						return;
				}

				// Cost row for the next level; null means no row exists for this piece.
				EquipStrengthen config = EquipData.GetEquipStrengthen (equip);

				//装备不存在提示
				if (config == null)
				{
						BattleStatus.isEquipUpgradeFinish=true;
						wbData = new WarningBoxData();
						wbData.body = MLString.Text00672;
						TStateWarningBox.Create(wbData);
						Obj_Mask.SetActive (false);
						return;
				}

				// CheckMaterial shows its own prompt and hides the mask.
				if (!CheckMaterial (config))
				{
						return;
				}

				//强化音乐
				SoundPlayer2D.share.Stop ();
				StartCoroutine (BattleStatus.PlaySoundDelay ("sst015", 0f));


				// Works out how many levels are actually affordable, since the requested count can
				// exceed the stock.
				long gold = 0;
				Dictionary<int, int> itemsNeeded = new Dictionary<int, int> ();

				// The target is the lowest of current + times, player level and piece cap.
				// Example: 10 + 1000, level 25, cap 40 gives 25, so rows 11 to 25 are taken and
				// sorted by level.
				int min = Mathf.Min(equip.userequip.strengthen + times, GameRuntimeData.userinfo.level, equip.equip.strengthen);
				List<EquipStrengthen> es = GameInfoDatabase.equip.equipStrengthen.FindAll (s => s.quality == equip.equip.quality && s.times > equip.userequip.strengthen && s.times <= min);
				es.Sort ((x, y) =>
				{
						return x.times.CompareTo (y.times);
				}
				);

				// Counts levels in order and stops at the first one whose stones or gold the
				// player lacks. Stones are checked before that level's gold is added.
				times = 0;
				foreach (EquipStrengthen s in es)
				{
						int id = s.item_id;
						int num = s.item_num;
						if (id > 0 && num > 0)
						{
								if (itemsNeeded.ContainsKey (id))
								{
										itemsNeeded [id] += num;
								} else
								{
										itemsNeeded.Add (id, num);
								}
								if (EquipData.NumberOfEquipStone (id) < itemsNeeded [id])	//检查道具
								{
										break;
								}
						}

						gold += s.gold;
						if (GameRuntimeData.userinfo.money < gold)	//检查金币
								break;
						times++;
				}

				// Fight power and the stat-chain text are captured before the request, so the
				// changes can be shown after the reply.
				old_fightpoint = uc.FightPoint;
				flashTextChain = FlashTextForEuqipChain.Create(ui.label_parameter_3.transform, uc, EquipRelationType.STRENGTHEN);
				EquipStrengthRequest req = new EquipStrengthRequest ();
				req.user_equip_id = equip.userequip.id;
				// Sends the affordable count rather than the requested one.
				req.num = times;
				WWWRequestHelper.SendRequest2<EquipStrengthRequest, EquipStrengthResponse> (WWWURL.strengthen, req, 
						(EquipStrengthResponse response) =>
				{
						// On success the owning card is recalculated before the gain effects, so
						// the fight power comparison sees the new value.
						if (response.status == 1)
						{
								int card_id = equip.userequip.u_card_id;
								UserCardData ucd = GameRuntimeData.FindUserCard(card_id);
								ucd.CardEquips.Calc();
								ShowResultFX(response);
								StateEquipNew.share.OnEquipInfoChange ();
								List<int> slots = new List<int> ();
								slots.Add(equip.equip.site);
								StartCoroutine(ShowChainUpgrade(flashTextChain));
						} else
						{
								// On failure the mask is hidden, the panel refreshed and the
								// stat-chain text discarded.
								Obj_Mask.SetActive (false);
								UpdateUi ();
								if (flashTextChain != null)
								{
										flashTextChain.DestroyMe();
								}
						}
				}, true, true);
		}
		
		/// <summary>
		/// Waits two seconds, letting the gain labels play first, then updates and runs the
		/// stat-chain text.
		/// </summary>
		private IEnumerator ShowChainUpgrade(FlashTextForEuqipChain flashTextChain)
		{
				yield return new WaitForSeconds(2);
				flashTextChain.UpdateChainAfter();
				flashTextChain.Run();
		}
		
		private void closePopUpcallback()
		{
			  // Callback of the warning boxes that set isPopUp.
			  isPopUp = false;
		}
		
		/// <summary>
		/// 根据装备提升效果进行材料显示
		/// </summary>
		/// <param name="response"></param>
		private void ShowResultFX (EquipStrengthResponse response)
		{
				// Clears the previous gain labels, then spawns one per positive change.
				EquipStrengthen eqs = EquipData.GetEquipStrengthen (equip);
				List<EquipData.EquipEffect> efList = equip.GetEffects (null, false);
				Card2pb.Item item = EquipData.GetEquipStrItem (equip);
				//查找是否存在强化材料特效列表
				foreach (GameObject item2 in effectList)
				{
						if (item2 != null)
						{
								NGUITools.Destroy (item2);
						}
				}
				effectList.Clear ();

				int j = 0;

				// Loops one past the last effect; that final index compares fight power before and
				// after.
				for (int i = 0; i <= efList.Count; i++)
				{
						EquipData.EquipEffect e = null;
						float prev = 0;
						float curr =0;
						if (i < efList.Count) //获取装备表中的属生效果
						{
								e = efList [i];
								// The before value is read at the level below the new one; a value
								// of 0 or less falls back to the current effect, which gives no
								// gain.
								prev = EquipData.GetUpgradeData (equip.userequip, e.filedname, equip.userequip.strengthen - 1);
								curr = e.effect;
								if (prev <= 0)
								{
										prev = e.effect;
								}
						}else if (i == efList.Count) //获取装备的总属性
						{
								prev = old_fightpoint;
								curr = uc.FightPoint;
						}
						// Effects with a race or cid above 0 get no gain label.
						if (i != efList.Count && (e.race > 0 || e.cid > 0))
						{
								continue;
						}
						// Both values are cut to whole numbers before subtracting, so a 10.6 to
						// 11.2 rise counts as 1.
						int change = (int)curr - (int)prev;
						if (change > 0)
						{
								GameObject effectObj = NGUITools.AddChild (mUIRoot, m_upgradeFxPrefab);
								effectList.Add (effectObj);
								Label_Fx_Crit = GenericHelper.FindChildWidgetByName<UILabel> (effectObj, "Label_strength_Crit_up", true);
								if (response.crit_multi == 2)
								{
										Label_Fx_Crit.text = MLString.Text_BaoJiQiangHuaDengJi2;
										Label_Fx_Crit.gameObject.SetActive (true);
								} else if (response.crit_multi == 3)
								{
										Label_Fx_Crit.text = MLString.Text_BaoJiQiangHuaDengJi3;
										Label_Fx_Crit.gameObject.SetActive (true);
								}
								// The labels start 0.5 s apart: the first at once, the second at
								// 0.5 s, the third at 1 s.
								float time = j * 0.5f;
								if (i < efList.Count)
								{
										StartCoroutine (ShowResultFX (effectObj, e.name, change, time));
								} else
								{
										StartCoroutine (ShowResultFX (effectObj, string.Format (MLString.Text_ZhanLi0, ""), change, time));
								}
								j++;
						}
				}

				// With no gains to show, the mask is hidden here; otherwise each label's coroutine
				// hides it.
				if (j == 0 && Obj_Mask != null)
				{
						Obj_Mask.SetActive (false);
				}

				UpdateUi ();
				StateEquipNew.share.OnEquipInfoChange ();
		}

		/// <summary>
		/// After its delay the label shows "name: +change", plays its particles, hides the mask
		/// after one second and is destroyed two seconds later.
		/// </summary>
		private IEnumerator ShowResultFX (GameObject obj, string name, float change, float delay)
		{
				yield return new WaitForSeconds(delay);
				if (obj != null)
				{
						obj.SetActive (true);
						UILabel pname = GenericHelper.FindChildWidgetByName<UILabel> (obj, "Label_strength_up", true);
						pname.text = string.Format ("{0}: +{1}", name, change);
						ParticleSystem [] ps = obj.GetComponentsInChildren<ParticleSystem> ();
						GenericHelper.PlayParticles (ps, true);
						yield return new WaitForSeconds(1f);
						if (Obj_Mask != null)
						{
								Obj_Mask.SetActive (false);
						}
						Destroy (obj, 2f);
				}
		}

		public override string GetHelp ()
		{
				return MLString.help_text_equip_upgrade;
		}

		public override string GetTitle ()
		{
				return MLString.TextEquipNew_Strength;
		}
		/// <summary>
		/// This tab is always reported as unlocked.
		/// </summary>
		public static bool IsUnlock ()
		{
				return true;
		}

		public void Guide()
		{
		}
		
		/// <summary>
		/// Empty override, so the back key does nothing in this tab.
		/// </summary>
		public override void OnBackKey (System.Action leftAction = null, System.Action rightAction = null)
		{
				
		}
		
		/// <summary>
		/// Set in OnEnter; share returns null until the tab has been entered.
		/// </summary>
		protected static StateEquipUpgradeNew mShare;
		
		public static StateEquipUpgradeNew share
		{
				get
				{
						return mShare;
				}
		}
		
		
		protected ui_panel_equip_upgrade ui;
		
		/// <summary>
		/// Loads the panel prefab and takes its ui component, which Init and every refresh use.
		/// </summary>
		protected void CreateUI ()
		{
				CreateUIRoot ("ui_new/ui_panel_equip_upgrade");
				ui = uiroot.GetComponent<ui_panel_equip_upgrade> ();
		}

		/// <summary>
		/// Signatures of the two lambdas inside CaculateUpgradeMaterials.
		/// </summary>
		private delegate bool IsAllStrengthenTopFunc (Dictionary<int, bool> strengthen_top);
		private delegate bool StrengthenOneEquipFunc (UserEquipData u_equip, int target_strengthen);
}
