/*
 * Queues and shows popup dialogs through one shared instance. PopDialog, PopDialogWithUseItem and
 * PopTip each build a WarningBoxData and append it to a queue. OnUpdate shows the oldest queued
 * box whenever no box is current, so these boxes appear one at a time and in order. Each box's
 * close callback clears the current box before it runs the chosen button's action, and this lets
 * the next box show on a later update. Retry, quit, error and maintenance boxes skip the queue and
 * are created at once.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>弹框管理器</summary>
public class MessageBoxMgr 
{
	#region instance
	/// <summary>
	/// Shared instance; PopNetworkError also goes through it.
	/// </summary>
	public static MessageBoxMgr instance = new MessageBoxMgr();
	#endregion
    #region member
    /// <summary>
    /// The box now on screen; null lets OnUpdate show the next queued box.
    /// </summary>
    protected WarningBoxData m_curBox;  //当前弹出的框
    /// <summary>
    /// First in, first out: boxes are appended at the end and taken from index 0.
    /// </summary>
    protected List<WarningBoxData> m_listBox = new List<WarningBoxData>();  //缓存弹框队列
    /// <summary>
    /// The only error box tracked; PopError destroys it before creating a new one.
    /// </summary>
    TempState m_errorBox; //错误弹框 
    /// <summary>
    /// Set while a maintenance box is open and cleared when that box closes.
    /// </summary>
    TStateMaintenanceBox m_maintenanceBox;  //维护弹框
    #endregion

    #region func
    public MessageBoxMgr() {}
    /// <summary>
    /// Needs to be called repeatedly; it does nothing while a box is current, so at most one queued
    /// box is shown at a time.
    /// </summary>
    public void OnUpdate()
    {
        if (null == m_curBox)
        {
            PopBox();
        }
    }

    /// <summary>
    /// Ignores null and any box that List.Contains already finds in the queue, so the same box is
    /// not queued twice.
    /// </summary>
    protected void PushBox(WarningBoxData box)
    {
        if (null == box)
        {
            return;
        }

        if (this.m_listBox.Contains(box))
        {
            return;
        }

        this.m_listBox.Add(box);
    }

    protected void PopBox()
    {
        if (this.m_listBox.Count <=0)
        {
            return;
        }
        //从列表中取出
        WarningBoxData box = this.m_listBox[0];
        this.m_listBox.RemoveAt(0); //移除
        // Set before the widget is created, so later OnUpdate calls will not pop another box while
        // this one is open.
        m_curBox = box;

        //根据类型显示
        if (box.BoxType == WarningBoxData.BOX_TYPE.TYPE_WidgetStateConfirmBox)
        {
			// Callback index 0 runs the left action (Btn1Action), 1 runs the right action
			// (Btn2Action) and 2 runs the back-key action. The last argument tells the widget
			// whether a back-key action exists.
			WidgetStateConfirmBox.Create(StateManager.share, StateManager.share.ngui_2d_root, true, box, n =>
			{
                // Cleared first, so an action that queues a new box lets that box show on the next
                // update.
                m_curBox = null;

				if (n == 1)
				{
					if( box.Btn2Action != null ) {
						box.Btn2Action();
						// Each action is nulled after it runs, so a repeated callback for the same
						// box cannot run it twice.
						box.Btn2Action =null;
                    }
				}
				else if (n == 0)
				{
					if( box.Btn1Action != null ) {
						box.Btn1Action();
						box.Btn1Action = null;
                    }
				}
				else if( n == 2 )
				{
					if(box.BackKeyAction != null) {
						box.BackKeyAction();
						box.BackKeyAction = null;
                    }
				}
            },
            box.BackKeyAction != null);
        }
        else if (box.BoxType == WarningBoxData.BOX_TYPE.TYPE_WidgetStateConfirmUseItemBox)
        {
			// Same mapping as the confirm box, plus index 2 for the use-item action (Btn3Action);
			// the back-key action moves to index 3.
			WidgetStateConfirmUseItemBox.Create(StateManager.share, StateManager.share.ngui_2d_root, true, box, n =>
			{
                m_curBox = null;

				if (n == 1)
				{
					if( box.Btn2Action != null ) {
						box.Btn2Action();
						box.Btn2Action =null;
                    }
				}
				else if (n == 0)
				{
					if( box.Btn1Action != null ) {
						box.Btn1Action();
						box.Btn1Action = null;
                    }
				}
				else if( n == 2 )
				{
					if( box.Btn3Action != null ) {
						box.Btn3Action();
						box.Btn3Action = null;
						
					}
				}
				else if( n == 3 )
				{
					if(box.BackKeyAction != null) {
						box.BackKeyAction();
						box.BackKeyAction = null;
                    }
				}
            },
            box.BackKeyAction != null);
        }
        else if (box.BoxType == WarningBoxData.BOX_TYPE.TYPE_TStateWarningBox)
        {
            // Here 1 runs Btn1Action, the single button, and 2 runs the back-key action; index 0
            // does nothing.
            TStateWarningBox.Create(box, n =>
            {
                m_curBox = null;

                if (n == 1)
                {
                    if (box.Btn1Action != null)
                    {
                        box.Btn1Action();
                        box.Btn1Action = null;
                    }
                }
                else if (n == 2)
                {
                    if (box.BackKeyAction != null)
                    {
                        box.BackKeyAction();
                        box.BackKeyAction = null;
                    }
                }
            });
        }
    }



    /// <summary>
    /// Title is empty, the left button shows MLString.Text_QuXiao with no action, and the right
    /// button shows MLString.Text_QueDing and runs confirm.
    /// </summary>
    public void PopDialog(string message, System.Action confirm)
    {
        PopDialog(string.Empty, message, MLString.Text_QuXiao, MLString.Text_QueDing, null, confirm,null);
    }

    public void PopDialog(string message, string confirmText, System.Action confirm, System.Action backkey = null)
    {
        PopDialog(string.Empty, message, MLString.Text_QuXiao, confirmText, null, confirm, backkey);
    }
    

    /// <summary>
    /// Left text and action go to Button1String and Btn1Action, which PopBox maps to callback 0.
    /// Right goes to Button2String and Btn2Action, mapped to 1. The box is only queued and appears
    /// once OnUpdate finds no current box.
    /// </summary>
    public void PopDialog(string headStr,  string bodyStr, string leftStr, string rightStr, System.Action leftAction, System.Action rightAction, System.Action backkeyAction = null)
    {
        WarningBoxData box = new WarningBoxData();
        box.head = headStr;
        box.body = bodyStr;
        box.Button1String = leftStr;
        box.Button2String = rightStr;
        box.Btn1Action = leftAction;
        box.Btn2Action = rightAction;
        box.BackKeyAction = backkeyAction;

        box.BoxType = WarningBoxData.BOX_TYPE.TYPE_WidgetStateConfirmBox;
        this.PushBox(box);
    }

	/// <summary>
	/// Adds a third button whose action runs for callback 2, while the back key runs for 3.
	/// </summary>
	public void PopDialogWithUseItem(string headStr,  string bodyStr, string leftStr, string rightStr, string usestr, System.Action leftAction, System.Action rightAction, System.Action useItemAction, System.Action backkeyAction = null)
	{
		WarningBoxData box = new WarningBoxData();
		box.head = headStr;
		box.body = bodyStr;
		box.Button1String = leftStr;
		box.Button2String = rightStr;
		box.Button3String = usestr;
		box.Btn1Action = leftAction;
		box.Btn2Action = rightAction;
		box.Btn3Action = useItemAction;
		box.BackKeyAction = backkeyAction;
		
		box.BoxType = WarningBoxData.BOX_TYPE.TYPE_WidgetStateConfirmUseItemBox;
		this.PushBox(box);
	}

    /// <summary>
    /// Created at once, not queued and not stored in m_curBox, so it does not wait for queued
    /// boxes. Callback 1 runs the right action, 0 the left and 2 the back-key action. Each captured
    /// action is nulled after use, so it runs at most once.
    /// </summary>
    public void PopRetryDialog(string headStr, string bodyStr, string leftStr, string rightStr, System.Action leftAction, System.Action rightAction, System.Action backkeyAction = null)
    {
        WarningBoxData box = new WarningBoxData();
        box.head = headStr;
        box.body = bodyStr;
        box.Button1String = leftStr;
        box.Button2String = rightStr;
        
        TStateRetryBox.Create(box, n =>
        {
            if (n == 1)
            {
                if (null != rightAction)
                {
                    rightAction();
                    rightAction = null;
                }
            }
            else if (n == 0)
            {
                if (null != leftAction)
                {
                    leftAction();
                    leftAction = null;
                }
            }
            else if (n == 2)
            {
                if (null != backkeyAction)
                {
                    backkeyAction();
                    backkeyAction = null;
                }
            }
        });
    }

	/// <summary>
	/// Same flow as PopRetryDialog but builds a TStateQuitBox, passing an extra true argument.
	/// </summary>
	public void PopQuitDialog(string headStr, string bodyStr, string leftStr, string rightStr, System.Action leftAction, System.Action rightAction, System.Action backkeyAction = null)
	{
		WarningBoxData box = new WarningBoxData();
		box.head = headStr;
		box.body = bodyStr;
		box.Button1String = leftStr;
		box.Button2String = rightStr;

		TStateQuitBox.Create(box, n =>
		{
			if (n == 1)
			{
				if (null != rightAction)
				{
					rightAction();
					rightAction = null;
				}
			}
			else if (n == 0)
			{
				if (null != leftAction)
				{
					leftAction();
					leftAction = null;
				}
			}
			else if (n == 2)
			{
				if (null != backkeyAction)
				{
					backkeyAction();
					backkeyAction = null;
				}
			}
		}, true);
	}
    
    /// <summary>
    /// 信息提示框
    /// </summary>
    /// <param name="headStr">头部</param>
    /// <param name="bodyStr">内容</param>
    /// <param name="closeAction">关闭后的回调</param>
    /// <param name="backkeyAction">按返回键关闭后的回调</param>
    /// <param name="btn1Text">按钮文字</param>
    public void PopTip(string headStr, string bodyStr, System.Action closeAction = null, System.Action backkeyAction=null, string btn1Text = null)
    {
        WarningBoxData box = new WarningBoxData();
        box.head = headStr;
        box.body = bodyStr;
        box.Btn1Action = closeAction;
        box.BackKeyAction = backkeyAction;
        box.BoxType = WarningBoxData.BOX_TYPE.TYPE_TStateWarningBox;
        // Defaults to MLString.Text_QueDing and is replaced only by a non-empty btn1Text.
        box.Button1String = MLString.Text_QueDing;
        if (!string.IsNullOrEmpty(btn1Text))
            box.Button1String = btn1Text;
        this.PushBox(box);
    }
    
    /// <summary>
    /// 错误提示框
    /// </summary>
    public void PopError(string headStr, string bodyStr, System.Action closeAction = null, string button1String = null)
    {
        WarningBoxData box = new WarningBoxData();
        box.head = headStr;
        box.body = bodyStr;
        box.Button1String = MLString.Text_QueDing;
        // Unlike PopTip, an empty string still replaces the default; only null keeps it.
        if(button1String != null)
        {
            box.Button1String = button1String;
        }
        // Destroys any open error box, so only the newest one stays open and tracked here.
        if(m_errorBox != null)
        {
            m_errorBox.DestroyMe();
        }
        m_errorBox = TStateErrorBox.Create(box, n =>
        {
            // Cleared before closeAction runs, so closeAction can open another error box without
            // destroying it.
            m_errorBox = null;
            closeAction?.Invoke();
        });
    }

    public void PopNetworkError()
    {
        // Closing this error box runs StateManager.share.ToLogout.
        instance.PopError(MLString.Text00210, MLString.Text00214, StateManager.share.ToLogout);
    }
   
    /// <summary>
    /// 停服公告弹框
    /// </summary>
    /// <param name="bodyStr"></param>
    /// <param name="buttonOkText"></param>
    /// <param name="okAction"></param>
    /// <param name="closeAction"></param>
    public void PopMaintenance(string bodyStr, string buttonOkText = null, System.Action okAction = null, System.Action closeAction = null)
    {
        // The first callback runs okAction and leaves the box open. The second callback destroys
        // the box, clears the reference and then runs closeAction.
        m_maintenanceBox = TStateMaintenanceBox.Create(bodyStr, buttonOkText, n=>
        {
           okAction?.Invoke();
        }, n =>
        {
            m_maintenanceBox.DestroyMe();
            m_maintenanceBox = null;
            closeAction?.Invoke();
        });
    }
    #endregion
}
