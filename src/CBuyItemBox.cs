using Card2pb;
using System;
using UnityEngine;

/// <summary>
/// Bulk-buy box for one item (prefab ui_new/ui_panel_buy_box_10): the item's icon, name, text and
/// owned count, and two buttons buying the smaller (min) and the larger (max) amount. Prices come
/// from the buy table (GameInfoDatabase.FindBuyItems: cost per amount, cost_type 1 gold, 2 gems).
/// A buy goes to Item/buyItem (WWWURL.buyitem); on success the top bars show the gems or gold left,
/// the box closes and onBought runs.
/// onClose runs whenever the box closes, bought or not.
/// </summary>
public class CBuyItemBox
{
	public const string PrefabName = "ui_new/ui_panel_buy_box_10";

	private SceneState mOwner;

	private GameObject mParent;

	private int mItemId;

	private int mMin;

	private int mMax;

	private Action mOnBought;

	private Action mOnClose;

	private GameObject mRoot;

	private ui_panel_buy_box_10 ui;

	public void Init(SceneState owner, GameObject parent, int itemId, int min, int max, Action onBought = null, Action onClose = null)
	{
		mOwner = owner;
		mParent = parent;
		mItemId = itemId;
		mMin = Mathf.Max(1, min);
		mMax = Mathf.Max(mMin, max);
		mOnBought = onBought;
		mOnClose = onClose;
	}

	public bool IsOpen
	{
		get { return mRoot != null; }
	}

	public void Open()
	{
		if (mRoot != null)
		{
			return;
		}
		GameObject parent = mParent;
		if (parent == null)
		{
			parent = (mOwner != null && mOwner.uiroot != null) ? mOwner.uiroot : StateManager.share.ngui_2d_root;
		}
		mRoot = NGUITools.AddChildEx(parent, PrefabName);
		if (mRoot == null)
		{
			return;
		}
		ui = mRoot.GetComponent<ui_panel_buy_box_10>();
		if (ui == null)
		{
			return;
		}
		GenericHelper.NGUIOnClickSound(ui.btn_buy_close.gameObject, OnBtnClose, string.Empty);
		GenericHelper.NGUIOnClickSound(ui.btn_10.gameObject, OnBtnBuyLittle, string.Empty);
		GenericHelper.NGUIOnClickSound(ui.btn_100.gameObject, OnBtnBuyMore, string.Empty);
		WidgetStateBackKey.Attach(mRoot, OnBackKey);
		UpdateUI();
	}

	public void Close()
	{
		if (mRoot != null)
		{
			UnityEngine.Object.Destroy(mRoot);
			mRoot = null;
		}
		ui = null;
		if (mOnClose != null)
		{
			Action onClose = mOnClose;
			mOnClose = null;
			onClose();
		}
	}

	private void OnBackKey(Action leftAction, Action rightAction)
	{
		Close();
	}

	private void UpdateUI()
	{
		Item item = GameInfoDatabase.FindItem(mItemId);
		if (item != null)
		{
			RewardInfo info = new RewardInfo(item);
			ui.label_item_name.text = info.ObjectName;
			ui.label_itemdesc.text = info.ObjectDesc;
			if (ui.texture_item_icon != null && !string.IsNullOrEmpty(info.ImageName))
			{
				ui.texture_item_icon.mainTexture = ResManager.LoadTexture(info.ImageName);
			}
			if (ui.sprite_item_kuang != null && !string.IsNullOrEmpty(info.RimName))
			{
				ui.sprite_item_kuang.spriteName = info.RimName;
			}
		}
		ui.label_item_num.text = GameRuntimeData.GetItemCount(mItemId).ToString();
		ui.label_buylittle.text = string.Format("{0} x{1}", MLString.Text_GouMai, mMin);
		ui.label_buymore.text = string.Format("{0} x{1}", MLString.Text_GouMai, mMax);
		ui.label_price_10.text = GetPrice(mMin).cost_num.ToString();
		ui.label_price_100.text = GetPrice(mMax).cost_num.ToString();
		ui.btn_100.gameObject.SetActive(mMax != mMin);
	}

	/// <summary>
	/// The buy table row for the amount; without one, the price of the smallest row scaled to the
	/// amount (e.g. 10 x 20 gems for 10 when 1 costs 20). Without any row it is free gems.
	/// </summary>
	private BuyItem GetPrice(int num)
	{
		BuyItem[] rows = GameInfoDatabase.FindBuyItems(mItemId);
		BuyItem price = new BuyItem();
		price.item_id = mItemId;
		price.num = num;
		price.cost_type = (int)RewardType.Gem;
		if (rows == null || rows.Length == 0)
		{
			return price;
		}
		foreach (BuyItem row in rows)
		{
			if (row.num == num)
			{
				return row;
			}
		}
		price.cost_type = rows[0].cost_type;
		price.cost_num = rows[0].cost_num * num / Mathf.Max(1, rows[0].num);
		return price;
	}

	private void OnBtnBuyLittle(GameObject go)
	{
		Buy(mMin);
	}

	private void OnBtnBuyMore(GameObject go)
	{
		Buy(mMax);
	}

	private void Buy(int num)
	{
		BuyItem price = GetPrice(num);
		if (price.cost_type == (int)RewardType.Gold)
		{
			if (GameRuntimeData.userinfo.money < price.cost_num)
			{
				FloatTextBox.Create(MLString.Text_JinBiBuZu);
				return;
			}
		}
		else if (GameRuntimeData.userinfo.gem < price.cost_num)
		{
			MessageBoxMgr.instance.PopDialog(string.Empty, MLString.zuanshibuzuqingxianbuzuzuanshi, MLString.Text_QuXiao, MLString.qubuzuan, null, delegate
			{
				Close();
				TopbarPanel.GotoRecharge();
			}, null);
			return;
		}
		BuyItemRequest request = new BuyItemRequest();
		request.item_id = mItemId;
		request.num = num;
		WWWRequestHelper.SendRequest2<BuyItemRequest>(WWWURL.buyitem, request, delegate
		{
			// the price paid shows at once in the top bars on screen and, as the alchemy box does, in the
			// equipment screen's (the owners' refreshes show the items)
			foreach (TopbarPanel bar in UnityEngine.Object.FindObjectsOfType<TopbarPanel>())
			{
				bar.UpdateTopbar();
			}
			if (StateEquipNew.share != null)
			{
				StateEquipNew.share.UpdateMoney();
			}
			Action onBought = mOnBought;
			Close();
			if (onBought != null)
			{
				onBought();
			}
		}, true, true);
	}

	private void OnBtnClose(GameObject go)
	{
		Close();
	}
}
