/*
 * Shows a popup with a leaderboard player's profile: fight points, rank, level, icon, union, PVP
 * tier, VIP and up to five hero slots, each with an optional paired minion. Create stores the
 * response, options and a close callback in static and instance fields, and OnEnter builds the UI
 * after a short delay. Clicking a hero slot picks that card, collects its equipment from the
 * response and opens an equipment tips popup. The add and chat buttons forward to friend and
 * private-chat helpers. The last created instance is published as share, which the ranking panel's
 * back key checks.
 */
using UnityEngine;
using System.Collections.Generic;
using Card2pb;
using System;

public class TStatePlayerInfo : TempState
{
    private CardBaseInfo mcardinfo = null;
    private LeadBoardLineupResponse mresponse;

    /// <summary>
    /// Static, so the chat-button setting passed to Create is shared by all instances, and the most
    /// recent call decides it.
    /// </summary>
    private static bool isshow;

    private panel_player_info ui;
    public static TStatePlayerInfo share;
    private Action closeAction;
    public int type = 1;

	private List<UserEquipData> mUserEquipDataList = new List<UserEquipData> ();

    /// <summary>
    /// Replaces response.user with the current player's leaderboard entry before storing the
    /// response as this state's data. The popup therefore displays that entry rather than any user
    /// the response already carried.
    /// </summary>
    public static TStatePlayerInfo Create(GameObject parentObj, SceneState parentState, LeadBoardLineupResponse response , 
        int rank = -1,int type = 1, bool ishsowchat = true ,bool isshowaddfriend = true, Action _closeAction = null)
    {
        response.user = GameRuntimeData.GameUserInfo.userLeadBoardUser;
        share = TempState.CreateChild<TStatePlayerInfo>(parentObj, parentState, response);
        share.type = type;
        share.closeAction = _closeAction;
        isshow = ishsowchat;
        WidgetStateBackKey.Attach(share.gameObject,share.OnBackKey);
        return share;
    }

