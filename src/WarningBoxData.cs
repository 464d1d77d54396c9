using System;
using System.Collections.Generic;

/// <summary>
/// What a message box shows (title, text, button captions), what its buttons do, and which box
/// MessageBoxMgr opens for it.
/// </summary>
public class WarningBoxData
{
	public enum BOX_TYPE
	{
		TYPE_WidgetStateConfirmBox,
		TYPE_WidgetStateConfirmUseItemBox,
		TYPE_TStateWarningBox
	}

	public BOX_TYPE BoxType;
	public string head = string.Empty;
	public string body = string.Empty;
	private string mButton1String;
	// The captions a two-button box shows when its caller names none: cancel on the left, OK on the
	// right. A one-button box (TStateWarningBox) reads OK when its caller names no caption.
	public string Button1String
	{
		get { return mButton1String ?? MLString.Text_QuXiao; }
		set { mButton1String = value; }
	}
	public string Button2String = MLString.Text_QueDing;
	public string Button3String = string.Empty;
	public Action Btn1Action;
	public Action Btn2Action;
	public Action Btn3Action;
	public Action BackKeyAction;

	/// <summary>
	/// Values the level-up box shows (see PlayerLevelUp).
	/// </summary>
	public Dictionary<string, int> playerInfoDic;

	/// <summary>
	/// The caption the caller named for the first button, or null.
	/// </summary>
	public string Button1Named
	{
		get { return mButton1String; }
	}
}
