/*
 * Runs the card-draw scene: on entry it builds the UI, fetches the draw list from the server,
 * makes one tab button per drop id, and hosts a tab component for the selected tab. The list goes
 * from RequestDrawCardListSync, or from a preset DrawListResponse, through ParseDrawListResponse
 * into two tables: tab index to drop id, and drop id to tab info. CreateGridList, ChangeTabState
 * and the lookup methods all read these tables. A list request made before Start is held and sent
 * from Start, and a second request waits while isPlayingListRequest is set. Static members give
 * other code access to the first awakened instance and its list, and the scene also runs help,
 * lineup, tip and currency top-up windows.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

using Card2pb;
using System;

public class StateDrawCard : SceneState
{
	/// <summary>
	/// Drop ids kept by ParseDrawListResponse while the draw-card guide is enabled; entries with
	/// any other drop_id are skipped in that mode.
	/// </summary>
	private const int DROP_ID_HERO = 1;
	private const int DROP_ID_EQUIPMENT = 2;
	private const int DROP_ID_GOLD = 3;

	/// <summary>
	/// Counts FixedUpdate steps from 0 to 24 so that the currency labels are refreshed once per
	/// cycle.
	/// </summary>
	private int time = 0;
	private string strLuckyPrice;
	private string strContractPrice;
	private string strContractPrice10;
	private string strContractDianmond;
	private string strContractDianmond10;
	private Vector3 lucky_labels_pos_origin;
	private Vector3 lucky_labels_pos_adjust;
	private Vector3 lucky_progress_pos_origin;
	private Vector3 lucky_progress_pos_adjust;

	/// <summary>
	/// Maps a tab index (0, 1, 2… in order of first appearance in the response) to its drop id.
	/// </summary>
	private Dictionary<int, int> responseDropIdTable = new Dictionary<int, int>();
	/// <summary>
	/// Maps a drop id to the tab info that collects every DrawList entry with that id.
	/// </summary>
	private Dictionary<int, DrawCardTabInfo> responseDropTabTable = new Dictionary<int, DrawCardTabInfo>();

	private Dictionary<int, DrawCardTabBase> tabStateTable = new Dictionary<int, DrawCardTabBase>();
	/// <summary>
	/// Tab index to tab button object, filled by CreateGridList and read for particle effects.
	/// </summary>
	private Dictionary<int, GameObject> tabObjTable = new Dictionary<int, GameObject>();

	/// <summary>
	/// Index of the selected tab, or -1 when none is selected.
	/// </summary>
	private int currentTabIndex = -1;
	private bool istime2actdraw = false;

	private bool waitresponse = false;
	private int initTabDropId = -1;

	private int huodongvip = 0;
	private Card2pb.Card VipCard = new Card2pb.Card();
	private List<RandRewardDetail> detaillist = new List<RandRewardDetail>();
	private RandRewardDetail m_detail = new RandRewardDetail();

	private bool isclick = false;
	private Dictionary<GameObject, RandRewardDetail> dic = new Dictionary<GameObject, RandRewardDetail>();	

	private DrawCardTabBase currentTabState;

	private Coroutine lineupLoadCor;
	private List<DrawCardLineupItem> lineupItems = new List<DrawCardLineupItem>();

	/// <summary>
	/// True once a parsed list may be reused without asking the server again; it stays false while
	/// the guide is enabled, so each SendRequestList call asks the server again.
	/// </summary>
	private bool isDoneFirstList = false;
	/// <summary>
	/// Set while a server list request is in flight; queued async requests poll it before sending
	/// their own.
	/// </summary>
	private bool isPlayingListRequest = false;
	private WWWRequest listRequest;
	/// <summary>
	/// Holds the callback of a list request made before Start ran; only the latest one is kept.
	/// </summary>
	private Action<Dictionary<int, DrawCardTabInfo>> cacheListDoneAction;

	/// <summary>
	/// The first instance to run Awake; the static API below reads it.
	/// </summary>
	static private StateDrawCard instance;
	public static bool IsDoneDrawListRequest()
	{
		if (instance == null)
		{
			return false;
		}
		return instance.isDoneFirstList;
	}

	/// <summary>
	/// Returns true if doneAction was called at once with the cached table, or if a new request was
	/// started; returns false when there is no instance or a request is already in flight, and in
	/// that case doneAction is not kept.
	/// </summary>
	public static bool SendRequestList(Action<Dictionary<int, DrawCardTabInfo>> doneAction)
	{
		if (instance != null)
		{
			if (instance.isDoneFirstList)
			{
				doneAction(instance.responseDropTabTable);
				return true;
			}
			else if (!instance.isPlayingListRequest)
			{
				instance.SendRequestDrawList(doneAction, false);
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Resets the tables and flags so that the next SendRequestList goes to the server again.
	/// </summary>
	public static void ClearListTable()
	{
		if (instance != null)
		{
			instance.responseDropIdTable.Clear();
			instance.responseDropTabTable.Clear();
			instance.isPlayingListRequest = false;
			instance.isDoneFirstList = false;
		}
	}


	private void Awake()
	{
		if (instance == null)
		{
			instance = this;
		}
	}
	/// <summary>
	/// When set before a list request, it is parsed in place of a network call and then cleared, so
	/// it is used once only.
	/// </summary>
	public Card2pb.getDrawListResponse DrawListResponse;
	private bool isStarted;
	/// <summary>
	/// Sends any list request that was held because it arrived before Start.
	/// </summary>
	private void Start()
	{
		isStarted = true;
		if (cacheListDoneAction != null)
		{
			SendRequestDrawList(cacheListDoneAction, false);
			cacheListDoneAction = null;
		}
	}

	private TopbarPanel m_topbar;
	private WidgetStateTopbar m_widget_topbar;
	private void InitUI()
	{
		ui.label_soul.text = MLString.Ballon_StongName;
		GenericHelper.NGUIOnClickSound(ui.btn_back.gameObject, OnButBack);

		ui.pgo_helpwindow.SetActive(false);
		GenericHelper.NGUIOnClickSound(ui.btn_open_help.gameObject, OnOpenHelpWindow);
		GenericHelper.NGUIOnClickSound(ui.btn_close_help.gameObject, OnCloseHelpWindow);

		ui.pgo_lineupwindow.SetActive(false);
		GenericHelper.NGUIOnClickSound(ui.button_close_lineup.gameObject, OnCloseLineupWindow);

		GenericHelper.NGUIOnClickSound(ui.btn_stone_exchange.gameObject, OnBtnShop);
		GenericHelper.NGUIOnClickSound(ui.btn_add_diamond.gameObject, OnAddDiamondReal);
		GenericHelper.NGUIOnClickSound(ui.btn_add_money.gameObject, OnAddGold);
        Card2pb.Operation o = GameRuntimeData.FindOperationById(165);

		UpdateMyselfItemsUI();

		if (GameRuntimeData.userinfo.crys == 0)
		{
		}
        LoadingUI.Clear();

		// Hides the template tab button; CreateGridList clones it once the list arrives.
		ui.btn_tab_base.gameObject.SetActive(false);
		StartCoroutine(RequestCardIds());
	}

	/// <summary>
	/// StopAllCoroutines also cancels pending list requests and lineup loading, and resetting
	/// initTabDropId means a preselected tab applies to one visit only.
	/// </summary>
	private void LeaveUI()
	{
		if (currentTabState != null)
		{
			currentTabState.OnLeave();
			UnityEngine.Object.Destroy(currentTabState.gameObject);
			currentTabState = null;
			currentTabIndex = -1;
		}

		lineupItems.Clear();
		StopAllCoroutines();
		initTabDropId = -1;
	}

	/// <summary>
	/// Must be called before the list finishes loading, because LoadDrawCardList reads this value
	/// once and then resets it to -1.
	/// </summary>
	public void SetInitializeTabDropId(int dropId)
	{
		initTabDropId = dropId;
	}

	IEnumerator RequestCardIds()
	{
		SendRequestDrawList(LoadDrawCardList);
		yield break;
	}

	/// <summary>
	/// Needs a selected tab whose button is in tabObjTable; the dictionary indexer throws
	/// KeyNotFoundException when currentTabIndex is -1 or unknown.
	/// </summary>
	public void ShowTabFx()
	{
		GameObject targetGo = tabObjTable[currentTabIndex];
		if (targetGo == null)
		{
			return;
		}
		GameObject vfxGo = GenericHelper.FindChildByName(targetGo, "particle");
		if (vfxGo != null)
		{
			vfxGo.SetActive(true);
		}
	}

	public void HideTabFx()
	{
		GameObject targetGo = tabObjTable[currentTabIndex];
		if (targetGo == null)
		{
			return;
		}
		GameObject vfxGo = GenericHelper.FindChildByName(targetGo, "particle");
		if (vfxGo != null)
		{
			vfxGo.SetActive(false);
		}
	}

	/// <summary>
	/// Changes the selected tab. It destroys the previous tab component, turns on the particle
	/// child only for the chosen button, and creates a new GameObject under the NGUI root to hold
	/// the new component. The pickup type from the tab's info overrides defaultType, with Mix
	/// mapping to Gold. Every draw type currently gets a DrawCardTabHero component. Selecting the
	/// tab that is already selected does nothing.
	/// </summary>
	private void ChangeTabState(int tabIndex, DrawCardTabBase.DrawCardType defaultType = DrawCardTabBase.DrawCardType.Hero)
	{
		// Returning here keeps the existing tab component from being rebuilt when its own button
		// is clicked again.
		if (currentTabIndex == tabIndex)
		{
			return;
		}

		if (currentTabState != null)
		{
			currentTabState.OnLeave();
			UnityEngine.Object.Destroy(currentTabState.gameObject);
			currentTabState = null;
		}

		foreach (KeyValuePair<int, GameObject> kvp in tabObjTable)
		{
			GameObject obj_Particle = GenericHelper.FindChildByName(kvp.Value, "particle");
			if (obj_Particle != null)
			{
				if (tabIndex == kvp.Key)
				{
					obj_Particle.SetActive(true);
				}
				else
				{
					obj_Particle.SetActive(false);
				}
			}
		}


		// Change Tab Object
		{
			GameObject obj = new GameObject("StateTab" + tabIndex);
			obj.transform.parent = StateManager.share.ngui_2d_root.transform;
			obj.transform.localPosition = Vector3.zero;
			obj.transform.localRotation = Quaternion.Euler(Vector3.zero);
			obj.transform.localScale = Vector3.one;

			if (responseDropIdTable != null)
			{
				if (responseDropIdTable.ContainsKey(tabIndex))
				{
					int dropId = responseDropIdTable[tabIndex];
					DrawCardTabInfo tabInfo = responseDropTabTable[dropId];
					switch (tabInfo.GetPickUpType())
					{
						case DrawCardTabBase.PickUpType.Hero:
							defaultType = DrawCardTabBase.DrawCardType.Hero;
							break;
						case DrawCardTabBase.PickUpType.Equip:
							defaultType = DrawCardTabBase.DrawCardType.Equip;
							break;
						case DrawCardTabBase.PickUpType.Goods:
							defaultType = DrawCardTabBase.DrawCardType.Goods;
							break;
						case DrawCardTabBase.PickUpType.Mix:
							defaultType = DrawCardTabBase.DrawCardType.Gold;
							break;
						default:
							// An unknown pickup type stops the switch here, before currentTabIndex
							// and currentTabState are set.
							Debug.LogError("[StateDrawCard] Not Same Drop Type ! drop_type=" + tabInfo.GetPickUpType());
							return;
					}
				}
			}

			DrawCardTabBase tabBack = null;
			switch (defaultType)
			{
				case DrawCardTabBase.DrawCardType.Hero:
					tabBack = obj.GetComponent<DrawCardTabHero>();
					if (tabBack == null)
					{
						tabBack = obj.AddComponent<DrawCardTabHero>();
					}
					break;
				case DrawCardTabBase.DrawCardType.Equip:
					tabBack = obj.GetComponent<DrawCardTabHero>();
					if (tabBack == null)
					{
						tabBack = obj.AddComponent<DrawCardTabHero>();
					}
					break;
				case DrawCardTabBase.DrawCardType.Goods:
					tabBack = obj.GetComponent<DrawCardTabHero>();
					if (tabBack == null)
					{
						tabBack = obj.AddComponent<DrawCardTabHero>();
					}
					break;
				case DrawCardTabBase.DrawCardType.Gold:
					tabBack = obj.GetComponent<DrawCardTabHero>();
					if (tabBack == null)
					{
						tabBack = obj.AddComponent<DrawCardTabHero>();
					}
					break;
			}

			if (tabBack == null)
			{
				return;
			}

			// The index is stored only after a component exists, so that GetCurrentTabInfo and the
			// Fx methods see a consistent selection.
			currentTabIndex = tabIndex;
			currentTabState = tabBack;

			if (responseDropIdTable != null)
			{
				if (responseDropIdTable.ContainsKey(currentTabIndex))
				{
					int dropId = responseDropIdTable[currentTabIndex];
					currentTabState.SetDrawInfo(responseDropTabTable[dropId]);

                    // Copies the index to a static field on DrawCardTabHero, where code outside
                    // this class can read it.
                    DrawCardTabHero.currentTabIndex = currentTabIndex;
				}
			}

			// The parent state and draw type are set before OnEnter so that the tab can use them
			// while it initialises.
			currentTabState.SetTabParentState(this);
			currentTabState.SetDrawType(defaultType);
			currentTabState.OnEnter();
		}

		UpdateMyselfItemsUI();
	}

	/// <summary>
	/// Returns null when no tab is selected or the list is empty; otherwise the drop-id indexer
	/// needs currentTabIndex to be a key in responseDropIdTable.
	/// </summary>
	public DrawCardTabInfo GetCurrentTabInfo()
	{
		if (currentTabIndex < 0)
		{
			return null;
		}

		if (responseDropIdTable.Count <= 0)
		{
			return null;
		}

		int dropId = responseDropIdTable[currentTabIndex];
		if (responseDropTabTable.ContainsKey(dropId))
		{
			return responseDropTabTable[dropId];
		}
		return null;
	}

	private void UpdatePlayerPropertyUI()
	{
		UpdateTopBar();
	}

	public GameObject GetBackButtonObj()
	{
		if (ui != null)
		{
			return ui.btn_back.gameObject;
		}
		return null;
	}

	private void CreateTopBar()
	{
		m_widget_topbar = WidgetStateTopbar.Create(this, mUIRoot);

		m_topbar = TopbarPanel.Attach(mUIRoot);
	}
	public void UpdateTopBar()
	{
		if (m_topbar != null)
			m_topbar.UpdateTopbar();
	}

	/// <summary>
	/// Plays the draw-scene music loop and runs the back-button guides; PlayerGuideForDrawCard
	/// stops at the first guide whose InitData returns true.
	/// </summary>
	public void Init()
	{
		MusicPlayer2D.share.Loop("gacha");
		waitresponse = false;

		PlayerGuideForDrawCard();
	}

	private void OnBtnShop(GameObject go)
	{
		mDrawCardStore.setfrom(StateBaseShop.ShopBackState.StateBlowBallon);
		this.ToDrawCardStore();
	}

	public void ToState()
	{
		ToNull();
	}

	public void PlayerGuideForDrawCard()
	{
		if (GuideManager.Share.InitData(ui.btn_back.transform, GuideType.Guide_2ndChuangGuan_Back))
			return;

		if (GuideManager.Share.InitData(ui.btn_back.transform, GuideType.Guide_drawcard2_Back))
			return;

	}

	/// <summary>
	/// The child state's update is wrapped in try/catch, so an exception there is logged and the
	/// tab update and topbar refresh still run this frame.
	/// </summary>
	public override void OnUpdate()
	{
		try
		{
			if (current != null)
			{
				current.OnUpdate();
			}
		}
		catch (Exception e)
		{
			Debug.LogError(e.Message + "/" + e.StackTrace);
		}

		if (currentTabState != null)
		{
			currentTabState.OnUpdate();
		}

		// Unity's bool conversion is false for a destroyed or missing TopbarPanel.
		if (m_topbar)
			m_topbar.UpdateTopbar();
	}
	/// <summary>
	/// Steps back to the previous state if the parent can roll back; otherwise goes to the main
	/// stage menu.
	/// </summary>
	void OnButBack(GameObject go)
	{
		if (stateParent.CanRollback())
			stateParent.RollbackState();
		else
			StateManager.share.ToMainMenu(StateMainMenu.MainMenuType.MainStage);
	}


	/// <summary>
	/// Both the help and guideline buttons share one window; each turns on its own pair of texts,
	/// hides the other pair, and resets the scroll view so that the window opens at the top.
	/// </summary>
	void OnOpenHelpWindow(GameObject go)
	{
		if (ui.pgo_helpwindow != null)
		{
			ui.pgo_helpwindow.SetActive(true);
			ui.mltext_gachatitle.gameObject.SetActive(true);
			ui.mltext_gachahelp.gameObject.SetActive(true);
			ui.mltext_guidelinetitle.gameObject.SetActive(false);
			ui.mltext_guidelinehelp.gameObject.SetActive(false);

			UIScrollView scrollView = null;
			GameObject scrollViewObj = GenericHelper.FindChildByPartName(ui.pgo_helpwindow.gameObject, "Scroll View");
			if (scrollViewObj != null)
			{
				scrollView = scrollViewObj.GetComponent<UIScrollView>();
				if (scrollView != null)
				{
					scrollView.ResetPosition();
				}
			}
		}
	}

	public void OnOpenGuidelineWindow(GameObject go)
	{
		if (ui.pgo_helpwindow != null)
		{
			ui.pgo_helpwindow.SetActive(true);
			ui.mltext_gachatitle.gameObject.SetActive(false);
			ui.mltext_gachahelp.gameObject.SetActive(false);
			ui.mltext_guidelinetitle.gameObject.SetActive(true);
			ui.mltext_guidelinehelp.gameObject.SetActive(true);

			UIScrollView scrollView = null;
			GameObject scrollViewObj = GenericHelper.FindChildByPartName(ui.pgo_helpwindow.gameObject, "Scroll View");
			if (scrollViewObj != null)
			{
				scrollView = scrollViewObj.GetComponent<UIScrollView>();
				if (scrollView != null)
				{
					scrollView.ResetPosition();
				}
			}
		}
	}

	void OnCloseHelpWindow(GameObject go)
	{
		if (ui.pgo_helpwindow != null)
		{
			ui.pgo_helpwindow.SetActive(false);
		}
	}

    /// <summary>
    /// Sets isPopUp so that OnBackKey closes this window instead of leaving the scene. It stops any
    /// lineup still loading, destroys the old rows and asks the server for the lineup of dropId.
    /// The response is shown only if the window is still open when it arrives.
    /// </summary>
    public void OnOpenLineupWindow(GameObject go, int dropId)
    {
        isPopUp = true;
        if (lineupLoadCor != null)
        {
            StopCoroutine(lineupLoadCor);
            lineupLoadCor = null;
        }

        ui.pgo_lineupwindow.SetActive(true);
        ui.pgo_linupinfo.SetActive(false);

        foreach (DrawCardLineupItem item in lineupItems)
        {
            Destroy(item.gameObject);
        }
        lineupItems.Clear();

		//send to server
		Card2pb.getDrawLineupRequest req = new Card2pb.getDrawLineupRequest();
		req.id = dropId;

        WWWRequest wwwreq = WWWRequestHelper.SendRequest2<Card2pb.getDrawLineupRequest, Card2pb.getDrawLineupResponse>(WWWURL.getDrawLineup, req, delegate(Card2pb.getDrawLineupResponse response)
        {
            if (ui.pgo_lineupwindow.activeSelf)
            {
                lineupLoadCor = StartCoroutine(LoadDrawLineupListAsync(response.DrawLineup));            
            }
        }, true, true, 100f);
    }

    /// <summary>
    /// Undoes OnOpenLineupWindow: stops loading, destroys the rows, hides the window and clears
    /// isPopUp.
    /// </summary>
    public void OnCloseLineupWindow(GameObject go)
    {
        if (lineupLoadCor != null)
        {
            StopCoroutine(lineupLoadCor);
            lineupLoadCor = null;
        }

        foreach (DrawCardLineupItem item in lineupItems)
        {
            Destroy(item.gameObject);
        }
        lineupItems.Clear();
        ui.pgo_lineupwindow.SetActive(false);
        isPopUp = false;
    }

	/// <summary>
	/// Opens the gold top-up widget; its callback refreshes the currency labels and the current
	/// tab's money values.
	/// </summary>
	public void OnAddGold(GameObject go)
	{
        WidgetStateAlchemy.Create(StateManager.share, StateManager.share.ngui_2d_root, true, null, delegate(int val)
        {
            UpdateMyselfItemsUI();
            if (currentTabState != null)
            {
                currentTabState.UpdatePossessionMoneyValues();
            }
        }, true);
	}

	public void OnAddDiamondReal(GameObject go)
	{
        WidgetStateRecharge.Create(StateManager.share, StateManager.share.ngui_2d_root, true, null, delegate(int val)
        {
            UpdateMyselfItemsUI();
            if (currentTabState != null)
            {
                currentTabState.UpdatePossessionMoneyValues();
            }
        }, true);
	}

	/// <summary>
	/// Returns how many cards to draw at once, capped at 10 and at the cards left before
	/// maxCardNum; drawOneCardCost must not be zero. Example: friendPoint 250, cost 20, current 45,
	/// max 50 gives 12 affordable, which is at least 5 left, so the result is 5. With current 0 it
	/// gives 12, fewer than 50 left, so the result is capped to 10.
	/// </summary>
	int getDrawCardsNum(int friendPoint, int drawOneCardCost, int currentCardsNum, int maxCardNum)
	{
		if (currentCardsNum >= maxCardNum)
		{
            return 0;
        }
		else if (friendPoint / drawOneCardCost >= maxCardNum - currentCardsNum)
		{
			if (maxCardNum - currentCardsNum > 10)
				return 10;
			else
				return maxCardNum - currentCardsNum;
		}
		else
		{
			if (friendPoint / drawOneCardCost > 10)
				return 10;
			else
				return friendPoint / drawOneCardCost;
		}
	}

	void GotoRecharge()
	{
		WidgetStateRecharge.Create(this, StateManager.share.ngui_2d_root, false, null, null, false);
	}


	/// <summary>
	/// Before Start has run, the callback is stored and Start sends it later; this keeps the
	/// coroutine from starting too early.
	/// </summary>
	private void SendRequestDrawList(Action<Dictionary<int, DrawCardTabInfo>> doneAction, bool showWaiting = true)
	{
		if (isStarted)
		{
			StartCoroutine(RequestDrawCardListASync(doneAction, showWaiting));
			cacheListDoneAction = null;
		}
		else
		{
			cacheListDoneAction = doneAction;
		}
	}

    /// <summary>
    /// A preset DrawListResponse is used in place of the network. Both paths parse the response,
    /// set isDoneFirstList unless the guide is enabled, and then call doneAction with the
    /// drop-id-to-info table.
    /// </summary>
    private void RequestDrawCardListSync(Action<Dictionary<int, DrawCardTabInfo>> doneAction, bool showWaiting)
    {
		if (DrawListResponse != null)
		{
			ParseDrawListResponse(DrawListResponse);
			if (GameRuntimeData.IsEnabledGuideDrawCard())
			{
				isDoneFirstList = false;
			}
			else
			{
				isDoneFirstList = true;
			}
			doneAction(responseDropTabTable);
			DrawListResponse = null;
			return;
		}

        isPlayingListRequest = true;
        Debug.Log("RequestDrawCardListSync");
        Card2pb.getDrawListRequest req = new Card2pb.getDrawListRequest();
		req.old = false;
        listRequest = WWWRequestHelper.SendRequest2<getDrawListRequest, getDrawListResponse>(WWWURL.getNewDrawList, req, delegate(getDrawListResponse response)
        {
            ParseDrawListResponse(response);
			if (GameRuntimeData.IsEnabledGuideDrawCard())
			{
				isDoneFirstList = false;
			}
			else
			{
				isDoneFirstList = true;
			}
            isPlayingListRequest = false;

            doneAction(responseDropTabTable);
            listRequest = null;
        }, showWaiting, true, 100f);
    }

    /// <summary>
    /// Waits 0.1 s, then waits frame by frame until no other list request is in flight, so that
    /// only one request is sent at a time.
    /// </summary>
    private IEnumerator RequestDrawCardListASync(Action<Dictionary<int, DrawCardTabInfo>> doneAction, bool showWaiting)
    {
        yield return new WaitForSeconds(0.1f);

        while (isPlayingListRequest)
        {
            // need other request wait
            yield return null;
        }

        RequestDrawCardListSync(doneAction, showWaiting);
    }

	/// <summary>
	/// Rebuilds the tab buttons and picks the first tab: an explicit initTabDropId comes first,
	/// then the drop id left by a StateGetCard sibling (which is then reset to -1), and otherwise
	/// tab 0.
	/// </summary>
	private void LoadDrawCardList(Dictionary<int, DrawCardTabInfo> tabInfoTable)
	{
		CreateGridList();
        // This local, not the field, holds the chosen index; the field is set only inside
        // ChangeTabState.
        int currentTabIndex = 0;
        if (responseDropTabTable.Count > 0)
        {
            SceneState sceneState = this.stateParent as SceneState;
            StateGetCard getCardState = sceneState.GetChild<StateGetCard>();
            if (initTabDropId >= 0)
            {
                currentTabIndex = GetTabIndexByDropId(initTabDropId);
                initTabDropId = -1;
            }
            else if(getCardState != null)
            {
                int dropId = getCardState.GetTabDropId();
                currentTabIndex = GetTabIndexByDropId(dropId);
                getCardState.SetTabDropId(-1);
            }
            ChangeTabState(currentTabIndex, DrawCardTabBase.DrawCardType.Hero);
        }
	}

	/// <summary>
	/// Clones the hidden row template once per lineup entry, waiting 0.01 s between rows so that a
	/// long list loads over several frames. The grid is repositioned after each row, and the scroll
	/// view is reset after the first row and again at the end.
	/// </summary>
	private IEnumerator LoadDrawLineupListAsync(List<DrawLineup> list)
	{
		ui.pgo_linupinfo.SetActive(false);
		UIGrid grid = ui.pgo_linupinfo.transform.parent.GetComponent<UIGrid>();
		UIScrollView scrollView = grid.transform.parent.GetComponent<UIScrollView>();
		scrollView.ResetPosition();
		int count = 0;
		foreach (DrawLineup lineupInfo in list)
		{
			GameObject baseObj = UnityEngine.Object.Instantiate(ui.pgo_linupinfo);
			baseObj.transform.parent = ui.pgo_linupinfo.transform.parent;
            baseObj.transform.localPosition = Vector3.one;
            baseObj.transform.localScale = Vector3.one;
			DrawCardLineupItem itemCom = baseObj.GetComponent<DrawCardLineupItem>();
			if (itemCom != null)
			{
                itemCom.Load(lineupInfo.type, lineupInfo.id, lineupInfo.rate);
                baseObj.SetActive(true);
            }
			// Each clone is tracked so that closing or reopening the window can destroy it.
			lineupItems.Add(itemCom);
            grid.Reposition();
			if (count == 0)
			{
                scrollView.ResetPosition();
			}

			count++;
			yield return new WaitForSeconds(0.01f);
		}
        grid.Reposition();
        scrollView.ResetPosition();
	}

	/// <summary>
	/// Groups the response entries by drop_id and gives each new drop id the next tab index.
	/// Example: drop ids 5, 2, 5, 7 give tabs 0→5, 1→2, 2→7, and the info for drop 5 holds two
	/// entries. Both tables are cleared first, so each parse replaces the previous list.
	/// </summary>
	private void ParseDrawListResponse(Card2pb.getDrawListResponse response)
	{
		int listIndex = 0;
		responseDropIdTable.Clear();
		responseDropTabTable.Clear();

		foreach (Card2pb.DrawList drawInfo in response.DrawList)
		{
			if (GameRuntimeData.IsEnabledGuideDrawCard())
			{
				switch (drawInfo.drop_id)
				{
					case DROP_ID_HERO:
					case DROP_ID_EQUIPMENT:
					case DROP_ID_GOLD:
						break;
					default:
						continue;
				}
			}

            if (responseDropTabTable.ContainsKey(drawInfo.drop_id))
            {
                DrawCardTabInfo tabInfo = responseDropTabTable[drawInfo.drop_id];
                tabInfo.AddDrawList(drawInfo);
            }
			else
			{
                DrawCardTabInfo tabInfo = new DrawCardTabInfo();
                tabInfo.AddDrawList(drawInfo);

				responseDropTabTable.Add(drawInfo.drop_id, tabInfo);
				responseDropIdTable.Add(listIndex, drawInfo.drop_id);
				listIndex++;
			}
		}
	}

	/// <summary>
	/// Destroys the old tab buttons, then clones the template for each tab index. Each button is
	/// named after its index so that OnChangeTab can parse it back. A tab's badge is on, and saved
	/// as enabled until the next day, when it has a free single or ten draw or at least 10 tickets;
	/// otherwise it is saved as disabled.
	/// </summary>
	private void CreateGridList()
	{
		foreach (KeyValuePair<int, GameObject> kvp in tabObjTable)
		{
			UnityEngine.Object.Destroy(kvp.Value);
		}
		tabObjTable.Clear();

		GameObject goItemBase = ui.btn_tab_base.gameObject;
		GameObject goItemList = goItemBase.transform.parent.gameObject;
        UIGrid uiListGrid = goItemList.GetComponent<UIGrid>();

        BadgeHelper.GetInstance().ClearByGroup(BadgeHelper.GROUP_DRAW_CARD);
		
		foreach (KeyValuePair<int, int> kvp in responseDropIdTable)
		{
			int dropID = kvp.Value;
			GameObject obj = NGUITools.AddChild(goItemList, goItemBase);
			obj.SetActive(true);
			GenericHelper.NGUIOnClickSound(obj, OnChangeTab);
			obj.name = kvp.Key.ToString();
			
			GameObject down_face_badge = GenericHelper.FindChildByPartName(obj, "bg01", false, true);
			if (down_face_badge != null)
			{
				DrawCardTabInfo tabInfo = responseDropTabTable[dropID];

				string key = BadgeHelper.KEY_DRAW_CARD_PREFIX + dropID;

				if (tabInfo.IsFreeOne() || tabInfo.IsFreeTen())
				{
					BadgeHelper.GetInstance().SaveEnabledKeyToNextDay(key);
					down_face_badge.SetActive(true);
				}
				else if (tabInfo.GetTicketCount() >= 10)
				{
					BadgeHelper.GetInstance().SaveEnabledKeyToNextDay(key);
					down_face_badge.SetActive(true);
				}
				else
				{
					BadgeHelper.GetInstance().SaveDisableKeyToNextDay(key);
					down_face_badge.SetActive(false); 
				}
			}

			LoadAsyncTabTexture(dropID, obj);

			this.tabObjTable.Add(kvp.Key, obj);
		}

		// The template is hidden again because NGUITools.AddChild clones it with its current
		// active state, and the clones were activated one by one.
		goItemBase.SetActive(false);


		if (uiListGrid != null)
		{
			uiListGrid.Reposition();
		}

		UIScrollView uiScrollView = goItemList.transform.parent.gameObject.GetComponent<UIScrollView>();
		if (uiScrollView != null)
		{
			uiScrollView.ResetPosition();
		}
	}

	/// <summary>
	/// Returns the first tab index whose drop id matches; an unknown drop id or an empty table
	/// falls back to tab 0.
	/// </summary>
	private int GetTabIndexByDropId(int dropId)
	{
        if (responseDropIdTable == null || responseDropIdTable.Count <= 0)
        {
            return 0;
        }
		foreach (KeyValuePair<int, int> kvp in responseDropIdTable)
		{
            if (kvp.Value == dropId)
            {
                return kvp.Key;
            }
		}
		return 0;
	}

	/// <summary>
	/// Builds the texture path from the tab's icon name, so an icon name "x" gives
	/// "gacha/gacha_tab_x"; an empty icon name leaves the texture as it is. dropId must be a key in
	/// responseDropTabTable.
	/// </summary>
	public void LoadAsyncTabTexture(int dropId, GameObject tabObj)
	{
		UITexture uiTexture = GenericHelper.FindChildWidgetByName<UITexture>(tabObj, "Texture", false);
		if (uiTexture == null)
		{
			return;
		}

		DrawCardTabInfo tabInfo = responseDropTabTable[dropId];
		if (tabInfo != null)
		{
			if (!string.IsNullOrEmpty(tabInfo.GetIconName()))
			{
				uiTexture.enabled = false;
				string textureName = string.Format("gacha/gacha_tab_{0}", tabInfo.GetIconName());
				if (uiTexture != null)
				{
					uiTexture.enabled = true;
					var tex = ResManager.LoadTexture(textureName);
					uiTexture.mainTexture = tex;
				}
			}
		}
	}

	/// <summary>
	/// Unlike GetCurrentTabInfo, this checks both keys and returns null rather than throwing.
	/// </summary>
	private DrawCardTabInfo GetDrawListInTab(int tabIndex)
	{
		if (responseDropIdTable.ContainsKey(tabIndex))
		{
			int dropId = responseDropIdTable[tabIndex];
			if (responseDropTabTable.ContainsKey(dropId))
			{
				return responseDropTabTable[dropId];
			}
		}
		return null;
	}

	/// <summary>
	/// Refreshes the currency labels on step 0 of every 25 fixed steps; at Unity's default 0.02 s
	/// fixed step this is about every half second. Nothing runs before the UI root exists.
	/// </summary>
	private void FixedUpdate()
	{
		if (mUIRoot == null)
		{
			return;
		}
		if (time == 0)
		{
			UpdateMyselfItemsUI();
		}
		time++;
		if (time == 25)
		{
			time = 0;
		}
	}

	/// <summary>
	/// True only when count is positive and the cooldown in seconds has run out (zero or below).
	/// </summary>
	private bool CanFreeDrawCard(int Second, int count)
	{
		if (count <= 0)
		{
			return false;
		}

		if (Second > 0)
		{
			return false;
		}

		return true;
	}

	/// <summary>
	/// Formats seconds as zero-padded HH:MM:SS, and hours are not wrapped at 24. Example: 3725
	/// gives hour 1 → "01:", minute 125/60 = 2 → "02:", second 5 → "05", so the result is
	/// "01:02:05".
	/// </summary>
	private string TransformSecToTime(int sec)
	{
		string realSecond = "";

		int hour = sec / 3600;
		if (hour < 10)
		{
			realSecond = "0" + hour.ToString() + ":";
		}
		else
		{
			realSecond = hour.ToString() + ":";
		}

		int min = (sec % 3600) / 60;
		if (min < 10)
		{
			realSecond = realSecond + "0" + min.ToString() + ":";
		}
		else
		{
			realSecond = realSecond + min.ToString() + ":";
		}

		int smin = sec % 60;
		if (smin < 10)
		{
			realSecond = realSecond + "0" + smin.ToString();
		}
		else
		{
			realSecond = realSecond + smin.ToString();
		}

		return realSecond;
	}

	/// <summary>
	/// Returns true if any draw is ready. Since &amp;&amp; binds tighter than ||, each free draw
	/// needs both an expired cooldown and uses left, except free4, which needs only its cooldown.
	/// Holding at least the configured number of summon scrolls or gem-draw items also returns
	/// true.
	/// </summary>
	public static bool IsHint()
	{
		int count = 0;
		count = GameRuntimeData.GetItemCount(GameInfoDatabase.gameinfoConfig.baseConfig.summonScrollID);
		int gemDrawCount = GameRuntimeData.GetItemCount(GameInfoDatabase.gameinfoConfig.baseConfig.gemDrawID);

		bool ishint = false;
		if (GameRuntimeData.userinfo.draw_free1_colling <= 0 && GameRuntimeData.userinfo.draw_free1_less_num > 0
		|| GameRuntimeData.userinfo.draw_free2_colling <= 0 && GameRuntimeData.userinfo.draw_free2_less_num > 0
		 || GameRuntimeData.userinfo.draw_free4_colling <= 0
		 || GameRuntimeData.userinfo.draw_free5_colling <= 0 && GameRuntimeData.userinfo.draw_free5_less_num > 0
		 || count >= GameInfoDatabase.gameinfoConfig.baseConfig.newSummonScrollNum
		 || gemDrawCount >= GameInfoDatabase.gameinfoConfig.baseConfig.gemDrawNum)
		{
			ishint = true;
		}
		return ishint;
	}

	public void UpdateMyselfItemsUI()
	{
		if (ui.label_gold != null)
		{
			ui.label_gold.text = GameRuntimeData.userinfo.money.ToString();
		}

		if (ui.label_stone_num != null)
		{
			ui.label_stone_num.text = GameRuntimeData.userinfo.gem.ToString();
		}

		if (ui.label_crystal != null)
		{
			ui.label_crystal.text = GameRuntimeData.userinfo.crystal.ToString();
		}

	}

	CommonTip mTip;

	/// <summary>
	///  显示tip详细信息
	/// </summary>
	/// <param name="rewardInfo"></param>
	public void ShowTip(RewardInfo rewardInfo)
	{
		if (rewardInfo == null)
			return;

		if (mTip == null)
			mTip = CommonTip.Create();

		mTip.gameObject.SetActive(true);
		mTip.UpdateUI(rewardInfo);
	}
	/// <summary>
	///  隐藏tip信息
	/// </summary>
	public void HideTip()
	{
		if (mTip != null)
			mTip.gameObject.SetActive(false);
	}

    /// <summary>
    /// 弹出奖励物品
    /// </summary>
    /// <param name="go"></param>
    /// <param name="ispressed"></param>
	private void Ontips(GameObject go, bool ispressed)
	{
		foreach (GameObject obj in dic.Keys)
		{
			if (obj == go)
			{
				m_detail = dic[obj];
				break;
			}
		}

		RewardInfo info = new RewardInfo(m_detail);
		if (ispressed)
		{
			ShowTip(info);
		}
		else
		{
			HideTip();
		}
	}

	/// <summary>
	/// The button's name is its tab index, as set by CreateGridList.
	/// </summary>
	private void OnChangeTab(GameObject go)
	{
		int tabIndex = int.Parse(go.name);
		ChangeTabState(tabIndex, DrawCardTabBase.DrawCardType.Hero);
	}

    /// <summary>
    /// Handles Back in priority order: the store child state, then the open lineup window, then
    /// leaving the scene. Leaving happens only when no tab pop-up, recharge or alchemy widget, or
    /// item dialog is open.
    /// </summary>
    public override void OnBackKey(Action leftAction = null, Action rightAction = null)
    {
        if (mCurrent != null)
        {
            StateBaseShop.share.OnBackKey();
        }
        else if (ui.pgo_lineupwindow.activeSelf)
        {
            OnCloseLineupWindow(null);
        }
        else if (currentTabState != null && !isPopUp && !currentTabState.isPopUp)
        {
            if (WidgetStateRecharge.share == null &&
            WidgetStateAlchemy.share == null &&
            !TopbarPanel.isPopupUseItemDialog)
            {
                OnButBack(null);
            }
        }
       
    }

    /// <summary>
    /// Order matters: CreateUI sets ui, which InitUI and Init use; InitUI starts the list request;
    /// AddStates adds the store child and clears the current child state.
    /// </summary>
    public override void OnEnter()
    {
        mShare = this;

        CreateUI();

        InitUI();
        Init();

        AddStates();
    }

    /// <summary>
    /// Tears down the tabs and coroutines, drops UI references, destroys the tip and unloads
    /// resources, including any tracked tab asset bundles.
    /// </summary>
    public override void OnLeave()
    {
        base.OnLeave();

        LeaveUI();


        ui = null;
        m_topbar = null;
        if (mTip != null)
        {
            GameObject.Destroy(mTip.gameObject);
            mTip = null;
        }
        ResManager.UnloadAllAssets();
        ResManager.ClearUp();
        if (currentTabState != null)
        {
            currentTabState.OnLeave();
        }

        if (tabbundles != null)
        {
            Debug.Log("On leave:" + tabbundles.Count);
            AssetBundleHelper.UnloadTrackedBundles(tabbundles);
        }
    }

    static protected StateDrawCard mShare;

    /// <summary>
    /// Set on every OnEnter, unlike the static instance, which keeps the first object that ran
    /// Awake.
    /// </summary>
    static public StateDrawCard share
    {
        get
        {
            return mShare;
        }
    }

    protected DrawCardStore mDrawCardStore;
    private List<AssetBundle> tabbundles;

    protected ui_scene_calling ui;
    /// <summary>
    /// Needs AddStates to have run, since mDrawCardStore is created there.
    /// </summary>
    public void ToDrawCardStore()
    {
        ChangeState(mDrawCardStore);
    }

    public void ToNull()
    {
        ChangeState(null);
    }

    protected void AddStates()
    {
        mDrawCardStore = AddChild<DrawCardStore>();

        ToState();
    }

    protected void CreateUI()
    {
        CreateUIRoot("ui_new/ui_scene_calling");
        // Every ui access in this class depends on the component fetched here.
        ui = uiroot.GetComponent<ui_scene_calling>();
    }

    /// <summary>
    /// Set while the lineup window is open; OnBackKey checks it before leaving the scene.
    /// </summary>
    private bool isPopUp;
}
