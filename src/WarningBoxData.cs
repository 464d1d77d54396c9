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
	// The captions a box shows when its caller names none: cancel on the left, OK on the right.
	public string Button1String = MLString.Text_QuXiao;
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
}
