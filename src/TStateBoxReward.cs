/*
 * Shows the reward box for one tier (1 to 3) of a union task and lets the player claim it once. A
 * static Create stores the tier and makes the state; OnEnter then builds the panel from the tier's
 * reward list. The claim button's look and action depend on two things: whether that tier is
 * already claimed, and whether the union counter has reached the tier's goal. A successful claim
 * request closes the panel and opens a reward display. Pressing a reward icon shows a shared tip,
 * and releasing it hides the tip; OnLeave destroys both the tip and the panel.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Card2pb;


public class TStateBoxReward : TempState
{
	private int mRewardId;
	int unionlevel;
	/// <summary>
	/// Static and assigned in Create before the state is made, so CreateUI reads the tier chosen by
	/// the latest Create call.
	/// </summary>
	private static int mIndex;


	BoxShowReward mStarRewardItem;
  	GameObject m_table;
	GameObject m_award_item;
	/// <summary>
	/// Rewards for the current tier's reward id; each entry becomes one icon cloned from the hidden
	/// template.
	/// </summary>
	private List<RandRewardDetail> m_RewardList =new List<RandRewardDetail>();
    public static TStateBoxReward share = null;
    private CommonTip mTip;

    public static TStateBoxReward Create(GameObject parentObj, SceneState state, int index, object input, Action<int> callback)
    {
        mIndex = index;
        share = CreateTempState<TStateBoxReward>(parentObj, state, input, callback);
        return share;    
    }
   
	void Update ()
	{
		
	}

	public override void OnEnter()
	{
		// The state's input must be a BoxShowReward, or this cast throws.
		mStarRewardItem = (BoxShowReward)data;
		CreateUI();
	}

	public override void OnLeave()
	{
        if (mTip)
        {
            UnityEngine.GameObject.Destroy(mTip.gameObject);
            mTip = null;
        }

		if(null != mUIRoot)
		{
			GameObject.Destroy(mUIRoot);
		}
	} 

	public override void OnUpdate()
	{
	}

	void CreateUI()
	{
		int mTimeNow = GameRuntimeData.userinfo.sociaty_tree_cn;//当前次数
		// The goal grows with the tier: with a volume of 10, tier 2 needs a counter of 20.
		int mTimeMax=StateUnionAcademy.GetUnionVolume()*mIndex;
		unionlevel = GameRuntimeData.GameUserInfo.userSociaty.level;
		GameObject prefab = ResManager.LoadNGUIRes("ui_boxRewardShow");
		mUIRoot = NGUITools.AddChild(uiParent, prefab);

		UILabel Label_JiangLi = GenericHelper.FindChildWidgetByName<UILabel>(mUIRoot, "Label_JiangLi", false);
		Label_JiangLi.text = string.Format(MLString.Text_ChargeReward, unionlevel);

		var btnGetObj = GenericHelper.FindChildByName (mUIRoot, "Btn_Get", false);
		bool receive = false;
		// If the button or its parts are missing, receive stays false, so a click does nothing.
		if (btnGetObj!=null) {
			var spSprite = btnGetObj.GetComponent<UISprite>();
			var btnLabel = GenericHelper.FindChildWidgetByName<UILabel>(btnGetObj, "Label_LingQu", false);
			if (spSprite!=null&&btnLabel!=null)
			{
				var spName = "new_all_zr_ann4";
				var lableName = MLString.Text_LingQu;//点击领取
				int state=0;
				// A tier outside 1 to 3 leaves state at 0, so it is treated as unclaimed.
				if (mIndex==1) {
					state = GameRuntimeData.userinfo.sociaty_tree_reward1;//是否领取
				} else if (mIndex==2) {
					state = GameRuntimeData.userinfo.sociaty_tree_reward2;
				} else if (mIndex ==3) {
					state = GameRuntimeData.userinfo.sociaty_tree_reward3;
				}

				if (state==0) {
					if (mTimeNow>=mTimeMax) {
						lableName = MLString.Text00156;//领取
						spName = "new_all_ann1";
						receive = true;
					} else {
						lableName = MLString.Text00155;//去完成
						receive = false;
					}
				} else {
					lableName = MLString.Text_YiLingQu;
					receive = false;
				}

				btnLabel.text = lableName;
				spSprite.spriteName = spName;
			}
		}
		// The lambda captures receive as computed now, so the click keeps acting on the state seen
		// when the panel was built.
		GenericHelper.NGUIOnClickSound (btnGetObj,
			delegate(GameObject go) 
			{
				OnBtnGet (receive, mIndex);
			});
		
		var btnClose = GenericHelper.FindChildByName(mUIRoot, "btn_close", false);
		GenericHelper.NGUIOnClickSound (btnClose, this.OnBtnClose);

		if (mIndex == 1)
		{
			// Reward tables are indexed from zero, so union level 1 reads entry 0; each tier uses
			// its own reward column.
			mRewardId = GameInfoDatabase.info.sociatyBasic[unionlevel - 1].reward;
		}
		
		if (mIndex == 2)
		{
			mRewardId =GameInfoDatabase.info.sociatyBasic[unionlevel - 1].reward2;
		}

		if (mIndex == 3)
		{
			mRewardId = GameInfoDatabase.info.sociatyBasic[unionlevel - 1].reward3;
		}

		m_RewardList = GameInfoDatabase.FindReward (mRewardId);

		m_table=GenericHelper.FindChildByName(mUIRoot,"Table",false);
		m_award_item = GenericHelper.FindChildByName(mUIRoot,"award_item",true);
		// The template stays hidden; only the clones made in InitReward are shown.
		m_award_item.SetActive (false);

		UITable table = m_table.GetComponent<UITable> ();
		// Setting one column per reward lays all icons out in a single row.
		table.columns = m_RewardList.Count;

		foreach (var reward in m_RewardList) {

			InitReward (reward);
		}

	}


    public void ShowTip(RewardInfo rewardInfo)
    {
        if (rewardInfo == null)
        {
            return;
        }

        // One tip object is made lazily and reused for every press, then hidden rather than
        // destroyed.
        if (mTip == null)
        {
            mTip = CommonTip.Create();
        }
        mTip.gameObject.SetActive(true);
        mTip.UpdateUI(rewardInfo);
    }

    public void HideTip()
    {
        if (mTip != null)
        {
            mTip.gameObject.SetActive(false);
        }
    }

    void InitReward(RandRewardDetail reward)
    {
        var obj = m_table.gameObject;
        var go = NGUITools.AddChild(obj, m_award_item);
        go.SetActive(true);

        var iconItem = Icons.Get(go);
        iconItem.ShowObjectNum(null);
        iconItem.Init(reward);
        iconItem.EnableCollider();

        // Pressing an icon shows its tip and releasing it hides the tip, so the tip is visible
        // only while held.
        UIEventListener.Get(go).onPress = delegate(GameObject o, bool state)
        {
            if (state)
            {
                ShowTip(iconItem.RewardInfo);
            }
            else
            {
                HideTip();
            }
        };
    }

	void OnBtnGet(bool canReceive = false,int index=0)
	{
		// The request is sent only when the tier was claimable when the panel was built; otherwise
		// the click does nothing.
		if (canReceive) 
		{
			var req = new GetTreeRewardRequest();
			req.num = index;
			var www = WWWRequestHelper.SendRequest2<GetTreeRewardRequest, SociatyEverydayRewardResponse>(
				WWWURL.game_url + "Sociaty/getTreeReward", req, (r) => {
					// The panel is closed before the reward display opens, and the display's title
					// uses the union level.
					OnBtnClose(null);

					RewardShow.Create(uiParent, false, false,string.Format(MLString.Text_ChargeReward, unionlevel)).Init(r.reward, null);
				}
			);
		}
	}

	void OnBtnClose(GameObject go)
	{
		DestroyMe();
	}

	public override void OnBackKey(Action leftAction = null, Action rightAction = null)
	{
		this.OnBtnClose(null);
	}

}
