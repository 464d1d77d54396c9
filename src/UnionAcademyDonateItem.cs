/*
 * Runs one donation entry of the union academy. CreateUI binds the child widgets. InitReward
 * copies the reward amounts and price from the institute config, or from the user's
 * institutedouble data, and InitRewardIcon writes them to the labels and either arms or greys out
 * the donate buttons. InitItem runs these steps in that order and stores the skill id, donation
 * kind and start/end callbacks that the click handler reads later. A click runs OnBtnDonate, which
 * checks the wait time, CanDonate, currency and level before sending the level-up request; ClearCD
 * is the paid reset offered when CanDonate fails.
 */
using System;
using Card2pb;
using UnityEngine;
using Color = UnityEngine.Color;
using DG.Tweening;

public class UnionAcademyDonateItem : MonoBehaviour
{
	private UISprite Spriteprice;

	private UISprite Spritecost1;

	private UILabel labelcost1;

	private UISprite Spritecost2;

	private UILabel labelcost2;

	private UISprite Spritecost3;

	private UILabel labelcost3;

	private UILabel labelmaincost;

    private GameObject BtnDonate;
    private GameObject BtnMultiDonate;

	/// <summary>
	/// Filled by InitReward and shown by InitRewardIcon; the click handler reuses intcost for the
	/// currency check and InstituteNumber and IntPersonaldonate for the gain display after a
	/// successful request.
	/// </summary>
	private int IntExp;

	private int InstituteNumber;

	private int IntPersonaldonate;

	private int intcost;

	/// <summary>
	/// Set by the lookups below to the user's entry for skillid; a lookup with no match keeps
	/// whatever value was here before.
	/// </summary>
	private UserSociatyInstitute currentusersociatyitem = new UserSociatyInstitute();

	private int donatetype = 1;

	private int skillid = 1;

	/// <summary>
	/// 1 is a normal donation and 2 a double donation priced from institutedouble; the value is
	/// sent as request.type and picks the price branch in InitReward and OnBtnDonate.
	/// </summary>
	private int multydonate = 1;

	private Institutedouble currentdouble = new Institutedouble();

	private GameObject fakeBtn;

	/// <summary>
	/// startAction fires when a click begins; endAction is handed to the popups that end a click
	/// early, so the caller gets its closing call when they close.
	/// </summary>
	private Action startAction;
	private Action endAction;

	/// <summary>
	/// Diamond price of the reset, shown in the confirm text and compared with the user's gems in
	/// ClearCD.
	/// </summary>
	private const int RESET_DIAMOND = 500;

	public void CreateUI()
	{
		// Each cost label is looked up inside its icon sprite, so those sprites must exist under
		// reward_panel or the following lookup dereferences null.
		GameObject Rewardpanel = GenericHelper.FindChildByName(gameObject, "reward_panel");
		Spritecost1 = GenericHelper.FindChildWidgetByName<UISprite>(Rewardpanel, "Spirteexp");
		labelcost1 = GenericHelper.FindChildWidgetByName<UILabel>(Spritecost1.gameObject, "Label");
		Spritecost2 = GenericHelper.FindChildWidgetByName<UISprite>(Rewardpanel, "Spritecost");
		labelcost2 = GenericHelper.FindChildWidgetByName<UILabel>(Spritecost2.gameObject, "Label");
		Spritecost3 =GenericHelper.FindChildWidgetByName<UISprite>(Rewardpanel, "Spriteinstitute");
		labelcost3 = GenericHelper.FindChildWidgetByName<UILabel>(Spritecost3.gameObject, "Label");

		Spriteprice = GenericHelper.FindChildWidgetByName<UISprite>(gameObject, "price_icon");
		labelmaincost = GenericHelper.FindChildWidgetByName<UILabel>(this.gameObject, "Label_cost");


        fakeBtn = GenericHelper.FindChildByName(gameObject, "btn_price");
		BtnDonate = GenericHelper.FindChildByName(gameObject, "btn_normal_donate");
        BtnMultiDonate = GenericHelper.FindChildByName(gameObject, "btn_multi_donate");
		if (fakeBtn != null)
		{
			fakeBtn.SetActive(false);
		}

	}

