/*
 * Runs the guild tree screen as a scene state: it builds the UI, hides the lobby panels while
 * open, and lets the player water the tree with gold, gems or a VIP-gated super donation. Each
 * donation is sent to the server, and a successful reply drives effects, a delayed reward chain
 * and a UI refresh through the shared watertreerespon field. Per-frame Update recomputes cooldown
 * timers from server time, while OnUpdate redraws the three tier donation-reward boxes. The ui
 * field is nulled on leave, so late callbacks and coroutines check it and stop.
 */
using Card2pb;
using DG.Tweening;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;

public class UnionTree : SceneState
{
	/// <summary>
	/// Remaining gold-watering cooldown in seconds, worked out locally from the server snapshot;
	/// OnNormalDonate refuses while it is above zero.
	/// </summary>
	private int curgoldwatercd;

	private int curgemwatercd;

	/// <summary>
	/// Server time last handled by checkcdtime; the timer refresh is skipped until now_server_time
	/// changes, so it runs at most once per server tick.
	/// </summary>
	private int lastservertime;

	private UILabel label_goldcd;

	private UILabel label_gemcd;

	private GameObject goldcdtext;

	private GameObject stonecdtext;

	private UIScrollView scrollview;

	private TweenScale fruitScale1;

	private TweenScale fruitScale2;

	private TweenScale fruitScale3;

	/// <summary>
	/// Note rows cloned from the template in InitNotes, so a later refresh can destroy them before
	/// new rows are added.
	/// </summary>
	private List<GameObject> noteobj = new List<GameObject>();

	private GameObject super_window;

	/// <summary>
	/// Ensures the max-level tip in NormalWaterTreeCallback appears at most once per instance.
	/// </summary>
	private bool reachMaxlevelNotice;

	/// <summary>
	/// Last successful watering reply, read by the reward chain that starts two seconds later.
	/// </summary>
	private WaterTreeResponse watertreerespon;

	/// <summary>
	/// Set while a dialog or reward display is open; OnBackKey returns to the lobby only when it is
	/// false.
	/// </summary>
	public bool isPopUp;

	protected static UnionTree mShare;

	protected ui_union_tree ui;

	public static UnionTree share
	{
		get
		{
			return UnionTree.mShare;
		}
	}

	public override void OnEnter()
	{
		// The static instance is set before the UI is built, so code reached during setup can
		// already find this state.
		UnionTree.mShare = this;
		// CreateUI must run first: InitUI and UpdateUi dereference ui right away.
		this.CreateUI();
		this.InitUI();
		this.Init();
	}

	public override void OnLeave()
	{
		// Stopping coroutines first keeps a pending DelayRun from starting the reward chain after
		// the screen is gone.
		base.StopAllCoroutines();
		this.ToState();
		base.OnLeave();
		// Nulling ui makes late server callbacks and reward steps return early instead of touching
		// destroyed widgets.
		this.ui = null;
		// Shows the lobby panel and top-right anchor again, undoing what InitUI hid on entry.
		GameObject lobbyPanel = GenericHelper.FindChildByName(StateUnionLobby.share.uiroot, "all", true);
		lobbyPanel.SetActive(true);
		GameObject topRightAnchor = GenericHelper.FindChildByName(StateUnionLobby.share.uiroot, "Anchor_Topright", true);
		topRightAnchor.SetActive(true);
		UnionTopbar.Share.Destroy();
		StateUnionLobby.share.UpdateUI();
	}

	private void ToState()
	{
		base.ChangeState(null, true, null, false);
	}

