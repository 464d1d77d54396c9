/*
 * Runs the union hall screen, a five-tab view of union summary, member management, recruit
 * applications, event history and building upgrades. It draws from cached player and union data in
 * GameRuntimeData and from static tables in GameInfoDatabase. OnEnter builds the UI root, wires
 * the tabs and opens the summary tab; each tab's Show and Update methods then read the cached
 * data, rebuild their list rows and rebind their buttons. Player actions send WWWRequestHelper
 * requests, and their callbacks patch the cached data and redraw the affected tab, while popups
 * set isPopUp so the back key waits. OnUpdate sends a periodic refresh, and Update keeps counts
 * and hints current and catches the case where the player has left the union.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using Card2pb;
using UnityEngine;


public class StateUnionHall:SceneState 
{
	/// <summary>
	/// Building slot indexes. UpdateBuildingInfoPanel creates BUILDING_MAX rows, indexes 0 to 4,
	/// and its switch maps each index to a building, so raising BUILDING_MAX adds rows for the
	/// later switch cases.
	/// </summary>
	private const int BUILDING_HOME			=  	0;
	private const int BUILDING_TREE			=	1;
	private const int BUILDING_SHOP			=	2;
	private const int BUILDING_ACADEMY		=  	3;
	private const int BUILDING_UNION_BOSS    =  	4;
	private const int BUILDING_UNION_BATTLE  =  	5;
	private const int BUILDING_UNION_MINE    =  	6;
	private const int BUILDING_MAX			=	5;
	
	/// <summary>
	/// The player's own leaguer record, found in InitUI by matching the logged-in user id. Building
	/// buttons and the job-change checks read its job, and ChangeJob compares its user_id to refuse
	/// changing one's own job. It stays null if the player is absent from the leaguer dictionary.
	/// </summary>
	private SociatyLeaguerInfo mOwnInfo;

	/// <summary>
	/// Working copy of the union emblem. Each summary refresh loads it from the union's icon
	/// string, the four arrow buttons step it while the editor is open, and QuestChangeIcon
	/// serializes it for the server. Cancelling the editor reloads it from the stored string
	/// through UpdateUnionInfoPanel, which drops unsent edits.
	/// </summary>
	private UnionIconData mUnionIconData = new UnionIconData();

	/// <summary>
	/// Job codes as stored in SociatyLeaguerInfo.job; a smaller number is a higher rank. The member
	/// sorts rely on this to put the Master first, and CanFireMember compares the raw numbers, so
	/// reordering the values changes both. Codes outside 1 to 4 get the ordinary member label.
	/// </summary>
	public enum UserJob
	{
	    None = 0,
		Master = 1,
	    SubMaster = 2,
		Veteran = 3,
	    Elite = 4,
		Member = 5,
	}

	/// <summary>
	/// Step of the shared confirmation panel changedecPanel. OnChangeDeclarationOk switches on it
	/// to decide whether to send a declaration, ask for a new name after a gem check, send a name,
	/// or send the icon, and EditSociatyNameIconCallback reads it to pick the error message.
	/// </summary>
	private enum changedectype
	{
		none = 0,
		declaration = 1,
		unionnameconfirm = 2,
		unionname = 3,
		unioniconconfirm = 4,
		mailall = 5,
	}

	/// <summary>
	/// The live instance, set in OnEnter so other screens can reach it through share. ui is set to
	/// null in OnLeave, and most refresh methods return early while it is null, so callbacks that
	/// arrive after leaving draw nothing.
	/// </summary>
	protected static StateUnionHall mShare;
	protected ui_union_hall ui;

	public static StateUnionHall share
	{
		get
		{
			return mShare;
		}
	}

	/// <summary>
	/// Content roots of the five tabs, found by name in InitUI. ToToggleTab keeps at most one of
	/// them active by hiding the one named in currentToggleTab before it shows the new one.
	/// </summary>
	GameObject UnionInfoPanel = null;
	GameObject MemberInfoPanel = null;
	GameObject RecruitInfoPanel = null;
	GameObject EventInfoPanel = null;
	GameObject BuildingInfoPanel = null;
	GameObject changedecPanel = null;

	/// <summary>
	/// Name of the open tab, one of the Toggle_n strings below, or null before the first
	/// ToToggleTab call. Tab clicks compare the clicked object's name to these strings, so the
	/// toggle GameObjects must carry exactly these names.
	/// </summary>
	string currentToggleTab = null;

	static string sUnionInfo = "Toggle_1";
	static string sMemberInfo = "Toggle_2";
	static string sRecruitInfo = "Toggle_3";
	static string sEventInfo = "Toggle_4";
	static string sBuildingInfo = "Toggle_5";

	/// <summary>
	/// Animated badge on the recruit tab, switched on and off by UpdateHint.
	/// </summary>
	GameObject mHintNewRecruit = null;
	/// <summary>
	/// Set by QuitUnion before the quit request goes out. While it is false, Update treats
	/// sociaty_id dropping to 0 as being expelled and shows the fired notice; setting it first
	/// keeps a voluntary quit from showing that notice.
	/// </summary>
	public bool quest2quit = false;
	/// <summary>
	/// Union name captured just before quitting, so the success tip in RequestQuitUnionCallback can
	/// still name the union it left.
	/// </summary>
	string quitunionname = string.Empty;

	GameObject upgradewin = null;
	GameObject upgradewin2 = null;

	GameObject changeicon = null;

	/// <summary>
	/// Building type picked in OnBtnUpgrade, a Toupgrade value, or -1 before any pick. OnUpgradeOk
	/// sends it and UpgradeSuccess switches on it; it keeps its value after an upgrade.
	/// </summary>
	int Toupgradecon = -1;
	
	private changedectype curchangedectype = changedectype.none;

	/// <summary>
	/// Seconds gathered toward the next 60-second presence refresh in OnUpdate.
	/// </summary>
	float UpdateOnlineTime = 0;

	/// <summary>
	/// Time.time of the last apply-list and history requests. Opening either tab within 30 seconds
	/// of the last request redraws cached data instead of asking the server again.
	/// </summary>
	private float lastSociatyGetApplyListtime = 0;
	private float lastSociatyGetHistorytime = 0;
	
	/// <summary>
	/// The order matters: mShare is set first so code reached during setup can find this instance,
	/// and CreateUI must set ui and the UI root before InitUI searches them for panels.
	/// </summary>
	public override void OnEnter ()
	{
		mShare = this;
 
	  	CreateUI();
	  	
		InitUI();
		
		Init();
	}

	/// <summary>
	/// Stops this object's coroutines, runs the state change, then sets ui to null so pending
	/// callbacks and Update return early. Finally it asks the lobby to redraw, since actions taken
	/// here may have changed data the lobby shows.
	/// </summary>
	public override void OnLeave ()
	{
		StopAllCoroutines();

		ToState();
		
		base.OnLeave();

		ui = null;
		
		StateUnionLobby.share.UpdateUI();
	}
	
	void ToState()
	{
		ChangeState(null);
	}

	/// <summary>
	/// Loads the hall prefab under a new UI root and takes its ui_union_hall component, which holds
	/// the widget references used throughout this class.
	/// </summary>
	protected void CreateUI()
	{
		CreateUIRoot("ui_new/ui_union_hall");
		ui = uiroot.GetComponent<ui_union_hall>();
	}

	//是否有需要隐藏弹出框的情况，如出现升级窗口
	public bool isPopUp;

	/// <summary>
	/// Clears isPopUp. Most tips and dialogs here receive it as their close callback, and the code
	/// sets isPopUp just before opening them, so the back key only leaves the hall once no such
	/// popup is showing.
	/// </summary>
	public void closePopUp()
	{
		isPopUp = false;
	}

	/// <summary>
	/// Closes the topmost layer first: an open player profile, then the emblem editor, the mail
	/// panel, the upgrade confirm window and the upgrade result panel, checked in that order. Only
	/// when none is open and isPopUp is false does the key leave the hall, so a press while a tip
	/// is up does nothing.
	/// </summary>
	public override void OnBackKey(System.Action leftAction = null, System.Action rightAction = null)
	{
		if(TStatePlayerInfo.share != null)
		{
			TStatePlayerInfo.share.OnBackKey(leftAction, rightAction);
		}
		else if(changeicon.activeSelf)
		{
			OnChangeiconcancel(null);
		}
		else if(mailpanel.activeSelf)
		{
			OnMailCancel(null);
		}
		else if(upgradewin.activeSelf)
		{
			OnUpgradeCancel(null);
		}
		else if(ui.pgo_upgrade_info.activeSelf)
		{
			OnUpgradeInfoConfirm(null);
		}
		else if(!isPopUp)
		{
			OnBack(null);
		}
	}

	void InitUI()
	{
		//UnionInfo
		string levelstring = MLString.union_buildingname_hall + " LV"+GameRuntimeData.GameUserInfo.userSociaty.level.ToString();

		// All five tab toggles share OnToggleTab, which tells them apart by their GameObject
		// names.
		GenericHelper.NGUIOnClickSound(ui.btn_back.gameObject, OnBack);

		GenericHelper.NGUIOnClickSound(ui.toggle_1.gameObject, OnToggleTab);
		GenericHelper.NGUIOnClickSound(ui.toggle_2.gameObject, OnToggleTab);
		GenericHelper.NGUIOnClickSound(ui.toggle_3.gameObject, OnToggleTab);
		GenericHelper.NGUIOnClickSound(ui.toggle_4.gameObject, OnToggleTab);
		GenericHelper.NGUIOnClickSound(ui.toggle_5.gameObject, OnToggleTab);

		// Tab roots are looked up by object name under the UI root; renaming these objects in the
		// prefab breaks every tab method.
		UnionInfoPanel = GenericHelper.FindChildByName(mUIRoot, "Union_Info_Panel", true);
		MemberInfoPanel = GenericHelper.FindChildByName(mUIRoot, "Member_Info_Panel", true);
		RecruitInfoPanel = GenericHelper.FindChildByName(mUIRoot, "Recruit_Info_Panel", true);
		EventInfoPanel = GenericHelper.FindChildByName(mUIRoot, "Event_Info_Panel", true);
		BuildingInfoPanel = GenericHelper.FindChildByName(mUIRoot, "Structure_Info_Panel", true);

		changedecPanel = GenericHelper.FindChildByName(mUIRoot, "panel_change_declaration", true);

		mHintNewRecruit = GenericHelper.FindChildByName(mUIRoot, "Sprite_Hint3", true);
		
		// Hint badges start hidden; UpdateHint later shows the recruit badge when there are new
		// applications.
		ui.sprite_hint1.gameObject.SetActive(false);
		ui.sprite_hint3.gameObject.SetActive(false);
		ui.sprite_hint4.gameObject.SetActive(false);
		ui.sprite_hint5.gameObject.SetActive(false);
		
		// Linear scan of the leaguer dictionary for the logged-in user's record; the first match
		// wins.
		Dictionary<long, SociatyLeaguerInfo>sociatyLeaguerInfo = GameRuntimeData.GameUserInfo.sociatyLeaguerInfo;
		foreach(KeyValuePair<long,SociatyLeaguerInfo> kv in sociatyLeaguerInfo)
		{
			if(GameRuntimeData.userinfo.id == kv.Value.user_id)
			{
				mOwnInfo = kv.Value;
				break;
			}
		}

		//初始化页面
		currentToggleTab = null;
		// currentToggleTab is reset to null so ToToggleTab neither skips the call nor hides a
		// panel. Opening the summary tab first also fills the job caps from sociatyBasic before
		// the member tab can use them.
		ToToggleTab(sUnionInfo);
		
		// For this third-party build the mail input starts out empty.
		if (Config.Get().ThirdParty == ThirdPartyType.fenvevia)
		{
			ui.input_mailcontent.value = string.Empty;
		}

		// With VIP disabled, the VIP column headers are blanked here; member rows blank their own
		// VIP text in InitMemberInfoItem.
		if (GameInfoDatabase.gameinfoConfig.baseConfig.enable_vip == 0)
		{
			GameObject vip = GenericHelper.FindChildByName(mUIRoot, "member_vip", true).transform.Find("Label").gameObject;
			vip.GetComponent<UILabel>().text = string.Empty;

			GameObject title1 = GenericHelper.FindChildByName(mUIRoot, "member_title1", true).transform.Find("Label").gameObject;
			title1.GetComponent<UILabel>().text = string.Empty;
		}

		//建筑详情弹出框
		GameObject structpanel = GenericHelper.FindChildByName(BuildingInfoPanel, "structure_par", true);
		// Row templates start hidden. The update methods switch a template on only while they
		// clone rows from it, so the clones come out active and the template itself stays out of
		// the visible list.
		if(structpanel != null)
		{
		  structpanel.SetActive(false);
		}

		//公会事件弹出框
		GameObject eventpanel = GenericHelper.FindChildByName(EventInfoPanel, "event_par", true);
		if(eventpanel != null)
		{
		  eventpanel.SetActive(false);
		}

		//发公会邮件弹出框
		mailpanel = GenericHelper.FindChildByName(MemberInfoPanel, "Mail_Panel", true);


		//升级面板
		upgradewin = GenericHelper.FindChildByName(mUIRoot, "upgrade_window_Panel", true);
		// upgradewin is the confirm window root and upgradewin2 its inner window. OnBtnUpgrade
		// shows both, and closing hides only upgradewin.
		upgradewin2 = GenericHelper.FindChildByName(upgradewin, "upgrade_window", true);

		//修改公会图标
		changeicon = GenericHelper.FindChildByName(mUIRoot, "change_emblem", true);
	}

	/// <summary>
	/// Empty hook, called last from OnEnter.
	/// </summary>
	void Init()
	{
	}

	/// <summary>
	/// Adds each frame's deltaTime and, once 60 seconds have gathered, resets the counter to 0 and
	/// sends the updateLeaguerTime request. At 60 frames per second that is roughly one request
	/// every 3600 frames. Any time past 60 seconds is dropped rather than carried over.
	/// </summary>
	public override void OnUpdate()
	{
		UpdateOnlineTime += UnityEngine.Time.deltaTime;
		if (UpdateOnlineTime >= 60f)
		{
			UpdateOnlineTime = 0;
			WWWRequest req = WWWRequestHelper.SendRequest2<PublicResponse>(WWWURL.updateLeaguerTime, updateLeaguerTimeCallback, false, false, 100f);
		}
	}

	/// <summary>
	/// Only a non-null response with status true redraws the open tab through UnionTimeUpdated;
	/// anything else leaves the screen as it is.
	/// </summary>
	void updateLeaguerTimeCallback (Card2pb.PublicResponse response)
	{
		if (response == null)
		{
			return;
		}

		if (response.status == true)
		{
            UnionTimeUpdated();
		}
	}

	/// <summary>
	/// Returns early when the UI is gone, data is missing, or an expulsion has already been
	/// handled. If sociaty_id is 0 and no quit was requested, the player has been removed from the
	/// union: isfired is set first so this block runs only once, and closing the tip returns to the
	/// main menu. Otherwise the method updates the mail character counter, the recruit hint and the
	/// member count label.
	/// </summary>
	public void Update()
	{
		if (ui == null)
		{
			return;
		}
		
		if(GameRuntimeData.GameUserInfo == null)
		{
		  return;
		}
		
		//离开公会
		if(StateUnionLobby.share.isfired == true)
		{
		  return;
		}
		
		if(quest2quit == false)
		{
		  if(GameRuntimeData.GameUserInfo.userInfo.sociaty_id == 0)
		  {
			StateUnionLobby.share.isfired = true;
			string title = string.Empty;
			string content = MLString.union_fired;
			TopbarPanel.PopupTip(title, content, delegate{StateUnionLobby.share.Back2MainMenu();});
			return;
		  }
		}
		
		// Reached with sociaty_id 0 only while a requested quit is in progress, in which case
		// nothing else is drawn.
		if(GameRuntimeData.GameUserInfo.userInfo.sociaty_id == 0)
		{
		  return;
		}

		CheckMailLeft();

		UpdateHint();
		// Member count against StateUnionAcademy.GetUnionVolume(); for example 18 members and a
		// volume of 30 show "18/30".
		ui.label_union_members.text = ""+GameRuntimeData.GameUserInfo.userSociaty.count + "/"+StateUnionAcademy.GetUnionVolume();
	}

	/// <summary>
	/// Leaves by asking the lobby to drop this sub-state through ToNull, then reactivates the
	/// lobby's Event_Info_Panel.
	/// </summary>
	private void OnBack(GameObject go)
	{
		StateUnionLobby.share.ToNull();
		StateUnionLobby.share.Event_Info_Panel.SetActive(true);
	}
	
	private void OnToggleTab(GameObject go)
	{
		// The clicked toggle's object name serves as the tab key, and clicking the open tab again
		// does nothing.
		string tabName = go.name;
		if(tabName == currentToggleTab)
		{
			return;
		}
		
		ToToggleTab(tabName);
	}

	//切换tab
	private void ToToggleTab(string tabName)
	{
		// Hides the panel of the current tab, shows the new one through its Show method, then
		// records the new name. An unknown name hides the old panel and shows nothing, yet still
		// becomes current. Opening the recruit tab clears has_new_apply in the cached data, so
		// UpdateHint hides the badge on the next Update.
		if(currentToggleTab == tabName)
		{
			return;
		}

		if(currentToggleTab != null)
		{
		  if(currentToggleTab == sUnionInfo)
		  {
			UnionInfoPanel.SetActive(false);
		  }
		  else if(currentToggleTab == sMemberInfo)
		  {
			MemberInfoPanel.SetActive(false);
		  }
		  else if(currentToggleTab == sRecruitInfo)
		  {
			RecruitInfoPanel.SetActive(false);
		  }
		  else if(currentToggleTab == sEventInfo)
		  {
			EventInfoPanel.SetActive(false);
		  }
		  else if(currentToggleTab == sBuildingInfo)
		  {
			BuildingInfoPanel.SetActive(false);
		  }
		}

		if(tabName == sUnionInfo)
		{
			ShowUnionInfoPanel();
		}
		else if(tabName == sMemberInfo)
		{
			ShowMemberInfoPanel();
		}
		else if(tabName == sRecruitInfo)
		{
			ShowRecruitInfoPanel();
			GameRuntimeData.GameUserInfo.userSociaty.has_new_apply = 0;
		}
		else if(tabName == sEventInfo)
		{
			ShowEventInfoPanel();
		}
		else if(tabName == sBuildingInfo)
		{	
			ShowBuildingInfoPanel();
		}

		currentToggleTab = tabName;
	}

	/// <summary>
	/// Only a Master (1) or SubMaster (2) sees the recruit badge, and only while has_new_apply is
	/// 1. In that case the badge animation is attached again on every call and the method returns
	/// before the hide step; every other case hides the badge.
	/// </summary>
	public void UpdateHint()
	{
		if(GameRuntimeData.GameUserInfo == null)
		{
		  return;
		}
		
		if(GameRuntimeData.GameUserInfo.userSociatyPersonal.job == 1 || GameRuntimeData.GameUserInfo.userSociatyPersonal.job == 2)
		{
			if(GameRuntimeData.GameUserInfo.userSociaty != null && GameRuntimeData.GameUserInfo.userSociaty.has_new_apply == 1)
			{
				mHintNewRecruit.SetActive(true);
				AnimatedSprite.Attach(mHintNewRecruit, "talk_new", 1, 2, 0.5f);
				return;
			}
		}

		if(mHintNewRecruit != null)
		{
			mHintNewRecruit.SetActive(false);
		}
	}

	private void ShowUnionInfoPanel()
	{
		UnionInfoPanel.SetActive(true);

		UpdateUnionInfoPanel();
	}

	private void ShowMemberInfoPanel()
	{
		MemberInfoPanel.SetActive(true);
		UpdateMemberInfoPanel();
	}
	
	/// <summary>
	/// Requests the application list when none is cached or at least 30 seconds have passed since
	/// the last request. For example, after a request at Time.time 80, opening at 100 redraws the
	/// cached list and opening at 115 requests again. On the request path, drawing happens in
	/// GetApplyListCallback.
	/// </summary>
	private void ShowRecruitInfoPanel()
	{
		RecruitInfoPanel.SetActive(true);

		//申请列表，每延时30秒取数据
		if(ApplySociatyUserInfoList == null || UnityEngine.Time.time - lastSociatyGetApplyListtime >= 30f)
		{
		  WWWRequest req = WWWRequestHelper.SendRequest2<GetApplyListResponse>(WWWURL.SociatyGetApplyList, GetApplyListCallback);
		  lastSociatyGetApplyListtime = UnityEngine.Time.time;
		}
		else
		{
 		  UpdateRecruitInfoPanel();
		}
	}

	/// <summary>
	/// Same 30-second throttle for the history request. lastSociatyGetHistorytime starts at 0, so
	/// the first opening requests only once Time.time has reached 30; otherwise
	/// UpdateEventInfoPanel draws whatever userSociatyHistory already holds.
	/// </summary>
	private void ShowEventInfoPanel()
	{
		EventInfoPanel.SetActive(true);

		//事件列表，每延时30秒取数据
		if(UnityEngine.Time.time - lastSociatyGetHistorytime >= 30f)
		{ 
		   WWWRequest req = WWWRequestHelper.SendRequest2<PublicResponse>(WWWURL.SociatyGetHistory, getHistoryCallback);
		   lastSociatyGetHistorytime = UnityEngine.Time.time;
		}
		else
		{
		  UpdateEventInfoPanel();
		}
	}

	private void ShowBuildingInfoPanel()
	{
		BuildingInfoPanel.SetActive(true);

		UpdateBuildingInfoPanel();
	}

	/// <summary>
	/// Redraws only the open tab from cached data. Called after the presence refresh so offline
	/// times and counts are recomputed.
	/// </summary>
	public void UnionTimeUpdated()
	{
		 if(currentToggleTab == sUnionInfo)
		 {
		    UpdateUnionInfoPanel();
		 }
		 else if(currentToggleTab == sMemberInfo)
		 {
			UpdateMemberInfoPanel();
		 }
		 else if(currentToggleTab == sRecruitInfo)
		 {
			UpdateRecruitInfoPanel();
		 }
		 else if(currentToggleTab == sEventInfo)
		 {
			UpdateEventInfoPanel();
		 }
		 else if(currentToggleTab == sBuildingInfo)
		 {
			UpdateBuildingInfoPanel();
		 }
	}

	//更新公会
	private void UpdateUnionInfoPanel()
	{
		// Each guard returns silently, so missing data leaves the panel as it was.
		if (ui == null)
		{
			return;
		}
		
		if(GameInfoDatabase.info.sociatyBasic == null)
		{
		  return;
		}
		
		if(GameRuntimeData.GameUserInfo == null)
		{
		  return;
		}
		
		if(GameRuntimeData.GameUserInfo.userSociaty == null)
		{
		  return;
		}
		
		if(GameRuntimeData.GameUserInfo.sociatyLeaguerInfo == null)
		{
		  return;
		}

		int memVolume = 0;
		int i;
		
		// Finds the sociatyBasic row whose level equals the union level and copies its job caps
		// into the fields the member tab and the job-change checks read. With no matching row the
		// caps keep their previous values.
		for(i=0; i<GameInfoDatabase.info.sociatyBasic.Count; i++)
		{
			if(GameInfoDatabase.info.sociatyBasic[i].level == GameRuntimeData.GameUserInfo.userSociaty.level)
			{
				memVolume = GameInfoDatabase.info.sociatyBasic[i].depot;

				maxViceChairmanNum = GameInfoDatabase.info.sociatyBasic[i].vicechairman_depot;
				maxJobColonelNum = GameInfoDatabase.info.sociatyBasic[i].colonel_depot;
				maxJobCreamNum = GameInfoDatabase.info.sociatyBasic[i].cream_depot;
				break;
			}
		}

		// The shown capacity comes from StateUnionAcademy.GetUnionVolume, the same source Update
		// uses for the count label.
		int newmemVolume = StateUnionAcademy.GetUnionVolume();

		//union member middle part
		ui.label_union_name.text = GameRuntimeData.GameUserInfo.userSociaty.name;
		ui.label_union_level.text = ""+GameRuntimeData.GameUserInfo.userSociaty.level;
		ui.label_union_rank.text = ""+GameRuntimeData.GameUserInfo.userSociaty.rank;
		ui.label_union_leader.text = GameRuntimeData.GameUserInfo.userSociaty.chairman_nickname;
		ui.label_union_members.text = ""+GameRuntimeData.GameUserInfo.userSociaty.count + "/" + newmemVolume;
		ui.label_union_build.text = ""+GameRuntimeData.GameUserInfo.userSociaty.construct;
		ui.label_union_force.text = ""+GameRuntimeData.GameUserInfo.userSociaty.fight_point;
		
		// A null or empty declaration shows the default text in the label only; the stored
		// declaration is left unchanged.
		if(GameRuntimeData.GameUserInfo.userSociaty.declaration == null || GameRuntimeData.GameUserInfo.userSociaty.declaration == string.Empty)
		{
		  ui.label_union_declaration.text = MLString.union_desc_default1;
		}
		else
		{
		  ui.label_union_declaration.text = GameRuntimeData.GameUserInfo.userSociaty.declaration;
		}


		// An empty icon string is replaced by "1" in the cached union data itself, so the emblem
		// editor starts from the same value that is drawn.
		if(GameRuntimeData.GameUserInfo.userSociaty.icon == string.Empty)
		{
		   GameRuntimeData.GameUserInfo.userSociaty.icon = "1";
		}

		// The emblem is drawn as three layers, a mask, an icon and a background, with the icon and
		// background tinted by colors that mUnionIconData derives from the icon string.
		mUnionIconData.SetIconString(GameRuntimeData.GameUserInfo.userSociaty.icon);

		ui.texture_unioninfo_emblem0.mainTexture = ResManager.LoadRes<Texture>(mUnionIconData.GetIconMaskName());
		ui.texture_unioninfo_emblem1.mainTexture = ResManager.LoadRes<Texture>(mUnionIconData.GetIconName());
		ui.texture_unioninfo_emblem2.mainTexture = ResManager.LoadRes<Texture>(mUnionIconData.GetIconBakName());

		ui.texture_unioninfo_emblem1.color = mUnionIconData.GetIconColor();
		ui.texture_unioninfo_emblem2.color = mUnionIconData.GetIconBakColor();


		//union member info
		GameObject Scroll_label =  GenericHelper.FindChildByName(UnionInfoPanel, "Scroll View", false);
		// The scroll view and wrap component are looked up again on every refresh.
		mUnionInfoScrollView = Scroll_label.GetComponent<UIScrollView>();
		
		GameObject wrapping = GenericHelper.FindChildByName(Scroll_label, "wrap_list_item", true);
		mUnionInfoRewardWrap = wrapping.GetComponent<UIWrapContent>();

		// A fresh list is built from the dictionary values on each refresh. The sort orders by job
		// ascending, then level descending, then time descending. For example, a level 40 Master
		// comes first; of two level 30 Elites with times 1000 and 2000, the one with 2000 comes
		// first.
		UnionInfoMemList = GameRuntimeData.GameUserInfo.sociatyLeaguerInfo.Values.ToList();
		UnionInfoMemList.Sort(delegate(SociatyLeaguerInfo x, SociatyLeaguerInfo y){
			if (x.job == y.job)
			{
				if(x.level == y.level)
				{
				  return -x.time.CompareTo(y.time);  
				}
				else
				{
				  return -x.level.CompareTo(y.level);   
				}	
			}
			else 
			{
				return x.job.CompareTo(y.job);
			} 
		});
		
		// Must run after the sort, because the wrap callbacks index into UnionInfoMemList.
		UpdateUnioninfoMemList();

		// These handlers are bound on every refresh and check myselfJob themselves, so clicks from
		// lower ranks are ignored.
		GenericHelper.NGUIOnClickSound(ui.btn_declaration.gameObject, OnChangeDeclaration);
		GenericHelper.NGUIOnClickSound(ui.label_union_name.gameObject, OnChangeUnionName);
		GenericHelper.NGUIOnClickSound(ui.texture_unioninfo_emblem1.gameObject, OnChangeUnionIcon);
	}

	private void UpdateUnioninfoMemList()
	{
		// UIWrapContent reuses a few row objects and reports row positions from minIndex to 0,
		// which OnInitializeItem negates. For 12 members, minIndex is -11, so positions -11 to 0
		// map to list rows 11 to 0. ResetScrollView lays the rows out again after the range
		// changes.
		if (ui == null)
		{
			return;
		}

		mUnionInfoScrollView.gameObject.SetActive(true);
		mUnionInfoScrollView.ResetPosition();
		mUnionInfoRewardWrap.onInitializeItem = OnInitializeItem;
		
		mUnionInfoRewardWrap.minIndex = -UnionInfoMemList.Count + 1;
		mUnionInfoRewardWrap.maxIndex = 0;
		mUnionInfoRewardWrap.gameObject.SetActive(true);
		mUnionInfoRewardWrap.ResetScrollView();

		//member
		GameObject itemObj = GenericHelper.FindChildByName(mUIRoot, "widget_Member_item_my", true);
		// Fills the pinned row that always shows the logged-in player, apart from the scrolling
		// list.
		InitMyItem(itemObj);
	}
	
	/// <summary>
	/// Called by the wrap for each reused row object. Positions outside the data, such as row 12
	/// with 12 members, hide the object. While nothing is selected (index -1), drawing row 0
	/// selects it, so the first member is highlighted by default.
	/// </summary>
	private void OnInitializeItem(GameObject go, int wrapIndex, int realIndex)
	{
		realIndex = -realIndex;
		int dataCount = UnionInfoMemList.Count;
		if (realIndex < 0 || realIndex >= dataCount)
		{
			go.SetActive(false);
			return;
		}
		
		go.SetActive(true);

		InitItem(realIndex, go);
		
		if(UnionInfocuritemindex == -1)
		{
		   if(realIndex == 0)
		   {
		      OnInfoMemItemClick(go);
		   }
		}
	}

	/// <summary>
	/// Fills one reused row. The selection block at the end handles reuse: an object that was
	/// highlighted but now shows a different index loses the highlight and UnionInfoCuritem is
	/// cleared, while an object showing the selected index is highlighted and recorded. The
	/// selection therefore follows the data index, not the object.
	/// </summary>
	private void InitItem(int index, GameObject itemObj)
	{
		SociatyLeaguerInfo info = UnionInfoMemList[index];
		UnionMemberItem uit = UnionMemberItem.GetUnionItem(itemObj);
		uit.info = info;
		uit.index = index;
		
		UILabel userName = GenericHelper.FindChildWidgetByName<UILabel>(itemObj,"text_Membername", false);
		UILabel userLevel = GenericHelper.FindChildWidgetByName<UILabel>(itemObj,"text_level", false);
		UILabel userJob = GenericHelper.FindChildWidgetByName<UILabel>(itemObj,"text_title", false);
		UILabel userForce = GenericHelper.FindChildWidgetByName<UILabel>(itemObj,"text_con", false );
		UILabel userVip = GenericHelper.FindChildWidgetByName<UILabel>(itemObj,"text_vip", false );
	    userName.text = uit.info.nickname;
		userLevel.text = ""+uit.info.level;

		userVip.text = "V" + uit.info.vip;
		// The VIP text is filled but drawn with alpha 0, so it stays invisible in this list.
		userVip.alpha = 0;
		
		switch((UserJob)uit.info.job)
		{
		   case UserJob.Master:userJob.text = MLString.union_Job_Chairman;break;
		   case UserJob.SubMaster:userJob.text = MLString.union_Job_ViceChairman;break;
		   case UserJob.Veteran:userJob.text = MLString.union_Job_Colonel;break;
		   case UserJob.Elite:userJob.text = MLString.union_Job_Cream;break;
		   default:userJob.text = MLString.union_Job_Leaguer;break;
		}

		userForce.text =  ""+uit.info.fight_point;
		
		//select myself
		if(uit.info.user_id == GameRuntimeData.GameUserInfo.userInfo.id)
		 {
		   // myselfJob is updated here only when the player's own row is drawn.
		   myselfJob = (UserJob)uit.info.job;
		 }
		
		// The name label carries its own UnionMemberItem holding the row object and the tab tag
		// "info", so OnMemberName can select the row in the right tab before opening the profile.
		UnionMemberItem uititem = UnionMemberItem.GetUnionItem(userName.gameObject);
		uititem.info = info;
		uititem.tmp = itemObj;
		uititem.from = "info";
		GenericHelper.NGUIOnClickSound(userName.gameObject, OnMemberName);


		if(UnionInfoCuritem == itemObj)
		{
		   if(index != UnionInfocuritemindex)
		   {
		     GameObject curselect = GenericHelper.FindChildByName(itemObj, "bg_selected", true);
		     if(curselect != null)
		     {
		       curselect.SetActive(false);
		     }

		     GameObject curback = GenericHelper.FindChildByName(itemObj, "bg", true);
		     if(curback != null)
		     {
		       curback.SetActive(true);
		     }

		     UnionInfoCuritem = null;
		   }
		}
		else
		{
		  if(index == UnionInfocuritemindex)
		  {
			GameObject curselect = GenericHelper.FindChildByName(itemObj, "bg_selected", true);
			if(curselect != null)
			{
			   curselect.SetActive(true);
			}
			
			GameObject curback = GenericHelper.FindChildByName(itemObj, "bg", true);
			if(curback != null)
			{
			   curback.SetActive(false);
			}
			
			UnionInfoCuritem = itemObj;
		  }
		}
		
		GenericHelper.NGUIOnClickSound(itemObj, OnInfoMemItemClick);
	}

	/// <summary>
	/// Fills the pinned own-player row. The own index comes from a scan of UnionInfoMemList; if the
	/// player is not found the row keeps its old content. The row gets no select handler, but
	/// clicking its name still opens the profile through OnMemberName.
	/// </summary>
	private void InitMyItem(GameObject itemObj)
	{
		int index = -1;
		int i;
		
		for(i=0; i<UnionInfoMemList.Count; i++)
		{
			if(UnionInfoMemList[i].user_id == GameRuntimeData.userinfo.id)
			{
			  index = i;
			  break;
			}
		}

		if(index < 0)
		{
		   return;
		}

		SociatyLeaguerInfo info = UnionInfoMemList[index];
		UnionMemberItem uit = UnionMemberItem.GetUnionItem(itemObj);
		uit.info = info;
		uit.index = index;
		
		UILabel userName = GenericHelper.FindChildWidgetByName<UILabel>(itemObj,"text_Membername", false );
		UILabel userLevel = GenericHelper.FindChildWidgetByName<UILabel>(itemObj,"text_level", false );
		UILabel userJob = GenericHelper.FindChildWidgetByName<UILabel>(itemObj,"text_title", false );
		UILabel userForce = GenericHelper.FindChildWidgetByName<UILabel>(itemObj,"text_con", false );

		userName.text = uit.info.nickname;
		userLevel.text = ""+uit.info.level;

		switch((UserJob)uit.info.job)
		{
		   case UserJob.Master:userJob.text = MLString.union_Job_Chairman;break;
		   case UserJob.SubMaster:userJob.text = MLString.union_Job_ViceChairman;break;
		   case UserJob.Veteran:userJob.text = MLString.union_Job_Colonel;break;
		   case UserJob.Elite:userJob.text = MLString.union_Job_Cream;break;
		   default:userJob.text = MLString.union_Job_Leaguer;break;
		}
		userForce.text =  ""+uit.info.fight_point;
		
		//select myself
		if(uit.info.user_id == GameRuntimeData.GameUserInfo.userInfo.id)
		 {
		   myselfJob = (UserJob)uit.info.job;
		 }
		
		UnionMemberItem uititem = UnionMemberItem.GetUnionItem(userName.gameObject);
		uititem.info = info;
		uititem.tmp = itemObj;
		uititem.from = "info";
		GenericHelper.NGUIOnClickSound(userName.gameObject, OnMemberName);
	}

	/// <summary>
	/// Moves the highlight: the previous row object gets bg back and bg_selected hidden, and the
	/// clicked one the reverse. The object and its data index are stored so reuse in InitItem can
	/// keep the highlight on the right member. Objects without a UnionMemberItem are ignored.
	/// </summary>
	private void OnInfoMemItemClick(GameObject go)
	{
		UnionMemberItem uit = UnionMemberItem.GetUnionItem(go);
		if(uit == null)
		{
		  return;
		}
		
		if(UnionInfoCuritem != null)
		{
			GameObject curselect = GenericHelper.FindChildByName(UnionInfoCuritem, "bg_selected", true);
			if(curselect != null)
			{
			  curselect.SetActive(false);
			}
			
			GameObject curback = GenericHelper.FindChildByName(UnionInfoCuritem, "bg", true);
			if(curback != null)
			{
				curback.SetActive(true);
			}
		}

		GameObject curselect1 = GenericHelper.FindChildByName(go, "bg_selected", true);
		if(curselect1 != null)
		{
			curselect1.SetActive(true);
		}
		
		GameObject curback1 = GenericHelper.FindChildByName(go, "bg", true);
		if(curback1 != null)
		{
			curback1.SetActive(false);
		}
		
		UnionInfoCuritem = go;
		UnionInfocuritemindex = uit.index;
	}
	
	//修改公会宣言
	private void OnChangeDeclaration(GameObject go)
	{
	    // Only a Master or SubMaster can edit; other clicks return with no message. Opens the
	    // shared panel in the declaration step with a 65-character input filled with the current
	    // declaration or the default text. The Ok and Cancel buttons are rebound on each opening
	    // because the same panel also serves the name and icon steps.
	    switch(myselfJob)
	    {
		case UserJob.Master:
		   break;
		case UserJob.SubMaster:
		   break;
		default:
		   return;
	    }
	
		changedecPanel.SetActive(true);

		GenericHelper.NGUIOnClickSound(ui.btn_changedec.gameObject, OnChangeDeclarationOk);
		GenericHelper.NGUIOnClickSound(ui.btn_changecancel.gameObject, OnChangeDeclarationCancel);

		curchangedectype = changedectype.declaration;

		ui.label_changetitle.text = MLString.union_changedec_title;
		ui.label_please.gameObject.SetActive(false);
		ui.label_ask.gameObject.SetActive(false);
		ui.label_askicon.gameObject.SetActive(false);
		ui.input_change_declaration.gameObject.SetActive(true);

		UIInput input = ui.input_change_declaration.GetComponent<UIInput>();
		input.characterLimit = 65;

		string declaration = GameRuntimeData.GameUserInfo.userSociaty.declaration;
		input.value = !string.IsNullOrEmpty(declaration) ? declaration : MLString.union_desc_default1;
	}

	//修改公会名
	private void OnChangeUnionName(GameObject go)
	{
	  // Same rank check. The panel opens in the unionnameconfirm step showing the gem-cost
	  // question for change_sociaty_name_icon_gem and no input; the name input appears only after
	  // Ok passes the gem check in OnChangeDeclarationOk.
	  switch(myselfJob)
	  {
	  case UserJob.Master:
		break;
	  case UserJob.SubMaster:
		break;
	  default:
		 return;
	  	}

	  changedecPanel.SetActive(true);
	  
	  GenericHelper.NGUIOnClickSound(ui.btn_changedec.gameObject, OnChangeDeclarationOk);
	  GenericHelper.NGUIOnClickSound(ui.btn_changecancel.gameObject, OnChangeDeclarationCancel);
	  
	  curchangedectype = changedectype.unionnameconfirm;

	  ui.label_changetitle.text = MLString.union_changename_title;
	  ui.label_please.gameObject.SetActive(false);
	  ui.label_ask.gameObject.SetActive(true);
	  ui.label_askicon.gameObject.SetActive(false);
	  ui.input_change_declaration.gameObject.SetActive(false);

	  UILabel asklabel = GenericHelper.FindChildWidgetByName<UILabel>(ui.label_ask.gameObject, "Label", true);
	  asklabel.text = string.Format(MLString.ifchangeunionname, GameInfoDatabase.gameinfoConfig.baseConfig.change_sociaty_name_icon_gem);
	}

	//修改公会图标
	private void OnChangeUnionIcon(GameObject go)
	{
		// Same rank check. Opens the emblem editor and draws the current mUnionIconData into both
		// preview sets; the arrow buttons change only the local copy until the change is
		// confirmed.
		switch(myselfJob)
		{
		case UserJob.Master:
			break;
		case UserJob.SubMaster:
			break;
		default:
			return;
		}
		changeicon.SetActive(true);

		GenericHelper.NGUIOnClickSound(ui.btn_changeicon.gameObject, OnChangeicon);
		GenericHelper.NGUIOnClickSound(ui.btn_changeiconcancel.gameObject, OnChangeiconcancel);

		GenericHelper.NGUIOnClickSound(ui.btn_iconupleft.gameObject, OnIconupleft);
		GenericHelper.NGUIOnClickSound(ui.btn_iconupright.gameObject, OnIconupright);
		GenericHelper.NGUIOnClickSound(ui.btn_icondownleft.gameObject, OnIcondownleft);
		GenericHelper.NGUIOnClickSound(ui.btn_icondownright.gameObject, OnIcondownright);
		ui.texture_union_emblem0.mainTexture = ResManager.LoadRes<Texture>(mUnionIconData.GetIconMaskName());
		ui.texture_union_emblem1.mainTexture = ResManager.LoadRes<Texture>(mUnionIconData.GetIconName());
		ui.texture_union_emblem2.mainTexture = ResManager.LoadRes<Texture>(mUnionIconData.GetIconBakName());
		ui.texture_union_emblem1.color = mUnionIconData.GetIconColor();
		ui.texture_union_emblem2.color = mUnionIconData.GetIconBakColor();
		ui.texture_emblem1.mainTexture = ResManager.LoadRes<Texture>(mUnionIconData.GetIconName());
		ui.texture_emblem2.mainTexture = ResManager.LoadRes<Texture>(mUnionIconData.GetIconBakName());
		ui.texture_emblem1.color = mUnionIconData.GetIconColor();
		ui.texture_emblem2.color = mUnionIconData.GetIconBakColor();

	}

	/// <summary>
	/// Closes the editor and moves on to the unioniconconfirm step of the shared panel.
	/// mUnionIconData keeps the picked emblem for QuestChangeIcon.
	/// </summary>
	private void OnChangeicon(GameObject go)
	{
		GameObject iconwin = GenericHelper.FindChildByName(mUIRoot, "change_emblem", true);
		iconwin.SetActive(false);
		
		changedecPanel.SetActive(true);

		GenericHelper.NGUIOnClickSound(ui.btn_changedec.gameObject, OnChangeDeclarationOk);
		GenericHelper.NGUIOnClickSound(ui.btn_changecancel.gameObject, OnChangeDeclarationCancel);

		curchangedectype = changedectype.unioniconconfirm;
		ui.label_please.gameObject.SetActive(false);
		ui.label_ask.gameObject.SetActive(false);
		ui.label_askicon.gameObject.SetActive(true);
		ui.input_change_declaration.gameObject.SetActive(false);
	}

	/// <summary>
	/// Redrawing the summary reloads mUnionIconData from the stored icon string, which drops the
	/// edits made in the editor.
	/// </summary>
	private void OnChangeiconcancel(GameObject go)
	{
		GameObject iconwin = GenericHelper.FindChildByName(mUIRoot, "change_emblem", true);
		iconwin.SetActive(false);
		
		UpdateUnionInfoPanel();
	}

	/// <summary>
	/// The up arrows step the icon layer (Dec and Inc) and the down arrows step the background
	/// layer; each one updates both previews and their tints.
	/// </summary>
	private void OnIconupleft(GameObject go)
	{
		mUnionIconData.DecIcon();
		ui.texture_emblem1.mainTexture = ResManager.LoadRes<Texture>(mUnionIconData.GetIconName());
		ui.texture_union_emblem1.mainTexture = ResManager.LoadRes<Texture>(mUnionIconData.GetIconName());
		ui.texture_emblem1.color = mUnionIconData.GetIconColor();
		ui.texture_union_emblem1.color = mUnionIconData.GetIconColor();
	}
	
	private void OnIconupright(GameObject go)
	{
		mUnionIconData.IncIcon();
		ui.texture_emblem1.mainTexture = ResManager.LoadRes<Texture>(mUnionIconData.GetIconName());
		ui.texture_union_emblem1.mainTexture = ResManager.LoadRes<Texture>(mUnionIconData.GetIconName());
		ui.texture_emblem1.color = mUnionIconData.GetIconColor();
		ui.texture_union_emblem1.color = mUnionIconData.GetIconColor();
	}
	
	private void OnIcondownleft(GameObject go)
	{
		mUnionIconData.DecIconBak();
		ui.texture_emblem2.mainTexture = ResManager.LoadRes<Texture>(mUnionIconData.GetIconBakName());
		ui.texture_union_emblem2.mainTexture = ResManager.LoadRes<Texture>(mUnionIconData.GetIconBakName());
		ui.texture_emblem2.color = mUnionIconData.GetIconBakColor();
		ui.texture_union_emblem2.color = mUnionIconData.GetIconBakColor();
	}
	
	private void OnIcondownright(GameObject go)
	{
		mUnionIconData.IncIconBak();
		ui.texture_emblem2.mainTexture = ResManager.LoadRes<Texture>(mUnionIconData.GetIconBakName());
		ui.texture_union_emblem2.mainTexture = ResManager.LoadRes<Texture>(mUnionIconData.GetIconBakName());
		ui.texture_emblem2.color = mUnionIconData.GetIconBakColor();
		ui.texture_union_emblem2.color = mUnionIconData.GetIconBakColor();
	}

	//更新公会成员
	private void UpdateMemberInfoPanel()
	{
		// Same guards as the summary tab; a missing piece of data leaves the member tab as it was.
		if (ui == null)
		{
			return;
		}
		
		if(GameInfoDatabase.info.sociatyBasic == null)
		{
		  return;
		}
		
		if(GameRuntimeData.GameUserInfo == null)
		{
		  return;
		}
		
		if(GameRuntimeData.GameUserInfo.userSociaty == null)
		{
		  return;
		}
		
		if(GameRuntimeData.GameUserInfo.sociatyLeaguerInfo == null)
		{
		  return;
		}

		//reset current vice chairman num
		curViceChairmanNum = 0;
		// The job counts are rebuilt from scratch on each refresh, while the caps they are checked
		// against come from the last UpdateUnionInfoPanel.
		curJobColonelNum = 0;
		curJobCreamNum = 0;
		
		//user member list
		mMemberInfoMemList = GameRuntimeData.GameUserInfo.sociatyLeaguerInfo.Values.ToList();
		
		// infolist is the same list object as mMemberInfoMemList, so sorting it reorders the rows
		// the wrap draws. The order is the same as in the summary list.
		List<SociatyLeaguerInfo> infolist = mMemberInfoMemList;
		infolist.Sort(delegate(SociatyLeaguerInfo x, SociatyLeaguerInfo y){
			if (x.job == y.job)
			{
				if(x.level == y.level)
				{
				  return -x.time.CompareTo(y.time);  
				}
				else
				{
				  return -x.level.CompareTo(y.level);   
				}	
			}
			else 
			{
				return x.job.CompareTo(y.job);
			} 
		});

		//set current vice chairman num
		foreach(SociatyLeaguerInfo info in infolist)
		{
			// Counts officers by job. For example, one SubMaster and two Veterans give 1, 2 and 0;
			// the Master and ordinary members are not counted.
			UserJob injob = (UserJob)info.job;
			switch(injob)
			{
				case UserJob.SubMaster:
					curViceChairmanNum += 1;
				break;
				case UserJob.Veteran:
					curJobColonelNum += 1;
					break;
				case UserJob.Elite:
					curJobCreamNum += 1;
					break;
									
				default:
				break;
			}
		}

		//select myself
		foreach(SociatyLeaguerInfo info in infolist)
		{
			// Unlike the row drawing, this sets myselfJob from the full list, whether or not the
			// own row is visible.
			if(info.user_id == GameRuntimeData.GameUserInfo.userInfo.id)
			{
				myselfJob = (UserJob)info.job;
				break;
			}
		}
		
		ui.label_curvicechairmannum.text = "" + curViceChairmanNum;
		ui.label_curjobcolonel.text = ""+curJobColonelNum;
		ui.label_curjobcreamnum.text = ""+curJobCreamNum;

		ui.label_maxvicechairmannum.text = "" + maxViceChairmanNum;
		ui.label_maxjobcolonel.text = ""+maxJobColonelNum;
		ui.label_maxjobcreamnum.text = ""+maxJobCreamNum;

		//off mail to all
		mailpanel.SetActive(false);

		// Both branches bind the same handlers and differ only in the button sprite; the handlers
		// check the rank and show the authority tip themselves.
		if(myselfJob == UserJob.Master || myselfJob == UserJob.SubMaster)
		{
			ui.btn_position_change.GetComponent<UISprite>().spriteName = "new_all_zr_ann1";
			ui.btn_mail_to_all.GetComponent<UISprite>().spriteName = "new_all_zr_ann1";
			GenericHelper.NGUIOnClickSound(ui.btn_position_change.gameObject, OnBtnPosChange);
			GenericHelper.NGUIOnClickSound(ui.btn_mail_to_all.gameObject, OnBtnMail2All);
		}
		else
		{
			ui.btn_position_change.GetComponent<UISprite>().spriteName = "new_all_zr_ann2";
			ui.btn_mail_to_all.GetComponent<UISprite>().spriteName = "new_all_zr_ann2";
			GenericHelper.NGUIOnClickSound(ui.btn_position_change.gameObject, OnBtnPosChange);
			GenericHelper.NGUIOnClickSound(ui.btn_mail_to_all.gameObject, OnBtnMail2All);
		}

		GenericHelper.NGUIOnClickSound(ui.btn_quitunion.gameObject, OnQuitUnion);
		
		PosChangeBtnList = GenericHelper.FindChildByName(MemberInfoPanel, "position_change_list", true);


		// A hit area inside the job list hides the list when it is clicked, which closes the menu
		// on a click outside its buttons.
		GameObject hitwidget = GenericHelper.FindChildByPartName(PosChangeBtnList, "bg_hit_widget", true, true);
		if(hitwidget != null)
		{
			GenericHelper.NGUIOnClick(hitwidget, delegate (GameObject go) {
				PosChangeBtnList.SetActive(false);
			});
		}

		GameObject Scroll_label =  GenericHelper.FindChildByName(MemberInfoPanel, "Scroll View", false);
		mMemberInfoScrollView = Scroll_label.GetComponent<UIScrollView>();
		
		GameObject wrapping = GenericHelper.FindChildByName(Scroll_label, "wrap_list_item", true);
		mMemberInfoRewardWrap = wrapping.GetComponent<UIWrapContent>();
		
		UpdateMemberInfoMemList();
	}
	
	//成员列表
	private void UpdateMemberInfoMemList()
	{
		// Same negated-index wrap setup as the summary list, backed by mMemberInfoMemList.
		if (ui == null)
		{
			return;
		}
	
		mMemberInfoScrollView.gameObject.SetActive(true);
		mMemberInfoScrollView.ResetPosition();
		mMemberInfoRewardWrap.onInitializeItem = OnInitializeMemberInfoItem;
		
		mMemberInfoRewardWrap.minIndex = -mMemberInfoMemList.Count + 1;
		mMemberInfoRewardWrap.maxIndex = 0;
		
		mMemberInfoRewardWrap.gameObject.SetActive(true);
		mMemberInfoRewardWrap.ResetScrollView();
	}
	
	/// <summary>
	/// Same mapping as OnInitializeItem; with nothing selected, row 0 becomes the default target
	/// for the job and fire buttons.
	/// </summary>
	private void OnInitializeMemberInfoItem(GameObject go, int wrapIndex, int realIndex)
	{
		realIndex = -realIndex;
		int dataCount = mMemberInfoMemList.Count;
		if (realIndex < 0 || realIndex >= dataCount)
		{
			go.SetActive(false);
			return;
		}
		
		go.SetActive(true);

		InitMemberInfoItem(realIndex, go);
		
		if(MemberInfoCuritemindex == -1)
		{
		   if(realIndex == 0)
		   {
			 OnMemberInfoItemClick(go);
		   }
		}
	}
	
	/// <summary>
	/// Fills one reused member row with offline time, VIP, job and contribution figures, then
	/// reconciles the highlight as InitItem does.
	/// </summary>
	private void InitMemberInfoItem(int index, GameObject itemObj)
	{
		SociatyLeaguerInfo info = mMemberInfoMemList[index];
		UnionMemberItem uit = UnionMemberItem.GetUnionItem(itemObj);
		uit.info = info;
		uit.index = index;
		
		UILabel userName = GenericHelper.FindChildWidgetByName<UILabel>(itemObj,"text_Membername",false);
		UILabel userLevel = GenericHelper.FindChildWidgetByName<UILabel>(itemObj,"text_level",false);
		UILabel userJob = GenericHelper.FindChildWidgetByName<UILabel>(itemObj,"text_title",false);

		UILabel userFInformation = GenericHelper.FindChildWidgetByName<UILabel>(itemObj,"text_con_today",false);
		UILabel userSInformation = GenericHelper.FindChildWidgetByName<UILabel>(itemObj,"text_con_yesterday",false );
		UILabel userTInformation = GenericHelper.FindChildWidgetByName<UILabel>(itemObj,"text_con_all",false);

		UILabel offlinetimelabel = GenericHelper.FindChildWidgetByName<UILabel>(itemObj,"text_offline_time",false);

		UILabel userVip = GenericHelper.FindChildWidgetByName<UILabel>(itemObj,"text_vip",false);

		string offlinetimestr = string.Empty;
		// Seconds since the member's recorded time: under 600 shows online, under 7200 shows 1
		// hour, under 86400 shows whole hours, and anything longer shows whole days. For example,
		// 5400 gives 1 hour, 10800 gives 3 hours and 200000 gives 2 days.
		int timestamp = GameRuntimeData.userinfo.now_server_time - uit.info.time;
		if(timestamp < 600)
		{
			offlinetimestr = MLString.union_online;
		}
		else if(timestamp < 3600*2)
		{
			offlinetimestr = string.Format(MLString.union_offlinehour,1);
		}
		else if(timestamp < 24*3600)
		{
			offlinetimestr = string.Format(MLString.union_offlinehour,timestamp/3600);
		}
		else
		{
			offlinetimestr = string.Format(MLString.union_offlineday,timestamp/(24*3600));
		}
		offlinetimelabel.text = offlinetimestr;
		userVip.text = "VIP"+uit.info.vip;
		// With VIP disabled the row's VIP text is blanked.
		if (GameInfoDatabase.gameinfoConfig.baseConfig.enable_vip == 0)
		{
		    userVip.text = string.Empty;
		}	

		userName.text = uit.info.nickname;
		userLevel.text = ""+uit.info.level;

		switch((UserJob)uit.info.job)
		{
		   case UserJob.Master:userJob.text = MLString.union_Job_Chairman;break;
		   case UserJob.SubMaster:userJob.text = MLString.union_Job_ViceChairman;break;
		   case UserJob.Veteran:userJob.text = MLString.union_Job_Colonel;break;
		   case UserJob.Elite:userJob.text = MLString.union_Job_Cream;break;
		   default:userJob.text = MLString.union_Job_Leaguer;break;
		}

		userFInformation.text =  ""+uit.info.today_construct;
		userSInformation.text =  ""+uit.info.yesterday_construct;
		userTInformation.text =  ""+uit.info.total_construct;
		
		GenericHelper.NGUIOnClickSound(itemObj, OnMemberInfoItemClick);
	
		UnionMemberItem uititem = UnionMemberItem.GetUnionItem(userName.gameObject);
		uititem.info = info;
		uititem.tmp = itemObj;
		uititem.from = "member";
		GenericHelper.NGUIOnClickSound(userName.gameObject, OnMemberName);

		//select option
		if(MemberInfoCuritem == itemObj)
		{
		   if(index != MemberInfoCuritemindex)
		   {
		     GameObject curselect = GenericHelper.FindChildByName(itemObj, "bg_selected", true);
		     if(curselect != null)
		     {
		       curselect.SetActive(false);
		     }

		     GameObject curback = GenericHelper.FindChildByName(itemObj, "bg", true);
		     if(curback != null)
		     {
		       curback.SetActive(true);
		     }

		     MemberInfoCuritem = null;
		   }
		}
		else
		{
		  if(index == MemberInfoCuritemindex)
		  {
			GameObject curselect = GenericHelper.FindChildByName(itemObj, "bg_selected", true);
			if(curselect != null)
			{
			   curselect.SetActive(true);
			}
			
			GameObject curback = GenericHelper.FindChildByName(itemObj, "bg", true);
			if(curback != null)
			{
			   curback.SetActive(false);
			}
			
			MemberInfoCuritem = itemObj;
		  }
		}
	}
	
	/// <summary>
	/// Moves the highlight as OnInfoMemItemClick does. MemberInfoCuritem is what the job-change and
	/// fire buttons act on.
	/// </summary>
	private void OnMemberInfoItemClick(GameObject go)
	{
		UnionMemberItem uit = UnionMemberItem.GetUnionItem(go);
		if(uit == null)
		{
		  return;
		}
		
		if(MemberInfoCuritem != null)
		{
			GameObject curselect = GenericHelper.FindChildByName(MemberInfoCuritem, "bg_selected", true);
			if(curselect != null)
			{
			  curselect.SetActive(false);
			}
			
			GameObject curback = GenericHelper.FindChildByName(MemberInfoCuritem, "bg", true);
			if(curback != null)
			{
			  curback.SetActive(true);
			}
		}
		
		GameObject curselect1 = GenericHelper.FindChildByName(go, "bg_selected", true);
		if(curselect1 != null)
		{
		 curselect1.SetActive(true);
		}
		
		GameObject curback1 = GenericHelper.FindChildByName(go, "bg", true);
		if(curback1 != null)
		{
		  curback1.SetActive(false);
		}

		MemberInfoCuritem = go;
		MemberInfoCuritemindex = uit.index;
	}
	
	//公会里退出公会
	private void OnQuitUnion(GameObject go)
	{
		// isPopUp is set before any branch so the back key waits. Quitting is refused while the
		// union is marked ready for union battle, or while it is paired (pairIndex above 0) with
		// battleState 0 or 1.
		if(GameRuntimeData.GameUserInfo == null)
		{
		   return;
		}

		isPopUp = true;
		if((GameRuntimeData.GameUserInfo.userSociatyBattle != null && GameRuntimeData.GameUserInfo.userSociatyBattle.ready_for_sociaty_battle == 1)
			|| (GameRuntimeData.GameUserInfo.userSociatyBattle != null
		    && GameRuntimeData.GameUserInfo.userSociatyBattle.scene != null
		    && GameRuntimeData.GameUserInfo.userSociatyBattle.mySociaty != null
		    && GameRuntimeData.GameUserInfo.userSociatyBattle.mySociaty.pairIndex > 0
		    && (GameRuntimeData.GameUserInfo.userSociatyBattle.scene.battleState == 0 || GameRuntimeData.GameUserInfo.userSociatyBattle.scene.battleState == 1)))
		{
			TopbarPanel.PopupTip(string.Empty, MLString.union_war_noquit, closePopUp);
		  return;
		}

		// During the mine battle, builds today's start time at battle_start_time hours from the
		// server clock and refuses once that time is reached. With an hour of 20, 19:00 leaves
		// 3600 seconds and is allowed, while 21:30 gives a negative span and is refused for the
		// rest of that day.
		if(StateUnionLobby.share.mbattletype == StateUnionLobby.BattleType.minebattle)
		{
		  int timestamp = GameRuntimeData.userinfo.now_server_time;
		  DateTime mydate = MyTime.ConvertUnixTimeToDateTime(timestamp);
		  DateTime starttime = new DateTime(mydate.Year, mydate.Month, mydate.Day, GameInfoDatabase.gameinfoConfig.sociatyMineConfig.battle_start_time, 0, 0, 0);
		  TimeSpan tspan = starttime - mydate;
		  if(tspan.TotalSeconds <= 0)
		  {
		    TopbarPanel.PopupTip(string.Empty, MLString.union_mine_noquit, closePopUp);
		    return;
		  }
		}

		string titleInfo = string.Empty;
	    // The second callback sends the quit request and switches to the main menu at once,
	    // without waiting for the reply; the other two only clear isPopUp.
	    TopbarPanel.PopupDialog(titleInfo, MLString.union_quit_confirm2, MLString.Text_QuXiao, MLString.Text_QueDing,
								delegate {closePopUp();},
								delegate {
									closePopUp();
									QuitUnion();
									StateManager.share.ToMainMenu();},
		 						delegate {
   								closePopUp();});
	}

	//退出公会
	private void QuitUnion()
	{
		// quest2quit must be set before the request so that Update does not read the coming
		// sociaty_id of 0 as an expulsion.
		quest2quit = true;
	    quitunionname = GameRuntimeData.GameUserInfo.userSociaty.name;
		WWWRequest req = WWWRequestHelper.SendRequest2<PublicErrorCodeResponse>(WWWURL.quitSociaty, RequestQuitUnionCallback);
	}

	//退出公会消息返回
	private void RequestQuitUnionCallback(PublicErrorCodeResponse response)
	{
		// Error 1 shows a success tip with the saved union name and returns to the main menu when
		// closed; error 3 shows the battle tip; error 2 and other codes show nothing.
		if (response == null)
		{
			return;
		}

		int error = response.error;

		switch(error)
		{
		    case 1: //退出公会成功
				    string content1 = string.Format(MLString.union_quit_msg1,quitunionname);
					TopbarPanel.PopupTip(string.Empty, content1, StateUnionLobby.share.Back2MainMenu, MLString.Text_QueDing);
		            break;
		    case 2: //身份不正确
		            break;
		    case 3: //正处于公会争霸比赛战斗时期，不能退出公會
					TopbarPanel.PopupTip(string.Empty, MLString.union_war_noquit);
		            break;
		    default:break;
		}
	}

	//更改职位
	private void OnBtnPosChange(GameObject go)
	{
		// Non-officers get the authority tip. A second click closes the list. The chairman option
		// is live only for a Master, and the fire option only when CanFireMember allows it for the
		// current selection. RemoveOnClick clears any handler from an earlier opening so a
		// disabled button has none. The other four options are always bound, and their handlers
		// enforce the caps.
		if(myselfJob == UserJob.Master || myselfJob == UserJob.SubMaster)
		{
		}
		else
		{
	 		isPopUp = true;
	 		TopbarPanel.PopupTip(string.Empty, MLString.union_authority_limit, closePopUp);
		    return;
		}


		if(PosChangeBtnList.activeSelf)
		{
		   PosChangeBtnList.SetActive(false);
		   return;
		}
		
		PosChangeBtnList.SetActive(true);
		
		//chairman button
		UIEventManager.RemoveOnClick(ui.btn_position_chairman.gameObject);
		if(myselfJob == UserJob.Master)
		{
			ui.btn_position_chairman.GetComponent<Collider>().enabled = true;
			ui.btn_position_chairman.GetComponent<UISprite>().spriteName = "new_all_zr_ann1";
			GenericHelper.NGUIOnClickSound(ui.btn_position_chairman.gameObject, OnChange2chairman);
		}
		else
		{
			ui.btn_position_chairman.GetComponent<Collider>().enabled = false;
			ui.btn_position_chairman.GetComponent<UISprite>().spriteName = "new_all_zr_ann2";
		}

		//vice chairman and others
	    ui.btn_position_vicechairman.GetComponent<UISprite>().spriteName = "new_all_zr_ann1";
	    ui.btn_position_leader.GetComponent<UISprite>().spriteName = "new_all_zr_ann1";
	    ui.btn_position_elite.GetComponent<UISprite>().spriteName = "new_all_zr_ann1";
	    ui.btn_position_normal.GetComponent<UISprite>().spriteName = "new_all_zr_ann1";

		//fire member
		UIEventManager.RemoveOnClick(ui.btn_position_fire.gameObject);
		if(CanFireMember())
		{
		    ui.btn_position_fire.GetComponent<Collider>().enabled = true;
		    ui.btn_position_fire.GetComponent<UISprite>().spriteName = "new_all_zr_ann1";
			GenericHelper.NGUIOnClickSound(ui.btn_position_fire.gameObject, OnChange2Fire);
		}
		else
		{
		    ui.btn_position_fire.GetComponent<Collider>().enabled = false;
		    ui.btn_position_fire.GetComponent<UISprite>().spriteName = "new_all_zr_ann2";
		}
		

		GenericHelper.NGUIOnClickSound(ui.btn_position_vicechairman.gameObject, OnChange2vicechairman);
		GenericHelper.NGUIOnClickSound(ui.btn_position_leader.gameObject, OnChange2Leader);
		GenericHelper.NGUIOnClickSound(ui.btn_position_elite.gameObject, OnChange2Elite);
		GenericHelper.NGUIOnClickSound(ui.btn_position_normal.gameObject, OnChange2Normal);
	}

	//own wangzuo
	private void OnChange2chairman(GameObject go)
	{
		// Only a Master may hand over the chairmanship, and only to a selected SubMaster; a
		// non-Master returns silently and other targets get a tip.
		if(mOwnInfo.job != (int)UserJob.Master)
		{
		   return;
		}
		
		UnionMemberItem uit = UnionMemberItem.GetUnionItem(MemberInfoCuritem);
		if(uit == null)
		{
		   return;
		}

		if(uit.info.job != (int)UserJob.SubMaster)
		{
			isPopUp = true;
			TopbarPanel.PopupTip(string.Empty, MLString.union_Changejobfail_1, closePopUp);
			return;
		}

		ChangeJob(uit,1);
	}
	
	private void OnChange2vicechairman(GameObject go)
	{
		// The cap is checked before the selection: with a cap of 3 and 3 SubMasters, the tip
		// shows. A SubMaster may not appoint another SubMaster.
		if(curViceChairmanNum >= maxViceChairmanNum)
		{
			isPopUp = true;
			TopbarPanel.PopupTip(string.Empty, MLString.union_changejob_maxviceman, closePopUp);
		    return;
		}

		if(mOwnInfo.job == (int)UserJob.SubMaster)
		{
			isPopUp = true;
			TopbarPanel.PopupTip(string.Empty, MLString.unionSamePosChangeFail, closePopUp);
		   return;
		}

		UnionMemberItem uit = UnionMemberItem.GetUnionItem(MemberInfoCuritem);
		if(uit == null)
		{
		   return;
		}
		
		ChangeJob(uit, 2);
	}
	
	private void OnChange2Leader(GameObject go)
	{
		// Refused when the Veteran cap is reached or the selected member is the Master.
		if(curJobColonelNum >= maxJobColonelNum)
		{
			isPopUp = true;
			TopbarPanel.PopupTip(string.Empty, MLString.union_changejob_maxLeader, closePopUp);
		    return;
		}

		UnionMemberItem uit = UnionMemberItem.GetUnionItem(MemberInfoCuritem);
		if(uit == null)
		{
		   return;
		}

		if(uit.info.job == (int)UserJob.Master)
		{
		   isPopUp = true;
		   TopbarPanel.PopupTip(string.Empty, MLString.union_Changejobfail_2, closePopUp);
		   return;
		}
		
		ChangeJob(uit,3);
	}
	
	private void OnChange2Elite(GameObject go)
	{
		// Refused when the Elite cap is reached or the selected member is the Master.
		if(curJobCreamNum >= maxJobCreamNum)
		{
			isPopUp = true;
			TopbarPanel.PopupTip(string.Empty, MLString.union_changejob_maxElite, closePopUp);
		    return;
		}

		UnionMemberItem uit = UnionMemberItem.GetUnionItem(MemberInfoCuritem);
		if(uit == null)
		{
		   return;
		}

		if(uit.info.job == (int)UserJob.Master)
		{
		    isPopUp = true;
		   TopbarPanel.PopupTip(string.Empty, MLString.union_Changejobfail_2, closePopUp);
		   return;
		}

		ChangeJob(uit,4);
	}

	private void OnChange2Normal(GameObject go)
	{
		// Demotion to ordinary member has no cap check; only the Master is protected.
		UnionMemberItem uit = UnionMemberItem.GetUnionItem(MemberInfoCuritem);
		if(uit == null)
		{
		   return;
		}
		
		if(uit.info.job == (int)UserJob.Master)
		{
			isPopUp = true;
		   TopbarPanel.PopupTip(string.Empty, MLString.union_Changejobfail_2, closePopUp);
		   return;
		}
		
		ChangeJob(uit, 5);
	}

	//change job
	private void ChangeJob(UnionMemberItem item, int job)
	{
		// Does nothing if the target already holds the job, and refuses a change to the player's
		// own job. For job 1 the target must be a SubMaster, and the request is sent only from the
		// confirm dialog's callback; other jobs are sent at once. Every path past the own-job
		// check hides the job list.
		if(item == null)
		{
		  return;
		}

	    if(item.info.job == job)
     	{
			return;
		}

		//it is myself
		if(item.info.user_id == mOwnInfo.user_id)
		{
			isPopUp = true;
			MessageBoxMgr.instance.PopTip(string.Empty,MLString.unionjob1nochangejob1,closePopUp,closePopUp);
			return;
		}

		if(job == (int)UserJob.Master)
		{
			if(item.info.job == (int)UserJob.SubMaster)
		    {
				//only swap master and 其他副团长
				 string querStr = string.Format(MLString.union_changejob_askchairman,item.info.nickname);
				 TopbarPanel.PopupDialog(string.Empty, querStr,MLString.Text_QuXiao,MLString.Text_QueDing,
							 delegate {closePopUp();}
				             ,delegate { questchangejob(item.info.user_id, job);}
				             ,delegate {closePopUp();});
		    }
		    else
		    {
				//不能跳级（仅副团长可以更改为团长）
				isPopUp = true;
				TopbarPanel.PopupTip(string.Empty, MLString.union_changejob_novicechairman, closePopUp);
		    }
		}
		else
		{
			 questchangejob(item.info.user_id, job);
		}
		PosChangeBtnList.SetActive(false);
	}

	//select was myself
	private bool IsSelectedMyself()
	{
	   // Assumes a row is selected; it is called only after CanFireMember has checked for null.
	   long id = UnionMemberItem.GetUnionItem(MemberInfoCuritem).info.user_id;
	   return id == GameRuntimeData.GameUserInfo.userInfo.id;
	}

	//selected guy has the high job
	private bool CanFireMember()
	{
	  // Firing needs a selected member who is not the player and whose job number is above the
	  // player's. For example, a SubMaster (2) may fire a Veteran (3), but not the Master (1) or
	  // another SubMaster (2).
	  if(MemberInfoCuritem == null)
	  {
	     return false;
	  }
	  int job = UnionMemberItem.GetUnionItem(MemberInfoCuritem).info.job;
	  if(IsSelectedMyself() || job <= (int)myselfJob)
	  {
	     return false;
	  }
	  return true;
	}

	//quest change job
	private void questchangejob(long userid, int job) 
	{
		// Wraps a single user and job pair in a ChangeJobRequest.
		ChangeJobRequest rq = new ChangeJobRequest();
		ChangeSociatyJob csjob = new ChangeSociatyJob();
		csjob.user_id = userid;
		csjob.job = job;

		rq.change_job.Add(csjob);
		WWWRequest req = WWWRequestHelper.SendRequest2<ChangeJobRequest,ChangeJobResponse>(WWWURL.SociatyChangeJob, rq, ChangeJobCallback);
	}

	//change job message returned
	private void ChangeJobCallback(ChangeJobResponse result)
	{
		// Only the first result's error is read. Code 1 redraws the member tab, which recounts
		// jobs, and then shows the success tip; codes 2 to 9 show their tips and other codes show
		// nothing. An empty result list returns silently.
		if(result == null)
		{
		  return;
		}

	    if(result.result.Count == 0)
		{
		   return;
		}

		List<ChangeJobResult> resultlist = result.result;
		
		isPopUp = true;
		switch(resultlist[0].error)
		{
			case 1://更改职位成功
				UpdateMemberInfoPanel();
				TopbarPanel.PopupTip(string.Empty, MLString.union_Changejobsuccess, closePopUp);
		    	return;
			case 2://只有副团长以上的公会成员才可以执行
				TopbarPanel.PopupTip(string.Empty, MLString.union_Changejobfail2, closePopUp);
				break;
			case 3://权限不足，无法进行此项动作
				TopbarPanel.PopupTip(string.Empty, MLString.union_Changejobfail3, closePopUp);
				break;
			case 4://只有团长才可以执行此项动作
				TopbarPanel.PopupTip(string.Empty, MLString.union_Changejobfail4, closePopUp);
				break;
			case 5://不能更改团长的职位
				 TopbarPanel.PopupTip(string.Empty, MLString.union_Changejobfail5, closePopUp);
				break;
			case 6://超过副团长人数上限
				 TopbarPanel.PopupTip(string.Empty, MLString.union_Changejobfail6, closePopUp);
				break;
			case 7://超过团长人数上限
			     TopbarPanel.PopupTip(string.Empty, MLString.union_Changejobfail7, closePopUp);
				break; 
			case 8://超过最大职员人数
				 TopbarPanel.PopupTip(string.Empty, MLString.union_Changejobfail8, closePopUp);
				break;
			case 9://超过中级职员
				TopbarPanel.PopupTip(string.Empty, MLString.union_Changejobfail9, closePopUp);
				break;
		}
	}

	
	//踢人
	private void OnChange2Fire(GameObject go)
	{
		//公會跨服戰(自動匹配以及任命)
		if(GameRuntimeData.GameUserInfo.userSociatyBattle != null
		    && GameRuntimeData.GameUserInfo.userSociatyBattle.mySociaty != null
		    && GameRuntimeData.GameUserInfo.userSociatyBattle.mySociaty.pairIndex > 0
		    && GameRuntimeData.GameUserInfo.userSociatyBattle.scene != null)
		{
		  // Firing is blocked while the union is paired for battle and battleState is 0 or 1;
		  // other states go on to the mine check.
		  switch(GameRuntimeData.GameUserInfo.userSociatyBattle.scene.battleState)	
		  {
		    case 0://战斗尚未开始
				TopbarPanel.PopupTip(string.Empty, MLString.union_war_noquit);
		      return;
			case 1://战斗正在进行中
			   TopbarPanel.PopupTip(string.Empty, MLString.union_war_noquit);
		      return;
		   }
		}

		// Same mine-battle start-time check as in OnQuitUnion.
		if(StateUnionLobby.share.mbattletype == StateUnionLobby.BattleType.minebattle)
		{
		  int timestamp = GameRuntimeData.userinfo.now_server_time;
		  DateTime mydate = MyTime.ConvertUnixTimeToDateTime(timestamp);
		  DateTime starttime = new DateTime(mydate.Year, mydate.Month, mydate.Day, GameInfoDatabase.gameinfoConfig.sociatyMineConfig.battle_start_time, 0, 0, 0);
		  TimeSpan tspan = starttime - mydate;
		  if(tspan.TotalSeconds <= 0)
		  {
		    TopbarPanel.PopupTip(string.Empty, MLString.union_mine_noquit);
		    return;
		  }
		}

	    // Sends the fire request for the selected member; the fire button is bound only when
	    // CanFireMember found a selection.
	    FireRequest rq = new FireRequest();
	    UnionMemberItem uit = UnionMemberItem.GetUnionItem(MemberInfoCuritem);

		rq.id.Add(uit.info.user_id);
		WWWRequest req = WWWRequestHelper.SendRequest2<FireRequest,FireResponse>(WWWURL.SociatyFire, rq, FireRequestCallback);
	}

	//踢人回应
	private void FireRequestCallback (FireResponse response)
	{
		// Removes each returned id from the cached leaguer dictionary, then redraws. The loop
		// breaks right after Remove, because going on with a foreach over a Dictionary after
		// changing it throws. An empty id list shows the generic failure tip.
		if (response == null)
		{
			return;
		}

	    if(response.id.Count > 0)
		{
			for(int i=0; i<response.id.Count;i++)
			{
				Dictionary<long, SociatyLeaguerInfo> infolist = GameRuntimeData.GameUserInfo.sociatyLeaguerInfo;
				foreach(KeyValuePair<long,SociatyLeaguerInfo> keyvalue in infolist)
				{
				   if(keyvalue.Value.user_id == response.id[i])
				   {
					  infolist.Remove(keyvalue.Key);
					  break;
				   }
				}
			}

			UpdateMemberInfoPanel();
			TopbarPanel.PopupTip(string.Empty, MLString.union_FireSuccess);
		}
		else
		{
			TopbarPanel.PopupTip(string.Empty, MLString.Text00210);
		}
	}

	//mail send to all
	private void OnBtnMail2All(GameObject go)
	{
		// Officers only. The counter shows characterLimit minus the measured length; for example,
		// 30 characters leave 50 of the 80. The length is measured before the input is set to the
		// prompt text, and CheckMailLeft measures again on the next change.
		if(myselfJob == UserJob.Master || myselfJob == UserJob.SubMaster)
		{
		}
		else
		{
		   isPopUp = true;
		   TopbarPanel.PopupTip(string.Empty, MLString.union_authority_limit, closePopUp);
		   return;
		}

		mailpanel.SetActive(true);
		UIInput input = ui.input_mailcontent.GetComponent<UIInput>();
		input.characterLimit = characterLimit;
		oldinputlength = input.value.Length;
		UILabel inputlabel = GenericHelper.FindChildWidgetByName<UILabel>(input.gameObject, "label_input_content", true);
		inputlabel.text = MLString.input_mailcontent;
		input.value = inputlabel.text;

		GenericHelper.NGUIOnClickSound(ui.btn_mailok.gameObject, OnMailOk);
		GenericHelper.NGUIOnClickSound(ui.btn_mailcancel.gameObject, OnMailCancel);

		ui.label_cost.text = ""+GameInfoDatabase.gameinfoConfig.baseConfig.sociaty_send_mail_gold;
		string leftwrods = string.Format(MLString.union_mail_leftworld,characterLimit - oldinputlength);
		ui.label_leftwords.text = leftwrods;
	}

	/// <summary>
	/// Called from Update while the mail panel is open; it recomputes the remaining-character label
	/// only when the input length changes.
	/// </summary>
	private void CheckMailLeft()
	{
		if(mailpanel == null)
		{
		  return;
		}
		
		if(mailpanel.activeSelf == false)
		{
		  return;
		}

		UIInput input = ui.input_mailcontent.GetComponent<UIInput>();
		int tmplength = input.value.Length;
		if(tmplength == oldinputlength)
		{
		  return;
		}

		oldinputlength = tmplength;
		string leftwrods = string.Format(MLString.union_mail_leftworld,characterLimit - oldinputlength);
		ui.label_leftwords.text = leftwrods;
	}
	
	/// <summary>
	/// Refuses once the measured length is above characterLimit. Otherwise it closes the panel and
	/// sends the input text with an empty title.
	/// </summary>
	private void OnMailOk(GameObject go)
	{
		if(oldinputlength > characterLimit)
		{
			isPopUp = true;
			TopbarPanel.PopupTip(string.Empty, MLString.union_mail_toomanyworld, closePopUp);
			return;
		}

		mailpanel.SetActive(false);
		UIInput input = ui.input_mailcontent.GetComponent<UIInput>();
		Card2pb.SendSociatyMailRequest rq = new Card2pb.SendSociatyMailRequest();
		rq.content = input.value;
		rq.title=string.Empty;
		WWWRequest req = WWWRequestHelper.SendRequest2<SendSociatyMailRequest, PublicResponse>(WWWURL.SociatySendMail, rq, SendSociatyMaiCallback);
	}

	/// <summary>
	/// A null response counts as a failure; both outcomes show a tip that clears isPopUp when
	/// closed.
	/// </summary>
	private void SendSociatyMaiCallback(Card2pb.PublicResponse response)
	{
		if(response == null)
		{
			isPopUp = true; 
			TopbarPanel.PopupTip(string.Empty, MLString.union_sendmailfail, closePopUp);
		  return;
		}

		if(response.status == true)
		{
			isPopUp = true;
			TopbarPanel.PopupTip(string.Empty, MLString.union_sendmailsuccess, closePopUp);
		}
		else
		{
			isPopUp = true;
			TopbarPanel.PopupTip(string.Empty, MLString.union_sendmailfail, closePopUp);
		}
	}
	
	private void OnMailCancel(GameObject go)
	{
		mailpanel.SetActive(false);
	}

	//申请列表返回
	private void GetApplyListCallback(GetApplyListResponse response)
	{
		// Replaces the cached list with the server's; the redraw returns early if the recruit tab
		// is no longer active.
		if (response == null)
		{
		  return;
		}
		
		ApplySociatyUserInfoList = response.apply; 
		
		UpdateRecruitInfoPanel();
	}

	//更新招募信息
	private void UpdateRecruitInfoPanel()
	{
		// Rebuilds the application list from scratch: it destroys the previous clones, then clones
		// the recruit_par template once per applicant and highlights the first row.
		if (ui == null)
		{
			return;
		}
	
		if(GameInfoDatabase.info.sociatyBasic == null)
		{
		  return;
		}
		
		if(GameRuntimeData.GameUserInfo == null)
		{
		  return;
		}
		
		if(GameRuntimeData.GameUserInfo.userSociaty == null)
		{
		  return;
		}
		
		if(GameRuntimeData.GameUserInfo.sociatyLeaguerInfo == null)
		{
		  return;
		}

		if(ApplySociatyUserInfoList == null)
		{
		  return;
		}

		if(!RecruitInfoPanel.activeSelf)
		{
		  return;
		}

		//modify change condition
		if(myselfJob == UserJob.Master || myselfJob == UserJob.SubMaster)
		{
		   // The sprite only shows the enabled or disabled look; the handler is bound either way
		   // and OnChangeCon checks the rank.
		   ui.btn_changecon.GetComponent<UISprite>().spriteName = "new_all_zr_ann1";
		   GenericHelper.NGUIOnClickSound(ui.btn_changecon.gameObject, OnChangeCon);
		}
		else
		{
		   ui.btn_changecon.GetComponent<UISprite>().spriteName = "new_all_zr_ann2";
		   GenericHelper.NGUIOnClickSound(ui.btn_changecon.gameObject, OnChangeCon);
		}

		//application list
        GameObject Scroll_label =  GenericHelper.FindChildByName(RecruitInfoPanel, "Scroll View", false);
        mRecruitInfoScrollView = Scroll_label.GetComponent<UIScrollView>();
        
        GameObject grid = GenericHelper.FindChildByName(Scroll_label, "scroll_Grid", false);
        mRecruitInfoUIGrid = grid.GetComponent<UIGrid>();

		GameObject recruitpar = GenericHelper.FindChildByName(RecruitInfoPanel, "recruit_par", true);

		int i;
		for(i=0; i<mRecruitInfoItems.Count; i++)
		{
		    UnityEngine.Object.Destroy(mRecruitInfoItems[i]);
		}
		mRecruitInfoItems.Clear();

		mRecruitInfoScrollView.ResetPosition();


		if(ApplySociatyUserInfoList == null)
		{
		  return;
		}

		RecruitInfoCuritem = null;
		recruitpar.SetActive(true);
		// The template is switched on while cloning so the AddChild copies start active, and off
		// again afterwards; repositionNow then lays out the grid.
		for(i=0; i<ApplySociatyUserInfoList.Count; i++)
		{
			GameObject itemObj =  NGUITools.AddChild(mRecruitInfoUIGrid.gameObject, recruitpar);
			itemObj.SetActive(true);

			mRecruitInfoItems.Add(itemObj);


			UnionRecruitItem uit = UnionRecruitItem.GetUnionItem(itemObj);
			uit.info = ApplySociatyUserInfoList[i];

			UILabel mnamelabel = GenericHelper.FindChildWidgetByName<UILabel>(itemObj, "text_Membername",false);
			UILabel mlevellabel = GenericHelper.FindChildWidgetByName<UILabel>(itemObj, "text_level",false);
			UILabel mviplabel = GenericHelper.FindChildWidgetByName<UILabel>(itemObj, "text_vip",false);
			UILabel mforcelabel = GenericHelper.FindChildWidgetByName<UILabel>(itemObj, "text_force", false);

			mnamelabel.text = uit.info.nickname;
			mlevellabel.text = ""+uit.info.level;

			mviplabel.text = ""+uit.info.vip;
			mforcelabel.text = ""+uit.info.fight_point;

			//default select no 0
			if(RecruitInfoCuritem == null)
			{
			   // RecruitInfoCuritem is cleared before the loop, so only the first applicant's row
			   // gets the highlight.
			   RecruitInfoCuritem = itemObj;
			   GameObject curselect = GenericHelper.FindChildByName(RecruitInfoCuritem, "bg_selected", true);
		       if(curselect != null)
		       {
		          curselect.SetActive(true);
		       }

		       GameObject curback = GenericHelper.FindChildByName(RecruitInfoCuritem, "bg", true);
		       if(curback != null)
		       {
		         curback.SetActive(false);
		       }
			}


			GameObject acceptbtn = GenericHelper.FindChildByName(itemObj, "recruit_accept", true);
			GameObject refusebtn = GenericHelper.FindChildByName(itemObj, "recruit_refuse", true);

			UISprite disable1 = GenericHelper.FindChildWidgetByName<UISprite>(acceptbtn, "disable", true);
			UISprite disable2 = GenericHelper.FindChildWidgetByName<UISprite>(refusebtn, "disable", true);
			// Accept and refuse are bound for every rank; their handlers show the authority tip to
			// non-officers.
			if(myselfJob == UserJob.Master || myselfJob == UserJob.SubMaster)
			{
				disable1.spriteName = "new_all_zr_ann1";
				disable2.spriteName = "new_all_zr_ann1";
				GenericHelper.NGUIOnClickSound(acceptbtn, OnRecruitAcceptClick);
				GenericHelper.NGUIOnClickSound(refusebtn, OnRecruitRefuseClick);
			}
			else
			{
				disable1.spriteName = "new_all_zr_ann2";
				disable2.spriteName = "new_all_zr_ann2";
				GenericHelper.NGUIOnClickSound(acceptbtn, OnRecruitAcceptClick);
				GenericHelper.NGUIOnClickSound(refusebtn, OnRecruitRefuseClick);
			}
		}

		recruitpar.SetActive(false);
		mRecruitInfoUIGrid.repositionNow = true;
	}

	//接受邀请
	private void OnRecruitAcceptClick(GameObject go)
	{
	     // The clicked button's parent must be the row carrying UnionRecruitItem. Each click sends
	     // a single id in the agree list.
	     if(myselfJob == UserJob.Master || myselfJob == UserJob.SubMaster)
		 {
		 }
		 else
		 {
		   TopbarPanel.PopupTip(string.Empty, MLString.union_authority_limit);
		   return;
		 }

		Card2pb.ApplyRequest rq = new Card2pb.ApplyRequest();
		UnionRecruitItem uit = UnionRecruitItem.GetUnionItem(go.transform.parent.gameObject);
		
		rq.agree.Add(uit.info.user_id);
		WWWRequest req = WWWRequestHelper.SendRequest2<ApplyRequest, ApplyResponse>(WWWURL.ProcessSociatyApply, rq, ProcessSociatyApplyCallback);
	}
	//拒绝邀请
	private void OnRecruitRefuseClick(GameObject go)
	{
	    // Same as accept, with the id placed in the refuse list.
	    if(myselfJob == UserJob.Master || myselfJob == UserJob.SubMaster)
		{
		}
		else
		{
		    TopbarPanel.PopupTip(string.Empty, MLString.union_authority_limit);
		    return;
		}

		Card2pb.ApplyRequest rq = new Card2pb.ApplyRequest();
		UnionRecruitItem uit = UnionRecruitItem.GetUnionItem(go.transform.parent.gameObject);
		
		rq.refuse.Add(uit.info.user_id);
		WWWRequest req = WWWRequestHelper.SendRequest2<ApplyRequest, ApplyResponse>(WWWURL.ProcessSociatyApply, rq, ProcessSociatyApplyCallback);
	}

	//接受或拒绝的返回
	private void ProcessSociatyApplyCallback (ApplyResponse response)
	{
		// Error codes 2 to 8 show tips. Then every id in the agree and refuse arrays is removed
		// from the cached list and the tab is redrawn, with one tip per array, so a response
		// carrying both redraws twice.
		if (response == null)
		{
			return;
		}

	    switch(response.error)
		{
			case 2://只有副团长以上的公会成员才可以执行
				TopbarPanel.PopupTip(string.Empty, MLString.union_Changejobfail2);
				break;
			case 3://权限不足，无法进行此项动作
				TopbarPanel.PopupTip(string.Empty, MLString.union_Changejobfail3);
				break;
			case 4://团长才可以执行此项动作
				TopbarPanel.PopupTip(string.Empty, MLString.union_Changejobfail4);
				break;
			case 5://日申请次数上限，用在创建公会
			    TopbarPanel.PopupTip(string.Empty, MLString.union_Changejobfail5);
				break;
			case 6://超过公会人员上限
			    TopbarPanel.PopupTip(string.Empty, MLString.union_Changejobfail6);
				break;
			case 7://角色等级不足
			    TopbarPanel.PopupTip(string.Empty, MLString.union_Changejobfail7);
				break;
			case 8://角色已经要加入公会了
			     TopbarPanel.PopupTip(string.Empty, MLString.sociaty_job_to_apply);
				break;
		}

	    if(response.agree.Count > 0)
		{
		  //Delete from list
		  for(int i=0; i<response.agree.Count; i++)
		  {
		    // The inner scan stops at the first match, so each returned id removes at most one
		    // entry.
		    for(int j=0; j<ApplySociatyUserInfoList.Count; j++)
		    {
		      if(ApplySociatyUserInfoList[j].user_id == response.agree[i])
		      {
		        ApplySociatyUserInfoList.Remove(ApplySociatyUserInfoList[j]);
		        break;
		      }
		    }
		  }

		  UpdateRecruitInfoPanel();
		  TopbarPanel.PopupTip(string.Empty, MLString.union_AcceptSuccess);
		}

		if(response.refuse.Count > 0)
		{
		  for(int i=0; i<response.refuse.Count; i++)
		  {
		     for(int j=0; j<ApplySociatyUserInfoList.Count; j++)
		     {
		       if(ApplySociatyUserInfoList[j].user_id == response.refuse[i])
		       {
		         ApplySociatyUserInfoList.Remove(ApplySociatyUserInfoList[j]);
		         break;
		       }
		    }
		  }
		  UpdateRecruitInfoPanel();
		  TopbarPanel.PopupTip(string.Empty, MLString.union_RefuseSuccess);
		}
	}

	//修改条件
	private void OnChangeCon(GameObject go)
	{
	  // Officers only. Opens the recruit window showing the current auto_accept flag as the
	  // checkmark and accept_level in the label; the label text itself holds the edited level
	  // until Ok.
	  if(myselfJob == UserJob.Master || myselfJob == UserJob.SubMaster)
	  {
	  }
	  else
	  {
	   TopbarPanel.PopupTip(string.Empty, MLString.union_authority_limit);
	   return;
	  }

	   GameObject conwind = GenericHelper.FindChildByName(RecruitInfoPanel, "recruit_window", true);
	   conwind.SetActive(true);

	   //获取上次的checkmark
	   GameObject checkmarkgo =  GenericHelper.FindChildByName(RecruitInfoPanel, "recruit_checkmark", true);
	   if(GameRuntimeData.GameUserInfo.userSociaty.auto_accept == 1)
	   {
	     checkmarkgo.SetActive(true);
	   }
	   else
	   {
	     checkmarkgo.SetActive(false);
	   }

	   ui.label_recruit_level_limit.text =""+GameRuntimeData.GameUserInfo.userSociaty.accept_level;

	   GenericHelper.NGUIOnClickSound(ui.btn_changmark.gameObject, OnChangeMark);
	   GenericHelper.NGUIOnClickSound(ui.btn_incconlevel.gameObject, OnIncconlevel);
	   GenericHelper.NGUIOnClickSound(ui.btn_subconlevel.gameObject, OnSubconlevel);
	   GenericHelper.NGUIOnClickSound(ui.btn_changeconok.gameObject, OnChangeConOk);
	   GenericHelper.NGUIOnClickSound(ui.btn_changeconcancel.gameObject, OnChangeConCancel);
	}

	private void OnChangeConOk(GameObject go)
	{
	    // The checkmark's visibility becomes auto 1 or 0, and the level is parsed back from the
	    // label text and sent to the server.
	    GameObject conwind = GenericHelper.FindChildByName(RecruitInfoPanel, "recruit_window", true);
		conwind.SetActive(false);
		
		GameObject checkmarkgo =  GenericHelper.FindChildByName(RecruitInfoPanel, "recruit_checkmark", true);

		int auto = 0;
		if(checkmarkgo.activeSelf == true)
		{
		   auto = 1;
		}

		int level = int.Parse(ui.label_recruit_level_limit.text);
	
		Card2pb.SetAutoAcceptRequest rq = new Card2pb.SetAutoAcceptRequest();
		rq.auto_accept = auto;
		rq.accept_level = level;
		WWWRequest req = WWWRequestHelper.SendRequest2<SetAutoAcceptRequest, PublicResponse>(WWWURL.SociatySetAutoAccept, rq, SetAutoAcceptCallback);
	}
	private void OnChangeConCancel(GameObject go)
	{
	   GameObject conwind = GenericHelper.FindChildByName(RecruitInfoPanel, "recruit_window", true);
	   conwind.SetActive(false);
	}
	
	private void OnChangeMark(GameObject go)
	{
	   GameObject checkmarkgo =  GenericHelper.FindChildByName(RecruitInfoPanel, "recruit_checkmark", true);
	   if(checkmarkgo.activeSelf == true)
	   {
	      checkmarkgo.SetActive(false);
	   }
	   else
	   {
	      checkmarkgo.SetActive(true);
	   }
	}
	
	private void OnIncconlevel(GameObject go)
	{
		// No upper bound; each click adds 1.
		int curlevel = int.Parse(ui.label_recruit_level_limit.text);
		curlevel ++;
		ui.label_recruit_level_limit.text = ""+curlevel;
	}
	
	private void OnSubconlevel(GameObject go)
	{
	    // Clamped at 0, so a click at 0 keeps 0.
	    int curlevel = int.Parse(ui.label_recruit_level_limit.text);
		curlevel --;
		if(curlevel < 0)
		{
		   curlevel = 0;
		}
		ui.label_recruit_level_limit.text = ""+curlevel;
	}

	//招募条件更改返回
	private void SetAutoAcceptCallback(Card2pb.PublicResponse response)
	{
		// Any non-null response redraws the recruit tab.
		if (response == null)
		{
		   return;
		}
	
	    UpdateRecruitInfoPanel();
	}

	//历史记录回复
	private void getHistoryCallback(Card2pb.PublicResponse response)
	{
		// The response body is not read; the redraw uses
		// GameRuntimeData.GameUserInfo.userSociatyHistory.
		if (response == null)
		{
		  return;
		}

	    UpdateEventInfoPanel();
	}

	//更新记录
	private void UpdateEventInfoPanel()
	{
		// Returns when the event tab is hidden. Otherwise it destroys the old rows and clones
		// event_par once per history entry.
		if (ui == null)
		{
			return;
		}
		
		if(GameInfoDatabase.info.sociatyBasic == null)
		{
		  return;
		}
		
		if(GameRuntimeData.GameUserInfo == null)
		{
		  return;
		}
		
		if(GameRuntimeData.GameUserInfo.userSociaty == null)
		{
		  return;
		}
		
		if(GameRuntimeData.GameUserInfo.sociatyLeaguerInfo == null)
		{
		  return;
		}
		
		if(GameRuntimeData.GameUserInfo.userSociatyHistory == null)
		{
		  return;
		}
		
		if(!EventInfoPanel.activeSelf)
		{
		  return;
		}

		Dictionary<int,UserSociatyHistory>  historydic = GameRuntimeData.GameUserInfo.userSociatyHistory;
		
        GameObject Scroll_label =  GenericHelper.FindChildByName(EventInfoPanel, "Scroll View", false);
        mEventInfoScrollView = Scroll_label.GetComponent<UIScrollView>();
        
        GameObject grid = GenericHelper.FindChildByName(Scroll_label, "scroll_Grid", false);
        mEventInfoUIGrid = grid.GetComponent<UIGrid>();

		GameObject eventpar = GenericHelper.FindChildByName(EventInfoPanel, "event_par", true);

		int i;
		for(i=0; i<mEventInfoItems.Count; i++)
		{
		   UnityEngine.Object.Destroy(mEventInfoItems[i]);
		}
		mEventInfoItems.Clear();

		mEventInfoScrollView.ResetPosition();


		// Copies the history values into a list sorted newest first; times 500, 900 and 700 come
		// out as 900, 700, 500.
		List<UserSociatyHistory> infolist = new List<UserSociatyHistory>();
		foreach(KeyValuePair<int, UserSociatyHistory> kv in historydic)
		{
		   infolist.Add(kv.Value);
		}

		//sort from recent time
		List<UserSociatyHistory> tmp = infolist;
		tmp.Sort(delegate(UserSociatyHistory x, UserSociatyHistory y) {
			 return y.time.CompareTo(x.time);
		});

		eventpar.SetActive(true);
		for(i=0; i<infolist.Count; i++)
		{
			GameObject itemObj =  NGUITools.AddChild(mEventInfoUIGrid.gameObject, eventpar);
			itemObj.SetActive(true);

			mEventInfoItems.Add(itemObj);
			
			UILabel time = GenericHelper.FindChildWidgetByName<UILabel>(itemObj, "text_Membername",false);
			UILabel content = GenericHelper.FindChildWidgetByName<UILabel>(itemObj, "text_level",false);

			// The Unix time is converted and formatted as "yyyy-MM-dd HH:mm". The labels named
			// text_Membername and text_level hold the time and the content.
			DateTime mydate = MyTime.ConvertUnixTimeToDateTime(infolist[i].time);
			time.text = mydate.ToString("yyyy-MM-dd HH:mm");
			content.text = TStateChatNoticeNew.onNoticeChange(infolist[i].content);

			// Rows whose translated text contains "BOSS" become links to the union boss screen.
			if(content.text.Contains("BOSS"))
			{
				GenericHelper.NGUIOnClickSound(itemObj, OnBtnGotoBoss);
			}
		}
		eventpar.SetActive(false);

		mEventInfoScrollView.ResetPosition();
		infolist.Clear();
		infolist = null;
		mEventInfoUIGrid.repositionNow = true;
	}

	private void OnBtnGotoBoss(GameObject go)
	{
		StateUnionLobby.share.ToUnionBoss();
	}

	/// <summary>
	/// Rebuilds the building list: old rows are destroyed and one row per index is cloned from
	/// structure_par.
	/// </summary>
	private void UpdateBuildingInfoPanel()
	{
		if (ui == null)
		{
			return;
		}
		
		if(GameInfoDatabase.info.sociatyBasic == null)
		{
		  return;
		}
		
		if(GameRuntimeData.GameUserInfo == null)
		{
		  return;
		}
		
		if(GameRuntimeData.GameUserInfo.userSociaty == null)
		{
		  return;
		}
		
		if(GameRuntimeData.GameUserInfo.sociatyLeaguerInfo == null)
		{
		  return;
		}

	    ui.label_unionconstruct.text = ""+GameRuntimeData.GameUserInfo.userSociaty.construct;
		
        GameObject Scroll_label =  GenericHelper.FindChildByName(BuildingInfoPanel, "Scroll View", false);
        mBuildingInfoScrollView = Scroll_label.GetComponent<UIScrollView>();
        
        GameObject grid = GenericHelper.FindChildByName(Scroll_label, "scroll_Grid", false);
        mBuildingInfoUIGrid = grid.GetComponent<UIGrid>();

		GameObject buildpar = GenericHelper.FindChildByName(BuildingInfoPanel, "structure_par", true);

		int i;
		for(i=0; i<mBuildingInfoItems.Count; i++)
		{
		    UnityEngine.Object.Destroy(mBuildingInfoItems[i]);
		}
		mBuildingInfoItems.Clear();

		mBuildingInfoScrollView.ResetPosition();

		List<SociatyBuildingLevel> levellist = GameInfoDatabase.info.sociatyBuildingLevel;

		// Each of the BUILDING_MAX rows picks its picture, name, current level and Toupgrade type
		// through the switch below; for example, index 0 is the hall, read from userSociaty.level.
		for(i=0; i<BUILDING_MAX; i++)
		{
			GameObject itemObj =  NGUITools.AddChild(mBuildingInfoUIGrid.gameObject, buildpar);
			itemObj.SetActive(true);

			mBuildingInfoItems.Add(itemObj);

			UITexture buildpic = GenericHelper.FindChildWidgetByName<UITexture>(itemObj, "building_pic",false);
			UILabel buildname = GenericHelper.FindChildWidgetByName<UILabel>(itemObj, "text_structname",false);
			UILabel buildlevel = GenericHelper.FindChildWidgetByName<UILabel>(itemObj, "text_level",false);
			UILabel needcon = GenericHelper.FindChildWidgetByName<UILabel>(itemObj, "exp_to_next_level",false);
			UILabel buildinfo = GenericHelper.FindChildWidgetByName<UILabel>(itemObj, "text_desc",false);
			
			GameObject upgradebtn = GenericHelper.FindChildByName(itemObj, "upgradebtn",true);
			UILabel showre = GenericHelper.FindChildWidgetByName<UILabel>(itemObj, "upgrade_text",false);
			
			int curlevel = 0;
			int upcon = -1;
			switch(i)
			{
				case 0:
					if(buildpic != null)
					{
					   buildpic.mainTexture = ResManager.LoadTexture("ghjz_01");
					}
					buildname.text = MLString.union_buildingname_hall;
					buildinfo.text = MLString.union_buildingname_hall_desc1;

					curlevel = GameRuntimeData.GameUserInfo.userSociaty.level;
					upcon = Toupgrade.toHall;
				break;
				case 1:
					if(buildpic != null)
					{
					   buildpic.mainTexture = ResManager.LoadTexture("ghjz_02");
					}
					buildname.text = MLString.union_buildingname_tree1;
					buildinfo.text = MLString.union_buildingname_tree_desc1;

					curlevel = GameRuntimeData.GameUserInfo.userSociaty.tree_level;
					upcon = Toupgrade.toTree;
				break;
				case 2:
					if(buildpic != null)
					{
					   buildpic.mainTexture = ResManager.LoadTexture("ghjz_03");
					}
					buildname.text = MLString.union_buildingname_shop;
					buildinfo.text = MLString.union_buildingname_shop_desc;

					curlevel = GameRuntimeData.GameUserInfo.userSociaty.shop_level;
					upcon = Toupgrade.toShop;
				break;
				case 3:
					if(buildpic != null)
					{
					   buildpic.mainTexture = ResManager.LoadTexture("ghjz_04");
					}
					buildname.text = MLString.union_buildingname_research;
					buildinfo.text = MLString.union_buildingname_research_desc;

					curlevel = GameRuntimeData.GameUserInfo.userSociaty.institute_level;
					upcon = Toupgrade.toResearc;
				break;
				case 4:
					if(buildpic != null)
					{
					   buildpic.mainTexture = ResManager.LoadTexture("ghjz_05");
					}
					buildname.text = MLString.union_buildingname_magic;
					buildinfo.text = MLString.union_buildingname_magic_desc1;

					curlevel = GameRuntimeData.GameUserInfo.userSociaty.fengmo_level;
					upcon = Toupgrade.toMagic;
				break;
				case 5:
					if(buildpic != null)
					{
					   buildpic.mainTexture = ResManager.LoadTexture("ghjz_06");
					}
					buildname.text = MLString.union_buildingname_war;
					buildinfo.text = MLString.union_buildingname_war_desc;

					curlevel = GameRuntimeData.GameUserInfo.userSociaty.battle_level;
					upcon = Toupgrade.toWar;
				break;
				case 6:
					break;
				case 7:
					if(buildpic != null)
					{
					   buildpic.mainTexture = ResManager.LoadTexture("ghjz_06");
					}
					buildname.text = MLString.union_buildingname_activity;
					buildinfo.text = MLString.union_buildingname_activity_desc;
					break;
				case 8:
				   buildname.text = MLString.union_buildingname_hero;
				   buildinfo.text = MLString.union_buildingname_hero_desc;
				   break;
			}

			buildlevel.text = ""+curlevel;
			
			int tmpneedcon = 0;
			int j;
			// The cost is that of the level one above the current one: level 3 looks for the
			// sociatyBuildingLevel row with level 4. With no such row the cost shows 0.
			for(j=0; j<levellist.Count; j++)
			{
				if(levellist[j].level == curlevel+1)
				{
				  tmpneedcon = levellist[j].need_construct;
				  break;
				}
			}
			needcon.text = ""+tmpneedcon;
			

			bool canbtnable = false;
			// Upgrading is offered to a Master or SubMaster. The hall is also capped when its
			// level reaches the number of sociatyBasic rows; for example, with 10 rows, level 10
			// disables it and shows BUNENGSHENGJI.
			if(mOwnInfo.job == (int)UserJob.Master || mOwnInfo.job == (int)UserJob.SubMaster)
			{
			  canbtnable = true;
			}

			if(upcon == Toupgrade.toHall)
			{
			  if(curlevel >= GameInfoDatabase.info.sociatyBasic.Count)
			  {
			    canbtnable = false;
			  }
			}
			
			if(canbtnable)
			{
			   // Enabled rows store the building type on the button's UnionStructItem for
			   // OnBtnUpgrade; disabled rows stay visible but are bound to the authority tip
			   // instead.
			   UnionStructItem uit = UnionStructItem.GetUnionItem(upgradebtn);
			   uit.info = upcon;

			   upgradebtn.SetActive(true);

			   upgradebtn.GetComponent<UISprite>().spriteName = "new_all_ann1";
			   GenericHelper.NGUIOnClickSound(upgradebtn, OnBtnUpgrade);
			   showre.text =MLString.union_upgrade_text2;
			}
			else
			{
			   upgradebtn.SetActive(true);
			   upgradebtn.GetComponent<UISprite>().spriteName = "new_all_ann2";
			   GenericHelper.NGUIOnClickSound(upgradebtn, OnBtnUpgradeLimit);
			   showre.text =MLString.union_upgrade_text2;
			   if(upcon == Toupgrade.toHall)
			  {
			   if(curlevel >= GameInfoDatabase.info.sociatyBasic.Count)
			   {
			    canbtnable = false;
			    showre.text = MLString.BUNENGSHENGJI;
			   }
			  }
			}
		}

		mBuildingInfoUIGrid.repositionNow = true;
	}

	private void OnBtnUpgrade(GameObject go)
	{
	    // Stores the chosen type in Toupgradecon, reads that building's level, and finds the cost
	    // with the same level-plus-one lookup. The confirm text names the building and the next
	    // level, so level 4 asks about level 5.
	    UnionStructItem uit = UnionStructItem.GetUnionItem(go);
		if(uit == null)
		{
		  return;
		}

		Toupgradecon = uit.info;

		int curlevel = 0;
		string name = string.Empty;
		switch(Toupgradecon)
		{
			case Toupgrade.toHall:
				curlevel = GameRuntimeData.GameUserInfo.userSociaty.level;
			    name =  MLString.union_buildingname_hall;
				break;
			case Toupgrade.toTree:
				curlevel = GameRuntimeData.GameUserInfo.userSociaty.tree_level;
			    name =  MLString.union_buildingname_tree1;
				break;
			case Toupgrade.toShop:
				curlevel = GameRuntimeData.GameUserInfo.userSociaty.shop_level;
			    name =  MLString.union_buildingname_shop;
				break;
			case Toupgrade.toMagic:
				curlevel = GameRuntimeData.GameUserInfo.userSociaty.fengmo_level;
			    name =  MLString.union_buildingname_magic;
				break;
			case Toupgrade.toResearc:
				curlevel = GameRuntimeData.GameUserInfo.userSociaty.institute_level;
			    name =  MLString.union_buildingname_research;
				break;
			case Toupgrade.toWar:
				curlevel = GameRuntimeData.GameUserInfo.userSociaty.battle_level;
			    name =  MLString.union_buildingname_war;
			    break;
			case Toupgrade.toMine:
				curlevel = GameRuntimeData.GameUserInfo.userSociaty.mine_level;
				name = MLString.TextUnionMine;
				break;
		}

		List<SociatyBuildingLevel> levellist = GameInfoDatabase.info.sociatyBuildingLevel;

		int needcon = 0;
		int j;
		for(j=0; j<levellist.Count; j++)
		{
			if(levellist[j].level == curlevel+1)
			{
				needcon = levellist[j].need_construct;
				break;
			}
		}

		upgradewin.SetActive(true);
		upgradewin2.SetActive(true);
		ui.label_upgradecon.text = ""+needcon;

		string upgradestr = string.Format(MLString.union_upgrade_ask,name,curlevel+1);
		ui.label_upgradestr.text = upgradestr;

		GenericHelper.NGUIOnClickSound(ui.btn_upgradeok.gameObject, OnUpgradeOk);
		GenericHelper.NGUIOnClickSound(ui.btn_upgradecancel.gameObject, OnUpgradeCancel);
	}

	private void OnBtnUpgradeLimit(GameObject go)
	{
	     //权限不足
		TopbarPanel.PopupTip(string.Empty, MLString.union_authority_require_less);
	}

	/// <summary>
	/// Closes the window and returns if no type was picked. newmemmax is read before the request so
	/// UpgradeSuccess can show the old capacity next to the one read after success. Status 0 is
	/// success, 2 means the union level must rise first, and 1 and any other status show the
	/// not-enough-contribution tip. An empty localized string falls back to showing the raw key
	/// text.
	/// </summary>
	private void OnUpgradeOk(GameObject go)
	{
	    upgradewin.SetActive(false);

		if(Toupgradecon < 0)
		{
		  return;
		}

		int newmemmax = StateUnionAcademy.GetUnionVolume();

		Card2pb.BuildingLevelUpRequest rq = new Card2pb.BuildingLevelUpRequest();
		
		rq.building_type = Toupgradecon;
		WWWRequest req = WWWRequestHelper.SendRequest2<BuildingLevelUpRequest, PublicIntResponse>(WWWURL.SociatybuildingLevelUp, rq, (Card2pb.PublicIntResponse response) => {
			if (response == null)
			{
				return;
			}

			if(response.status == 0)
			{
				// The grid is redrawn with the new levels before the result panel opens over it.
				UpdateBuildingInfoPanel();
				UpgradeSuccess(Toupgradecon,newmemmax);
			}
			else if(response.status == 1)
			{
				//公会贡献度不足
				if(!string.IsNullOrEmpty(MLString.union_notPoint))
				{
					isPopUp = true;
					TopbarPanel.PopupTip(string.Empty, MLString.union_notPoint, () => {isPopUp = false; });
				}
				else
				{
					TopbarPanel.PopupTip(string.Empty, "union_notPoint");
				}
			}
			else if(response.status == 2)
			{
				if(!string.IsNullOrEmpty(MLString.union_upgrade_unionlevel_first))
				{
					isPopUp = true;
                    TopbarPanel.PopupTip(string.Empty, MLString.union_upgrade_unionlevel_first, () => { isPopUp = false; });
				}
				else
				{
				    TopbarPanel.PopupTip(string.Empty, "upgrade unionlevel first");	
				}
			}
			else
			{
				if(!string.IsNullOrEmpty(MLString.union_notPoint))
				{
					isPopUp = true;
					TopbarPanel.PopupTip(string.Empty, MLString.union_notPoint, () => {isPopUp = false; });
				}
				else
				{
					TopbarPanel.PopupTip(string.Empty, "union_notPoint");
				}
			}
		});
	}

	private void OnUpgradeCancel(GameObject go)
	{
		upgradewin.SetActive(false);
	}

	/// <summary>
	/// Fills the result panel for Toupgradecon. The after level is the cached current level and the
	/// before level is that minus 1. An unmatched type leaves curlevel at -1, and the panel is
	/// hidden again at the end.
	/// </summary>
	private void UpgradeSuccess(int upcon, int oldnewmemmax)
	{
		if (ui == null)
		{
			return;
		}
	   ui.pgo_upgrade_info.SetActive(true);
	   GenericHelper.NGUIOnClickSound(ui.btn_confirm_upgradeinfo.gameObject, OnUpgradeInfoConfirm);

	   int curlevel = -1;
	   switch(Toupgradecon)
	   {
		   case Toupgrade.toHall:
		      {
			     curlevel = GameRuntimeData.GameUserInfo.userSociaty.level;
				 int beforelevel = curlevel - 1;
				 int beforevolume = 0;
				 int beforeViceChairmannum = 0;
				 int beforeJobColoneum = 0;
				 int beforeJobCreamnum = 0;

				 int j;
				 // The hall shows four lines: the capacity from before and after the request, and
				 // the three job caps from the sociatyBasic rows for the previous and new level; a
				 // missing row leaves its values at 0.
				 for(j=0; j<GameInfoDatabase.info.sociatyBasic.Count; j++)
				 {
					if(GameInfoDatabase.info.sociatyBasic[j].level == curlevel-1)
					{
					    beforevolume = GameInfoDatabase.info.sociatyBasic[j].depot;
						beforeViceChairmannum = GameInfoDatabase.info.sociatyBasic[j].vicechairman_depot;
						beforeJobColoneum = GameInfoDatabase.info.sociatyBasic[j].colonel_depot;
						beforeJobCreamnum = GameInfoDatabase.info.sociatyBasic[j].cream_depot;
						break;
					}
				 }

				 int aftermemvolume = 0;
		 		 int afterViceChairmannum = 0;
				 int afterJobColoneum = 0;
				 int afterJobCreamnum = 0;


				 for(j=0; j<GameInfoDatabase.info.sociatyBasic.Count; j++)
				 {
					if(GameInfoDatabase.info.sociatyBasic[j].level == curlevel)
					{
					    aftermemvolume = GameInfoDatabase.info.sociatyBasic[j].depot;
						afterViceChairmannum = GameInfoDatabase.info.sociatyBasic[j].vicechairman_depot;
						afterJobColoneum = GameInfoDatabase.info.sociatyBasic[j].colonel_depot;
						afterJobCreamnum = GameInfoDatabase.info.sociatyBasic[j].cream_depot;
						break;
					}
				 }

				 int newmemvolume = StateUnionAcademy.GetUnionVolume();

				 string titlestr = string.Format(MLString.union_upgradeinfotitle,MLString.union_buildingname_hall);
				 ui.label_upgredeinfotitle.text = titlestr;//"公会大厅升级信息";

				 string levelbefore = "LV"+beforelevel;
				 string levelafter = "LV"+curlevel;
				 ui.label_level_before.text =levelbefore;
				 ui.label_level_after.text =levelafter;
				 
				 ui.label_upgrade_item1.gameObject.SetActive(true);
				 ui.label_upgrade_item2.gameObject.SetActive(true);
				 ui.label_upgrade_item3.gameObject.SetActive(true);
				 ui.label_upgrade_item4.gameObject.SetActive(true);
				 
				 ui.label_upgrade_item1.text = MLString.union_upgradeinfo_hall1;//"最大人数";
				 ui.label_item1_value_before.text = ""+oldnewmemmax;
				 ui.label_item1_value_after.text = ""+newmemvolume;

				 ui.label_upgrade_item2.text = MLString.union_upgradeinfo_hall2;//"副团长上限";
				 ui.label_item2_value_before.text = ""+beforeViceChairmannum;
				 ui.label_item2_value_after.text = ""+afterViceChairmannum;

				 ui.label_upgrade_item3.text = MLString.union_upgradeinfo_hall3;//"团长上限";
				 ui.label_item3_value_before.text = ""+beforeJobColoneum;
				 ui.label_item3_value_after.text = ""+afterJobColoneum;

				 ui.label_upgrade_item4.text = MLString.union_upgradeinfo_hall4;//"中级职员上限";
				 ui.label_item4_value_before.text = ""+beforeJobCreamnum;
				 ui.label_item4_value_after.text = ""+afterJobCreamnum;
			  }
			 break;
		   case Toupgrade.toTree:
		      {
			     curlevel = GameRuntimeData.GameUserInfo.userSociaty.tree_level;
				 int beforelevel = curlevel - 1;
				 // The tree rate is 10 per level, so going from level 3 to 4 shows 30 and 40.
				 int beforerate = beforelevel * 10;
				 int afterrate = curlevel * 10;
				 string titlestr = string.Format(MLString.union_upgradeinfotitle,MLString.union_buildingname_tree1);
				 ui.label_upgredeinfotitle.text = titlestr;//"摇钱树升级信息";
				 
				 string levelbefore = "LV"+beforelevel;
				 string levelafter = "LV"+curlevel;
				 ui.label_level_before.text =levelbefore;
				 ui.label_level_after.text =levelafter;


				 ui.label_upgrade_item1.gameObject.SetActive(true);
				 ui.label_upgrade_item2.gameObject.SetActive(false);
				 ui.label_upgrade_item3.gameObject.SetActive(false);
				 ui.label_upgrade_item4.gameObject.SetActive(false);

				 ui.label_upgrade_item1.text = MLString.union_upgradeinfo_tree1;//"摇钱概率";
				 ui.label_item1_value_before.text = ""+beforerate;
				 ui.label_item1_value_after.text = ""+afterrate;
			  }
			 break;
		   case Toupgrade.toShop:
		      {
			     curlevel = GameRuntimeData.GameUserInfo.userSociaty.shop_level;
			     int beforelevel = curlevel - 1;
			     string titlestr = string.Format(MLString.union_upgradeinfotitle,MLString.union_buildingname_shop);
				 ui.label_upgredeinfotitle.text = titlestr;//"公会商店升级信息";
				 string levelbefore = "LV"+beforelevel;
				 string levelafter = "LV"+curlevel;
				 ui.label_level_before.text =levelbefore;
				 ui.label_level_after.text =levelafter;
			
				 ui.label_upgrade_item1.gameObject.SetActive(true);
				 ui.label_upgrade_item2.gameObject.SetActive(false);
				 ui.label_upgrade_item3.gameObject.SetActive(false);
				 ui.label_upgrade_item4.gameObject.SetActive(false);

				 ui.label_upgrade_item1.text = MLString.union_upgradeinfo_shop1;//"可销售物品格数";
				 ui.label_item1_value_before.text = ""+beforelevel;
				 ui.label_item1_value_after.text = ""+curlevel;
			  }
			 break;
		   case Toupgrade.toMagic:
		      {
			     curlevel = GameRuntimeData.GameUserInfo.userSociaty.fengmo_level;
			     int beforelevel = curlevel - 1;
			     string titlestr = string.Format(MLString.union_upgradeinfotitle,MLString.union_buildingname_magic);
				 ui.label_upgredeinfotitle.text = titlestr;//"封魔古塔升级信息";
				 string levelbefore = "LV"+beforelevel;
				 string levelafter = "LV"+curlevel;
				 ui.label_level_before.text =levelbefore;
				 ui.label_level_after.text =levelafter;

				 ui.label_upgrade_item1.gameObject.SetActive(true);
				 ui.label_upgrade_item2.gameObject.SetActive(false);
				 ui.label_upgrade_item3.gameObject.SetActive(false);
				 ui.label_upgrade_item4.gameObject.SetActive(false);

				 // 500 × level / 10000 × 100 works out to 5 per level, so going from level 2 to 3
				 // shows 10% and 15%.
				 float value1 = 500f*beforelevel/10000f*100f;
				 float value2 = 500f*curlevel/10000f*100f;

				 ui.label_upgrade_item1.text = MLString.union_upgradeinfo_magic1;//"封魔古塔暴击率";
				 ui.label_item1_value_before.text = ""+value1+"%";
				 ui.label_item1_value_after.text = ""+value2+"%";
			  }
			 break;
		   case Toupgrade.toResearc:
		      {
			    curlevel = GameRuntimeData.GameUserInfo.userSociaty.institute_level;
				int beforelevel = curlevel - 1;
				string titlestr = string.Format(MLString.union_upgradeinfotitle,MLString.union_buildingname_research);
				ui.label_upgredeinfotitle.text = titlestr;//"研究院升级信息";
				string levelbefore = "LV"+beforelevel;
				string levelafter = "LV"+curlevel;

				ui.label_level_before.text =levelbefore;
				ui.label_level_after.text =levelafter;

				ui.label_upgrade_item1.gameObject.SetActive(true);
				ui.label_upgrade_item2.gameObject.SetActive(false);
				ui.label_upgrade_item3.gameObject.SetActive(false);
				ui.label_upgrade_item4.gameObject.SetActive(false);

				ui.label_upgrade_item1.text = MLString.union_upgradeinfo_research1;//"可研究科技数";
			    ui.label_item1_value_before.text = ""+beforelevel;
				ui.label_item1_value_after.text = ""+curlevel;
			  }
			 break;
		   case Toupgrade.toWar:
		      {
			     curlevel = GameRuntimeData.GameUserInfo.userSociaty.battle_level;
				 int beforelevel = curlevel - 1;
				 string titlestr = string.Format(MLString.union_upgradeinfotitle,MLString.union_buildingname_war);
				  ui.label_upgredeinfotitle.text = titlestr;//"战旗升级信息";
				 string levelbefore = "LV"+beforelevel;
				 string levelafter = "LV"+curlevel;
				 ui.label_level_before.text =levelbefore;
				 ui.label_level_after.text =levelafter;
				 
				 ui.label_upgrade_item1.gameObject.SetActive(true);
				 ui.label_upgrade_item2.gameObject.SetActive(false);
				 ui.label_upgrade_item3.gameObject.SetActive(false);
				 ui.label_upgrade_item4.gameObject.SetActive(false);

				 ui.label_upgrade_item1.text = MLString.union_upgradeinfo_shiqijiacheng;//"士气加成";
				 ui.label_item1_value_before.text = ""+beforelevel+"%";
				 ui.label_item1_value_after.text = ""+curlevel+"%";
			  }
			 break;
		   case Toupgrade.toMine:
		      {
			    curlevel = GameRuntimeData.GameUserInfo.userSociaty.mine_level;
				int beforelevel = curlevel - 1;
				string titlestr = string.Format(MLString.union_upgradeinfotitle,MLString.TextUnionMine);
				ui.label_upgredeinfotitle.text = titlestr;
				string levelbefore = "LV"+beforelevel;
				string levelafter = "LV"+curlevel;

				ui.label_level_before.text =levelbefore;
				ui.label_level_after.text =levelafter;

				ui.label_upgrade_item1.gameObject.SetActive(true);
				ui.label_upgrade_item2.gameObject.SetActive(false);
				ui.label_upgrade_item3.gameObject.SetActive(false);
				ui.label_upgrade_item4.gameObject.SetActive(false);

				ui.label_upgrade_item1.text = MLString.TextUnionMineTruckRewardUp;
			    ui.label_item1_value_before.text = "" + beforelevel + '%';
				ui.label_item1_value_after.text = "" + curlevel + '%';
			  }
			 break;
		}
		
		if(curlevel == -1)
		{
			ui.pgo_upgrade_info.SetActive(false);
		}
	}

	/// <summary>
	/// Closes the result panel; the back key does the same while it is showing.
	/// </summary>
	private void OnUpgradeInfoConfirm(GameObject go)
	{
		ui.pgo_upgrade_info.SetActive(false);
	}
	
	private void OnChangeDeclarationCancel(GameObject go)
	{
	    changedecPanel.SetActive(false);
	}
	
	/// <summary>
	/// Hides the shared panel, then acts on the current step: the declaration and name steps send
	/// their text, and the name-confirm and icon-confirm steps first compare the player's gems
	/// against change_sociaty_name_icon_gem.
	/// </summary>
	private void OnChangeDeclarationOk(GameObject go)
	{
		changedecPanel.SetActive(false);
	    switch(curchangedectype)
		{
		   case changedectype.declaration:
		      UIInput input = ui.input_change_declaration.GetComponent<UIInput>();
		      Card2pb.EditSociatyNameIconRequest rq = new Card2pb.EditSociatyNameIconRequest();
		      rq.declaration = input.value;
		      WWWRequest req = WWWRequestHelper.SendRequest2<EditSociatyNameIconRequest, PublicResponse>(WWWURL.editSociatyNameIcon, rq, EditSociatyNameIconCallback);
			  break;
		   case changedectype.unionnameconfirm:
			  // Too few gems opens the recharge dialog, and the panel stays closed. For the
			  // fenvevia build the gem spend is tracked here, before any request is sent.
			  if(GameRuntimeData.userinfo.gem < GameInfoDatabase.gameinfoConfig.baseConfig.change_sociaty_name_icon_gem)
			  {
			    TopbarPanel.PopupDialog(string.Empty, MLString.union_tree_gemless, MLString.Text_QuXiao, MLString.Text00320, delegate { return; }, delegate { WidgetStateRecharge.Create(StateManager.share, StateManager.share.ngui_2d_root, true); }, null);
				 return;
			  }

			  if (Config.Get().ThirdParty == ThirdPartyType.fenvevia)
			  {
				  int tmpgemcount = GameInfoDatabase.gameinfoConfig.baseConfig.change_sociaty_name_icon_gem;
				  UniCloudHelper.trackconsumecoin(MLString.Text00007, tmpgemcount, "consume_coin", "consume_coin");
			  }

			  // Reopens the panel as name entry in the unionname step with a 20-character input
			  // filled with the current name; the name is sent on the next Ok.
			  changedecPanel.SetActive(true);
			  curchangedectype = changedectype.unionname;
			  ui.label_please.text = MLString.union_changename_please;
			  ui.label_please.gameObject.SetActive(true);
			  ui.label_ask.gameObject.SetActive(false);
			  ui.label_askicon.gameObject.SetActive(false);
			  ui.input_change_declaration.gameObject.SetActive(true);
			  UIInput input1 = ui.input_change_declaration.GetComponent<UIInput>();
			  input1.characterLimit = 20;
			  input1.value = GameRuntimeData.GameUserInfo.userSociaty.name;
			  break;
		   case changedectype.unionname:
		      UIInput input2 = ui.input_change_declaration.GetComponent<UIInput>();
		      Card2pb.EditSociatyNameIconRequest rq1 = new Card2pb.EditSociatyNameIconRequest();
		      rq1.name = input2.value;
		      WWWRequest req2 = WWWRequestHelper.SendRequest2<EditSociatyNameIconRequest,PublicResponse>(WWWURL.editSociatyNameIcon,rq1,EditSociatyNameIconCallback);
			  break;
		   case changedectype.unioniconconfirm:
			  // Same gem check and tracking as the name step, after which the chosen emblem is
			  // sent.
			  if(GameRuntimeData.userinfo.gem < GameInfoDatabase.gameinfoConfig.baseConfig.change_sociaty_name_icon_gem)
			  {
			     TopbarPanel.PopupDialog(string.Empty, MLString.union_tree_gemless, MLString.Text_QuXiao, MLString.Text00320, delegate { return; }, delegate { WidgetStateRecharge.Create(StateManager.share, StateManager.share.ngui_2d_root, true);}, null);
				 return;
			  }

			  if (Config.Get().ThirdParty == ThirdPartyType.fenvevia)
			  {
				  int tmpgemcount = GameInfoDatabase.gameinfoConfig.baseConfig.change_sociaty_name_icon_gem;
				  UniCloudHelper.trackconsumecoin(MLString.Text00007, tmpgemcount, "consume_coin", "consume_coin");
			  }

			  QuestChangeIcon();
			  break;
		}
	}

	//修改公会图标
	private void QuestChangeIcon()
	{
		// Sends only the icon field, serialized from mUnionIconData.
		Card2pb.EditSociatyNameIconRequest rq = new Card2pb.EditSociatyNameIconRequest();
		rq.icon = mUnionIconData.GetIconString();
		WWWRequest req = WWWRequestHelper.SendRequest2<EditSociatyNameIconRequest, PublicResponse>(WWWURL.editSociatyNameIcon, rq, EditSociatyNameIconCallback);
	}
	
	/// <summary>
	/// On success, redraws the summary for the declaration, name and icon steps. On failure, tips
	/// appear only for the declaration and name steps; a failed icon change shows nothing.
	/// curchangedectype keeps the last step until the panel is opened again.
	/// </summary>
	private void EditSociatyNameIconCallback(Card2pb.PublicResponse response)
	{
		if (response == null)
		{
		  return;
		}

	    if(response.status == true)
		{
		    if(curchangedectype == changedectype.declaration || curchangedectype == changedectype.unionname || curchangedectype == changedectype.unioniconconfirm)
			{
		      UpdateUnionInfoPanel();
			}
		}
		else
		{
		   if(curchangedectype == changedectype.declaration)
		   {
			  TopbarPanel.PopupTip(string.Empty, MLString.uniondescnoallow);
		   }
		   else if(curchangedectype == changedectype.unionname)
		   {
			  TopbarPanel.PopupTip(string.Empty, MLString.unionnamenoallow);
		   }
		}
	}

	//查看成员
	private void OnMemberName(GameObject go)
	{
		// Selects the member's row in the tab named by the from tag, then opens that member's
		// profile.
		UnionMemberItem uit = UnionMemberItem.GetUnionItem(go);
		if(uit == null)
		{
		  return;
		}

		if(uit.from == "info")
		{
		  OnInfoMemItemClick(uit.tmp);
		}
		else if(uit.from == "member")
		{
		  OnMemberInfoItemClick(uit.tmp);
		}
		ShowMemberInfo(uit.info.user_id);
	}

	private void ShowMemberInfo(long userid)
	{
		// isPopUp stays true while the profile loads. The profile receives closePopUp to clear it
		// when closed, and OnBackKey forwards the key to the profile while it is open.
		isPopUp = true;
		Card2pb.LeadBoardLineupRequest rq = new Card2pb.LeadBoardLineupRequest();
		rq.user_id = userid;
		rq.kind = 2;
		WWWRequest req = WWWRequestHelper.SendRequest2<LeadBoardLineupRequest, LeadBoardLineupResponse>(WWWURL.getLineup, rq, (Card2pb.LeadBoardLineupResponse response) => {
			TStatePlayerInfo.Create(
				StateManager.share.ngui_2d_root, 
				StateMainMenu.share, 
				response,
				-1, 
				1,
				true,
				true,
				closePopUp);
		});
	}
	
	//UnionInfo UI
	private int UnionInfocuritemindex = -1;
	/// <summary>
	/// Summary-list selection: the index into UnionInfoMemList (-1 means none, which auto-selects
	/// row 0) and the reused row object showing it, or null when that row is scrolled away.
	/// </summary>
	private GameObject UnionInfoCuritem = null;
	private List<SociatyLeaguerInfo> UnionInfoMemList = null;
	
	//UnionInfo UI
	private UIScrollView mUnionInfoScrollView = null;
	/// <summary>
	/// Looked up again on each summary refresh.
	/// </summary>
	private UIWrapContent mUnionInfoRewardWrap = null;
	
	//MemberInfo UI
	private UserJob myselfJob = UserJob.Member;
	/// <summary>
	/// myselfJob defaults to Member until the own record is found, and gates every officer action.
	/// The caps here hold only until UpdateUnionInfoPanel overwrites them from sociatyBasic.
	/// </summary>
	private int maxChairmanNum = 1;
	private int maxViceChairmanNum = 3;
	private int maxJobColonelNum = 3;
	private int maxJobCreamNum = 5;

	//member info
	private int MemberInfoCuritemindex = -1;
	/// <summary>
	/// Member-tab selection, using the same scheme as the summary list; it is the target of job
	/// changes and firing.
	/// </summary>
	private GameObject MemberInfoCuritem = null;
	private List<SociatyLeaguerInfo> mMemberInfoMemList = null;
	
	//MemberInfo UI
	private UIScrollView mMemberInfoScrollView = null;
	private UIWrapContent mMemberInfoRewardWrap = null;
	/// <summary>
	/// Job-change menu, found again on each member-tab refresh and toggled by OnBtnPosChange.
	/// </summary>
	private GameObject PosChangeBtnList = null;

	/// <summary>
	/// Mail panel; CheckMailLeft and OnBackKey use its activeSelf to tell whether it is open.
	/// </summary>
	GameObject mailpanel;
	/// <summary>
	/// Officer counts recomputed in UpdateMemberInfoPanel and checked against the caps before each
	/// promotion.
	/// </summary>
	private int curViceChairmanNum = 0;
	private int curJobColonelNum = 0;
	private int curJobCreamNum = 0;
	/// <summary>
	/// Last measured mail length; the remaining count is characterLimit minus this value.
	/// </summary>
	private int oldinputlength =0;

	//-------------- Recruit -------------------
	private List<ApplySociatyUserInfo> ApplySociatyUserInfoList = null;

	//Recruit
	private UIScrollView mRecruitInfoScrollView = null;
	/// <summary>
	/// The grid and the current applicant row; the highlight is reset to the first row on each
	/// redraw.
	/// </summary>
	private UIGrid mRecruitInfoUIGrid = null;
	private GameObject RecruitInfoCuritem = null;
	/// <summary>
	/// Cloned applicant rows, all destroyed at the start of the next redraw.
	/// </summary>
	private List<GameObject> mRecruitInfoItems = new List<GameObject>();

	//----------- Event Info--------------
	//Event
	private UIScrollView mEventInfoScrollView = null;
	private UIGrid mEventInfoUIGrid = null;
	/// <summary>
	/// Cloned event rows, all destroyed at the start of the next redraw.
	/// </summary>
	private List<GameObject> mEventInfoItems = new List<GameObject>();

	//-----Building Info--------
	//Structure
	private UIScrollView mBuildingInfoScrollView = null;
	private UIGrid mBuildingInfoUIGrid = null;
	/// <summary>
	/// Cloned building rows, all destroyed at the start of the next redraw.
	/// </summary>
	private List<GameObject> mBuildingInfoItems = new List<GameObject>();

	/// <summary>
	/// Mail length limit: it sets the UIInput characterLimit, the remaining-character label and the
	/// check in OnMailOk.
	/// </summary>
	private const int MAX_CHAR = 80;
	private int characterLimit = MAX_CHAR;
	
}