	private void InitReward(int type, int ismulty = 1)
	{
		// Without the institute config nothing is copied and the fields keep their earlier values
		// (zero on first use).
		if (GameInfoDatabase.gameinfoConfig.sociatyInstituteConfig == null)
		{
			return;
		}
		if (ismulty == 1)
		{
			// There is no break, so if several rewards share the type the last one wins.
			foreach (InstituteReward var in GameInfoDatabase.gameinfoConfig.sociatyInstituteConfig.institutereward)
			{
				if (type == var.type)
				{
					IntExp = var.exp;
					InstituteNumber = var.sociatyconstruct;
					IntPersonaldonate = var.construct;
					 // The user's pvp_count is added to the configured cost; for example, cost 100
					 // with pvp_count 3 gives a price of 103.
					 intcost = var.cost + GameRuntimeData.userinfo.pvp_count;
					Spriteprice.spriteName = "main_icon_jq";

				}
			}

		}
		else
		{
			 foreach (InstituteReward r_var in GameInfoDatabase.gameinfoConfig.sociatyInstituteConfig.institutereward)
			{
                // A double donation needs the user's institutedouble; without it none of the
                // fields are written.
                if (type == r_var.type && GameRuntimeData.userinfo.institutedouble != null)
                {

                        // The amounts scale by the @double factor while the price is num as it
                        // stands; for example, exp 20 with factor 2 shows +40.
                        IntExp = r_var.exp * GameRuntimeData.userinfo.institutedouble.@double;
                        InstituteNumber = r_var.sociatyconstruct * GameRuntimeData.userinfo.institutedouble.@double;
                        IntPersonaldonate = r_var.construct * GameRuntimeData.userinfo.institutedouble.@double;
                        intcost = GameRuntimeData.userinfo.institutedouble.num;
                        if (GameRuntimeData.userinfo.institutedouble != null && GameRuntimeData.userinfo.institutedouble.type != null)
                        {
                            // The price icon follows institutedouble.type: "gem" picks one sprite,
                            // while "coin" and any other type share the other; a null type leaves
                            // the icon unchanged.
                            if (GameRuntimeData.userinfo.institutedouble.type.CompareTo("gem") == 0)
                            {
                                Spriteprice.spriteName = "main_icon_zs";
                            }
                            else if (GameRuntimeData.userinfo.institutedouble.type.CompareTo("coin") == 0)
                            {
                                Spriteprice.spriteName = "main_icon_jq";
                            }
                            else
                            {
                                Spriteprice.spriteName = "main_icon_jq";
                            }
                        }

                   
                }
            }

		}
	}

	private void InitRewardIcon(bool isshow)
	{
        // The real values are written first; the disabled branch below overwrites them with
        // question-mark placeholders.
        labelcost1.text = "+" + IntExp.ToString();
		labelcost2.text = "+" + InstituteNumber.ToString();
		labelcost3.text = "+" + IntPersonaldonate.ToString();
		labelmaincost.text = intcost.ToString();
		if (isshow)
		{
			// Both buttons get the same handler, so the kind of donation comes from multydonate,
			// not from which button is pressed.
			if (BtnDonate != null)
			{
				UISprite spriten = BtnDonate.GetComponent<UISprite>();
				spriten.spriteName = "new_all_zr_ann1";
				BoxCollider box = BtnDonate.GetComponent<BoxCollider>();
				box.enabled = true;
				GenericHelper.NGUIOnClickSound(BtnDonate, OnBtnDonate);
			}
		    if (BtnMultiDonate != null)
		    {
		        UISprite spriten = BtnMultiDonate.GetComponent<UISprite>();
		        spriten.spriteName = "new_all_zr_ann1";
		        BoxCollider box = BtnMultiDonate.GetComponent<BoxCollider>();
		        box.enabled = true;
		        GenericHelper.NGUIOnClickSound(BtnMultiDonate, OnBtnDonate);
		    }
			// Returning here keeps the disabling block below for the isshow == false case.
			return;
		}
		// Disabled state: greyed sprite and collider off, so taps cannot reach OnBtnDonate.
		if (BtnDonate != null)
		{
			UISprite spriten = BtnDonate.GetComponent<UISprite>();
			spriten.spriteName = "new_all_zr_ann2";
			BoxCollider box = BtnDonate.GetComponent<BoxCollider>();
			box.enabled = false;
		}
        if (BtnMultiDonate != null)
        {
            UISprite spriten = BtnMultiDonate.GetComponent<UISprite>();
            spriten.spriteName = "new_all_zr_ann2";
            BoxCollider box = BtnMultiDonate.GetComponent<BoxCollider>();
            box.enabled = false;
        }
        labelmaincost.text = "????";
		labelcost1.text = "???";
		labelcost2.text = "???";
		labelcost3.text = "???";
	}