	private void InitUI()
	{
		// Resetting lastservertime to 0 makes the first checkcdtime call, from UpdateUi below,
		// differ from server time, so it runs.
		this.curgoldwatercd = 0;
		this.curgemwatercd = 0;
		this.lastservertime = 0;
		this.ui.label_bravely.text = MLString.UnionTreeName;
		// The lobby's own panels are hidden while the tree screen is shown; OnLeave reactivates
		// them.
		GameObject lobbyPanel = GenericHelper.FindChildByName(StateUnionLobby.share.uiroot, "all", true);
		lobbyPanel.SetActive(false);
		GameObject topRightAnchor = GenericHelper.FindChildByName(StateUnionLobby.share.uiroot, "Anchor_Topright", true);
		topRightAnchor.SetActive(false);
		UnionTopbar.CreateTopbar(this.mUIRoot, MLString.union_buildingname_tree1 + " LV" + GameRuntimeData.GameUserInfo.userSociaty.tree_level.ToString());
		GenericHelper.NGUIOnClickSound(this.ui.btn_back.gameObject, new UIEventListener.VoidDelegate(this.OnBack), string.Empty);
		GenericHelper.NGUIOnClickSound(this.ui.btn_super.gameObject, new UIEventListener.VoidDelegate(this.OnSuperDonate), string.Empty);
		GenericHelper.NGUIOnClickSound(this.ui.btn_rule.gameObject, new UIEventListener.VoidDelegate(this.OnRule), string.Empty);
		GenericHelper.NGUIOnClickSound(this.ui.btn_showevents.gameObject, new UIEventListener.VoidDelegate(this.OnBtnShowEvent), string.Empty);
		// The note panel's close button shares the toggle handler, so clicking it hides the open
		// panel.
		GameObject parent = GenericHelper.FindChildByName(this.mUIRoot, "btn_noteclose", true);
		GenericHelper.NGUIOnClickSound(parent, new UIEventListener.VoidDelegate(this.OnBtnShowEvent), string.Empty);
		GenericHelper.NGUIOnClickSound(this.ui.btn_charge.gameObject, delegate(GameObject go)
		{
			this.OnChargeReward();
		}, string.Empty);
		GenericHelper.NGUIOnClickSound(this.ui.btn_chargeclose.gameObject, delegate(GameObject go)
		{
			this.OnChargeReward();
		}, string.Empty);
		GenericHelper.NGUIOnClickSound(this.ui.btn_fruit.gameObject, delegate(GameObject go)
		{
			this.OnBtnFruit(1);
		}, string.Empty);
		GenericHelper.NGUIOnClickSound(this.ui.btn_fruit2.gameObject, delegate(GameObject go)
		{
			this.OnBtnFruit(2);
		}, string.Empty);
		GenericHelper.NGUIOnClickSound(this.ui.btn_fruit3.gameObject, delegate(GameObject go)
		{
			this.OnBtnFruit(3);
		}, string.Empty);
		this.ui.label_event.text = MLString.Text_ChargeEvent;
		this.ui.label_notestip.text = MLString.Text_ChargeEvent;
		// The fruit tweens start disabled; OnUpdate enables one only when its tier is reached and
		// unclaimed.
		this.fruitScale1 = this.ui.btn_fruit.GetComponent<TweenScale>();
		this.fruitScale2 = this.ui.btn_fruit2.GetComponent<TweenScale>();
		this.fruitScale3 = this.ui.btn_fruit3.GetComponent<TweenScale>();
		if (this.fruitScale1 != null)
		{
			this.fruitScale1.enabled = false;
		}
		if (this.fruitScale2 != null)
		{
			this.fruitScale2.enabled = false;
		}
		if (this.fruitScale3 != null)
		{
			this.fruitScale3.enabled = false;
		}
		this.ui.label_chargein.text = MLString.ChargeReward;
		this.ui.label_chargeout.text = string.Empty;
		// Tier thresholds are one, two and three times the guild volume; with a volume of 10 they
		// read 10, 20 and 30.
		this.ui.label_complete.text = string.Format(MLString.TextChargeType, StateUnionAcademy.GetUnionVolume());
		this.ui.label_complete2.text = string.Format(MLString.TextChargeType, StateUnionAcademy.GetUnionVolume() * 2);
		this.ui.label_complete3.text = string.Format(MLString.TextChargeType, StateUnionAcademy.GetUnionVolume() * 3);
		this.scrollview = this.ui.pgo_notesscrollview.GetComponent<UIScrollView>();
		GameObject treeGainAnim = GenericHelper.FindChildByName(this.mUIRoot, "anim_tree_gain", true);
		treeGainAnim.SetActive(false);
		int treeLevel = GameRuntimeData.GameUserInfo.userSociaty.tree_level;
		// Picks the tree art by level in steps of five: levels 0–4 show texture_tree_1, 5–9
		// texture_tree_2, 10 and up texture_tree_3 because of the cap at 2; a negative stage falls
		// to default and shows none.
		int treeStage = treeLevel / 5;
		if (treeStage > 2)
		{
			treeStage = 2;
		}
		// All four textures are hidden first so only the one chosen below stays visible.
		this.ui.texture_tree.gameObject.SetActive(false);
		this.ui.texture_tree_1.gameObject.SetActive(false);
		this.ui.texture_tree_2.gameObject.SetActive(false);
		this.ui.texture_tree_3.gameObject.SetActive(false);
		switch (treeStage)
		{
		case 0:
			this.ui.texture_tree_1.gameObject.SetActive(true);
			break;
		case 1:
			this.ui.texture_tree_2.gameObject.SetActive(true);
			break;
		default:
			if (treeStage == 2)
			{
				this.ui.texture_tree_3.gameObject.SetActive(true);
			}
			break;
		}
		this.UpdateUi();
	}

