/*
 * Keeps references to a panel's colliders, three groups of item slots, scroll views, wrap lists
 * and labels, and in Awake sets its five mltext_ captions from edStr.Inst.GetStr. The scroll views
 * and wrap lists are only stored; this class neither fills nor positions them. If edStr.Inst is
 * null at wake-up, every caption keeps its prefab text.
 */
using UnityEngine;

public class ui_widget_title : MonoBehaviour
{
    public UnityEngine.BoxCollider btn_chengjiu;

    public UnityEngine.BoxCollider btn_close;

    public UnityEngine.BoxCollider btn_huodong;

    public UnityEngine.BoxCollider btn_mask;

    public UnityEngine.BoxCollider btn_yongyou;

    /// <summary>
    /// Three groups of four item slots, each numbered 1 to 4 as separate fields rather than arrays.
    /// </summary>
    public UnityEngine.GameObject widget_achieve_titleitem_1;

    public UnityEngine.GameObject widget_achieve_titleitem_2;

    public UnityEngine.GameObject widget_achieve_titleitem_3;

    public UnityEngine.GameObject widget_achieve_titleitem_4;

    public UnityEngine.GameObject widget_activity_titleitem_1;

    public UnityEngine.GameObject widget_activity_titleitem_2;

    public UnityEngine.GameObject widget_activity_titleitem_3;

    public UnityEngine.GameObject widget_activity_titleitem_4;

    public UnityEngine.GameObject widget_own_titleitem_1;

    public UnityEngine.GameObject widget_own_titleitem_2;

    public UnityEngine.GameObject widget_own_titleitem_3;

    public UnityEngine.GameObject widget_own_titleitem_4;

    /// <summary>
    /// label_allattr and label_main_title are not written here; only the mltext_ labels get text in
    /// Awake.
    /// </summary>
    public UILabel label_allattr;

    public UILabel label_main_title;

    public UILabel mltext_allattr;

    public UILabel mltext_chengjiu;

    public UILabel mltext_desc;

    public UILabel mltext_huodong;

    public UILabel mltext_yongyou;

    public UIScrollView scrollview_achieve;

    public UIScrollView scrollview_activity;

    public UIScrollView scrollview_own;

    public UIWrapContent wrap_list_achieve;

    public UIWrapContent wrap_list_activity;

    public UIWrapContent wrap_list_own;

    public ui_widget_title()
    {
    }

    private void Awake()
    {
        if (edStr.Inst == null)
        {
            return;
        }
        // A null or destroyed label converts to false, so a missing caption is skipped without an
        // exception.
        if (this.mltext_allattr)
        {
            // Keys are literal, e.g. ui_widget_title_mltext_allattr for mltext_allattr; renaming
            // the field does not change the key.
            this.mltext_allattr.text = edStr.Inst.GetStr("ui_widget_title_mltext_allattr");
        }
        if (this.mltext_chengjiu)
        {
            this.mltext_chengjiu.text = edStr.Inst.GetStr("ui_widget_title_mltext_chengjiu");
        }
        if (this.mltext_desc)
        {
            this.mltext_desc.text = edStr.Inst.GetStr("ui_widget_title_mltext_desc");
        }
        if (this.mltext_huodong)
        {
            this.mltext_huodong.text = edStr.Inst.GetStr("ui_widget_title_mltext_huodong");
        }
        if (this.mltext_yongyou)
        {
            this.mltext_yongyou.text = edStr.Inst.GetStr("ui_widget_title_mltext_yongyou");
        }
    }

    public void LinkUI()
    {
    }
}
