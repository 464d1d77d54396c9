/*
 * Shows the union war battle ranking in a singleton widget with All, Own and Opponent tabs. Show
 * requests the ranking, sorts it into mBattleAllRankList, copies it into mbattleRankList for the
 * wrap list and fills the player's own row. Each tab handler first restores the full copy with
 * CopyData and then filters it, so filters never stack. OnInitializeRankVictory turns the wrap
 * list's non-positive indices into positions in the filtered list.
 */
using System;
using System.Collections.Generic;
using Card2pb;
using UnityEngine;

public class WidgetsNewUnionWarBattleRank : WidgetState
{

    /// <summary>
    /// Filtered view that the wrap list reads; rebuilt from mBattleAllRankList whenever a tab is
    /// chosen.
    /// </summary>
    private List<battleRank> mbattleRankList = new List<battleRank>();
    /// <summary>
    /// Full sorted ranking; SetOwnerData indexes into this list, so the own row always shows the
    /// overall rank, whatever tab is active.
    /// </summary>
    private List<battleRank> mBattleAllRankList = new List<battleRank>();
    private static WidgetsNewUnionWarBattleRank instance;
    public static WidgetsNewUnionWarBattleRank Instance
    {
        get
        {
            // Created on first access, and Init runs once to build the UI and hook the buttons.
            if (instance == null)
            {
                instance = CreateWidget<WidgetsNewUnionWarBattleRank>(null, null);//create winwidget
                instance.Init();
            }
            return instance;
        }
    }

    ui_widget_newunionwar_battleranklist UI
    {
        get;
        set;
    }

    /// <summary>
    /// Must run before any UI member is used; the Instance getter guarantees this.
    /// </summary>
    void Init()
    {
        CreateUIRoot("ui_newunionwar/ui_widget_newunionwar_battleranklist");
        UI = uiroot.GetComponent<ui_widget_newunionwar_battleranklist>();
        //init event
        GenericHelper.NGUIOnClickSound(UI.btn_close.gameObject, OnClose);
        GenericHelper.NGUIOnClickSound(UI.btn_all.gameObject, OnBtnAll);
        GenericHelper.NGUIOnClickSound(UI.btn_ourself.gameObject, OnBtnOwn);
        GenericHelper.NGUIOnClickSound(UI.btn_opponent.gameObject, OnBtnOpponent);
    }

    void OnBtnAll(GameObject go)
    {
        UI.sprite_all.gameObject.SetActive(true);
        UI.sprite_ourself.gameObject.SetActive(false);
        UI.sprite_opponent.gameObject.SetActive(false);
		CopyData();
        InitRankList();
    }
    void OnBtnOwn(GameObject go)
    {
        UI.sprite_all.gameObject.SetActive(false);
        UI.sprite_ourself.gameObject.SetActive(true);
        UI.sprite_opponent.gameObject.SetActive(false);
		CopyData();
		// Own keeps entries whose sociaty_id and area both match the user's, so the same union id
		// from another area counts as an opponent.
		mbattleRankList.RemoveAll(s=>s.sociaty_id != GameRuntimeData.userinfo.sociaty_id || s.area != GameRuntimeData.AreaId);
        InitRankList();
    }
    void OnBtnOpponent(GameObject go)
    {
        UI.sprite_all.gameObject.SetActive(false);
        UI.sprite_ourself.gameObject.SetActive(false);
        UI.sprite_opponent.gameObject.SetActive(true);
		CopyData();
		// Opponent removes exactly the entries that Own keeps, so the two tabs split the full list
		// between them.
		mbattleRankList.RemoveAll(s=>s.sociaty_id == GameRuntimeData.userinfo.sociaty_id && s.area == GameRuntimeData.AreaId);
        InitRankList();
    }

    void InitRankList()
    {
        UI.wrap_list_item.onInitializeItem = OnInitializeRankVictory;
        // Wrap indices run from -(Count-1) up to 0; with 5 entries minIndex is -4.
        UI.wrap_list_item.minIndex = -mbattleRankList.Count + 1;
        UI.wrap_list_item.maxIndex = 0;
        UI.wrap_list_item.gameObject.SetActive(true);
        UI.wrap_list_item.ResetScrollView();
    }

