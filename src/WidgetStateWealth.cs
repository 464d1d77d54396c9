/*
 * Runs a gem-cost draw panel backed by the operation of type 30 in the user's operations. UpdateUI
 * reads that operation's reward_info, where an entry with nonzero status is a draw still
 * available. It shows the first such entry's cost and price range, counts the remaining draws,
 * closes the panel when none remain and then fetches the list of other players' wins. A draw sends
 * GetOperRewardRequest and spins five digit labels from Update through NumberTurnEffect. The
 * digits then stop on the won amount and RewardShow appears, whose close callback refreshes the
 * panel and unlocks the button. WealthOperation and mrewardinfo are static, so IsHintActive
 * rewrites the same values the open panel reads.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Card2pb;
using LuaInterface;

public class WidgetStateWealth : WidgetState
{
	#region 属性
	List<GameObject> EventObjList = new List<GameObject>();
	/// <summary>
	/// Five digit slots shown when the spin stops. They are filled right-aligned from the won
	/// amount and reset to zeros by the reward callback.
	/// </summary>
	string[] targetNumList = new string[] { "0", "0", "0", "0", "0" };
	/// <summary>
	/// Seconds left until the spinning digits advance; NumberTurnEffect reloads it after each step.
	/// </summary>
	float starttime = 0.005f;
	private UIScrollView scrollview;
	private ui_widget_wealth ui;

	protected static WidgetStateWealth mshare;
	public static WidgetStateWealth share {get{return mshare;}}
	private static Card2pb.Operation WealthOperation=new Card2pb.Operation();
	static List<Card2pb.RewardInfo> mrewardinfo=new List<Card2pb.RewardInfo>();
	#endregion

	#region 方法
	public static WidgetStateWealth Create( SceneState state_parent, GameObject ui_parent, bool mask_exsit = false, System.Object data = null, Action<int> action_destroy_me = null )
	{
		WidgetStateWealth state = WidgetState.CreateWidget<WidgetStateWealth>(state_parent, ui_parent, data, action_destroy_me) ;
		return state;
	}

	public override void OnEnter()
	{	
		mshare = this;
		CreateUI ();
	}

	void CreateUI()
	{
		CreateUIRoot("ui_new/ui_widget_wealth");
		ui = mUIRoot.GetComponent<ui_widget_wealth> ();
		scrollview = ui.pgo_notesscrollview.GetComponent<UIScrollView>();
		UpdateUI ();
		GenericHelper.NGUIOnClickSound (ui.btn_close.gameObject, delegate(GameObject go) {
			OnBtnClose();
		});

		GenericHelper.NGUIOnClickSound (ui.btn_welcome.gameObject, delegate(GameObject go) {
			// The button always draws the first available entry and passes its list position as
			// the reward_key.
			if(mrewardinfo != null && mrewardinfo.Count>0)
			{
				for(int i=0;i<mrewardinfo.Count;i++)
				{
					int k=i;
					if(mrewardinfo[k].status!=0)
					{
						OnBtnWealth(mrewardinfo[k],k);
						break;
					}
				}
			}
		});

		ui.btn_welcome.GetComponent<Collider> ().enabled = true;
	}

	public override void OnUpdate ()
	{
		
	}

	void Update()
	{
		if(WealthOperation!=null)
		{
			// Redraws the operation's start-end window every frame with Text_0Yue1Ri2Shi, filled
			// with month, day and hour.
			System.DateTime starttime=MyTime.ConvertUnixTimeToDateTime(WealthOperation.startTime);
			System.DateTime endtime=MyTime.ConvertUnixTimeToDateTime (WealthOperation.endTime);
			string startstr=string.Format(MLString.Text_0Yue1Ri2Shi,starttime.Month,starttime.Day,starttime.Hour);
			string endstr=string.Format(MLString.Text_0Yue1Ri2Shi,endtime.Month,endtime.Day,endtime.Hour);
			ui.label_left_tme.text=string.Format("{0}-{1}",startstr,endstr);
		}
		if(startturn)
		{
			NumberTurnEffect ();
		}
	}

	void UpdateUI()
	{
		List<Card2pb.Operation> operations = GameRuntimeData.userinfo.operations;
		WealthOperation = operations.Find (
			delegate(Card2pb.Operation x) {
			return (x.type == 30);
		});
		if(WealthOperation != null)
		{
			mrewardinfo=WealthOperation.reward_info;
		}
		ui.label_welcome_wealth.text = MLString.WealthManWelcome;
		ui.label_wealth_title.text=TStateChatNoticeNew.onNoticeChange(WealthOperation.title);
		ui.label_wealth_title1.text=TStateChatNoticeNew.onNoticeChange(WealthOperation.title);
		ui.label_reward_multi.text=MLString.WealthAcquireBetween;
		ui.label_acquire_vip.text=MLString.WealthAcquireVip;
		ui.label_cost.text=MLString.WealthCostTitle;
		if(mrewardinfo!=null && mrewardinfo.Count>0)
		{
			for(int i=0;i<mrewardinfo.Count;i++)
			{
				if(mrewardinfo[i].status!=0)
				{
					ui.label_cost_num.text=mrewardinfo[i].times.ToString();
					ui.label_acquire_between.text=string.Format("{0}-{1}",mrewardinfo[i].original_price,mrewardinfo[i].now_price);
					break;
				}
			}
		}
		if(StateMainStage.share != null)
		{
			StateMainStage.share.UpdateUI();
		}
		bool state=true;
		int count=0;
		for(int i=0;i<mrewardinfo.Count;i++)
		{
			if(mrewardinfo[i].status!=0)
			{
				count++;
				state=false;
			}
		}
		// The total chance count is fixed at 3 here; count is the number of entries whose status
		// is still nonzero.
		ui.label_welcome_times.text=string.Format(MLString.WealthLeftChances,3,count);
		ui.label_welcome_wealth.text=count.ToString();
		if(state==true)
		{
			OnBtnClose();
		}
		GetEventList();
	}

	void OnBtnWealth(Card2pb.RewardInfo info,int index)
	{
		// A draw costs info.times gems. Without enough gems, a dialog offers GotoRecharge instead
		// of sending the request.
		if(GameRuntimeData.userinfo.gem < info.times)
		{
			MessageBoxMgr.instance.PopDialog(string.Empty, MLString.zuanshibuzuqingxianbuzuzuanshi,MLString.Text_QuXiao,MLString.qubuzuan,null,GotoRecharge,null);
			return;
		}
		// Input is locked and the spin starts before the request returns; the reward callback's
		// close action, or a refused draw, re-enables the button.
		ui.btn_welcome.GetComponent<Collider> ().enabled = false;
		ui.pgo_cost.gameObject.SetActive(false);
		starttime=0.005f;
		startturn = true;
		GetOperRewardRequest req = new GetOperRewardRequest();
		req.id = WealthOperation.id;
		req.reward_key=index;
		WWWRequestHelper.SendRequest2<GetOperRewardRequest, GetOperRewardResponse>(WWWURL.getOperReward, req, delegate(GetOperRewardResponse r) {
			if (r.status) {
				RewardShow.NoteOwnRewardCard(r.reward);
				List<RewardInfo> randlist = RewardInfo.Convert (r.reward);
				if (randlist.Count > 0) {
					targetnum = randlist [0].ObjectNum;
					char[] c = targetnum.ToString ().ToCharArray ();
					int t = 0;
					// Right-aligns the amount's digits in the five slots. For 320, c has length 3,
					// so k runs from 2 to 4 and the slots become 0,0,3,2,0; the leading slots stay
					// at zero.
					for(int k=targetNumList.Length-c.Length;k<targetNumList.Length;k++)
					{
						int m=t;
						while (m < c.Length) {
							targetNumList [k] = c [m].ToString ();
							break;
						}
						t++;
					}
				}
				// waitnext lets the digits keep spinning for 2 seconds before they settle.
				StartCoroutine(waitnext(r.reward));
			}
			else
			{
				startturn = false;
				endturn = false;
				ui.pgo_cost.gameObject.SetActive(true);
				ui.btn_welcome.GetComponent<Collider> ().enabled = true;
			}
		},true,true);
	}

	void GotoRecharge()
	{
		WidgetStateRecharge.Create(WidgetStateHuodong.share,StateManager.share.ngui_2d_root,false);
	}

	void GetEventList()
	{
		// Each response rebuilds the winners list from scratch. Old rows are destroyed, then
		// label_content is cloned for each entry under pgo_notesgrid. WealthEventContent is used
		// only when ewReward is positive, and WealthNoVipReward otherwise.
		WWWRequestHelper.SendRequest2<PresentationResponse>(WWWURL.game_url+"Operations/getGodList",delegate(PresentationResponse r) {
			if(EventObjList.Count>0)
			{
				ClearEventItemList();
			}
			if(r.arr!=null && r.arr.Count>0 && ui.label_content!=null)
			{
				for(int i=0;i<r.arr.Count;i++)
				{
					GameObject go=NGUITools.AddChild(ui.pgo_notesgrid,ui.label_content.gameObject);
					EventObjList.Add(go);
					string text=string.Empty;
					if(r.arr[i].ewReward > 0)
					{
						text=string.Format(MLString.WealthEventContent,r.arr[i].name,r.arr[i].reward,r.arr[i].ewReward);
					}
					else
					{
						text=string.Format(MLString.WealthNoVipReward,r.arr[i].name,r.arr[i].reward);
					}
					go.GetComponent<UILabel>().text = TStateChatNoticeNew.onNoticeChange(text);
					go.SetActive(true);
				}
				ui.pgo_notesgrid.GetComponent<UITable>().Reposition();
				scrollview.ResetPosition();
			}
		},true,true);
	}

	/// <summary>
	/// Returns true when any available entry costs no more gems than the user has. It also
	/// refreshes the shared static operation and reward list.
	/// </summary>
	public static bool IsHintActive()
	{
		List<Card2pb.Operation> operations = GameRuntimeData.userinfo.operations;
		WealthOperation = operations.Find (
			delegate(Card2pb.Operation x) {
			return (x.type == 30);
		});
		if(WealthOperation != null)
		{
			mrewardinfo=WealthOperation.reward_info;
		}
		bool state=false;
		if(mrewardinfo!=null && mrewardinfo.Count>0)
		{
			for(int i=0;i<mrewardinfo.Count;i++)
			{
				int k=i;
				if(mrewardinfo[k].status!=0 && GameRuntimeData.userinfo.gem>=mrewardinfo[k].times)
				{
					state=true;
					break;
				}
			}
		}
		return state;
	}

	void ClearEventItemList()
	{
		foreach(GameObject o in EventObjList)
		{
			if(o!=null)
			{
				GameObject.Destroy(o.gameObject);
			}
		}
		EventObjList.Clear();
	}

	void NumberTurnEffect()
	{
		// Each time the countdown runs out, the shared digit advances and wraps from 9 to 0. Once
		// endturn is set, the next step shows targetNumList instead and stops the spin.
		if(starttime>0)
		{
			starttime-=Time.deltaTime;
			if(starttime<=0)
			{
				index+=1;
				if(index>9)
				{
					index=0;
				}
				if(!endturn)
				{
					ui.label_transfer_num1.text=index.ToString();
					ui.label_transfer_num2.text=index.ToString();
					ui.label_transfer_num3.text=index.ToString();
					ui.label_transfer_num4.text=index.ToString();
					ui.label_transfer_num5.text=index.ToString();
				}
				else
				{
					startturn=false;
					endturn=false;
					ui.label_transfer_num1.text=targetNumList[0];
					ui.label_transfer_num2.text=targetNumList[1];
					ui.label_transfer_num3.text=targetNumList[2];
					ui.label_transfer_num4.text=targetNumList[3];
					ui.label_transfer_num5.text=targetNumList[4];
				}
				// The next delay grows slightly with frame time: at deltaTime 0.02 it is 0.005 ×
				// 1.02 = 0.0051 seconds.
				starttime=0.005f*(1+Time.deltaTime);
			}
		}
	}

	private int index;
	bool startturn=false;
	bool endturn=false;
	int targetnum=0;
	IEnumerator waitnext(RandReward rd)
	{
		yield return new WaitForSeconds (2f);
		// Setting endturn lets NumberTurnEffect land on the target digits at its next step; the
		// half-second wait keeps them visible before the reward dialog.
		endturn = true;
		yield return new WaitForSeconds(0.5f);
		RewardShow.Create(WidgetStateHuodong.share.uiroot,false,false,"").Init(rd,delegate {
			UpdateUI();
			ui.pgo_cost.gameObject.SetActive(true);
			ui.btn_welcome.GetComponent<Collider> ().enabled = true;
			targetNumList = new string[] { "0", "0", "0", "0", "0" };
		});
	}
	void OnBtnClose()
	{
		DestroyMe ();
		if (StateMainStage.share != null) {
			StateMainStage.share.ShowHero ();
		}
	}

	/// <summary>
	/// Destroys the panel's UI root and asks ResManager to release loaded resources.
	/// </summary>
	public override void OnLeave()
	{
		if (null != mUIRoot)
			GameObject.Destroy(mUIRoot);

		ResManager.ClearUp ();
	}
	#endregion
}