	private void OnBtnDonate(GameObject go)
	{
		InstituteLevelUpRequest request = new InstituteLevelUpRequest();
		request.skillid = skillid;
		request.type = multydonate;

        // startAction fires before any check, which is why every stopping check below routes
        // endAction through its popup.
        if(startAction!=null)
            startAction();

        // The hours in the wait tip use integer division, so a wait of 5400 seconds reads as 1.
        int time = GameInfoDatabase.gameinfoConfig.sociatyInstituteConfig.add_institute_jonintime/3600;
        // While fewer than add_institute_jonintime seconds have passed since
        // userSociatyPersonal.time, only the tip is shown and nothing is sent.
        if (GameRuntimeData.userinfo.now_server_time-GameRuntimeData.GameUserInfo.userSociatyPersonal.time < GameInfoDatabase.gameinfoConfig.sociatyInstituteConfig.add_institute_jonintime)
        {
            MessageBoxMgr.instance.PopTip(string.Empty, string.Format(MLString.TextWaitToInstitue,time), endAction,endAction);
            return;
        }

        // When CanDonate is false the reset is offered at RESET_DIAMOND; confirming runs ClearCD
        // and then endAction, while cancelling or closing runs endAction alone. ClearCD does its
        // own gem check.
        if (!StateUnionAcademy.CanDonate())
        {
            int cost = RESET_DIAMOND;
            TopbarPanel.PopupDialog(string.Empty, string.Format(MLString.uniondonatecleartime, cost), MLString.Text_QuXiao, MLString.Text_QueDing, ()=> {
              if(endAction!=null)
                  endAction();
            }, ()=> {
                Debug.Log("ClearCD");
                ClearCD();
                if (endAction != null)
                    endAction();
                }, endAction);
            return;
        }
        WarningBoxData box = new WarningBoxData();

        // A normal donation is paid in money; a double donation is paid in gems when
        // institutedouble.type is "gem" and in money otherwise, always compared with intcost.
        if (multydonate == 1)
        {
            if (GameRuntimeData.userinfo.money < intcost)
            {
                {
                    box.body = MLString.NoMoneyToPrayIn12Gong;
                    TStateWarningBox.Create(box, (int i) => {
                        if (endAction != null)
                            endAction();
                    });
                    return;
                }
            }
         }
            else if  (multydonate == 2)
            {             
                if (GameRuntimeData.userinfo.institutedouble.type.CompareTo("gem") == 0)
                {
                   if (GameRuntimeData.userinfo.gem < intcost)
                    {
                        
                        // The confirm choice leads to GotoRecharge, whose widget callback later
                        // runs endAction.
                        MessageBoxMgr.instance.PopDialog(string.Empty, MLString.zuanshibuzuqingxianbuzuzuanshi
                            , MLString.Text_QuXiao, MLString.qubuzuan, endAction, GotoRecharge,endAction);
                        return;
                    }
                }
                    else
                   {
                        if (GameRuntimeData.userinfo.money < intcost)
                        {

                            box.body = MLString.NoMoneyToPrayIn12Gong;
                            TStateWarningBox.Create(box, (int i) => {
                                if (endAction != null)
                                    endAction();
                            });
                            return;


                        }
                    }
        }
        // Refreshes the user's entry so the level check below uses current data.
        findcurrentuseritem(skillid);

        // The donation is refused once the entry's level minus one reaches the union's
        // institute_level; for example, entry level 4 against institute_level 3 gives 3 >= 3 and a
        // warning.
        if (currentusersociatyitem != null && currentusersociatyitem.level - 1 >= GameRuntimeData.GameUserInfo.userSociaty.institute_level )
        {

            box.body = MLString.levelunionacademydonate;
            TStateWarningBox.Create(box, (int i) => {
                if (endAction != null)
                    endAction();
            });
            return;
        }

        // For this third-party type, a gem-paid double donation is reported with its gem amount
        // before sending; the gem comparison repeats the earlier check.
        if (Config.Get().ThirdParty == ThirdPartyType.fenvevia && multydonate == 2 && GameRuntimeData.userinfo.institutedouble.type.CompareTo("gem") == 0
            && GameRuntimeData.userinfo.gem >= intcost)
        {
            int consumecoin = intcost;
            UniCloudHelper.trackconsumecoin(MLString.Text00007, consumecoin, "consume_coin", "consume_coin");
        }
        WWWRequest wwwrequest = WWWRequestHelper.SendRequest2<InstituteLevelUpRequest, PublicResponse>(WWWURL.institutelevelup, request, delegate(PublicResponse response)
       {
           if (response.status)
            {
                SoundPlayer2D.share.PlayEffect("icon_wash");
                // On success the entry is read again so the selected row can show level minus one
                // (0 for level 0), the same rule UnionAcademyPlusNextItem.InitUI uses.
                findcurrentuseritem(skillid);
                // The gain shown comes from the amounts InitReward computed, not from the
                // response.
                StateUnionAcademy.share.ShowGainItem(InstituteNumber, IntPersonaldonate);

                StateUnionAcademy.share.UpdateInstituteUI(skillid);
                UnionTopbar.Share.UpdateTopbar();
                if (StateUnionAcademy.share.currentplusnextitem != null)
                {
                    if (currentusersociatyitem != null)
                    {
                        if (currentusersociatyitem.level == 0)
                        {
                            StateUnionAcademy.share.currentplusnextitem.UpdateUI(0);

                        }
                        else
                        {
                            StateUnionAcademy.share.currentplusnextitem.UpdateUI(currentusersociatyitem.level - 1);
                            UnionTopbar.Share.OnUpdate();
                        }
                        StateUnionLobby.share.UpdateUI();
                    }

                }
            }
            else
            {

                // A failure while sociaty_id is 0 shows the union_fired tip once, guarded by
                // isfired, and its callback returns to the main menu; endAction is not called on
                // this path.
                if (GameRuntimeData.GameUserInfo.userInfo.sociaty_id == 0)
                {

                    if(!StateUnionLobby.share.isfired)
                    {
                        StateUnionLobby.share.isfired = true;
                        TopbarPanel.PopupTip(string.Empty, MLString.union_fired, () => { StateUnionLobby.share.Back2MainMenu(); }, null);

                    }
                          
                    return;
                }
                // Any other failure shows a generic error whose close runs endAction.
                String mess = MLString.Text00210;
                MessageBoxMgr.instance.PopError(string.Empty, mess, () => { if (endAction != null) endAction(); }, null);
            }
        },true,true,100f);
	}

