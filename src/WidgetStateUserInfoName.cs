/*
 * Lets the player change their nickname. CreateUI loads the ui_widget_userinfo_name prefab,
 * prefills the input with the current nickname and wires the random, confirm and cancel buttons.
 * OnBtnConfirm checks the text and then sends a replaceNameRequest to WWWURL.replaceNickName. It
 * sends directly when the player holds a rename card, or after a cost dialog when paying in gems.
 * ReplaceNameCallback maps the response status to a tip, or on success refreshes the profile panel
 * through its share and closes.
 */
using System;
using Card2pb;
using UnityEngine;

public class WidgetStateUserInfoName : WidgetState
{
	public static WidgetStateUserInfoName share;

	private UIInput m_input;

	public static WidgetStateUserInfoName Create(SceneState state_parent, GameObject ui_parent, bool mask_exsit = false, object data = null, Action<int> action_destroy_me = null, bool isBackKey = false)
	{
		WidgetStateUserInfoName.share = WidgetState.CreateWidget<WidgetStateUserInfoName>(state_parent, ui_parent, data, action_destroy_me);
        if(isBackKey)
        {
				WidgetStateBackKey.Attach(share.gameObject,share.OnBackKey);
		}
		return WidgetStateUserInfoName.share;
	}

	public override void OnUpdate()
	{
	}

	public override void OnEnter()
	{
		this.CreateUI();
	}

	public override void OnLeave()
	{
		WidgetStateUserInfoName.share = null;
		if (this.mUIRoot != null)
		{
			UnityEngine.Object.Destroy(this.mUIRoot);
		}
	}

	private void CreateUI()
	{
		this.CreateUIRoot("ui_new/ui_widget_userinfo_name");
		GenericHelper.NGUIOnClickSound(this.mUIRoot, "btn_random", new UIEventListener.VoidDelegate(this.OnBtnRandName), string.Empty);
		GenericHelper.NGUIOnClickSound(this.mUIRoot, "btn_confirm", new UIEventListener.VoidDelegate(this.OnBtnConfirm), string.Empty);
		GenericHelper.NGUIOnClickSound(this.mUIRoot, "btn_cancel", new UIEventListener.VoidDelegate(this.OnBtnCancel), string.Empty);
		// Tapping the background counts as cancel.
		GenericHelper.NGUIOnClick(this.mUIRoot, "btn_bg", new UIEventListener.VoidDelegate(this.OnBtnCancel));
		GameObject inputObject = GenericHelper.FindChildByName(this.mUIRoot, "input_nickname", false);
		if (inputObject != null)
		{
			this.m_input = inputObject.GetComponent<UIInput>();
			this.m_input.value = GameRuntimeData.userinfo.nickname;
		}

        // The fenvevia third-party type starts with an empty field instead of the current nickname.
        // If input_nickname is missing, m_input is null here.
        if(Config.Get().ThirdParty == ThirdPartyType.fenvevia)
        {
        	this.m_input.value = string.Empty;
        }
	}

	private void OnBtnRandName(GameObject go)
	{
		if (this.m_input != null)
		{
			this.m_input.value = StateSelectHero.GetRandomName();
		}
	}

	/// <summary>
	/// Rejects an empty name, or one longer than 20 by string length (20 passes, 21 fails), with a
	/// tip before any request is sent.
	/// </summary>
	private void OnBtnConfirm(GameObject go)
	{
		if (string.IsNullOrEmpty(this.m_input.value))
		{
			TopbarPanel.PopupTip(string.Empty, MLString.Text00530);
			return;
		}
		if (this.m_input.value.Length > 20)
		{
			TopbarPanel.PopupTip(string.Empty, MLString.nickname2long);
			return;
		}
        // With a rename card the request goes out without a prompt. Without one, the gem cost is
        // the player's farm_land value: farm_land 100 needs at least 100 gems and shows the
        // formatted diamonrename dialog before sending.
        int renameCardCount = GameRuntimeData.GetItemCount(GameInfoDatabase.ChangeNameCardID);
		if (renameCardCount > 0)
		{
			replaceNameRequest request = new replaceNameRequest();
            request.Name = m_input.value;
			WWWRequest wwwrequest = WWWRequestHelper.SendRequest2<replaceNameRequest, Card2pb.PublicIntResponse>(WWWURL.replaceNickName, request, new Action<PublicIntResponse>(this.ReplaceNameCallback), true, true, 100f);
		}
		else
		{
			int farm_land = GameRuntimeData.GameUserInfo.userInfo.farm_land;
			if ((int)GameRuntimeData.userinfo.gem >= farm_land)
			{
				MessageBoxMgr.instance.PopDialog(string.Format(MLString.diamonrename, farm_land), delegate
				{
					replaceNameRequest request = new replaceNameRequest();
                    // m_input.value is read when the dialog callback runs, not when confirm was
                    // tapped.
                    request.Name = m_input.value;
					WWWRequest wwwrequest = WWWRequestHelper.SendRequest2<replaceNameRequest, Card2pb.PublicIntResponse>(WWWURL.replaceNickName, request, new Action<PublicIntResponse>(this.ReplaceNameCallback), true, true, 100f);
				});
			}
			else
			{
				TopbarPanel.PopupTip(string.Empty, MLString.nochangenamecardnotice);
			}
		}
	}

	private void GotoRecharge()
	{
		WidgetStateRecharge.Create(this, StateManager.share.ngui_2d_root, false, null, null, false);
	}

	/// <summary>
	/// Status 1 refreshes the profile panel, reports the rename to the platform and closes, but
	/// only if the profile panel is still open; with no profile panel, status 1 does nothing.
	/// Statuses 2 to 5 each show their own tip, and any other value shows NoBadWord.
	/// </summary>
	private void ReplaceNameCallback(PublicIntResponse response)
	{
		switch (response.status)
		{
		case 1:
			if (WidgetStateUserInfoBase.share != null)
			{
				WidgetStateUserInfoBase.share.UpdateUI();
				PlatformFactory.getPlatformHelper().ReportUserData(ReportUserInfo.reporttype.rename);
				this.DestroyMe();
                return;
			}
			break;
		case 2:
			TopbarPanel.PopupTip(string.Empty, MLString.Text00532);
			return;
		case 3:
			TopbarPanel.PopupTip(string.Empty, MLString.Text00531);
			return;
		case 4:
			TopbarPanel.PopupTip(string.Empty, MLString.PlayNameHaveMaskWord);
			return;
		case 5:
			TopbarPanel.PopupTip(string.Empty, MLString.Text00530);
			return;
		default:
			TopbarPanel.PopupTip(string.Empty, MLString.NoBadWord);
			break;
		}
	}

	private void OnBtnCancel(GameObject go)
	{
		this.DestroyMe();
	}
    
    public override void OnBackKey(System.Action leftAction = null,System.Action rightAction = null)
    {
    	this.DestroyMe();
    }
}