    /// <summary>
    /// ui exists only after the delayed Init has run, so calls made before then have no effect.
    /// </summary>
    public void DisableChat()
    {
        if (ui != null)
        {
            ui.btn_chat.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Init runs 0.1 seconds later through MonoBehaviour.Invoke, so ui and mresponse are null until
    /// then.
    /// </summary>
    public override void OnEnter()
    {
        Invoke("Init", 0.1f);
    }

    void Init()
    {      
        mresponse = data as LeadBoardLineupResponse;
        GameObject uiprefab = ResManager.LoadNGUIRes("panel_player_info");
        mUIRoot = NGUITools.AddChild(StateManager.share.ngui_top_panel, uiprefab);

        ui = mUIRoot.GetComponent<panel_player_info>();
        Vector3 v3 = mUIRoot.transform.position;
        mUIRoot.transform.position = v3;
        GenericHelper.NGUIOnClickSound(ui.btn_add.gameObject, OnButtonAddClick);
        GenericHelper.NGUIOnClickSound(ui.btn_chat.gameObject, OnButtonChatClick);
        GenericHelper.NGUIOnClickSound(ui.btn_close.gameObject, OnClose);

        LeadBoardUser user = mresponse.user;
        ui.label_fp.text = string.Format(MLString.playerinfo_fp, user.fight_point);
        ui.label_name.text = user.name;
        // A rank of -1 means there is no ranking, so the rank caption is disabled and the value is
        // left blank.
        if (user.rank == -1)
        {
            ui.mltext_paiming1.enabled = false;
            ui.label_rank.text = string.Empty;
        }
        else
        {
            ui.label_rank.text = user.rank.ToString();
        }        
        ui.label_level.text = user.level.ToString();
        HttpIconManager.Get().LoadIcon(ui.texture_icon, user.head);
        string unionname = user.sociaty_name;
        if (!string.IsNullOrEmpty(unionname))
        {
            ui.label_union.text = unionname;
        }
        else
        {
            ui.label_union.text = string.Empty;
        }

        // Every PVP tier entry whose level matches is applied in turn, so the last match sets the
        // icon.
        foreach (PvpScore pvpscore in GameInfoDatabase.info.pvpScore)
        {
            if (pvpscore.level == user.pvp_dan)
            {
                ui.texture_pvp_dan.mainTexture = ResManager.LoadTexture(pvpscore.icon);
            }
        }

        ui.label_vip.text = "VIP" + user.vip;

        // When the VIP feature is disabled in config, the VIP label is blanked even though it was
        // just set.
        if (GameInfoDatabase.gameinfoConfig.baseConfig.enable_vip == 0)
        {
            ui.label_vip.text = string.Empty;
        }

        GameObject Grid = GenericHelper.FindChildByName(mUIRoot, "Grid");
        List<CardBaseInfo> cards = user.cards;
        // Sorts the response's own card list in place by ascending position, so heroes come before
        // minions (positions above 10). OnTips relies on this order when it indexes the same list
        // by slot.
        cards.Sort(delegate(CardBaseInfo x, CardBaseInfo y)
        {
            return x.position - y.position;
        });

        // The chat button's visibility comes from the Create option, but both buttons are hidden
        // when the profile is the player's own.
        ui.btn_chat.gameObject.SetActive(isshow);

        if (user.user_id == GameRuntimeData.userinfo.id)
        {
            ui.btn_add.gameObject.SetActive(false);
            ui.btn_chat.gameObject.SetActive(false);
        }
        var list = GameRuntimeData.serverList;
        AreaInfo area = list.Find(x => x.id == GameRuntimeData.AreaInfoId);
        // This runs after the own-profile check. When the current server entry is found, the add
        // button is shown only when the user's area equals the current area id.
        if (area != null)
        {
            ui.btn_add.gameObject.SetActive(user.area == GameRuntimeData.AreaId);
        }
        // Fills five hero slots from the sorted cards. A slot is hidden when it has no card or
        // when its card is a minion. A hero's minion is the card at its position + 10; for
        // example, a hero at position 3 pairs with the card at 13. The minion icon is hidden when
        // there is no such card or when its card id is not in the database.
        for (int i = 0; i < 5; i++)
        {
            GameObject itemobj = GenericHelper.FindChildByName(mUIRoot, "hero_item_" + i);
            if (i < cards.Count)
            {
                CardBaseInfo info = cards[i];
                if (info.position > 10)
                {
                    itemobj.SetActive(false);
                    continue;
                }

                GameObject cardobj = GenericHelper.FindChildByName(itemobj, "gadget_hero_icon", true);
                Icons.Get(cardobj).Init(new RewardInfo(info));

                GameObject minionobj = GenericHelper.FindChildByName(itemobj, "minion", true);
                CardBaseInfo info_minion = null;
                for (int j = 0; j < cards.Count; j++)
                {
                    if (cards[j].position == info.position + 10)
                    {
                        info_minion = cards[j];
                        break;
                    }
                }
                if (info_minion == null)
                {
                    minionobj.SetActive(false);
                }
                else
                {
                    Card2pb.Card card = GameInfoDatabase.FindCard(info_minion.card_id);
                    if (card == null)
                    {
                        minionobj.SetActive(false);
                    }
                    else
                    {
                        GameObject minionicon = GenericHelper.FindChildByName(minionobj, "gadget_minion_icon",true);
                        Icons.Get(minionicon).Init(new RewardInfo(info_minion));
                    }
                }
            }
            else
            {
                itemobj.SetActive(false);
            }
            // The click handler is attached to every slot, including hidden ones.
            GenericHelper.NGUIOnClickSound(itemobj, OnTips);
        }
    }

    public override void OnLeave()
    {
        if (mUIRoot != null)
        {
            Destroy(mUIRoot);
        }
    }

    public override void OnUpdate()
    {
    }

    /// <summary>
    /// Sends a friend request for the displayed user id, passing the type given to Create.
    /// </summary>
    void OnButtonAddClick(GameObject go)
    {
        FriendHelper.ApplyAddFriend(mresponse.user.user_id.ToString(), null,type);
    }

    /// <summary>
    /// Runs the caller's close callback before the popup destroys itself.
    /// </summary>
    public void OnClose(GameObject go)
    {
        if (closeAction != null)
        {
            closeAction();
        }
        DestroyMe();
    }

    /// <summary>
    /// Uses the same scene routing as the ranking panel's chairman chat, plus branches for the
    /// mine, tower and arena screens. Any exception is logged, and the popup closes afterwards in
    /// every case.
    /// </summary>
    void OnButtonChatClick(GameObject go)
    {
        LeadBoardUser user = mresponse.user;
        try
        {
            if (StateManager.share.current is StateLevelSelectScene)
            {
                StateStageSelect.share.ToPrivateChat(user.name,user.user_id);
            }
            else if (StateManager.share.current is StateMainMenu)
            {
                if (StateMainMenu.share.current is StateMainStage)
                {
                    StateMainStage.share.ToPrivateChat(user.name, user.user_id);
                }
                else if (StateMainMenu.share.current is StateUnionLobby)
                {
                    if (StateUnionLobby.share.current == null)
                    {
                        StateUnionLobby.share.ToPrivateChat(user.name, user.user_id);
                    }
                    else if (StateUnionLobby.share.current is UnionStore)
                    {
                        UnionStoreTopbar.Share.ToPrivateChat(user.name, user.user_id);
                    }
                    else if (StateUnionLobby.share.current is StateUnionAcademy)
                    {
                        StateUnionAcademy.share.ToPrivateChat(user.name, user.user_id); 
                    }
                    else if (StateUnionLobby.share.current is StateUnionBoss)
                    {
                        StateUnionBoss.share.ToPrivateChat(user.name,user.user_id);
                    }
                    else if (StateUnionLobby.share.current is StateUnionwar)
                    {
                        StateUnionwar.share.ToPrivateChat(user.name, user.user_id);
                    }
                    else if (StateUnionLobby.share.current is UnionMine)
                    {
                        UnionMine.share.ToPrivateChat(user.name, user.user_id);
                    }
                    else
                    {
                        StateUnionLobby.share.ToPrivateChat(user.name, user.user_id);
                    }
                }
                else if (StateMainMenu.share.current is StateTower)
                {
                    StateTower.share.ToPrivateChat(user.name, user.user_id);
                }
            }
            else if (StateManager.share.current is StateArena)
            {
                if (StateArena.share.current is StateRealTime)
                {
                    StateRealTime.share.ToPrivateChat(user.name, user.user_id);
                }
                else if (StateArena.share.current is StrengthRealTime)
                {
                    StrengthRealTime.share.ToPrivateChat(user.name, user.user_id);
                }
            }            
        }
        catch (System.Exception e)
        {
            UnityEngine.Debug.LogException(e);
        }
        DestroyMe();
    }

    public void ToCenter()
    {
        mUIRoot.transform.localPosition = new Vector3(0, 0, 0);
    }

    void OnClickShowEquip()
    {
        tips_enemy_equip.Create(mUIRoot.gameObject, StateMainMenu.share, mUserEquipDataList);
    }

    /// <summary>
    /// Maps the slot name to the same index in the sorted card list. When the chosen index holds no
    /// card, mcardinfo keeps its earlier value. The method only stops when no card has been picked
    /// yet.
    /// </summary>
    void OnTips(GameObject go)
    {
        if (go.name.Equals("hero_item_0"))
        {
            if (mresponse.user.cards[0] != null)
            {
                mcardinfo = mresponse.user.cards[0];
            }
        }
        else if (go.name.Equals("hero_item_1"))
        {
            if (mresponse.user.cards[1] != null)
            {
                mcardinfo = mresponse.user.cards[1];
            }
        }
        else if (go.name.Equals("hero_item_2"))
        {
            if (mresponse.user.cards[2] != null)
            {
                mcardinfo = mresponse.user.cards[2];
            }
        }
        else if (go.name.Equals("hero_item_3"))
        {
            if (mresponse.user.cards[3] != null)
            {
                mcardinfo = mresponse.user.cards[3];
            }
        }
        else if (go.name.Equals("hero_item_4"))
        {
            if (mresponse.user.cards[4] != null)
            {
                mcardinfo = mresponse.user.cards[4];
            }
        }
        if (mcardinfo == null)
            return;

        if (mcardinfo != null)
        {
            // Stored in a static on the tips class, from which the equipment tips popup can read
            // the selected card.
            tips_enemy_equip.mcardinfo = mcardinfo;
        }
        GetEquiplist(mresponse);
    }

	/// <summary>
	/// Rebuilds the equipment list from the response, keeping only items whose u_card_id equals the
	/// selected card's id, then opens the equipment tips.
	/// </summary>
	void GetEquiplist(LeadBoardLineupResponse response)
	{
        mUserEquipDataList.Clear();
		foreach (var t in response.user.equips) {
			if (mcardinfo.id == t.u_card_id)
            {
                UserEquipData fo = new UserEquipData(t);
				mUserEquipDataList.Add (fo);
			}
		}

		OnClickShowEquip ();
	}

    /// <summary>
    /// When the equipment tips popup is open, the back key closes that first; otherwise it closes
    /// this popup through OnClose, which also runs the close callback.
    /// </summary>
    public override void OnBackKey(System.Action leftAction = null, System.Action rightAction = null)
    {
        if (tips_enemy_equip.share == null)
        {
            OnClose(null);
        }
        else
        {
            tips_enemy_equip.share.OnBackKey(leftAction, rightAction);
        }
    }
}