	/// <summary>
	/// Rebuilds the donation buttons, super cost, and tree experience bar from current user data;
	/// called on entry, when a cooldown runs out and after the reward chain.
	/// </summary>
	private void UpdateUi()
	{
		if (this.ui == null)
		{
			return;
		}
		this.goldcdtext = GenericHelper.FindChildByName(this.ui.btn_normal_donate.gameObject, "mltext_JGDDSJ", true);
		this.stonecdtext = GenericHelper.FindChildByName(this.ui.btn_stone_donate.gameObject, "mltext_ShiFeiDengDaiShiJian", true);
		this.label_goldcd = GenericHelper.FindChildWidgetByName<UILabel>(this.ui.btn_normal_donate.gameObject, "cd_time", true);
		this.label_gemcd = GenericHelper.FindChildWidgetByName<UILabel>(this.ui.btn_stone_donate.gameObject, "cd_time", true);
		// Labels start at zero and are overwritten by checkcdtime only when a cooldown is active.
		this.label_goldcd.text = "00:00:00";
		this.label_gemcd.text = "00:00:00";
		this.checkcdtime();
		// A click handler is attached only when the cooldown has ended, so a cooling button is
		// drawn with the other sprite and left without a new handler here.
		if (this.curgoldwatercd <= 0)
		{
			this.ui.btn_normal_donate.GetComponent<UISprite>().spriteName = "new_all_zr_ann1";
			GenericHelper.NGUIOnClickSound(this.ui.btn_normal_donate.gameObject, new UIEventListener.VoidDelegate(this.OnNormalDonate), string.Empty);
			this.ui.label_normaldonate.text = string.Empty + GameInfoDatabase.gameinfoConfig.sociatyTreeConfig.gold_water_cost;
		}
		else
		{
			this.ui.btn_normal_donate.GetComponent<UISprite>().spriteName = "new_all_zr_ann2";
		}
		if (this.curgemwatercd <= 0)
		{
			this.ui.btn_stone_donate.GetComponent<UISprite>().spriteName = "new_all_zr_ann1";
			GenericHelper.NGUIOnClickSound(this.ui.btn_stone_donate.gameObject, new UIEventListener.VoidDelegate(this.OnStoneDonate), string.Empty);
			this.ui.label_stonedonate.text = string.Empty + GameInfoDatabase.gameinfoConfig.sociatyTreeConfig.gem_water_cost;
		}
		else
		{
			this.ui.btn_stone_donate.GetComponent<UISprite>().spriteName = "new_all_zr_ann2";
		}
		// Super cost rises with each super donation: a base of 50, an add of 10 and 3 earlier
		// donations give 50 + 3 × 10 = 80.
		int superCost = GameInfoDatabase.gameinfoConfig.sociatyTreeConfig.super_water_cost + GameRuntimeData.GameUserInfo.userSociatyPersonal.super_water_tree * GameInfoDatabase.gameinfoConfig.sociatyTreeConfig.super_water_cost_add;
		this.ui.label_super.text = superCost.ToString();
		// Experience for the next level grows by 300 per level from 500: level 1 needs 500, level
		// 3 needs 500 + 300 × 2 = 1100.
		int expNeeded = 500 + 300 * (GameRuntimeData.GameUserInfo.userSociatyTree.level - 1);
		this.ui.label_exp.text = string.Concat(new object[]
		{
			string.Empty,
			GameRuntimeData.GameUserInfo.userSociatyTree.exp,
			"/",
			expNeeded
		});
		this.ui.label_treelevel.text = string.Empty + GameRuntimeData.GameUserInfo.userSociatyTree.level;
		// Float division gives the bar fraction; 550 of 1100 shows half full.
		this.ui.slider_bar_exp.value = (float)GameRuntimeData.GameUserInfo.userSociatyTree.exp / (float)expNeeded;
		UnionTopbar.Share.UpdateTopbar();
	}

	private void Init()
	{
	}

	private void OnChargeReward()
	{
		if (this.ui.pgo_charge.gameObject.activeSelf)
		{
			this.ui.pgo_charge.gameObject.SetActive(false);
		}
		else
		{
			this.ui.pgo_charge.gameObject.SetActive(true);
		}
	}

	/// <summary>
	/// True when any tier has been reached while its reward flag is still 0. Example: volume 10,
	/// count 25, reward1 claimed and reward2 not gives true through the second check.
	/// </summary>
	public static bool TreeHintCondition()
	{
		int sociaty_tree_cn = GameRuntimeData.userinfo.sociaty_tree_cn;
		if (GameRuntimeData.userinfo.sociaty_tree_reward1 == 0 && sociaty_tree_cn >= StateUnionAcademy.GetUnionVolume())
		{
			return true;
		}
		if (GameRuntimeData.userinfo.sociaty_tree_reward2 == 0 && sociaty_tree_cn >= StateUnionAcademy.GetUnionVolume() * 2)
		{
			return true;
		}
		if (GameRuntimeData.userinfo.sociaty_tree_reward3 == 0 && sociaty_tree_cn >= StateUnionAcademy.GetUnionVolume() * 3)
		{
			return true;
		}
		return false;
	}