	//    get personal institute item
	private void FindUserInstituteItem(SociatyInstitute institute)
	{
		// Matches on the entry's id, whereas the findcurrentuseritem overloads match on skill_id;
		// the last match wins.
		foreach (UserSociatyInstitute useritem in GameRuntimeData.GameUserInfo.userSociatyInstitute.Values)
		{
			if (useritem != null && useritem.id == institute.id)
			{
				currentusersociatyitem = useritem;
			}
		}
	}

	public void InitItem(int type, int Ismuity,int skillid, bool isshow = true,Action _startAction = null,Action _endAction = null)
	{
		donatetype = type;
		this.skillid = skillid;
		multydonate = Ismuity;
		// CreateUI must come first because InitReward and InitRewardIcon write to the widgets it
		// binds. The callbacks can be stored last since OnBtnDonate reads them only at click time.
		CreateUI();
		InitReward(type, Ismuity);
		InitRewardIcon(isshow);
		this.startAction = _startAction;
		this.endAction = _endAction;
	}

	private void findcurrentuseritem()
	{
		// The last entry with a matching skill_id wins; no match keeps the previous entry.
		foreach (UserSociatyInstitute useritem in GameRuntimeData.GameUserInfo.userSociatyInstitute.Values)
		{
			if (useritem.skill_id == skillid)
			{
				currentusersociatyitem = useritem;
			}
		}
	}

	/// <summary>
	/// Same scan with an explicit skill id; OnBtnDonate calls this form with skillid.
	/// </summary>
	private void findcurrentuseritem(int mskillid)
	{
		foreach (UserSociatyInstitute useritem in GameRuntimeData.GameUserInfo.userSociatyInstitute.Values)
		{
			if (useritem.skill_id == mskillid)
			{
				currentusersociatyitem = useritem;
			}
		}
	}

	private void ClearCD()
	{
		int diamond = RESET_DIAMOND;;
		WarningBoxData box = new WarningBoxData();
		// With fewer gems than the reset price, a recharge dialog opens and no request is sent.
		if (diamond > GameRuntimeData.userinfo.gem)
		{
			MessageBoxMgr.instance.PopDialog(string.Empty, MLString.zuanshibuzuqingxianbuzuzuanshi, MLString.Text_QuXiao, MLString.qubuzuan, null, GotoRecharge,null);
			return;
		}

		if (Config.Get().ThirdParty == ThirdPartyType.fenvevia)
		{
			int consumecoin = diamond;
			UniCloudHelper.trackconsumecoin(MLString.Text00007, consumecoin, "consume_coin", "consume_coin");
		}

		   // On success the academy UI for skillid is refreshed; LabelTimeLimit is reset to white
		   // whatever the outcome.
		   WWWRequest wwwrequest = WWWRequestHelper.SendRequest2<PublicResponse>(WWWURL.instituteclearup, delegate(PublicResponse response)
            {
                if (response.status)
                {
                    StateUnionAcademy.share.UpdateInstituteUI(skillid);
                }
                StateUnionAcademy.share.LabelTimeLimit.color = Color.white;
            }, true, true, 100f);
	}

    private void GotoRecharge()
    {
        // Opens the recharge widget over StateUnionAcademy under ngui_2d_root; its int callback
        // ends the click with endAction.
        WidgetStateRecharge.Create(StateUnionAcademy.share, StateManager.share.ngui_2d_root, false, null,(int i)=> { if (endAction != null) endAction(); });
    }
}
