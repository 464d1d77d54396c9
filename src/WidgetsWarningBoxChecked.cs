/*
 * Shows a confirmation box with a checkbox, parented under the NGUI 2D root and drawn on the top
 * panel. Create sets the fields and then calls OnEnter, which loads the UI and wires up the
 * buttons and the toggle. Each toggle change passes the checkbox state to one callback. OK passes
 * true and Cancel passes false to the other callback, and both then destroy the box.
 */
using System;
using UnityEngine;

public class WidgetsWarningBoxChecked : SceneState
{
	private Action<bool> checkCallback;

	private Action<bool> confirmcallback;

	private WarningBoxData data;

	protected ui_widget_warning_box_checked ui;

	private bool is_check = true;

	/// <summary>
	/// Data and is_check are set before OnEnter runs because OnEnter reads them to fill in the body
	/// text and the toggle's starting value.
	/// </summary>
	public static WidgetsWarningBoxChecked Create(WarningBoxData data, bool checked_default, Action<bool> is_checked, Action<bool> confirmcallback)
	{
		GameObject boxObject = NGUITools.AddChild(StateManager.share.ngui_2d_root);
		WidgetsWarningBoxChecked widget = boxObject.AddComponent<WidgetsWarningBoxChecked>();
		widget.gameObject.name = "warning box checked";
		widget.data = data;
		widget.is_check = checked_default;
		widget.checkCallback = is_checked;
		widget.confirmcallback = confirmcallback;
		widget.OnEnter();
		return widget;
	}

	public override void OnEnter()
	{
		uiParent = StateManager.share.ngui_top_panel;
		CreateUIRoot("ui_newunionwar/ui_widget_warning_box_checked");
		ui = mUIRoot.GetComponent<ui_widget_warning_box_checked>();
		ui.transform.SetParent(base.transform);
		GenericHelper.NGUIOnClickSound(ui.btn_ok.gameObject, OnButConfirm, string.Empty);
		GenericHelper.NGUIOnClickSound(ui.btn_cancel.gameObject, OnButCancel, string.Empty);
		ui.mltext_queding.text = MLString.Text_QueDing;
		ui.mltext_cancel.text = MLString.Text_QuXiao;
		if (data != null)
		{
			ui.mltext_content.text = data.body;
		}
		ui.toggle_sohu.value = is_check;
		EventDelegate.Add(ui.toggle_sohu.onChange, OnToggleChange);
	}

	private void OnToggleChange()
	{
		is_check = ui.toggle_sohu.value;
		if (checkCallback != null)
		{
			checkCallback(is_check);
		}
	}

	public override void OnLeave()
	{
		base.OnLeave();
		ui = null;
	}

	public override void OnUpdate()
	{
	}

	private void OnButConfirm(GameObject go)
	{
		// The confirm callback is called without a null check, so Create needs a non-null
		// confirmcallback.
		confirmcallback(obj: true);
		UnityEngine.Object.Destroy(base.gameObject);
		GC.Collect();
	}

	private void OnButCancel(GameObject go)
	{
		confirmcallback(obj: false);
		UnityEngine.Object.Destroy(base.gameObject);
		GC.Collect();
	}
}
