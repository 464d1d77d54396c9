/*
 * A Unity UI component that fills a panel with the places where something can be obtained. It
 * works in one of three modes: a backpack item, an equipment slot number, or an equip's jewel.
 * Attach finds or adds the component and stores the scene and parent. One of the Init overloads
 * picks the mode and calls CreateUI. CreateUI clears earlier rows, asks GameInfoDatabase for
 * matching stages, filters and sorts them into the shared stageList field, then starts a
 * coroutine. The coroutine clones one prefab row per stage and per matching shop or draw source,
 * records it in itemList, regrids after each add and finally shows or hides the "no source" label.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using ProtoBuf;
using Card2pb;
using System;

/// <summary>
/// Lives on the panel's own GameObject, which becomes m_uiRoot. Every child lookup ("source_grid",
/// "source_item", "item_name", etc.) is done under that object by name.
/// </summary>
public class SourceBoxAdapter : MonoBehaviour
{
	/// <summary>
	/// Reuses an existing component on go instead of adding a second one. Scene and parent are
	/// overwritten on every call, so Attach must run before Init: rows receive m_scene and
	/// m_uiParent when they are built.
	/// </summary>
	public static SourceBoxAdapter Attach(GameObject go, GameObject parent, SceneState sceneState)
	{
		SourceBoxAdapter obj = go.GetComponent<SourceBoxAdapter>();
		if (obj == null)
		{
			obj = go.AddComponent<SourceBoxAdapter>();
		}

		obj.m_scene = sceneState;
		obj.m_uiParent = parent;
		return obj;
	}

	/// <summary>
	/// Each Init overload sets its own source field and clears the other two, so exactly one mode
	/// is active when CreateUI checks them. Calling Init again rebuilds the whole list.
	/// </summary>
	public void Init(BackpackItem item)
	{
		mItem = item;
		m_equipsite = 0;
		m_equip = null;
		m_uiRoot = gameObject;
		CreateUI();
	}

	public void Init(int equipsite)
	{
		mItem = null;
		m_equipsite = equipsite;
		m_equip = null;
		m_uiRoot = gameObject;
		CreateUI();
	}

	public void Init(Equip equip)
	{
		mItem = null;
		m_equipsite = 0;
		m_equip = equip;
		m_uiRoot = gameObject;
		CreateUI();
	}

	/// <summary>
	/// Gives stageList a fresh empty list and destroys every row from a previous build. A mode that
	/// matches nothing then shows no leftover rows.
	/// </summary>
	private void ResetSourceList()
	{
		stageList = new List<StageInfo>();
		
		if (itemList == null)
		{
			itemList = new List<SourceBoxItem>();
		}
		
		foreach (var item in itemList)
		{
			if (item != null)
			{
				item.DestroyMe();
			}
		}
		
		itemList.Clear();
	}

	private void CreateUI()
	{
		// Stops a still-running build coroutine first. Otherwise it would keep adding rows to
		// itemList after ResetSourceList has cleared it.
		StopAllCoroutines();
		ResetSourceList();

		// The modes are checked in the order item, then equip site (only when above 0), then
		// equip. Because Init clears the other fields, only one branch runs.
		if (mItem != null)
		{
			string titleName = mItem.info.ObjectName;
			long itemId = 0;
			RewardType itemType = RewardType.Nil;
			var sortType = mItem.itemType;
			// Each backpack category reads its id from a different member (equip.id,
			// userCardScrap.card_id, userItem.item_id, rune.id) and pairs it with the matching
			// RewardType for the database lookups.
			switch (sortType)
			{
				case StateBackpack.BackpackSortType.Equip:
				titleName = string.Format("{0}{1}[-]"
					, GameConfig.GetColorCode(mItem.info.Color)
					, mItem.equip.name());
				itemId = mItem.equip.id;
				itemType = RewardType.Equip;
				stageList = GameInfoDatabase.FindStagesByObject(itemId, itemType);
				break;
				case StateBackpack.BackpackSortType.SoulStone:
				titleName = string.Format("{0}{1}[-]"
					, GameConfig.GetColorCode(4)
					, mItem.cardScrap.name());
				itemId = mItem.userCardScrap.card_id;
				itemType = RewardType.CardPart;
				stageList = GameInfoDatabase.FindStagesByObject(itemId, itemType);
				break;
				case StateBackpack.BackpackSortType.Stuff:
				titleName = string.Format("{0}{1}[-]"
					, GameConfig.GetColorCode(mItem.info.Color)
					, mItem.item.name());
				itemId = mItem.userItem.item_id;
				itemType = RewardType.Item;
				stageList = GameInfoDatabase.FindStagesByObject(itemId, itemType);
				break;
				case StateBackpack.BackpackSortType.Rune:
				titleName = string.Format("{0}{1}[-]"
					, GameConfig.GetColorCode(mItem.info.Color)
					, mItem.rune.name());
				itemId = mItem.rune.id;
				itemType = RewardType.Rune;
				stageList = GameInfoDatabase.FindStagesByObject(itemId, itemType);
				break;
				// An unknown category leaves itemId 0, RewardType.Nil and the empty stageList from
				// ResetSourceList. The coroutine below still runs and only the shop and draw
				// checks can add rows.
				default:
				Debug.Log("item type error!");
				break;
			}
			
			GameObject obj = GenericHelper.FindChildByName(m_uiRoot, "icons");
			if (obj != null)
			{
				Icons icon = Icons.Get(obj);
				icon.Init(mItem.info);
			}
			
			UILabel label = GenericHelper.FindChildWidgetByName<UILabel>(m_uiRoot, "item_name");
			if (label != null)
			{
				label.text = titleName;
			}

			label = GenericHelper.FindChildWidgetByName<UILabel>(m_uiRoot, "item_number");
			if (label != null)
			{
				label.text = mItem.number.ToString();
			}

			GameObject noSourceLabel =GenericHelper.FindChildByName(m_uiRoot, "mltext_BWPZWHDTJQGZXGHDJL",true);

			// 取得源头返回场景使用的ui ScrollView
			GameObject grid = GenericHelper.FindChildByName(m_uiRoot, "source_grid");
			
			// 取得源头返回场景使用的ui prefab
			GameObject prefab = GenericHelper.FindChildByName(m_uiRoot, "source_item",true);

			// Drops battle_type 100 stages and same-stage duplicates before the rune-only
			// reordering. Unlike the equip modes, no locked or challenge stages are removed here
			// and there is no cap on the count.
			StageListFilter(ref stageList);
			if(mItem.itemType == StateBackpack.BackpackSortType.Rune){
				RuneStageListSpecialSort(ref stageList);
			}
			if (grid != null && prefab != null)
			{
				// 这个地方用协程是防止一帧UIGrid发生卡UI的表现
				StartCoroutine(CreateSourceItemASync(grid, prefab, itemId, itemType));
			}
		}
		else if (m_equipsite > 0)
		{
			// Site mode has no item, so the stages come from the equipment slot number. The slot
			// number also picks the silhouette texture, e.g. slot 3 loads "jianying_icon_3".
			stageList = GameInfoDatabase.FindStagesByEquipSite(m_equipsite);
			
			UITexture tex = GenericHelper.FindChildWidgetByName<UITexture>(m_uiRoot, "texture_image_normal", true);
			if(tex != null)
			{
				tex.mainTexture = ResManager.LoadTexture("jianying_icon_" + m_equipsite);
			}
			
			// ui需要的标题名
			string titleName = string.Empty;
			// Slots 1 through 6 have a localized title. Any other value leaves the title as an
			// empty string.
			switch (m_equipsite)
			{
				case 1:
				titleName = MLString.equipsite1;
				break;
				case 2:
				titleName = MLString.equipsite2;
				break;
				case 3:
				titleName = MLString.equipsite3;
				break;
				case 4:
				titleName = MLString.equipsite4;
				break;
				case 5:
				titleName = MLString.equipsite5;
				break;
				case 6:
				titleName = MLString.equipsite6;
				break;
				default:
				break;
			}

			UILabel label = GenericHelper.FindChildWidgetByName<UILabel>(m_uiRoot, "item_name");
			if (label != null)
			{
				label.text = titleName;
			}

			label = GenericHelper.FindChildWidgetByName<UILabel>(m_uiRoot, "item_number");
			if (label != null)
			{
				label.gameObject.SetActive(false);
			}
			
			GameObject grid = GenericHelper.FindChildByName(m_uiRoot, "source_grid");
			GameObject prefab = GenericHelper.FindChildByName(m_uiRoot, "source_item",true);

			StageListFilter(ref stageList);
			StageListProcessOfEquipSite(ref stageList);

			// 取得源头返回显示到ui上
			if (grid != null && prefab != null)
			{
				// 这个地方用协程是防止一帧UIGrid发生卡UI的表现
				StartCoroutine(CreateSourceEquipSiteItemASync(grid, prefab, m_equipsite));
			}
		}
		else if (m_equip != null)
		{
			// Jewel mode takes its stage list from the equip itself and always uses the same
			// texture and title.
			stageList = GameInfoDatabase.FindStagesByEquipJewel(m_equip);
			
			UITexture tex = GenericHelper.FindChildWidgetByName<UITexture>(m_uiRoot, "texture_image_normal", true);
			if(tex != null)
			{
				tex.mainTexture = ResManager.LoadTexture("chongzhi1");
			}
			
			// ui需要的标题名
			string titleName = MLString.jeweldrop;

			UILabel label = GenericHelper.FindChildWidgetByName<UILabel>(m_uiRoot, "item_name");
			if (label != null)
			{
				label.text = titleName;
			}

			label = GenericHelper.FindChildWidgetByName<UILabel>(m_uiRoot, "item_number");
			if (label != null)
			{
				label.gameObject.SetActive(false);
			}
			
			GameObject grid = GenericHelper.FindChildByName(m_uiRoot, "source_grid");
			GameObject prefab = GenericHelper.FindChildByName(m_uiRoot, "source_item",true);

			StageListFilter(ref stageList);
			
			// Removes every stage whose is_challenge is 12, one at a time. After each RemoveAt the
			// scan restarts from index 0, so no element is skipped by the index shift. The loop
			// ends on the first full pass that removes nothing.
			while (true)
			{
				bool removed = false;
				for (int i = 0; i < stageList.Count; i++) {
					if (stageList[i].StoryStage.is_challenge == 12) {
						stageList.RemoveAt(i);
						removed = true;
						break;
					}
				}
				if (!removed)
				{
					break;
				}
			}
			// Jewel mode reuses the equip-site processing. It therefore also drops locked stages
			// and keeps at most four.
			StageListProcessOfEquipSite(ref stageList);
			
			// 取得源头返回显示到ui上
			if (grid != null && prefab != null)
			{
				// 这个地方用协程是防止一帧UIGrid发生卡UI的表现
				StartCoroutine(CreateSourceEquipJewelItemASync(grid, prefab, m_equip));
			}
		}
	}
	
	/// <summary>
	/// Builds the rows for item mode. Stage rows come first, in stageList order, followed by one
	/// row per extra source in a fixed order: draw card, then the basic, PVP, match, crystal mine,
	/// union, 12-palace and summon shops. delaySec is 0, so each WaitForSeconds only spreads the
	/// clones across frames and adds no real wait.
	/// </summary>
	private IEnumerator CreateSourceItemASync(GameObject scrollObj, GameObject prefab, long itemId, RewardType itemType)
	{
		float delaySec = 0;
		bool bFound = false;
		foreach (StageInfo info in stageList)
		{
			// 每次都先克隆一份新的用于现实的item
			GameObject itemObj = NGUITools.AddChild(scrollObj, prefab);
			if (itemObj == null) continue;
			
			// 读取克隆的prefab
			var item = SourceBoxItem.Get(itemObj);
			if (item == null) continue;
			
			item.SourceStageInfo(info, m_scene, m_uiParent);
			item.OnItemClickAction = OnItemClickAction;
			// The lambda reads OnStageInfoCloseAction when the row fires, so a handler assigned
			// after the row was built is still called. OnItemClickAction, in contrast, is copied
			// into the row at build time.
			item.OnStageInfoCloseAction = (i) =>
			{
				if (OnStageInfoCloseAction != null)
				{
					OnStageInfoCloseAction();
				}
			};
			
			itemList.Add(item);

			bFound = true;

			// 这个地方不know why 不重新改变UIGrid的大小，我的进度条会自动滚后
			UpdateScrollGrid();
			// bFound was already set for this row, so the "no source" label stays hidden even if
			// later checks find nothing.
			yield return new WaitForSeconds(delaySec);
		}

		// Rows for non-stage sources are set up only through their Source* call. They get no click
		// or close callbacks, and their clone and component results are not null-checked the way
		// stage rows are.
		if (GameInfoDatabase.IsContainInDrawCard(itemId, itemType))
		{
			bFound = true;

			// 因为这个地方是非章节性的需求，别的地方有相同的查找方法，
			// 所以不用写在foreach里面，直接找物品id
			GameObject itemObj = NGUITools.AddChild(scrollObj, prefab);
			var item = SourceBoxItem.Get(itemObj);
			item.SourceDrawCard(m_scene);
			itemList.Add(item);
			
			UpdateScrollGrid();
			yield return new WaitForSeconds(delaySec);
		}

		if (GameInfoDatabase.IsContainInMarket(ShopRefreshType.BasicShopRefreshType, itemId, itemType, string.Empty))
		{
			bFound = true;

			GameObject itemObj = NGUITools.AddChild(scrollObj, prefab);
			var item = SourceBoxItem.Get(itemObj);
			item.SourceMysticStore(m_scene);
			itemList.Add(item);

			UpdateScrollGrid();
			yield return new WaitForSeconds(delaySec);
		}
		
		if (GameInfoDatabase.IsContainInMarket(ShopRefreshType.PvpShopRefreshType, itemId, itemType, string.Empty))
		{
			bFound = true;

			GameObject itemObj = NGUITools.AddChild(scrollObj, prefab);
			var item = SourceBoxItem.Get(itemObj);
			item.SourceArenaStore(m_scene);
			itemList.Add(item);
			
			UpdateScrollGrid();
			yield return new WaitForSeconds(delaySec);
		}
		
		if (GameInfoDatabase.IsContainInMarket(ShopRefreshType.MatchShopRefreshType, itemId, itemType, string.Empty))
		{
			bFound = true;

			GameObject itemObj = NGUITools.AddChild(scrollObj, prefab);
			var item = SourceBoxItem.Get(itemObj);
			item.SourceMatchStore(m_scene);
			itemList.Add(item);
			
			UpdateScrollGrid();
			yield return new WaitForSeconds(delaySec);
		}
		
		if (GameInfoDatabase.IsContainInMarket(ShopRefreshType.CrystalMineRefreshType, itemId, itemType, string.Empty))
		{
			bFound = true;

			GameObject itemObj = NGUITools.AddChild(scrollObj, prefab);
			var item = SourceBoxItem.Get(itemObj);
			item.SourceMineBattleStore(m_scene);
			itemList.Add(item);
			
			UpdateScrollGrid();
			yield return new WaitForSeconds(delaySec);
		}
		
		if (GameInfoDatabase.IsContainInMarket(ShopRefreshType.UnionShopRefreshType, itemId, itemType, string.Empty))
		{
			bFound = true;

			GameObject itemObj = NGUITools.AddChild(scrollObj, prefab);
			var item = SourceBoxItem.Get(itemObj);
			item.SourceUnionStore(m_scene);
			itemList.Add(item);
			
			UpdateScrollGrid();
			yield return new WaitForSeconds(delaySec);
		}
		
		if (GameInfoDatabase.IsContainInMarket(ShopRefreshType.The12PalaceShopRefreshType, itemId, itemType, string.Empty))
		{
			bFound = true;

			GameObject itemObj = NGUITools.AddChild(scrollObj, prefab);
			var item = SourceBoxItem.Get(itemObj);
			item.SourceChallengeStore(m_scene);
			itemList.Add(item);
			
			UpdateScrollGrid();
			yield return new WaitForSeconds(delaySec);
		}

		// Only the summon shop lookup also passes the item's ObjectName. This reads mItem, which
		// is non-null because this coroutine is only started from the item branch of CreateUI.
		if (GameInfoDatabase.IsContainInMarket(ShopRefreshType.SummonShopRefreshType, itemId, itemType, mItem.info.ObjectName))
		{
			bFound = true;
			
			GameObject itemObj = NGUITools.AddChild(scrollObj, prefab);
			var item = SourceBoxItem.Get(itemObj);
			item.SourceDrawCardStore(m_scene);
			itemList.Add(item);
			
			UpdateScrollGrid();
			yield return new WaitForSeconds(delaySec);
		}

		// Items whose database type is 13 get one more row with no Source* call. It counts as a
		// found source, so the "no source" label is hidden.
		if(itemType == RewardType.Item)
		{
			Item find_item = GameInfoDatabase.FindItem(itemId);
			if(find_item != null)
			{
				if(find_item.type == 13)
				{
					bFound = true;
					GameObject itemObj = NGUITools.AddChild(scrollObj, prefab);
					var item = SourceBoxItem.Get(itemObj);
					itemList.Add(item);
					
					UpdateScrollGrid();
					yield return new WaitForSeconds(delaySec);
				}
			}
		}
		
		// The label is looked up again here rather than passed in. bFound decides its visibility
		// only after every source has been tried.
		GameObject noSourceLabel =GenericHelper.FindChildByName(m_uiRoot, "mltext_BWPZWHDTJQGZXGHDJL",true);
		if (noSourceLabel!=null) {
			if (bFound) {
				noSourceLabel.SetActive(false);
			}
			else{
				noSourceLabel.SetActive(true);
			}
		}
		
		UpdateScrollGrid();
	}

	/// <summary>
	/// Same row flow as item mode, but keyed by slot number with RewardType.Equip. It has no summon
	/// shop row and no type-13 row.
	/// </summary>
	private IEnumerator CreateSourceEquipSiteItemASync(GameObject scrollObj, GameObject prefab, int equipsite)
	{
		float delaySec = 0;
		bool bFound = false;
		foreach (StageInfo info in stageList)
		{
			// 每次都先克隆一份新的用于现实的item
			GameObject itemObj = NGUITools.AddChild(scrollObj, prefab);
			if (itemObj == null) continue;
			
			// 读取克隆的prefab
			var item = SourceBoxItem.Get(itemObj);
			if (item == null) continue;
			
			item.SourceStageInfo(info, m_scene, m_uiParent);
			item.OnItemClickAction = OnItemClickAction;
			item.OnStageInfoCloseAction = (i) =>
			{
				if (OnStageInfoCloseAction != null)
				{
					OnStageInfoCloseAction();
				}
			};

			itemList.Add(item);

			bFound = true;
			
			// 这个地方不know why 不重新改变UIGrid的大小，我的进度条会自动滚后
			UpdateScrollGrid();
			yield return new WaitForSeconds(delaySec);
		}
		
		if (GameInfoDatabase.IsContainInDrawCardWithEquipSite(equipsite, RewardType.Equip))
		{
			bFound = true;

			// 因为这个地方是非章节性的需求，别的地方有相同的查找方法，
			// 所以不用写在foreach里面，直接找物品id
			GameObject itemObj = NGUITools.AddChild(scrollObj, prefab);
			var item = SourceBoxItem.Get(itemObj);
			item.SourceDrawCard(m_scene);
			itemList.Add(item);
			
			UpdateScrollGrid();
			yield return new WaitForSeconds(delaySec);
		}
		
		if (GameInfoDatabase.IsContainInMarketWithEquipSite(ShopRefreshType.BasicShopRefreshType, equipsite, RewardType.Equip, string.Empty))
		{
			bFound = true;

			GameObject itemObj = NGUITools.AddChild(scrollObj, prefab);
			var item = SourceBoxItem.Get(itemObj);
			item.SourceMysticStore(m_scene);
			itemList.Add(item);
			
			UpdateScrollGrid();
			yield return new WaitForSeconds(delaySec);
		}
		
		if (GameInfoDatabase.IsContainInMarketWithEquipSite(ShopRefreshType.PvpShopRefreshType, equipsite, RewardType.Equip, string.Empty))
		{
			bFound = true;

			GameObject itemObj = NGUITools.AddChild(scrollObj, prefab);
			var item = SourceBoxItem.Get(itemObj);
			item.SourceArenaStore(m_scene);
			itemList.Add(item);
			
			UpdateScrollGrid();
			yield return new WaitForSeconds(delaySec);
		}
		
		if (GameInfoDatabase.IsContainInMarketWithEquipSite(ShopRefreshType.MatchShopRefreshType, equipsite, RewardType.Equip, string.Empty))
		{
			bFound = true;

			GameObject itemObj = NGUITools.AddChild(scrollObj, prefab);
			var item = SourceBoxItem.Get(itemObj);
			item.SourceMatchStore(m_scene);
			itemList.Add(item);
			
			UpdateScrollGrid();
			yield return new WaitForSeconds(delaySec);
		}
		
		if (GameInfoDatabase.IsContainInMarketWithEquipSite(ShopRefreshType.CrystalMineRefreshType, equipsite, RewardType.Equip, string.Empty))
		{
			bFound = true;

			GameObject itemObj = NGUITools.AddChild(scrollObj, prefab);
			var item = SourceBoxItem.Get(itemObj);
			item.SourceMineBattleStore(m_scene);
			itemList.Add(item);
			
			UpdateScrollGrid();
			yield return new WaitForSeconds(delaySec);
		}
		
		if (GameInfoDatabase.IsContainInMarketWithEquipSite(ShopRefreshType.UnionShopRefreshType, equipsite, RewardType.Equip, string.Empty))
		{
			bFound = true;

			GameObject itemObj = NGUITools.AddChild(scrollObj, prefab);
			var item = SourceBoxItem.Get(itemObj);
			item.SourceUnionStore(m_scene);
			itemList.Add(item);
			
			UpdateScrollGrid();
			yield return new WaitForSeconds(delaySec);
		}
		
		if (GameInfoDatabase.IsContainInMarketWithEquipSite(ShopRefreshType.The12PalaceShopRefreshType, equipsite, RewardType.Equip, string.Empty))
		{
			bFound = true;

			GameObject itemObj = NGUITools.AddChild(scrollObj, prefab);
			var item = SourceBoxItem.Get(itemObj);
			item.SourceChallengeStore(m_scene);
			itemList.Add(item);
			
			UpdateScrollGrid();
			yield return new WaitForSeconds(delaySec);
		}

		GameObject noSourceLabel =GenericHelper.FindChildByName(m_uiRoot, "mltext_BWPZWHDTJQGZXGHDJL",true);
		if (noSourceLabel!=null) {
			if (bFound) {
				noSourceLabel.SetActive(false);
			}
			else{
				noSourceLabel.SetActive(true);
			}
		}

		UpdateScrollGrid();
	}

	/// <summary>
	/// Jewel mode adds stage rows and checks only the crystal mine and union shops for
	/// RewardType.EquipJewel.
	/// </summary>
	private IEnumerator CreateSourceEquipJewelItemASync(GameObject scrollObj, GameObject prefab, Equip equip)
	{
		float delaySec = 0;
		bool bFound = false;
		foreach (StageInfo info in stageList)
		{
			// 每次都先克隆一份新的用于现实的item
			GameObject itemObj = NGUITools.AddChild(scrollObj, prefab);
			if (itemObj == null) continue;
			
			// 读取克隆的prefab
			var item = SourceBoxItem.Get(itemObj);
			if (item == null) continue;
			
			item.SourceStageInfo(info, m_scene, m_uiParent);
			item.OnItemClickAction = OnItemClickAction;
			item.OnStageInfoCloseAction = (i) =>
			{
				if (OnStageInfoCloseAction != null)
				{
					OnStageInfoCloseAction();
				}
			};

			itemList.Add(item);

			bFound = true;
			
			// 这个地方不know why 不重新改变UIGrid的大小，我的进度条会自动滚后
			UpdateScrollGrid();
			yield return new WaitForSeconds(delaySec);
		}
		
		if (GameInfoDatabase.IsContainInMarketWithEquipJewel(ShopRefreshType.CrystalMineRefreshType, equip, RewardType.EquipJewel, string.Empty))
		{
			bFound = true;

			GameObject itemObj = NGUITools.AddChild(scrollObj, prefab);
			var item = SourceBoxItem.Get(itemObj);
			item.SourceMineBattleStore(m_scene);
			itemList.Add(item);
			
			UpdateScrollGrid();
			yield return new WaitForSeconds(delaySec);
		}
		
		if (GameInfoDatabase.IsContainInMarketWithEquipJewel(ShopRefreshType.UnionShopRefreshType, equip, RewardType.EquipJewel, string.Empty))
		{
			bFound = true;

			GameObject itemObj = NGUITools.AddChild(scrollObj, prefab);
			var item = SourceBoxItem.Get(itemObj);
			item.SourceUnionStore(m_scene);
			itemList.Add(item);
			
			UpdateScrollGrid();
			yield return new WaitForSeconds(delaySec);
		}

		GameObject noSourceLabel =GenericHelper.FindChildByName(m_uiRoot, "mltext_BWPZWHDTJQGZXGHDJL",true);
		if (noSourceLabel!=null) {
			if (bFound) {
				noSourceLabel.SetActive(false);
			}
			else{
				noSourceLabel.SetActive(true);
			}
		}
		
		UpdateScrollGrid();
	}
	
	/// <summary>
	/// Re-finds "source_grid" on each call and sets repositionNow, so the NGUI UIGrid re-lays out
	/// its children on its next update. It is called after every added row and once more at the
	/// end.
	/// </summary>
	private void UpdateScrollGrid()
	{
		GameObject grid = GenericHelper.FindChildByName(m_uiRoot, "source_grid");
		UIGrid uiGrid = grid.GetComponent<UIGrid>();
		if (uiGrid != null)
		{
			uiGrid.repositionNow = true;
		}
	}
	
	/// <summary>
	/// Two passes. The first drops stages with battle_type 100. The second, for each pair sharing
	/// chapter_id and stage_id, removes the higher-difficulty entry, or the later one when
	/// difficulties are equal. Example: (ch 2, st 5, diff 1) at index 0 and (ch 2, st 5, diff 2) at
	/// index 3 gives 1 &lt;= 2, so index 3 is removed. Removals are made on the stageList field,
	/// which is also the list every caller here passes in.
	/// </summary>
	private void StageListFilter(ref List<StageInfo> infoList)
	{
		List<StageInfo>removeItems = new List<StageInfo>();
		foreach (var removeItem in infoList)
		{
			if (removeItem.StoryStage.battle_type == 100)
			{
				removeItems.Add(removeItem);
			}
		}
		
		foreach (var removeItem in removeItems)
		{
			stageList.Remove(removeItem);
		}
		
		removeItems.Clear();
		
		{
			var removeStageItems = new List<StageInfo>();

			// Entries are only collected during the nested scan and removed afterwards, so the
			// indices stay valid. The Contains check keeps an entry that loses several pairings
			// from being queued twice.
			for (int i = 0; i < infoList.Count; i++)
			{
				if (infoList[i] == null) continue;
				for (int j = i + 1; j < infoList.Count; j++)
				{
					if (infoList[j] == null) continue;
					if (infoList[i].StoryStage.chapter_id == infoList[j].StoryStage.chapter_id && 
					    infoList[i].StoryStage.stage_id == infoList[j].StoryStage.stage_id )
					{
						var removeStage = infoList[i].StoryStage.difficulty <= infoList[j].StoryStage.difficulty
							? infoList[j]
								: infoList[i];
						
						if (removeStageItems.Contains(removeStage) == false)
						{
							removeStageItems.Add(removeStage);
						}
					}
				}
			}
			
			foreach (var removeItem in removeStageItems)
			{
				stageList.Remove(removeItem);
			}
		}
	}

	/// <summary>
	/// Removes challenge type 2, Ysera, locked hard or very-hard stages and any stage flagged
	/// IsLock. It then keeps the four stages with the highest StoryStage.id.
	/// </summary>
	private void StageListProcessOfEquipSite(ref List<StageInfo> infoList)
	{
		List<StageInfo>removeItems = new List<StageInfo>();
		foreach (var removeItem in infoList)
		{
			if (removeItem.StoryStage.is_challenge == 2 || 
				removeItem.StoryStage.is_challenge == (int)ChallengeType.Ysera || 
				(removeItem.StoryStage.is_challenge == (int)ChallengeType.HardModel && IsHardChallengeLock(removeItem)) ||
				(removeItem.StoryStage.is_challenge == (int)ChallengeType.VeryHardModel && IsVeryHardChallengeLock(removeItem)) || 
				removeItem.IsLock)
			{
				removeItems.Add(removeItem);
			}
		}
		
		foreach (var removeItem in removeItems)
		{
			stageList.Remove(removeItem);
		}
		
		// Sorts by id in descending order. Example: ids 650, 501, 410, 302, 120 are kept in that
		// order, and the trim below drops 120.
		stageList.Sort((x, y) => y.StoryStage.id.CompareTo(x.StoryStage.id));

		while (stageList.Count > 4)
		{
			stageList.RemoveAt(stageList.Count - 1);
		}
	}

	
	/// <summary>
	/// Same removal of type 2 and Ysera stages plus the descending id sort as the equip-site
	/// version. It does no lock checks and no four-entry cap.
	/// </summary>
	private void StageListProcessOfEquipJewel(ref List<StageInfo> infoList)
	{
		List<StageInfo>removeItems = new List<StageInfo>();
		foreach (var removeItem in infoList)
		{
			if (removeItem.StoryStage.is_challenge == 2 || 
			    removeItem.StoryStage.is_challenge == (int)ChallengeType.Ysera)
			{
				removeItems.Add(removeItem);
			}
		}
		
		foreach (var removeItem in removeItems)
		{
			stageList.Remove(removeItem);
		}
		
		stageList.Sort((x, y) => y.StoryStage.id.CompareTo(x.StoryStage.id));
	}
	
	/// <summary>
	/// Returns true when a type-2 stage is locked. A null stage or null StoryStage also counts as
	/// locked, and any stage that is not type 2 is reported unlocked.
	/// </summary>
	public static bool IsActiveChallengeLock(StageInfo stageInfo)
	{
		if (stageInfo == null) return true;
		
		var ss = stageInfo.StoryStage;
		if (ss == null) return true;
		
		if (ss.is_challenge != 2) return false;
		
		var curChapterInfo = GameRuntimeData.StoryInfo.GetChapterInfo(ss.chapter_id);
		var lockStoryid = ss.lock_storyid;
		// The player level must reach locklevel before any pass check is made. Below it the stage
		// stays locked no matter what was passed.
		var isPassLockStage = GameRuntimeData.userinfo.level >= ss.locklevel;
		if (isPassLockStage)
		{
			var lockStage = GameRuntimeData.StoryInfo.GetStageInfo(lockStoryid);
			isPassLockStage &= lockStage != null ? lockStage.IsPass : false;
			
			var stageList = new List<StoryStage>();
			stageList.AddRange(GameInfoDatabase.info_story.storyStage.FindAll(x => x.chapter_id == ss.chapter_id));
			// Difficulty 1 overrides the lock_storyid result and counts as passed. For a higher
			// difficulty, e.g. 3, the first stage in the same chapter with difficulty 2 decides,
			// as long as it and its runtime info exist. Otherwise the lock_storyid result stands.
			if (ss.difficulty == 1)
			{
				isPassLockStage = true;
			}
			else
			{
				var lastdiff = ss.difficulty - 1;
				if (stageList != null && stageList.Count > 0)
				{
					var storyStage = stageList.Find(x => x.difficulty == lastdiff);
					if (storyStage != null)
					{
						var lastStage = GameRuntimeData.StoryInfo.GetStageInfo(storyStage.id);
						
						if (lastStage != null)
						{
							isPassLockStage = lastStage.IsPass;
						}
					}
				}
			}
		}
		
		//试炼模式
		bool isUnlock = false;
		string desc = "";
		UnlockHelper.AdventureUnlock(AdventureType.AdvTrial, out isUnlock, out desc);
		var isChallengeStageOpen = WidgetStateEventsStory.IsActivityStageOpen(curChapterInfo);
		
		// Locked unless all three hold: the chapter's activity stage is open, the pass check
		// succeeded, and the trial adventure is unlocked.
		var isLock = !isChallengeStageOpen || !isPassLockStage || !isUnlock;
		return isLock;
	}
	
	/// <summary>
	/// Returns true for a locked hard-mode stage. Null input counts as locked and other challenge
	/// types count as unlocked.
	/// </summary>
	public static bool IsHardChallengeLock(StageInfo stageInfo)
	{
		if (stageInfo == null) return true;
		
		var ss = stageInfo.StoryStage;
		if (ss == null) return true;
		
		if (ss.is_challenge != (int)ChallengeType.HardModel) return false;
		
		var isUnlockInfo3 = false;
		var unlockStoryInfo2 = GameRuntimeData.StoryInfo.GetStageInfo(StateStageSelect.unlockhardstory_id);
		if (unlockStoryInfo2 != null && unlockStoryInfo2.IsPass)
		{
			isUnlockInfo3 = true;
		}

		// The stage this one depends on is found by dropping the last decimal digit of its id,
		// e.g. 12345 / 10 = 1234. If that stage is missing from StoryInfo it counts as not
		// passed.
		var lastStoryInfo = GameRuntimeData.StoryInfo.GetStageInfo(ss.id / 10);
		var isPassLockStage = lastStoryInfo != null && lastStoryInfo.IsPass;
		var lockStage = isPassLockStage;
		// Locked if the global hard-mode unlock stage isn't passed, if the parent stage isn't
		// passed, or if the stage itself is flagged IsLock.
		return (!isUnlockInfo3 || !lockStage || stageInfo.IsLock);
	}

	/// <summary>
	/// Same rules as IsHardChallengeLock, but it uses the very-hard unlock stage and needs two
	/// parent stages passed.
	/// </summary>
	public static bool IsVeryHardChallengeLock(StageInfo stageInfo)
	{
		if (stageInfo == null) return true;
		
		var ss = stageInfo.StoryStage;
		if (ss == null) return true;
		
		if (ss.is_challenge != (int)ChallengeType.VeryHardModel) return false;
		
		var isUnlockInfo3 = false;
		var unlockStoryInfo2 = GameRuntimeData.StoryInfo.GetStageInfo(StateStageSelect.unlockveryhardstory_id);
		if (unlockStoryInfo2 != null && unlockStoryInfo2.IsPass)
		{
			isUnlockInfo3 = true;
		}
		
		// Two parents are checked: the id with two digits dropped and the id with one dropped,
		// e.g. 12345 gives 123 and 1234. Both must be passed for the stage to open. Either may
		// be missing and then counts as not passed.
		var lastStoryInfo = GameRuntimeData.StoryInfo.GetStageInfo(ss.id / 100);
		var isPassLockStage = lastStoryInfo != null && lastStoryInfo.IsPass;
		
		var currInfo = GameRuntimeData.StoryInfo.GetStageInfo(ss.id / 10);
		var isPassCurrStage = false;
		if (currInfo != null)
		{
			isPassCurrStage = currInfo.IsPass;
		}
		
		var lockStage = isPassLockStage && isPassCurrStage;
		return (!isUnlockInfo3 || !lockStage || stageInfo.IsLock);
	}

	/// <summary>
	/// Orders rune sources with unlocked stages before locked ones. Each stage's lock state comes
	/// from the check for its challenge type, or from IsLock for other types. Lists of fewer than
	/// two entries are left as they are.
	/// </summary>
	private void RuneStageListSpecialSort(ref List<StageInfo> stageList)
	{
		if(stageList == null || stageList.Count < 2){return;}
		stageList.Sort((x, y) => {
			bool xIsLock = false; 
			bool yIsLock = false;
			if(x.StoryStage.is_challenge == 2)
			{
				xIsLock = IsActiveChallengeLock(x);
			}
			else if(x.StoryStage.is_challenge == (int)ChallengeType.HardModel)
			{
				xIsLock = IsHardChallengeLock(x);
			}
			else if(x.StoryStage.is_challenge == (int)ChallengeType.VeryHardModel)
			{
				xIsLock = IsVeryHardChallengeLock(x);
			}
			else 
			{
				xIsLock = x.IsLock;
			}
			
			if(y.StoryStage.is_challenge == 2)
			{
				yIsLock = IsActiveChallengeLock(y);
			}
			else if(y.StoryStage.is_challenge == (int)ChallengeType.HardModel)
			{
				yIsLock = IsHardChallengeLock(y);
			}
			else if(y.StoryStage.is_challenge == (int)ChallengeType.VeryHardModel)
			{
				yIsLock = IsVeryHardChallengeLock(y);
			}
			else 
			{
				yIsLock = y.IsLock;
			}

			// Among unlocked stages, type 2 comes first. Within one type, stages sort by chapter
			// and then stage id, newest first. Across other types, the higher is_challenge comes
			// first. Example: unlocked (type 0, ch 3) and (type 0, ch 5) order as ch 5, then ch 3.
			if(xIsLock == false && yIsLock == false)
			{
				if(x.StoryStage.is_challenge == 2 
				   && y.StoryStage.is_challenge != x.StoryStage.is_challenge)
				{
					return -1;
				}
				else if(y.StoryStage.is_challenge == 2
				   && x.StoryStage.is_challenge != y.StoryStage.is_challenge)
				{
					return 1;
				}
				else
				{
					if(x.StoryStage.is_challenge == y.StoryStage.is_challenge)
					{
						if(x.StoryStage.chapter_id == y.StoryStage.chapter_id)
						{
							return y.StoryStage.stage_id.CompareTo(x.StoryStage.stage_id);
						}
						else 
						{
							return y.StoryStage.chapter_id.CompareTo(x.StoryStage.chapter_id);
						}
					}
					else 
					{
						return y.StoryStage.is_challenge.CompareTo(x.StoryStage.is_challenge);
					}
				}

			}
			else if(xIsLock == true && yIsLock == true)
			{
				// Among locked stages the order is reversed: type 2 goes last, and within a type
				// chapter and stage ids ascend. Across types, is_challenge ascends.
				if(x.StoryStage.is_challenge == 2 
				   && y.StoryStage.is_challenge != x.StoryStage.is_challenge)
				{
					return 1;
				}
				else if(y.StoryStage.is_challenge == 2
				   && x.StoryStage.is_challenge != y.StoryStage.is_challenge)
				{
					return -1;
				}
				else
				{
					if(x.StoryStage.is_challenge == y.StoryStage.is_challenge)
					{
						if(x.StoryStage.chapter_id == y.StoryStage.chapter_id)
						{
							return x.StoryStage.stage_id.CompareTo(y.StoryStage.stage_id);
						}
						else 
						{
							return x.StoryStage.chapter_id.CompareTo(y.StoryStage.chapter_id);
						}
					}
					else 
					{
						return x.StoryStage.is_challenge.CompareTo(y.StoryStage.is_challenge);
					}
				}

			}
			else
			{
				// Exactly one of the two is locked, and that one sorts after the other.
				return xIsLock ? 1 : -1;
			}
		});
	}

	/// <summary>
	/// Item-mode source. It is non-null only after Init(BackpackItem).
	/// </summary>
	private BackpackItem mItem;
	/// <summary>
	/// Slot number for site mode. A value of 0 means site mode is off.
	/// </summary>
	private int m_equipsite = 0;
	private Equip m_equip= null;
	
	private GameObject m_uiRoot;
	private GameObject m_uiParent;
	private SceneState m_scene;
	
	private int MAX_SOURCE_LEVEL = 3;
	
	/// <summary>
	/// Filtered stages for the current build. It is replaced by ResetSourceList and read by the
	/// running coroutine.
	/// </summary>
	private List<StageInfo> stageList;
	/// <summary>
	/// Rows created by the current build. They are destroyed on the next CreateUI.
	/// </summary>
	private List<SourceBoxItem> itemList;
	/// <summary>
	/// Raised when any stage row fires its close callback. It is read at that moment, not at build
	/// time.
	/// </summary>
	public Action OnStageInfoCloseAction;

	/// <summary>
	/// Copied into each stage row when the row is created.
	/// </summary>
	public Action OnItemClickAction;
}
