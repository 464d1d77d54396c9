/*
 * Runs the hero transfer screen, which moves quality or star level from the current hero onto a
 * chosen lower hero. OnEnter builds the UI and calls Init, which fixes the source hero and picks a
 * default mode. Init then wires the buttons, so the player can switch mode, pick a target from
 * filtered lists and pay transfer cards. The shared fields perusercard, targetusercard,
 * mcardtransfer and transferCardNum tie the steps together: UpdateTransferInfo recounts the items
 * and looks up the cost rule through UpdateCurHeroUI, and HideObj clears the target and that rule.
 * A confirmed transfer sends a server request, plays a short effect and hands the result to
 * StateTransferShow, whose callback refreshes this screen.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Card2pb;

public class StateHeroTransfer : SceneState
{
	/// <summary>
	/// Set in OnEnter and returned by share, so it points to the most recently entered instance.
	/// </summary>
	protected static StateHeroTransfer mShare;
	protected ui_hero_transfer ui = null;
	
	/// <summary>
	/// Stays None until Init runs; decides which item is the cost, which rule is looked up and
	/// which filter builds the target lists. Its int value is sent in the request.
	/// </summary>
	private transferType m_transfertype = transferType.None;
	private selectHeroType m_selecttype = selectHeroType.none;
	
	/// <summary>
	/// Reused across transfers; AnimationControl creates it on first use and overwrites its fields
	/// each time.
	/// </summary>
	private HeroTransferData m_transferData = null;

	/// <summary>
	/// Count of the current mode's transfer item that the player owns, compared against
	/// mcardtransfer.item_num.
	/// </summary>
	private int transferCardNum = 0;
	/// <summary>
	/// Item record for the current mode, refreshed by UpdateTransferInfo; its name fills the
	/// lack-of-item dialog.
	/// </summary>
	private Card2pb.Item m_useitem = null;
	
	private UIScrollView scrollview ;
	/// <summary>
	/// Row objects cloned into the selection grid; ClearItemList destroys them before each rebuild.
	/// </summary>
	private List<GameObject> mCardItemList = new List<GameObject>();
	
	public GameObject mUIRoot3D;
	public GameObject mTargetUIRoot3D;
	private HeroModel mHeroModel;
	private HeroModel mTargetHeroModel;
	
	/// <summary>
	/// Selected target hero, or null when none is chosen; HideObj resets it.
	/// </summary>
	private UserCardData targetusercard = null;
	/// <summary>
	/// Source hero, read once in Init from GameRuntimeData.currentUserCardData.
	/// </summary>
	private UserCardData perusercard = null;
	
	/// <summary>
	/// Cost rule found by UpdateCurHeroUI only when a target is set; while it is null,
	/// OnBtnTransfer returns without sending anything.
	/// </summary>
	private Card2pb.CardTransfer mcardtransfer = null;
	
	/// <summary>
	/// Rebuilt by GetSelctCardList: allherolist holds every eligible hero, and the other four are
	/// its subsets for vocation_id 1 to 4.
	/// </summary>
	private List<UserCardData> allherolist = new List<UserCardData>();
	private List<UserCardData> meatherolist = new List<UserCardData>();
	private List<UserCardData> physicherolist = new List<UserCardData>();
	private List<UserCardData> magicherolist = new List<UserCardData>();
	private List<UserCardData> supplyherolist = new List<UserCardData>();
	
	//这是转职的常量数据
	private string button_new_1 = "button_new_1";
	/// <summary>
	/// Sprite names for a selected mode tab (button_new_1) and an unselected one (button_new_3).
	/// </summary>
	private string button_new_3 = "button_new_3";
	/// <summary>
	/// Sprite names for the selected (ann1) and unselected (ann2) hero-type filter tabs.
	/// </summary>
	private string new_all_zr_ann1 = "new_all_zr_ann1";
	private string new_all_zr_ann2 = "new_all_zr_ann2";
	
	private GameObject pivot=null;
	private GameObject model=null;
	private static int voiceID = -1;

	private string speakName;
	private Animation m_animation;
	
	bool IsModelLoad = false;
	float m_anitimer = 3.0f;
	bool IsFinishAni;
	
	private TopbarPanel m_topbar = null;
	private WidgetStateTopbar m_widget_topbar = null;
	
	public StateHeroTransfer():base()
	{
	}

	public override void OnEnter()
	{
		// Assigned before CreateUI so share is valid while the UI is built.
		mShare = this;
		
		// Must run before Init, because Init reads the ui fields that CreateUI caches.
		CreateUI();
		
		Init();
	}
	
	private void Init()
	{
		mcardtransfer = null;
		targetusercard = null;
		m_transferData = null;
		// The source hero stays fixed for the whole visit to this state; Init dereferences it
		// below, so it must not be null here.
		perusercard = GameRuntimeData.currentUserCardData;
		
		CreateTopBar();
		
		ui.pgo_to_base.gameObject.SetActive(true);
		ui.pgo_to.gameObject.SetActive(false);
		
		ui.label_transfertype.text = string.Empty;
		ui.label_transfertip.text = string.Empty;
		ui.label_costnum.text = string.Empty;
		ui.label_transfer.text = MLString.TextTransfer;
		
		//英文界面UI布局调整
		if(Config.Get().Language == LanguageType.en)
		{
			// Turns the quality and star captions by -90 degrees around Z for the English layout.
			ui.mltext_pinzhi.transform.localRotation = Quaternion.Euler(0,0,-90);
			ui.mltext_xingji.transform.localRotation = Quaternion.Euler(0,0,-90);
		}
		
		
		//模型
		StartCoroutine(CreateModel());
		
		GameObject scrollview_obj = GenericHelper.FindChildByName(ui.gameObject, "ScrollViewHero");
		scrollview = scrollview_obj.GetComponent<UIScrollView>();
		
        // Quality is the default mode; star is chosen only when color is below 7 and upgrade is 4
        // or more. For example, color 5 with upgrade 4 starts in star mode, and color 8 with
        // upgrade 5 starts in quality mode.
        m_transfertype = transferType.transferQuality;
        m_selecttype = selectHeroType.all;
        if (perusercard.color < 7 && perusercard.upgrade >= 4)
        {
            m_transfertype = transferType.transferStar;
        }
        // Sets the cost frame, icon, captions and mode tab sprites, then highlights the "all"
        // filter tab.
        TransferCondition(m_transfertype);
        SelectCondition(m_selecttype);
		//英雄选择界面
		GenericHelper.NGUIOnClickSound(ui.btn_back.gameObject, OnBtnBack);
		// Both confirm buttons share the back handler, so they also clear the target and leave the
		// screen.
		GenericHelper.NGUIOnClickSound(ui.btn_starconfirm.gameObject, OnBtnBack);
		GenericHelper.NGUIOnClickSound(ui.btn_qualityconfirm.gameObject, OnBtnBack);
		GenericHelper.NGUIOnClickSound(ui.btn_buy.gameObject, delegate(GameObject go){OnBuy();});
		GenericHelper.NGUIOnClickSound(ui.btn_quality.gameObject, OnBtnQuality);
		GenericHelper.NGUIOnClickSound(ui.btn_star.gameObject, OnBtnStar);
		GenericHelper.NGUIOnClickSound(ui.btn_transfer.gameObject, OnBtnTransfer);
		GenericHelper.NGUIOnClickSound(ui.btn_select.gameObject, delegate(GameObject go){OnBtnSelect();});
		GenericHelper.NGUIOnClickSound(ui.btn_selectback.gameObject, delegate(GameObject go){OnBtnSelectBack();});
		GenericHelper.NGUIOnClickSound(ui.btn_allhero.gameObject, delegate(GameObject go){OnBtnHeroType(selectHeroType.all);});
		GenericHelper.NGUIOnClickSound(ui.btn_meathero.gameObject, delegate(GameObject go){OnBtnHeroType(selectHeroType.meat);});
		GenericHelper.NGUIOnClickSound(ui.btn_physichero.gameObject, delegate(GameObject go){OnBtnHeroType(selectHeroType.physical);});
		GenericHelper.NGUIOnClickSound(ui.btn_magichero.gameObject, delegate(GameObject go){OnBtnHeroType(selectHeroType.magic);});
		GenericHelper.NGUIOnClickSound(ui.btn_supplyhero.gameObject, delegate(GameObject go){OnBtnHeroType(selectHeroType.supply);});
		// Clicking the source model plays a random animation and voice line for the source hero.
		GenericHelper.NGUIOnClickSound(ui.pgo_pivot3d.gameObject, delegate(GameObject go){OnBtnClickHeroMode(mHeroModel,perusercard);});
		GenericHelper.NGUIOnClickSound(ui.pgo_targethero.gameObject, delegate(GameObject go){OnBtnSelect();});
		
		// Runs last so the item count and hero panels reflect the chosen mode; with no target yet,
		// only the owned count is shown.
		UpdateTransferInfo();
	}
	
	/// <summary>
	/// Clears the target through HideObj, hides both move effects, then returns to the hero screen
	/// through whichever of the two menu states is current.
	/// </summary>
	private void OnBtnBack(GameObject go)
	{
		HideObj();
		
		ui.pgo_quality_move.gameObject.SetActive(false);
		ui.pgo_star_move.gameObject.SetActive(false);
		
		if(StateManager.share.current is StateLevelSelectScene)
			StateLevelSelectScene.share.ToHero();
		else
			StateMainMenu.share.ToHero();
	}
	
	// 1 代表英雄转职  2 代表英雄升星
	private void UpdateTransferInfo(bool needChange = false)
	{
		// Stays 0 if the mode is None, since neither branch matches.
		int itemid = 0;
		if(m_transfertype == transferType.transferQuality)
		{
			itemid = GameInfoDatabase.TransferCardID;
		}
		if(m_transfertype == transferType.transferStar)
		{
			itemid = GameInfoDatabase.StarTransferCardID;
		}
		
		m_useitem = GameInfoDatabase.FindItem(itemid);
		transferCardNum = GameRuntimeData.GetItemCount(itemid);
		
		UpdateTopBar();
		
		// May set mcardtransfer when a target exists, so it must run before the cost display below
		// reads it.
		UpdateCurHeroUI(perusercard, targetusercard, false, needChange);
		
		// With no rule, only the owned count is shown. With a rule, the label shows
		// "owned/required" and the add-material sprite appears when short: 3 owned of 5 needed
		// gives "3/5" and alpha 1.
		if(mcardtransfer == null)
		{
			ui.sprite_addmat.alpha = 0f;
			ui.label_costnum.text = transferCardNum.ToString();
		}
		else
		{
			if(transferCardNum < mcardtransfer.item_num)
			{
				ui.sprite_addmat.alpha = 1f;
			}
			else
			{
				ui.sprite_addmat.alpha = 0f;
			}
			ui.label_costnum.text = string.Format("{0}/{1}", transferCardNum, mcardtransfer.item_num);
		}
	}
	
	/// <summary>
	/// Fills the source and target panels and refreshes mcardtransfer. With sourceupdate true (used
	/// during the transfer animation), the target's name, rank, power and star textures are left as
	/// they were. needchange hides the change markers instead of showing them.
	/// </summary>
	public void UpdateCurHeroUI(UserCardData cur_ucd, UserCardData target_ucd, bool sourceupdate = false, bool needchange = false)
	{
		UserCardData curusercard = cur_ucd;
		UserCardData toaraucard = target_ucd;
		
		if(curusercard != null)
		{
			ui.sprite_vocation.spriteName = "element_bg_" + curusercard.Card.race;
			ui.label_vocation_desc.text = curusercard.Card.vocation_des();
			
			ui.label_heroname.text = curusercard.Card.name();
			
			// A growth of "C" turns on both the b and c objects; "A" and "S" each turn on only
			// their own object.
			ui.pgo_rank_a.SetActive(curusercard.Card.growth.CompareTo("A") == 0 );
			ui.pgo_rank_b.SetActive(curusercard.Card.growth.CompareTo("B") == 0 || curusercard.Card.growth.CompareTo("C") == 0);
			ui.pgo_rank_c.SetActive(curusercard.Card.growth.CompareTo("C") == 0);
			ui.pgo_rank_s.SetActive(curusercard.Card.growth.CompareTo("S") == 0);
			
			ui.label_fightpoint.text = string.Format(MLString.Text_ZhanLi0, curusercard.FightPoint);
			// The texture name is "star" plus the upgrade level, so upgrade 5 loads "star5".
			ui.texture_cardstar.mainTexture = ResManager.LoadTexture("star"+curusercard.upgrade);
		}
		
		if(toaraucard != null)
		{
			if(m_transfertype == transferType.transferQuality)
			{
				// The lookup is keyed by the target card id, the mode and both growths; star mode
				// also passes both upgrade levels. curusercard is dereferenced here, so the source
				// must be set whenever a target is.
				mcardtransfer = GameInfoDatabase.FindCardTransfer(toaraucard.card_id, (int)m_transfertype, curusercard.Card.growth, toaraucard.Card.growth);
			}
			if(m_transfertype == transferType.transferStar)
			{
				mcardtransfer = GameInfoDatabase.FindCardTransfer(toaraucard.card_id, (int)m_transfertype, curusercard.Card.growth, toaraucard.Card.growth, curusercard.upgrade, toaraucard.upgrade);
			}
			
			ui.sprite_targetvocation.spriteName = "element_bg_" + toaraucard.Card.race;
			ui.label_targetvocation_desc.text = toaraucard.Card.vocation_des();
			
			if(!sourceupdate)
			{
				ui.label_targetheroname.text = toaraucard.Card.name();
				
				ui.pgo_targetrank_a.SetActive(toaraucard.Card.growth.CompareTo("A") == 0 );
				ui.pgo_targetrank_b.SetActive(toaraucard.Card.growth.CompareTo("B") == 0 || toaraucard.Card.growth.CompareTo("C") == 0);
				ui.pgo_targetrank_c.SetActive(toaraucard.Card.growth.CompareTo("C") == 0);
				ui.pgo_targetrank_s.SetActive(toaraucard.Card.growth.CompareTo("S") == 0);
				
				ui.label_targetfightpoint.text = string.Format(MLString.Text_ZhanLi0,toaraucard.FightPoint);
				ui.texture_targetcardstar.mainTexture = ResManager.LoadTexture("star"+toaraucard.upgrade);
				
				if(needchange)
				{
					ui.pgo_from_change.gameObject.SetActive(false);
					ui.pgo_to_change.gameObject.SetActive(false);	
				}	
				else
				{
					ui.pgo_from_change.gameObject.SetActive(true);
					ui.pgo_to_change.gameObject.SetActive(true);
				}
			}

			if(m_transfertype == transferType.transferStar)
			{
				ui.label_fromname1.gameObject.SetActive(false);
				ui.label_fromname2.gameObject.SetActive(false);
				ui.label_targetname1.gameObject.SetActive(false);
				ui.label_targetname2.gameObject.SetActive(false);
				
				// In the star preview the source shows its own stars and then "star1". The target
				// shows its own stars and then the source level minus one, so a source at upgrade
				// 6 gives "star5".
				ui.texture_curleft.mainTexture = ResManager.LoadTexture("star"+curusercard.upgrade);
				ui.texture_curright.mainTexture = ResManager.LoadTexture("star"+1);
				
				if(!sourceupdate)
				{
					ui.texture_targetleft.mainTexture = ResManager.LoadTexture("star"+toaraucard.upgrade);
					// Skipped when sourceupdate is true, so the target textures set before the
					// animation stay in place.
					ui.texture_targetright.mainTexture = ResManager.LoadTexture("star"+(curusercard.upgrade-1));
				}
				
				ui.texture_curleft.gameObject.SetActive(true);
				ui.texture_curright.gameObject.SetActive(true);
				ui.texture_targetleft.gameObject.SetActive(true);
				ui.texture_targetright.gameObject.SetActive(true);
			}
			
			if(m_transfertype == transferType.transferQuality)
			{
				ui.texture_curleft.gameObject.SetActive(false);
				ui.texture_curright.gameObject.SetActive(false);
				ui.texture_targetleft.gameObject.SetActive(false);
				ui.texture_targetright.gameObject.SetActive(false);
				
				// In the quality preview the source is shown by name, followed by the color-1 tier
				// label. The target name appears once in its own color and once in the source's
				// color.
				ui.label_fromname1.text = GetColorfulName(curusercard, curusercard.Card.name());
				ui.label_fromname2.text = string.Format("[c9bca9]{0}[-]", MLString.Text00194);
				
				if(!sourceupdate)
				{
					ui.label_targetname1.text = GetColorfulName(toaraucard, toaraucard.Card.name());
					ui.label_targetname2.text = GetColorfulName(curusercard, toaraucard.Card.name());
				}
				
				ui.label_fromname1.gameObject.SetActive(true);
				ui.label_fromname2.gameObject.SetActive(true);
				ui.label_targetname1.gameObject.SetActive(true);
				ui.label_targetname2.gameObject.SetActive(true);
			}
		}
		else
		{
			// With no target, both change markers are hidden.
			ui.pgo_from_change.gameObject.SetActive(false);
			ui.pgo_to_change.gameObject.SetActive(false);	
		}
	}

	/// <summary>
	/// Returns NGUI color markup for colors 1 through 21. Colors 1 to 15 show a fixed localized
	/// tier label and ignore name. Colors 16 to 21 show name with a suffix from none to +5; for
	/// example, color 18 with name "X" gives "[ff5e4c]X+2[-]". Any other value returns an empty
	/// string.
	/// </summary>
	public static string GetColorfulName(UserCardData ucd, string name)
	{
		string colorname = string.Empty;
		if(ucd.color == 1)
		{
			colorname = string.Format("[c9bca9]{0}[-]", MLString.Text00194);//common
		}
		else if(ucd.color == 2)
		{
			colorname = string.Format("[75dd5e]{0}[-]", MLString.Text00195);//uncommon
		}
		else if(ucd.color == 3)
		{
			colorname = string.Format("[75dd5e]{0}[-]", MLString.Text00329);//uncommon2
		}
		else if(ucd.color == 4)
		{
			colorname = string.Format("[5089f9]{0}[-]", MLString.Text00197);//rare
		}
		else if(ucd.color == 5)
		{
			colorname = string.Format("[5089f9]{0}[-]", MLString.Text00330);//rare2
		}
		else if(ucd.color == 6)
		{
			colorname = string.Format("[5089f9]{0}[-]", MLString.Text00331);//rare3
		}
		else if(ucd.color == 7)
		{
			colorname = string.Format("[f35aff]{0}[-]", MLString.Text00200);//legend
		}
		else if(ucd.color == 8)
		{
			colorname = string.Format("[f35aff]{0}[-]", MLString.Text00332);//legend2
		}
		else if(ucd.color == 9)
		{
			colorname = string.Format("[f35aff]{0}[-]", MLString.Text00333);//legend3
		}
		else if(ucd.color == 10)
		{
			colorname = string.Format("[f35aff]{0}[-]", MLString.Text00334);//legend4
		}
		else if(ucd.color == 11)
		{
			colorname = string.Format("[ffcd6b]{0}[-]", MLString.Text_ChengSe);//mythic
		}
		else if(ucd.color == 12)
		{
			colorname = string.Format("[ffcd6b]{0}[-]", MLString.Text00335);//mythic2
		}
		else if(ucd.color == 13)
		{
			colorname = string.Format("[ffcd6b]{0}[-]", MLString.Text00336);//mythic3
		}
		else if(ucd.color == 14)
		{
			colorname = string.Format("[ffcd6b]{0}[-]", MLString.Text00337);//mythic4
		}
		else if(ucd.color == 15)
		{
			colorname = string.Format("[ffcd6b]{0}[-]", MLString.Text00338);//mythic5
		}
		else if(ucd.color == 16)
		{
			colorname = string.Format("[ff5e4c]{0}[-]", name);//upgrade
		}
		else if(ucd.color == 17)
		{
			colorname = string.Format("[ff5e4c]{0}+1[-]", name);//upgrade2
		}
		else if(ucd.color == 18)
		{
			colorname = string.Format("[ff5e4c]{0}+2[-]", name);//upgrade3
		}
		else if(ucd.color == 19)
		{
			colorname = string.Format("[ff5e4c]{0}+3[-]", name);//upgrade4
		}
		else if(ucd.color == 20)
		{
			colorname = string.Format("[ff5e4c]{0}+4[-]", name);//upgrade5
		}
		else if(ucd.color == 21)
		{
			colorname = string.Format("[ff5e4c]{0}+5[-]", name);//upgrade6
		}
		
		return colorname;
	}
	
	/// <summary>
	/// Opens a purchase box for the current mode's transfer item; OnBuyBack refreshes the counts
	/// once the box calls back.
	/// </summary>
	private void OnBuy()
	{
		CBuyItemBox buyBox = new CBuyItemBox();
		int itemid = 0;
		if(m_transfertype == transferType.transferQuality)
		{
			itemid = GameInfoDatabase.TransferCardID;
		}
		if(m_transfertype == transferType.transferStar)
		{
			itemid = GameInfoDatabase.StarTransferCardID;
		}
		
		buyBox.Init(this, mUIRoot, itemid, 1, 10, OnBuyBack);
		buyBox.Open();
	}
	
	private void OnBuyBack()
	{
		// Recounts the owned items so the cost label and add-material sprite reflect the purchase.
		UpdateTransferInfo();
	}
	
	private void LackTransferCard()
	{
		string title = string.Empty;
		// Uses m_useitem from the latest UpdateTransferInfo, so the named item matches the current
		// mode.
		string tips = string.Format(MLString.LackTransferCard, m_useitem.name());
		string s1 = MLString.Text_QuXiao;
		string s2 = MLString.Text_QueDing;
		// Cancel does nothing, and confirm opens the purchase box.
		TopbarPanel.PopupDialog(title, tips, s1, s2, delegate() 
		{
		}, delegate() 
		{
			OnBuy();
		}, null);
	}
	
	/// <summary>
	/// Does nothing if quality mode is already active. Switching needs a source color of 7 or more;
	/// otherwise a tip is shown and the mode stays as it was.
	/// </summary>
	private void OnBtnQuality(GameObject go)
	{
		if(m_transfertype != transferType.transferQuality)
		{
			if(perusercard.color < 7)
			{
				OnTip(MLString.TransferQualityLack);
				return;
			}
			
			m_transfertype = transferType.transferQuality;
			TransferCondition(m_transfertype);
			
			// Drops the target and rule picked under the other mode and recounts items for the new
			// mode.
			HideObj();
		}
	}
	
	private void OnBtnStar(GameObject go)
	{
		if(m_transfertype != transferType.transferStar)
		{
			// Star mode needs a source upgrade of 4 or more.
			if(perusercard.upgrade < 4)
			{
				OnTip(MLString.TransferStarLack);
				return;
			}
			
			m_transfertype = transferType.transferStar;
			TransferCondition(m_transfertype);
			
			HideObj();
		}
	}
	
	private void OnBtnSelect()
	{
		// Rebuilds the eligible lists for the current mode and source; if nothing qualifies, a tip
		// is shown and the list stays closed.
		GetSelctCardList();
		if(allherolist.Count <= 0)
		{
			OnTip(MLString.TranferConditionLack);
			return;
		}
		else
		{
			//隐藏
			ui.pgo_targethero.gameObject.SetActive(false);
			//选择
			OnBtnHeroType(selectHeroType.all);
			//初始
			ui.pgo_hero_select.gameObject.SetActive(true);
		}
	}

	private void OnBtnSelectBack()
	{
		// Destroys the rows and resets the scroll position so the next opening starts clean.
		if(mCardItemList.Count > 0)
		{
			ClearItemList();
		}
		scrollview.ResetPosition();
		
		ui.pgo_hero_select.gameObject.SetActive(false);
		ui.pgo_targethero.gameObject.SetActive(true);
	}

	/// <summary>
	/// Checks run in this order: source present, target chosen, enough items for a found rule. A
	/// missing rule returns silently.
	/// </summary>
	private void OnBtnTransfer(GameObject go)
	{
		if(perusercard == null)
		{
			return;
		}
		if(targetusercard == null)
		{
			OnTip(MLString.TranferNoSelect);
			return;
		}
		if(mcardtransfer != null)
		{
			if(transferCardNum < mcardtransfer.item_num)
			{
				LackTransferCard();
				return;
			}
		}
		else
		{
			return ;
		}
		// Disables the target slot collider so the target cannot be changed while the request is
		// pending. It is re-enabled on a null response or after the animation.
		ui.pgo_targethero.GetComponent<Collider>().enabled = false;
		// Captures the target's reward info before the request changes the cards.
		StateTransferShow.GetSourceRewardInfo(targetusercard);
		
		TransferRequest request = new TransferRequest();
		request.type = (int)m_transfertype;
		request.sourceId = perusercard.id;
		request.targetId = targetusercard.id;
		
		// Sends the mode and both hero ids to Card/cardTransfer; a non-null response starts the
		// animation with the returned reward.
		WWWRequestHelper.SendRequest2<TransferRequest, DrawCardResponse>(WWWURL.game_url + "Card/cardTransfer", request, delegate (DrawCardResponse response) {
			if(response != null)
			{
				StartCoroutine(AnimationControl(m_transfertype, response.reward));
			}
			else
			{
				ui.pgo_targethero.GetComponent<Collider>().enabled = true;
				Debug.LogError("Transfer response is null");
			}
		}, true, true, 100f);
	}
	
	/// <summary>
	/// Shows the move effect for the mode for 1.5 seconds, refreshing only the source side while it
	/// plays. It then fills m_transferData and opens StateTransferShow, whose callback calls
	/// UpdateTransferInfo(true) to hide the change markers.
	/// </summary>
	private IEnumerator AnimationControl(transferType type, RandReward reward)
	{
		if(type == transferType.transferQuality)
		{
			ui.pgo_quality_move.gameObject.SetActive(true);
		}
		if(type == transferType.transferStar)
		{
			ui.pgo_star_move.gameObject.SetActive(true);
		}
		
		UpdateCurHeroUI(perusercard, targetusercard, true);
		
		yield return new WaitForSeconds(1.5f);
		
		if(type == transferType.transferQuality)
		{
			ui.pgo_quality_move.gameObject.SetActive(false);
		}
		if(type == transferType.transferStar)
		{
			ui.pgo_star_move.gameObject.SetActive(false);
		}
		
		if(m_transferData == null)
		{
			m_transferData = new HeroTransferData();
		}
		ui.pgo_targethero.GetComponent<Collider>().enabled = true;
		
		m_transferData.transfertype = (int)type;
		m_transferData.cur_ucd = perusercard;
		m_transferData.target_ucd = targetusercard;
		m_transferData.reward_skill = reward;
		StateTransferShow.Create(this, m_transferData, delegate(int i){UpdateTransferInfo(true);});
	}
	
	private void OnTip(string tip)
	{
		MessageBoxMgr.instance.PopTip(string.Empty, tip);
	}
	
	/// <summary>
	/// Destroys any placed model and clears the target and rule, so the next UpdateTransferInfo
	/// shows only the owned count. It also hides the change markers and brings back the empty
	/// target placeholder.
	/// </summary>
	private void HideObj()
	{
		if(model != null)
		{
			GameObject.Destroy(model);
			model = null;
		}
		
		if(targetusercard != null)
		{
			targetusercard = null;
		}
		if(mcardtransfer != null)
		{
			mcardtransfer = null;
		}
		
		ui.pgo_from_change.gameObject.SetActive(false);
		ui.pgo_to_change.gameObject.SetActive(false);	
		
		ui.pgo_to_base.gameObject.SetActive(true);
		ui.pgo_to.gameObject.SetActive(false);
		
		UpdateTransferInfo();
	}
	
	/// <summary>
	/// Fills the five lists from GameRuntimeData.cardlist, sorted in descending order. Quality mode
	/// keeps heroes whose color is strictly below the source's. Star mode keeps heroes with the
	/// same growth and an upgrade at least two below: a source at upgrade 6 accepts targets at 4 or
	/// less. The source itself fails both tests, so it never appears.
	/// </summary>
	private void GetSelctCardList()
	{
		if(allherolist.Count > 0)
			allherolist.Clear();
		if(meatherolist.Count > 0)
			meatherolist.Clear();
		if(physicherolist.Count > 0)
			physicherolist.Clear();
		if(magicherolist.Count > 0)
			magicherolist.Clear();
		if(supplyherolist.Count > 0)
			supplyherolist.Clear();
		
		List<UserCardData> clist = new List<UserCardData>();
		List<UserCardData> plist = new List<UserCardData>();
		foreach(UserCardData userdata in GameRuntimeData.cardlist)
		{
			if(clist.Contains(userdata))
				continue;
			
			plist.Add(userdata);
		}
		
		// The sort is descending by color, then upgrade, then level, then card_id; for example,
		// color 8 sorts before color 7, whatever the levels.
		plist.Sort(delegate(UserCardData x, UserCardData y){
			if(y.color == x.color)
			{
				if(y.upgrade == x.upgrade)
				{
					if(y.level == x.level)
						return y.card_id.CompareTo(x.card_id);	
					else
						return y.level.CompareTo(x.level);
				}
				else
					return y.upgrade.CompareTo(x.upgrade);
			}
			else
				return y.color.CompareTo(x.color);
		});
		
		clist.AddRange(plist);
		
		if(clist.Count > 0)
		{
			foreach(UserCardData userdata in clist)
			{
				//转职条件:当前英雄的品质高于目标英雄的品质
				if(m_transfertype == transferType.transferQuality)
				{		
					if(userdata.color < perusercard.color)
					{
						allherolist.Add(userdata);
						// A vocation_id outside 1 to 4 lands only in allherolist.
						if(userdata.Card.vocation_id == 1)
							meatherolist.Add(userdata);
						if(userdata.Card.vocation_id == 2)
							physicherolist.Add(userdata);
						if(userdata.Card.vocation_id == 3)
							magicherolist.Add(userdata);
						if(userdata.Card.vocation_id == 4)
							supplyherolist.Add(userdata);
					}
				}
				//升星要求目标与自身成长相同，且星级至少比自身低两级
				if(userdata.Card.growth == perusercard.Card.growth && m_transfertype == transferType.transferStar)
				{
					if(userdata.upgrade <= (perusercard.upgrade - 2))
					{
						allherolist.Add(userdata);
						if(userdata.Card.vocation_id == 1)
							meatherolist.Add(userdata);
						if(userdata.Card.vocation_id == 2)
							physicherolist.Add(userdata);
						if(userdata.Card.vocation_id == 3)
							magicherolist.Add(userdata);
						if(userdata.Card.vocation_id == 4)
							supplyherolist.Add(userdata);
					}
				}
			}
		}
	}

	/// <summary>
	/// Highlights the chosen tab, destroys the old rows, resets the scroll, then clones one row per
	/// hero in the matching list.
	/// </summary>
	private void OnBtnHeroType(selectHeroType selecttype)
	{
		SelectCondition(selecttype);
		if(mCardItemList.Count > 0)
		{
			ClearItemList();
		}
		scrollview.ResetPosition();
		
		switch(selecttype)
		{
		case selectHeroType.all:
			ShowSelectCardList(allherolist);
			break;
		case selectHeroType.meat:
			ShowSelectCardList(meatherolist);
			break;
		case selectHeroType.physical:
			ShowSelectCardList(physicherolist);
			break;
		case selectHeroType.magic:
			ShowSelectCardList(magicherolist);
			break;
		case selectHeroType.supply:
			ShowSelectCardList(supplyherolist);
			break;
		}
	}
	
	private void ShowSelectCardList(List<UserCardData> ucdlist)
	{
		if(ucdlist != null && ucdlist.Count > 0)
		{
			foreach(UserCardData userdata in ucdlist)
			{
				// Each row is cloned from the hidden pgo_hero_item template under the grid and
				// named after the card id.
				GameObject cardItem = NGUITools.AddChild(ui.grid_select.gameObject, ui.pgo_hero_item);
				cardItem.SetActive(true);
				cardItem.name = "hero_" + userdata.card_id;
				
				mCardItemList.Add(cardItem);
				
				GameObject itemiconrootobj = GenericHelper.FindChildByName(cardItem, "item_icon");
				Icons itemicons = Icons.Get(itemiconrootobj);
				if(itemicons != null)
				{
					RewardInfo rewardinfo = new RewardInfo(userdata);
					itemicons.Init(rewardinfo);
				}
				
				// A per-iteration local gives each click delegate its own hero rather than a
				// shared loop variable.
				UserCardData _ucd = userdata;
				GenericHelper.NGUIOnClickSound(cardItem, delegate(GameObject go){OnSelectTarget(cardItem, _ucd);});
			}
			
			// Asks the NGUI grid to lay out the new rows on its next update.
			ui.grid_select.repositionNow = true;
		}
	}
	
	/// <summary>
	/// Clicking a checked row unchecks it and restores the empty placeholder. Clicking an unchecked
	/// row closes the list, sets the target, refreshes the cost and builds the target model.
	/// </summary>
	private void OnSelectTarget(GameObject go, UserCardData ucd)
	{
		GameObject checkobj = GenericHelper.FindChildByName(go, "checkmark", true);
		if(checkobj.activeSelf)
		{
			checkobj.SetActive(false);
			
			ui.pgo_to_base.gameObject.SetActive(true);
			ui.pgo_to.gameObject.SetActive(false);
		}
		else
		{
			checkobj.SetActive(true);
			// This destroys every row, including go, so the checkmark set just above does not
			// survive.
			OnBtnSelectBack();
			targetusercard = ucd;
			UpdateTransferInfo();
			
			ui.pgo_to_base.gameObject.SetActive(false);
			ui.pgo_to.gameObject.SetActive(true);
			
			StartCoroutine(CreateModel(ucd));
		}
	}
	
	private void ClearItemList()
	{
		foreach(GameObject item in mCardItemList)
	    {
	        if (item != null)
	        {
	            GameObject.Destroy(item.gameObject);
	        }
	    }
	    mCardItemList.Clear();
	}
	
	//调整选择的转职力式,重置背景按钮状况
	private void TransferCondition(transferType type)
    {
		if(type == transferType.transferQuality)
		{
			ui.sprite_costkuang.spriteName = "bg_7";
			ui.texture_costicon.mainTexture = ResManager.LoadTexture("zhuanyi");
		}
		if(type == transferType.transferStar)
		{
			ui.sprite_costkuang.spriteName = "bg_11";
			ui.texture_costicon.mainTexture = ResManager.LoadTexture("zhuanyi2");
		}
		
        ui.label_transfertype.text = (type == transferType.transferQuality) ? MLString.Transfer_Quality : MLString.Transfer_Star;
		ui.label_transfertip.text = (type == transferType.transferQuality) ? MLString.Transfer_QualityTip : MLString.Transfer_StarTip;
        ui.btn_quality.GetComponent<UISprite>().spriteName = (type == transferType.transferQuality) ? button_new_1 : button_new_3;
        ui.btn_star.GetComponent<UISprite>().spriteName = (type == transferType.transferStar) ? button_new_1 : button_new_3;
    }
	
	/// <summary>
	/// Marks exactly one filter tab as selected and the rest as unselected.
	/// </summary>
	private void SelectCondition(selectHeroType selecttype)
	{
		ui.btn_allhero.GetComponent<UISprite>().spriteName = (selecttype == selectHeroType.all) ? new_all_zr_ann1 : new_all_zr_ann2;
        ui.btn_meathero.GetComponent<UISprite>().spriteName = (selecttype == selectHeroType.meat) ? new_all_zr_ann1 : new_all_zr_ann2;
		ui.btn_physichero.GetComponent<UISprite>().spriteName = (selecttype == selectHeroType.physical) ? new_all_zr_ann1 : new_all_zr_ann2;
		ui.btn_magichero.GetComponent<UISprite>().spriteName = (selecttype == selectHeroType.magic) ? new_all_zr_ann1 : new_all_zr_ann2;
		ui.btn_supplyhero.GetComponent<UISprite>().spriteName = (selecttype == selectHeroType.supply) ? new_all_zr_ann1 : new_all_zr_ann2;
	}
	
	/// <summary>
	/// Waits for the end of the frame, adds the 3D scene root under the shared NGUI 3D root, hides
	/// its background and attaches a HeroModel to the source slot.
	/// </summary>
	private IEnumerator CreateModel()
	{
		yield return new WaitForEndOfFrame();
		
		GameObject prefab = ResManager.LoadNGUIRes("ui_new/ui_scene_hero_3d");
		
		mUIRoot3D = NGUITools.AddChild(StateManager.share.ngui_3d_root, prefab);
		SetBg();
		
		mHeroModel = ui.pgo_from.AddComponent<HeroModel>();
		mHeroModel.Init(true);
		
	}
	
	/// <summary>
	/// Destroys the previous target model and 3D root first, so repeated selections do not stack
	/// copies. It then builds a fresh pair on the target slot.
	/// </summary>
	private IEnumerator CreateModel(UserCardData ucd)
	{
		if(mTargetHeroModel != null) mTargetHeroModel.Destroy();
		mTargetHeroModel = null;
		if(mTargetUIRoot3D != null)
		{
			GameObject.Destroy(mTargetUIRoot3D);
			mTargetUIRoot3D = null;
		}
		
		yield return new WaitForEndOfFrame();
		
		GameObject prefab = ResManager.LoadNGUIRes("ui_new/ui_scene_targethero_3d");
		
		mTargetUIRoot3D = NGUITools.AddChild(StateManager.share.ngui_3d_root, prefab);
		SetTargetBg();
		
		mTargetHeroModel = ui.pgo_to.AddComponent<HeroModel>();
		mTargetHeroModel.Init(ucd, 1);
	}
	
	private IEnumerator CreateTargetModel(UserCardData ucd)
	{
		if (model != null)
		{
			GameObject.Destroy(model);
			model = null;
		}
		Card2pb.Card config = ucd.Card;
		pivot =ui.pgo_targethero.gameObject;
		yield return new WaitForSeconds(0.1f);
		
		string modelStr = config.model;
		speakName = config.model;
        AssetBundleManager.Get().Load(modelStr, null);
		
        while (!AssetBundleManager.Get().IsAllLoad())
        {
            yield return new WaitForEndOfFrame();
        }
		
		model = setConstellationModel(config, modelStr);
		m_animation=model.gameObject.GetComponent<Animation>();
		IsModelLoad = true;
		IsFinishAni = true;
	}
	
	protected virtual void SetBg()
	{
		ui_scene_hero_3d ui = mUIRoot3D.GetComponent<ui_scene_hero_3d>();
		ui.pgo_bg.SetActive(false);
	}
	
	protected virtual void SetTargetBg()
	{
		ui_scene_targethero_3d ui = mTargetUIRoot3D.GetComponent<ui_scene_targethero_3d>();
		ui.pgo_bg.SetActive(false);
	}
	
	private GameObject setConstellationModel(Card2pb.Card config, string modelStr)
    {
		model = BasePlayer.CreateAnimatedModel(modelStr,pivot.transform.position, new Vector3(0,180,0));
        float scale;
        scale = model.transform.localScale.x-0.12f;
		model.transform.parent = pivot.transform;
		model.transform.localPosition = new Vector3(0.0f,-0.2f, 0.0f);
		model.transform.localEulerAngles = new Vector3(0,163,0);
		model.transform.localScale = new Vector3(scale, scale, scale);	
		GenericHelper.SetLayer(model,"ngui");
		model.name = "player_model";

        BoxCollider collider = model.AddComponent<BoxCollider>();
        collider.size = new Vector3(1,2,1);
        collider.center = new Vector3(0,1,0);

        GameObject m_soulNode = GenericHelper.FindChildByName(model, "run_smoke");
        if(m_soulNode != null)
        {
            m_soulNode.SetActive(false);
        }
		
		//处理顶点
		GameObject obj = GenericHelper.FindChildByName(model, "Bip01");
		if(obj != null)
		{
			obj.SetActive(false);
			obj.SetActive(true);
		}

        return model;
    }
	
	/// <summary>
	/// Picks an index from 0 to 8. Random.value can equal 1, which gives 9, so that is clamped to
	/// 8. Of the nine slots, attack and attack_A take three each, run two and idle one. After the
	/// clip's length the model returns to idle. A voice line of type 0, 1 or 2 plays only when no
	/// voice is already playing.
	/// </summary>
	private void OnBtnClickHeroMode(HeroModel heromodel ,UserCardData ucd, GameObject target=null)
	{
		Animation mani=null;
		if(heromodel!=null)
			mani= heromodel.m_animation;
		if(target!=null)
			mani=target.GetComponent<Animation>();
		
		int probability=0;
		probability=(int)(9 * UnityEngine.Random.value);
		
		if(probability>=9)
			probability=8;
		
		string[] aniname = new string[9];
		aniname[0] = "idle";
        aniname[1] = "attack";
        aniname[2] = "attack_A";
        aniname[3] = "attack_A";
        aniname[4] = "attack";
        aniname[5] = "run";
        aniname[6] = "run";
        aniname[7] = "attack";
        aniname[8] = "attack_A";
		
		// Reads the clip length before the crossfade so the return to idle is timed to the full
		// clip.
		float ani_length = mani[aniname[probability]].length;
  		
		mani[aniname[probability]].time = 0.0f;
		mani.CrossFade(aniname[probability]);
		if(heromodel != null)
		{
			StopCoroutine(PlayModelDefaultAnimation(heromodel, 0.0f, target));
			StartCoroutine(PlayModelDefaultAnimation(heromodel, ani_length, target));
		}

		if(target != null)
		{
			StopCoroutine(PlayModelDefaultAnimation(null, 0.0f ,target));
			StartCoroutine(PlayModelDefaultAnimation(null, ani_length, target));
		}
		
       	if(!SoundPlayer2D.share.IsPlaying)
		{
			voiceID = UnityEngine.Random.Range(0, 3);
			SoundPlayer2D.share.PlayVoice(ucd.GetModel(), (ResManager.VoiceType)voiceID);
		}
	}
	
	/// <summary>
	/// Waits ds seconds and then crossfades to idle; a non-null target takes priority over
	/// heromodel's animation.
	/// </summary>
	private IEnumerator PlayModelDefaultAnimation(HeroModel heromodel, float ds, GameObject target = null)
	{
		yield return new WaitForSeconds(ds);
		Animation ani = null;
		if(heromodel != null)
			ani = heromodel.m_animation;
		if(target != null)
		    ani = target.GetComponent<Animation>();
		ani.CrossFade("idle");
	}
	
	//TopBar
	private void CreateTopBar()
	{
		// Creates the state's top bar widget and attaches the top bar panel to the UI root;
		// UpdateTopBar refreshes the panel when it exists.
		if(m_widget_topbar != null)
		{
			m_widget_topbar = null;
		}
		m_widget_topbar = WidgetStateTopbar.Create(this, mUIRoot);
		
		m_topbar = TopbarPanel.Attach(mUIRoot);
	}
	
	public void UpdateTopBar()
	{
		if(m_topbar != null)
			m_topbar.UpdateTopbar();
	}
	
	/// <summary>
	/// Releases everything this state created: the top bar, any placed model, and both hero models
	/// with their 3D roots.
	/// </summary>
	public override void OnLeave()
	{
		base.OnLeave();
		
		this.ui = null;
		
		if (m_topbar != null)
		{
			m_topbar.DestroyMe();
			m_topbar = null;
		}
		
		if (model != null)
        {
            GameObject.Destroy(model);
            model = null;
        }

        if (mHeroModel != null)
            mHeroModel.Destroy();
        mHeroModel = null;

        if (mUIRoot3D != null)
        {
            GameObject.Destroy(mUIRoot3D);
            mUIRoot3D = null;
        }
		
		if(mTargetHeroModel != null) mTargetHeroModel.Destroy();
		mTargetHeroModel = null;
		if(mTargetUIRoot3D != null)
		{
			GameObject.Destroy(mTargetUIRoot3D);
			mTargetUIRoot3D = null;
		}
	}
	
	public override void OnUpdate()
	{
		// Forwards the update only when current evaluates to true.
		if((bool)current)
			current.OnUpdate();
	}
	
	public static StateHeroTransfer share
	{
		get
		{
			return mShare;
		}
	}

	protected void CreateUI()
    {
        // Loads the screen prefab as this state's UI root and caches its ui_hero_transfer
        // component for every later UI access.
        CreateUIRoot("ui_new/ui_hero_transfer");
		
        ui = uiroot.GetComponent<ui_hero_transfer>();
    }
	
	/// <summary>
	/// The underlying ints are None 0, quality 1 and star 2; these are the values sent to the
	/// server and to FindCardTransfer.
	/// </summary>
	private enum transferType:int
	{
		None,
		transferQuality,
		transferStar,
	}
	
	/// <summary>
	/// Chooses which of the five hero lists the selection grid shows.
	/// </summary>
	private enum selectHeroType:int
	{
		none,
		all,
		meat,
		physical,
		magic,
		supply,
	}
}
