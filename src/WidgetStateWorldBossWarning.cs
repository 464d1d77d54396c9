using System;
using UnityEngine;

/// <summary>
/// Notice that a world boss has appeared (userinfo.is_worldboss == 1), shown by the stage select on
/// the two-button warning box (ui_new/ui_widget_warning_box2). The left button closes it; the right
/// one goes to the world boss through StateLevelSelectScene.ToWorldBoss. With noticeOnly the right
/// button is hidden. The destroy callback gets Close (0) or GoToBoss (1).
/// </summary>
public class WidgetStateWorldBossWarning : WidgetState
{
	public const int Close = 0;

	public const int GoToBoss = 1;

	private ui_widget_warning_box2 ui;

	private bool mNoticeOnly;

	public static WidgetStateWorldBossWarning Create(SceneState state, GameObject parentObj, bool noticeOnly, object data, Action<int> callback)
	{
		WidgetStateWorldBossWarning widget = WidgetState.CreateWidget<WidgetStateWorldBossWarning>(state, parentObj, data, callback);
		widget.mNoticeOnly = noticeOnly;
		widget.UpdateButtons();
		WidgetStateBackKey.Attach(widget.gameObject, new Action<Action, Action>(widget.OnBackKey));
		return widget;
	}

	public override void OnEnter()
	{
		base.CreateUIRoot(ResNameUI.ui_widget_warning_box2);
		this.ui = this.mUIRoot.GetComponent<ui_widget_warning_box2>();
		if (this.ui == null)
		{
			return;
		}
		if (this.ui.label_title != null)
		{
			this.ui.label_title.text = MLString.WorldBossTitle;
		}
		this.ui.label_content.text = MLString.WorldbossAppear;
		this.ui.label_left.text = MLString.Text_QuXiao;
		this.ui.label_right.text = MLString.Text_QueDing;
		GenericHelper.NGUIOnClickSound(this.ui.btn_left.gameObject, new UIEventListener.VoidDelegate(this.OnBtnClose), string.Empty);
		GenericHelper.NGUIOnClickSound(this.ui.btn_right.gameObject, new UIEventListener.VoidDelegate(this.OnBtnGo), string.Empty);
	}

	public override void OnBackKey(Action leftAction = null, Action rightAction = null)
	{
		this.OnBtnClose(null);
	}

	private void UpdateButtons()
	{
		if (this.ui != null && this.mNoticeOnly)
		{
			this.ui.btn_right.gameObject.SetActive(false);
		}
	}

	private void OnBtnClose(GameObject go)
	{
		this.eventid = WidgetStateWorldBossWarning.Close;
		this.DestroyMe();
	}

	private void OnBtnGo(GameObject go)
	{
		this.eventid = WidgetStateWorldBossWarning.GoToBoss;
		this.DestroyMe();
		if (StateLevelSelectScene.share != null)
		{
			StateLevelSelectScene.share.ToWorldBoss();
		}
	}
}
