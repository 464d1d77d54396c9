/*
 * On Awake, sets three mltext labels from edStr.Inst.GetStr, skipping unassigned ones and doing
 * nothing when edStr.Inst is null. The content, gift and sender labels, the scroll view and the
 * colliders are left untouched.
 */
using UnityEngine;

public class ui_widget_mailbox_mail : MonoBehaviour {

	public UILabel label_content;
	public UILabel label_getgift;
	public UILabel label_sender;
	public UILabel mltext_fajianren;
	public UILabel mltext_fujian;
	public UILabel mltext_zhuti;
	public UIScrollView scrollview_content;
	public UnityEngine.BoxCollider btn_close;
	public UnityEngine.BoxCollider btn_getgift;
	public UnityEngine.BoxCollider btn_mask;

	/// <summary>
	/// Unity calls this once, on load, so text set here is not refreshed if the strings returned by
	/// GetStr change later.
	/// </summary>
	void Awake() {
	    if (edStr.Inst == null) return;

	    if (mltext_fajianren) {
	        mltext_fajianren.text = edStr.Inst.GetStr("ui_widget_mailbox_mail_mltext_FaJianRen");
	    }
	    if (mltext_fujian) {
	        mltext_fujian.text = edStr.Inst.GetStr("ui_widget_mailbox_mail_mltext_FuJian");
	    }
	    if (mltext_zhuti) {
	        mltext_zhuti.text = edStr.Inst.GetStr("ui_widget_mailbox_mail_mltext_ZhuTi");
	    }
	}
	public void LinkUI() {
	}

}
