/*
 * Drives one row of the mail list. The row shows a mail's title, sender, read state, a send or
 * deletion time and a gift or mail icon, and it reacts to a tap. Init stores the MailInfo and
 * callbacks and must run before Start, because Start finds the child widgets in InitUI and then
 * fills them in UpdateUI from that data. A tap opens the mail page through WidgetStateMail, marks
 * the row read and runs the select callback. SetRecive later switches the row to its received
 * look.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Color = UnityEngine.Color;
using Card2pb;

public class MailItem : MonoBehaviour
{
	#region 属性
	public MailInfo		mMailInfo;
	private GameObject					mHasReward;
	
	private UILabel						mLabelTitle;
	private UILabel						mLabelSendName;
	private UILabel						mLabelTime;
	private UILabel						mLabelTimeText;
	private UILabel						mLabelMailState;
	
	private UITexture					mIconMailType;
	
	private UISprite					mReadIcon;

	private Action selectItem;
	private Action destoryItem;
	#endregion

	#region 方法
	// Use this for initialization
	void Start ()
	{

		InitUI();
		UpdateUI();
	}
	public void Init(MailInfo info ,Action _selectItem = null,Action _destoryItem = null)
	{
		mMailInfo = info;
		selectItem = _selectItem;
		destoryItem = _destoryItem;
	}
	void InitUI()
	{
		mLabelTitle = GenericHelper.FindChildWidgetByName<UILabel>(gameObject, "Label_mailTitle", true);
		mLabelSendName = GenericHelper.FindChildWidgetByName<UILabel>(gameObject, "Label_sendName", false);
		mLabelTime = GenericHelper.FindChildWidgetByName<UILabel>(gameObject, "Label_time", false);
		mLabelTimeText = GenericHelper.FindChildWidgetByName<UILabel>(gameObject, "Label_timeText", false);
		
		GameObject mBtnMail = GenericHelper.FindChildByName(gameObject, "Btn_mail", false);
		GenericHelper.NGUIOnClickSound(mBtnMail, OnBtnMail);
		
		mLabelMailState = GenericHelper.FindChildWidgetByName<UILabel>(gameObject, "Label_IsRead", false);
		// The read/unread sprite is looked up under the state label, so that label must already be
		// found when this line runs.
		mReadIcon = GenericHelper.FindChildWidgetByName<UISprite>(mLabelMailState.gameObject,"Sprite");
		mIconMailType = GenericHelper.FindChildWidgetByName<UITexture>(gameObject, "Icon_MailType", true);

		mHasReward = GenericHelper.FindChildByName(gameObject, "mltext_KeLingQu", false);
	}
	
	void UpdateUI()
	{

		mLabelTitle.text = TStateChatNoticeNew.onNoticeChange( mMailInfo.MailData.title);
		mLabelSendName.text = TStateChatNoticeNew.onNoticeChange(mMailInfo.MailData.sender_name);

		// Only a type 2 mail whose reward is not yet received shows its send time; every other
		// mail shows when it will be deleted.
		if(mMailInfo.MailData.type == 2 && !mMailInfo.MailData.is_receiver)
		{
			mLabelTimeText.text = MLString.Text00236;
			mLabelTime.text = WidgetStateMail.GetDate(mMailInfo.MailData.s_time);
		}
		else
		{
			SetDeleteTime();
		}

		if (mMailInfo.MailData.is_read) {
			mLabelMailState.text = MLString.Text00237;//"已读";
			mReadIcon.spriteName = "new_all_yd";
			mLabelMailState.color = new Color( 1f, 1f, 1f);
		} else {
			mLabelMailState.text = MLString.Text00238;
			mReadIcon.spriteName = "new_all_wd";
			mLabelMailState.color = new Color( 0f, 1f, 0f);
		}

		//1. get reward info from mail
		List<RandRewardDetail> rewards = new List<RandRewardDetail>();
		rewards = RewardUtils.Convert(mMailInfo.MailData.reward);

		//2. unreceived and has reward
		bool has_reward = (mMailInfo.MailData.type == 2)
			&& !mMailInfo.MailData.is_receiver && HaveReward(rewards);
		
		// The gift icon and the claimable marker appear only for a type 2 mail that is not yet
		// received and has at least one converted reward entry.
		if (has_reward) {
			mIconMailType.mainTexture = ResManager.LoadTexture("lipin");
		} else {
			mIconMailType.mainTexture = ResManager.LoadTexture("mail");//mail, 邮件图标

		}
		
		mHasReward.SetActive(has_reward);
	}



	
	/// <summary>
	/// Rebinds the row to other data; it relies on the widgets InitUI found, so it works only after
	/// Start has run.
	/// </summary>
	public void UpdateInfo(MailInfo info)
	{
		mMailInfo = info;
		UpdateUI();
	}

	public static bool HaveReward( List<RandRewardDetail> list )
	{
		return list.Count > 0 ;
	}

	void OnBtnMail( GameObject go)
	{
		WidgetStateMail.Share.ShowMailPage(this);
		SetReaded();
		selectItem();
	}
	void SetReaded()
	{
		// Mail that is already read needs no change. Otherwise the row switches to the read look
		// locally and WidgetStateMail.ReadMail is told about the mail.
		if (mMailInfo.MailData.is_read)
			return;
		
		mLabelMailState.text = MLString.Text00237;//"已读";
		mReadIcon.spriteName = "new_all_yd";
		mLabelMailState.color = new Color( 1f, 1f, 1f);
		//used to set readed flag
		WidgetStateMail.Share.ReadMail(mMailInfo);
	}
	
	public void SetRecive()
	{
		mMailInfo.MailData.is_receiver = true;
		// Stamping r_time with the current server time starts the deletion countdown from the
		// moment of receipt, which SetDeleteTime then shows.
		mMailInfo.MailData.r_time = GameRuntimeData.userinfo.now_server_time;
		mIconMailType.mainTexture = ResManager.LoadTexture("mail");//mail, 邮件图标
		mHasReward.SetActive(false);
		SetDeleteTime();
	}

	private void SetDeleteTime()
	{
		mLabelTimeText.text = MLString.Text00239;
		// Deletion time is receipt time plus the configured save period: r_time 1000 with
		// mailSaveTime 604800 gives 605800, which GetDeleteTime formats.
		int	deleteTime = mMailInfo.MailData.r_time + GameInfoDatabase.gameinfoConfig.baseConfig.mailSaveTime;
		mLabelTime.text = WidgetStateMail.GetDeleteTime(deleteTime);
	}
	// Update is called once per frame
	void Update ()
	{
		if(Input.GetKeyUp(KeyCode.Escape))
		{
		}
	}
	#endregion
}
