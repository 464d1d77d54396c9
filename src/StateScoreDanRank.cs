/*
 * Scene state that lists the PVP score tiers from game data and shows the name of the player's
 * current tier. OnEnter stores the instance in a static field and builds the UI root. It then
 * fills the list and the labels, so CreateUI must run before Init reads the view. The list uses a
 * wrap content with a non-positive index range, and the item callback negates the index to pick a
 * tier.
 */
using UnityEngine;
using Card2pb;

public class StateScoreDanRank : SceneState {
    /// <summary>
    /// Assigned on each OnEnter and read through share; OnLeave does not clear it.
    /// </summary>
    protected static StateScoreDanRank mShare;
    protected ui_score_danlist ui;
    public StateScoreDanRank()
    {

    }

    #region init Rank Item
	//初始化 积分段位 列表
	void OnInitializeItem(GameObject go, int wrapIndex, int realIndex)
	{
        ScoreDanRankitem item = go.GetComponent<ScoreDanRankitem>();
		if (item == null) {
            item = go.AddComponent<ScoreDanRankitem>();
		}

		realIndex = -realIndex;
		// The count is read from the shared tier data each time an item is initialized.
		int tCont =GameInfoDatabase.info.pvpScore.Count;

		if (realIndex < 0 || realIndex >= tCont) {
			go.SetActive(false);
			return;
		}

		go.SetActive(true);

		// For example, realIndex -2 becomes 2 and shows the third tier.
		item.InitUserData(GameInfoDatabase.info.pvpScore[realIndex]);
    }
    //初始化积分段位 列表
    private void InitRankItem()
    {
        // A null or empty tier list returns before the wrap gets its callback, range or
        // activation.
        if (GameInfoDatabase.info.pvpScore == null)
        {
            return;
        }
        if (GameInfoDatabase.info.pvpScore.Count == 0)
        {
            return;
        }

        ui.wrap_list_item.onInitializeItem = OnInitializeItem;
        // Range from 1 - count to 0; for 5 tiers, minIndex is -4.
        ui.wrap_list_item.minIndex = 1 - GameInfoDatabase.info.pvpScore.Count;
        ui.wrap_list_item.maxIndex = 0;
        ui.wrap_list_item.gameObject.SetActive(true);
        ui.wrap_list_item.ResetScrollView();
    }
    #endregion

    private void InitRankUI()
    {
        ui.label_my_dan.text = FindMyDanName();
        GenericHelper.NGUIOnClickSound(ui.btn_close.gameObject,OnBtnBack);
    }

    private void Init()
    {
        InitRankItem();
        InitRankUI();
    }
    
    private string FindMyDanName()
    {
        string name = string.Empty;

        // Find returns null when no tier matches the player's level, and the name then stays
        // empty.
        var dan = GameInfoDatabase.info.pvpScore.
            Find(x => x.level == GameRuntimeData.userinfo.pvp_dan);
        if (dan != null)
        {
            name = dan.desc();
        }

        return name;
    }

    private void OnBtnBack(GameObject go)
    {
        OnLeave();
    }

    /// <summary>
    /// override 
    /// </summary>
    public override void OnEnter()
    {
        mShare = this;
        CreateUI();
        Init();
    }
    /// <summary>
    /// override
    /// </summary>
    public override void OnLeave()
    {
        // The base leave runs first, and the view reference is dropped afterward.
        base.OnLeave();
        ui = null;
    }
    public override void OnUpdate()
    {
        // Forwards the per-frame update only while current is set.
        if (current)
        {
            current.OnUpdate();
        }
    }
    public static StateScoreDanRank share
    {
        get
        {
            return mShare;
        }
    }
    protected void CreateUI()
    {
        CreateUIRoot("ui_new/ui_score_DanList");
        ui = uiroot.GetComponent<ui_score_danlist>();
    }
}
