/*
 * On Awake, sets four mltext labels from edStr.Inst.GetStr. Each label is guarded by Unity's null
 * check, and the method returns first when edStr.Inst is null. The seven label_ fields and four
 * colliders are only stored references.
 */
using UnityEngine;

public class ui_widget_mail : MonoBehaviour {

	/// <summary>
	/// The label_ fields are not written in Awake; their text comes from the prefab or from other
	/// code.
	/// </summary>
	public UILabel label_isread;
	public UILabel label_mailtitle;
	public UILabel label_notread;
	public UILabel label_onekey;
	public UILabel label_sendname;
	public UILabel label_time;
	public UILabel label_timetext;
	public UILabel mltext_dakai;
	public UILabel mltext_fajianren;
	public UILabel mltext_kelingqu;
	public UILabel mltext_youjian;
	public UnityEngine.BoxCollider btn_close;
	public UnityEngine.BoxCollider btn_mail;
	public UnityEngine.BoxCollider btn_mask;
	public UnityEngine.BoxCollider btn_onekey;
	public UnityEngine.GameObject pro_bug_wsz;

	/// <summary>
	/// Keys are passed exactly as written, in mixed case such as ui_widget_mail_mltext_DaKai, so a
	/// renamed key needs the same spelling wherever GetStr looks it up.
	/// </summary>
	void Awake() {
	    if (edStr.Inst == null) return;

	    if (mltext_dakai) {
	        mltext_dakai.text = edStr.Inst.GetStr("ui_widget_mail_mltext_DaKai");
	    }
	    if (mltext_fajianren) {
	        mltext_fajianren.text = edStr.Inst.GetStr("ui_widget_mail_mltext_FaJianRen");
	    }
	    if (mltext_kelingqu) {
	        mltext_kelingqu.text = edStr.Inst.GetStr("ui_widget_mail_mltext_KeLingQu");
	    }
	    if (mltext_youjian) {
	        mltext_youjian.text = edStr.Inst.GetStr("ui_widget_mail_mltext_YouJian");
	    }
	}
	public void LinkUI() {
	}

}
