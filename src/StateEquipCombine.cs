/*
 * Drives a scene state with three combine modes that share one scrolling list: merging three
 * pieces of equipment, turning fragments into equipment, and merging a fixed number of card scraps
 * of one growth type. OnEnter builds the UI and runs Init to find widgets and bind handlers, then
 * opens one tab. Each tab's reset method destroys the rows of both m_equiplist and
 * m_cardscraplist, rebuilds its own rows from GameRuntimeData, and switches which panels show.
 * Selections live in m_addedEquips (three slots), equip_part and m_addedCardscraps. Combine
 * buttons check locally and send a request through WWWRequestHelper; the callback either warns and
 * rebuilds, or starts a coroutine that plays an effect for 2.5 seconds and then opens a result
 * view whose close rebuilds. isPopUp is set when a dialog or request starts, cleared by
 * closePopUpCallBack, and checked by OnBackKey.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Derives from SceneState; OnEnter, OnLeave, OnUpdate and OnBackKey are the overrides the state
/// framework calls.
/// </summary>
public class StateEquipCombine : SceneState {

	/// <summary>
	/// Scratch copy of m_equiplist used only by EquipAll to pick the first three entries.
	/// </summary>
	List<EquipData> EquipAllData = new List<EquipData>();

	/// <summary>
	/// Fragment currently chosen in the fragment tab; OnSelectfragment sets or clears it and
	/// FragmentCombine reads it.
	/// </summary>
	Card2pb.UserEquipScrap equip_part;

	/// <summary>
	/// An entry counts as filled when it is non-null, so with Init's three null placeholders this
	/// returns true until SetEquip places something.
	/// </summary>
	public bool IsEmpty()
	{
		bool isEmpty = true;
		foreach (EquipData ed in m_addedEquips) {
			if(ed != null){
				isEmpty = false;
				break;
			}
		}
		return isEmpty;
	}

	/// <summary>
	/// True when no slot holds null. On a list with no entries the loop never runs and it returns
	/// true, so it depends on Init having filled m_addedEquips with three placeholders; UpdateUI,
	/// ShowFlash and OnButCombine all branch on it.
	/// </summary>
	public bool IsFull()
	{
		foreach (EquipData ed in m_addedEquips) {
			if(ed == null){
				return false;
			}
		}
		return true;
	}
	
	/// <summary>
	/// Creates the top bar widget and attaches a TopbarPanel to the UI root; UpdateTopBar and
	/// OnLeave work on m_topbar, so this must run first, which Init does.
	/// </summary>
	void CreateTopBar()
	{
		m_widget_topbar = WidgetStateTopbar.Create(this, mUIRoot, false);
		m_topbar = TopbarPanel.Attach(this.mUIRoot);
	}
	
	TopbarPanel m_topbar;
	WidgetStateTopbar m_widget_topbar;
	/// <summary>
	/// Change counter passed by reference to GameRuntimeData.CheckValueChanged, so the top bar
	/// refreshes only when runtime data has changed since the last check.
	/// </summary>
	int refCnt;
	
	/// <summary>
	/// Does nothing before CreateTopBar or after OnLeave, when m_topbar is null; otherwise it
	/// redraws the bar only when CheckValueChanged reports a change against refCnt.
	/// </summary>
	public void UpdateTopBar()
	{
		if (m_topbar == null)
		{
			return;
		}
		
		if (GameRuntimeData.CheckValueChanged(ref refCnt))
		{
			m_topbar.UpdateTopbar();
		}	
	}

	/// <summary>
	/// Rows of the equipment or fragment tab. OnEnter creates the list, and each tab reset destroys
	/// every row's buttonObject before clearing it, so rows from two tabs never mix.
	/// </summary>
	public List<EquipData> m_equiplist;
	/// <summary>
	/// Rows of the card scrap tab, handled the same way as m_equiplist.
	/// </summary>
	public List<CardscrapData> m_cardscraplist;
	/// <summary>
	/// The three equipment slots; a null entry is an empty slot. The initializer only sets
	/// capacity, so the list has no entries until Init adds three nulls. Index i pairs with
	/// mbaodiprice[i] and checkmarkbaodi[i].
	/// </summary>
	List<EquipData> m_addedEquips = new List<EquipData>(3);
	/// <summary>
	/// Count of filled entries in m_addedCardscraps; compared with CardscrapNum to gate selecting
	/// and combining.
	/// </summary>
	private int addcardscrapcount;
	
	/// <summary>
	/// Card scrap slots. Only the first CardscrapNum entries are used, and entry k pairs with the
	/// widget m_addedCardscrapObjs[k]. The same CardscrapData can sit in several slots, once per
	/// unit taken from it.
	/// </summary>
	private CardscrapData[] m_addedCardscraps = new CardscrapData[15];
	private List<GameObject> m_addedCardscrapObjs = new List<GameObject>();
	UISprite star_num;

	/// <summary>
	/// Slots needed for a card scrap combine: the N tab sets 15 and the R tab sets 10 before
	/// ResetCardscrapList reads it.
	/// </summary>
	int CardscrapNum;
	/// <summary>
	/// Growth type the card scrap tab lists; ResetCardscrapList keeps only cards whose growth
	/// equals it, and the tab marks compare it with "N".
	/// </summary>
	private string CardscrapType = string.Empty;

	/// <summary>
	/// Pool of catalogue equipment for the preview icon, filled by SetRewardIcons; m_showindex is
	/// the next position ShowFlash shows and wraps back to 0.
	/// </summary>
	List<Card2pb.Equip> m_showlist = new List<Card2pb.Equip>();
	int m_showindex;

	/// <summary>
	/// Toggles ed in the slots. If it is already present, its slot is emptied, its price label set
	/// to "0" and its checkmark cleared. Otherwise it goes into the first empty slot; when none is
	/// empty, the i &gt;= Count-1 test picks the last slot and replaces what was there. The price
	/// label shows quality times 30, so quality 4 shows "120". Null returns at once, which EquipAll
	/// relies on for padding.
	/// </summary>
	public void SetEquip(EquipData ed)
	{
		if (ed == null) {
			return;
		}
		if (m_addedEquips.Contains(ed)) {
			for (int i = 0; i < m_addedEquips.Count; i++) {
				if(m_addedEquips[i] == ed)
				{
					m_addedEquips[i] = null;
					mbaodiprice[i].text = "0";
					checkmarkbaodi[i].SetActive(false);
					break;
				}
			}
		} else {
			for (int i = 0; i < m_addedEquips.Count; i++) {
				if(m_addedEquips[i] == null || i >= m_addedEquips.Count-1)
				{
					m_addedEquips[i] = ed;
					mbaodiprice[i].text = (ed.equip.quality * 30).ToString();
					break;
				}
			}
		}
    }

	/// <summary>
	/// Empties all three slots and resets each slot's price label and checkmark; used before a
	/// rebuild and after a combine.
	/// </summary>
	void ClearEquipMats()
	{
		for (int i = 0; i < m_addedEquips.Count; i++) {
			m_addedEquips[i] = null;
			mbaodiprice[i].text = "0";
			checkmarkbaodi[i].SetActive(false);
		}
	}
	/// <summary>
	/// Rebuilds the equipment tab. Rows of both lists are destroyed first because every tab shares
	/// ui.table_equip. Only items with u_card_id of 0 or less and color 5 or less are listed. A
	/// catalogue miss logs and ends the loop, so later items are dropped. Rows are sorted by the
	/// name from EquipData.GetSortName, which also becomes the GameObject name.
	/// </summary>
	public void ResetEquipList()
	{
		if (m_cardscraplist != null && m_cardscraplist.Count > 0)
		{
			foreach(var i in m_cardscraplist)
			{
				NGUITools.Destroy(i.buttonObject);
			}
		}
		m_cardscraplist.Clear();

		if (m_equiplist != null && m_equiplist.Count > 0)
		{
			foreach(var i in m_equiplist)
			{
				NGUITools.Destroy(i.buttonObject);
			}
		}
		m_equiplist.Clear();

		// With no equipment dictionary the old rows are already gone, so the tab stays empty and
		// the panels are not switched.
		if (GameRuntimeData.GameUserInfo.userEquip == null)
			return;
		
		EquipData tempeqdata = null;
		foreach (var ueq in GameRuntimeData.GameUserInfo.userEquip.Values) {
			
			if (ueq.u_card_id > 0)
			{
				continue;
			}


			Card2pb.Equip q = GameInfoDatabase.equip.equip.Find(x => x.id == ueq.equip_id);
			if(q == null){
				Debug.LogError("can not find equip from user equip id "+ueq.equip_id);
				break;
			}
			if(q.color > 5)
			{
				continue;
			}
			EquipData ed = new EquipData(q,ueq);
			ed.equipname = EquipData.GetSortName(ed,null);
			
			m_equiplist.Add(ed);
		}

		// Sorting before rows are created adds the table children in name order; EquipAll then
		// takes the first three of this order.
		m_equiplist.Sort((x,y) => x.equipname.CompareTo(y.equipname));

		foreach (var eqdata in m_equiplist) {
			UserEquipData uequipdata = eqdata.userequip;
			Card2pb.Equip equip = eqdata.equip;

			// Each row is a clone of ui.widget_equipscrollitem_1 under ui.table_equip.
			// buttonObject keeps it so later resets can destroy it and click handlers can match a
			// clicked icon back to its row.
			var go = NGUITools.AddChild(this.ui.table_equip.gameObject, this.ui.widget_equipscrollitem_1);
			go.SetActive(true);
			eqdata.buttonObject = go;

			go.name = eqdata.equipname;

			equipscrollitem esi = go.GetComponent<equipscrollitem>();

			
			// The icon sits two levels below the row. OnClickItem and OnPressItemCallback go from
			// the icon through parent.parent to find the row, so the prefab's nesting must stay as
			// it is.
			var iconObj = GenericHelper.FindChildByName(esi.btn_bg.gameObject, "gadget_icon", true);
			Icons icon = Icons.Get(iconObj);
			
			if (icon != null)
			{
				RewardInfo rinfo = new RewardInfo(uequipdata);
				icon.Init(rinfo);
				icon.EnableCollider();
			}

			// A click toggles the item into a slot; a press drives the delayed tip.
			GenericHelper.NGUIOnClickSound(iconObj, OnClickItem);
			UIEventListener.Get(iconObj).onPress = OnPressItemCallback;
			
			esi.label_info.text = "";
			
			if (uequipdata.u_card_id > 0)
			{
				var cardinfo = GameRuntimeData.FindUserCard(uequipdata.u_card_id);
				if (cardinfo != null)
				{
					Card2pb.Card card = GameInfoDatabase.FindCard(cardinfo.card_id);
					if (card != null)
					{
						esi.label_info.text = MLString.Text00618;						
					}
				}
			}

			// mark and hint are children of the row; UpdateUI shows the mark for items that sit in
			// a slot.
			eqdata.mark = esi.sprite_mark.gameObject;
			eqdata.DisableMark();

			eqdata.hint = esi.sprite_hint.gameObject;
			eqdata.hint.SetActive(false);
		}
        // One of the four tab checkmarks is on. This tab shows pgo_combine and the slot panel and
        // hides the fragment, one-key and card scrap panels.
        equipmark.gameObject.SetActive(true);
        equippartmark.gameObject.SetActive(false);
		cardscrapmark.gameObject.SetActive(false);
		cardscraprmark.gameObject.SetActive(false);

		ui.pgo_combine_cardscrap.SetActive(false);
		ui.pgo_combine.SetActive(true);
		ui.pgo_combine_fragment.SetActive(false);
		ui.pgo_onekeycombine.SetActive(false);
		ui.pgo_combineslots.SetActive(true);

		if (tempeqdata != null)
		{
			tempeqdata.ShowHint();
		}

		ui.table_equip.Reposition();
	}

	/// <summary>
	/// Rebuilds the fragment tab from userEquipScrap. After sorting, only entries with a positive
	/// count get a row; the others stay in m_equiplist without a buttonObject. A row whose count
	/// reaches its equip's non-zero scrap_num shows a hint, and if any row does, the tab button's
	/// hint turns on too. Clicking a row marks it, fills the combine panel through OnSelectfragment
	/// and moves the guide to the combine button.
	/// </summary>
	public void ResetFragmentList()
	{
		if (m_cardscraplist != null && m_cardscraplist.Count > 0)
		{
			foreach(var i in m_cardscraplist)
			{
				NGUITools.Destroy(i.buttonObject);
			}
		}
		m_cardscraplist.Clear();
		
		if (m_equiplist != null && m_equiplist.Count > 0)
		{
			foreach(var i in m_equiplist)
			{
				NGUITools.Destroy(i.buttonObject);
			}
		}
		m_equiplist.Clear();
		
		if (GameRuntimeData.GameUserInfo.userEquipScrap == null)
		{
			Debug.LogError("userEquipScrap is null");
			return;
		}
		
		foreach (var ues in GameRuntimeData.GameUserInfo.userEquipScrap.Values) {
			Card2pb.Equip q = GameInfoDatabase.equip.equip.Find(x => x.id == ues.equip_id);
			// A missing catalogue entry ends the loop without a log, so later fragments are not
			// listed.
			if (q == null)
			{
				break;
			}
			EquipData edata = new EquipData(q, ues, true);
			edata.equipname = "fragment_"+ues.equip_id;
			m_equiplist.Add(edata);
		}
		
		// Fragments whose equip has scrap_num 0 go last. Next, those with fewer than scrap_num
		// owned go after those that can be combined. Then higher color comes first, then the
		// larger count. Example: counts 12 and 3 against scrap_num 10 put the 12 first, whatever
		// their colors. The comparer calls FindEquip for both sides on every comparison.
		m_equiplist.Sort((x,y) => 
		{
			var x_equip = GameInfoDatabase.FindEquip(x.userequipscrap.equip_id);
			var y_equip = GameInfoDatabase.FindEquip(y.userequipscrap.equip_id);
			if (x_equip.scrap_num == 0 && y_equip.scrap_num > 0)
			{
				return 1;
			}
			if (y_equip.scrap_num == 0 && x_equip.scrap_num > 0)
			{
				return -1;
			}
			if (x_equip.scrap_num > x.userequipscrap.number && y_equip.scrap_num <= y.userequipscrap.number)
			{
				return 1;
			}
			if (y_equip.scrap_num > y.userequipscrap.number && x_equip.scrap_num <= x.userequipscrap.number)
			{
				return -1;
			}
			if (x_equip.color != y_equip.color)
			{
				return y_equip.color.CompareTo(x_equip.color);
			}
			return y.userequipscrap.number.CompareTo(x.userequipscrap.number);
		});

		// True only while the guide is on the fragment click-combine step; the row for the one
		// equip id checked below then becomes the guide's selection target.
		bool isequipscraprecommand = GuideManager.Share.GetCurrentGuide() == GuideType.Guide_EquipScrapCombine_ClickCombine ? true : false;
		bool hashint = false;
		
		for (int i = 0; i < m_equiplist.Count; i ++) {
			Card2pb.UserEquipScrap uequip_s = m_equiplist[i].userequipscrap;
			Card2pb.Equip equip = m_equiplist[i].equip;
			
			if (uequip_s.number <= 0)
			{
				continue;
			}
			
			var go = NGUITools.AddChild(this.ui.table_equip.gameObject, this.ui.widget_equipscrollitem_1);
			go.SetActive(true);
			m_equiplist[i].buttonObject = go;
			
			go.name = m_equiplist[i].equipname;
			
			equipscrollitem esi = go.GetComponent<equipscrollitem>();


			var iconObj = GenericHelper.FindChildByName(esi.btn_bg.gameObject, "gadget_icon", true);
			Icons icon = Icons.Get(iconObj);
			
			if (icon != null)
			{
				RewardInfo rinfo = new RewardInfo(uequip_s);
				rinfo.ObjectNum = uequip_s.number;
				icon.Init(rinfo);
				icon.EnableCollider();
				icon.ShowObjectNum();

				// Same test as OnHintChange: enough fragments owned and a non-zero requirement.
				if (uequip_s.number >= equip.scrap_num && equip.scrap_num != 0)
				{
					icon.ShowHint();
					hint_change(iconObj, true);
					hashint = true;
				}
			}

			// The closure captures this row's iconObj and uequip_s, so each row reports its own
			// fragment.
			GenericHelper.NGUIOnClickSound(iconObj, (_) => {
				OnFragmentBgSelect(iconObj);
				OnSelectfragment(uequip_s);

				GuideManager.Share.InitData(this.ui.btn_fragmentcombine.transform, GuideType.Guide_EquipScrapCombine_Combine);
			});


			// OnPress shows a tip after a 0.5 second hold, read from the Icons on the pressed
			// object.
			UIEventListener.Get(iconObj).onPress = OnPress;

			esi.label_info.text = "";

			m_equiplist[i].mark = esi.sprite_mark.gameObject;
			m_equiplist[i].DisableMark();
			
			m_equiplist[i].hint = esi.sprite_hint.gameObject;
			m_equiplist[i].hint.SetActive(false);

			if(isequipscraprecommand && uequip_s.equip_id == 40705L)
			{
				GuideManager.Share.InitData(iconObj.transform, GuideType.Guide_EquipScrapCombine_Select);
			}
		}

		if (hashint) {
			hint_change(ui.btn_select_fragment.gameObject, true);
		} else {
			hint_change(ui.btn_select_fragment.gameObject, false);
		}

		// This tab shows pgo_combine_fragment and the one-key button and hides the slot panel.
		// ResetPosition returns the scroll view to its start after the rows change.
		equipmark.gameObject.SetActive(false);
        equippartmark.gameObject.SetActive(true);
		cardscrapmark.gameObject.SetActive(false);
		cardscraprmark.gameObject.SetActive(false);

		ui.pgo_combine_cardscrap.SetActive(false);
		ui.pgo_combine.SetActive(false);
		ui.pgo_combine_fragment.SetActive(true);
		ui.pgo_onekeycombine.SetActive(true);
		ui.pgo_combineslots.SetActive(false);

		ui.table_equip.Reposition();
		ui.scrollview_equip.ResetPosition();
	}

	/// <summary>
	/// With a fragment, stores it in equip_part for FragmentCombine and fills the side panel: the
	/// fragment icon, the icon and name of the equip it makes, and a consume text built from the
	/// count owned and scrap_num. With null, it clears equip_part, shows label_noselect and hides
	/// both panels; OnBtnFragmentSelect calls it this way before rebuilding.
	/// </summary>
	void OnSelectfragment(Card2pb.UserEquipScrap ues)
	{
		if (ues != null)
		{
			equip_part = ues;
			
			this.ui.widget_fragment_combine.gameObject.SetActive(true);

			Icons icon_part = Icons.Get(this.ui.widget_fragment_combine.gameObject);

			if (icon_part != null)
			{
				RewardInfo rinfo = new RewardInfo(ues);
				icon_part.Init(rinfo);
				icon_part.EnableCollider();
			}
			UIEventListener.Get(this.ui.widget_fragment_combine.gameObject).onPress = OnPress;

			this.ui.label_noselect.enabled = false;
			
			this.ui.widget_combine_info.gameObject.SetActive(true);

			var iconObj = GenericHelper.FindChildByName(this.ui.widget_combine_info.gameObject, "equip_combine_icon", true);
			
			Icons icon = Icons.Get(iconObj);

			if (icon != null)
			{
				Card2pb.Equip equip = GameInfoDatabase.FindEquip(ues.equip_id);
				RewardInfo rinfo = new RewardInfo(equip);
				icon.Init(rinfo);
				icon.EnableCollider();
			}
			UIEventListener.Get(iconObj).onPress = OnPress;


			UILabel Label_equipname = GenericHelper.FindChildWidgetByName<UILabel>(this.ui.widget_combine_info.gameObject, "Label_equipname", true);
			UILabel Label_fragment_consume = GenericHelper.FindChildWidgetByName<UILabel>(this.ui.widget_combine_info.gameObject, "Label_fragment_consume", true);

			Card2pb.Equip equipdata = GameInfoDatabase.FindEquip(ues.equip_id);
			Label_equipname.text = equipdata.name();
			Label_fragment_consume.text = string.Format(MLString.FragmentCombineConsume,ues.number,equipdata.scrap_num);
		}
		else
		{
			if (equip_part != null)
			{
				equip_part = null;
			}
			
			this.ui.label_noselect.enabled = true;
			this.ui.widget_fragment_combine.gameObject.SetActive(false);
			this.ui.widget_combine_info.gameObject.SetActive(false);
		}
	}
	
	/// <summary>
	/// Turns on only the mark of the row whose buttonObject is the clicked icon's grandparent and
	/// turns every other mark off, so one fragment row is marked at a time. Entries without a mark,
	/// which never got a row, are skipped.
	/// </summary>
	void OnFragmentBgSelect(GameObject go)
	{
		foreach (var i in m_equiplist)
		{
			if (i.mark == null)
			{
				continue;
			}

			if (i.buttonObject == go.transform.parent.parent.gameObject)
			{
				i.mark.gameObject.SetActive(true);
				continue;
			}
			i.mark.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Sets the type and slot count before ResetCardscrapList, which reads both, then sets the
	/// texts and starts the counter at "0/15".
	/// </summary>
	void OnBtnCardscrapSelect(GameObject go)
	{
		CardscrapType = "N";
		CardscrapNum = 15;

		muiscrollview.ResetPosition();

		ResetCardscrapList();

		ui.mltext_zhuangbeihecheng.text = MLString.CardscrapCombineTip1;
		ui.mltext_zhuangbeiliebiao.text = MLString.CardscrapCombineList;

		ui.label_cardscrapcount.text = "0/" + CardscrapNum.ToString();
	}

	/// <summary>
	/// Same as the N tab but for growth "R" with 10 slots, so the counter starts at "0/10".
	/// </summary>
	void OnBtnCardscrapRSelect(GameObject go)
	{
		CardscrapType = "R";
		CardscrapNum = 10;

		muiscrollview.ResetPosition();
		ResetCardscrapList();
		ui.mltext_zhuangbeihecheng.text = MLString.CardscrapCombineTip2;
		ui.mltext_zhuangbeiliebiao.text = MLString.CardscrapCombineList;
		ui.label_cardscrapcount.text = "0/" + CardscrapNum.ToString();
	}

	/// <summary>
	/// Rebuilds the card scrap tab. It destroys both lists' rows and empties the first CardscrapNum
	/// slots. It shows those slot widgets with their add sprite, hides the rest up to 15 and resets
	/// every slot's TweenAlpha. Then it lists the user's card scraps whose card growth matches
	/// CardscrapType. It reads m_addedCardscrapObjs by index up to 15, so Init must have filled
	/// that list first.
	/// </summary>
	private void ResetCardscrapList()
	{
		if (m_equiplist != null && m_equiplist.Count > 0)
		{
			foreach(var i in m_equiplist)
			{
				NGUITools.Destroy(i.buttonObject);
			}
		}
		m_equiplist.Clear();

		if (m_cardscraplist != null && m_cardscraplist.Count > 0)
		{
			foreach(var i in m_cardscraplist)
			{
				NGUITools.Destroy(i.buttonObject);
			}
		}
		m_cardscraplist.Clear();

		// The count is reset together with the slot array; otherwise the counter and the guard in
		// OnCardscrapBgSelect would not match the empty slots shown.
		addcardscrapcount = 0;

		for (int i = 0; i < CardscrapNum; i++)
		{
			m_addedCardscraps[i] = null;
		}

		for (int i = 0; i < CardscrapNum; i++)
		{
			GameObject go = m_addedCardscrapObjs[i];
			go.SetActive(true);

			UITexture icon = GenericHelper.FindChildWidgetByName<UITexture>(go, "icon", true);
			UISprite sprite = GenericHelper.FindChildWidgetByName<UISprite>(go, "SpriteAdd", true);

			icon.gameObject.SetActive(false);
			sprite.gameObject.SetActive(true);
		}

		// With 10 slots, widgets 10 to 14 are hidden here.
		for (int i = CardscrapNum; i < 15; i++)
		{
			m_addedCardscrapObjs[i].SetActive(false);
		}

		// All 15 are reset so that a tween left partway under one type does not carry its alpha
		// into the other.
		for (int i = 0; i < 15; i++)
		{
			GameObject go = m_addedCardscrapObjs[i];
			UISprite sprite = GenericHelper.FindChildWidgetByName<UISprite>(go, "SpriteAdd", true);
			TweenAlpha ta = sprite.GetComponent<TweenAlpha>();
			ta.tweenFactor = 0f;
		}

		if (GameRuntimeData.GameUserInfo.userCardScrap == null)
		{
			Debug.LogError("userCardScrap is null");
			return;
		}

		foreach (var ucs in GameRuntimeData.GameUserInfo.userCardScrap.Values) {
			
			Card2pb.Card card = GameInfoDatabase.FindCard(ucs.card_id);
			if(card.growth != CardscrapType){
				continue;
			}
			
			CardscrapData cdata = new CardscrapData();
			cdata.usercardscrap = ucs;
			cdata.card = card;
			cdata.Cardscrapname = "cardscrap_"+ucs.id;
			
			m_cardscraplist.Add(cdata);
		}

		// Higher grade first, then higher card_id first within the same grade.
		m_cardscraplist.Sort((x,y) => 
		 {
			if (x.card.grade != y.card.grade)
			{
				return y.card.grade.CompareTo(x.card.grade);
			}
			return y.usercardscrap.card_id.CompareTo(x.usercardscrap.card_id);
		});

		for (int i = 0; i < m_cardscraplist.Count; i ++) {
			Card2pb.UserCardScrap cs = m_cardscraplist[i].usercardscrap;
			
			if (cs.number <= 0)
			{
				continue;
			}
			
			var go = NGUITools.AddChild(this.ui.table_equip.gameObject, this.ui.widget_equipscrollitem_1);
			go.SetActive(true);
			m_cardscraplist[i].buttonObject = go;
			// number is a working copy of the owned count: filling a slot lowers it and emptying
			// one raises it, while usercardscrap.number keeps the server value.
			m_cardscraplist[i].number = cs.number;

			go.name = m_cardscraplist[i].Cardscrapname;
			
			equipscrollitem esi = go.GetComponent<equipscrollitem>();

			var iconObj = GenericHelper.FindChildByName(esi.btn_bg.gameObject, "gadget_icon", true);
			Icons icon = Icons.Get(iconObj);

			m_cardscraplist[i].icon = icon;

			if (icon != null)
			{
				RewardInfo rinfo = new RewardInfo(cs);
				rinfo.ObjectNum = cs.number;
				icon.Init(rinfo);
				icon.EnableCollider();
				icon.ShowObjectNum();
			}

			// A click moves one unit from this row into the next empty slot.
			GenericHelper.NGUIOnClickSound(iconObj, (_) => {
				OnCardscrapBgSelect(iconObj);
			});

			esi.label_info.text = "";

			m_cardscraplist[i].mark = esi.sprite_mark.gameObject;
			m_cardscraplist[i].DisableMark();
			
			m_cardscraplist[i].hint = esi.sprite_hint.gameObject;
			m_cardscraplist[i].hint.SetActive(false);
		}
		
		equipmark.gameObject.SetActive(false);
		equippartmark.gameObject.SetActive(false);
		// cardscrapmark belongs to the N tab button and cardscraprmark to the R tab button.
		if (CardscrapType == "N") {
			cardscrapmark.gameObject.SetActive (true);
			cardscraprmark.gameObject.SetActive (false);
		} else {
			cardscrapmark.gameObject.SetActive (false);
			cardscraprmark.gameObject.SetActive (true);
		}

		ui.pgo_combine_cardscrap.SetActive(true);
		ui.pgo_combine.SetActive(false);
		ui.pgo_combine_fragment.SetActive(false);
		ui.pgo_onekeycombine.SetActive(false);
		ui.pgo_combineslots.SetActive(false);
		ui.table_equip.Reposition();

        // Shows the user's fpoint in the combine-times text; OnBtnCardscrapCombine refuses when
        // fpoint is 0.
        ui.label_todaylefttime.text = string.Format(MLString.combinecardscrapcombinelefttime, GameRuntimeData.userinfo.fpoint);
	}

	/// <summary>
	/// Moves one unit of the clicked row into the first empty slot. It returns at once when all
	/// CardscrapNum slots are full, and a row with 0 remaining is skipped. Example with 15 slots
	/// and a row of 3: three clicks fill slots 0 to 2, drop its count to 0 and show "3/15"; a
	/// fourth click does nothing.
	/// </summary>
	void OnCardscrapBgSelect(GameObject go)
	{
		if (addcardscrapcount >= CardscrapNum)
			return;

		foreach (var i in m_cardscraplist)
		{
			if (i.buttonObject == go.transform.parent.parent.gameObject)
			{
				if (i.number == 0)
				{
					continue;
				}
				
				// Lowers the shown count and marks the row, then fills the slot with the scrap
				// image named by RewardInfo.ImageName.
				i.number--;
				
				i.mark.gameObject.SetActive(true);
				
				if (i.icon != null)
				{
					i.icon.setObjectNum(i.number);
				}
				
				for (int k = 0; k < CardscrapNum; k++) {
					if (m_addedCardscraps[k] == null)
					{
						m_addedCardscraps[k] = i;
						addcardscrapcount++;

						GameObject tempgo = m_addedCardscrapObjs[k];
						UITexture icon = GenericHelper.FindChildWidgetByName<UITexture>(tempgo, "icon", true);
						UISprite sprite = GenericHelper.FindChildWidgetByName<UISprite>(tempgo, "SpriteAdd", true);
						
						RewardInfo rinfo = new RewardInfo(i.usercardscrap);
						icon.mainTexture = ResManager.LoadTexture(rinfo.ImageName);
						icon.gameObject.SetActive(true);
						sprite.gameObject.SetActive(false);
						
						break;
					}
				}
				
				ui.label_cardscrapcount.text = addcardscrapcount.ToString() + "/" + CardscrapNum.ToString();
				break;
			}
		}
	}

	/// <summary>
	/// Returns one unit from a clicked slot widget to its row. A slot whose icon is hidden is empty
	/// and is ignored. The row's count rises by one, and once it equals the owned count the row's
	/// mark turns off, since none of it is left in a slot.
	/// </summary>
	private void OnAddedCardscrap(GameObject go)
	{
		for (int i = 0; i < CardscrapNum; i++)
		{
			if (m_addedCardscrapObjs[i] == go)
			{
				GameObject tempgo = m_addedCardscrapObjs[i];
				UITexture icon = GenericHelper.FindChildWidgetByName<UITexture>(tempgo, "icon", true);
				if (!icon.gameObject.activeSelf)
				{
					break;
				}
				UISprite sprite = GenericHelper.FindChildWidgetByName<UISprite>(tempgo, "SpriteAdd", true);
				
				icon.gameObject.SetActive(false);
				sprite.gameObject.SetActive(true);

				m_addedCardscraps[i].number++;
				if (m_addedCardscraps[i].number == m_addedCardscraps[i].usercardscrap.number)
				{
					m_addedCardscraps[i].mark.gameObject.SetActive(false);
				}
				
				if (m_addedCardscraps[i].icon != null)
				{
					m_addedCardscraps[i].icon.setObjectNum(m_addedCardscraps[i].number);
				}
				
				m_addedCardscraps[i] = null;
				addcardscrapcount--;
				
				ui.label_cardscrapcount.text = addcardscrapcount.ToString() + "/" + CardscrapNum.ToString();
				break;
			}
		}
	}

	/// <summary>
	/// Refuses when fpoint is 0 or when fewer than CardscrapNum slots are filled. Otherwise it
	/// opens a confirm dialog whose first button does nothing and whose second runs
	/// CombineCardscrap.
	/// </summary>
	private void OnBtnCardscrapCombine(GameObject go)
	{
        if (GameRuntimeData.userinfo.fpoint == 0)
        {
            FloatTextBox.Create(MLString.combinecardscrapcombinenotimes);
            return;
        }
		if (addcardscrapcount < CardscrapNum) {
			FloatTextBox.Create (MLString.NoEnoughCardscrapForCombine);
			return;
		}

        TopbarPanel.PopupDialog(string.Empty, MLString.asktocardscrapcombine, MLString.Text_QuXiao, MLString.Text_QueDing, () =>
        {
        }, () =>
        {
            CombineCardscrap();
        }, null);
	}

    /// <summary>
    /// Builds one SynthesisEquip per slot, with the scrap's card_id cast to int as ueid. It reads
    /// every slot up to CardscrapNum, which relies on the full check in OnBtnCardscrapCombine. A
    /// response with no reward shows a warning and rebuilds at once; otherwise the result coroutine
    /// runs.
    /// </summary>
    private void CombineCardscrap()
    {
        Card2pb.EquipSynthesisRequest request = new Card2pb.EquipSynthesisRequest();
        request.equip_array = new List<Card2pb.SynthesisEquip>();
        
        for (int i = 0; i < CardscrapNum; i++)
        {
            Card2pb.SynthesisEquip se = new Card2pb.SynthesisEquip();
            se.ueid = (int)m_addedCardscraps[i].usercardscrap.card_id;
            request.equip_array.Add(se);
        }
        
        WWWRequestHelper.SendRequest2<Card2pb.EquipSynthesisRequest, Card2pb.EquipSynthesisResponse>(WWWURL.cardScrapSynthesis, request, (response) =>
            {
                if (response != null)
                {
                    if (response.reward == null)
                    {
                        WarningBoxData wdata = new WarningBoxData();
                        wdata.body = MLString.Text_WDDHCTJH;
                        TStateWarningBox.Create(wdata, (i) =>
                            {
                                closePopUpCallBack();
                            });
                        UpdateTopBar();
                        ResetCardscrapList();
                        UpdateUI();
                        return;
                    }
                    UpdateTopBar();
                    StartCoroutine(ShowCardscrapCombineResultDelay(response));
                }
                else
                {
                    Debug.LogError("response is null");
                }
            });
    }
	
	/// <summary>
	/// Plays the combine effect and waits 2.5 seconds, then opens the result widget, whose close
	/// rebuilds the card scrap tab. The effect is hidden one second later, whether or not the
	/// widget is still open.
	/// </summary>
	public IEnumerator ShowCardscrapCombineResultDelay(Card2pb.EquipSynthesisResponse response)
	{
		this.ui.pgo_fx_ui_equip_combine.SetActive(true);
		
		ParticleSystem[] ps = this.ui.pgo_fx_ui_equip_combine.GetComponentsInChildren<ParticleSystem>();
		GenericHelper.PlayParticles(ps, true);
		
		yield return new WaitForSeconds(2.5f);
		
		WidgetState.CreateWidget<WidgetEquipCombineOk>(this, StateManager.share.ngui_2d_root, response, (i) =>
		                                                  {
            ResetCardscrapList();
			UpdateUI();
		});

		yield return new WaitForSeconds(1f);
		this.ui.pgo_fx_ui_equip_combine.SetActive(false);
	}

	#region too complex

	/// <summary>
	/// Finds the row through the icon's grandparent, toggles it with SetEquip and redraws through
	/// OnSelectEquip. A click that matches no row passes null, which SetEquip ignores.
	/// </summary>
	void OnClickItem(GameObject go)
	{
		EquipData equip = this.m_equiplist.Find(x => x.buttonObject == go.transform.parent.parent.gameObject);
		SetEquip(equip);
		OnSelectEquip(equip);
	}

	/// <summary>
	/// Shows or hides a child named sprite_hint under obj; showing it also attaches the "talk_new"
	/// animation. If obj has no such child, nothing happens.
	/// </summary>
	public static void hint_change(GameObject obj,bool allow = false)
	{
		UISprite hint = GenericHelper.FindChildWidgetByName<UISprite>(obj, "sprite_hint", true);
		if (hint != null)
		{
            if (allow)
            {
                hint.gameObject.SetActive(true);

                AnimatedSprite.Attach(hint.gameObject, "talk_new");
            }
			else
			{
				hint.gameObject.SetActive(false);
			}
		}
	}
	
	/// <summary>
	/// Turns the hint on obj on when any owned fragment has reached its non-zero scrap_num, and off
	/// otherwise; the loop stops at the first match.
	/// </summary>
	public static void OnHintChange(GameObject go)
	{
		foreach (var i in GameRuntimeData.GameUserInfo.userEquipScrap.Values)
		{
			Card2pb.Equip equip = GameInfoDatabase.FindEquip(i.equip_id);
			if (i.number >= equip.scrap_num && equip.scrap_num != 0)
			{
				hint_change(go, true);
				return;
			}
		}
		hint_change(go, false);
	}

	/// <summary>
	/// Long press on an equipment row; the row is found the same way as in OnClickItem.
	/// </summary>
	void OnPressItemCallback(GameObject go, bool isPressed)
	{
		EquipData equip = this.m_equiplist.Find(x => x.buttonObject == go.transform.parent.parent.gameObject);
		OnEquipTip(equip, isPressed);
	}

	#endregion

	/// <summary>
	/// Per-slot price labels and checkmark objects, filled by Init in slot order 0 to 2.
	/// </summary>
	List<UILabel> mbaodiprice = new List<UILabel>();
	List<GameObject> checkmarkbaodi = new List<GameObject>();

	/// <summary>
	/// The lists must exist before Init and the tab resets run. The first tab is chosen in this
	/// order: the fragment guide step, the one-add guide step, the ToFragment flag, then the
	/// equipment tab. ToFragment is cleared when used, so it affects one entry only.
	/// </summary>
	public override void OnEnter ()
	{
		m_equiplist = new List<EquipData>();
		m_cardscraplist = new List<CardscrapData>();

		CreateUI();
		Init();

		if(GuideManager.Share.IsCurrentGuide(GuideType.Guide_EquipScrapCombine_ClickCombine))
		{
			OnBtnFragmentSelect(null);
		}else if(GuideManager.Share.IsCurrentGuide(GuideType.Guide_equipcompose_OneAdd))
		{
			OnBtnEquipSelect(null);
		}else if(ToFragment)
		{
			ToFragment = false;
			OnBtnFragmentSelect(null);
		}else
		{
			OnBtnEquipSelect(null);
		}
	}

	/// <summary>
	/// Runs at the end of each UpdateUI. If the guide attaches to the add-all button, the equipment
	/// tab is reopened through OnBtnEquipSelect; otherwise it tries the compose button. The value
	/// InitData returns decides which step applies.
	/// </summary>
	void guide()
	{
		GameObject goj = GameObject.Find("scrollview_equip");
		if(goj != null)
		{

		}

		if(GuideManager.Share.InitData(ui.but_addall.transform, GuideType.Guide_equipcompose_OneAdd))
		{
			OnBtnEquipSelect(null);
			return ;
		}
		if(GuideManager.Share.InitData(ui.but_upgradestar.transform, GuideType.Guide_equipcompose_compose))
		{
			return ;
		}

	}
	
	/// <summary>
	/// Clears ui and destroys the tip and top bar this state made, then asks ResManager to clear
	/// up. After this, a callback that reads ui would find it null.
	/// </summary>
	public override void OnLeave ()
	{
		base.OnLeave ();
		ui = null;

		if (mEquipTip != null)
		{
			GameObject.Destroy(mEquipTip.gameObject);
			mEquipTip = null;
		}

		if (m_topbar != null)
		{
			m_topbar.DestroyMe();
			m_topbar = null;
		}

		ResManager.ClearUp();
	}

	private float flash_timer;

	/// <summary>
	/// Every 0.1 seconds the preview icon moves on through ShowFlash. tip_timer counts down only
	/// while show_tip is set.
	/// </summary>
	public override void OnUpdate ()
	{
		flash_timer -= Time.deltaTime;
		if (flash_timer < 0) {
			flash_timer = 0.1f;
			ShowFlash (ui.widget_equipitem_get.transform);
		}

		if (show_tip)
		{
			tip_timer -= Time.deltaTime;
		}
	}

	UIScrollView muiscrollview;
	
	/// <summary>
	/// Set from outside so that the next OnEnter opens the fragment tab; OnEnter clears it.
	/// </summary>
	public static bool ToFragment = false;

	/// <summary>
	/// Must run after CreateUI, since every lookup goes through ui. It resets the three slots and
	/// finds the three toggle_baodi groups under pgo_combine, storing their checkmarks and price
	/// labels in slot order. It also binds the buttons and collects the 15 card scrap slot widgets.
	/// The card scrap combine button is bound only when CardScrapUnlock returns true.
	/// </summary>
	private void Init()
	{
		m_addedEquips = new List<EquipData>();
		for (int i = 0; i < 3; i++) {
			m_addedEquips.Add(null);
		}

		CreateTopBar();

		checkmarkbaodi = new List<GameObject>();
		mbaodiprice = new List<UILabel>();

		// Group i+1 pairs with slot i; SetEquip, ClearEquipMats and OnButCombine index mbaodiprice
		// and checkmarkbaodi by slot.
		GameObject toggle_baodi_1 = GenericHelper.FindChildByName(ui.pgo_combine, "toggle_baodi_1", true);
		GameObject toggle_baodi_2 = GenericHelper.FindChildByName(ui.pgo_combine, "toggle_baodi_2", true);
		GameObject toggle_baodi_3 = GenericHelper.FindChildByName(ui.pgo_combine, "toggle_baodi_3", true);

		GameObject obj_checkmark1 = GenericHelper.FindChildByName(toggle_baodi_1, "Checkmark", true);
		checkmarkbaodi.Add(obj_checkmark1);

		GameObject obj_checkmark2 = GenericHelper.FindChildByName(toggle_baodi_2, "Checkmark", true);
		checkmarkbaodi.Add(obj_checkmark2);

		GameObject obj_checkmark3 = GenericHelper.FindChildByName(toggle_baodi_3, "Checkmark", true);
		checkmarkbaodi.Add(obj_checkmark3);
        
        UILabel mltext_baodi_1 = GenericHelper.FindChildWidgetByName<UILabel>(toggle_baodi_1, "mltext_baodi_1", true);
        UILabel mltext_baodi_2 = GenericHelper.FindChildWidgetByName<UILabel>(toggle_baodi_2, "mltext_baodi_2", true);
        UILabel mltext_baodi_3 = GenericHelper.FindChildWidgetByName<UILabel>(toggle_baodi_3, "mltext_baodi_3", true);

        mltext_baodi_1.text = edStr.Inst.GetStr("ui_panel_equip_combine_mltext_baodi_1");
        mltext_baodi_2.text = edStr.Inst.GetStr("ui_panel_equip_combine_mltext_baodi_2");
		mltext_baodi_3.text = edStr.Inst.GetStr ("ui_panel_equip_combine_mltext_baodi_3");
				
		checkmarkbaodi[0].gameObject.SetActive(false);
		checkmarkbaodi[1].gameObject.SetActive(false);
		checkmarkbaodi[2].gameObject.SetActive(false);

		UILabel Label_price_baodi_1 = GenericHelper.FindChildWidgetByName<UILabel>(toggle_baodi_1, "label_price", true);
		mbaodiprice.Add(Label_price_baodi_1);
		
		UILabel Label_price_baodi_2 = GenericHelper.FindChildWidgetByName<UILabel>(toggle_baodi_2, "label_price", true);
		mbaodiprice.Add(Label_price_baodi_2);
		
		UILabel Label_price_baodi_3 = GenericHelper.FindChildWidgetByName<UILabel>(toggle_baodi_3, "label_price", true);
		mbaodiprice.Add(Label_price_baodi_3);
		
		mbaodiprice[0].text = "0";
		mbaodiprice[1].text = "0";
		mbaodiprice[2].text = "0";

		GenericHelper.NGUIOnClickSound(toggle_baodi_1, OnToggleBaodi1);
		GenericHelper.NGUIOnClickSound(toggle_baodi_2, OnToggleBaodi2);
		GenericHelper.NGUIOnClickSound(toggle_baodi_3, OnToggleBaodi3);

		// Each tab button has a child named "checkmark"; the tab resets switch these on and off.
		equipmark = GenericHelper.FindChildByName(ui.btn_select_equip.gameObject, "checkmark", true);
		equippartmark = GenericHelper.FindChildByName(ui.btn_select_fragment.gameObject, "checkmark", true);
		cardscrapmark = GenericHelper.FindChildByName(ui.btn_select_cardscrap.gameObject, "checkmark", true);
		cardscraprmark = GenericHelper.FindChildByName(ui.btn_select_cardscrapr.gameObject, "checkmark", true);


		GameObject scrollviewObj = GenericHelper.FindChildByName(ui.gameObject, "scrollview_equip", true);
		muiscrollview = scrollviewObj.GetComponent<UIScrollView>();
		

		GenericHelper.NGUIOnClickSound(ui.btn_select_equip.gameObject, OnBtnEquipSelect);

		GenericHelper.NGUIOnClickSound(ui.btn_select_fragment.gameObject, OnBtnFragmentSelect);

		GenericHelper.NGUIOnClickSound(ui.btn_select_cardscrap.gameObject, OnBtnCardscrapSelect);
		GenericHelper.NGUIOnClickSound(ui.btn_select_cardscrapr.gameObject, OnBtnCardscrapRSelect);

		// For the two third-party types checked here, the fragment tab button is hidden.
		if (Config.Get().ThirdParty == ThirdPartyType.OneNine || Config.Get().ThirdParty == ThirdPartyType.MiYu)
		{
			ui.btn_select_fragment.gameObject.SetActive(false);
		} else {
			ui.btn_select_fragment.gameObject.SetActive(true);
		}

		GenericHelper.NGUIOnClickSound(ui.btn_fragmentcombine.gameObject, OnBtnFragmentCombine);
		GenericHelper.NGUIOnClickSound(ui.btn_onekeycombine.gameObject, OnBtnFragmentOnekey);
		
		GenericHelper.NGUIOnClickSound(ui.but_upgradestar.gameObject, OnButCombine);

        GenericHelper.NGUIOnClick(ui.widget_equipitem_1, OnRemoveEquipMat);
        GenericHelper.NGUIOnClick(ui.widget_equipitem_2, OnRemoveEquipMat);
        GenericHelper.NGUIOnClick(ui.widget_equipitem_3, OnRemoveEquipMat);
		GenericHelper.NGUIOnClick (ui.btn_help.gameObject, OnShowHelp);
        GenericHelper.NGUIOnClick(ui.btn_back.gameObject, OnBtnBack);
		GenericHelper.NGUIOnClickSound(ui.but_onekeyupgradestar.gameObject, OnBtnOneKeyCombine);
		GenericHelper.NGUIOnClick (ui.but_addall.gameObject, EquipAll);

		OnHintChange(ui.btn_select_fragment.gameObject);

        // This only shows the lock sprite; OnBtnFragmentSelect makes its own unlock check.
        if (!UnlockHelper.EquipEquipScrapUnlock())
        {
            this.ui.sprite_lock.gameObject.SetActive(true);
        }

		ui.label_title_onekey.text = MLString.TextOnKEYcOMBINE;
		ui.label_noselect.text = MLString.FragmentCombineNoSelect;
		ui.mltext_zhuangbeihecheng.text = MLString.EquipCombineTip;
		ui.mltext_zhuangbeiliebiao.text = MLString.EquipCombineList;

        if (!UnlockHelper.CardScrapUnlock())
        {
            this.ui.sprite_lock_cardscrap.gameObject.SetActive(true);
        }
        else
        {
            this.ui.sprite_lock_cardscrap.gameObject.SetActive(false);

            GenericHelper.NGUIOnClickSound(ui.but_cardscrap_combine.gameObject, OnBtnCardscrapCombine);
        }

		// Cleared before filling so that a second Init does not push the count past 15. Widgets
		// widget_cardscrap_1 to _15 are stored at indexes 0 to 14.
		m_addedCardscrapObjs.Clear();

		for (int i = 1; i <= 15; i++)
		{
			GameObject go = GenericHelper.FindChildByName(this.ui.gameObject, "widget_cardscrap_"+i.ToString(), true);
			m_addedCardscrapObjs.Add(go);
			GenericHelper.NGUIOnClickSound(go, OnAddedCardscrap);
		}
		ui.mltext_cardscrapcombine.text = MLString.cardscrapcombine;
    }

    private void OnShowRate(GameObject go)
    {
        Application.OpenURL("https://cafe.example/board/20");
    }

	/// <summary>
	/// Flips the first slot's checkmark; OnButCombine and RequestCombine read its activeSelf. The
	/// next two handlers do the same for slots 2 and 3.
	/// </summary>
	private void OnToggleBaodi1(GameObject go)
	{
		if (checkmarkbaodi[0].activeSelf) {
			checkmarkbaodi[0].SetActive(false);
		} else {
			checkmarkbaodi[0].SetActive(true);
		}
	}
	
	private void OnToggleBaodi2(GameObject go)
	{
		if (checkmarkbaodi[1].activeSelf) {
			checkmarkbaodi[1].SetActive(false);
		} else {
			checkmarkbaodi[1].SetActive(true);
		}
	}
	
	private void OnToggleBaodi3(GameObject go)
	{
		if (checkmarkbaodi[2].activeSelf) {
			checkmarkbaodi[2].SetActive(false);
		} else {
			checkmarkbaodi[2].SetActive(true);
		}
	}

    /// <summary>
    /// Clears the slots, copies m_equiplist and pads it with nulls to at least three entries, then
    /// passes the first three to SetEquip, so each fills the next empty slot. With two items
    /// listed, slots 0 and 1 are filled and the null leaves slot 2 empty. Since the slots were just
    /// cleared, SetEquip never removes anything here.
    /// </summary>
    private void EquipAll(GameObject go)
    {
		EquipAllData.Clear ();
		ClearEquipMats ();

		foreach (var i in m_equiplist) {
			EquipAllData.Add(i);
		}

		for (int i = 0; i < m_addedEquips.Count; i ++) {
			if(i >= EquipAllData.Count)
			{
				EquipAllData.Add(null);
			}
			SetEquip (EquipAllData[i]);
		}
		UpdateUI();
    }

	private void ClearEquipIcon()
	{
		m_addedEquips.Clear();
	}

	/// <summary>
	/// Redraws the equipment tab. Marks are cleared on all rows and then shown for slotted items.
	/// The preview pool and the three slot icons are refreshed, and the price comes from
	/// EquipData.CombinePrice. When all slots are full, the title shows the chance and the
	/// resulting color: the base is the highest quality present, and the chance is the number of
	/// slots sharing it divided by three. Ends by running guide().
	/// </summary>
	public void UpdateUI()
	{
		foreach (var i in m_equiplist)
		{
			i.DisableMark();
		}

		foreach (EquipData i in m_addedEquips)
		{
			if (i != null)
				i.ShowMark();
		}

		SetRewardIcons();

		SetEquipIcon(ui.widget_equipitem_1.transform, m_addedEquips[0]);
		SetEquipIcon(ui.widget_equipitem_2.transform, m_addedEquips[1]);
		SetEquipIcon(ui.widget_equipitem_3.transform, m_addedEquips[2]);

        ui.label_money.text = EquipData.CombinePrice(m_addedEquips).ToString();

		if (!IsFull()) {
			ui.label_title.text = MLString.Text00659;
		} else {
			// Example: qualities 3, 3 and 2 give base 3 and max 2, so percent is 0.666, shown as
			// 66, with the color for quality 4. A base of 10 or more is capped at 11.
			float max = 0;
			EquipData baseequip = null;
			foreach (EquipData i in m_addedEquips) {
				if(baseequip == null || baseequip.equip.quality < i.equip.quality)
				{
					baseequip = i;
				}
			}
			foreach (EquipData i in m_addedEquips) {
				if(baseequip.equip.quality == i.equip.quality)
				{
					max ++;
				}
			}
			float percent = max / 3;
			int tempquality = baseequip.equip.quality + 1;
			if (baseequip.equip.quality + 1 >= 11) {
				tempquality = 11;
			}
			ui.label_title.text = string.Format(MLString.Text00660, (int)(percent*100),GameConfig.GetColorString(tempquality));
		}

		guide();
	}
	
	/// <summary>
	/// Walks every descendant of iconroot, inactive ones included, and sets children by name: the
	/// "icon" texture, the "info" label, the "kuang" frame sprite, the hidden "mark" and the
	/// "playericon" card image. A non-empty specailiconname overrides the icon texture. With null
	/// data the frame falls back to "bg_1" and the icon texture is cleared. The card fields are
	/// filled only when data is equipped and FindUserCard finds its card.
	/// </summary>
	public static void SetEquipIcon(Transform iconroot, EquipData data,string specailiconname="")
	{
		UserCardData cardinfo = null;
		if (data != null && data.IsEquiped()) {
            cardinfo = GameRuntimeData.FindUserCard(data.userequip.u_card_id);
		}
		Transform[] children = iconroot.GetComponentsInChildren<Transform>(true);
		foreach (Transform t in children) {
			if (t.name.CompareTo("icon") == 0)
			{
				UITexture uitexture = t.GetComponent<UITexture>();
				if(specailiconname.Length > 0){
					uitexture.mainTexture = ResManager.LoadTexture(specailiconname);
				}else if (data != null)
				{
					uitexture.mainTexture = ResManager.LoadTexture(data.equip.icon);
				}
				else{
					uitexture.mainTexture = null;
				}
			}
			else if(t.name.CompareTo("info") == 0)
			{
				UILabel label = t.GetComponent<UILabel>();
				if (cardinfo != null)
				{
					label.text = MLString.Text00618;
				}
				else 
				{
					label.text = "";
				}
			}else if(t.name.CompareTo("kuang") == 0){
				if(data != null){
					UISprite sprite = t.GetComponent<UISprite>();
					sprite.spriteName = "bg_" + data.equip.quality.ToString();
				}else{
					UISprite sprite = t.GetComponent<UISprite>();
					sprite.spriteName = "bg_" + 1;
				}
			}else if(t.name.CompareTo("mark") == 0){
				t.gameObject.SetActive(false);
			}else if (t.name.CompareTo("playericon") == 0)
			{
				UITexture uitexture = t.GetComponent<UITexture>();
				if(cardinfo != null){
                    uitexture.mainTexture = ResManager.LoadTexture(cardinfo.Card.image);
				}else{
					uitexture.mainTexture = null;
				}
			}
		}
	}
	
	/// <summary>
	/// The slots are emptied before the rebuild because their entries point at rows about to be
	/// destroyed.
	/// </summary>
	private void OnBtnEquipSelect(GameObject go)
	{
		muiscrollview.ResetPosition();
        ClearEquipMats();
        ResetEquipList();
        UpdateUI();

		ui.mltext_zhuangbeihecheng.text = MLString.EquipCombineTip;
		ui.mltext_zhuangbeiliebiao.text = MLString.EquipCombineList;


	}
	/// <summary>
	/// While fragments are locked, shows the unlock message and stops. Otherwise the selection is
	/// cleared before the rebuild so that equip_part does not refer to a row of the old list.
	/// </summary>
	private void OnBtnFragmentSelect(GameObject go)
	{
        if (!UnlockHelper.EquipEquipScrapUnlock())
        {
            FloatTextBox.Create(UnlockHelper.GetEquipScrapCombineUnlockMessage());
            return;
        }

		muiscrollview.ResetPosition();

		OnSelectfragment(null);
		ResetFragmentList();

		ui.mltext_zhuangbeihecheng.text = MLString.FragmentCombineTip;
		ui.mltext_zhuangbeiliebiao.text = MLString.FragmentCombineList;

	}

	/// <summary>
	/// Needs a chosen fragment and a non-zero scrap_num; zero returns silently. number is 1, or on
	/// the one-key path owned divided by scrap_num with integer division, so 25 owned at 10 each
	/// gives 2. Fewer owned than scrap_num shows a warning, and too little bag space offers the
	/// backpack. Otherwise it sends the fragment's id and is_all, then on response turns on the
	/// fragment effect and starts ShowComplete.
	/// </summary>
	private void FragmentCombine(bool isAll = false)
	{
		if (equip_part != null)
		{
			int number = 1;
			Card2pb.Equip equip = GameInfoDatabase.FindEquip(equip_part.equip_id);
			if (equip.scrap_num == 0)
			{
				return;
			}
			
			if (isAll)
			{
				number = equip_part.number / equip.scrap_num;
			}
			
			if (equip.scrap_num > equip_part.number)
			{
			    WarningBoxData wdata = new WarningBoxData();
                wdata.body = MLString.FragmentCombineLack;
			    TStateWarningBox.Create(wdata, (i) =>
			                            {
                                            closePopUpCallBack();
			                            });
				isPopUp = true;
				return;
			}

			// PackCondition checks that the bag has room for the number of items to be made.
			if (!PackCondition(number))
			{
				
				TopbarPanel.PopupDialog(string.Empty, MLString.beibaoyiman, MLString.Text_QuXiao, MLString.Text_QueDing, () =>
                                        {
				}, () =>
                                        {
                                            StateMainMenu.share.ToBackpack();
				}, null);
				isPopUp = true;
				return;
			}
		}
        else
        {
            WarningBoxData wdata = new WarningBoxData();
            wdata.body = MLString.FragmentSelect;
            TStateWarningBox.Create(wdata, (i) =>
                                    {
                                        closePopUpCallBack();
                                    });
            isPopUp = true;
            return;
        }
		Card2pb.FragmentSynthesisRequest request = new Card2pb.FragmentSynthesisRequest();
		request.equip_id = equip_part.id;
		request.is_all = isAll == true ? 1 : 0;

		isPopUp = true;
		
		WWWRequestHelper.SendRequest2<Card2pb.FragmentSynthesisRequest, Card2pb.FragmentSynthesissResponse>(WWWURL.equipFragmentCombine, request, (response) =>
                                                                                                            {
			if (response != null)
			{
				ui.fx_pgo_combine_fragment.gameObject.SetActive(true);
                StartCoroutine(ShowComplete(response, false));
				
			}
			else
			{
				Debug.LogError("response is null");
			}
		});
	}

	private void OnBtnFragmentCombine(GameObject go)
	{
		FragmentCombine();
	}

    private void OnBtnFragmentOnekey(GameObject go)
    {
		FragmentCombine(true);
    }

	/// <summary>
	/// Waits 2.5 seconds for the effect. With onekey false, which is how FragmentCombine starts it,
	/// it opens the result widget and rebuilds in its close callback. The onekey branch shows one
	/// result widget or a reward list, then rebuilds at once.
	/// </summary>
	IEnumerator ShowComplete(Card2pb.FragmentSynthesissResponse response, bool onekey=false)
	{
		yield return new WaitForSeconds(2.5f);

		if (onekey == false)
		{
            WidgetState.CreateWidget<WidgetEquipPartCombineOk>(this, StateManager.share.ngui_2d_root, response, (i) =>
                                                               {
                UpdateTopBar();

                OnSelectfragment(null);
                ResetFragmentList();
                ui.fx_pgo_combine_fragment.gameObject.SetActive(false);
                closePopUpCallBack();
            });
		}
		else
		{
			if (response.equip_array != null)
			{
				List<RewardInfo> good_list = RewardInfo.Convert(response.equip_array);
                if (good_list.Count == 1)
                {
                    WidgetState.CreateWidget<WidgetEquipPartCombineOk>(this, StateManager.share.ngui_2d_root, response, (i) =>
                                                                     {
                        closePopUpCallBack();
                    });
                }
                else
                {
                    RewardShow rewardShow = RewardShow.Create(mUIRoot, false, false, MLString.TextCombineSuccess);
                    rewardShow.Init(response.equip_array, closePopUpCallBack);
                }
			}
			UpdateTopBar();
            
            OnSelectfragment(null);
            ResetFragmentList();
            ui.fx_pgo_combine_fragment.gameObject.SetActive(false);
		}
	}
	
	/// <summary>
	/// True when used slots plus num fit in the bag: with a bag of 100 and 99 used, num 1 passes
	/// and num 2 fails.
	/// </summary>
	bool PackCondition(int num)
	{
		int usedEquipNum = EquipData.CurrentEquipSize();
		
		int bag_size = EquipData.GetEquipBagSize();
		
		if (bag_size < usedEquipNum + num) {
			return false;
		}
		return true;
	}

	/// <summary>
	/// Requires all three slots to be filled and enough money for CombinePrice. The first loop adds
	/// one SynthesisEquip per filled slot. The second loop adds a slot's item again when its
	/// checkmark is on, so a checked slot appears twice in equip_array. keep_cid is 0 here.
	/// </summary>
	private void OnButCombine(GameObject go)
	{
		if (!IsFull()) {
			WarningBoxData wdata = new WarningBoxData();
			wdata.body = MLString.Text00661;
			TStateWarningBox.Create(wdata, (i) =>
                                    {
                                        closePopUpCallBack();
                                    });
			isPopUp = true;
			return;
		}

		int price = EquipData.CombinePrice (m_addedEquips);
		if (price > GameRuntimeData.userinfo.money) {
			WarningBoxData wdata = new WarningBoxData();
			wdata.body = string.Format(MLString.Text00662, price);
			TStateWarningBox.Create(wdata,(i) =>
                                    {
                                        closePopUpCallBack();
                                    });
			isPopUp = true;
			return;
		}

		Card2pb.EquipSynthesisRequest request = new Card2pb.EquipSynthesisRequest ();
		request.equip_array = new List<Card2pb.SynthesisEquip> ();
		request.keep_cid = 0;
		foreach (var i in m_addedEquips) {
			if(i != null)
			{
                Card2pb.SynthesisEquip se = new Card2pb.SynthesisEquip();
				se.ueid = i.userequip.id;
				request.equip_array.Add(se);
			}
		}
		
		for (int i = 0; i < m_addedEquips.Count; i ++) {
			EquipData e = m_addedEquips[i];
			if(e != null)
			{
                Card2pb.SynthesisEquip se = new Card2pb.SynthesisEquip();
				se.ueid = e.userequip.id;
				if(checkmarkbaodi[i].activeSelf)
				{
					request.equip_array.Add(se);
				}
			}
		}
		
		RequestCombine (request);

		isPopUp = true;
	}
	
	/// <summary>
	/// new_ueid of 0 means no new item was made. The warning text depends on whether any filled
	/// slot had its checkmark on, and the slots, list and UI are then reset at once. Otherwise the
	/// result coroutine runs.
	/// </summary>
	private void RequestCombine(Card2pb.EquipSynthesisRequest request)
	{
		WWWRequestHelper.SendRequest2<Card2pb.EquipSynthesisRequest, Card2pb.EquipSynthesisResponse>(WWWURL.synthesis, request, (response) =>
                                                                                                    {
			if (response != null)
			{
				if (response.new_ueid == 0)
				{
					bool checkmark = false;
					for (int i = 0; i < m_addedEquips.Count; i ++) {
						EquipData e = m_addedEquips[i];
						if(e != null)
						{
							if(checkmarkbaodi[i].activeSelf)
							{
								checkmark = true;
								break;
							}
						}
					}
					
					WarningBoxData wdata = new WarningBoxData();
					if(checkmark){
						wdata.body = MLString.Text_WDDHCTJH1;
					}else{
						wdata.body = MLString.Text_WDDHCTJH;
					}
					TStateWarningBox.Create(wdata, (i) =>
                                            {
                                                closePopUpCallBack();
                                            });
					UpdateTopBar();
					ClearEquipMats();
                    ResetEquipList();
                    UpdateUI();
					return;
				}
				UpdateTopBar();
				StartCoroutine(ShowResultDelay(response));
			}
			else
			{
				Debug.LogError("response is null");
			}
		});  
	}

	/// <summary>
	/// Gathers every jewel found for jewel_1 to jewel_4 of each slotted item and opens
	/// EquipJewGetPanel if there are any. It reads m_addedEquips, so it must run before
	/// ClearEquipMats empties the slots, as in ShowResultDelay.
	/// </summary>
	void ShowExtraJewels()
	{
		List<Card2pb.EquipJewel> ejList = new List<Card2pb.EquipJewel> ();
		foreach (EquipData ed in m_addedEquips) 
		{
			Card2pb.EquipJewel ej = GameInfoDatabase.FindJewel(ed.userequip.jewel_1);
			if(ej != null)
			{
				ejList.Add(ej);
			}
			ej = GameInfoDatabase.FindJewel(ed.userequip.jewel_2);
			if(ej != null)
			{
				ejList.Add(ej);
			}
			ej = GameInfoDatabase.FindJewel(ed.userequip.jewel_3);
			if(ej != null)
			{
				ejList.Add(ej);
			}
			ej = GameInfoDatabase.FindJewel(ed.userequip.jewel_4);
			if(ej != null)
			{
				ejList.Add(ej);
			}
		}
		if(ejList.Count > 0){
			EquipJewGetPanel.Create(StateManager.share.ngui_2d_root, this, ejList, null,1);
		}
	}

	/// <summary>
	/// Same effect timing as the card scrap result. The widget's close shows the jewels from the
	/// used items, then clears and rebuilds.
	/// </summary>
	public IEnumerator ShowResultDelay(Card2pb.EquipSynthesisResponse response)
	{
		this.ui.pgo_fx_ui_equip_combine.SetActive(true);

        ParticleSystem[] ps = this.ui.pgo_fx_ui_equip_combine.GetComponentsInChildren<ParticleSystem>();
        GenericHelper.PlayParticles(ps, true);

		yield return new WaitForSeconds(2.5f);

        WidgetState.CreateWidget<WidgetEquipCombineOk>(this, StateManager.share.ngui_2d_root, response, (i) =>
                                                       {
            ShowExtraJewels();
            ClearEquipMats();
            ResetEquipList();
            UpdateUI();
        });

		yield return new WaitForSeconds(1f);
		this.ui.pgo_fx_ui_equip_combine.SetActive(false);
	}

	/// <summary>
	/// Fills m_showlist with every catalogue equip whose quality is one above the highest slotted
	/// quality, capped at 11, and restarts at index 0. With all slots empty it returns early,
	/// leaving the list cleared and m_showindex unchanged.
	/// </summary>
	void SetRewardIcons()
	{
		m_showlist.Clear ();

		int maxquality = 0;
		foreach (EquipData ed in m_addedEquips) {
			if(ed == null){
				continue;
			}
			if(ed.equip.quality > maxquality)
			{
				maxquality = ed.equip.quality;
			}
		}
		if (maxquality == 0) {
			return;
		}
		maxquality += 1;
		if(maxquality > 11)
		{
			maxquality = 11;
		}
		foreach (var i in GameInfoDatabase.equip.equip) {
			if(i.quality == maxquality){
				m_showlist.Add(i);
			}
		}
		m_showindex = 0;
	}

	/// <summary>
	/// With all slots full, shows the next pool item and moves m_showindex on. Otherwise it shows
	/// the texture named by the special icon argument. OnUpdate calls this every 0.1 seconds.
	/// </summary>
	private void ShowFlash(Transform t)
	{
		if (t == null) {
			return;
		}

		if (IsFull ()) {
			EquipData edata = null;
			// Site 0 means the slots do not share one site, so any pool item can be shown.
			int site = GetFullSite ();
			if (site == 0) {
				edata = new EquipData(this.m_showlist[m_showindex], 0);
			} else {
				// When all slots share one site, the cycle stops at a pool item with that
				// site. If the pool has none, it stops after one full pass.
				int tries = 0;
				while(true){
					edata = new EquipData(this.m_showlist[m_showindex], 0);
					if(edata.equip.site == site || ++tries >= m_showlist.Count)
					{
						break;
					}
					m_showindex ++;
					if(m_showindex >= m_showlist.Count){
						m_showindex = 0;
					}
				}
			}
			SetEquipIcon (t, edata);
			m_showindex ++;
			if(m_showindex >= m_showlist.Count){
				m_showindex = 0;
			}
		} else {
			SetEquipIcon (t, null,"wenhao");
		}	
	}
	
	/// <summary>
	/// Returns the site shared by all three slotted items, or 0 if any slot is empty or two sites
	/// differ. Example: sites 2, 2, 2 give 2; sites 2, 3, 2 give 0.
	/// </summary>
	private int GetFullSite()
	{
		int ret = 0;
		foreach (EquipData ed in m_addedEquips) {
			if(ed == null){
				return 0;
			}

			if(ret == 0){
				ret = ed.equip.site;
			}
			if(ret != ed.equip.site){
				return 0;
			}
		}
		return ret;
	}

	/// <summary>
	/// Maps the clicked slot widget to its index, empties that slot along with its price and
	/// checkmark, and redraws. Any other object is ignored.
	/// </summary>
	private void OnRemoveEquipMat(GameObject go)
	{
		int pos = 0;
        if (go == ui.widget_equipitem_1)
        {
            pos = 0;
        }
        else if (go == ui.widget_equipitem_2)
        {
            pos = 1;
        }
        else if (go == ui.widget_equipitem_3)
        {
            pos = 2;
        }
        else { return; }
		m_addedEquips[pos] = null;
		mbaodiprice[pos].text = "0";
		checkmarkbaodi[pos].SetActive(false);
		UpdateUI ();
	}

	GameObject equipmark;
	GameObject equippartmark;
	GameObject cardscrapmark;
	GameObject cardscraprmark;

    /// <summary>
    /// The current tab is read back from the mltext_zhuangbeihecheng text. The equipment tip gives
    /// the equipment help and the fragment tip gives the fragment help; anything else, including
    /// both card scrap tips, gives the card scrap help.
    /// </summary>
    private void OnShowHelp(GameObject go)
    {
		string content = string.Empty;
		if (ui.mltext_zhuangbeihecheng.text == MLString.EquipCombineTip) {
			content = MLString.EquipCombineHelp1;
		} else if (ui.mltext_zhuangbeihecheng.text == MLString.FragmentCombineTip) {
			content = MLString.FragmentCombineHelp;
		} else {
			content = MLString.cardscrapcombinehelp;
		}

        WidgetStateHelp.Create(this, content, null);
    }

	/// <summary>
	/// Returns to the main stage through the parent StateMainMenu. When the parent is not one, it
	/// opens the equipment screen through StateMainMenu.share instead.
	/// </summary>
	private void OnBtnBack(GameObject go)
    {
        StateMainMenu mto = this.stateParent as StateMainMenu;
        if (mto != null)
        {
            mto.ToMainStage(StateMainStage.MenuType.MainStage);
        }
        else
        {
            StateMainMenu.share.ToEquipNew();
        }
    }

	/// <summary>
	/// Shared tip, created on first use and destroyed in OnLeave.
	/// </summary>
	CommonTip mEquipTip;

	/// <summary>
	/// Null info does nothing; otherwise the tip is created if needed, shown and filled.
	/// </summary>
	public void ShowTip(RewardInfo rewardInfo)
	{
		
		if (rewardInfo == null)
		{
			return;
		}
		
		if (mEquipTip == null)
		{
			mEquipTip = CommonTip.Create();
		}
		
		mEquipTip.gameObject.SetActive(true);
		mEquipTip.UpdateUI(rewardInfo);
	}

	public void HideTip()
	{
		if (mEquipTip != null)
		{
			mEquipTip.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// A press starts a 0.5 second delayed tip and replaces any pending one; release cancels it and
	/// hides the tip. The coroutine handle is shared with OnEquipTip, so at most one tip is
	/// pending.
	/// </summary>
	void OnPress(GameObject go, bool isPress)
	{
		if (isPress)
		{
			float delay = 0.5f;
			if(mCoShowEquipTip != null)
			{
				StopCoroutine(mCoShowEquipTip);
			}
			mCoShowEquipTip = StartCoroutine(showfragmenttip(go,delay));
		}
		else
		{
			if(mCoShowEquipTip != null)
			{
				StopCoroutine(mCoShowEquipTip);
			}
			HideTip();
		}
	}

	/// <summary>
	/// After the delay, reads the RewardInfo from the Icons on go.
	/// </summary>
	IEnumerator showfragmenttip(GameObject go,float delay)
	{
		yield return new WaitForSeconds(delay);
		Icons icons = Icons.Get(go);
		ShowTip(icons.RewardInfo);
	}

	bool show_tip;
	public float tip_timer;
	
	private Coroutine mCoShowEquipTip;
	
	/// <summary>
	/// Shows the tip for an equipment row's userequip on press and hides it on release; null does
	/// nothing.
	/// </summary>
	public void OnEquipTip2(EquipData ed, bool ispress)
	{
		if (ed == null)
		{
			return;
		}
		
		if(ispress)
		{
			if (mEquipTip == null)
			{
				mEquipTip = CommonTip.Create();
			}
			
			mEquipTip.gameObject.SetActive(true);
			mEquipTip.UpdateUI(ed.userequip, null);
		}
		else
		{
			HideTip();
		}
	}
	
	void OnSelectEquip(EquipData equip)
	{
		UpdateUI();
	}
	
	/// <summary>
	/// On press, sets show_tip, sets tip_timer to 0.5 and starts showequiptip with that delay. On
	/// release, stops the pending coroutine and hides the tip at once through OnEquipTip2.
	/// </summary>
	void OnEquipTip(EquipData equip, bool ispress)
	{
		if(ispress)
		{
			show_tip = true;
			tip_timer = 0.5f;
			
			if(mCoShowEquipTip != null)
			{
				StopCoroutine(mCoShowEquipTip);
			}
			mCoShowEquipTip = StartCoroutine(showequiptip(tip_timer,equip,ispress));
		}
		else
		{
			show_tip = false;
			
			if(mCoShowEquipTip != null)
			{
				StopCoroutine(mCoShowEquipTip);
			}
			
			OnEquipTip2(equip, ispress);
		}
	}

	IEnumerator showequiptip(float delay,EquipData equip, bool ispress)
	{
		yield return new WaitForSeconds(delay);
		OnEquipTip2(equip, ispress);
	}

	// 一键合成相关
	void OnBtnOneKeyCombine(GameObject go)
    {
        // Opens the one-key panel; ShowOneKeyCombinePanel resets its color choices each time.
        ui.pgo_onekeybutcombine.SetActive(true);
        ShowOneKeyCombinePanel();
    }

	/// <summary>
	/// 1 when that color is chosen in the one-key panel, 0 otherwise; OnBtnShowRewardPanel turns
	/// them into the request fields.
	/// </summary>
	int m_colorgreen;
	int m_colorblue;
	int m_colorviolet;

	/// <summary>
	/// Set when a dialog or request starts and cleared by closePopUpCallBack; OnBackKey will not
	/// leave while it is set.
	/// </summary>
	bool isPopUp;

	/// <summary>
	/// Each opening clears the three choices and their checkmarks, binds the panel buttons, and
	/// disables the confirm button until a color is chosen.
	/// </summary>
	void ShowOneKeyCombinePanel()
	{
		m_colorgreen = 0;
		m_colorblue = 0;
		m_colorviolet = 0;

		GameObject toggle_green = GenericHelper.FindChildByName(ui.pgo_onekeybutcombine, "toggle_green", true);
		GameObject toggle_blue = GenericHelper.FindChildByName(ui.pgo_onekeybutcombine, "toggle_blue", true);
		GameObject toggle_violet = GenericHelper.FindChildByName(ui.pgo_onekeybutcombine, "toggle_violet", true);

		GameObject Checkmark_green = GenericHelper.FindChildByName (toggle_green, "Checkmark", true);
		GameObject Checkmark_blue = GenericHelper.FindChildByName (toggle_blue, "Checkmark", true);
		GameObject Checkmark_violet = GenericHelper.FindChildByName (toggle_violet, "Checkmark", true);

		Checkmark_green.gameObject.SetActive(false);
		Checkmark_blue.gameObject.SetActive(false);
		Checkmark_violet.gameObject.SetActive(false);

		GenericHelper.NGUIOnClickSound(ui.btn_right.gameObject, OnOneKeyCombine);
		GenericHelper.NGUIOnClickSound(ui.btn_left.gameObject, OnBtnCloseRewardPanel);
		GenericHelper.NGUIOnClickSound(toggle_green, OnToggleOneKeyCombine_Green);
		GenericHelper.NGUIOnClickSound(toggle_blue, OnToggleOneKeyCombine_Blue);
		GenericHelper.NGUIOnClickSound(toggle_violet, OnToggleOneKeyCombine_Violet);


		DisactiveCombineBtn ();
	}

	/// <summary>
	/// Enables the confirm button and switches its background sprite; DisactiveCombineBtn does the
	/// reverse.
	/// </summary>
	void ActiveCombineBtn()
	{
		this.ui.btn_right.enabled = true;
		UISprite button = GenericHelper.FindChildWidgetByName<UISprite>(this.ui.btn_right.gameObject, "Background", true);
		button.spriteName = "new_all_zr_ann1";
	}


	void DisactiveCombineBtn()
	{
		this.ui.btn_right.enabled = false;
		UISprite button = GenericHelper.FindChildWidgetByName<UISprite>(this.ui.btn_right.gameObject, "Background", true);
		button.spriteName = "new_all_zr_ann2";
	}

	/// <summary>
	/// Flips the green choice. Turning a color on enables confirm; turning one off disables confirm
	/// only when all three are off. The blue and violet handlers work the same way.
	/// </summary>
	private void OnToggleOneKeyCombine_Green(GameObject go)
	{
		GameObject toggle_green = GenericHelper.FindChildByName (this.ui.pgo_onekeybutcombine, "toggle_green", true);
		GameObject Checkmark_green = GenericHelper.FindChildByName (toggle_green, "Checkmark", true);
		if (Checkmark_green.activeSelf) {
			this.m_colorgreen = 0;
			Checkmark_green.gameObject.SetActive(false);
			if(this.m_colorgreen == 0 && this.m_colorblue == 0 && this.m_colorviolet == 0)
			{
				DisactiveCombineBtn();
			}
		} else {
			this.m_colorgreen = 1;
			Checkmark_green.gameObject.SetActive(true);
			ActiveCombineBtn();
		}
	}

	private void OnToggleOneKeyCombine_Blue(GameObject go)
	{
		GameObject toggle_blue = GenericHelper.FindChildByName (this.ui.pgo_onekeybutcombine, "toggle_blue", true);
		GameObject Checkmark_blue = GenericHelper.FindChildByName (toggle_blue, "Checkmark", true);
		if (Checkmark_blue.activeSelf) {
			this.m_colorblue = 0;
			Checkmark_blue.gameObject.SetActive(false);
			if(this.m_colorgreen == 0 && this.m_colorblue == 0 && this.m_colorviolet == 0)
			{
				DisactiveCombineBtn();
			}
		} else {
			this.m_colorblue = 1;
			Checkmark_blue.gameObject.SetActive(true);
			ActiveCombineBtn();
		}
	}

	private void OnToggleOneKeyCombine_Violet(GameObject go)
	{
		GameObject toggle_violet = GenericHelper.FindChildByName (this.ui.pgo_onekeybutcombine, "toggle_violet", true);
		GameObject Checkmark_violet = GenericHelper.FindChildByName (toggle_violet, "Checkmark", true);
		if (Checkmark_violet.activeSelf) {
			this.m_colorviolet = 0;
			Checkmark_violet.gameObject.SetActive(false);
			if(this.m_colorgreen == 0 && this.m_colorblue == 0 && this.m_colorviolet == 0)
			{
				DisactiveCombineBtn();
			}
		} else {
			this.m_colorviolet = 1;
			Checkmark_violet.gameObject.SetActive(true);
			ActiveCombineBtn();
		}
	}

    private void OnBtnCloseOneKeyPanel(GameObject go)
    {
        ui.pgo_onekeybutcombine.SetActive(false);
    }

    /// <summary>
    /// Sends the request, or stops on a failed check, then empties all three slots and redraws
    /// whether or not a request was sent.
    /// </summary>
    private void OnOneKeyCombine(GameObject go)
    {
        OnBtnShowRewardPanel();

        for (int i = 0; i < m_addedEquips.Count; i++)
        {
            m_addedEquips[i] = null;
            mbaodiprice[i].text = "0";
            checkmarkbaodi[i].SetActive(false);
        }

        UpdateUI();
    }

    /// <summary>
    /// After Init the slot count is three. Green is encoded as 0 or 1, and blue carries the other
    /// two choices: 1 for blue only, 2 for violet only, 3 for both. With no green and neither other
    /// choice it returns silently. The money check uses CombinePrice(2) when green is chosen, else
    /// 4, 7 or 4 for blue codes 1, 2 and 3; when money is short it offers GotoAlmech instead of
    /// sending.
    /// </summary>
    private void OnBtnShowRewardPanel()
    {
		if(m_addedEquips.Count != 3){
			FloatTextBox.Create(MLString.NoEnoughEquioForCombine);
			return;
		}
        Card2pb.AllEquipSynthesisRequest request = new Card2pb.AllEquipSynthesisRequest();

		if (m_colorgreen == 0) {
			request.green = 0; // 不选中绿色装备
			if(m_colorblue == 0 && m_colorviolet == 0){
				return;
			}else if(m_colorblue == 1 && m_colorviolet == 0){
				request.blue = 1;
				if(GameRuntimeData.userinfo.money < EquipData.CombinePrice(4)){
					MessageBoxMgr.instance.PopDialog("", MLString.Text_JinBiBuZu, MLString.Text_QuXiao, MLString.GotoAlmech, null, GotoAlmech, null);
					return;
				}
			}else if(m_colorblue == 0 && m_colorviolet == 1){
				request.blue = 2;
				if(GameRuntimeData.userinfo.money < EquipData.CombinePrice(7)){
					MessageBoxMgr.instance.PopDialog("", MLString.Text_JinBiBuZu, MLString.Text_QuXiao, MLString.GotoAlmech, null, GotoAlmech, null);
					return;
				}
			}else if(m_colorblue == 1 && m_colorviolet == 1){
				request.blue = 3;
				if(GameRuntimeData.userinfo.money < EquipData.CombinePrice(4)){
					MessageBoxMgr.instance.PopDialog("", MLString.Text_JinBiBuZu, MLString.Text_QuXiao, MLString.GotoAlmech, null, GotoAlmech, null);
					return;
				}
			}
		} else {
			request.green = 1; // 选中绿色装备
			if(GameRuntimeData.userinfo.money < EquipData.CombinePrice(2)){
				MessageBoxMgr.instance.PopDialog("", MLString.Text_JinBiBuZu, MLString.Text_QuXiao, MLString.GotoAlmech, null, GotoAlmech, null);
				return;
			}
			if(m_colorblue == 0 && m_colorviolet == 0){
				request.blue = 0;
			}else if(m_colorblue == 1 && m_colorviolet == 0){
				request.blue = 1;
			}else if(m_colorblue == 0 && m_colorviolet == 1){
				request.blue = 2;
			}else if(m_colorblue == 1 && m_colorviolet == 1){
				request.blue = 3;
			}
		}

        RequestAllCombine(request);

        ui.pgo_onekeybutcombine.SetActive(false);

        isPopUp = true;
    }

    private void OnBtnCloseRewardPanel(GameObject go)
    {
        ui.pgo_onekeybutcombine.SetActive(false);
    }

    private void AutoCombine()
    {
        
    }

	/// <summary>
	/// A null newEquip shows the plain warning. An empty list picks its message from the unequipped
	/// inventory. With green it counts qualities 2 and 3; with blue code 1 it counts qualities 4, 5
	/// and 6. If no counted group has more than two items it reports too little equipment;
	/// otherwise it compares money with CombinePrice(3) or (6). Other requests get the plain
	/// warning. A non-empty list refreshes the top bar, starts the result coroutine and rebuilds
	/// the equipment list.
	/// </summary>
	private void RequestAllCombine(Card2pb.AllEquipSynthesisRequest request)
	{
		WWWRequestHelper.SendRequest2<Card2pb.AllEquipSynthesisRequest, Card2pb.AllEquipSynthesisResponse>(WWWURL.allsynthesis, request, (response) =>
		{
			if (response.newEquip == null)
			{
				WarningBoxData wdata = new WarningBoxData();
				wdata.body = MLString.Text_WDDHCTJH;
				TStateWarningBox.Create(wdata, (i) =>
				                        {
					closePopUpCallBack();
				});
				return;
			}
			
			if (response.newEquip != null && response.newEquip.Count == 0)
			{
				if (request.green == 1) {
					int count = 0;
					int count2 = 0;
					foreach (var i in GameRuntimeData.GameUserInfo.userEquip.Values) {
						if (i.u_card_id <= 0)
						{
							if (i.Equip.quality == 2)
							{
								count++;
							}else if(i.Equip.quality == 3)
							{
								count2++;
							}
						}
					}

					if(count <= 2 && count2 <= 2)
					{
						WarningBoxData wdata = new WarningBoxData();
						wdata.body = MLString.NoEnoughEquioForCombine;
						TStateWarningBox.Create(wdata, null);
						return;
					}
					if(GameRuntimeData.userinfo.money >= EquipData.CombinePrice(3))
					{
						WarningBoxData wdata = new WarningBoxData();
						wdata.body = MLString.Text_WDDHCTJH;
						TStateWarningBox.Create(wdata, (i) =>
						                        {
							closePopUpCallBack();
						});
					}else{
						MessageBoxMgr.instance.PopDialog("", MLString.Text_JinBiBuZu, MLString.Text_QuXiao, MLString.GotoAlmech, null, GotoAlmech, null);
					}
				} else if (request.blue == 1) {
					int count5 = 0;
					int count4 = 0;
					int count3 = 0;
					foreach (var i in GameRuntimeData.GameUserInfo.userEquip.Values) {
						if (i.u_card_id <= 0)
						{
							if (i.Equip.quality == 4)
							{
								count5++;
							}else if(i.Equip.quality == 5)
							{
								count4++;
							}else if(i.Equip.quality == 6)
							{
								count3++;
							}
						}
					}
					
					if(count5 <= 2 && count3 <= 2 && count4 <= 2)
					{
						WarningBoxData wdata = new WarningBoxData();
						wdata.body = MLString.NoEnoughEquioForCombine;
						TStateWarningBox.Create(wdata, null);
						return;
					}
					if(GameRuntimeData.userinfo.money >= EquipData.CombinePrice(6))
					{
						WarningBoxData wdata = new WarningBoxData();
						wdata.body = MLString.Text_WDDHCTJH;
						TStateWarningBox.Create(wdata, (i) =>
						                        {
							closePopUpCallBack();
						});
					}else{
						MessageBoxMgr.instance.PopDialog("", MLString.Text_JinBiBuZu, MLString.Text_QuXiao, MLString.GotoAlmech, closePopUpCallBack, GotoAlmech,closePopUpCallBack);
					}				
				}else {
					WarningBoxData wdata = new WarningBoxData();
					wdata.body = MLString.Text_WDDHCTJH;
					TStateWarningBox.Create(wdata, (i) =>
					                        {
						closePopUpCallBack();
					});
				}

				return;
			}
			
			UpdateTopBar();
			StartCoroutine(ShowAllResultDelay(response));
			ResetEquipList();
		});
	}
	
	/// <summary>
	/// Plays the effect for 2.5 seconds, then opens the one-key result view, whose close clears
	/// isPopUp; the effect is hidden one second later.
	/// </summary>
	public IEnumerator ShowAllResultDelay(Card2pb.AllEquipSynthesisResponse response)
	{
		ui.pgo_fx_ui_equip_combine.SetActive(true);
		
		ParticleSystem[] ps = ui.pgo_fx_ui_equip_combine.GetComponentsInChildren<ParticleSystem>();
		GenericHelper.PlayParticles(ps, true);
		
		yield return new WaitForSeconds(2.5f);
		
		StateEquipCombine_result.Create(mUIRoot, this, response, (i) =>
                                        {
            closePopUpCallBack();
        });
		
		yield return new WaitForSeconds(1f);
		ui.pgo_fx_ui_equip_combine.SetActive(false);
	}

	/// <summary>
	/// Opens the alchemy widget; its close clears isPopUp.
	/// </summary>
	void GotoAlmech()
	{
		WidgetStateAlchemy.Create(this, StateManager.share.ngui_2d_root, false,null,(i)=>
		                          {
			closePopUpCallBack();
		}, true);
	}

	void closePopUpCallBack()
	{
		isPopUp = false;
	}

	/// <summary>
	/// Back closes the one-key panel if it is open. Otherwise it leaves only when no popup is
	/// flagged, no recharge or alchemy widget exists and the top bar has no use-item dialog open.
	/// </summary>
	public override void OnBackKey(System.Action leftAction = null,System.Action rightAction = null)
	{
		if (ui.pgo_onekeybutcombine.activeSelf)
		{
			ui.pgo_onekeybutcombine.SetActive(false);	
		}else
		{
			if (!this.isPopUp && WidgetStateRecharge.share == null && WidgetStateAlchemy.share == null && !TopbarPanel.isPopupUseItemDialog) {
				OnBtnBack(null);
			}
		}
	}

	/// <summary>
	/// Static access to mShare.
	/// </summary>
	public static StateEquipCombine share
	{
		get
		{
			return mShare;
		}
	}

	protected static StateEquipCombine mShare;

	protected ui_panel_equip_combine ui;
	
	/// <summary>
	/// Loads the panel prefab through CreateUIRoot and takes its ui_panel_equip_combine component.
	/// Init and the tab resets use ui, so OnEnter runs this first.
	/// </summary>
	protected void CreateUI()
	{
		CreateUIRoot("ui_new/ui_panel_equip_combine");
		ui = uiroot.GetComponent<ui_panel_equip_combine>();
	}
}