	public override void OnUpdate()
	{
		// Counts above the top tier are clamped so the bar never exceeds full and the tip text
		// never shows more than the maximum.
		int donateCount = GameRuntimeData.userinfo.sociaty_tree_cn;
		int finalThreshold = StateUnionAcademy.GetUnionVolume() * 3;
		// When the volume is 0, any count of zero or more takes this branch, so the division below
		// is not reached.
		if (donateCount >= finalThreshold)
		{
			donateCount = finalThreshold;
			this.ui.slider_bar_charge.value = 1f;
		}
		else
		{
			// For example 25 of 30 gives a bar at about 0.83.
			this.ui.slider_bar_charge.value = (float)donateCount / (float)finalThreshold;
		}
		this.ui.label_chargeout.text = string.Format(MLString.Text_ChargeTip, donateCount, finalThreshold);
		this.ui.label_chargetip.text = string.Format(MLString.Text_ChargeTip, donateCount, finalThreshold);
		// Each tier is either unclaimed, which shows the ready text and animates once reached, or
		// claimed, which shows the open sprite and stops the tween; unreached unclaimed tiers keep
		// the text InitUI set.
		if (GameRuntimeData.userinfo.sociaty_tree_reward1 == 0)
		{
			if (donateCount >= StateUnionAcademy.GetUnionVolume())
			{
				this.ui.label_complete.text = MLString.Text00156;
				if (this.fruitScale1 != null)
				{
					this.fruitScale1.enabled = true;
				}
			}
		}
		else
		{
			this.ui.btn_fruit.GetComponent<UISprite>().spriteName = "box_icon3_open";
			this.ui.label_complete.text = MLString.Text_YiLingQu;
			if (this.fruitScale1 != null)
			{
				this.fruitScale1.enabled = false;
			}
		}
		if (GameRuntimeData.userinfo.sociaty_tree_reward2 == 0)
		{
			if (donateCount >= StateUnionAcademy.GetUnionVolume() * 2)
			{
				this.ui.label_complete2.text = MLString.Text00156;
				if (this.fruitScale2 != null)
				{
					this.fruitScale2.enabled = true;
				}
			}
		}
		else
		{
			this.ui.btn_fruit2.GetComponent<UISprite>().spriteName = "box_icon3_open";
			this.ui.label_complete2.text = MLString.Text_YiLingQu;
			if (this.fruitScale2 != null)
			{
				this.fruitScale2.enabled = false;
			}
		}
		if (GameRuntimeData.userinfo.sociaty_tree_reward3 == 0)
		{
			if (donateCount >= StateUnionAcademy.GetUnionVolume() * 3)
			{
				this.ui.label_complete3.text = MLString.Text00156;
				if (this.fruitScale3 != null)
				{
					this.fruitScale3.enabled = true;
				}
			}
		}
		else
		{
			this.ui.btn_fruit3.GetComponent<UISprite>().spriteName = "box_icon3_open";
			this.ui.label_complete3.text = MLString.Text_YiLingQu;
			if (this.fruitScale3 != null)
			{
				this.fruitScale3.enabled = false;
			}
		}
		// The hint sprite and its animation follow TreeHintCondition on each call.
		if (UnionTree.TreeHintCondition())
		{
			this.ui.sprite_chargehint.gameObject.SetActive(true);
			AnimatedSprite.Attach(this.ui.sprite_chargehint.gameObject, "talk_new", 1, 2, 0.5f);
		}
		else
		{
			this.ui.sprite_chargehint.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Per-frame Unity callback: it drives the cooldown timers and top bar, and leaves the guild
	/// when the user no longer has one.
	/// </summary>
	public void Update()
	{
		if (this.ui == null)
		{
			return;
		}
		if (GameRuntimeData.GameUserInfo == null)
		{
			return;
		}
		// isfired is set below before the tip opens, so the removal tip is shown only once while
		// it is pending.
		if (StateUnionLobby.share.isfired)
		{
			return;
		}
		if (GameRuntimeData.GameUserInfo.userInfo.sociaty_id == 0)
		{
			StateUnionLobby.share.isfired = true;
			TopbarPanel.PopupTip(string.Empty, MLString.union_fired, delegate
			{
				StateUnionLobby.share.Back2MainMenu();
			}, null);
			return;
		}
		this.checkcdtime();
		UnionTopbar.Share.OnUpdate();
	}

	private void OnBack(GameObject go)
	{
		StateUnionLobby.share.Show();
		StateUnionLobby.share.ToNull();
		StateUnionLobby.share.Event_Info_Panel.SetActive(true);
	}

	/// <summary>
	/// Recomputes cooldowns from the server snapshot and flips each donate label between cost and
	/// waiting text. Remaining = cd − (now − current_time): cd 600, current_time 1000 and now 1150
	/// give 450 seconds, shown as 00:07:30.
	/// </summary>
	private void checkcdtime()
	{
		if (this.ui == null)
		{
			return;
		}
		if (GameRuntimeData.userinfo == null)
		{
			return;
		}
		if (GameRuntimeData.userinfo.now_server_time == this.lastservertime)
		{
			return;
		}
		// Recorded before any work, so the UpdateUi call at the end reenters this method and
		// returns at once rather than looping.
		this.lastservertime = GameRuntimeData.userinfo.now_server_time;
		if (GameRuntimeData.GameUserInfo.userSociatyPersonal.gold_water_tree_cd <= 0)
		{
			this.ui.label_normaldonate.gameObject.SetActive(true);
			this.goldcdtext.SetActive(false);
		}
		else
		{
			this.ui.label_normaldonate.gameObject.SetActive(false);
			this.goldcdtext.SetActive(true);
		}
		if (GameRuntimeData.GameUserInfo.userSociatyPersonal.gem_water_tree_cd <= 0)
		{
			this.ui.label_stonedonate.gameObject.SetActive(true);
			this.stonecdtext.SetActive(false);
		}
		else
		{
			this.ui.label_stonedonate.gameObject.SetActive(false);
			this.stonecdtext.SetActive(true);
		}
		// With no active cooldown the cost labels stay visible and no timers are computed.
		if (GameRuntimeData.GameUserInfo.userSociatyPersonal.gold_water_tree_cd <= 0 && GameRuntimeData.GameUserInfo.userSociatyPersonal.gem_water_tree_cd <= 0)
		{
			return;
		}
		// The previous values let the end of this method notice the tick on which a cooldown
		// crosses to zero.
		int lastGoldCd = this.curgoldwatercd;
		int lastGemCd = this.curgemwatercd;
		if (GameRuntimeData.GameUserInfo.userSociatyPersonal.gold_water_tree_cd > 0)
		{
			this.curgoldwatercd = GameRuntimeData.GameUserInfo.userSociatyPersonal.gold_water_tree_cd - (GameRuntimeData.userinfo.now_server_time - GameRuntimeData.GameUserInfo.userSociatyPersonal.current_time);
		}
		if (GameRuntimeData.GameUserInfo.userSociatyPersonal.gem_water_tree_cd > 0)
		{
			this.curgemwatercd = GameRuntimeData.GameUserInfo.userSociatyPersonal.gem_water_tree_cd - (GameRuntimeData.userinfo.now_server_time - GameRuntimeData.GameUserInfo.userSociatyPersonal.current_time);
		}
		// Negative remainders are clamped to zero for display, while the raw value stays in the
		// fields for the transition test.
		int goldCdLeft = (this.curgoldwatercd > 0) ? this.curgoldwatercd : 0;
		int gemCdLeft = (this.curgemwatercd > 0) ? this.curgemwatercd : 0;
		this.label_goldcd.text = this.TransformSecToTime(goldCdLeft);
		this.label_gemcd.text = this.TransformSecToTime(gemCdLeft);
		if (goldCdLeft <= 0)
		{
			this.ui.label_normaldonate.gameObject.SetActive(true);
			this.goldcdtext.SetActive(false);
		}
		else
		{
			this.ui.label_normaldonate.gameObject.SetActive(false);
			this.goldcdtext.SetActive(true);
		}
		if (gemCdLeft <= 0)
		{
			this.ui.label_stonedonate.gameObject.SetActive(true);
			this.stonecdtext.SetActive(false);
		}
		else
		{
			this.ui.label_stonedonate.gameObject.SetActive(false);
			this.stonecdtext.SetActive(true);
		}
		int superCost = GameInfoDatabase.gameinfoConfig.sociatyTreeConfig.super_water_cost + GameRuntimeData.GameUserInfo.userSociatyPersonal.super_water_tree * GameInfoDatabase.gameinfoConfig.sociatyTreeConfig.super_water_cost_add;
		this.ui.label_super.text = superCost.ToString();
		// When either cooldown has just run out, UpdateUi attaches the click handler and restores
		// the cost label.
		if ((lastGoldCd > 0 && this.curgoldwatercd <= 0) || (lastGemCd > 0 && this.curgemwatercd <= 0))
		{
			this.UpdateUi();
		}
	}

	/// <summary>
	/// Gold donation: ignored while cooling down; without enough money a dialog offers the alchemy
	/// widget, otherwise a type 0 watering request is sent.
	/// </summary>
	private void OnNormalDonate(GameObject go)
	{
		if (this.curgoldwatercd > 0)
		{
			return;
		}
		if (GameRuntimeData.userinfo.money < GameInfoDatabase.gameinfoConfig.sociatyTreeConfig.gold_water_cost)
		{
			TopbarPanel.PopupDialog(string.Empty, MLString.union_tree_goldless, MLString.Text_QuXiao, MLString.Text_QueDing, delegate
			{
			}, delegate
			{
				WidgetStateAlchemy.Create(this, this.mUIRoot, true, null, null, false);
			}, null);
		}
		else
		{
			this.WaterTree(0);
		}
	}

	/// <summary>
	/// Gem donation: ignored while cooling down; without enough gems a dialog offers recharge,
	/// otherwise a type 1 request is sent.
	/// </summary>
	private void OnStoneDonate(GameObject go)
	{
		if (this.curgemwatercd > 0)
		{
			return;
		}
		if (GameRuntimeData.userinfo.gem < GameInfoDatabase.gameinfoConfig.sociatyTreeConfig.gem_water_cost)
		{
			TopbarPanel.PopupDialog(string.Empty, MLString.zuanshibuzuqingxianbuzuzuanshi, MLString.Text_QuXiao, MLString.qubuzuan, delegate
			{
			}, delegate
			{
				WidgetStateRecharge.Create(StateManager.share, StateManager.share.ngui_2d_root, true, null, null, false);
			}, null);
			return;
		}
		// The gem spend is reported to the third-party tracker only for the fenvevia build, and
		// before the server request is sent.
		if (Config.Get().ThirdParty == ThirdPartyType.fenvevia)
		{
			int gem_water_cost = GameInfoDatabase.gameinfoConfig.sociatyTreeConfig.gem_water_cost;
			UniCloudHelper.trackconsumecoin(MLString.Text00007, gem_water_cost, "consume_coin", "consume_coin");
		}
		this.WaterTree(1);
	}

	/// <summary>
	/// Opens the super donation window for users with enough VIP level. isPopUp is set first, so
	/// the VIP dialog also blocks back navigation until closePopUp runs.
	/// </summary>
	private void OnSuperDonate(GameObject go)
	{
		this.isPopUp = true;
		if (GameRuntimeData.userinfo.vip < GameInfoDatabase.gameinfoConfig.sociatyTreeConfig.super_water_vip_limit)
		{
			MessageBoxMgr.instance.PopDialog(string.Empty, MLString.uniontreedonatelessvip1, MLString.Text_QuXiao, MLString.quchongzhi, new Action(this.closePopUp), new Action(this.GotoRecharge), new Action(this.closePopUp));
			return;
		}
		// The window is looked up once and then cached in super_window.
		if (!this.super_window)
		{
			this.super_window = GenericHelper.FindChildByName(this.mUIRoot, "super_window", true);
		}
		// Handlers and the cost label are set only when the window opens, so the cost shown
		// matches the current donation count.
		if (!this.super_window.activeSelf)
		{
			this.super_window.SetActive(true);
			this.InitSuperWin();
			GenericHelper.NGUIOnClickSound(this.ui.btn_super_donate_cancel.gameObject, new UIEventListener.VoidDelegate(this.OnSuperDonateCancel), string.Empty);
			GenericHelper.NGUIOnClickSound(this.ui.btn_super_donate_ok.gameObject, new UIEventListener.VoidDelegate(this.OnSuperDonateOk), string.Empty);
			int superCost = GameInfoDatabase.gameinfoConfig.sociatyTreeConfig.super_water_cost + GameRuntimeData.GameUserInfo.userSociatyPersonal.super_water_tree * GameInfoDatabase.gameinfoConfig.sociatyTreeConfig.super_water_cost_add;
			UILabel costLabel = GenericHelper.FindChildWidgetByName<UILabel>(this.ui.btn_super_donate_ok.gameObject, "Label", true);
			costLabel.text = string.Empty + superCost;
		}
	}

	/// <summary>
	/// Toggles the donation note panel; opening it also fetches fresh records.
	/// </summary>
	private void OnBtnShowEvent(GameObject go)
	{
		if (this.ui.pgo_chargenote_panel.gameObject.activeSelf)
		{
			this.ui.pgo_chargenote_panel.gameObject.SetActive(false);
		}
		else
		{
			this.ui.pgo_chargenote_panel.gameObject.SetActive(true);
			this.InitNotes();
		}
	}

	/// <summary>
	/// Asks the server for donation records, formats each one by type and rebuilds the note list.
	/// Records of types 0, 1 and 2 each use their own format; any other type is left out.
	/// </summary>
	private void InitNotes()
	{
		List<string> strnote = new List<string>();
		List<Presentation> record = new List<Presentation>();
		WWWRequestHelper.SendRequest2<PresentationResponse>(WWWURL.game_url + "Sociaty/getPresentation", delegate(PresentationResponse r)
		{
			if (r == null)
			{
				return;
			}
			record = r.arr;
			if (record != null && record.Count > 0)
			{
				foreach (Presentation presentation in record)
				{
					if (presentation.type == 0)
					{
						strnote.Add(string.Format(MLString.Text_ChargeRecord1, presentation.name, presentation.reward));
					}
					if (presentation.type == 1)
					{
						strnote.Add(string.Format(MLString.Text_ChargeRecord2, presentation.name, presentation.reward));
					}
					if (presentation.type == 2)
					{
						strnote.Add(string.Format(MLString.Text_ChargeRecord3, presentation.name, presentation.reward));
					}
				}
			}
			// Rows from an earlier fill are destroyed before new ones are added, so repeated
			// fetches do not stack entries.
			foreach (GameObject noteRow in this.noteobj)
			{
				if (noteRow != null)
				{
					UnityEngine.Object.Destroy(noteRow);
				}
			}
			if (strnote != null)
			{
				// The template row stays hidden and is only cloned; each clone is made visible
				// after its text is set.
				GameObject template = GenericHelper.FindChildByName(this.ui.pgo_notesgrid, "Label_content_item", true);
				template.SetActive(false);
				for (int i = 0; i < strnote.Count; i++)
				{
					GameObject row = NGUITools.AddChild(this.ui.pgo_notesgrid, template);
					this.noteobj.Add(row);
					UILabel rowLabel = GenericHelper.FindChildWidgetByName<UILabel>(row, "Label_text", true);
					rowLabel.text = TStateChatNoticeNew.onNoticeChange(strnote[i]);
					row.SetActive(true);
				}
				// The table must be repositioned after all rows exist, and the scroll view reset
				// so the list starts at its top.
				this.ui.pgo_notesgrid.GetComponent<UITable>().Reposition();
				this.scrollview.ResetPosition();
			}
		}, true, true, 100f);
	}

	/// <summary>
	/// Opens the reward preview for the fruit box with the matching tier index, 1 to 3.
	/// </summary>
	private void OnBtnFruit(int index)
	{
		BoxShowReward boxShowReward = null;
		if (index == 1)
		{
			boxShowReward = BoxShowReward.Get(this.ui.btn_fruit.gameObject);
		}
		if (index == 2)
		{
			boxShowReward = BoxShowReward.Get(this.ui.btn_fruit2.gameObject);
		}
		if (index == 3)
		{
			boxShowReward = BoxShowReward.Get(this.ui.btn_fruit3.gameObject);
		}
		boxShowReward.Init(index);
	}

	private void GotoRecharge()
	{
		this.closePopUp();
		WidgetStateRecharge.Create(this, StateManager.share.ngui_2d_root, false, null, null, true);
	}

	/// <summary>
	/// Fills the super window with the configured experience and the two construction rewards.
	/// </summary>
	private void InitSuperWin()
	{
		this.ui.label_treeexp.text = GameInfoDatabase.gameinfoConfig.sociatyTreeConfig.super_water_exp.ToString();
		this.ui.label_gonghuibi.text = GameInfoDatabase.gameinfoConfig.sociatyTreeConfig.super_water_self_construct.ToString();
		this.ui.label_jianshedu.text = GameInfoDatabase.gameinfoConfig.sociatyTreeConfig.super_water_sociaty_construct.ToString();
	}

	private void OnSuperDonateCancel(GameObject go)
	{
		if (!this.super_window)
		{
			this.super_window = GenericHelper.FindChildByName(this.mUIRoot, "super_window", true);
		}
		this.super_window.SetActive(false);
		this.isPopUp = false;
	}

	/// <summary>
	/// Checks the gem balance against the same growing super cost; on success it closes the window
	/// and sends a type 2 request, otherwise a recharge dialog is offered and isPopUp is cleared
	/// when recharge closes.
	/// </summary>
	private void OnSuperDonateOk(GameObject go)
	{
		this.isPopUp = true;
		if (GameRuntimeData.userinfo.gem < GameInfoDatabase.gameinfoConfig.sociatyTreeConfig.super_water_cost + GameRuntimeData.GameUserInfo.userSociatyPersonal.super_water_tree * GameInfoDatabase.gameinfoConfig.sociatyTreeConfig.super_water_cost_add)
		{
			this.super_window.SetActive(false);
			TopbarPanel.PopupDialog(string.Empty, MLString.zuanshibuzuqingxianbuzuzuanshi, MLString.Text_QuXiao, MLString.qubuzuan, delegate
			{
			}, delegate
			{
				WidgetStateRecharge.Create(StateManager.share, StateManager.share.ngui_2d_root, true, null, delegate(int i)
				{
					this.isPopUp = false;
				}, true);
			}, null);
		}
		else
		{
			this.super_window.SetActive(false);
			if (Config.Get().ThirdParty == ThirdPartyType.fenvevia)
			{
				int superCost = GameInfoDatabase.gameinfoConfig.sociatyTreeConfig.super_water_cost + GameRuntimeData.GameUserInfo.userSociatyPersonal.super_water_tree * GameInfoDatabase.gameinfoConfig.sociatyTreeConfig.super_water_cost_add;
				UniCloudHelper.trackconsumecoin(MLString.Text00007, superCost, "consume_coin", "consume_coin");
			}
			this.WaterTree(2);
		}
	}

	/// <summary>
	/// Shows the background mask to block input while the request is pending. type is 0 for gold, 1
	/// for gems and 2 for super donation, as set by the callers.
	/// </summary>
	private void WaterTree(int type)
	{
		this.ui.pgo_bgmask.gameObject.SetActive(true);
		WaterTreeRequest waterTreeRequest = new WaterTreeRequest();
		waterTreeRequest.type = type;
		WWWRequest wWWRequest = WWWRequestHelper.SendRequest2<WaterTreeRequest, WaterTreeResponse>(WWWURL.waterTree, waterTreeRequest, new Action<WaterTreeResponse>(this.NormalWaterTreeCallback), true, true, 100f);
	}

	/// <summary>
	/// A null response only removes the mask. On status 1 the reply is stored, the effect matching
	/// water_type is played, notes are refreshed, and the reward chain starts after two seconds.
	/// </summary>
	private void NormalWaterTreeCallback(WaterTreeResponse response)
	{
		if (response == null)
		{
			this.ui.pgo_bgmask.gameObject.SetActive(false);
			return;
		}
		if (this.ui == null)
		{
			return;
		}
		if (response.status == 1)
		{
			this.watertreerespon = response;
			// All three effects and the gain animation are turned off first so a second watering
			// restarts them cleanly.
			GameObject treeGainAnim = GenericHelper.FindChildByName(this.mUIRoot, "anim_tree_gain", true);
			treeGainAnim.SetActive(false);
			GameObject fx1 = GenericHelper.FindChildByName(this.mUIRoot, "fx_01", true);
			fx1.SetActive(false);
			GameObject fx2 = GenericHelper.FindChildByName(this.mUIRoot, "fx_02", true);
			fx2.SetActive(false);
			GameObject fx3 = GenericHelper.FindChildByName(this.mUIRoot, "fx_03", true);
			fx3.SetActive(false);
			if (response.water_type == 0)
			{
				fx1.SetActive(true);
			}
			else if (response.water_type == 1)
			{
				fx2.SetActive(true);
			}
			else if (response.water_type == 2)
			{
				fx3.SetActive(true);
			}
			// The mask stays up through this delay; ShowRewardNormal removes it.
			base.StartCoroutine(this.DelayRun(2f, new Action(this.ShowRewardNormal)));
			this.InitNotes();
		}
		// Tree level is capped at ten times the building level: building level 2 allows up to 20,
		// and reaching it shows the tip once.
		if (!this.reachMaxlevelNotice && GameRuntimeData.GameUserInfo.userSociatyTree.level >= GameRuntimeData.GameUserInfo.userSociaty.tree_level * 10)
		{
			this.reachMaxlevelNotice = true;
			TopbarPanel.PopupTip(string.Empty, MLString.union_tree_reachmax, delegate
			{
				this.isPopUp = false;
			}, null);
		}
	}

	/// <summary>
	/// First link of the reward chain: normal, level-up, surprise, then super rewards, each started
	/// from the previous display's close action; missing rewards are skipped by calling the next
	/// link directly.
	/// </summary>
	private void ShowRewardNormal()
	{
		if (this.watertreerespon == null)
		{
			return;
		}
		if (this.ui == null)
		{
			return;
		}
		RandReward normal_reward = this.watertreerespon.normal_reward;
		if (normal_reward != null)
		{
			RewardShow.Create(this.ui.gameObject, true, false, string.Empty).Init(normal_reward, new Action(this.ShowRewardLevelup));
		}
		else
		{
			this.ShowRewardLevelup();
		}
		// The mask is removed and the gain animation played while the first reward, if any, is on
		// screen.
		this.ui.pgo_bgmask.gameObject.SetActive(false);
		GameObject treeGainAnim = GenericHelper.FindChildByName(this.mUIRoot, "anim_tree_gain", true);
		treeGainAnim.SetActive(true);
	}

	private void ShowRewardLevelup()
	{
		if (this.ui == null)
		{
			return;
		}
		RandReward levelup_reward = this.watertreerespon.levelup_reward;
		if (levelup_reward != null)
		{
			RewardShow.Create(this.ui.gameObject, true, false, string.Empty).Init(levelup_reward, new Action(this.ShowRewardLevelupSurprise));
		}
		else
		{
			this.ShowRewardLevelupSurprise();
		}
	}

	private void ShowRewardLevelupSurprise()
	{
		if (this.ui == null)
		{
			return;
		}
		RandReward surprise_reward = this.watertreerespon.surprise_reward;
		if (surprise_reward != null)
		{
			RewardShow.Create(this.ui.gameObject, true, false, string.Empty).Init(surprise_reward, new Action(this.ShowRewardLevelupSuper));
		}
		else
		{
			this.ShowRewardLevelupSuper();
		}
	}

	/// <summary>
	/// Last link: isPopUp is cleared only when the final display closes, or at once if there is
	/// none, and the UI is refreshed for the new experience and costs.
	/// </summary>
	private void ShowRewardLevelupSuper()
	{
		if (this.ui == null)
		{
			return;
		}
		RandReward super_reward = this.watertreerespon.super_reward;
		if (super_reward != null)
		{
			RewardShow.Create(this.ui.gameObject, true, false, string.Empty).Init(super_reward, delegate
			{
				this.isPopUp = false;
			});
		}
		else
		{
			this.isPopUp = false;
		}
		this.UpdateUi();
	}

	/// <summary>
	/// Waits ts seconds, then calls RunAct if given; it runs as a coroutine of this state, so
	/// OnLeave's StopAllCoroutines cancels it.
	/// </summary>
	public IEnumerator DelayRun(float ts, Action RunAct)
	{
		yield return new WaitForSeconds(ts);
		if (RunAct != null)
		{
			RunAct();
		}
		yield break;
	}

	private void OnRule(GameObject go)
	{
		this.isPopUp = true;
		WidgetStateHelp.Create(this, MLString.help_text_sociaty_tree, null);
	}

	/// <summary>
	/// Formats seconds as zero-padded hours, minutes and seconds: 3725 gives 1 hour, 125 % 3600 /
	/// 60 = 2 minutes and 5 seconds, or "01:02:05". Hours of 100 or more print all their digits.
	/// </summary>
	private string TransformSecToTime(int sec)
	{
		string timeText;
		int hours = sec / 3600;
		if (hours < 10)
		{
			timeText = "0" + hours.ToString() + ":";
		}
		else
		{
			timeText = hours.ToString() + ":";
		}
		int minutes = sec % 3600 / 60;
		if (minutes < 10)
		{
			timeText = timeText + "0" + minutes.ToString() + ":";
		}
		else
		{
			timeText = timeText + minutes.ToString() + ":";
		}
		int seconds = sec % 60;
		if (seconds < 10)
		{
			timeText = timeText + "0" + seconds.ToString();
		}
		else
		{
			timeText += seconds.ToString();
		}
		return timeText;
	}

	public void closePopUp()
	{
		this.isPopUp = false;
	}

	/// <summary>
	/// Back key closes the innermost open layer first: the box reward state, then the charge panel,
	/// the note panel and the super window. It returns to the lobby only when no popup, item
	/// dialog, recharge or alchemy widget is open.
	/// </summary>
	public override void OnBackKey(Action leftAction = null, Action rightAction = null)
	{
		if (TStateBoxReward.share != null)
		{
			TStateBoxReward.share.OnBackKey(leftAction, rightAction);
		}
		else if (this.ui.pgo_charge.gameObject.activeSelf)
		{
			this.OnChargeReward();
		}
		else if (this.ui.pgo_chargenote_panel.gameObject.activeSelf)
		{
			this.OnBtnShowEvent(null);
		}
		else if (this.super_window != null && this.super_window.activeSelf)
		{
			this.OnSuperDonateCancel(null);
		}
		else if (!this.isPopUp && !TopbarPanel.isPopupUseItemDialog && WidgetStateRecharge.share == null && WidgetStateAlchemy.share == null)
		{
			this.OnBack(null);
		}
	}

	/// <summary>
	/// Loads the screen prefab and keeps its ui_union_tree component, which every other method
	/// reads through ui.
	/// </summary>
	protected void CreateUI()
	{
		base.CreateUIRoot("ui_new/ui_union_tree");
		this.ui = this.uiroot.GetComponent<ui_union_tree>();
	}
}
