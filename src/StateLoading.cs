/*
 * Drives the loading scene and the server-list entries shown in it. StateLoading builds its UI
 * root on enter, creates six child states and starts in the init child. Each ToLoading method
 * swaps the active child through ChangeState, and OnUpdate forwards to whichever child is current.
 * GetSystemInfo posts the device and build details to the version-check address; when the reply
 * arrives it stores it in systemResponse and moves to the version-check child. AreaGroupInfo
 * collects areas under a group, while AreaGroupItem and AreaItem bind one group or area to a list
 * widget and report clicks through the callback given to Init.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;

using Card2pb;

/// <summary>
/// Groups server areas under an id and display name; AreaInfoList starts empty and is filled by
/// callers.
/// </summary>
public class AreaGroupInfo
{
    public int GroupID;

    public string GroupName;

    public List<Card2pb.AreaInfo> AreaInfoList;

    public AreaGroupInfo(int id, string name)
    {
        this.GroupID = id;
        this.GroupName = name;
        this.AreaInfoList = new List<Card2pb.AreaInfo>();
    }

    /// <summary>
    /// Orders areas by ascending area_id in place, so ids 7, 2, 5 become 2, 5, 7.
    /// </summary>
    public void SortAreaInfoList()
    {
        AreaInfoList.Sort(delegate(Card2pb.AreaInfo x, Card2pb.AreaInfo y)
        {
            return x.area_id.CompareTo(y.area_id);
        });
    }
}

public class AreaGroupItem : MonoBehaviour
{
    private AreaGroupInfo areaGroupInfo;

    private System.Action<AreaGroupInfo> onSelectGroup;

    private shopitem ui;

    /// <summary>
    /// Returns the AreaGroupItem already on the object and adds one only when it is absent, so
    /// repeated calls never stack components.
    /// </summary>
    public static AreaGroupItem Attach(GameObject go)
    {
        AreaGroupItem areaGroupItem = go.GetComponent<AreaGroupItem>();
        if (areaGroupItem == null)
        {
            areaGroupItem = go.AddComponent<AreaGroupItem>();
        }
        return areaGroupItem;
    }

    /// <summary>
    /// Must run before Select, since Select reads the ui component fetched here.
    /// </summary>
    public void Init(AreaGroupInfo areaGroupInfo, System.Action<AreaGroupInfo> onSelectGroup)
    {
        this.areaGroupInfo = areaGroupInfo;
        this.onSelectGroup = onSelectGroup;

        ui = gameObject.GetComponent<shopitem>();
        ui.label_name.text = areaGroupInfo.GroupName;

        GenericHelper.NGUIOnClickSound(gameObject, OnClickCallback);
    }

    private void OnClickCallback(GameObject go)
    {
        if (onSelectGroup != null)
        {
            onSelectGroup(areaGroupInfo);
        }
    }

    /// <summary>
    /// Every item in a list is handed the chosen group, and only the item holding that same
    /// instance (reference equality) shows the lit background; the rest go dark.
    /// </summary>
    public void Select(AreaGroupInfo areaGroupInfo)
    {
        bool selected = (this.areaGroupInfo == areaGroupInfo);
        ui.sprite_bg.spriteName = selected ? "btn_light" : "btn_black";
    }
}

public class AreaItem : MonoBehaviour
{
	/// <summary>
	/// Maps a server state to its display text; any state not listed returns an empty string.
	/// </summary>
	public static string getStateDesc(ServerState status)
	{
		string stateDesc = string.Empty;
		if(status == ServerState.stateNew)
			stateDesc=MLString.Text00494;
		else if(status == ServerState.stateSuggest)
			stateDesc=MLString.Text00495;
		else if(status == ServerState.stateCrowd)
			stateDesc=MLString.Text00496;
		else if(status == ServerState.stateFull)
			stateDesc=MLString.Text00497;
        else if (status == ServerState.stateMaintain)
            stateDesc = MLString.serverMaintain;
		return stateDesc;
	}
	/// <summary>
	/// Maintenance and any unlisted state fall back to the same sprite as a new server.
	/// </summary>
	public static string getSpriteName(ServerState status)
	{
		string spriteName = "new_all_zr_bq2";
		if(status == ServerState.stateNew)
			spriteName="new_all_zr_bq2";
		else if(status == ServerState.stateSuggest)
			spriteName="new_all_zr_bq3";
		else if(status == ServerState.stateCrowd)
			spriteName="new_all_zr_bq0";
		else if(status == ServerState.stateFull)
			spriteName="new_all_zr_bq1";
		return spriteName;
		
	}
    private Card2pb.AreaInfo areaInfo;

    private System.Action<Card2pb.AreaInfo> onSelectArea;

    private server_item ui;

    public static AreaItem Attach(GameObject go)
    {
        AreaItem areaItem = go.GetComponent<AreaItem>();
        if(areaItem == null)
        {
            areaItem = go.AddComponent<AreaItem>();
        }
        return areaItem;
    }

    public void Init(Card2pb.AreaInfo areaInfo, System.Action<Card2pb.AreaInfo> onSelectArea)
    {
        this.areaInfo = areaInfo;
        this.onSelectArea = onSelectArea;

        ui = gameObject.GetComponent<server_item>();
        ui.label_name.text = areaInfo.name();        
        // The raw numeric status is cast to ServerState, so values outside the listed states yield
        // empty text and the default sprite.
        ServerState status = (ServerState)areaInfo.status;
		ui.label_mark.gameObject.SetActive(true);
        ui.label_mark.text = AreaItem.getStateDesc(status);
        ui.sprite_mark_bg.spriteName = AreaItem.getSpriteName(status);
        // The background sprite reflects whether isValidArea accepts the area; the click handler
        // checks the same test.
        ui.sprite_bg.spriteName = GameRuntimeData.isValidArea(areaInfo) ? "new_all_zr_ann3" : "new_all_zr_ann2";

		GenericHelper.NGUIOnClickSound(gameObject, OnClickCallback);
    }

    private void OnClickCallback(GameObject go)
    {
        // Areas that fail isValidArea show a floating message and never reach onSelectArea.
        if (!GameRuntimeData.isValidArea(areaInfo))
        {
            FloatTextBox.Create(StateManager.share.ngui_2d_root, MLString.Server_CannotEnter);
            return;
        }
        if (onSelectArea != null)
        {
            onSelectArea(areaInfo);
        }
    }
}

public class StateLoading : SceneState
{
    // ui resources common to each state
    protected static StateLoading mShare = null;

    // Sub-Scripts: the child states of the StateLoading
    protected StateLoadingCheckData mStateLoadingCheckData = null;
    protected StateLoadingCheckVersion mStateLoadingCheckVersion = null;
    protected StateLoadingCheckError mStateLoadingCheckError = null;
    protected StateLoadingEnterGame mStateLoadingEnterGame = null;
    protected StateLoadingCheckGameInfo mStateLoadingCheckGameInfo = null;
    protected StateLoadingInit mStateLoadingInit = null;


    protected panel_download ui;

    public Card2pb.SystemResponse systemResponse;
public StateLoading()
    {
    }

    /// <summary>
    /// CreateUI must come first, because AddStates attaches the children under mUIRoot and then
    /// switches at once to the init child.
    /// </summary>
    public override void OnEnter()
    {
        mShare = this;

        CreateUI();
        AddStates();
    }

    public override void OnLeave()
    {
        ui = null;
        base.OnLeave();
    }

    /// <summary>
    /// Only the active child is ticked; with no current child, for example after ToNull, nothing
    /// runs.
    /// </summary>
    public override void OnUpdate()
    {
        if(current)
            current.OnUpdate();
    }

    void ToState()
    {
        ToLoadingInit();
    }

    /// <summary>
    /// The version is sent only when the platform string is non-empty, and otherwise app_version
    /// stays empty; the password field is always empty.
    /// </summary>
    public void GetSystemInfo()
    {
        string deviceid = string.Empty;
        string gameid = string.Empty;
        string platform = string.Empty;
        platform = Config.Get().Platform.ToString();
        string version = string.Empty;
        if(!string.IsNullOrEmpty(platform))
        {
            version = Config.Get().Version;
        }
        string deviceId = SystemInfo.deviceUniqueIdentifier;
        // The device identifier serves both as this object's name and as the request's name field.
        this.name = deviceId;
        string deviceUniqueIdentifier = deviceId;
        Card2pb.SystemRequest request = new Card2pb.SystemRequest { gameid = Config.Get().GameID, channelid = Config.Get().ChannelID, name = deviceUniqueIdentifier, password = string.Empty, platform = platform, app_version = version };
        
        {
            // Cleared before sending, so systemResponse holds only the reply to this request.
            systemResponse=null;
            WWWRequestHelper.SendRequest2<Card2pb.SystemRequest, Card2pb.SystemResponse>(
                WWWURL.checkVersion, request,
                delegate(Card2pb.SystemResponse response)
            {
                // The response is stored before the switch, so it is already set when the
                // version-check child becomes current.
                systemResponse = response;
                ToLoadingCheckVersion();
            }, true, true, 100f
                );
        }

        // Logged right after SendRequest2 returns, not inside the reply handler.
        Debug.Log("beforelogin: platform=" + platform + ", version=" + version + ", deviceid=" + deviceUniqueIdentifier);
    }

    public void ClearSystemResponse()
    {
        systemResponse = null;
    }
   
    #region StateLoading Interface

    // ui resources common to each state
    public static StateLoading share
    {
        get 
        {
            return mShare;
        }
    }

    /*
     * @note: the function used  to switch the child states
     * @see: SceneState.ChangeState
     */

    public void ToLoadingCheckData()
    {
        ChangeState(mStateLoadingCheckData);
    }

    public void ToLoadingCheckVersion()
    {
        ChangeState(mStateLoadingCheckVersion);
    }

    public void ToLoadingCheckError()
    {
        ChangeState(mStateLoadingCheckError);
    }

    public void ToLoadingEnterGame()
    {
        ChangeState(mStateLoadingEnterGame);
    }

    public void ToLoadingCheckGameInfo()
    {
        ChangeState(mStateLoadingCheckGameInfo);
    }

    public void ToLoadingInit()
    {
        ChangeState(mStateLoadingInit);
    }

    /// <summary>
    /// Leaves no child active, which stops OnUpdate from forwarding.
    /// </summary>
    public void ToNull()
    {
        ChangeState(null);
    }
  
    #endregion

    #region Protected function;

    /// <summary>
    /// Each child is added under mUIRoot once per OnEnter; these fields are what the ToLoading
    /// methods pass to ChangeState.
    /// </summary>
    protected void AddStates()
    {
        mStateLoadingCheckData = AddChild<StateLoadingCheckData>(mUIRoot);
        mStateLoadingCheckVersion = AddChild<StateLoadingCheckVersion>(mUIRoot);
        mStateLoadingCheckError = AddChild<StateLoadingCheckError>(mUIRoot);
        mStateLoadingEnterGame = AddChild<StateLoadingEnterGame>(mUIRoot);
        mStateLoadingCheckGameInfo = AddChild<StateLoadingCheckGameInfo>(mUIRoot);
        mStateLoadingInit = AddChild<StateLoadingInit>(mUIRoot);

        ToState();
    }

    /*
        Instantiate the ui.
     */
    protected void CreateUI()
    {
        // ui is looked up on uiroot after CreateUIRoot runs, and OnLeave clears it.
        CreateUIRoot("panel_download");
        ui = uiroot.GetComponent<panel_download>();
    }
    #endregion
}