    void OnInitializeRankVictory(GameObject go, int wrapIndex, int realIndex)
    {


        // Negation turns wrap index 0 into the top entry and -3 into the fourth entry.
        realIndex = -realIndex;
        int count = mbattleRankList.Count;
        if (realIndex < 0 || realIndex >= count)
        {
            go.SetActive(false);
            return;
        }
        go.SetActive(true);
        battlerankitem bitem = go.GetComponent<battlerankitem>();
        if (bitem == null)
        {
            return;
        }
        battleRank baseInfo = mbattleRankList[realIndex];
        // The number shown is the position in the filtered list, so numbering restarts at 1 in the
        // Own and Opponent tabs.
        bitem.label_ranknum.text = (realIndex + 1).ToString();
        bitem.label_unionname.text = baseInfo.SociatyName;
        bitem.label_playername.text = baseInfo.userName;
        bitem.label_ranklevel.text = baseInfo.level.ToString();
        bitem.label_rankscore.text = baseInfo.@int.ToString();
        bitem.label_rankkill.text = baseInfo.killNum.ToString();
        {
            // Background shows on ranks 1, 3, 5 and so on, giving alternating row stripes.
            bool isodd = (realIndex + 1) % 2 == 0 ? false : true;
            bitem.sprite_bg.gameObject.SetActive(isodd);
        }
    }

    /// <summary>
    /// Copies references only; both lists hold the same battleRank objects.
    /// </summary>
    void CopyData()
    {
        mbattleRankList.Clear();
        foreach (var item in mBattleAllRankList)
        {
            mbattleRankList.Add(item);
        }
    }

    public WidgetsNewUnionWarBattleRank Show()
    {
        UI.sprite_all.gameObject.SetActive(true);
        UI.sprite_ourself.gameObject.SetActive(false);
        UI.sprite_opponent.gameObject.SetActive(false);
        // The request is asynchronous, and the root is shown below before the response arrives.
        WWWRequestHelper.SendRequest2<getBattleLogResponse>(WWWURL.getBattleRank, (response) =>
        {
			mBattleAllRankList.Clear();
			mbattleRankList.Clear();
            if (response.rank != null)
            {
				// The response list is adopted directly and then sorted in place.
				mBattleAllRankList = response.rank;
				// Higher @int comes first, and ties go to higher killNum: (10,3), (12,0), (10,5)
				// sort to (12,0), (10,5), (10,3).
				mBattleAllRankList.Sort((left,right)=>{
					if(left.@int != right.@int)
						return right.@int - left.@int;
				else
						return right.killNum - left.killNum;
				});
			}
			// The list is reset to the full ranking, matching the All tab sprites set at the top
			// of Show.
			CopyData();
			InitRankList();
            SetOwnerData();
        }, true);
        uiroot.SetActive(true);
        return this;
    }

    private void SetOwnerData()
    {
        // Matched by user id; when not found the own row is hidden.
        int index = mBattleAllRankList.FindIndex(s=>s.uid == GameRuntimeData.userinfo.id);
        if(index == -1){
            UI.pgo_owner.gameObject.SetActive(false);
            return;
        }
        UI.pgo_owner.gameObject.SetActive(true);
        battleRank itemRank = mBattleAllRankList[index];
        if(itemRank != null){
            // The index is zero-based, so index 0 shows as rank 1.
            UI.label_ownranknum.text = (index + 1).ToString();
            UI.label_ownunionname.text = itemRank.SociatyName;
            UI.label_ownplayername.text = itemRank.userName;
            UI.label_ownranklevel.text = itemRank.level.ToString();
            UI.label_ownrankscore.text = itemRank.@int.ToString();
            UI.label_ownrankkill.text = itemRank.killNum.ToString();
        }
    }

    /// <summary>
    /// Hiding keeps the fetched lists; the next Show requests fresh data anyway.
    /// </summary>
    void OnClose(GameObject go)
    {
        //隐藏prefab
        uiroot.SetActive(false);
    }
    public override void OnEnter()
    {

    }

    public override void OnUpdate()
    {

    }
}
