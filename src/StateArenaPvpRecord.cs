/*
 * Lists the player's recent arena fights. On each entry, OnEnter clears the lists and requests
 * records from the peak-arena or the normal endpoint, depending on IsTopArena. When the response
 * arrives, RequestCallback stores its info list and CreateUI clones one row per record, each with
 * an ArenaPvpRecordItem attached. The panel is shown by moving its root to x 0 and hidden by
 * moving it to x -2000. OnLeave destroys the created rows.
 */
using System.Collections.Generic;
using System;
using Card2pb;
using UnityEngine;

// PVP界面
// Create by UIStateMachine.
public class StateArenaPvpRecord : SceneState
{
    public StateArenaPvpRecord()
    {
        ;
    }

    private bool mStart = false;
    /// <summary>
    /// Holds the rows created by CreateUI so that OnLeave can destroy them.
    /// </summary>
    private List<ArenaPvpRecordItem> itemList;
    private List<PvpFightRecordContainer> containerList;

    private bool IsFail = false;

    /// <summary>
    /// Moves the root to x -2000 at once, then starts a 0.3 second TweenPosition to that same
    /// point.
    /// </summary>
    private void OnBtnClose(GameObject go)
    {

        Vector3 curPosition = mUIRoot.transform.localPosition;
        curPosition.x = -2000;
        mUIRoot.transform.localPosition = curPosition;

        TweenPosition.Begin(mUIRoot, 0.3f, curPosition);
    }

    // State实现
    protected static StateArenaPvpRecord mShare = null;
    public static new StateArenaPvpRecord share { get { return mShare; } }

    public override void OnEnter()
    {
        mShare = this;

        mUIRoot = GenericHelper.FindChildByName(mUiParent, "record");

       
        if (!mStart)
        {
            mStart = true;

            GameObject go = GenericHelper.FindChildByName(mUIRoot, "button_close_record");
            GenericHelper.NGUIOnClickSound(go, delegate(GameObject x)
            {

                OnBtnClose(x);
                StateArenaPVP.share.ToStateMain(x);
            });
        }

        // Empties both lists before the request. The callback then replaces containerList with
        // response.info.
        ClearList();
		if(GameRuntimeData.IsTopArena == true)
		{
			WWWRequestHelper.SendRequest2<PvpFightRecordResponse>(
				WWWURL.peakArenaRecode,
				delegate(PvpFightRecordResponse response)
				{
					RequestCallback(response);
					CreateUI();
				},
				true,
				true,
				100);
		}
		else
		{
	        WWWRequestHelper.SendRequest2<PvpFightRecordResponse>(
	            WWWURL.getFightRecord,
	            delegate(PvpFightRecordResponse response)
	            {
	                RequestCallback(response);
	                CreateUI();
	            },
	            true,
	            true,
	            100);
		}
        // The panel is placed at x 0 while the request is still pending. Rows appear only when the
        // callback runs.
        Vector3 curPosition = mUIRoot.transform.localPosition;
        curPosition.x = 0;
        mUIRoot.transform.localPosition = curPosition;
    }

    private void RequestCallback(PvpFightRecordResponse response)
    {
        containerList = response.info;
    }

    /// <summary>
    /// Creates each list on first use and empties it on later calls. Clearing itemList does not
    /// destroy row objects; OnLeave does that.
    /// </summary>
    void ClearList()
    {
        if (itemList == null)
        {
            itemList = new List<ArenaPvpRecordItem>();
        }
        else
        {
            itemList.Clear();
        }

        if (containerList == null)
        {
            containerList = new List<PvpFightRecordContainer>();
        }
        else
        {
            containerList.Clear();
        }
    }

    void CreateUI()
    {
        GameObject grid = GenericHelper.FindChildByName(mUIRoot, "record_grid");
        GameObject clone = GenericHelper.FindChildByName(mUIRoot, "record_item", true);

        foreach (PvpFightRecordContainer info in containerList)
        {
            // Each clone of record_item is activated and gets its own ArenaPvpRecordItem, which
            // fills itself from the record.
            GameObject newGameObject = NGUITools.AddChild(grid, clone);
            newGameObject.SetActive(true);
            ArenaPvpRecordItem itenComponent = newGameObject.AddComponent<ArenaPvpRecordItem>();
			itenComponent.SetRecord(info);
            itemList.Add(itenComponent);
        }
        
        // Flags UIGrid to lay out the newly added children.
        grid.GetComponent<UIGrid>().repositionNow = true;
    }

    public override void OnLeave()
    {
        foreach (ArenaPvpRecordItem item in itemList)
        {
            // Unity components that were already destroyed compare equal to null, so those rows
            // are skipped.
            if (item != null)
            {
                item.DestroyMe();
            }
        }
        itemList.Clear();

        mStart = false;
    }

    public override void OnUpdate()
    {

    }
    
    /// <summary>
    /// The back key does the same as the close button.
    /// </summary>
    public override void OnBackKey(Action leftAction = null,Action rightAction = null)
    {
        OnBtnClose(null);
        StateArenaPVP.share.ToStateMain(null);
    }
}
